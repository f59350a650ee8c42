namespace YearAlbum.View
{
    partial class PageScreen0704
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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
            this._emptyEditControlPanel = new YearAlbum.View.EmptyEditControlPanel();
            this.SuspendLayout();
            // 
            // _emptyEditControlPanel
            // 
            this._emptyEditControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._emptyEditControlPanel.Location = new System.Drawing.Point(0, 486);
            this._emptyEditControlPanel.Name = "_emptyEditControlPanel";
            // 
            // PageScreen0704
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._emptyEditControlPanel);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "PageScreen0704";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// 余白編集用空コントロールパネル。
        /// </summary>
        protected internal EmptyEditControlPanel _emptyEditControlPanel;

        #endregion
    }
}
