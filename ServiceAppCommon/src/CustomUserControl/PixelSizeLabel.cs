/*
 * A Label that, whenever its font changes, swaps in TextController's point-to-pixel converted font
 * before the base font-change handling runs.
 */
using System;
using System.Windows.Forms;
using ServiceApp.Common.Controller;

namespace ServiceApp.Common.CustomUserControl
{
	/// <summary>
	/// ピクセルサイズ指定可能なLabel
	/// </summary>
	public class PixelSizeLabel  : Label
	{
		
		/// <summary>
		/// フォントサイズの変更時に、フォントのピクセルサイズを自動調整する
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFontChanged(EventArgs e)
		{
			this.Font = TextController.ConvertDispFontSizePoint2Pixel(this.Font);
			base.OnFontChanged(e);
		}
	}
}
