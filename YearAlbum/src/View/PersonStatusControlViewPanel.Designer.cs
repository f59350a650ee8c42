namespace YearAlbum.View
{
    public partial class PersonStatusControlViewPanel
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.scrollBar.Anchor = PersonStatusControlViewPanelSetting.Default.Scrollbar_Anchor;
            this.scrollBar.IsSimpleMode = false;
            this.scrollBar.LargeChange = 10;
            this.scrollBar.Location = PersonStatusControlViewPanelSetting.Default.Scrollbar_Location;
            this.scrollBar.Maximum = 100;
            this.scrollBar.Minimum = 0;
            this.scrollBar.MinimumSize = new System.Drawing.Size(44, 286);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = PersonStatusControlViewPanelSetting.Default.Scrollbar_Size;
            this.scrollBar.SmallChange = 1;
            this.scrollBar.Scroll = new ServiceApp.Common.CustomUserControl.CustomScrollbar.ScrollDelegate(this.scorllBar_Scroll);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Value = 0;
            // 
            // PersonStatusControlViewPanel
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.PersonStatusControlViewPanel_Load);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PersonStatusControlViewPanel";
            this.Size = PersonStatusControlViewPanelSetting.Default.PersonStatusControlViewPanel_Size;
            this.Location = PersonStatusControlViewPanelSetting.Default.PersonStatusControlViewPanel_Location;
            this.Anchor = PersonStatusControlViewPanelSetting.Default.PersonStatusControlViewPanel_Anchor;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
