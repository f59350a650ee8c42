using System.Runtime.CompilerServices;
using NorsaVex.Interfaces;
using NorsaVex.Log;

/// <summary>
/// Singlton.Log: the short logging calls of RenderServer.BookController and YearAlbum, handed on to LogWriterCS
/// (in the global namespace, the one namespace all its callers see).
/// </summary>
internal static class Singlton
{
    internal static readonly SingltonLog Log = new SingltonLog();

    internal sealed class SingltonLog
    {
        public void LogMethodStart([CallerMemberName] string method = "")
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, method + " " + LogMessage.Start);
        }

        public void LogMethodEnd([CallerMemberName] string method = "")
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, method + " " + LogMessage.End);
        }

        public void LogWarn(string message)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Warn, message);
        }

        public void LogError(string message)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
        }
    }
}
