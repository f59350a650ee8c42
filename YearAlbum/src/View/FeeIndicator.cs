/*
 * Draws a fee banner: a background bitmap loaded from settings, with one centred text line built
 * from paper size, page count, a string-table label and the formatted fee. Callers set PaperSize,
 * PageCount, Fee and FeeDisable. These setters only store strings and never repaint, so new values
 * appear on the next paint. FeeDisable cuts the label to its first '/'-separated piece and clears
 * the fee. The Disposed handler releases the bitmap and font that this control creates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common.Controller;
using AlroBex.Core;
using NorsaVex.Log;
using NorsaVex.Interfaces;


namespace YearAlbum.View
{
    using ServiceApp.Common.CustomUserControl;

    /// <summary>
    /// 料金表示
    /// </summary>
    public partial class FeeIndicator : ServiceCommonControlBase
    {
        /// <summary>
        /// 料金フォーマット
        /// </summary>
        private string PRICE_FORMAT = StringTable.GetInstance().GetString(701);

        /// <summary>
        /// 料金を表示させないための『-』フォーマット
        /// </summary>
        private string NOPRICE_FORMAT = "----";

        /// <summary>
        /// 料金表示のフォント
        /// </summary>
        private Font font = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 10, FontStyle.Bold));

        /// <summary>
        /// 背景画像用Bitmap
        /// </summary>
        private Bitmap bgBmp = null;

        /// <summary>
        /// 料金表示用の文字列
        /// </summary>
        private string txt_price = string.Empty;

        /// <summary>
        /// 印刷サイズ
        /// </summary>
        private string _papersize = StringTable.GetInstance().GetString(0x9);

        /// <summary>
        /// 料金
        /// </summary>
        private string _fee = "0";

        /// <summary>
        /// 印刷ﾍﾟｰｼﾞ数
        /// </summary>
        private string _page = "0";

        /// <summary>
        /// 料金
        /// </summary>
        private string ZERO = "0";

        /// <summary>
        /// 区切り文字
        /// </summary>
        private string[] SEPARATE = new[] { "/" };

        /// <summary>
        /// 料金表示の非表示変数
        /// </summary>
        private bool _feeDisable = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FeeIndicator()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MTH_START);
            try
            {
                this.InitializeComponent();

                // ビットマップ読み込み
                string bgImagePath = FeeIndicatorSetting.Default.fee_bgImagePath;
                // The Bitmap constructor throws if the configured path cannot be loaded. There is
                // no catch here, so the exception leaves the constructor after the END trace is
                // written.
                this.bgBmp = new Bitmap(bgImagePath);

                // サイズ指定
                this.Width = this.bgBmp.Width;
                // The control takes the image's size, so DrawImage at the origin with Width and
                // Height draws the background without scaling.
                this.Height = this.bgBmp.Height;

                this.txt_price = StringTable.GetInstance().GetString(5001);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MTH_END);
            }
        }

        #region OnPaint
        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
                // 親クラスのOnPaint呼び出し
                base.OnPaint(e);

                // 背景
                e.Graphics.DrawImage(this.bgBmp, 0, 0, this.Width, this.Height);

                // 料金
                this.PriceInfoPaint(e.Graphics);
        }

        /// <summary>
        /// 料金情報の描画
        /// </summary>
        /// <param name="g"></param>
        private void PriceInfoPaint(Graphics g)
        {
            // The hint is saved and restored in finally so the anti-alias setting does not carry
            // over to later drawing on the same Graphics.
            var bk_TextRenderingHint = g.TextRenderingHint;
            try
            {
                g.TextRenderingHint =
                    System.Drawing.Text.TextRenderingHint.AntiAlias;
                
                // With a null or empty label, only the background is drawn and no fee text
                // appears.
                if(!string.IsNullOrEmpty(this.txt_price))
                {
                    var prc_rect = new Rectangle(0, 0, 282, 28);
                    var prc_strFmt = new StringFormat();
                    prc_strFmt.Alignment = StringAlignment.Center;
                    prc_strFmt.LineAlignment = StringAlignment.Center;
                    // The four parts are joined in this order with no separator added, so any
                    // spacing must come from the strings themselves.
                    g.DrawString(_papersize + _page + this.txt_price + _fee, font, Brushes.Black, prc_rect, prc_strFmt);
                }
            }
            finally
            {
                g.TextRenderingHint = bk_TextRenderingHint;
            }
        }
        #endregion
        
        /// <summary>
        /// 印刷サイズ
        /// </summary>
        public string PaperSize
        {
            set {
                _papersize = value;
            }
        }

        /// <summary>
        /// 料金
        /// </summary>
        public decimal Fee
        {
            set
            {
                if (value < 0)
                {
                    // Negative fees use NOPRICE_FORMAT instead of the price format, so no real
                    // amount is shown.
                    _fee = value.ToString(this.NOPRICE_FORMAT);
                }
                else
                {
                    // If PRICE_FORMAT yields empty text, "0" is stored instead. The value is
                    // formatted twice, once for the test and once for the result.
                    _fee = string.IsNullOrEmpty(value.ToString(this.PRICE_FORMAT)) ? this.ZERO : value.ToString(this.PRICE_FORMAT);
                }
            }
        }

        public int PageCount
        {
            set
            {
                // The count uses the default int formatting of the current culture.
                _page = value.ToString();
            }
        }

        /// <summary>
        /// 料金の文字表示に利用する
        /// </summary>
        public bool FeeDisable {
            set
            {
                this._feeDisable = value;

                // Only setting true with a non-empty label changes the text. Setting false later
                // restores neither the full label nor the fee.
                if (this._feeDisable 
                    && !string.IsNullOrEmpty(this.txt_price))
                {
                    string[] strs = this.txt_price.Split(this.SEPARATE, StringSplitOptions.RemoveEmptyEntries);
                    // RemoveEmptyEntries skips empty pieces, so a label "a/b" keeps "a" and "/b"
                    // keeps "b".
                    this.txt_price = strs[0];
                    // A later Fee set writes _fee again, so the fee reappears unless FeeDisable is
                    // applied after Fee.
                    this._fee = string.Empty;
                }
            }
        }

        /// <summary>
        /// Disposed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FeeIndicator_Disposed(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MTH_START);
            try
            {
                // Nulling each field after Dispose keeps a second Disposed call from disposing the
                // same object again.
                if (this.bgBmp != null)
                {
                    this.bgBmp.Dispose();
                    this.bgBmp = null;
                }

                if (this.font != null)
                {
                    this.font.Dispose();
                    this.font = null;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MTH_END);
            }
        }
    }
}
