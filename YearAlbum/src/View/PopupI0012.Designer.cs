namespace YearAlbum.View
{
    public partial class PopupI0012
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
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
            this.btn_NoSave = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_text = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_text)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Save
            // 
            this.btn_Save.DisableBitmap = null;
            this.btn_Save.DisableBitmapFilePath = global::YearAlbum.PopupI0012Setting.Default.btn_Save_DImagePath;
            this.btn_Save.IsRepeat = false;
            this.btn_Save.Location = new System.Drawing.Point(85, 343);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.PushedBitmap = null;
            this.btn_Save.PushedBitmapFilePath = global::YearAlbum.PopupI0012Setting.Default.btn_Save_CImagePath;
            this.btn_Save.RepeatEventHandler = null;
            this.btn_Save.RepeatInterval = 0;
            this.btn_Save.Size = new System.Drawing.Size(152, 51);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.WaitBitmap = null;
            this.btn_Save.WaitBitmapFilePath = global::YearAlbum.PopupI0012Setting.Default.btn_Save_NImagePath;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_NoSave
            // 
            this.btn_NoSave.DisableBitmap = null;
            this.btn_NoSave.DisableBitmapFilePath = global::YearAlbum.PopupI0012Setting.Default.btn_NoSave_DImagePath;
            this.btn_NoSave.IsRepeat = false;
            this.btn_NoSave.Location = new System.Drawing.Point(270, 343);
            this.btn_NoSave.Name = "btn_NoSave";
            this.btn_NoSave.PushedBitmap = null;
            this.btn_NoSave.PushedBitmapFilePath = global::YearAlbum.PopupI0012Setting.Default.btn_NoSave_CImagePath;
            this.btn_NoSave.RepeatEventHandler = null;
            this.btn_NoSave.RepeatInterval = 0;
            this.btn_NoSave.Size = new System.Drawing.Size(152, 51);
            this.btn_NoSave.TabIndex = 1;
            this.btn_NoSave.UseVisualStyleBackColor = true;
            this.btn_NoSave.WaitBitmap = null;
            this.btn_NoSave.WaitBitmapFilePath = global::YearAlbum.PopupI0012Setting.Default.btn_NoSave_NImagePath;
            this.btn_NoSave.Click += new System.EventHandler(this.btn_NoSave_Click);
            // 
            // pic_text
            // 
            this.pic_text.Location = new System.Drawing.Point(48, 110);
            this.pic_text.Name = "pic_text";
            this.pic_text.Size = new System.Drawing.Size(404, 140);
            this.pic_text.TabIndex = 2;
            this.pic_text.TabStop = false;
            this.pic_text.WaitOnLoad = true;
            // 
            // PopupI0012
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pic_text);
            this.Controls.Add(this.btn_NoSave);
            this.Controls.Add(this.btn_Save);
            this.Name = "PopupI0012";
            this.Size = new System.Drawing.Size(496, 408);
            this.Load += new System.EventHandler(this.PopupI0012_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_text)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceApp.Common.CustomUserControl.SoundButton btn_Save;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_NoSave;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_text;
    }
}
