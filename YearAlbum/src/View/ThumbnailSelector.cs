/*
 * Shows ImageData items as a paged grid of thumbnail boxes that can be scrolled, selected and
 * enlarged, and runs background work that loads thumbnails, copies selected images and analyses
 * them. Two double-buffered panels take turns: one shows the current page while the other is
 * filled with the next page and slid in by ScrollPanel, after which _disPlayingPanel points at the
 * new one. The column, row and page counts set by CalculateThumbnailLayout feed page building, row
 * dragging and the scroll handler. Sort groups the list by date or folder, and those groups decide
 * each box's tab shape and title. Thread callbacks are moved onto the UI thread, where they
 * refresh similarity marks, queue more analysis and raise completion events.
 */
namespace YearAlbum.View
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using AlroBex.Core;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.CustomUserControl;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using ServiceApp.Common.Screen;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using YearAlbum.Controller;
    using YearAlbum.Model;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

    /// <summary>
    /// Base thumbnail grid. Its virtual members (box factories, blanks, selection and animation
    /// modes, and empty hooks) let derived selectors change layout and behaviour while the paging
    /// code here stays the same.
    /// </summary>
    public class ThumbnailSelector : ServiceCommonControlBase
    {
        /// <summary>
        /// Boxes placed on _currentPanel. GetCurrentDataList and GetNextDisplayDataList pair this
        /// list with that panel by the panel's Name.
        /// </summary>
        protected List<ThumbnailBox> _currentpList = new List<ThumbnailBox>();
        /// <summary>
        /// The panel now on screen, either _currentPanel or _nextPanel. It is null until the first
        /// page is built: GetCurrentDisplayPanel and GetCurrentDataList then return null, and
        /// GetNextDisplayPanel and GetNextDisplayDataList would dereference it.
        /// </summary>
        protected Panel _disPlayingPanel;
        /// <summary>
        /// The two panel names below are the only thing the Get*Display* helpers compare, so each
        /// panel keeps its Name for its whole life.
        /// </summary>
        private Panel _currentPanel = new DoubleBufferPanel(){Name = "currentPanel"};
        /// <summary>
        /// Index in _imageList of the first item on the visible page. scorllBar_Scroll keeps it
        /// between 0 and the start of the last full display page.
        /// </summary>
        private int _currentStartIndex;
        private Panel _nextPanel = new DoubleBufferPanel(){Name = "nextPanel"};
        /// <summary>
        /// Boxes filled for the page now shown. On the last page it can be lower than
        /// _imageCountPerPage. Selection and analysis loops over the page read it.
        /// </summary>
        private int _currentDisplayCount;
        /// <summary>
        /// Value of _currentDisplayCount before the latest page build. It is compared with the new
        /// count to size the slide on a short last page.
        /// </summary>
        private int _previousDisplayCount;
        /// <summary>
        /// Start index before the latest scroll step. It tells a full-page forward step apart from
        /// one cut short by the clamp.
        /// </summary>
        private int _previousStartIndex;
        protected List<ThumbnailBox> _nextpList = new List<ThumbnailBox>();
        /// <summary>
        /// Cells per page, columns times rows. It is 0 when nothing fits, and the paging code
        /// guards against dividing by it in that case.
        /// </summary>
        protected int _imageCountPerPage;
        protected int _rowPerPage;
        protected int _columnPerPage;
        private int _pageCount;
        /// <summary>
        /// Rows needed to hold every image, before padding to whole pages.
        /// </summary>
        private int _totalDataRow;
        /// <summary>
        /// Data rows rounded up to a multiple of _rowPerPage. It sets the scroll range and the
        /// furthest start index.
        /// </summary>
        private int _totalDisplayRow;
        /// <summary>
        /// Fixed left and top margins, which stay 0 unless a derived class or SetFixBlank sets
        /// them. They are taken off the usable area before cells are counted.
        /// </summary>
        protected int _panelLeftFixBlank;
        protected int _panelTopFixBlank;
        /// <summary>
        /// Half of the leftover width and height after whole cells, recomputed by
        /// CalculateThumbnailLayout to center the page panel.
        /// </summary>
        private int _panelLeftVariableBlank;
        private int _panelTopVariableBlank;
        /// <summary>
        /// Copied into the static ThumbnailBox.IsShowFileName each time a page is built, so the
        /// last selector to build a page decides it for every box.
        /// </summary>
        private bool _isShowFileName;
        /// <summary>
        /// Background thumbnail loader. It is replaced by StartLoadThumbnailThread and may be null
        /// until then; members that use it either check for null or expect it to exist.
        /// </summary>
        protected ThreadLoadThumbnailController _thLtc;
        /// <summary>
        /// Copy worker that gets selected images in multi-select mode. It stays null unless
        /// StartCopyImageThread runs.
        /// </summary>
        private ThreadCopyImageController _thCic;
        /// <summary>
        /// Analysis worker that reports each finished image through _thtAic_AnalyzedTask. It stays
        /// null unless StartAnalyzeImageThread runs, and then neither page builder suspends
        /// analysis.
        /// </summary>
        private ThreadIOAnalyzeController _thtAic;
        /// <summary>
        /// Backing delegate fields for the public events below. Each event accessor adds to or
        /// removes from one of these fields.
        /// </summary>
        private ThumbnailBox.BeforeThumbnailSelectedChangedEventHandler BeforeThumbnailSelectedChanged;
        private EventHandler ThumbnailSelectedChangedHandler;
        private EventHandler ThumbnailRotatedHandler;
        private Action AllImageAnalyzedHandler;
        private EventHandler NextPageCreatedHandler;
        private EventHandler NextLineCreatedHandler;
        /// <summary>
        /// Outer size of one box. All cell counts, positions and scroll steps are derived from it,
        /// so it must be set before layout is computed.
        /// </summary>
        protected Size _thumbnailBoxSize;
        private int _thumbnailSize;
        private ThumbnailSizeEnum _currentThumbnailSize;
        /// <summary>
        /// Starts as reverse date order. The similarity checks here treat either date order as
        /// similarity mode.
        /// </summary>
        private SortType _currentSorttype = SortType.DateTimeOriginalReverse;
        /// <summary>
        /// Groups built by Sort. Every image shown must be in one of them, or GetCurrentImageType
        /// and GetCurrentImageTitle throw ImageGroupNotFound.
        /// </summary>
        private List<ImageGroup> _imageGroupList = new List<ImageGroup>();
        /// <summary>
        /// Master list in display order. Page slots map to it by index, from _currentStartIndex
        /// onward.
        /// </summary>
        protected List<ImageData> _imageList = new List<ImageData>();
        private bool _canAnalyzeSimilar;
        /// <summary>
        /// Created on Load from the list reference held at that moment. Replacing DataList
        /// afterwards does not rebuild it.
        /// </summary>
        private SimilarGroupingManager _similarGroupingManager;
        private EventHandler AfterEnlargedHandler;
        private EventHandler BeforeEnlargedHandler;
        private bool _canOperation = true;
        /// <summary>
        /// Guard so that the rest of the list is queued for analysis only once per page build. Each
        /// page build resets it after suspending the analyzer.
        /// </summary>
        private bool _isAllAnalyzeItemAdded = false;
        /// <summary>
        /// Taken from the controller container when the control is constructed. It sorts the list
        /// and trims cached thumbnails.
        /// </summary>
        private ImageController _imageController = ControllerContainer.Instance().ImageController;
        /// <summary>
        /// Shared by every selector instance. It is handed to ThumbnailBox as a static on each page
        /// build.
        /// </summary>
        private static List<Bitmap> _thumbnailBoxParts = new List<Bitmap>();
        private IContainer components;
        protected Panel panel1;
        protected Panel panelBase;
        protected CustomScrollbar scrollBar;

        /// <summary>
        /// The designer code creates the base and scroll panels and wires Load and SizeChanged. No
        /// thread or page exists until Load runs.
        /// </summary>
        public ThumbnailSelector()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting this only stores the index. The scroll bar and the page stay as they are until a
        /// page is rebuilt.
        /// </summary>
        public int CurrentStartIndex
        {
            get
            {
                return this._currentStartIndex;
            }
            set
            {
                this._currentStartIndex = value;
            }
        }

        /// <summary>
        /// Setting this directly changes the range that the current-page select and unselect
        /// methods walk.
        /// </summary>
        public int CurrentDisplayCount
        {
            get
            {
                return this._currentDisplayCount;
            }
            set
            {
                this._currentDisplayCount = value;
            }
        }

        /// <summary>
        /// Replaced wholesale by Sort. Callers that set it take over the rule that every displayed
        /// image belongs to a group.
        /// </summary>
        protected List<ImageGroup> ImageGroupList
        {
            get
            {
                return this._imageGroupList;
            }
            set
            {
                this._imageGroupList = value;
            }
        }

        /// <summary>
        /// Fires only for boxes that had AddPbBeforeThumbnailSelectHandler called on them. Base
        /// page building does not call it, so derived selectors wire it.
        /// </summary>
        public event ThumbnailBox.BeforeThumbnailSelectedChangedEventHandler BeforeThumbnailSelect
        {
            add
            {
                this.BeforeThumbnailSelectedChanged += value;
            }
            remove
            {
                this.BeforeThumbnailSelectedChanged -= value;
            }
        }

        /// <summary>
        /// In single-select mode it is raised only when an image becomes selected. In multi-select
        /// mode it is raised for both select and deselect. The sender is the ImageData.
        /// </summary>
        public event EventHandler ThumbnailSelectedChanged
        {
            add
            {
                this.ThumbnailSelectedChangedHandler += value;
            }
            remove
            {
                this.ThumbnailSelectedChangedHandler -= value;
            }
        }

        /// <summary>
        /// Raised through pb_RotateButtonClicked, only for boxes wired with
        /// AddPbRotateButtonClickedHandler.
        /// </summary>
        public event EventHandler ThumbnailRotated
        {
            add
            {
                this.ThumbnailRotatedHandler += value;
            }
            remove
            {
                this.ThumbnailRotatedHandler -= value;
            }
        }

        /// <summary>
        /// Raised from _thtAic_AnalyzedTask each time a callback finds the whole list complete, so
        /// it can fire more than once if further analysis callbacks arrive.
        /// </summary>
        public event Action AllImageAnalyzeCompleted
        {
            add
            {
                this.AllImageAnalyzedHandler += value;
            }
            remove
            {
                this.AllImageAnalyzedHandler -= value;
            }
        }

        /// <summary>
        /// Raised at the end of CreatePictureBoxNextPage with the new box list as sender and null
        /// arguments, before the panel slides in.
        /// </summary>
        public event EventHandler NextPageCreated
        {
            add
            {
                this.NextPageCreatedHandler += value;
            }
            remove
            {
                this.NextPageCreatedHandler -= value;
            }
        }

        /// <summary>
        /// Raised through CallNextLineCreatedHandler after a thumb drag has refilled the visible
        /// panel. The sender is the refilled box list.
        /// </summary>
        public event EventHandler NextLineCreated
        {
            add
            {
                this.NextLineCreatedHandler += value;
            }
            remove
            {
                this.NextLineCreatedHandler -= value;
            }
        }

        /// <summary>
        /// Layout code reads the backing field directly, so setting this does not relayout by
        /// itself.
        /// </summary>
        public Size ThumbnailSize
        {
            get
            {
                return this._thumbnailBoxSize;
            }

            set
            {
                this._thumbnailBoxSize = value;
                // The inner thumbnail is 30 pixels narrower than its box.
                this._thumbnailSize = _thumbnailBoxSize.Width - 30;
            }
        }

        /// <summary>
        /// Also stored in the shared screen data. It picks the small or large box class and the
        /// pixel step of the slide animation.
        /// </summary>
        public ThumbnailSizeEnum CurrentThumbnailSize
        {
            get
            {
                return this._currentThumbnailSize;
            }
            set
            {
                this._currentThumbnailSize = value;
                // The setting is stored globally, so other screens reading ScreenData see the
                // latest choice.
                ServiceData.GetInstance().CommonData.ScreenData.ThumbnailSize = _currentThumbnailSize;
            }
        }

        /// <summary>
        /// Setting this swaps the list reference only. Image handlers, controllers and the grouping
        /// manager keep whatever they were built with until they are rebuilt.
        /// </summary>
        public virtual List<ImageData> DataList
        {
            get
            {
                return this._imageList;
            }
            set
            {
                this._imageList = value;
            }
        }

        /// <summary>
        /// Static, so replacing it affects every selector and every box built afterwards.
        /// </summary>
        public static List<Bitmap> ThumbnailBoxParts
        {
            get
            {
                return _thumbnailBoxParts; 
            }

            set
            {
                // Bitmaps in the old list are disposed before replacing it, so callers must not
                // keep using them.
                if (_thumbnailBoxParts != null)
                { 
                    foreach (Bitmap bitmap in _thumbnailBoxParts)
                    {
                        if (bitmap != null)
                        {
                            bitmap.Dispose();
                        }
                    }

                    _thumbnailBoxParts.Clear();
                }

                _thumbnailBoxParts = value;
            }
        }

        /// <summary>
        /// Exposes the custom scroll bar so callers can reach properties such as CanOperation.
        /// </summary>
        public CustomScrollbar ScorllBar
        {
            get
            {
                return this.scrollBar;
            }
        }

        /// <summary>
        /// Gap after each column. It is 0 here, so boxes touch unless a derived class overrides it.
        /// </summary>
        protected virtual int ImgHorizontallyBlank
        {
            get { return 0; }
        }

        /// <summary>
        /// Gap after each row. Like the column gap, it is added into the row pitch used for scroll
        /// values.
        /// </summary>
        protected virtual int ImgVerticallyBlank
        {
            get { return 0; }
        }

        /// <summary>
        /// Outer horizontal margin. It is subtracted twice from the usable width and added once to
        /// each box's left edge and to the panel width.
        /// </summary>
        protected virtual int ImgLeftRightHorizontallyBlank
        {
            get { return 0; }
        }

        /// <summary>
        /// Outer vertical margin. It is subtracted twice from the usable height and added once to
        /// each box's top and to the panel height.
        /// </summary>
        protected virtual int ImgTopBottomVerticallyBlank
        {
            get { return 0; }
        }

        /// <summary>
        /// Turns user interaction on or off for the selector as a whole.
        /// </summary>
        public bool CanOperation
        {
            get
            {
                return this._canOperation;
            }

            set
            {
                this._canOperation = value;
                // The flag is forwarded to the scroll bar and both panels' boxes, so hidden boxes
                // match when they slide in.
                this.ScorllBar.CanOperation = value;

                // Both lists are initialised by their fields, so these checks only matter if a
                // derived class sets them to null.
                if (this._currentpList != null)
                {
                    foreach (ThumbnailBox tb in this._currentpList)
                    {
                        tb.CanOperation = value;
                    }
                }

                if (this._nextpList != null)
                {
                    foreach (ThumbnailBox tb in this._nextpList)
                    {
                        tb.CanOperation = value;
                    }
                }
            }
        }

        /// <summary>
        /// Has an effect only together with date sorting. Then similarity marks, neighbour-based
        /// analysis checks and per-group recommendations are used.
        /// </summary>
        public bool CanAnalyzeSimilar
        {
            get
            {
                return this._canAnalyzeSimilar;
            }

            set
            {
                this._canAnalyzeSimilar = value;
            }
        }

        /// <summary>
        /// False here, so selections accumulate and copying is queued. A derived class returns true
        /// to allow only one selected image.
        /// </summary>
        protected virtual bool IsSingleSelectMode
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True animates the slide in fixed pixel steps. False moves both panels in a single jump.
        /// </summary>
        protected virtual bool NeedScrollPanelByCreateNextPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// When false, the slide is wrapped in BeginControlUpdate and EndControlUpdate, so the
        /// steps are not drawn one by one.
        /// </summary>
        protected virtual bool AnimationEnable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Load handler. It returns at once in the designer, otherwise it hooks scrolling, builds
        /// the grouping manager and lets InitialThumbnailSelectorOnLoad start the first page.
        /// </summary>
        private void ThumbnailSelecter_Load(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                if (this.DesignMode == true)
                {
                    return;
                }

                // Assignment rather than +=, so this replaces any scroll delegate already on the
                // bar.
                this.scrollBar.Scroll = new CustomScrollbar.ScrollDelegate(this.scorllBar_Scroll);
                // Built before the first page, because page building and analysis callbacks use it
                // for similarity marks.
                this._similarGroupingManager = new SimilarGroupingManager(this._imageList);
                this.InitialThumbnailSelectorOnLoad();
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException passes through unchanged. Any other exception is wrapped
                // below with ThumbnailSelectorLoadError, the same pattern most methods here
                // follow.
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Shared completion callback for all three controllers. It inspects each controller's
        /// ThreadError instead of the sender.
        /// </summary>
        private void ThreadComplete(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
                // Thread callbacks are marshalled to the UI thread before any popup or control is
                // touched.
                if (this.InvokeRequired)
                {
                    // Re-posted with this control as sender. The body never reads the sender, so
                    // nothing is lost.
                    BeginInvoke(new EventHandler(this.ThreadComplete), this, EventArgs.Empty);
                    return;
                }

                // A missing file from loading or copying shows the E001 popup and closes the
                // container. Other load errors are rethrown on the UI thread.
                if (this._thLtc != null && this._thLtc.ThreadError != null && this._thLtc.ThreadError.ErrorCode == ErrorCode.FileDataFileNotFound)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        (popup.CurrentScreen as PopupE001).ErrorMessage = PopupE001.ErrorMessageType.Error018;
                        popup.ShowDialog(this.ParentForm);
                    }

                    // The container is closed only while the owning form is still alive. The
                    // popup's modal loop may outlast the form.
                    if (this.ParentForm != null && this.ParentForm.IsDisposed == false)
                    {
                        MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.None);
                    }
                }
                else if (this._thCic != null && this._thCic.ThreadError != null && this._thCic.ThreadError.ErrorCode == ErrorCode.FileDataFileNotFound)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        (popup.CurrentScreen as PopupE001).ErrorMessage = PopupE001.ErrorMessageType.Error018;
                        popup.ShowDialog(this.ParentForm);
                    }

                    if (this.ParentForm != null && this.ParentForm.IsDisposed == false)
                    {
                        MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.None);
                    }
                }
                else if (this._thLtc != null && this._thLtc.ThreadError != null)
                {
                    throw new ServiceAppException(Errorlevel.Error, this._thLtc.ThreadError.ErrorCode, this._thLtc.ThreadError.Message, this._thLtc.ThreadError);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Removing before adding keeps one subscription per image even when this is called more
        /// than once, as tb_AfterEnlarge does.
        /// </summary>
        public void LoadImageEventHandler()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
                // An empty or null list is a no-op, with no exception and no wrapping.
                if (this._imageList == null || this._imageList.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i <= this._imageList.Count - 1; i++)
                {
                    this._imageList[i].SelectChangedHandler -= new EventHandler(this.data_SelectChangedHandler);
                    this._imageList[i].SelectChangedHandler += new EventHandler(this.data_SelectChangedHandler);
                    this._imageList[i].ThumbnailLoadedHandler -= new EventHandler(this.ThumbnailSelector_ThumbnailLoadedHandler);
                    this._imageList[i].ThumbnailLoadedHandler += new EventHandler(this.ThumbnailSelector_ThumbnailLoadedHandler);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Detaches by calling ClearHandler on each image. Null entries are skipped.
        /// </summary>
        public void UnLoadImageEventHandler()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
                if (this._imageList == null || this._imageList.Count <= 0)
                {
                    return;
                }

                for (int i = 0; i <= this._imageList.Count - 1; i++)
                {
                    if (this._imageList[i] != null)
                    {
                        this._imageList[i].ClearHandler();
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        private void ThumbnailSelector_ThumbnailLoadedHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised by the loader per image. The sender is cast straight to ImageData once it is on
        /// the UI thread.
        /// </summary>
        private void _thLtc_LoadTask(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(this._thLtc_LoadTask), new object[] { sender, e });
                return;
            }

            ImageData imageData = (ImageData)sender;
            // Analysis is queued only after the analysis worker exists. Before that, loaded images
            // are not sent to it.
            if (this._thtAic != null)
            {
                this.AddAnalyzeImage(new List<ImageData>(){imageData}, this._imageList);
            }
        }

        /// <summary>
        /// Reacts to a selection change on one image. The sender must be the ImageData whose
        /// IsSelected changed.
        /// </summary>
        private void data_SelectChangedHandler(object sender, EventArgs e)
        {
            ImageData imageData = sender as ImageData;

            // In single-select mode, selecting one image clears every other. With no subscriber
            // nothing is raised, and a deselect raises nothing.
            if (this.IsSingleSelectMode == true)
            {
                if (imageData.IsSelected == true)
                {
                    foreach (ImageData data in this._imageList)
                    {
                        if (data != imageData && data.IsSelected == true)
                        {
                            data.IsSelected = false;
                        }
                    }

                    if (this.ThumbnailSelectedChangedHandler != null)
                    {
                        this.ThumbnailSelectedChangedHandler.Invoke(sender, null);
                        return;
                    }
                }
            }
            else
            {
                // Copying is requested only on select. A deselect queues nothing but still raises
                // the changed event below.
                if (imageData.IsSelected == true)
                {
                    // A copy is queued only while some image with this ID is still uncopied.
                    int index = this._imageList.FindIndex(x => x.ImageID() == imageData.ImageID() && x.IsCopied == false);
                    if (index != -1 && this._thCic != null)
                    {
                        // The image itself is queued, not the uncopied duplicate that FindIndex
                        // found.
                        this._thCic.AddCopyImageTask(imageData);
                    }
                }

                if (this.ThumbnailSelectedChangedHandler != null)
                {
                    this.ThumbnailSelectedChangedHandler.Invoke(sender, null);
                }
            }
        }

        /// <summary>
        /// Sets the grid shape and scroll range from the base panel size, the box size and the
        /// blanks. CalculateThumbnailLayout4SizeChange and derived classes call it before pages are
        /// built.
        /// </summary>
        protected void CalculateThumbnailLayout(int imageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
                // Columns and rows that fit after the fixed margins. Integer division drops any
                // partial cell. Example: width 572, no blanks, box width 130 gives 4 columns.
                _columnPerPage = (this.panelBase.Width - this._panelLeftFixBlank - this.ImgLeftRightHorizontallyBlank * 2) / (this._thumbnailBoxSize.Width + this.ImgHorizontallyBlank);
                // Same computation for rows. Example: height 540 with box height 170 gives 3 rows.
                _rowPerPage = (this.panelBase.Height - this._panelTopFixBlank - this.ImgTopBottomVerticallyBlank * 2) / (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank);
                // Example: 4 columns by 3 rows gives 12 cells per page.
                _imageCountPerPage = this._columnPerPage * this._rowPerPage;
                // A zero row or column count means nothing fits. The scroll bar is disabled and
                // the later divisions by _columnPerPage and _rowPerPage are skipped.
                if (this._rowPerPage == 0 || this._columnPerPage == 0)
                {
                    this.scrollBar.Enabled = false;
                    return;
                }

                // Leftover pixels are split evenly between both sides to center the grid. Example:
                // 572 - 4*130 = 52 gives 26 on each side.
                this._panelLeftVariableBlank = (this.panelBase.Width - this._panelLeftFixBlank - this.ImgLeftRightHorizontallyBlank * 2 - this._columnPerPage * (this._thumbnailBoxSize.Width + this.ImgHorizontallyBlank)) / 2;
                // Vertical leftover, halved the same way. Example: 540 - 3*170 = 30 gives 15 at
                // the top.
                this._panelTopVariableBlank = (this.panelBase.Height - this._panelTopFixBlank - this.ImgTopBottomVerticallyBlank * 2 - this._rowPerPage * (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank)) / 2;

                // Hook that runs after the variable blanks are computed. A change it makes to
                // fixed blanks does not alter the centering worked out in this call.
                this.SetFixBlank();
                // Ceiling of imageCount over columns. Example: 10 images in 4 columns gives 3 data
                // rows.
                _totalDataRow = (imageCount / _columnPerPage) + (imageCount % _columnPerPage == 0 ? 0 : 1);
                // Rounds rows up to a whole number of pages, so the last page can be scrolled to
                // as a full page. Example: 3 rows per page, 4 rows becomes 6.
                _totalDisplayRow = _totalDataRow % _rowPerPage == 0 ? _totalDataRow : _totalDataRow + _rowPerPage - (_totalDataRow % _rowPerPage);
                // Example: 6 display rows at 3 rows per page is 2 pages.
                _pageCount = _totalDisplayRow / _rowPerPage;
                this.scrollBar.Minimum = 0;
                // The scroll range is in pixels: display rows times the row pitch.
                this.scrollBar.Maximum = _totalDisplayRow * (_thumbnailBoxSize.Height + this.ImgVerticallyBlank);
                // If everything fits on one page, scrolling is turned off and reset to 0.
                if (_rowPerPage * (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank) >= this.scrollBar.Maximum)
                {
                    // Step sizes are zeroed too, so the disabled bar reports no movement.
                    this.scrollBar.LargeChange = 0;
                    this.scrollBar.SmallChange = 0;
                    this.scrollBar.Value = 0;
                    this.scrollBar.Enabled = false;
                }
                else
                {
                    this.scrollBar.Enabled = true;
                    // One row pitch per small step and one page height per large step. The scroll
                    // handler still turns any non-thumb step into a whole page.
                    this.scrollBar.SmallChange = this._thumbnailBoxSize.Height + this.ImgVerticallyBlank;
                    this.scrollBar.LargeChange = _rowPerPage * (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Layout pass for a resize. It returns true only when the grid shape changed, so the
        /// caller knows whether to rebuild boxes or just move the panel.
        /// </summary>
        private bool CalculateThumbnailLayout4SizeChange(int imageCount)
        {
            bool isLayoutChanged = false;
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                // Same formulas as CalculateThumbnailLayout, computed first so the old and new
                // counts can be compared.
                int columnPerPage = (this.panelBase.Width - this._panelLeftFixBlank - this.ImgLeftRightHorizontallyBlank * 2) / (this._thumbnailBoxSize.Width + this.ImgHorizontallyBlank);
                int rowPerPage = (this.panelBase.Height - this._panelTopFixBlank - this.ImgTopBottomVerticallyBlank * 2) / (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank);
                // A layout change is reported only when the column or row count changes.
                // Pixel-only resizes just re-center the panel.
                if (columnPerPage != this._columnPerPage || rowPerPage != this._rowPerPage)
                {
                    this._columnPerPage = columnPerPage;
                    this._rowPerPage = rowPerPage;
                    isLayoutChanged = true;
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("columnPerPage={0},rowPerPage={1},imageCount={2}", columnPerPage, rowPerPage, imageCount));
                }

                // CalculateThumbnailLayout sets the same counts again, so this line only matters
                // if that call fails.
                this._imageCountPerPage = this._columnPerPage * this._rowPerPage;

                this.CalculateThumbnailLayout(imageCount);
                // When nothing fits, it returns before ScrollToSpecifiedPage, which would divide
                // by _imageCountPerPage.
                if (_imageCountPerPage == 0)
                {
                    return isLayoutChanged;
                }

                // Snaps the start to the page boundary of the new shape. Example: with 4 columns,
                // 3 rows and start 12, a change to 5 columns gives 15 per page, so index 12 falls
                // on page 0 and the start becomes 0.
                this.ScrollToSpecifiedPage(this._currentStartIndex);

                return isLayoutChanged;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally 
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Moves the scroll bar and start index only. Callers rebuild the page afterwards.
        /// </summary>
        private void ScrollToSpecifiedPage(int currentIndex)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("ScrollToSpecifiedPage currentIndex={0}", currentIndex));
            // Snaps to the start of the page holding currentIndex. Example: 12 per page and index
            // 17 gives page 1, start 12, and scroll value 1*row pitch*rows.
            int currentPageNumber = currentIndex / _imageCountPerPage;
            this.scrollBar.Value = currentPageNumber * (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank) * _rowPerPage;
            // Moves the custom bar's thumb to match the new Value, which is set directly rather
            // than through a scroll event.
            this.scrollBar.AdjustThumbTop();
            this._currentStartIndex = currentPageNumber * _imageCountPerPage;
            LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("ScrollToSpecifiedPage currentPageNumber={0},_imageCountPerPage={1}", currentPageNumber, _imageCountPerPage));
        }

        /// <summary>
        /// Shows the page that holds the given image, then rebuilds it. It needs a layout with at
        /// least one cell, because it divides by _imageCountPerPage.
        /// </summary>
        public void ScrollToSpecifiedPage(ImageData image)
        {
            // If the image is not in the list, IndexOf gives -1, and -1 divided by the page size
            // is 0 in C#, so the first page is shown.
            int specifiedIndex = this._imageList.IndexOf(image);
            int currentPageNumber = specifiedIndex / _imageCountPerPage;
            // Example: 12 per page and the image at index 30 gives page 2 and target 24.
            int targetIndex = currentPageNumber * _imageCountPerPage;

            ScrollToSpecifiedPage(targetIndex);

            // The rebuild reuses the panel now shown, with move 0, so no slide takes place.
            ReCreatePage();
        }

        /// <summary>
        /// Fills nextList and nextPanel with the page starting at _currentStartIndex and places the
        /// panel according to move. It queues thumbnail loads, trims the cache and raises
        /// NextPageCreated. ScrollPanel or the caller then makes it the shown page.
        /// </summary>
        protected virtual void CreatePictureBoxNextPage(List<ThumbnailBox> nextList, Panel nextPanel, int move)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                // Handlers on the visible boxes are cleared before the new page is built, so their
                // events stop reaching this selector.
                List<ThumbnailBox> currentList = this.GetCurrentDataList();
                if (currentList != null)
                {
                    foreach (ThumbnailBox tb in currentList)
                    {
                        tb.ClearHandler();
                    }
                }

                // Background loading and analysis are suspended while the page is rebuilt, then
                // re-fed with this page's items below.
                if (this._thLtc != null)
                {
                    this._thLtc.SuspendProcess();
                }

                if (this._thtAic != null)
                {
                    this._thtAic.SuspendProcess();
                    _isAllAnalyzeItemAdded = false;
                }

                // These ThumbnailBox settings are static, so they must be set before any box is
                // created for this page.
                ThumbnailBox.ThumbnailBoxParts = ThumbnailSelector.ThumbnailBoxParts;
                ThumbnailBox.IsShowFileName = this._isShowFileName;
                ThumbnailBox.ThumbnailSize = this._currentThumbnailSize;
                ThumbnailBox.IsShowRecommendIcon = ServiceData.GetInstance().Config.RecommendMarkVisible == 0 ? false : true;
                ThumbnailBox tbInstance = null;
                // Similarity marks apply only under date sorting, because neighbours are compared
                // in list order.
                bool needAnalyzeSimilar = this.CanAnalyzeSimilar && (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse);
                // Keeps the old count for the placement rules below and for the slide distance in
                // scorllBar_Scroll.
                this._previousDisplayCount = this._currentDisplayCount;
                this._currentDisplayCount = 0;
                int panelItemCount = 0;
                // Items run from _currentStartIndex up to the page size or the end of the list, so
                // the last page may be partly filled.
                int currentMinIndex = this._currentStartIndex;
                int currentMaxIndex = this._imageList.Count - 1;

                for (int i = currentMinIndex; i <= currentMaxIndex; i++)
                {
                    if (panelItemCount >= this._imageCountPerPage)
                    {
                        break;
                    }

                    tbInstance = null;
                    if (this._currentThumbnailSize == ThumbnailSizeEnum.SizeSmall)
                    {
                        // The box index passed to the factories is one-based.
                        tbInstance = this.CreateThumbnailBoxInstanceSmall(i + 1);
                    }
                    else
                    {
                        tbInstance = this.CreateThumbnailBoxInstanceLarge(i + 1);
                    }
                    
                    // These add calls remove first, so a box never gets the enlarge handlers
                    // twice.
                    this.AddBeforeEnlargeHandler(tbInstance);
                    this.AddAfterEnlargeHandler(tbInstance);
                    // Each box gets the whole list, not just its own image.
                    tbInstance.ImageDataList = this.DataList;
                    tbInstance.NeedAnalyzeSimilar = needAnalyzeSimilar;
                    // The first item on a page is flagged so it can show its group tab even in the
                    // middle of a group.
                    tbInstance.ThumbBaseType = this.GetCurrentImageType(_imageList[i], i == currentMinIndex, i);
                    tbInstance.Title = this.GetCurrentImageTitle(_imageList[i], i == currentMinIndex);
                    tbInstance.FileName = this.GetCurrentFileName(i);
                    // Grid position from the item's slot: column = n % columns and row = n /
                    // columns, each times the box size plus the gap, plus the outer blank.
                    tbInstance.Location = new System.Drawing.Point(panelItemCount % this._columnPerPage * this._thumbnailBoxSize.Width + panelItemCount % this._columnPerPage * ImgHorizontallyBlank + ImgLeftRightHorizontallyBlank, panelItemCount / this._columnPerPage * this._thumbnailBoxSize.Height + panelItemCount / this._columnPerPage * this.ImgVerticallyBlank + this.ImgTopBottomVerticallyBlank);
                    tbInstance.Size = new System.Drawing.Size(this._thumbnailBoxSize.Width, this._thumbnailBoxSize.Height);
                    // The image is attached after size and position are set.
                    tbInstance.ImageSource = this._imageList[i];
                    // Hook with the one-based index. It is empty here and lets derived classes
                    // adjust each new box.
                    this.InitialThumbnailBoxProperty(tbInstance, i + 1);
                    nextList.Add(tbInstance);
                    panelItemCount++;
                    this._currentDisplayCount++;
                }

                // Marks are set only when a page is already displayed. On the very first build
                // _disPlayingPanel is still null, so no marks are applied.
                if (this.CanAnalyzeSimilar == true)
                {
                    if (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse)
                    {
                        for (int i = currentMinIndex; i <= currentMinIndex + this._currentDisplayCount - 1; i++)
                        {
                            if (this._disPlayingPanel != null)
                            {
                                // Each page image is passed with the whole new box list and the
                                // page start, from which the manager picks the boxes to mark.
                                this._similarGroupingManager.SetThumbailBaseTypeBySimilarDecision(_imageList[i], nextList, this._currentStartIndex);
                            }
                        }
                    }
                }

                // Hook that gets the number of filled slots. It is empty here, and a derived class
                // can use it to style empty cells on a short page.
                this.ShowNoImgThumbBoxBackGround(panelItemCount, nextList);

                // Only this page's images are queued, in display order, at the current thumbnail
                // size.
                List<ThreadLoadThumbnailController.TaskItem> loadTaskList = new List<ThreadLoadThumbnailController.TaskItem>();
                for (int i = currentMinIndex; i <= currentMinIndex + panelItemCount - 1; i++)
                {
                    ImageData data = this._imageList[i];
                    loadTaskList.Add(new ThreadLoadThumbnailController.TaskItem
                    {
                        size = this._currentThumbnailSize,
                        imageData = data
                    });
                }

                if (this._thLtc != null)
                {
                    // Queues the new page's load tasks on the loader that was suspended above.
                    this._thLtc.AddThumbnailLoadTask(loadTaskList);
                }

                // Drops cached thumbnails outside the window now shown. Called after queueing so
                // this page's items are in the range passed.
                this._imageController.DeleteOverReadLimitThumbImage(this._imageList, this._currentThumbnailSize, currentMinIndex, panelItemCount);

                // Panel size is a full page of cells whatever the fill, so a short last page
                // leaves blank cells at the bottom.
                nextPanel.Width = (this._thumbnailBoxSize.Width + this.ImgHorizontallyBlank) * this._columnPerPage + this.ImgLeftRightHorizontallyBlank;
                nextPanel.Height = (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank) * this._rowPerPage + this.ImgTopBottomVerticallyBlank;
                // Places the new panel: move 0 in place, move < 0 one panel-height above,
                // otherwise below. On a short last page it is offset only by the rows that differ,
                // matching the loop distance chosen in scorllBar_Scroll.
                if (move == 0)
                {
                    nextPanel.Top = this._panelTopFixBlank + this._panelTopVariableBlank;
                }
                else if (move < 0)
                {
                    nextPanel.Top = this._panelTopFixBlank + this._panelTopVariableBlank - nextPanel.Height;
                }
                else if (_currentStartIndex == _rowPerPage * _columnPerPage + _previousStartIndex)
                {
                    nextPanel.Top = nextPanel.Height + this._panelTopFixBlank + this._panelTopVariableBlank;
                }
                else if (this._previousDisplayCount / this._columnPerPage == this._currentDisplayCount / this._columnPerPage)
                {
                    nextPanel.Top = nextPanel.Height + this._panelTopFixBlank + this._panelTopVariableBlank;
                }
                else
                {
                    // Otherwise it is offset by the difference in full rows. Example: 4 columns,
                    // previous 12 items and now 4 give 3 - 1 = 2 rows of pitch below the top.
                    nextPanel.Top = this._panelTopFixBlank + this._panelTopVariableBlank + ((this._previousDisplayCount / this._columnPerPage - this._currentDisplayCount / this._columnPerPage) * (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank));
                }

                nextPanel.Left = this._panelLeftFixBlank + _panelLeftVariableBlank;
                // Boxes are added in slot order, which is the order CreatePictureBoxNextLine later
                // relies on when it reuses them by Controls index.
                nextPanel.Controls.AddRange(nextList.ToArray());

                // Both panels sit in panelBase during a slide. ScrollPanel removes the outgoing
                // one.
                this.panelBase.Controls.Add(nextPanel);
                // On the first build there is no displayed panel yet, so the new one becomes it.
                if (this._disPlayingPanel == null)
                {
                    this._disPlayingPanel = nextPanel;
                }

                if (this.NextPageCreatedHandler != null)
                {
                    this.NextPageCreatedHandler.Invoke(nextList, null);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ThumbnailSelectorLoadError, ex.Message, ex);
            }
            finally 
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Forwards a box's rotate click with the original sender and arguments.
        /// </summary>
        private void pb_RotateButtonClicked(object sender, EventArgs e)
        {
            if (this.ThumbnailRotatedHandler != null)
            {
                this.ThumbnailRotatedHandler.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Passes the box's cancellable arguments through unchanged, so subscribers can act on them
        /// before the selection changes.
        /// </summary>
        private void pb_BeforeThumbnailSelect(object sender, ThumbnailBox.BeforeThumbnailSelectedChangedEventArgs e)
        {
            if (this.BeforeThumbnailSelectedChanged != null)
            {
                this.BeforeThumbnailSelectedChanged.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Thumb-drag refill. It reuses the boxes already in the visible panel by position,
        /// creating or removing boxes only at the end, and leaves the panel where it is instead of
        /// sliding a new one in.
        /// </summary>
        protected virtual void CreatePictureBoxNextLine(List<ThumbnailBox> currentList, Panel currentPanel, int move)
        {
            ThumbnailBox tbInstance = null;
            this._currentDisplayCount = 0;
            int panelItemCount = 0;
            bool needAnalyzeSimilar = this.CanAnalyzeSimilar && (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse);
            int currentMinIndex = 0;
            int currentMaxIndex = 0;
            int maxDisplayItemNumber = 0;
            currentMinIndex = this._currentStartIndex;
            currentMaxIndex = _imageList.Count - 1;
            // Upper bound for the loop: every slot in the padded display rows. Example: 6 display
            // rows by 4 columns gives 24.
            maxDisplayItemNumber = _totalDisplayRow * _columnPerPage;

            if (this._thtAic != null)
            {
                this._thtAic.SuspendProcess();
                _isAllAnalyzeItemAdded = false;
            }

            // The list is emptied, but the boxes stay in the panel and are added back below as
            // they are refilled.
            currentList.Clear();
            // Reuses the existing boxes in the visible panel in order. It creates boxes only when
            // the panel has too few, and removes extras once the list runs out.
            for (int i = currentMinIndex; i < maxDisplayItemNumber; i++)
            {
                if (panelItemCount >= _imageCountPerPage)
                {
                    // These increments after the loop ends add to panelItemCount only. That count
                    // is then passed to ShowNoImgThumbBoxBackGround and
                    // DeleteOverReadLimitThumbImage.
                    panelItemCount++;
                    break;
                }

                // Past the last image, any boxes beyond the filled count are removed from the end
                // of the panel.
                if (i > currentMaxIndex)
                {
                    if (currentPanel.Controls.Count > panelItemCount)
                    {
                        for (int j = currentPanel.Controls.Count - 1; j >= panelItemCount; j--)
                        {
                            RemoveEachThumbnailBoxInCurrentPanel(currentPanel, j);
                        }

                        panelItemCount++;

                        break;
                    }
                }

                // The panel has too few boxes, so a new one is made for this slot.
                if (currentPanel.Controls.Count <= panelItemCount)
                {
                    if (i > currentMaxIndex)
                    {
                        panelItemCount++;
                        break;
                    }

                    tbInstance = null;
                    if (this._currentThumbnailSize == ThumbnailSizeEnum.SizeSmall)
                    {
                        tbInstance = this.CreateThumbnailBoxInstanceSmall(i + 1);
                    }
                    else
                    {
                        tbInstance = this.CreateThumbnailBoxInstanceLarge(i + 1);
                    }

                    this.AddBeforeEnlargeHandler(tbInstance);
                    this.AddAfterEnlargeHandler(tbInstance);
                    tbInstance.NeedAnalyzeSimilar = needAnalyzeSimilar;
                    tbInstance.ImageDataList = this.DataList;
                    tbInstance.ThumbBaseType = this.GetCurrentImageType(_imageList[i], i == currentMinIndex, i);
                    tbInstance.Title = this.GetCurrentImageTitle(_imageList[i], i == currentMinIndex);
                    // New boxes are placed by slot. Reused boxes keep the location they already
                    // have, which is the same slot.
                    tbInstance.Location = new System.Drawing.Point(panelItemCount % this._columnPerPage * this._thumbnailBoxSize.Width + panelItemCount % this._columnPerPage * ImgHorizontallyBlank + ImgLeftRightHorizontallyBlank, panelItemCount / this._columnPerPage * this._thumbnailBoxSize.Height + panelItemCount / this._columnPerPage * this.ImgVerticallyBlank + this.ImgTopBottomVerticallyBlank);
                    tbInstance.Size = new System.Drawing.Size(this._thumbnailBoxSize.Width, this._thumbnailBoxSize.Height);
                    currentPanel.Controls.Add(tbInstance);
                }
                else
                {
                    // Reuses the box at this slot. Its handlers are cleared first so it stops
                    // reporting for the image it showed before.
                    tbInstance = currentPanel.Controls[panelItemCount] as ThumbnailBox;
                    tbInstance.ClearHandler();
                    tbInstance.ImageDataList = this.DataList;
                    tbInstance.NeedAnalyzeSimilar = this.CanAnalyzeSimilar && (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse);
                    tbInstance.ThumbBaseType = this.GetCurrentImageType(_imageList[i], i == currentMinIndex, i);
                    // A reused box still carries the previous image's similarity mark. It is reset
                    // here and painting is paused until the marks are recomputed below.
                    tbInstance.ThumbailBaseTypeBySimilarDecision = ThumbailBaseTypeBySimilarDecision.None;
                    tbInstance.StopPaintSimilarDecisionResult = true;
                    tbInstance.Title = this.GetCurrentImageTitle(_imageList[i], i == currentMinIndex);
                    // Hook for a reused box's one-based index. New boxes get the index through the
                    // factory instead.
                    this.SetPBAssistBoxNumber(tbInstance, i + 1);
                    tbInstance.Invalidate(true);
                }

                tbInstance.FileName = this.GetCurrentFileName(i);
                tbInstance.ImageSource = this._imageList[i];
                // Runs for both new and reused boxes, after ImageSource is set.
                this.InitialThumbnailBoxProperty(tbInstance, i + 1);
                currentList.Add(tbInstance);
                panelItemCount++;
                this._currentDisplayCount++;
            }

            if (this.CanAnalyzeSimilar == true)
            {
                if (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse)
                {
                    for (int i = currentMinIndex; i <= currentMinIndex + this._currentDisplayCount - 1; i++)
                    {
                        // Unlike CreatePictureBoxNextPage, marks are set even on a panel that has
                        // just been refilled.
                        this._similarGroupingManager.SetThumbailBaseTypeBySimilarDecision(_imageList[i], currentList, this._currentStartIndex);
                    }
                }
            }

            this.ShowNoImgThumbBoxBackGround(panelItemCount, currentList);

            List<ThreadLoadThumbnailController.TaskItem> loadTaskList = new List<ThreadLoadThumbnailController.TaskItem>();
            for (int i = currentMinIndex; i <= currentMinIndex + panelItemCount - 1; i++)
            {
                // panelItemCount can exceed the items actually shown, so the index is checked
                // against the list.
                if (i < _imageList.Count)
                {
                    ImageData data = this._imageList[i];
                    loadTaskList.Add(new ThreadLoadThumbnailController.TaskItem
                    {
                        size = this._currentThumbnailSize,
                        imageData = data
                    });
                }
            }

            if (this._thLtc != null)
            {
                this._thLtc.AddThumbnailLoadTask(loadTaskList);
            }

            // Trims cached thumbnails around the refilled range, as page building does.
            this._imageController.DeleteOverReadLimitThumbImage(this._imageList, this._currentThumbnailSize, currentMinIndex, panelItemCount);

            // Virtual, so a derived selector can change how NextLineCreated is raised.
            this.CallNextLineCreatedHandler(currentList);
        }

        /// <summary>
        /// Raises NextLineCreated with the refilled list as sender and null arguments.
        /// </summary>
        protected virtual void CallNextLineCreatedHandler(List<ThumbnailBox> currentList)
        {
            if (this.NextLineCreatedHandler != null)
            {
                this.NextLineCreatedHandler.Invoke(currentList, null);
            }
        }

        /// <summary>
        /// Queues the given images for analysis. Each image is looked up in imageList, so it must
        /// be present there.
        /// </summary>
        private void AddAnalyzeImage(List<ImageData> analyzeImageList, List<ImageData> imageList)
        {
            List<ImageData> taskList = new List<ImageData>();

            foreach (ImageData image in analyzeImageList)
            {
                // Assumes each image is in imageList. IndexOf returning -1 would make the indexing
                // below throw.
                int index = imageList.IndexOf(image);

                if (this.CanAnalyzeSimilar == true)
                {
                    if (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse)
                    {
                        List<ImageData> imageDataList = new List<ImageData>();
                        ImageData currentImageData = null;

                        currentImageData = imageList[index];
                        // The neighbour list is built here but not passed on; only the current
                        // image is queued.
                        if (index - 1 >= 0)
                        {
                            imageDataList.Add(imageList[index - 1]);
                        }

                        if (index + 1 <= imageList.Count - 1)
                        {
                            imageDataList.Add(imageList[index + 1]);
                        }

                        taskList.Add(currentImageData);
                        continue;
                    }
                }

                // Outside similarity mode the same single image is queued, so both paths add one
                // entry per input image.
                taskList.Add(imageList[index]);
            }

            // The false flag differs from the initial full-list call in StartAnalyzeImageThread,
            // which passes true.
            this._thtAic.AddImageAnalyzeTaskList(taskList, false);
        }

        /// <summary>
        /// Scroll handler. Non-thumb steps build a whole new page and slide it in. Thumb dragging
        /// refills the visible panel by rows.
        /// </summary>
        private void scorllBar_Scroll(object sender, ScrollEventArgs e)
        {
            // EndScroll is ignored; the page was already handled by the earlier event.
            if (e.Type == ScrollEventType.EndScroll)
            {
                return;
            }

            // The sign of the difference gives the direction: positive moves forward and negative
            // moves back.
            int value = e.NewValue - e.OldValue;
            if (value == 0)
            {
                return;
            }

            // Maps a scroll value to a display row. Example: Maximum 1200, 12 display rows,
            // OldValue 250 gives row 2 and NewValue 299 also gives row 2, so the event is ignored
            // because no new row came into view.
            int oldValuePosition = e.OldValue * _totalDisplayRow / this.scrollBar.Maximum;
            int newValuePosition = e.NewValue * _totalDisplayRow / this.scrollBar.Maximum;
            if (newValuePosition == oldValuePosition)
            {
                return;
            }
            
            // Line and page steps, and First/Last, build a whole new page on the hidden panel and
            // slide it in. Thumb dragging instead reuses the visible panel in place, shifting it
            // by whole rows.
            if (e.Type != ScrollEventType.ThumbTrack && e.Type != ScrollEventType.ThumbPosition)
            {
                // Saved before the start moves, so CreatePictureBoxNextPage and the slide size can
                // tell a full-page step from a clamped one.
                this._previousStartIndex = this._currentStartIndex;
                if (value > 0)
                {
                    if (e.Type == ScrollEventType.Last)
                    {
                        // The last start index is the first item of the final full display page.
                        // Example: 7 display rows, 4 columns and 3 rows per page give 7*4 - 3*4 =
                        // 16.
                        this._currentStartIndex = this._totalDisplayRow * this._columnPerPage - this._rowPerPage * this._columnPerPage;
                    }
                    else
                    {
                        // A line step also advances a whole page here, because every non-thumb
                        // event takes this path.
                        this._currentStartIndex += this._imageCountPerPage;
                    }
                }
                else
                {
                    if (e.Type == ScrollEventType.First)
                    {
                        this._currentStartIndex = 0;
                    }
                    else
                    {
                        this._currentStartIndex -= this._imageCountPerPage;
                    }
                }

                // Example: 12 per page at start 4 stepping back gives -8, which is clamped to 0.
                if (this._currentStartIndex < 0)
                {
                    this._currentStartIndex = 0;
                }

                // Clamp so the page never starts past the last full display page. _totalDisplayRow
                // is padded to a multiple of _rowPerPage, so this bound always lands on a page
                // boundary.
                if (this._currentStartIndex > this._totalDisplayRow * this._columnPerPage - this._rowPerPage * this._columnPerPage)
                {
                    this._currentStartIndex = this._totalDisplayRow * this._columnPerPage - this._rowPerPage * this._columnPerPage;
                }

                // The default slide distance is one page height in pixels, the same as
                // LargeChange.
                int loop = this.scrollBar.LargeChange;
                // The hidden panel and its list are filled. The direction is passed as move so the
                // panel is placed above or below.
                this.CreatePictureBoxNextPage(this.GetNextDisplayDataList(), this.GetNextDisplayPanel(), value);
                // When a forward step was clamped short of a full page, the slide distance is the
                // row difference between the old and new item counts. If that difference is zero,
                // the distance falls back to a full page so the animation still moves.
                if (value > 0 && this._currentStartIndex != this._imageCountPerPage + this._previousStartIndex)
                {
                    loop = ((this._previousDisplayCount / this._columnPerPage) - (this._currentDisplayCount / this._columnPerPage)) * (this._thumbnailBoxSize.Height + this.ImgVerticallyBlank);
                    if (loop == 0)
                    {
                        loop = this.scrollBar.LargeChange;
                    }
                }

                if (this.AnimationEnable == false)
                {
                    this.BeginControlUpdate();
                }

                // Slides both panels. Afterwards the hidden panel is the displayed one and the old
                // boxes are disposed.
                this.ScrollPanel(this.GetCurrentDisplayPanel(), this.GetNextDisplayPanel(), this.GetCurrentDataList(), loop, value);
                if (this.AnimationEnable == false)
                {
                    this.EndControlUpdate();
                }
            }
            else if (e.Type == ScrollEventType.ThumbTrack)
            {
                // Kept for symmetry with the page path. CreatePictureBoxNextLine does not read it.
                this._previousStartIndex = this._currentStartIndex;
                // Dragging moves the start by whole rows. Example: 4 columns, row 2 to row 5 adds
                // 12.
                this._currentStartIndex += this._columnPerPage * (newValuePosition - oldValuePosition);
                if (this._currentStartIndex < 0)
                {
                    this._currentStartIndex = 0;
                }

                if (this._currentStartIndex > this._totalDisplayRow * this._columnPerPage - this._rowPerPage * this._columnPerPage)
                {
                    this._currentStartIndex = this._totalDisplayRow * this._columnPerPage - this._rowPerPage * this._columnPerPage;
                }

                // Refills the panel now shown instead of the hidden one, so no slide takes place.
                this.CreatePictureBoxNextLine(this.GetCurrentDataList(), this.GetCurrentDisplayPanel(), value);
            }
        }

        /// <summary>
        /// Moves both panels by loop pixels, up when move is positive and down otherwise. It then
        /// removes the outgoing panel, disposes its boxes and makes the incoming panel current.
        /// </summary>
        private void ScrollPanel(Panel currentPanel, Panel nextPanel, List<ThumbnailBox> currentList, int loop, int move)
        {
            if (this.NeedScrollPanelByCreateNextPage == true)
            {
                // Pixel step per animation frame: 30 for big thumbnails and 45 otherwise. The
                // remainder is applied after the loop so the total shift equals loop exactly.
                int FirstDisplayMaxNumber = this._currentThumbnailSize == ThumbnailSizeEnum.SizeBig ? 30 : 45;
                // Example: a 500-pixel slide at 30 per step is 16 steps with a remainder of 20.
                int stepCount = loop / FirstDisplayMaxNumber;
                int remainder = loop % FirstDisplayMaxNumber;
                for (int i = 0; i < stepCount; i++)
                {
                    if (move > 0)
                    {
                        currentPanel.Top = currentPanel.Top - FirstDisplayMaxNumber;
                        nextPanel.Top = nextPanel.Top - FirstDisplayMaxNumber;
                        // Stops stepping once the incoming panel reaches the top. Any leftover
                        // whole steps are then not applied; only the remainder follows.
                        if (nextPanel.Top <= 0)
                        {
                            break;
                        }
                    }
                    else
                    {
                        currentPanel.Top = currentPanel.Top + FirstDisplayMaxNumber;
                        // Moving backward has no early stop, so every step runs.
                        nextPanel.Top = nextPanel.Top + FirstDisplayMaxNumber;
                    }

                    // Update forces a synchronous repaint, so each step is drawn before the next
                    // one runs on the UI thread.
                    this.panelBase.Update();
                }

                if (move > 0)
                {
                    currentPanel.Top = currentPanel.Top - remainder;
                    nextPanel.Top = nextPanel.Top - remainder;
                }
                else
                {
                    currentPanel.Top = currentPanel.Top + remainder;
                    nextPanel.Top = nextPanel.Top + remainder;
                }

                this.panelBase.Update();
            }
            else
            {
                // No animation: a single jump by the full distance.
                if (move > 0)
                {
                    currentPanel.Top = currentPanel.Top - loop;
                    nextPanel.Top = nextPanel.Top - loop;
                }
                else
                {
                    currentPanel.Top = currentPanel.Top + loop;
                    nextPanel.Top = nextPanel.Top + loop;
                }

                this.panelBase.Update();
            }

            // The outgoing panel is detached first, then its boxes are disposed. Each dispose may
            // block on the box's AutoResetEvent.
            RemoveCurrentPanel(currentPanel);
            foreach (ThumbnailBox item in currentList)
            {
                DisposeThumbnailBox(item);
            }

            // The outgoing list is emptied so the next page build can fill it again.
            currentList.Clear();
            // After the swap, the panel that was hidden becomes the displayed one. The
            // Get*Display* helpers key off this panel's Name.
            this._disPlayingPanel = nextPanel;
        }

        /// <summary>
        /// Detaches the panel and its boxes without disposing the boxes. ScrollPanel disposes them
        /// afterwards.
        /// </summary>
        protected virtual void RemoveCurrentPanel(Panel currentPanel)
        {
            this.panelBase.Controls.Remove(currentPanel);
            currentPanel.Controls.Clear();
        }

        /// <summary>
        /// Disposes one box. Handlers are cleared before the wait, so the box raises no events
        /// while waiting to be freed.
        /// </summary>
        private void DisposeThumbnailBox(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.ClearHandler();
                
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "ThumbnailDisposeAutoReset.WaitOne S");
                // Waits until the box signals that no other user of the thumbnail is active. Set
                // is called again in finally, so the event is left signalled even if Dispose
                // throws.
                tb.ThumbnailDisposeAutoReset.WaitOne();
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "ThumbnailDisposeAutoReset.WaitOne E");

                try
                {
                    tb.Dispose();
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "ThumbnailDisposeAutoReset.Set S");
                    tb.ThumbnailDisposeAutoReset.Set();
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "ThumbnailDisposeAutoReset.Set E");
                }
            }
        }

        /// <summary>
        /// No null check here: calling it before StartLoadThumbnailThread throws.
        /// </summary>
        public void SuspendLoadImageThread()
        {
            this._thLtc.SuspendProcess();
        }

        /// <summary>
        /// Needs StartAnalyzeImageThread to have run first, like the load version.
        /// </summary>
        public void SuspendAnalyzeImageThread()
        {
            this._thtAic.SuspendProcess();
        }

        /// <summary>
        /// Resize handler. It does nothing until a page exists, and rebuilds boxes only when the
        /// number of columns or rows changed.
        /// </summary>
        public virtual void ThumbnailSelector_SizeChanged(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

            try
            {
                if (this._imageList == null || this._imageList.Count == 0 || this._disPlayingPanel == null)
                {
                    return;
                }

                bool isLayoutChanged = this.CalculateThumbnailLayout4SizeChange(this._imageList.Count);
                if (isLayoutChanged == true)
                {
                    this.ReCreatePage();
                }
                else  
                {
                    // Shape unchanged: the shown panel is only re-centered using the new variable
                    // blanks.
                    this.GetCurrentDisplayPanel().Top = this._panelTopFixBlank + this._panelTopVariableBlank;
                    this.GetCurrentDisplayPanel().Left = this._panelLeftFixBlank + _panelLeftVariableBlank;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }
        
        /// <summary>
        /// Clears the shown page and builds it again in the same panel at the current start. It
        /// needs a page already built, because with no displayed panel both helpers return null.
        /// </summary>
        public void ReCreatePage()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
            this.ClearAllThumbnailBox();
            this.CreatePictureBoxNextPage(this.GetCurrentDataList(), this.GetCurrentDisplayPanel(), 0);
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
        }

        /// <summary>
        /// Handlers go first, then the panel is detached, then boxes are disposed. _disPlayingPanel
        /// keeps pointing at the emptied panel so ReCreatePage can reuse it.
        /// </summary>
        public void ClearAllThumbnailBox()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

            List<ThumbnailBox> currentList = this.GetCurrentDataList();

            if (currentList != null)
            {
                foreach (ThumbnailBox tb in currentList)
                {
                    tb.ClearHandler();
                }
            }

            Panel disPlayingPanel = GetCurrentDisplayPanel();
            if (disPlayingPanel != null)
            {
                this.panelBase.Controls.Remove(disPlayingPanel);
                disPlayingPanel.Controls.Clear();
            }

            if (currentList != null)
            {
                foreach (ThumbnailBox tb in currentList)
                {
                    DisposeThumbnailBox(tb);
                }

                currentList.Clear();
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
        }

        /// <summary>
        /// Returns the displayed panel object picked by Name, not the _disPlayingPanel reference
        /// itself.
        /// </summary>
        protected Panel GetCurrentDisplayPanel()
        {
            if (this._disPlayingPanel == null)
            {
                return null;
            }

            // Panels are told apart by Name ("currentPanel" or "nextPanel"), so those names must
            // stay distinct.
            return this._disPlayingPanel.Name == this._nextPanel.Name ? this._nextPanel : this._currentPanel;
        }

        /// <summary>
        /// The list paired with the displayed panel, matched the same way by Name.
        /// </summary>
        protected List<ThumbnailBox> GetCurrentDataList()
        {
            if (this._disPlayingPanel == null)
            {
                return null;
            }

            return this._disPlayingPanel.Name == this._nextPanel.Name ? this._nextpList : this._currentpList;
        }

        /// <summary>
        /// Valid only once a page exists; _disPlayingPanel must not be null here.
        /// </summary>
        private Panel GetNextDisplayPanel()
        {
            return this._disPlayingPanel.Name == this._nextPanel.Name ? this._currentPanel : this._nextPanel;
        }

        /// <summary>
        /// The list paired with the hidden panel. It also needs _disPlayingPanel to be set.
        /// </summary>
        private List<ThumbnailBox> GetNextDisplayDataList()
        {
            return this._disPlayingPanel.Name == this._nextPanel.Name ? this._currentpList : this._nextpList;
        }

        /// <summary>
        /// Sorts the list in place and rebuilds the groups for the chosen order. No page is rebuilt
        /// here, so callers redraw afterwards.
        /// </summary>
        public void Sort(SortType sortType)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
                // Stored before sorting, so the shared setting changes even if the sort below
                // throws.
                ServiceData.GetInstance().CommonData.ScreenData.ThumbnailSortType = sortType;
                switch (sortType)
                {
                    case SortType.DateTimeOriginal:
                        this._imageController.SortImageData(this._imageList, SortType.DateTimeOriginal);
                        this._imageGroupList = this.GroupByDate(this._imageList, false);
                        break;
                    case SortType.DateTimeOriginalReverse:
                        this._imageController.SortImageData(this._imageList, SortType.DateTimeOriginalReverse);
                        this._imageGroupList = this.GroupByDate(this._imageList, true);
                        break;
                    case SortType.FileName:
                        this._imageController.SortImageData(this._imageList, SortType.FileName);
                        this._imageGroupList = this.GroupByFilePath(this._imageList);
                        break;
                    // An unknown sort type leaves the list and groups as they were, yet still
                    // becomes _currentSorttype.
                    default:
                        break;
                }

                this._currentSorttype = sortType;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.Unknown, "Sort error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Groups images by folder path and drive index, in the order each group is first met.
        /// </summary>
        private List<ImageGroup> GroupByFilePath(List<ImageData> dataList)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                List<ImageGroup> imageGroupList = new List<ImageGroup>();

                ImageGroup imageGroup = null;
                foreach (ImageData image in dataList)
                {
                    string fullDirectoryName = Path.GetDirectoryName(image.OriginalFilePath);

                    // Groups by directory and drive together, so the same path on different drives
                    // forms separate groups. LastOrDefault matches an existing group even if the
                    // images are not next to each other.
                    imageGroup = imageGroupList.LastOrDefault(x => x.GroupName == fullDirectoryName && x.DriverIndex == image.DriveIndex);
                    if (imageGroup == null)
                    {
                        // Drive index is set only here. Date groups keep the default 0.
                        imageGroup = new ImageGroup()
                        {
                            GroupName = fullDirectoryName,
                            DriverIndex = image.DriveIndex,
                            ImageList = new List<ImageData>()
                        };
                        imageGroupList.Add(imageGroup);
                    }
                    imageGroup.ImageList.Add(image);
                }

                return imageGroupList;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.Unknown, "GroupByFilePath error", ex);
            }
            finally 
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        
        }

        /// <summary>
        /// Groups images by their original capture date as formatted text, in first-met order, and
        /// optionally reverses the group order.
        /// </summary>
        private List<ImageGroup> GroupByDate(List<ImageData> dataList, bool isReverse)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                List<ImageGroup> imageGroupList = new List<ImageGroup>();

                ImageGroup imageGroup = null;

                for (int i = 0; i <= dataList.Count - 1; i++)
                {
                    // The format string comes from the string table. Grouping compares the
                    // formatted text, so the group key keeps only what that format keeps of the
                    // date.
                    string dateFormat = StringTable.GetInstance().GetString(2020);
                    // Images without a DateTimeOriginal share one group with an empty name.
                    imageGroup = imageGroupList.LastOrDefault(x => x.GroupName == (dataList[i].MetaData.DateTimeOriginal.HasValue ? dataList[i].MetaData.DateTimeOriginal.Value.Date.ToString(dateFormat) : string.Empty));
                    if (imageGroup == null)
                    {
                        // ImageList comes from the field initialiser of ImageGroup, so Add below
                        // works without setting it.
                        imageGroup = new ImageGroup
                        {
                            GroupName = dataList[i].MetaData.DateTimeOriginal.HasValue ? dataList[i].MetaData.DateTimeOriginal.Value.Date.ToString(dateFormat) : string.Empty,
                        };
                        imageGroupList.Add(imageGroup);
                    }

                    imageGroup.ImageList.Add(dataList[i]);
                }

                // Group order is reversed here; the image order inside each group is left as the
                // sort produced it.
                if (isReverse == true)
                {
                    imageGroupList.Reverse();
                }

                return imageGroupList;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.Unknown, "GroupByDate error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Check run before each selection. The arguments are the count as it would be after the
        /// image, a flag shared by ref across calls in one pass, and a per-caller option. Returning
        /// false stops the pass.
        /// </summary>
        public delegate bool CheckImageCountHandler(int param1, ref bool param2, bool param3);

        /// <summary>
        /// Selects every image that is not broken, in list order, until the check callback refuses.
        /// A null callback selects all of them.
        /// </summary>
        public void SelectAll(CheckImageCountHandler beforeSelectedCheckFunction)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                int totalImageCount = this._imageList.Count;

                // Counted over the whole list first, so the callback sees totals that include
                // earlier selections.
                int lastSelectedImageCount = 0;
                foreach (ImageData image in this._imageList)
                {
                    if (image.IsSelected)
                    {
                        lastSelectedImageCount++;
                    }
                }
                bool passCheck = true;
                for (int i = 0; i < totalImageCount; i++)
                {
                    var image = this._imageList[i];
                    // Broken images are skipped without calling the callback and without changing
                    // the count.
                    if (!image.BrokenImage)
                    {
                        if (image.IsSelected == false)
                        {
                            lastSelectedImageCount++;
                        }
                        // The callback sees the count as it would be after this image. Returning
                        // false stops here and leaves this and later images unselected. passCheck
                        // is shared across calls by ref.
                        if (beforeSelectedCheckFunction != null && beforeSelectedCheckFunction.Invoke(lastSelectedImageCount, ref passCheck, false) == false)
                        {
                            break;
                        }

                        image.IsSelected = true;


                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Clears the selection on every image, broken ones included, with no check.
        /// </summary>
        public void UnselectAll()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
                foreach (ImageData image in this._imageList)
                {
                    image.IsSelected = false;
                }
            }
            finally 
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Changes the static box flag at once and repaints. The field keeps the choice for later
        /// page builds.
        /// </summary>
        public void ShowFileName(bool isShow)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
            this._isShowFileName = isShow;
            ThumbnailBox.IsShowFileName = isShow;
            this.Refresh();
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
        }

        /// <summary>
        /// Closes the loader, then the copier, then the analyzer. Null controllers are skipped.
        /// </summary>
        public void CloseAllThread()
        {
            this.CloseThumbnailLoadThread();
            this.CloseImageCopyThread();
            this.CloseThumbnailAnalizeThread();
        }

        public void CloseThumbnailLoadThread()
        {
            if (this._thLtc != null)
            {
                this._thLtc.CloseProcess();
            }
        }

        public void CloseImageCopyThread()
        {
            if (this._thCic != null)
            {
                this._thCic.CloseProcess();
            }
        }

        public void CloseThumbnailAnalizeThread()
        {
            if (this._thtAic != null)
            {
                this._thtAic.CloseProcess();
            }
        }

        /// <summary>
        /// Detaches this selector from the controllers' events without stopping them.
        /// </summary>
        public void UnLoadThreadEventHandler()
        {
            if (this._thLtc != null)
            {
                this._thLtc.LoadTask -= new EventHandler(this._thLtc_LoadTask);
                this._thLtc.ThreadCompleted -= new EventHandler(this.ThreadComplete);
            }

            if (this._thCic != null)
            {
                this._thCic.ThreadCompleted -= new EventHandler(this.ThreadComplete);
            }

            if (this._thtAic != null)
            {
                this._thtAic.AnalyzedTask -= new EventHandler(this._thtAic_AnalyzedTask);
                this._thtAic.ThreadComplete -= new EventHandler(this.ThreadComplete);
            }
        }

        /// <summary>
        /// Attaches to each existing controller. Removing first keeps one subscription even if this
        /// is called repeatedly.
        /// </summary>
        public void LoadThreadEventHandler()
        {
            if (this._thLtc != null)
            {
                this._thLtc.LoadTask -= new EventHandler(this._thLtc_LoadTask);
                this._thLtc.LoadTask += new EventHandler(this._thLtc_LoadTask);
                this._thLtc.ThreadCompleted -= new EventHandler(this.ThreadComplete);
                this._thLtc.ThreadCompleted += new EventHandler(this.ThreadComplete);
            }

            if (this._thCic != null)
            {
                this._thCic.ThreadCompleted -= new EventHandler(this.ThreadComplete);
                this._thCic.ThreadCompleted += new EventHandler(this.ThreadComplete);
            }

            if (this._thtAic != null)
            {
                this._thtAic.AnalyzedTask -= new EventHandler(this._thtAic_AnalyzedTask);
                this._thtAic.AnalyzedTask += new EventHandler(this._thtAic_AnalyzedTask);
                this._thtAic.ThreadComplete -= new EventHandler(this.ThreadComplete);
                this._thtAic.ThreadComplete += new EventHandler(this.ThreadComplete);
            }
        }

        /// <summary>
        /// Disposes designer components. Boxes, panels and worker controllers are released by their
        /// own methods, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Removes by index and then disposes. Callers walk the index downward so the later indices
        /// stay valid.
        /// </summary>
        protected virtual void RemoveEachThumbnailBoxInCurrentPanel(Panel currentPanel, int currentIndex)
        {
            ThumbnailBox item = (ThumbnailBox)currentPanel.Controls[currentIndex];
            currentPanel.Controls.RemoveAt(currentIndex);
            DisposeThumbnailBox(item);
        }

        /// <summary>
        /// Derived selectors use these pairs to wire box events that base page building leaves
        /// alone.
        /// </summary>
        protected void RemovePbRotateButtonClickedHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.RotateButtonClicked -= this.pb_RotateButtonClicked;
            }
        }

        protected void AddPbRotateButtonClickedHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.RotateButtonClicked += this.pb_RotateButtonClicked;
            }
        }

        protected void RemovePbBeforeThumbnailSelectHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.BeforeThumbnailSelectedChanged -= this.pb_BeforeThumbnailSelect;
            }
        }

        protected void AddPbBeforeThumbnailSelectHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.BeforeThumbnailSelectedChanged += this.pb_BeforeThumbnailSelect;
            }
        }

        /// <summary>
        /// The index argument is not used by the base factories. Derived classes may use it.
        /// </summary>
        protected virtual ThumbnailBox CreateThumbnailBoxInstanceSmall(int index)
        {
            return new ThumbnailBox();
        }

        protected virtual ThumbnailBox CreateThumbnailBoxInstanceLarge(int index)
        {
            return new ThumbnailBoxLarge();
        }

        /// <summary>
        /// File name without folder, taken from the original path of the image at that list index.
        /// </summary>
        protected virtual string GetCurrentFileName(int index)
        {
            return Path.GetFileName(this._imageList[index].OriginalFilePath);
        }

        protected virtual void ShowNoImgThumbBoxBackGround(int thumbBoxCountInCurrentPage, List<ThumbnailBox> thumbnailBoxList)
        {
        }

        /// <summary>
        /// Builds a loader over the list held at this moment, wires it and starts it.
        /// </summary>
        public virtual void StartLoadThumbnailThread()
        {
            // A new controller is created on each call; the previous one is not closed here.
            this._thLtc = new ThreadLoadThumbnailController(this._imageList);
            this._thLtc.LoadTask += new EventHandler(this._thLtc_LoadTask);
            this._thLtc.ThreadCompleted += new EventHandler(this.ThreadComplete);
            this._thLtc.StartProcess();
        }

        /// <summary>
        /// Copy worker over the current list, wired only for completion.
        /// </summary>
        protected virtual void StartCopyImageThread()
        {
            this._thCic = new ThreadCopyImageController(this._imageList);
            this._thCic.ThreadCompleted += new EventHandler(this.ThreadComplete);
            this._thCic.StartProcess();
        }

        /// <summary>
        /// Queues the whole list with the flag set to true and then opens the worker. The guard is
        /// reset so page-driven queueing can run again.
        /// </summary>
        protected virtual void StartAnalyzeImageThread()
        {
            _isAllAnalyzeItemAdded = false;

            this._thtAic = new ThreadIOAnalyzeController();
            this._thtAic.ThreadComplete += new EventHandler(this.ThreadComplete);
            this._thtAic.AnalyzedTask += new EventHandler(this._thtAic_AnalyzedTask);
            this._thtAic.AddImageAnalyzeTaskList(this._imageList, true);
            this._thtAic.OpenProcess(false);
        }

        /// <summary>
        /// Only the loader starts here. Copy and analysis workers stay null until
        /// StartProcessAfterEnlargeBtnClicked or a derived override starts them.
        /// </summary>
        protected virtual void InitialThumbnailSelectorOnLoad()
        {
            this.StartLoadThumbnailThread();
            // First page goes into _currentPanel with move 0, and page building makes it the
            // displayed panel.
            this.CreatePictureBoxNextPage(this._currentpList, this._currentPanel, 0);
        }

        /// <summary>
        /// Called during layout after centering. Empty here.
        /// </summary>
        protected virtual void SetFixBlank()
        {
        }

        protected virtual void SetPBAssistBoxNumber(ThumbnailBox thumbBox, int i)
        {
        }

        /// <summary>
        /// Works out a box's tab shape from its position in its group. Groups are scanned in order
        /// and the first one holding the ImageID wins. currentImageIndex is not used here.
        /// </summary>
        protected virtual ThumbailBaseType GetCurrentImageType(ImageData currentImageData, bool isFirstItemInPage, int currentImageIndex)
        {
             int index = -1;
            foreach (ImageGroup imageGroup in this._imageGroupList)
            {
                index = -1;
                // Matches by ImageID. An image found in no group throws ImageGroupNotFound, so
                // groups must be rebuilt by Sort before pages are built.
                index = imageGroup.ImageList.FindIndex(x => x.ImageID() == currentImageData.ImageID());
                if (index != -1)
                {
                    // A group of one always gets a full tab, whatever its page position.
                    if (imageGroup.ImageList.Count == 1)
                    {
                        return ThumbailBaseType.SingleWithTab;
                    }

                    if (index == 0)
                    {
                        return ThumbailBaseType.LeftWithTab;
                    }
                    
                    // The last item of a group shows a tab only when it opens a page.
                    if (index == imageGroup.ImageList.Count - 1)
                    {
                        if (isFirstItemInPage == true)
                        {
                            return ThumbailBaseType.RightWithTab;
                        }
                        else
                        {
                            return ThumbailBaseType.Right;
                        }
                    }

                    // Example: in a group of 5, index 2 opening a page gives MiddleWithTab, and
                    // otherwise Middle.
                    if (isFirstItemInPage == true)
                    {
                        return ThumbailBaseType.MiddleWithTab;
                    }

                    return ThumbailBaseType.Middle;
                }
            }

            throw new ServiceAppException(Errorlevel.Error, ErrorCode.ImageGroupNotFound, "Not found ImageGroup");
        }

        /// <summary>
        /// Gives the group title to the same boxes that GetCurrentImageType gives a tab, and an
        /// empty title to the rest.
        /// </summary>
        protected virtual string GetCurrentImageTitle(ImageData currentImageData, bool isFirstItemInPage)
        {
            int index = -1;
            bool isFirstImageInGroup = false;

            foreach (ImageGroup imageGroup in this._imageGroupList)
            {
                index = imageGroup.ImageList.FindIndex(x => x.ImageID() == currentImageData.ImageID());
                if (index != -1)
                {
                    if (imageGroup.ImageList.Count == 1)
                    {
                        isFirstImageInGroup = true;
                    }
                    else
                    {
                        if (index == 0)
                        {
                            isFirstImageInGroup = true;
                        }
                        else
                        {
                            if (index == imageGroup.ImageList.Count - 1)
                            {
                                if (isFirstItemInPage == true)
                                {
                                    isFirstImageInGroup = true;
                                }
                                else
                                {
                                    isFirstImageInGroup = false;
                                }
                            }
                            else
                            {
                                if (isFirstItemInPage == true)
                                {
                                    isFirstImageInGroup = true;
                                }
                                else
                                {
                                    isFirstImageInGroup = false;
                                }
                            }
                        }
                    }
                    
                    if (isFirstImageInGroup == true)
                    {
                        // Date groups already hold display text, so their name is used as it is.
                        if (this._currentSorttype == SortType.DateTimeOriginal || this._currentSorttype == SortType.DateTimeOriginalReverse)
                        {
                            return imageGroup.GroupName;
                        }
                        else
                        {
                            // For file-name sorting the title is the last folder name of the group
                            // path.
                            DirectoryInfo directoryInfo = new DirectoryInfo(imageGroup.GroupName);
                            return directoryInfo.Name;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            throw new ServiceAppException(Errorlevel.Error, ErrorCode.ImageGroupNotFound, "Not found ImageGroup");
        }

        /// <summary>
        /// These pairs attach and detach the enlarge handlers. Add removes first so repeated calls
        /// never double up.
        /// </summary>
        protected void RemoveBeforeEnlargeHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.BeforeEnlarge -= this.tb_BeforeEnlarge;
            }
        }

        protected void AddBeforeEnlargeHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.BeforeEnlarge -= this.tb_BeforeEnlarge;
                tb.BeforeEnlarge += this.tb_BeforeEnlarge;
            }
        }

        protected void RemoveAfterEnlargeHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.AfterEnlarge -= this.tb_AfterEnlarge;
            }
        }

        protected void AddAfterEnlargeHandler(ThumbnailBox tb)
        {
            if (tb != null)
            {
                tb.AfterEnlarge -= this.tb_AfterEnlarge;
                tb.AfterEnlarge += this.tb_AfterEnlarge;
            }
        }

        /// <summary>
        /// Raised after the selector has rebuilt itself following an enlarge, or right away when it
        /// has no parent form.
        /// </summary>
        public event EventHandler AfterEnlarged
        {
            add
            {
                this.AfterEnlargedHandler += value;
            }
            remove
            {
                this.AfterEnlargedHandler -= value;
            }
        }

        /// <summary>
        /// Raised after handlers and threads have been shut down and the boxes hidden.
        /// </summary>
        public event EventHandler BeforeEnlarged
        {
            add
            {
                this.BeforeEnlargedHandler += value;
            }
            remove
            {
                this.BeforeEnlargedHandler -= value;
            }
        }

        /// <summary>
        /// The sender is treated as the ImageData that was enlarged. A sender that is not in the
        /// list gives page 0.
        /// </summary>
        private void tb_AfterEnlarge(object sender, EventArgs e)
        {
            // Without a parent form the rebuild is skipped, but the event below is still raised.
            if (this.ParentForm != null)
            {
                ImageData currentItemData = sender as ImageData;
                // Returns to the page holding the enlarged image, then restarts the threads and
                // rebuilds that page.
                int currentPageNumber = this._imageList.IndexOf(currentItemData) / this._imageCountPerPage;
                int targetIndex = currentPageNumber * _imageCountPerPage;

                this.ScrollToSpecifiedPage(targetIndex);
                
                this.LoadImageEventHandler();
                // Starts new load, analysis and copy controllers, so controllers closed before
                // enlarging are not reused.
                this.StartProcessAfterEnlargeBtnClicked();
                this.ReCreatePage();

                // The rebuilt boxes are shown again, undoing the hide done before enlarging.
                this.SetThumbnailBoxVisible(true);
            }
            
            if (this.AfterEnlargedHandler != null)
            {
                this.AfterEnlargedHandler.Invoke(sender, e);
            }
        }

        private void tb_BeforeEnlarge(object sender, EventArgs e)
        {
            // Before enlarging, all handlers are detached and the threads are closed.
            // tb_AfterEnlarge starts new threads.
            this.UnLoadImageEventHandler();
            this.UnLoadThreadEventHandler();
            this.CloseAllThread();
            this.SetThumbnailBoxVisible(false);

            if (this.BeforeEnlargedHandler != null)
            {
                this.BeforeEnlargedHandler.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Shows or hides only the boxes on the displayed page. A null list is skipped.
        /// </summary>
        private void SetThumbnailBoxVisible(bool visible)
        {
            List<ThumbnailBox> currentList = this.GetCurrentDataList();
            if (currentList != null)
            {
                foreach (ThumbnailBox tb in currentList)
                {
                    tb.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Handles one finished analysis on the UI thread. It refreshes marks when the image is on
        /// screen, queues the rest once the page is done, updates group recommendations and checks
        /// for overall completion.
        /// </summary>
        private void _thtAic_AnalyzedTask(object sender, EventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                BeginInvoke(new EventHandler(this._thtAic_AnalyzedTask), new object[] { sender, e });
                return;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);
            ImageData analyzedImage = sender as ImageData;

            bool isCurrentPageItem = false;
            List<ThumbnailBox> currentList = this.GetCurrentDataList();
            // Boxes with no ImageSource are dropped, so the ImageID lookup below cannot hit null.
            currentList.RemoveAll(x => x.ImageSource == null);
            isCurrentPageItem = currentList.Exists(x => x.ImageSource.ImageID() == analyzedImage.ImageID());
            LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("isCurrentPageItem={0}", isCurrentPageItem.ToString()));

            if (isCurrentPageItem)
            {
                // Similarity mode counts a page as done by its neighbour results. Otherwise a page
                // is done when its AnalysisId values are set.
                if (this.CanAnalyzeSimilar == true && (this._currentSorttype == SortType.DateTimeOriginalReverse || this._currentSorttype == SortType.DateTimeOriginal))
                {
                    this._similarGroupingManager.SetThumbailBaseTypeBySimilarDecision(analyzedImage, this.GetCurrentDataList(), this._currentStartIndex);

                    bool isAllItemInPageAanlyzied = true;
                    // Example: with 12 items, index 0 needs only the result for index 1, and index
                    // 11 needs only the one for index 10.
                    for (int i = this._currentStartIndex; i <= this._currentStartIndex + this._currentDisplayCount - 1; i++)
                    {
                        // An item counts as analysed once SimilarResult holds both neighbours. The
                        // first and last items need only one.
                        if ((i >= 1 && !this._imageList[i].SimilarResult.ContainsKey(this._imageList[i - 1].ImageID()))
                            || (i <= this._imageList.Count - 2 && !this._imageList[i].SimilarResult.ContainsKey(this._imageList[i+1].ImageID())))
                        {
                            isAllItemInPageAanlyzied = false;
                            break;
                        }
                    }

                    // Once the visible page is fully analysed, the rest of the list is queued just
                    // once. CreatePictureBox* resets the flag after suspending the analyzer.
                    if (isAllItemInPageAanlyzied == true && this._isAllAnalyzeItemAdded == false)
                    {
                        List<ImageData> imageDataList = new List<ImageData>();
                        for (int i = 0; i <= this._imageList.Count - 1; i++)
                        {
                            if ((i >= 1 && !this._imageList[i].SimilarResult.ContainsKey(this._imageList[i - 1].ImageID()))
                                || (i <= this._imageList.Count - 2 && !this._imageList[i].SimilarResult.ContainsKey(this._imageList[i + 1].ImageID())))
                            {
                                imageDataList.Add(this._imageList[i]);
                            }
                        }

                        this.AddAnalyzeImage(imageDataList, this._imageList);
                        this._isAllAnalyzeItemAdded = true;
                    }
                }
                else
                {
                    // Outside similarity mode an item counts as pending while its AnalysisId is 0
                    // and it is not broken.
                    bool isAllItemInPageAanlyzied = true;
                    for (int i = this._currentStartIndex; i <= this._currentStartIndex + this._currentDisplayCount - 1; i++)
                    {
                        if (this._imageList[i].AnalysisId == 0 && this._imageList[i].BrokenImage == false)
                        {
                            isAllItemInPageAanlyzied = false;
                        }
                    }

                    if (isAllItemInPageAanlyzied == true && this._isAllAnalyzeItemAdded == false)
                    {
                        List<ImageData> imageDataList = new List<ImageData>();
                        for (int i = 0; i <= this._imageList.Count - 1; i++)
                        {
                            if (this._imageList[i].AnalysisId == 0 && this._imageList[i].BrokenImage == false)
                            {
                                imageDataList.Add(this._imageList[i]);
                            }
                        }

                        // Queues every pending image across the list once the visible page needs
                        // nothing more.
                        this.AddAnalyzeImage(imageDataList, this._imageList);
                        this._isAllAnalyzeItemAdded = true;
                    }
                }
            }

            if (this.CanAnalyzeSimilar == true)
            {
                if (this._currentSorttype == SortType.DateTimeOriginalReverse || this._currentSorttype == SortType.DateTimeOriginal)
                {
                    // Recommendations are set once the manager reports that the image's similar
                    // group is complete.
                    if (this._similarGroupingManager.IsCurrentSimilarGroupCompleted(analyzedImage) == true)
                    {
                        this._similarGroupingManager.SetRecommendImageInGroup(analyzedImage);
                    }
                }
            }

            bool isAllImageAanlyzied = false;
            // Images that are not broken and still have AnalysisId 0 are treated as not yet
            // analysed.
            int count = this._imageList.Count(x => x.AnalysisId == 0 && x.BrokenImage == false);
            // This checks the sort type saved in ServiceData, not _currentSorttype. Sort writes
            // both.
            if (ServiceData.GetInstance().CommonData.ScreenData.ThumbnailSortType == SortType.FileName || this.CanAnalyzeSimilar == false)
            {
                isAllImageAanlyzied = count == 0;
                if (isAllImageAanlyzied)
                {
                    if (this.AllImageAnalyzedHandler != null)
                    {
                        this.AllImageAnalyzedHandler.Invoke();
                    }
                }
            }
            else
            {
                // Under similarity mode, completion also needs every neighbour comparison present.
                if (count == 0)
                {
                    bool isAllItemAnalysized = true;
                    for (int i = 0; i <= this._imageList.Count - 1; i++)
                    {
                        if ((i >= 1 && !this._imageList[i].SimilarResult.ContainsKey(this._imageList[i - 1].ImageID()))
                            || (i <= this._imageList.Count - 2 && !this._imageList[i].SimilarResult.ContainsKey(this._imageList[i + 1].ImageID())))
                        {
                            isAllItemAnalysized = false;
                            break;
                        }
                    }

                    if (isAllItemAnalysized && this.AllImageAnalyzedHandler != null)
                    {
                        this.AllImageAnalyzedHandler.Invoke();
                    }
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
        }

        /// <summary>
        /// Called once per box after ImageSource is set, with the one-based index. Empty here.
        /// </summary>
        protected virtual void InitialThumbnailBoxProperty(ThumbnailBox tb, int index)
        {
        }

        /// <summary>
        /// Selects the non-broken images on the visible page, in order, until the callback refuses.
        /// The count passed starts from the selections across the whole list.
        /// </summary>
        public void SelectCurrentPage(CheckImageCountHandler beforeSelectedCheckFunction, bool checkBookMaxImageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                int lastSelectedImageCount = 0;
                foreach (ImageData image in this._imageList)
                {
                    if (image.IsSelected)
                    {
                        lastSelectedImageCount++;
                    }
                }
                bool passCheck = true;
                // Covers only the items shown on the current page: _currentDisplayCount entries
                // from _currentStartIndex.
                for (int i = this._currentStartIndex; i <= this._currentStartIndex + this._currentDisplayCount - 1; i++)
                {
                    var image = this._imageList[i];
                    if (!image.BrokenImage)
                    {
                        if (image.IsSelected == false)
                        {
                            lastSelectedImageCount++;
                        }
                        if (beforeSelectedCheckFunction != null && beforeSelectedCheckFunction.Invoke(lastSelectedImageCount, ref passCheck, checkBookMaxImageCount) == false)
                        {
                            break;
                        }

                        image.IsSelected = true;
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Unselects only the images on the visible page, without a callback.
        /// </summary>
        public void UnSelectCurrentPage()
        {
            for (int i = this._currentStartIndex; i <= this._currentStartIndex + this._currentDisplayCount - 1; i++)
            {
                ImageData image = this._imageList[i];
                if (image.IsSelected)
                {
                    image.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Selects recommended images across the whole list, using the per-group flag in similarity
        /// mode and the plain flag otherwise. The callback is asked about every non-broken image
        /// and can stop the pass.
        /// </summary>
        public void SelectRecommendImage(CheckImageCountHandler beforeSelectedCheckFunction, bool checkBookMaxImageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Nolog);

                int lastSelectedImageCount = 0;
                foreach (ImageData image in this._imageList)
                {
                    if (image.IsSelected)
                    {
                        lastSelectedImageCount++;
                    }
                }

                bool passCheck = true;
                for (int i = 0; i <= this._imageList.Count - 1; i++)
                {
                    var image = this._imageList[i];
                    if (!image.BrokenImage)
                    {
                        if (this.CanAnalyzeSimilar == true)
                        {
                            if (this._currentSorttype == SortType.DateTimeOriginalReverse || this._currentSorttype == SortType.DateTimeOriginal)
                            {
                                // Under similarity mode the per-group flag is used. The callback
                                // runs for every non-broken image, whether or not it gets
                                // selected.
                                if (image.RecommendedImageInGroup == true && image.IsSelected == false)
                                {
                                    lastSelectedImageCount++;
                                }

                                if (beforeSelectedCheckFunction != null && beforeSelectedCheckFunction.Invoke(lastSelectedImageCount, ref passCheck, checkBookMaxImageCount) == false)
                                {
                                    break;
                                }

                                if (image.RecommendedImageInGroup == true && image.IsSelected == false)
                                {
                                    image.IsSelected = true;
                                }
                                continue;
                            }
                        }

                        // Outside similarity mode, the callback likewise runs for each non-broken
                        // image, even one that will not be selected.
                        if (image.RecommendedImage == true && image.IsSelected == false)
                        {
                            lastSelectedImageCount++;
                        }

                        if (beforeSelectedCheckFunction != null && beforeSelectedCheckFunction.Invoke(lastSelectedImageCount, ref passCheck, checkBookMaxImageCount) == false)
                        {
                            break;
                        }

                        if (image.RecommendedImage == true && image.IsSelected == false)
                        {
                            image.IsSelected = true;
                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// Clears the selection only on images carrying the recommendation flag of the current
        /// mode. Broken images are not skipped.
        /// </summary>
        public void UnSelectRecommendImage()
        {
            for (int i = 0; i <= this._imageList.Count - 1; i++)
            {
                ImageData image = this._imageList[i];

                 if (this.CanAnalyzeSimilar == true)
                 {
                    if (this._currentSorttype == SortType.DateTimeOriginalReverse || this._currentSorttype == SortType.DateTimeOriginal)
                    {
                        if (image.RecommendedImageInGroup == true && image.IsSelected == true)
                        {
                            image.IsSelected = false;
                        }

                        continue;
                    }
                 }   
                
                if (image.RecommendedImage == true && image.IsSelected == true)
                {
                    image.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Empties every image's neighbour results and clears per-group recommendations, so
        /// similarity completion starts again from nothing.
        /// </summary>
        public void ClearSimilarResult()
        {
            if (this._imageList != null)
            {
                this._imageList.ForEach(x => { x.SimilarResult.Clear(); });
            }

            this.ClearRecommendImageInGroup();
        }

        private void ClearRecommendImageInGroup()
        {
            if (this._imageList != null)
            {
                this._imageList.ForEach(x => { x.RecommendedImageInGroup = false; });
            }
        }

        /// <summary>
        /// Starts the loader first, then the analyzer, then the copier. Each one replaces the
        /// previous controller field.
        /// </summary>
        protected virtual void StartProcessAfterEnlargeBtnClicked()
        {
            this.StartLoadThumbnailThread();
            this.StartAnalyzeImageThread();
            this.StartCopyImageThread();
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.scrollBar = new ServiceApp.Common.CustomUserControl.CustomScrollbar();
            this.panelBase = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.scrollBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(572, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(63, 540);
            this.panel1.TabIndex = 1;
            // 
            // scrollBar
            // 
            this.scrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollBar.IsSimpleMode = false;
            this.scrollBar.LargeChange = 10;
            this.scrollBar.Location = new System.Drawing.Point(0, 0);
            this.scrollBar.Maximum = 100;
            this.scrollBar.Minimum = 0;
            this.scrollBar.MinimumSize = new System.Drawing.Size(44, 286);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(63, 534);
            this.scrollBar.SmallChange = 1;
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Value = 0;
            // 
            // panelBase
            // 
            this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBase.BackColor = System.Drawing.Color.White;
            this.panelBase.Location = new System.Drawing.Point(0, 0);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(572, 540);
            this.panelBase.TabIndex = 2;
            // 
            // ThumbnailSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.panel1);
            this.Name = "ThumbnailSelector";
            this.Size = new System.Drawing.Size(635, 540);
            this.Load += new System.EventHandler(this.ThumbnailSelecter_Load);
            this.SizeChanged += new System.EventHandler(this.ThumbnailSelector_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// A named set of images: one date string or one folder, plus the drive index for folders.
        /// </summary>
        public class ImageGroup
        {
            private string _groupName = string.Empty;
            /// <summary>
            /// Starts non-null, so grouping code can add images without creating the list.
            /// </summary>
            private List<ImageData> _imageList = new List<ImageData>();
            /// <summary>
            /// Set only by folder grouping, where it keeps the same path on different drives apart.
            /// </summary>
            private int _driverIndex;

            public string GroupName
            {
                get
                {
                    return _groupName;
                }
                set
                {
                    _groupName = value;
                }
            }

            public int DriverIndex
            {
                get
                {
                    return _driverIndex;
                }

                set
                {
                    _driverIndex = value;
                }
            }

            public List<ImageData> ImageList
            {
                get
                {
                    return _imageList;
                }
                set
                {
                    _imageList = value;
                }
            }
        }
    }
}
