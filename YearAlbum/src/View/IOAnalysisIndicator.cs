/*
 * Shows the progress of an IO analysis run as a user control with a custom progress bar, an image
 * count line, a percentage and a remaining time painted by hand in OnPaint, and a read button.
 * Callers set ImageCount, Percent and RemainingTime, which are only stored in fields, and then
 * call UpdateNecessary to get them repainted. PaintProgress reads those fields and places its text
 * and images relative to the designer positions of the progress bar and the image count picture
 * box. The images and font loaded in the constructor are released by the Disposed handler, and
 * read button clicks are forwarded through OnReadClick.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YearAlbum;


namespace YearAlbum.View
{
    /// <summary>
    /// IO解析進捗表示
    /// </summary>
    /// <remarks></remarks>
    public class IOAnalysisIndicator : ServiceCommonControlBase
    {
        #region 定数

        /// <summary>
        /// Font family name that the constructor passes, with FONT_SIZE, to TextController to build
        /// the drawing font.
        /// </summary>
        private const string FONT_FORMAT_MEIRYO = "メイリオ";
        private const int FONT_SIZE = 12;
        private const int PROGRESS_MIN = 0;
        private const int PROGRESS_MAX = 100;
        /// <summary>
        /// X offsets added after the progress bar's right edge, picked by the digit count of the
        /// percent: 26 for one digit, 14 for two, 2 for three or more, so shorter numbers move
        /// right.
        /// </summary>
        private const int POSITION_DIFF_PATTERN1 = 26;
        private const int POSITION_DIFF_PATTERN2 = 14;
        private const int POSITION_DIFF_PATTERN3 = 2;
        /// <summary>
        /// Base X offset for the remaining time text. One-digit values get 8 more, so 5 starts at
        /// 103 and 42 at 95, before the offset from the settings is added.
        /// </summary>
        private const int TIME_POSITION_BASE = 95;

        /// <summary>
        /// NumberFontBitmapに含まれる数値の横長
        /// </summary>
        private const int NUM_WIDTH = 12;

        #endregion 定数

        #region プロパティ

        /// <summary>
        /// 総枚数設定
        /// </summary>
        public int ImageCount
        {
            // Write-only; the count is kept as formatted text for PaintProgress. Positive values
            // get thousands separators, so 1234 becomes "1,234". Zero and negative values use "0",
            // because "#,###" would turn 0 into an empty string.
            set
            {
                if (value > 0)
                {
                    this._imageCount = value.ToString("#,###");
                }
                else
                {
                    this._imageCount = value.ToString("0");
                }
          }
        }

        /// <summary>
        /// 残り時間
        /// </summary>
        public int RemainingTime
        {
            get { return _remainingTime; }
            // Only stored; the new value shows once the control is repainted, for example after
            // UpdateNecessary.
            set { _remainingTime = value; }
        }

        /// <summary>
        /// 進捗状況(%)
        /// </summary>
        public int Percent
        {
            get { return _percent; }
            set
            {
                // Updates the progress bar only when the value changes. The bar's range is fixed
                // to 0..100 in the constructor, so a value outside it makes the ProgressBar.Value
                // setter throw. The drawn percent text is not invalidated here.
                if (_percent != value)
                {
                    _percent = value;
                    this.customProgressBar.Value = _percent;
                }
            }
        }

        /// <summary>
        /// parameter１つでボタンの進捗表示をEnableDisableを切り替える。
        /// </summary>
        public bool Disable
        {
            set
            {
                // Inverts the flag: true disables the read button and false enables it.
                read_sBtn.Enabled = !value;
            }
        }
        #endregion プロパティ

        #region イベント処理

        /// <summary>
        /// 総枚数
        /// </summary>
        private string _imageCount = "0";

        /// <summary>
        /// フォント色
        /// </summary>
        private Color fontColor = Color.FromArgb(51, 51, 51);

        /// <summary>
        /// 進捗のパーセンテージ表示時のY軸調整用定数
        /// </summary>
        /// <remarks>
        /// 「％」単語のPng画像のパーセンテージ表示表示時の位置調整用定数。
        /// </remarks>
        private int percentOffset = Convert.ToInt32(IOAnalysisIndicatorSetting.Default.percent_Offset);
        /// <summary>
        /// 残り時間
        /// </summary>
        private int _remainingTime = 0;
        /// <summary>
        /// 進捗の処理のパーセンテージ部分（％非表示）
        /// </summary>
        private int _percent = 0;
        /// <summary>
        /// 枚数のPng画像
        /// </summary>
        private Image imagesCount;
        /// <summary>
        /// パーセンテージのPng画像
        /// </summary>
        private Image imagePercent;
        /// <summary>
        /// YearAlbum共通コアフォント
        /// </summary>
        private Font font;

        /// <summary>
        /// A new brush is created on each PaintProgress call and disposed in that call's finally
        /// block.
        /// </summary>
        private SolidBrush solidBrush;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOAnalysisIndicator()
            : base()
        {
            // InitializeComponent must run first so that read_sBtn and customProgressBar exist
            // before they are set up below.
            InitializeComponent();
            // Image paths come from IOAnalysisIndicatorSetting. A missing file makes
            // Image.FromFile throw, and the control is not constructed.
            this.imagesCount = Image.FromFile(IOAnalysisIndicatorSetting.Default.txt_Image);
            this.imagePercent = Image.FromFile(IOAnalysisIndicatorSetting.Default.txt_Minutes);
            this.font = TextController.ConvertDispFontSizePoint2Pixel(new Font(FONT_FORMAT_MEIRYO, FONT_SIZE, FontStyle.Regular));

            ViewController.InitializeSoundButton(this.read_sBtn);
            // Fixes the bar range to 0..100 so Percent maps straight onto it and UpdateNecessary
            // can compare against PROGRESS_MAX.
            this.customProgressBar.Minimum = PROGRESS_MIN;
            this.customProgressBar.Maximum = PROGRESS_MAX;
            // Double buffering cuts flicker from the frequent partial repaints requested by
            // UpdateNecessary.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Paintイベント呼び出し時
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints the background first, so the text and images drawn afterwards appear
            // on top of it.
            base.OnPaint(e);

            //  バーを描く
            this.PaintProgress(e.Graphics);
        }

        /// <summary>
        /// カスタムプログレスバー描画処理（進捗部分）
        /// </summary>
        /// <param name="g"></param>
        /// <remarks>「進捗の処理」部分を描く</remarks>
        private void PaintProgress(Graphics g)
        {
            // Saves the text rendering hint, switches to anti-aliased text for the drawing below,
            // and puts the saved hint back at the end.
            try
            {

                // アンチエイリアス設定を保存
                System.Drawing.Text.TextRenderingHint prevTextRenderingHint = g.TextRenderingHint;

                // アンチエイリアス設定を変更
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                solidBrush = new SolidBrush(fontColor);

                // 枚数欄描かれたパーセンテージ以外の処理
                if (this.imagesCount != null)
                {
                    // Measures the count text so the count image can start just after it. The text
                    // is centred vertically on imageNum_pictureBox and moved 2 pixels down.
                    SizeF imageCountMS = g.MeasureString(this._imageCount, font);
                    g.DrawString(this._imageCount, font, solidBrush, this.customProgressBar.Location.X, (this.imageNum_pictureBox.Location.Y + (this.imageNum_pictureBox.Height - imageCountMS.Height) / 2) + 2f, StringFormat.GenericDefault);

                    g.PageUnit = GraphicsUnit.Pixel;
                    g.DrawImage(this.imagesCount, this.customProgressBar.Location.X + imageCountMS.Width, (this.imageNum_pictureBox.Location.Y + ((this.imageNum_pictureBox.Height - this.imagesCount.Height) / 2)), this.imagesCount.Width, this.imagesCount.Height);
                }

                // 桁数によって微妙に位置が違うため応急処置。
                int diffPosition;

                if (this.imagePercent != null)
                {
                    // The top of the percent image sits half a bar height above the bar. With the
                    // designer bar at Y 47 and height 14, this gives 40.
                    int pbarY = (this.customProgressBar.Location.Y - (this.customProgressBar.Height / 2));
                    g.DrawImage(this.imagePercent, this.customProgressBar.Location.X + this.customProgressBar.Width, pbarY, this.imagePercent.Width, this.imagePercent.Height);

                    // 進捗の位置調整
                    switch(this._percent.ToString().Length)
                    {
                        // Example with the designer bar at X 170 and width 280: 7% starts at 170 +
                        // 280 + 26 + percentOffset, 42% uses 14 and 100% uses 2.
                        case 1:
                            diffPosition = POSITION_DIFF_PATTERN1;
                            break;
                        case 2:
                            diffPosition = POSITION_DIFF_PATTERN2;
                            break;
                        default:
                            diffPosition = POSITION_DIFF_PATTERN3;
                            break;
                    }

                    // 進捗の文字サイズ取得
                    var percentSizeMS = g.MeasureString(this._percent.ToString(), font);

                    // The percent text is centred vertically on the percent image, using the
                    // height measured just above.
                    g.DrawString(this._percent.ToString(), font, solidBrush, this.customProgressBar.Location.X + this.customProgressBar.Width + diffPosition + percentOffset, pbarY + ((this.imagePercent.Height - percentSizeMS.Height) / 2f), StringFormat.GenericDefault);

                    // 残り時間の調整
                    if (this._remainingTime.ToString().Length == 1)
                    {
                        diffPosition = TIME_POSITION_BASE + 8;
                    }
                    else
                    {
                        diffPosition = TIME_POSITION_BASE;
                    }

                    // Measures the remaining time string, reusing the same variable, and adds the
                    // X offset from the settings to the base position.
                    percentSizeMS = g.MeasureString(_remainingTime.ToString(), font);
                    g.DrawString(this._remainingTime.ToString(), font, solidBrush, diffPosition + this.customProgressBar.Location.X + this.customProgressBar.Width + IOAnalysisIndicatorSetting.Default.remainingTime_drawOffsetPoint.X, pbarY + ((this.imagePercent.Height - percentSizeMS.Height) / 2f), StringFormat.GenericDefault);
                }

                // 保存したアンチエイリアス設定に戻す
                g.TextRenderingHint = prevTextRenderingHint;
            }
            finally
            {
                // Runs even when drawing throws, so each paint releases the brush it created.
                if (solidBrush != null)
                {
                    solidBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposedイベント(廃棄後)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IOAnalysisIndicator_Disposed(object sender, EventArgs e)
        {
            // Setting the fields to null makes the null checks in PaintProgress skip the images if
            // a paint arrives after disposal.
            if (this.imagesCount != null)
            {
                this.imagesCount.Dispose();
                this.imagesCount = null;
            }
            if (this.font != null)
            {
                this.font.Dispose();
                this.font = null;
            }
            if (this.imagePercent != null)
            {
                this.imagePercent.Dispose();
                this.imagePercent = null;
            }
            if (this.solidBrush != null)
            {
                this.solidBrush.Dispose();
            }
        }

        /// <summary>
        /// 進捗表示の再描画
        /// </summary>
        /// <remarks>完了時は全体を、それ以外は進捗表示の領域のみを再描画する</remarks>
        internal void UpdateNecessary()
        {
            // At 100 the whole control is repainted at once through Refresh. Otherwise only the
            // strip at (168, 41), 438 by 28, is invalidated, without child controls. That strip
            // encloses the designer progress bar at (170, 47) and the area to its right up to x
            // 606, which leaves out the read button at x 621.
            if (this._percent == PROGRESS_MAX)
            {
                this.Refresh();
                return;
            }

            this.Invalidate(new Rectangle(168, 41, 438, 28), false);
        }

        #endregion メソッド


        #region コントロールイベント処理

        /// <summary>
        /// 閲覧ボタンクリック時に発生するイベント１
        /// </summary>
        public event EventHandler OnReadClick;

        #region コントロールのイベント処理

        /// <summary>
        /// 閲覧ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void read_sBtn_Click(object sender, EventArgs e)
        {
            // Forwards the click with the button as sender; nothing happens when no handler is
            // attached.
            if (this.OnReadClick != null)
            {
                OnReadClick(sender, e);
            }
        }
        #endregion

        #endregion

        #region コンポーネントデザイナ生成コード
        /// <summary>
        /// Child controls created in InitializeComponent. The location and size of
        /// customProgressBar are the reference points for all the hand-drawn text.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CustomProgressBar customProgressBar;
        private System.Windows.Forms.PictureBox imageNum_pictureBox;
        private System.Windows.Forms.PictureBox reading_pictureBox;
        private ServiceApp.Common.CustomUserControl.SoundButton read_sBtn;

        /// <summary>
        /// Disposes the components container, which customProgressBar received when it was created,
        /// then lets the base dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls. Picture box positions, picture box sizes and every image come
        /// from IOAnalysisIndicatorSetting, while the button and progress bar use fixed coordinates
        /// that match the rectangle in UpdateNecessary. It also hooks the Disposed handler that
        /// frees the painting resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOAnalysisIndicator));
            this.imageNum_pictureBox = new System.Windows.Forms.PictureBox();
            this.reading_pictureBox = new System.Windows.Forms.PictureBox();
            this.read_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.customProgressBar = new YearAlbum.View.CustomProgressBar(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageNum_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reading_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // imageNum_pictureBox
            // 
            this.imageNum_pictureBox.BackgroundImage = Image.FromFile(IOAnalysisIndicatorSetting.Default.txt_ImgesNum);
            this.imageNum_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imageNum_pictureBox.Name = "imageNum_pictureBox";
            this.imageNum_pictureBox.TabIndex = 1;
            this.imageNum_pictureBox.TabStop = false;
            this.imageNum_pictureBox.Location = IOAnalysisIndicatorSetting.Default.imageNum_pictureBoxPoint;
            this.imageNum_pictureBox.Size = IOAnalysisIndicatorSetting.Default.imageNum_pictureBoxSize;
            // 
            // reading_pictureBox
            // 
            this.reading_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.reading_pictureBox.BackgroundImage = Image.FromFile(IOAnalysisIndicatorSetting.Default.txt_Reading);
            this.reading_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.reading_pictureBox.Name = "reading_pictureBox";
            this.reading_pictureBox.TabIndex = 2;
            this.reading_pictureBox.TabStop = false;
            this.reading_pictureBox.Location = IOAnalysisIndicatorSetting.Default.reading_pictureBoxPoint;
            this.reading_pictureBox.Size = IOAnalysisIndicatorSetting.Default.reading_pictureBoxSize;
            // 
            // read_sBtn
            // 
            this.read_sBtn.DisableBitmap = null;
            this.read_sBtn.DisableBitmapFilePath = IOAnalysisIndicatorSetting.Default.btn_read_d;
            this.read_sBtn.IsRepeat = false;
            this.read_sBtn.Location = new System.Drawing.Point(621, 22);
            this.read_sBtn.Name = "read_sBtn";
            this.read_sBtn.PushedBitmap = null;
            this.read_sBtn.PushedBitmapFilePath = IOAnalysisIndicatorSetting.Default.btn_read_c;
            this.read_sBtn.RepeatEventHandler = null;
            this.read_sBtn.RepeatInterval = 0;
            this.read_sBtn.Size = new System.Drawing.Size(123, 42);
            this.read_sBtn.TabIndex = 3;
            this.read_sBtn.UseVisualStyleBackColor = true;
            this.read_sBtn.WaitBitmap = null;
            this.read_sBtn.WaitBitmapFilePath = IOAnalysisIndicatorSetting.Default.btn_read_n;
            this.read_sBtn.Click += new System.EventHandler(this.read_sBtn_Click);
            // 
            // customProgressBar
            // 
            this.customProgressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.customProgressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(211)))), ((int)(((byte)(230)))));
            this.customProgressBar.Location = new System.Drawing.Point(170, 47);
            this.customProgressBar.Name = "customProgressBar";
            this.customProgressBar.Size = new System.Drawing.Size(280, 14);
            this.customProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.customProgressBar.TabIndex = 0;
            // 
            // IOAnalysisIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Image.FromFile(IOAnalysisIndicatorSetting.Default.bg_ImagePath);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.customProgressBar);
            this.Controls.Add(this.read_sBtn);
            this.Controls.Add(this.reading_pictureBox);
            this.Controls.Add(this.imageNum_pictureBox);
            this.Name = "IOAnalysisIndicator";
            this.Size = new System.Drawing.Size(776, 82);
            this.Disposed += new System.EventHandler(this.IOAnalysisIndicator_Disposed);
            ((System.ComponentModel.ISupportInitialize)(this.imageNum_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reading_pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
