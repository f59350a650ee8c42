/*
 * Exception that carries an error code plus optional plugin name, detail message, order ID and
 * order directory. The error code defaults to Unknown and can be set only through a constructor,
 * while the other values also have public setters. Level and type are not stored; they are looked
 * up from the code through the ErrorCode extensions each time they are read. ToString writes these
 * values as labelled lines, with level, type and code as unsigned numbers, followed by the base
 * exception text.
 */
using System;
using System.Linq;
using System.Text;

namespace NorsaVex.Interfaces
{
    /// <summary>
    /// プラグインごとの例外クラスの基底
    /// </summary>
    public class OutputException : Exception
    {
        /// <summary>
        /// プラグインの名前
        /// </summary>
        protected String _pluginName;

        /// <summary>
        /// エラーコード
        /// </summary>
        protected ErrorCode _errorCode = ErrorCode.Unknown;

        /// <summary>
        /// 詳細エラーメッセージ
        /// </summary>
        protected String _detailMessage;

        /// <summary>
        /// 処理中の注文ID
        /// </summary>
        protected String _orderID;

        /// <summary>
        /// 処理中の注文ディレクトリ
        /// </summary>
        protected String _orderDir;

        /// <summary>
        /// プラグイン名
        /// </summary>
        public String PluginName
        {
            get { return _pluginName; }
            set { _pluginName = value; }
        }

        /// <summary>
        /// エラーコード
        /// </summary>
        public ErrorCode ErrorCode
        {
            // Read-only: a code chosen at construction cannot be changed later; without one it
            // stays Unknown.
            get { return _errorCode; }
        }

        /// <summary>
        /// エラーレベル
        /// </summary>
        public ErrorLevel ErrorLevel
        {
            // Looked up on every read. With the default Unknown code this returns Fatal; a code
            // missing from the cache throws KeyNotFoundException from this getter.
            get { return _errorCode.ToErrorLevel(); }
        }

        /// <summary>
        /// エラー種別
        /// </summary>
        public ErrorType ErrorType
        {
            // Derived the same way as ErrorLevel, with the same exception for codes that have no
            // entry.
            get { return _errorCode.ToErrorType(); }
        }

        /// <summary>
        /// 詳細メッセージ
        /// </summary>
        public String DetailMessage
        {
            get { return _detailMessage; }
            set { _detailMessage = value; }
        }

        /// <summary>
        /// 注文ID
        /// </summary>
        public String OrderID
        {
            get { return _orderID; }
            set { _orderID = value; }
        }

        /// <summary>
        /// 注文ディレクトリ
        /// </summary>
        public String OrderDir
        {
            get { return _orderDir; }
            set { _orderDir = value; }
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        public OutputException()
            : base()
        {
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public OutputException(ErrorCode errorCode)
        {
            // Overwrites the Unknown default from the field initializer; the base message stays
            // the Exception default.
            _errorCode = errorCode;
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">例外の原因を説明する文字列</param>
        /// <param name="inner">このインスタンスと関連付けられている Exception。内部例外をまったく含まない場合は null 参照</param>
        public OutputException(ErrorCode errorCode, String message, Exception inner)
            : base(message, inner)
        {
            // Message and inner exception go to the base class, so they appear in base.ToString;
            // the plugin name stays null.
            _errorCode = errorCode;
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="detailMessage">詳細エラーメッセージ</param>
        public OutputException(ErrorCode errorCode, String detailMessage)
        {
            // No message is passed to the base class; the text is kept only as the detail message
            // shown by ToString.
            _errorCode = errorCode;
            _detailMessage = detailMessage;
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="detailMessage">詳細エラーメッセージ</param>
        /// <param name="orderID">処理中の注文ID</param>
        /// <param name="orderDir">処理中の注文ディレクトリ</param>
        public OutputException(ErrorCode errorCode, String detailMessage, String orderID, String orderDir)
        {
            // The order ID and order directory are stored as given, null included.
            _errorCode = errorCode;
            _detailMessage = detailMessage;
            _orderID = orderID;
            _orderDir = orderDir;
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="pluginName">プラグインの名前</param>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">例外の原因を説明する文字列</param>
        /// <param name="inner">このインスタンスと関連付けられている Exception。内部例外をまったく含まない場合は null 参照</param>
        public OutputException(String pluginName, ErrorCode errorCode, String message, Exception inner)
            : base(message, inner)
        {
            // Null pluginName is kept as is; ToString prints it as an empty value.
            _errorCode = errorCode;
            _pluginName = pluginName;
        }

        /// <summary>
        /// OutputExceptionクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="pluginName">プラグインの名前</param>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">例外の原因を説明する文字列</param>
        /// <param name="inner">このインスタンスと関連付けられている Exception。内部例外をまったく含まない場合は null 参照</param>
        /// <param name="detailMessage">詳細エラーメッセージ</param>
        public OutputException(String pluginName, ErrorCode errorCode, String message, Exception inner, String detailMessage)
            : base(message, inner)
        {
            _errorCode = errorCode;
            _pluginName = pluginName;
            _detailMessage = detailMessage;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // 512 is only the starting capacity; the builder grows if the stack trace is longer.
            StringBuilder sb = new StringBuilder(512);
            String pluginname = String.Empty;
            String detailMessage = String.Empty;

            // Null fields are replaced by an empty string so each labelled line is still written,
            // with an empty value.
            if (_pluginName != null)
            {
                pluginname = _pluginName;
            }

            sb.Append(String.Format("PluginName:{0}", pluginname)).Append(Environment.NewLine);
            // Casting to uint prints the number rather than the enum name: Warning prints 0, Error
            // 1, and Fatal 4294967295. This line and the next can throw KeyNotFoundException for a
            // code with no cache entry.
            sb.Append(String.Format("ErrorLevel:{0}", ((uint)_errorCode.ToErrorLevel()).ToString())).Append(Environment.NewLine);
            sb.Append(String.Format("ErrorType :{0}", ((uint)_errorCode.ToErrorType()).ToString())).Append(Environment.NewLine);
            // DiskFull prints 29 and Unknown prints 4294967295.
            sb.Append(String.Format("ErrorCode :{0}", ((uint)_errorCode).ToString())).Append(Environment.NewLine);

            if (_detailMessage != null)
            {
                detailMessage = _detailMessage;
            }

            sb.Append(String.Format("DetailMessage:{0}", detailMessage)).Append(Environment.NewLine);

            // Appended last, so the base text with type name, message, inner exception and stack
            // trace follows the labelled lines.
            sb.Append(base.ToString());

            return sb.ToString();
        }
    }
}
