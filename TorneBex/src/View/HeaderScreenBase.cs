/*
 * Shared header screen specialized to report the help button as never visible; its designer code
 * sizes it from settings.
 */
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using TorneBex.CustomControl;

namespace TorneBex.View
{
	/// <summary>
	/// ヘッダー表示Ａ定義
	/// </summary>
	public partial class HeaderScreenBase : ServiceApp.Common.Screen.HeaderScreenBase
	{
		public override bool IsHelpBtnVisible
		{
			get { return false; }
		}
	}
}
