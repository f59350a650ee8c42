using System;
using System.Runtime.InteropServices;

namespace YearAlbum.CustomControl
{
	public class Com
	{
		/// <summary>
		/// Interface ID string that is requested from the host when the embedded browser asks for
		/// authentication; the text must stay in this exact GUID form.
		/// </summary>
		public const string IID_IAuthenticate = @"79eac9d0-baf9-11ce-8c82-00aa004ba90b";

		/// <summary>
		/// Field order and types mirror the native structure, so fields must not be reordered,
		/// added or retyped.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		public struct DOCHOSTUIINFO
		{
			/// <summary>
			/// The caller sets this to the marshalled size of the struct before handing it to the
			/// browser.
			/// </summary>
			public uint cbSize;
			public uint dwFlags;
			public uint dwDoubleClick;
			/// <summary>
			/// Both strings are marshalled as BSTRs; a null string is passed as a null pointer.
			/// </summary>
			[ MarshalAs( UnmanagedType.BStr ) ]
			public string pchHostCss;
			[ MarshalAs( UnmanagedType.BStr ) ]
			public string pchHostNS;
		}

		/// <summary>
		/// For IDocHostUIHandler::ShowUI
		/// </summary>
		public enum DocHostUiFlag
		{
			/// <summary>? DialogBoxで起動された時がセットされるっぽい</summary>
			DIALOG = 0x00000001,

			/// <summary>ヘルプメニューをロードしない。</summary>
			DISABLE_HELP_MENU = 0x00000002,

			/// <summary>3Dの境界線を描かずフラットにする。</summary>
			NO3DBORDER = 0x00000004,

			/// <summary>
			/// スクロールバーを表示しない。フレームに直接スクロールバーを指定したのと同じ。
			/// フレームに直接スクロールバーの指定ない場合のみ有効
			/// </summary>
			SCROLL_NO = 0x00000008,

			/// <summary>スクリプトを非アクティブのときは無効にする。</summary>
			DISABLE_SCRIPT_INACTIVE = 0x00000010,

			/// <summary>新しいウィンドウでオープンする場合（隠しプロパティ）</summary>
			OPENNEWWIN = 0x00000020,

			/// <summary>Offscreen領域を描かない。</summary>
			DISABLE_OFFSCREEN = 0x00000040,

			/// <summary>フラットなスクロールバーを表示する。</summary>
			FLAT_SCROLLBAR = 0x00000080,

			/// <summary>スクリプトによって変更された文書の各要素は、標準設定でブロックである</summary>
			DIV_BLOCKDEFAULT = 0x00000100,

			/// <summary>
			/// アクティブにする際にクライアント領域をクリックされた時のみ行う。
			/// （※コントロールがアクティブになっていない時は、先にクリックしてコントロールのみアクティブにしてしまってから処理が行なわれるので注意が必要）
			/// カスタムの場合のみ有効。
			/// </summary>
			ACTIVATE_CLIENTHIT_ONLY = 0x00000200,

			/// <summary>
			/// IOleControlSite::TranslateAccelerator メソッドをリソースのモジュールへ切り替える。
			/// </summary>
			OVERRIDEBEHAVIORFACTORY = 0x00000400,

			/// <summary>なんらかのフォントをHTMLリンクで使う設定にする</summary>
			CODEPAGELINKEDFONTS = 0x00000800,

			/// <summary>URL入力をDBCSとして解釈するUTF-8エンコーディングを無効にする</summary>
			URL_ENCODING_DISABLE_UTF8 = 0x00001000,

			/// <summary>URLのエンコードを強制的に有効にする</summary>
			URL_ENCODING_ENABLE_UTF8 = 0x00002000,

			/// <summary>ブラウザでオートコンプリートを有効にする</summary>
			ENABLE_FORMS_AUTOCOMPLETE = 0x00004000,

			/// <summary>コンポーネントがクライアントサイドナビゲーションをサポートしない時はブラウザサイドのナビゲーションをサポートする</summary>
			ENABLE_INPLACE_NAVIGATION = 0x00010000,

			/// <summary>編集フィールド中に一つの文字を変換するためにIMEの再変換機能を有効にする</summary>
			IME_ENABLE_RECONVERSION = 0x00020000,

			/// <summary>Windows XP? ※未調査</summary>
			THEME = 0x00040000,

			/// <summary>Windows XP? ※未調査</summary>
			NOTHEME = 0x00080000,

			/// <summary>Windows XP? ※未調査</summary>
			NOPICS = 0x00100000,

			/// <summary>Windows XP? ※未調査</summary>
			NO3DOUTERBORDER = 0x00200000,

			/// <summary>Windows XP? ※未調査</summary>
			DISABLE_EDIT_NS_FIXUP = 0x00400000,

			/// <summary>Windows XP? ※未調査</summary>
			LOCAL_MACHINE_ACCESS_CHECK = 0x00800000,

			/// <summary>Windows XP? ※未調査</summary>
			DISABLE_UNTRUSTEDPROTOCOL = 0x01000000,
		}

		/// <summary>
		/// HTTP error codes in the 400 to 505 range, with Min and Max marking the ends of that
		/// range.
		/// </summary>
		public enum HttpStatus : uint
		{
			/// <summary>
			/// Min and Max alias existing members, so they share values with BAD_REQUEST and
			/// VERSION_NOT_SUP and will show up under those names when formatted.
			/// </summary>
			Min = BAD_REQUEST,
			Max = VERSION_NOT_SUP,
			BAD_REQUEST = 400,    // Invalid syntax
			DENIED = 401,    // Access denied
			PAYMENT_REQ = 402,    // Payment required
			FORBIDDEN = 403,    // Request forbidden
			NOT_FOUND = 404,    // Object not found
			BAD_METHOD = 405,    // Method is not allowed
			NONE_ACCEPTABLE = 406,    // No response acceptable to client found
			PROXY_AUTH_REQ = 407,    // Proxy authentication required
			REQUEST_TIMEOUT = 408,    // Server timed out waiting for request
			CONFLICT = 409,    // User should resubmit with more info
			GONE = 410,    // The resource is no longer available
			LENGTH_REQUIRED = 411,    // The server refused to accept request w/o a length
			PRECOND_FAILED = 412,    // Precondition given in request failed
			REQUEST_TOO_LARGE = 413,    // Request entity was too large
			URI_TOO_LONG = 414,    // Request Universal Resource Locator (URI) too long
			UNSUPPORTED_MEDIA = 415,    // Unsupported media type
			RETRY_WITH = 449,    // Retry after doing the appropriate action.
			SERVER_ERROR = 500,    // Internal server error
			NOT_SUPPORTED = 501,    // Required not supported
			BAD_GATEWAY = 502,    // Error response received from gateway
			SERVICE_UNAVAIL = 503,    // Temporarily overloaded
			GATEWAY_TIMEOUT = 504,    // Timed out waiting for gateway
			VERSION_NOT_SUP = 505,    // HTTP version not supported
		}

		// Windows構造体
		// http://www.pinvoke.net/default.aspx
		[StructLayout( LayoutKind.Sequential )]
		public struct POINT
		{
			public int X;
			public int Y;
		}

		/// <summary>
		/// Edges are stored as left, top, right, bottom and not as a width and height, matching the
		/// native layout.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		public struct RECTANGLE
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}


		/// <summary>
		/// ユーザーの入力をシミュレーションするための方法をコードに提供します。
		/// http://msdn.microsoft.com/ja-jp/library/cc264404.aspx
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		public struct MESSAGAE
		{
			/// <summary>
			/// Sequential layout has to match the native message structure that the host passes in,
			/// including the embedded POINT at the end.
			/// </summary>
			public IntPtr hwnd;
			public uint message;
			public UIntPtr wParam;
			public IntPtr lParam;
			public uint time;
			public POINT pt;
		}

		/// <summary>
		/// Backed by uint because failure codes such as 0x80070057 have the high bit set and do not
		/// fit in a positive int literal.
		/// </summary>
		public enum Hresult: uint
		{
			S_OK = 0u,
			S_FALSE = 1u,
			E_INVALIDARG = 0x80070057,
			E_OUTOFMEMORY = 0x8007000E,
			E_UNEXPECTED = 0x8000FFFF,
			/// <summary>
			/// Every INET_E value shares the 0x800C prefix; only the low word tells them apart.
			/// </summary>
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
			INET_E_CODE_INSTALL_SUPPRESSED = 0x800C0400,
		}
	}
}
