/*
 * Wait form that shows a centred background image with a progress bar driven by a BackgroundWorker
 * the caller supplies. The constructor subscribes to the worker's ProgressChanged and Dispose
 * unsubscribes, and each report moves the bar on the UI thread. On load the form takes the main
 * form's client size and position and places the bar near the bottom of the image.
 */
using NorsaVex.Log;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorneBex.Utility;

namespace TorneBex.View
{
    /// <summary>
    /// 待機画面フォーム（カート登録用）クラス。
    /// </summary>
    internal class WaitCircleForm4CartEntry : WaitCircleForm
    {
        /// <summary>
        /// プログレスバー下のマージン。
        /// </summary>
        private const int BOTTOM_MARGIN = 25;

        /// <summary>
        /// プログレスバー。
        /// </summary>
        private ProgressBar _progressBar;

        /// <summary>
        /// バックグラウンドワーカーオブジェクト。
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// プログレスバー更新イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント引数。</param>
        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged may arrive on a thread other than the one that created the form, so
            // the call is re-posted asynchronously to that thread before the control is touched.
            if (InvokeRequired)
            {
                BeginInvoke(new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged), sender, e);
                return;
            }
            // The bar's range is 0 to 100, so a reported percentage outside it makes this setter
            // throw.
            _progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// リソース解放。
        /// </summary>
        /// <param name="disposing">リソース解放の成否。</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing keeps the caller's worker from calling back into a disposed form; the
            // worker itself is not disposed here.
            if (disposing && _backgroundWorker != null)
            {
                _backgroundWorker.ProgressChanged -= _backgroundWorker_ProgressChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="worker">バックグラウンドワーカーオブジェクト。</param>
        public WaitCircleForm4CartEntry(BackgroundWorker worker)
        {
            // 背景画像
            this.BackgroundImageLayout = ImageLayout.Center;
            this.BackgroundImage = Image.FromFile(WaitCircleFormSetting.Default.waitCircle4CartEntry_BgImage);

            // バックグラウンドワーカー
            _backgroundWorker = worker;
            // A null worker is accepted, and the bar then stays at zero.
            if (_backgroundWorker != null)
            {
                _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            }

            // プログレスバーの設定
            _progressBar = new ProgressBar();
            _progressBar.BackColor = Color.FromArgb(217, 217, 217);
            _progressBar.ForeColor = Color.FromArgb(97, 211, 230);
            _progressBar.Name      = "progressBar";
            _progressBar.Size      = new Size(350, 14);
            _progressBar.Style     = ProgressBarStyle.Continuous;
            _progressBar.Minimum   = 0;
            _progressBar.Maximum   = 100;
            _progressBar.Value     = 0;
            _progressBar.TabIndex  = 0;
            this.Controls.Add(_progressBar);
        }

        /// <summary>
        /// フォームロード。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント引数。</param>
        protected override void WaitCircleForm_Load(object sender, EventArgs e)
        {
            // 全てのメッセージ描画後にフォームを再描画、背景画像を消去しない
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // メインフォームと同じサイズに
            this.ClientSize = MainForm.GetInstance().ClientSize;
            // Offsets by half the frame border and the caption height so that the form lines up
            // with the main form's client area. The bar is then centred horizontally, with its
            // bottom 25 pixels above the bottom of the centred image; for example, form height 400
            // and image height 200 give Y = 300 - 14 - 25 = 261.
            this.Location = new Point(MainForm.GetInstance().Location.X + SystemInformation.FixedFrameBorderSize.Width / 2,
                                      MainForm.GetInstance().Location.Y + SystemInformation.CaptionHeight);

            // プログレスバーの座標
            _progressBar.Location = new Point((this.Width - _progressBar.Width) / 2,
                                              ((this.Height + this.BackgroundImage.Height) / 2) - _progressBar.Height - BOTTOM_MARGIN);
        }
    }
}
