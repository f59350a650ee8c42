/*
 * Launches an external image-receiving executable with a built command line, waits for it to exit
 * and returns its exit code. StartReadMTPImage validates its inputs and the configured properties,
 * then locates the executable under InstallPath\SIViewer. It formats the -L/-F/-T/-M/-S/-R/-C/-O
 * arguments, escaping double quotes in the quoted values, and runs the process synchronously. The
 * Process object is kept in a field so it can be disposed on the next call or when the controller
 * is disposed. FileOutputDir and InstallPath must be set before the call; Timeout and LanguageID
 * have defaults.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;

using NorsaVex.Log;
using ServiceApp.Common;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// ServiceAppProtocolコマンド
    /// -L{0} -F"{1}" -T{2} -M{3} -S"{4}" -R"{5}" -C{6} -O"{7}"
    /// -L{0} : Language ID
    /// -F{1} : Path of output images folder
    /// -T{2} : Connection Timeout Time.
    /// -M{3} : Serial number
    /// -S{4} : Acceptance start date and time
    /// -R{5} : Reception number
    /// -C{6} : Calling application
    /// -O{7} : Album start and end dates
    /// </summary>
    public class MTPReceiveController : DisposableBase
    {
        public string FileOutputDir
        {
            get { return _fileOutputDir; }
            set { _fileOutputDir = value; }
        }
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
        /// 自アプリインストールパス
        /// </summary>
        public string InstallPath { get; set; }

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MTPReceiveController()
        {
            // Defaults: -T300 and -L0 are sent unless the caller changes Timeout or LanguageID.
            _timeout = 300;
            LanguageID = "0";
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Disposeを行います
        /// </summary>
        /// <param name="disposing">終了処理オプション</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // Releases the handle of the last launched process; disposing a Process object
                // does not terminate the child process itself.
                if ( _AndroidReceiveProcess != null )
                {
                    _AndroidReceiveProcess.Dispose();
                    _AndroidReceiveProcess = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Method

        /// <summary>
        /// In .NET custom formats '/' and ':' are replaced by the current culture's date and time
        /// separators; here the milliseconds follow a colon.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss:fff";
        /// <summary>
        /// Passed after -C without quotes, so a space added to this value would split it into
        /// separate arguments.
        /// </summary>
        private const string ARGS_CALEE_YA = "イヤーアルバム";

        public const int RETURN_CODE_READRETRY = 3;

        /// <summary>
        /// キーマスター画像取得処理を呼び出します。
        /// </summary>
        public int StartReadMTPImage(string filePath, string receptionNo, DateTime acceptanceStart, string serialNumber, string startYMD, string endYMD)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);

                // All checks run before anything is launched; each failure throws
                // ArgumentException, and the finally still logs RunEnd.
                if (string.IsNullOrEmpty(receptionNo))
                {
                    throw new ArgumentException("receptionNo is null or empty.");
                }

                if (string.IsNullOrEmpty(FileOutputDir))
                {
                    throw new ArgumentException("FileOutputDir is null or empty.");
                }

                if (string.IsNullOrEmpty(InstallPath))
                {
                    throw new ArgumentException("InstallPath is null or empty.");
                }

                // Path.Combine returns filePath itself when it is rooted, so an absolute filePath
                // is used as-is instead of a path under the SIViewer folder.
                string distFileName = Path.Combine(Path.Combine(InstallPath, "SIViewer"), filePath);

                if (!File.Exists(distFileName))
                {
                    throw new ArgumentException(distFileName + " file is not exist.");
                }

                // Example: with serialNumber X1, startYMD A and endYMD B, the arguments contain
                // -MX1 and -O"A,B". Only the -F, -M, -R and -O values pass through EscapeArgument.
                // -M is not quoted, so a serial number containing a space reaches the child as
                // more than one argument.
                string arguments = string.Format("-L{0} -F\"{1}\" -T{2} -M{3} -S\"{4}\" -R\"{5}\" -C{6} -O\"{7}\"", LanguageID, EscapeArgument(_fileOutputDir), _timeout, EscapeArgument(serialNumber), acceptanceStart.ToString(DATE_TIME_FORMAT), EscapeArgument(receptionNo), ARGS_CALEE_YA, EscapeArgument(string.Join(",", new[] { startYMD, endYMD })));

                // A process object left over from an earlier call is disposed before a new one
                // replaces it.
                if (_AndroidReceiveProcess != null)
                {
                    _AndroidReceiveProcess.Dispose();
                    _AndroidReceiveProcess = null;
                }

                _AndroidReceiveProcess = new Process();
                _AndroidReceiveProcess.StartInfo.FileName = distFileName;
                _AndroidReceiveProcess.StartInfo.Arguments = arguments;
                _AndroidReceiveProcess.Start();
                // Blocks with no time limit; Timeout is only passed to the child as -T and does
                // not bound this wait.
                _AndroidReceiveProcess.WaitForExit();

                return _AndroidReceiveProcess.ExitCode;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
        }

        /// <summary>
        /// 引数内のダブルクォートをエスケープします。
        /// </summary>
        private static string EscapeArgument(string value)
        {
            // Null and empty values are returned unchanged; string.Format renders a null argument
            // as an empty string.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Example: ab"c becomes ab\"c, so the quote inside the value does not close the
            // surrounding quoted argument.
            return value.Replace("\"", "\\\"");
        }

        #endregion
        #region preserved fields

        private Process _AndroidReceiveProcess;

        private string _fileOutputDir;
        private int _timeout;

        #endregion
    }
}
