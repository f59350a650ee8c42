/*
 * Shows the pages of an album as a scrollable grid of thumbnails, with a caption strip and page
 * numbers over each one. Each AddItem call adds an item to the base grid and, when the item has an
 * image path, loads that image into _pageImages, so both lists fill in the same order. OnPaint
 * works out which grid rows fall inside the clip rectangle and passes each visible index to
 * drawPageItem. drawPageItem draws the thumbnail and then picks the decoration by position: cover,
 * first inner page, last page or a two-page spread. RemoveAllItems and Dispose release the loaded
 * images, and Dispose also releases the shared font, brush and decoration images.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    /// <summary>
    /// Pageリストの所属するMatrixView
    /// </summary>
    public sealed class PageListMatrixView : MatrixView
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Vertical offset from the top of a thumbnail to its caption strip and page-number text;
        /// every decoration in drawPageItem uses it.
        /// </summary>
        private const int offsetY = 113;
        /// <summary>
        /// Horizontal offsets from the thumbnail's left edge to the left-page and right-page
        /// caption strips, and from a strip to its page-number box; all three are read from
        /// settings once per instance.
        /// </summary>
        private int offsetLX = Setting_File.PageListMatrixViewSetting.Default.Offset_PageLX;
        private int offsetRX = Setting_File.PageListMatrixViewSetting.Default.Offset_PageRX;
        private int offsetPageNumber = Setting_File.PageListMatrixViewSetting.Default.Offset_PageNumber;
        #region 背景用イメージ
        private Image CoverTopImage;
        private Image CoverEndImage;
        private Image PageCaptionImage;
        #endregion
        #region description for Page
        /// <summary>
        /// Holds one decoded image per item that had an image path, in AddItem order; drawPageItem
        /// indexes it by grid index.
        /// </summary>
        List<Image> _pageImages;
        Font _fontCaption;
        SolidBrush _brushCaption;
        #endregion
        public PageListMatrixView()
        {
            // Must run before anything draws, because it loads the three decoration images that
            // drawPageItem uses.
            InitializeComponent();

            _pageImages = new List<Image>();
            // Font and brush are created once and shared by every page-number DrawString call;
            // Dispose releases them.
            _fontCaption = new Font("メイリオ", (float)11, FontStyle.Regular, GraphicsUnit.Pixel);
            _brushCaption = new SolidBrush(Color.FromArgb(51, 51, 51));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_pageImages.Count <= 0)
            {
                //コンストラクタ時点では呼ばないで。
                return;
            }
            // Converts the clip rectangle to grid rows, counting scroll. For example, with scroll
            // 0, clip Y 0, clip height 300, Margin.Vertical 0 and a grid height of 200, startRow
            // is 0 and endRow is 300/200 = 1; the remainder of 100 then raises endRow to 2, so
            // rows 0 and 1 are drawn.
            int startRow = (scrollPosition.Y + e.ClipRectangle.Y) / gridSize.Height;
            int endRow = (scrollPosition.Y + e.ClipRectangle.Y + e.ClipRectangle.Height - Margin.Vertical) / gridSize.Height;

            // ちらつき防止のため
            if ((scrollPosition.Y + e.ClipRectangle.Y + e.ClipRectangle.Height - Margin.Vertical) % gridSize.Height != 0)
                endRow++;

            // Bounded by both items.Count and _pageImages.Count since drawPageItem indexes _pageImages. Items whose
            // pageImagePath was empty are added to items without an image, so the two lists can
            // differ in length.
            for (int i = startRow * columns; i < Math.Min(endRow * columns, Math.Min(items.Count, _pageImages.Count)); i++)
                drawPageItem(e.Graphics, i);
        }

        /// <summary>
        /// Converts a flat index into a cell and draws the thumbnail, then the decoration for that
        /// position. Branch order matters: with two images, index 1 is both the second and the last
        /// item, and the index == 1 branch wins.
        /// </summary>
        private void drawPageItem(Graphics g, int index)
        {
            // Column and row of the item; for example, index 5 with 2 columns gives x = 1, y = 2.
            // Subtracting the scroll position keeps the row in view coordinates.
            int x = index % columns;
            int y = index / columns;
            int itemLocX = x * gridSize.Width + Margin.Left;
            int itemLocY = y * gridSize.Height + Margin.Top - scrollPosition.Y;
            int itemWidth = itemSize.Width;
            int itemHeight = itemSize.Height;

            drawImageLeftTop(g, _pageImages[index], itemLocX, itemLocY, itemWidth, itemHeight);

            // Index 0 is the cover spread: the end-cover strip goes on the left and the
            // opening-cover strip goes on the right, with no page numbers.
            if (index == 0)
            {
                drawImageLeftTop(g, this.CoverEndImage, (itemLocX + offsetLX), itemLocY + offsetY, 80, 23);
                drawImageLeftTop(g, this.CoverTopImage, (itemLocX + offsetRX), itemLocY + offsetY, 80, 23);

            }
            else if (index == 1)
            {
                // Index 1 has only a right-hand page, numbered with the index itself, "1".
                drawImageLeftTop(g, this.PageCaptionImage, (itemLocX + offsetRX), itemLocY + offsetY, 80, 23);

                string strPageNumbers = string.Format("{0}", index);
                RectangleF PageNumberRect = new RectangleF(itemLocX + offsetRX + this.offsetPageNumber, itemLocY + offsetY, 27, 13);
                StringFormat PageNumberStringFormat = new StringFormat();
                PageNumberStringFormat.Alignment = StringAlignment.Far;
                g.DrawString(strPageNumbers, this._fontCaption, this._brushCaption, PageNumberRect, PageNumberStringFormat);

            }
            else if (index == _pageImages.Count - 1)
            {
                drawImageLeftTop(g, this.PageCaptionImage, (itemLocX + offsetLX), itemLocY + offsetY, 80, 23);
                // The last item has only a left-hand page, numbered (index - 1) * 2; for example,
                // with 5 images, index 4 is labelled 6.
                string strPageNumbers = string.Format("{0}", (index - 1) * 2);
                RectangleF PageNumberRect = new RectangleF(itemLocX + offsetLX + this.offsetPageNumber, itemLocY + offsetY, 27, 13);
                StringFormat PageNumberStringFormat = new StringFormat();
                PageNumberStringFormat.Alignment = StringAlignment.Far;
                g.DrawString(strPageNumbers, this._fontCaption, this._brushCaption, PageNumberRect, PageNumberStringFormat);

            }
            else
            {
                drawImageLeftTop(g, this.PageCaptionImage, (itemLocX + offsetLX), itemLocY + offsetY, 80, 23);

                // An inner spread numbers its left page (index - 1) * 2 and its right page one
                // higher; for example, index 2 shows 2 and 3, and index 3 shows 4 and 5.
                string strPageNumbers = string.Format("{0}", (index - 1) * 2);
                RectangleF PageNumberRect = new RectangleF(itemLocX + offsetLX + offsetPageNumber, itemLocY + offsetY, 27, 13);
                StringFormat PageNumberStringFormat = new StringFormat();
                PageNumberStringFormat.Alignment = StringAlignment.Far;
                g.DrawString(strPageNumbers, this._fontCaption, this._brushCaption, PageNumberRect, PageNumberStringFormat);

                drawImageLeftTop(g, PageCaptionImage, (itemLocX + offsetRX), itemLocY + offsetY, 80, 23);
                strPageNumbers = string.Format("{0}", (index - 1) * 2 + 1);
                // The rectangle and right-aligned format are reused; only X moves to the
                // right-hand strip.
                PageNumberRect.X = itemLocX + offsetRX + this.offsetPageNumber;
                g.DrawString(strPageNumbers, this._fontCaption, this._brushCaption, PageNumberRect, PageNumberStringFormat);

            }
        }
        /// <summary>
        /// Page用
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(PageListMatrixItem item)
        {
            // The item always goes to the base grid, but it gets an image only when pageImagePath
            // is non-empty, so items and _pageImages can differ in length.
            if (item == null) return;
            base.AddItem(item);
            if (item.pageImagePath != null && item.pageImagePath != "")
            {
                var pageImage = new System.IO.FileStream(item.pageImagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                Image image;
                // The bitmap read from the stream is copied into a new Bitmap, so the stored image
                // does not depend on the stream, which is closed right after.
                using (Bitmap loaded = new Bitmap(pageImage))
                {
                    image = new Bitmap(loaded);
                }
                _pageImages.Add(image);
                pageImage.Close();
            }
        }
        /// <summary>
        /// Pageには装飾入らないので
        /// </summary>
        public override void RemoveAllItems()
        {
            // Images are disposed before the list is cleared and before the base clears its items,
            // so no entry is left pointing at a released image.
            foreach (Image item in _pageImages)
            {
                item.Dispose();
            }
            _pageImages.Clear();
            base.RemoveAllItems();
        }

        /// <summary>
        /// Releases the page images, the caption font and brush, and the three decoration images,
        /// all only when disposing is true; the decoration fields are also set to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _pageImages != null)
            {
                for (int i = 0; i < _pageImages.Count; i++)
                {
                    _pageImages[i].Dispose();
                }
            }
            if (disposing && _fontCaption != null)
            {
                _fontCaption.Dispose();
            }
            if (disposing && _brushCaption != null)
            {
                _brushCaption.Dispose();
            }
            if (disposing && this.CoverTopImage != null)
            {
                CoverTopImage.Dispose();
                CoverTopImage = null;
            }
            if (disposing && this.CoverEndImage != null)
            {
                CoverEndImage.Dispose();
                CoverEndImage = null;
            }
            if (disposing && this.PageCaptionImage != null)
            {
                PageCaptionImage.Dispose();
                PageCaptionImage = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer のコードです

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // PageListMatrixView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Setting_File.PageListMatrixViewSetting.Default.BackColor;
            this.Name = "PageListMatrixView";
            this.Size = Setting_File.PageListMatrixViewSetting.Default.Size;

            // MatrixView設定
            base.CheckBoxes = false;
            base.MultiCheck = false;
            base.hMargin = Setting_File.PageListMatrixViewSetting.Default.Item_hMargin;
            base.vMargin = Setting_File.PageListMatrixViewSetting.Default.Item_vMargin;
            base.itemSize = Setting_File.PageListMatrixViewSetting.Default.Page_Item_Size;
            base.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            base.imageItemChecked = null;
            base.imageItemFrame_C = null;
            base.imageItemFrame_N = null;
            base.imageItemFrame_D = null;

            #region 背景用イメージ
            //ページめくり
            this.CoverTopImage = System.Drawing.Image.FromFile(Setting_File.PageListMatrixViewSetting.Default.Cover_Open);
            //表紙用
            this.CoverEndImage = System.Drawing.Image.FromFile(Setting_File.PageListMatrixViewSetting.Default.Cover_End);
            //中の頁用
            this.PageCaptionImage = System.Drawing.Image.FromFile(Setting_File.PageListMatrixViewSetting.Default.Inner_Page);
            #endregion
            this.ResumeLayout(false);
        }

        #endregion

    }
}
