namespace Flash.External
{
	/// <summary>
	/// A function call from Flash: the function name and its arguments.
	/// </summary>
	public class ExternalInterfaceCall
	{
		public ExternalInterfaceCall(string functionName, object[] arguments)
		{
			FunctionName = functionName;
			Arguments = arguments;
		}

		public string FunctionName { get; private set; }

		public object[] Arguments { get; private set; }
	}
}
