/*
 * Shows an animated wait image on a borderless form, and makes the form's white background
 * transparent through TransparencyKey so that only the animation appears. InitializeComponent
 * builds the form with Opacity 0 and hooks Load. Load centers the image, loads the animation
 * interval and image paths from WaitCircleFormSetting, and starts the animation. OnPaint then sets
 * the form fully opaque on its first paint. Dispose stops and hides the animation, and disposes
 * the image before the container and the base form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Data;
using ServiceApp.Common.CustomUserControl;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    /// <summary>
    /// WaitCircle
    /// <br />Note: ウェイト表示
    /// </summary>
    public class WaitCircleForm : FixedAutoScaleForm
    {
        private System.ComponentModel.IContainer components;
        private AnimationPictureBox WaitCircleImage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WaitCircleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームロード時イベント
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント データ</param>
        private void WaitCircleForm_Load(object sender, EventArgs e)
        {
            // Double buffering, user painting and painting only in WM_PAINT are enabled together
            // to reduce flicker while the animation redraws.
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Centers the image using the form's outer size, which equals the 192x192 client size
            // because the form has no border; a 64-pixel-wide image would land at x = (192 - 64) /
            // 2 = 64.
            WaitCircleImage.Location = new Point((this.Width - this.WaitCircleImage.Width) / 2, (this.Height - this.WaitCircleImage.Height) / 2); 
            try
            {
                // Any exception from loading or starting the animation is only logged at Error, so
                // Load still completes and the form stays up.
                WaitCircleImage.Initialize(AnimationPictureBox.AnimationConditionCreator.Create(WaitCircleFormSetting.Default.waitCircle_Interval, WaitCircleFormSetting.Default.waitCircle_ImagePaths));

                this.UpdateWaitingImage(true);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message.ToString());
            }
        }

        #region オーバーライドメソッド

        /// <summary>
        /// OnPaintイベント ウェイト表示フォームを不透明にする。
        /// </summary>
        /// <param name="e">PaintEventArg</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // ウェイト表示フォームを不透明にした上でペイントを呼び出す。
            base.Opacity = 1.0;
            // InitializeComponent sets Opacity to 0, so the form stays invisible until this first
            // paint makes it opaque.
            base.OnPaint(e);
        }
        #endregion

        /// <summary>
        /// ウェイトサークル画像描画の開始/終了
        /// </summary>
        /// <param name="isWait">
        /// true：開始
        /// false：終了</param>
        private void UpdateWaitingImage(bool isWait)
        {
            if (isWait == true)
            {
                // ウェイトサークル画像を表示
                this.WaitCircleImage.Visible = true;
                // The image is made visible before the animation starts, and when stopping it is
                // stopped before it is hidden.
                this.WaitCircleImage.Start();
            }
            else
            {
                this.WaitCircleImage.Stop();
                this.WaitCircleImage.Visible = false;
            }
        }
        #region デザイナコード
        /// <summary>
        /// フォームの破棄
        /// <br />Note: 破棄前にウェイトサークル画像の再生を中止する
        /// </summary>
        /// <param name="disposing">
        /// true：マネージドリソースとアンマネージドリソース両方を破棄する
        /// false：アンマネージリソースだけを破棄する場合</param>
        protected override void Dispose(Boolean disposing)
        {
            //ウェイトサークル描画中止
            this.UpdateWaitingImage(false);
            //ウェイトサークルの破棄
            this.WaitCircleImage.Dispose();

            //部品の破棄
            if (disposing && (this.components != null))
            {
                // The animation image was already stopped and disposed above, before the designer
                // container and the base form are disposed.
                this.components.Dispose();
            }
            //処理終了次第ベースフォーム破棄処理へ
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.WaitCircleImage = new AnimationPictureBox();
            this.SuspendLayout();
            // 
            // WaitCircleImage
            // 
            this.WaitCircleImage.Anchor = WaitCircleFormSetting.Default.waitCircle_Anchor;
            this.WaitCircleImage.Size = WaitCircleFormSetting.Default.waitCircle_Size;
            this.WaitCircleImage.BackColor = System.Drawing.Color.Transparent;
            this.WaitCircleImage.Name = "WaitCircleImage";
            this.WaitCircleImage.TabIndex = 0;
            this.WaitCircleImage.TabStop = false;
            // 
            // WaitCircleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(192, 192);
            this.ControlBox = false;
            this.Controls.Add(this.WaitCircleImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitCircleForm";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WaitCircleForm";
            this.TransparencyKey = System.Drawing.Color.White;
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.WaitCircleForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
