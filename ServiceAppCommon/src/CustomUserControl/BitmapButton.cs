#define SAMPLE_LAYOUT

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ServiceApp.Common.CustomUserControl
{
    using ServiceApp.Common.CustomUserControl;
    /// <summary>
    /// Bitmap表示のみのボタンクラス(滅多にはいじらないので、ここにおきます。)
    /// </summary>
    public class BitmapButton : LoggingButton
    {
        #region 定数宣言
        private const string BUTTONID_FORMAT = "{0:D3}";
        private const int REPEAT_INTERVAL_UP = 1;
        #endregion

        #region 列挙型宣言
        /// <summary>
        /// ボタンの状態
        /// </summary>
        public enum BUTTON_STATE
        { 
            eWAIT,     /*ボタン状態：Enable状態（待機状態）*/
            ePUSH,     /*ボタン状態：ボタン押下状態*/
            eDISABLE,  /*ボタン状態：Disable状態*/
            eBLINK,    /*ボタン状態：点滅状態*/
            Wait = eWAIT, BUTTON_NORMAL = eWAIT, Pushed = ePUSH, BUTTON_DOWN = ePUSH, Disable = eDISABLE
        };
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region メンバー変数

        private string _waitBitmapFilePath;
        private string _pushedBitmapFilePath;
        private string _disableBitmapFilePath;

        protected Bitmap _waitBitmap;
        protected Bitmap _pushedBitmap;
        protected Bitmap _disableBitmap;

        protected Image _waitImage; 
        protected IntPtr _wait;
        
        protected Image _pushedImage; 
        protected IntPtr _pushed;
        
        protected Image _disableImage; 
        protected IntPtr _disable;  

        protected BUTTON_STATE _buttonState;  
        protected bool _mousePushed;     
        //連射機能用
        private Timer repeatTimer = null; 
        private bool _isRepeat;
        private EventHandler _event;
        private int _repeatInterval; 
        private int paseUpBorder = 0;
        private IntPtr _formHandler;

        #endregion

        #region プロパティ宣言

		/// <summary>
		/// Waitビットマップのビットマップ
		/// </summary>
        public Bitmap WaitBitmap
        {
            get { return _waitImage as Bitmap; }
            set
            {
                if (value != null)
                {
                    bool wasShown = (_waitImage != null && BackgroundImage == _waitImage);
                    if (_waitImage != null)
                    {
                        _waitImage.Dispose();
                    }

                    if (_waitBitmap != null)
                    {
                        _waitBitmap.Dispose();
                        //リソースリークを防止するためDIspose
                        DeleteObject(_wait);
                    }

                    _waitBitmap = value;
                    _wait = (IntPtr)_waitBitmap.GetHbitmap();
                    _waitImage = System.Drawing.Image.FromHbitmap(_wait);
                    if (wasShown)
                    {
                        BackgroundImage = _waitImage;
                    }
                }
            }
        }

		/// <summary>
		/// ボタン押下中のビットマップ
		/// </summary>
        public Bitmap PushedBitmap
        {
            get { return _pushedImage as Bitmap; }
            set
            {
                if (value != null)
                {
                    bool wasShown = (_pushedImage != null && BackgroundImage == _pushedImage);
                    if (_pushedImage != null)
                    {
                        _pushedImage.Dispose();
                    }

                    if (_pushedBitmap != null)
                    {
                        _pushedBitmap.Dispose();
                        //リソースリークを防止するためDIspose
                        DeleteObject(_pushed);
                    }

                    _pushedBitmap = value;
                    _pushed = (IntPtr)_pushedBitmap.GetHbitmap();
                    _pushedImage = System.Drawing.Image.FromHbitmap(_pushed);
                    if (wasShown)
                    {
                        BackgroundImage = _pushedImage;
                    }
                }
            }
        }


		/// <summary>
		/// ボタンDisave時ビットマップ
		/// </summary>
        public Bitmap DisableBitmap
        {
            get
            {
                return _disableImage as Bitmap;
            }
            set
            {
                if (value != null)
                {
                    bool wasShown = (_disableImage != null && BackgroundImage == _disableImage);
                    if (_disableImage != null)
                    {
                        _disableImage.Dispose();
                    }

                    if (_disableBitmap != null)
                    {
                        _disableBitmap.Dispose();
                        DeleteObject(_disable);
                    }

                    _disableBitmap = value;
                    _disable = (IntPtr)_disableBitmap.GetHbitmap();
                    _disableImage = System.Drawing.Image.FromHbitmap(_disable);
                    if (wasShown)
                    {
                        BackgroundImage = _disableImage;
                    }
                }
            }
        }

		/// <summary>
        /// Waitビットマップパスのプロパティ
		/// </summary>
        [Browsable(true)]
        public string WaitBitmapFilePath
        {
            get { return _waitBitmapFilePath; }
            set { _waitBitmapFilePath = value; }
        }
        
		/// <summary>
        /// ボタン押下中のビットマップパスのプロパティ
		/// </summary>
        [Browsable(true)]
        public string PushedBitmapFilePath
        {
            get { return _pushedBitmapFilePath; }
            set { _pushedBitmapFilePath = value; }
        }

        /// <summary>
        /// ボタンDisave時ビットマップパスのプロパティ
        /// </summary>
        [Browsable(true)]
        public string DisableBitmapFilePath
        {
            get { return _disableBitmapFilePath; }
            set { _disableBitmapFilePath = value; }
        }

        /// <summary>
        /// 連射機能が使われているかのフラグ
        /// </summary>
        public bool IsRepeat
        {
            get { return _isRepeat; }
            set { _isRepeat = value; }
        }

        /// <summary>
        /// 実行するイベントハンドラー
        /// </summary>
        public EventHandler RepeatEventHandler
        {
            get { return _event; }
            set { _event = value; }
        }

        /// <summary>
        /// 連射スピード
        /// </summary>
        public int RepeatInterval
        {
            get { return _repeatInterval; }
            set { _repeatInterval = value; }
        }

		/// <summary>
        /// ボタンの状態
		/// </summary>
        public BUTTON_STATE ButtonState
        {
            get { return _buttonState; }
        }
        #endregion

        #region DLL_Import宣言
        [DllImport("gdi32")]
        public static extern bool DeleteObject(IntPtr hObject);    //GDIオブジェクトの削除
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint SendMessage(IntPtr hWnd, uint uMsg, uint wParam, uint lParam);
        #endregion

        #region パブリックメソッド宣言

        /// <summary>
        /// 自動生成に必要
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// 参照イメージの再生性制御
        /// </summary>
        /// <param name="bs">ボタンの状態：ボタン状態：Disable状態、ボタン状態：ボタン押下状態、ボタン状態：Enable状態（待機状態）</param>
        public void InitializeBitmapButton(BUTTON_STATE bs)
        {
            ThrowExceptionWhenDisposed();
            SetStyle(ControlStyles.Selectable, false);
#if SAMPLE_LAYOUT
            //Bitmapの設定を再度読み込む
            if (_waitBitmapFilePath != null)
            {
                if (_waitImage != null)
                {
                    _waitImage.Dispose();
                }
                _waitImage = System.Drawing.Image.FromFile(_waitBitmapFilePath);
            }
            if (_pushedBitmapFilePath != null)
            {
                if (_pushedImage != null)
                {
                    _pushedImage.Dispose();
                }
                _pushedImage = System.Drawing.Image.FromFile(_pushedBitmapFilePath);
            }
            if (_disableBitmapFilePath != null)
            {
                if (_disableImage != null)
                {
                    _disableImage.Dispose();
                }
                _disableImage = System.Drawing.Image.FromFile(_disableBitmapFilePath);
            }
#endif
            //画像の再設定
            switch (bs)
            {
                case BUTTON_STATE.eWAIT:
                    if (this.Enabled)
                    {
                        ToWait();
                    }
                    else
                    {
                        ToDisable();
                    }
                    break;
                case BUTTON_STATE.ePUSH:
                    if (this.Enabled)
                    {
                        ToPush();
                    }
                    else
                    {
                        ToDisable();
                    }
                    break;
                case BUTTON_STATE.eDISABLE:
                    ToDisable();
                    break;
                default:
                    ToWait();
                    break;
            }                        
        }
        /// <summary>
        /// ボタンのイベントハンドラを登録する
        /// </summary>
        /// <param name="obj"></param>
        public void RegistBitmapButtonEventHandle(ref BitmapButton obj)
        {
            if (obj != null)
            {
                obj.MouseDown += new MouseEventHandler(bitmapButton_MouseDown);
                obj.MouseUp += new MouseEventHandler(bitmapButton_MouseUp);
                obj.EnabledChanged += new EventHandler(bitmapButton_EnabledChanged);
                obj.KeyDown += new KeyEventHandler(bitmapButton_KeyDown);
                obj.KeyUp += new KeyEventHandler(bitmapButton_KeyUp);
                obj.MouseMove += new MouseEventHandler(BitmapButton_MouseMove);
                obj.MouseLeave += new EventHandler(BitmapButton_MouseLeave);
                obj.MouseEnter += new EventHandler(BitmapButton_MouseEnter);
            }
        }
        /// <summary>
        /// 他のボタンの画像をコピーする
        /// </summary>
        /// <param name="bb"></param>
        public void CopyBitmap(BitmapButton bb)
        {
            ThrowExceptionWhenDisposed();
            if (bb != null)
            {
                if (bb._waitImage != null) _waitImage = (System.Drawing.Image)bb._waitImage.Clone();
                if (bb._pushedImage != null) _pushedImage = (System.Drawing.Image)bb._pushedImage.Clone();
                if (bb._disableImage != null) _disableImage = (System.Drawing.Image)bb._disableImage.Clone();
            }
        }

        public void SetRepeatPreparation(int interval, EventHandler eh)
        {
            _isRepeat = true;
            if (interval > 0)
            {
                _repeatInterval = interval;
            }
            else
            {
                _repeatInterval = 500;  //staticで保持しているメンバから入力されていなかった場合は500を挿し込む
            }
            if (eh != null)
            {
                _event = eh;
            }
        }
        #endregion

        #region Protectedメソッド#

        protected virtual void ToWait()        //Waitのイメージ状態
        {
            if (_waitImage != null)
            {
                BackgroundImage = _waitImage;
                this.Invalidate();
                _buttonState = BUTTON_STATE.eWAIT;
            }
        }

        protected virtual void ToPush()        //Pushingイメージ状態
        {
            ThrowExceptionWhenDisposed();

            if (_pushedImage != null)
            {
                BackgroundImage = _pushedImage;
                this.Invalidate();
                _buttonState = BUTTON_STATE.ePUSH;
            }
        }

        protected virtual void ToDisable()     //Disableイメージ状態
        {
            ThrowExceptionWhenDisposed();

            RepeatStop();
            if (_disableImage != null)
            {
                BackgroundImage = _disableImage;
                this.Invalidate();
                _buttonState = BUTTON_STATE.eDISABLE;
            }
        }

        public void SendRepeatMessage(Object sender, EventArgs e)
        {
            if (_formHandler == IntPtr.Zero)
            {
                _formHandler = this.FindForm().Handle;
            }
            SendMessage(_formHandler, 0x401, 0, 0);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntPtr FormHandler
        {
            get { return _formHandler; }
            set { _formHandler = value; }
        }      
        
        /// <summary>
        /// 連射の開始
        /// </summary>
        protected void RepeatStart()
        {
            if (_isRepeat && _repeatInterval > 0 && _event != null)
            {
                if (repeatTimer == null)
                {
                    repeatTimer = new Timer();
                }

                if (!repeatTimer.Enabled)
                {
                    repeatTimer.Tick += _event;
                    repeatTimer.Tick += PaseUp;
                    repeatTimer.Tick += SendRepeatMessage;
                    repeatTimer.Interval = _repeatInterval;
                    repeatTimer.Start();
                    paseUpBorder = 0;
                }
            }
        }

        private void PaseUp(Object sender, EventArgs e)
        {
            paseUpBorder++;
            
            if (paseUpBorder == REPEAT_INTERVAL_UP && repeatTimer != null)
            {
                repeatTimer.Interval = _repeatInterval / 10;
            }
        }
        /// <summary>
        /// 連射の取りやめ
        /// </summary>
        public void RepeatStop()
        {
            if (repeatTimer != null)
            {
                repeatTimer.Stop();
                if (_event != null)
                {
                    repeatTimer.Tick -= _event;
                }
                repeatTimer.Tick -= PaseUp;
                repeatTimer.Tick -= SendRepeatMessage;
                repeatTimer.Dispose();
                repeatTimer = null;
            }
        }
        
        /// <summary>
        /// OnGotFocusの消去(Tab移動の無力化)
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }

        /// <summary>
        /// リソースリーク対策としてイメージデータを手動で破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RepeatStop();
            }
            base.Dispose(disposing);

            if (_waitImage != null)
            {
                _waitImage.Dispose();
                DeleteObject(_wait);
                _waitImage = null;
                _wait = IntPtr.Zero;
            }
            if (_pushedImage != null)
            {
                _pushedImage.Dispose();
                DeleteObject(_pushed);
                _pushedImage = null;
                _pushed = IntPtr.Zero;
            }
            if (_disableImage != null)
            {
                _disableImage.Dispose();
                DeleteObject(_disable);
                _disableImage = null;
                _disable = IntPtr.Zero;
            }

            if (_waitBitmap != null)
            {
                _waitBitmap.Dispose();
            }

            if (_pushedBitmap != null)
            {
                _pushedBitmap.Dispose();
            }

            if (_disableBitmap != null)
            {
                _disableBitmap.Dispose();
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~BitmapButton()
        {
            Dispose(false);
        }

        #endregion

        #region リスナ

        protected void bitmapButton_EnabledChanged(object sender, EventArgs e)
        {
            if (Enabled)
            {
                ToWait();
            }
            else
            {
                ToDisable();
            }
        }

        private void bitmapButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                ToPush(); 
                RepeatStart(); 
                _mousePushed = true;
            }
        }

        private void bitmapButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                if (Enabled)
                {
                    ToWait();
                }
                else
                {
                    ToDisable();
                }
                RepeatStop();
                _mousePushed = false;
            }
        }

        protected void bitmapButton_KeyDown(object sender, KeyEventArgs e)
        { 
            if (e.KeyData == Keys.Space)
            {
                ToPush();
                RepeatStart();
            }
        }

        protected void bitmapButton_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                if (Enabled)
                {
                    ToWait();
                }
                else
                {
                    ToDisable();
                }
                RepeatStop();
            }
        }
        /// <summary>
        /// PUSHしているときに範囲外に移動するとParentOnWait_Buttonの状態
        /// になるための関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BitmapButton_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            Point landMarkPoint = new Point();
            bool pointInControll;
            landMarkPoint.X = this.Size.Width; 
            landMarkPoint.Y = this.Size.Height; //コントロールの右下端Pointをlandmark_pointへ代入
            pointInControll = false;
            if (0 < point.X && point.X < landMarkPoint.X && 0 < point.Y && point.Y < landMarkPoint.Y)
            {
                pointInControll = true;
            }

            if (pointInControll)
            {
                if (_mousePushed)
                {
                    ToPush();
                    RepeatStart();
                }
            }
            else
            {
                RepeatStop();
                ToWait();
            }
        }

        private void BitmapButton_MouseLeave(object sender, EventArgs e)
        {
            RepeatStop();
            if (Enabled)
            {
                ToWait();
            }
            else
            {
                ToDisable();
            }
        }

        private void BitmapButton_MouseEnter(object sender, EventArgs e)
        {
            _mousePushed = false;
        }

        #endregion

        /// <summary>
        /// 破棄済みの場合は例外を送出する
        /// </summary>
        private void ThrowExceptionWhenDisposed()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("BitmapButton");
            }
        }
    }
}
