/*
 * Single shared log writer: Initialize picks the day's file under the roaming application-data
 * folder, and every WriteLog overload ends in one method that formats a tab-separated line and
 * appends it. Indentation depth is tracked per thread and raised and lowered by the scope that
 * AutoIndentWriteLog returns. Before Initialize, every write is silently dropped.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using NorsaVex.Interfaces;

namespace NorsaVex.Log
{
    /// <summary>
    /// ログ出力 (シングルトン): one line a call (time, level, thread, text) in %AppData%\DRAVONOR\YearAlbum\Log\&lt;exe&gt;_yyyyMMdd.log
    /// </summary>
    public sealed class LogWriterCS : ILogWriterCS
    {
        /// <summary>
        /// Indexed by the LogLevel number 0..4, so every alias of a level prints the same label.
        /// </summary>
        private static readonly string[] LevelNames = { "TRACE", "INFO", "WARN", "ERROR", "FATAL" };

        /// <summary>
        /// Each thread has its own depth, starting at 0, so a scope must be disposed on the thread
        /// that opened it.
        /// </summary>
        [ThreadStatic]
        private static int _indent;

        /// <summary>
        /// Serialises appends from different threads of this process so lines do not interleave.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>出力先ファイル (null until Initialize)</summary>
        private string _filePath;

        public static LogWriterCS Instance { get; } = new LogWriterCS();

        private LogWriterCS() { }

        /// <summary>ログフォルダを作成し、出力先ファイルを決める</summary>
        public void Initialize()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DRAVONOR", "YearAlbum", "Log");
            Directory.CreateDirectory(folder);
            Assembly entry = Assembly.GetEntryAssembly();
            string name = entry != null ? entry.GetName().Name : "NorsaVex";
            // The date is fixed here, so a process running past midnight keeps writing to the file
            // of the day it started.
            _filePath = Path.Combine(folder, string.Format("{0}_{1:yyyyMMdd}.log", name, DateTime.Now));
        }

        /// <summary>ログ出力 (without a message the caller's name is written)</summary>
        public void WriteLog(LogLevel level = LogLevel.Trace, [CallerMemberName] string message = "")
        {
            string path = _filePath;
            // Read once into a local variable; a null path means Initialize has not run, and the
            // line is dropped.
            if (path == null)
            {
                return;
            }
            int index = (int)level;
            // An out-of-range level number is printed as digits instead of throwing.
            string levelName = index >= 0 && index < LevelNames.Length ? LevelNames[index] : index.ToString();
            // Columns: time with milliseconds, level, managed thread id, then two spaces per
            // indent level before the text. Depth 2 gives 4 spaces.
            string line = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff}\t{1}\t{2}\t{3}{4}{5}", DateTime.Now, levelName,
                Thread.CurrentThread.ManagedThreadId, new string(' ', _indent * 2), message, Environment.NewLine);
            lock (_lock)
            {
                try
                {
                    // Only IOException is caught, so a file locked by another process loses the
                    // line but the caller continues.
                    File.AppendAllText(path, line, Encoding.UTF8);
                }
                catch (IOException)
                {
                    // a locked log file must not stop the program
                }
            }
        }

        public void WriteLog(LogLevel level, LogMessage message)
        {
            WriteLog(level, message.ToString());
        }

        public void WriteLog(string message)
        {
            WriteLog(LogLevel.Trace, message);
        }

        public void WriteLog(LogMessage message)
        {
            WriteLog(LogLevel.Trace, message.ToString());
        }

        /// <summary>操作ログ</summary>
        public void WriteOperationLog(string receptionNo, string orderNo, string serviceID, string screenID, string buttonID, string message)
        {
            // Operation has the same value as Info, so the line shows INFO. string.Join writes
            // null fields as empty, keeping the column count fixed.
            WriteLog(LogLevel.Operation, string.Join("\t", "[Operation]", receptionNo, orderNo, serviceID, screenID, buttonID, message));
        }

        /// <summary>サービスログ (one record of a finished service)</summary>
        public void WriteServiceLog(string receptionID, string serviceName, string orderName, string receptionFolderPath, int frameNumber,
            int outputNumber, string size, string outDevice, string orderID, DateTime startTime, DateTime startOutputTime, DateTime endTime, string serviceUnique)
        {
            // Times use the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss, so they compare correctly
            // as text.
            WriteLog(LogLevel.Info, string.Join("\t", "[Service]", receptionID, serviceName, orderName, receptionFolderPath, frameNumber, outputNumber,
                size, outDevice, orderID, startTime.ToString("s"), startOutputTime.ToString("s"), endTime.ToString("s"), serviceUnique));
        }

        /// <summary>開始・終了を出力し、その間のログを字下げする (using で囲む)</summary>
        public IDisposable AutoIndentWriteLog([CallerMemberName] string caller = "")
        {
            // Start is written before the increment and End after the decrement, so both sit at
            // the caller's depth and the lines between them are indented. Nested scopes in Outer
            // then Inner give "Outer Start", "  Inner Start", …, "  Inner End", "Outer End".
            WriteLog(LogLevel.Trace, caller + " " + LogMessage.Start);
            _indent++;
            return new IndentScope(caller);
        }

        private sealed class IndentScope : IDisposable
        {
            private readonly string _caller;

            internal IndentScope(string caller)
            {
                _caller = caller;
            }

            public void Dispose()
            {
                // Uses the per-thread depth of the disposing thread.
                _indent--;
                Instance.WriteLog(LogLevel.Trace, _caller + " " + LogMessage.End);
            }
        }
    }
}
