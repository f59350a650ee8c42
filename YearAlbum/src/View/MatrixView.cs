/*
 * Lays items out as a grid with as many columns as fit the width, scrolled vertically through
 * scrollPosition. updateRowsColumns recomputes the column and row counts, the visible rows, the
 * centering Margin and the clickable rectangle when items are added or removed and on resize.
 * Mouse move and mouse down map the pointer to an item index. Mouse down selects that item and
 * raises ItemTouch; mouse up over the same item toggles its check and raises ItemClick, then
 * clears the selection. Subclasses supply itemSize and the frame images, and no layout happens
 * until itemSize.Width is positive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    public class MatrixView : ServiceCommonControlBase
    {
        #region MatrixControl関連

        #region メンバ

        #region public

        /// <summary>
        /// Raised with an item's index each time SetCheckedItemIndex changes that item's Checked
        /// flag, including items it unchecks in single-check mode.
        /// </summary>
        public event MatrixViewPanel.CheckedChangeEventHandler CheckedChanged;
        /// <summary>
        /// Raised on mouse up only when the release lands on the item that was pressed, after its
        /// check has been toggled.
        /// </summary>
        public event MatrixViewPanel.ClickItemEventHandler ItemClick;
        /// <summary>
        /// Raised on mouse down when the pointer lands on an item other than the current
        /// selectedIndex.
        /// </summary>
        public event MatrixViewPanel.ClickItemEventHandler ItemTouch;

        /// <summary>
        /// Gap between columns; it is part of gridSize.Width, but no gap follows the last column.
        /// </summary>
        public int HorizontalItemMargin
        {
            get { return hMargin; }
        }

        public int VerticalItemMargin
        {
            get { return vMargin; }
        }

        /// <summary>
        /// Item size plus the margins. It stays zero until updateRowsColumns runs with a positive
        /// client width and item width, and painting and mouse handling do nothing while it is
        /// zero.
        /// </summary>
        public Size GridSize
        {
            get { return gridSize; }
        }

        /// <summary>
        /// Number of whole rows that fit the control height, computed in updateRowsColumns.
        /// </summary>
        public int ViewRows
        {
            get { return viewRows; }
        }

        /// <summary>
        /// Only stored and returned by this class.
        /// </summary>
        public int ThumbnailLoadRangeUp
        {
            get { return thumbnailLoadRangeUp; }
            set { thumbnailLoadRangeUp = value; }
        }
        public int ThumbnailLoadRangeDown
        {
            get { return thumbnailLoadRangeDown; }
            set { thumbnailLoadRangeDown = value; }
        }

        /// <summary>
        /// Write-only. Y is clamped to be at least 0 but has no upper bound, and X is kept as
        /// given. Drawing and hit testing subtract or add Y to shift rows.
        /// </summary>
        public virtual Point ScrollPosition
        {
            set
            {
                scrollPosition = value;

                if (scrollPosition.Y < 0)
                {
                    scrollPosition.Y = 0;
                }
            }
        }

        /// <summary>
        /// When false, SetCheckedItemIndex and drawCheckMark return without doing anything.
        /// </summary>
        public bool CheckBoxes
        {
            get { return checkboxes; }
            set { checkboxes = value; }
        }
        /// <summary>
        /// When false, checking one item first clears every other checked item.
        /// </summary>
        public bool MultiCheck
        {
            get { return multicheck; }
            set { multicheck = value; }
        }

        /// <summary>
        /// Total rows needed for all items, rounded up; for example, 10 items in 4 columns gives 3.
        /// </summary>
        public int Rows
        {
            get { return rows; }
        }
        public int Columns
        {
            get { return columns; }
        }
        /// <summary>
        /// Index pressed on mouse down. Every mouse up resets it to -1, so it holds a value only
        /// while a press is in progress.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
        }

        /// <summary>
        /// Only stored and returned by this class.
        /// </summary>
        public int TopRow
        {
            get { return topRow; }
            set { topRow = value; }
        }

        #endregion

        #region protected

        /// <summary>
        /// drawItemFrame draws C for the held item and N for the others; a null image is silently
        /// skipped by drawImageLeftTop.
        /// </summary>
        protected System.Drawing.Image imageItemFrame_C;
        protected System.Drawing.Image imageItemFrame_N;
        protected System.Drawing.Image imageItemFrame_D;
        protected System.Drawing.Image imageItemChecked;

        /// <summary>
        /// List order is grid order, row-major: index = row * columns + column.
        /// </summary>
        protected List<MatrixItem> items;

        protected Size itemSize;
        protected Size gridSize;
        protected int hMargin;
        protected int vMargin;
        protected int viewRows;

        /// <summary>
        /// Client-coordinate area covered by the grid inside the centering margins; a pointer
        /// outside it maps to no item.
        /// </summary>
        System.Drawing.Rectangle validClickRect;

        #endregion

        /// <summary>
        /// Item under the pointer, or -1 when the pointer is over no item, a gap, or past the last
        /// item.
        /// </summary>
        int targetItemIndex = -1;

        protected Point scrollPosition;
        int thumbnailLoadRangeUp;
        int thumbnailLoadRangeDown;

        #region private

        protected bool checkboxes;
        protected bool multicheck;

        protected int rows;
        protected int columns;
        protected int selectedIndex;
        protected int topRow;

        #endregion

        #endregion

        #region メソッド

        #region public

        public MatrixView()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            //この余計なスタイルがないとラテラル動作時にめっちゃ見た目が汚くなる
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // -1 means nothing is pressed.
            selectedIndex = -1;

            this.items = new List<MatrixItem>();

            this.validClickRect = new Rectangle();

            this.TopRow = 0;
        }

        /// <summary>
        /// Example: Width 900, item 200x160, hMargin 10, vMargin 10, Height 544, 10 items. Grid
        /// cells are 210x170, columns = 910/210 = 4, rows = 3 and viewRows = 554/170 = 3. The left
        /// margin is (900-830)/2 = 35 and the top margin is (544-500)/2 = 22, so validClickRect is
        /// (35,22,830,500). The guard checks ClientSize, while the counts use Width and Height.
        /// </summary>
        void updateRowsColumns()
        {
            if (this.ClientSize.Width <= 0)
            {
                return;
            }
            if (this.itemSize.Width <= 0)
            {
                return;
            }

            gridSize.Width = itemSize.Width + hMargin;
            // hMargin is added to the width because the last column needs no trailing gap.
            columns = (Width + hMargin) / gridSize.Width;
            // At least one column is kept even when the control is narrower than one item, so
            // later divisions and modulos by columns stay defined.
            if (columns == 0)
            {
                columns = 1;
            }

            rows = items.Count / columns;
            if ((items.Count % columns) > 0)
            {
                rows++;
            }

            gridSize.Height = itemSize.Height + vMargin;
            viewRows = (Height + vMargin) / gridSize.Height;

            int model_margin_left = (Width - (gridSize.Width * columns - hMargin)) / 2;
            int model_margin_up = (Height - (gridSize.Height * viewRows - vMargin)) / 2;
            // The right and bottom margins take whatever the left and top margins leave, so an odd
            // leftover goes to the right or bottom. For example, a leftover of 71 gives left 35
            // and right 36.
            int model_margin_right = Width - (gridSize.Width * columns - hMargin) - model_margin_left;
            int model_margin_dawn = Height - (gridSize.Height * viewRows - vMargin) - model_margin_up;

            // Margin is reused as the grid's offset by drawing and hit testing, not only as layout
            // spacing.
            this.Margin = new Padding(model_margin_left, model_margin_up, model_margin_right, model_margin_dawn);

            validClickRect.X = this.Margin.Left;
            validClickRect.Y = this.Margin.Top;
            validClickRect.Width = (gridSize.Width * columns) - hMargin ;
            validClickRect.Height = (gridSize.Height * viewRows) - vMargin ;
        }

        /// <summary>
        /// Empty here; derived views can override it.
        /// </summary>
        public virtual void SetThumbnailLoadRange(){}

        #endregion

        #region private

        /// <summary>
        /// Maps a row-major index to its cell and shifts it up by the scroll offset. For example,
        /// index 5 with 4 columns is column 1 and row 1, so x = 210+35 = 245 and y = 170+22-scroll.
        /// </summary>
        void drawItemFrame(Graphics g, int index, bool selected)
        {
            int column = index % columns;
            int row = index / columns;

            if (selected)
            {
                drawImageLeftTop(g, imageItemFrame_C,
                                column * gridSize.Width + this.Margin.Left,
                                row * gridSize.Height + this.Margin.Top - scrollPosition.Y,
                                itemSize.Width,
                                itemSize.Height);
            }
            else
            {
                drawImageLeftTop(g, imageItemFrame_N,
                                column * gridSize.Width + this.Margin.Left,
                                row * gridSize.Height + this.Margin.Top - scrollPosition.Y,
                                itemSize.Width,
                                itemSize.Height);
            }
        }

        /// <summary>
        /// The inverse of drawItemFrame: it turns a client point into an item index, adding the
        /// scroll offset back. For example, (250,200) with no scroll gives column (250-35)/210 = 1,
        /// row (200-22)/170 = 1 and index 5.
        /// </summary>
        void updateTargetItemIndex(int posX, int posY, bool invalidate)
        {
            int columnX = (posX - this.Margin.Left) / gridSize.Width;
            int rowY = (posY - this.Margin.Top + scrollPosition.Y) / gridSize.Height;
            int index = rowY * columns + columnX;

            // This check is needed because C# integer division truncates toward zero: a point left
            // of the margin, such as posX 30, would give (30-35)/210 = 0 and hit column 0.
            if (!validClickRect.Contains(new Point(posX, posY)))
            {
                index = -1;
            }

            // Only a change of index updates the target and repaints, so moves within one item
            // cause no repaint.
            if (targetItemIndex != index)
            {
                if (index > items.Count - 1)
                {
                    targetItemIndex = -1;
                }
                else if (posX > Margin.Left + (gridSize.Width * columnX) + itemSize.Width)
                {
                    targetItemIndex = -1;
                }
                else
                {
                    targetItemIndex = index;
                }

                // Mouse move passes true so the pressed frame updates as the pointer leaves the
                // item; mouse down passes false and repaints on its own when the selection
                // changes.
                if (invalidate)
                {
                    Invalidate();//子の再描画
                }
            }
        }

        /// <summary>
        /// Scales the image to fit w x h while keeping its aspect ratio, then centers it. For
        /// example, a 100x50 image in a 200x200 box uses ratio min(2,4) = 2, giving 200x100 drawn
        /// 50 pixels below y.
        /// </summary>
        protected void drawImageCenter(Graphics g, System.Drawing.Image image, int x, int y, int w, int h)
        {
            if (image == null)
            {
                return;
            }

            float ratioWid = (float)w / image.Width;
            float ratioHei = (float)h / image.Height;
            float ratio = Math.Min(ratioWid, ratioHei);
            ratioWid = image.Width * ratio;
            ratioHei = image.Height * ratio;

            g.DrawImage(image,
                        x + (w - ratioWid) / 2,
                        y + (h - ratioHei) / 2,
                        ratioWid,
                        ratioHei);
        }

        /// <summary>
        /// Scales the same way as drawImageCenter but anchors the image at the box's top-left
        /// corner.
        /// </summary>
        protected void drawImageLeftTop(Graphics g, System.Drawing.Image image, int x, int y, int w, int h)
        {
            if (image == null)
            {
                return;
            }

            float ratioWid = (float)w / image.Width;
            float ratioHei = (float)h / image.Height;
            float ratio = Math.Min(ratioWid, ratioHei);
            ratioWid = image.Width * ratio;
            ratioHei = image.Height * ratio;

            g.DrawImage(image, x, y, ratioWid, ratioHei);
        }

        /// <summary>
        /// Draws the check image unscaled at an offset relative to the item cell's top-left corner,
        /// and only for a checked item.
        /// </summary>
        protected void drawCheckMark(Graphics g, int index, int relativeX, int relativeY)
        {
            //index：items配列の添字
            if (index < 0 || index >= items.Count)
            {
                return;
            }
            if (!CheckBoxes)
            {
                return;
            }
            if (imageItemChecked == null)
            {
                return;
            }

            if (items[index].Checked)
            {
                int column = index % columns;
                int row = index / columns;//row:行

                int x = relativeX + column * gridSize.Width + Margin.Left;
                int y = relativeY + row * gridSize.Height + Margin.Top - scrollPosition.Y;

                Point target = new Point(x, y);

                g.DrawImage(imageItemChecked, target);
            }
        }

        #endregion

        #region メソッド再定義

        #region public

        /// <summary>
        /// Recomputes the layout so the row count includes the new item. It does not repaint.
        /// </summary>
        public void AddItem(MatrixItem item)
        {
            items.Add(item);
            updateRowsColumns();
        }

        /// <summary>
        /// Each item is disposed before the list is cleared, so callers must not reuse removed
        /// items.
        /// </summary>
        public virtual void RemoveAllItems()
        {
            foreach (MatrixItem item in items)
            {
                //items配列に残しているオブジェクトもdispose
                item.Dispose();
            }

            items.Clear();
            selectedIndex = -1;
            Invalidate();

            updateRowsColumns();
        }

        /// <summary>
        /// Toggles an item's check. Out-of-range indexes, or CheckBoxes being off, are ignored with
        /// no event raised. In single-check mode, the other items are cleared first, each raising
        /// CheckedChanged before the toggled item does.
        /// </summary>
        public void SetCheckedItemIndex(int index)
        {
            if (index < 0 || index >= items.Count)
            {
                return;
            }
            if (!CheckBoxes)
            {
                return;
            }

            if (!MultiCheck)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (i != index)
                    {
                        if (items[i].Checked)
                        {
                            items[i].Checked = false;
                            if (CheckedChanged != null)
                            {
                                CheckedChanged(i);
                            }
                        }
                    }
                }
            }

            // Because this is a toggle, calling it on the checked item unchecks it and leaves
            // nothing checked.
            items[index].Checked = !items[index].Checked;//チェックしてなくした場合falseが入る
            if (CheckedChanged != null)
            {
                CheckedChanged(index);
            }

            Invalidate();
        }

        /// <summary>
        /// Returns the first checked item in list order, or -1 when none is checked.
        /// </summary>
        public int GetCheckedItemIndex()
        {
            foreach (MatrixItem item in items)
            {
                if (item.Checked)
                {
                    return items.IndexOf(item);
                }
            }

            return -1;
        }

        public int GetItemCount()
        {
            return items.Count;
        }

        #endregion

        #region protected

        /// <summary>
        /// Draws frames only for rows that intersect the clip rectangle. For example, with no
        /// scroll, clip 0..544, Margin.Vertical 44 and 170-pixel rows, the last row is (544-44)/170
        /// = 2 with remainder 160, so it becomes 3 and items 0 to 11 are drawn, capped at
        /// items.Count.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (items.Count <= 0)
            {
                return;
            }
            if (gridSize.Width <= 0 || gridSize.Height <= 0)
            {
                return;
            }

            //first item of valid row
            int firstVisibleRow = (scrollPosition.Y + e.ClipRectangle.Y) / gridSize.Height;

            //last item of valid row
            int lastVisibleRow = (scrollPosition.Y + e.ClipRectangle.Y + e.ClipRectangle.Height - Margin.Vertical) / gridSize.Height;
            if ((scrollPosition.Y + e.ClipRectangle.Y + e.ClipRectangle.Height - Margin.Vertical) % gridSize.Height != 0)
            {
                lastVisibleRow += 1;
            }

            for (Int32 i = firstVisibleRow * columns; i < Math.Min((lastVisibleRow * columns), items.Count); i++)
            {
                // The pressed frame is shown only while the pointer stays over the pressed item;
                // dragging off it shows the normal frame.
                drawItemFrame(e.Graphics, i, i == selectedIndex && targetItemIndex == selectedIndex);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Columns and margins depend on the size, so they are recomputed before the repaint.
            updateRowsColumns();
            Invalidate();
        }

        /// <summary>
        /// base.OnMouseDown is called on every path, so the MouseDown event is always raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (gridSize.Width <= 0 || gridSize.Height <= 0)
            {
                base.OnMouseDown(e);
                return;
            }

            // Hit testing here does not repaint; the selection change below triggers the repaint.
            updateTargetItemIndex(e.X, e.Y, false);
            if (targetItemIndex == -1)
            {
                base.OnMouseDown(e);
                return;
            }

            if (targetItemIndex > items.Count - 1)
            {
                base.OnMouseDown(e);
                return;
            }

            if (targetItemIndex != selectedIndex)
            {
                selectedIndex = targetItemIndex;
                if (ItemTouch != null)
                {
                    ItemTouch(targetItemIndex);
                }

                Invalidate();
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// targetItemIndex comes from the last mouse move or mouse down, so the click counts only
        /// if the pointer is still over the pressed item.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (targetItemIndex != -1)
            {
                if (selectedIndex != -1 && targetItemIndex == selectedIndex)
                {
                    SetCheckedItemIndex(selectedIndex);
                    if (ItemClick != null)
                    {
                        ItemClick(selectedIndex);
                    }
                }
            }

            // The selection is cleared after every release, so each press starts fresh.
            selectedIndex = -1;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (gridSize.Width <= 0 || gridSize.Height <= 0)
            {
                base.OnMouseMove(e);
                return;
            }

            // Passing true repaints whenever the item under the pointer changes.
            updateTargetItemIndex(e.X, e.Y,true);

            base.OnMouseMove(e);
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region IContainer

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MatrixControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "MatrixControl";
            this.Size = new System.Drawing.Size(900, 544);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
