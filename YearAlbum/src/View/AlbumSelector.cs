/*
 * Shows album entries as a paged grid of AlbumBox thumbnails on top of ThumbnailSelector, adding
 * per-slot shadow images, a shared label image, and edit and delete buttons whose clicks are
 * passed on as events. Callers set sizes and image paths through the write-only properties before
 * load. InitialThumbnailSelectorOnLoad then applies them, computes the layout and loads one shadow
 * image per page slot, and InitialThumbnailBoxProperty wires up each box. Thumbnails load on a
 * ThreadLoadThumbnailController whose completion returns to the UI thread, where one error code
 * closes the container. Sizes, the label image and the shadow images live in static fields, so
 * every instance shares them.
 */
namespace YearAlbum.View
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using ServiceApp.Common.Screen;
    using ServiceApp.Common.Template;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using YearAlbum;
    using YearAlbum.Controller;
    using YearAlbum.Utility;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

    public class AlbumSelector : ThumbnailSelector
    {
        /// <summary>
        /// One image per slot on a page, in slot order; InitialThumbnailBoxProperty picks an entry
        /// by the box's position within the current page.
        /// </summary>
        private static List<Image> _shadowImageList = new List<Image>();
        private const int DELETE_SCROLL_COUNT = 1;
        private IContainer components;
        private static System.Drawing.Size _scrollBarSize;
        private static System.Drawing.Size _panelBaseSize;
        private static string _labelImagePath;
        private static System.Drawing.Image _labelImage;
        public string _upperShadowImagePath;
        public string _lowerShadowImagePath;
        #region Event Definition

        /// <summary>
        /// Raised for every box each time it is set up, after its shadow and label images are
        /// assigned, so a subscriber can override them.
        /// </summary>
        public event SetAlbumBoxPropertiesHandler SetAlbumBoxProperties;

        public event EventHandler EditButtonClicked;

        /// <summary>
        /// Subscribers may set Cancel to keep the item; the list is then left untouched.
        /// </summary>
        public event CancelEventHandler DelButtonClicked;

        /// <summary>
        /// Raised in place of an exception when a delete fails, since btnDel_Click does not
        /// rethrow.
        /// </summary>
        public event EventHandler DelButtonErrorHandler;

        /// <summary>
        /// Raised after a delete attempt whether or not it was cancelled, but not when the delete
        /// failed.
        /// </summary>
        public event EventHandler AfterDelButtonClicked;
        #endregion
        public delegate void SetAlbumBoxPropertiesHandler(AlbumBox albumBox);

        /// <summary>
        /// Makes both panels transparent so whatever lies behind the selector shows through between
        /// the boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.panelBase.BackColor = Color.Transparent;
            this.panel1.BackColor = Color.Transparent;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public AlbumSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stored in a static field, so setting it on any instance changes the size for all; it is
        /// read when the selector loads, so set it before that.
        /// </summary>
        public System.Drawing.Size ScrollBarSize
        {
            set
            {
                _scrollBarSize = value;
            }
        }

        public System.Drawing.Size PanelBaseSize
        {
            set
            {
                _panelBaseSize = value;
            }
        }

        public string LabelImagePath
        {
            set
            {
                _labelImagePath = value;
            }
        }

        /// <summary>
        /// Unlike the other path, this writes an instance field; it is a composite format string
        /// whose {0} receives a 1-based column number.
        /// </summary>
        public string UpperShadowImagePath
        {
            set
            {
                _upperShadowImagePath = value;
            }
        }

        public string LowerShadowImagePath
        {
            set
            {
                _lowerShadowImagePath = value;
            }
        }

        /// <summary>
        /// Assigning a new list disposes every image in the old one and empties it before the swap.
        /// </summary>
        public static List<Image> ShadowImageList
        {
            get
            {
                return _shadowImageList;
            }
            set
            {
                if (_shadowImageList != null)
                {
                    foreach (System.Drawing.Image im in _shadowImageList)
                    {
                        if (im != null)
                        {
                            im.Dispose();
                        }
                    }
                    _shadowImageList.Clear();
                }
                _shadowImageList = value;
            }
        }

        /// <summary>
        /// Returning false turns off the base selector's animation for album pages.
        /// </summary>
        protected override bool AnimationEnable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Applies the stored sizes and label image, points the first image group at DataList, then
        /// builds the shadow images for one page.
        /// </summary>
        protected override void InitialThumbnailSelectorOnLoad()
        {
            this.scrollBar.Size = _scrollBarSize;
            this.panelBase.Size = _panelBaseSize;

            if (!string.IsNullOrEmpty(_labelImagePath))
            {
                _labelImage = System.Drawing.Image.FromFile(_labelImagePath);
            }
            // A new group is always appended, but only the group at position 0 receives DataList.
            if (ImageGroupList == null)
            {
                ImageGroupList = new List<ImageGroup>();
            }
            ImageGroupList.Add(new ImageGroup());

            ImageGroupList[0].ImageList = this.DataList;

            // The shadow loop below reads _rowPerPage and _columnPerPage, so the layout is
            // computed first from the current item count.
            CalculateThumbnailLayout(_imageList.Count);
            List<Image> imageList = new List<Image>();
            if (!string.IsNullOrEmpty(_upperShadowImagePath) &&
                !string.IsNullOrEmpty(_lowerShadowImagePath))
            {
                // Slots in the first row use the upper path and all others the lower path, both
                // numbered from 1; with 2 rows of 3 columns, slots 1 to 3 load upper 1, 2, 3 and
                // slots 4 to 6 load lower 1, 2, 3.
                for (int i = 1; i <= _rowPerPage * _columnPerPage; i++)
                {
                    string path = string.Empty;
                    if (i <= _columnPerPage)
                    {
                        path = string.Format(_upperShadowImagePath, i);
                    }
                    else
                    {
                        path = string.Format(_lowerShadowImagePath, i - _columnPerPage);
                    }
                    Image image = Image.FromFile(path);
                    imageList.Add(image);
                }
            }
            // When either path is empty this assigns an empty list, so boxes get no shadow; either
            // way the previous images are disposed by the setter.
            ShadowImageList = imageList;
            base.InitialThumbnailSelectorOnLoad();
        }

        /// <summary>
        /// Every box gets the same base type, whatever its position on the page.
        /// </summary>
        protected override ThumbailBaseType GetCurrentImageType(ImageData currentImageData, bool isFirstItemInPage, int currentImageIndex)
        {
            return ThumbailBaseType.Middle;
        }

        /// <summary>
        /// Each box this selector creates is an AlbumBox, which InitialThumbnailBoxProperty relies
        /// on when it casts.
        /// </summary>
        protected override ThumbnailBox CreateThumbnailBoxInstanceLarge(int index)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                return new AlbumBox();
            }
            catch (ServiceAppException ex)
            {
                // Application exceptions pass through unchanged; any other exception is logged and
                // wrapped as a fatal one with code -1, the pattern used in each handler here
                // except btnDel_Click.
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "CreateThumbnailBoxInstanceLarge error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        /// <summary>
        /// Sets up a created or reused box for the item at the 1-based index.
        /// </summary>
        protected override void InitialThumbnailBoxProperty(ThumbnailBox tb, int index)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                AlbumBox box = tb as AlbumBox;
                // Removing the handlers before adding them again keeps a reused box from calling
                // btnEdit_Click or btnDel_Click twice per click.
                box.EditButtonClicked -= new EventHandler(this.btnEdit_Click);
                box.DelButtonClicked -= new EventHandler(this.btnDel_Click);
                box.Index = index;
                // Converts the 1-based item index to a slot on the current page; with
                // CurrentStartIndex 6 and index 7 the slot is 0, so the box gets the first shadow
                // image.
                int shadowImageIndex = index - this.CurrentStartIndex - 1;
                if (_shadowImageList.Count > 0 && _shadowImageList.Count > shadowImageIndex)
                {
                    box.ShadowImage = _shadowImageList[shadowImageIndex];
                }
                box.LabelImage = _labelImage;

                if (this.SetAlbumBoxProperties != null)
                {
                    this.SetAlbumBoxProperties(box);
                }
                box.EditButtonClicked += new EventHandler(this.btnEdit_Click);
                box.DelButtonClicked += new EventHandler(this.btnDel_Click);
                // Called last, after the subscriber has adjusted the box and the handlers are
                // attached.
                box.UpdateButtonStatus();
            }
            catch (ServiceAppException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "InitialThumbnailBoxProperty error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        /// <summary>
        /// Loads thumbnails for _imageList in the background; LoadTask and ThreadCompleted fire
        /// from the loader and are marshalled back to the UI thread by their handlers.
        /// </summary>
        public override void StartLoadThumbnailThread()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                this._thLtc = new ThreadLoadThumbnailController(this._imageList);
                this._thLtc.LoadTask += new EventHandler(_thLtc_LoadTask);
                this._thLtc.ThreadCompleted += new EventHandler(this.ThreadComplete);
                this._thLtc.StartProcess();
            }
            catch (ServiceAppException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "StartLoadThumbnailThread error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        /// <summary>
        /// Empty override, so the base copy stage does nothing for albums.
        /// </summary>
        protected override void StartCopyImageThread()
        {
        }

        /// <summary>
        /// Empty override, so the base analysis stage does nothing for albums.
        /// </summary>
        protected override void StartAnalyzeImageThread()
        {
        }

        protected void _thLtc_LoadTask(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                if (base.InvokeRequired)
                {
                    // Re-enters on the UI thread, passing the loaded item along as the sender.
                    base.BeginInvoke(new EventHandler(this._thLtc_LoadTask), new object[] { sender });
                }
                else
                {
                    ImageData dd = (ImageData)sender;
                }
            }
            catch (ServiceAppException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "_thLtc_LoadTask error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        private void ThreadComplete(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                // The completion event comes from the loader thread; re-enter on the UI thread so
                // the popup and form closing run there. A selector whose handle is gone (its screen
                // was left) has no UI thread to re-enter: Mono still reports InvokeRequired there.
                if (base.InvokeRequired && base.IsHandleCreated)
                {
                    base.BeginInvoke(new EventHandler(this.ThreadComplete));
                }
                else
                {
                    // Only error E901017 leads to action: a modal E001 popup with message
                    // Error018, then the container closes with an error exit code; other thread
                    // errors are ignored here.
                    if ((this._thLtc != null) && (this._thLtc.ThreadError != null))
                    {
                        if (((ErrorCode)this._thLtc.ThreadError.ErrorCode) == ErrorCode.E901017)
                        {
                            using (Popup popup = new Popup("E001"))
                            {
                                (popup.CurrentScreen as PopupE001).ErrorMessage = PopupE001.ErrorMessageType.Error018;

                                popup.ShowDialog(this.ParentForm);
                            }
                            // The container is closed only if the parent form still exists and was
                            // not disposed while the popup was open.
                            if ((this.ParentForm != null) && !this.ParentForm.IsDisposed)
                            {
                                MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.ERROR);
                            }
                        }
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "ThreadComplete error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        /// <summary>
        /// Deletes the item behind the clicked box unless a DelButtonClicked subscriber cancels,
        /// then refreshes the page.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                System.ComponentModel.CancelEventArgs cel = new System.ComponentModel.CancelEventArgs();
                cel.Cancel = false;
                if (this.DelButtonClicked != null)
                {
                    this.DelButtonClicked(sender, cel);
                }

                if (!cel.Cancel)
                {
                    AlbumBox box = sender as AlbumBox;
                    // Box indices are 1-based, so a list of 5 items accepts index 5 and removes
                    // the item at position 4.
                    int box_Index = box.Index;
                    if (_imageList.Count >= box_Index)
                    {

                        _imageList.RemoveAt(box_Index - 1);

                        // Scroll bar state is captured before the layout is recomputed for the
                        // smaller list.
                        bool isPreDeleteLastPage = this.scrollBar.Enabled;
                        CalculateThumbnailLayout(_imageList.Count);

                        // When the deleted item was alone on its page, the view moves back one
                        // page; with 6 items per page and CurrentStartIndex 6 it becomes 0, and a
                        // negative result is clamped to 0.
                        if (CurrentDisplayCount == 1 && isPreDeleteLastPage != false)
                        {
                            //1只该页にいる場合
                            CurrentStartIndex = CurrentStartIndex - _imageCountPerPage;
                            if (CurrentStartIndex < 0)
                            {
                                CurrentStartIndex = 0;
                            }
                            ScrollToSpecifiedPage(_imageList[CurrentStartIndex]);
                        }
                        else
                        {
                            // Otherwise the current page is rebuilt in place so the remaining
                            // items close the gap.
                            ReCreatePage();
                        }
                    }
                    else
                    {
                        // Caught by the handler below, so a bad index ends as a
                        // DelButtonErrorHandler call rather than an exception.
                        throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "Index out of AlbumSelector.DataList's range error.");
                    }
                }
                if (this.AfterDelButtonClicked != null)
                {
                    this.AfterDelButtonClicked(this, e);
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                if (this.DelButtonErrorHandler != null)
                {
                    this.DelButtonErrorHandler(this, e);
                }
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                if (this.DelButtonErrorHandler != null)
                {
                    this.DelButtonErrorHandler(this, e);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        /// <summary>
        /// Passes the click on with the AlbumBox as sender, so subscribers can tell which album was
        /// chosen.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001000);
            try
            {
                if (this.EditButtonClicked != null)
                {
                    this.EditButtonClicked(sender, e);
                }
            }
            catch (ServiceAppException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, (ErrorCode)(-1), "btnEdit_Click error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M000001001);
            }
        }

        /// <summary>
        /// Disposes the shadow images, the label image and every ImageData in _imageList; the first
        /// two are static, so other instances lose them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (_shadowImageList != null)
            {
                foreach (Image im in _shadowImageList)
                {
                    if (im != null)
                    {
                        im.Dispose();
                    }
                }
                _shadowImageList.Clear();
            }

            if (_labelImage != null)
            {
                _labelImage.Dispose();
            }
            if (_imageList != null)
            {
                foreach (ImageData baseData in _imageList)
                {
                    if (baseData != null)
                        baseData.Dispose();
                }
                _imageList.Clear();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Recomputes the layout from the current item count and rebuilds the page, for callers
        /// that changed _imageList themselves.
        /// </summary>
        public void UpdateThumbnailSelector()
        {
            this.CalculateThumbnailLayout(_imageList.Count);
            this.ReCreatePage();
        }
    }
}
