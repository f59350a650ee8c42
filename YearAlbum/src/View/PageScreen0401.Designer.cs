namespace YearAlbum.View
{
    partial class PageScreen0401
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageScreen0401));
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.ioAnalysisIndicator = new YearAlbum.View.IOAnalysisIndicator();
            this.picHeadTitle = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = new System.Drawing.Point(141, 98);
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = new System.Drawing.Size(725, 395);
            this.axShockwaveFlash1.TabIndex = 0;
            // 
            // ioAnalysisIndicator
            // 
            this.ioAnalysisIndicator.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ioAnalysisIndicator.BackgroundImage = System.Drawing.Image.FromFile(UDE.CAMERAIMG3.Settings.IOAnalysisIndicatorSetting.Default.bg_ImagePath);
            this.ioAnalysisIndicator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ioAnalysisIndicator.Location = new System.Drawing.Point(116, 510);
            this.ioAnalysisIndicator.Name = "ioAnalysisIndicator";
            this.ioAnalysisIndicator.Percent = 0;
            this.ioAnalysisIndicator.RemainingTime = 0;
            this.ioAnalysisIndicator.Size = new System.Drawing.Size(776, 82);
            this.ioAnalysisIndicator.TabIndex = 1;
            // 
            // picHeadTitle
            // 
            this.picHeadTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picHeadTitle.Location = new System.Drawing.Point(0, 31);
            this.picHeadTitle.Name = "picHeadTitle";
            this.picHeadTitle.Size = new System.Drawing.Size(1008, 52);
            this.picHeadTitle.TabIndex = 2;
            this.picHeadTitle.TabStop = false;
            this.picHeadTitle.WaitOnLoad = true;
            // 
            // PageScreen0401
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.picHeadTitle);
            this.Controls.Add(this.ioAnalysisIndicator);
            this.Controls.Add(this.axShockwaveFlash1);
            this.Name = "PageScreen0401";
            this.Size = new System.Drawing.Size(1024, 622);
            this.Load += new System.EventHandler(this.PageScreen0401_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeadTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
        private IOAnalysisIndicator ioAnalysisIndicator;
        private System.Windows.Forms.PictureBox picHeadTitle;
    }
}
