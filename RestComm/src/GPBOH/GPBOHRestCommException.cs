/*
 * Exception that carries a GPBOH API error code. The wrapping constructor sets no code, so
 * ErrorCode stays 0 when a failure has only an inner exception.
 */
using System;

namespace RestComm.GPBOH
{
    /// <summary>
    /// GPBOH RestComm例外 (errorCode: APIが返したエラーコード)
    /// </summary>
    public class GPBOHRestCommException : Exception
    {
        public int ErrorCode { get; private set; }

        public GPBOHRestCommException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public GPBOHRestCommException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
