using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorneBex.CustomControl
{
	/// <summary>
	/// Dispatch Interface for DHTML Object Model.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface DWebBrowserEvents2
	{
		/// <summary>
		/// Fires when an error occurs in attempting to navigate to the requested URL.
		/// </summary>
		/// 
		/// <param name="pDisp"> IDispatch of the window whose navigation caused the event to fire. </param>
		/// <param name="Url"> [in] The URL at which the navigation failed. </param>
		/// <param name="targetFrameName"> [in] The name of the frame in which the attempted navigation occurred. If the value is NULL, the event is for the primary (containing document) window. </param>
		/// <param name="statusCode"> [in] The status code for why the navigation failed. </param>
		/// <param name="cancel"> [in, out] Whether the navigation should be canceled. </param>
		[DispId(271)]
		void NavigateError(
			[In, MarshalAs(UnmanagedType.IDispatch)] Object pDisp,
			[In] ref Object Url,
			[In] ref Object targetFrameName,
			[In] ref Object statusCode,
			[In, Out] ref Boolean cancel
		);
	}
}
