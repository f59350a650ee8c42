/*
 * Queues commands and runs them in the order stored, stopping at the first one that returns false.
 * The queue is emptied after every run, so callers either Store several commands and then Execute,
 * or use InvokeSingleCommand.
 */
using System.Collections.Generic;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace YearAlbum.Controller.Command
{
	public class CommandInvoker
	{
		private List<ICommand> _cmdList;

		/// <summary>
		/// cmdNum only sets the list's starting capacity; it does not limit how many commands can
		/// be stored.
		/// </summary>
		internal CommandInvoker(int cmdNum)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.START);
			_cmdList = new List<ICommand>(cmdNum);
			LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.FINISH);
		}

		internal void Store(ICommand storeCmd)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.START);
			_cmdList.Add(storeCmd);
			LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.FINISH);
		}

		internal bool Execute()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.START);

			try {
				foreach (ICommand cmd in _cmdList) {
					// Commands after a failing one are never run.
					if (cmd.Execute() == false) return false;
				}
				return true;
			} finally {
				// Runs even on false or an exception, so commands that were never run are
				// discarded and the next run starts empty.
				_cmdList.RemoveRange(0, _cmdList.Count);
				LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.FINISH);
			}
		}

		internal bool InvokeSingleCommand(ICommand storeCmd)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.START);

			try {
				Store(storeCmd);
				// Commands stored earlier are run first.
				return Execute();
			} finally {
				LogWriterCS.Instance.WriteLog(LogLevel.VABSE, LogMessage.FINISH);
			}

		}
	}
}
