/*
 * Lists NumberItem objects, drawing each item's DisplayLabel centred both ways in its row over the
 * standard item background, and allows a transparent back colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>
    /// NumberItem の表示名を描画する、背景透過できるリストボックス
    /// </summary>
    internal class NumberListBox : ListBox
    {
        public NumberListBox()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when there is nothing to draw, so out-of-range calls draw nothing; every
            // item must be a NumberItem or the cast throws.
            if (e.Index < 0 || e.Index >= this.Items.Count)
            {
                return;
            }
            e.DrawBackground();
            NumberItem item = (NumberItem)this.Items[e.Index];
            TextRenderer.DrawText(e.Graphics, item.DisplayLabel, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }
}
