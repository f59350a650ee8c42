namespace YearAlbum.View
{
    partial class PageScreen0601
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCover = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnInner = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnSetMainPerson = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnColophon = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnHelp = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pageViewCtrl = new PageViewControlPanel();
            this.pageListView = new PageListMatrixViewPanel();
            this.picTitle = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCover
            // 
            this.btnCover.BackColor = System.Drawing.Color.Transparent;
            this.btnCover.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCover.DisableBitmap = null;
            this.btnCover.DisableBitmapFilePath = PageScreen0601Setting.Default.btn_Cover_DImagePath;
            this.btnCover.IsRepeat = false;
            this.btnCover.Location = PageScreen0601Setting.Default.btn_Cover_Location;
            this.btnCover.Name = "btnCover";
            this.btnCover.PushedBitmap = null;
            this.btnCover.PushedBitmapFilePath = PageScreen0601Setting.Default.btn_Cover_CImagePath;
            this.btnCover.RepeatEventHandler = null;
            this.btnCover.RepeatInterval = 0;
            this.btnCover.Size = PageScreen0601Setting.Default.btn_Cover_Size;
            this.btnCover.TabIndex = 0;
            this.btnCover.UseVisualStyleBackColor = false;
            this.btnCover.WaitBitmap = null;
            this.btnCover.WaitBitmapFilePath = PageScreen0601Setting.Default.btn_Cover_NImagePath;
            this.btnCover.Click += new System.EventHandler(this.btnCover_Click);
            // 
            // btnInner
            // 
            this.btnInner.BackColor = System.Drawing.Color.Transparent;
            this.btnInner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInner.DisableBitmap = null;
            this.btnInner.DisableBitmapFilePath = PageScreen0601Setting.Default.btn_Inner_DImagePath;
            this.btnInner.IsRepeat = false;
            this.btnInner.Location = PageScreen0601Setting.Default.btn_Inner_Location;
            this.btnInner.Name = "btnInner";
            this.btnInner.PushedBitmap = null;
            this.btnInner.PushedBitmapFilePath = PageScreen0601Setting.Default.btn_Inner_CImagePath;
            this.btnInner.RepeatEventHandler = null;
            this.btnInner.RepeatInterval = 0;
            this.btnInner.Size = PageScreen0601Setting.Default.btn_Inner_Size;
            this.btnInner.TabIndex = 1;
            this.btnInner.UseVisualStyleBackColor = false;
            this.btnInner.WaitBitmap = null;
            this.btnInner.WaitBitmapFilePath = PageScreen0601Setting.Default.btn_Inner_NImagePath;
            this.btnInner.Click += new System.EventHandler(this.btnInner_Click);
            // 
            // btnColophon
            // 
            this.btnColophon.BackColor = System.Drawing.Color.Transparent;
            this.btnColophon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnColophon.DisableBitmap = null;
            this.btnColophon.DisableBitmapFilePath = PageScreen0601Setting.Default.btn_Colophon_DImagePath;
            this.btnColophon.IsRepeat = false;
            this.btnColophon.Location = PageScreen0601Setting.Default.btn_Colophon_Location;
            this.btnColophon.Name = "btnColophon";
            this.btnColophon.PushedBitmap = null;
            this.btnColophon.PushedBitmapFilePath = PageScreen0601Setting.Default.btn_Colophon_CImagePath;
            this.btnColophon.RepeatEventHandler = null;
            this.btnColophon.RepeatInterval = 0;
            this.btnColophon.Size = PageScreen0601Setting.Default.btn_Colophon_Size;
            this.btnColophon.TabIndex = 2;
            this.btnColophon.UseVisualStyleBackColor = false;
            this.btnColophon.WaitBitmap = null;
            this.btnColophon.WaitBitmapFilePath = PageScreen0601Setting.Default.btn_Colophon_NImagePath;
            this.btnColophon.Click += new System.EventHandler(this.btnColophon_Click);
            // 
            // btnSetMainPerson
            // 
            this.btnSetMainPerson.BackColor = System.Drawing.Color.Transparent;
            this.btnSetMainPerson.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSetMainPerson.DisableBitmap = null;
            this.btnSetMainPerson.DisableBitmapFilePath = PageScreen0601Setting.Default.btn_SetMainPerson_DImagePath;
            this.btnSetMainPerson.IsRepeat = false;
            this.btnSetMainPerson.Location = PageScreen0601Setting.Default.btn_SetMainPerson_Location;
            this.btnSetMainPerson.Name = "btnSetMainPerson";
            this.btnSetMainPerson.PushedBitmap = null;
            this.btnSetMainPerson.PushedBitmapFilePath = PageScreen0601Setting.Default.btn_SetMainPerson_CImagePath;
            this.btnSetMainPerson.RepeatEventHandler = null;
            this.btnSetMainPerson.RepeatInterval = 0;
            this.btnSetMainPerson.Size = PageScreen0601Setting.Default.btn_SetMainPerson_Size;
            this.btnSetMainPerson.TabIndex = 3;
            this.btnSetMainPerson.UseVisualStyleBackColor = false;
            this.btnSetMainPerson.WaitBitmap = null;
            this.btnSetMainPerson.WaitBitmapFilePath = PageScreen0601Setting.Default.btn_SetMainPerson_NImagePath;
            this.btnSetMainPerson.Click += new System.EventHandler(this.btnSetMainPerson_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.DisableBitmap = null;
            this.btnHelp.DisableBitmapFilePath = null;
            this.btnHelp.IsRepeat = false;
            this.btnHelp.Location = PageScreen0601Setting.Default.btn_Help_Location;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.PushedBitmap = null;
            this.btnHelp.PushedBitmapFilePath = PageScreen0601Setting.Default.btn_Help_CImagePath;
            this.btnHelp.RepeatEventHandler = null;
            this.btnHelp.RepeatInterval = 0;
            this.btnHelp.Size = PageScreen0601Setting.Default.btn_Help_Size;
            this.btnHelp.TabIndex = 3;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.WaitBitmap = null;
            this.btnHelp.WaitBitmapFilePath = PageScreen0601Setting.Default.btn_Help_NImagePath;
            this.btnHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // pageViewCtrl
            // 
            this.pageViewCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pageViewCtrl.BackColor = System.Drawing.Color.Transparent;
            this.pageViewCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pageViewCtrl.Location = new System.Drawing.Point(815, 5);
            this.pageViewCtrl.Name = "pageViewCtrl";
            this.pageViewCtrl.Size = new System.Drawing.Size(110, 77);
            this.pageViewCtrl.TabIndex = 4;
            this.pageViewCtrl.Visible_BtnZoomin = false;
            // 
            // pageListView
            // 
            this.pageListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(248)))), ((int)(((byte)(236)))));
            this.pageListView.Location = new System.Drawing.Point(23, 80);
            this.pageListView.Margin = new System.Windows.Forms.Padding(0);
            this.pageListView.Name = "pageListView";
            this.pageListView.Size = new System.Drawing.Size(968, 551);
            this.pageListView.TabIndex = 5;
            // 
            // picTitle
            // 
            this.picTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picTitle.ImageLocation = PageScreen0601Setting.Default.txt_title_Path;
            this.picTitle.Location = PageScreen0601Setting.Default.txt_title_Location;
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = PageScreen0601Setting.Default.txt_title_Size;
            this.picTitle.TabIndex = 6;
            this.picTitle.TabStop = false;
            this.picTitle.WaitOnLoad = true;
            // 
            // PageScreen0601
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnColophon);
            this.Controls.Add(this.btnInner);
            this.Controls.Add(this.btnCover);
            this.Controls.Add(this.btnSetMainPerson);
            this.Controls.Add(this.pageViewCtrl);
            this.Controls.Add(this.pageListView);
            this.Controls.Add(this.picTitle);
            this.Name = "PageScreen0601";
            this.Size = new System.Drawing.Size(1024, 637);
            this.Load += new System.EventHandler(this.PageScreen0601_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);

        }

        private ServiceApp.Common.CustomUserControl.SoundButton btnCover;
        private ServiceApp.Common.CustomUserControl.SoundButton btnInner;
        private ServiceApp.Common.CustomUserControl.SoundButton btnColophon;
        private ServiceApp.Common.CustomUserControl.SoundButton btnSetMainPerson;
        private ServiceApp.Common.CustomUserControl.SoundButton btnHelp;
        private PageViewControlPanel pageViewCtrl;
        private PageListMatrixViewPanel pageListView;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picTitle;
    }
}
