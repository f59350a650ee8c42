/*
 * Exception for ZALTABEX calls. The constructor that takes a code stores it as ErrorCode. The
 * wrapping constructor leaves ErrorCode at 0 and keeps the cause as InnerException.
 */
using System;

namespace RestComm.ZALTABEX
{
    /// <summary>
    /// ZALTABEX RestComm例外 (ErrorCode: 応答のStatus.Code、または4073)
    /// </summary>
    public class ZALTABEXRestCommException : Exception
    {
        public int ErrorCode { get; private set; }

        public ZALTABEXRestCommException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ZALTABEXRestCommException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
