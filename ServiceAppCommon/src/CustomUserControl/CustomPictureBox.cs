/*
 * Extends PictureBox so that its Image and BackgroundImage are disposed along with the control. It
 * also makes the explicitly implemented ISupportInitialize BeginInit and EndInit callable
 * directly. The constructor creates the components container and subscribes to the control's own
 * Disposed event, whose handler does the image clean-up.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ServiceApp.Common.CustomUserControl
{
    public class CustomPictureBox : PictureBox
    {
    	private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// ピクチャーボックスのコンストラクタ
        /// </summary>
       	public CustomPictureBox() {
            InitializeComponent();
            this.Disposed += new EventHandler(this.CustomPictureBox_Disposed);
        }
        /// <summary>
        /// Dispose時の処理
        /// </summary>
        private void CustomPictureBox_Disposed(object sender, EventArgs e)
        {
            // The control owns its images: any Image or BackgroundImage still assigned when it is
            // disposed is disposed here. The same Image object must therefore not be shared with a
            // control that outlives this one.
            if (this.Image != null)
            {
                this.Image.Dispose();
                this.Image = null;
            }
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
        }

        /// <summary>
        /// 初期化の開始（ISupportInitialize.BeginInit）
        /// </summary>
        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        /// <summary>
        /// 初期化の終了（ISupportInitialize.EndInit）
        /// </summary>
        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }

        #region コンポーネント デザイナで生成されたコード

        protected override void Dispose( bool disposing )
        {

            if ( disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );

        }

        #endregion

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
