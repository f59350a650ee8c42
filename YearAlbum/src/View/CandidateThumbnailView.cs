/*
 * Shows a list of candidate ImageData entries as a grid of thumbnails, painting each cell during
 * background painting rather than through child controls. The ThreadLoadThumbnailController
 * created in the constructor loads small thumbnails in the background and shares the same
 * imageList instance. Its LoadTask event triggers a parent repaint when the loaded image lies in
 * the visible rows. AddRange appends images with matching MatrixItems, recomputes the cache
 * window, then queues loads inside that window and releases thumbnails outside it. RemoveAll and
 * Dispose stop the loader before releasing thumbnails, and CalScrollBarValue scrolls by whole
 * pages using the start index recorded by the last paint.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using YearAlbum.Model;
using YearAlbum.Controller;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    /// <summary>
    /// 候補サムネイル一覧画面
    /// </summary>
    public class CandidateThumbnailView : MatrixView
    {
        /// <summary>
        /// Holds an inclusive index range, its element count and the four base images for one
        /// element; only setItemInfo fills it.
        /// </summary>
        private class ItemInfo
        {
            public int topIndex;
            public int endIndex;
            public int count;
            public Image imageL;
            public Image imageM;
            public Image imageR;
            public Image imageS;

            public ItemInfo()
            {
            }
        };
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picTxtNoImageData = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.SuspendLayout();
            //
            // picTxtNoImageData
            //
            this.picTxtNoImageData.Anchor = CandidateThumbnailSetting.Default.picTxtNoImageData_Anchor;
            this.picTxtNoImageData.Location = CandidateThumbnailSetting.Default.picTxtNoImageData_Location;
            this.picTxtNoImageData.Size = CandidateThumbnailSetting.Default.picTxtNoImageData_Size;
            this.picTxtNoImageData.BackColor = Color.Transparent;
            this.picTxtNoImageData.Name = "picTxtNoImageData";
            this.picTxtNoImageData.TabIndex = 2;
            this.noImage = new Bitmap(CandidateThumbnailSetting.Default.picTxtNoImageData_path);

            this.picTxtNoImageData.Image = this.noImage;
            this.picTxtNoImageData.Visible = false;
            this.imageItemChecked = null;
            this.imageItemFrame_C = null;
            this.imageItemFrame_N = null;
            this.imageItemFrame_D = null;
            // 
            // CandidateThumbnailView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.BackColor = Color.Transparent;

            this.Name = "CandidateThumbnailView";
            this.Size = CandidateThumbnailSetting.Default.ThumbnailView_Size;
            this.itemSize = new Size(100, 120);
            this.Controls.Add(this.picTxtNoImageData);
            this.ResumeLayout(false);
        }
        #endregion
        #region Fields
        private CustomPictureBox picTxtNoImageData;
        /// <summary>
        /// Placeholder bitmap loaded from the settings path and shown through picTxtNoImageData
        /// when AddRange receives an empty list; Dispose releases it.
        /// </summary>
        private Bitmap noImage;
        /// <summary>
        /// Images in display order, so entry i belongs to grid cell i; the loader holds this same
        /// instance, so images added later are seen by it without being passed again.
        /// </summary>
        private List<ImageData> imageList;
        /// <summary>
        /// The four base-image arrays are read by setItemInfo at element 0 or 1, and Dispose
        /// releases every element of each.
        /// </summary>
        private Image[] iamgeThumbnailBase_L;
        private Image[] iamgeThumbnailBase_M;
        private Image[] iamgeThumbnailBase_R;
        private Image[] iamgeThumbnailBase_S;
        /// <summary>
        /// Overlay icons and cell backgrounds are loaded once in the constructor from setting paths
        /// and released in Dispose.
        /// </summary>
        private Image imageSelected;
        private Image _imageAddReserve;
        private Image imageLowResolWarning;
        private Image imageRecommended;
        private Image imageDateBase;
        private Image imageThumbnailBase;
        private Image _imageThumbnailBaseAddReserve;
        private Image imageBroken;

        private bool _isShowDate;
		/// <summary>
		/// Index of the first item in the top row covered by the last OnPaintBackground call; it is
		/// 0 until a paint runs, and CalScrollBarValue measures scrolling against it.
		/// </summary>
		private int _startImgIndex;
        /// <summary>
        /// Images in this list keep their thumbnails when Dispose runs; when it is null or empty,
        /// every image's thumbnails are released.
        /// </summary>
        private List<ImageData> currImgList4Dispose;
		#endregion

        /// <summary>
        /// When true, drawThumbnailBase adds the date plate and date text; setting it does not
        /// repaint by itself.
        /// </summary>
        public bool IsShowDate
        {
            get { return _isShowDate; }
            set { _isShowDate = value; }
        }

        public CandidateThumbnailView()
        {
            // Runs first so the placeholder picture box and noImage exist before any list
            // operation uses them.
            this.InitializeComponent();

            imageList = new List<ImageData>();
            imageSelected = Image.FromFile(CandidateThumbnailSetting.Default.icon_th_CheckImagePath);
            _imageAddReserve = Image.FromFile(CandidateThumbnailSetting.Default.icon_AddReserve_ImagePath);
            imageLowResolWarning = Image.FromFile(CandidateThumbnailSetting.Default.icon_LowResolWarningLineView_ImagePath);
            imageRecommended = Image.FromFile(CandidateThumbnailSetting.Default.icon_th_hosiImagePath);
            imageDateBase = Image.FromFile(CandidateThumbnailSetting.Default.bg_Date_ImagePath);
            imageThumbnailBase = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbS_ImagePath);
            _imageThumbnailBaseAddReserve = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbS2_ImagePath);
            imageBroken = Image.FromFile(CandidateThumbnailSetting.Default.icon_Broken_ImagePath);

            // The LoadTask handler is attached before StartProcess, so the loader is already
            // connected to this view when its work begins.
            _thLtc = new ThreadLoadThumbnailController(this.imageList);
            _thLtc.LoadTask += new EventHandler(_thLtc_LoadTask);
            _thLtc.StartProcess();
        }
        #region Method
        /// <summary>
        /// 複数の候補サムネイルが選択された場合に呼び出される
        /// </summary>
        /// <param name="selectedCandidateThumbnailList"></param>
        public void AddRange(List<ImageData> selectedCandidateThumbnailList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.BEGIN_METHOD);

            try
            {
                // An empty list only shows the placeholder; existing items and images stay, and
                // the load window is still recomputed below.
                if (selectedCandidateThumbnailList.Count == 0)
                {
                    this.picTxtNoImageData.Visible = true;
                }
                else
                {
                    this.picTxtNoImageData.Visible = false;
                    // One MatrixItem is added per image so items.Count stays equal to
                    // imageList.Count; painting indexes imageList by item index.
                    this.imageList.AddRange(selectedCandidateThumbnailList);

                    // 指定数分だけ、MatrixItemを加算する
                    for (int i = 0; i < selectedCandidateThumbnailList.Count; i++)
                    {
                        MatrixItem item = new MatrixItem();
                        this.AddItem(item);
                    }
                }

                // The window size depends on viewRows and columns, so it is recomputed before
                // loads are queued from it.
                SetThumbnailLoadRange();

                // Pending window messages are processed before TopRow and Columns are read to
                // build the load window.
                Application.DoEvents();
                AddThumbnailLoadTaskAsNecessary();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END_METHOD);
            }
        }


        /// <summary>
        /// Queues small-size loads for indices in [TopRow*Columns - ThumbnailLoadRangeUp,
        /// TopRow*Columns + ThumbnailLoadRangeDown), clamped to [0, Count). Example: TopRow 2,
        /// Columns 4, Up 6, Down 14 and 30 images give the range 2 to 21. Thumbnails of every image
        /// outside that range are released.
        /// </summary>
        public void AddThumbnailLoadTaskAsNecessary()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.BEGIN_METHOD);

            try
            {
                List<ThreadLoadThumbnailController.TaskItem> list = new List<ThreadLoadThumbnailController.TaskItem>();
                int firstDisplayedIndex = Math.Max(0, TopRow * Columns - ThumbnailLoadRangeUp);
                int lastDisplayedIndex = Math.Min(TopRow * Columns + ThumbnailLoadRangeDown, imageList.Count);
                for (int i = firstDisplayedIndex; i < lastDisplayedIndex; i++)
                {
                    ThreadLoadThumbnailController.TaskItem item = new ThreadLoadThumbnailController.TaskItem();
                    item.size = ThumbnailSizeEnum.SMALL;
                    item.imageData = imageList[i];
                    list.Add(item);
                }

                if (_thLtc != null)
                {
                    // The loader is suspended before thumbnails are released so the two do not
                    // work on the same images at once.
                    _thLtc.SuspendProcess();
                }

                for (int i = 0; i < imageList.Count; i++)
                {
                    // Each release is bracketed by WaitOne and Set on the image's own event; Set
                    // must follow or the next WaitOne on that image blocks.
                    if (i < firstDisplayedIndex || i >= lastDisplayedIndex)
                    {
                        imageList[i].ThumbnailSmallImageAutoReset.WaitOne();
                        imageList[i].DisposeThumbnailSmall();
                        imageList[i].ThumbnailSmallImageAutoReset.Set();

                        imageList[i].ThumbnailLargeImageAutoReset.WaitOne();
                        imageList[i].DisposeThumbnailLarge();
                        imageList[i].ThumbnailLargeImageAutoReset.Set();
                    }
                }

                if (_thLtc != null)
                {
                    // Only the in-window items are queued, all with SMALL size, after the
                    // out-of-window releases are done.
                    _thLtc.AddThumbnailLoadTask(list);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// Splits the configured cache count around the visible cells. Example: cache 60, viewRows
        /// 4, columns 5 gives 20 displayed and 40 extra, so Up 20 and Down 40. With cache 61 the
        /// extra 41 gives Up 20 and Down 40, losing one to integer division. A cache no larger than
        /// the displayed count gives Up 0 and Down equal to the displayed count.
        /// </summary>
        public override void SetThumbnailLoadRange()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.BEGIN_METHOD);

            try
            {
                int range = ServiceData.GetInstance().CommonData.Config.CandidateThumnailCacheNum;
                int displayedNum = viewRows * columns;
                range = Math.Max(0, range - displayedNum);

                ThumbnailLoadRangeUp = range / 2;
                ThumbnailLoadRangeDown = displayedNum + range / 2;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// 全候補サムネイルを削除する
        /// </summary>
        public void RemoveAll()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.BEGIN_METHOD);

            try
            {
                if (this.imageList != null)
                {
                    // The loader is suspended before any thumbnail is released.
                    this._thLtc.SuspendProcess();

                    for (int i = 0; i < this.imageList.Count; ++i)
                    {
                        this.imageList[i].ThumbnailSmallImageAutoReset.WaitOne();
                        this.imageList[i].DisposeThumbnailSmall();
                        this.imageList[i].ThumbnailSmallImageAutoReset.Set();
                        this.imageList[i].ThumbnailLargeImageAutoReset.WaitOne();
                        this.imageList[i].DisposeThumbnailLarge();
                        this.imageList[i].ThumbnailLargeImageAutoReset.Set();
                    }

                    // imageList and the MatrixItems are cleared together so their counts stay
                    // equal.
                    this.imageList.Clear();

                    RemoveAllItems();

                    // Repaint is skipped between BeginUpdate and EndUpdate.
                    if (!this._isUpdating) Invalidate();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END_METHOD);
            }
        }


        /// <summary>
        /// サムネイルのインデックスを取得する
        /// </summary>
        /// <param name="imgData">画像</param>
        /// <returns>サムネイルのインデックス</returns>
        public int GetThumbnailIndex(ImageData imgData)
        {
            // Returns -1 when the list is null or does not contain the image; IndexOf compares
            // with Equals, not ImageID.
            int index = -1;
            if (this.imageList != null)
            {
                index = this.imageList.IndexOf(imgData);
            }

            return index;
        }

        /// <summary>
        /// サムネイルの描画位置のインデックスを取得する
        /// </summary>
        /// <param name="index">サムネイルインデックス</param>
        /// <returns>サムネイル</returns>
        public ImageData GetThumbnailImage(int index)
        {
            if (this.imageList == null)
            {
                return null;
            }

            // An index out of range returns null instead of throwing.
            if (0 <= index && index < this.imageList.Count)
            {
                return this.imageList[index];
            }

            return null;
        }

        /// <summary>
        /// サムネイルの描画位置を取得する。
        /// </summary>
        /// <param name="index">サムネイルインデックス</param>
        /// <returns>描画位置</returns>
        public Point GetThumbnailLocation(int index)
        {
            // Example: 5 columns and index 7 give col 2, row 1. Y subtracts the scroll offset, so
            // rows above the view come out negative. The -21, +3 and -3 offsets make this point
            // differ from the cell origin used by drawThumbnailBase.
            int col = index % this.columns;
            int row = index / this.columns;

            int locationX = col * this.gridSize.Width + this.Margin.Left - 21;

            if (col == 0)
                locationX = locationX + 3;

            int locationY = row * this.gridSize.Height + this.Margin.Top - this.scrollPosition.Y - 3;
            Point loc = new Point(locationX, locationY);

            return loc;
        }

        /// <summary>
        /// スクロールバーを移動、TopRowを更新する。その移動値を返す
        /// </summary>
        /// <param name="index">サムネイルインデックス</param>
        /// <param name="chgValue">正：凹み、負：出っ張り</param>
        /// <returns>スクロールバー移動値</returns>
        public int CalScrollBarValue(int index, int chgValue)
        {
            // Returns the row change multiplied by chgValue, which is also added to
            // scrollPosition.Y; it returns 0 for index -1 or an index already inside the visible
            // range.
            int rtnValue = 0;

            if (index != -1)
            {
                //表示範囲の下方にあるサムネイルを選択した場合
                if (index > (_startImgIndex + viewRows * columns - 1))
                {
                    int rowOf_ImageIndex = index / columns;
                    int rowOf_Top = _startImgIndex / columns;

                    //itemの数を行に換算
                    int itemCountOnRows = 0;
                    // Ceiling of items.Count / columns, the total number of rows.
                    if (items.Count % columns == 0)
                        itemCountOnRows = items.Count / columns;
                    else
                        itemCountOnRows = items.Count / columns + 1;

                    //選択画像が表示させるために移動が必要な行
                    int moveRowsNeeded = 0;
                    if ((rowOf_ImageIndex - rowOf_Top + 1) % viewRows == 0)
                        moveRowsNeeded = (rowOf_ImageIndex - rowOf_Top + 1) / viewRows;
                    else
                        moveRowsNeeded = (rowOf_ImageIndex - rowOf_Top + 1) / viewRows + 1;

                    //実際の移動量，行単位
                    int moveRows = moveRowsNeeded * viewRows - viewRows;

                    //スクロールバーを移動させると、画像一覧の最下部を下回ったらその分移動量を減らす
                    if ((rowOf_Top + viewRows + moveRows) > itemCountOnRows)
                        moveRows = itemCountOnRows - viewRows - rowOf_Top;

                    this.scrollPosition.Y += moveRows * chgValue;
                    // TopRow is recomputed from the new pixel offset divided by the grid height.
                    this.TopRow = scrollPosition.Y / this.GridSize.Height;

                    rtnValue = moveRows * chgValue;
                }
                else if (index < _startImgIndex) //表示範囲の上方にあるサムネイルが選択された場合
                {
                    // Above the view. Example: viewRows 3, columns 4, _startImgIndex 24 (row 6),
                    // index 5 (row 1) gives a difference of -5. -5 / 3 truncates to -1, and
                    // because the remainder is non-zero it becomes -2, so moveRows is -6 and the
                    // new top is row 0.
                    int rowOf_ImageIndex = index / columns;
                    int rowOf_Top = _startImgIndex / columns;

                    //負の値も余裕をもってchgValueで除算
                    int moveRowsNeeded = 0;
                    // C# division truncates toward zero, so subtracting 1 on a remainder rounds a
                    // negative page count away from zero.
                    if ((rowOf_ImageIndex - rowOf_Top) % viewRows == 0)
                        moveRowsNeeded = (rowOf_ImageIndex - rowOf_Top) / viewRows;
                    else
                        moveRowsNeeded = (rowOf_ImageIndex - rowOf_Top) / viewRows - 1;

                    int moveRows = moveRowsNeeded * viewRows;

                    //スクロールが上方限界を超えたら、移動量を調整して上方限界に一致させる
                    if ((rowOf_Top + moveRows) < 0)
                        moveRows = rowOf_Top * -1;

                    this.scrollPosition.Y += moveRows * chgValue;
                    this.TopRow = this.scrollPosition.Y / this.GridSize.Height;

                    rtnValue = moveRows * chgValue;
                }
            }

            return rtnValue;
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// Paints every cell that meets the clip rectangle. Example: grid height 120, scroll 240,
        /// clip Y 0 and height 360, Margin.Vertical 10 give top row 2; (240 + 350) / 120 = 4 with a
        /// remainder, so the bottom row becomes 5. Cells from 2*columns up to min(5*columns, item
        /// count) are drawn.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (this.items.Count <= 0) return;

            // A zero grid dimension would make the row divisions below divide by zero.
            if (gridSize.Width <= 0 || gridSize.Height <= 0)
            {
                return;
            }


            int topRow = (scrollPosition.Y + e.ClipRectangle.Y) / gridSize.Height;
            int bottomRow = (scrollPosition.Y + e.ClipRectangle.Y + e.ClipRectangle.Height - Margin.Vertical) / gridSize.Height;
            if ((scrollPosition.Y + e.ClipRectangle.Y + e.ClipRectangle.Height - Margin.Vertical) % gridSize.Height != 0)
            {
                bottomRow++;
            }

			// Taken from the clip rectangle, so a partial repaint records the top row of the
			// repainted area.
			_startImgIndex = topRow * this.columns;

            for (int i = topRow * columns; i < Math.Min(bottomRow * columns, this.items.Count); i++)
            {
                this.drawThumbnailBase(e.Graphics, i);
            }
        }

        /// <summary>
        /// サムネイルロードタスクのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベントパラメータ。使用しない。</param>
        private void _thLtc_LoadTask(object sender, EventArgs e)
        {
            // When raised off the UI thread, the handler re-posts itself with BeginInvoke and
            // returns, so the work below always runs on the control's thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(_thLtc_LoadTask), new object[] { sender, e });
                return;
            }

            //ロードが完了したのはどのサムネイルか
            ImageData thumbnailLoadedImage = sender as ImageData;
            if (thumbnailLoadedImage == null)
            {
                return;
            }

            // Matched by ImageID, not by reference.
            int index = this.imageList.FindIndex(i => { return i.ImageID() == thumbnailLoadedImage.ImageID(); });
            //表示中でなければ何もしない
            if (index < this.TopRow * this.Columns || index >= Math.Min((this.TopRow + this.ViewRows) * this.Columns, this.imageList.Count))
            {
                return;
            }

            // The parent and its children are invalidated, which repaints this control along with
            // them.
            this.Parent.Invalidate(true);
        }

        /// <summary>
        /// The count is inclusive and floored at 0: top 4 and end 9 give 6, and end below top - 1
        /// gives 0. An element outside 0 to 1 clears all four images.
        /// </summary>
        private void setItemInfo(ItemInfo info, int top, int end, int element)
        {
            info.topIndex = top;
            info.endIndex = end;
            info.count = end + 1 - top;
            if (info.count < 0) info.count = 0;

            if (0 <= element && element < 2)
            {
                info.imageL = iamgeThumbnailBase_L[element];
                info.imageM = iamgeThumbnailBase_M[element];
                info.imageR = iamgeThumbnailBase_R[element];
                info.imageS = iamgeThumbnailBase_S[element];
            }
            else
            {
                info.imageL = null;
                info.imageM = null;
                info.imageR = null;
                info.imageS = null;
            }
        }
        /// <summary>
        /// Cell origin is col*gridSize.Width + Margin.Left and row*gridSize.Height + Margin.Top -
        /// scrollPosition.Y. Layers are drawn in this order: frame, base background, broken icon or
        /// thumbnail, overlay marks, date.
        /// </summary>
        void drawThumbnailBase(Graphics g, int index)
        {
            int col = index % columns;
            int row = index / columns;

            Image img;
            img = null;

            int x = col * gridSize.Width + Margin.Left;
            int y = row * gridSize.Height + Margin.Top - scrollPosition.Y;

            drawImageLeftTop(g, img, x, y, itemSize.Width, itemSize.Height);

            bool isErrorImage = false;
            // Reserve type and broken or missing flags come from the global ImageDataList entry
            // with the same ImageID. The overlay branch below reads ReserveType from the imageList
            // entry.
            ImageData img2 = CommonData.GetInstance().ImageDataList.FindFromImageID(this.imageList[index].ImageID());
            if (img2.ReserveType == ImageEditReserveType.ADDRESERVE)
            {
                drawImageBase(g, this._imageThumbnailBaseAddReserve, x + 1, y + 16, this._imageThumbnailBaseAddReserve.Width, this._imageThumbnailBaseAddReserve.Height);
            }
            else
            {
                drawImageBase(g, this.imageThumbnailBase, x + 1, y + 16, this.imageThumbnailBase.Width, this.imageThumbnailBase.Height);
            }
            // 壊れた画像、スワップ待ち
            if (img2.BrokenImage ||
                img2.NoImage)
            {
                drawImageCenter(g, this.imageBroken, x + 7, y + 22, 85, 85);
                isErrorImage = true;
            }

            // No overlay or date is drawn until the small thumbnail has been loaded.
            if (this.imageList[index].ThumbnailSmall != null && !isErrorImage)
            {
                // Rotation works on a clone so the cached thumbnail keeps its stored orientation;
                // the clone is disposed once drawn.
                using (var original = (Bitmap)this.imageList[index].ThumbnailSmall.Clone())
                {
                    ControllerContainer.Instance().ImageController.Rotate(original, this.imageList[index].IORotationPlusRotate);

                    drawImageCenter(g, original, x + 7, y + 22, 85, 85);
                }

                // The selected mark takes priority over the add-reserve icon, which is
                // right-aligned within the add-reserve base width with a 6-pixel margin.
                if (this.imageList[index].IsSelected)
                {
                    g.DrawImage(this.imageSelected, x + 6, y + 21);
                }
                else if (this.imageList[index].ReserveType == ImageEditReserveType.ADDRESERVE)
                {
                    g.DrawImage(this._imageAddReserve, x + this._imageThumbnailBaseAddReserve.Width - (this._imageAddReserve.Width + 6), y + 21);
                }

                YAConfig config = ServiceData.GetInstance().Config;
                // The recommended mark is drawn only when RecommendMarkVisible is 1; it sits to
                // the right of the selected-mark width even when the image is not selected.
                if (this.imageList[index].RecommendedImage && config.RecommendMarkVisible == 1)
                {
                    g.DrawImage(this.imageRecommended, x + this.imageSelected.Width + 6, y + 21);
                }

                if (this.imageList[index].LowResolWarning)
                {
                    // Centered against the standard base width: (base width - icon width) / 2.
                    var centerLocation = (this.imageThumbnailBase.Width - this.imageLowResolWarning.Width) / 2;
                    g.DrawImage(this.imageLowResolWarning, x + centerLocation, y + 31);
                }

                if (this._isShowDate)
                {
                    // With IsLayoutWithJFIFImage set, the plate is drawn even without an original
                    // date, and the text is then empty.
                    if (this.imageList[index].MetaData.HasDateTimeOriginal || CommonData.GetInstance().ScreenData.IsLayoutWithJFIFImage)
                    {
                        g.DrawImage(this.imageDateBase, x + 11, y + 90);

                        // フォーマットを取得
                        String format = StringTable.GetInstance().GetString(101);
                        String date = this.imageList[index].MetaData.DateTimeOriginal.HasValue ? this.imageList[index].MetaData.DateTimeOriginal.Value.ToString(format) : String.Empty;

                        Rectangle rect = new Rectangle(x + 10, y + 90, this.imageDateBase.Width, this.imageDateBase.Height);
                        // Font, brush and format are created per cell and disposed after drawing;
                        // the text is centered horizontally and aligned to the bottom of the
                        // plate.
                        using (Font font = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 8, FontStyle.Regular)))
                        using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(255, 255, 255)))
                        using (StringFormat strFormat = new StringFormat())
                        {
                            strFormat.Alignment = StringAlignment.Center;
                            strFormat.LineAlignment = StringAlignment.Far;
                            g.DrawString(date, font, brush, rect, strFormat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the icons, stops the loader, then releases the thumbnails of the remaining
        /// images before calling the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The helpers dispose only when disposing is true, but each field is set to null
            // afterwards either way.
            Action<Image> disposeImg = (img) =>
            {
                if (disposing && img != null)
                {
                    if (img != null) img.Dispose();
                    img = null;
                }
            };
            Action<Image[]> disposeImgs = (imgs) =>
            {
                if (disposing && imgs != null)
                {
                    foreach (var i in imgs) disposeImg(i);
                    imgs = null;
                }
            };
            disposeImgs(iamgeThumbnailBase_L); iamgeThumbnailBase_L = null;
            disposeImgs(iamgeThumbnailBase_M); iamgeThumbnailBase_M = null;
            disposeImgs(iamgeThumbnailBase_R); iamgeThumbnailBase_R = null;
            disposeImgs(iamgeThumbnailBase_S); iamgeThumbnailBase_S = null;
            disposeImg(imageSelected); imageSelected = null;
            disposeImg(_imageAddReserve); _imageAddReserve = null;
            disposeImg(imageLowResolWarning); imageLowResolWarning = null;
            disposeImg(imageRecommended); imageRecommended = null;
            disposeImg(imageDateBase); imageDateBase = null;
            disposeImg(imageThumbnailBase); imageThumbnailBase = null;
            disposeImg(_imageThumbnailBaseAddReserve); _imageThumbnailBaseAddReserve = null;
            disposeImg(imageBroken); imageBroken = null;
            disposeImg(this.noImage); this.noImage = null;

            if (disposing && (components != null))
            {
				components.Dispose();
			}
            // The handler is detached and the loader closed before the loop below releases
            // thumbnails.
            if (disposing && _thLtc != null)
            {
                _thLtc.LoadTask -= new EventHandler(_thLtc_LoadTask);
                _thLtc.CloseProcess();
                _thLtc = null;
            }

            // The ImageData entries themselves stay alive; only their thumbnails are released,
            // except for those listed in currImgList4Dispose.
            if (disposing && imageList != null)
            {
                //ImageDataListは破棄しない
                for (int i = 0; i < this.imageList.Count; ++i)
                {
                    if (currImgList4Dispose == null || currImgList4Dispose.Count <= 0 ||
                        !currImgList4Dispose.Contains(this.imageList[i]))
                    {
                        this.imageList[i].DisposeThumbnailSmall();
                        this.imageList[i].DisposeThumbnailLarge();
                    }
                }
                if (currImgList4Dispose != null)
                {
                    currImgList4Dispose.Clear();
                    currImgList4Dispose = null;
                }
                this.imageList.Clear();
                this.imageList = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Implementation Method
        protected void drawImageBase(Graphics g, Image image, int x, int y, int w, int h)
        {
            if (image == null) return;

            float sx = (float)w / image.Width;
            float sy = (float)h / image.Height;
            float s = Math.Min(sx, sy);

            sx = image.Width * s;
            sy = image.Height * s;

            g.DrawImage(image, x, y, sx, sy);
        }



        #region サムネイルロードスレッド
        /// <summary>
        /// サムネイルのロードタスクを操作するオブジェクト。
        /// </summary>
        private ThreadLoadThumbnailController _thLtc = null;
        #endregion

        /// <summary>
        /// Between BeginUpdate and EndUpdate, RemoveAll skips its Invalidate; EndUpdate only clears
        /// the flag and does not repaint.
        /// </summary>
        private volatile bool _isUpdating = false;

		/// <summary>
		/// 候補サムネイルの「再描画が必要な状態変化通知処理」の開始。
		/// </summary>
        public void BeginUpdate()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.BEGIN_METHOD);

            try
            {
			    this._isUpdating = true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END_METHOD);
            }
        }

		/// <summary>
		/// 候補サムネイルの「再描画が必要な状態変化通知処理」の終了。
		/// </summary>
        public void EndUpdate()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.BEGIN_METHOD);

            try
            {
                if (this._isUpdating)
                {
				    this._isUpdating = false;
			    }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END_METHOD);
            }
        }
        #endregion
    }
}
