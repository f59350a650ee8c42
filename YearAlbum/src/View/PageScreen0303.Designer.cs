using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    partial class PageScreen0303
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageScreen0303));
            this.lblPageCourse5 = new AntiAliasLabel();
            this.lblPageCourse4 = new AntiAliasLabel();
            this.lblPageCourse3 = new AntiAliasLabel();
            this.lblPageCourse2 = new AntiAliasLabel();
            this.lblPageCourse1 = new AntiAliasLabel();
            this.lblMaxSecondCourse5 = new AntiAliasLabel();
            this.lblMaxSecondCourse4 = new AntiAliasLabel();
            this.lblMaxSecondCourse3 = new AntiAliasLabel();
            this.lblMaxSecondCourse2 = new AntiAliasLabel();
            this.lblMaxSecondCourse1 = new AntiAliasLabel();
            this.lblPriceCourse5A5 = new AntiAliasLabel();
            this.lblPriceCourse4A5 = new AntiAliasLabel();
            this.lblPriceCourse3A5 = new AntiAliasLabel();
            this.lblPriceCourse2A5 = new AntiAliasLabel();
            this.lblPriceCourse1A5 = new AntiAliasLabel();
            this.btnCourse5A5 = new SoundButton();
            this.btnCourse4A5 = new SoundButton();
            this.btnCourse3A5 = new SoundButton();
            this.btnCourse2A5 = new SoundButton();
            this.btnCourse1A5 = new SoundButton();
            this.priceCourse5A5 = new CustomPictureBox();
            this.priceCourse4A5 = new CustomPictureBox();
            this.priceCourse3A5 = new CustomPictureBox();
            this.priceCourse2A5 = new CustomPictureBox();
            this.priceCourse1A5 = new CustomPictureBox();
            this.subtitle = new CustomPictureBox();
            this.dotline = new CustomPictureBox();
            this.title = new CustomPictureBox();
            this.btnCourse1A4 = new SoundButton();
            this.btnCourse2A4 = new SoundButton();
            this.btnCourse3A4 = new SoundButton();
            this.btnCourse4A4 = new SoundButton();
            this.btnCourse5A4 = new SoundButton();
            this.priceCourse1A4 = new CustomPictureBox();
            this.priceCourse2A4 = new CustomPictureBox();
            this.priceCourse3A4 = new CustomPictureBox();
            this.priceCourse4A4 = new CustomPictureBox();
            this.priceCourse5A4 = new CustomPictureBox();
            this.lblPriceCourse1A4 = new AntiAliasLabel();
            this.lblPriceCourse5A4 = new AntiAliasLabel();
            this.lblPriceCourse2A4 = new AntiAliasLabel();
            this.lblPriceCourse3A4 = new AntiAliasLabel();
            this.lblPriceCourse4A4 = new AntiAliasLabel();
            this.lblSecondCourse5 = new AntiAliasLabel();
            this.lblSecondCourse4 = new AntiAliasLabel();
            this.lblSecondCourse3 = new AntiAliasLabel();
            this.lblSecondCourse2 = new AntiAliasLabel();
            this.lblSecondCourse1 = new AntiAliasLabel();
            this.picnumCourse5 = new CustomPictureBox();
            this.picnumCourse4 = new CustomPictureBox();
            this.picnumCourse3 = new CustomPictureBox();
            this.picnumCourse2 = new CustomPictureBox();
            this.picnumCourse1 = new CustomPictureBox();
            this.bookCourse5 = new CustomPictureBox();
            this.bookCourse4 = new CustomPictureBox();
            this.bookCourse3 = new CustomPictureBox();
            this.bookCourse2 = new CustomPictureBox();
            this.bookCourse1 = new CustomPictureBox();
            this.bg_course5 = new CustomPictureBox();
            this.bg_course4 = new CustomPictureBox();
            this.bg_course3 = new CustomPictureBox();
            this.bg_course2 = new CustomPictureBox();
            this.bg_course1 = new CustomPictureBox();
            this.lblShowTaxText = new AntiAliasLabel();
            this.lblShowInputImageNumber = new AntiAliasLabel();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse5A5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse4A5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse3A5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse2A5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse1A5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dotline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.title)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse1A4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse2A4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse3A4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse4A4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse5A4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPageCourse5
            // 
            resources.ApplyResources(this.lblPageCourse5, "lblPageCourse5");
            this.lblPageCourse5.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCourse5.Name = "lblPageCourse5";
            this.lblPageCourse5.Location = PageScreen0303Setting.Default.lblPageCourse5Point;
            this.lblPageCourse5.Size = PageScreen0303Setting.Default.lblPageSize;
            // 
            // lblPageCourse4
            // 
            resources.ApplyResources(this.lblPageCourse4, "lblPageCourse4");
            this.lblPageCourse4.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCourse4.Name = "lblPageCourse4";
            this.lblPageCourse4.Location = PageScreen0303Setting.Default.lblPageCourse4Point;
            this.lblPageCourse4.Size = PageScreen0303Setting.Default.lblPageSize;
            // 
            // lblPageCourse3
            // 
            resources.ApplyResources(this.lblPageCourse3, "lblPageCourse3");
            this.lblPageCourse3.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCourse3.Name = "lblPageCourse3";
            this.lblPageCourse3.Location = PageScreen0303Setting.Default.lblPageCourse3Point;
            this.lblPageCourse3.Size = PageScreen0303Setting.Default.lblPageSize;
            // 
            // lblPageCourse2
            // 
            resources.ApplyResources(this.lblPageCourse2, "lblPageCourse2");
            this.lblPageCourse2.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCourse2.Name = "lblPageCourse2";
            this.lblPageCourse2.Location = PageScreen0303Setting.Default.lblPageCourse2Point;
            this.lblPageCourse2.Size = PageScreen0303Setting.Default.lblPageSize;
            // 
            // lblPageCourse1
            // 
            resources.ApplyResources(this.lblPageCourse1, "lblPageCourse1");
            this.lblPageCourse1.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCourse1.Name = "lblPageCourse1";
            this.lblPageCourse1.Location = PageScreen0303Setting.Default.lblPageCourse1Point;
            this.lblPageCourse1.Size = PageScreen0303Setting.Default.lblPageSize;
            // 
            // lblMaxSecondCourse5
            // 
            resources.ApplyResources(this.lblMaxSecondCourse5, "lblMaxSecondCourse5");
            this.lblMaxSecondCourse5.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxSecondCourse5.Location = PageScreen0303Setting.Default.lblMaxSecondCourse5Point;
            this.lblMaxSecondCourse5.Name = "lblMaxSecondCourse5";
            this.lblMaxSecondCourse5.Size = PageScreen0303Setting.Default.lblMaxSecondSize;
            // 
            // lblMaxSecondCourse4
            // 
            resources.ApplyResources(this.lblMaxSecondCourse4, "lblMaxSecondCourse4");
            this.lblMaxSecondCourse4.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxSecondCourse4.Location = PageScreen0303Setting.Default.lblMaxSecondCourse4Point;
            this.lblMaxSecondCourse4.Name = "lblMaxSecondCourse4";
            this.lblMaxSecondCourse4.Size = PageScreen0303Setting.Default.lblMaxSecondSize;
            // 
            // lblMaxSecondCourse3
            // 
            resources.ApplyResources(this.lblMaxSecondCourse3, "lblMaxSecondCourse3");
            this.lblMaxSecondCourse3.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxSecondCourse3.Location = PageScreen0303Setting.Default.lblMaxSecondCourse3Point;
            this.lblMaxSecondCourse3.Name = "lblMaxSecondCourse3";
            this.lblMaxSecondCourse3.Size = PageScreen0303Setting.Default.lblMaxSecondSize;
            // 
            // lblMaxSecondCourse2
            // 
            resources.ApplyResources(this.lblMaxSecondCourse2, "lblMaxSecondCourse2");
            this.lblMaxSecondCourse2.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxSecondCourse2.Location = PageScreen0303Setting.Default.lblMaxSecondCourse2Point;
            this.lblMaxSecondCourse2.Name = "lblMaxSecondCourse2";
            this.lblMaxSecondCourse2.Size = PageScreen0303Setting.Default.lblMaxSecondSize;
            // 
            // lblMaxSecondCourse1
            // 
            resources.ApplyResources(this.lblMaxSecondCourse1, "lblMaxSecondCourse1");
            this.lblMaxSecondCourse1.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxSecondCourse1.Location = PageScreen0303Setting.Default.lblMaxSecondCourse1Point;
            this.lblMaxSecondCourse1.Name = "lblMaxSecondCourse1";
            this.lblMaxSecondCourse1.Size = PageScreen0303Setting.Default.lblMaxSecondSize;
            // 
            // lblPriceCourse5A5
            // 
            resources.ApplyResources(this.lblPriceCourse5A5, "lblPriceCourse5A5");
            this.lblPriceCourse5A5.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse5A5.Name = "lblPriceCourse5A5";
            this.lblPriceCourse5A5.Location = PageScreen0303Setting.Default.chargeCourse5Point;
            this.lblPriceCourse5A5.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse4A5
            // 
            resources.ApplyResources(this.lblPriceCourse4A5, "lblPriceCourse4A5");
            this.lblPriceCourse4A5.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse4A5.Name = "lblPriceCourse4A5";
            this.lblPriceCourse4A5.Location = PageScreen0303Setting.Default.chargeCourse4Point;
            this.lblPriceCourse4A5.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse3A5
            // 
            resources.ApplyResources(this.lblPriceCourse3A5, "lblPriceCourse3A5");
            this.lblPriceCourse3A5.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse3A5.Name = "lblPriceCourse3A5";
            this.lblPriceCourse3A5.Location = PageScreen0303Setting.Default.chargeCourse3Point;
            this.lblPriceCourse3A5.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse2A5
            // 
            resources.ApplyResources(this.lblPriceCourse2A5, "lblPriceCourse2A5");
            this.lblPriceCourse2A5.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse2A5.Name = "lblPriceCourse2A5";
            this.lblPriceCourse2A5.Location = PageScreen0303Setting.Default.chargeCourse2Point;
            this.lblPriceCourse2A5.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse1A5
            // 
            resources.ApplyResources(this.lblPriceCourse1A5, "lblPriceCourse1A5");
            this.lblPriceCourse1A5.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse1A5.Name = "lblPriceCourse1A5";
            this.lblPriceCourse1A5.Location = PageScreen0303Setting.Default.chargeCourse1Point;
            this.lblPriceCourse1A5.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // btnCourse5A5
            // 
            resources.ApplyResources(this.btnCourse5A5, "btnCourse5A5");
            this.btnCourse5A5.DisableBitmap = null;
            this.btnCourse5A5.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_page_d;
            this.btnCourse5A5.IsRepeat = false;
            this.btnCourse5A5.Name = "btnCourse5A5";
            this.btnCourse5A5.PushedBitmap = null;
            this.btnCourse5A5.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_page_c;
            this.btnCourse5A5.RepeatEventHandler = null;
            this.btnCourse5A5.RepeatInterval = 0;
            this.btnCourse5A5.UseVisualStyleBackColor = true;
            this.btnCourse5A5.WaitBitmap = null;
            this.btnCourse5A5.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_page_n;
            this.btnCourse5A5.Click += new System.EventHandler(this.btnCourse5_Click);
            this.btnCourse5A5.Location = PageScreen0303Setting.Default.btnCourse5Point;
            this.btnCourse5A5.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse4A5
            // 
            resources.ApplyResources(this.btnCourse4A5, "btnCourse4A5");
            this.btnCourse4A5.DisableBitmap = null;
            this.btnCourse4A5.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_page_d;
            this.btnCourse4A5.IsRepeat = false;
            this.btnCourse4A5.Name = "btnCourse4A5";
            this.btnCourse4A5.PushedBitmap = null;
            this.btnCourse4A5.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_page_c;
            this.btnCourse4A5.RepeatEventHandler = null;
            this.btnCourse4A5.RepeatInterval = 0;
            this.btnCourse4A5.UseVisualStyleBackColor = true;
            this.btnCourse4A5.WaitBitmap = null;
            this.btnCourse4A5.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_page_n;
            this.btnCourse4A5.Click += new System.EventHandler(this.btnCourse4_Click);
            this.btnCourse4A5.Location = PageScreen0303Setting.Default.btnCourse4Point;
            this.btnCourse4A5.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse3A5
            // 
            resources.ApplyResources(this.btnCourse3A5, "btnCourse3A5");
            this.btnCourse3A5.DisableBitmap = null;
            this.btnCourse3A5.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_page_d;
            this.btnCourse3A5.IsRepeat = false;
            this.btnCourse3A5.Name = "btnCourse3A5";
            this.btnCourse3A5.PushedBitmap = null;
            this.btnCourse3A5.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_page_c;
            this.btnCourse3A5.RepeatEventHandler = null;
            this.btnCourse3A5.RepeatInterval = 0;
            this.btnCourse3A5.UseVisualStyleBackColor = true;
            this.btnCourse3A5.WaitBitmap = null;
            this.btnCourse3A5.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_page_n;
            this.btnCourse3A5.Click += new System.EventHandler(this.btnCourse3_Click);
            this.btnCourse3A5.Location = PageScreen0303Setting.Default.btnCourse3Point;
            this.btnCourse3A5.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse2A5
            // 
            resources.ApplyResources(this.btnCourse2A5, "btnCourse2A5");
            this.btnCourse2A5.DisableBitmap = null;
            this.btnCourse2A5.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_page_d;
            this.btnCourse2A5.IsRepeat = false;
            this.btnCourse2A5.Name = "btnCourse2A5";
            this.btnCourse2A5.PushedBitmap = null;
            this.btnCourse2A5.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_page_c;
            this.btnCourse2A5.RepeatEventHandler = null;
            this.btnCourse2A5.RepeatInterval = 0;
            this.btnCourse2A5.UseVisualStyleBackColor = true;
            this.btnCourse2A5.WaitBitmap = null;
            this.btnCourse2A5.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_page_n;
            this.btnCourse2A5.Click += new System.EventHandler(this.btnCourse2_Click);
            this.btnCourse2A5.Location = PageScreen0303Setting.Default.btnCourse2Point;
            this.btnCourse2A5.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse1A5
            // 
            resources.ApplyResources(this.btnCourse1A5, "btnCourse1A5");
            this.btnCourse1A5.DisableBitmap = null;
            this.btnCourse1A5.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_page_d;
            this.btnCourse1A5.IsRepeat = false;
            this.btnCourse1A5.Name = "btnCourse1A5";
            this.btnCourse1A5.PushedBitmap = null;
            this.btnCourse1A5.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_page_c;
            this.btnCourse1A5.RepeatEventHandler = null;
            this.btnCourse1A5.RepeatInterval = 0;
            this.btnCourse1A5.UseVisualStyleBackColor = true;
            this.btnCourse1A5.WaitBitmap = null;
            this.btnCourse1A5.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_page_n;
            this.btnCourse1A5.Click += new System.EventHandler(this.btnCourse1_Click);
            this.btnCourse1A5.Location = PageScreen0303Setting.Default.btnCourse1Point;
            this.btnCourse1A5.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // priceCourse5A5
            // 
            resources.ApplyResources(this.priceCourse5A5, "priceCourse5A5");
            this.priceCourse5A5.Name = "priceCourse5A5";
            this.priceCourse5A5.TabStop = false;
            this.priceCourse5A5.WaitOnLoad = true;
            this.priceCourse5A5.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse5A5.Location = PageScreen0303Setting.Default.priceCourse5Point;
            this.priceCourse5A5.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse4A5
            // 
            resources.ApplyResources(this.priceCourse4A5, "priceCourse4A5");
            this.priceCourse4A5.Name = "priceCourse4A5";
            this.priceCourse4A5.TabStop = false;
            this.priceCourse4A5.WaitOnLoad = true;
            this.priceCourse4A5.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse4A5.Location = PageScreen0303Setting.Default.priceCourse4Point;
            this.priceCourse4A5.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse3A5
            // 
            resources.ApplyResources(this.priceCourse3A5, "priceCourse3A5");
            this.priceCourse3A5.Name = "priceCourse3A5";
            this.priceCourse3A5.TabStop = false;
            this.priceCourse3A5.WaitOnLoad = true;
            this.priceCourse3A5.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse3A5.Location = PageScreen0303Setting.Default.priceCourse3Point;
            this.priceCourse3A5.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse2A5
            // 
            resources.ApplyResources(this.priceCourse2A5, "priceCourse2A5");
            this.priceCourse2A5.Name = "priceCourse2A5";
            this.priceCourse2A5.TabStop = false;
            this.priceCourse2A5.WaitOnLoad = true;
            this.priceCourse2A5.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse2A5.Location = PageScreen0303Setting.Default.priceCourse2Point;
            this.priceCourse2A5.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse1A5
            // 
            resources.ApplyResources(this.priceCourse1A5, "priceCourse1A5");
            this.priceCourse1A5.Name = "priceCourse1A5";
            this.priceCourse1A5.TabStop = false;
            this.priceCourse1A5.WaitOnLoad = true;
            this.priceCourse1A5.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse1A5.Location = PageScreen0303Setting.Default.priceCourse1Point;
            this.priceCourse1A5.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // subtitle
            // 
            resources.ApplyResources(this.subtitle, "subtitle");
            this.subtitle.Name = "subtitle";
            this.subtitle.TabStop = false;
            this.subtitle.ImageLocation = PageScreen0303Setting.Default.subtitle;
            this.subtitle.Location = PageScreen0303Setting.Default.subtitlePoint;
            this.subtitle.Size = PageScreen0303Setting.Default.subtitleSize;
            // 
            // dotline
            // 
            resources.ApplyResources(this.dotline, "dotline");
            this.dotline.Name = "dotline";
            this.dotline.TabStop = false;
            this.dotline.ImageLocation = PageScreen0303Setting.Default.dotline;
            this.dotline.Location = PageScreen0303Setting.Default.dotlinePoint;
            this.dotline.Size = PageScreen0303Setting.Default.dotlineSize;
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            this.title.Name = "title";
            this.title.TabStop = false;
            this.title.ImageLocation = PageScreen0303Setting.Default.title;
            this.title.Location = PageScreen0303Setting.Default.titlePoint;
            this.title.Size = PageScreen0303Setting.Default.titleSize;
            // 
            // btnCourse1A4
            // 
            resources.ApplyResources(this.btnCourse1A4, "btnCourse1A4");
            this.btnCourse1A4.DisableBitmap = null;
            this.btnCourse1A4.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_d;
            this.btnCourse1A4.IsRepeat = false;
            this.btnCourse1A4.Name = "btnCourse1A4";
            this.btnCourse1A4.PushedBitmap = null;
            this.btnCourse1A4.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_c;
            this.btnCourse1A4.RepeatEventHandler = null;
            this.btnCourse1A4.RepeatInterval = 0;
            this.btnCourse1A4.UseVisualStyleBackColor = true;
            this.btnCourse1A4.WaitBitmap = null;
            this.btnCourse1A4.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_n;
            this.btnCourse1A4.Click += new System.EventHandler(this.btnCourse1A4_Click);
            this.btnCourse1A4.Location = PageScreen0303Setting.Default.btnCourse1A4Point;
            this.btnCourse1A4.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse2A4
            // 
            resources.ApplyResources(this.btnCourse2A4, "btnCourse2A4");
            this.btnCourse2A4.DisableBitmap = null;
            this.btnCourse2A4.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_d;
            this.btnCourse2A4.IsRepeat = false;
            this.btnCourse2A4.Name = "btnCourse2A4";
            this.btnCourse2A4.PushedBitmap = null;
            this.btnCourse2A4.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_c;
            this.btnCourse2A4.RepeatEventHandler = null;
            this.btnCourse2A4.RepeatInterval = 0;
            this.btnCourse2A4.UseVisualStyleBackColor = true;
            this.btnCourse2A4.WaitBitmap = null;
            this.btnCourse2A4.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_n;
            this.btnCourse2A4.Click += new System.EventHandler(this.btnCourse2A4_Click);
            this.btnCourse2A4.Location = PageScreen0303Setting.Default.btnCourse2A4Point;
            this.btnCourse2A4.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse3A4
            // 
            resources.ApplyResources(this.btnCourse3A4, "btnCourse3A4");
            this.btnCourse3A4.DisableBitmap = null;
            this.btnCourse3A4.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_d;
            this.btnCourse3A4.IsRepeat = false;
            this.btnCourse3A4.Name = "btnCourse3A4";
            this.btnCourse3A4.PushedBitmap = null;
            this.btnCourse3A4.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_c;
            this.btnCourse3A4.RepeatEventHandler = null;
            this.btnCourse3A4.RepeatInterval = 0;
            this.btnCourse3A4.UseVisualStyleBackColor = true;
            this.btnCourse3A4.WaitBitmap = null;
            this.btnCourse3A4.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_n;
            this.btnCourse3A4.Click += new System.EventHandler(this.btnCourse3A4_Click);
            this.btnCourse3A4.Location = PageScreen0303Setting.Default.btnCourse3A4Point;
            this.btnCourse3A4.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse4A4
            // 
            resources.ApplyResources(this.btnCourse4A4, "btnCourse4A4");
            this.btnCourse4A4.DisableBitmap = null;
            this.btnCourse4A4.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_d;
            this.btnCourse4A4.IsRepeat = false;
            this.btnCourse4A4.Name = "btnCourse4A4";
            this.btnCourse4A4.PushedBitmap = null;
            this.btnCourse4A4.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_c;
            this.btnCourse4A4.RepeatEventHandler = null;
            this.btnCourse4A4.RepeatInterval = 0;
            this.btnCourse4A4.UseVisualStyleBackColor = true;
            this.btnCourse4A4.WaitBitmap = null;
            this.btnCourse4A4.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_n;
            this.btnCourse4A4.Click += new System.EventHandler(this.btnCourse4A4_Click);
            this.btnCourse4A4.Location = PageScreen0303Setting.Default.btnCourse4A4Point;
            this.btnCourse4A4.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // btnCourse5A4
            // 
            resources.ApplyResources(this.btnCourse5A4, "btnCourse5A4");
            this.btnCourse5A4.DisableBitmap = null;
            this.btnCourse5A4.DisableBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_d;
            this.btnCourse5A4.IsRepeat = false;
            this.btnCourse5A4.Name = "btnCourse5A4";
            this.btnCourse5A4.PushedBitmap = null;
            this.btnCourse5A4.PushedBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_c;
            this.btnCourse5A4.RepeatEventHandler = null;
            this.btnCourse5A4.RepeatInterval = 0;
            this.btnCourse5A4.UseVisualStyleBackColor = true;
            this.btnCourse5A4.WaitBitmap = null;
            this.btnCourse5A4.WaitBitmapFilePath = PageScreen0303Setting.Default.btn_pageA4_n;
            this.btnCourse5A4.Click += new System.EventHandler(this.btnCourse5A4_Click);
            this.btnCourse5A4.Location = PageScreen0303Setting.Default.btnCourse5A4Point;
            this.btnCourse5A4.Size = PageScreen0303Setting.Default.btnSize;
            // 
            // priceCourse1A4
            // 
            resources.ApplyResources(this.priceCourse1A4, "priceCourse1A4");
            this.priceCourse1A4.Name = "priceCourse1A4";
            this.priceCourse1A4.TabStop = false;
            this.priceCourse1A4.WaitOnLoad = true;
            this.priceCourse1A4.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse1A4.Location = PageScreen0303Setting.Default.priceCourse1A4Point;
            this.priceCourse1A4.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse2A4
            // 
            resources.ApplyResources(this.priceCourse2A4, "priceCourse2A4");
            this.priceCourse2A4.Name = "priceCourse2A4";
            this.priceCourse2A4.TabStop = false;
            this.priceCourse2A4.WaitOnLoad = true;
            this.priceCourse2A4.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse2A4.Location = PageScreen0303Setting.Default.priceCourse2A4Point;
            this.priceCourse2A4.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse3A4
            // 
            resources.ApplyResources(this.priceCourse3A4, "priceCourse3A4");
            this.priceCourse3A4.Name = "priceCourse3A4";
            this.priceCourse3A4.TabStop = false;
            this.priceCourse3A4.WaitOnLoad = true;
            this.priceCourse3A4.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse3A4.Location = PageScreen0303Setting.Default.priceCourse3A4Point;
            this.priceCourse3A4.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse4A4
            // 
            resources.ApplyResources(this.priceCourse4A4, "priceCourse4A4");
            this.priceCourse4A4.Name = "priceCourse4A4";
            this.priceCourse4A4.TabStop = false;
            this.priceCourse4A4.WaitOnLoad = true;
            this.priceCourse4A4.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse4A4.Location = PageScreen0303Setting.Default.priceCourse4A4Point;
            this.priceCourse4A4.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // priceCourse5A4
            // 
            resources.ApplyResources(this.priceCourse5A4, "priceCourse5A4");
            this.priceCourse5A4.Name = "priceCourse5A4";
            this.priceCourse5A4.TabStop = false;
            this.priceCourse5A4.WaitOnLoad = true;
            this.priceCourse5A4.ImageLocation = PageScreen0303Setting.Default.price;
            this.priceCourse5A4.Location = PageScreen0303Setting.Default.priceCourse5A4Point;
            this.priceCourse5A4.Size = PageScreen0303Setting.Default.priceSize;
            // 
            // lblPriceCourse1A4
            // 
            resources.ApplyResources(this.lblPriceCourse1A4, "lblPriceCourse1A4");
            this.lblPriceCourse1A4.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse1A4.Name = "lblPriceCourse1A4";
            this.lblPriceCourse1A4.Location = PageScreen0303Setting.Default.chargeCourse1A4Point;
            this.lblPriceCourse1A4.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse5A4
            // 
            resources.ApplyResources(this.lblPriceCourse5A4, "lblPriceCourse5A4");
            this.lblPriceCourse5A4.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse5A4.Name = "lblPriceCourse5A4";
            this.lblPriceCourse5A4.Location = PageScreen0303Setting.Default.chargeCourse5A4Point;
            this.lblPriceCourse5A4.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse2A4
            // 
            resources.ApplyResources(this.lblPriceCourse2A4, "lblPriceCourse2A4");
            this.lblPriceCourse2A4.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse2A4.Name = "lblPriceCourse2A4";
            this.lblPriceCourse2A4.Location = PageScreen0303Setting.Default.chargeCourse2A4Point;
            this.lblPriceCourse2A4.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse3A4
            // 
            resources.ApplyResources(this.lblPriceCourse3A4, "lblPriceCourse3A4");
            this.lblPriceCourse3A4.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse3A4.Name = "lblPriceCourse3A4";
            this.lblPriceCourse3A4.Location = PageScreen0303Setting.Default.chargeCourse3A4Point;
            this.lblPriceCourse3A4.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblPriceCourse4A4
            // 
            resources.ApplyResources(this.lblPriceCourse4A4, "lblPriceCourse4A4");
            this.lblPriceCourse4A4.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceCourse4A4.Name = "lblPriceCourse4A4";
            this.lblPriceCourse4A4.Location = PageScreen0303Setting.Default.chargeCourse4A4Point;
            this.lblPriceCourse4A4.Size = PageScreen0303Setting.Default.lblPriceSize;
            // 
            // lblSecondCourse5
            // 
            resources.ApplyResources(this.lblSecondCourse5, "lblSecondCourse5");
            this.lblSecondCourse5.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondCourse5.Location = PageScreen0303Setting.Default.lblSecondCourse5Point;
            this.lblSecondCourse5.Name = "lblSecondCourse5";
            this.lblSecondCourse5.Size = PageScreen0303Setting.Default.lblSecondSize;
            // 
            // lblSecondCourse4
            // 
            resources.ApplyResources(this.lblSecondCourse4, "lblSecondCourse4");
            this.lblSecondCourse4.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondCourse4.Location = PageScreen0303Setting.Default.lblSecondCourse4Point;
            this.lblSecondCourse4.Name = "lblSecondCourse4";
            this.lblSecondCourse4.Size = PageScreen0303Setting.Default.lblSecondSize;
            // 
            // lblSecondCourse3
            // 
            resources.ApplyResources(this.lblSecondCourse3, "lblSecondCourse3");
            this.lblSecondCourse3.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondCourse3.Location = PageScreen0303Setting.Default.lblSecondCourse3Point;
            this.lblSecondCourse3.Name = "lblSecondCourse3";
            this.lblSecondCourse3.Size = PageScreen0303Setting.Default.lblSecondSize;
            // 
            // lblSecondCourse2
            // 
            resources.ApplyResources(this.lblSecondCourse2, "lblSecondCourse2");
            this.lblSecondCourse2.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondCourse2.Location = PageScreen0303Setting.Default.lblSecondCourse2Point;
            this.lblSecondCourse2.Name = "lblSecondCourse2";
            this.lblSecondCourse2.Size = PageScreen0303Setting.Default.lblSecondSize;
            // 
            // lblSecondCourse1
            // 
            resources.ApplyResources(this.lblSecondCourse1, "lblSecondCourse1");
            this.lblSecondCourse1.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondCourse1.Location = PageScreen0303Setting.Default.lblSecondCourse1Point;
            this.lblSecondCourse1.Name = "lblSecondCourse1";
            this.lblSecondCourse1.Size = PageScreen0303Setting.Default.lblSecondSize;
            // 
            // picnumCourse5
            // 
            resources.ApplyResources(this.picnumCourse5, "picnumCourse5");
            this.picnumCourse5.Location = PageScreen0303Setting.Default.picnumberCourse5Point;
            this.picnumCourse5.Name = "picnumCourse5";
            this.picnumCourse5.TabStop = false;
            this.picnumCourse5.WaitOnLoad = true;
            this.picnumCourse5.ImageLocation = PageScreen0303Setting.Default.picnumber;
            this.picnumCourse5.Size = PageScreen0303Setting.Default.picnumberSize;
            // 
            // picnumCourse4
            // 
            resources.ApplyResources(this.picnumCourse4, "picnumCourse4");
            this.picnumCourse4.Location = PageScreen0303Setting.Default.picnumberCourse4Point;
            this.picnumCourse4.Name = "picnumCourse4";
            this.picnumCourse4.TabStop = false;
            this.picnumCourse4.WaitOnLoad = true;
            this.picnumCourse4.ImageLocation = PageScreen0303Setting.Default.picnumber;
            this.picnumCourse4.Size = PageScreen0303Setting.Default.picnumberSize;
            // 
            // picnumCourse3
            // 
            resources.ApplyResources(this.picnumCourse3, "picnumCourse3");
            this.picnumCourse3.Location = PageScreen0303Setting.Default.picnumberCourse3Point;
            this.picnumCourse3.Name = "picnumCourse3";
            this.picnumCourse3.TabStop = false;
            this.picnumCourse3.WaitOnLoad = true;
            this.picnumCourse3.ImageLocation = PageScreen0303Setting.Default.picnumber;
            this.picnumCourse3.Size = PageScreen0303Setting.Default.picnumberSize;
            // 
            // picnumCourse2
            // 
            resources.ApplyResources(this.picnumCourse2, "picnumCourse2");
            this.picnumCourse2.Location = PageScreen0303Setting.Default.picnumberCourse2Point;
            this.picnumCourse2.Name = "picnumCourse2";
            this.picnumCourse2.TabStop = false;
            this.picnumCourse2.WaitOnLoad = true;
            this.picnumCourse2.ImageLocation = PageScreen0303Setting.Default.picnumber;
            this.picnumCourse2.Size = PageScreen0303Setting.Default.picnumberSize;
            // 
            // picnumCourse1
            // 
            resources.ApplyResources(this.picnumCourse1, "picnumCourse1");
            this.picnumCourse1.Cursor = System.Windows.Forms.Cursors.Default;
            this.picnumCourse1.Location = PageScreen0303Setting.Default.picnumberCourse1Point;
            this.picnumCourse1.Name = "picnumCourse1";
            this.picnumCourse1.TabStop = false;
            this.picnumCourse1.WaitOnLoad = true;
            this.picnumCourse1.ImageLocation = PageScreen0303Setting.Default.picnumber;
            this.picnumCourse1.Size = PageScreen0303Setting.Default.picnumberSize;
            // 
            // bookCourse5
            // 
            resources.ApplyResources(this.bookCourse5, "bookCourse5");
            this.bookCourse5.Location = PageScreen0303Setting.Default.bookCourse5Point;
            this.bookCourse5.Name = "bookCourse5";
            this.bookCourse5.TabStop = false;
            this.bookCourse5.WaitOnLoad = true;
            this.bookCourse5.ImageLocation = PageScreen0303Setting.Default.book;
            this.bookCourse5.Size = PageScreen0303Setting.Default.bookSize;
            // 
            // bookCourse4
            // 
            resources.ApplyResources(this.bookCourse4, "bookCourse4");
            this.bookCourse4.Location = PageScreen0303Setting.Default.bookCourse4Point;
            this.bookCourse4.Name = "bookCourse4";
            this.bookCourse4.TabStop = false;
            this.bookCourse4.WaitOnLoad = true;
            this.bookCourse4.ImageLocation = PageScreen0303Setting.Default.book;
            this.bookCourse4.Size = PageScreen0303Setting.Default.bookSize;
            // 
            // bookCourse3
            // 
            resources.ApplyResources(this.bookCourse3, "bookCourse3");
            this.bookCourse3.Location = PageScreen0303Setting.Default.bookCourse3Point;
            this.bookCourse3.Name = "bookCourse3";
            this.bookCourse3.TabStop = false;
            this.bookCourse3.WaitOnLoad = true;
            this.bookCourse3.ImageLocation = PageScreen0303Setting.Default.book;
            this.bookCourse3.Size = PageScreen0303Setting.Default.bookSize;
            // 
            // bookCourse2
            // 
            resources.ApplyResources(this.bookCourse2, "bookCourse2");
            this.bookCourse2.Location = PageScreen0303Setting.Default.bookCourse2Point;
            this.bookCourse2.Name = "bookCourse2";
            this.bookCourse2.TabStop = false;
            this.bookCourse2.WaitOnLoad = true;
            this.bookCourse2.ImageLocation = PageScreen0303Setting.Default.book;
            this.bookCourse2.Size = PageScreen0303Setting.Default.bookSize;
            // 
            // bookCourse1
            // 
            resources.ApplyResources(this.bookCourse1, "bookCourse1");
            this.bookCourse1.Location = PageScreen0303Setting.Default.bookCourse1Point;
            this.bookCourse1.Name = "bookCourse1";
            this.bookCourse1.TabStop = false;
            this.bookCourse1.WaitOnLoad = true;
            this.bookCourse1.ImageLocation = PageScreen0303Setting.Default.book;
            this.bookCourse1.Size = PageScreen0303Setting.Default.bookSize;
            // 
            // bg_course5
            // 
            resources.ApplyResources(this.bg_course5, "bg_course5");
            this.bg_course5.Location = PageScreen0303Setting.Default.bg_0303Course5Point;
            this.bg_course5.Name = "bg_course5";
            this.bg_course5.TabStop = false;
            this.bg_course5.WaitOnLoad = true;
            this.bg_course5.ImageLocation = PageScreen0303Setting.Default.bg_0303;
            this.bg_course5.Size = PageScreen0303Setting.Default.bg_0303Size;
            // 
            // bg_course4
            // 
            resources.ApplyResources(this.bg_course4, "bg_course4");
            this.bg_course4.Location = PageScreen0303Setting.Default.bg_0303Course4Point;
            this.bg_course4.Name = "bg_course4";
            this.bg_course4.TabStop = false;
            this.bg_course4.WaitOnLoad = true;
            this.bg_course4.ImageLocation = PageScreen0303Setting.Default.bg_0303;
            this.bg_course4.Size = PageScreen0303Setting.Default.bg_0303Size;
            // 
            // bg_course3
            // 
            resources.ApplyResources(this.bg_course3, "bg_course3");
            this.bg_course3.Location = PageScreen0303Setting.Default.bg_0303Course3Point;
            this.bg_course3.Name = "bg_course3";
            this.bg_course3.TabStop = false;
            this.bg_course3.WaitOnLoad = true;
            this.bg_course3.ImageLocation = PageScreen0303Setting.Default.bg_0303;
            this.bg_course3.Size = PageScreen0303Setting.Default.bg_0303Size;
            // 
            // bg_course2
            // 
            resources.ApplyResources(this.bg_course2, "bg_course2");
            this.bg_course2.Location = PageScreen0303Setting.Default.bg_0303Course2Point;
            this.bg_course2.Name = "bg_course2";
            this.bg_course2.TabStop = false;
            this.bg_course2.WaitOnLoad = true;
            this.bg_course2.ImageLocation = PageScreen0303Setting.Default.bg_0303;
            this.bg_course2.Size = PageScreen0303Setting.Default.bg_0303Size;
            // 
            // bg_course1
            // 
            resources.ApplyResources(this.bg_course1, "bg_course1");
            this.bg_course1.Location = PageScreen0303Setting.Default.bg_0303Course1Point;
            this.bg_course1.Name = "bg_course1";
            this.bg_course1.TabStop = false;
            this.bg_course1.WaitOnLoad = true;
            this.bg_course1.ImageLocation = PageScreen0303Setting.Default.bg_0303;
            this.bg_course1.Size = PageScreen0303Setting.Default.bg_0303Size;
            // 
            // lblShowTaxText
            // 
            this.lblShowTaxText.Location = PageScreen0303Setting.Default.lblShowTaxTextPoint;
            this.lblShowTaxText.Font = PageScreen0303Setting.Default.lblShowTaxTextFont;
            this.lblShowTaxText.Size = PageScreen0303Setting.Default.lblShowTaxTextSize;
            this.lblShowTaxText.BackColor = System.Drawing.Color.Transparent;
            this.lblShowTaxText.Name = "lblShowTaxText";
            // 
            // lblShowInputImageNumber
            // 
            this.lblShowInputImageNumber.Location = PageScreen0303Setting.Default.lblShowInputImageNumberPoint;
            this.lblShowInputImageNumber.Font = PageScreen0303Setting.Default.lblShowInputImageNumberFont;
            this.lblShowInputImageNumber.Size = PageScreen0303Setting.Default.lblShowInputImageNumberSize;
            this.lblShowInputImageNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblShowInputImageNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblShowInputImageNumber.Name = "lblShowInputImageNumber";
            // 
            // PageScreen0303
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(250, 248, 236);
            this.BackgroundImage = null;
            this.Controls.Add(this.lblPriceCourse4A4);
            this.Controls.Add(this.lblPriceCourse3A4);
            this.Controls.Add(this.lblPriceCourse2A4);
            this.Controls.Add(this.lblPriceCourse5A4);
            this.Controls.Add(this.lblPriceCourse1A4);
            this.Controls.Add(this.lblPriceCourse2A5);
            this.Controls.Add(this.priceCourse5A4);
            this.Controls.Add(this.priceCourse4A4);
            this.Controls.Add(this.priceCourse3A4);
            this.Controls.Add(this.priceCourse2A4);
            this.Controls.Add(this.btnCourse5A4);
            this.Controls.Add(this.btnCourse4A4);
            this.Controls.Add(this.btnCourse3A4);
            this.Controls.Add(this.btnCourse2A4);
            this.Controls.Add(this.btnCourse1A4);
            this.Controls.Add(this.btnCourse1A5);
            this.Controls.Add(this.lblMaxSecondCourse5);
            this.Controls.Add(this.lblSecondCourse5);
            this.Controls.Add(this.lblMaxSecondCourse4);
            this.Controls.Add(this.lblSecondCourse4);
            this.Controls.Add(this.lblMaxSecondCourse3);
            this.Controls.Add(this.lblSecondCourse3);
            this.Controls.Add(this.lblMaxSecondCourse2);
            this.Controls.Add(this.lblSecondCourse2);
            this.Controls.Add(this.lblMaxSecondCourse1);
            this.Controls.Add(this.lblSecondCourse1);
            this.Controls.Add(this.lblPriceCourse5A5);
            this.Controls.Add(this.lblPriceCourse4A5);
            this.Controls.Add(this.lblPriceCourse3A5);
            this.Controls.Add(this.lblPriceCourse1A5);
            this.Controls.Add(this.lblPageCourse5);
            this.Controls.Add(this.lblPageCourse4);
            this.Controls.Add(this.lblPageCourse3);
            this.Controls.Add(this.lblPageCourse2);
            this.Controls.Add(this.lblPageCourse1);
            this.Controls.Add(this.btnCourse5A5);
            this.Controls.Add(this.btnCourse4A5);
            this.Controls.Add(this.btnCourse3A5);
            this.Controls.Add(this.btnCourse2A5);
            this.Controls.Add(this.picnumCourse5);
            this.Controls.Add(this.picnumCourse4);
            this.Controls.Add(this.picnumCourse3);
            this.Controls.Add(this.picnumCourse2);
            this.Controls.Add(this.picnumCourse1);
            this.Controls.Add(this.priceCourse5A5);
            this.Controls.Add(this.priceCourse4A5);
            this.Controls.Add(this.priceCourse3A5);
            this.Controls.Add(this.priceCourse2A5);
            this.Controls.Add(this.bookCourse5);
            this.Controls.Add(this.bookCourse4);
            this.Controls.Add(this.bookCourse3);
            this.Controls.Add(this.bookCourse2);
            this.Controls.Add(this.bookCourse1);
            this.Controls.Add(this.subtitle);
            this.Controls.Add(this.dotline);
            this.Controls.Add(this.title);
            this.Controls.Add(this.bg_course5);
            this.Controls.Add(this.bg_course4);
            this.Controls.Add(this.bg_course3);
            this.Controls.Add(this.bg_course2);
            this.Controls.Add(this.priceCourse1A5);
            this.Controls.Add(this.priceCourse1A4);
            this.Controls.Add(this.bg_course1);
            this.Controls.Add(this.lblShowTaxText);
            this.Controls.Add(this.lblShowInputImageNumber);
            this.Name = "PageScreen0303";
            this.Load += new System.EventHandler(this.PageScreen0303_Load);
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse5A5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse4A5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse3A5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse2A5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse1A5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dotline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.title)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse1A4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse2A4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse3A4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse4A4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceCourse5A4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picnumCourse1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookCourse1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bg_course1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomPictureBox title;
        private CustomPictureBox dotline;
        private CustomPictureBox subtitle;
        private CustomPictureBox bg_course1;
        private CustomPictureBox bg_course2;
        private CustomPictureBox bg_course3;
        private CustomPictureBox bg_course4;
        private CustomPictureBox bg_course5;
        private CustomPictureBox bookCourse1;
        private CustomPictureBox bookCourse2;
        private CustomPictureBox bookCourse3;
        private CustomPictureBox bookCourse4;
        private CustomPictureBox bookCourse5;
        private CustomPictureBox priceCourse1A5;
        private CustomPictureBox priceCourse2A5;
        private CustomPictureBox priceCourse3A5;
        private CustomPictureBox priceCourse4A5;
        private CustomPictureBox priceCourse5A5;
        private CustomPictureBox picnumCourse1;
        private CustomPictureBox picnumCourse2;
        private CustomPictureBox picnumCourse3;
        private CustomPictureBox picnumCourse4;
        private CustomPictureBox picnumCourse5;
        private SoundButton btnCourse1A5;
        private SoundButton btnCourse2A5;
        private SoundButton btnCourse3A5;
        private SoundButton btnCourse4A5;
        private SoundButton btnCourse5A5;
        private AntiAliasLabel lblPageCourse1;
        private AntiAliasLabel lblPageCourse2;
        private AntiAliasLabel lblPageCourse3;
        private AntiAliasLabel lblPageCourse4;
        private AntiAliasLabel lblPageCourse5;
        private AntiAliasLabel lblPriceCourse1A5;
        private AntiAliasLabel lblPriceCourse2A5;
        private AntiAliasLabel lblPriceCourse3A5;
        private AntiAliasLabel lblPriceCourse4A5;
        private AntiAliasLabel lblPriceCourse5A5;
        private AntiAliasLabel lblSecondCourse1;
        private AntiAliasLabel lblMaxSecondCourse1;
        private AntiAliasLabel lblSecondCourse2;
        private AntiAliasLabel lblMaxSecondCourse2;
        private AntiAliasLabel lblSecondCourse3;
        private AntiAliasLabel lblMaxSecondCourse3;
        private AntiAliasLabel lblSecondCourse4;
        private AntiAliasLabel lblMaxSecondCourse4;
        private AntiAliasLabel lblSecondCourse5;
        private AntiAliasLabel lblMaxSecondCourse5;
        private SoundButton btnCourse1A4;
        private SoundButton btnCourse2A4;
        private SoundButton btnCourse3A4;
        private SoundButton btnCourse4A4;
        private SoundButton btnCourse5A4;
        private CustomPictureBox priceCourse1A4;
        private CustomPictureBox priceCourse2A4;
        private CustomPictureBox priceCourse3A4;
        private CustomPictureBox priceCourse4A4;
        private CustomPictureBox priceCourse5A4;
        private AntiAliasLabel lblPriceCourse1A4;
        private AntiAliasLabel lblPriceCourse5A4;
        private AntiAliasLabel lblPriceCourse2A4;
        private AntiAliasLabel lblPriceCourse3A4;
        private AntiAliasLabel lblPriceCourse4A4;
        private AntiAliasLabel lblShowTaxText;
        private AntiAliasLabel lblShowInputImageNumber;
    }
}
