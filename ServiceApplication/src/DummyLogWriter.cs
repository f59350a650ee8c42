/*
 * Log writer whose two methods discard every message, standing in when no writer is supplied.
 */
using NorsaVex.Interfaces;

namespace ServiceApplication {
	internal class DummyLogWriter : ILogWriterCS {
		public void WriteLog(LogLevel level, string message) {
		}

		public void WriteLog(LogLevel level, LogMessage message) {
		}
	}
}
