using System;
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using YearAlbum.Model;

namespace YearAlbum.View
{
	#region Class PageScreen0114
	
	public partial class PageScreen0114
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlScreenPanel = new System.Windows.Forms.Panel();
            this.panelBase = new System.Windows.Forms.Panel();
            this.btn_GotoTop = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_Update = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_Order_Header = new YearAlbum.View.TransparencyPictureBox();
            this.pnlScreenPanel.SuspendLayout();
            this.panelBase.SuspendLayout();
            this.btn_goToCart = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.orderAlbumSelector = new OrderAlbumSelector();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Order_Header)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlScreenPanel
            // 
            this.pnlScreenPanel.BackColor = System.Drawing.Color.Transparent;
            this.pnlScreenPanel.Controls.Add(this.panelBase);
            this.pnlScreenPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlScreenPanel.Name = "pnlScreenPanel";
            this.pnlScreenPanel.Size = new System.Drawing.Size(1008, 686);
            this.pnlScreenPanel.TabIndex = 0;
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.pic_Order_Header);
            this.panelBase.Controls.Add(this.btn_GotoTop);
            this.panelBase.Controls.Add(this.btn_Update);
            this.panelBase.Controls.Add(this.btn_goToCart);
            this.panelBase.Controls.Add(this.orderAlbumSelector);
            this.panelBase.Location = new System.Drawing.Point(0, 0);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(1008, 686);
            this.panelBase.TabIndex = 0;
            // 
            // orderAlbumSelector
            // 
            this.orderAlbumSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.orderAlbumSelector.BackColor = System.Drawing.Color.Transparent;
            this.orderAlbumSelector.CanOperation = true;
            this.orderAlbumSelector.CurrentThumbnailSize = ServiceApp.Common.Data.ThumbnailSizeEnum._400_600;
            this.orderAlbumSelector.Location = new System.Drawing.Point(1, 70);
            this.orderAlbumSelector.Name = "orderAlbumSelector";
            this.orderAlbumSelector.SetAlbumBoxProperties += new YearAlbum.View.AlbumSelector.SetAlbumBoxPropertiesHandler(this.SetAlbumBoxProperties);
            this.orderAlbumSelector.TabIndex = 12;
            this.orderAlbumSelector.ThumbnailSize = new System.Drawing.Size(173, 289);
            this.orderAlbumSelector.Size = new System.Drawing.Size(940, 600);
            this.orderAlbumSelector.ScrollBarSize = new System.Drawing.Size(63, 575);
            this.orderAlbumSelector.PanelBaseSize = new System.Drawing.Size(865, 600);
            this.orderAlbumSelector.CurrentThumbnailSize = ServiceApp.Common.Data.ThumbnailSizeEnum._300_450;
            // 
            // btn_GotoTop
            // 
            this.btn_GotoTop.DisableBitmap = null;
            this.btn_GotoTop.DisableBitmapFilePath = null;
            this.btn_GotoTop.IsRepeat = false;
            this.btn_GotoTop.Location = new System.Drawing.Point(934, 210);
            this.btn_GotoTop.Name = "btn_GotoTop";
            this.btn_GotoTop.PushedBitmap = null;
            this.btn_GotoTop.PushedBitmapFilePath = null;
            this.btn_GotoTop.RepeatEventHandler = null;
            this.btn_GotoTop.RepeatInterval = 0;
            this.btn_GotoTop.Size = new System.Drawing.Size(72, 101);
            this.btn_GotoTop.TabIndex = 3;
            this.btn_GotoTop.UseVisualStyleBackColor = true;
            this.btn_GotoTop.WaitBitmap = null;
            this.btn_GotoTop.WaitBitmapFilePath = null;
            this.btn_GotoTop.DisableBitmapFilePath = PageScreen0114Setting.Default.btn_goToTop_DImagePath;
            this.btn_GotoTop.PushedBitmapFilePath = PageScreen0114Setting.Default.btn_goToTop_CImagePath;
            this.btn_GotoTop.WaitBitmapFilePath = PageScreen0114Setting.Default.btn_goToTop_NImagePath;
            this.btn_GotoTop.Click += new System.EventHandler(this.btn_GotoTop_Click);
            // 
            // btn_Update
            // 
            this.btn_Update.DisableBitmap = null;
            this.btn_Update.DisableBitmapFilePath = null;
            this.btn_Update.IsRepeat = false;
            this.btn_Update.Location = new System.Drawing.Point(860, 47);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.PushedBitmap = null;
            this.btn_Update.PushedBitmapFilePath = null;
            this.btn_Update.RepeatEventHandler = null;
            this.btn_Update.RepeatInterval = 0;
            this.btn_Update.Size = new System.Drawing.Size(132, 39);
            this.btn_Update.TabIndex = 4;
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.WaitBitmap = null;
            this.btn_Update.WaitBitmapFilePath = null;
            this.btn_Update.DisableBitmapFilePath = PageScreen0114Setting.Default.btn_updating_DImagePath;
            this.btn_Update.PushedBitmapFilePath = PageScreen0114Setting.Default.btn_updating_CImagePath;
            this.btn_Update.WaitBitmapFilePath = PageScreen0114Setting.Default.btn_updating_NImagePath;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // PageScreen0114
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlScreenPanel);
            this.Name = "PageScreen0114";
            this.Size = new System.Drawing.Size(1008, 686);
            this.BackgroundImage = Image.FromFile(PageScreen0113Setting.Default.pic_top);
            this.pnlScreenPanel.ResumeLayout(false);
            this.panelBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Order_Header)).EndInit();
            this.ResumeLayout(false);
            // 
            // btn_goToCart
            // 
            this.btn_goToCart.DisableBitmap = null;
            this.btn_goToCart.DisableBitmapFilePath = PageScreen0114Setting.Default.btn_goToCart_DImagePath;
            this.btn_goToCart.IsRepeat = false;
            this.btn_goToCart.Location = new System.Drawing.Point(860, 14);
            this.btn_goToCart.Name = "btn_goToCart";
            this.btn_goToCart.PushedBitmap = null;
            this.btn_goToCart.PushedBitmapFilePath = PageScreen0114Setting.Default.btn_goToCart_CImagePath;
            this.btn_goToCart.RepeatEventHandler = null;
            this.btn_goToCart.RepeatInterval = 0;
            this.btn_goToCart.Size = new System.Drawing.Size(129, 33);
            this.btn_goToCart.TabIndex = 54;
            this.btn_goToCart.UseVisualStyleBackColor = true;
            this.btn_goToCart.WaitBitmap = null;
            this.btn_goToCart.WaitBitmapFilePath = PageScreen0114Setting.Default.btn_goToCart_NImagePath;
            this.btn_goToCart.Click += new System.EventHandler(this.btn_goToCart_Click);
            this.btn_goToCart.Visible = true;
        }

		#endregion

		private System.Windows.Forms.Panel pnlScreenPanel;
		private System.Windows.Forms.Panel panelBase;
		private YearAlbum.View.TransparencyPictureBox pic_Order_Header;
		private ServiceApp.Common.CustomUserControl.SoundButton btn_GotoTop;
		private ServiceApp.Common.CustomUserControl.SoundButton btn_Update;
		private OrderAlbumSelector orderAlbumSelector;
		private ServiceApp.Common.CustomUserControl.SoundButton btn_goToCart;
	}
	#endregion
}
