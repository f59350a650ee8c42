/*
 * Draws a check box's look through one of six background images, picked by Checked together with a
 * wait, push or disable state. Images arrive three ways: Bitmap setters build a GDI handle and an
 * Image from it, InitializeBitmapCheckBox loads file paths, and CopyBitmap clones them from
 * another instance. RegistBitmapCheckBoxEventHandle wires mouse, key, enabled and checked events
 * to handlers that call ToWait, ToPush or ToDisable. Those three methods set BackgroundImage and
 * the recorded ButtonState from the current Checked value. The image fields, GDI handles and
 * pushed flag are shared by all of these and are released together in Dispose.
 */
using System;

namespace ServiceApp.Common.CustomUserControl
{
    /// <summary>
    /// Check box drawn only from six images (unchecked/checked times wait/push/disable), shown as
    /// BackgroundImage; the current one is tracked in ButtonState.
    /// </summary>
    public class BitmapCheckBox : LoggingCheckBox
    {
        // ボタンIDの出力書式
        private const string BUTTONID_FORMAT = "{0:D3}";
        private System.ComponentModel.IContainer components;

        #region " 変数定義 "
        /// <summary>
        /// Paths read only by InitializeBitmapCheckBox, one per state image. A null path leaves
        /// that state's current image in place, and so does an empty path for the two unchecked
        /// wait and push entries.
        /// </summary>
        private string _unCheckedWaitBitmapFilePath;
        private string _unCheckedPushBitmapFilePath;
        private string _unCheckedDisableBitmapFilePath;
        private string _checkedWaitBitmapFilePath;
        private string _checkedPushBitmapFilePath;
        private string _checkedDisableBitmapFilePath;

        /// <summary>
        /// Bitmaps handed in through the six setters. The control keeps them and disposes them on
        /// replacement and in Dispose, so a caller should not keep using a Bitmap after assigning
        /// it.
        /// </summary>
        private System.Drawing.Bitmap _unCheckedWaitBitmap;
        private System.Drawing.Bitmap _unCheckedPushBitmap;
        private System.Drawing.Bitmap _unCheckedDisableBitmap;

        private System.Drawing.Bitmap _checkedWaitBitmap;
        private System.Drawing.Bitmap _checkedPushBitmap;
        private System.Drawing.Bitmap _checkedDisableBitmap;
        //Bitmap Object
        private System.Drawing.Image _unCheckedWaitImage;
        /// <summary>
        /// Each Bitmap setter turns its Bitmap into a GDI HBITMAP with GetHbitmap and builds the
        /// shown Image from that handle; the handle stays alive until DeleteObject is called on
        /// replace or dispose.
        /// </summary>
        private IntPtr _unCheckedWait;   //GDI+ではこのメソッドが呼び出されると、オブジェクトが解放された後にそのハンドルが
        private System.Drawing.Image _unCheckedPushImage;
        private IntPtr _unCheckedPush;
        private System.Drawing.Image _unCheckedDisableImage;
        private IntPtr _unCheckedDisable;

        /// <summary>
        /// These are the images the state methods choose when Checked is true. As with the
        /// unchecked ones, each may come from a Bitmap setter, a file in InitializeBitmapCheckBox
        /// or CopyBitmap, and the last assignment wins.
        /// </summary>
        private System.Drawing.Image _checkedWaitImage;
        private IntPtr _checkedWait;
        private System.Drawing.Image _checkedPushImage;
        private IntPtr _checkedPush;
        private System.Drawing.Image _checkedDisableImage;
        private IntPtr _checkedDisable;

        /// <summary>
        /// True from a left-button press on this control until the left button is released or the
        /// pointer enters again. MouseMove reads it to decide whether being inside means pushed.
        /// </summary>
        private bool _mousePushed;
        /// <summary>
        /// Guards Dispose so its release work runs at most once per instance.
        /// </summary>
        private bool _resourcesReleased = false;

        /// <summary>
        /// Updated only when ToWait, ToPush or ToDisable find a non-null image for the target
        /// state; otherwise it keeps its previous value.
        /// </summary>
        private BitmapCheckBox.CHECKBUTTON_STATE _buttonState;

        /// <summary>
        /// Frees a GDI object such as the HBITMAP returned by GetHbitmap, and returns false on
        /// failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern bool DeleteObject(
            IntPtr hObject //オブジェクトハンドル
        );

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region " プロパティ "

        // buttonの状態を取得及び設定するのに使用します
        public BitmapCheckBox.CHECKBUTTON_STATE ButtonState
        {
            get { return this._buttonState; }
            // Writing here changes only the recorded state and leaves BackgroundImage untouched.
            // The shown image and ButtonState can therefore disagree until the next ToWait, ToPush
            // or ToDisable.
            set { this._buttonState = value; }
        }

        // NORMAL状態の画像を設定
        public System.Drawing.Bitmap UnCheckedWaitBitmap
        {
            // Takes ownership of the passed Bitmap. The previous Bitmap, its handle and the Image
            // built from it are released, then a new handle and Image are made from value.
            set
            {
                // A null value is ignored, so a state image can be replaced but never cleared
                // through this setter.
                if (value != null)
                {
                    // Read before the old Image is disposed. If the control is showing it,
                    // BackgroundImage is then pointed at the new Image below instead of being left
                    // on a disposed one.
                    bool shown = this.BackgroundImage != null && this.BackgroundImage == this._unCheckedWaitImage;
                    if (this._unCheckedWaitImage != null)
                    {
                        this._unCheckedWaitImage.Dispose();
                    }
                    if (this._unCheckedWaitBitmap != null)
                    {
                        this._unCheckedWaitBitmap.Dispose();
                        // The handle is deleted only when a previous Bitmap was set; an Image
                        // loaded from a file in InitializeBitmapCheckBox has no handle of its own.
                        DeleteObject(this._unCheckedWait);
                    }
                    this._unCheckedWaitBitmap = value;
                    // GetHbitmap creates a new GDI object on every call, so every replacement must
                    // pair with a DeleteObject or GDI handles accumulate.
                    this._unCheckedWait = this._unCheckedWaitBitmap.GetHbitmap();
                    // Image.FromHbitmap builds a separate GDI+ bitmap from the handle without
                    // taking it over, which is why the handle is kept in a field and deleted
                    // later.
                    this._unCheckedWaitImage = System.Drawing.Image.FromHbitmap(this._unCheckedWait);
                    // When the old Image was not on screen, BackgroundImage is left alone, and the
                    // new Image appears at the next ToWait while unchecked.
                    if (shown)
                    {
                        this.BackgroundImage = this._unCheckedWaitImage;
                    }

                }
            }
        }

        // push状態の画像を設定
        public System.Drawing.Bitmap UnCheckedPushBitmap
        {
            // Same replace sequence as UnCheckedWaitBitmap. ToPush shows this image while
            // unchecked: on a left press, Space key down, or the pointer moving back inside while
            // pressed.
            set
            {
                if (value != null)
                {
                    bool shown = this.BackgroundImage != null && this.BackgroundImage == this._unCheckedPushImage;
                    if (this._unCheckedPushImage != null)
                    {
                        this._unCheckedPushImage.Dispose();
                    }
                    if (this._unCheckedPushBitmap != null)
                    {
                        this._unCheckedPushBitmap.Dispose();
                        DeleteObject(this._unCheckedPush);
                    }
                    this._unCheckedPushBitmap = value;
                    this._unCheckedPush = this._unCheckedPushBitmap.GetHbitmap();
                    this._unCheckedPushImage = System.Drawing.Image.FromHbitmap(this._unCheckedPush);
                    if (shown)
                    {
                        this.BackgroundImage = this._unCheckedPushImage;
                    }
                }
            }
        }

        // 使用不可状態の画像を設定
        public System.Drawing.Bitmap UnCheckedDisableBitmap
        {
            // Same replace sequence. ToDisable shows this image while unchecked, after
            // EnabledChanged to disabled or MouseLeave on a disabled control.
            set
            {
                if (value != null)
                {
                    bool shown = this.BackgroundImage != null && this.BackgroundImage == this._unCheckedDisableImage;
                    if (this._unCheckedDisableImage != null)
                    {
                        this._unCheckedDisableImage.Dispose();
                    }
                    if (this._unCheckedDisableBitmap != null)
                    {
                        this._unCheckedDisableBitmap.Dispose();
                        DeleteObject(this._unCheckedDisable);
                    }
                    this._unCheckedDisableBitmap = value;
                    this._unCheckedDisable = this._unCheckedDisableBitmap.GetHbitmap();
                    this._unCheckedDisableImage = System.Drawing.Image.FromHbitmap(this._unCheckedDisable);
                    if (shown)
                    {
                        this.BackgroundImage = this._unCheckedDisableImage;
                    }
                }
            }
        }

        // チェック状態NORMAL状態の画像を設定
        public System.Drawing.Bitmap CheckedWaitBitmap
        {
            // Same replace sequence. ToWait shows this image while checked, which includes every
            // CheckedChanged to true once handlers are registered.
            set
            {
                if (value != null)
                {
                    bool shown = this.BackgroundImage != null && this.BackgroundImage == this._checkedWaitImage;
                    if (this._checkedWaitImage != null)
                    {
                        this._checkedWaitImage.Dispose();
                    }
                    if (this._checkedWaitBitmap != null)
                    {
                        this._checkedWaitBitmap.Dispose();
                        DeleteObject(this._checkedWait);
                    }
                    this._checkedWaitBitmap = value;
                    this._checkedWait = this._checkedWaitBitmap.GetHbitmap();
                    this._checkedWaitImage = System.Drawing.Image.FromHbitmap(this._checkedWait);
                    if (shown)
                    {
                        this.BackgroundImage = this._checkedWaitImage;
                    }
                }
            }
        }

        // チェック状態push状態の画像を設定
        public System.Drawing.Bitmap CheckedPushBitmap
        {
            // Same replace sequence. ToPush shows this image while Checked is true.
            set
            {
                if (value != null)
                {
                    bool shown = this.BackgroundImage != null && this.BackgroundImage == this._checkedPushImage;
                    if (this._checkedPushImage != null)
                    {
                        this._checkedPushImage.Dispose();
                    }
                    if (this._checkedPushBitmap != null)
                    {
                        this._checkedPushBitmap.Dispose();
                        DeleteObject(this._checkedPush);
                    }
                    this._checkedPushBitmap = value;
                    this._checkedPush = this._checkedPushBitmap.GetHbitmap();
                    this._checkedPushImage = System.Drawing.Image.FromHbitmap(this._checkedPush);
                    if (shown)
                    {
                        this.BackgroundImage = this._checkedPushImage;
                    }
                }
            }
        }

        // チェック状態使用不可状態の画像を設定
        public System.Drawing.Bitmap CheckedDisableBitmap
        {
            // Same replace sequence. ToDisable shows this image while Checked is true.
            set
            {
                if (value != null)
                {
                    bool shown = this.BackgroundImage != null && this.BackgroundImage == this._checkedDisableImage;
                    if (this._checkedDisableImage != null)
                    {
                        this._checkedDisableImage.Dispose();
                    }
                    if (this._checkedDisableBitmap != null)
                    {
                        this._checkedDisableBitmap.Dispose();
                        DeleteObject(this._checkedDisable);
                    }
                    this._checkedDisableBitmap = value;
                    this._checkedDisable = this._checkedDisableBitmap.GetHbitmap();
                    this._checkedDisableImage = System.Drawing.Image.FromHbitmap(this._checkedDisable);
                    if (shown)
                    {
                        this.BackgroundImage = this._checkedDisableImage;
                    }
                }
            }
        }

        /// <summary>
        /// Setting a path loads nothing; the file is read only when InitializeBitmapCheckBox runs.
        /// A path changed later needs another call to that method to take effect.
        /// </summary>
        public string UnCheckedWaitBitmapFilePath
        {
            get { return this._unCheckedWaitBitmapFilePath; }
            set { this._unCheckedWaitBitmapFilePath = value; }
        }

        public string UnCheckedPushBitmapFilePath
        {
            get { return this._unCheckedPushBitmapFilePath; }
            set { this._unCheckedPushBitmapFilePath = value; }
        }

        public string UnCheckedDisableBitmapFilePath
        {
            get { return this._unCheckedDisableBitmapFilePath; }
            set { this._unCheckedDisableBitmapFilePath = value; }
        }

        public string CheckedWaitBitmapFilePath
        {
            get { return this._checkedWaitBitmapFilePath; }
            set { this._checkedWaitBitmapFilePath = value; }
        }

        public string CheckedPushBitmapFilePath
        {
            get { return this._checkedPushBitmapFilePath; }
            set { this._checkedPushBitmapFilePath = value; }
        }

        /// <summary>
        /// Backs the checked-disable path, which InitializeBitmapCheckBox reads like the other five
        /// path properties.
        /// </summary>
        public string CheckedDisableBitmapFile
        {
            get { return this._checkedDisableBitmapFilePath; }
            set { this._checkedDisableBitmapFilePath = value; }
        }
        #endregion

        #region "enum 宣言"

        // ボタンのステータスを定義します。
        public enum CHECKBUTTON_STATE : int
        {
            /// <summary>
            /// Values 0 to 2 are the unchecked states and 3 to 5 the checked ones.
            /// InitializeBitmapCheckBox maps each to a Checked value plus one of ToWait, ToPush or
            /// ToDisable.
            /// </summary>
            eUNCHECK_WAIT = 0,
            eUNCHECK_PUSH = 1,
            eUNCHECK_DISABLE = 2,
            eCHECK_WAIT = 3,
            eCHECK_PUSH = 4,
            eCHECK_DISABLE = 5,
            /// <summary>
            /// These names are aliases with the same numbers. Passing WAIT or UNCHECKED to
            /// InitializeBitmapCheckBox takes the eUNCHECK_WAIT case, and Disable takes
            /// eUNCHECK_DISABLE, which is the unchecked one.
            /// </summary>
            UNCHECKED = eUNCHECK_WAIT, BC_UNCHECKED_WAIT = eUNCHECK_WAIT, WAIT = eUNCHECK_WAIT, Disable = eUNCHECK_DISABLE
        }
        #endregion

        #region "コンストラクタ"
        // デフォルトコンストラクタです
        public BitmapCheckBox()
            : base()
        {
        }
        #endregion

        #region " メソッド "
        // 位置により初期化する条件を変えてBitmapをロードします
        public void InitializeBitmapCheckBox(BitmapCheckBox.CHECKBUTTON_STATE bs)
        {
            // Throws ObjectDisposedException if called after Dispose, so the files and images
            // below are never loaded onto a disposed control.
            this.ThrowExceptionWhenDisposed();

            // Not selectable, so the control does not take focus on click; together with
            // ShowFocusCues returning false, no focus rectangle is drawn over the image.
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);

            // The first two paths are skipped when empty or null; the other four are skipped only
            // when null, so an empty string there reaches Image.FromFile and throws.
            if (!string.IsNullOrEmpty(this._unCheckedWaitBitmapFilePath))
            {
                // Any previous Image for this state, whether from a setter, CopyBitmap or an
                // earlier call, is disposed before the file version takes its place.
                if (this._unCheckedWaitImage != null)
                {
                    this._unCheckedWaitImage.Dispose();
                }
                // Image.FromFile keeps the file open for as long as the Image lives, so the file
                // cannot be replaced until this Image is disposed.
                this._unCheckedWaitImage = System.Drawing.Image.FromFile(this._unCheckedWaitBitmapFilePath);
            }
            if (!string.IsNullOrEmpty(this._unCheckedPushBitmapFilePath))
            {
                if (this._unCheckedPushImage != null)
                {
                    this._unCheckedPushImage.Dispose();
                }
                this._unCheckedPushImage = System.Drawing.Image.FromFile(this._unCheckedPushBitmapFilePath);
            }
            if (this._unCheckedDisableBitmapFilePath != null)
            {
                if (this._unCheckedDisableImage != null)
                {
                    this._unCheckedDisableImage.Dispose();
                }
                this._unCheckedDisableImage = System.Drawing.Image.FromFile(this._unCheckedDisableBitmapFilePath);
            }
            if (this._checkedWaitBitmapFilePath != null)
            {
                if (this._checkedWaitImage != null)
                {
                    this._checkedWaitImage.Dispose();
                }
                this._checkedWaitImage = System.Drawing.Image.FromFile(this._checkedWaitBitmapFilePath);
            }
            if (this._checkedPushBitmapFilePath != null)
            {
                if (this._checkedPushImage != null)
                {
                    this._checkedPushImage.Dispose();
                }
                this._checkedPushImage = System.Drawing.Image.FromFile(this._checkedPushBitmapFilePath);
            }
            if (this._checkedDisableBitmapFilePath != null)
            {
                if (this._checkedDisableImage != null)
                {
                    this._checkedDisableImage.Dispose();
                }
                this._checkedDisableImage = System.Drawing.Image.FromFile(this._checkedDisableBitmapFilePath);
            }

            // 呼び出し元から与える初期状態スタイルにスイッチ
            switch (bs)
            {
                case BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_WAIT:
                    // Example: eUNCHECK_WAIT gives Checked false and the unchecked wait image,
                    // with ButtonState eUNCHECK_WAIT if that image was loaded.
                    this.Checked = false;
                    ToWait();
                    break;
                case BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_PUSH:
                    // Setting Checked first matters. It may raise CheckedChanged and, once
                    // handlers are registered, that handler's ToWait; calling ToPush afterwards
                    // makes the pushed image the final one.
                    this.Checked = false;
                    ToPush();
                    break;
                case BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_DISABLE:
                    this.Checked = false;
                    ToDisable();
                    break;
                case BitmapCheckBox.CHECKBUTTON_STATE.eCHECK_WAIT:
                    this.Checked = true;
                    ToWait();
                    break;
                case BitmapCheckBox.CHECKBUTTON_STATE.eCHECK_PUSH:
                    this.Checked = true;
                    ToPush();
                    break;
                case BitmapCheckBox.CHECKBUTTON_STATE.eCHECK_DISABLE:
                    this.Checked = true;
                    ToDisable();
                    break;
                // Any value outside the enum keeps the current Checked value and shows its wait
                // image.
                default:
                    ToWait();
                    break;
            }
        }

        // BitmapCheckBoxのデリゲートを登録するメソッド
        public void RegistBitmapCheckBoxEventHandle(ref BitmapCheckBox obj)
        {
            // A null obj subscribes nothing. Every handler acts on this instance's Checked,
            // Enabled and images rather than on the sender, and calling this twice subscribes each
            // handler twice.
            if (obj != null)
            {
                obj.CheckedChanged += new EventHandler(this.BitmapCheckBox_CheckedChanged);
                obj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bitmapCheckBox_MouseDown);
                obj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bitmapCheckBox_MouseUp);
                obj.EnabledChanged += new EventHandler(this.bitmapCheckBox_EnabledChanged);
                obj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bitmapCheckBox_KeyDown);
                obj.KeyUp += new System.Windows.Forms.KeyEventHandler(this.bitmapCheckBox_KeyUp);
                obj.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BitmapCheckBox_MouseMove);
                obj.MouseLeave += new EventHandler(this.BitmapCheckBox_MouseLeave);
                obj.MouseEnter += new EventHandler(this.BitmapCheckBox_MouseEnter);
            }
        }

        // BitmapCheckBoxのプロパティを複写
        public void CopyBitmap(BitmapCheckBox bcb)
        {
            // Throws if this control is disposed. The source is read through its private fields,
            // which C# allows within the same class.
            this.ThrowExceptionWhenDisposed();

            // A null source leaves every image unchanged. Only the six Images are copied; Bitmaps,
            // paths, Checked and BackgroundImage stay as they are, so the copies appear at the
            // next state change.
            if (bcb != null)
            {
                // Clone gives an independent copy, so disposing the source control does not affect
                // these images; the cast requires the source Image to be a Bitmap.
                this._unCheckedWaitImage = bcb._unCheckedWaitImage != null ? (System.Drawing.Bitmap)bcb._unCheckedWaitImage.Clone() : null;
                this._unCheckedPushImage = bcb._unCheckedPushImage != null ? (System.Drawing.Bitmap)bcb._unCheckedPushImage.Clone() : null;
                this._unCheckedDisableImage = bcb._unCheckedDisableImage != null ? (System.Drawing.Bitmap)bcb._unCheckedDisableImage.Clone() : null;

                this._checkedWaitImage = bcb._checkedWaitImage != null ? (System.Drawing.Bitmap)bcb._checkedWaitImage.Clone() : null;
                this._checkedPushImage = bcb._checkedPushImage != null ? (System.Drawing.Bitmap)bcb._checkedPushImage.Clone() : null;
                this._checkedDisableImage = bcb._checkedDisableImage != null ? (System.Drawing.Bitmap)bcb._checkedDisableImage.Clone() : null;
            }
        }

        // bitmapCheckBoxのKeyDownイベントハンドラ
        private void bitmapCheckBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // スペースキーを押された場合はボタンのステータス(CheckBoxにPush)
            if (e.KeyData == System.Windows.Forms.Keys.Space)
            {
                // KeyData includes modifier keys, so only a bare Space matches; Shift+Space leaves
                // the image unchanged.
                this.ToPush();
            }
        }

        // bitmapCheckBoxのKeyUpイベントハンドラ
        private void bitmapCheckBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // スペースキーを放された場合はボタンのステータス(CheckBoxをWaitに)
            if (e.KeyData == System.Windows.Forms.Keys.Space)
            {
                // The wait image follows Checked as it is when this runs. A later CheckedChanged
                // redraws it through ToWait with the new value.
                this.ToWait();
            }
        }

        // bitmapCheckBoxのEnabledチェンジイベント
        private void bitmapCheckBox_EnabledChanged(object sender, System.EventArgs e)
        {
            // Re-enabling returns to the wait image for the current Checked value, and disabling
            // shows the disabled image.
            if (this.Enabled == true)
            {
                this.ToWait();
            }
            else
            {
                this.ToDisable();
            }
        }

        /// <summary>
        /// Only the left button shows the pushed image. Right and middle presses leave both the
        /// image and the pushed flag untouched.
        /// </summary>
        private void bitmapCheckBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                this.ToPush();
                // Remembers that the left button went down here, so MouseMove can restore the
                // pushed image when the pointer comes back inside.
                this._mousePushed = true;
            }
        }

        /// <summary>
        /// Releasing the left button always shows the wait image and clears the flag, even when the
        /// release happens outside the control.
        /// </summary>
        private void bitmapCheckBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                this.ToWait();
                this._mousePushed = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base control is disposed first; the images are released afterwards, even when
            // called from the finalizer with disposing false, and only on the first call.
            if (this._resourcesReleased)
            {
                return;
            }
            this._resourcesReleased = true;
            // The flag is set before base.Dispose, so a re-entrant call during the base disposal
            // also returns at once.
            base.Dispose(disposing);

            // For each state the Image is disposed first, then its GDI handle is freed. The
            // setters' Bitmaps follow in a second pass.
            if (this._unCheckedWaitImage != null)
            {
                this._unCheckedWaitImage.Dispose();
                // Handles are deleted only for images that exist; a handle field never set stays
                // IntPtr.Zero.
                DeleteObject(this._unCheckedWait);
            }
            if (this._unCheckedPushImage != null)
            {
                this._unCheckedPushImage.Dispose();
                DeleteObject(this._unCheckedPush);
            }
            if (this._unCheckedDisableImage != null)
            {
                this._unCheckedDisableImage.Dispose();
                DeleteObject(this._unCheckedDisable);
            }

            if (this._checkedWaitImage != null)
            {
                this._checkedWaitImage.Dispose();
                DeleteObject(this._checkedWait);
            }
            if (this._checkedPushImage != null)
            {
                this._checkedPushImage.Dispose();
                DeleteObject(this._checkedPush);
            }
            if (this._checkedDisableImage != null)
            {
                this._checkedDisableImage.Dispose();
                DeleteObject(this._checkedDisable);
            }

            // Bitmap fields are null unless a setter ran, so only Bitmaps handed in through the
            // setters are disposed here.
            if (this._unCheckedWaitBitmap != null)
            {
                this._unCheckedWaitBitmap.Dispose();
            }
            if (this._unCheckedPushBitmap != null)
            {
                this._unCheckedPushBitmap.Dispose();
            }
            if (this._unCheckedDisableBitmap != null)
            {
                this._unCheckedDisableBitmap.Dispose();
            }

            if (this._checkedWaitBitmap != null)
            {
                this._checkedWaitBitmap.Dispose();
            }
            if (this._checkedPushBitmap != null)
            {
                this._checkedPushBitmap.Dispose();
            }
            if (this._checkedDisableBitmap != null)
            {
                this._checkedDisableBitmap.Dispose();
            }
        }

        /// <summary>
        /// Runs Dispose(false) for instances never disposed; with disposing false, managed Image
        /// and Bitmap objects are still disposed here.
        /// </summary>
        ~BitmapCheckBox()
        {
            this.Dispose(false);
        }

        // Wait状態へ移行
        private void ToWait()
        {
            // Every state method checks disposal first, so an event arriving after Dispose throws
            // ObjectDisposedException instead of assigning a disposed Image.
            this.ThrowExceptionWhenDisposed();

            // If the image for the target state is missing, BackgroundImage and ButtonState stay
            // as they are, but the control is still invalidated.
            if (this.Checked == true)
            {
                // Example: with Checked true and a checked wait image present, BackgroundImage
                // becomes that image and ButtonState eCHECK_WAIT.
                if (this._checkedWaitImage != null)
                {
                    this.BackgroundImage = this._checkedWaitImage;
                    this._buttonState = BitmapCheckBox.CHECKBUTTON_STATE.eCHECK_WAIT;
                }
            }
            else
            {
                if (this._unCheckedWaitImage != null)
                {
                    this.BackgroundImage = this._unCheckedWaitImage;
                    this._buttonState = BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_WAIT;
                }
            }
            this.Invalidate();
        }

        // Push状態へ以降
        private void ToPush()
        {
            // Same selection as ToWait, for the push pair. Checked itself is not changed here, so
            // an unchecked control shows the unchecked push image while pressed.
            this.ThrowExceptionWhenDisposed();

            if (this.Checked == true)
            {
                if (this._checkedPushImage != null)
                {
                    this.BackgroundImage = this._checkedPushImage;
                    this._buttonState = BitmapCheckBox.CHECKBUTTON_STATE.eCHECK_PUSH;
                }
            }
            else
            {
                if (this._unCheckedPushImage != null)
                {
                    this.BackgroundImage = this._unCheckedPushImage;
                    this._buttonState = BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_PUSH;
                }
            }
            this.Invalidate();
        }

        // Disable状態へ移行
        private void ToDisable()
        {
            // Chooses by Checked only and ignores Enabled, so callers decide when the disabled
            // look applies.
            this.ThrowExceptionWhenDisposed();

            if (this.Checked == true)
            {
                if (this._checkedDisableImage != null)
                {
                    this.BackgroundImage = this._checkedDisableImage;
                    this._buttonState = BitmapCheckBox.CHECKBUTTON_STATE.eCHECK_DISABLE;
                }
            }
            else
            {
                if (this._unCheckedDisableImage != null)
                {
                    this.BackgroundImage = this._unCheckedDisableImage;
                    this._buttonState = BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_DISABLE;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Returning false keeps the base check box from drawing a focus rectangle over the
        /// background image.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region " イベントハンドラ "
        /// <summary>
        /// During a left-button drag the control keeps mouse capture, so positions outside the
        /// bounds still arrive here. Leaving shows wait, and coming back inside while the flag is
        /// still set shows push again.
        /// </summary>
        private void BitmapCheckBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Drawing.Point ptn = e.Location;
            System.Drawing.Point pt1;
            pt1 = default(System.Drawing.Point);
            bool isInside;
            // pt1 holds the size, not a position. With Width 80 and Height 30, (79, 29) is inside
            // while (80, 10) and (0, 5) are outside.
            pt1.X = this.Size.Width;
            pt1.Y = this.Size.Height;
            isInside = false;

            // Strict bounds: a pointer on column 0 or row 0, or at Width or Height, counts as
            // outside and reverts to the wait image.
            if (0 < ptn.X && ptn.X < pt1.X)
            {
                if (0 < ptn.Y && ptn.Y < pt1.Y)
                {
                    isInside = true;
                }
            }
            // Being inside without a held left button changes nothing, so hovering alone never
            // alters the image.
            if (isInside == true)
            {
                // mouseが押されていたらPushにする
                if (this._mousePushed == true)
                {
                    this.ToPush();
                }
            }
            else
            {
                this.ToWait();
            }
        }

        /// <summary>
        /// Any change of Checked, by click, key or code, shows the wait image for the new checked
        /// state.
        /// </summary>
        private void BitmapCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ToWait();
        }

        /// <summary>
        /// Leaving a disabled control keeps the disabled image instead of going back to wait. The
        /// pushed flag is not cleared here; MouseEnter clears it.
        /// </summary>
        private void BitmapCheckBox_MouseLeave(object sender, System.EventArgs e)
      {
            if (this.Enabled == true)
            {
                this.ToWait();
            }
            else
            {
                this.ToDisable();
            }
        }

        private void BitmapCheckBox_MouseEnter(object sender, System.EventArgs e)
        {
            // Entering clears the pushed flag, so a press that started outside and was released
            // elsewhere does not show the pushed image.
            this._mousePushed = false;
        }

        /// <summary>
        /// IsDisposed is the base Control flag, true once Dispose has run. The exception message
        /// names only the type.
        /// </summary>
        private void ThrowExceptionWhenDisposed()
        {
            if (this.IsDisposed)
            {
                throw new System.ObjectDisposedException("BitmapCheckBox");
            }
        }
        #endregion
    }
}
