/*
 * Wraps a native VirusCheck.dll call that writes the time of the most recent threat into a buffer
 * supplied by the caller. GetVirusLogFileTime allocates a 50-character buffer, lets the DLL fill
 * it and returns the text. It writes trace lines around the call and turns any failure into a
 * Fatal ServiceAppException.
 */
using System.Runtime.InteropServices;
using System.Text;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Wrapper
{
    /// <summary>
    /// VirusCheckDllのラッパです
    /// </summary>
    public class VirusCheckWrapper
    {
        /// <summary>
        /// DLLからウィルスログの最新の発生時刻を取得する
        /// </summary>
        /// <param name="date">発生時刻を格納するバッファ</param>
        /// <param name="size">バッファのサイズ</param>
        /// <returns>実行結果</returns>
        [DllImport(@"VirusCheck.dll", CharSet = CharSet.Unicode)]
        private static extern uint VC_GetRecentThreatTime(StringBuilder date, uint size);

        /// <summary>
        /// ワクチンのウイルスログ最終発生時刻を取得する。
        /// </summary>
        /// <returns>最終発生時刻</returns>
        /// <exception cref="ServiceAppException"></exception>
        public static string GetVirusLogFileTime()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.SEND_INFO);
                StringBuilder virusLogTime = new StringBuilder(VirusCheckWrapper.VIRUSLOG_FILETIME_SIZE);
                // With CharSet.Unicode the StringBuilder is marshalled as a UTF-16 buffer, so
                // Capacity is passed as a size in characters. The uint result is not read; the
                // returned string is whatever the DLL left in the buffer.
                VirusCheckWrapper.VC_GetRecentThreatTime(virusLogTime, (uint)virusLogTime.Capacity);
                return virusLogTime.ToString();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                // Loading failures from P/Invoke land here, such as DllNotFoundException when
                // VirusCheck.dll cannot be found. Because ErrorCode.System is passed, the
                // ServiceAppException constructor turns that case into ErrorCode.DllNotFound.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                // 上記以外の場合
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to get virus log file time.", e);
            }
            finally
            {
                // Written whether the call returns or throws.
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.SEND_COMPLETE);
            }
        }

        #region "private"
        /// <summary>
        /// ウィルスログの発生時刻バッファのサイズ
        /// [YYYY/MM/DD hh:mm:ss][ウイルス名] FLGチェック：YYYY/MM/DD hh:mm:ssとなっているが、
        /// DateTime.MaxValue.ToString();の日付は、12/31/9999 11:59:59 PMと表示されるので
        /// 日本語向けだと、9999/12/31 23:59:59になるため、余裕をもってバッファ取得サイズを50としている。
        /// </summary>
        private const int VIRUSLOG_FILETIME_SIZE = 50;
        #endregion
    }
}
