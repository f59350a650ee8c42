using NorsaVex.Interfaces;

namespace ServiceApplication.Layout.Common
{
    /// <summary>何もしないロガークラスです
    /// </summary>
    internal sealed class NOPLogger : ILogWriterCS
    {
        /// <summary>インスタンスゲッター
        /// </summary>
        internal static NOPLogger Instance
        {
            // One shared instance. Both WriteLog overloads discard everything, so it can be
            // returned wherever no real logger has been set yet.
            get { return _instance; }
        }

        /// <summary>スタティック参照用インスタンス変数
        /// </summary>
        private static readonly NOPLogger _instance = new NOPLogger();

        /// <summary>コンストラクタ
        /// </summary>
        private NOPLogger() { }

        /// <summary>何もしないログライター
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="message">ログメッセージ</param>
        public void WriteLog(LogLevel level, string message)
        {
            // 何もしない
        }

        /// <summary>何もしないログライター
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="message">ログメッセージ</param>
        public void WriteLog(LogLevel level, LogMessage message)
        {
            // 何もしない
        }
    }
}
