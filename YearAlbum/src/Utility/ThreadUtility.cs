/*
 * Waits for a wait handle to be signalled without freezing the Windows Forms thread, by polling it
 * with a zero timeout, pumping pending messages with Application.DoEvents and sleeping between
 * polls. The public method picks a bounded polling loop for a non-negative timeout and an endless
 * one for a negative timeout. All three methods log entry and exit, and exit is logged in a
 * finally block, so it is written even when an exception escapes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace YearAlbum.Utility
{
    public class ThreadUtility
    {
        /// <summary>
        /// 指定したネイティブの待機ハンドルをポーリングしてDoEventsを呼び出します。
        /// </summary>
        /// <param name="waitHandle">所属スレッドでブロックする待機ハンドル</param>
        /// <param name="timeout">タイムアウト時間（ミリ秒）</param>
        /// <returns>指定されたハンドルを待機した場合は true。それ以外の場合は false。</returns>
        public static bool WaitSignalWithDoEvents(WaitHandle waitHandle, int timeout)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Entry);
            try
            {
                // Sets both the poll interval and how often messages are pumped, so a timeout is
                // only honoured to within 100 ms.
                int resolution = 100;   // Thread.Sleep 呼び出しの間隔

                bool retVal = false;
                // Any negative timeout means wait without limit, so the call returns only once the
                // handle is signalled and then always returns true.
                if (timeout < 0)
                {
                    retVal = WaitSignalWithDoEventsInternal(waitHandle, resolution);
                }
                else
                {
                    retVal = WaitSignalWithDoEventsInternal(waitHandle, timeout, resolution);
                }

                return retVal;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Exit);
            }
        }

        /// <summary>
        /// 指定したネイティブの待機ハンドルをポーリングしてDoEventsを呼び出します。
        /// </summary>
        /// <param name="waitHandle">所属スレッドでブロックするネイティブの待機ハンドル</param>
        /// <param name="timeout">タイムアウト時間（ミリ秒）</param>
        /// <param name="resolution">分解能</param>
        /// <returns>指定されたハンドルを待機した場合は true。それ以外の場合は false。</returns>
        private static bool WaitSignalWithDoEventsInternal(WaitHandle waitHandle, int timeout, int resolution)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Entry);
            try
            {
                bool retVal = false;

                int timeleft = timeout;
                // A do-while polls the handle at least once, so a timeout of 0 makes one check,
                // pumps messages once, sleeps 0 ms and returns that single check's result.
                do
                {
                    // A zero timeout makes WaitOne return at once instead of blocking the thread.
                    retVal = waitHandle.WaitOne(0);
                    if (retVal == true)
                        break;

                    // Windows メッセージがあれば処理
                    Application.DoEvents();

                    // 分解能の時間だけスリープ
                    Thread.Sleep(Math.Min(resolution, timeleft));

                    // With a timeout of 250, the loop polls at 0, 100 and 200 ms and sleeps 100,
                    // 100, then 50 ms, leaving timeleft at 150, 50 and -50. The last sleep is not
                    // followed by another poll, so a signal arriving during it yields false.
                    timeleft -= resolution;
                } while (timeleft > 0);

                return retVal;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Exit);
            }
        }

        /// <summary>
        /// Overload without a timeout, used for negative timeouts.
        /// </summary>
        private static bool WaitSignalWithDoEventsInternal(WaitHandle waitHandle, int resolution)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Entry);
            try
            {
                bool retVal = false;
                // Has no exit except a signal, so the calling thread stays here until the handle
                // is set.
                while (true)
                {
                    retVal = waitHandle.WaitOne(0);
                    if (retVal == true)
                        break;

                    // Windows メッセージがあれば処理
                    Application.DoEvents();

                    // 分解能の時間だけスリープ
                    Thread.Sleep(resolution);
                }

                return retVal;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Exit);
            }
        }
    }
}
