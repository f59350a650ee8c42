using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    internal partial class OnePointEditControlPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnePointEditControlPanel));
            this.period_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.periodStyle1_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.periodStyle2_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.periodStyle3_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.periodStyle4_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.yearStart_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.yearEnd_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.yearStart_cNumericUpDown = new CustomNumericUpDown();
            this.yearEnd_cNumericUpDown = new CustomNumericUpDown();
            this.yearS_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.yearE_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.sperateYandN_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.number_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.numberStyle1_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.numberStyle2_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.numberStyle3_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.size_cNumericUpDown = new CustomNumericUpDown();
            this.separateNandN_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.nothing_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.nothing_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.bear_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.dot_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.plant_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.style2010_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.style2010_2011_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.style10_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.style10_11_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.period_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearStart_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearEnd_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearS_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearE_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sperateYandN_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.number_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separateNandN_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nothing_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bear_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.style2010_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.style2010_2011_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.style10_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.style10_11_cPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // period_cPicBox
            // 
            this.period_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.period_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtPeriod_ImagePath);
            this.period_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.period_cPicBox.Name = "period_cPicBox";
            this.period_cPicBox.TabIndex = 0;
            this.period_cPicBox.TabStop = false;
            this.period_cPicBox.Location = OnePointEditControlPanelSetting.Default.period_cPicBoxPoint;
            this.period_cPicBox.Size = OnePointEditControlPanelSetting.Default.period_cPicBoxSize;
            // 
            // periodStyle1_sRadioBtn
            // 
            this.periodStyle1_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.periodStyle1_sRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.periodStyle1_sRadioBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.periodStyle1_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.periodStyle1_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.periodStyle1_sRadioBtn.Location = new System.Drawing.Point(167, 19);
            this.periodStyle1_sRadioBtn.Name = "periodStyle1_sRadioBtn";
            this.periodStyle1_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle1_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_d;
            this.periodStyle1_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle1_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle1_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_d;
            this.periodStyle1_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle1_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.periodStyle1_sRadioBtn.TabIndex = 1;
            this.periodStyle1_sRadioBtn.TabStop = true;
            this.periodStyle1_sRadioBtn.Tag = OnePointType.DotPeriodRight;
            this.periodStyle1_sRadioBtn.UseVisualStyleBackColor = false;
            this.periodStyle1_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // periodStyle2_sRadioBtn
            // 
            this.periodStyle2_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.periodStyle2_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.periodStyle2_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.periodStyle2_sRadioBtn.Location = new System.Drawing.Point(203, 19);
            this.periodStyle2_sRadioBtn.Name = "periodStyle2_sRadioBtn";
            this.periodStyle2_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle2_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle2_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle2_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle2_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle2_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle2_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.periodStyle2_sRadioBtn.TabIndex = 2;
            this.periodStyle2_sRadioBtn.TabStop = true;
            this.periodStyle2_sRadioBtn.Tag = OnePointType.BearPeriodRight;
            this.periodStyle2_sRadioBtn.UseVisualStyleBackColor = true;
            this.periodStyle2_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // periodStyle3_sRadioBtn
            // 
            this.periodStyle3_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.periodStyle3_sRadioBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.periodStyle3_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.periodStyle3_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.periodStyle3_sRadioBtn.Location = new System.Drawing.Point(238, 19);
            this.periodStyle3_sRadioBtn.Name = "periodStyle3_sRadioBtn";
            this.periodStyle3_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle3_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle3_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle3_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle3_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle3_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle3_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.periodStyle3_sRadioBtn.TabIndex = 3;
            this.periodStyle3_sRadioBtn.TabStop = true;
            this.periodStyle3_sRadioBtn.Tag = OnePointType.PlantPeriodRight;
            this.periodStyle3_sRadioBtn.UseVisualStyleBackColor = true;
            this.periodStyle3_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // periodStyle4_sRadioBtn
            // 
            this.periodStyle4_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.periodStyle4_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.periodStyle4_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.periodStyle4_sRadioBtn.Location = new System.Drawing.Point(273, 19);
            this.periodStyle4_sRadioBtn.Name = "periodStyle4_sRadioBtn";
            this.periodStyle4_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle4_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.periodStyle4_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle4_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle4_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.periodStyle4_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.periodStyle4_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.periodStyle4_sRadioBtn.TabIndex = 4;
            this.periodStyle4_sRadioBtn.TabStop = true;
            this.periodStyle4_sRadioBtn.Tag = OnePointType.LeafPeriodRight;
            this.periodStyle4_sRadioBtn.UseVisualStyleBackColor = true;
            this.periodStyle4_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // yearStart_cPicBox
            // 
            this.yearStart_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.yearStart_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtStartYear_ImagePath);
            this.yearStart_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.yearStart_cPicBox.Name = "yearStart_cPicBox";
            this.yearStart_cPicBox.TabIndex = 5;
            this.yearStart_cPicBox.TabStop = false;
            this.yearStart_cPicBox.Location = OnePointEditControlPanelSetting.Default.yearStart_cPicBoxPoint;
            this.yearStart_cPicBox.Size = OnePointEditControlPanelSetting.Default.yearStart_cPicBoxSize;
            // 
            // yearEnd_cPicBox
            // 
            this.yearEnd_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.yearEnd_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtEndYear_ImagePath);
            this.yearEnd_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.yearEnd_cPicBox.Name = "yearEnd_cPicBox";
            this.yearEnd_cPicBox.TabIndex = 6;
            this.yearEnd_cPicBox.TabStop = false;
            this.yearEnd_cPicBox.Location = OnePointEditControlPanelSetting.Default.yearEnd_cPicBoxPoint;
            this.yearEnd_cPicBox.Size = OnePointEditControlPanelSetting.Default.yearEnd_cPicBoxSize;
            // 
            // yearStart_cNumericUpDown
            // 
            this.yearStart_cNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.yearStart_cNumericUpDown.BackColor = System.Drawing.Color.Transparent;
            this.yearStart_cNumericUpDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.yearStart_cNumericUpDown.ChangePerStep = 1;
            this.yearStart_cNumericUpDown.DisplayValue = YearAlbum.Model.ServiceData.GetInstance().CommonData.ScreenData.StartYMD.Value.Year;
            this.yearStart_cNumericUpDown.DownButtonEnable = true;
            this.yearStart_cNumericUpDown.DownDisableImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_d;
            this.yearStart_cNumericUpDown.DownPushedImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_c;
            this.yearStart_cNumericUpDown.DownWaitImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_n;
            this.yearStart_cNumericUpDown.FontTextData = null;
            this.yearStart_cNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.yearStart_cNumericUpDown.MaxValue = 2100;
            this.yearStart_cNumericUpDown.MinValue = 1900;
            this.yearStart_cNumericUpDown.Name = "yearStart_cNumericUpDown";
            this.yearStart_cNumericUpDown.TabIndex = 7;
            this.yearStart_cNumericUpDown.TextBackgroudImage = "";
            this.yearStart_cNumericUpDown.TextShowType = TEXT_TYPE.PureNumeric;
            this.yearStart_cNumericUpDown.UpButtonEnable = true;
            this.yearStart_cNumericUpDown.UpDisableImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_d;
            this.yearStart_cNumericUpDown.UpPushedImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_c;
            this.yearStart_cNumericUpDown.UpWaitImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_n;
            this.yearStart_cNumericUpDown.onValueChange += new System.EventHandler(this.onePointDataChanged);
            this.yearStart_cNumericUpDown.Location = OnePointEditControlPanelSetting.Default.yearStart_cNumericUpDownPoint;
            this.yearStart_cNumericUpDown.Size = OnePointEditControlPanelSetting.Default.yearStart_cNumericUpDownSize;
            // 
            // yearEnd_cNumericUpDown
            // 
            this.yearEnd_cNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.yearEnd_cNumericUpDown.BackColor = System.Drawing.Color.Transparent;
            this.yearEnd_cNumericUpDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.yearEnd_cNumericUpDown.ChangePerStep = 1;
            this.yearEnd_cNumericUpDown.DisplayValue = YearAlbum.Model.ServiceData.GetInstance().CommonData.ScreenData.EndYMD.Value.Year;
            this.yearEnd_cNumericUpDown.DownButtonEnable = true;
            this.yearEnd_cNumericUpDown.DownDisableImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_d;
            this.yearEnd_cNumericUpDown.DownPushedImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_c;
            this.yearEnd_cNumericUpDown.DownWaitImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_n;
            this.yearEnd_cNumericUpDown.FontTextData = null;
            this.yearEnd_cNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.yearEnd_cNumericUpDown.MaxValue = 2100;
            this.yearEnd_cNumericUpDown.MinValue = 1900;
            this.yearEnd_cNumericUpDown.Name = "yearEnd_cNumericUpDown";
            this.yearEnd_cNumericUpDown.TabIndex = 8;
            this.yearEnd_cNumericUpDown.TextBackgroudImage = "";
            this.yearEnd_cNumericUpDown.TextShowType = TEXT_TYPE.PureNumeric;
            this.yearEnd_cNumericUpDown.UpButtonEnable = true;
            this.yearEnd_cNumericUpDown.UpDisableImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_d;
            this.yearEnd_cNumericUpDown.UpPushedImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_c;
            this.yearEnd_cNumericUpDown.UpWaitImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_n;
            this.yearEnd_cNumericUpDown.onValueChange += new System.EventHandler(this.onePointDataChanged);
            this.yearEnd_cNumericUpDown.Location = OnePointEditControlPanelSetting.Default.yearEnd_cNumericUpDownPoint;
            this.yearEnd_cNumericUpDown.Size = OnePointEditControlPanelSetting.Default.yearEnd_cNumericUpDownSize;
            // 
            // yearS_cPicBox
            // 
            this.yearS_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.yearS_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtYearS_ImagePath);
            this.yearS_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.yearS_cPicBox.Name = "yearS_cPicBox";
            this.yearS_cPicBox.TabIndex = 9;
            this.yearS_cPicBox.TabStop = false;
            this.yearS_cPicBox.Location = OnePointEditControlPanelSetting.Default.yearS_cPicBoxPoint;
            this.yearS_cPicBox.Size = OnePointEditControlPanelSetting.Default.yearS_cPicBoxSize;
            // 
            // yearE_cPicBox
            // 
            this.yearE_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.yearE_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtYearE_ImagePath);
            this.yearE_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.yearE_cPicBox.Name = "yearE_cPicBox";
            this.yearE_cPicBox.TabIndex = 10;
            this.yearE_cPicBox.TabStop = false;
            this.yearE_cPicBox.Location = OnePointEditControlPanelSetting.Default.yearE_cPicBoxPoint;
            this.yearE_cPicBox.Size = OnePointEditControlPanelSetting.Default.yearE_cPicBoxSize;
            // 
            // sperateYandN_cPicBox
            // 
            this.sperateYandN_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.sperateYandN_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.separate_ImagePath);
            this.sperateYandN_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sperateYandN_cPicBox.Location = new System.Drawing.Point(521, 19);
            this.sperateYandN_cPicBox.Name = "sperateYandN_cPicBox";
            this.sperateYandN_cPicBox.Size = new System.Drawing.Size(4, 117);
            this.sperateYandN_cPicBox.TabIndex = 11;
            this.sperateYandN_cPicBox.TabStop = false;
            // 
            // number_cPicBox
            // 
            this.number_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.number_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtMath_ImagePath);
            this.number_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.number_cPicBox.Name = "number_cPicBox";
            this.number_cPicBox.TabIndex = 12;
            this.number_cPicBox.TabStop = false;
            this.number_cPicBox.Location = OnePointEditControlPanelSetting.Default.number_cPicBoxPoint;
            this.number_cPicBox.Size = OnePointEditControlPanelSetting.Default.number_cPicBoxSize;
            // 
            // numberStyle1_sRadioBtn
            // 
            this.numberStyle1_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.numberStyle1_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.numberStyle1_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.numberStyle1_sRadioBtn.Location = new System.Drawing.Point(577, 19);
            this.numberStyle1_sRadioBtn.Name = "numberStyle1_sRadioBtn";
            this.numberStyle1_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.numberStyle1_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.numberStyle1_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.numberStyle1_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.numberStyle1_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.numberStyle1_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.numberStyle1_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.numberStyle1_sRadioBtn.TabIndex = 13;
            this.numberStyle1_sRadioBtn.TabStop = true;
            this.numberStyle1_sRadioBtn.Tag = OnePointType.DotNumberRight;
            this.numberStyle1_sRadioBtn.UseVisualStyleBackColor = true;
            this.numberStyle1_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // numberStyle2_sRadioBtn
            // 
            this.numberStyle2_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.numberStyle2_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.numberStyle2_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.numberStyle2_sRadioBtn.Location = new System.Drawing.Point(612, 19);
            this.numberStyle2_sRadioBtn.Name = "numberStyle2_sRadioBtn";
            this.numberStyle2_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.numberStyle2_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.numberStyle2_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.numberStyle2_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.numberStyle2_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.numberStyle2_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.numberStyle2_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.numberStyle2_sRadioBtn.TabIndex = 14;
            this.numberStyle2_sRadioBtn.TabStop = true;
            this.numberStyle2_sRadioBtn.Tag = OnePointType.BearNumberRight;
            this.numberStyle2_sRadioBtn.UseVisualStyleBackColor = true;
            this.numberStyle2_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // numberStyle3_sRadioBtn
            // 
            this.numberStyle3_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.numberStyle3_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.numberStyle3_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.numberStyle3_sRadioBtn.Location = new System.Drawing.Point(647, 19);
            this.numberStyle3_sRadioBtn.Name = "numberStyle3_sRadioBtn";
            this.numberStyle3_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.numberStyle3_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.numberStyle3_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.numberStyle3_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.numberStyle3_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.numberStyle3_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.numberStyle3_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.numberStyle3_sRadioBtn.TabIndex = 15;
            this.numberStyle3_sRadioBtn.TabStop = true;
            this.numberStyle3_sRadioBtn.Tag = OnePointType.PlantNumberRight;
            this.numberStyle3_sRadioBtn.UseVisualStyleBackColor = true;
            this.numberStyle3_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // size_cNumericUpDown
            // 
            this.size_cNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.size_cNumericUpDown.BackColor = System.Drawing.Color.Transparent;
            this.size_cNumericUpDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.size_cNumericUpDown.ChangePerStep = 1;
            this.size_cNumericUpDown.DisplayValue = 1D;
            this.size_cNumericUpDown.DownButtonEnable = true;
            this.size_cNumericUpDown.DownDisableImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_d;
            this.size_cNumericUpDown.DownPushedImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_c;
            this.size_cNumericUpDown.DownWaitImage = OnePointEditControlPanelSetting.Default.downBtn_ImagePath_n;
            this.size_cNumericUpDown.FontTextData = null;
            this.size_cNumericUpDown.Location = new System.Drawing.Point(699, 36);
            this.size_cNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.size_cNumericUpDown.MaxValue = 99;
            this.size_cNumericUpDown.MinValue = 1;
            this.size_cNumericUpDown.Name = "size_cNumericUpDown";
            this.size_cNumericUpDown.Size = new System.Drawing.Size(64, 101);
            this.size_cNumericUpDown.TabIndex = 16;
            this.size_cNumericUpDown.TextBackgroudImage = "";
            this.size_cNumericUpDown.TextShowType = TEXT_TYPE.PureNumeric;
            this.size_cNumericUpDown.UpButtonEnable = true;
            this.size_cNumericUpDown.UpDisableImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_d;
            this.size_cNumericUpDown.UpPushedImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_c;
            this.size_cNumericUpDown.UpWaitImage = OnePointEditControlPanelSetting.Default.upBtn_ImagePath_n;
            this.size_cNumericUpDown.onValueChange += new System.EventHandler(this.onePointDataChanged);
            // 
            // separateNandN_cPicBox
            // 
            this.separateNandN_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.separateNandN_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.separate_ImagePath);
            this.separateNandN_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.separateNandN_cPicBox.Location = new System.Drawing.Point(785, 19);
            this.separateNandN_cPicBox.Name = "separateNandN_cPicBox";
            this.separateNandN_cPicBox.Size = new System.Drawing.Size(4, 117);
            this.separateNandN_cPicBox.TabIndex = 17;
            this.separateNandN_cPicBox.TabStop = false;
            // 
            // nothing_sRadioBtn
            // 
            this.nothing_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.nothing_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.nothing_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.nothing_sRadioBtn.Location = new System.Drawing.Point(810, 19);
            this.nothing_sRadioBtn.Name = "nothing_sRadioBtn";
            this.nothing_sRadioBtn.NonSelectiveBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.nothing_sRadioBtn.NonSelectiveDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_n;
            this.nothing_sRadioBtn.NonSelectivePushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.nothing_sRadioBtn.SelectedBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.nothing_sRadioBtn.SelectedDisableBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_c;
            this.nothing_sRadioBtn.SelectedPushBitmapFilePath = OnePointEditControlPanelSetting.Default.btnRadio_ImagePath_a;
            this.nothing_sRadioBtn.Size = new System.Drawing.Size(31, 35);
            this.nothing_sRadioBtn.TabIndex = 18;
            this.nothing_sRadioBtn.TabStop = true;
            this.nothing_sRadioBtn.Tag = OnePointType.Nothing;
            this.nothing_sRadioBtn.UseVisualStyleBackColor = true;
            this.nothing_sRadioBtn.CheckedChanged += new System.EventHandler(this.onePointDataChanged);
            // 
            // nothing_cPicBox
            // 
            this.nothing_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.nothing_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.txtNothing_ImagePath);
            this.nothing_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.nothing_cPicBox.Name = "nothing_cPicBox";
            this.nothing_cPicBox.TabIndex = 19;
            this.nothing_cPicBox.TabStop = false;
            this.nothing_cPicBox.Location = OnePointEditControlPanelSetting.Default.nothing_cPicBoxPoint;
            this.nothing_cPicBox.Size = OnePointEditControlPanelSetting.Default.nothing_cPicBoxSize;
            // 
            // bear_cPicBox
            // 
            this.bear_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.bear_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.icoBearSelected_ImagePath);
            this.bear_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.bear_cPicBox.Location = new System.Drawing.Point(614, 52);
            this.bear_cPicBox.Name = "bear_cPicBox";
            this.bear_cPicBox.Size = new System.Drawing.Size(31, 37);
            this.bear_cPicBox.TabIndex = 20;
            this.bear_cPicBox.TabStop = false;
            // 
            // dot_cPicBox
            // 
            this.dot_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.dot_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.icoDotSelected_ImagePath);
            this.dot_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dot_cPicBox.Location = new System.Drawing.Point(577, 52);
            this.dot_cPicBox.Name = "dot_cPicBox";
            this.dot_cPicBox.Size = new System.Drawing.Size(31, 37);
            this.dot_cPicBox.TabIndex = 21;
            this.dot_cPicBox.TabStop = false;
            // 
            // plant_cPicBox
            // 
            this.plant_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.plant_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.icoPlantSelected_ImagePath);
            this.plant_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plant_cPicBox.Location = new System.Drawing.Point(651, 52);
            this.plant_cPicBox.Name = "plant_cPicBox";
            this.plant_cPicBox.Size = new System.Drawing.Size(31, 37);
            this.plant_cPicBox.TabIndex = 22;
            this.plant_cPicBox.TabStop = false;
            // 
            // style2010_cPicBox
            // 
            this.style2010_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.style2010_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.Style2010_ImagePath);
            this.style2010_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.style2010_cPicBox.Location = new System.Drawing.Point(165, 52);
            this.style2010_cPicBox.Name = "style2010_cPicBox";
            this.style2010_cPicBox.Size = new System.Drawing.Size(35, 89);
            this.style2010_cPicBox.TabIndex = 23;
            this.style2010_cPicBox.TabStop = false;
            // 
            // style2010_2011_cPicBox
            // 
            this.style2010_2011_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.style2010_2011_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.Style2010_2011_ImagePath);
            this.style2010_2011_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.style2010_2011_cPicBox.Location = new System.Drawing.Point(200, 52);
            this.style2010_2011_cPicBox.Name = "style2010_2011_cPicBox";
            this.style2010_2011_cPicBox.Size = new System.Drawing.Size(35, 89);
            this.style2010_2011_cPicBox.TabIndex = 24;
            this.style2010_2011_cPicBox.TabStop = false;
            // 
            // style10_cPicBox
            // 
            this.style10_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.style10_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.Style10_ImagePath);
            this.style10_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.style10_cPicBox.Location = new System.Drawing.Point(235, 52);
            this.style10_cPicBox.Name = "style10_cPicBox";
            this.style10_cPicBox.Size = new System.Drawing.Size(35, 89);
            this.style10_cPicBox.TabIndex = 25;
            this.style10_cPicBox.TabStop = false;
            // 
            // style10_11_cPicBox
            // 
            this.style10_11_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.style10_11_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(OnePointEditControlPanelSetting.Default.Style10_11_ImagePath);
            this.style10_11_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.style10_11_cPicBox.Location = new System.Drawing.Point(270, 52);
            this.style10_11_cPicBox.Name = "style10_11_cPicBox";
            this.style10_11_cPicBox.Size = new System.Drawing.Size(35, 89);
            this.style10_11_cPicBox.TabIndex = 26;
            this.style10_11_cPicBox.TabStop = false;
            // 
            // OnePointEditControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.style10_11_cPicBox);
            this.Controls.Add(this.style10_cPicBox);
            this.Controls.Add(this.style2010_2011_cPicBox);
            this.Controls.Add(this.style2010_cPicBox);
            this.Controls.Add(this.plant_cPicBox);
            this.Controls.Add(this.dot_cPicBox);
            this.Controls.Add(this.bear_cPicBox);
            this.Controls.Add(this.nothing_cPicBox);
            this.Controls.Add(this.nothing_sRadioBtn);
            this.Controls.Add(this.separateNandN_cPicBox);
            this.Controls.Add(this.size_cNumericUpDown);
            this.Controls.Add(this.numberStyle3_sRadioBtn);
            this.Controls.Add(this.numberStyle2_sRadioBtn);
            this.Controls.Add(this.numberStyle1_sRadioBtn);
            this.Controls.Add(this.number_cPicBox);
            this.Controls.Add(this.sperateYandN_cPicBox);
            this.Controls.Add(this.yearE_cPicBox);
            this.Controls.Add(this.yearS_cPicBox);
            this.Controls.Add(this.yearEnd_cNumericUpDown);
            this.Controls.Add(this.yearStart_cNumericUpDown);
            this.Controls.Add(this.yearEnd_cPicBox);
            this.Controls.Add(this.yearStart_cPicBox);
            this.Controls.Add(this.periodStyle4_sRadioBtn);
            this.Controls.Add(this.periodStyle3_sRadioBtn);
            this.Controls.Add(this.periodStyle2_sRadioBtn);
            this.Controls.Add(this.periodStyle1_sRadioBtn);
            this.Controls.Add(this.period_cPicBox);
            this.Name = "OnePointEditControlPanel";
            this.Size = new System.Drawing.Size(1024, 145);
            ((System.ComponentModel.ISupportInitialize)(this.period_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearStart_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearEnd_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearS_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearE_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sperateYandN_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.number_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separateNandN_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nothing_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bear_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.style2010_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.style2010_2011_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.style10_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.style10_11_cPicBox)).EndInit();
            this.ResumeLayout(false);
        }

        private ServiceApp.Common.CustomUserControl.CustomPictureBox period_cPicBox;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton periodStyle1_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton periodStyle2_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton periodStyle3_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton periodStyle4_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox yearStart_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox yearEnd_cPicBox;
        private CustomNumericUpDown yearStart_cNumericUpDown;
        private CustomNumericUpDown yearEnd_cNumericUpDown;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox yearS_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox yearE_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox sperateYandN_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox number_cPicBox;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton numberStyle1_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton numberStyle2_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton numberStyle3_sRadioBtn;
        private CustomNumericUpDown size_cNumericUpDown;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox separateNandN_cPicBox;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton nothing_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox nothing_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox bear_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox dot_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox plant_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox style2010_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox style2010_2011_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox style10_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox style10_11_cPicBox;
    }
}
