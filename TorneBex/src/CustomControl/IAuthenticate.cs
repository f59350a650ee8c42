using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorneBex.CustomControl
{
	/// <summary>
	/// In-place Activation: IAuthenticate Interface
	/// </summary>
	[ComImport]
	[Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface IAuthenticate
	{
		/// <summary>
		/// This method attempts to obtain a URL's authentication data using the host application's UI display services.
		/// </summary>
		/// <param name="phwnd"> [in] The parent window from which to display the authentication controls. </param>
		/// <param name="pszUsername"> [in, out] Username for authentication. </param>
		/// <param name="pszPassword"> [in, out] Password for authentication. </param>
		/// <returns> One of values from SECURITY_STATUS. </returns>
		[return: MarshalAs(UnmanagedType.I4)]
		[PreserveSig]
		Int32 Authenticate(
			[In, Out] ref IntPtr phwnd,
			[In, Out] ref IntPtr pszUsername,
			[In, Out] ref IntPtr pszPassword
		);
	}
}
