/*
 * Turns integer result codes from WIPE helper calls into StorageCommError values, so callers deal
 * with a single error type. The int is cast to ResultCodeList and matched case by case. Any value
 * without a case, including numbers outside the enum, falls through to UnKnown.
 */
using ResultCode = NorsaVex.MpbStorage.WIPE.WipeConnectionHelper.ResultCodeList;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// WIPE の結果コードを StorageCommError に変換する
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// WipeConnectionHelper の結果コード -> StorageCommError
        /// </summary>
        public static StorageCommError ConvertResultCode2StorageReceiveError(int resultCode)
        {
            // Casting an int to an enum never fails in C#, so an unknown code reaches the default
            // branch instead of throwing.
            switch ((ResultCode)resultCode)
            {
                case ResultCode.NO_ERROR:
                    return StorageCommError.Success;
                case ResultCode.ALREADY_LOGIN:
                    return StorageCommError.AlreadyLogin;
                case ResultCode.INVALID_SETTING_VALUE:
                    return StorageCommError.Argument;
                case ResultCode.LOGIN_ERROR:
                // A failed login and a rejected session are both reported as the same
                // authentication error.
                case ResultCode.INVALID_SESSION_ID:
                    return StorageCommError.NetworkAuthError;
                case ResultCode.INVALID_ITEM_ID:
                    return StorageCommError.NotFound;
                case ResultCode.TIMEOUT:
                case ResultCode.CONNECTION_ERROR:
                case ResultCode.HTTP_ERROR:
                    return StorageCommError.Connect;
                case ResultCode.CAPACITY_SHORTAGE_ERROR:
                    return StorageCommError.DiskFull;
                default:
                    return StorageCommError.UnKnown;
            }
        }

        /// <summary>
        /// アップロード応答の resultCode -> StorageCommError (0 のみ成功)
        /// </summary>
        public static StorageCommError CovertUphelperErrorCode2StorageReceiveError(int resultCode)
        {
            // Every nonzero code becomes UnKnown, negative ones included. Neither converter here
            // ever returns FileNotFound, DirectoryNotFound, FileReadFailed or DownloadFailed.
            return resultCode == 0 ? StorageCommError.Success : StorageCommError.UnKnown;
        }
    }
}
