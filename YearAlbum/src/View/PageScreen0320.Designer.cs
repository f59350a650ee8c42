namespace YearAlbum.View
{
    partial class PageScreen0320
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageScreen0320));
            this.btnCancel = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.panelBgPleaseWait = new System.Windows.Forms.Panel();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.picPleasewait = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.picHeadTitle = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.panelBgPleaseWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPleasewait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = PageScreen0320Setting.Default.btn_Cancel_Anchor;
            this.btnCancel.DisableBitmap = null;
            this.btnCancel.DisableBitmapFilePath = PageScreen0320Setting.Default.btn_Cancel_GImagePath;
            this.btnCancel.IsRepeat = false;
            this.btnCancel.Location = PageScreen0320Setting.Default.btn_Cancel_Location;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PushedBitmap = null;
            this.btnCancel.PushedBitmapFilePath = PageScreen0320Setting.Default.btn_Cancel_DImagePath;
            this.btnCancel.RepeatEventHandler = null;
            this.btnCancel.RepeatInterval = 0;
            this.btnCancel.Size = PageScreen0320Setting.Default.btn_Cancel_Size;
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.WaitBitmap = null;
            this.btnCancel.WaitBitmapFilePath = PageScreen0320Setting.Default.btn_Cancel_UImagePath;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelBgPleaseWait
            // 
            this.panelBgPleaseWait.Anchor = PageScreen0320Setting.Default.panel_BgPleaseWait_Anchor;
            this.panelBgPleaseWait.BackColor = System.Drawing.Color.Transparent;
            this.panelBgPleaseWait.Controls.Add(this.axShockwaveFlash1);
            this.panelBgPleaseWait.Controls.Add(this.picPleasewait);
            this.panelBgPleaseWait.Controls.Add(this.btnCancel);
            this.panelBgPleaseWait.Controls.Add(this.progressBar);
            this.panelBgPleaseWait.Location = PageScreen0320Setting.Default.panel_BgPleaseWait_Location;
            this.panelBgPleaseWait.Name = "panelBgPleaseWait";
            this.panelBgPleaseWait.Size = PageScreen0320Setting.Default.panel_BgPleaseWait_Size;
            this.panelBgPleaseWait.TabIndex = 5;
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Anchor = PageScreen0320Setting.Default.pic_Animation_Anchor;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = PageScreen0320Setting.Default.pic_Animation_Location;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = PageScreen0320Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.MinimumSize = PageScreen0320Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.MaximumSize = PageScreen0320Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.TabIndex = 5;
            // 
            // picPleasewait
            // 
            this.picPleasewait.Anchor = PageScreen0320Setting.Default.pic_Pleasewait_Anchor;
            this.picPleasewait.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picPleasewait.ErrorImage = null;
            this.picPleasewait.InitialImage = null;
            this.picPleasewait.Location = PageScreen0320Setting.Default.pic_Pleasewait_Location;
            this.picPleasewait.Name = "picPleasewait";
            this.picPleasewait.Size = PageScreen0320Setting.Default.pic_Pleasewait_Size;
            this.picPleasewait.TabIndex = 1;
            this.picPleasewait.TabStop = false;
            // 
            // progressBar
            //
            this.progressBar.Anchor = PageScreen0320Setting.Default.progressBar_Anchor;
            this.progressBar.BackColor = PageScreen0320Setting.Default.progressBar_BgColor;
            this.progressBar.ForeColor = PageScreen0320Setting.Default.progressBar_Color;
            this.progressBar.Location = PageScreen0320Setting.Default.progressBar_Location;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = PageScreen0320Setting.Default.progressBar_Size;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 3;
            // 
            // picHeadTitle
            // 
            this.picHeadTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picHeadTitle.BackColor = System.Drawing.Color.Transparent;
            this.picHeadTitle.ImageLocation = PageScreen0320Setting.Default.panel_TxtMessage_Image;
            this.picHeadTitle.Location = PageScreen0320Setting.Default.panel_TxtMessage_Location;
            this.picHeadTitle.Name = "picHeadTitle";
            this.picHeadTitle.Size = PageScreen0320Setting.Default.panel_TxtMessage_Size;
            this.picHeadTitle.TabIndex = 0;
            this.picHeadTitle.TabStop = false;
            this.picHeadTitle.WaitOnLoad = true;

            // 
            // PageScreen0320
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picHeadTitle);
            this.Controls.Add(this.panelBgPleaseWait);
            this.Name = "PageScreen0320";
            this.Size = new System.Drawing.Size(1024, 608);
            this.Load += new System.EventHandler(this.PageScreen0320_Load);
            this.panelBgPleaseWait.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPleasewait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picPleasewait;
        private System.Windows.Forms.ProgressBar progressBar;
        private ServiceApp.Common.CustomUserControl.SoundButton btnCancel;
        private System.Windows.Forms.Panel panelBgPleaseWait;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picHeadTitle;
    }
}
