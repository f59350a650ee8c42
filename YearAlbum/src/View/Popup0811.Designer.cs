namespace YearAlbum.View
{
    partial class Popup0811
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPopupFullBg = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.picBgTitlearea = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.picTxtKinyu = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFullBg)).BeginInit();
            this.picPopupFullBg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBgTitlearea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTxtKinyu)).BeginInit();
            this.SuspendLayout();
            // 
            // picPopupFullBg
            // 
            this.picPopupFullBg.BackColor = System.Drawing.Color.Transparent;
            this.picPopupFullBg.Controls.Add(this.picBgTitlearea);
            this.picPopupFullBg.Controls.Add(this.picTxtKinyu);
            this.picPopupFullBg.ErrorImage = null;
            this.picPopupFullBg.ImageLocation = "";
            this.picPopupFullBg.InitialImage = null;
            this.picPopupFullBg.Location = new System.Drawing.Point(17, 50);
            this.picPopupFullBg.Name = "picPopupFullBg";
            this.picPopupFullBg.Size = new System.Drawing.Size(976, 621);
            this.picPopupFullBg.TabIndex = 3;
            this.picPopupFullBg.TabStop = false;
            // 
            // picBgTitlearea
            // 
            this.picBgTitlearea.Anchor = Popup0811Setting.Default.pic_BgTitlearea_Anchor;
            this.picBgTitlearea.BackColor = System.Drawing.Color.Transparent;
            this.picBgTitlearea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBgTitlearea.Location = Popup0811Setting.Default.pic_BgTitlearea_Location;
            this.picBgTitlearea.Name = "picBgTitlearea";
            this.picBgTitlearea.Size = Popup0811Setting.Default.pic_BgTitlearea_Size;
            this.picBgTitlearea.TabIndex = 4;
            this.picBgTitlearea.TabStop = false;
            // 
            // picTxtKinyu
            // 
            this.picTxtKinyu.Anchor = Popup0811Setting.Default.pic_Txtkinyu_Anchor;
            this.picTxtKinyu.BackColor = System.Drawing.Color.Transparent;
            this.picTxtKinyu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picTxtKinyu.ErrorImage = null;
            this.picTxtKinyu.ImageLocation = "0, 0";
            this.picTxtKinyu.InitialImage = null;
            this.picTxtKinyu.Location = Popup0811Setting.Default.pic_Txtkinyu_Location;
            this.picTxtKinyu.Name = "picTxtKinyu";
            this.picTxtKinyu.Size = Popup0811Setting.Default.pic_Txtkinyu_Size;
            this.picTxtKinyu.TabIndex = 4;
            this.picTxtKinyu.TabStop = false;
            // 
            // Popup0811
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picPopupFullBg);
            this.Location = Popup0811Setting.Default.this_Location;
            this.Name = "Popup0811";
            this.Size = Popup0811Setting.Default.this_Size;
            this.Load += new System.EventHandler(this.Popup0811_Load);
            this.Controls.SetChildIndex(this.picPopupFullBg, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFullBg)).EndInit();
            this.picPopupFullBg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBgTitlearea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTxtKinyu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>背景画像</summary>
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picPopupFullBg;

        /// <summary>入力欄</summary>
        private NorsaVex.Control.TextInputControl textInputCtrl;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picBgTitlearea;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picTxtKinyu;
    }
}
