using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    public class ThumbnailBoxLarge : ThumbnailBox
    {
        /// <summary> 必要なデザイナ変数です。 </summary>
        private IContainer components = null;

        public ThumbnailBoxLarge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).BeginInit();
            this.picBoxBackGround.SuspendLayout();
            this.SuspendLayout();
            this.picBoxBackGround.Size = new System.Drawing.Size(315, 288);
            this.btnEnlarge.FlatAppearance.BorderSize = 0;
            this.btnEnlarge.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Transparent;
            this.btnEnlarge.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Transparent;
            this.btnEnlarge.Location = new System.Drawing.Point(227, 225);
            this.btnRotate.FlatAppearance.BorderSize = 0;
            this.btnRotate.FlatAppearance.MouseDownBackColor =
                System.Drawing.Color.Transparent;
            this.btnRotate.FlatAppearance.MouseOverBackColor =
                System.Drawing.Color.Transparent;
            this.btnRotate.Location = new System.Drawing.Point(45, 225);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ThumbnailBoxLarge";
            this.Size = new System.Drawing.Size(315, 288);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).EndInit();
            this.picBoxBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
