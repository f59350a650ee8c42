/*
 * Runs a single-select strip of page thumbnails in which the user reorders entries by dragging a
 * box or by moving the selected one left or right. A press on a draggable box records its panel
 * slot and selects it. Each move while pressed builds the drag image once and works out the drop
 * slot and side. The panel paint draws row separators plus an insertion bar at that slot. The
 * release moves the entry in DataList through ExchangeThumbnailBox, which rebinds the visible
 * boxes. The drag fields are shared by these handlers, so a move or release only acts after a
 * press has set them, and the first FixedThumbnailBoxCount entries can neither be picked up nor
 * have drops land before them on the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using YearAlbum.Controller;
using YearAlbum.Properties;

namespace YearAlbum.View
{
    /// <summary>
    /// Every box this selector creates is a ThumbnailBoxPageSelect, and the casts in
    /// InitialThumbnailBoxProperty rely on that.
    /// </summary>
    public class ThumbnailSelector4PageSelect : ThumbnailSelector
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised after a reorder, with the moved ImageData as sender and null event args.
        /// </summary>
        public event EventHandler ThumbnailBoxExchanged;
        /// <summary>
        /// Raised on every SingleSelect call, with the chosen box as sender, or null when the
        /// selection was cleared.
        /// </summary>
        public event EventHandler ThumbnailBoxSingleSelected;
        /// <summary>
        /// Forwarded from the box handlers in a finally block, so listeners get it even when the
        /// press lands on a fixed box and returns early.
        /// </summary>
        public event MouseEventHandler ThumbnailBoxMouseDown;
        public event MouseEventHandler ThumbnailBoxMouseUp;

        /// <summary>
        /// Separator image drawn between rows. It is loaded from the configured path when the
        /// control is constructed and released in the Disposed handler.
        /// </summary>
        private Image _rowImage = Image.FromFile(PageScreen0880Setting.Default.thumbnailSelect_row_ImagePath);
        /// <summary>
        /// Fills the insertion bar; its colour comes from settings and it is disposed with the
        /// control.
        /// </summary>
        private SolidBrush _dragLineBrush;
        private readonly ImageList _dragImageList = new ImageList();
        /// <summary>
        /// Drop target as a slot on the current panel, not a DataList position; -1 means none. Add
        /// CurrentStartIndex to get the list position.
        /// </summary>
        private int _dragToIndex = -1;
        /// <summary>
        /// Slot of the pressed box on the current panel, relative to CurrentStartIndex like
        /// _dragToIndex.
        /// </summary>
        private int _dragFromIndex = -1;
        /// <summary>
        /// Number of leading entries that cannot be dragged, moved left into, or dropped before; 0
        /// turns the rule off.
        /// </summary>
        private int _fixedThumbnailBoxCount;
        /// <summary>
        /// Box the insertion bar is drawn beside; null until a move finds a target.
        /// </summary>
        private ThumbnailBox _dragToTb;
        /// <summary>
        /// True when the drop goes before _dragToTb and false when it goes after it, so MouseUp
        /// inserts at _dragToIndex or at _dragToIndex + 1.
        /// </summary>
        private bool _isLeft;
        /// <summary>
        /// Set only by a press on a draggable box; MouseMove and the bar painting do nothing while
        /// it is false.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Set by the first move after a press; MouseUp only reorders when it is true.
        /// </summary>
        private bool _isDrag;
        /// <summary>
        /// Press location from the box event, used as the hotspot of the drag image.
        /// </summary>
        private Point _mouseDownPoint;
        /// <summary>
        /// Limits CreateDragImage to one call per press; cleared on release.
        /// </summary>
        private bool _isBeginDrag;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailSelector4PageSelect"/> class.
        /// </summary>
        public ThumbnailSelector4PageSelect()
        {
            // Double buffering limits flicker while MouseMove forces repeated partial repaints.
            DoubleBuffered = true;
            InitializeComponent();

            // Hooked to Disposed so the row image, the brush and the drag images are freed
            // together with the control.
            Disposed += ThumbnailSelector4PageSelect_Disposed;

            _dragLineBrush = new SolidBrush(PageScreen0880Setting.Default.color255_177_93);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Thumbnailの横の空欄高さを取得する
        /// </summary>
        /// <value>The img horizontally blank.</value>
        protected override int ImgHorizontallyBlank
        {
            // Gap between boxes in a row; it is also the width of the insertion bar and of the
            // strips MouseMove invalidates.
            get { return 3; }
        }

        /// <summary>
        /// Thumbnailの縦の空欄高さを取得する
        /// </summary>
        /// <value>The img vertically blank.</value>
        protected override int ImgVerticallyBlank
        {
            // Vertical gap between rows; Panel_Paint adds it once per row above each separator.
            get { return 7; }
        }

        protected override int ImgLeftRightHorizontallyBlank
        {
            // Panel_Paint insets each separator by twice this value at both ends.
            get { return 3; }
        }

        protected override int ImgTopBottomVerticallyBlank
        {
            get { return 0; }
        }

        protected override bool IsSingleSelectMode
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the fixed thumbnail box count.
        /// </summary>
        /// <value>The fixed thumbnail box count.</value>
        public int FixedThumbnailBoxCount
        {
            get { return _fixedThumbnailBoxCount; }
            set { _fixedThumbnailBoxCount = value; }
        }

        /// <summary>
        /// 小さいpictureboxを作成し、返却する
        /// </summary>
        /// <returns></returns>
        protected override ThumbnailBox CreateThumbnailBoxInstanceSmall(int index)
        {
            // Each box's mouse events feed the drag handlers of this selector, and single
            // selection is set on the box itself.
            ThumbnailBox tb = new ThumbnailBoxPageSelect() { IsDisableSelect = false, IsSingleSelectMode = true };
            tb.ThumbnailBoxMouseMove += ThumbnailMouseMove;
            tb.ThumbnailBoxMouseDown += ThumbnailSelector_ThumbnailBoxMouseDown;
            tb.ThumbnailBoxMouseUp += ThumbnailSelector_ThumbnailBoxMouseUp;
            return tb;
        }

        /// <summary>
        /// ThumbnailBoxの画面遷移共通のプロパティを初期化する。
        /// </summary>
        /// <param name="tb">ThumbnailBox</param>
        protected override void InitialThumbnailBoxProperty(ThumbnailBox tb, int index)
        {
            base.InitialThumbnailBoxProperty(tb, index);
            ((ThumbnailBoxPageSelect)tb).IsFrontPage = index < FixedThumbnailBoxCount + 1;
            ((ThumbnailBoxPageSelect)tb).OrderpartsType = ThumbnailBoxPageSelect.OrderPartsTypeEnum.Both;
            // The order parts type stays Both unless the index is just past the fixed entries
            // relative to CurrentStartIndex (Right), equals DataList.Count (Left), or both (None).
            // For example, with 2 fixed entries, CurrentStartIndex 0 and 5 entries, index 3 gets
            // Right and index 5 gets Left; with 3 entries, index 3 gets None.
            if (index == FixedThumbnailBoxCount - CurrentStartIndex + 1 && index == DataList.Count)
            {
                ((ThumbnailBoxPageSelect)tb).OrderpartsType = ThumbnailBoxPageSelect.OrderPartsTypeEnum.None;
            }
            else if (index == FixedThumbnailBoxCount - CurrentStartIndex + 1)
            {
                ((ThumbnailBoxPageSelect)tb).OrderpartsType = ThumbnailBoxPageSelect.OrderPartsTypeEnum.Right;
            }
            else if (index == DataList.Count)
            {
                ((ThumbnailBoxPageSelect)tb).OrderpartsType = ThumbnailBoxPageSelect.OrderPartsTypeEnum.Left;
            }
        }

        /// <summary>
        /// 当前画像的画像类型
        /// </summary>
        /// <param name="currentImageData">The current image data.</param>
        /// <param name="isFirstItemInPage">if set to <c>true</c> [is first item in page].</param>
        /// <param name="currentImageIndex">Index of the current image.</param>
        /// <returns></returns>
        protected override ThumbailBaseType GetCurrentImageType(ImageData currentImageData, bool isFirstItemInPage, int currentImageIndex)
        {
            // Every box uses the Middle type, whatever its position.
            return ThumbailBaseType.Middle;
        }

        /// <summary>
        /// 当前画像的标题
        /// </summary>
        /// <param name="currentImageData">The current image data.</param>
        /// <param name="isFirstItemInPage">if set to <c>true</c> [is first item in page].</param>
        /// <returns></returns>
        protected override string GetCurrentImageTitle(ImageData currentImageData, bool isFirstItemInPage)
        {
            // No box shows a title.
            return string.Empty;
        }

        /// <summary>
        /// ThumbnailSelectorロードイベント
        /// </summary>
        protected override void InitialThumbnailSelectorOnLoad()
        {
            CalculateThumbnailLayout(_imageList.Count);
            panel1.BringToFront();
            LoadImageEventHandler();
            base.InitialThumbnailSelectorOnLoad();
        }

        protected override void SetFixBlank()
        {
            _panelLeftFixBlank = 0;
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="nextList">次ページのpicturebox一覧</param>
        /// <param name="nextPanel">次ページのPanel</param>
        /// <param name="move">ページの変動数</param>
        protected override void CreatePictureBoxNextPage(List<ThumbnailBox> nextList, Panel nextPanel, int move)
        {
            // Selection is cleared before the next page is built, so no entry stays selected
            // across a page change.
            SingleSelect(null);
            base.CreatePictureBoxNextPage(nextList, nextPanel, move);
            // Removing before adding leaves exactly one Paint handler on the panel, even if the
            // same panel is passed in again.
            nextPanel.Paint -= Panel_Paint;
            nextPanel.Paint += Panel_Paint;
        }

        /// <summary>
        /// スクロールハンドラー
        /// </summary>
        /// <param name="currentList">現時点表示中のpicturebox一覧</param>
        /// <param name="currentPanel">現時点表示中のPanel</param>
        /// <param name="move">様示変動の行数</param>
        protected override void CreatePictureBoxNextLine(List<ThumbnailBox> currentList, Panel currentPanel, int move)
        {
            base.CreatePictureBoxNextLine(currentList, currentPanel, move);
            // Repaints after the scroll so the row separators and any insertion bar match the new
            // rows.
            Refresh();
        }

        protected override void CallNextLineCreatedHandler(List<ThumbnailBox> currentList)
        {
            // Selection is corrected before the base handler notifies listeners of the new line.
            UnCheckImageWhenNotInCurrentPage();
            base.CallNextLineCreatedHandler(currentList);
        }

        /// <summary>
        /// ページ移側後に、前頁を透明する
        /// </summary>
        /// <param name="currentPanel">現表示パネル</param>
        protected override void RemoveCurrentPanel(Panel currentPanel)
        {
            // Detached so a removed panel no longer paints with this control's drag state.
            currentPanel.Paint -= Panel_Paint;
            base.RemoveCurrentPanel(currentPanel);
        }

        /// <summary>
        /// Runs on every mouse move over a box. While a press is active it starts the drag image
        /// once, moves it with the cursor, hit-tests the panel for a drop slot and side, and then
        /// repaints the gaps between boxes.
        /// </summary>
        private void ThumbnailMouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                // Any move after a press counts as a drag, however small.
                _isDrag = true;
                var p = GetCurrentDisplayPanel();
                if (sender is ThumbnailBox)
                {
                    var thmb = sender as ThumbnailBox;
                    if (!_isBeginDrag)
                    {
                        CreateDragImage(thmb, _mouseDownPoint);
                        _isBeginDrag = true;
                    }
                    // Screen coordinates fit here because the drag was entered on the desktop
                    // window.
                    Win32ImageList.ImageList_DragMove(Cursor.Position.X, Cursor.Position.Y);
                    var panelInScreen = p.PointToScreen(new Point(0, 0));
                    // Cursor position in the panel's client coordinates, which is what the box
                    // locations use.
                    var positionPanel = new Point(Cursor.Position.X - panelInScreen.X, Cursor.Position.Y - panelInScreen.Y);

                    // The target is reset on each move and rebuilt by the scan below.
                    _dragToIndex = -1;
                    var baseIdx = 0;
                    // baseIdx is the first panel slot that may receive a drop. It is zero when all
                    // fixed pages are scrolled out of view, the fixed count less the start index
                    // when they end within this panel, and the control count when every visible
                    // slot is fixed.
                    if (FixedThumbnailBoxCount > 0)
                    {
                        if (FixedThumbnailBoxCount <= CurrentStartIndex)
                        {
                            baseIdx = 0;
                        }
                        else
                        {
                            baseIdx = FixedThumbnailBoxCount <= (CurrentStartIndex + p.Controls.Count)
                                ? FixedThumbnailBoxCount - CurrentStartIndex
                                : p.Controls.Count;
                        }
                    }

                    // The scan runs from the last slot backwards, so the first match is the latest
                    // slot in layout order. Cases in order: above the first row and left of the
                    // first column's centre means before slot 0. Left of that centre means before
                    // the last first-column box whose top is at or above the cursor. Above the
                    // first row means after the last first-row box whose centre is left of the
                    // cursor. Otherwise the drop goes after the last box whose centre and top are
                    // left of and above the cursor.
                    for (int i = p.Controls.Count - 1; i >= 0; i--)
                    {
                        if (positionPanel.X <= (p.Controls[0].Location.X + p.Controls[0].Width / 2) && positionPanel.Y <= (p.Controls[0].Location.Y))
                        {
                            _dragToTb = p.Controls[0] as ThumbnailBox;
                            _dragToIndex = 0;
                            _isLeft = true;
                            break;
                        }
                        if (positionPanel.X <= (p.Controls[0].Location.X + p.Controls[0].Width / 2))
                        {
                            if (p.Controls[i].Location.X != p.Controls[0].Location.X || p.Controls[i].Location.Y > positionPanel.Y)
                            {
                                continue;
                            }
                            _dragToTb = p.Controls[i] as ThumbnailBox;
                            _dragToIndex = i;
                            _isLeft = true;
                            break;
                        }
                        if (positionPanel.Y <= (p.Controls[0].Location.Y))
                        {
                            if (p.Controls[i].Location.Y != p.Controls[0].Location.Y || (p.Controls[i].Location.X + p.Controls[i].Width / 2) > positionPanel.X)
                            {
                                continue;
                            }
                            _dragToTb = p.Controls[i] as ThumbnailBox;
                            _dragToIndex = i;
                            _isLeft = false;
                            break;
                        }
                        if ((p.Controls[i].Location.X + (p.Controls[i].Width / 2)) <= positionPanel.X && p.Controls[i].Location.Y <= positionPanel.Y)
                        {
                            _dragToTb = p.Controls[i] as ThumbnailBox;
                            _dragToIndex = i;
                            _isLeft = false;
                            break;
                        }
                    }
                    // A target inside the fixed range, or no target at all, becomes the left side
                    // of the first droppable slot. For example, with 3 fixed entries and
                    // CurrentStartIndex 1, baseIdx is 2, so a drop on slot 0 becomes a drop before
                    // slot 2, which is list position 3.
                    if (_dragToIndex < baseIdx)
                    {
                        _dragToIndex = baseIdx;
                        _dragToTb = p.Controls[_dragToIndex] as ThumbnailBox;
                        _isLeft = true;
                    }

                    // Invalidating only the narrow strips left and right of each box erases the
                    // old bar and lets Panel_Paint draw the new one; Update paints them at once
                    // instead of waiting for the message loop.
                    for (int i = p.Controls.Count - 1; i >= 0; i--)
                    {
                        p.Invalidate(new Rectangle(p.Controls[i].Left - ImgHorizontallyBlank, p.Controls[i].Top, ImgHorizontallyBlank, p.Controls[i].Height), false);
                        p.Invalidate(new Rectangle(p.Controls[i].Right, p.Controls[i].Top, ImgHorizontallyBlank, p.Controls[i].Height), false);
                    }
                    p.Update();
                }
            }
        }

        private void ThumbnailSelector_ThumbnailBoxMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Press state is cleared first so Panel_Paint stops drawing the bar.
                _isMouseDown = false;
                _isBeginDrag = false;
                if (_isDrag)
                {
                    _isDrag = false;
                    // The drag image is ended before any reorder refreshes the panel.
                    Win32ImageList.ImageList_EndDrag();
                    if (_isLeft)
                    {
                        // Dropping before itself changes nothing, so the panel is only repainted.
                        // Any other left drop inserts at the target slot, with CurrentStartIndex
                        // added because ExchangeThumbnailBox takes list positions.
                        if (_dragToIndex == _dragFromIndex)
                        {
                            Refresh();
                            return;
                        }
                        ExchangeThumbnailBox(CurrentStartIndex + _dragFromIndex, CurrentStartIndex + _dragToIndex);
                    }
                    else
                    {
                        // Dropping after itself or after the box just before it leaves the order
                        // unchanged. Otherwise the insertion point is one past the target: in
                        // [A,B,C,D,E,F], a drop of slot 1 after slot 4 inserts B at 5 and gives
                        // [A,C,D,E,B,F].
                        if (_dragToIndex == _dragFromIndex || _dragToIndex + 1 == _dragFromIndex)
                        {
                            Refresh();
                            return;
                        }
                        ExchangeThumbnailBox(CurrentStartIndex + _dragFromIndex, CurrentStartIndex + _dragToIndex + 1);
                    }

                    _dragFromIndex = -1;
                    return;
                }
                // A press released without moving only repaints.
                this.Refresh();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Listeners get the release even after an early return or an exception.
                if (ThumbnailBoxMouseUp != null)
                {
                    this.ThumbnailBoxMouseUp(sender, e);
                }
            }
        }

        private void ThumbnailSelector_ThumbnailBoxMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Press state is reset for a new gesture before the pressed box is located.
                _isMouseDown = true;
                _isDrag = false;
                _mouseDownPoint = e.Location;
                _dragToTb = null;
                _dragToIndex = -1;
                var tb = sender as ThumbnailBox;
                // Finds the pressed box's slot. A box whose list position CurrentStartIndex + i is
                // below FixedThumbnailBoxCount cancels the press, so here fixed entries can be
                // neither dragged nor selected. For example, with 2 fixed entries and
                // CurrentStartIndex 1, slot 0 (position 1) is refused and slot 1 (position 2) is
                // accepted.
                for (var i = 0; i <= GetCurrentDisplayPanel().Controls.Count - 1; i++)
                {
                    if (GetCurrentDisplayPanel().Controls[i] == tb)
                    {
                        if (FixedThumbnailBoxCount > 0 && (CurrentStartIndex + i) <= FixedThumbnailBoxCount - 1)
                        {
                            _isMouseDown = false;
                            return;
                        }
                        _dragFromIndex = i;
                    }
                }
                // Selecting on press shows the box as selected before any drag starts.
                SingleSelect(tb);
                this.Refresh();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (ThumbnailBoxMouseDown != null)
                {
                    ThumbnailBoxMouseDown(sender, e);
                }
            }
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            // The row count is the ceiling of CurrentDisplayCount over _columnPerPage: 7 boxes in
            // 3 columns give 3 rows and therefore two separators.
            var rowCount = CurrentDisplayCount % _columnPerPage == 0
                                   ? CurrentDisplayCount / _columnPerPage
                                   : CurrentDisplayCount / _columnPerPage + 1;
            for (var i = 1; i <= rowCount - 1; i++)
            {
                // A separator below row i sits at i box heights plus i-1 row gaps plus 2 pixels,
                // is 2 pixels high, and is inset twice the side blank at each end. For i = 2 with
                // the 7-pixel gap, that is 2 heights plus 9.
                e.Graphics.DrawImage(_rowImage,
                                     new Rectangle(
                                         ImgLeftRightHorizontallyBlank * 2,
                                         PageScreen0880Setting.Default.thumbnailBox_Select_Size.Height * i + ImgVerticallyBlank * (i - 1) + 2,
                                         GetCurrentDisplayPanel().Width - ImgLeftRightHorizontallyBlank * 4, 2),
                                     new Rectangle(0, 0, _rowImage.Width, _rowImage.Height),
                                     GraphicsUnit.Pixel);
            }
            // The bar is drawn only while a press is active and a target box has been found.
            if (_isMouseDown)
            {
                if (_dragToTb != null)
                {
                    if (_isLeft)
                    {
                        // No bar is drawn where the drop would not change the order: before
                        // itself, before the next box, after itself, or after the previous box.
                        if (_dragToIndex == _dragFromIndex || _dragToIndex - 1 == _dragFromIndex)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (_dragToIndex == _dragFromIndex || _dragToIndex + 1 == _dragFromIndex)
                        {
                            return;
                        }
                    }
                    // The bar fills the gap beside the target box, ImgHorizontallyBlank wide, so
                    // it lies inside the strips MouseMove invalidates.
                    if (_isLeft)
                        e.Graphics.FillRectangle(_dragLineBrush,
                                                 new Rectangle(_dragToTb.Left - ImgHorizontallyBlank,
                                                               _dragToTb.Top,
                                                               ImgHorizontallyBlank, _dragToTb.Height));
                    else
                        e.Graphics.FillRectangle(_dragLineBrush,
                                                 new Rectangle(_dragToTb.Right,
                                                               _dragToTb.Top,
                                                               ImgHorizontallyBlank, _dragToTb.Height));
                }
            }
        }

        /// <summary>
        /// Moves the entry at list position dragFromIndex so it lands before the entry now at
        /// dragToIndex, then rebinds the visible boxes and raises ThumbnailBoxExchanged.
        /// </summary>
        public void ExchangeThumbnailBox(int dragFromIndex, int dragToIndex)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.BeginMethod);
                var imageData = DataList[dragFromIndex];
                // Inserting first shifts later entries, so when the target is before the source
                // the original sits one place further on. For [A,B,C,D], 3 to 1 gives [A,D,B,C,D]
                // and removing at 4 gives [A,D,B,C]; 0 to 3 gives [A,B,C,A,D] and removing at 0
                // gives [B,C,A,D]. 0 to 1 leaves the order as it was.
                DataList.Insert(dragToIndex, imageData);
                DataList.RemoveAt(dragToIndex < dragFromIndex ? dragFromIndex + 1 : dragFromIndex);

                RefreshCurrentPage();
                if (ThumbnailBoxExchanged != null)
                {
                    ThumbnailBoxExchanged(imageData, null);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // A ServiceAppException passes through unchanged; any other exception is wrapped
                // as an unexpected ServiceAppException, with the original kept as the inner
                // exception.
                throw new ServiceAppException(Errorlevel.Unexpected, ErrorCode.Unexpected, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Rebinds every visible box to the image at its list position, queues thumbnail loading
        /// for those images, and repaints the panel.
        /// </summary>
        protected void RefreshCurrentPage()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.BeginMethod);
                ThumbnailBox tb = null;
                var panel = GetCurrentDisplayPanel();

                var atList = new List<ThreadLoadThumbnailController.TaskItem>();

                // Slot i shows _imageList[CurrentStartIndex + i], so the panel must hold at least
                // CurrentDisplayCount boxes.
                for (var i = 0; i <= CurrentDisplayCount - 1; i++)
                {
                    tb = panel.Controls[i] as ThumbnailBox;
                    tb.ImageSource = _imageList[CurrentStartIndex + i];

                    if (_thLtc != null)
                    {
                        // Load tasks are gathered and handed over in one call, and only when a
                        // loader exists.
                        atList.Add(new ThreadLoadThumbnailController.TaskItem { size = CurrentThumbnailSize, imageData = _imageList[CurrentStartIndex + i] });
                    }
                    tb.FileName = GetCurrentFileName(CurrentStartIndex + i);
                }
                if (_thLtc != null)
                {
                    _thLtc.AddThumbnailLoadTask(atList);
                }
                panel.Refresh();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Unexpected, ErrorCode.Unexpected, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Moves the selected entry one place right and scrolls one step down when it was in the
        /// last slot, so it stays in view.
        /// </summary>
        public void MoveToRight()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.BeginMethod);
                var idx = -1;
                var targetTbIdx = -1;
                ImageData oldTarget = null;
                var p = GetCurrentDisplayPanel();
                // Each scan keeps the last selected match; with one selected entry, both point at
                // it.
                for (var i = 0; i <= p.Controls.Count - 1; i++)
                {
                    var tb = p.Controls[i] as ThumbnailBox;
                    if (tb.ImageSource.IsSelected)
                    {
                        targetTbIdx = i;
                        oldTarget = tb.ImageSource;
                    }
                }

                for (var i = 0; i <= DataList.Count - 1; i++)
                {
                    if (DataList[i].IsSelected)
                    {
                        idx = i;
                    }
                }
                // Nothing happens when no visible box is selected or when the selection is already
                // the last entry.
                if (oldTarget == null)
                {
                    return;
                }
                if (idx == -1 || idx == DataList.Count - 1)
                {
                    return;
                }
                // Insertion point idx + 2 moves the entry one place: [A,B,C] with idx 0 becomes
                // [A,B,A,C] and then [B,A,C].
                this.ExchangeThumbnailBox(idx, idx + 2);
                if (targetTbIdx == p.Controls.Count - 1)
                {
                    // After scrolling, the box now showing the moved entry is found again and
                    // selected.
                    scrollBar.DownScroll(false);
                    foreach (ThumbnailBox tb in GetCurrentDataList())
                    {
                        if (tb.ImageSource == oldTarget)
                        {
                            SingleSelect(tb);
                            tb.Refresh();
                        }
                    }
                }
                // The selection is then cleared if its entry is no longer visible.
                this.UnCheckImageWhenNotInCurrentPage();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Unexpected, ErrorCode.Unexpected, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Mirror of MoveToRight: moves the selected entry one place left and scrolls up when it
        /// was in the first slot.
        /// </summary>
        public void MoveToLeft()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.BeginMethod);
                var idx = -1;
                var targetTbIdx = -1;
                ImageData oldTarget = null;
                var p = GetCurrentDisplayPanel();
                for (var i = 0; i <= p.Controls.Count - 1; i++)
                {
                    var tb = p.Controls[i] as ThumbnailBox;
                    if (tb.ImageSource.IsSelected)
                    {
                        targetTbIdx = i;
                        oldTarget = tb.ImageSource;
                    }
                }

                for (var i = 0; i <= DataList.Count - 1; i++)
                {
                    if (DataList[i].IsSelected)
                    {
                        idx = i;
                    }
                }
                if (oldTarget == null)
                {
                    return;
                }
                // The first entry, and the first entry after the fixed range, cannot move left;
                // with 2 fixed entries, position 2 stays where it is.
                if (idx == -1 || idx == 0 || idx == _fixedThumbnailBoxCount)
                {
                    return;
                }
                // Insertion at idx - 1 puts the entry before its neighbour: [A,B,C] with idx 2
                // becomes [A,C,B,C] and then [A,C,B].
                ExchangeThumbnailBox(idx, idx - 1);
                if (targetTbIdx == 0)
                {
                    scrollBar.UpScroll(false);
                    foreach (ThumbnailBox tb in GetCurrentDataList())
                    {
                        if (tb.ImageSource == oldTarget)
                        {
                            SingleSelect(tb);
                            tb.Refresh();
                        }
                    }
                }
                this.UnCheckImageWhenNotInCurrentPage();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Unexpected, ErrorCode.Unexpected, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Builds the drag image from the box's on-screen pixels and starts the image-list drag.
        /// </summary>
        private void CreateDragImage(ThumbnailBox tb, Point mouseDownPoint)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.BeginMethod);
                Image dragImage = new Bitmap(tb.Width, tb.Height);
                Graphics gp = Graphics.FromImage(dragImage);
                // Copies what is currently on screen over the box, so the image matches how the
                // box looks at that moment.
                gp.CopyFromScreen(tb.PointToScreen(new Point(0, 0)), new Point(0, 0), tb.Size);
                ControllerContainer.Instance().PhotoBookController.CreateDragImage(dragImage, tb.Size);
                // Old drag images are disposed and cleared, so the new one is at index 0, the
                // index BeginDrag uses.
                DisposeDragImage();
                _dragImageList.ImageSize = dragImage.Size;
                _dragImageList.Images.Add(dragImage);
                tb.PointToClient(Cursor.Position);
                // The hotspot is the press point, which keeps the image at the same offset under
                // the cursor.
                Win32ImageList.ImageList_BeginDrag(_dragImageList.Handle, 0, mouseDownPoint.X, mouseDownPoint.Y);
                var hwnd = Win32ImageList.GetDesktopWindow();
                // Entering on the desktop window lets the image move across the whole screen,
                // which is why MouseMove passes screen coordinates.
                Win32ImageList.ImageList_DragEnter(hwnd, Cursor.Position.X, Cursor.Position.Y);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Unexpected, ErrorCode.Unexpected, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Selects only the given box's entry and clears all others; null clears every entry. Each
        /// call raises ThumbnailBoxSingleSelected, even when nothing changes.
        /// </summary>
        private void SingleSelect(ThumbnailBox currentTb)
        {
            foreach (ImageData temp in DataList)
            {
                // && binds tighter than ||, so the test reads: no box was given, or this is
                // another entry that is selected.
                if (currentTb == null || temp != currentTb.ImageSource && temp.IsSelected)
                {
                    temp.IsSelected = false;
                }
                if (currentTb != null && temp      == currentTb.ImageSource)
                {
                    temp.IsSelected = true;
                }
            }

            if (ThumbnailBoxSingleSelected != null)
            {
                ThumbnailBoxSingleSelected(currentTb, null);
            }
        }

        void ThumbnailSelector4PageSelect_Disposed(object sender, EventArgs e)
        {
            if (_rowImage != null)
            {
                _rowImage.Dispose();
                _rowImage = null;
            }
            if (_dragLineBrush != null)
            {
                _dragLineBrush.Dispose();
            }
            DisposeDragImage();
        }

        /// <summary>
        /// Disposes and removes every image in the drag list; runs before each new drag image is
        /// added and when the control is disposed.
        /// </summary>
        private void DisposeDragImage()
        {
            if (_dragImageList != null && _dragImageList.Images != null)
            {
                for (var i = 0; i <= _dragImageList.Images.Count - 1; i++)
                {
                    var image = _dragImageList.Images[i];
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
                _dragImageList.Images.Clear();
            }
        }

        /// <summary>
        /// Keeps a selection only if its entry is shown on the current panel. The first selected
        /// entry found there is selected alone; otherwise the selection is cleared.
        /// </summary>
        private void UnCheckImageWhenNotInCurrentPage()
        {
            var toList = _imageList.Where(x => x.IsSelected).ToList();
            if ((toList == null || toList.Count == 0))
            {
                return;
            }
            var ctbList = this.GetCurrentDataList();
            ThumbnailBox exist;
            foreach (var item in toList)
            {
                // SingleOrDefault throws when two visible boxes show the same entry, so each entry
                // may appear at most once on the panel.
                exist = ctbList.SingleOrDefault(x => x.ImageSource == item);
                if (exist != null)
                {
                    SingleSelect(exist);
                    return;
                }
            }
            // No selected entry is visible, so the selection is cleared and listeners get null.
            this.SingleSelect(null);
        }
    }
}
