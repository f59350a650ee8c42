/*
 * Adds nothing to UserInfo; its constructor only chains to the base.
 */
namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// ストレージ通信ユーザインフォ
    /// </summary>
    public class StorageCommUserInfo : UserInfo
    {
        public StorageCommUserInfo() : base()
        {
            // 処理なし.
        }
    }
}
