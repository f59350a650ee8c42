/*
 * Base for full-screen popup screens. It has a title image, a title line and a footer holding four
 * buttons whose visibility and click results follow the Button property. The constructor lays out
 * the controls, then runs the virtual setButton followed by showButton, and assigning a different
 * Button repeats that pair. A click sets ParentForm.DialogResult for the current button type and
 * closes the parent form. On Load the screen sizes itself to the screen's working area minus the
 * margins and centers itself. Derived screens supply images through the protected setters and
 * place content with GetCenterFreeAreaLocation. Images loaded by SetBackgroundImage are disposed
 * when the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using NorsaVex.Log;

namespace ServiceApp.Common.Screen
{
    /// <summary>
    /// フルスクリーンポップアップ画面基底クラス
    /// </summary>
    public class PopupFullScreenBase : ServiceScreenBase
    {
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ボタン種類
        /// </summary>
        public enum ButtonType
        {
            /// <summary>
            /// Ok
            /// </summary>
            Ok,
            /// <summary>
            /// 終了
            /// </summary>
            End,
            /// <summary>
            /// Cancel
            /// </summary>
            Cancel,
            /// <summary>
            /// YesNoボタン
            /// </summary>
            YesNo,
            /// <summary>
            /// OKCancelボタン
            /// </summary>
            OkCancel,
            /// <summary>
            /// 画像追加ボタン
            /// </summary>
            AddImageCancel,
            /// <summary>
            /// いずれのボタンもなし
            /// </summary>
            None,

            /// <summary>
            /// Aliases share the values of the primary members, so, for example, TwoPieces,
            /// DOUBLE_RIGHT and MODE_SINGLE_LEFT all behave exactly as OkCancel in every switch
            /// below.
            /// </summary>
            OK = Ok, OneButton = Ok, Normal = Ok, RadioButton = Ok, END = End, Close = End, ONLY_CLOSE = End,
            YESNO = YesNo, CancelOK = OkCancel, CancelOk = OkCancel, TwoPieces = OkCancel,
            DOUBLE_RIGHT = OkCancel, DoubleRightBtn = OkCancel, MODE_SINGLE_LEFT = OkCancel,
            CancelAddImage = AddImageCancel, NONE = None, NoButton = None,
            /// <summary>
            /// 派生画面が自前で制御するボタン構成
            /// </summary>
            WorkAddImageCancel = 7,
            /// <summary>
            /// WorkAddImageCancel, Select and menu have no case in showButton, so button visibility
            /// stays as it was, and a middle click yields DialogResult.None.
            /// </summary>
            Select = 11, menu = 12
        }

        // コントロールインスタンス
        protected CustomPictureBox picPopupTitleName;
        /// <summary>
        /// Its top and bottom bound the free area computed in GetCenterFreeAreaLocation; its image
        /// comes from SetBackgroundImage.
        /// </summary>
        protected CustomPictureBox picPopupTitleLine;
        /// <summary>
        /// Parent of all four buttons; its top is the lower bound of the free area.
        /// </summary>
        protected CustomPictureBox picPopupFooter;
        protected ServiceApp.Common.CustomUserControl.SoundButton btnDoubleLeft;
        protected ServiceApp.Common.CustomUserControl.SoundButton btnSingleMiddle;
        protected ServiceApp.Common.CustomUserControl.SoundButton btnDoubleRight;
        /// <summary>
        /// Sits at the same location as btnDoubleRight and shares its click handler, so it acts as
        /// the right button for AddImageCancel.
        /// </summary>
        protected ServiceApp.Common.CustomUserControl.SoundButton btnAddImage;

        // フィールド定義
        private ButtonType _button;
        /// <summary>
        /// Assigning a new path through the property loads the title image from that file.
        /// </summary>
        private string _popupTitleNamePicPath;
        private Size _popupTitleNamePicSize;

        /// <summary>
        /// クリーンアップ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components before the base class releases its resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// InitializeComponent
        /// </summary>
        void InitializeComponent()
        {
            this.picPopupTitleName = new CustomPictureBox();
            this.picPopupTitleLine = new CustomPictureBox();
            this.picPopupFooter = new CustomPictureBox();
            this.btnSingleMiddle = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnDoubleLeft = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnDoubleRight = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnAddImage = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPopupTitleName
            // 
            this.picPopupTitleName.BackColor = System.Drawing.Color.Transparent;
            this.picPopupTitleName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picPopupTitleName.Location = new System.Drawing.Point(17, 18);
            this.picPopupTitleName.Name = "picPopupTitleName";
            this.picPopupTitleName.Size = new System.Drawing.Size(976, 22);
            this.picPopupTitleName.TabIndex = 0;
            this.picPopupTitleName.TabStop = false;
            // 
            // picPopupTitleLine
            // 
            this.picPopupTitleLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picPopupTitleLine.Location = new System.Drawing.Point(17, 46);
            this.picPopupTitleLine.Name = "picPopupTitleLine";
            this.picPopupTitleLine.Size = new System.Drawing.Size(977, 3);
            this.picPopupTitleLine.TabIndex = 1;
            this.picPopupTitleLine.TabStop = false;
            // 
            // picPopupFooter
            // 
            this.picPopupFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picPopupFooter.BackColor = System.Drawing.Color.Transparent;
            this.picPopupFooter.Controls.Add(this.btnSingleMiddle);
            this.picPopupFooter.Controls.Add(this.btnDoubleLeft);
            this.picPopupFooter.Controls.Add(this.btnDoubleRight);
            this.picPopupFooter.Controls.Add(this.btnAddImage);
            this.picPopupFooter.Location = new System.Drawing.Point(0, 672);
            this.picPopupFooter.Name = "picPopupFooter";
            this.picPopupFooter.Size = new System.Drawing.Size(1010, 70);
            this.picPopupFooter.TabIndex = 2;
            this.picPopupFooter.TabStop = false;
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSingleMiddle.BackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.DisableBitmap = null;
            this.btnSingleMiddle.DisableBitmapFilePath = null;
            this.btnSingleMiddle.IsRepeat = false;
            this.btnSingleMiddle.Location = new System.Drawing.Point(437, 9);
            this.btnSingleMiddle.Name = "btnSingleMiddle";
            this.btnSingleMiddle.PushedBitmap = null;
            this.btnSingleMiddle.PushedBitmapFilePath = null;
            this.btnSingleMiddle.RepeatEventHandler = null;
            this.btnSingleMiddle.RepeatInterval = 0;
            this.btnSingleMiddle.Size = new System.Drawing.Size(136, 46);
            this.btnSingleMiddle.TabIndex = 3;
            this.btnSingleMiddle.UseVisualStyleBackColor = false;
            this.btnSingleMiddle.WaitBitmap = null;
            this.btnSingleMiddle.WaitBitmapFilePath = null;
            this.btnSingleMiddle.Click += new System.EventHandler(this.btnSingleMiddle_Click);
            // 
            // btnDoubleLeft
            // 
            this.btnDoubleLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDoubleLeft.BackColor = System.Drawing.Color.Transparent;
            this.btnDoubleLeft.DisableBitmap = null;
            this.btnDoubleLeft.DisableBitmapFilePath = null;
            this.btnDoubleLeft.IsRepeat = false;
            this.btnDoubleLeft.Location = new System.Drawing.Point(354, 9);
            this.btnDoubleLeft.Name = "btnDoubleLeft";
            this.btnDoubleLeft.PushedBitmap = null;
            this.btnDoubleLeft.PushedBitmapFilePath = null;
            this.btnDoubleLeft.RepeatEventHandler = null;
            this.btnDoubleLeft.RepeatInterval = 0;
            this.btnDoubleLeft.Size = new System.Drawing.Size(136, 46);
            this.btnDoubleLeft.TabIndex = 2;
            this.btnDoubleLeft.UseVisualStyleBackColor = false;
            this.btnDoubleLeft.WaitBitmap = null;
            this.btnDoubleLeft.WaitBitmapFilePath = null;
            this.btnDoubleLeft.Click += new System.EventHandler(this.btnDoubleLeft_Click);
            // 
            // btnDoubleRight
            // 
            this.btnDoubleRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDoubleRight.BackColor = System.Drawing.Color.Transparent;
            this.btnDoubleRight.DisableBitmap = null;
            this.btnDoubleRight.DisableBitmapFilePath = null;
            this.btnDoubleRight.IsRepeat = false;
            this.btnDoubleRight.Location = new System.Drawing.Point(520, 9);
            this.btnDoubleRight.Name = "btnDoubleRight";
            this.btnDoubleRight.PushedBitmap = null;
            this.btnDoubleRight.PushedBitmapFilePath = null;
            this.btnDoubleRight.RepeatEventHandler = null;
            this.btnDoubleRight.RepeatInterval = 0;
            this.btnDoubleRight.Size = new System.Drawing.Size(136, 46);
            this.btnDoubleRight.TabIndex = 2;
            this.btnDoubleRight.UseVisualStyleBackColor = false;
            this.btnDoubleRight.WaitBitmap = null;
            this.btnDoubleRight.WaitBitmapFilePath = null;
            this.btnDoubleRight.Click += new System.EventHandler(this.btnDoubleRight_Click);
            //
            // btnAddImage
            // 
            this.btnAddImage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddImage.BackColor = System.Drawing.Color.Transparent;
            this.btnAddImage.DisableBitmap = null;
            this.btnAddImage.DisableBitmapFilePath = null;
            this.btnAddImage.IsRepeat = false;
            this.btnAddImage.Location = new System.Drawing.Point(520, 9);
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.PushedBitmap = null;
            this.btnAddImage.PushedBitmapFilePath = null;
            this.btnAddImage.RepeatEventHandler = null;
            this.btnAddImage.RepeatInterval = 0;
            this.btnAddImage.Size = new System.Drawing.Size(196, 46);
            this.btnAddImage.TabIndex = 2;
            this.btnAddImage.UseVisualStyleBackColor = false;
            this.btnAddImage.WaitBitmap = null;
            this.btnAddImage.WaitBitmapFilePath = null;
            this.btnAddImage.Click += new System.EventHandler(this.btnDoubleRight_Click);
            // 
            //
            // PopupFullScreenBase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picPopupFooter);
            this.Controls.Add(this.picPopupTitleLine);
            this.Controls.Add(this.picPopupTitleName);
            this.Name = "PopupFullScreenBase";
            this.Size = new System.Drawing.Size(1010, 742);
            this.Load += new System.EventHandler(this.PopupFullScreenBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PopupFullScreenBase()
        {
            // The controls must exist before setButton and showButton touch the buttons.
            InitializeComponent();

            // ボタン表示
            setButton();
            // _button starts at Ok, value 0, so a new screen shows only the middle button;
            // setButton runs a derived override before the derived constructor body has run.
            showButton();

            // Zero margins mean Load fills the whole working area unless a derived screen sets
            // them first.
            ScreenMarginLR = 0;
            ScreenMarginTB = 0;

            // Releases the images loaded by SetBackgroundImage once the control is disposed.
            this.Disposed += new System.EventHandler(PopupFullScreenBase_Disposed);
        }
        /// <summary>
        /// 表示エリア左右マージン
        /// </summary>
        protected int ScreenMarginLR { get; set; }

        /// <summary>
        /// 表示エリア上下マージン
        /// </summary>
        protected int ScreenMarginTB { get; set; }

        /// <summary>
        /// Disposes each image and clears the reference, so the control no longer points at a
        /// disposed image.
        /// </summary>
        private void PopupFullScreenBase_Disposed(object sender, EventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }

            if (picPopupTitleLine.BackgroundImage != null)
            {
                picPopupTitleLine.BackgroundImage.Dispose();
                picPopupTitleLine.BackgroundImage = null;
            }

            if (picPopupFooter.BackgroundImage != null)
            {
                picPopupFooter.BackgroundImage.Dispose();
                picPopupFooter.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Hook for derived screens, called before showButton both in the constructor and whenever
        /// Button changes; the base does nothing.
        /// </summary>
        protected virtual void setButton()
        {
        }

        /// <summary>
        /// ポップアップタイトル名画像パスプロパティ
        /// (ExpressRetouch画面で使用)
        /// </summary>
        public string PopupTitleNamePicPath
        {
            get { return _popupTitleNamePicPath; }
            set
            {
                // Assigning the same path again skips reloading the file.
                if (value == _popupTitleNamePicPath)
                {
                    return;
                }

                // 値の保持
                _popupTitleNamePicPath = value;
                picPopupTitleName.BackgroundImage = Image.FromFile(_popupTitleNamePicPath);
            }
        }

        /// <summary>
        /// ポップアップタイトル名画像サイズプロパティ
        /// (ExpressRetouch画面で使用)
        /// </summary>
        public Size PopupTitleNamePicSize
        {
            get { return _popupTitleNamePicSize; }
            set
            {
                // An unchanged size is ignored.
                if (value == _popupTitleNamePicSize)
                {
                    return;
                }
                // 値の保持
                _popupTitleNamePicSize = value;
                picPopupTitleName.Size = _popupTitleNamePicSize;
            }
        }

        /// <summary>
        /// ポップアップボタンプロパティ
        /// (ExpressRetouch画面で使用)
        /// </summary>
        public ButtonType Button
        {
            get { return _button; }
            set
            {
                // Assigning the current value does not re-run setButton or showButton.
                if (value == _button)
                {
                    return;
                }
                // 値の保持
                _button = value;
                // setButton runs first so derived setup is in place before visibility is applied.
                setButton();
                showButton();
            }
        }

        /// <summary>
        /// 背景画像設定
        /// </summary>
        /// <param name="filePath">背景画像ファイルパス</param>
        protected void SetBackgroundImage(string filePath, string headerFilePath, string footerFilePath)
        {
            // Stretches each image to fill its control.
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackgroundImage = Image.FromFile(filePath);
            // Moves this control behind its siblings in the parent's z-order.
            this.SendToBack();

            picPopupTitleLine.BackgroundImageLayout = ImageLayout.Stretch;
            picPopupTitleLine.BackgroundImage = Image.FromFile(headerFilePath);

            picPopupFooter.BackgroundImageLayout = ImageLayout.Stretch;
            picPopupFooter.BackgroundImage = Image.FromFile(footerFilePath);

            // Forces a repaint with the new images.
            this.Invalidate();
        }

        /// <summary>
        /// 中央ボタン画像設定
        /// </summary>
        /// <param name="disableFilePath">ボタン無効画像ファイルパス</param>
        /// <param name="pushedFilePath">ボタン押下画像ファイルパス</param>
        /// <param name="waitFilePath">ボタン待ち画像ファイルパス</param>
        protected void SetMiddleButtonImage(string disableFilePath, string pushedFilePath, string waitFilePath)
        {
            // The middle button is the one shown for Ok, End and Cancel.
            SetButtonImage(btnSingleMiddle,
                            disableFilePath,
                            pushedFilePath,
                            waitFilePath);
        }

        /// <summary>
        /// 左ボタン画像設定
        /// </summary>
        /// <param name="disableFilePath">ボタン無効画像ファイルパス</param>
        /// <param name="pushedFilePath">ボタン押下画像ファイルパス</param>
        /// <param name="waitFilePath">ボタン待ち画像ファイルパス</param>
        protected void SetLeftButtonImage(string disableFilePath, string pushedFilePath, string waitFilePath)
        {
            // The left button is used by YesNo, OkCancel and AddImageCancel.
            SetButtonImage(btnDoubleLeft,
                            disableFilePath,
                            pushedFilePath,
                            waitFilePath);
        }

        /// <summary>
        /// 右ボタン画像設定
        /// </summary>
        /// <param name="disableFilePath">ボタン無効画像ファイルパス</param>
        /// <param name="pushedFilePath">ボタン押下画像ファイルパス</param>
        /// <param name="waitFilePath">ボタン待ち画像ファイルパス</param>
        protected void SetRightButtonImage(string disableFilePath, string pushedFilePath, string waitFilePath)
        {
            // The right button is used by YesNo and OkCancel.
            SetButtonImage(btnDoubleRight,
                            disableFilePath,
                            pushedFilePath,
                            waitFilePath);
        }

        /// <summary>
        /// 画像追加ボタン画像設定
        /// </summary>
        /// <param name="disableFilePath">ボタン無効画像ファイルパス</param>
        /// <param name="pushedFilePath">ボタン押下画像ファイルパス</param>
        /// <param name="waitFilePath">ボタン待ち画像ファイルパス</param>
        protected void SetAddImageButtonImage(string disableFilePath, string pushedFilePath, string waitFilePath)
        {
            // The add-image button is shown only for AddImageCancel.
            SetButtonImage(btnAddImage, disableFilePath, pushedFilePath, waitFilePath);
        }

        /// <summary>
        /// ボタン画像設定
        /// </summary>
        /// <param name="btn">対象ボタン</param>
        /// <param name="disableFilePath">ボタン無効画像ファイルパス</param>
        /// <param name="pushedFilePath">ボタン押下画像ファイルパス</param>
        /// <param name="waitFilePath">ボタン待ち画像ファイルパス</param>
        private void SetButtonImage(SoundButton btn,
                                    string disableFilePath,
                                    string pushedFilePath,
                                    string waitFilePath)
        {
            // 各ボタン画像設定
            btn.DisableBitmapFilePath = disableFilePath;
            // Only file paths are assigned here.
            btn.PushedBitmapFilePath = pushedFilePath;
            btn.WaitBitmapFilePath = waitFilePath;
        }

        /// <summary>
        /// プロパティから、ボタンを表示する。
        /// </summary>
        private void showButton()
        {
            // Types with no case here leave every button's visibility unchanged, so a derived
            // screen can manage them itself.
            switch (Button)
            {
                case ButtonType.Ok: //Ok
                case ButtonType.End: //終了
                case ButtonType.Cancel: //Cancel
                    //ボタン位置は、btnSingleMiddle
                    btnDoubleLeft.Visible = false;
                    btnDoubleRight.Visible = false;
                    btnSingleMiddle.Visible = true;
                    btnAddImage.Visible = false;

                    // ボタンの繰り返し設定。
                    ViewController.InitializeSoundButton(btnSingleMiddle);
                    break;
                case ButtonType.YesNo: //YesNoボタン
                case ButtonType.OkCancel: //OkCancelボタン
                    //左はbtnDoubleLeft , 右はbtnDoubleRight
                    btnSingleMiddle.Visible = false;
                    btnDoubleLeft.Visible = true;
                    btnDoubleRight.Visible = true;
                    btnAddImage.Visible = false;

                    // ボタンの繰り返し設定。
                    ViewController.InitializeSoundButton(btnDoubleLeft);
                    ViewController.InitializeSoundButton(btnDoubleRight);
                    break;
                // The add-image button takes the right button's place, with the left button as its
                // partner.
                case ButtonType.AddImageCancel: // 画像追加ボタン
                    btnSingleMiddle.Visible = false;
                    btnDoubleLeft.Visible = true;
                    btnDoubleRight.Visible = false;
                    btnAddImage.Visible = true;

                    // ボタンの繰り返し設定。
                    ViewController.InitializeSoundButton(btnDoubleLeft);
                    ViewController.InitializeSoundButton(btnAddImage);
                    break;
                // Hides all four buttons.
                case ButtonType.None://いずれのボタンもなし
                    btnSingleMiddle.Visible = false;
                    btnDoubleLeft.Visible = false;
                    btnDoubleRight.Visible = false;
                    btnAddImage.Visible = false;
                    break;
            }
        }

        //左ボタン押下
        protected virtual void btnDoubleLeft_Click(object sender, EventArgs e)
        {
            // OkCancel gives Cancel and YesNo gives No; other types, such as AddImageCancel, leave
            // DialogResult as it was before the close. The close casts Parent to Form, so the
            // control must sit directly on a Form.
            switch (_button)
            {
                case ButtonType.OkCancel:
                    this.ParentForm.DialogResult = DialogResult.Cancel;
                    break;
                case ButtonType.YesNo:
                    this.ParentForm.DialogResult = DialogResult.No;
                    break;
            }

            ((Form)this.Parent).Close();
        }

        //中央ボタン押下
        protected virtual void btnSingleMiddle_Click(object sender, EventArgs e)
        {
            // Only Ok and Cancel give a real result; End and every other type set
            // DialogResult.None before closing.
            switch (_button)
            {
                case ButtonType.Ok:
                    this.ParentForm.DialogResult = DialogResult.OK;
                    break;
                case ButtonType.Cancel:
                    this.ParentForm.DialogResult = DialogResult.Cancel;
                    break;
                case ButtonType.End:
                default:
                    this.ParentForm.DialogResult = DialogResult.None;
                    break;
            }

            ((Form)this.Parent).Close();
        }

        //右ボタン押下
        protected virtual void btnDoubleRight_Click(object sender, EventArgs e)
        {
            // Also handles clicks on btnAddImage, so AddImageCancel returns OK; types without a
            // case close without changing DialogResult.
            switch (_button)
            {
                case ButtonType.OkCancel:
                case ButtonType.AddImageCancel: // 画像追加ボタン
                    this.ParentForm.DialogResult = DialogResult.OK;
                    break;
                case ButtonType.YesNo:
                    this.ParentForm.DialogResult = DialogResult.Yes;
                    break;
            }

            ((Form)this.Parent).Close();
        }

        private void PopupFullScreenBase_Load(object sender, EventArgs e)
        {
            // Skipped in the designer so the design surface is not resized to the screen.
            if (this.DesignMode)
            {
                return;
            }
            // The working area of the screen that shows this control.
            Rectangle workArea = GetWindowSize();
            // Example: a 1920x1040 area with margins LR 10 and TB 20 gives a size of 1900x1000.
            this.Size = new Size(workArea.Width - (2 * this.ScreenMarginLR), workArea.Height - (2 * this.ScreenMarginTB));
            // Continuing the example, the location is ((1920-1900)/2, (1040-1000)/2) = (10, 20);
            // only the area's width and height are used, not its origin.
            this.Location = new Point((workArea.Width - this.Width) / 2, (workArea.Height - this.Height) / 2);
        }

        /// <summary>
        /// 表示可能領域の中央に収まるならば中央に、収まらない場合は左上に配置するように座標を計算
        /// </summary>
        /// <param name="layoutControlSize">レイアウトコントロールのサイズ</param>
        /// <returns>中央に収まるように計算された座標</returns>
        protected Point GetCenterFreeAreaLocation(Size layoutControlSize)
        {
            // The width excludes both side margins; the height is the gap between the bottom of
            // the title line and the top of the footer.
            int freeAreaWidth = this.Width - ScreenMarginLR * 2;
            int freeAreaHeight = picPopupFooter.Top - picPopupTitleLine.Bottom;

            // Example: Width 1010, margin 0 and a control 800 wide give x = (1010-800)/2 = 105; a
            // control at least as wide as the area gets x = 0.
            int locationX = layoutControlSize.Width >= freeAreaWidth ? 0 :
                ScreenMarginLR + (freeAreaWidth - layoutControlSize.Width) / 2;

            // With designer values (line top 46, bottom 49, footer top 672) the free height is
            // 623, so a control 500 high gets y = 46 + 123/2 = 107; a control that does not fit is
            // aligned to the line's top.
            int locationY = layoutControlSize.Height >= freeAreaHeight ? picPopupTitleLine.Top :
                picPopupTitleLine.Top + (freeAreaHeight - layoutControlSize.Height) / 2;

            return new Point(locationX, locationY);
        }

        /// <summary>
        /// スクリーンの作業領域を返す。
        /// Designer.csとの兼ね合いもあるので、virtual方式にしておく。
        /// </summary>
        /// <returns>スクリーンの作業領域</returns>
        protected virtual Rectangle GetWindowSize()
        {
            // Virtual so derived screens can supply a different area.
            return System.Windows.Forms.Screen.GetWorkingArea(this);
        }
    }
}
