/*
 * Declares managed mirrors of COM and Win32 definitions used when hosting an HTML document: an
 * interface ID string, the DOCHOSTUIINFO and MSG-style structs with their marshaling, the
 * document-host UI flags, HRESULT and HTTP error status codes, and point and rectangle structs.
 * The enums carry no behaviour of their own; ComtExtension converts them to the plain int or uint
 * that native fields and return values expect.
 */
using System.Runtime.InteropServices;

namespace TorneBex.CustomControl
{
	#region COMインターフェース定義

	/// <summary>
	/// Holds only a constant and nested types, with no instance state.
	/// </summary>
	public class Com
	{
		/// <summary>
		/// COMインターフェース IID定義
		/// </summary>
		#region Audit: IID

		/// <summary>
		/// IAuthenticate IID
		/// </summary>
		public const string IID_IAuthenticate = "79eac9d0-baf9-11ce-8c82-00aa004ba90b";
		#endregion

		/// <summary>
		/// COMインターフェース 構造体定義
		/// </summary>
		#region Audit: DOCHOSTUIINFO
		/// <summary>
		/// @see mshtmlp.hにて定義
		/// DOCHOSTUIINFO 共通呼出データ
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DOCHOSTUIINFO
		{
			/// <summary>
			/// Sequential layout keeps these fields in declaration order for native code; cbSize is
			/// expected to hold the structure's byte size, such as Marshal.SizeOf gives, before the
			/// structure is handed over.
			/// </summary>
			public uint cbSize;                        // size of this structure
			/// <summary>
			/// Takes DocHostUiFlag bits combined with bitwise OR; ToUInt turns such a combination
			/// into this uint.
			/// </summary>
			public uint dwFlags;                       // flags, see below
			public uint dwDoubleClick;                 // flags for double-clicking, see below
			/// <summary>
			/// Marshaled as BSTR, so each string crosses as a length-prefixed COM string rather
			/// than as a plain character pointer.
			/// </summary>
			[MarshalAs(UnmanagedType.BStr)]
			public string pchHostCss;
			[MarshalAs(UnmanagedType.BStr)]
			public string pchHostNS;
		}
		#endregion

		/// <summary>
		/// COMインターフェース 列挙型定義
		/// </summary>
		#region Audit: DocHostUiFlag
		/// <summary>
		/// @see mshtmlp.hにて定義
		/// DocumentHostの動作を定義するフラグ
		/// </summary>
		public enum DocHostUiFlag : int
		{
			/// <summary>
			/// Each member is a single bit, so flags combine with OR, e.g. NO3DBORDER | SCROLL_NO =
			/// 0x0C; the enum lacks [Flags], so ToString on such a combination prints the number 12
			/// instead of names.
			/// </summary>
			DIALOG = 0x00000001,
			DISABLE_HELP_MENU = 0x00000002,
			NO3DBORDER = 0x00000004,
			SCROLL_NO = 0x00000008,
			DISABLE_SCRIPT_INACTIVE = 0x00000010,
			OPENNEWWIN = 0x00000020,
			DISABLE_OFFSCREEN = 0x00000040,
			FLAT_SCROLLBAR = 0x00000080,
			DIV_BLOCKDEFAULT = 0x00000100,
			ACTIVATE_CLIENTHIT_ONLY = 0x00000200,
			OVERRIDEBEHAVIORFACTORY = 0x00000400,
			CODEPAGELINKEDFONTS = 0x00000800,
			URL_ENCODING_DISABLE_UTF8 = 0x00001000,
			URL_ENCODING_ENABLE_UTF8 = 0x00002000,
			ENABLE_FORMS_AUTOCOMPLETE = 0x00004000,
			ENABLE_INPLACE_NAVIGATION = 0x00010000,
			IME_ENABLE_RECONVERSION = 0x00020000,
			THEME = 0x00040000,
			NOTHEME = 0x00080000,
			NOPICS = 0x00100000,
			NO3DOUTERBORDER = 0x00200000,
			DISABLE_EDIT_NS_FIXUP = 0x00400000,
			LOCAL_MACHINE_ACCESS_CHECK = 0x00800000,
			DISABLE_UNTRUSTEDPROTOCOL = 0x01000000
		}

		/// <summary>
		/// @see objbase.hにて定義
		/// COM実行による戻り値定義
		/// </summary>
		/// <remarks>
		/// 列挙型の定義が共通である為、独自の戻り値の場合は必要に応じて拡張する
		/// </remarks>
		public enum Hresult : uint
		{
			/// <summary>
			/// Stored as uint because failure codes have the high bit set; ToInt reinterprets the
			/// bits, so E_INVALIDARG 0x80070057 becomes -2147024809 in the default unchecked
			/// context, while S_OK and S_FALSE stay 0 and 1.
			/// </summary>
			S_OK = 0x00000000,
			S_FALSE = 0x00000001,
			E_INVALIDARG = 0x80070057,
			E_OUTOFMEMORY = 0x8007000E,
			E_UNEXPECTED = 0x8000FFFF,
			INET_E_DEFAULT_ACTION = 0x800C0011,
			INET_E_INVALID_URL = 0x800C0002,
			INET_E_NO_SESSION = 0x800C0003,
			INET_E_CANNOT_CONNECT = 0x800C0004,
			INET_E_RESOURCE_NOT_FOUND = 0x800C0005,
			INET_E_OBJECT_NOT_FOUND = 0x800C0006,
			INET_E_DATA_NOT_AVAILABLE = 0x800C0007,
			INET_E_DOWNLOAD_FAILURE = 0x800C0008,
			INET_E_AUTHENTICATION_REQUIRED = 0x800C0009,
			INET_E_NO_VALID_MEDIA = 0x800C000A,
			INET_E_CONNECTION_TIMEOUT = 0x800C000B,
			INET_E_INVALID_REQUEST = 0x800C000C,
			INET_E_UNKNOWN_PROTOCOL = 0x800C000D,
			INET_E_SECURITY_PROBLEM = 0x800C000E,
			INET_E_CANNOT_LOAD_DATA = 0x800C000F,
			INET_E_CANNOT_INSTANTIATE_OBJECT = 0x800C0010,
			INET_E_REDIRECT_FAILED = 0x800C0014,
			INET_E_REDIRECT_TO_DIR = 0x800C0015,
			INET_E_CANNOT_LOCK_REQUEST = 0x800C0016,
			INET_E_USE_EXTEND_BINDING = 0x800C0017,
			INET_E_TERMINATED_BIND = 0x800C0018,
			INET_E_INVALID_CERTIFICATE = 0x800C0019,
			INET_E_CODE_DOWNLOAD_DECLINED = 0x800C0100,
			INET_E_RESULT_DISPATCHED = 0x800C0200,
			INET_E_CANNOT_REPLACE_SFP_FILE = 0x800C0300,
			INET_E_CODE_INSTALL_BLOCKED_BY_HASH_POLICY = 0x800C0500,
			INET_E_CODE_INSTALL_SUPPRESSED = 0x800C0400
		}

		/// <summary>
		/// HTTPステータス定義
		/// </summary>
		/// <remarks>
		/// 列挙型の定義が共通である為、独自の戻り値の場合は必要に応じて拡張する
		/// </remarks>
		public enum HttpStatus : uint
		{
			/// <summary>
			/// Min and Max share their values with BAD_REQUEST and VERSION_NOT_SUP to mark the 400
			/// to 505 range; because of this aliasing, Enum.GetName or ToString on 400 or 505 may
			/// return either name.
			/// </summary>
			Min = 400,
			BAD_REQUEST = 400,
			DENIED = 401,
			PAYMENT_REQ = 402,
			FORBIDDEN = 403,
			NOT_FOUND = 404,
			BAD_METHOD = 405,
			NONE_ACCEPTABLE = 406,
			PROXY_AUTH_REQ = 407,
			REQUEST_TIMEOUT = 408,
			CONFLICT = 409,
			GONE = 410,
			LENGTH_REQUIRED = 411,
			PRECOND_FAILED = 412,
			REQUEST_TOO_LARGE = 413,
			URI_TOO_LONG = 414,
			UNSUPPORTED_MEDIA = 415,
			/// <summary>
			/// The codes are not contiguous: 416 to 448 and 450 to 499 have no member, so a value
			/// between Min and Max is not necessarily a defined member.
			/// </summary>
			RETRY_WITH = 449,
			SERVER_ERROR = 500,
			NOT_SUPPORTED = 501,
			BAD_GATEWAY = 502,
			SERVICE_UNAVAIL = 503,
			GATEWAY_TIMEOUT = 504,
			VERSION_NOT_SUP = 505,
			Max = 505,
		}
		#endregion

		/// <summary>
		/// Win32API 構造体定義
		/// </summary>
		#region Audit: MESSAGAE

		/// <summary>
		/// メッセージ構造体
		/// ～から送信された情報を格納する
		/// @see \PlatformSDK\Include\WinUser.h 
		/// @param hwnd メッセージの送信先ウィンドウのハンドル
		/// @param message メッセージ識別子
		/// @param wParam メッセージ固有情報
		///	@param lParam メッセージ固有情報
		///	@param time メッセージが送信された時間
		///	@param pt メッセージの送信時におけるカーソルの位置
		/// </summary>
		public struct MESSAGAE
		{
			/// <summary>
			/// Mirrors the Win32 MSG layout; without a StructLayout attribute a C# struct still
			/// defaults to sequential layout, and IntPtr and UIntPtr keep hwnd, wParam and lParam
			/// pointer-sized in both 32-bit and 64-bit processes.
			/// </summary>
			public System.IntPtr hwnd;
			public uint message;
			public System.UIntPtr wParam;
			public System.IntPtr lParam;
			public uint time;
			/// <summary>
			/// Embedded by value, so the two ints of POINT sit inline at the end of this structure.
			/// </summary>
			public POINT pt;
		}
		#endregion

		#region Audit: POINT
		/// <summary>
		/// 座標情報構造体
		/// </summary>
		public struct POINT
		{
			public int X;
			public int Y;
		}
		#endregion

		#region Audit: RECTANGLE
		/// <summary>
		/// 描画領域構造体
		/// </summary>
		public struct RECTANGLE
		{
			/// <summary>
			/// Edges, not a size: width is right - left and height is bottom - top, e.g. left 10
			/// and right 110 give a width of 100.
			/// </summary>
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		#endregion;
	}
	#endregion
}
