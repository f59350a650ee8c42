/*
 * An owner-drawn list box whose items are expected to be SelectItem objects. A change of selection
 * copies the selected index into each item's Checked flag. OnPaint then draws each SelectItem: a
 * highlight behind checked items, the item name, and a colour swatch when ItemColor is set. The
 * font and highlight colour are chosen per item on every paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    public class YAListBox : ListBox
    {
        /// <summary>
        /// Recreated and disposed for each item inside OnPaint, so it holds no usable font between
        /// paints.
        /// </summary>
        private Font font;
        private IContainer components;
        private readonly Color FontColor = Color.FromArgb(51,51,51);
        /// <summary>
        /// Overwritten for each item in OnPaint just before SelectedBackColor reads it.
        /// </summary>
        private Color SelectedColor = Color.FromArgb(24, 202, 11);


        public YAListBox()
        {
            // UserPaint makes OnPaint draw the whole control, items included.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            DrawMode = DrawMode.OwnerDrawVariable;
        }
        
        /// <summary>
        /// This is the designer constructor. Only this path calls InitializeComponent, which sets
        /// ItemHeight to 12 and the size to 120x88.
        /// </summary>
        public YAListBox(IContainer container)
            : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// 指数が変化した際に呼び出される
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            this.SuspendLayout();

            base.OnSelectedIndexChanged(e);

            /// チェック
            for (int i = 0; i < Items.Count; i++)
            {
                // Expects every item to be a SelectItem; the as cast yields null for any other
                // item.
                SelectItem button = Items[i] as SelectItem;

                // A SelectedIndex of -1 leaves every item unchecked.
                if (i == this.SelectedIndex)
                {
                    button.Checked = true;
                }
                else
                {
                    button.Checked = false;
                }
            }

            this.ResumeLayout(false);
        }

        /// <summary>
        /// コントロールが再描画する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            System.Drawing.Text.TextRenderingHint tRenderingHint = g.TextRenderingHint;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            

            for (int i=0; i< Items.Count; i++)
            {
                var item = Items[i];
                // The exact type check skips null items, other types and subclasses of SelectItem.
                if (item != null && item.GetType().Equals(typeof(SelectItem)))
                {
                    SelectItem selectItem = item as SelectItem;
                    string itemName = selectItem.ItemName;

                    // Items with no colour use their own font family and a green highlight. Items
                    // with a colour use a fixed font and a different highlight.
                    if (selectItem.ItemColor.IsEmpty)
                    {
                        font = TextController.ConvertDispFontSizePoint2Pixel(new Font(ControllerContainer.Instance().TextController.GetFontFamily(selectItem.FontFamilyName), 10, FontStyle.Regular));
                        SelectedColor = Color.FromArgb(24, 202, 11);
                    }
                    else
                    {
                        font = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 10, FontStyle.Regular));
                        SelectedColor = Color.FromArgb(24, 202, 181);
                    }

                    /// 選択時の色
                    if (selectItem.Checked)
                    {
                        // The highlight is drawn before the text so that the text appears on top
                        // of it.
                        SelectedBackColor(e, i);
                    }

                    StringFormat format = new StringFormat();

                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;

                    Rectangle gRect = GetItemRectangle(i);
                    // The text area is shifted 10 pixels to the right; for example, an item at X 0
                    // starts its text at X 10.
                    Rectangle itemRect = new Rectangle(new Point(gRect.X + 10, GetItemRectangle(i).Y), new Size(GetItemRectangle(i).Size.Width, GetItemRectangle(i).Size.Height));

                    /// 表の文字表示
                    using (var fontBrush = new SolidBrush(FontColor))
                    {
                        e.Graphics.DrawString(itemName, font, fontBrush, itemRect, format);
                        // The font created for this item is disposed once its text has been drawn.
                        font.Dispose();
                    }

                    /// 色が表示する
                    if (!selectItem.ItemColor.IsEmpty)
                    {
                        using (var fontBrush = new SolidBrush(selectItem.ItemColor))
                        {
                            // The swatch is 20x20, offset by 77 and 6 from the item's corner. For
                            // an item at Y 30, it spans Y 36 to 56.
                            e.Graphics.FillRectangle(fontBrush, GetItemRectangle(i).X + 77, GetItemRectangle(i).Y + 6, 20, 20);
                        }
                    }
                }
            }

            // The text rendering hint is restored before base.OnPaint, so later drawing uses the
            // original setting.
            g.TextRenderingHint = tRenderingHint;
            base.OnPaint(e);
        }

        /// <summary>
        /// 選択時の色
        /// </summary>
        /// <param name="e"></param>
        /// <param name="i"></param>
        private void SelectedBackColor(PaintEventArgs e, int i)
        {
            Rectangle gRect = GetItemRectangle(i);
            // The highlight is inset from the item rectangle. For example, an item at (0,0) sized
            // 120x32 gives a highlight at (10,3) sized 100x22.
            Rectangle backRect =new Rectangle(new Point(gRect.X + 10, gRect.Y+3), new Size(gRect.Size.Width-20,gRect.Size.Height-10));

            
            using (var backBrush = new SolidBrush(SelectedColor))
            {
                e.Graphics.FillRectangle(backBrush, backRect);
            }

        }

        /// <summary>
        /// クリーンアップのためについて使われているリソースの解決
        /// </summary>
        /// <param name="disposing">マネージされているリソースならtrue、マネージされていないリソースなら false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container added through the designer constructor is released here.
            if (disposing)            {
                if (components != null)                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // YAListBox
            //
            this.ItemHeight = 12;
            this.Size = new Size(120, 88);
            this.ResumeLayout(false);

        }
    }
}
