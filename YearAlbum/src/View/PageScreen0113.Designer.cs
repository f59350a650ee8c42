namespace YearAlbum.View
{
    partial class PageScreen0113
    {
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
            this.pnlScreenPanel = new System.Windows.Forms.Panel();
            this.panelBase = new System.Windows.Forms.Panel();
            this.btn_GotoTop = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_Edit_Header = new TransparencyPictureBox();
            this.pnlScreenPanel.SuspendLayout();
            this.panelBase.SuspendLayout();
            this.btn_goToCart = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_import = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_SortDescribe = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_EditFinishDescribe = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.editAlbumSelector = new YearAlbum.View.AlbumSelector();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Edit_Header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SortDescribe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_EditFinishDescribe)).BeginInit();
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
            this.panelBase.Controls.Add(this.pic_Edit_Header);
            this.panelBase.Controls.Add(this.btn_GotoTop);
            this.panelBase.Controls.Add(this.btn_goToCart);
            this.panelBase.Controls.Add(this.btn_import);
            this.panelBase.Controls.Add(this.editAlbumSelector);
            this.panelBase.Controls.Add(this.pic_SortDescribe);
            this.panelBase.Controls.Add(this.pic_EditFinishDescribe);
            this.panelBase.Location = new System.Drawing.Point(0, 0);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(1008, 686);
            this.panelBase.TabIndex = 0;
            // 
            // editAlbumSelector
            // 
            this.editAlbumSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editAlbumSelector.BackColor = System.Drawing.Color.Transparent;
            this.editAlbumSelector.CanOperation = true;
            this.editAlbumSelector.CurrentThumbnailSize = ServiceApp.Common.Data.ThumbnailSizeEnum.Single;
            this.editAlbumSelector.Location = new System.Drawing.Point(56, 70);
            this.editAlbumSelector.Name = "editAlbumSelector";
            this.editAlbumSelector.TabIndex = 12;
            this.editAlbumSelector.ThumbnailSize = new System.Drawing.Size(173, 289);
            this.editAlbumSelector.Size = new System.Drawing.Size(940, 600);
            this.editAlbumSelector.ScrollBarSize = new System.Drawing.Size(63, 574);
            this.editAlbumSelector.PanelBaseSize = new System.Drawing.Size(865, 600);
            this.editAlbumSelector.CurrentThumbnailSize = ServiceApp.Common.Data.ThumbnailSizeEnum.Double;
            this.editAlbumSelector.EditButtonClicked += new System.EventHandler(this.btnEdit_Click);
            this.editAlbumSelector.DelButtonClicked += new System.ComponentModel.CancelEventHandler(this.btnDel_Click);
            this.editAlbumSelector.SetAlbumBoxProperties += new YearAlbum.View.AlbumSelector.SetAlbumBoxPropertiesHandler(this.SetAlbumBoxProperties);
            this.editAlbumSelector.NextPageCreated += new System.EventHandler(this.editAlbumSelector_NextPageCreated);
            this.editAlbumSelector.DelButtonErrorHandler += new System.EventHandler(this.editAlbumSelector_DelButtonErrorHandler);
            this.editAlbumSelector.AfterDelButtonClicked += new System.EventHandler(this.editAlbumSelector_AfterDelButtonClicked);
            // 
            // btn_GotoTop
            // 
            this.btn_GotoTop.DisableBitmap = null;
            this.btn_GotoTop.DisableBitmapFilePath = null;
            this.btn_GotoTop.IsRepeat = false;
            this.btn_GotoTop.Location = PageScreen0113Setting.Default.btn_goToTop_Location;
            this.btn_GotoTop.Name = "btn_GotoTop";
            this.btn_GotoTop.PushedBitmap = null;
            this.btn_GotoTop.PushedBitmapFilePath = null;
            this.btn_GotoTop.RepeatEventHandler = null;
            this.btn_GotoTop.RepeatInterval = 0;
            this.btn_GotoTop.Size = PageScreen0113Setting.Default.btn_goToTop_Size;
            this.btn_GotoTop.TabIndex = 3;
            this.btn_GotoTop.UseVisualStyleBackColor = true;
            this.btn_GotoTop.WaitBitmap = null;
            this.btn_GotoTop.WaitBitmapFilePath = null;
            this.btn_GotoTop.DisableBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_DImagePath;
            this.btn_GotoTop.PushedBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_CImagePath;
            this.btn_GotoTop.WaitBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_NImagePath;
            this.btn_GotoTop.Click += new System.EventHandler(this.btn_GotoTop_Click);
            // 
            // pic_Edit_Header
            // 
            this.pic_Edit_Header.Location = new System.Drawing.Point(5, 0);
            this.pic_Edit_Header.Name = "pic_Edit_Header";
            this.pic_Edit_Header.Size = new System.Drawing.Size(150, 94);
            this.pic_Edit_Header.TabIndex = 4;
            this.pic_Edit_Header.TabStop = false;
            this.pic_Edit_Header.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_editLabel);
            // 
            // pic_SortDescribe
            // 
            this.pic_SortDescribe.Location = PageScreen0113Setting.Default.pic_SortDescribeLocale;
            this.pic_SortDescribe.Name = "pic_SortDescribe";
            this.pic_SortDescribe.Size = PageScreen0113Setting.Default.pic_SortDescribeSize;
            this.pic_SortDescribe.TabIndex = 0;
            this.pic_SortDescribe.TabStop = false;
            this.pic_SortDescribe.Image = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_SortDescribe);
            // 
            // pic_EditFinishDescribe
            //
            this.pic_EditFinishDescribe.Location = PageScreen0113Setting.Default.pic_EditFinishDescribeLocale;
            this.pic_EditFinishDescribe.Name = "pic_EditFinishDescribe";
            this.pic_EditFinishDescribe.Size = PageScreen0113Setting.Default.pic_EditFinishDescribeSize;
            this.pic_EditFinishDescribe.TabIndex = 0;
            this.pic_EditFinishDescribe.TabStop = false;
            this.pic_EditFinishDescribe.Image = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_EditFinishDescribe);
            // 
            // PageScreen0113
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlScreenPanel);
            this.Name = "PageScreen0113";
            this.Size = new System.Drawing.Size(1008, 686);
            this.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_top);
            this.Load += new System.EventHandler(this.PageScreen0113_Load);
            this.pnlScreenPanel.ResumeLayout(false);
            this.panelBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Edit_Header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SortDescribe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_EditFinishDescribe)).EndInit();
            this.ResumeLayout(false);
            // 
            // btn_goToCart
            // 
            this.btn_goToCart.DisableBitmap = null;
            this.btn_goToCart.DisableBitmapFilePath = PageScreen0112Setting.Default.btn_goToCart_DImagePath;
            this.btn_goToCart.IsRepeat = false;
            this.btn_goToCart.Location = new System.Drawing.Point(860, 14);
            this.btn_goToCart.Name = "btn_goToCart";
            this.btn_goToCart.PushedBitmap = null;
            this.btn_goToCart.PushedBitmapFilePath = PageScreen0112Setting.Default.btn_goToCart_CImagePath;
            this.btn_goToCart.RepeatEventHandler = null;
            this.btn_goToCart.RepeatInterval = 0;
            this.btn_goToCart.Size = new System.Drawing.Size(129, 33);
            this.btn_goToCart.TabIndex = 54;
            this.btn_goToCart.UseVisualStyleBackColor = true;
            this.btn_goToCart.WaitBitmap = null;
            this.btn_goToCart.WaitBitmapFilePath = PageScreen0112Setting.Default.btn_goToCart_NImagePath;
            this.btn_goToCart.Click += new System.EventHandler(this.btn_goToCart_Click);
            this.btn_goToCart.Visible = true;
            // 
            // btn_import
            // 
            this.btn_import.DisableBitmap = null;
            this.btn_import.DisableBitmapFilePath = PageScreen0113Setting.Default.btn_import_DImagePath;
            this.btn_import.IsRepeat = false;
            this.btn_import.Location = PageScreen0113Setting.Default.btn_import_Location;
            this.btn_import.Name = "btn_Import";
            this.btn_import.PushedBitmap = null;
            this.btn_import.PushedBitmapFilePath = PageScreen0113Setting.Default.btn_import_CImagePath;
            this.btn_import.RepeatEventHandler = null;
            this.btn_import.RepeatInterval = 0;
            this.btn_import.Size = PageScreen0113Setting.Default.btn_import_Size;
            this.btn_import.TabIndex = 55;
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.WaitBitmap = null;
            this.btn_import.WaitBitmapFilePath = PageScreen0113Setting.Default.btn_import_NImagePath;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            this.btn_import.Visible = true;
        }
        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlScreenPanel;

        private System.Windows.Forms.Panel panelBase;

        private TransparencyPictureBox pic_Edit_Header;

        private ServiceApp.Common.CustomUserControl.SoundButton btn_GotoTop;

        private AlbumSelector editAlbumSelector;

        private ServiceApp.Common.CustomUserControl.SoundButton btn_goToCart;

        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_SortDescribe;

        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_EditFinishDescribe;

        private ServiceApp.Common.CustomUserControl.SoundButton btn_import;
    }
}
