/*
 * Carries a DNZip ErrorCode with the message and optional inner exception so callers can branch on
 * the kind of failure; DotNetZipCompressor wraps its errors in it.
 */
using System;

namespace DNZip
{
  /// <summary>圧縮例外クラスです</summary>
  public class CompressException : Exception
  {
    /// <summary>エラーコード</summary>
    public ErrorCode ErrorCode { get; private set; }
    /// <summary>コンストラクタ</summary>
    /// <param name="errorCode">エラーコード</param>
    /// <param name="message">メッセージ</param>
    /// <param name="innerException">例外</param>
    public CompressException(ErrorCode errorCode, string message, Exception innerException) : base(message, innerException)
    {
      // The private setter leaves the code fixed after construction.
      this.ErrorCode = errorCode;
    }
    /// <summary>コンストラクタ</summary>
    /// <param name="errorCode">エラーコード</param>
    /// <param name="message">メッセージ</param>
    public CompressException(ErrorCode errorCode, string message) : base(message)
    {
      this.ErrorCode = errorCode;
    }
  }
}
