/*
 * Shows four SoundButton arrows laid out as a cross inside a 192x88 control and republishes each
 * button's Click as a public event (OnUpClick, OnDownClick, OnLeftClick, OnRightClick), passing
 * the clicked button as sender. Repeat behaviour is configured through IsRepeat and
 * RepeatInterval, which are only stored until the Load event copies them onto the buttons together
 * with the matching event delegate. Callers enable or disable the arrows one at a time or all
 * together through the enable and disable methods, which only toggle each button's Enabled flag.
 */
using System;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    /// <summary>
    /// 方向指示ボタンを管理するコントロールクラス
    /// </summary>
    class DirectionControlPanel : ServiceApp.Common.CustomUserControl.ServiceCommonControlBase
    {
        /// <summary>
        /// Backing values for RepeatInterval and IsRepeat; both start off (0 ms, false) and reach
        /// the buttons only in DirectionControlPanel_Load.
        /// </summary>
        private int _repeatInterval = 0;
        private bool _isRepeat = false;

        /// <summary>
        /// Released by Dispose when it holds a container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created, placed and wired to their click handlers in InitializeComponent: up at (64,0),
        /// left at (0,26), right at (128,26), down at (64,44), each 64x44, so left and right
        /// straddle the boundary between up (rows 0-44) and down (rows 44-88).
        /// </summary>
        private SoundButton up_sBtn;
        private SoundButton left_sBtn;
        private SoundButton right_sBtn;
        private SoundButton down_sBtn;

        /// <summary>
        /// リピート時のサウンド再生間隔ミリ秒をセット、または取得します。
        /// </summary>
        public int RepeatInterval
        {
            get
            {
                return _repeatInterval;
            }
            set
            {
                // Setting this after Load has run does not change the buttons, because the value
                // is copied to them only in DirectionControlPanel_Load.
                _repeatInterval = value;
            }
        }

        /// <summary>
        /// ボタンのリピートの有無をセット、または取得します
        /// </summary>
        public bool IsRepeat
        {
            get
            {
                return _isRepeat;
            }
            set
            {
                // Same rule as RepeatInterval: set it before the control loads, otherwise the
                // buttons keep the IsRepeat false given in InitializeComponent.
                _isRepeat = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DirectionControlPanel()
        {
            // Double buffering with AllPaintingInWmPaint makes the control do all painting in
            // WM_PAINT through a buffer, which reduces flicker over the transparent background set
            // in InitializeComponent.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);

            // Must run before the InitializeSoundButton calls, because it creates the four buttons
            // they receive; called earlier they would get null.
            InitializeComponent();

            // Layout is suspended while ViewController prepares each button; ResumeLayout(false)
            // then resumes without forcing an immediate layout pass.
            this.SuspendLayout();

            ViewController.InitializeSoundButton (this.up_sBtn);
            ViewController.InitializeSoundButton (this.down_sBtn);
            ViewController.InitializeSoundButton (this.left_sBtn);
            ViewController.InitializeSoundButton (this.right_sBtn);

            this.ResumeLayout(false);

        }

        /// <summary>
        /// ロード時のみ呼ばれるイベントハンドラメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void DirectionControlPanel_Load(object sender, EventArgs e)
        {
            // Runs once when the control loads, so whatever IsRepeat and RepeatInterval hold at
            // that moment apply to all four buttons alike.
            this.up_sBtn.IsRepeat = _isRepeat;
            this.down_sBtn.IsRepeat = _isRepeat;
            this.left_sBtn.IsRepeat = _isRepeat;
            this.right_sBtn.IsRepeat = _isRepeat;

            // Each button receives the interval and the event delegate as it stands now; delegates
            // are immutable, so handlers subscribed to OnUpClick and the others after Load are not
            // part of what is passed here, and an event with no subscribers passes null.
            this.up_sBtn.SetRepeatPreparation(this._repeatInterval, this.OnUpClick);
            this.down_sBtn.SetRepeatPreparation(this._repeatInterval, this.OnDownClick);
            this.left_sBtn.SetRepeatPreparation(this._repeatInterval, this.OnLeftClick);
            this.right_sBtn.SetRepeatPreparation(this._repeatInterval, this.OnRightClick);
        }

        /// <summary>
        /// Upボタンクリック時の通知を行うイベント
        /// </summary>
        public event EventHandler OnUpClick;

        /// <summary>
        /// Upボタンクリックハンドラメソッド
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void up_sBtn_Click(object sender, EventArgs e)
        {
            // Forwards only when there is a subscriber; sender stays the SoundButton, not this
            // panel, so subscribers that inspect sender see the button.
            if (OnUpClick != null)
            {
                OnUpClick(sender, e);
            }
        }

        /// <summary>
        /// Downボタンクリック時の通知を行うイベント
        /// </summary>
        public event EventHandler OnDownClick;

        /// <summary>
        /// Downボタンクリックハンドラメソッド
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void down_sBtn_Click(object sender, EventArgs e)
        {
            if (OnDownClick != null)
            {
                OnDownClick(sender, e);
            }
        }

        /// <summary>
        /// Leftボタンクリック時の通知を行うイベント
        /// </summary>
        public event EventHandler OnLeftClick;

        /// <summary>
        /// Leftボタンクリックハンドラメソッド
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void left_sBtn_Click(object sender, EventArgs e)
        {
            if (OnLeftClick != null)
            {
                OnLeftClick(sender, e);
            }
        }

        /// <summary>
        /// Rightボタンクリック時の通知を行うイベント
        /// </summary>
        public event EventHandler OnRightClick;

        /// <summary>
        /// 右ボタンクリックハンドラメソッド
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント</param>
        private void right_sBtn_Click(object sender, EventArgs e)
        {
            if (OnRightClick != null)
            {
                OnRightClick(sender, e);
            }
        }

        /// <summary>
        /// 全てのスクロールボタンを無効にします
        /// </summary>
        public void SetAllDisable()
        {
            // Only Enabled changes; event subscriptions and repeat settings stay as they are, and
            // SetAllEnable restores all four at once.
            this.up_sBtn.Enabled = false;
            this.down_sBtn.Enabled = false;
            this.left_sBtn.Enabled = false;
            this.right_sBtn.Enabled = false;
        }

        /// <summary>
        /// 全てのスクロールボタンを有効にします
        /// </summary>
        public void SetAllEnable()
        {
            this.up_sBtn.Enabled = true;
            this.down_sBtn.Enabled = true;
            this.left_sBtn.Enabled = true;
            this.right_sBtn.Enabled = true;
        }

        /// <summary>
        /// 上ボタンを有効にします
        /// </summary>
        public void SetUpEnable()
        {
            // These per-direction methods touch only one button, so they combine with the bulk
            // ones, for example SetAllEnable followed by SetUpDisable leaves only up disabled.
            this.up_sBtn.Enabled = true;
        }

        /// <summary>
        /// 上ボタンを無効にします
        /// </summary>
        public void SetUpDisable()
        {
            this.up_sBtn.Enabled = false;
        }

        /// <summary>
        /// 下ボタンを有効にします
        /// </summary>
        public void SetDownEnable()
        {
            this.down_sBtn.Enabled = true;
        }

        /// <summary>
        /// 下ボタンを無効にします
        /// </summary>
        public void SetDownDisable()
        {
            this.down_sBtn.Enabled = false;
        }

        /// <summary>
        /// 左ボタンを有効にします
        /// </summary>
        public void SetLeftEnable()
        {
            this.left_sBtn.Enabled = true;
        }

        /// <summary>
        /// 左ボタンを無効にします
        /// </summary>
        public void SetLeftDisable()
        {
            this.left_sBtn.Enabled = false;
        }

        /// <summary>
        /// 右ボタンを有効にします
        /// </summary>
        public void SetRightEnable()
        {
            this.right_sBtn.Enabled = true;
        }

        /// <summary>
        /// 右ボタンを無効にします
        /// </summary>
        public void SetRightDisable()
        {
            this.right_sBtn.Enabled = false;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal (disposing true); base.Dispose
            // runs in every case, and the Control base class disposes the child buttons.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化を行います
        /// </summary>
        private void InitializeComponent()
        {
            this.up_sBtn = new SoundButton();
            this.left_sBtn = new SoundButton();
            this.right_sBtn = new SoundButton();
            this.down_sBtn = new SoundButton();
            this.SuspendLayout();
            // 
            // up_sBtn
            // 
            this.up_sBtn.DisableBitmap = null;
            this.up_sBtn.DisableBitmapFilePath = DirectionControlPanelSetting.Default.upBtn_Image_d;
            this.up_sBtn.IsRepeat = false;
            this.up_sBtn.Location = new System.Drawing.Point(64, 0);
            this.up_sBtn.Name = "up_sBtn";
            this.up_sBtn.PushedBitmap = null;
            this.up_sBtn.PushedBitmapFilePath = DirectionControlPanelSetting.Default.upBtn_Image_c;
            this.up_sBtn.RepeatEventHandler = null;
            this.up_sBtn.RepeatInterval = 0;
            this.up_sBtn.Size = new System.Drawing.Size(64, 44);
            this.up_sBtn.TabIndex = 0;
            this.up_sBtn.UseVisualStyleBackColor = true;
            this.up_sBtn.WaitBitmap = null;
            this.up_sBtn.WaitBitmapFilePath = DirectionControlPanelSetting.Default.upBtn_Image_n;
            this.up_sBtn.Click += new System.EventHandler(this.up_sBtn_Click);
            // 
            // left_sBtn
            // 
            this.left_sBtn.DisableBitmap = null;
            this.left_sBtn.DisableBitmapFilePath = DirectionControlPanelSetting.Default.leftBtn_Image_d;
            this.left_sBtn.IsRepeat = false;
            this.left_sBtn.Location = new System.Drawing.Point(0, 26);
            this.left_sBtn.Name = "left_sBtn";
            this.left_sBtn.PushedBitmap = null;
            this.left_sBtn.PushedBitmapFilePath = DirectionControlPanelSetting.Default.leftBtn_Image_c;
            this.left_sBtn.RepeatEventHandler = null;
            this.left_sBtn.RepeatInterval = 0;
            this.left_sBtn.Size = new System.Drawing.Size(64, 44);
            this.left_sBtn.TabIndex = 1;
            this.left_sBtn.UseVisualStyleBackColor = true;
            this.left_sBtn.WaitBitmap = null;
            this.left_sBtn.WaitBitmapFilePath = DirectionControlPanelSetting.Default.leftBtn_Image_n;
            this.left_sBtn.Click += new System.EventHandler(this.left_sBtn_Click);
            // 
            // right_sBtn
            // 
            this.right_sBtn.DisableBitmap = null;
            this.right_sBtn.DisableBitmapFilePath = DirectionControlPanelSetting.Default.rightBtn_Image_d;
            this.right_sBtn.IsRepeat = false;
            this.right_sBtn.Location = new System.Drawing.Point(128, 26);
            this.right_sBtn.Name = "right_sBtn";
            this.right_sBtn.PushedBitmap = null;
            this.right_sBtn.PushedBitmapFilePath = DirectionControlPanelSetting.Default.rightBtn_Image_c;
            this.right_sBtn.RepeatEventHandler = null;
            this.right_sBtn.RepeatInterval = 0;
            this.right_sBtn.Size = new System.Drawing.Size(64, 44);
            this.right_sBtn.TabIndex = 2;
            this.right_sBtn.UseVisualStyleBackColor = true;
            this.right_sBtn.WaitBitmap = null;
            this.right_sBtn.WaitBitmapFilePath = DirectionControlPanelSetting.Default.rightBtn_Image_n;
            this.right_sBtn.Click += new System.EventHandler(this.right_sBtn_Click);
            // 
            // down_sBtn
            // 
            this.down_sBtn.DisableBitmap = null;
            this.down_sBtn.DisableBitmapFilePath = DirectionControlPanelSetting.Default.downBtn_Image_d;
            this.down_sBtn.IsRepeat = false;
            this.down_sBtn.Location = new System.Drawing.Point(64, 44);
            this.down_sBtn.Name = "down_sBtn";
            this.down_sBtn.PushedBitmap = null;
            this.down_sBtn.PushedBitmapFilePath = DirectionControlPanelSetting.Default.downBtn_Image_c;
            this.down_sBtn.RepeatEventHandler = null;
            this.down_sBtn.RepeatInterval = 0;
            this.down_sBtn.Size = new System.Drawing.Size(64, 44);
            this.down_sBtn.TabIndex = 3;
            this.down_sBtn.UseVisualStyleBackColor = true;
            this.down_sBtn.WaitBitmap = null;
            this.down_sBtn.WaitBitmapFilePath = DirectionControlPanelSetting.Default.downBtn_Image_n;
            this.down_sBtn.Click += new System.EventHandler(this.down_sBtn_Click);
            // 
            // DirectionControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.down_sBtn);
            this.Controls.Add(this.right_sBtn);
            this.Controls.Add(this.left_sBtn);
            this.Controls.Add(this.up_sBtn);
            this.Name = "DirectionControlPanel";
            this.Size = new System.Drawing.Size(192, 88);
            this.Load += new System.EventHandler(this.DirectionControlPanel_Load);
            this.ResumeLayout(false);
        }
    }
}
