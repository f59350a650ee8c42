namespace YearAlbum.View
{
    public partial class EditFooterScreenBase : FooterScreenBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.btnPreview = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.SuspendLayout();
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = EditFooterScreenBaseSetting.Default.btn_Preview_Anchor;
            this.btnPreview.BackColor = System.Drawing.Color.Transparent;
            this.btnPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPreview.DisableBitmapFilePath = EditFooterScreenBaseSetting.Default.btn_Preview_GImagePath;
            this.btnPreview.IsRepeat = false;
            this.btnPreview.Location = EditFooterScreenBaseSetting.Default.btn_Preview_Location;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.PushedBitmapFilePath = EditFooterScreenBaseSetting.Default.btn_Preview_DImagePath;
            this.btnPreview.RepeatEventHandler = null;
            this.btnPreview.RepeatInterval = 0;
            this.btnPreview.Size = EditFooterScreenBaseSetting.Default.btn_Preview_Size;
            this.btnPreview.TabIndex = 4;
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.WaitBitmapFilePath = EditFooterScreenBaseSetting.Default.btn_Preview_UImagePath;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // EditFooterScreenBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPreview);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ServiceApp.Common.CustomUserControl.SoundButton btnPreview;
    }
}
