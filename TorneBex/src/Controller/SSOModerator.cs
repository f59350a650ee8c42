/*
 * Gives an SSO-enabled terminal a unique key through the config controller. The key is created
 * only when the config has none yet.
 */
using System;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;

namespace TorneBex.Controller
{
    /// <summary>
    /// シングルサインオン時の準備（この端末のユニークキーをレジストリに用意する）
    /// </summary>
    public class SSOModerator
    {
        private static readonly SSOModerator _instance = new SSOModerator();

        public static SSOModerator Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// SSO を使う設定で、ユニークキーがまだなければ作成して書き込む
        /// </summary>
        public void PrepareIfNeed()
        {
            if (!CommonData.GetInstance().MyPhotoBox.IsSSO)
            {
                return;
            }
            // The cast throws InvalidCastException if the container holds a config controller of
            // another type.
            YAConfigController config = (YAConfigController)ControllerContainer.Instance().ConfigController;
            string uniqueKey;
            // An existing key is never replaced. A new key is a GUID in "N" format: 32 hex digits
            // with no hyphens.
            if (!config.ReadUniqueKey(out uniqueKey))
            {
                config.WriteUniqueKey(Guid.NewGuid().ToString("N"));
            }
        }
    }
}
