/*
 * Fills the image frames of a photo book's front, title and colophon pages.
 * SetFrontTitleLayoutWithReleaseMutex reads the page's layout mode and hands the page to the tile,
 * random or no-photo routine. The random routine keeps its candidate photos in targetImageListNew
 * and its position in RandomStartIndex; a Front compose stores the next unused index there, and a
 * Title pass starts from that stored index, so composing Front before Title makes the title
 * continue the sequence. The colophon routine collects one date text per middle page, then gives
 * each colophon image frame a scaled copy of one middle page's digest photo or preview, removes
 * the frames left over, and renders the colophon preview.
 */
namespace ServiceApp.Common.Controller
{
    using Exception = System.Exception;
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using AlroBex.Core;
    using AlroBex.Utility;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
    using ServiceApp.Common.Helper;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;

    public partial class PhotoBookController
    {
        /// <summary>
        /// Returns false for a null book or for a page type other than Front or Title, and true
        /// when the book has no such page. With composeFlg set it builds images from the photo
        /// files. Without it, it only reloads resized files saved by an earlier compose into frames
        /// that have no ImageData. Any exception is logged and rethrown as a Fatal
        /// ServiceAppException.
        /// </summary>
        private bool SetRandomLayoutImage(PhotoBook photobook, PageType pageType, bool composeFlg)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.StartMethod);
            try
            {
                if (photobook == null)
                {
                    return false;
                }
                if ((pageType != PageType.Front) && (pageType != PageType.Title))
                {
                    return false;
                }
                // SingleOrDefault throws if more than one page has this type, and that exception
                // is wrapped by the catch below.
                Page targetPage = photobook.PageBase.SingleOrDefault<Page>(x => x.Type == pageType);
                if (targetPage == null)
                {
                    return true;
                }
                List<ImageData> imageListInMiddlePage = GetImageListInMiddlePage(photobook);
                if (imageListInMiddlePage.Count == 0)
                {
                    // With no images on any middle page, the page's image frames are removed
                    // instead of being filled.
                    return this.SetNoLayoutImage(photobook, pageType);
                }
                // A reload needs the candidate list from an earlier compose; without one, the call
                // composes instead.
                if (!composeFlg && (this.targetImageListNew == null))
                {
                    composeFlg = true;
                }
                if (composeFlg)
                {
                    // The candidate list is rebuilt on every compose and kept in the field, so
                    // later reload calls and the Title pass index into the same list.
                    this.targetImageListNew = new List<ImageData>();
                    // For a fresh album the candidates are all middle-page images, highest Score
                    // first.
                    if (!CommonData.GetInstance().ScreenData.IsRestartAlbum)
                    {
                        foreach (ImageData data in from x in imageListInMiddlePage
                                                   orderby x.Score descending
                                                   select x)
                        {
                            this.targetImageListNew.Add(data);
                        }
                    }
                    else
                    {
                        // For a restarted album the photos already placed in this page's frames
                        // are reused in frame order, so the restored cover keeps its photos.
                        foreach (Frame frame in targetPage.FrameList)
                        {
                            if (frame.ImageData != null)
                            {
                                this.targetImageListNew.Add(frame.ImageData);
                            }
                        }
                        // If none of the page's frames held an image, the restart case falls back
                        // to the score ordering.
                        if ((this.targetImageListNew == null) || (this.targetImageListNew.Count == 0))
                        {
                            foreach (ImageData data3 in from x in imageListInMiddlePage
                                                        orderby x.Score descending
                                                        select x)
                            {
                                this.targetImageListNew.Add(data3);
                            }
                        }
                    }
                    // Only the local list is cleared; targetImageListNew keeps its own references
                    // to the same ImageData objects.
                    imageListInMiddlePage.Clear();
                }
                int randomStartIndex = 0;
                // Front always starts at candidate 0. Title starts at RandomStartIndex; for
                // example, a Front with 3 image frames stores 3, so the Title's first frame takes
                // candidate 3.
                if (pageType == PageType.Title)
                {
                    randomStartIndex = this.RandomStartIndex;
                }
                if (composeFlg)
                {
                    // A page with no image frames, such as one left by SetNoLayoutImage, gets
                    // clones of the image frames from the selected template page with the same
                    // FilePath.
                    List<Frame> imageFrames = targetPage.FrameList.Where<Frame>(x => x.Type == FrameType.Image).ToList<Frame>();
                    if ((imageFrames == null) || (imageFrames.Count == 0))
                    {
                        Page page = CommonData.GetInstance().TemplateList.SelectedTemplate.PageList.FirstOrDefault<Page>(x => x.FilePath == targetPage.FilePath);
                        List<Frame> templateImageFrames = page.FrameList.Where<Frame>(x => x.Type == FrameType.Image).ToList<Frame>();
                        foreach (Frame templateFrame in templateImageFrames)
                        {
                            Frame item = (Frame)templateFrame.Clone();
                            targetPage.FrameList.Add(item);
                        }
                    }
                }
                // Each image frame takes one candidate, in frame-list order.
                foreach (Frame frame in targetPage.FrameList)
                {
                    if (frame.Type == FrameType.Image)
                    {
                        // The file names combine the page type and the frame Id, so Front and
                        // Title frames with the same Id write to different files; the _Resize file
                        // is what a later reload pass reads back.
                        string resizedPath = Path.Combine(this.ComposeImageFolderPath, pageType + frame.Id.ToString() + "_Resize.yaim");
                        string composedPath = Path.Combine(this.ComposeImageFolderPath, pageType + frame.Id.ToString() + ".yaim");
                        // Past the end of the list the index wraps to 0. With 2 candidates and 3
                        // frames starting at 0, the frames get candidates 0, 1 and 0.
                        if (this.targetImageListNew.Count < randomStartIndex + 1)
                        {
                            randomStartIndex = 0;
                        }
                        string photoPath = this.targetImageListNew[randomStartIndex].CurFilePath;
                        if (composeFlg)
                        {
                            // A square frame counts as landscape, because only width < height
                            // marks it as portrait.
                            uint width = (uint)frame.FrameRect.Width;
                            uint height = (uint)frame.FrameRect.Height;
                            bool isLandscapeFrame = true;
                            if (width < height)
                            {
                                isLandscapeFrame = false;
                            }
                            bool isRotated = false;
                            Bitmap bmp = null;
                            string sourcePath = string.Empty;
                            // A photo whose file is gone is replaced by the image at
                            // MissingImagePath, so the frame still gets a picture.
                            if (File.Exists(photoPath))
                            {
                                sourcePath = photoPath;
                            }
                            else
                            {
                                sourcePath = this.MissingImagePath;
                            }
                            Rectangle trimArea;
                            // The image is disposed before the stream that backs it, because GDI+
                            // needs the stream open for as long as the image is alive.
                            using (FileStream stream = File.OpenRead(sourcePath))
                            {
                                using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream, false, false))
                                {
                                    // A landscape frame with a portrait photo, or a portrait frame
                                    // with a landscape photo, rotates the photo by 270 degrees so
                                    // the orientations match. isRotated remembers this so the trim
                                    // area and the rotation can be corrected afterwards.
                                    if ((isLandscapeFrame && (image.Width < image.Height)) || (!isLandscapeFrame && (image.Width > image.Height)))
                                    {
                                        ControllerContainer.Instance().ImageController.Rotate((Bitmap)image, 270.0);
                                        isRotated = true;
                                    }
                                    double scale = 0.0;
                                    // scale receives the scale factor used by the trim-and-resize
                                    // call below. Fit mode and fill mode give different factors.
                                    ImageUtility.CalcFitSize(frame.FrameRect.Size, image.Size, frame.ImageLayout == ImageLayoutMode.Fit, ref scale);
                                    // CreateImageData puts a fresh ImageData on the frame before
                                    // the trimming call, which reads frame.ImageData; its TrimArea
                                    // starts as the whole bitmap.
                                    CreateImageData(frame, sourcePath, (Bitmap)image);
                                    this.CalcInitScale(frame, frame.ImageLayout == ImageLayoutMode.Fit);
                                    frame.ImageData.EditImage.Disp = (Bitmap)image;
                                    bmp = ControllerContainer.Instance().ImageController.TrimmingAndResizeGDIplus(frame.ImageData, scale);
                                    // The resized bitmap is saved before the source image is
                                    // disposed, and bmp stays in use after the using blocks end.
                                    bmp.Save(resizedPath);
                                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "Saved RandomLayoutImagePath = " + resizedPath);
                                    // The trim area is read inside the using block, while the
                                    // ImageData it belongs to still holds the live image.
                                    trimArea = frame.ImageData.EditData.TrimArea;
                                    if (isRotated)
                                    {
                                        // For a rotated photo the rectangle is transposed. For
                                        // example, (10, 20, 300, 200) becomes (20, 10, 200, 300).
                                        trimArea = new Rectangle(trimArea.Y, trimArea.X, trimArea.Height, trimArea.Width);
                                    }
                                }
                            }
                            // This second CreateImageData disposes the first ImageData and wraps
                            // the resized bitmap. FilePath then points back to the chosen photo,
                            // and the trim area is also stored on the candidate so that a reload
                            // pass can restore it.
                            CreateImageData(frame, resizedPath, bmp);
                            frame.ImageData.FilePath = photoPath;
                            frame.ImageData.EditData.TrimArea = trimArea;
                            this.targetImageListNew[randomStartIndex].EditData.TrimArea = trimArea;
                            if (isRotated)
                            {
                                // The 270-degree rotation is added to the frame's rotation and
                                // copied to the candidate for the same reason.
                                frame.ImageData.EditData.ImageRotation += 270.0;
                                this.targetImageListNew[randomStartIndex].EditData.ImageRotation = frame.ImageData.EditData.ImageRotation;
                            }
                            Bitmap rotatedBitmap = null;
                            // The resized file is rotated by 0x168 minus the frame's Rotateangle.
                            // If that fails, the method returns false and no composed file is
                            // written for this frame.
                            if (!ImageHelper.RotateImage(ref rotatedBitmap, resizedPath, 0x168 - frame.Rotateangle, 0, 0, 0))
                            {
                                return false;
                            }
                            rotatedBitmap.MakeTransparent();
                            // The composed file gets the transparent, rotated bitmap; the bitmap
                            // is disposed once it is saved.
                            rotatedBitmap.Save(composedPath);
                            LogWriterCS.Instance.WriteLog(LogLevel.Debug, "Saved RandomLayoutImagePath = " + composedPath);
                            rotatedBitmap.Dispose();
                        }
                        else if ((frame.ImageData == null) && File.Exists(resizedPath))
                        {
                            // In a reload, only frames that lack ImageData and have a resized file
                            // on disk are filled; every other frame is left as it is.
                            FileStream input = new FileStream(resizedPath, FileMode.Open, FileAccess.Read);
                            Bitmap image;
                            using (Bitmap source = new Bitmap(input))
                            {
                                // Copying into a new Bitmap detaches the image from the file
                                // stream, so the stream can be closed and the file is not left
                                // locked.
                                image = new Bitmap(source);
                            }
                            input.Close();
                            CreateImageData(frame, resizedPath, image);
                            frame.ImageData.FilePath = photoPath;
                            // The trim area and rotation come from the candidate, where an earlier
                            // compose stored them.
                            frame.ImageData.EditData.TrimArea = this.targetImageListNew[randomStartIndex].EditData.TrimArea;
                            frame.ImageData.EditData.ImageRotation = this.targetImageListNew[randomStartIndex].EditData.ImageRotation;
                        }
                        // The index moves on for every image frame, even when neither branch ran
                        // for it.
                        randomStartIndex++;
                    }
                }
                // Front stores its index only after a compose, so a reload pass does not move the
                // Title's starting point.
                if (pageType == PageType.Front)
                {
                    if (composeFlg)
                    {
                        this.RandomStartIndex = randomStartIndex;
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "SetRandomLayoutImage error.", exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.EndMethod);
            }
            // Title passes finish here, and RandomStartIndex is left unchanged.
            return true;
        }

        /// <summary>
        /// Disposes any existing ImageData on the frame and builds a new one for the given bitmap.
        /// Scale is 1.0, TrimArea covers the whole bitmap, and the metadata size is the bitmap
        /// size. The disk size is read through FileInfo, so the file must already exist, or reading
        /// Length throws.
        /// </summary>
        private static void CreateImageData(Frame fr, string filaName, Bitmap bmp)
        {
            if (fr.ImageData != null)
            {
                fr.ImageData.Dispose();
            }
            fr.ImageData = new ImageData();
            fr.ImageData.OriginalFilePath = filaName;
            FileInfo info = new FileInfo(filaName);
            fr.ImageData.FileDiskSize = Convert.ToUInt64(info.Length);
            fr.ImageData.EditImage = new ImageBmp();
            fr.ImageData.EditImage.Original = bmp;
            fr.ImageData.EditData = new EditImageData();
            fr.ImageData.EditData.Scale = 1.0;
            fr.ImageData.EditData.TrimArea = new Rectangle(0, 0, bmp.Width, bmp.Height);
            fr.ImageData.MetaData = new MetaData();
            fr.ImageData.MetaData.SetImageSize(bmp.Width, bmp.Height);
        }

        /// <summary>
        /// Uses the same guards as SetRandomLayoutImage. It removes every image frame from the
        /// Front or Title page and keeps the text and other frames.
        /// </summary>
        private bool SetNoLayoutImage(PhotoBook photobook, PageType pageType)
        {
            if (photobook == null)
            {
                return false;
            }
            if ((pageType != PageType.Front) && (pageType != PageType.Title))
            {
                return false;
            }
            Page page = photobook.PageBase.SingleOrDefault<Page>(x => x.Type == pageType);
            if (page == null)
            {
                return true;
            }
            List<Frame> list = new List<Frame>();
            // The frames are collected first and removed afterwards, so the frame list is not
            // changed while it is being enumerated.
            foreach (Frame item in page.FrameList)
            {
                if (item.Type == FrameType.Image)
                {
                    list.Add(item);
                }
            }
            foreach (Frame frame2 in list)
            {
                page.FrameList.Remove(frame2);
            }
            return true;
        }

        /// <summary>
        /// Appends exactly one string to dispDateList for each middle page, in PageBase order. A
        /// page without an AutoLayoutFilePath gets an empty string and has its DigestFrameID reset
        /// to 0. Any other page gets the date range of its modifiable image frames.
        /// </summary>
        private void GetColophonInfo(PhotoBook photobook, ImageLayoutMode mode, List<string> dispDateList)
        {
            // The display format and the separator placed between the start and end dates both
            // come from the string table.
            string format = StringTable.GetInstance().GetString(0x12d);
            string dateSeparator = StringTable.GetInstance().GetString(0x12e);
            int layoutPageCount = 0;
            foreach (Page page in photobook.PageBase)
            {
                if (page.Type == PageType.Middle)
                {
                    if (string.IsNullOrEmpty(page.AutoLayoutFilePath))
                    {
                        page.DigestFrameID = 0;
                        dispDateList.Add(string.Empty);
                    }
                    else
                    {
                        layoutPageCount++;
                        // DateTime.MinValue marks that no usable date has been found yet.
                        DateTime minValue = DateTime.MinValue;
                        DateTime maxValue = DateTime.MinValue;
                        bool isFirstDate = true;
                        foreach (Frame frame in page.FrameList)
                        {
                            if ((frame.Type == FrameType.Image) && frame.Modifiable)
                            {
                                bool hasUsableDate = false;
                                // A frame's date counts if the image has an original capture date
                                // or if the IsLayoutWithJFIFImage setting is on.
                                if (frame.ImageData.MetaData.HasDateTimeOriginal || CommonData.GetInstance().ScreenData.IsLayoutWithJFIFImage)
                                {
                                    hasUsableDate = true;
                                }
                                DateTime dateTaken = frame.ImageData.MetaData.DateTimeOriginal.Value;
                                // The first usable date sets both bounds. Frames met before it
                                // that have no usable date are skipped.
                                if (isFirstDate)
                                {
                                    if (hasUsableDate)
                                    {
                                        minValue = dateTaken;
                                        maxValue = dateTaken;
                                        isFirstDate = false;
                                    }
                                    continue;
                                }
                                if (hasUsableDate)
                                {
                                    if (dateTaken.CompareTo(minValue) < 0)
                                    {
                                        minValue = dateTaken;
                                    }
                                    if (dateTaken.CompareTo(maxValue) > 0)
                                    {
                                        maxValue = dateTaken;
                                    }
                                }
                            }
                        }
                        string dispDate = string.Empty;
                        // A page with no usable date gets an empty string. Equal full timestamps
                        // give one date. Any other pair gives "start separator end", even when the
                        // format hides the difference and both halves read the same.
                        if (!DateTime.MinValue.Equals(minValue))
                        {
                            string endDateText;
                            string startDateText;
                            if (minValue == maxValue)
                            {
                                dispDate = maxValue.ToString(format);
                            }
                            else
                            {
                                endDateText = maxValue.ToString(format);
                                startDateText = minValue.ToString(format);
                                dispDate = startDateText + dateSeparator + endDateText;
                            }
                        }
                        dispDateList.Add(dispDate);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the mutex-aware version with haveMutexOwnership set to true.
        /// </summary>
        public bool SetFrontTitleLayout(PhotoBook photobook, Page page, bool composeFlg)
        {
            return this.SetFrontTitleLayoutWithReleaseMutex(photobook, page, composeFlg, true);
        }

        /// <summary>
        /// Sends the page to the routine for its layout mode and returns false if that routine
        /// fails. Exceptions are not caught here; the finally block only logs the exit.
        /// </summary>
        public bool SetFrontTitleLayoutWithReleaseMutex(PhotoBook photobook, Page page, bool composeFlg, bool haveMutexOwnership)
        {
            FrontTitleMode mode;
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // This throws for an unknown TypeName before any layout work starts.
                mode = this.GetLayoutModeTileOrRandom(page);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("[LayoutMode]{0} [PageType]{1}", mode.ToString(), page.Type.ToString()));
                switch (mode)
                {
                    case FrontTitleMode.Tile:
                        if (this.SetTileLayoutImage(photobook, page.Type, composeFlg, haveMutexOwnership))
                        {
                            break;
                        }
                        return false;

                    case FrontTitleMode.Random:
                        if (this.SetRandomLayoutImage(photobook, page.Type, composeFlg))
                        {
                            break;
                        }
                        return false;

                    // The no-photo mode strips the page's image frames.
                    case FrontTitleMode.None:
                        if (this.SetNoLayoutImage(photobook, page.Type))
                        {
                            break;
                        }
                        return false;
                }
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// An empty TypeName and a null page both give None, and so does the third literal. The
        /// other two literals give Tile and Random, and any other text throws an Argument
        /// ServiceAppException.
        /// </summary>
        public FrontTitleMode GetLayoutModeTileOrRandom(Page targetPage)
        {
            FrontTitleMode none = FrontTitleMode.None;
            if (targetPage == null)
            {
                return none;
            }
            if (string.IsNullOrEmpty(targetPage.TypeName))
            {
                return none;
            }
            if (targetPage.TypeName == "タイル")
            {
                return FrontTitleMode.Tile;
            }
            if (targetPage.TypeName == "ランダム")
            {
                return FrontTitleMode.Random;
            }
            if (targetPage.TypeName == "写真なし")
            {
                return FrontTitleMode.None;
            }
            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, string.Format("Page.TypeName({0}) is invalid value.", targetPage.TypeName));
        }

        /// <summary>
        /// Null targetPage means the book's single Colophon page is used. A null book throws
        /// ArgumentNullException, which the general catch below rewraps as Unknown.
        /// </summary>
        private bool SetColophonLayoutImage(PhotoBook photobook, Page targetPage)
        {
            string inputFileFullPath = string.Empty;
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
                if (photobook == null)
                {
                    throw new ArgumentNullException("photobook");
                }
                if (targetPage == null)
                {
                    targetPage = photobook.PageBase.SingleOrDefault<Page>(x => x.Type == PageType.Colophon);
                }
                // The mode is Fit if any image frame uses Fit; otherwise it is Index.
                ImageLayoutMode fit = ImageLayoutMode.Index;
                foreach (Frame frame in targetPage.FrameList)
                {
                    if ((frame.Type == FrameType.Image) && (frame.ImageLayout == ImageLayoutMode.Fit))
                    {
                        fit = ImageLayoutMode.Fit;
                        break;
                    }
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("[ColophonLayout]{0}", fit.ToString()));
                if (fit == ImageLayoutMode.Index)
                {
                    // In Index mode, all non-middle pages are marked as not needing compose and
                    // OutputPreviewImageDiff runs first. The loop below then reads middle-page
                    // preview files from _previewSpoolPath.
                    photobook.PageBase.FindAll(p => p.Type != PageType.Middle).ForEach(p => p.NeedCompose = false);
                    if (!this.OutputPreviewImageDiff(photobook))
                    {
                        return false;
                    }
                }
                List<string> dispDateList = new List<string>();
                List<int> surplusFrameIds = new List<int>();
                List<int> noDigestFrameIds = new List<int>();
                // Dates are skipped only when isNoImageData is set and no middle page has images.
                // In that case dispDateList stays empty and the date frames keep their text.
                if (!this.isNoImageData || (this.isNoImageData && (GetImageListInMiddlePage(photobook).Count != 0)))
                {
                    this.GetColophonInfo(photobook, fit, dispDateList);
                }
                // pageIndex counts the colophon's modifiable image frames and selects a middle
                // page. dateIndex counts date text frames, so the nth date frame gets the nth
                // middle page's text.
                int pageIndex = 0;
                int dateIndex = 0;
                foreach (Frame frame in targetPage.FrameList)
                {
                    if (frame.Type == FrameType.Text)
                    {
                        // Date frames beyond the number of middle pages keep their existing text.
                        if ((frame.TextData.Type == TextType.Date) && (dispDateList.Count > dateIndex))
                        {
                            if (frame.TextData == null)
                            {
                                frame.TextData = new TextData();
                            }
                            if (frame.TextData.EditData == null)
                            {
                                frame.TextData.EditData = new EditTextData();
                            }
                            frame.TextData.EditData.Text = dispDateList[dateIndex];
                            dateIndex++;
                        }
                        continue;
                    }
                    if ((frame.Type == FrameType.Image) && frame.Modifiable)
                    {
                        // Image frames beyond the number of middle pages are set aside for
                        // removal. For example, with 4 middle pages and 6 frames, the frames at
                        // pageIndex 4 and 5 are surplus.
                        if (photobook.PageBase.Count<Page>(x => x.Type == PageType.Middle) <= pageIndex)
                        {
                            surplusFrameIds.Add(frame.Id);
                            pageIndex++;
                        }
                        else
                        {
                            Bitmap bitmap;
                            Size size = Size.Empty;
                            if (fit == ImageLayoutMode.Fit)
                            {
                                // This assumes the nth inner page sits at index pageIndex + 2 in
                                // PageBase.
                                int digestFrameID = photobook.PageBase[pageIndex + 2].DigestFrameID;
                                Frame fr = photobook.PageBase[pageIndex + 2].FrameList.SingleOrDefault<Frame>(f => (f.Id == digestFrameID) && (f.Type == FrameType.Image));
                                // A middle page with no digest frame (ID 0), no matching frame, or
                                // a NoImage or BrokenImage digest leaves its colophon frame for
                                // removal. That frame still uses up the page's index.
                                if (((digestFrameID == 0) || (fr == null)) || (fr.ImageData.NoImage || fr.ImageData.BrokenImage))
                                {
                                    noDigestFrameIds.Add(frame.Id);
                                    pageIndex++;
                                    continue;
                                }
                                inputFileFullPath = fr.ImageData.CurFilePath;
                                size.Width = fr.ImageData.MetaData.Width;
                                size.Height = fr.ImageData.MetaData.Height;
                            }
                            else
                            {
                                // Index mode uses the page's preview file for the Both region and
                                // takes its size from that file's metadata.
                                PreviewInfo info = photobook.PageBase[pageIndex + 2].PreviewInfo.SingleOrDefault<PreviewInfo>(x => x.OutputRegion == OutputRegion.Both);
                                inputFileFullPath = Path.Combine(this._previewSpoolPath, info.FileName);
                                MetaData metaData = new MetaData();
                                Size size2 = Size.Empty;
                                ImageHelper.GetMetaData(inputFileFullPath, ref metaData, size2, size2);
                                size.Width = metaData.Width;
                                size.Height = metaData.Height;
                            }
                            // The source is first copied into the compose folder and read from
                            // there. Overwrite is on, so an earlier run's copy is simply replaced.
                            string copiedImagePath = Path.Combine(this.ComposeImageFolderPath, "_colphon_" + pageIndex.ToString() + ".yaim");
                            LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("[From]{0} [To]{1}", inputFileFullPath, copiedImagePath));
                            File.Copy(inputFileFullPath, copiedImagePath, true);
                            Size imageOriginalSize = new Size(frame.FrameRect.Width, frame.FrameRect.Height);
                            double scale = 0.0;
                            // CalcFitSize in fit mode gives the size at which the source fits the
                            // colophon frame, and ReadMiddleImage reads the copy at that size.
                            Size size4 = ImageUtility.CalcFitSize(imageOriginalSize, size, true, ref scale);
                            bitmap = null;
                            ControllerContainer.Instance().ImageController.ReadMiddleImage(ref bitmap, copiedImagePath, size4);
                            string colophonImagePath = Path.Combine(this.ComposeImageFolderPath, "colphon_" + pageIndex.ToString() + ".yaim");
                            bitmap.Save(colophonImagePath);
                            if (File.Exists(copiedImagePath))
                            {
                                // The temporary copy is deleted; only the scaled colphon_ file
                                // stays.
                                IOController.DeleteFile(copiedImagePath);
                            }
                            // Both the original path and FilePath point at the scaled colophon
                            // image.
                            CreateImageData(frame, colophonImagePath, bitmap);
                            frame.ImageData.FilePath = colophonImagePath;
                            if (fit == ImageLayoutMode.Fit)
                            {
                                // In Fit mode, the rotations, IORotation and AutoSetup are copied
                                // from the digest frame so the thumbnail is oriented like it.
                                int digestFrameID = photobook.PageBase[pageIndex + 2].DigestFrameID;
                                Frame digestFrame = photobook.PageBase[pageIndex + 2].FrameList.SingleOrDefault<Frame>(f => (f.Id == digestFrameID) && (f.Type == FrameType.Image));
                                frame.ImageData.EditData.ImageRotation = digestFrame.ImageData.EditData.ImageRotation;
                                frame.ImageData.EditData.ImageRotationInTrim = digestFrame.ImageData.EditData.ImageRotationInTrim;
                                frame.ImageData.IORotation = digestFrame.ImageData.IORotation;
                                frame.ImageData.EditData.AutoSetup = digestFrame.ImageData.EditData.AutoSetup;
                            }
                            pageIndex++;
                        }
                    }
                }
                // A surplus frame is removed together with the frame whose Parent is its Id and
                // the text frame linked to it. SingleOrDefault throws if more than one frame
                // matches.
                foreach (int num5 in surplusFrameIds)
                {
                    FrameList<Frame> frameList = targetPage.FrameList;
                    Frame item = frameList.SingleOrDefault<Frame>(x => x.Id == num5);
                    targetPage.FrameList.Remove(item);
                    FrameList<Frame> list5 = targetPage.FrameList;
                    Frame frame4 = list5.SingleOrDefault<Frame>(x => x.Parent == num5);
                    targetPage.FrameList.Remove(frame4);
                    FrameList<Frame> list6 = targetPage.FrameList;
                    Frame frame5 = list6.SingleOrDefault<Frame>(x => (x.TextData != null) && (x.TextData.LinkedImageFrameId == num5));
                    targetPage.FrameList.Remove(frame5);
                }
                // A frame without a digest loses its linked text frame, but unlike the surplus
                // case its Parent-linked frame is not removed here.
                foreach (int num6 in noDigestFrameIds)
                {
                    FrameList<Frame> frameList = targetPage.FrameList;
                    Frame frame6 = frameList.SingleOrDefault<Frame>(x => x.Id == num6);
                    targetPage.FrameList.Remove(frame6);
                    FrameList<Frame> list8 = targetPage.FrameList;
                    Frame frame7 = list8.SingleOrDefault<Frame>(x => (x.TextData != null) && (x.TextData.LinkedImageFrameId == num6));
                    targetPage.FrameList.Remove(frame7);
                }
                // If no design is selected for the colophon, the default design is applied before
                // rendering.
                if (targetPage.SelectDesign == null)
                {
                    if (!this.SetDefaultDesign(photobook, PageType.Colophon))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Method, "SetColophonLayoutImage ->  SetDefaultDesign error.");
                        return false;
                    }
                }
                // After the preview is rendered, the page's images are released through
                // DeletePageImages.
                if (!this.OutputPreviewImage(photobook, targetPage, this._previewSpoolPath, true, true))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Method, "SetColophonLayoutImage ->  OutputPreviewImage error.");
                    return false;
                }
                ControllerContainer.Instance().PhotoBookController.DeletePageImages(targetPage);
            }
            catch (ServiceAppException)
            {
                // ServiceAppExceptions pass through unchanged. IOExceptions, including failed
                // copies, become CopyFile errors that carry the last source path, which is empty
                // if no copy had started.
                throw;
            }
            catch (IOException exception)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception.ToString());
                string path = inputFileFullPath;
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.CopyFile, path, exception);
            }
            catch (Exception exception2)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception2.ToString());
                // Any other failure is logged and wrapped as a Fatal Unknown error.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, "SetColophonLayoutImage error.", exception2);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
            return true;
        }
    }
}
