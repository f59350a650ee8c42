namespace YearAlbum.View
{
    partial class PopupI0013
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
            this.btn_Save = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_SaveAs = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_text = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_text)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Save
            // 
            this.btn_Save.DisableBitmap = null;
            this.btn_Save.DisableBitmapFilePath = PopupI0013Setting.Default.btn_Save_DImagePath;
            this.btn_Save.IsRepeat = false;
            this.btn_Save.Location = new System.Drawing.Point(66, 335);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.PushedBitmap = null;
            this.btn_Save.PushedBitmapFilePath = PopupI0013Setting.Default.btn_Save_CImagePath;
            this.btn_Save.RepeatEventHandler = null;
            this.btn_Save.RepeatInterval = 0;
            this.btn_Save.Size = new System.Drawing.Size(152, 48);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.WaitBitmap = null;
            this.btn_Save.WaitBitmapFilePath = PopupI0013Setting.Default.btn_Save_NImagePath;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.DisableBitmap = null;
            this.btn_SaveAs.DisableBitmapFilePath = PopupI0013Setting.Default.btn_Save_DImagePath;
            this.btn_SaveAs.IsRepeat = false;
            this.btn_SaveAs.Location = new System.Drawing.Point(278, 335);
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.PushedBitmap = null;
            this.btn_SaveAs.PushedBitmapFilePath = PopupI0013Setting.Default.btn_SaveAs_CImagePath;
            this.btn_SaveAs.RepeatEventHandler = null;
            this.btn_SaveAs.RepeatInterval = 0;
            this.btn_SaveAs.Size = new System.Drawing.Size(152, 48);
            this.btn_SaveAs.TabIndex = 1;
            this.btn_SaveAs.UseVisualStyleBackColor = true;
            this.btn_SaveAs.WaitBitmap = null;
            this.btn_SaveAs.WaitBitmapFilePath = PopupI0013Setting.Default.btn_SaveAs_NImagePath;
            this.btn_SaveAs.Click += new System.EventHandler(this.btn_SaveAs_Click);
            // 
            // pic_text
            // 
            this.pic_text.Location = new System.Drawing.Point(34, 70);
            this.pic_text.Name = "pic_text";
            this.pic_text.Size = new System.Drawing.Size(436, 225);
            this.pic_text.TabIndex = 2;
            this.pic_text.TabStop = false;
            this.pic_text.WaitOnLoad = true;
            // 
            // PopupI0013
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pic_text);
            this.Controls.Add(this.btn_SaveAs);
            this.Controls.Add(this.btn_Save);
            this.Name = "PopupI0013";
            this.Size = new System.Drawing.Size(496, 408);
            this.Load += new System.EventHandler(this.PopupI0013_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_text)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ServiceApp.Common.CustomUserControl.SoundButton btn_Save;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_SaveAs;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_text;
    }
}
