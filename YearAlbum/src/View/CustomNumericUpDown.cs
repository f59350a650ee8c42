/*
 * Renders a numeric up/down control made of two sound buttons with a value drawn between them,
 * either as a plain number or as a font size. Host code sets the range, step, image paths and, for
 * font size, the TextData, page, frame and screen ID before the control loads; the Load handler
 * then resolves the images and clamps the value. Each up or down click, including repeats from a
 * held button, runs ChangeShowValue, then UpdateShowText to refresh button states and repaint,
 * then raises the direction event followed by onValueChange. OnPaint draws the value itself and
 * uses the hidden picture box only for its position, size and background image.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using NorsaVex.Log;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    public partial class CustomNumericUpDown : ServiceCommonControlBase
    {
        /// <summary>
        /// ボタン長押し判定時間[ms]
        /// </summary>
        private const int LONG_PUSHED_TRIGGER_TIME = 1000;

        /// <summary>
        /// ボタンリピート間隔[ms]
        /// </summary>
        private const int REPEAT_INTERVAL = 500;

        #region プロパティ

        /// <summary>
        /// テキストの種類
        /// </summary>
        private TEXT_TYPE _TextShowType = TEXT_TYPE.None;
        /// <summary>
        /// 現在値
        /// </summary>
        private double _DisplayValue = 0;
        /// <summary>
        /// +操作一回の変化量
        /// </summary>
        private int _ChangePerStep = 1;
        /// <summary>
        /// 最小値
        /// </summary>
        private int _MinValue = 0;
        /// <summary>
        /// 最大値
        /// </summary>
        private int _MaxValue = 0;
        /// <summary>
        /// ボタン上操作可否
        /// </summary>
        private bool _UpButtonEnable = true;
        /// <summary>
        /// ボタン下操作可否
        /// </summary>
        private bool _DownButtonEnable = true;
        /// <summary>
        /// 数値表示下背景画像パス
        /// </summary>
        private string _TextBackgroudImage = string.Empty;
        /// <summary>
        /// ボタン上非操作画像パス
        /// </summary>
        private string _UpWaitImage = string.Empty;
        /// <summary>
        /// ボタン上押下画像パス
        /// </summary>
        private string _UpPushedImage = string.Empty;
        /// <summary>
        /// ボタン上操作不可時の画像パス
        /// </summary>
        private string _UpDisableImage = string.Empty;
        /// <summary>
        /// ボタン下非操作画像パス
        /// </summary>
        private string _DownWaitImage = string.Empty;
        /// <summary>
        /// ボタン下押下画像パス
        /// </summary>
        private string _DownPushedImage = string.Empty;
        /// <summary>
        /// ボタン下操作不可時の画像パス
        /// </summary>
        private string _DownDisableImage = string.Empty;
        /// <summary>
        /// テキストの種類
        /// </summary>
        public TEXT_TYPE TextShowType
        {
            get { return _TextShowType; }
            set { _TextShowType = value; }
        }
        /// <summary>
        /// 数値表示テキスト
        /// </summary>
        public double DisplayValue
        {
            get { return _DisplayValue; }
            // No clamping or repaint happens here; call DisplayRefresh afterwards to bring the
            // value into range, update the buttons and redraw.
            set { _DisplayValue = value; }
        }
        /// <summary>
        /// 最小値
        /// </summary>
        public int MinValue
        {
            get { return _MinValue; }
            set { _MinValue = value; }
        }
        /// <summary>
        /// 最大値
        /// </summary>
        public int MaxValue
        {
            get { return _MaxValue; }
            // MinValue and MaxValue both start at 0, so until they are set the value is clamped to
            // 0 and both buttons end up disabled.
            set { _MaxValue = value; }
        }
        /// <summary>
        /// 値の変化幅
        /// </summary>
        public int ChangePerStep
        {
            get { return _ChangePerStep; }
            // Used only in plain-number mode; font-size mode passes a fixed offset of 1 or -1 to
            // the text controller instead.
            set { _ChangePerStep = value; }
        }
        /// <summary>
        /// ボタン上操作可否
        /// </summary>
        public bool UpButtonEnable
        {
            get { return _UpButtonEnable; }
            // Only a true value triggers an immediate refresh once the control is created; a false
            // value takes effect at the next UpdateButtonEnable call, such as after a click or
            // DisplayRefresh.
            set { _UpButtonEnable = value; if (value && this.Created) UpdateButtonEnable(); }
        }
        /// <summary>
        /// ボタン下操作可否
        /// </summary>
        public bool DownButtonEnable
        {
            get { return _DownButtonEnable; }
            set { _DownButtonEnable = value; if (value && this.Created) UpdateButtonEnable(); }
        }
        /// <summary>
        /// 数値表示テキスト背景画像
        /// </summary>
        public string TextBackgroudImage
        {
            get { return _TextBackgroudImage; }
            // An empty string falls back to the settings path; this is read only in the Load
            // handler, so changing it later has no visible effect.
            set { _TextBackgroudImage = value; }
        }
        /// <summary>
        /// ボタン上非押下時画像パス
        /// </summary>
        public string UpWaitImage
        {
            get { return _UpWaitImage; }
            // For all six button image paths, an empty string keeps the default chosen in the Load
            // handler, and they are read only there.
            set { _UpWaitImage = value; }
        }
        /// <summary>
        /// ボタン上押下時画像パス
        /// </summary>
        public string UpPushedImage
        {
            get { return _UpPushedImage; }
            set { _UpPushedImage = value; }
        }
        /// <summary>
        /// ボタン上操作不可時画像パス
        /// </summary>
        public string UpDisableImage
        {
            get { return _UpDisableImage; }
            set { _UpDisableImage = value; }
        }
        /// <summary>
        /// ボタン下非押下時画像パス
        /// </summary>
        public string DownWaitImage
        {
            get { return _DownWaitImage; }
            set { _DownWaitImage = value; }
        }
        /// <summary>
        /// ボタン下押下時画像パス
        /// </summary>
        public string DownPushedImage
        {
            get { return _DownPushedImage; }
            set { _DownPushedImage = value; }
        }
        /// <summary>
        /// ボタン下操作不可時画像パス
        /// </summary>
        public string DownDisableImage
        {
            get { return _DownDisableImage; }
            set { _DownDisableImage = value; }
        }
        /// <summary>
        /// テキストコントローラ
        /// </summary>
        private TextData _fontTextData;
        /// <summary>
        /// フォントサイズ変更時に使用するTextData
        /// </summary>
        public TextData FontTextData
        {
            get { return _fontTextData; }
            // Must be set before any click in FontSize mode, otherwise ChangeShowValue logs an
            // error and throws.
            set { _fontTextData = value; }
        }
        /// <summary>
        /// フォントフォームでテキスト変更時に使用するページ
        /// </summary>
        private Page _currentPage;
        /// <summary>
        /// フォントフォームでテキスト変更時に使用するページ
        /// </summary>
        public Page CurrentPage
        {
            // Page, frame, screen ID and IsUndoEnable are read only when ChangeShowValue pushes an
            // undo entry in font-size mode.
            set { _currentPage = value; }
        }
        /// <summary>
        /// フォントフォームでテキスト変更時に使用するフレーム
        /// </summary>
        private Frame _currentFrame;
        /// <summary>
        /// フォントフォームでテキスト変更時に使用するフレーム
        /// </summary>
        public Frame CurrentFrame
        {
            set { _currentFrame = value; }
        }
        /// <summary>
        /// 現在の画面ID
        /// </summary>
        private string _currentScreenID = string.Empty;
        /// <summary>
        /// 現在の画面ID
        /// </summary>
        public string CurrentScreenID
        {
            set { _currentScreenID = value; }
        }
        /// <summary>
        /// アンドウ用スタックをつむかどうか
        /// </summary>
        private bool _isUndoEnable;
        /// <summary>
        /// アンドウ用スタックをつむかどうか
        /// </summary>
        public bool IsUndoEnable
        {
            set { _isUndoEnable = value; }
        }
        #endregion

        #region イベント定義

        /// <summary>
        /// ボタン上押下時ハンドラ
        /// </summary>
        public event EventHandler onUpClick = null;
        /// <summary>
        /// ボタン下ボタン下押下時ハンドラ
        /// </summary>
        public event EventHandler onDownClick = null;
        /// <summary>
        /// 値変更時ハンドラ
        /// </summary>
        public event EventHandler onValueChange = null;
        #endregion

        /// <summary>
        /// フォントパラメータ記憶変数
        /// </summary>
        private System.Drawing.Color enableFontColor = Color.FromArgb(51, 51, 51);
        private System.Drawing.Color disableFontColor = System.Drawing.Color.LightGray;
        /// <summary>
        /// The brush starts in the enabled color; OnPaint changes its Color in place rather than
        /// creating a brush per paint, and Dispose releases it.
        /// </summary>
        private System.Drawing.SolidBrush fontColorSolidBrush = new System.Drawing.SolidBrush(Color.FromArgb(51, 51, 51));

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomNumericUpDown()
        {
            InitializeComponent();

            ViewController.InitializeSoundButton(btnUp);
            ViewController.InitializeSoundButton(btnDown);

            // A negative configured interval falls back to REPEAT_INTERVAL (500 ms); zero and
            // positive values are used as they are.
            int repeatIntervalTime = YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RepeatButtonInterval;
            if (repeatIntervalTime < 0)
            {
                repeatIntervalTime = REPEAT_INTERVAL;
            }
            // Repeats from a held button call the same handlers as a click, so each repeat step
            // changes the value and raises the events.
            this.btnUp.SetRepeatPreparation(repeatIntervalTime, new EventHandler(btnUp_Click));
            this.btnDown.SetRepeatPreparation(repeatIntervalTime, new EventHandler(btnDown_Click));

            //ちらつき防止対策
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // UserPaint lets OnPaint draw the value text itself; double buffering with
            // AllPaintingInWmPaint paints off-screen in a single pass.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomNumericUpDown_Load(object sender, EventArgs e)
        {
            //コントロールのテキストを作成
            UpdateShowText();

            //背景の設定
            string bgPath = (_TextBackgroudImage != string.Empty) ? _TextBackgroudImage : CustomNumericUpDownSetting.Default.bg_TextImagePath;
            // The property path wins over the settings path; an empty result hides the text
            // background. Image.FromFile throws if the file cannot be loaded.
            if (bgPath != string.Empty)
            {
                // The picture box stays hidden, as set in the designer; the image is kept only so
                // OnPaint can draw it under the text.
                this.picTextBg.BackgroundImage = System.Drawing.Image.FromFile(bgPath);
                this.picTextBg.BackgroundImageLayout = ImageLayout.Stretch;
            }
            else
            {
                this.picTextBg.BackColor = Color.Transparent;
                this.picTextBg.Visible = false;
            }


            ////ボタン上項目欄の設定
            string img = (_TextShowType != TEXT_TYPE.FontSize) ? this.btnUp.WaitBitmapFilePath : CustomNumericUpDownSetting.Default.bt_PlusImagePath_N;
            // Each image is chosen in two steps: the explicit property if not empty, otherwise the
            // plus-image settings path for FontSize, or for any other type the arrow path the
            // designer already assigned. For example, FontSize with UpWaitImage empty gives
            // bt_PlusImagePath_N.
            string upWaitImage = (_UpWaitImage != string.Empty) ? _UpWaitImage : img;
            this.btnUp.WaitBitmapFilePath = upWaitImage;

            string uppImg = (_TextShowType != TEXT_TYPE.FontSize) ? this.btnUp.PushedBitmapFilePath : CustomNumericUpDownSetting.Default.bt_PlusImagePath_C;
            string upPushedImage = (_UpPushedImage != string.Empty) ? _UpPushedImage : uppImg;
            this.btnUp.PushedBitmapFilePath = upPushedImage;

            string updImg = (_TextShowType != TEXT_TYPE.FontSize) ? this.btnUp.DisableBitmapFilePath : CustomNumericUpDownSetting.Default.bt_PlusImagePath_D;
            string upDisableImage = (_UpDisableImage != string.Empty) ? _UpDisableImage : updImg;
            this.btnUp.DisableBitmapFilePath = upDisableImage;

            //サウンド機能追加
            ViewController.InitializeSoundButton(btnUp);


            ////ボタン下項目欄の設定
            string wImg = (_TextShowType != TEXT_TYPE.FontSize) ? this.btnDown.WaitBitmapFilePath : CustomNumericUpDownSetting.Default.bt_MinusImagePath_N;
            // The down button follows the same rule, using the minus-image settings paths for
            // FontSize.
            string downWaitImage = (_DownWaitImage != string.Empty) ? _DownWaitImage : wImg;
            this.btnDown.WaitBitmapFilePath = downWaitImage;

            string dwnImg = (_TextShowType != TEXT_TYPE.FontSize) ? this.btnDown.PushedBitmapFilePath : CustomNumericUpDownSetting.Default.bt_MinusImagePath_C;
            string downPushedImage = (_DownPushedImage != string.Empty) ? _DownPushedImage : dwnImg;
            this.btnDown.PushedBitmapFilePath = downPushedImage;

            string ddImg = (_TextShowType != TEXT_TYPE.FontSize) ? this.btnDown.DisableBitmapFilePath : CustomNumericUpDownSetting.Default.bt_MinusImagePath_D;
            string downDisableImage = (_DownDisableImage != string.Empty) ? _DownDisableImage : ddImg;
            this.btnDown.DisableBitmapFilePath = downDisableImage;

            //サウンド機能追加
            ViewController.InitializeSoundButton(btnDown);

            //現在値が最小～最大値を超えているなら、範囲内になるよう補正
            if (_DisplayValue < MinValue)
            {
                // The minimum is checked first, so if MinValue exceeds MaxValue a low value
                // becomes MinValue even though that is above MaxValue. Example: min 5, max 3,
                // value 0 gives 5.
                _DisplayValue = MinValue;
            }
            else if (_DisplayValue > MaxValue)
            {
                _DisplayValue = MaxValue;
            }

            // Called directly, unlike through UpdateShowText, which skips the refresh while
            // Created is false.
            UpdateButtonEnable();
        }
        /// <summary>
        /// ボタン上ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUp_Click(object sender, EventArgs e)
        {
            // The value changes before UpdateShowText and the events, so onUpClick and
            // onValueChange handlers read the new DisplayValue. In font-size mode this can throw
            // when FontTextData is null, and then no event is raised.
            ChangeShowValue(UP_DOWN_DIRECTION.Up);
            UpdateShowText();
            // onUpClick always fires before onValueChange, and both fire even when ChangeShowValue
            // left the value unchanged, for example when ChangeFontSize returns false.
            if (onUpClick != null) onUpClick(sender, e);
            if (onValueChange != null) onValueChange(sender, e);
        }

        /// <summary>
        /// ボタン下ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Mirrors btnUp_Click with the Down direction and onDownClick.
            ChangeShowValue(UP_DOWN_DIRECTION.Down);
            UpdateShowText();
            if (onDownClick != null) onDownClick(sender, e);
            if (onValueChange != null) onValueChange(sender, e);
        }

        /// <summary>
        /// 現在の数値欄再描須要求発生時処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Text.TextRenderingHint previous = e.Graphics.TextRenderingHint;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            //数値表示欄の表示
            string showText = this.GetShowText((int)_DisplayValue);

            //文字を描画
            Font tempFont = null;
            try
            {
                // The value is cast to int before formatting, which truncates toward zero, so 10.5
                // shows as 10, or 10pt in font-size mode. GetShowText always returns at least one
                // digit, so this branch runs on every paint.
                if (!string.IsNullOrEmpty(showText))
                {
                    if (this.Enabled)
                    {
                        //Enabled判定：フォント色を変更する必要があるか?
                        Color currentFontColor = this.fontColorSolidBrush.Color;
                        // Comparing ARGB values avoids resetting the brush color on every paint; a
                        // disabled control draws in LightGray.
                        if (currentFontColor.ToArgb() != this.enableFontColor.ToArgb())
                        {
                            //有効なフォント色で再構築する
                            this.fontColorSolidBrush.Color = this.enableFontColor;
                        }
                    }
                    else
                    {
                        if (this.fontColorSolidBrush.Color.ToArgb() != this.disableFontColor.ToArgb())
                        {
                            //無効時のフォント色に変更する.
                            this.fontColorSolidBrush.Color = this.disableFontColor;
                        }
                    }

                    //文字サイズを計測
                    tempFont = new Font("メイリオ　レギュラー", 13f);
                    // The font returned by TextController.ConvertDispFontSizePoint2Pixel is used
                    // for both measuring and drawing and is disposed in the finally block.
                    tempFont = TextController.ConvertDispFontSizePoint2Pixel(tempFont);
                    SizeF textSize = e.Graphics.MeasureString(showText, tempFont);

                    //描画位置決定
                    int strokeX = this.picTextBg.Location.X + (int)(this.picTextBg.Width - textSize.Width) / 2;
                    // Each offset casts the difference to int before halving with integer
                    // division. With the designer layout, picTextBg at (0,35) sized 64x31 and text
                    // measuring 30.5x20, X = 0 + 33/2 = 16 and Y = 35 + 11/2 = 40.
                    int strokeY = this.picTextBg.Location.Y + (int)(this.picTextBg.Height - textSize.Height) / 2;

                    if ((this.picTextBg.BackgroundImage != null) && (this.picTextBg != null))
                    {
                        // Drawn at the fixed point (0,35), which matches the picture box location
                        // from the designer, and before the text so the text lands on top.
                        e.Graphics.DrawImage(this.picTextBg.BackgroundImage, 0, 35, this.picTextBg.Width, this.picTextBg.Height);
                    }
                    if (!string.IsNullOrEmpty(showText))
                    {
                        //文字列を表示
                        e.Graphics.DrawString(showText, tempFont, this.fontColorSolidBrush, strokeX, strokeY);
                    }
                }
            }
            finally
            {
                // Runs even if measuring or drawing throws, so the per-paint font is not left
                // undisposed.
                if (tempFont != null)
                {
                    tempFont.Dispose();
                    tempFont = null;
                }
            }

            // Restored before base.OnPaint so Paint event handlers see the original hint rather
            // than AntiAlias.
            e.Graphics.TextRenderingHint = previous;
            base.OnPaint(e);
        }

        /// <summary>
        /// TextDataの更新
        /// </summary>
        /// <returns></returns>
        public void ChangeShowValue(UP_DOWN_DIRECTION direction)
        {
            // Font-size mode changes the TextData through the text controller and reads the
            // resulting size back; MinValue, MaxValue and ChangePerStep are not applied to the new
            // size here.
            if (_TextShowType == TEXT_TYPE.FontSize)
            {
                const string errMsg = "TextData for fontsize change is null.";
                // A missing TextData is logged at ERROR level and then thrown as
                // ServiceAppException, so the exception reaches the click handler's caller.
                if (_fontTextData == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, errMsg);
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.COMMON_ERROR, errMsg);
                }
                //変数セット
                int fontSizeOffsetValue = 0;
                if (direction == UP_DOWN_DIRECTION.Up)
                {
                    fontSizeOffsetValue = 1;
                }
                else
                {
                    fontSizeOffsetValue = -1;
                }

                //Undo用にUndoStackに保存する
                if (_isUndoEnable == true)
                {
                    // Without a frame the ID is -1, which the cast turns into ulong.MaxValue
                    // (18446744073709551615) in the default unchecked context.
                    ulong frameInstanceID = (ulong)(_currentFrame != null ? (long)_currentFrame.FrameInstanceId : -1L);
                    // The undo entry is pushed before the size changes, so it is pushed even when
                    // ChangeFontSize then returns false.
                    UndoController.PushUndoStack(ServiceData.GetInstance().CommonData.PhotoBook,
                                                _currentPage,
                                                frameInstanceID,
                                                _currentScreenID,
                                                true);
                }
                //フォントサイズ変更操作
                var bookMaker = ControllerContainer.Instance();
                double newFontSize = 0;
                // Only a true result updates _DisplayValue; on false the shown value stays as it
                // was.
                if (bookMaker.TextController.ChangeFontSize(_fontTextData, fontSizeOffsetValue, null, false, out newFontSize)) //要求フォントサイズにできた。
                {
                    //エディタ反映用データの完成（親コントローラに値を変える）
                    _DisplayValue = newFontSize;
                }
            }
            else
            {
                if (direction == UP_DOWN_DIRECTION.Up)
                {
                    // Example: value 8, step 5, MaxValue 10 gives Min(13, 10) = 10. Only the upper
                    // bound is applied going up, so a value below MinValue rises by one step
                    // without being lifted to MinValue.
                    this.DisplayValue = Math.Min(this.DisplayValue + this.ChangePerStep, MaxValue);
                }
                else
                {
                    // Down mirrors this against MinValue: value 2, step 5, MinValue 0 gives
                    // Max(-3, 0) = 0.
                    this.DisplayValue = Math.Max(this.DisplayValue - this.ChangePerStep, MinValue);
                }
            }
        }
        /// <summary>
        /// CustomNumericUpDownのテキスト部分更新
        /// </summary>
        public void UpdateShowText()
        {
            // Before the control is created this does nothing at all; the Load handler and
            // DisplayRefresh call UpdateButtonEnable themselves.
            if (this.Created)
            {
                UpdateButtonEnable();
                // Invalidate only queues a repaint; the text itself is drawn later by OnPaint.
                this.Invalidate();
            }
        }

        /// <summary>
        /// テキスト文表示取得
        /// </summary>
        /// <param name="value">現在値</param>
        /// <returns>テキスト文表示</returns>
        public string GetShowText(int value)
        {
            string currentValueText = string.Empty;
            if (_TextShowType == TEXT_TYPE.FontSize)
            {
                // Example: value 12 gives "12pt" in font-size mode and "12" otherwise.
                currentValueText = value.ToString() + "pt";
            }
            else
            {
                currentValueText = value.ToString();
            }

            return currentValueText;
        }

        /// <summary>
        /// ボタン操作可否更新
        /// </summary>
        protected void UpdateButtonEnable()
        {
            //ボタン上ボタン
            if (_DisplayValue >= _MaxValue)
            {
                // At or above MaxValue the up button is disabled whatever UpButtonEnable says;
                // below it, the flag decides.
                this.btnUp.Enabled = false;
            }
            else
            {
                this.btnUp.Enabled = _UpButtonEnable;
            }

            //ボタン下ボタン
            if (_DisplayValue <= _MinValue)
            {
                // At or below MinValue the down button is disabled regardless of DownButtonEnable.
                this.btnDown.Enabled = false;
            }
            else
            {
                // Like the up button, the down button follows the flag's value.
                this.btnDown.Enabled = _DownButtonEnable;
            }
        }

        /// <summary>
        /// ボタン上下操作一括不可
        /// </summary>
        public void SetAllEnable(bool enable)
        {
            // Goes through the properties, so passing true refreshes the buttons once the control
            // is created, while false applies at the next UpdateButtonEnable call.
            this.UpButtonEnable = enable;
            this.DownButtonEnable = enable;
        }

        /// <summary>
        /// Applies a DisplayValue, MinValue or MaxValue set after load: it clamps with the same
        /// minimum-first rule as Load, updates both buttons and queues a repaint, and unlike
        /// UpdateShowText it runs even before the control is created.
        /// </summary>
        public void DisplayRefresh()
        {
            //現在値が最小～最大値を超えているなら、範囲内になるよう補正
            if (_DisplayValue < MinValue)
            {
                _DisplayValue = MinValue;
            }
            else if (_DisplayValue > MaxValue)
            {
                _DisplayValue = MaxValue;
            }

            UpdateButtonEnable();

            this.Invalidate();
        }

        /// <summary>
        /// Disposes the designer components and the text brush; the brush is set to null so a
        /// second dispose call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (this.fontColorSolidBrush != null)
                {
                    this.fontColorSolidBrush.Dispose();
                    this.fontColorSolidBrush = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
