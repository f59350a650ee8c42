namespace YearAlbum.View
{
    partial class FooterScreen1001
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected ServiceApp.Common.CustomUserControl.SoundButton btnOrder;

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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOrder = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.SuspendLayout();
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrder.DisableBitmapFilePath = global::YearAlbum.PageScreen1001Setting.Default.img_Order_DImagePath;
            this.btnOrder.IsRepeat = false;
            this.btnOrder.Location = global::YearAlbum.PageScreen1001Setting.Default.btn_Order_Location;
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.PushedBitmapFilePath = global::YearAlbum.PageScreen1001Setting.Default.img_Order_CImagePath;
            this.btnOrder.RepeatEventHandler = null;
            this.btnOrder.RepeatInterval = 0;
            this.btnOrder.Size = global::YearAlbum.PageScreen1001Setting.Default.btn_Order_Size;
            this.btnOrder.TabIndex = 0;
            this.btnOrder.UseVisualStyleBackColor = false;
            this.btnOrder.WaitBitmapFilePath = global::YearAlbum.PageScreen1001Setting.Default.img_Order_NImagePath;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // FooterScreen1001
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOrder);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
