/*
 * Provides a thumbnail control for one highlight candidate image. It draws a background frame,
 * then either a broken-image icon or the image's small thumbnail, rotated and scaled to fit, plus
 * an add-reserve badge. Its add, zoom and rotation sound buttons re-raise their clicks as the
 * control's own events. Painting and the ImageData setter both look the image up again by ID in
 * the shared CommonData image list and use that entry's state. TransparentBorder switches between
 * a 0x86-square layout with a 4-pixel inset and a 0x7e-square layout with none, reloading the
 * background images from paths in the settings.
 */
namespace YearAlbum.View
{
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.CustomUserControl;
    using ServiceApp.Common.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using YearAlbum;

    public class HighlightCandidateThumbnail : ServiceCommonControlBase
    {
        /// <summary>
        /// Point where Paint draws the add-reserve badge unscaled; ChangeThumbnailBase never moves
        /// it, so it is the same in both border layouts.
        /// </summary>
        private Point _imageAddReservePoint = new Point(0x69, 5);
        private IContainer components;
        private SoundButton buttonAdd;
        private SoundButton buttonZoom;
        private SoundButton buttonRotation;
        private Image imageThumbnailBase;
        private Image imageBroken;
        private Image imageThumbnailBaseAddReserve;
        private Image _imageAddReserve;
        private ImageData _imageData;
        private EventHandler _clickAddImage;
        private EventHandler _clickZoom;
        private EventHandler _clickRotation;
        /// <summary>
        /// Inset of the image area from the control's edge: 4 with the transparent border, 0
        /// without. ChangeThumbnailBase keeps it in step with _transparentBorder.
        /// </summary>
        private int _transparentOffset = 4;
        /// <summary>
        /// Starts true to match the layout set up by the constructor and InitializeComponent (size
        /// 0x86, ThumbLT background, offset 4).
        /// </summary>
        private bool _transparentBorder = true;

        public HighlightCandidateThumbnail()
        {
            this.InitializeComponent();
            // Double buffering together with UserPaint and AllPaintingInWmPaint lets the
            // background, thumbnail and badge be drawn in one buffered pass.
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            ViewController.InitializeSoundButton(this.buttonAdd);
            ViewController.InitializeSoundButton(this.buttonZoom);
            ViewController.InitializeSoundButton(this.buttonRotation);
            // These four images are owned by the control and released in Dispose; Image.FromFile
            // throws if a configured file is missing.
            this.imageThumbnailBase = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbLT_ImagePath);
            this.imageThumbnailBaseAddReserve = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbL2_ImagePath);
            this.imageBroken = Image.FromFile(CandidateThumbnailSetting.Default.icon_Broken_ImagePath);
            this._imageAddReserve = Image.FromFile(CandidateThumbnailSetting.Default.icon_AddReserve_ImagePath);
        }

        private void InitializeComponent()
        {
            this.buttonAdd = new SoundButton();
            this.buttonZoom = new SoundButton();
            this.buttonRotation = new SoundButton();
            base.SuspendLayout();
            this.buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonAdd.DisableBitmap = null;
            this.buttonAdd.DisableBitmapFilePath = CandidateThumbnailSetting.Default.btn_Add_GImagePath;
            this.buttonAdd.IsRepeat = false;
            this.buttonAdd.Location = new Point(0x5f, 0);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.PushedBitmap = null;
            this.buttonAdd.PushedBitmapFilePath = CandidateThumbnailSetting.Default.btn_Add_DImagePath;
            this.buttonAdd.RepeatEventHandler = null;
            this.buttonAdd.RepeatInterval = 0;
            this.buttonAdd.Size = new Size(0x27, 0x27);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.TabStop = false;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.WaitBitmap = null;
            this.buttonAdd.WaitBitmapFilePath = CandidateThumbnailSetting.Default.btn_Add_UImagePath;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonZoom.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonZoom.DisableBitmap = null;
            this.buttonZoom.DisableBitmapFilePath = CandidateThumbnailSetting.Default.btn_Zoom_GImagePath;
            this.buttonZoom.IsRepeat = false;
            this.buttonZoom.Location = new Point(0x5f, 0x5f);
            this.buttonZoom.Name = "buttonZoom";
            this.buttonZoom.PushedBitmap = null;
            this.buttonZoom.PushedBitmapFilePath = CandidateThumbnailSetting.Default.btn_Zoom_DImagePath;
            this.buttonZoom.RepeatEventHandler = null;
            this.buttonZoom.RepeatInterval = 0;
            this.buttonZoom.Size = new Size(0x27, 0x27);
            this.buttonZoom.TabIndex = 1;
            this.buttonZoom.TabStop = false;
            this.buttonZoom.UseVisualStyleBackColor = true;
            this.buttonZoom.WaitBitmap = null;
            this.buttonZoom.WaitBitmapFilePath = CandidateThumbnailSetting.Default.btn_Zoom_UImagePath;
            this.buttonZoom.Click += new EventHandler(this.buttonZoom_Click);
            this.buttonRotation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonRotation.DisableBitmap = null;
            this.buttonRotation.DisableBitmapFilePath = CandidateThumbnailSetting.Default.btn_Rotation_GImagePath;
            this.buttonRotation.IsRepeat = false;
            this.buttonRotation.Location = new Point(0, 0x5f);
            this.buttonRotation.Name = "buttonRotation";
            this.buttonRotation.PushedBitmap = null;
            this.buttonRotation.PushedBitmapFilePath = CandidateThumbnailSetting.Default.btn_Rotation_DImagePath;
            this.buttonRotation.RepeatEventHandler = null;
            this.buttonRotation.RepeatInterval = 0;
            this.buttonRotation.Size = new Size(0x27, 0x27);
            this.buttonRotation.TabIndex = 2;
            this.buttonRotation.TabStop = false;
            this.buttonRotation.UseVisualStyleBackColor = true;
            this.buttonRotation.WaitBitmap = null;
            this.buttonRotation.WaitBitmapFilePath = CandidateThumbnailSetting.Default.btn_Rotation_UImagePath;
            this.buttonRotation.Click += new EventHandler(this.buttonRotation_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.buttonRotation);
            base.Controls.Add(this.buttonZoom);
            base.Controls.Add(this.buttonAdd);
            base.Margin = new Padding(0);
            base.Name = "HighlightCandidateThumbnail";
            base.Size = new Size(0x86, 0x86);
            base.Paint += new PaintEventHandler(this.HighlightCandidateThumbnail_Paint);
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The images loaded from file are disposed whether or not disposing is true, and set
            // to null so a repeated Dispose skips them.
            if (this.imageThumbnailBase != null)
            {
                this.imageThumbnailBase.Dispose();
                this.imageThumbnailBase = null;
            }
            if (this.imageThumbnailBaseAddReserve != null)
            {
                this.imageThumbnailBaseAddReserve.Dispose();
                this.imageThumbnailBaseAddReserve = null;
            }
            if (this.imageBroken != null)
            {
                this.imageBroken.Dispose();
                this.imageBroken = null;
            }
            if (this._imageAddReserve != null)
            {
                this._imageAddReserve.Dispose();
                this._imageAddReserve = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Re-raises the click with this control as sender, so handlers get the thumbnail and can
        /// read its ImageData; nothing happens when no handler is attached.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (this._clickAddImage != null)
            {
                this._clickAddImage(this, e);
            }
        }

        private void buttonZoom_Click(object sender, EventArgs e)
        {
            if (this._clickZoom != null)
            {
                this._clickZoom(this, e);
            }
        }

        private void buttonRotation_Click(object sender, EventArgs e)
        {
            if (this._clickRotation != null)
            {
                this._clickRotation(this, e);
            }
        }

        private void HighlightCandidateThumbnail_Paint(object sender, PaintEventArgs e)
        {
            // Uses the entry found by ImageID in the shared list, not the held object's own
            // fields. When ImageData is null or no entry is found, only the plain background is
            // drawn.
            ImageData data = (this.ImageData == null) ? null : CommonData.GetInstance().ImageDataList.FindFromImageID(this.ImageData.ImageID());
            // Entries reserved with ADD get the alternative background frame.
            if ((data != null) && (data.ReserveType == ImageEditReserveType.ADD))
            {
                e.Graphics.DrawImage(this.imageThumbnailBaseAddReserve, 0, 0);
            }
            else
            {
                e.Graphics.DrawImage(this.imageThumbnailBase, 0, 0);
            }
            if ((data != null) && (data.BrokenImage || data.NoImage))
            {
                // Broken or missing images show the icon, fitted into a 0x7e square at the inset.
                this.drawImageCenter(e.Graphics, this.imageBroken, this._transparentOffset, this._transparentOffset, 0x7e, 0x7e);
            }
            else if ((data != null) && (data.ThumbnailSmall != null))
            {
                // Bitmap.Clone gives a copy, so Rotate works on that copy rather than on the
                // thumbnail held in the list; the using block disposes it after drawing.
                using (Bitmap bitmap = (Bitmap) data.ThumbnailSmall.Clone())
                {
                    ControllerContainer.Instance().ImageController.Rotate(bitmap, data.IORotationPlusRotate);
                    this.drawImageCenter(e.Graphics, bitmap, this._transparentOffset + 1, this._transparentOffset, 0x7c, 0x7c);
                }
                // The badge is drawn only on this path, so a broken image never shows it, even
                // when reserved.
                if (data.ReserveType == ImageEditReserveType.ADD)
                {
                    e.Graphics.DrawImageUnscaled(this._imageAddReserve, this._imageAddReservePoint);
                }
            }
        }

        /// <summary>
        /// Scales by the smaller of the two ratios so the whole image fits and is centred in the
        /// box. Example: a 200x100 image in a 124x124 box gives ratios 0.62 and 1.24, so scale 0.62
        /// and a 124x62 draw at (x, y+31). A null image draws nothing.
        /// </summary>
        private void drawImageCenter(Graphics g, Image image, int x, int y, int w, int h)
        {
            if (image != null)
            {
                float drawWidth = ((float) w) / ((float) image.Width);
                float drawHeight = ((float) h) / ((float) image.Height);
                float scale = Math.Min(drawWidth, drawHeight);
                drawWidth = image.Width * scale;
                drawHeight = image.Height * scale;
                g.DrawImage(image, x + (((((float) w) - drawWidth) / 2f)), y + (((((float) h) - drawHeight) / 2f)), drawWidth, drawHeight);
            }
        }

        /// <summary>
        /// Reads the entry through this.ImageData rather than the argument. Zoom is enabled in
        /// every case. Add and rotation are disabled when the entry is missing, broken or has no
        /// image, and add is also disabled when the entry is already selected.
        /// </summary>
        private void OnChangedImageData(ImageData imageData)
        {
            ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID(this.ImageData.ImageID());
            if ((data == null) || data.BrokenImage || data.NoImage)
            {
                this.buttonAdd.Enabled = false;
                this.buttonRotation.Enabled = false;
                this.buttonZoom.Enabled = true;
            }
            else
            {
                if (data.IsSelected)
                {
                    this.buttonAdd.Enabled = false;
                }
                else
                {
                    this.buttonAdd.Enabled = true;
                }
                this.buttonZoom.Enabled = true;
                this.buttonRotation.Enabled = true;
            }
        }

        /// <summary>
        /// Reloads both backgrounds on every call: ThumbL2 in either case, and ThumbLT or ThumbL by
        /// mode. The two sizes differ by 8, twice the 4-pixel inset, and the buttons move by 4 with
        /// them.
        /// </summary>
        private void ChangeThumbnailBase()
        {
            if (this.imageThumbnailBase != null)
            {
                this.imageThumbnailBase.Dispose();
                this.imageThumbnailBase = null;
            }
            if (this.imageThumbnailBaseAddReserve != null)
            {
                this.imageThumbnailBaseAddReserve.Dispose();
                this.imageThumbnailBaseAddReserve = null;
            }
            this.imageThumbnailBaseAddReserve = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbL2_ImagePath);
            if (this._transparentBorder)
            {
                base.Size = new Size(0x86, 0x86);
                this.imageThumbnailBase = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbLT_ImagePath);
                this._transparentOffset = 4;
                this.buttonAdd.Location = new Point(0x5f, 0);
                this.buttonZoom.Location = new Point(0x5f, 0x5f);
                this.buttonRotation.Location = new Point(0, 0x5f);
            }
            else
            {
                base.Size = new Size(0x7e, 0x7e);
                this.imageThumbnailBase = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbL_ImagePath);
                this._transparentOffset = 0;
                this.buttonAdd.Location = new Point(0x5b, 0);
                this.buttonZoom.Location = new Point(0x5b, 0x5b);
                this.buttonRotation.Location = new Point(0, 0x5b);
            }
        }

        /// <summary>
        /// Only visibility changes here; the enabled state still follows OnChangedImageData.
        /// </summary>
        internal void SetButtonAddVisible(bool visible)
        {
            this.buttonAdd.Visible = visible;
        }

        public event EventHandler ClickAddImage
        {
            add
            {
                this._clickAddImage += value;
            }
            remove
            {
                this._clickAddImage -= value;
            }
        }

        public event EventHandler ClickRotation
        {
            add
            {
                this._clickRotation += value;
            }
            remove
            {
                this._clickRotation -= value;
            }
        }

        public event EventHandler ClickZoom
        {
            add
            {
                this._clickZoom += value;
            }
            remove
            {
                this._clickZoom -= value;
            }
        }

        public ImageData ImageData
        {
            get
            {
                return this._imageData;
            }
            set
            {
                // OnChangedImageData is called even when the same value is assigned again, so
                // reassigning refreshes the button states from the shared list.
                if (this._imageData != value)
                {
                    this._imageData = value;
                }
                this.OnChangedImageData(value);
            }
        }

        public bool TransparentBorder
        {
            get
            {
                return this._transparentBorder;
            }
            set
            {
                this._transparentBorder = value;
                // In the designer the background files are not reloaded, and the size and button
                // positions are not changed.
                if (!base.DesignMode)
                {
                    this.ChangeThumbnailBase();
                }
            }
        }
    }
}
