/*
 * Gives the base person controller its spool folder for clipped face images, always a fixed
 * relative folder placed under the current user's temporary directory.
 */
using System.IO;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// 切り抜きコントローラークラス(.NET版)
    /// </summary>
    public class PersonController4Net : Common.Controller.PersonController
    {
        /// <summary>
        /// 一時フォルダ（%TEMP%\DRAVONOR\YearAlbum）の下の切り抜き顔画像フォルダ
        /// </summary>
        private const string SPOOL_PATH = @"DRAVONOR\YearAlbum\ClippedFaceSpool";

        /// <summary>
        /// 切り抜き顔画像が格納されているフォルダのパスを取得
        /// </summary>
        public override string SpoolDirPath
        {
            get
            {
                // Built on every read; nothing here creates the folder, so callers cannot assume
                // it exists.
                return Path.Combine(Path.GetTempPath(), SPOOL_PATH);
            }
        }
    }
}
