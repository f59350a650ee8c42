using System;

namespace Flash.External

{
	/// <summary>
	/// Explicit values fix which member an integer state converts to; renumbering changes that
	/// mapping.
	/// </summary>
	internal enum ReadyState
	{ 
		Loading=0,
		Unintialized=1, 
		Loaded=2, 
		Interactive=3, 
		Complete=4 
	}

	/// <summary>
	/// The event handler delegate for external interface calls from Flash.
	/// </summary>
	/// <param name="sender">The sender - the Shockwave Flash object</param>
	/// <param name="e">The external interface call event arguments</param>
	/// <returns>The object to return as a result to the calling flash function</returns>
	public delegate object ExternalInterfaceCallEventHandler(object sender, ExternalInterfaceCallEventArgs e);


	/// <summary>
	/// Provides data for an external interface call event.
	/// </summary>
	public class ExternalInterfaceCallEventArgs : EventArgs
	{

        /// <summary>
        /// Assigned only in the constructor, so the carried call never changes after creation.
        /// </summary>
        ExternalInterfaceCall _functionCall;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalInterfaceCallEventArgs"/> class.
        /// </summary>
        /// <param name="functionCall">An <see cref="ExternalInterfaceCall" /> instance containing the ExternalInterface function call from Flash.</param>
		public ExternalInterfaceCallEventArgs(ExternalInterfaceCall functionCall)
		{
            // Stored without a null check, so a null argument surfaces later as a null
            // FunctionCall.
            _functionCall = functionCall;
		}

        /// <summary>
        /// Gets an <see cref="ExternalInterfaceCall" /> instance containing the ExternalInterface function call from Flash.
        /// </summary>
        public ExternalInterfaceCall FunctionCall
        {
            get { return _functionCall; }
        }
    }
}
