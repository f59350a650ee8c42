namespace YearAlbum.View.SubPopup
{
    internal partial class StampCategorySelector
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ServiceApp.Common.CustomUserControl.SoundButton prev_sBtn;
        private ServiceApp.Common.CustomUserControl.SoundButton next_sBtn;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.prev_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.next_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.SuspendLayout();
            // 
            // prev_sBtn
            // 
            this.prev_sBtn.DisableBitmap = null;
            this.prev_sBtn.DisableBitmapFilePath = StampCategorySelectorSetting.Default.prev_ImagePath_d;
            this.prev_sBtn.IsRepeat = false;
            this.prev_sBtn.Location = new System.Drawing.Point(1, 0);
            this.prev_sBtn.Name = "prev_sBtn";
            this.prev_sBtn.PushedBitmap = null;
            this.prev_sBtn.PushedBitmapFilePath = StampCategorySelectorSetting.Default.prev_ImagePath_c;
            this.prev_sBtn.RepeatEventHandler = null;
            this.prev_sBtn.RepeatInterval = 0;
            this.prev_sBtn.Size = new System.Drawing.Size(68, 53);
            this.prev_sBtn.TabIndex = 0;
            this.prev_sBtn.UseVisualStyleBackColor = true;
            this.prev_sBtn.WaitBitmap = null;
            this.prev_sBtn.WaitBitmapFilePath = StampCategorySelectorSetting.Default.prev_ImagePath_n;
            this.prev_sBtn.Click += new System.EventHandler(this.prev_sBtn_Click);
            // 
            // next_sBtn
            // 
            this.next_sBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.next_sBtn.DisableBitmap = null;
            this.next_sBtn.DisableBitmapFilePath = StampCategorySelectorSetting.Default.next_ImagePath_d;
            this.next_sBtn.IsRepeat = false;
            this.next_sBtn.Location = new System.Drawing.Point(501, 0);
            this.next_sBtn.Name = "next_sBtn";
            this.next_sBtn.PushedBitmap = null;
            this.next_sBtn.PushedBitmapFilePath = StampCategorySelectorSetting.Default.next_ImagePath_c;
            this.next_sBtn.RepeatEventHandler = null;
            this.next_sBtn.RepeatInterval = 0;
            this.next_sBtn.Size = new System.Drawing.Size(68, 53);
            this.next_sBtn.TabIndex = 1;
            this.next_sBtn.UseVisualStyleBackColor = true;
            this.next_sBtn.WaitBitmap = null;
            this.next_sBtn.WaitBitmapFilePath = StampCategorySelectorSetting.Default.next_ImagePath_n;
            this.next_sBtn.Click += new System.EventHandler(this.next_sBtn_Click);
            // 
            // StampCategorySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.next_sBtn);
            this.Controls.Add(this.prev_sBtn);
            this.Name = "StampCategorySelector";
            this.Size = new System.Drawing.Size(571, 53);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
