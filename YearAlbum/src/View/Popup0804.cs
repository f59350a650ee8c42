/*
 * Runs a full-screen popup where the user pans, zooms and rotates the photo inside one frame of a
 * page. The frame is drawn on screen at a size fitted between margins taken from settings. Load
 * builds the on-screen frame rectangle and a colour-adjusted mask, begins a control update on the
 * owner's page screen, and pushes an undo snapshot. Every button or drag edit calls
 * ImageController and then Refreash, which recomputes the draw rectangles and button states, marks
 * the popup edited and repaints. Cancel and confirm settle the undo stack by that edited flag,
 * then end the page screen's control update. CurrentFrame and CurrentPage must be set before the
 * form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlroBex.Utility;
using ServiceApp.Common;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 画像トリミング画面基底クラス
    /// </summary>
    public class Popup0804 : AlroBexPopupFullScreenBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The four arrow buttons and the two zoom buttons are marked IsRepeat, and Activate gives
        /// them a repeat interval and handler. The two rotate buttons are not repeat buttons.
        /// </summary>
        private SoundButton btnArrowLeft;

        private SoundButton btnArrowRight;

        private SoundButton btnArrowUp;

        private SoundButton btnArrowDown;

        private SoundButton btnEnlarge;

        private SoundButton btnReduce;

        private SoundButton btnLeftRotate;

        private SoundButton btnRightRotate;

        /// <summary>
        /// Loaded from a file path in the constructor and released in the Disposed handler. Paint
        /// draws it only when ImageController reports the frame's image as too rough.
        /// </summary>
        private Image _icoTooSmall;

        /// <summary>
        /// Screen rectangle the photo is drawn into. CalcDestRect sets it so the rotated trim area
        /// is fitted and centred inside _displayFrameRec.
        /// </summary>
        private Rectangle _destRect = new Rectangle();

        /// <summary>
        /// Fraction of the form's Height kept free above the frame. CalcPaintRectange sizes the
        /// frame from Height * (1 - _offsetUp - _offsetDown).
        /// </summary>
        private double _offsetUp = Popup0804Setting.Default.offsetUp;

        /// <summary>
        /// Fraction of the form's Height kept free below the frame, paired with _offsetUp in both
        /// fitting branches of CalcPaintRectange.
        /// </summary>
        private double _offsetDown = Popup0804Setting.Default.offsetDown;

        /// <summary>
        /// Fraction of Width used as the side margin. When the height-fit frame does not fit, the
        /// frame is refitted to Width minus twice this margin.
        /// </summary>
        private double _offsetSide = Popup0804Setting.Default.offsetSide;

        /// <summary>
        /// Pixel gap between the frame and the up and down buttons. It is used in CalcPaintRectange
        /// each time the layout is rebuilt.
        /// </summary>
        private int _btnArrowUpDownOffset = Popup0804Setting.Default.btnArrowUpDownOffset;

        /// <summary>
        /// Pixel gap between the frame's sides and the left and right buttons.
        /// </summary>
        private int _btnArrowLeftRightOffset = Popup0804Setting.Default.btnArrowLeftRightOffset;

        /// <summary>
        /// Pixel gap below the frame's bottom edge for the row of zoom and rotate buttons.
        /// </summary>
        private int _btnEnlargeReduceOffset = Popup0804Setting.Default.btnEnlargeReduceOffset;

        /// <summary>
        /// Horizontal gap between the down button and the zoom buttons on one side and the rotate
        /// buttons on the other.
        /// </summary>
        private int _btnEnlargeMoveDownOffset = Popup0804Setting.Default.btnEnlargeMoveDownOffset;

        /// <summary>
        /// Horizontal gap between the two zoom buttons, and between the two rotate buttons.
        /// </summary>
        private int _btnZoomInOutMargin = Popup0804Setting.Default.btnZoomInOutMargin;

        /// <summary>
        /// Shaded strips over the parts of the frame that lie outside the clipped paper: top,
        /// right, bottom and left. A strip is set to an empty rectangle when the frame does not
        /// overhang on that side, and Paint skips empty strips.
        /// </summary>
        private Rectangle recT = new Rectangle();
        private Rectangle recR = new Rectangle();
        private Rectangle recB = new Rectangle();
        private Rectangle recL = new Rectangle();
        /// <summary>
        /// Overlaps of two neighbouring strips. When Paint draws a strip it excludes one of its
        /// corners, so each corner is shaded once. The top strip leaves the top-right corner to the
        /// right strip, the right strip leaves the bottom-right corner to the bottom strip, and so
        /// on around the frame.
        /// </summary>
        private Rectangle recIntersectTR = new Rectangle();
        private Rectangle recIntersectRB = new Rectangle();
        private Rectangle recIntersectBL = new Rectangle();
        private Rectangle recIntersectLT = new Rectangle();

        /// <summary>
        /// Copy of the frame's mask preview after ImageController colour-adjusts it. It is drawn
        /// stretched over _displayFrameRec, and the source rectangle always covers the whole
        /// bitmap.
        /// </summary>
        private Bitmap _colorAdjustedMaskImage = null;
        private Rectangle _colorAdjustedMaskImageSrcRect;


        /// <summary>
        /// The panel images are created lazily in CalcPaintRectange, so they are released here. The
        /// icon and the mask are released in the Disposed handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _imgPanelH != null)
            {
                _imgPanelH.Dispose();
                _imgPanelH = null;
            }
            if (disposing && _imgPanelV != null)
            {
                _imgPanelV.Dispose();
                _imgPanelV = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the eight buttons with locations, sizes and image paths taken from settings, and
        /// wires their Click handlers plus the form's Load, Paint, mouse and SizeChanged handlers.
        /// The button locations set here are only starting values; CalcPaintRectange moves every
        /// button once a frame is known.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnArrowLeft = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnArrowRight = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnArrowUp = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnArrowDown = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnEnlarge = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnReduce = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnLeftRotate = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnRightRotate = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPopupTitleName
            // 
            this.picPopupTitleName.Location = new System.Drawing.Point(0, 0);
            this.picPopupTitleName.Size = new System.Drawing.Size(1008, 42);
            // 
            // picPopupTitleLine
            // 
            this.picPopupTitleLine.Location = new System.Drawing.Point(0, 42);
            this.picPopupTitleLine.Size = new System.Drawing.Size(1008, 10);
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnArrowLeft
            // 
            this.btnArrowLeft.DisableBitmap = null;
            this.btnArrowLeft.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveLeft_GImagePath;
            this.btnArrowLeft.IsRepeat = true;
            this.btnArrowLeft.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveLeft_Location;
            this.btnArrowLeft.Name = "btnArrowLeft";
            this.btnArrowLeft.PushedBitmap = null;
            this.btnArrowLeft.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveLeft_DImagePath;
            this.btnArrowLeft.RepeatEventHandler = null;
            this.btnArrowLeft.RepeatInterval = 0;
            this.btnArrowLeft.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveLeft_Size;
            this.btnArrowLeft.TabIndex = 2;
            this.btnArrowLeft.UseVisualStyleBackColor = true;
            this.btnArrowLeft.WaitBitmap = null;
            this.btnArrowLeft.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveLeft_UImagePath;
            this.btnArrowLeft.Click += new System.EventHandler(this.btnArrowLeft_Click);
            // 
            // btnArrowRight
            // 
            this.btnArrowRight.DisableBitmap = null;
            this.btnArrowRight.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveRight_GImagePath;
            this.btnArrowRight.IsRepeat = true;
            this.btnArrowRight.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveRight_Location;
            this.btnArrowRight.Name = "btnArrowRight";
            this.btnArrowRight.PushedBitmap = null;
            this.btnArrowRight.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveRight_DImagePath;
            this.btnArrowRight.RepeatEventHandler = null;
            this.btnArrowRight.RepeatInterval = 0;
            this.btnArrowRight.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveRight_Size;
            this.btnArrowRight.TabIndex = 3;
            this.btnArrowRight.UseVisualStyleBackColor = true;
            this.btnArrowRight.WaitBitmap = null;
            this.btnArrowRight.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveRight_UImagePath;
            this.btnArrowRight.Click += new System.EventHandler(this.btnArrowRight_Click);
            // 
            // btnArrowUp
            // 
            this.btnArrowUp.DisableBitmap = null;
            this.btnArrowUp.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveUp_GImagePath;
            this.btnArrowUp.IsRepeat = true;
            this.btnArrowUp.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveUp_Location;
            this.btnArrowUp.Name = "btnArrowUp";
            this.btnArrowUp.PushedBitmap = null;
            this.btnArrowUp.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveUp_DImagePath;
            this.btnArrowUp.RepeatEventHandler = null;
            this.btnArrowUp.RepeatInterval = 0;
            this.btnArrowUp.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveUp_Size;
            this.btnArrowUp.TabIndex = 4;
            this.btnArrowUp.UseVisualStyleBackColor = true;
            this.btnArrowUp.WaitBitmap = null;
            this.btnArrowUp.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveUp_UImagePath;
            this.btnArrowUp.Click += new System.EventHandler(this.btnArrowUp_Click);
            // 
            // btnArrowDown
            // 
            this.btnArrowDown.DisableBitmap = null;
            this.btnArrowDown.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveDown_GImagePath;
            this.btnArrowDown.IsRepeat = true;
            this.btnArrowDown.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveDown_Location;
            this.btnArrowDown.Name = "btnArrowDown";
            this.btnArrowDown.PushedBitmap = null;
            this.btnArrowDown.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveDown_DImagePath;
            this.btnArrowDown.RepeatEventHandler = null;
            this.btnArrowDown.RepeatInterval = 0;
            this.btnArrowDown.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveDown_Size;
            this.btnArrowDown.TabIndex = 5;
            this.btnArrowDown.UseVisualStyleBackColor = true;
            this.btnArrowDown.WaitBitmap = null;
            this.btnArrowDown.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_MoveDown_UImagePath;
            this.btnArrowDown.Click += new System.EventHandler(this.btnArrowDown_Click);
            // 
            // btnEnlarge
            // 
            this.btnEnlarge.DisableBitmap = null;
            this.btnEnlarge.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomOut_GImagePath;
            this.btnEnlarge.IsRepeat = true;
            this.btnEnlarge.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomOut_Location;
            this.btnEnlarge.Name = "btnEnlarge";
            this.btnEnlarge.PushedBitmap = null;
            this.btnEnlarge.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomOut_DImagePath;
            this.btnEnlarge.RepeatEventHandler = null;
            this.btnEnlarge.RepeatInterval = 0;
            this.btnEnlarge.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomOut_Size;
            this.btnEnlarge.TabIndex = 7;
            this.btnEnlarge.UseVisualStyleBackColor = true;
            this.btnEnlarge.WaitBitmap = null;
            this.btnEnlarge.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomOut_UImagePath;
            this.btnEnlarge.Click += new System.EventHandler(this.btnEnlarge_Click);
            // 
            // btnReduce
            // 
            this.btnReduce.DisableBitmap = null;
            this.btnReduce.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomIn_GImagePath;
            this.btnReduce.IsRepeat = true;
            this.btnReduce.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomIn_Location;
            this.btnReduce.Name = "btnReduce";
            this.btnReduce.PushedBitmap = null;
            this.btnReduce.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomIn_DImagePath;
            this.btnReduce.RepeatEventHandler = null;
            this.btnReduce.RepeatInterval = 0;
            this.btnReduce.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomIn_Size;
            this.btnReduce.TabIndex = 6;
            this.btnReduce.UseVisualStyleBackColor = true;
            this.btnReduce.WaitBitmap = null;
            this.btnReduce.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_ZoomIn_UImagePath;
            this.btnReduce.Click += new System.EventHandler(this.btnReduce_Click);
            // 
            // btnLeftRotate
            // 
            this.btnLeftRotate.DisableBitmap = null;
            this.btnLeftRotate.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_L_DImagePath;
            this.btnLeftRotate.IsRepeat = false;
            this.btnLeftRotate.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_L_Location;
            this.btnLeftRotate.Name = "btnLeftRotate";
            this.btnLeftRotate.PushedBitmap = null;
            this.btnLeftRotate.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_L_CImagePath;
            this.btnLeftRotate.RepeatEventHandler = null;
            this.btnLeftRotate.RepeatInterval = 0;
            this.btnLeftRotate.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_L_Size;
            this.btnLeftRotate.TabIndex = 8;
            this.btnLeftRotate.UseVisualStyleBackColor = true;
            this.btnLeftRotate.WaitBitmap = null;
            this.btnLeftRotate.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_L_NImagePath;
            this.btnLeftRotate.Click += new System.EventHandler(this.btnLeftRotate_Click);
            // 
            // btnRightRotate
            // 
            this.btnRightRotate.DisableBitmap = null;
            this.btnRightRotate.DisableBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_R_DImagePath;
            this.btnRightRotate.IsRepeat = false;
            this.btnRightRotate.Location = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_R_Location;
            this.btnRightRotate.Name = "btnRightRotate";
            this.btnRightRotate.PushedBitmap = null;
            this.btnRightRotate.PushedBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_R_CImagePath;
            this.btnRightRotate.RepeatEventHandler = null;
            this.btnRightRotate.RepeatInterval = 0;
            this.btnRightRotate.Size = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_R_Size;
            this.btnRightRotate.TabIndex = 9;
            this.btnRightRotate.UseVisualStyleBackColor = true;
            this.btnRightRotate.WaitBitmap = null;
            this.btnRightRotate.WaitBitmapFilePath = global::YearAlbum.View.Popup0804Setting.Default.btn_Rotate_R_NImagePath;
            this.btnRightRotate.Click += new System.EventHandler(this.btnRightRotate_Click);
            // 
            // Popup0804
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRightRotate);
            this.Controls.Add(this.btnLeftRotate);
            this.Controls.Add(this.btnReduce);
            this.Controls.Add(this.btnEnlarge);
            this.Controls.Add(this.btnArrowLeft);
            this.Controls.Add(this.btnArrowUp);
            this.Controls.Add(this.btnArrowDown);
            this.Controls.Add(this.btnArrowRight);
            this.Location = new System.Drawing.Point(275, 112);
            this.Name = "Popup0804";
            this.Load += new System.EventHandler(this.Popup0804_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Popup0804_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Popup0804_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Popup0804_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Popup0804_MouseUp);
            this.SizeChanged += new System.EventHandler(this.Popup0804_SizeChanged);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.btnArrowRight, 0);
            this.Controls.SetChildIndex(this.btnArrowDown, 0);
            this.Controls.SetChildIndex(this.btnArrowUp, 0);
            this.Controls.SetChildIndex(this.btnArrowLeft, 0);
            this.Controls.SetChildIndex(this.btnEnlarge, 0);
            this.Controls.SetChildIndex(this.btnReduce, 0);
            this.Controls.SetChildIndex(this.btnLeftRotate, 0);
            this.Controls.SetChildIndex(this.btnRightRotate, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        ///コンストラクタ.
        /// </summary> 
        public Popup0804()
        {
            //デザインの読み込み
            InitializeComponent();
            // Double buffering matters here because Refreash repaints on every repeat tick of a
            // held button and on every captured mouse move.
            DoubleBuffered = true;
            SuspendLayout();

            //フルスクリーンのボタン種類の設定(決定、キャンセルボタン)
            Button = ButtonType.TwoPieces;
            //フルスクリーンのタイトル画像の設定
            PopupTitleNamePicPath = Popup0804Setting.Default.txt_Title_ImagePath;

            //低解像度警告アイコンの画像読み込み
            _icoTooSmall = Image.FromFile(CandidateThumbnailSetting.Default.icon_LowResolWarningLineView_ImagePath);
            
            //画面解放時処理のハンドラを設定
            Disposed += new EventHandler(Popup0804_Disposed);
            // Layout was suspended while the button type, title image and icon were set up, and is
            // resumed here in one step.
            ResumeLayout();

        }

        /// <summary>
        /// 画面解放時の処理
        /// </summary>
        private void Popup0804_Disposed(object sender, EventArgs e)
        {
            // Both the icon and the mask are set to null after disposal, so running this handler
            // again does nothing.
            if (_icoTooSmall != null)
            {
                _icoTooSmall.Dispose();
                _icoTooSmall = null;
            }
            DisposeColorAdjustMaskImage();
        }

        /// <summary>
        /// 画面IDを取得する
        /// </summary>
        public override string ScreenID
        {
            // Fixed screen identifier of this popup.
            get { return "0804"; }
        }

        /// <summary>
        /// アクティベートし、フォーカスを得られるようにする
        /// </summary> 
        public override void Activate()
        {
            //アクティベートする
            base.Activate();
            //DB_Configから、リピートボタンの取得をしています
            int repeatInterval = YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RepeatButtonInterval;
            
            //上ボタン
            ViewController.InitializeSoundButton(btnArrowUp);
            // The click handler is registered again as the repeat handler, so holding the button
            // repeats the same guarded one-step edit at the configured interval.
            // InitializeSoundButton runs first for each button.
            btnArrowUp.SetRepeatPreparation(repeatInterval, new EventHandler(btnArrowUp_Click));
            
            //下ボタン
            ViewController.InitializeSoundButton(btnArrowDown);
            btnArrowDown.SetRepeatPreparation(repeatInterval, new EventHandler(btnArrowDown_Click));
            
            //左ボタン
            ViewController.InitializeSoundButton(btnArrowLeft);
            btnArrowLeft.SetRepeatPreparation(repeatInterval, new EventHandler(btnArrowLeft_Click));

            //右ボタン
            ViewController.InitializeSoundButton(btnArrowRight);
            btnArrowRight.SetRepeatPreparation(repeatInterval, new EventHandler(btnArrowRight_Click));

            //+ボタン
            ViewController.InitializeSoundButton(btnEnlarge);
            btnEnlarge.SetRepeatPreparation(repeatInterval, new EventHandler(btnEnlarge_Click));

            //-ボタン
            ViewController.InitializeSoundButton(btnReduce);
            btnReduce.SetRepeatPreparation(repeatInterval, new EventHandler(btnReduce_Click));

            //左回転
            ViewController.InitializeSoundButton(btnLeftRotate);

            //右回転
            ViewController.InitializeSoundButton(btnRightRotate);
        }

        /// <summary>
        /// The order matters here. The display rectangles must exist before Refreash, which sizes
        /// the image against _displayFrameRec. The undo snapshot is pushed before any edit, so
        /// cancel can roll back to this state.
        /// </summary>
        private void Popup0804_Load(object sender, EventArgs e)
        {
            CalcPaintRectange();
            // The mask bitmap is read from CurrentFrame.MaskPreviewFilePath. A null frame
            // therefore fails here, even though CalcPaintRectange returns early for it.
            CreateColorAdjustedMaskImage();
            ((EditPageScreenBase)((MainForm)ParentForm.Owner).CurPageScreen).BeginControlUpdateInPageScreen();
            ((EditPageScreenBase)((MainForm)ParentForm.Owner).CurPageScreen).PushUndoStackInPageScreen(false);
            // Passing false marks the popup as unedited. If the user only opens and closes it, the
            // snapshot is simply popped instead of being undone.
            Refreash(false);
        }

        /// <summary>
        /// Paint order: the image first, then the colour-adjusted mask over the frame, then the
        /// out-of-paper strips, then the orange frame border, then the low-resolution icon.
        /// </summary>
        private void Popup0804_Paint(object sender, PaintEventArgs e)
        {
            // Cancel sets this flag after an edit is undone. From then on nothing is drawn on the
            // form's own surface, only the child buttons.
            if (_stopOnPaint)
            {
                return;
            }

            // The photo is drawn only when the image data, its edit image and the display bitmap
            // all exist. The mask, strips, border and icon are drawn in any case.
            ImageData imageData = CurrentFrame.ImageData;
            if (imageData != null)
            {
                if (imageData.EditImage != null)
                {
                    if (imageData.EditImage.Disp != null)
                    {
                        // ベースの描画
                        InterpolationMode oldInterpolationMode = e.Graphics.InterpolationMode;
                        // The configured interpolation is used only for the photo. The previous
                        // mode is restored so the mask and the strips draw with the old setting.
                        e.Graphics.InterpolationMode = ServiceData.GetInstance().CommonData.Config.InterpolationMode;
                        // Draws the _srcRect part of the display bitmap scaled into _destRect.
                        // Both rectangles come from the latest Refreash.
                        e.Graphics.DrawImage(imageData.EditImage.Disp, _destRect, _srcRect, GraphicsUnit.Pixel);
                        e.Graphics.InterpolationMode = oldInterpolationMode;
                    }
                }
            }

            if (_colorAdjustedMaskImage != null)
            {
                // The whole mask bitmap is stretched onto the frame rectangle, so mask and frame
                // always line up whatever their sizes.
                e.Graphics.DrawImage(_colorAdjustedMaskImage, _displayFrameRec, _colorAdjustedMaskImageSrcRect, System.Drawing.GraphicsUnit.Pixel);
            }

            //角丸部分の描画
            if (!recT.IsEmpty)
            {
                // Excluding the top-right overlap here leaves that corner to the right strip.
                // ResetClip then restores the full clip before the next strip.
                e.Graphics.ExcludeClip(recIntersectTR);
                e.Graphics.DrawImage(_imgPanelH, recT);
                e.Graphics.ResetClip();
            }
            if (!recR.IsEmpty)
            {
                e.Graphics.ExcludeClip(recIntersectRB);
                e.Graphics.DrawImage(_imgPanelV, recR);
                e.Graphics.ResetClip();
            }
            if (!recB.IsEmpty)
            {
                e.Graphics.ExcludeClip(recIntersectBL);
                e.Graphics.DrawImage(_imgPanelH, recB);
                e.Graphics.ResetClip();
            }
            if (!recL.IsEmpty)
            {
                e.Graphics.ExcludeClip(recIntersectLT);
                e.Graphics.DrawImage(_imgPanelV, recL);
                e.Graphics.ResetClip();
            }

            // The frame border is a 3-pixel orange pen drawn over everything drawn before it, so
            // it is never hidden by the strips or the mask.
            using (SolidBrush mySolidBrush = new SolidBrush(Color.Orange))
            {
                using (Pen myPen = new Pen(mySolidBrush, 3))
                {
                    e.Graphics.DrawRectangle(myPen, _displayFrameRec);
                }
            }

            // With no right or top strip, small fallback insets of 1 and 2 pixels keep the icon
            // off the border. Otherwise the icon sits inside the strip edge, so it is not drawn
            // over the shading.
            int rightWidth = (recR.Width == 0) ? 1 : recR.Width;
            int topHeight = (recT.Height == 0) ? 2 : recT.Height;
            int iconDisplayXPosistion = _displayFrameRec.Right - rightWidth;
            int iconDisplayYPosistion = _displayFrameRec.Top + topHeight;
            uint iconSpace = PhotoBookViewSetting.Default.iconSpace;
            // 画像が低解像度の場合は警告する
            if (ControllerContainer.Instance().ImageController.CheckRoughImage(CurrentFrame.FrameRect, imageData))
            {
                // Example: frame Right 800 with no right strip gives x 799. An icon 32 wide with
                // iconSpace 4 is drawn at x 799 - 32 - 4 = 763. With no top strip and frame Top
                // 70, y is 72 + 4 = 76.
                if (_icoTooSmall != null)
                {
                    // The icon's right edge sits iconSpace to the left of the inset x. Its top
                    // sits iconSpace below the inset y.
                    e.Graphics.DrawImage(_icoTooSmall, new System.Drawing.Point((int)(iconDisplayXPosistion - _icoTooSmall.Width - iconSpace), (int)(iconDisplayYPosistion + iconSpace)));
                }
            }

        }

        /// <summary>
        /// Only the frame rectangle, the strips and the button positions are recomputed here.
        /// _destRect and _srcRect change only in Refreash.
        /// </summary>
        private void Popup0804_SizeChanged(object sender, EventArgs e)
        {
            CalcPaintRectange();
        }

        /// <summary>
        /// 編集対象のフレーム
        /// </summary>
        public Frame CurrentFrame
        {
            get { return _currentFrame; }
            set { _currentFrame = value; }
        }

        /// <summary>
        /// 編集対象のページ
        /// </summary>
        public Page CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }
        /// <summary>
        /// CalcPaintRectange tolerates a null frame. Paint, Refreash and every edit handler
        /// dereference it without a check.
        /// </summary>
        private Frame _currentFrame = null;

        private Page _currentPage = null;
        
     
        /// <summary>
        /// Raised only by cancel after an edit. Handlers receive the page returned by the undo,
        /// which has also replaced CurrentPage.
        /// </summary>
        public event CancelPopupHandler CancelledPopup
        {
            add { _cancelledPopup += value; }
            remove { _cancelledPopup -= value; }
        }
        private CancelPopupHandler _cancelledPopup = null;

        /// <summary>
        /// フレームの描画領域を算出する
        /// </summary>
        private void CalcPaintRectange()
        {
            // Load and SizeChanged can run before a frame is assigned. In that case the layout is
            // left as it is.
            if (_currentFrame == null)
            {
                return;
            }

            // Height-first fit. Example: Height 700 with offsets 0.1 and 0.2 gives fixHeight 490.
            // A 300x200 frame then gets fixWidth 735.
            double fixHeight = Height * (1 - _offsetUp - _offsetDown);
            double fixWidth = fixHeight * _currentFrame.FrameRect.Width / _currentFrame.FrameRect.Height;

            _displayFrameRec = new Rectangle();

            // The cast applies before the division by 2. With Width 1000 and fixWidth 735, X = 265
            // / 2 = 132 and Y = 700 * 0.1 = 70.
            _displayFrameRec.Location = new Point((int)(Width - fixWidth) / 2, (int)(Height * _offsetUp));
            _displayFrameRec.Size = new Size((int)(fixWidth + 0.5), (int)(fixHeight + 0.5));

            // 左右が画面からはみ出した場合
            int offsetWidth = (int)(_offsetSide * Width);
            // When the height-fit is too wide for the side margin, the code refits by width
            // instead. Example: Width 1000 with _offsetSide 0.05 gives offsetWidth 50. fixWidth
            // becomes 900 and fixHeight becomes 600 for the 300x200 frame, centred vertically
            // between the offsets.
            if (_displayFrameRec.Left < offsetWidth || _displayFrameRec.Right > Width + offsetWidth)
            {
                _displayFrameRec = new Rectangle();

                // Width-first refit: the frame takes the full width less both side margins, and
                // its height follows the frame's aspect ratio.
                fixWidth = Width - offsetWidth * 2;
                fixHeight = fixWidth * _currentFrame.FrameRect.Height / _currentFrame.FrameRect.Width;

                int x = (int)((Width - fixWidth) / 2);
                // Centres the frame on the midpoint of the band between Height * _offsetUp and
                // Height * (1 - _offsetDown).
                int y = (int)(Height * (_offsetUp + 1 - _offsetDown) - fixHeight) / 2;
                _displayFrameRec.Location = new Point(x, y);
                _displayFrameRec.Size = new Size((int)(fixWidth + 0.5), (int)(fixHeight + 0.5));
            }

            _previewFrameRec = ImageUtility.ScaleRectangle(_currentFrame.FrameRect, YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook.SizeInfo.PreviewImageScale);
            // 表示倍率
            double imageHeight = _currentFrame.FrameRect.Height * YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook.SizeInfo.PreviewImageScale;
            // This scale maps preview-scaled frame pixels to screen pixels. It is applied to the
            // clipped paper rect and to the frame position, so both are compared in screen units.
            _displayScale = fixHeight / imageHeight;

            PhotoBook photoBook = YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook;
            // The clipped paper rectangle and currentFramePosition are both in page coordinates
            // scaled to screen size, not offset to the form. They are only compared with each
            // other, and the strips that result are then placed against _displayFrameRec.
            _clipedPaperRect = ImageUtility.ScaleRectangle(ControllerContainer.Instance().PhotoBookController.GetClipedPaperRect(photoBook, CurrentPage, photoBook.SizeInfo.PreviewImageScale).Both, _displayScale);

            Rectangle currentFramePosition = ImageUtility.ScaleRectangle(_currentFrame.FrameRect, photoBook.SizeInfo.PreviewImageScale * _displayScale);
            // The strips exist only on the sides where the frame goes past the clipped paper. Each
            // strip's thickness is the amount it goes over, and it is anchored to the matching
            // edge of _displayFrameRec.
            if (_clipedPaperRect.Contains(currentFramePosition) != true)
            {
                //H方向
                if (currentFramePosition.Top < _clipedPaperRect.Top)
                {
                    // The panel images load on first use only and are kept until Dispose. H serves
                    // the top and bottom strips; V serves the left and right strips.
                    if (_imgPanelH == null)
                    {
                        _imgPanelH = Image.FromFile(Popup0804Setting.Default.panel_ImageH);
                    }
                    // Example: frame top at 20 and paper top at 35 give a top strip 15 pixels
                    // thick, as wide as the frame.
                    recT.Height = _clipedPaperRect.Top - currentFramePosition.Top;
                    recT.Width = currentFramePosition.Width;
                    recT.X = _displayFrameRec.Left;
                    recT.Y = _displayFrameRec.Top;
                }
                else
                {
                    recT = new Rectangle(0, 0, 0, 0);
                }

                if (currentFramePosition.Bottom > _clipedPaperRect.Bottom)
                {
                    if (_imgPanelH == null)
                    {
                        _imgPanelH = Image.FromFile(Popup0804Setting.Default.panel_ImageH);
                    }
                    recB.Height = currentFramePosition.Bottom - _clipedPaperRect.Bottom;
                    recB.Width = currentFramePosition.Width;
                    recB.X = _displayFrameRec.Left;
                    // The bottom strip hangs upward from the frame's bottom edge by its own
                    // thickness.
                    recB.Y = _displayFrameRec.Bottom - recB.Height;
                }
                else
                {
                    recB = new Rectangle(0, 0, 0, 0);
                }

                //V方向
                if (currentFramePosition.Left < _clipedPaperRect.Left)
                {
                    if (_imgPanelV == null)
                    {
                        _imgPanelV = Image.FromFile(Popup0804Setting.Default.panel_ImageV);
                    }
                    // The left strip is as thick as the frame's overhang past the paper's left
                    // edge and as tall as the frame.
                    recL.Width = _clipedPaperRect.Left - currentFramePosition.Left;
                    recL.Height = currentFramePosition.Height;
                    recL.X = _displayFrameRec.Left;
                    recL.Y = _displayFrameRec.Top;
                }
                else
                {
                    recL = new Rectangle(0, 0, 0, 0);
                }

                if (currentFramePosition.Right > _clipedPaperRect.Right)
                {
                    if (_imgPanelV == null)
                    {
                        _imgPanelV = Image.FromFile(Popup0804Setting.Default.panel_ImageV);
                    }
                    recR.Width = currentFramePosition.Right - _clipedPaperRect.Right;
                    recR.Height = currentFramePosition.Height;
                    // The right strip is anchored to the frame's right edge, in the same way the
                    // bottom strip is anchored to the bottom edge.
                    recR.X = _displayFrameRec.Right - recR.Width;
                    recR.Y = _displayFrameRec.Top;
                }
                else
                {
                    recR = new Rectangle(0, 0, 0, 0);
                }

                //角丸領域の算出
                if (recT.IntersectsWith(recR))
                {
                    recIntersectTR = recT;
                    recIntersectTR.Intersect(recR);
                }
                if (recR.IntersectsWith(recB))
                {
                    recIntersectRB = recR;
                    recIntersectRB.Intersect(recB);
                }
                if (recB.IntersectsWith(recL))
                {
                    recIntersectBL = recB;
                    recIntersectBL.Intersect(recL);
                }
                if (recL.IntersectsWith(recT))
                {
                    recIntersectLT = recL;
                    recIntersectLT.Intersect(recT);
                }
            }
            else
            {
                //0差し替え
                recT = new Rectangle(0, 0, 0, 0);
                // The frame lies wholly on the paper, so every strip is emptied and Paint draws
                // none of them.
                recB = new Rectangle(0, 0, 0, 0);
                recR = new Rectangle(0, 0, 0, 0);
                recL = new Rectangle(0, 0, 0, 0);
            }


            //1度全てのコントロールの位置調整を実施する。
            btnArrowUp.Location = new Point((Width - btnArrowUp.Width) / 2, _displayFrameRec.Top - btnArrowUp.Height - _btnArrowUpDownOffset);
            btnArrowDown.Location = new Point(btnArrowUp.Left, _displayFrameRec.Top + _displayFrameRec.Height + _btnArrowUpDownOffset);
            btnArrowLeft.Location = new Point(_displayFrameRec.Left - _btnArrowLeftRightOffset - btnArrowLeft.Width, _displayFrameRec.Top + (_displayFrameRec.Height - btnArrowLeft.Height) / 2);
            btnArrowRight.Location = new Point(_displayFrameRec.Left + _displayFrameRec.Width + _btnArrowLeftRightOffset, btnArrowLeft.Top);
            // The zoom pair goes to the right of the down button's column, on a row just below the
            // frame's bottom edge.
            btnReduce.Location = new Point(btnArrowDown.Location.X + btnArrowDown.Width + _btnEnlargeMoveDownOffset, _displayFrameRec.Bottom + _btnEnlargeReduceOffset);
            btnEnlarge.Location = new Point(btnReduce.Location.X + btnReduce.Width + _btnZoomInOutMargin , _displayFrameRec.Bottom + _btnEnlargeReduceOffset);
            // The rotate pair mirrors the zoom pair to the left of the down button's column, on
            // the same row.
            btnRightRotate.Location = new Point(btnArrowDown.Location.X - _btnEnlargeMoveDownOffset - btnRightRotate.Width, _displayFrameRec.Bottom + _btnEnlargeReduceOffset);
            btnLeftRotate.Location = new Point(btnRightRotate.Location.X - btnLeftRotate.Width - _btnZoomInOutMargin, _displayFrameRec.Bottom + _btnEnlargeReduceOffset);
        }




        /// <summary>
        /// ディスプレイへの描画域を計算します
        /// </summary>
        private void CalcDestRect()
        {
            // Rotation is the sum of the image's IO rotation and the all-image rotation. At 90 or
            // 270 degrees the trim area's width and height swap before fitting.
            int angle = (int)CurrentFrame.ImageData.IORotationPlusAllImageRotation;
            // The trim area's size, with its sides swapped when the image is turned a quarter, is
            // the shape that gets fitted into the frame.
            Size imageSize;
            if (angle == 90 || angle == 270)
            {
                Rectangle area = CurrentFrame.ImageData.EditData.TrimArea;
                Size s = area.Size;
                imageSize = new Size(s.Height, s.Width);
            }
            else
            {
                imageSize = CurrentFrame.ImageData.EditData.TrimArea.Size;
            }

            double scale = 0.0;
            // The scale that comes back is unused here. The image is fitted inside the frame and
            // centred in it.
            _destRect.Size = ImageUtility.CalcFitSize(_displayFrameRec.Size, imageSize, true, ref scale);
            // Centring example: a fitted width of 367 in a frame 735 wide starting at 132 gives X
            // = 132 + 368 / 2 = 316.
            _destRect.Location = new Point(_displayFrameRec.Left + (_displayFrameRec.Width - _destRect.Width) / 2, _displayFrameRec.Top + (_displayFrameRec.Height - _destRect.Height) / 2);
        }

        /// <summary>
        /// ソース側の描画域を計算します。
        /// </summary>
        private void CalcSrcRect()
        {
            // Source rectangle inside the display bitmap. Paint draws from it, and
            // CalcImageMovableArea measures the hidden margins around it.
            _srcRect = ControllerContainer.Instance().ImageController.CalcDisplayTrimArea(CurrentFrame.ImageData);
            // An empty source rect would make nothing draw and give a zero scale later on. It is
            // treated as fatal.
            if (_srcRect == Rectangle.Empty)
            {
                string messageID = "Failed to calc disp trim area.";
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.L04001, messageID);
            }
        }

        /// <summary>
        /// 画像の再表示を行います。
        /// </summary>
        /// <param name="isPhotobookEdited">フォトブックの編集(ページ移動)が行われたか</param>
        private void Refreash(bool isPhotobookEdited)
        {
            // The destination comes from the trim area and the frame, and the source comes from
            // the controller. The button checks then read the state after the edit.
            CalcDestRect();
            CalcSrcRect();
            EnableCheckTrimBtn();
            EnableCheckZoomBtn();
            // The flag only moves from false to true through the edit handlers. Load is the only
            // caller that passes false.
            _isPhotobookEdited = isPhotobookEdited;
            // Control.Refresh invalidates and repaints at once, so Paint sees the rectangles
            // computed just above.
            Refresh();
        }

        /// <summary>
        /// Set only by cancel after an undo. Paint checks it before drawing anything.
        /// </summary>
        private bool _stopOnPaint = false;
        /// <summary>
        /// Read by cancel and confirm to choose between undoing, resetting and merely popping the
        /// snapshot pushed in Load.
        /// </summary>
        private bool _isPhotobookEdited = false;
        /// <summary>
        /// A negative ZoomStep shrinks the image. When CanZoom refuses the step, the click does
        /// nothing and the popup stays unedited.
        /// </summary>
        private void btnReduce_Click(object sender, EventArgs e)
        {
            // Like every handler below, this one rethrows ServiceAppException unchanged and wraps
            // any other exception as a fatal ServiceAppException. The finally block writes the END
            // log even when CanZoom refuses and the method returns early.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
                double zoomStep = ServiceData.GetInstance().Config.ZoomStep;
                // CanZoom is asked with the same frame, image and signed step that Zoom then gets,
                // so a refused step leaves the image untouched.
                if (!ControllerContainer.Instance().ImageController.CanZoom(CurrentFrame.FrameRect, CurrentFrame.ImageData, -zoomStep))
                {
                    return;
                }
                ControllerContainer.Instance().ImageController.Zoom(CurrentFrame.FrameRect, CurrentFrame.ImageData, -zoomStep);
                // Passing true marks the popup as edited, so a later cancel will undo instead of
                // only popping the snapshot.
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnReduce_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// A positive ZoomStep enlarges the image. The button's enabled state is rechecked in
        /// Refreash after every step.
        /// </summary>
        private void btnEnlarge_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                double zoomStep = ServiceData.GetInstance().Config.ZoomStep;
                // The positive step is checked first, exactly as Zoom will apply it.
                if (!ControllerContainer.Instance().ImageController.CanZoom(CurrentFrame.FrameRect, CurrentFrame.ImageData, zoomStep))
                {
                    return;
                }
                ControllerContainer.Instance().ImageController.Zoom(CurrentFrame.FrameRect, CurrentFrame.ImageData, zoomStep);
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnEnlarge_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// Trimming offsets are in image pixels. A positive y moves down and a positive x moves
        /// right; a negative y moves up and a negative x moves left.
        /// </summary>
        private void btnArrowDown_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                // The move step is a fixed count of image pixels read from config on every click.
                int trimingMoveStep = ServiceData.GetInstance().Config.TrimmingMoveStep;
                // Down is (0, +step). CanTrimming gets the same offsets that Trimming then
                // receives.
                if (!ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, 0, trimingMoveStep))
                {
                    return;
                }
                ControllerContainer.Instance().ImageController.Trimming(CurrentFrame.ImageData, 0, trimingMoveStep);
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnArrowDown_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        private void btnArrowRight_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                int trimingMoveStep = ServiceData.GetInstance().Config.TrimmingMoveStep;
                // Right is (+step, 0).
                if (!ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, trimingMoveStep, 0))
                {
                    return;
                }
                ControllerContainer.Instance().ImageController.Trimming(CurrentFrame.ImageData, trimingMoveStep, 0);
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnArrowRight_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        private void btnArrowUp_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                int trimingMoveStep = ServiceData.GetInstance().Config.TrimmingMoveStep;
                // Up is (0, -step).
                if (!ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, 0, -trimingMoveStep))
                {
                    return;
                }
                ControllerContainer.Instance().ImageController.Trimming(CurrentFrame.ImageData, 0, -trimingMoveStep);
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnArrowUp_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        private void btnArrowLeft_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                int trimingMoveStep = ServiceData.GetInstance().Config.TrimmingMoveStep;
                // Left is (-step, 0).
                if (!ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, -trimingMoveStep, 0))
                {
                    return;
                }
                ControllerContainer.Instance().ImageController.Trimming(CurrentFrame.ImageData, -trimingMoveStep, 0);
                EnableCheckTrimBtn();
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnArrowLeft_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// Cancel. After an edit, the snapshot is undone and the restored page is handed to
        /// _cancelledPopup listeners. With no edit, the unused snapshot is only popped. Either way,
        /// the page screen's control update that Load began is ended.
        /// </summary>
        protected override void btnDoubleLeft_Click(object sender, EventArgs e)
        {
            if (_isPhotobookEdited)
            {
                // Rolls the photobook back to the snapshot pushed in Load and returns the page to
                // use from now on.
                UndoInformation undoInfo = UndoController.Undo(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, CurrentPage, ServiceApp.Common.Data.UndoType.PaintAdjust, true);
                CurrentPage = undoInfo.Page4Undo;
                // CurrentFrame still points into the page that was just replaced by the undo, so
                // painting is turned off. Nothing in this class turns it back on.
                _stopOnPaint = true;
                if (_cancelledPopup != null)
                {
                    // Listeners are told only when something was actually undone.
                    _cancelledPopup(CurrentPage);
                }
            }
            else
            {
                // Nothing was edited, so the snapshot from Load is discarded without touching the
                // page.
                UndoController.PopUndoStack(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, true);
            }
            // The dialog result is set and the page screen's control update is ended before the
            // base handler runs.
            ParentForm.DialogResult = DialogResult.Cancel;
            ((EditPageScreenBase)((MainForm)ParentForm.Owner).CurPageScreen).EndControlUpdateInPageScreen();
            base.btnDoubleLeft_Click(sender, e);
        }

        /// <summary>
        /// Confirm. An edit keeps its changes and clears the undo stack. Otherwise the snapshot
        /// from Load is popped, so no empty undo step is left behind. The layout is rebuilt for
        /// CurrentPage in both cases.
        /// </summary>
        protected override void btnDoubleRight_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.OK;
            if (_isPhotobookEdited)
            {
                // The edits are kept, and the stack is cleared rather than popped.
                UndoController.ResetUndoStack(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook);
            }
            else
            {
                UndoController.PopUndoStack(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, true);
            }
            // The page's layout is rebuilt from CurrentPage whether or not anything changed.
            ControllerContainer.Instance().PhotoBookController.NewLayout(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, CurrentPage);
            ((EditPageScreenBase)((MainForm)ParentForm.Owner).CurPageScreen).EndControlUpdateInPageScreen();
            // The base confirm handling runs last, after the undo stack and the page screen are
            // settled.
            base.btnDoubleRight_Click(sender, e);
        }

        /// <summary>
        /// Rotation runs in three steps. First the image data rotates, then the initial scale is
        /// recomputed for the new aspect (size-fit when the layout is SIZEFIT), and last the
        /// display bitmap rotates so that Paint matches. The left button rotates by 270, which is
        /// one quarter turn the other way.
        /// </summary>
        private void btnRightRotate_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                // The image data turns 90 degrees first, so CalcInitScale sees the new
                // orientation.
                ControllerContainer.Instance().ImageController.Rotate(CurrentFrame.ImageData, 90);
                ControllerContainer.Instance().PhotoBookController.CalcInitScale(CurrentFrame, CurrentFrame.ImageLayout == ImageLayoutMode.SIZEFIT);
                // The display bitmap is turned separately. CalcImageMovableArea reads its size,
                // and Paint draws from it.
                ControllerContainer.Instance().ImageController.Rotate(CurrentFrame.ImageData.EditImage.Disp, 90);
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnRightRotate_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        private void btnLeftRotate_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.START);
                // 270 degrees equals one quarter turn counter-clockwise, done with the same three
                // steps as the right rotate.
                ControllerContainer.Instance().ImageController.Rotate(CurrentFrame.ImageData, 270);
                ControllerContainer.Instance().PhotoBookController.CalcInitScale(CurrentFrame, CurrentFrame.ImageLayout == ImageLayoutMode.SIZEFIT);
                ControllerContainer.Instance().ImageController.Rotate(CurrentFrame.ImageData.EditImage.Disp, 270);
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed btnLeftRotate_Click.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// トリミングボタンイネーブル切り替え処理
        /// </summary>
        private void EnableCheckTrimBtn()
        {
            // Each arrow is tested with the same offsets its click handler passes, so an enabled
            // arrow's next click passes its own guard on the current state.
            int trimingMoveStep = ServiceData.GetInstance().Config.TrimmingMoveStep;
            if (ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, 0, -trimingMoveStep))
            {
                btnArrowUp.Enabled = true;
            }
            else
            {
                btnArrowUp.Enabled = false;
            }
            if (ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, trimingMoveStep, 0))
            {
                btnArrowRight.Enabled = true;
            }
            else
            {
                btnArrowRight.Enabled = false;
            }
            if (ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, 0, trimingMoveStep))
            {
                btnArrowDown.Enabled = true;
            }
            else
            {
                btnArrowDown.Enabled = false;
            }
            if (ControllerContainer.Instance().ImageController.CanTrimming(CurrentFrame.ImageData, -trimingMoveStep, 0))
            {
                btnArrowLeft.Enabled = true;
            }
            else
            {
                btnArrowLeft.Enabled = false;
            }

        }

        /// <summary>
        /// ズームボタンイネーブル切り替え処理
        /// </summary>
        private void EnableCheckZoomBtn()
        {
            // Each zoom button is tested with the same signed step its click handler uses.
            double zoomStep = ServiceData.GetInstance().Config.ZoomStep;
            if (ControllerContainer.Instance().ImageController.CanZoom(CurrentFrame.FrameRect, CurrentFrame.ImageData, zoomStep))
            {
                btnEnlarge.Enabled = true;
            }
            else
            {
                btnEnlarge.Enabled = false;
            }
            if (ControllerContainer.Instance().ImageController.CanZoom(CurrentFrame.FrameRect, CurrentFrame.ImageData, -zoomStep))
            {
                btnReduce.Enabled = true;
            }
            else
            {
                btnReduce.Enabled = false;
            }
        }


        /// <summary>
        /// Anchor for the next drag delta. MouseDown sets it, and UpdateLastMouseLocation clamps it
        /// into _movableArea after each move.
        /// </summary>
        private Point _lastMouseLocation = new Point(0, 0);

        /// <summary>
        /// Press point of the current drag, used as the origin of _movableArea. MouseUp resets it
        /// to (0, 0).
        /// </summary>
        private Point _initMouseLocation = new Point(0, 0);

        /// <summary>
        /// On-screen frame rectangle: the fit target for the photo, the area the mask covers, the
        /// border, and the hit area for starting a drag.
        /// </summary>
        private Rectangle _displayFrameRec = new Rectangle();

        private Rectangle _previewFrameRec = new Rectangle();

        /// <summary>
        /// Screen pixels per preview-scaled frame pixel, as set in CalcPaintRectange.
        /// </summary>
        private double _displayScale = 1.0;

        private Rectangle _srcRect;

        /// <summary>
        /// Pointer range for the current drag, computed once on press from the source rectangle at
        /// that moment.
        /// </summary>
        private Rectangle _movableArea = new Rectangle();

        /// <summary>
        /// Strip images loaded on first use in CalcPaintRectange and released in Dispose. H is used
        /// for top and bottom, V for left and right.
        /// </summary>
        private Image _imgPanelH;

        private Image _imgPanelV;

        /// <summary>
        /// Clipped paper rectangle scaled to screen size, compared against the frame to size the
        /// strips.
        /// </summary>
        private Rectangle _clipedPaperRect;

        /// <summary>
        /// Drag pan. Only a press inside the frame sets Capture. The screen delta is divided by the
        /// fit scale to get image pixels. Example: scale 0.5 and a move of 10 px trims by 20 px.
        /// The int cast drops fractions, so very slow drags may move nothing.
        /// </summary>
        private void Popup0804_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ImageData d = CurrentFrame.ImageData;
                // Capture is only true after a press inside the frame, so moves without a press,
                // or after a press outside the frame, are ignored.
                if (!Capture)
                {
                    return;
                }

                Point offset = new Point(0, 0);
                // The delta is taken from the clamped anchor, not from the previous raw pointer,
                // so pointer travel past the movable range does not pile up.
                offset.X = e.X - _lastMouseLocation.X;
                offset.Y = e.Y - _lastMouseLocation.Y;

                Size s;
                // The sides are swapped at quarter turns to match the fit that CalcDestRect uses
                // for display.
                int angle = (int)CurrentFrame.ImageData.IORotationPlusAllImageRotation;
                if (angle == 90 || angle == 270)
                {
                    int trimAreaWidth = CurrentFrame.ImageData.EditData.TrimArea.Size.Width;
                    int trimAreaHeight = CurrentFrame.ImageData.EditData.TrimArea.Size.Height;
                    s = new Size(trimAreaHeight, trimAreaWidth);
                }
                else
                {
                    s = CurrentFrame.ImageData.EditData.TrimArea.Size;
                }

                double scale = 0.0;
                ImageUtility.CalcFitSize(_displayFrameRec.Size, s, true, ref scale);
                // The cast truncates toward zero. A move of -3 at scale 10 gives -0.3, which
                // becomes 0.
                ControllerContainer.Instance().ImageController.Trimming(d, (int)(offset.X / scale), (int)(offset.Y / scale));

                // 画像の移動可能範囲外に最後の座標が来た場合は範囲内に補正する
                UpdateLastMouseLocation(e.Location);
                // Any captured move marks the popup as edited, even when both offsets round to
                // zero.
                Refreash(true);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Unlike the click handlers, the mouse handlers also log the message at FATAL
                // before wrapping.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed to mouse move.", ex);
            }
        }

        /// <summary>
        /// Releasing clears the drag anchors and capture. The next drag starts fresh from its own
        /// press.
        /// </summary>
        private void Popup0804_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The anchors and capture are cleared only for a drag that actually started inside
                // the frame.
                if (Capture)
                {
                    _initMouseLocation.X = 0;
                    _initMouseLocation.Y = 0;
                    _lastMouseLocation.X = 0;
                    _lastMouseLocation.Y = 0;
                    Capture = false;
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed to mouse up.", ex);
            }
        }

        private void Popup0804_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A press outside the frame releases capture, so a later MouseMove does nothing.
                if (_displayFrameRec.Contains(e.Location))
                {
                    Capture = true;
                    _lastMouseLocation.X = e.X;
                    _lastMouseLocation.Y = e.Y;
                    _initMouseLocation.X = e.X;
                    _initMouseLocation.Y = e.Y;
                    // The range is based on the current _srcRect, so an edit during the drag does
                    // not change it until the next press.
                    _movableArea = CalcImageMovableArea();
                }
                else
                {
                    Capture = false;
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Undefined, "Failed to mouse down.", ex);
            }
        }

        /// <summary>
        /// This is the pointer range, measured from the press point, across which the image can
        /// still move. x1 and y1 are the hidden margins on the left and top of the display bitmap,
        /// and x2 and y2 are those on the right and bottom, all scaled to screen pixels. Example:
        /// x1 40, x2 60 and scale 0.5 give X = initX - 30 and Width 50.
        /// </summary>
        private Rectangle CalcImageMovableArea()
        {
            Point point = _srcRect.Location;
            Size imageSize = CurrentFrame.ImageData.EditImage.Disp.Size;
            int x1 = point.X;
            int y1 = point.Y;
            // x2 and y2 are the display-bitmap pixels past the right and bottom of the source
            // rectangle. A source rectangle flush with the bitmap edge gives 0.
            int x2 = imageSize.Width - point.X - _srcRect.Width;
            int y2 = imageSize.Height - point.Y - _srcRect.Height;
            double scale = 0.0;
            // The scale fits the source rectangle into the frame; only the scale is used, not the
            // returned size.
            ImageUtility.CalcFitSize(_displayFrameRec.Size, _srcRect.Size, true, ref scale);
            Rectangle res = new Rectangle
            {
                X = _initMouseLocation.X - (int)(x2 * scale),
                Y = _initMouseLocation.Y - (int)(y2 * scale),
                Width = (int)((x2 + x1) * scale),
                Height = (int)((y1 + y2) * scale)
            };
            // Example for Y: y1 20, y2 0 and scale 0.5 give Y = initY and Height 10, so the
            // pointer can travel 10 pixels one way and none the other.
            return res;

        }

        private void UpdateLastMouseLocation(Point latestLocation)
        {
            // Each axis is clamped on its own. Example: Left 100 and Right 150 with pointer X 170
            // give an anchor X of 150, so the next move is measured from 150.
            if (_movableArea.Left <= latestLocation.X && _movableArea.Right >= latestLocation.X)
            {
                _lastMouseLocation.X = latestLocation.X;
            }
            else if (_movableArea.Left > latestLocation.X)
            {
                _lastMouseLocation.X = _movableArea.Left;
            }
            else if (_movableArea.Right < latestLocation.X)
            {
                _lastMouseLocation.X = _movableArea.Right;
            }

            // The bounds are inclusive on both sides, so a pointer exactly on Top or Bottom is
            // taken as it is.
            if (_movableArea.Top <= latestLocation.Y && _movableArea.Bottom >= latestLocation.Y)
            {
                _lastMouseLocation.Y = latestLocation.Y;
            }
            else if (_movableArea.Top > latestLocation.Y)
            {
                _lastMouseLocation.Y = _movableArea.Top;
            }
            else if (_movableArea.Bottom < latestLocation.Y)
            {
                _lastMouseLocation.Y = _movableArea.Bottom;
            }
        }

        /// <summary>
        /// マスク画像の色調補正処理を行い、円と画像の境界線がぼかされた状態の画像を生成します
        /// </summary>
        private void CreateColorAdjustedMaskImage()
        {
            // Any earlier mask is released first, so rebuilding it does not keep two bitmaps
            // alive.
            DisposeColorAdjustMaskImage();
            _colorAdjustedMaskImage = new Bitmap(CurrentFrame.MaskPreviewFilePath);
            // The bitmap is adjusted in place before its size is read for the source rectangle.
            ControllerContainer.Instance().ImageController.ColorAdjust4MaskImage(_colorAdjustedMaskImage);
            _colorAdjustedMaskImageSrcRect = new System.Drawing.Rectangle(0, 0, _colorAdjustedMaskImage.Width, _colorAdjustedMaskImage.Height);
        }

        /// <summary>
        /// マスク画像の色調補正処理を行ったイメージを
        /// Dispose処理します
        /// </summary>
        private void DisposeColorAdjustMaskImage()
        {
            // Safe to call more than once. The field is set to null after disposal.
            if (_colorAdjustedMaskImage != null)
            {
                // Released here from the Disposed handler and before every rebuild.
                _colorAdjustedMaskImage.Dispose();
                _colorAdjustedMaskImage = null;
            }
        }




    }
}
