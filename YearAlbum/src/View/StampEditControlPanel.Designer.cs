using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using YearAlbum.Properties;

namespace YearAlbum.View
{
    partial class StampEditControlPanel
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PictureBox txt_picBox;

        private DirectionControlPanel directionControlPanel;
        private SoundButton zoomIn_sBtn;
        private SoundButton zoomOut_sBtn;
        private PictureBox leftSeparate_picBox;
        private PictureBox zoom_picBox;
        private PictureBox rightSeparate_picBox;
        private PictureBox trancelate_picBox;

        #region プロパティ
        internal SoundButton ZoomInBtn { get { return this.zoomIn_sBtn; } }
        internal SoundButton ZoomOutBtn { get { return this.zoomOut_sBtn; } }

        /// <summary>
        /// 連続実行するイベント間の時間
        /// </summary>
        private int _repeatInterval = 0;
        public int RepeatInterval
        {
            get { return _repeatInterval; }
            set
            {
                _repeatInterval = value;
                this.directionControlPanel.RepeatInterval = this._repeatInterval;
            }
        }

        /// <summary>
        /// Repeat 属性値
        /// </summary>
        private bool _isRepeat = false;
        public bool IsRepeat
        {
            get { return _isRepeat; }
            set
            {
                _isRepeat = value;
                this.directionControlPanel.IsRepeat = this._isRepeat;
            }
        }
        #endregion プロパティ

        /// <summary>
        ///OnZoominClickイベントメソッドをdelegate宣言します。
        /// </summary>
        public event EventHandler OnZoominClick;
        /// <summary>
        ///OnZoomoutClickイベントメソッドをdelegate宣言します。
        /// </summary>
        public event EventHandler OnZoomoutClick;
        /// <summary>
        ///OnMoveupClickイベントメソッドをdelegate宣言します。
        /// </summary>
        public event EventHandler OnMoveupClick;
        /// <summary>
        ///OnMovedownClickイベントメソッドをdelegate宣言します。
        /// </summary>
        public event EventHandler OnMovedownClick;
        /// <summary>
        ///OnMoveleftClickイベントメソッドをdelegate宣言します。
        /// </summary>
        public event EventHandler OnMoveleftClick;
        /// <summary>
        ///OnMoverightClickイベントメソッドをdelegate宣言します。
        /// </summary>
        public event EventHandler OnMoverightClick;

        /// <summary>
        /// 拡大ボタン押下時
        /// </summary>
        private void zoomIn_sBtn_Click(object sender, System.EventArgs e)
        {
            if (OnZoominClick != null)
            {
                OnZoominClick(sender, e);
            }
        }

        /// <summary>
        /// 拡大ボタンを使用不可にする
        /// </summary>
        public void SetZoominDisable()
        {
            zoomIn_sBtn.Enabled = false;
        }

        /// <summary>
        /// 拡大ボタンを使用可にする
        /// </summary>
        public void SetZoominEnable()
        {
            zoomIn_sBtn.Enabled = true;
        }

        /// <summary>
        /// 縮小ボタン押下時
        /// </summary>
        private void zoomOut_sBtn_Click(object sender, System.EventArgs e)
        {
            if (OnZoomoutClick != null)
            {
                OnZoomoutClick(sender, e);
            }
        }

        /// <summary>
        /// 縮小ボタンを使用不可にする
        /// </summary>
        public void SetZoomoutDisable()
        {
            zoomOut_sBtn.Enabled = false;
        }

        /// <summary>
        /// 縮小ボタンを使用可にする
        /// </summary>
        public void SetZoomoutEnable()
        {
            zoomOut_sBtn.Enabled = true;
        }

        /// <summary>
        /// 上へ移動ボタン押下時
        /// </summary>
        private void directionControlPanel1_OnUpClick(object sender, System.EventArgs e)
        {
            if (OnMoveupClick != null)
            {
                OnMoveupClick(sender, e);
            }
        }

        /// <summary>
        /// 上へ移動ボタンを使用不可にする
        /// </summary>
        public void SetMoveupDisable()
        {
            this.directionControlPanel.SetUpDisable();
        }

        /// <summary>
        /// 上へ移動ボタンを使用可にする
        /// </summary>
        public void SetMoveupEnable()
        {
            this.directionControlPanel.SetUpEnable();
        }

        /// <summary>
        /// 下へ移動ボタン押下時
        /// </summary>
        private void directionControlPanel1_OnDownClick(object sender, System.EventArgs e)
        {
            if (OnMovedownClick != null)
            {
                OnMovedownClick(sender, e);
            }
        }

        /// <summary>
        /// 下へ移動ボタンを使用不可にする
        /// </summary>
        public void SetMovedownDisable()
        {
            this.directionControlPanel.SetDownDisable();
        }

        /// <summary>
        /// 下へ移動ボタンを使用可能にする
        /// </summary>
        public void SetMovedownEnable()
        {
            this.directionControlPanel.SetDownEnable();
        }

        /// <summary>
        /// 左へ移動ボタン押下時
        /// </summary>
        private void directionControlPanel1_OnLeftClick(object sender, System.EventArgs e)
        {
            if (OnMoveleftClick != null)
            {
                OnMoveleftClick(sender, e);
            }
        }

        /// <summary>
        /// 左へ移動ボタンを使用不可にする
        /// </summary>
        public void SetMoveleftDisable()
        {
            this.directionControlPanel.SetLeftDisable();
        }

        /// <summary>
        /// 左へ移動ボタンを使用可能にする
        /// </summary>
        public void SetMoveleftEnable()
        {
            this.directionControlPanel.SetLeftEnable();
        }

        /// <summary>
        /// 右へ移動ボタン押下時
        /// </summary>
        private void directionControlPanel1_OnRightClick(object sender, System.EventArgs e)
        {
            if (OnMoverightClick != null)
            {
                OnMoverightClick(sender, e);
            }
        }

        /// <summary>
        /// 右へ移動ボタンを使用不可にする
        /// </summary>
        public void SetMoverightDisable()
        {
            this.directionControlPanel.SetRightDisable();
        }

        /// <summary>
        /// 右へ移動ボタンを使用可能にする
        /// </summary>
        public void SetMoverightEnable()
        {
            this.directionControlPanel.SetRightEnable();
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StampEditControlPanel() : base()
        {
            // コントロールの初期化
            InitializeComponent();

            ViewController.InitializeSoundButton(zoomIn_sBtn);
            ViewController.InitializeSoundButton(zoomOut_sBtn);

            this.directionControlPanel.OnUpClick += new EventHandler(this.directionControlPanel1_OnUpClick);
            this.directionControlPanel.OnDownClick += new EventHandler(this.directionControlPanel1_OnDownClick);
            this.directionControlPanel.OnLeftClick += new EventHandler(this.directionControlPanel1_OnLeftClick);
            this.directionControlPanel.OnRightClick += new EventHandler(this.directionControlPanel1_OnRightClick);
        }

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_picBox = new System.Windows.Forms.PictureBox();
            this.directionControlPanel = new DirectionControlPanel();
            this.zoomIn_sBtn = new SoundButton();
            this.zoomOut_sBtn = new SoundButton();
            this.leftSeparate_picBox = new System.Windows.Forms.PictureBox();
            this.zoom_picBox = new System.Windows.Forms.PictureBox();
            this.rightSeparate_picBox = new System.Windows.Forms.PictureBox();
            this.trancelate_picBox = new System.Windows.Forms.PictureBox();

            ((System.ComponentModel.ISupportInitialize)(this.txt_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSeparate_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoom_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSeparate_picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trancelate_picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_picBox
            // 
            this.txt_picBox.BackgroundImage = Image.FromFile(StampEditControlPanelSetting.Default.stamp_TxtContents);
            this.txt_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.txt_picBox.Location = new System.Drawing.Point(12, 63);
            this.txt_picBox.Name = "txt_picBox";
            this.txt_picBox.Size = new System.Drawing.Size(559, 26);
            this.txt_picBox.TabIndex = 0;
            this.txt_picBox.TabStop = false;
            this.txt_picBox.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // directionControlPanel
            // 
            this.directionControlPanel.BackColor = System.Drawing.Color.Transparent;
            this.directionControlPanel.IsRepeat = false;
            this.directionControlPanel.Location = new System.Drawing.Point(777, 42);
            this.directionControlPanel.Name = "directionControlPanel";
            this.directionControlPanel.RepeatInterval = 0;
            this.directionControlPanel.Size = new System.Drawing.Size(194, 95);
            this.directionControlPanel.TabIndex = 1;
            this.directionControlPanel.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            // 
            // zoomIn_sBtn
            // 
            this.zoomIn_sBtn.DisableBitmap = null;
            this.zoomIn_sBtn.DisableBitmapFilePath = StampEditControlPanelSetting.Default.zoomIn_ImagePath_d;
            this.zoomIn_sBtn.IsRepeat = true;
            this.zoomIn_sBtn.Location = new System.Drawing.Point(679, 53);
            this.zoomIn_sBtn.Name = "zoomIn_sBtn";
            this.zoomIn_sBtn.PushedBitmap = null;
            this.zoomIn_sBtn.PushedBitmapFilePath = StampEditControlPanelSetting.Default.zoomIn_ImagePath_c;
            this.zoomIn_sBtn.RepeatEventHandler = null;
            this.zoomIn_sBtn.RepeatInterval = 0;
            this.zoomIn_sBtn.Size = new System.Drawing.Size(68, 68);
            this.zoomIn_sBtn.TabIndex = 2;
            this.zoomIn_sBtn.UseVisualStyleBackColor = true;
            this.zoomIn_sBtn.WaitBitmap = null;
            this.zoomIn_sBtn.WaitBitmapFilePath = StampEditControlPanelSetting.Default.zoomIn_ImagePath_n;
            this.zoomIn_sBtn.Click += new System.EventHandler(this.zoomIn_sBtn_Click);
            this.zoomIn_sBtn.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            // 
            // zoomOut_sBtn
            // 
            this.zoomOut_sBtn.DisableBitmap = null;
            this.zoomOut_sBtn.DisableBitmapFilePath = StampEditControlPanelSetting.Default.zoomOut_ImagePath_d;
            this.zoomOut_sBtn.IsRepeat = true;
            this.zoomOut_sBtn.Location = new System.Drawing.Point(594, 53);
            this.zoomOut_sBtn.Name = "zoomOut_sBtn";
            this.zoomOut_sBtn.PushedBitmap = null;
            this.zoomOut_sBtn.PushedBitmapFilePath = StampEditControlPanelSetting.Default.zoomOut_ImagePath_c;
            this.zoomOut_sBtn.RepeatEventHandler = null;
            this.zoomOut_sBtn.RepeatInterval = 0;
            this.zoomOut_sBtn.Size = new System.Drawing.Size(68, 68);
            this.zoomOut_sBtn.TabIndex = 3;
            this.zoomOut_sBtn.UseVisualStyleBackColor = true;
            this.zoomOut_sBtn.WaitBitmap = null;
            this.zoomOut_sBtn.WaitBitmapFilePath = StampEditControlPanelSetting.Default.zoomOut_ImagePath_n;
            this.zoomOut_sBtn.Click += new System.EventHandler(this.zoomOut_sBtn_Click);
            this.zoomOut_sBtn.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            // 
            // leftSeparate_picBox
            // 
            this.leftSeparate_picBox.BackgroundImage = Image.FromFile(StampEditControlPanelSetting.Default.separate_ImagePath);
            this.leftSeparate_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch; 
            this.leftSeparate_picBox.Location = new System.Drawing.Point(569, 27);
            this.leftSeparate_picBox.Name = "leftSeparate_picBox";
            this.leftSeparate_picBox.Size = new System.Drawing.Size(4, 117);
            this.leftSeparate_picBox.TabIndex = 4;
            this.leftSeparate_picBox.TabStop = false;
            this.leftSeparate_picBox.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));

            // 
            // zoom_picBox
            // 
            this.zoom_picBox.BackgroundImage = Image.FromFile(StampEditControlPanelSetting.Default.zoom_TxtContents);    
            this.zoom_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;  
            this.zoom_picBox.Location = new System.Drawing.Point(582, 20);
            this.zoom_picBox.Name = "zoom_picBox";
            this.zoom_picBox.Size = new System.Drawing.Size(174, 13);
            this.zoom_picBox.TabIndex = 5;
            this.zoom_picBox.TabStop = false;
            this.zoom_picBox.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            // 
            // rightSeparate_picBox
            // 
            this.rightSeparate_picBox.BackgroundImage = Image.FromFile(StampEditControlPanelSetting.Default.separate_ImagePath);
            this.rightSeparate_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch; 
            this.rightSeparate_picBox.Location = new System.Drawing.Point(757, 27);
            this.rightSeparate_picBox.Name = "rightSeparate_picBox";
            this.rightSeparate_picBox.Size = new System.Drawing.Size(4, 117);
            this.rightSeparate_picBox.TabIndex = 6;
            this.rightSeparate_picBox.TabStop = false;
            this.rightSeparate_picBox.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            // 
            // trancelate_picBox
            // 
            this.trancelate_picBox.BackgroundImage = Image.FromFile(StampEditControlPanelSetting.Default.trancelate_ImagePath);
            this.trancelate_picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch; 
            this.trancelate_picBox.Location = new System.Drawing.Point(772, 19);
            this.trancelate_picBox.Name = "trancelate_picBox";
            this.trancelate_picBox.Size = new System.Drawing.Size(198, 13);
            this.trancelate_picBox.TabIndex = 7;
            this.trancelate_picBox.TabStop = false;
            this.trancelate_picBox.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            
            // 
            // StampEditControlPanel
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.trancelate_picBox);
            this.Controls.Add(this.rightSeparate_picBox);
            this.Controls.Add(this.zoom_picBox);
            this.Controls.Add(this.leftSeparate_picBox);
            this.Controls.Add(this.zoomOut_sBtn);
            this.Controls.Add(this.zoomIn_sBtn);
            this.Controls.Add(this.directionControlPanel);
            this.Controls.Add(this.txt_picBox);
            this.Name = "StampEditControlPanel";
            this.Size = new System.Drawing.Size(1024, 144);
            ((System.ComponentModel.ISupportInitialize)(this.txt_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSeparate_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoom_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSeparate_picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trancelate_picBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
