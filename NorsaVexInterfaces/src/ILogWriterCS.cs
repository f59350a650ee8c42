/*
 * Logging contract: a level with free text or with a LogMessage ID.
 */
namespace NorsaVex.Interfaces
{
    /// <summary>
    /// ログ出力インターフェース
    /// </summary>
    public interface ILogWriterCS
    {
        void WriteLog(LogLevel level, string message);

        void WriteLog(LogLevel level, LogMessage message);
    }
}
