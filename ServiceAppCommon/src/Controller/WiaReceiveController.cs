/*
 * Runs an external WIA receive program from the install path as a child process, passes it the
 * reception number, output folder, acceptance start time and a date range as command-line
 * switches, waits until it exits and returns its exit code. Callers set FileOutputDir and
 * InstallPath, and optionally Timeout and LanguageID, before calling StartReadWiaImage. The
 * Process is kept in a field so it can be released on the next call or on Dispose. EscapeArgument
 * prepares each value that is placed inside double quotes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// WIA受信及びカメラ接続チェックコントローラ
    /// </summary>
    public class WiaReceiveController : DisposableBase
    {
        /// <summary>
        /// WIA受信及びカメラ接続チェック終了コード：正常
        /// </summary>
        public const int RETURN_CODE_NORMAL = 0;
        
        /// <summary>
        /// WIA受信及びカメラ接続チェック終了コード：キャンセル
        /// </summary>
        public const int RETURN_CODE_DISCARD = 1;
        
        /// <summary>
        /// WIA受信及びカメラ接続チェック終了コード：処理中断
        /// </summary>
        public const int RETURN_CODE_CANCEL = 2;

        /// <summary>
        /// WIA受信及びカメラ接続チェック終了コード：エラー
        /// </summary>
        public const int RETURN_CODE_ERROR = 0x01000000;

        /// <summary>
        /// 引数 0
        /// </summary>
        private const string ARGS_WRNMSG_0 = "0";        
        /// <summary>
        /// 引数 呼び出し処理の識別（1：GTK）
        /// </summary>
        private const string ARGS_CALEE_GTK = "1";
        /// <summary>
        /// 引数 呼び出し処理の識別
        /// </summary>
        private const string ARGS_CALEE_YA = "Year Album";

        /// <summary>
        /// 呼び出す実行ファイル名
        /// </summary>
        private const string WIA_RECEIVE_FILE_NAME = @"SIViewer\Tools\WIADevice\WIAReceiveScreen.exe";

        /// <summary>
        /// DateTimeフォーマット
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss:fff";

        /// <summary>
        /// WIA受信用プロセス
        /// </summary>
        private Process _wiaReceiveProcess;

        /// <summary>
        /// 保存先ディレクトリ
        /// </summary>
        private string _fileOutputDir;

        /// <summary>
        /// 保存先ディレクトリ
        /// </summary>
        public string FileOutputDir
        {
            get { return _fileOutputDir; }
            set { _fileOutputDir = value; }
        }

        /// <summary>
        /// 処理タイムアウト時間（秒指定）
        /// </summary>
        private int _timeout;

        /// <summary>
        /// 処理タイムアウト時間（秒指定）.
        /// デフォルト値 = 300秒（5分）
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// 言語ID
        /// </summary>
        public string LanguageID { get; set; }

        /// <summary>
        /// GTKのインストール先
        /// </summary>
        public string InstallPath { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WiaReceiveController()
        {
            // Timeout starts at 300 seconds and is passed to the child as -T; LanguageID starts as
            // "0" and goes out as -L.
            _timeout = 300;
            LanguageID = ARGS_WRNMSG_0;
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the child Process is released here, and only on an explicit Dispose;
            // base.Dispose still runs in every case.
            if (disposing && _wiaReceiveProcess != null)
            {
                _wiaReceiveProcess.Dispose();
                _wiaReceiveProcess = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// WIA受信処理を開始する
        /// </summary>
        /// <param name="receptionNo">受付No</param>
        /// <param name="acceptanceStart">受付開始時間</param>
        /// <param name="startYMD">yyyyMMdd</param>
        /// <param name="endYMD">yyyyMMdd</param>
        /// <returns>WIA受信及びカメラ接続チェック終了コード</returns>
        public int StartReadWiaImage(string receptionNo, DateTime acceptanceStart, string startYMD, string endYMD)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.Method_Start);

                // 引数不正チェック
                if (String.IsNullOrEmpty(receptionNo))
                {
                    // Each check throws before any process is created; the finally block still
                    // logs the method end. startYMD and endYMD are not checked, so a null one
                    // leaves an empty part in the joined -O value.
                    throw new ArgumentException("receptionNo is null or empty.");
                }
                if (String.IsNullOrEmpty(FileOutputDir))
                {
                    throw new ArgumentException("FileOutputDir is null or empty.");
                }
                if (String.IsNullOrEmpty(InstallPath))
                {
                    throw new ArgumentException("InstallPath is null or empty.");
                }

                // WIA受信プロセスの引数
                string arg = string.Format("-L{0} -T{1} -R\"{2}\" -F\"{3}\" -S\"{4}\" -W{5} -C\"{6}\" -O\"{7}\"",
                                         LanguageID,
                                         _timeout,
                                         EscapeArgument(receptionNo),
                                         EscapeArgument(_fileOutputDir),
                                         acceptanceStart.ToString(DATE_TIME_FORMAT),
                                         ARGS_WRNMSG_0,
                                         ARGS_CALEE_YA,
                                         EscapeArgument(string.Join(",", startYMD, endYMD))
                                         );

                // A Process left from an earlier call is released before a new one replaces it, so
                // at most one is held at a time.
                if (_wiaReceiveProcess != null)
                {
                    _wiaReceiveProcess.Dispose();
                    _wiaReceiveProcess = null;
                }

                _wiaReceiveProcess = new Process();
                _wiaReceiveProcess.StartInfo.FileName = Path.Combine(InstallPath, WIA_RECEIVE_FILE_NAME);
                _wiaReceiveProcess.StartInfo.Arguments = arg;
                // Start uses the default StartInfo settings, so FileName must resolve to the
                // executable built from InstallPath plus the relative tool path.
                _wiaReceiveProcess.Start();
                // WaitForExit has no time limit, so the calling thread blocks until the child
                // ends; Timeout is only sent to the child and is not enforced here.
                _wiaReceiveProcess.WaitForExit();

                // The child's exit code is returned unchanged; it can be read only because
                // WaitForExit has finished.
                return _wiaReceiveProcess.ExitCode;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.Method_End);
            }
        }

        /// <summary>
        /// 引用符で囲む引数値のエスケープ
        /// </summary>
        /// <param name="value">引数値</param>
        /// <returns>エスケープ後の引数値</returns>
        private static string EscapeArgument(string value)
        {
            // Null or empty is returned as is, so the quoted switch becomes an empty "" pair.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder();
            // Backslashes are counted rather than written at once, because how many to emit
            // depends on the character that follows them.
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    // Before a quote, each pending backslash is doubled and one more is added to
                    // escape the quote: a\"b becomes a\\\"b, which the command-line parser reads
                    // back as a\"b.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Backslashes before any other character are kept as they are, so C:\dir stays
                    // C:\dir.
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled because the caller puts a closing quote right after
            // the value: C:\out\ becomes C:\out\\, so the quote still ends the argument.
            sb.Append('\\', backslashes * 2);

            return sb.ToString();
        }
    }
}
