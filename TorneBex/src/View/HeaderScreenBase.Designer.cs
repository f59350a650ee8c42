using System.ComponentModel;
using System.Windows.Forms;

namespace TorneBex.View
{
	partial class HeaderScreenBase
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.SuspendLayout();

			//btnHelp
			this.btnHelp.Anchor = HeaderScreenBaseSetting.Default.btn_Help_Anchor;
			this.btnHelp.DisableBitmapFilePath = HeaderScreenBaseSetting.Default.btn_Help_GImagePath;
			this.btnHelp.Location = HeaderScreenBaseSetting.Default.btn_Help_Location;
			this.btnHelp.PushedBitmapFilePath = HeaderScreenBaseSetting.Default.btn_Help_DImagePath;
			this.btnHelp.Size = HeaderScreenBaseSetting.Default.btn_Help_Size;
			this.btnHelp.WaitBitmapFilePath = HeaderScreenBaseSetting.Default.btn_Help_UImagePath;

			//ヘッダー
			this.Size = HeaderScreenBaseSetting.Default.head_Size;

			this.ResumeLayout();

		}
		#endregion
	}
}
