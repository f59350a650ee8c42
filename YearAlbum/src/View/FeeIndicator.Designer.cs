namespace YearAlbum.View
{
    partial class FeeIndicator
    {
        /// <summary>
        /// 必要なデザイナ変数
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.bgImage_customPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.bgImage_customPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // bgImage_customPicBox
            // 
            this.bgImage_customPicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgImage_customPicBox.Location = new System.Drawing.Point(0, 0);
            this.bgImage_customPicBox.Name = "bgImage_customPicBox";
            this.bgImage_customPicBox.Size = new System.Drawing.Size(281, 27);
            this.bgImage_customPicBox.TabIndex = 0;
            this.bgImage_customPicBox.TabStop = false;
            // 
            // FeeIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bgImage_customPicBox);
            this.Name = "FeeIndicator";
            this.Size = new System.Drawing.Size(281, 27);
            this.Disposed += new System.EventHandler(this.FeeIndicator_Disposed);
            ((System.ComponentModel.ISupportInitialize)(this.bgImage_customPicBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ServiceApp.Common.CustomUserControl.CustomPictureBox bgImage_customPicBox;
    }
}
