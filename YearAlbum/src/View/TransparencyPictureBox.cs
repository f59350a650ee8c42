/*
 * Paints a picture box that can look see-through or faded over its parent and over the overlapping
 * sibling controls behind it. OnPaintBackground picks a path from Opacity, AllowTransparency and
 * the alpha of the ambient BackColor. For a see-through color, it first copies the parent and the
 * overlapping rear siblings into its own Graphics, then fills BackColor and draws the background
 * image. Below full opacity, the outer pass paints that backdrop and calls DrawOpacity.
 * DrawOpacity sets the shared isPaintInvoking flag, repaints background and foreground through the
 * same overrides into an off-screen bitmap, and blends that bitmap in with alpha scaled by
 * Opacity.
 */
using ServiceApp.Common.CustomUserControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>
    /// 透過コントロールを実現するクラスです。
    /// </summary>
    /// <remarks>
    /// コントロールを重ねた時、背面のコントロールを透過して表示しています。
    /// </remarks>
    public class TransparencyPictureBox : CustomPictureBox
    {
        #region "初期化部"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public TransparencyPictureBox()
        {
            // この呼び出しは、Windows.Forms コンポーネント デザイナで必要です。
            InitializeComponent();
            // 背景色を透過にしておく
            base.BackColor = Color.Transparent;
        }
        #endregion

        #region "フォントの定義"
        #endregion

        #region "メソッドの定義"
        /// <summary>
        /// OnPaintを呼び出し中のみ、Opacityによって描画するかを示します
        /// </summary>
        private bool isPaintInvoking = false;
        #endregion

        #region " メンバ変数定義 "
        /// <summary>
        /// 透明可否（トランスペアレント）
        /// </summary>
        private bool _AllowTransparency = false;

        /// <summary>
        /// 透明可否（トランスペアレント）の読み書きを行います
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        [Category("表示")]
        [Description("背景が透明なとき背面のコントロールが表示されるどうかを示します")]
        [DefaultValue(false)]
        public bool AllowTransparency
        {
            get
            {
                return this._AllowTransparency;
            }
            set
            {
                // An unchanged value returns early without a repaint. A new value repaints, so
                // OnPaintBackground chooses its path again.
                if (this._AllowTransparency == value)
                {
                    return;
                }
                this._AllowTransparency = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 不透明度（オパシティ）
        /// </summary>
        private double _Opacity = 1.0;
        /// <summary>
        /// 不透明度（オパシティ）の読み書きを行います
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        [Category("表示")]
        [Description("コントロールの不透明度の割合です。")]
        [DefaultValue(1.0)]
        [TypeConverter(typeof(System.Windows.Forms.OpacityConverter))]
        public double Opacity
        {
            get
            {
                return this._Opacity;
            }
            set
            {
                // The equality test runs on the raw value, before clamping. For example, setting
                // 1.5 while the value is 1.0 still clamps to 1.0 and repaints.
                if (this._Opacity == value)
                {
                    return;
                }
                // The value is clamped to 0.0–1.0, the range DrawOpacity uses as its alpha factor.
                // For example, -0.2 becomes 0.0 and 1.3 becomes 1.0.
                if (value < 0.0)
                {
                    value = 0.0;
                }
                else if (value > 1.0)
                {
                    value = 1.0;
                }
                this._Opacity = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 背景色
        /// </summary>
        private Color _BackColor = Color.Empty;

        /// <summary>
        /// Created empty by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        #region "リードオンリ"
        #endregion

        #region "プロパティの定義"
        /// <summary>
        /// コントロールの背景色（アンビエントプロパティ）を取得または設定します。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>アンビエントプロパティ</remarks>
        new public Color BackColor
        {
            get
            {
                // Color.Empty marks "not set", which makes the color ambient. An explicit value
                // wins; otherwise the parent's BackColor is used, and with no parent the default
                // control color.
                if (this._BackColor != Color.Empty)
                {
                    return this._BackColor;
                }
                if (this.Parent != null)
                {
                    return this.Parent.BackColor;
                }
                return Control.DefaultBackColor;
            }
            set
            {
                // Assigning Color.Empty makes the property follow the parent again; either way the
                // control repaints.
                this._BackColor = value;
                this.Invalidate();
            }
        }
        #endregion

        #region "オーバーライド"
        /// <summary>
        /// コントロールの背景色（アンビエントプロパティ）の値を自分の親の値にします。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>アンビエントプロパティ</remarks>
        public override void ResetBackColor()
        {
            // Storing Color.Empty, rather than a copy of the parent's color, keeps the control
            // tracking later changes to the parent's BackColor.
            this.BackColor = Color.Empty;
        }

        /// <summary>
        /// BackColorプロパティをシリアル化する必要があるか、つまりBackColorプロパティの値がデフォルトでないかどうかを示す値を返します。
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeBackColor()
        {
            // The designer finds this method through the ShouldSerialize naming pattern, so only
            // an explicitly set color is written to designer code.
            return (this._BackColor != Color.Empty);
        }

        /// <summary>
        /// OnPaintを呼び出し中のみ、プロパティ設定による描画処理を行う
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Below full opacity, the foreground is drawn only in the nested pass from
            // DrawOpacity, where isPaintInvoking is true. The outer pass skips it, because
            // DrawOpacity has already blended it in during OnPaintBackground.
            if (this.Opacity < 1.0)
            {
                if (this.isPaintInvoking)
                {
                    this.PaintCore(e);
                }
                return;
            }
            // At full opacity, both remaining branches call PaintCore, so the foreground is always
            // painted directly.
            if (this.AllowTransparency && this.BackColor.A < 255)
            {
                this.PaintCore(e);
                return;
            }
            this.PaintCore(e);
        }

        /// <summary>
        /// PaintイベントのOnPaintを実行します。Paintイベント用
        /// </summary>
        /// <param name="e"></param>
        protected void PaintCore(PaintEventArgs e)
        {
            // Calls the base OnPaint directly, bypassing the opacity checks in this class's
            // override.
            base.OnPaint(e);
        }
        /// <summary>
        /// OnPainBackgroundを呼び出し中のみ、プロパティ設定による描画処理を行う
        /// </summary>
        /// <param name="pevent"></param>
        /// <remarks></remarks>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Below full opacity, the outer pass (flag false) paints the backdrop and a faded copy
            // of the control. The nested pass (flag true) paints this control's own background
            // into the off-screen bitmap.
            if (this.Opacity < 1.0)
            {
                if (this.isPaintInvoking)
                {
                    if (this.AllowTransparency)
                    {
                        Color c = this.BackColor;
                        if (c.A < 255)
                        {
                            // With a see-through BackColor, the parent and overlapping siblings
                            // are drawn into the bitmap as well, with the translucent fill and
                            // image over them. As a result, this copy of the backdrop is also
                            // faded by Opacity.
                            this.DrawParentWithBackControl(pevent);
                            this.PaintBackgroundCore(pevent);
                        }
                        else
                        {
                            // An opaque BackColor covers everything behind it, so only the base
                            // background is drawn before the fill.
                            base.OnPaintBackground(pevent);
                            this.PaintBackgroundCore(pevent);
                        }
                    }
                    else
                    {
                        base.OnPaintBackground(pevent);
                        this.PaintBackgroundCore(pevent);
                    }
                }
                else
                {
                    // The backdrop is drawn at full strength first. DrawOpacity then draws the
                    // faded bitmap on top, so the backdrop shows through in proportion to 1 -
                    // Opacity.
                    this.DrawParentWithBackControl(pevent);
                    this.DrawOpacity(pevent);
                }
                return;
            }

            // For an opaque control with a partly transparent BackColor, the parent and
            // overlapping siblings are drawn first so they show through the fill.
            if (this.AllowTransparency && this.BackColor.A < 255)
            {
                this.DrawParentWithBackControl(pevent);
                this.PaintBackgroundCore(pevent);
                return;
            }
            // Otherwise the base background runs, and the BackColor fill and background image are
            // painted over it.
            base.OnPaintBackground(pevent);
            this.PaintBackgroundCore(pevent);
        }

        /// <summary>
        /// OnPainBackground内の背景色描画処理自体を行う
        /// </summary>
        /// <param name="pevent"></param>
        private void PaintBackgroundCore(PaintEventArgs pevent)
        {
            //背景描画
            using (SolidBrush sb = new SolidBrush(this.BackColor))
            {
                // The fill uses the ambient BackColor, and its alpha decides how much of what was
                // painted earlier stays visible.
                pevent.Graphics.FillRectangle(sb, this.ClientRectangle);
            }
            //背景画像描画
            if (this.BackgroundImage != null)
            {
                // The image is laid out by this class's own routine, so it lands on top of the
                // fill.
                this.DrawBackgroundImage(pevent.Graphics, this.BackgroundImage, this.BackgroundImageLayout);
            }
        }

        /// <summary>
        /// 不透明度による描画処理
        /// </summary>
        /// <param name="pevent"></param>
        /// <remarks></remarks>
        private void DrawOpacity(PaintEventArgs pevent)
        {
            // The flag makes the nested OnPaintBackground and OnPaint calls take their
            // isPaintInvoking branches. Without it, OnPaintBackground would call DrawOpacity again
            // and recurse without end, and OnPaint would draw nothing into the bitmap.
            this.isPaintInvoking = true;
            // The 32-bit ARGB format keeps per-pixel alpha, which the color matrix below scales.
            using (Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics gg = Graphics.FromImage(bmp))
                {
                    // The clip limits the nested painting to the client area of the bitmap.
                    gg.Clip = new Region(this.ClientRectangle);
                    using (PaintEventArgs pe2 = new PaintEventArgs(gg, this.ClientRectangle))
                    {
                        this.OnPaintBackground(pe2);
                        this.OnPaint(pe2);
                    }
                }
                // This is an identity matrix except for the alpha factor. RGB passes through
                // unchanged, and each pixel's alpha is multiplied by Opacity; for example, Opacity
                // 0.4 turns alpha 255 into about 102.
                System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
                cm.Matrix00 = 1.0f;
                cm.Matrix11 = 1.0f;
                cm.Matrix22 = 1.0f;
                cm.Matrix33 = Convert.ToSingle(this.Opacity);
                cm.Matrix44 = 1.0f;

                System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                ia.SetColorMatrix(cm);
                // Draws the whole bitmap 1:1 at the client origin, through the alpha-scaling
                // attributes.
                pevent.Graphics.DrawImage(bmp, new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height), 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, GraphicsUnit.Pixel, ia);
            }
            // Cleared so that later normal paints take the outer path again.
            this.isPaintInvoking = false;
        }
        #endregion

        #region" 背景画像描画処理 "
        /// <summary>
        /// 背景画像描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="img"></param>
        /// <param name="layout"></param>
        private void DrawBackgroundImage(Graphics g, Image img, ImageLayout layout)
        {
            //中心領域を求める
            Size ts = img.Size;
            // Each layout places img relative to the client area, starting from the image's own
            // size ts.
            switch (layout)
            {
                case ImageLayout.None:
                    g.DrawImage(img, 0, 0, ts.Width, ts.Height);
                    break;
                case ImageLayout.Tile:
                    int cnt_x, cnt_y;
                    // The tile counts round up so that partial tiles cover the edge. For example,
                    // a 250-pixel-wide client with a 100-pixel image gives ceil(2.5) = 3 columns.
                    cnt_x = Convert.ToInt32(Math.Ceiling(this.ClientRectangle.Width / (double)ts.Width));
                    cnt_y = Convert.ToInt32(Math.Ceiling(this.ClientRectangle.Height / (double)ts.Height));
                    for (int i = 0; i <= cnt_x - 1; i++)
                    {
                        for (int l = 0; l <= cnt_y - 1; l++)
                        {
                            g.DrawImage(img, ts.Width * i, ts.Height * l, ts.Width, ts.Height);
                        }
                    }
                    break;
                case ImageLayout.Center:
                    // Center offsets the image only when the client is larger. A larger image is
                    // drawn from the top-left corner and clipped on the right and bottom.
                    int lft = 0;
                    if (this.ClientRectangle.Width > ts.Width)
                    {
                        lft = (this.ClientRectangle.Width - ts.Width) / 2;

                    }
                    int top = 0;
                    if (this.ClientRectangle.Height > ts.Height)
                    {
                        top = (this.ClientRectangle.Height - ts.Height) / 2;
                    }
                    g.DrawImage(img, lft, top, ts.Width, ts.Height);
                    break;
                case ImageLayout.Stretch:
                    g.DrawImage(img, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                    break;
                case ImageLayout.Zoom:
                    // Zoom scales by the smaller ratio to keep the aspect ratio. For example, a
                    // 400x100 image in a 200x100 client gives rx 0.5, ry 1.0 and rMin 0.5, so the
                    // size is 200x50 with a top offset of 25.
                    double rx = (double)(this.ClientRectangle.Width / (double)ts.Width);
                    double ry = (double)(this.ClientRectangle.Height / (double)ts.Height);

                    double rMin = Math.Min(rx, ry);
                    Size newSize = new Size(Convert.ToInt32(Math.Ceiling(ts.Width * rMin)), Convert.ToInt32(Math.Ceiling(ts.Height * rMin)));

                    int newLft = 0;
                    if (this.ClientRectangle.Width > newSize.Width)
                    {
                        newLft = (this.ClientRectangle.Width - newSize.Width) / 2;
                    }
                    int newTop = 0;
                    if (this.ClientRectangle.Height > newSize.Height)
                    {
                        newTop = (this.ClientRectangle.Height - newSize.Height) / 2;
                    }
                    g.DrawImage(img, newLft, newTop, newSize.Width, newSize.Height);
                    break;
            }
        }
        #endregion
        #region " 親と後ろのコントロールを描画する "
        /// <summary>
        /// 親と後ろのコントロールを描画します
        /// </summary>
        /// <param name="pevent"></param>
        /// <remarks></remarks>
        private void DrawParentWithBackControl(PaintEventArgs pevent)
        {
            //親を描画する
            this.DrawParentControl(this.Parent, pevent);
            //自分より後ろにあるコントロールを探して描画する
            for (int i = this.Parent.Controls.Count - 1; i >= 0; i += -1)
            {
                // Parent.Controls is in z-order with index 0 on top. Walking down from the last
                // index until this control visits only the controls behind it, back-most first, so
                // nearer controls are painted over farther ones.
                Control c = this.Parent.Controls[i];
                if (ReferenceEquals(c, this))
                {
                    break;
                }
                //重なっているか調べる
                if (this.Bounds.IntersectsWith(c.Bounds))
                {
                    // Only siblings whose bounds overlap this control's bounds are drawn.
                    this.DrawBackControl(c, pevent);
                }
            }


        }

        /// <summary>
        /// 指定したコントロールの外観を描画します
        /// </summary>
        /// <param name="c"></param>
        /// <param name="pevent"></param>
        /// <remarks></remarks>
        private void DrawParentControl(Control c, PaintEventArgs pevent)
        {

            // The whole parent is rendered into a bitmap of its full size, by invoking its
            // background and paint handlers on an off-screen Graphics.
            using (Bitmap bmp = new Bitmap(c.Width, c.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (PaintEventArgs pe = new PaintEventArgs(g, c.ClientRectangle))
                    {
                        this.InvokePaintBackground(c, pe);
                        this.InvokePaint(c, pe);
                    }
                }


                // The source offset is this control's position in the parent plus half its border
                // width. For example, Left 30 with a Bounds width of 104 and a client width of 100
                // gives 30 + ceil(2.0) = 32.
                int s_lft = this.Left + (int)Math.Ceiling((this.Bounds.Width - this.ClientRectangle.Width) / 2.0);
                int s_top = this.Top + (int)Math.Ceiling((this.Bounds.Height - this.ClientRectangle.Height) / 2.0);
                // Copies the part of the parent's image that lies under this control into its
                // client rectangle.
                pevent.Graphics.DrawImage(bmp, this.ClientRectangle, new Rectangle(s_lft, s_top, this.ClientRectangle.Width, this.ClientRectangle.Height), GraphicsUnit.Pixel);
            }


        }

        /// <summary>
        /// 指定したコントロールが後ろにある場合の外観を描画します
        /// </summary>
        /// <param name="c"></param>
        /// <param name="pevent"></param>
        /// <remarks></remarks>
        private void DrawBackControl(Control c, PaintEventArgs pevent)
        {
            // The sibling renders itself at full size into its own bitmap.
            using (Bitmap bmp = new Bitmap(c.Width, c.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));

                // The offset converts the sibling's position into this control's client
                // coordinates. For example, sibling Left 50 and this Left 80 with no border gives
                // -30, so only the overlapping part lands in the client area.
                int s_lft = c.Left - this.Left - (int)Math.Ceiling((this.Bounds.Width - this.ClientRectangle.Width) / 2.0);
                int s_top = c.Top - this.Top - (int)Math.Ceiling((this.Bounds.Height - this.ClientRectangle.Height) / 2.0);
                pevent.Graphics.DrawImage(bmp, s_lft, s_top, c.Width, c.Height);
            }
        }
        #endregion

        #region "メソッドの定義"
        #endregion

        #region " Clean Up Code for VB "
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the managed path, before the base cleanup.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
