/*
 * Grid of stamp images. The constructor sets fixed 100-pixel cells with 10-pixel gaps and a single
 * checked item. SetCheckedItem and GetCheckedItem both work through an item's index in the base
 * items list. OnPaint draws only the rows inside the clip rectangle, loads a stamp's image the
 * first time it is painted, and outlines the checked cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    /// <summary>
    /// スタンプ画像を格子状に並べ、1つだけ選択（チェック）できる MatrixView
    /// </summary>
    public class StampMatrixView : MatrixView
    {
        /// <summary>項目の一辺と間隔（ピクセル）</summary>
        private const int ItemSide = 100;
        private const int ItemMargin = 10;

        public StampMatrixView()
        {
            // Check boxes with MultiCheck off, so the checked state is handled as one item index.
            base.CheckBoxes = true;
            base.MultiCheck = false;
            base.itemSize = new Size(ItemSide, ItemSide);
            base.hMargin = ItemMargin;
            base.vMargin = ItemMargin;
        }

        /// <summary>
        /// 指定項目をチェック状態にする（既にチェック済みならそのまま）
        /// </summary>
        public void SetCheckedItem(StampMatrixItem item)
        {
            int index = items.IndexOf(item);
            // An item not in the list (index -1) or one already checked causes no change.
            if (index >= 0 && !item.Checked)
            {
                SetCheckedItemIndex(index);
            }
        }

        /// <summary>
        /// チェックされている項目（なければ null）
        /// </summary>
        public StampMatrixItem GetCheckedItem()
        {
            int index = GetCheckedItemIndex();
            // Also returns null when the checked item is not a StampMatrixItem.
            return index < 0 ? null : items[index] as StampMatrixItem;
        }

        /// <summary>
        /// 見えている行のスタンプ画像と、チェック中の項目の枠を描く
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Stops when there are no items; a zero gridSize.Height would also make the row
            // division below throw.
            if (items.Count <= 0 || gridSize.Height <= 0)
            {
                return;
            }
            // Rows covering the clip area in content coordinates, e.g. grid height 110, scroll 250
            // and clip y 0 to 300 give rows 2 to 6; endRow is one past the last partly visible
            // row.
            int startRow = (scrollPosition.Y + e.ClipRectangle.Y) / gridSize.Height;
            int endRow = (scrollPosition.Y + e.ClipRectangle.Bottom) / gridSize.Height + 1;
            using (Pen checkedPen = new Pen(Color.Orange, 3))
            {
                // Capped at items.Count so a partly filled last row stays in range.
                for (int i = startRow * columns; i < Math.Min(endRow * columns, items.Count); i++)
                {
                    StampMatrixItem item = items[i] as StampMatrixItem;
                    int x = (i % columns) * gridSize.Width + Margin.Left;
                    // Cell origin on screen: column or row times the grid pitch, plus Margin,
                    // minus the vertical scroll offset.
                    int y = (i / columns) * gridSize.Height + Margin.Top - scrollPosition.Y;
                    if (item.Data != null)
                    {
                        if (item.Data.ImageData == null)
                        {
                            // Loads the stamp image through CryptedImageController only when
                            // ImageData is still null at paint time.
                            ControllerContainer.Instance().CryptedImageController.Load(item.Data);
                        }
                        drawImageCenter(e.Graphics, item.Data.ImageData, x, y, itemSize.Width, itemSize.Height);
                    }
                    if (item.Checked)
                    {
                        // Drawn after the image so the frame lies on top of it.
                        e.Graphics.DrawRectangle(checkedPen, x, y, itemSize.Width, itemSize.Height);
                    }
                }
            }
        }
    }
}
