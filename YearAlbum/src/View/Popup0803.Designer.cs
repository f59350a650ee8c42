namespace YearAlbum.View
{
    partial class Popup0803
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.picPBView = new System.Windows.Forms.PictureBox();
            this._candidateThumbnailLineView = new CandidateThumbnailLineViewFor0803();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPBView)).BeginInit();
            this.SuspendLayout();
            // 
            // picPopupTitleName
            // 
            this.picPopupTitleName.Location = new System.Drawing.Point(0, 0);
            this.picPopupTitleName.Size = new System.Drawing.Size(1008, 42);
            // 
            // picPopupTitleLine
            // 
            this.picPopupTitleLine.Location = new System.Drawing.Point(0, 42);
            this.picPopupTitleLine.Size = new System.Drawing.Size(1008, 10);
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // picPBView
            // 
            this.picPBView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picPBView.BackColor = System.Drawing.Color.Transparent;
            this.picPBView.Location = new System.Drawing.Point(224, 79);
            this.picPBView.Name = "picPBView";
            this.picPBView.Size = new System.Drawing.Size(550, 385);
            this.picPBView.TabIndex = 3;
            this.picPBView.TabStop = false;
            // 
            // _candidateThumbnailLineView
            // 
            this._candidateThumbnailLineView.Name = "_candidateThumbnailLineView";
            this._candidateThumbnailLineView.Parent = this;
            this._candidateThumbnailLineView.Location = new System.Drawing.Point(0, 464);
            this._candidateThumbnailLineView.Size = new System.Drawing.Size(1008, 152);
            this._candidateThumbnailLineView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._candidateThumbnailLineView.ClickRotation += new ImageEventHandler(this._candidateThumbnailLineView_ClickRotation);
            this._candidateThumbnailLineView.ClickZoom += new ImageEventHandler(this._candidateThumbnailLineView_ClickZoom);
            this._candidateThumbnailLineView.SelectedCandidateThumbnail += new ImageEventHandler(this._candidateThumbnailLineView_SelectedCandidateThumbnail);
            // 
            // Popup0803
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picPBView);
            this.Controls.Add(this._candidateThumbnailLineView);
            this.Name = "Popup0803";
            this.Load += new System.EventHandler(this.Popup0803_Load);
            this.Controls.SetChildIndex(this.picPBView, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this._candidateThumbnailLineView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPBView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picPBView;
        private CandidateThumbnailLineViewFor0803 _candidateThumbnailLineView;
    }
}
