/*
 * PictureBox variant that imitates transparency by painting its parent and the overlapping
 * siblings behind it into its own background, and that supports partial opacity by rendering
 * itself into an offscreen bitmap and drawing that bitmap with an alpha-scaling color matrix. The
 * isPaintInvoking flag links the two paint overrides: while Opacity is below 1, the background
 * pass does all the drawing through DrawOpacity, which sets the flag and re-enters both overrides
 * against the bitmap so they take their ordinary path. The real Control background is kept
 * Transparent, and a hiding BackColor property supplies the fill color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;

namespace TorneBex.View
{
    /// <summary>
    /// 透過可能なPictureBox
    /// </summary>
    public class TransparencyPictureBox : CustomPictureBox
    {
        /// <summary>
        /// True only while DrawOpacity renders into its offscreen bitmap; both paint overrides
        /// branch on it.
        /// </summary>
        private bool isPaintInvoking;
        private bool _AllowTransparency;
        /// <summary>
        /// Color.Empty means no own color, so the BackColor getter falls back to the parent's
        /// color.
        /// </summary>
        private Color _BackColor;
        private IContainer components;
        /// <summary>
        /// The Opacity setter clamps this to the range 0 to 1.
        /// </summary>
        private double _Opacity = 1d;

        public TransparencyPictureBox()
            : base()
        {
            // Creates the components container that Dispose later releases.
            InitializeComponent();
            //透過可能
            base.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 背景が透明なとき背面のコントロールを表示するかどうか
        /// </summary>
        [DefaultValue(false)]
        [Description("背景が透明なとき背面のコントロールが表示されるどうかを示します")]
        [Category("表示")]
        public bool AllowTransparency
        {
            get { return _AllowTransparency; }
            set
            {
                // Skipping unchanged values avoids a needless repaint.
                if (_AllowTransparency == value)
                {
                    return;
                }
                _AllowTransparency = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// コントロールの不透明度（0～1）
        /// </summary>
        [DefaultValue(1d)]
        [Category("表示")]
        [Description("コントロールの不透明度の割合です。")]
        [TypeConverter(typeof(OpacityConverter))]
        public double Opacity
        {
            get { return _Opacity; }
            set
            {
                // Out-of-range values are clamped after this check, so -0.2 is stored as 0 and 1.7
                // as 1.
                if (_Opacity == value)
                {
                    return;
                }
                if (value < 0d)
                {
                    value = 0d;
                }
                else if (value > 1d)
                {
                    value = 1d;
                }
                _Opacity = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 背景を透明にした時、背面に表示するデフォルトの色
        /// </summary>
        public new Color BackColor
        {
            // Resolution order is the explicit color, then the parent's BackColor, then the
            // control default.
            get
            {
                //_backColorがColor.Emptyの時は親と同じBackColor
                if (_BackColor != Color.Empty)
                {
                    return _BackColor;
                }
                else if (this.Parent != null)
                {
                    return this.Parent.BackColor;
                }
                else
                {
                    return Control.DefaultBackColor;
                }
            }
            set
            {
                // Only the hiding property changes; base.BackColor stays Transparent.
                _BackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// ユーザーコントロールの背景色をデフォルト値にリセットするとき呼び出されるメソッド
        /// </summary>
        public override void ResetBackColor()
        {
            // Color.Empty sends the getter back to the parent or default color.
            this.BackColor = Color.Empty;
        }

        /// <summary>
        /// ユーザーコントロールの背景色がデフォルト値にリセットされているかどうかを決定する
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            // Follows the WinForms ShouldSerialize naming pattern, so the designer persists
            // BackColor only when a color was set explicitly.
            return (_BackColor != Color.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //不透明度が1未満の時は、不透明度描画中のみ描画する
            if (Opacity < 1d)
            {
                // Outside the offscreen pass, the image was already composited with reduced alpha
                // during OnPaintBackground, so painting here would cover it at full opacity.
                if (isPaintInvoking)
                {
                    PaintCore(e);
                }
            }
            else
            {
                PaintCore(e);
            }
        }

        /// <summary>
        /// Lets the offscreen pass run the base class's painting directly.
        /// </summary>
        protected void PaintCore(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //不透明度が1未満の時は、一旦画像に描画してから不透明度を適用する
            if (Opacity < 1d && !isPaintInvoking)
            {
                // The backdrop is drawn opaque first, then the translucent rendering of this
                // control is laid over it.
                DrawParentWithBackControl(pevent);
                DrawOpacity(pevent);
                return;
            }

            // The composited backdrop is used only when transparency is allowed and the resolved
            // color is not fully opaque; for example, a Transparent color (alpha 0) with
            // AllowTransparency true shows the controls behind.
            if (AllowTransparency && BackColor.A < 255)
            {
                DrawParentWithBackControl(pevent);
            }
            else
            {
                base.OnPaintBackground(pevent);
            }
            // Runs after either branch, so a semi-transparent BackColor tints the backdrop before
            // the background image is drawn.
            PaintBackgroundCore(pevent);
        }

        private void PaintBackgroundCore(PaintEventArgs pevent)
        {
            // Uses the hiding BackColor, so the resolved color is filled, not the Transparent base
            // color.
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                pevent.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
            if (this.BackgroundImage != null)
            {
                DrawBackgroundImage(pevent.Graphics, this.BackgroundImage, this.BackgroundImageLayout);
            }
        }

        private void DrawOpacity(PaintEventArgs pevent)
        {
            // Set before re-entering the paint overrides so they draw normally into the bitmap
            // rather than recursing here again.
            isPaintInvoking = true;
            Rectangle rect = this.ClientRectangle;
            // A 32bpp ARGB bitmap keeps per-pixel alpha for the opacity step.
            using (Bitmap bmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clip = new Region(rect);
                    using (PaintEventArgs args = new PaintEventArgs(g, rect))
                    {
                        // With the flag set, this background call can still draw the parent and
                        // siblings into the bitmap when AllowTransparency applies.
                        OnPaintBackground(args);
                        OnPaint(args);
                    }
                }

                // Leaves red, green and blue unchanged and multiplies alpha by Opacity; at 0.5, an
                // opaque pixel's alpha drops from 255 to about 128.
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix00 = 1f;
                matrix.Matrix11 = 1f;
                matrix.Matrix22 = 1f;
                matrix.Matrix33 = Convert.ToSingle(Opacity);
                matrix.Matrix44 = 1f;
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(matrix);
                pevent.Graphics.DrawImage(bmp, new Rectangle(0, 0, rect.Width, rect.Height), 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
            }
            isPaintInvoking = false;
        }

        /// <summary>
        /// Reproduces the ImageLayout modes by hand because the background is painted here instead
        /// of by the base class.
        /// </summary>
        private void DrawBackgroundImage(Graphics g, Image img, ImageLayout layout)
        {
            Size size = img.Size;
            Rectangle rect = this.ClientRectangle;
            switch (layout)
            {
                case ImageLayout.None:
                    g.DrawImage(img, 0, 0, size.Width, size.Height);
                    break;
                case ImageLayout.Tile:
                    {
                        // Counts are rounded up so partial tiles cover the edges; a 100x50 client
                        // with a 30x20 image gives 4 columns and 3 rows, and the overflow is
                        // clipped.
                        int columns = Convert.ToInt32(Math.Ceiling((double)rect.Width / (double)size.Width));
                        int rows = Convert.ToInt32(Math.Ceiling((double)rect.Height / (double)size.Height));
                        for (int col = 0; col < columns; col++)
                        {
                            for (int row = 0; row < rows; row++)
                            {
                                g.DrawImage(img, size.Width * col, size.Height * row, size.Width, size.Height);
                            }
                        }
                        break;
                    }
                case ImageLayout.Center:
                    {
                        int x = 0;
                        // An image wider or taller than the client stays anchored at 0 on that
                        // axis and is cropped; a 200-wide client and a 150-wide image give x = 25.
                        if (rect.Width > size.Width)
                        {
                            x = (rect.Width - size.Width) / 2;
                        }
                        int y = 0;
                        if (rect.Height > size.Height)
                        {
                            y = (rect.Height - size.Height) / 2;
                        }
                        g.DrawImage(img, x, y, size.Width, size.Height);
                        break;
                    }
                case ImageLayout.Stretch:
                    g.DrawImage(img, 0, 0, rect.Width, rect.Height);
                    break;
                case ImageLayout.Zoom:
                    {
                        // The smaller ratio keeps the aspect ratio while fitting; a 200x100 client
                        // and a 100x100 image give ratio 1, a 100x100 draw, x = 50, y = 0.
                        double ratioX = (double)rect.Width / size.Width;
                        double ratioY = (double)rect.Height / size.Height;
                        double ratio = Math.Min(ratioX, ratioY);
                        Size drawSize = new Size(Convert.ToInt32(Math.Ceiling(size.Width * ratio)), Convert.ToInt32(Math.Ceiling(size.Height * ratio)));
                        int x = 0;
                        if (rect.Width > drawSize.Width)
                        {
                            x = (rect.Width - drawSize.Width) / 2;
                        }
                        int y = 0;
                        if (rect.Height > drawSize.Height)
                        {
                            y = (rect.Height - drawSize.Height) / 2;
                        }
                        g.DrawImage(img, x, y, drawSize.Width, drawSize.Height);
                        break;
                    }
            }
        }

        /// <summary>
        /// Requires a non-null Parent. Index 0 of Controls is the front of the z-order, so walking
        /// from the last index draws siblings back to front and stops at this control, skipping
        /// those in front of it.
        /// </summary>
        private void DrawParentWithBackControl(PaintEventArgs pevent)
        {
            DrawParentControl(this.Parent, pevent);
            //自分より背面にあるコントロールを描画する
            for (int i = this.Parent.Controls.Count - 1; i >= 0; i--)
            {
                Control control = this.Parent.Controls[i];
                if (object.ReferenceEquals(control, this))
                {
                    return;
                }
                // Only siblings whose bounds overlap this control can show through.
                if (this.Bounds.IntersectsWith(control.Bounds))
                {
                    DrawBackControl(control, pevent);
                }
            }
        }

        /// <summary>
        /// Renders the whole parent offscreen through the protected InvokePaintBackground and
        /// InvokePaint, then copies the part under this control.
        /// </summary>
        private void DrawParentControl(Control parent, PaintEventArgs pevent)
        {
            using (Bitmap bmp = new Bitmap(parent.Width, parent.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (PaintEventArgs args = new PaintEventArgs(g, parent.ClientRectangle))
                    {
                        this.InvokePaintBackground(parent, args);
                        this.InvokePaint(parent, args);
                    }
                }
                // Shifts the source by half the border thickness, rounded up; Bounds width 104
                // with client width 100 adds 2.
                int left = this.Left + (int)Math.Ceiling((this.Bounds.Width - this.ClientRectangle.Width) / 2d);
                int top = this.Top + (int)Math.Ceiling((this.Bounds.Height - this.ClientRectangle.Height) / 2d);
                pevent.Graphics.DrawImage(bmp, this.ClientRectangle, new Rectangle(left, top, this.ClientRectangle.Width, this.ClientRectangle.Height), GraphicsUnit.Pixel);
            }
        }

        private void DrawBackControl(Control control, PaintEventArgs pevent)
        {
            using (Bitmap bmp = new Bitmap(control.Width, control.Height, PixelFormat.Format32bppArgb))
            {
                control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
                // Converts the sibling's position into this control's client coordinates; a
                // sibling at Left 50 under this control at Left 40 with no border lands at x = 10,
                // and negative offsets are clipped.
                int left = control.Left - this.Left - (int)Math.Ceiling((this.Bounds.Width - this.ClientRectangle.Width) / 2d);
                int top = control.Top - this.Top - (int)Math.Ceiling((this.Bounds.Height - this.ClientRectangle.Height) / 2d);
                pevent.Graphics.DrawImage(bmp, left, top, control.Width, control.Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container that InitializeComponent created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
