/*
 * Result codes for storage communication, produced by the converters in Utility. Success is an
 * alias of NoError, so the two compare equal and both are zero.
 */
namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// ストレージ通信エラー
    /// </summary>
    public enum StorageCommError
    {
        NoError = 0,
        Success = NoError,
        AlreadyLogin,
        Argument,
        Connect,
        NetworkAuthError,
        NotFound,
        FileNotFound,
        DirectoryNotFound,
        FileReadFailed,
        DownloadFailed,
        DiskFull,
        UnKnown,
    }
}
