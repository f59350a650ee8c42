using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    partial class PageScreen0808
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// スタンプ編集パネル
        /// </summary>
        private StampEditControlPanel stampEditControlPanel;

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
            this.stampEditControlPanel = new StampEditControlPanel();
            this.SuspendLayout();
            // 
            // stampEditControlPanel
            // 
            this.stampEditControlPanel.Location = PageScreen0808Setting.Default.stampEditControlPanel_Location;
            this.stampEditControlPanel.Size = PageScreen0808Setting.Default.stampEditControlPanel_Size;
            this.stampEditControlPanel.Anchor = PageScreen0808Setting.Default.stampEditControlPanelAnchor;
            this.stampEditControlPanel.BackColor = System.Drawing.Color.Transparent;
            // 
            // PageScreen0808
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stampEditControlPanel);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "PageScreen0808";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
