/*
 * Shows one photo inside a square area of the thumbnail view, scaled to cover the area and cropped
 * evenly on the overflowing side. Selection, low-resolution and HV marks are laid over the photo,
 * and a centred placeholder bitmap is shown instead when the image source is flagged broken.
 * Assigning FullScreenImage marks the new bitmap as unrotated; UpdateCurrentRotate then turns it
 * by the difference between _currentRotate and the source's AllRotationPlusTempRotate.
 * UpdateControlLocation places the rotate button and mark rectangles around the fitted image, and
 * picBoxBackGround_Paint reads them on every repaint. Both bitmaps are disposed along with the
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ServiceApp.Common.Controller;
using NorsaVex.Interfaces;

namespace YearAlbum.View
{
    public class ThumbnailBoxForThumbnailView : ThumbnailBoxLarge
    {
        private System.ComponentModel.IContainer components;

        // 現在画面に描画されている画像を保持する。
        // 回転ボタンの描画イベントの所では使わず、
        // ・アイテムのセット時
        // ・拡大画像画面が出現したとき
        // ・回転ボタンがクリックされたとき
        // に保存して、描画イベントの方ではこのメンバを使うようにすれば
        // 回転した時以外はInvokeMember(EBU.Image.CalcImageHorizontalSize)の必要が無い
        private Bitmap _fullScreenImage;
        /// <summary>
        /// Degrees of rotation already applied to _fullScreenImage; compared with the source's
        /// AllRotationPlusTempRotate to get the remaining turn.
        /// </summary>
        private double _currentRotate = 0.0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box fills the fixed 761x499 control. The btnRotate location set here is
        /// replaced by UpdateControlLocation once an image is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).BeginInit();
            this.picBoxBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxBackGround
            // 
            this.picBoxBackGround.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
            this.picBoxBackGround.Dock = DockStyle.Fill;
            this.picBoxBackGround.Size = new System.Drawing.Size(761, 499);
            // 
            // btnEnlarge
            // 
            this.btnEnlarge.FlatAppearance.BorderSize = 0; 
            this.btnEnlarge.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent; 
            this.btnEnlarge.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnlarge.Location = new System.Drawing.Point(713, 441);
            // 
            // btnRotate
            // 
            this.btnRotate.FlatAppearance.BorderSize = 0; 
            this.btnRotate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRotate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRotate.Location = new System.Drawing.Point(5, 441);
            // 
            // ThumbnailBoxForThumbnailView
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "ThumbnailBoxForThumbnailView";
            this.Size = new System.Drawing.Size(761, 499);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).EndInit();
            this.picBoxBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public Bitmap FullScreenImage
        {
            get { return _fullScreenImage; }
            set
            {
                _fullScreenImage = value;
                // The new bitmap counts as unrotated, so the full source rotation is applied; a
                // source at 90 gives (90 - 0 + 360) % 360 = 90. UpdateCurrentRotate dereferences
                // ImageSource, so it must be set before a non-null bitmap is assigned.
                _currentRotate = 0;
                if (_fullScreenImage != null)
                {
                    UpdateCurrentRotate();
                }
            }
        }


        //サムネイルサイズ
        private System.Drawing.Size _thumbnailLargeSize = new System.Drawing.Size(341, 341);

        //他クラスから操作したい変数
        //壊れ画像用画像
        private Bitmap BrokenMiddleImage = new Bitmap(UNABLE_IMAGE_L);
        
        //マークなどの描画位置はパディングにあわせて修正が必要
        private Rectangle _rectDstSelectMarkFullScreen         = new Rectangle(new Point(10, 10)                                                            , ThumbnailBoxSetting.Default.bg_LargeImgCheck_Size);
        /// <summary>
        /// These warning-mark rectangles sit at the origin until UpdateControlLocation positions
        /// them, measured leftward from the fitted image's top-right corner.
        /// </summary>
        private Rectangle _rectDstRecmmendedMarkFullScreen     = new Rectangle(new Point(0, 0)                                                              , ThumbnailBoxSetting.Default.bg_LargeRecomm_Size);
        private Rectangle _rectDstSmallWarnMarkFullScreen      = new Rectangle(new Point(0, 0)                                                              , ThumbnailBoxSetting.Default.bg_LargeLowRes_Size);
        private Rectangle _rectDstHVWarnMarkFullScreen         = new Rectangle(new Point(0, 0)                                                              , ThumbnailBoxSetting.Default.bg_LargeHv_Size);

        public ThumbnailBoxForThumbnailView()
        {
            InitializeComponent();
            Disposed += new EventHandler(ThumbnailBoxFullScreen_Disposed);
        }

        void ThumbnailBoxFullScreen_Disposed(object sender, EventArgs e)
        {
            // The bitmap last assigned to FullScreenImage is disposed here, so the control owns it
            // from assignment onward.
            if (_fullScreenImage != null)
            {
                _fullScreenImage.Dispose();
                _fullScreenImage = null;
            }
            if (BrokenMiddleImage != null)
            {
                BrokenMiddleImage.Dispose();
                BrokenMiddleImage = null;
            }
        }      

        #region Overrides
        //デザインを更新
        protected override void SetThumbnailBackGroupImageByThumbnailType()
        {
            // Returns without calling the base, so no background image is set for any thumbnail
            // type.
            return;//背景画像は無し
        }
        public override bool IsHideEnlargeBtn
        {
            get
            {
                return true; 
            }
        }
        public override bool IsHideRotateBtn 
        {
            get 
            { 
                return true; 
            } 
        }

        protected override Size SizeThumbLarge
        {
            get { return _thumbnailLargeSize; }
        }
        protected override Rectangle RectThumbLarge 
        {
            get
            {
                // With the default 341x341 size, the drawing area spans (10,10) to (351,351).
                return new Rectangle( 10, 10, this.SizeThumbLarge.Width, this.SizeThumbLarge.Height);//* Yearbook/_COMMON/_SRC/参照/画面設計書/サムネイル一覧_2014.09★.xlsx
            }
        }
        //外部からサイズ指定
        public Size ThumbnailLargeSize
        {
            set
            {
                // Only stored: painting uses it on the next repaint, but the marks and the button
                // move only on the next UpdateControlLocation call.
                this._thumbnailLargeSize = value;
            }
        }

        protected override Rectangle RectDstSelectMark { get { return _rectDstSelectMarkFullScreen; } }
        protected override Rectangle RectDstRecmmendedMark { get { return _rectDstRecmmendedMarkFullScreen; } }
        protected override Rectangle RectDstSmallWarnMark { get { return _rectDstSmallWarnMarkFullScreen; } }
        protected override Rectangle RectDstHVWarnMark { get { return _rectDstHVWarnMarkFullScreen; } }
        
		public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
		{
            Bitmap scrBmp = null;
            try
            {
                if (this._imageSource == null)
                {
                    return;
                }

                Graphics g = e.Graphics;

                if (this._imageSource.BrokenImage)
                {
                    Rectangle rectDst = Rectangle.FromLTRB(0, 0, 0, 0);
                    double imageZoomRatio = 0;
                    // The placeholder is fitted and centred in RectThumbLarge; no marks are drawn
                    // for a broken image.
                    Size brokenImageMiddleFitSize = AlroBex.Utility.ImageUtility.CalcFitSize(this.SizeThumbLarge, this.BrokenMiddleImage.Size, true, ref imageZoomRatio);
                    rectDst = new Rectangle(this.RectThumbLarge.X + (this.RectThumbLarge.Width - brokenImageMiddleFitSize.Width) / 2, this.RectThumbLarge.Y + (this.RectThumbLarge.Height - brokenImageMiddleFitSize.Height) / 2, brokenImageMiddleFitSize.Width, brokenImageMiddleFitSize.Height);
                    g.DrawImage(this.BrokenMiddleImage,
                    rectDst,
                    0, 0, this.BrokenMiddleImage.Size.Width, this.BrokenMiddleImage.Size.Height,
                    GraphicsUnit.Pixel);
                    return;
                }
                if (_fullScreenImage != null)
                {
                    //以下の処理を重ねる
                    //・画像を表示するために拡大
                    //・余白を見切れさせない処理
                    Rectangle rectDst = Rectangle.FromLTRB(0, 0, 0, 0);
                    Rectangle rectSrc = Rectangle.FromLTRB(0, 0, 0, 0);
                    int margeX = 0;
                    int margeY = 0;
                    double imageZoomRatio = 0;
                    Size imageFitSize = AlroBex.Utility.ImageUtility.CalcFitSize(this.SizeThumbLarge,
                                                                               _fullScreenImage.Size,
                                                                               false,
                                                                               ref imageZoomRatio);

                    rectDst = new Rectangle(this.RectThumbLarge.X, this.RectThumbLarge.Top, //
                                            this.RectThumbLarge.Width,
                                            this.RectThumbLarge.Height);

                    // Example: area 341x341, a 1000x750 photo, fitted size 455x341. Width differs
                    // and height matches, so margeX = (455 - 341) * 1000 / 455 / 2 = 250 / 2 = 125
                    // in integer steps, and the source is (125, 0, 750, 750), the centred square.
                    // If neither side matches, both margins stay 0 and the whole image is
                    // stretched into the area.
                    if (rectDst.Width == imageFitSize.Width)
                    {
                        margeX = 0;
                        // Overflow is converted from fitted pixels back to source pixels before
                        // halving, so equal amounts are cut from the top and the bottom.
                        margeY = (imageFitSize.Height - rectDst.Height) * _fullScreenImage.Height / imageFitSize.Height / 2;
                    }
                    else if (rectDst.Height == imageFitSize.Height)
                    {
                        margeX = (imageFitSize.Width - rectDst.Width) * _fullScreenImage.Width / imageFitSize.Width / 2;
                        margeY = 0;
                    }
                    rectSrc = new Rectangle(margeX, margeY, 
                                            _fullScreenImage.Width - (2 * margeX), 
                                            _fullScreenImage.Height - (2 * margeY));

                    g.DrawImage(_fullScreenImage, rectDst, rectSrc, GraphicsUnit.Pixel);
                    this.DrawSelectIcon(g);
                    this.DrawLowResIcon(g);
                    this.DrawHVIcon(g);
                }
            }
            finally
            {
                if (scrBmp != null)
                {
                    scrBmp.Dispose();
                    scrBmp = null;
                }
            }
        }
        
        //イベントの欠落があった為変更
        protected override void picBoxBackGround_MouseClick(object sender, MouseEventArgs e)
        {
            // Returns without calling the base handler, so clicks on the picture do nothing in
            // this view.
            return;
        }
        //回転ボタンのクリック
        protected override void btnRotate_Click(object sender, EventArgs e)
        {
            // The base handler runs first so that any rotation change it makes is seen by
            // UpdateCurrentRotate; Refresh then repaints at once.
            base.btnRotate_Click(sender, e);
            UpdateCurrentRotate();
            this.Refresh();
        }
        private void UpdateCurrentRotate()
        {
            if (this.ImageSource.BrokenImage == false)
            {
                // Only the difference is applied, because the bitmap already carries
                // _currentRotate. Adding 360 before the modulo keeps a backward turn positive:
                // going from 270 to 90 gives (90 - 270 + 360) % 360 = 180.
                if (_imageSource.AllRotationPlusTempRotate != _currentRotate)
                {
                    if (_fullScreenImage != null)
                    {
                        ControllerContainer.Instance().ImageController
                            .Rotate(_fullScreenImage,
                                    (_imageSource.AllRotationPlusTempRotate - _currentRotate + 360) % 360);
                    }
                    _currentRotate = _imageSource.AllRotationPlusTempRotate;
                }
            }

            this.UpdateControlLocation();
        }

        private void UpdateControlLocation()
        {
            if (_fullScreenImage != null)
            {
                Rectangle rectDst = Rectangle.FromLTRB(0, 0, 0, 0);
                double imageZoomRatio = 0;
                Size imageFitSize = AlroBex.Utility.ImageUtility.CalcFitSize(this.SizeThumbLarge,
                                                                           _fullScreenImage.Size,
                                                                           true,
                                                                           ref imageZoomRatio);
                rectDst = new Rectangle(this.RectThumbLarge.X + (this.RectThumbLarge.Width - imageFitSize.Width) / 2, this.RectThumbLarge.Y + (this.RectThumbLarge.Height - imageFitSize.Height) / 2, imageFitSize.Width, imageFitSize.Height);
                // The rotate button straddles the image's left edge by half its width and rests on
                // its bottom edge, with each coordinate clamped at 0.
                int posX = rectDst.X - btnRotate.Width / 2 < 0 ? 0 : rectDst.X - btnRotate.Width / 2;
                int posY = rectDst.Bottom - btnRotate.Height < 0 ? 0 : rectDst.Bottom - btnRotate.Height;
                int MERGIN = 10;
                btnRotate.Location = new Point(posX, posY);
                // Rectangle is a struct, and these are fields, so setting Location changes them in
                // place; doing the same through the RectDst properties would change only a copy.
                // With a fitted image at (10,10)-(351,351), the select mark lands at (20,20).
                _rectDstSelectMarkFullScreen.Location = new Point(rectDst.Left + MERGIN, rectDst.Top + MERGIN);
                _rectDstHVWarnMarkFullScreen.Location = new Point(rectDst.Right - MERGIN - ThumbnailBoxSetting.Default.bg_LargeHv_Size.Width, rectDst.Top + MERGIN);
                // Each further mark sits MERGIN to the left of the previous one on the HV mark's
                // top line: low-resolution left of HV, then recommended left of low-resolution.
                _rectDstSmallWarnMarkFullScreen.Location = new Point(_rectDstHVWarnMarkFullScreen.Left - MERGIN - ThumbnailBoxSetting.Default.bg_LargeLowRes_Size.Width, _rectDstHVWarnMarkFullScreen.Top);
                _rectDstRecmmendedMarkFullScreen.Location = new Point(_rectDstSmallWarnMarkFullScreen.Left - MERGIN - ThumbnailBoxSetting.Default.bg_LargeRecomm_Size.Width, _rectDstHVWarnMarkFullScreen.Top);
            }
        }

        #endregion
    }
}
