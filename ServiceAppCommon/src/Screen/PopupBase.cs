/*
 * Provides a borderless popup form that covers the owner's working area with a darkened snapshot
 * of the screen behind it. Its content screen is created lazily by an overridable factory. Showing
 * and closing are animated through AnimateWindow, using per-direction style, direction and
 * duration settings: index 0 is hide, index 1 is show. The form registers for session-change
 * notifications so it knows when the workstation is locked. Taking the snapshot waits for any
 * running screensaver to stop and for the lock to clear. Activation starts and deactivation stops
 * a timeout timer, and the notification registration is removed when the handle is destroyed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Screen
{
    public class PopupBase :
        ServiceFormBase
    {
        /// <summary>
        /// Flag values passed as dwFlags to AnimateWindow. A style, a direction and AW_ACTIVATE or
        /// AW_HIDE are combined with bitwise OR.
        /// </summary>
        [Flags]
        private enum AnimationStyle
        {
            AW_NONE = 0,
            AW_HOR_POSITIVE = 0x00000001,
            AW_HOR_NEGATIVE = 0x00000002,
            AW_VER_POSITIVE = 0x00000004,
            AW_VER_NEGATIVE = 0x00000008,
            AW_CENTER = 0x00000010,
            AW_HIDE = 0x00010000,
            AW_ACTIVATE = 0x00020000,
            AW_SLIDE = 0x00040000,
            AW_BLEND = 0x00080000,
        }

        /// <summary>
        /// Returns zero on failure. GetHalfTransImage uses it to poll, through lpvParam, whether a
        /// screensaver is running.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll",
            EntryPoint = "SystemParametersInfo",
            CharSet = CharSet.Auto)]
        public static extern int SystemParametersInfo(int uAction,
            int uParam, ref int lpvParam, int fuWinIni);
        const int SPI_GETSCREENSAVERRUNNING = 114;

        /// <summary>
        /// Indexed by the integer value of a FormAnimationStyle, so the entries must follow that
        /// enum's order. The first two positions both give no style flag.
        /// </summary>
        private static AnimationStyle[] FormAnimationStyleToStyle = new AnimationStyle[]
        {
            AnimationStyle.AW_NONE,
            AnimationStyle.AW_NONE,
            AnimationStyle.AW_SLIDE,
            AnimationStyle.AW_BLEND,
        };

        /// <summary>
        /// Indexed by the integer value of a FormAnimationDirection. Diagonal directions combine
        /// one horizontal and one vertical bit, and the first two positions give no movement or
        /// centre expansion.
        /// </summary>
        private static AnimationStyle[] FormAnimationDirectionToStyle = new AnimationStyle[]
        {
            AnimationStyle.AW_NONE,
            AnimationStyle.AW_CENTER,
            AnimationStyle.AW_HOR_POSITIVE,
            AnimationStyle.AW_HOR_NEGATIVE,
            AnimationStyle.AW_VER_POSITIVE,
            AnimationStyle.AW_VER_NEGATIVE,
            AnimationStyle.AW_HOR_POSITIVE | AnimationStyle.AW_VER_POSITIVE,
            AnimationStyle.AW_HOR_POSITIVE | AnimationStyle.AW_VER_NEGATIVE,
            AnimationStyle.AW_HOR_NEGATIVE | AnimationStyle.AW_VER_POSITIVE,
            AnimationStyle.AW_HOR_NEGATIVE | AnimationStyle.AW_VER_NEGATIVE,
        };

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each array has two slots: index 0 holds the hide settings and index 1 the show settings.
        /// The Show and Hide properties read and write those slots.
        /// </summary>
        private FormAnimationStyle[] _animationStyle = new FormAnimationStyle[2];
        private FormAnimationDirection[] _animationDirection = new FormAnimationDirection[2];
        private uint[] _animationSpeedMSec = new uint[2];


        #region 初期化処理



        #region Form の設定

        /// <summary>
        /// インスタンスを初期化し、アニメーション効果の初期設定を行います。
        /// </summary>
        public PopupBase(System.ComponentModel.CancelEventHandler handler)
        {
            // Designer setup runs first, then the defaults below. After them the constructor
            // subscribes the handler to ProcessExitConfirm and registers this window for session
            // notifications. Reading Handle there creates the window handle early. If registration
            // fails, an exception is thrown from the last Win32 error, so construction fails.
            InitializeComponent();

            HasTextInputControl = false;
            // Alpha used for the black overlay drawn over the screen snapshot. At 0.5, each colour
            // channel of the captured screen is roughly halved.
            AlphaValue = 0.5f;
            ShowAnimationStyle = FormAnimationStyle.Blend;
            // Show and hide durations both come from the shared configuration, so the fade speed
            // is not fixed in this class.
            ShowAnimationSpeedMSec = ServiceApp.Common.Data.CommonData.GetInstance().Config.PopupFadeSpeed;
            ShowAnimationDirection = FormAnimationDirection.RightTopToLeftBottom;
            HideAnimationStyle = FormAnimationStyle.Blend;
            HideAnimationSpeedMSec = ServiceApp.Common.Data.CommonData.GetInstance().Config.PopupFadeSpeed;
            HideAnimationDirection = FormAnimationDirection.TopToBottom;

            // These lines run after InitializeComponent, so CenterParent overrides the Manual
            // start position set there. Popup_Load later sets the bounds explicitly.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;

            //Closingイベントの登録
            this.ProcessExitConfirm += handler;

            //WTSAPIへのフックを仕掛ける
            if (!WTSRegisterSessionNotification(this.Handle, NOTIFY_FOR_THIS_SESSION))
            {
                //失敗したらコール元にExceptionで返す。
                Marshal.ThrowExceptionForHR(Marshal.GetLastWin32Error());
            }
        }

        #endregion

        /// <summary>
        /// コンポーネント デザイナで必要とするメソッドです。
        /// コード エディタを使用してこのメソッドの内容を
        /// 変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(775, 561);
            this.Name = "PopupBase";
            this.Text = "NorsaVexPhotoBookPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.OnPopupDeactivate);
            this.Load += new System.EventHandler(this.Popup_Load);
            this.Activated += new System.EventHandler(this.OnPopupActivated);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then always lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region アニメーション用プロパティ
        /// <summary>
        /// NorsaVexPhotoBookPopup表示時のウィンドウアニメーション
        /// </summary>
        [System.ComponentModel.DefaultValue(FormAnimationStyle.None)]
        public FormAnimationStyle ShowAnimationStyle
        {
            // Slot 1 is read by TryAnimateWindow when the window is being shown.
            get { return _animationStyle[1]; }
            set { _animationStyle[1] = value; }
        }

        /// <summary>
        /// NorsaVexPhotoBookPopup表示時のウィンドウアニメーション方向
        /// </summary>
        [System.ComponentModel.DefaultValue(FormAnimationDirection.None)]
        public FormAnimationDirection ShowAnimationDirection
        {
            get { return _animationDirection[1]; }
            set { _animationDirection[1] = value; }
        }

        /// <summary>
        /// NorsaVexPhotoBookPopup表示時のアニメーション実行時間（ミリ秒）
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public uint ShowAnimationSpeedMSec
        {
            get { return _animationSpeedMSec[1]; }
            set { _animationSpeedMSec[1] = value; }
        }

        /// <summary>
        /// NorsaVexPhotoBookPopup非表示時のアニメーション
        /// </summary>
        [System.ComponentModel.DefaultValue(FormAnimationStyle.None)]
        public FormAnimationStyle HideAnimationStyle
        {
            // Slot 0 is read by TryAnimateWindow when the window is being hidden or closed.
            get { return _animationStyle[0]; }
            set { _animationStyle[0] = value; }
        }

        /// <summary>
        /// NorsaVexPhotoBookPopup非表示時のアニメーション方向
        /// </summary>
        [System.ComponentModel.DefaultValue(FormAnimationDirection.None)]
        public FormAnimationDirection HideAnimationDirection
        {
            get { return _animationDirection[0]; }
            set { _animationDirection[0] = value; }
        }

        /// <summary>
        /// NorsaVexPhotoBookPopup非表示時のアニメーション実行時間（ミリ秒）
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public uint HideAnimationSpeedMSec
        {
            get { return _animationSpeedMSec[0]; }
            set { _animationSpeedMSec[0] = value; }
        }

        /// <summary> PopupのAlpha </summary>
        protected float AlphaValue { get; set; }
        #endregion

        #region アニメーション関連

        #region Win32 APIの呼び出し（AnimateWindow）

        /// <summary>
        /// Plays the show or hide animation for the window and returns false if it could not.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool AnimateWindow(IntPtr hWnd, uint dwTimeMSec, AnimationStyle dwFlags);
        #endregion

        /// <summary>
        /// 可視状態が変更されていることを示すメッセージです。
        /// </summary>
        const int WM_SHOWWINDOW = 0x0018;
        /// <summary>
        /// Passed to WTSRegisterSessionNotification so that only session changes of the current
        /// session are delivered.
        /// </summary>
        const int NOTIFY_FOR_THIS_SESSION = 0;
        const int WM_CLOSE = 0x0010;
        #region Win32 APIの呼び出し
        const int WM_WTSSESSION_CHANGE = 0x02b1;
        const int WTS_SESSION_LOCK = 0x7;
        const int WTS_SESSION_UNLOCK = 0x8;

        [System.Runtime.InteropServices.DllImport("wtsapi32.dll",
            EntryPoint = "WTSRegisterSessionNotification",
            CharSet = CharSet.Auto)]
        static extern bool WTSRegisterSessionNotification(IntPtr hWnd,
            [MarshalAs(UnmanagedType.U4)] int dwFlags);



        [System.Runtime.InteropServices.DllImport("wtsapi32.dll",
            EntryPoint = "WTSUnRegisterSessionNotification",
            CharSet = CharSet.Auto)]
        static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);
        #endregion

        /// <summary>
        /// Written only by WndProc when lock or unlock notifications arrive. GetHalfTransImage
        /// polls it and waits while it is true.
        /// </summary>
        private bool _systemLocked = false;

        /// <summary>
        /// Win32メッセージを受け取るオーバーライド
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Show and close messages go to handlers that call base.WndProc themselves, so
            // returning here stops the message from being processed twice.
            if (m.Msg == WM_SHOWWINDOW)
            {
                WMShowWindow(ref m);
                return;
            }
            if (m.Msg == WM_CLOSE)
            {
                WMCloseWindow(ref m);
                return;
            }
            // Session-change messages are consumed here and not passed to the base form. Change
            // codes other than lock or unlock leave the flag unchanged but are still logged.
            if(m.Msg == WM_WTSSESSION_CHANGE)
            {
                int value = m.WParam.ToInt32();
                if(value == WTS_SESSION_LOCK)
                {
                    _systemLocked = true;
                }
                else if(value == WTS_SESSION_UNLOCK)
                {
                    // 解除
                    _systemLocked = false;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Information,
                        string.Format("System lock status is {0}.", _systemLocked.ToString()));
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// true selects the show settings (index 1) and false the hide settings (index 0).
        /// Animation runs only when both the style and the direction are not None.
        /// </summary>
        private bool AnimationEnabled(bool value)
        {
            int index = value ? 1 : 0;

            return ((_animationStyle[index] != FormAnimationStyle.None) &&
                (_animationDirection[index] != FormAnimationDirection.None));
        }

        private bool TryAnimateWindow(bool value)
        {
            if (AnimationEnabled(value))
            {
                int index = value ? 1 : 0;

                // Show adds the activate bit and hide adds the hide bit, matching AW_ACTIVATE and
                // AW_HIDE above. For example, a show with a style valued 3 and a direction valued
                // 1 gives AW_ACTIVATE | AW_BLEND | AW_CENTER, which is 0x000A0010.
                AnimationStyle style = (AnimationStyle)((value ? 0x00020000 : 0x00010000) |
                    (int)FormAnimationStyleToStyle[(int)_animationStyle[index]] |
                    (int)FormAnimationDirectionToStyle[(int)_animationDirection[index]]);

                // The result is returned, but both callers ignore it, so a failed animation
                // changes nothing else.
                return AnimateWindow(this.Handle, _animationSpeedMSec[index], style);
            }

            return false;
        }

        /// <summary>
        /// The base handler runs first so the window's visible state changes before the animation
        /// is played.
        /// </summary>
        private void WMShowWindow(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            if (!this.DesignMode)
            {
                IntPtr lParam = m.LParam;
                // A zero lParam means the message came from a ShowWindow call rather than from a
                // parent being minimised or restored. wParam is non-zero when the window is being
                // shown.
                if ((lParam.ToInt32() == 0) && (!this.IsDisposed))
                {
                    TryAnimateWindow(m.WParam.ToInt32() != 0);

                    //処理が残ってると再描画しないので…
                    this.Refresh();
                }
            }
        }
        private void WMCloseWindow(ref System.Windows.Forms.Message m)
        {
            // A hide animation plays only for a visible, modeless form outside the designer. The
            // close itself then proceeds through the base handler in every case.
            if (!this.DesignMode && !this.IsDisposed && this.Visible && !this.Modal)
            {
                //ウィンドウの処理
                TryAnimateWindow(false);
                //処理が残ってると再描画しないので…
                this.Refresh();
            }
            base.WndProc(ref m);
        }
        #endregion

        /// <summary>
        /// 呼ばれた時は、初期化も含めているおいて下さい
        /// </summary>
        public ServiceScreenBase CurrentScreen
        {
            // Any read first runs ControlScreenFlow, so the getter can create the content screen.
            // If CreateServiceScreen returns null, it throws.
            get
            {
                ControlScreenFlow();

                return _currentScreen;
            }
            protected set
            {
                _currentScreen = value;
            }
        }

        private ServiceScreenBase _currentScreen = null;

        private bool _isScreenInitialized = false;

        #region 文字入力デバイス必要処理
        /// <summary>
        /// 文字入力フィールドの有無
        /// </summary>
        protected bool HasTextInputControl { get; set; }
        /// <summary>
        /// Runs only until it succeeds once. If CreateServiceScreen returns null, an
        /// ArgumentException is thrown before the flag is set, so a later call tries again.
        /// </summary>
        private void ControlScreenFlow()
        {
            if(_isScreenInitialized)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            ServiceScreenBase screen = CreateServiceScreen();

            if(screen == null)
            {
                throw new ArgumentException("CreateServiceScreen return null.");
            }

            _currentScreen = screen;

            SetControlScreen(screen);

            Cursor.Current = Cursors.Default;

            _isScreenInitialized = true;
        }

        /// <summary>
        /// 指定された画面を初期コントロール画面にセットします。
        /// </summary>
        /// <param name="screen"></param>
        private void SetControlScreen(ServiceScreenBase screen)
        {
            // The screen is added to Controls before Activate and BringToFront, so it already has
            // a parent form when those run.
            this.Controls.Add(screen);
            screen.Activate();
            screen.BringToFront();
            // 強制描画。(BringToFrontだと描画しないときがある)
            screen.Update();

            // Marks the form state as MovingEnd once the content screen is in place.
            FormStateIndicator = ServiceFormBase.FormState.MovingEnd;
        }
        #endregion

        /// <summary>
        /// 指定部分のスクリーンの半透明入りGetScreenImageを生成します。
        /// </summary>
        /// <param name="rec"></param>
        /// <returns></returns>
        private Bitmap GetHalfTransImage(Rectangle rec)
        {
            // The first loop polls once a second until no screensaver is running, and throws a
            // fatal error if the query itself fails. Pumping messages and sleeping briefly then
            // lets pending messages be processed before the capture.
            int ret;
            int result;

            // スクリーンセーバーが稼動中は待つ
            while (true)
            {
                ret = -1;
                result = SystemParametersInfo(SPI_GETSCREENSAVERRUNNING, 0, ref ret, 0);
                // エラーの場合
                if (result == 0)
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to Detecting the ScreenSaver State."/*スクリーンセーバーの起動状態確認に失敗しました。*/);
                }
                if (ret == 0)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Information, "Screensaver Stopped." /*スクリーンセーバ終了確認*/);
                    break;
                }
                Thread.Sleep(1000);
            }

            // 危ないのかもしれないけど…
            Application.DoEvents();

            Thread.Sleep(100);

            // Each pass pumps messages, so the unlock notification can reach WndProc and clear the
            // flag. Without DoEvents this loop could not end on the UI thread.
            while (_systemLocked)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Information,
                        "System is being locked.");
                Thread.Sleep(1000);
                Application.DoEvents();
            }

            Bitmap bmp = null;
            Bitmap dstBmp = null;
            Image copyBmp = null;

            try
            {
                // The screen area is captured into bmp. A solid black bitmap of the same size is
                // then drawn over it at AlphaValue opacity, giving a darkened copy.
                bmp = new Bitmap(rec.Width, rec.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(rec.Location, new Point(0, 0), rec.Size);

                    dstBmp = new Bitmap(rec.Width, rec.Height);
                    using (Graphics gDst = Graphics.FromImage(dstBmp))
                    {
                        using (SolidBrush sb = new SolidBrush(Color.Black))
                        {
                            gDst.FillRectangle(sb, 0, 0, dstBmp.Width, dstBmp.Height);
                        }
                    }

                    //取得画像の濃さを変更して、取得する
                    copyBmp = new Bitmap(dstBmp);

                    // The ImageAttributes instance is not disposed in this method.
                    ImageAttributes imga = new ImageAttributes();

                    ColorMap map = new ColorMap();

                    imga.SetRemapTable(new ColorMap[] { map }, ColorAdjustType.Bitmap);

                    float[][] ary = new float[5][];
                    ary[0] = new float[] { 1, 0, 0, 0, 0 };
                    ary[1] = new float[] { 0, 1, 0, 0, 0 };
                    ary[2] = new float[] { 0, 0, 1, 0, 0 };
                    // Only the alpha row is scaled. The black source pixels keep their colour and
                    // are drawn at AlphaValue opacity.
                    ary[3] = new float[] { 0, 0, 0, this.AlphaValue, 0 };
                    ary[4] = new float[] { 0, 0, 0, 0, 1 };

                    ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(ary);

                    imga.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                    // The black image is drawn onto the captured screen through g, which still
                    // targets bmp, so bmp becomes the darkened result.
                    g.DrawImage(copyBmp, new Rectangle(0, 0, rec.Width, rec.Height),
                            0, 0, rec.Width, rec.Height, GraphicsUnit.Pixel, imga);
                }
            }
            catch
            {
                // On failure the partial result is disposed and the exception rethrown. On success
                // bmp is returned and the caller owns it.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                throw;
            }
            finally
            {
                // The black source and its copy are intermediates and are disposed whether or not
                // drawing succeeded.
                if (dstBmp != null)
                {
                    dstBmp.Dispose();
                    dstBmp = null;
                }
                if (copyBmp != null)
                {
                    copyBmp.Dispose();
                    copyBmp = null;
                }
            }
            return bmp;
        }

        private void Popup_Load(object sender, System.EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            // Creates the content screen before sizing, so the screen already exists when the form
            // is resized and snapshotted.
            ControlScreenFlow();

            //親画面の大きさにする
            Rectangle r = GetWindowSize();
            // The popup takes the bounds of the working area of the screen that holds the owner,
            // not the owner's own bounds.
            this.SetBounds(r.Left, r.Top, r.Width, r.Height);

            //画面がアニメーションを始めると背景画像にスライドアニメーション
            //当たってしまうので先にスクリーンイメージをスナップしておく。
            this.BackgroundImage = GetHalfTransImage(r);

            // Subclasses configure their timeout here, after the background is set and before the
            // form is activated.
            SetTimeoutSetting();

            this.Activate();
            this.Refresh();
        }

        /// <summary>
        /// Refreshes the owner so it repaints once the popup closes, then disposes the snapshot
        /// created in Popup_Load.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (this.Owner != null)
            {
                this.Owner.Refresh();
            }

            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
        }

        #region Popup独自イベントハンドラー
        private void OnPopupActivated(object sender, EventArgs e)
        {
            // Each activation starts the timeout timer again.
            StartTimeOutTimer();
        }

        private void OnPopupDeactivate(object sender, EventArgs e)
        {
            // Forms with a text input field keep the timer running while deactivated. Other forms
            // stop it until they are activated again.
            if (HasTextInputControl)
            {
                return;
            }

            StopTimeOutTimer();
        }

        #endregion

        #region スクリーン生成
        /// <summary>
        /// Empty hook called from Popup_Load. Subclasses override it to set up their timeout.
        /// </summary>
        protected virtual void SetTimeoutSetting()
        {
        }
        /// <summary>
        /// Returns null by default, which makes ControlScreenFlow throw. A usable popup must
        /// override this to return its content screen.
        /// </summary>
        protected virtual ServiceScreenBase CreateServiceScreen()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// 現在のディスプレイサイズを返します。
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle GetWindowSize()
        {
            // Asks for the working area of the screen that contains the owner four times, once for
            // each coordinate.
            Rectangle rec = new Rectangle()
            {
                X = System.Windows.Forms.Screen.GetWorkingArea(this.Owner).Left,
                Y = System.Windows.Forms.Screen.GetWorkingArea(this.Owner).Top,
                Width = System.Windows.Forms.Screen.GetWorkingArea(this.Owner).Width,
                Height = System.Windows.Forms.Screen.GetWorkingArea(this.Owner).Height
            };

            return rec;

        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unregisters before the base handler destroys the window, while Handle still refers
            // to the registered window.
            WTSUnRegisterSessionNotification(this.Handle);
            base.OnHandleDestroyed(e);
        }

    }
}
