using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace ServiceApp.Common.CustomUserControl
{
	/// <summary>
	/// アンチエイリアスをかけるLabel
	/// </summary>
	public class AntiAliasLabel : PixelSizeLabel
	{
		#region オーバライド
		/// <summary>
		/// アンチエイリアスをかける
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			//アンチエイリアスをかける
			e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			
			// 親に描画処理を任せる
			base.OnPaint(e);
		}
		#endregion
	}
}
