namespace YearAlbum.View
{
    partial class PageScreen0141 : PageScreenBase
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.picOderStep = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.picHeadTitle = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_Config = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_Edit_List = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picOderStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // picOderStep
            // 
            this.picOderStep.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picOderStep.BackColor = System.Drawing.Color.Transparent;
            this.picOderStep.Location = global::YearAlbum.View.PageScreen0141Setting.Default.img_OrderStep_Location;
            this.picOderStep.Name = "picOderStep";
            this.picOderStep.Size = global::YearAlbum.View.PageScreen0141Setting.Default.img_OrderStep_Size;
            this.picOderStep.TabIndex = 0;
            this.picOderStep.TabStop = false;
            // 
            // picHeadTitle
            // 
            this.picHeadTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picHeadTitle.BackColor = System.Drawing.Color.Transparent;
            this.picHeadTitle.ImageLocation = global::YearAlbum.View.PageScreen0141Setting.Default.img_HeaderTitle_ImagePath;
            this.picHeadTitle.Location = global::YearAlbum.View.PageScreen0141Setting.Default.img_HeaderTitle_Location;
            this.picHeadTitle.Name = "picHeadTitle";
            this.picHeadTitle.Size = global::YearAlbum.View.PageScreen0141Setting.Default.img_HeaderTitle_Size;
            this.picHeadTitle.TabIndex = 0;
            this.picHeadTitle.TabStop = false;
            this.picHeadTitle.WaitOnLoad = true;
            // 
            // btn_Config
            // 
            this.btn_Config.BackColor = System.Drawing.Color.Transparent;
            this.btn_Config.DisableBitmap = null;
            this.btn_Config.DisableBitmapFilePath = null;
            this.btn_Config.IsRepeat = false;
            this.btn_Config.Location = global::YearAlbum.View.PageScreen0141Setting.Default.btn_Config_Location;
            this.btn_Config.Name = "btn_Config";
            this.btn_Config.PushedBitmap = null;
            this.btn_Config.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0141Setting.Default.btn_Config_CImagePath;
            this.btn_Config.RepeatEventHandler = null;
            this.btn_Config.RepeatInterval = 0;
            this.btn_Config.Size = global::YearAlbum.View.PageScreen0141Setting.Default.btn_Config_Size;
            this.btn_Config.TabIndex = 0;
            this.btn_Config.UseVisualStyleBackColor = true;
            this.btn_Config.WaitBitmap = null;
            this.btn_Config.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0141Setting.Default.btn_Config_NImagePath;
            this.btn_Config.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btn_Edit_List
            // 
            this.btn_Edit_List.BackColor = System.Drawing.Color.Transparent;
            this.btn_Edit_List.DisableBitmap = null;
            this.btn_Edit_List.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0141Setting.Default.btn_EditView_DImagePath;
            this.btn_Edit_List.IsRepeat = false;
            this.btn_Edit_List.Location = global::YearAlbum.View.PageScreen0141Setting.Default.btn_EditView_Location;
            this.btn_Edit_List.Name = "btn_Edit_List";
            this.btn_Edit_List.PushedBitmap = null;
            this.btn_Edit_List.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0141Setting.Default.btn_EditView_CImagePath;
            this.btn_Edit_List.RepeatEventHandler = null;
            this.btn_Edit_List.RepeatInterval = 0;
            this.btn_Edit_List.Size = global::YearAlbum.View.PageScreen0141Setting.Default.btn_EditView_Size;
            this.btn_Edit_List.TabIndex = 0;
            this.btn_Edit_List.UseVisualStyleBackColor = true;
            this.btn_Edit_List.WaitBitmap = null;
            this.btn_Edit_List.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0141Setting.Default.btn_EditView_NImagePath;
            this.btn_Edit_List.Click += new System.EventHandler(this.btn_Edit_List_Click);
            // 
            // PageScreen0141
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picOderStep);
            this.Controls.Add(this.picHeadTitle);
            this.Controls.Add(this.btn_Config);
            this.Controls.Add(this.btn_Edit_List);
            this.Name = "PageScreen0141";
            this.Size = new System.Drawing.Size(1008, 646);
            this.Load += new System.EventHandler(this.PageScreen0141_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picOderStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceApp.Common.CustomUserControl.CustomPictureBox picOderStep;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picHeadTitle;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Config;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Edit_List;

    }
}
