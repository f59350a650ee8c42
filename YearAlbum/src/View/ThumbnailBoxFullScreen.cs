/*
 * Shows one photo enlarged in a fixed square, 600×600 by default. The bitmap is sized with
 * ImageUtility.CalcFitSize and centred; a broken source shows a placeholder instead. The bitmap is
 * rotated in place, and _currentRotate records the rotation it already carries, so only the
 * difference from the source's AllRotationPlusTempRotate is applied. After each rotation sync, the
 * rotate button and the select, recommended, low-resolution and HV mark rectangles move with the
 * fitted image's corners. The overridden Rect properties pass those positions to the base drawing
 * helpers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using AlroBex.Utility;
using ServiceApp.Common;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    public partial class ThumbnailBoxFullScreen : ThumbnailBoxLarge
    {
        /// <summary>
        /// Owned by this control and disposed in the Disposed handler.
        /// </summary>
        private Bitmap _fullScreenImage;
        private double _currentRotate;

        public Bitmap FullScreenImage
        {
            get { return _fullScreenImage; }
            set
            {
                _fullScreenImage = value;
                // A newly assigned bitmap counts as unrotated; resetting to 0 makes
                // UpdateCurrentRotate apply the source's full rotation to it.
                _currentRotate = 0;
                UpdateCurrentRotate();
            }
        }

        /// <summary>
        /// Loaded at construction from ThumbnailBox.UNABLE_IMAGE_L and drawn whenever the source is
        /// flagged broken; it is disposed with the control.
        /// </summary>
        private Bitmap BrokenMiddleImage = new Bitmap(ThumbnailBox.UNABLE_IMAGE_L);

        /*サムネイルの範囲*/
        private Size _thumbnailLargeSize = new Size(600, 600);
        /// <summary>
        /// The mark rectangles start at fixed points and are moved by UpdateControlLocation; only
        /// their sizes come from settings.
        /// </summary>
        private Rectangle _rectDstSelectMarkFullScreen = new Rectangle(new Point(10, 10), ThumbnailBoxSetting.Default.bg_LargeImgCheck_Size);
        private Rectangle _rectDstRecmmendedMarkFullScreen = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeRecomm_Size);
        private Rectangle _rectDstSmallWarnMarkFullScreen = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeLowRes_Size);
        private Rectangle _rectDstHVWarnMarkFullScreen = new Rectangle(new Point(0, 0), ThumbnailBoxSetting.Default.bg_LargeHv_Size);

        public ThumbnailBoxFullScreen()
            : base()
        {
            InitializeComponent();

            this.Disposed += ThumbnailBoxFullScreen_Disposed;
        }


        void ThumbnailBoxFullScreen_Disposed(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Does nothing, so this view sets no background image by thumbnail type.
        /// </summary>
        protected override void SetThumbnailBackGroupImageByThumbnailType()
        {
            return;
        }

        /*サムネイルの大きさ関連*/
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
                return false;
            }
        }

        protected override Size SizeThumbLarge
        {
            get { return _thumbnailLargeSize; }
        }
        /// <summary>
        /// The display area always starts at the control origin, so centring offsets depend on
        /// SizeThumbLarge alone.
        /// </summary>
        protected override Rectangle RectThumbLarge
        {
            get { return new Rectangle(0, 0, this.SizeThumbLarge.Width, this.SizeThumbLarge.Height); }
        }

        /// <summary>
        /// Write-only. Painting uses the new size at once, but the button and mark positions change
        /// only on the next UpdateCurrentRotate.
        /// </summary>
        public Size ThumbnailLargeSize { set { _thumbnailLargeSize = value; } }

        protected override Rectangle RectDstSelectMark
        {
            get { return _rectDstSelectMarkFullScreen; }
        }
        protected override Rectangle RectDstRecmmendedMark
        {
            get { return _rectDstRecmmendedMarkFullScreen; }
        }
        protected override Rectangle RectDstSmallWarnMark
        {
            get { return _rectDstSmallWarnMarkFullScreen; }
        }
        protected override Rectangle RectDstHVWarnMark
        {
            get { return _rectDstHVWarnMarkFullScreen; }
        }

        /// <summary>
        /// Draws nothing when there is no source. A broken source draws only the placeholder, with
        /// no marks. Otherwise the bitmap is drawn, followed by the marks at the positions last set
        /// by UpdateControlLocation. A valid source with no bitmap draws nothing.
        /// </summary>
        public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
        {
            Bitmap tmpImage = null;

            try
            {
                if (_imageSource == null)
                {
                    return;
                }

                //表示範囲設定
                Graphics g = e.Graphics;

                //エラー時の画像描画
                if (_imageSource.BrokenImage)
                {
                    {
                        /*画像を全体に表示するためにrotateLargeWidthとrotateLargeHeightの誤差ができ
                        表示すべき画像の左上とrotateLargeBmp(46-80)の左上位置があってないことがわかったので
                        修正をした。*/
                        Rectangle rectSource = Rectangle.FromLTRB(0, 0, 0, 0);
                        double theta = 0;
                        Size fitImageSize = ImageUtility.CalcFitSize(this.SizeThumbLarge, BrokenMiddleImage.Size, true, ref theta);

                        // Centres the fitted size in the display area: a 600×400 fit inside
                        // 600×600 gives the rectangle (0, 100, 600, 400).
                        rectSource = new Rectangle(this.RectThumbLarge.X + (this.RectThumbLarge.Width - fitImageSize.Width) / 2,
                           this.RectThumbLarge.Y + (this.RectThumbLarge.Height - fitImageSize.Height) / 2, fitImageSize.Width, fitImageSize.Height);

                        g.DrawImage(BrokenMiddleImage
                                    , rectSource
                                    , 0, 0, BrokenMiddleImage.Size.Width, BrokenMiddleImage.Size.Height
                                    , GraphicsUnit.Pixel);
                    }
                }
                else if (_fullScreenImage != null)
                {
                    {
                        /*画像を全体に表示するためにrotateLargeWidthとrotateLargeHeightの誤差ができ
                        表示すべき画像の左上とrotateLargeBmp(46-80)の左上位置があってないことがわかったので
                        修正をした。*/
                        Rectangle rectSource = Rectangle.FromLTRB(0, 0, 0, 0);
                        double theta = 0;
                        // Same layout as in UpdateControlLocation; the two must stay in step, or
                        // the marks and button drift from the drawn image.
                        Size fitImageSize = ImageUtility.CalcFitSize(this.SizeThumbLarge, this._fullScreenImage.Size, true, ref theta);

                        rectSource = new Rectangle(this.RectThumbLarge.X + (this.RectThumbLarge.Width - fitImageSize.Width) / 2,
                        this.RectThumbLarge.Y + (this.RectThumbLarge.Height - fitImageSize.Height) / 2, fitImageSize.Width, fitImageSize.Height);

                        g.DrawImage(this._fullScreenImage
                                    , rectSource
                                    , 0, 0, this._fullScreenImage.Width, this._fullScreenImage.Height
                                    , GraphicsUnit.Pixel);

                        // The marks are drawn after the image, so they sit on top of it.
                        this.DrawSelectIcon(g);
                        this.DrawLowResIcon(g);
                        this.DrawHVIcon(g);
                    }
                }
            }
            finally
            {
                if (tmpImage != null)
                {
                    tmpImage.Dispose();
                    tmpImage = null;
                }
            }
        }

        /// <summary>
        /// Empty override, so clicking the picture does nothing in this view.
        /// </summary>
        protected override void picBoxBackGround_MouseClick(object sender, MouseEventArgs e)
        {
        }

        protected override void btnRotate_Click(object sender, EventArgs e)
        {
            // The base handler runs first, so UpdateCurrentRotate sees the rotation the handler
            // leaves on the source; Refresh then repaints at once instead of waiting for an
            // invalidate.
            base.btnRotate_Click(sender, e);
            UpdateCurrentRotate();
            this.Refresh();
        }

        private void UpdateCurrentRotate()
        {
            //画像読込後のロードイベントと順番の関係で引数回転角度が合わないことがある
            if (!ImageSource.NoImage && !ImageSource.BrokenImage && this._imageSource.AllRotationPlusTempRotate != this._currentRotate)
            {
                if (_fullScreenImage != null)
                {
                    // Turns the bitmap by the difference, normalised with + 360 and % 360 for
                    // angles in 0 to 359: current 270 and target 90 give (90 - 270 + 360) % 360 =
                    // 180.
                    ControllerContainer.Instance().ImageController.Rotate(_fullScreenImage, (this._imageSource.AllRotationPlusTempRotate - _currentRotate + 360) % 360);
                }
                this._currentRotate = this._imageSource.AllRotationPlusTempRotate;
            }
            // Layout is refreshed even when no rotation was needed, since the bitmap or the
            // display size may have changed.
            UpdateControlLocation();
        }

        private void UpdateControlLocation()
        {
            // With no bitmap, the button and marks keep their previous positions.
            if (_fullScreenImage != null)
            {
                //表示範囲設定
                Rectangle rectSource = Rectangle.FromLTRB(0, 0, 0, 0);
                double theta = 0;
                Size fitImageSize = ImageUtility.CalcFitSize(this.SizeThumbLarge, this._fullScreenImage.Size, true, ref theta);

                rectSource = new Rectangle(this.RectThumbLarge.X + (this.RectThumbLarge.Width - fitImageSize.Width) / 2,
                this.RectThumbLarge.Y + (this.RectThumbLarge.Height - fitImageSize.Height) / 2, fitImageSize.Width, fitImageSize.Height);

                // Centres the button horizontally on the image's left edge, aligns it with the
                // bottom, and clamps both at 0. For an image rect (0, 100, 600, 400) and a 40×40
                // button, x = 0 - 20 < 0 gives 0, and y = 500 - 40 = 460.
                int x = rectSource.X - this.btnRotate.Width / 2 < 0 ? 0 : rectSource.X - this.btnRotate.Width / 2;
                int y = rectSource.Bottom - this.btnRotate.Height < 0 ? 0 : rectSource.Bottom - this.btnRotate.Height;
                int offset = 10;

                this.btnRotate.Location = new Point(x, y);
                // The select mark sits 10 px inside the top-left corner and the HV mark 10 px
                // inside the top-right; the low-res and recommended marks chain leftwards with 10
                // px gaps, all on the HV mark's top line.
                _rectDstSelectMarkFullScreen.Location = new Point(rectSource.Left + offset, rectSource.Top + offset);
                _rectDstHVWarnMarkFullScreen.Location = new Point(rectSource.Right - offset - ThumbnailBoxSetting.Default.bg_LargeHv_Size.Width, rectSource.Top + offset);
                _rectDstSmallWarnMarkFullScreen.Location = new Point(_rectDstHVWarnMarkFullScreen.Left - offset - ThumbnailBoxSetting.Default.bg_LargeLowRes_Size.Width, _rectDstHVWarnMarkFullScreen.Top);
                _rectDstRecmmendedMarkFullScreen.Location = new Point(_rectDstSmallWarnMarkFullScreen.Left - offset - ThumbnailBoxSetting.Default.bg_LargeRecomm_Size.Width, _rectDstHVWarnMarkFullScreen.Top);
            }
        }
    }
}
