/*
 * Maps the screen-layer error names onto shared ErrorCode values and fixes their error level at
 * Fatal.
 */
using ServiceApp.Common.Exception;

namespace ServiceApp.YAHomePC
{
    /// <summary>
    /// アプリケーション（.NET版画面）のエラー定義。コードは ServiceApp.Common.Exception.ErrorCode の値
    /// </summary>
    public static class APLException
    {
        /// <summary>画面処理のエラーレベル</summary>
        public const Errorlevel ERRORLEVEL = Errorlevel.Fatal;

        /// <summary>画面処理のエラーコード</summary>
        public enum ErrorCode
        {
            ERROR_CODE_SYSTEM_ERROR = Common.Exception.ErrorCode.System,
            /// <summary>
            /// Shares its value with ERROR_CODE_SYSTEM_ERROR, so the two names compare equal and
            /// cannot be told apart once converted.
            /// </summary>
            ERROR_CODE_FORM_CLOSE_ERROR = Common.Exception.ErrorCode.System,
            ERROR_CODE_OUTPUT_IMAGE_ERROR = Common.Exception.ErrorCode.ComposeForPreview,
        }
    }
}
