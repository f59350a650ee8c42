/*
 * Relays Flash ExternalInterface traffic in both directions. Call encodes a function name and its
 * arguments as an invoke XML request, runs it in the movie and decodes the XML reply. Calls from
 * the movie arrive as FlashCall events: their arguments are decoded, passed to the
 * ExternalInterfaceCall handler, and the handler's result is encoded and handed back with
 * SetReturnValue. Both directions share EncodeValue and DecodeValue, which cover only null,
 * booleans, strings and numbers. Dispose detaches the event, so the proxy stops answering the
 * movie.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using AxShockwaveFlashObjects;
using NorsaVex.Interfaces;

namespace Flash.External
{
	/// <summary>
	/// The bridge to the Flash ExternalInterface: calls into the movie and raises its calls out.
	/// </summary>
	public class ExternalInterfaceProxy : IDisposable
	{
		private AxShockwaveFlash _flashControl;
		private ILogWriterCS _log;

		public ExternalInterfaceProxy(AxHost flashControl, ILogWriterCS log)
		{
			// The cast throws InvalidCastException if the control is not a Shockwave Flash host.
			_flashControl = (AxShockwaveFlash) flashControl;
			_log = log;
			_flashControl.FlashCall += new _IShockwaveFlashEvents_FlashCallEventHandler(_flashControl_FlashCall);
		}

		public event ExternalInterfaceCallEventHandler ExternalInterfaceCall;

		/// <summary>
		/// Calls a function the movie registered, sending the request as ExternalInterface XML.
		/// </summary>
		public object Call(string functionName, params object[] arguments)
		{
			// SecurityElement.Escape turns < > & " ' into entities, so names and string values
			// cannot break the XML.
			string request = "<invoke name=\"" + SecurityElement.Escape(functionName) + "\" returntype=\"xml\"><arguments>";
			foreach (object argument in arguments)
				request += EncodeValue(argument);
			request += "</arguments></invoke>";
			_log.WriteLog(LogLevel.DEBUG, request);
			// Arrays or objects in the reply decode to null, and any number comes back as double.
			return DecodeValue(ParseXml(_flashControl.CallFunction(request)));
		}

		public void Dispose()
		{
			// Removal works with a new delegate because delegates compare equal by target and
			// method.
			_flashControl.FlashCall -= new _IShockwaveFlashEvents_FlashCallEventHandler(_flashControl_FlashCall);
		}

		private void _flashControl_FlashCall(object sender, _IShockwaveFlashEvents_FlashCallEvent e)
		{
			XmlElement invoke = ParseXml(e.request);
			List<object> arguments = new List<object>();
			XmlNode argumentList = invoke.SelectSingleNode("arguments");
			if (argumentList != null)
				foreach (XmlNode node in argumentList.ChildNodes)
					arguments.Add(DecodeValue((XmlElement) node));
			object result = null;
			if (ExternalInterfaceCall != null)
				result = ExternalInterfaceCall(this, new ExternalInterfaceCallEventArgs(new ExternalInterfaceCall(invoke.GetAttribute("name"), arguments.ToArray())));
			// Must run inside the event so the movie receives the value as the return of its call;
			// null becomes <null/>.
			_flashControl.SetReturnValue(EncodeValue(result));
		}

		private static XmlElement ParseXml(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document.DocumentElement;
		}

		private static string EncodeValue(object value)
		{
			if (value == null)
				return "<null/>";
			if (value is bool)
				return (bool) value ? "<true/>" : "<false/>";
			if (value is string)
				return "<string>" + SecurityElement.Escape((string) value) + "</string>";
			// Every other type is written as a number with invariant culture: 1.5 becomes "1.5" on
			// any locale, never "1,5".
			return "<number>" + Convert.ToString(value, CultureInfo.InvariantCulture) + "</number>";
		}

		private static object DecodeValue(XmlElement element)
		{
			switch (element.Name)
			{
				case "string":
					return element.InnerText;
				case "number":
					// Always double, so an int 3 sent out returns as 3.0.
					return double.Parse(element.InnerText, CultureInfo.InvariantCulture);
				case "true":
					return true;
				case "false":
					return false;
				default:
					return null;
			}
		}
	}
}
