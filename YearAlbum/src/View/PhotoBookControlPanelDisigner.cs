using System;

namespace YearAlbum.View
{
    /// <summary>
    /// フォトブック制御パネル
    /// </summary>
    partial class PhotoBookControlPanel
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoBookControlPanel));
            PhotoBookControlPanelSetting tempSet = new PhotoBookControlPanelSetting();
            this.dataNotes_ckb = new ServiceApp.Common.CustomUserControl.SoundCheckBox(this.components);
            this.changeLayout_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.changeBgColor_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.autoAdjustColor_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.addComment_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.addStamp_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnUndo = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.topSeparater_picBox = new System.Windows.Forms.PictureBox();
            this.middleSeparater_picBox = new System.Windows.Forms.PictureBox();
            this.middle1Separater_picBox = new System.Windows.Forms.PictureBox();
            this.bottomSeparater_picBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.topSeparater_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleSeparater_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middle1Separater_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomSeparater_picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // dataNotes_ckb
            // 
            this.dataNotes_ckb.BackColor = System.Drawing.Color.Transparent;
            this.dataNotes_ckb.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
            this.dataNotes_ckb.CheckedDisableBitmapFile = PhotoBookControlPanelSetting.Default.day_Image_ac;
            this.dataNotes_ckb.CheckedPushBitmapFilePath = PhotoBookControlPanelSetting.Default.day_Image_c;
            this.dataNotes_ckb.CheckedWaitBitmapFilePath = PhotoBookControlPanelSetting.Default.day_Image_ac;
            this.dataNotes_ckb.Location = new System.Drawing.Point(49, 14);
            this.dataNotes_ckb.Name = "dataNotes_ckb";
            this.dataNotes_ckb.Size = new System.Drawing.Size(148, 46);
            this.dataNotes_ckb.TabIndex = 1;
            this.dataNotes_ckb.UnCheckedDisableBitmapFilePath = PhotoBookControlPanelSetting.Default.day_Image_c;
            this.dataNotes_ckb.UnCheckedPushBitmapFilePath = PhotoBookControlPanelSetting.Default.day_Image_c;
            this.dataNotes_ckb.UnCheckedWaitBitmapFilePath = PhotoBookControlPanelSetting.Default.day_Image_n;
            this.dataNotes_ckb.UseVisualStyleBackColor = false;
            this.dataNotes_ckb.CheckedChanged += new System.EventHandler(this.dataNotes_ckb_CheckedChanged);
            // 
            // changeLayout_sBtn
            // 
            this.changeLayout_sBtn.DisableBitmap = null;
            tempSet.SettingsKey = "";
            this.changeLayout_sBtn.DisableBitmapFilePath = tempSet.layout_ImagePath_d;
            this.changeLayout_sBtn.IsRepeat = false;
            this.changeLayout_sBtn.Location = new System.Drawing.Point(49, 60);
            this.changeLayout_sBtn.Name = "changeLayout_sBtn";
            this.changeLayout_sBtn.PushedBitmap = null;
            this.changeLayout_sBtn.PushedBitmapFilePath = tempSet.layout_ImagePath_c;
            this.changeLayout_sBtn.RepeatEventHandler = null;
            this.changeLayout_sBtn.RepeatInterval = 0;
            this.changeLayout_sBtn.Size = new System.Drawing.Size(148, 46);
            this.changeLayout_sBtn.TabIndex = 2;
            this.changeLayout_sBtn.UseVisualStyleBackColor = true;
            this.changeLayout_sBtn.WaitBitmap = null;
            this.changeLayout_sBtn.WaitBitmapFilePath = tempSet.layout_ImagePath_n;
            this.changeLayout_sBtn.Click += new System.EventHandler(this.changeLayout_sBtn_Click);
            // 
            // changeBgColor_sBtn
            // 
            this.changeBgColor_sBtn.DisableBitmap = null;
            this.changeBgColor_sBtn.DisableBitmapFilePath = tempSet.backcolor_ImagePath_d;
            this.changeBgColor_sBtn.IsRepeat = false;
            this.changeBgColor_sBtn.Location = new System.Drawing.Point(49, 106);
            this.changeBgColor_sBtn.Name = "changeBgColor_sBtn";
            this.changeBgColor_sBtn.PushedBitmap = null;
            this.changeBgColor_sBtn.PushedBitmapFilePath = tempSet.backcolor_ImagePath_c;
            this.changeBgColor_sBtn.RepeatEventHandler = null;
            this.changeBgColor_sBtn.RepeatInterval = 0;
            this.changeBgColor_sBtn.Size = new System.Drawing.Size(148, 46);
            this.changeBgColor_sBtn.TabIndex = 3;
            this.changeBgColor_sBtn.UseVisualStyleBackColor = true;
            this.changeBgColor_sBtn.WaitBitmap = null;
            this.changeBgColor_sBtn.WaitBitmapFilePath = tempSet.backcolor_ImagePath_n;
            this.changeBgColor_sBtn.Click += new System.EventHandler(this.changeBgColor_sBtn_Click);
            // 
            // autoAdjustColor_sBtn
            // 
            this.autoAdjustColor_sBtn.DisableBitmap = null;
            this.autoAdjustColor_sBtn.DisableBitmapFilePath = tempSet.autochange_Image_d;
            this.autoAdjustColor_sBtn.IsRepeat = false;
            this.autoAdjustColor_sBtn.Location = new System.Drawing.Point(69, 152);
            this.autoAdjustColor_sBtn.Name = "autoAdjustColor_sBtn";
            this.autoAdjustColor_sBtn.PushedBitmap = null;
            this.autoAdjustColor_sBtn.PushedBitmapFilePath = tempSet.autochange_Image_c;
            this.autoAdjustColor_sBtn.RepeatEventHandler = null;
            this.autoAdjustColor_sBtn.RepeatInterval = 0;
            this.autoAdjustColor_sBtn.Size = new System.Drawing.Size(128, 46);
            this.autoAdjustColor_sBtn.TabIndex = 4;
            this.autoAdjustColor_sBtn.UseVisualStyleBackColor = true;
            this.autoAdjustColor_sBtn.WaitBitmap = null;
            this.autoAdjustColor_sBtn.WaitBitmapFilePath = tempSet.autochange_Image_n;
            this.autoAdjustColor_sBtn.Click += new System.EventHandler(this.autoAdjustColor_sBtn_Click);
            // 
            // addComment_sBtn
            // 
            this.addComment_sBtn.DisableBitmap = null;
            this.addComment_sBtn.DisableBitmapFilePath = tempSet.comment_ImagePath_d;
            this.addComment_sBtn.IsRepeat = false;
            this.addComment_sBtn.Location = new System.Drawing.Point(49, 218);
            this.addComment_sBtn.Name = "addComment_sBtn";
            this.addComment_sBtn.PushedBitmap = null;
            this.addComment_sBtn.PushedBitmapFilePath = tempSet.comment_ImagePath_c;
            this.addComment_sBtn.RepeatEventHandler = null;
            this.addComment_sBtn.RepeatInterval = 0;
            this.addComment_sBtn.Size = new System.Drawing.Size(148, 46);
            this.addComment_sBtn.TabIndex = 5;
            this.addComment_sBtn.UseVisualStyleBackColor = true;
            this.addComment_sBtn.WaitBitmap = null;
            this.addComment_sBtn.WaitBitmapFilePath = tempSet.comment_ImagePath_n;
            this.addComment_sBtn.Click += new System.EventHandler(this.addComment_sBtn_Click);
            // 
            // addStamp_sBtn
            // 
            this.addStamp_sBtn.DisableBitmap = null;
            this.addStamp_sBtn.DisableBitmapFilePath = tempSet.stamp_ImagePath_d;
            this.addStamp_sBtn.IsRepeat = false;
            this.addStamp_sBtn.Location = new System.Drawing.Point(49, 264);
            this.addStamp_sBtn.Name = "addStamp_sBtn";
            this.addStamp_sBtn.PushedBitmap = null;
            this.addStamp_sBtn.PushedBitmapFilePath = tempSet.stamp_ImagePath_c;
            this.addStamp_sBtn.RepeatEventHandler = null;
            this.addStamp_sBtn.RepeatInterval = 0;
            this.addStamp_sBtn.Size = new System.Drawing.Size(148, 46);
            this.addStamp_sBtn.TabIndex = 6;
            this.addStamp_sBtn.UseVisualStyleBackColor = true;
            this.addStamp_sBtn.WaitBitmap = null;
            this.addStamp_sBtn.WaitBitmapFilePath = tempSet.stamp_ImagePath_n;
            this.addStamp_sBtn.Click += new System.EventHandler(this.addStamp_sBtn_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.BackColor = System.Drawing.Color.Transparent;
            this.btnUndo.DisableBitmap = null;
            this.btnUndo.DisableBitmapFilePath = tempSet.btnUndo_D_Image;
            this.btnUndo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUndo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUndo.IsRepeat = false;
            this.btnUndo.Location = new System.Drawing.Point(69, 330);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.PushedBitmap = null;
            this.btnUndo.PushedBitmapFilePath = tempSet.btnUndo_S_Image;
            this.btnUndo.RepeatEventHandler = null;
            this.btnUndo.RepeatInterval = 0;
            this.btnUndo.Size = new System.Drawing.Size(128, 46);
            this.btnUndo.TabIndex = 10;
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.WaitBitmap = null;
            this.btnUndo.WaitBitmapFilePath = tempSet.btnUndo_E_Image;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // topSeparater_picBox
            // 
            this.topSeparater_picBox.BackgroundImage = System.Drawing.Image.FromFile(PhotoBookControlPanelSetting.Default.separater_ImagePath);
            this.topSeparater_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.topSeparater_picBox.Location = new System.Drawing.Point(0, 0);
            this.topSeparater_picBox.Name = "topSeparater_picBox";
            this.topSeparater_picBox.Size = new System.Drawing.Size(228, 12);
            this.topSeparater_picBox.TabIndex = 7;
            this.topSeparater_picBox.TabStop = false;
            // 
            // middleSeparater_picBox
            // 
            this.middleSeparater_picBox.BackgroundImage = System.Drawing.Image.FromFile(PhotoBookControlPanelSetting.Default.separater_ImagePath);
            this.middleSeparater_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.middleSeparater_picBox.Location = new System.Drawing.Point(0, 204);
            this.middleSeparater_picBox.Name = "middleSeparater_picBox";
            this.middleSeparater_picBox.Size = new System.Drawing.Size(228, 12);
            this.middleSeparater_picBox.TabIndex = 8;
            this.middleSeparater_picBox.TabStop = false;
            // 
            // middle1Separater_picBox
            // 
            this.middle1Separater_picBox.BackgroundImage = System.Drawing.Image.FromFile(PhotoBookControlPanelSetting.Default.separater_ImagePath);
            this.middle1Separater_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.middle1Separater_picBox.Location = new System.Drawing.Point(0, 316);
            this.middle1Separater_picBox.Name = "middle1Separater_picBox";
            this.middle1Separater_picBox.Size = new System.Drawing.Size(228, 12);
            this.middle1Separater_picBox.TabIndex = 11;
            this.middle1Separater_picBox.TabStop = false;
            // 
            // bottomSeparater_picBox
            // 
            this.bottomSeparater_picBox.BackgroundImage = System.Drawing.Image.FromFile(PhotoBookControlPanelSetting.Default.separater_ImagePath);
            this.bottomSeparater_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bottomSeparater_picBox.Location = new System.Drawing.Point(0, 382);
            this.bottomSeparater_picBox.Name = "bottomSeparater_picBox";
            this.bottomSeparater_picBox.Size = new System.Drawing.Size(228, 12);
            this.bottomSeparater_picBox.TabIndex = 9;
            this.bottomSeparater_picBox.TabStop = false;
            // 
            // PhotoBookControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bottomSeparater_picBox);
            this.Controls.Add(this.middle1Separater_picBox);
            this.Controls.Add(this.middleSeparater_picBox);
            this.Controls.Add(this.topSeparater_picBox);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.addStamp_sBtn);
            this.Controls.Add(this.addComment_sBtn);
            this.Controls.Add(this.autoAdjustColor_sBtn);
            this.Controls.Add(this.changeBgColor_sBtn);
            this.Controls.Add(this.changeLayout_sBtn);
            this.Controls.Add(this.dataNotes_ckb);
            this.Name = "PhotoBookControlPanel";
            this.Size = new System.Drawing.Size(228, 402);
            ((System.ComponentModel.ISupportInitialize)(this.topSeparater_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleSeparater_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middle1Separater_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomSeparater_picBox)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 日付コメントの表示可否チェックボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundCheckBox dataNotes_ckb;
        /// <summary>
        /// ページ切り替えボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton changeLayout_sBtn;
        /// <summary>
        /// 背景色変更ボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton changeBgColor_sBtn;
        /// <summary>
        /// 自動色調整ボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton autoAdjustColor_sBtn;
        /// <summary>
        /// コメント入力ボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton addComment_sBtn;
        /// <summary>
        /// スタンプ表示ボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton addStamp_sBtn;
        /// <summary>
        /// 操作を戻すボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton btnUndo;
        /// <summary>
        /// 上部セパレータ
        /// </summary>
        private System.Windows.Forms.PictureBox topSeparater_picBox;
        /// <summary>
        /// 中央セパレータ
        /// </summary>
        private System.Windows.Forms.PictureBox middleSeparater_picBox;
        /// <summary>
        /// 中央1セパレータ
        /// </summary>
        private System.Windows.Forms.PictureBox middle1Separater_picBox;
        /// <summary>
        /// 下部セパレータ
        /// </summary>
        private System.Windows.Forms.PictureBox bottomSeparater_picBox;
    }
}
