namespace YearAlbum.View
{
    partial class PageScreen0112
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlScreenPanel = new System.Windows.Forms.Panel();
            this.btn_goToCart = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.panelBase = new System.Windows.Forms.Panel();
            this.btnOrder = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_OrderView = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_Register_Text = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Sample_Banner = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btnEditAlbum = new TransparencyPictureBox();
            this.pic_Sample = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Account = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Order_Sample = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.label_User_Name = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();
            this.pic_Dot_Line_B = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Dot_Line_T = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_San = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_LogOut = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_Edit_Sample = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Album_Small_Shadow = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Album_Shadow = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Edit_Sample_Label = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_Ordered_Label = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.panel_about = new DoubleBufferPanel();
            this.pic_aboutLink = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.panel_annoucement = new DoubleBufferPanel();
            this.pic_announcementLink = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_try = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.customLabel1 = new ServiceApp.Common.CustomUserControl.CustomLabel(this.components);
            this.btn_Regist = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_Edit_List = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_Login = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_Config = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_New = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.picLogo = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pnlScreenPanel.SuspendLayout();
            this.panelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Register_Text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sample_Banner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditAlbum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Account)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Order_Sample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Dot_Line_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Dot_Line_T)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_San)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Edit_Sample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Album_Small_Shadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Album_Shadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Edit_Sample_Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ordered_Label)).BeginInit();
            this.panel_about.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_aboutLink)).BeginInit();
            this.panel_annoucement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_announcementLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_try)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlScreenPanel
            // 
            this.pnlScreenPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlScreenPanel.BackColor = System.Drawing.Color.Transparent;
            this.pnlScreenPanel.Controls.Add(this.panelBase);
            this.pnlScreenPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlScreenPanel.Name = "pnlScreenPanel";
            this.pnlScreenPanel.Size = new System.Drawing.Size(1008, 686);
            this.pnlScreenPanel.TabIndex = 9;
            // 
            // panelBase
            // 
            this.panelBase.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBase.Controls.Add(this.btnOrder);
            this.panelBase.Controls.Add(this.btn_OrderView);
            this.panelBase.Controls.Add(this.pic_Register_Text);
            this.panelBase.Controls.Add(this.pic_Sample_Banner);
            this.panelBase.Controls.Add(this.btnEditAlbum);
            this.panelBase.Controls.Add(this.pic_Sample);
            this.panelBase.Controls.Add(this.pic_Account);
            this.panelBase.Controls.Add(this.pic_Order_Sample);
            this.panelBase.Controls.Add(this.label_User_Name);
            this.panelBase.Controls.Add(this.pic_Dot_Line_B);
            this.panelBase.Controls.Add(this.pic_Dot_Line_T);
            this.panelBase.Controls.Add(this.pic_San);
            this.panelBase.Controls.Add(this.btn_LogOut);
            this.panelBase.Controls.Add(this.pic_Edit_Sample);
            this.panelBase.Controls.Add(this.pic_Album_Small_Shadow);
            this.panelBase.Controls.Add(this.pic_Album_Shadow);
            this.panelBase.Controls.Add(this.pic_Edit_Sample_Label);
            this.panelBase.Controls.Add(this.pic_Ordered_Label);
            this.panelBase.Controls.Add(this.panel_about);
            this.panelBase.Controls.Add(this.panel_annoucement);
            this.panelBase.Controls.Add(this.pic_try);
            this.panelBase.Controls.Add(this.customLabel1);
            this.panelBase.Controls.Add(this.btn_Regist);
            this.panelBase.Controls.Add(this.btn_Edit_List);
            this.panelBase.Controls.Add(this.btn_Login);
            this.panelBase.Controls.Add(this.btn_goToCart);
            this.panelBase.Controls.Add(this.btn_Config);
            this.panelBase.Controls.Add(this.btn_New);
            this.panelBase.Controls.Add(this.picLogo);
            this.panelBase.Location = new System.Drawing.Point(0, 0);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(1008, 686);
            this.panelBase.TabIndex = 18;
            // 
            // btn_goToCart
            // 
            this.btn_goToCart.DisableBitmap = null;
            this.btn_goToCart.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_goToCart_DImagePath;
            this.btn_goToCart.IsRepeat = false;
            this.btn_goToCart.Location = new System.Drawing.Point(860, 14);
            this.btn_goToCart.Name = "btn_goToCart";
            this.btn_goToCart.PushedBitmap = null;
            this.btn_goToCart.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_goToCart_CImagePath;
            this.btn_goToCart.RepeatEventHandler = null;
            this.btn_goToCart.RepeatInterval = 0;
            this.btn_goToCart.Size = new System.Drawing.Size(129, 33);
            this.btn_goToCart.TabIndex = 54;
            this.btn_goToCart.UseVisualStyleBackColor = true;
            this.btn_goToCart.WaitBitmap = null;
            this.btn_goToCart.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_goToCart_NImagePath;
            this.btn_goToCart.Click += new System.EventHandler(this.btn_goToCart_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.DisableBitmap = null;
            this.btnOrder.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.pic_BrowseD;
            this.btnOrder.IsRepeat = false;
            this.btnOrder.Location = new System.Drawing.Point(238, 259);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.PushedBitmap = null;
            this.btnOrder.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.pic_BrowseC;
            this.btnOrder.RepeatEventHandler = null;
            this.btnOrder.RepeatInterval = 0;
            this.btnOrder.Size = new System.Drawing.Size(132, 39);
            this.btnOrder.TabIndex = 53;
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Visible = false;
            this.btnOrder.WaitBitmap = null;
            this.btnOrder.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.pic_BrowseN;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btn_OrderView
            // 
            this.btn_OrderView.DisableBitmap = null;
            this.btn_OrderView.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.pic_OrderViewD;
            this.btn_OrderView.IsRepeat = false;
            this.btn_OrderView.Location = new System.Drawing.Point(2, 210);
            this.btn_OrderView.Name = "btn_OrderView";
            this.btn_OrderView.PushedBitmap = null;
            this.btn_OrderView.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.pic_OrderViewC;
            this.btn_OrderView.RepeatEventHandler = null;
            this.btn_OrderView.RepeatInterval = 0;
            this.btn_OrderView.Size = new System.Drawing.Size(72, 101);
            this.btn_OrderView.TabIndex = 52;
            this.btn_OrderView.UseVisualStyleBackColor = true;
            this.btn_OrderView.Visible = false;
            this.btn_OrderView.WaitBitmap = null;
            this.btn_OrderView.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.pic_OrderViewN;
            this.btn_OrderView.Click += new System.EventHandler(this.btn_OrderView_Click);
            // 
            // pic_Register_Text
            // 
            this.pic_Register_Text.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_Register_Text;
            this.pic_Register_Text.Location = new System.Drawing.Point(837, 98);
            this.pic_Register_Text.Name = "pic_Register_Text";
            this.pic_Register_Text.Size = new System.Drawing.Size(151, 40);
            this.pic_Register_Text.TabIndex = 25;
            this.pic_Register_Text.TabStop = false;
            this.pic_Register_Text.WaitOnLoad = true;
            // 
            // pic_Sample_Banner
            // 
            this.pic_Sample_Banner.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_Sample_Banner;
            this.pic_Sample_Banner.Location = new System.Drawing.Point(395, 110);
            this.pic_Sample_Banner.Name = "pic_Sample_Banner";
            this.pic_Sample_Banner.Size = new System.Drawing.Size(131, 76);
            this.pic_Sample_Banner.TabIndex = 50;
            this.pic_Sample_Banner.TabStop = false;
            this.pic_Sample_Banner.WaitOnLoad = true;
            // 
            // btnEditAlbum
            // 
            this.btnEditAlbum.AllowTransparency = true;
            this.btnEditAlbum.Location = new System.Drawing.Point(593, 382);
            this.btnEditAlbum.Name = "btnEditAlbum";
            this.btnEditAlbum.Size = new System.Drawing.Size(132, 39);
            this.btnEditAlbum.TabIndex = 49;
            this.btnEditAlbum.TabStop = false;
            this.btnEditAlbum.WaitOnLoad = true;
            this.btnEditAlbum.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_Edit_Sample_MouseMove);
            this.btnEditAlbum.Click += new System.EventHandler(this.btn_Edit_Sample_Click);
            this.btnEditAlbum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnEditAlbum_MouseDown);
            this.btnEditAlbum.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEditAlbum_MouseUp);
            // 
            // pic_Sample
            // 
            this.pic_Sample.DataBindings.Add(new System.Windows.Forms.Binding("ImageLocation", global::YearAlbum.View.PageScreen0112Setting.Default, "pic_spines", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pic_Sample.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_spines;
            this.pic_Sample.Location = new System.Drawing.Point(97, 114);
            this.pic_Sample.Name = "pic_Sample";
            this.pic_Sample.Size = new System.Drawing.Size(68, 201);
            this.pic_Sample.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Sample.TabIndex = 46;
            this.pic_Sample.TabStop = false;
            this.pic_Sample.WaitOnLoad = true;
            // 
            // pic_Account
            // 
            this.pic_Account.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_Account;
            this.pic_Account.Location = new System.Drawing.Point(837, 22);
            this.pic_Account.Name = "pic_Account";
            this.pic_Account.Size = new System.Drawing.Size(151, 19);
            this.pic_Account.TabIndex = 45;
            this.pic_Account.TabStop = false;
            this.pic_Account.WaitOnLoad = true;
            // 
            // pic_Order_Sample
            // 
            this.pic_Order_Sample.InitialImage = null;
            this.pic_Order_Sample.Location = new System.Drawing.Point(231, 114);
            this.pic_Order_Sample.Name = "pic_Order_Sample";
            this.pic_Order_Sample.Size = new System.Drawing.Size(149, 201);
            this.pic_Order_Sample.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Order_Sample.TabIndex = 44;
            this.pic_Order_Sample.TabStop = false;
            this.pic_Order_Sample.WaitOnLoad = true;
            // 
            // label_User_Name
            // 
            this.label_User_Name.AutoSize = true;
            this.label_User_Name.Font = new System.Drawing.Font("メイリオ", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_User_Name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label_User_Name.Location = new System.Drawing.Point(537, 61);
            this.label_User_Name.MaximumSize = new System.Drawing.Size(425, 26);
            this.label_User_Name.MinimumSize = new System.Drawing.Size(425, 26);
            this.label_User_Name.Name = "label_User_Name";
            this.label_User_Name.Size = new System.Drawing.Size(425, 26);
            this.label_User_Name.TabIndex = 43;
            this.label_User_Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pic_Dot_Line_B
            // 
            this.pic_Dot_Line_B.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_DotLine_B;
            this.pic_Dot_Line_B.Location = new System.Drawing.Point(837, 135);
            this.pic_Dot_Line_B.Name = "pic_Dot_Line_B";
            this.pic_Dot_Line_B.Size = new System.Drawing.Size(151, 10);
            this.pic_Dot_Line_B.TabIndex = 42;
            this.pic_Dot_Line_B.TabStop = false;
            this.pic_Dot_Line_B.WaitOnLoad = true;
            // 
            // pic_Dot_Line_T
            // 
            this.pic_Dot_Line_T.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_DotLine_T;
            this.pic_Dot_Line_T.Location = new System.Drawing.Point(837, 45);
            this.pic_Dot_Line_T.Name = "pic_Dot_Line_T";
            this.pic_Dot_Line_T.Size = new System.Drawing.Size(151, 10);
            this.pic_Dot_Line_T.TabIndex = 41;
            this.pic_Dot_Line_T.TabStop = false;
            this.pic_Dot_Line_T.WaitOnLoad = true;
            // 
            // pic_San
            // 
            this.pic_San.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_TxtSan;
            this.pic_San.Location = new System.Drawing.Point(962, 61);
            this.pic_San.Name = "pic_San";
            this.pic_San.Size = new System.Drawing.Size(26, 26);
            this.pic_San.TabIndex = 40;
            this.pic_San.TabStop = false;
            this.pic_San.WaitOnLoad = true;
            // 
            // btn_LogOut
            // 
            this.btn_LogOut.DisableBitmap = null;
            this.btn_LogOut.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Logout_NImagePath;
            this.btn_LogOut.IsRepeat = false;
            this.btn_LogOut.Location = new System.Drawing.Point(837, 89);
            this.btn_LogOut.Name = "btn_LogOut";
            this.btn_LogOut.PushedBitmap = null;
            this.btn_LogOut.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Logout_CImagePath;
            this.btn_LogOut.RepeatEventHandler = null;
            this.btn_LogOut.RepeatInterval = 0;
            this.btn_LogOut.Size = new System.Drawing.Size(151, 19);
            this.btn_LogOut.TabIndex = 39;
            this.btn_LogOut.UseVisualStyleBackColor = true;
            this.btn_LogOut.WaitBitmap = null;
            this.btn_LogOut.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Logout_NImagePath;
            this.btn_LogOut.Click += new System.EventHandler(this.btn_LogOut_Click);
            // 
            // pic_Edit_Sample
            // 
            this.pic_Edit_Sample.BackColor = System.Drawing.Color.Transparent;
            this.pic_Edit_Sample.Location = new System.Drawing.Point(536, 113);
            this.pic_Edit_Sample.Name = "pic_Edit_Sample";
            this.pic_Edit_Sample.Size = new System.Drawing.Size(241, 341);
            this.pic_Edit_Sample.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Edit_Sample.TabIndex = 37;
            this.pic_Edit_Sample.TabStop = false;
            this.pic_Edit_Sample.WaitOnLoad = true;
            // 
            // pic_Album_Small_Shadow
            // 
            this.pic_Album_Small_Shadow.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_AlbumSmallShadow;
            this.pic_Album_Small_Shadow.Location = new System.Drawing.Point(203, 105);
            this.pic_Album_Small_Shadow.Name = "pic_Album_Small_Shadow";
            this.pic_Album_Small_Shadow.Size = new System.Drawing.Size(40, 210);
            this.pic_Album_Small_Shadow.TabIndex = 31;
            this.pic_Album_Small_Shadow.TabStop = false;
            this.pic_Album_Small_Shadow.WaitOnLoad = true;
            // 
            // pic_Album_Shadow
            // 
            this.pic_Album_Shadow.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_AlbumShadow;
            this.pic_Album_Shadow.Location = new System.Drawing.Point(68, 110);
            this.pic_Album_Shadow.Name = "pic_Album_Shadow";
            this.pic_Album_Shadow.Size = new System.Drawing.Size(38, 205);
            this.pic_Album_Shadow.TabIndex = 30;
            this.pic_Album_Shadow.TabStop = false;
            this.pic_Album_Shadow.WaitOnLoad = true;
            // 
            // pic_Edit_Sample_Label
            // 
            this.pic_Edit_Sample_Label.Location = new System.Drawing.Point(609, 458);
            this.pic_Edit_Sample_Label.Name = "pic_Edit_Sample_Label";
            this.pic_Edit_Sample_Label.Size = new System.Drawing.Size(102, 44);
            this.pic_Edit_Sample_Label.TabIndex = 27;
            this.pic_Edit_Sample_Label.TabStop = false;
            this.pic_Edit_Sample_Label.WaitOnLoad = true;
            // 
            // pic_Ordered_Label
            // 
            this.pic_Ordered_Label.Location = new System.Drawing.Point(256, 316);
            this.pic_Ordered_Label.Name = "pic_Ordered_Label";
            this.pic_Ordered_Label.Size = new System.Drawing.Size(102, 44);
            this.pic_Ordered_Label.TabIndex = 26;
            this.pic_Ordered_Label.TabStop = false;
            this.pic_Ordered_Label.WaitOnLoad = true;
            // 
            // panel_about
            // 
            this.panel_about.Controls.Add(this.pic_aboutLink);
            this.panel_about.Location = new System.Drawing.Point(12, 371);
            this.panel_about.Name = "panel_about";
            this.panel_about.Size = new System.Drawing.Size(390, 104);
            this.panel_about.TabIndex = 23;
            // 
            // pic_aboutLink
            // 
            this.pic_aboutLink.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pic_aboutLink.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_AboutLink;
            this.pic_aboutLink.Location = new System.Drawing.Point(158, 78);
            this.pic_aboutLink.Name = "pic_aboutLink";
            this.pic_aboutLink.Size = new System.Drawing.Size(180, 17);
            this.pic_aboutLink.TabIndex = 18;
            this.pic_aboutLink.TabStop = false;
            this.pic_aboutLink.WaitOnLoad = true;
            this.pic_aboutLink.Click += new System.EventHandler(this.pic_aboutLink_Click);
            // 
            // panel_annoucement
            // 
            this.panel_annoucement.Controls.Add(this.pic_announcementLink);
            this.panel_annoucement.Location = new System.Drawing.Point(441, 512);
            this.panel_annoucement.Name = "panel_annoucement";
            this.panel_annoucement.Size = new System.Drawing.Size(248, 128);
            this.panel_annoucement.TabIndex = 22;
            // 
            // pic_announcementLink
            // 
            this.pic_announcementLink.Cursor = System.Windows.Forms.Cursors.Default;
            this.pic_announcementLink.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_AnnouncementLink;
            this.pic_announcementLink.Location = new System.Drawing.Point(131, 93);
            this.pic_announcementLink.Name = "pic_announcementLink";
            this.pic_announcementLink.Size = new System.Drawing.Size(110, 17);
            this.pic_announcementLink.TabIndex = 21;
            this.pic_announcementLink.TabStop = false;
            this.pic_announcementLink.WaitOnLoad = true;
            this.pic_announcementLink.Click += new System.EventHandler(this.pic_announcementLink_Click);
            // 
            // pic_try
            // 
            this.pic_try.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_Try;
            this.pic_try.Location = new System.Drawing.Point(12, 478);
            this.pic_try.Name = "pic_try";
            this.pic_try.Size = new System.Drawing.Size(390, 174);
            this.pic_try.TabIndex = 19;
            this.pic_try.TabStop = false;
            this.pic_try.WaitOnLoad = true;
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.Location = new System.Drawing.Point(50, 364);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.PasswordChar = '\0';
            this.customLabel1.Size = new System.Drawing.Size(0, 12);
            this.customLabel1.TabIndex = 16;
            // 
            // btn_Regist
            // 
            this.btn_Regist.DisableBitmap = null;
            this.btn_Regist.DisableBitmapFilePath = "YearAlbum\\0\\Image\\PageScreen0112\\btn_user_entry_d.jpg";
            this.btn_Regist.IsRepeat = false;
            this.btn_Regist.Location = new System.Drawing.Point(837, 61);
            this.btn_Regist.Name = "btn_Regist";
            this.btn_Regist.PushedBitmap = null;
            this.btn_Regist.PushedBitmapFilePath = "YearAlbum\\0\\Image\\PageScreen0112\\btn_user_entry_c.jpg";
            this.btn_Regist.RepeatEventHandler = null;
            this.btn_Regist.RepeatInterval = 0;
            this.btn_Regist.Size = new System.Drawing.Size(151, 39);
            this.btn_Regist.TabIndex = 14;
            this.btn_Regist.UseVisualStyleBackColor = true;
            this.btn_Regist.WaitBitmap = null;
            this.btn_Regist.WaitBitmapFilePath = "YearAlbum\\0\\Image\\PageScreen0112\\btn_user_entry_n.jpg";
            this.btn_Regist.Click += new System.EventHandler(this.btn_Regist_Click);
            // 
            // btn_Edit_List
            // 
            this.btn_Edit_List.DisableBitmap = null;
            this.btn_Edit_List.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_EditView_DImagePath;
            this.btn_Edit_List.IsRepeat = false;
            this.btn_Edit_List.Location = new System.Drawing.Point(933, 210);
            this.btn_Edit_List.Name = "btn_Edit_List";
            this.btn_Edit_List.PushedBitmap = null;
            this.btn_Edit_List.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_EditView_CImagePath;
            this.btn_Edit_List.RepeatEventHandler = null;
            this.btn_Edit_List.RepeatInterval = 0;
            this.btn_Edit_List.Size = new System.Drawing.Size(72, 101);
            this.btn_Edit_List.TabIndex = 13;
            this.btn_Edit_List.UseVisualStyleBackColor = true;
            this.btn_Edit_List.WaitBitmap = null;
            this.btn_Edit_List.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_EditView_NImagePath;
            this.btn_Edit_List.Click += new System.EventHandler(this.btn_Edit_List_Click);
            // 
            // btn_Login
            // 
            this.btn_Login.DisableBitmap = null;
            this.btn_Login.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Login_DImagePath;
            this.btn_Login.IsRepeat = false;
            this.btn_Login.Location = new System.Drawing.Point(837, 20);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.PushedBitmap = null;
            this.btn_Login.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Login_CImagePath;
            this.btn_Login.RepeatEventHandler = null;
            this.btn_Login.RepeatInterval = 0;
            this.btn_Login.Size = new System.Drawing.Size(151, 39);
            this.btn_Login.TabIndex = 12;
            this.btn_Login.UseVisualStyleBackColor = true;
            this.btn_Login.WaitBitmap = null;
            this.btn_Login.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Login_NImagePath;
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            // 
            // btn_Config
            // 
            this.btn_Config.DisableBitmap = null;
            this.btn_Config.DisableBitmapFilePath = null;
            this.btn_Config.IsRepeat = false;
            this.btn_Config.Location = new System.Drawing.Point(837, 145);
            this.btn_Config.Name = "btn_Config";
            this.btn_Config.PushedBitmap = null;
            this.btn_Config.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Config_CImagePath;
            this.btn_Config.RepeatEventHandler = null;
            this.btn_Config.RepeatInterval = 0;
            this.btn_Config.Size = new System.Drawing.Size(151, 19);
            this.btn_Config.TabIndex = 11;
            this.btn_Config.UseVisualStyleBackColor = true;
            this.btn_Config.WaitBitmap = null;
            this.btn_Config.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_Config_NImagePath;
            this.btn_Config.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btn_New
            // 
            this.btn_New.DisableBitmap = null;
            this.btn_New.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_New_DImagePath;
            this.btn_New.IsRepeat = false;
            this.btn_New.Location = new System.Drawing.Point(728, 493);
            this.btn_New.Name = "btn_New";
            this.btn_New.PushedBitmap = null;
            this.btn_New.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_New_CImagePath;
            this.btn_New.RepeatEventHandler = null;
            this.btn_New.RepeatInterval = 0;
            this.btn_New.Size = new System.Drawing.Size(280, 172);
            this.btn_New.TabIndex = 15;
            this.btn_New.UseVisualStyleBackColor = true;
            this.btn_New.WaitBitmap = null;
            this.btn_New.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0112Setting.Default.btn_New_NImagePath;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // picLogo
            // 
            this.picLogo.ImageLocation = global::YearAlbum.View.PageScreen0112Setting.Default.pic_logo;
            this.picLogo.Location = new System.Drawing.Point(0, 646);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(1008, 40);
            this.picLogo.TabIndex = 51;
            this.picLogo.TabStop = false;
            this.picLogo.WaitOnLoad = true;
            // 
            // PageScreen0112
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlScreenPanel);
            this.Name = "PageScreen0112";
            this.Size = new System.Drawing.Size(1008, 686);
            this.Load += new System.EventHandler(this.PageScreen0112_Load);
            this.pnlScreenPanel.ResumeLayout(false);
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Register_Text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sample_Banner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditAlbum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Account)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Order_Sample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Dot_Line_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Dot_Line_T)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_San)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Edit_Sample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Album_Small_Shadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Album_Shadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Edit_Sample_Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Ordered_Label)).EndInit();
            this.panel_about.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_aboutLink)).EndInit();
            this.panel_annoucement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_announcementLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_try)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlScreenPanel;
        private System.Windows.Forms.Panel panelBase;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Config;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Login;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Edit_List;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Regist;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_New;
        private ServiceApp.Common.CustomUserControl.CustomLabel customLabel1;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_aboutLink;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_try;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_announcementLink;
        private DoubleBufferPanel panel_annoucement;
        private DoubleBufferPanel panel_about;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Register_Text;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Ordered_Label;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Edit_Sample_Label;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Album_Shadow;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Album_Small_Shadow;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Edit_Sample;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_LogOut;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_San;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Dot_Line_T;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Dot_Line_B;
        private ServiceApp.Common.CustomUserControl.AntiAliasLabel label_User_Name;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Order_Sample;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Account;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Sample;
        private TransparencyPictureBox btnEditAlbum;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_Sample_Banner;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picLogo;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_OrderView;
        private ServiceApp.Common.CustomUserControl.SoundButton btnOrder;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_goToCart;
    }
}
