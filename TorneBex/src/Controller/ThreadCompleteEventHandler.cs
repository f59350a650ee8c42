using System;

namespace TorneBex.Controller
{
	/// <summary>
	/// EventHandler for thread
	/// which return arguments
	/// </summary>
	public delegate void ThreadCompleteEventHandler<TArgs>(object sender, TArgs e);

}
