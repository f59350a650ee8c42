namespace YearAlbum.View
{
    partial class PopupI002
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupI002));
            this.panelBgPleaseWait = new System.Windows.Forms.Panel();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.picPleasewait = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.picAnimate = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.panelBgPleaseWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPleasewait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimate)).BeginInit();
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
            this.panelBgPleaseWait.Anchor = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.panel_BgPleaseWait_Anchor;
            this.panelBgPleaseWait.BackColor = System.Drawing.Color.Transparent;
            this.panelBgPleaseWait.Controls.Add(this.picPleasewait);
            this.panelBgPleaseWait.Controls.Add(this.axShockwaveFlash1);
            this.panelBgPleaseWait.Controls.Add(this.picAnimate);
            this.panelBgPleaseWait.Location = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.panel_BgPleaseWait_Location;
            this.panelBgPleaseWait.Name = "panelBgPleaseWait";
            this.panelBgPleaseWait.Size = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.panel_BgPleaseWait_Size;
            this.panelBgPleaseWait.TabIndex = 5;
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Anchor = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_Animate_Anchor;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_Animate_Location;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_Animate_Size;
            this.axShockwaveFlash1.TabIndex = 4;
            // 
            // picPleasewait
            // 
            this.picPleasewait.Anchor = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_PleaseWait_Anchor;
            this.picPleasewait.BackColor = System.Drawing.Color.Transparent;
            this.picPleasewait.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picPleasewait.ErrorImage = null;
            this.picPleasewait.InitialImage = null;
            this.picPleasewait.Location = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_PleaseWait_Location;
            this.picPleasewait.Name = "picPleasewait";
            this.picPleasewait.Size = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_PleaseWait_Size;
            this.picPleasewait.TabIndex = 3;
            this.picPleasewait.TabStop = false;
            // 
            // picAnimate
            // 
            this.picAnimate.Anchor = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_Animate_Anchor;
            this.picAnimate.BackColor = System.Drawing.Color.Transparent;
            this.picAnimate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picAnimate.ErrorImage = null;
            this.picAnimate.InitialImage = null;
            this.picAnimate.Location = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_Animate_Location;
            this.picAnimate.Name = "picAnimate";
            this.picAnimate.Size = NORSAVEX.YearAlbum.Properties.PopupI002Setting.Default.pic_Animate_Size;
            this.picAnimate.TabIndex = 1;
            this.picAnimate.TabStop = false;
            // 
            // PopupI002
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBgPleaseWait);
            this.Name = "PopupI002";
            this.Controls.SetChildIndex(this.panelBgPleaseWait, 0);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.panelBgPleaseWait.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPleasewait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceApp.Common.CustomUserControl.CustomPictureBox picPleasewait;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
        private System.Windows.Forms.Panel panelBgPleaseWait;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picAnimate;
    }
}
