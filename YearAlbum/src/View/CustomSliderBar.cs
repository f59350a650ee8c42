/*
 * Draws a horizontal slider from two image buttons: a wide background strip that moves the thumb
 * to a click, and a thumb that follows the mouse while dragged. The thumb's pixel position
 * _thumbLeft is the shared state: the Value setter and MoveThumb both compute it, OnPaint copies
 * it onto the thumb button, and MoveThumb also turns it back into _value, capped at
 * CanOperateimum. Mouse-down sets _thumbDown, a thumb move turns that into dragging, and the
 * thumb's mouse-up clears both and snaps Value to a multiple of SmallChange. ValueChanged is
 * raised after background clicks and drag moves, not when Value is set from code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using NorsaVex.Log;
using ServiceApp.Common.Exception;

namespace YearAlbum.View
{
    public partial class CustomSliderBar : ServiceCommonControlBase
    {
        /// <summary>
        /// dragボタン
        /// </summary>
        private SoundButton _sliderImageButton;
        /// <summary>
        /// 背景ボタン
        /// </summary>
        private SoundButton _bgImageButton;

        /// <summary>
        /// Used as a span taken off the range in both the value-to-pixel and the pixel-to-value
        /// conversion, not as a step size.
        /// </summary>
        protected int _largeChange = 10;
        /// <summary>
        /// Step that AdjustThumbLeft snaps Value to; zero turns the snap off.
        /// </summary>
        protected int _smallChange = 1;

        protected int _maximum = 100;

        /// <summary>
        /// アイコンイメージクリック時　dragボタンのつまみのgetter/setter
        /// </summary>
        protected int _canOperateimum;
        /// <summary>
        /// 最低値
        /// </summary>
        protected int _minimum;
        //現在の値
        protected int _value;

        /// <summary>
        /// マウスでのドラッグ許可のフラグ
        /// </summary>
        private bool _canOperation = true;

        /// <summary>
        /// Pixel offset subtracted from the mouse x in MoveThumb: the grab point inside the thumb
        /// for a thumb drag, or the thumb's own left for a background click.
        /// </summary>
        private int _nClickPoint;

        /// <summary>
        /// dragボタンの位置
        /// </summary>
        protected int _thumbLeft;
        /// <summary>
        /// _thumbDown is set by either mouse-down and gates MoveThumb; _thumbDragging is set on the
        /// first thumb move after it and stays on until the thumb's mouse-up.
        /// </summary>
        private bool _thumbDown;
        private bool _thumbDragging;

        public event EventHandler ValueChanged;

        /// <summary>
        /// Tickを追うたびに増える数の設定
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("LargeChange")]
        public int LargeChange
        {
            get
            {
                return _largeChange;
            }
            set 
            { 
                _largeChange = value; 
                Invalidate(); 
            }
        }

        /// <summary>
        /// TikMarkを超える数の設定
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("SmallChange")]
        public int SmallChange
        {
            get
            {
                return _smallChange;
            }
            set 
            { 
                _smallChange = value; 
                Invalidate(); 
            }
        }

        /// <summary>
        /// アイコンイメージクリック時　dragボタンのつまみのgetter/setter
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("CanOperateimum")]
        public int CanOperateimum
        {
            get
            {
                return _canOperateimum;
            }
            set
            {
                _canOperateimum = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 最低値、左端で止まる値の設定
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("Minimum")]
        public int Minimum
        {
            get
            {
                return _minimum;
            }
            set { _minimum = value; Invalidate(); }
        }

        /// <summary>
        /// 最高値、右端で止まる値の設定
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("Maximum")]
        public int Maximum
        {
            get
            {
                return _maximum;
            }
            set 
            { 
                _maximum = value; 
                Invalidate(); 
            }
        }

        /// <summary>
        /// 現在の値の設定
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("Value")]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;

                // 負荷軽減のためここで値チェックはしていない

                int sliderWidth = this.Width;
                int thumbWidth = _sliderImageButton.Width;
                int slideWidth2ThumbWidth = sliderWidth - thumbWidth;

                // Value-to-pixel mapping: with Width 341 and the 21-pixel thumb the track is 320
                // pixels; with Maximum 100, Minimum 0 and LargeChange 10 the divisor is 90, so
                // Value 45 gives 0.5 and _thumbLeft 160. A divisor of zero leaves the thumb at the
                // left edge.
                int valueDiff = Maximum - Minimum - LargeChange;

                float valuePercent = 0;
                if (valueDiff != 0)
                {
                    valuePercent = (float)_value / (float)valueDiff;
                }
                float thumbLeft = valuePercent * slideWidth2ThumbWidth;

                // Truncated to whole pixels; the thumb button itself moves only when OnPaint runs
                // after the Invalidate.
                _thumbLeft = (int)thumbLeft;
                Invalidate();
            }
        }
        /// <summary>
        /// マウスでのドラッグ許可のフラグ
        /// </summary>
        public bool CanOperation
        {
            get
            {
                return _canOperation;
            }
            set
            {
                // Each mouse handler except the thumb's mouse-up returns at once while this flag
                // is false.
                _canOperation = value;
                _sliderImageButton.Enabled = _canOperation;
            }
        }



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomSliderBar()
        {
            InitializeComponent();

            // In the designer the constructor stops here, before reading CommonData's config and
            // before the two buttons exist.
            if (DesignMode)
            {
                return;
            }

            int nRepeatInterval = CommonData.GetInstance().Config.RepeatButtonInterval;

            _sliderImageButton = new SoundButton();
            _sliderImageButton.Top = 0;
            _sliderImageButton.Left = 0;
            _sliderImageButton.Width = 21;
            _sliderImageButton.Height = 28;
            _sliderImageButton.WaitBitmapFilePath = CustomSliderBarSetting.Default.btn_Slider_UImagePath;
            _sliderImageButton.PushedBitmapFilePath = CustomSliderBarSetting.Default.btn_Slider_DImagePath;
            _sliderImageButton.DisableBitmapFilePath = CustomSliderBarSetting.Default.btn_Slider_GImagePath;

            ViewController.InitializeSoundButton(_sliderImageButton);

            _sliderImageButton.MouseMove += new MouseEventHandler(_sliderImageButton_MouseMove);
            _sliderImageButton.MouseDown += new MouseEventHandler(_sliderImageButton_MouseDown);
            _sliderImageButton.MouseUp += new MouseEventHandler(_sliderImageButton_MouseUp);

            // The thumb is added before the background, and OnPaint brings it to the front on each
            // paint so the strip lies beneath it.
            this.Controls.Add(_sliderImageButton);

            _bgImageButton = new SoundButton();
            _bgImageButton.Top = 7;
            _bgImageButton.Left = 0;
            _bgImageButton.Width = 341;
            _bgImageButton.Height = 11;
            _bgImageButton.WaitBitmapFilePath = CustomSliderBarSetting.Default.bg_SliderBar;
            _bgImageButton.PushedBitmapFilePath = CustomSliderBarSetting.Default.bg_SliderBar;
            _bgImageButton.DisableBitmapFilePath = CustomSliderBarSetting.Default.bg_SliderBar;

            ViewController.InitializeSoundButton(_bgImageButton);

            _bgImageButton.MouseDown +=new MouseEventHandler(CustomSliderBar_MouseDown);
            _bgImageButton.MouseUp +=new MouseEventHandler(CustomSliderBar_MouseUp);

            this.Controls.Add( _bgImageButton );

            this.Name = "CustomSliderBar";
            this.Width = 341;
            this.Height = 18;
            // The control cannot be narrower than the thumb, so the track length, Width minus
            // thumb width, stays at zero or more.
            this.MinimumSize = new Size(_sliderImageButton.Width, this.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int thumbLeft = _thumbLeft;
            thumbLeft = thumbLeft;

            _sliderImageButton.Left = thumbLeft;
            _sliderImageButton.BringToFront();
        }

        void CustomSliderBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_canOperation)
            {
                return;
            }
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);

            // With the thumb's Left equal to _thumbLeft, as OnPaint leaves it, x minus
            // _nClickPoint in MoveThumb reduces to e.X, so a click at 200 on the strip puts the
            // thumb's left edge at 200 before clamping.
            _nClickPoint = _thumbLeft;

            _thumbDown = true;
            _sliderImageButton.SendRepeatMessage(_sliderImageButton, null);
            MoveThumb(e.X + _sliderImageButton.Left);

            if (ValueChanged != null)
            {
                // Raised even when MoveThumb changed nothing, for example when Maximum is not
                // above Minimum.
                ValueChanged(this, new EventArgs());
            }

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
        }

        void CustomSliderBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_canOperation)
            {
                return;
            }

            // Only _thumbDown is cleared here; _thumbDragging is left as it is.
            _thumbDown = false;
        }

        void _sliderImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_canOperation)
            {
                return;
            }

            Point cursorPoint = this.PointToClient(Cursor.Position);
            int thumbLeft = _thumbLeft;
            // Records where inside the thumb the press landed, so dragging keeps that point under
            // the cursor; a cursor at 170 with _thumbLeft 160 stores 10.
            _nClickPoint = cursorPoint.X - thumbLeft;

            _thumbDown = true;
        }

        void _sliderImageButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_canOperation)
            {
                return;
            }

            if (_thumbDown)
            {
                this._thumbDragging = true;
            }
            if (_thumbDragging)
            {
                this._sliderImageButton.SendRepeatMessage(this._sliderImageButton, null);
                // e.X is relative to the thumb button, so adding its Left gives control
                // coordinates before MoveThumb subtracts the grab offset.
                MoveThumb(e.X + _sliderImageButton.Left);

                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
            }
        }

        private void MoveThumb(int x)
        {
            int valueDiff = Maximum - Minimum;

            int sliderWidth = this.Width;
            int thumbWidth = _sliderImageButton.Width;
            int nClickPoint = _nClickPoint;

            int nTmp = sliderWidth - thumbWidth;

            // Nothing moves unless a mouse-down is active, Maximum exceeds Minimum and the control
            // is wider than the thumb.
            if (_thumbDown == true && valueDiff > 0 && nTmp > 0)
            {
                int nMovePoint = x - nClickPoint;

                // 移動先位置を取得(左端調整)
                if (nMovePoint < 0)
                {
                    this._thumbLeft = nMovePoint = 0;
                }
                // 移動先位置を取得(右端調整)
                else if (nMovePoint > nTmp)
                {
                    // The target is clamped to 0 through the track length; on a 320-pixel track a
                    // target of 350 becomes 320 and -5 becomes 0.
                    this._thumbLeft = nMovePoint = nTmp;
                }
                else
                {
                    this._thumbLeft = x - nClickPoint;
                }

                // 取得したピクセル位置から現在値を算出する。
                float fVlaue = ((float)_thumbLeft) / (float)nTmp;
                // Pixel-to-value mapping: _thumbLeft 160 on a 320-pixel track is 0.5, times
                // Maximum 100 minus LargeChange 10 gives 45; Minimum is not part of this formula.
                float fSetPoint = fVlaue * (Maximum - LargeChange);

                // アイコンイメージクリック時、制限付きドラッグ
                if (((int)fSetPoint) > this._canOperateimum)
                {
                    // Past the CanOperateimum cap the value is held at the cap and the thumb
                    // pulled back to it; a cap of 30 with Maximum 100 on a 320-pixel track gives
                    // _value 30 and _thumbLeft 96.
                    this._value = _canOperateimum;
                    this._thumbLeft = (int)((float)nTmp * ((float)_canOperateimum / (float)Maximum));
                }
                else
                {
                    this._value = (int)fSetPoint;
                }

                Invalidate();
                // Update repaints at once, so OnPaint moves the thumb during the drag rather than
                // after it.
                Update();
            }
        }

        void _sliderImageButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears both flags without checking CanOperation, then snaps the position.
            _thumbDown = false;
            _thumbDragging = false;
            AdjustThumbLeft();
        }

        /// <summary>
        /// dragボタンの現在地調整処理
        /// </summary>
        public void AdjustThumbLeft()
        {
            int smallChange = SmallChange;
            int maximum = Maximum;
            int minimum = Minimum;

            if (smallChange != 0)
            {
                int value = Value;
                // Integer division rounds toward zero: with SmallChange 5, Value 37 becomes 35,
                // and assigning through the Value setter recomputes _thumbLeft and repaints;
                // ValueChanged is not raised for the snap.
                Value = (value / smallChange * smallChange);
            }
        }
    }
}
