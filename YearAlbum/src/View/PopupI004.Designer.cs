namespace YearAlbum.View
{
    partial class PopupI004
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupI004));
            this.panelBgPleaseWait = new System.Windows.Forms.Panel();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.picPleasewait = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.picAnimation = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.panelBgPleaseWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPleasewait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // panelBgPleaseWait
            // 
            this.panelBgPleaseWait.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelBgPleaseWait.BackColor = System.Drawing.Color.Transparent;
            this.panelBgPleaseWait.Controls.Add(this.axShockwaveFlash1);
            this.panelBgPleaseWait.Controls.Add(this.picPleasewait);
            this.panelBgPleaseWait.Controls.Add(this.picAnimation);
            this.panelBgPleaseWait.Location = new System.Drawing.Point(12, 85);
            this.panelBgPleaseWait.Name = "panelBgPleaseWait";
            this.panelBgPleaseWait.Size = new System.Drawing.Size(986, 573);
            this.panelBgPleaseWait.TabIndex = 6;
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Anchor = PopupI004Setting.Default.pic_Animation_Anchor;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = PopupI004Setting.Default.pic_Animation_Location;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = PopupI004Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.TabIndex = 7;
            // 
            // picPleasewait
            // 
            this.picPleasewait.Anchor = PopupI004Setting.Default.pic_PleaseWait_Anchor;
            this.picPleasewait.ErrorImage = null;
            this.picPleasewait.InitialImage = null;
            this.picPleasewait.Location = PopupI004Setting.Default.pic_PleaseWait_Location;
            this.picPleasewait.Name = "picPleasewait";
            this.picPleasewait.Size = PopupI004Setting.Default.pic_PleaseWait_Size;
            this.picPleasewait.TabIndex = 1;
            this.picPleasewait.TabStop = false;
            // 
            // picAnimation
            // 
            this.picAnimation.Anchor = PopupI004Setting.Default.pic_Animation_Anchor;
            this.picAnimation.ErrorImage = null;
            this.picAnimation.InitialImage = null;
            this.picAnimation.Location = PopupI004Setting.Default.pic_Animation_Location;
            this.picAnimation.Name = "picAnimation";
            this.picAnimation.Size = PopupI004Setting.Default.pic_Animation_Size;
            this.picAnimation.TabIndex = 0;
            this.picAnimation.TabStop = false;
            // 
            // PopupI004
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBgPleaseWait);
            this.Name = "PopupI004";
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.panelBgPleaseWait, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.panelBgPleaseWait.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPleasewait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimation)).EndInit();
            this.ResumeLayout(false);

        }

        private ServiceApp.Common.CustomUserControl.CustomPictureBox picPleasewait;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picAnimation;
        private System.Windows.Forms.Panel panelBgPleaseWait;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
    }
}
