namespace YearAlbum.View
{
    partial class CustomNumericUpDown
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnUp = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnDown = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.picTextBg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picTextBg)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUp
            // 
            this.btnUp.DisableBitmap = null;
            this.btnUp.DisableBitmapFilePath = CustomNumericUpDownSetting.Default.bt_UpImagePath_D;
            this.btnUp.IsRepeat = false;
            this.btnUp.Location = new System.Drawing.Point(0, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.PushedBitmap = null;
            this.btnUp.PushedBitmapFilePath = CustomNumericUpDownSetting.Default.bt_UpImagePath_C;
            this.btnUp.RepeatEventHandler = null;
            this.btnUp.RepeatInterval = 0;
            this.btnUp.Size = new System.Drawing.Size(64, 35);
            this.btnUp.TabIndex = 0;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.WaitBitmap = null;
            this.btnUp.WaitBitmapFilePath = CustomNumericUpDownSetting.Default.bt_UpImagePath_N;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.DisableBitmap = null;
            this.btnDown.DisableBitmapFilePath = CustomNumericUpDownSetting.Default.bt_DownImagePath_D;
            this.btnDown.IsRepeat = false;
            this.btnDown.Location = new System.Drawing.Point(0, 66);
            this.btnDown.Name = "btnDown";
            this.btnDown.PushedBitmap = null;
            this.btnDown.PushedBitmapFilePath = CustomNumericUpDownSetting.Default.bt_DownImagePath_C;
            this.btnDown.RepeatEventHandler = null;
            this.btnDown.RepeatInterval = 0;
            this.btnDown.Size = new System.Drawing.Size(64, 35);
            this.btnDown.TabIndex = 1;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.WaitBitmap = null;
            this.btnDown.WaitBitmapFilePath = CustomNumericUpDownSetting.Default.bt_DownImagePath_N;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // picTextBg
            // 
            this.picTextBg.Location = new System.Drawing.Point(0, 35);
            this.picTextBg.Name = "picTextBg";
            this.picTextBg.Size = new System.Drawing.Size(64, 31);
            this.picTextBg.TabIndex = 3;
            this.picTextBg.TabStop = false;
            this.picTextBg.Visible = false;
            // 
            // CustomNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.picTextBg);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomNumericUpDown";
            this.Size = new System.Drawing.Size(64, 101);
            this.Load += new System.EventHandler(this.CustomNumericUpDown_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picTextBg)).EndInit();
            this.ResumeLayout(false);
        }

        private ServiceApp.Common.CustomUserControl.SoundButton btnUp;
        private ServiceApp.Common.CustomUserControl.SoundButton btnDown;
        private System.Windows.Forms.PictureBox picTextBg;
    }
}
