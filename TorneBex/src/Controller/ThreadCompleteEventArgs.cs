/*
 * Event data whose OccuredException holds a ServiceAppException, or null when built with the
 * parameterless constructor.
 */
namespace TorneBex.Controller
{
	public class ThreadCompleteEventArgs : System.EventArgs 
	{
		public ServiceApp.Common.Exception.ServiceAppException OccuredException { get; set; }

		public ThreadCompleteEventArgs()
		{
			this.OccuredException = null;
		}

		public ThreadCompleteEventArgs(ServiceApp.Common.Exception.ServiceAppException occuredException)
		{
			this.OccuredException = occuredException;
		}
	}
}
