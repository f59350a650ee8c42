using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    partial class TextEditControlPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditControlPanel));
            this.selectFont = new SelectFont();
            this.directionControlPanel = new DirectionControlPanel();
            this.customNumericUpDown = new CustomNumericUpDown();
            this.size_picBox = new System.Windows.Forms.PictureBox();
            this.sepFandC_picBox = new System.Windows.Forms.PictureBox();
            this.sepCandS_picBox = new System.Windows.Forms.PictureBox();
            this.sepSandS_picBox = new System.Windows.Forms.PictureBox();
            this.sepSandM_picBox = new System.Windows.Forms.PictureBox();
            this.style_picBox = new System.Windows.Forms.PictureBox();
            this.move_picBox = new System.Windows.Forms.PictureBox();
            this.selectColor = new SelectColor();
            this.styleSystemVertical_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.styleAllHorizontal_sRadioBtn = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.italic_sCheckBox = new ServiceApp.Common.CustomUserControl.SoundCheckBox(this.components);
            this.bold_sCheckBox = new ServiceApp.Common.CustomUserControl.SoundCheckBox(this.components);
            this.rightStyle_sRadioButton = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.middleStyle_sRadioButton = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.leftStyle_sRadioButton = new ServiceApp.Common.CustomUserControl.SoundRadioButton(this.components);
            this.styleAllHorizontal_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.styleSystemVertical_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.size_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepFandC_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepCandS_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepSandS_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepSandM_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.style_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.move_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleAllHorizontal_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleSystemVertical_cPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // selectFont
            // 
            this.selectFont.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.selectFont.BackColor = System.Drawing.Color.Transparent;
            this.selectFont.Location = new System.Drawing.Point(32, 19);
            this.selectFont.Name = "selectFont";
            this.selectFont.Size = new System.Drawing.Size(226, 106);
            this.selectFont.TabIndex = 0;
            this.selectFont.FontChanged += new System.EventHandler(this.selectFont_SelectChanged);
            // 
            // directionControlPanel
            // 
            this.directionControlPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.directionControlPanel.BackColor = System.Drawing.Color.Transparent;
            this.directionControlPanel.IsRepeat = false;
            this.directionControlPanel.Location = new System.Drawing.Point(777, 36);
            this.directionControlPanel.Name = "directionControlPanel";
            this.directionControlPanel.RepeatInterval = 0;
            this.directionControlPanel.Size = new System.Drawing.Size(192, 88);
            this.directionControlPanel.TabIndex = 1;
            this.directionControlPanel.OnRightClick += new System.EventHandler(this.directionControlPanel1_OnRightClick);
            this.directionControlPanel.OnUpClick += new System.EventHandler(this.directionControlPanel1_OnUpClick);
            this.directionControlPanel.OnLeftClick += new System.EventHandler(this.directionControlPanel1_OnLeftClick);
            this.directionControlPanel.OnDownClick += new System.EventHandler(this.directionControlPanel1_OnDownClick);
            // 
            // customNumericUpDown
            // 
            this.customNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.customNumericUpDown.BackColor = System.Drawing.Color.Transparent;
            this.customNumericUpDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.customNumericUpDown.ChangePerStep = 1;
            this.customNumericUpDown.DisplayValue = 0D;
            this.customNumericUpDown.DownButtonEnable = false;
            this.customNumericUpDown.DownDisableImage = "";
            this.customNumericUpDown.DownPushedImage = "";
            this.customNumericUpDown.DownWaitImage = "";
            this.customNumericUpDown.FontTextData = null;
            this.customNumericUpDown.Location = new System.Drawing.Point(461, 31);
            this.customNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.customNumericUpDown.MaxValue = 0;
            this.customNumericUpDown.MinValue = 0;
            this.customNumericUpDown.Name = "customNumericUpDown";
            this.customNumericUpDown.Size = new System.Drawing.Size(64, 101);
            this.customNumericUpDown.TabIndex = 3;
            this.customNumericUpDown.TextBackgroudImage = "";
            this.customNumericUpDown.TextShowType = TEXT_TYPE.FontSize;
            this.customNumericUpDown.UpButtonEnable = false;
            this.customNumericUpDown.UpDisableImage = "";
            this.customNumericUpDown.UpPushedImage = "";
            this.customNumericUpDown.UpWaitImage = "";
            this.customNumericUpDown.onValueChange += new System.EventHandler(this.customNumericUpDown_onValueChange);
            // 
            // size_picBox
            // 
            this.size_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.size_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.title_size);
            this.size_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.size_picBox.Location = new System.Drawing.Point(461, 19);
            this.size_picBox.Name = "size_picBox";
            this.size_picBox.Size = new System.Drawing.Size(64, 13);
            this.size_picBox.TabIndex = 4;
            this.size_picBox.TabStop = false;
            // 
            // sepFandC_picBox
            // 
            this.sepFandC_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sepFandC_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.separate);
            this.sepFandC_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sepFandC_picBox.Location = new System.Drawing.Point(278, 19);
            this.sepFandC_picBox.Name = "sepFandC_picBox";
            this.sepFandC_picBox.Size = new System.Drawing.Size(4, 117);
            this.sepFandC_picBox.TabIndex = 5;
            this.sepFandC_picBox.TabStop = false;
            // 
            // sepCandS_picBox
            // 
            this.sepCandS_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sepCandS_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.separate);
            this.sepCandS_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sepCandS_picBox.Location = new System.Drawing.Point(437, 19);
            this.sepCandS_picBox.Name = "sepCandS_picBox";
            this.sepCandS_picBox.Size = new System.Drawing.Size(4, 117);
            this.sepCandS_picBox.TabIndex = 6;
            this.sepCandS_picBox.TabStop = false;
            // 
            // sepSandS_picBox
            // 
            this.sepSandS_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sepSandS_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.separate);
            this.sepSandS_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sepSandS_picBox.Location = new System.Drawing.Point(545, 19);
            this.sepSandS_picBox.Name = "sepSandS_picBox";
            this.sepSandS_picBox.Size = new System.Drawing.Size(4, 117);
            this.sepSandS_picBox.TabIndex = 7;
            this.sepSandS_picBox.TabStop = false;
            // 
            // sepSandM_picBox
            // 
            this.sepSandM_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sepSandM_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.separate);
            this.sepSandM_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sepSandM_picBox.Location = new System.Drawing.Point(752, 19);
            this.sepSandM_picBox.Name = "sepSandM_picBox";
            this.sepSandM_picBox.Size = new System.Drawing.Size(4, 117);
            this.sepSandM_picBox.TabIndex = 8;
            this.sepSandM_picBox.TabStop = false;
            // 
            // style_picBox
            // 
            this.style_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.style_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.title_Style_ImagePath);
            this.style_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.style_picBox.Location = new System.Drawing.Point(569, 19);
            this.style_picBox.Name = "style_picBox";
            this.style_picBox.Size = new System.Drawing.Size(160, 13);
            this.style_picBox.TabIndex = 9;
            this.style_picBox.TabStop = false;
            // 
            // move_picBox
            // 
            this.move_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.move_picBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.trancelate_ImagePath);
            this.move_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.move_picBox.Location = new System.Drawing.Point(777, 19);
            this.move_picBox.Name = "move_picBox";
            this.move_picBox.Size = new System.Drawing.Size(198, 13);
            this.move_picBox.TabIndex = 10;
            this.move_picBox.TabStop = false;
            // 
            // selectColor
            // 
            this.selectColor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.selectColor.BackColor = System.Drawing.Color.Transparent;
            this.selectColor.Location = new System.Drawing.Point(294, 19);
            this.selectColor.Name = "selectColor";
            this.selectColor.Size = new System.Drawing.Size(131, 106);
            this.selectColor.TabIndex = 16;
            // 
            // styleSystemVertical_sRadioBtn
            // 
            this.styleSystemVertical_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.styleSystemVertical_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.styleSystemVertical_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.styleSystemVertical_sRadioBtn.Location = new System.Drawing.Point(631, 19);
            this.styleSystemVertical_sRadioBtn.Name = "styleSystemVertical_sRadioBtn";
            this.styleSystemVertical_sRadioBtn.NonSelectiveBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_n;
            this.styleSystemVertical_sRadioBtn.NonSelectiveDisableBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_d;
            this.styleSystemVertical_sRadioBtn.NonSelectivePushBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_c;
            this.styleSystemVertical_sRadioBtn.SelectedBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_a;
            this.styleSystemVertical_sRadioBtn.SelectedDisableBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_d;
            this.styleSystemVertical_sRadioBtn.SelectedPushBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_a;
            this.styleSystemVertical_sRadioBtn.Size = new System.Drawing.Size(35, 37);
            this.styleSystemVertical_sRadioBtn.TabIndex = 21;
            this.styleSystemVertical_sRadioBtn.TabStop = true;
            this.styleSystemVertical_sRadioBtn.Tag = VERTICALSTYLE_TYPE.SYSTEM_VERTICAL;
            this.styleSystemVertical_sRadioBtn.UseVisualStyleBackColor = true;
            this.styleSystemVertical_sRadioBtn.CheckedChanged += new System.EventHandler(this.verticaStyle_sRadioBtn_CheckedChanged);
            // 
            // styleAllHorizontal_sRadioBtn
            // 
            this.styleAllHorizontal_sRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.styleAllHorizontal_sRadioBtn.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.styleAllHorizontal_sRadioBtn.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.styleAllHorizontal_sRadioBtn.Location = new System.Drawing.Point(678, 19);
            this.styleAllHorizontal_sRadioBtn.Name = "styleAllHorizontal_sRadioBtn";
            this.styleAllHorizontal_sRadioBtn.NonSelectiveBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_n;
            this.styleAllHorizontal_sRadioBtn.NonSelectiveDisableBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_d;
            this.styleAllHorizontal_sRadioBtn.NonSelectivePushBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_c;
            this.styleAllHorizontal_sRadioBtn.SelectedBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_a;
            this.styleAllHorizontal_sRadioBtn.SelectedDisableBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_d;
            this.styleAllHorizontal_sRadioBtn.SelectedPushBitmapFilePath = TextEditControlPanelSetting.Default.styleRadio_Image_a;
            this.styleAllHorizontal_sRadioBtn.Size = new System.Drawing.Size(35, 36);
            this.styleAllHorizontal_sRadioBtn.TabIndex = 20;
            this.styleAllHorizontal_sRadioBtn.TabStop = true;
            this.styleAllHorizontal_sRadioBtn.Tag = VERTICALSTYLE_TYPE.ALL_HORIZONTAL;
            this.styleAllHorizontal_sRadioBtn.UseVisualStyleBackColor = true;
            this.styleAllHorizontal_sRadioBtn.CheckedChanged += new System.EventHandler(this.verticaStyle_sRadioBtn_CheckedChanged);
            // 
            // italic_sCheckBox
            // 
            this.italic_sCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.italic_sCheckBox.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
            this.italic_sCheckBox.CheckedDisableBitmapFile = TextEditControlPanelSetting.Default.italic_sCheckBtn_d;
            this.italic_sCheckBox.CheckedPushBitmapFilePath = TextEditControlPanelSetting.Default.italic_sCheckBtn_c;
            this.italic_sCheckBox.CheckedWaitBitmapFilePath = TextEditControlPanelSetting.Default.italic_sCheckBtn_ac;
            this.italic_sCheckBox.Location = new System.Drawing.Point(112, 81);
            this.italic_sCheckBox.Name = "italic_sCheckBox";
            this.italic_sCheckBox.Size = new System.Drawing.Size(78, 44);
            this.italic_sCheckBox.TabIndex = 18;
            this.italic_sCheckBox.UnCheckedDisableBitmapFilePath = TextEditControlPanelSetting.Default.italic_sCheckBtn_d;
            this.italic_sCheckBox.UnCheckedPushBitmapFilePath = TextEditControlPanelSetting.Default.italic_sCheckBtn_c;
            this.italic_sCheckBox.UnCheckedWaitBitmapFilePath = TextEditControlPanelSetting.Default.italic_sCheckBtn_n;
            this.italic_sCheckBox.UseVisualStyleBackColor = true;
            this.italic_sCheckBox.Click += new System.EventHandler(this.italic_sBtn_Click);
            // 
            // bold_sCheckBox
            // 
            this.bold_sCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.bold_sCheckBox.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
            this.bold_sCheckBox.CheckedDisableBitmapFile = TextEditControlPanelSetting.Default.bold_sCheckBtn_d;
            this.bold_sCheckBox.CheckedPushBitmapFilePath = TextEditControlPanelSetting.Default.bold_sCheckBtn_c;
            this.bold_sCheckBox.CheckedWaitBitmapFilePath = TextEditControlPanelSetting.Default.bold_sCheckBtn_ac;
            this.bold_sCheckBox.Location = new System.Drawing.Point(32, 81);
            this.bold_sCheckBox.Name = "bold_sCheckBox";
            this.bold_sCheckBox.Size = new System.Drawing.Size(78, 44);
            this.bold_sCheckBox.TabIndex = 17;
            this.bold_sCheckBox.UnCheckedDisableBitmapFilePath = TextEditControlPanelSetting.Default.bold_sCheckBtn_d;
            this.bold_sCheckBox.UnCheckedPushBitmapFilePath = TextEditControlPanelSetting.Default.bold_sCheckBtn_c;
            this.bold_sCheckBox.UnCheckedWaitBitmapFilePath = TextEditControlPanelSetting.Default.bold_sCheckBtn_n;
            this.bold_sCheckBox.UseVisualStyleBackColor = true;
            this.bold_sCheckBox.Click += new System.EventHandler(this.bold_sBtn_Click);
            // 
            // rightStyle_sRadioButton
            // 
            this.rightStyle_sRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.rightStyle_sRadioButton.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.rightStyle_sRadioButton.Location = new System.Drawing.Point(679, 61);
            this.rightStyle_sRadioButton.Name = "rightStyle_sRadioButton";
            this.rightStyle_sRadioButton.NonSelectiveBitmapFilePath = TextEditControlPanelSetting.Default.rightStyle_sRadioBtn_n;
            this.rightStyle_sRadioButton.NonSelectiveDisableBitmapFilePath = TextEditControlPanelSetting.Default.rightStyle_sRadioBtn_d;
            this.rightStyle_sRadioButton.NonSelectivePushBitmapFilePath = TextEditControlPanelSetting.Default.rightStyle_sRadioBtn_c;
            this.rightStyle_sRadioButton.SelectedBitmapFilePath = TextEditControlPanelSetting.Default.rightStyle_sRadioBtn_a;
            this.rightStyle_sRadioButton.SelectedDisableBitmapFilePath = TextEditControlPanelSetting.Default.rightStyle_sRadioBtn_d;
            this.rightStyle_sRadioButton.SelectedPushBitmapFilePath = TextEditControlPanelSetting.Default.rightStyle_sRadioBtn_a;
            this.rightStyle_sRadioButton.Size = new System.Drawing.Size(51, 44);
            this.rightStyle_sRadioButton.TabIndex = 13;
            this.rightStyle_sRadioButton.TabStop = true;
            this.rightStyle_sRadioButton.Tag = System.Drawing.StringAlignment.Far;
            this.rightStyle_sRadioButton.UseVisualStyleBackColor = true;
            this.rightStyle_sRadioButton.CheckedChanged += new System.EventHandler(this.soundRadioButton_CheckedChanged);
            // 
            // middleStyle_sRadioButton
            // 
            this.middleStyle_sRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.middleStyle_sRadioButton.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.middleStyle_sRadioButton.Location = new System.Drawing.Point(624, 61);
            this.middleStyle_sRadioButton.Name = "middleStyle_sRadioButton";
            this.middleStyle_sRadioButton.NonSelectiveBitmapFilePath = TextEditControlPanelSetting.Default.middleStyle_sRadioBtn_n;
            this.middleStyle_sRadioButton.NonSelectiveDisableBitmapFilePath = TextEditControlPanelSetting.Default.middleStyle_sRadioBtn_d;
            this.middleStyle_sRadioButton.NonSelectivePushBitmapFilePath = TextEditControlPanelSetting.Default.middleStyle_sRadioBtn_c;
            this.middleStyle_sRadioButton.SelectedBitmapFilePath = TextEditControlPanelSetting.Default.middleStyle_sRadioBtn_a;
            this.middleStyle_sRadioButton.SelectedDisableBitmapFilePath = TextEditControlPanelSetting.Default.middleStyle_sRadioBtn_d;
            this.middleStyle_sRadioButton.SelectedPushBitmapFilePath = TextEditControlPanelSetting.Default.middleStyle_sRadioBtn_a;
            this.middleStyle_sRadioButton.Size = new System.Drawing.Size(51, 44);
            this.middleStyle_sRadioButton.TabIndex = 12;
            this.middleStyle_sRadioButton.TabStop = true;
            this.middleStyle_sRadioButton.Tag = System.Drawing.StringAlignment.Center;
            this.middleStyle_sRadioButton.UseVisualStyleBackColor = true;
            this.middleStyle_sRadioButton.CheckedChanged += new System.EventHandler(this.soundRadioButton_CheckedChanged);
            // 
            // leftStyle_sRadioButton
            // 
            this.leftStyle_sRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.leftStyle_sRadioButton.ButtonState = ServiceApp.Common.CustomUserControl.BitmapRadioButton.RADIOBUTTON_STATE.NONSELECTIVE;
            this.leftStyle_sRadioButton.Location = new System.Drawing.Point(569, 61);
            this.leftStyle_sRadioButton.Name = "leftStyle_sRadioButton";
            this.leftStyle_sRadioButton.NonSelectiveBitmapFilePath = TextEditControlPanelSetting.Default.leftStyle_sRadioBtn_n;
            this.leftStyle_sRadioButton.NonSelectiveDisableBitmapFilePath = TextEditControlPanelSetting.Default.leftStyle_sRadioBtn_d;
            this.leftStyle_sRadioButton.NonSelectivePushBitmapFilePath = TextEditControlPanelSetting.Default.leftStyle_sRadioBtn_c;
            this.leftStyle_sRadioButton.SelectedBitmapFilePath = TextEditControlPanelSetting.Default.leftStyle_sRadioBtn_a;
            this.leftStyle_sRadioButton.SelectedDisableBitmapFilePath = TextEditControlPanelSetting.Default.leftStyle_sRadioBtn_d;
            this.leftStyle_sRadioButton.SelectedPushBitmapFilePath = TextEditControlPanelSetting.Default.leftStyle_sRadioBtn_a;
            this.leftStyle_sRadioButton.Size = new System.Drawing.Size(51, 44);
            this.leftStyle_sRadioButton.TabIndex = 11;
            this.leftStyle_sRadioButton.TabStop = true;
            this.leftStyle_sRadioButton.Tag = System.Drawing.StringAlignment.Near;
            this.leftStyle_sRadioButton.UseVisualStyleBackColor = true;
            this.leftStyle_sRadioButton.CheckedChanged += new System.EventHandler(this.soundRadioButton_CheckedChanged);
            // 
            // styleAllHorizontal_cPicBox
            // 
            this.styleAllHorizontal_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.styleAllHorizontal_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.AllHorizontal_StyleImage);
            this.styleAllHorizontal_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.styleAllHorizontal_cPicBox.Location = new System.Drawing.Point(678, 52);
            this.styleAllHorizontal_cPicBox.Name = "styleAllHorizontal_cPicBox";
            this.styleAllHorizontal_cPicBox.Size = new System.Drawing.Size(35, 90);
            this.styleAllHorizontal_cPicBox.TabIndex = 23;
            this.styleAllHorizontal_cPicBox.TabStop = false;
            // 
            // styleSystemVertical_cPicBox
            // 
            this.styleSystemVertical_cPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.styleSystemVertical_cPicBox.BackgroundImage = System.Drawing.Image.FromFile(TextEditControlPanelSetting.Default.SystemVertical_StyleImage);
            this.styleSystemVertical_cPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.styleSystemVertical_cPicBox.Location = new System.Drawing.Point(631, 52);
            this.styleSystemVertical_cPicBox.Name = "styleSystemVertical_cPicBox";
            this.styleSystemVertical_cPicBox.Size = new System.Drawing.Size(35, 90);
            this.styleSystemVertical_cPicBox.TabIndex = 24;
            this.styleSystemVertical_cPicBox.TabStop = false;
            // 
            // TextEditControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.styleSystemVertical_cPicBox);
            this.Controls.Add(this.styleAllHorizontal_cPicBox);
            this.Controls.Add(this.styleSystemVertical_sRadioBtn);
            this.Controls.Add(this.styleAllHorizontal_sRadioBtn);
            this.Controls.Add(this.italic_sCheckBox);
            this.Controls.Add(this.bold_sCheckBox);
            this.Controls.Add(this.selectColor);
            this.Controls.Add(this.rightStyle_sRadioButton);
            this.Controls.Add(this.middleStyle_sRadioButton);
            this.Controls.Add(this.leftStyle_sRadioButton);
            this.Controls.Add(this.move_picBox);
            this.Controls.Add(this.style_picBox);
            this.Controls.Add(this.sepSandM_picBox);
            this.Controls.Add(this.sepSandS_picBox);
            this.Controls.Add(this.sepCandS_picBox);
            this.Controls.Add(this.sepFandC_picBox);
            this.Controls.Add(this.size_picBox);
            this.Controls.Add(this.customNumericUpDown);
            this.Controls.Add(this.directionControlPanel);
            this.Controls.Add(this.selectFont);
            this.Name = "TextEditControlPanel";
            this.Size = new System.Drawing.Size(1008, 143);
            this.Load += new System.EventHandler(this.TextEditControlPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.size_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepFandC_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepCandS_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepSandS_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sepSandM_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.style_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.move_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleAllHorizontal_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleSystemVertical_cPicBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SelectFont selectFont;
        private DirectionControlPanel directionControlPanel;
        private CustomNumericUpDown customNumericUpDown;
        private System.Windows.Forms.PictureBox size_picBox;
        private System.Windows.Forms.PictureBox sepFandC_picBox;
        private System.Windows.Forms.PictureBox sepCandS_picBox;
        private System.Windows.Forms.PictureBox sepSandS_picBox;
        private System.Windows.Forms.PictureBox sepSandM_picBox;
        private System.Windows.Forms.PictureBox style_picBox;
        private System.Windows.Forms.PictureBox move_picBox;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton leftStyle_sRadioButton;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton middleStyle_sRadioButton;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton rightStyle_sRadioButton;
        private SelectColor selectColor;
        private ServiceApp.Common.CustomUserControl.SoundCheckBox bold_sCheckBox;
        private ServiceApp.Common.CustomUserControl.SoundCheckBox italic_sCheckBox;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton styleAllHorizontal_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.SoundRadioButton styleSystemVertical_sRadioBtn;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox styleAllHorizontal_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox styleSystemVertical_cPicBox;
    }
}
