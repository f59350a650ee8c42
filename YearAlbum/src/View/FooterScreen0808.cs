/*
 * Footer screen on EditFooterScreenBase that shows the Save, Back and Back2Top buttons; the
 * constructor runs designer setup and then sets IsShowBack2Top.
 */
using ServiceApp.Common.Screen;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    public class FooterScreen0808 : EditFooterScreenBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on the managed path. It is also null-checked, because
            // InitializeComponent here never creates it.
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
            this.SuspendLayout();
            // 
            // FooterScreen0808
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FooterScreen0808";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public FooterScreen0808()
        {
            InitializeComponent();
            this.IsShowBack2Top = true;
        }

        protected override FooterScreenBase.BtnVisibleEnum ButtonVisibleSetting
        {
            get
            {
                // The mask combines the three flags with bitwise OR, and leaves out every other
                // flag.
                return (BtnVisibleEnum.Save | BtnVisibleEnum.Back | BtnVisibleEnum.Back2Top);
            }
        }
    }
}
