/*
 * Defines the application's own exception, which carries a severity level and an error code in
 * addition to the usual message and inner exception. Both values are fixed at construction and
 * exposed through read-only properties. The two shorter constructors store the code as given. The
 * constructor that takes an inner exception replaces Unknown or System with a code based on the
 * inner exception's exact type, so callers can pass System and let the type decide.
 */
namespace ServiceApp.Common.Exception
{
    /// <summary>
    /// 美彩オンラインサービスアプリケーション独自の例外
    /// </summary>
    public class ServiceAppException : System.Exception
    {
        /// <summary>
        /// 重要度
        /// </summary>
        private Errorlevel _errorLevel;

        /// <summary>
        /// エラーコード
        /// </summary>
        private ErrorCode _errorCode;

        /// <summary>
        /// 美彩オンラインサービスアプリケーション独自の例外を生成する
        /// </summary>
        /// <param name="level">重要度</param>
        /// <param name="code">エラーコード</param>
        public ServiceAppException(Errorlevel level, ErrorCode code)
            : base()
        {
            // Stores the code exactly as passed, with no mapping.
            _errorLevel = level;
            _errorCode = code;
        }

        /// <summary>
        /// 美彩オンラインサービスアプリケーション独自の例外を生成する
        /// </summary>
        /// <param name="level"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        public ServiceAppException(Errorlevel level, ErrorCode code, string message)
            : base(message)
        {
            _errorLevel = level;
            _errorCode = code;
        }

        /// <summary>
        /// 美彩オンラインサービスアプリケーション独自の例外を生成する
        /// </summary>
        /// <param name="level"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public ServiceAppException(Errorlevel level, ErrorCode code, string message, System.Exception innerException)
            : base(message, innerException)
        {
            _errorLevel = level;
            // For example, code System with an inner FileNotFoundException becomes IO, and with an
            // inner ArgumentException it stays System. The match is on exact type, so an unlisted
            // subclass such as PathTooLongException maps to System. innerException must not be
            // null in this branch, because GetErrorCode calls GetType on it.
            if (ErrorCode.Unknown == code || ErrorCode.System == code)
                _errorCode = GetErrorCode(innerException);
            else
                _errorCode = code;
        }

        /// <summary>
        /// System.Exceptionの例外からErrorCodeを変換する
        /// </summary>
        /// <param name="ex">innerException</param>
        /// <returns>新しいErrorCode</returns>
        private ErrorCode GetErrorCode(System.Exception ex)
        {
            // Every branch below overwrites this starting value, so the method never returns
            // Unknown.
            ErrorCode returncode = ErrorCode.Unknown;

            System.Type itemType = ex.GetType();
            if (itemType == typeof(System.OutOfMemoryException))
            {
                returncode = ErrorCode.OutOfMemory;
            }
            else if (itemType == typeof(System.IO.IOException)
                || itemType == typeof(System.IO.FileNotFoundException)
                || itemType == typeof(System.IO.DirectoryNotFoundException))
            {
                returncode = ErrorCode.IO;
            }
            else if (itemType == typeof(System.DllNotFoundException))
            {
                returncode = ErrorCode.DllNotFound;
            }
            else
            {
                returncode = ErrorCode.System;
            }
            return returncode;
        }

        /// <summary>
        /// 重要度を返す
        /// </summary>
        public Errorlevel ErrorLevel
        {
            get
            {
                return _errorLevel;
            }
        }

        /// <summary>
        /// エラーコードを返す
        /// </summary>
        public ErrorCode ErrorCode
        {
            get
            {
                return _errorCode;
            }
        }
    }
}
