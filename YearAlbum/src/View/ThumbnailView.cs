/*
 * Shows the images of one folder or album as a single large thumbnail, with a slider to step
 * through them and labels for the folder name and image count. SetImageData picks the route:
 * OPERATION storage entries go to SetStoragePath, which downloads only the album's top image, and
 * all others go to SetFolderPath, which lists matching files with GetFileList. Both reset the
 * shared image list, labels and slider under one lock, then give the list to a background loader
 * controller and restart it. The loader's update event unlocks the slider and shows the first
 * image on the UI thread, and its completion event rethrows any loader error as a
 * ServiceAppException. When the slider reaches the number of thumbnails read so far, the view
 * steps back one image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Utility;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Template;
using ServiceApp.Common.CustomUserControl;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    public class ThumbnailView : ServiceCommonControlBase 
    {
        #region [ 定数 ]
        /// <summary>
        /// Display-width budget for the folder name label; GetNameForShow counts half-width
        /// characters as 1 and others as 2 against it.
        /// </summary>
        private const int FolderNameMaxLength = 36;
        /// <summary>
        /// Appended by GetNameForShow at the cut point when a name exceeds the width budget.
        /// </summary>
        private const string HorizontalEllipsis = "...";
        #endregion

        #region [ メンバ変数 ]
        /// <summary>
        /// Created on the first SetFolderPath or SetStoragePath call and reused afterwards;
        /// ThreadCompleted is subscribed once at creation, while ThumbnailUpdate is detached and
        /// reattached on every reload.
        /// </summary>
        private ThreadLoadThumbnailForThumbnailViewController _thLoadThumbnail;
        /// <summary>
        /// Only one of this and _currentStoragePath is set at a time, because each setter clears
        /// the other. Selecting the same path again after a mode switch therefore reloads instead
        /// of hitting the early return.
        /// </summary>
        private string _currentFolderPath;
        private string _currentStoragePath;
        /// <summary>
        /// Serializes SetFolderPath and SetStoragePath, so two reloads can't interleave their
        /// resets of the list, labels, slider and loader.
        /// </summary>
        private Object _readLockObj = new Object();
        #endregion

        #region [ プロパティ ]
        /// <summary>追加読込み数</summary>
        public uint AddThumbnailNum 
        {
            get
            {
                return _addThumbnailNum;
            }
            set
            {
                // Only stored here; the loader receives it at the next SetFolderPath or
                // SetStoragePath, so changing it doesn't affect a load already running.
                _addThumbnailNum = value;
            }
        }
        #endregion

        #region [ イベント ]
        /// <summary>
        /// Raised by SetFirstImageTothBox, with null sender and arguments, once per reload when the
        /// first image is shown and the slider unlocks.
        /// </summary>
        internal event EventHandler CanOperate;
        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public ThumbnailView()
        {
            // Double buffering with all painting in WM_PAINT reduces flicker when the large image
            // is repainted on each slider move.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);

            InitializeComponent();

            //--各ファイルから画像

            //--フライヤーの画像読込み

            this._picNumberPictureBox.Image = Image.FromFile(ThumbnailViewSetting.Default.bg_Number);
            // Both background images come from file paths in the settings; Image.FromFile keeps
            // each file open for as long as the image exists.
            this._thumbnailBox.BackgroundImage = Image.FromFile(ThumbnailViewSetting.Default.bg_ThumbnailView);

            ThumbnailBox.ThumbnailSize = ThumbnailSizeEnum.Middle;
        }
        #endregion

        #region [ メソッド ]

        /// <summary>フォルダをセットする</summary>
        public void SetFolderPath(SelectedTreeData selectedTreeData)
        {
            // This physical path is the key for the early return below. A null node or folder info
            // throws here, and SetImageData wraps that as an UNKNOWN error.
            string newPath = selectedTreeData.SelectedYaTreeNode.YaFolderInfo.PhysicalPathName.ToString();

            // Re-selecting the folder already shown does nothing, so the loader isn't restarted
            // and the current image stays; this check runs outside the lock.
            if (newPath.Equals(this._currentFolderPath))
            {
                return;
            }

            lock (_readLockObj)
            {
                this._currentFolderPath = newPath;
                // Clearing the storage path lets a later storage selection reload even if its path
                // equals the last one shown.
                this._currentStoragePath = null;

                if (!string.IsNullOrEmpty(this._currentFolderPath))
                {
                    DirectoryInfo folderInfo = new DirectoryInfo(newPath);
                    // Only the last folder segment is shown, shortened by GetNameForShow to fit
                    // the label.
                    this._folderNameLabel.Text = GetNameForShow(folderInfo.Name);
                }
                else
                {
                    this._folderNameLabel.Text = string.Empty;
                }

                var serviceData = ServiceData.GetInstance();
                var screenData = serviceData.CommonData.ScreenData;
                // Skip conditions are read from the config once and cached for the control's
                // lifetime. A missing setting becomes an empty list, so GetFileList can iterate
                // without null checks.
                if (_skipReadFolderCondition == null)
                {
                    _skipReadFolderCondition = CommonData.GetInstance().Config.SkipReadFolderCondition ?? new List<KeyValuePair<string, string[]>>();
                }
                if (_skipReadFileCondition == null)
                {
                    _skipReadFileCondition = CommonData.GetInstance().Config.SkipReadFileCondition ?? new List<KeyValuePair<string, string[]>>();
                }

                //サムネイル
                var existsExtemsion = serviceData.CommonData.Config.ExtensionsImage;
                if (existsExtemsion != null)
                {
                    // Extensions are normalized to start with a dot, e.g. "jpg" becomes ".jpg".
                    // GetFileList builds "*" + ext patterns and compares them with
                    // Path.GetExtension, which includes the dot.
                    existsExtemsion = existsExtemsion.Select(ext => ext.StartsWith(".") ? ext : "." + ext).ToArray();
                }

                // A fresh list replaces the shared _imageList that the loader, the slider handler
                // and Dispose all read.
                this._imageList = new ImageDataList();
                if (!string.IsNullOrEmpty(this._currentFolderPath))
                {
                    // An empty path leaves the list empty, so the count shows 0 and the slider
                    // Maximum becomes 0.
                    this.GetFileList(this._imageList, this._currentFolderPath, existsExtemsion);
                }

                // The "#,0" format groups thousands, e.g. 1234 shows as "1,234".
                this._picNumberLabel.Text = this._imageList.Size().ToString("#,0");

                #region 大写
                this._thumbnailBox.FullScreenImage = null;
                #endregion

                #region 読み込み

                // On first use the controller is built with the new list. Afterwards the old load
                // is closed and the same controller gets the new list and the current
                // AddThumbnailNum.
                if (this._thLoadThumbnail == null)
                {
                    this._thLoadThumbnail = new ThreadLoadThumbnailForThumbnailViewController(ref _imageList, this._addThumbnailNum);
                    this._thLoadThumbnail.ThreadCompleted += new EventHandler(_thLoadThumbnail_ThreadCompleted);
                }
                else
                {
                    // Handlers are detached before CloseProcess and the slider reset, so neither a
                    // late update from the old load nor the Value reset below reaches this view. A
                    // fresh delegate removes the one added earlier because delegates compare by
                    // target and method.
                    this._viewSliderBar.ValueChanged -= new EventHandler(this.ViewSliderBar_ValueChaged);
                    this._thLoadThumbnail.ThumbnailUpdate -= new EventHandler(this._thLoadThumbnail_ThumbnailUpdate);
                    this._thLoadThumbnail.CloseProcess();

                    //--画像読込み種類
                    this._thLoadThumbnail.AddThumbnailNum = this._addThumbnailNum;
                    this._thLoadThumbnail.ImageDataList = this._imageList;
                }

                //スライダーの初期化
                this._viewSliderBar.Maximum = this._imageList.Size();
                this._viewSliderBar.Value = 0;
                // CanOperateimum tracks how many thumbnails have been read. It starts at 0, and
                // CanOperation stays false until SetFirstImageTothBox unlocks the slider.
                this._viewSliderBar.CanOperateimum = 0;
                this._viewSliderBar.CanOperation = false;

                // Reattached only after the reset, as the last step before StartProcess.
                this._viewSliderBar.ValueChanged += new EventHandler(this.ViewSliderBar_ValueChaged);
                this._thLoadThumbnail.ThumbnailUpdate += new EventHandler(this._thLoadThumbnail_ThumbnailUpdate);

                this._thLoadThumbnail.StartProcess();
                #endregion

                this.Invalidate();
            }
        }


        private void SetStoragePath(SelectedTreeData selectedTreeData)
        {
            // Only the path is used to detect repeats; the album info and image list come from the
            // same selection.
            string newPath = selectedTreeData.SelectedYaTreeNode.YaFolderInfo.PhysicalPathName.ToString();
            NorsaVex.MpbStorage.AlbumInfo selectedAlbumInfo = selectedTreeData.SelectedAlbumInfo;
            List<NorsaVex.MpbStorage.ImageInfo> selectedImageInfoList = selectedTreeData.SelectedImageInfoList;

            // Re-selecting the current storage path returns without reloading.
            if (newPath.Equals(this._currentStoragePath))
            {
                return;
            }

            lock (_readLockObj)
            {
                this._currentStoragePath = newPath;
                // Clearing the folder path makes SetFolderPath reload even a folder it showed
                // before.
                this._currentFolderPath = null;
                if (!string.IsNullOrEmpty(this._currentStoragePath))
                {
                    this._folderNameLabel.Text = selectedAlbumInfo.Name;
                }
                else
                {
                    this._folderNameLabel.Text = string.Empty;
                }

                if (selectedImageInfoList != null)
                {
                    // The label shows the album's full image count, though only the album's top
                    // image goes into the list below.
                    this._picNumberLabel.Text = selectedImageInfoList.Count.ToString();
                }
                else
                {
                    this._picNumberLabel.Text = "0";
                }

                #region 大写

                this._thumbnailBox.FullScreenImage = null; 
                #endregion

                this._imageList = new ImageDataList();

                Bitmap bmap = null;
                ImageData imgdata = null;
                #region 読み込み（ストレージモード）

                // The controller is created here if needed, and its list is cleared before the
                // download. The old load is closed further down, after the new list is built.
                if (this._thLoadThumbnail == null)
                {
                    this._thLoadThumbnail = new ThreadLoadThumbnailForThumbnailViewController(ref _imageList, this._addThumbnailNum);
                    this._thLoadThumbnail.ThreadCompleted += new EventHandler(this._thLoadThumbnail_ThreadCompleted);
                }

                this._thLoadThumbnail.ImageDataList = null;

                // A single ImageData for the album's top image is built only when both the album
                // info and the image list are present; otherwise the list stays empty.
                if (selectedAlbumInfo != null && selectedImageInfoList != null)
                {
                    imgdata = new ImageData();
                    imgdata.FileThumbnailUrl = selectedAlbumInfo.AlbumTopImageUrl;
                    imgdata.YaPcSelectMediaType = YAPCSelectMediaType.USABLE_ALBM;
                    imgdata.MetaData = new MetaData();
                    Stream tmpStream = null;
                    try
                    {
                        using (WebClient wc = new WebClient())
                        {
                            // The proxy is used only when it is enabled with a non-empty address
                            // and a non-zero port, and it carries the configured account and
                            // password.
                            if ((CommonData.GetInstance().Proxy.Use == true) &&
                                (string.IsNullOrEmpty(CommonData.GetInstance().Proxy.Address) == false) &&
                                (CommonData.GetInstance().Proxy.Port != 0))
                            {

                                System.Net.WebProxy px = new System.Net.WebProxy(CommonData.GetInstance().Proxy.Address, CommonData.GetInstance().Proxy.Port);
                                px.Credentials = new System.Net.NetworkCredential(CommonData.GetInstance().Proxy.Account, CommonData.GetInstance().Proxy.Password);

                                wc.Proxy = px;
                            }

                            tmpStream = wc.OpenRead(imgdata.FileThumbnailUrl);
                            // The decoded image is copied into a new Bitmap so that it no longer
                            // depends on the response stream, which the finally block closes. A
                            // Bitmap made straight from a stream needs that stream kept open.
                            using (Bitmap srcBmap = new Bitmap(tmpStream))
                            {
                                bmap = new Bitmap(srcBmap);
                            }

                            imgdata.ThumbnailLarge = bmap;
                        }
                    }
                    catch (Exception ex)
                    {
                        // On any failure, such as a download or decode error, a partly made bitmap
                        // is released and the placeholder image takes its place. BrokenImage is
                        // set, and FilePath points at the placeholder under the current directory.
                        if (bmap != null)
                        {
                            bmap.Dispose();
                            bmap = null;
                        }

                        if (imgdata.ThumbnailLarge != null)
                        {
                            imgdata.ThumbnailLarge.Dispose();
                            imgdata.ThumbnailLarge = null;
                        }

                        bmap = new Bitmap(ThumbnailBox.UNABLE_IMAGE_L);
                        imgdata.ThumbnailLarge = bmap;
                        imgdata.BrokenImage = true;

                        imgdata.FilePath = Directory.GetCurrentDirectory() + "\\" + ThumbnailBox.UNABLE_IMAGE_L;
                    }
                    finally
                    {
                        #region ストリームクローズ
                        // Runs whether or not the download succeeded, after the bitmap has already
                        // been copied.
                        if (tmpStream != null)
                        {
                            tmpStream.Close();
                            tmpStream.Dispose();
                            tmpStream = null;
                        }
                        #endregion
                    }
                    this._imageList.Add(imgdata);
                }

                // Same detach, close, reassign and reattach order as SetFolderPath, so neither the
                // slider reset nor the old load reaches this view.
                this._viewSliderBar.ValueChanged -= new EventHandler(this.ViewSliderBar_ValueChaged);
                this._thLoadThumbnail.ThumbnailUpdate -= new EventHandler(this._thLoadThumbnail_ThumbnailUpdate);
                this._thLoadThumbnail.CloseProcess();

                //--画像読込み種類
                this._thLoadThumbnail.AddThumbnailNum = this._addThumbnailNum;
                this._thLoadThumbnail.ImageDataList = this._imageList;
                //スライダーの初期化
                if (selectedImageInfoList != null)
                {
                    // With one entry, value 0 maps to index 0, and value 1 maps to index 1, which
                    // the ReadNum check steps back to 0 once one thumbnail has been read.
                    this._viewSliderBar.Maximum = 1;
                }

                this._viewSliderBar.Value = 0;
                this._viewSliderBar.CanOperateimum = 0;
                this._viewSliderBar.CanOperation = false;

                this._viewSliderBar.ValueChanged += new EventHandler(this.ViewSliderBar_ValueChaged);
                this._thLoadThumbnail.ThumbnailUpdate += new EventHandler(this._thLoadThumbnail_ThumbnailUpdate);

                this._thLoadThumbnail.StartProcess();

                #endregion

                this.Invalidate();
            }
        }

        /// <summary>
        /// ServiceAppException passes through unchanged; any other failure is logged and wrapped as
        /// an UNKNOWN error.
        /// </summary>
        public void SetImageData(SelectedTreeData selectedTreeData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcStart);
            try
            {
                if(selectedTreeData.SelectedYaTreeNode.YaFolderInfo.StorageVariation == StorageVariationType.OPERATION)
                {
                    SetStoragePath(selectedTreeData);
                }
                else
                {
                    SetFolderPath(selectedTreeData);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERR, ErrorCode.UNKNOWN, "SetImageData error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcEnd);
            }
        }

        /// <summary>ユーザーがスクロール バーの位置を変更したときに発生します。</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewSliderBar_ValueChaged(object sender, EventArgs e)
        {
            // Integer scaling of slider value to list index, e.g. Value 7, Size 20, Maximum 20
            // gives 7.
            int index = this._viewSliderBar.Value * this._imageList.Size() / this._viewSliderBar.Maximum;

            #region 最後の画像の場合デクリメントさせる(画像なしの画像が表示にならない様にする)
            // CanOperateimum holds the loader's ReadNum. When the index lands on that count, e.g.
            // index 3 with 3 thumbnails read, it steps back to 2, the last image read.
            if (index == this._viewSliderBar.CanOperateimum)
            {
                index--;
            }
            #endregion

            #region 大写
            // Only a changed index replaces the image; since _currIndex starts at -1, the first
            // move always updates.
            if (index != this._currIndex)
            {
                
                this._thumbnailBox.ImageSource = this._thLoadThumbnail.ImageDataList.Get(index);
                this._thumbnailBox.FullScreenImage = this._thLoadThumbnail.ImageDataList.Get(index).ThumbnailLarge;
                this._currIndex = index;
                this.Invalidate();
            }
            #endregion
        }

        /// <summary>最初の画像を大画像に表示する。</summary>
        private void SetFirstImageTothBox()
        {
            // Does nothing when the list is empty, so the slider stays locked, or once the slider
            // is unlocked, so later updates keep the image the user chose.
            if (this._imageList != null && this._imageList.Size() > 0 && !this._viewSliderBar.CanOperation)
            {
                // Reads from the loader's list, which SetFolderPath and SetStoragePath set to the
                // same _imageList checked above.
                this._thumbnailBox.ImageSource = this._thLoadThumbnail.ImageDataList.Get(0);
                this._thumbnailBox.FullScreenImage = this._thLoadThumbnail.ImageDataList.Get(0).ThumbnailLarge;
                this._currIndex = 0;
                this._viewSliderBar.CanOperation = true;

                if (CanOperate != null)
                {
                    CanOperate(null, null);
                }
            }
            this.Invalidate();
        }

        /// <summary>サムネイル読み込み終了」 </summary>
        private void _thLoadThumbnail_ThumbnailUpdate(object sender, EventArgs e)
        {
            // SetFirstImageTothBox is queued through BeginInvoke only when this is raised off the
            // UI thread; the read count is copied to the slider in every case.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.SetFirstImageTothBox));
            }

            // Each update moves the point at which ViewSliderBar_ValueChaged steps the index back.
            this._viewSliderBar.CanOperateimum = this._thLoadThumbnail.ReadNum;
        }

        /// <summary>サムネイル読み込みスレッド終了時の処理</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _thLoadThumbnail_ThreadCompleted(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcStart);

            try
            {
                // Raised on the loader's thread, so the handler re-queues itself on the UI thread
                // and returns; the error check then runs there.
                if (base.InvokeRequired == true)
                {
                    base.BeginInvoke(new EventHandler(_thLoadThumbnail_ThreadCompleted), this, EventArgs.Empty);
                    return;
                }

                // A recorded loader error is rethrown with its own code and message, and other
                // exceptions become UNKNOWN errors.
                if (this._thLoadThumbnail != null && this._thLoadThumbnail.ThreadError != null)
                {
                    throw new ServiceAppException(Errorlevel.ERR, this._thLoadThumbnail.ThreadError.ErrorCode, this._thLoadThumbnail.ThreadError.Message, this._thLoadThumbnail.ThreadError);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.ERR,
                    ErrorCode.UNKNOWN,
                    ex.Message,
                    ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcEnd);
            }
        }

        /// <summary>
        /// メディアからファイル検索を行い、読み込んだファイルをImageListにアタッチ.。
        /// 現在編集中のアルバムは呼ばない。
        /// </summary>
        /// <param name="imageList">検索先のImageList</param>
        /// <param name="searchExtentions">拡張子条件 nullの場合は全てのファイルが対象となる</param>
        public void GetFileList(ImageDataList imageList, String readImagePath, params String[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcStart);

            try
            {
                if (imageList == null) { throw new NullReferenceException("imageList"); }

                // Each extension becomes a pattern, e.g. ".jpg" gives "*.jpg"; a null or empty
                // array means every file through "*".
                String[] searchPatterns = (searchExtentions == null || searchExtentions.Length == 0) ? new String[] { "*" } : searchExtentions.Select(ext => "*" + ext).ToArray();

                List<String> PathList = new List<String>();

                UInt64 DriveCapacity = 0;
                Int32 DriveIndex = 1;

                //パス中にドライブ名が含まれていない場合があるため
                Boolean isUncPath = (new Uri(readImagePath)).IsUnc;
                // For a UNC path no DriveInfo is made, so capacity stays 0 and MediaName stays
                // empty. For a local path GetDrive returns the drive letter, e.g. "D" for
                // D:\Photos.
                String drive = GetDrive();
                DriveInfo di = isUncPath ? null : new DriveInfo(drive);

                String MediaName = String.Empty;
                // An unready drive, such as an empty removable drive, ends the search with nothing
                // added.
                if (!isUncPath && !di.IsReady)
                {
                    return;
                }

                try
                {
                    if (!isUncPath)
                    {
                        DriveCapacity = Convert.ToUInt64(di.TotalSize);
                    }

                    // Files are listed from _currentFolderPath through GetReadPath; the
                    // readImagePath argument only decides the UNC check above.
                    string readingPath = GetReadPath();

                    PathList.Clear();

                    List<String> ignoreFileList = new List<String>();
                    // Only the keys of the folder conditions are used here: each key selects the
                    // file condition with the same key, and its name patterns are merged without
                    // duplicates. SingleOrDefault throws if two file conditions share a key, and
                    // the catch below logs that and returns.
                    foreach (KeyValuePair<string, string[]> skipCondition in this._skipReadFolderCondition)
                    {
                        var skipCondictionForFile = _skipReadFileCondition.Where(keyval => string.Equals(keyval.Key, skipCondition.Key)).Select(keyval => keyval.Value).SingleOrDefault();
                        if (skipCondictionForFile != null)
                        {
                            foreach (string file in skipCondictionForFile)
                            {
                                if (!ignoreFileList.Contains(file))
                                {
                                    ignoreFileList.Add(file);
                                }
                            }
                        }
                    }

                    foreach (String pattern in searchPatterns)
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(readingPath);
                        List<String> readFileList = new List<String>();
                        // Top-level files only. Hidden files and names matching an ignore pattern
                        // through IsMatchString are dropped.
                        String[] filesArry = Directory.GetFiles(dirInfo.FullName, pattern, SearchOption.TopDirectoryOnly);
                        readFileList.AddRange(filesArry.Where(filePath=>
                            {
                                if (IOController.IsHidden(filePath))
                                {
                                    return false;
                                }
                                string fileName = Path.GetFileName(filePath);
                                bool isIgnoraFile = ignoreFileList != null && ignoreFileList.Any((ignoreFile) => IsMatchString(ignoreFile, fileName));
                                if (isIgnoraFile)
                                {
                                    return false;
                                }
                                return true;
                            }));
                        if (readFileList.Count > 0)
                        {
                            if (String.Equals(pattern, "*"))
                            {
                                PathList.AddRange(readFileList);
                            }
                            else
                            {
                                // Directory.GetFiles lets a three-character extension pattern also
                                // match longer extensions, e.g. "*.jpg" can return a.jpgx. Files
                                // are kept only when their extension equals the pattern's ".jpg",
                                // ignoring case.
                                string ext = pattern.Substring(1);
                                PathList.AddRange(readFileList.Where(flPath => Path.GetExtension(flPath).Equals(ext, StringComparison.OrdinalIgnoreCase)));
                            }
                        }
                    }

                    // DriveInfo.Name is the root such as C:\, so MediaName becomes C:.
                    if (!isUncPath) MediaName = di.Name.Replace("\\", "");
                }
                catch (Exception ex)
                {
                    // Any error while listing, such as an unreadable folder, is logged as a
                    // warning and ends the search with no files added.
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.ToString());
                    return;
                }

                // Each file is added on its own. A file that vanishes or can't be read is logged
                // and skipped, and the rest are still added.
                foreach (String path in PathList)
                {
                    try
                    {
                        ImageData img = new ImageData();
                        img.MediaData = new MediaData();

                        FileInfo fileInfo = new FileInfo(path);

                        // Originalの画像は必ずファイルから作成されている前提
                        img.OriginalFilePath = path;

                        // image pc以外は必ずメディア上のファイル
                        img.DriveIndex = DriveIndex;
                        // Every entry gets DriveIndex 1, SINGLE_DISC, and the drive capacity and
                        // media name found above; no image is decoded here.
                        img.FileDiskSize = Convert.ToUInt64(fileInfo.Length);
                        img.IsCurrentMedia = true;// SINGLE_DISCか必ずカレントメディア
                        img.MediaData.Type = MediaType.SINGLE_DISC;
                        img.MediaData.MediaCapacity = DriveCapacity;
                        img.MediaData.MediaName = MediaName;

                        imageList.Add(img);
                    }
                    catch (Exception ex)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                // Errors outside the inner search, such as a null imageList or a failing GetDrive
                // or DriveInfo, are logged and rewrapped as MS_FILE_SERCH_ERROR.
                throw new ServiceAppException(Errorlevel.ERR, ErrorCode.MS_FILE_SERCH_ERROR, "media file search error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcEnd);
            }
        }
        /// <summary>読込先のパスを取得する。</summary>
        /// <returns></returns>
        private String GetReadPath()
        {
            // Always the folder path field, so GetFileList reads the folder most recently set by
            // SetFolderPath.
            return this._currentFolderPath;
        }

        protected String GetDrive()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcStart);

            try
            {
                // Returns the first character of the full path, e.g. "D" for D:\Photos\2020, or a
                // backslash for a UNC path. A null folder path makes DirectoryInfo throw, and that
                // is wrapped as MS_FILE_SERCH_ERROR.
                DirectoryInfo root = new DirectoryInfo(_currentFolderPath);
                string rootFolder = root.FullName;

                return (String.IsNullOrEmpty(rootFolder)) ? String.Empty : rootFolder.Substring(0, 1);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERR, ErrorCode.MS_FILE_SERCH_ERROR, "GetDriveList error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.ProcEnd);
            }
        }

        private static Boolean IsMatchString(string patternText, string checkText)
        {
            // A pattern without '*' must match the whole name, ignoring case, and '*' in first
            // place matches every name. Otherwise only the text before the first '*' is compared
            // and anything after it is ignored, e.g. Thumbs* matches thumbs.db.
            int index = patternText.IndexOf('*');
            if (index < 0)
            {
                return string.Equals(patternText, checkText, StringComparison.OrdinalIgnoreCase);
            }
            if (index == 0)
            {
                return true;
            }
            int result = string.Compare(patternText, 0, checkText, 0, index, StringComparison.OrdinalIgnoreCase);
            return (result == 0);
        }

        private string GetNameForShow(string str)
        {
            // Cuts before the first character that would push the width past 36 and adds "...".
            // For example, 40 half-width characters keep 36, and 19 full-width characters keep 18
            // because the 19th arrives at count 36. At count 35 a full-width character is also
            // cut, while names within budget and empty names are returned as they are.
            int flNameCnt = 0;
            bool isEllipsis = false;

            string returnStr = str;
            for (int i = 0; i < str.Length; i++)
            {
                if (StringController.IsHankaku(str[i].ToString()))
                {
                    if (flNameCnt < FolderNameMaxLength)
                    {
                        flNameCnt++;
                    }
                    else
                    {
                        isEllipsis = true;
                    }
                }
                else
                {
                    if (flNameCnt < FolderNameMaxLength - 1)
                    {
                        flNameCnt += 2;
                    }
                    else
                    {
                        isEllipsis = true;
                    }
                }

                if (isEllipsis)
                {
                    returnStr = str.Substring(0, i) + HorizontalEllipsis;
                    break;
                }
            }

            return returnStr;
        }

        #endregion
        #region [ メンバ変数 ]
        /// <summary>
        /// -1 means no image shown yet, so a first slider move to index 0 still updates;
        /// SetFirstImageTothBox sets it to 0.
        /// </summary>
        private Int32 _currIndex = -1;

        /// <summary>
        /// Shared with the loader, which is handed this same reference as its ImageDataList;
        /// Dispose releases each entry of the current list.
        /// </summary>
        private ImageDataList _imageList;

        /// <summary>アルバム編集用のサムネイル追加読込み数</summary>
        private UInt32 _addThumbnailNum;
        
        /// <summary>アルバム編集用の除外対象条件</summary>
        private List<KeyValuePair<string, string[]>> _skipReadFolderCondition;

        /// <summary>
        /// File-name patterns keyed like _skipReadFolderCondition; GetFileList uses a file entry
        /// only when a folder entry has the same key.
        /// </summary>
        private List<KeyValuePair<string, string[]>> _skipReadFileCondition;
        #endregion

        #region [ 自動生成されたコード ]

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The loader's handlers are detached and its process is closed before the images it
            // was given are disposed.
            if (disposing && this._thLoadThumbnail != null)
            {
                this._thLoadThumbnail.ThumbnailUpdate -= new EventHandler(this._thLoadThumbnail_ThumbnailUpdate);
                this._thLoadThumbnail.ThreadCompleted -= new EventHandler(this._thLoadThumbnail_ThreadCompleted);
                this._thLoadThumbnail.CloseProcess();
                this._thLoadThumbnail = null;
            }

            if (disposing && (this._imageList != null))
            {
                // Only the entries of the current list are disposed.
                for (int i = 0; i < this._imageList.Size(); i++)
                {
                    this._imageList.Get(i).Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._folderNameLabel = new CustomLabel(this.components);
            this._picNumberPictureBox = new CustomPictureBox();
            this._picNumberLabel = new CustomLabel(this.components);
            this._thumbnailBox = new ThumbnailBoxForThumbnailView();
            this._viewSliderBar = new CustomSliderBar();
            ((System.ComponentModel.ISupportInitialize)(this._picNumberPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _folderNameLabel
            // 
            this._folderNameLabel.Location = new System.Drawing.Point(17, 0);
            this._folderNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this._folderNameLabel.Name = "_folderNameLabel";
            this._folderNameLabel.PasswordChar = '\0';
            this._folderNameLabel.Size = new System.Drawing.Size(357, 26);
            this._folderNameLabel.Font = new System.Drawing.Font("メイリオ", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this._folderNameLabel.ForeColor = ThumbnailViewSetting.Default.label_Color;
            this._folderNameLabel.TabIndex = 0;
            this._folderNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _picNumberPictureBox
            // 
            this._picNumberPictureBox.Location = new System.Drawing.Point(264, 395);
            this._picNumberPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this._picNumberPictureBox.Name = "_picNumberPictureBox";
            this._picNumberPictureBox.Size = new System.Drawing.Size(94, 26);
            this._picNumberPictureBox.TabIndex = 4;
            this._picNumberPictureBox.TabStop = false;
            // 
            // _picNumberLabel
            // 
            this._picNumberLabel.Location = ThumbnailViewSetting.Default.label_Location;
            this._picNumberLabel.Margin = new System.Windows.Forms.Padding(0);
            this._picNumberLabel.Name = "_picNumberLabel";
            this._picNumberLabel.PasswordChar = '\0';
            this._picNumberLabel.Size = new System.Drawing.Size(62, 26);
            this._picNumberLabel.Font = new System.Drawing.Font("メイリオ", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this._picNumberLabel.ForeColor = ThumbnailViewSetting.Default.label_Color;
            this._picNumberLabel.TabIndex = 5;
            this._picNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _thumbnailBox
            // 
            this._thumbnailBox.BackColor = System.Drawing.Color.Transparent;
            this._thumbnailBox.CanOperation = true;
            this._thumbnailBox.CanShowRotateBtn = false;
            this._thumbnailBox.FileName = "";
            this._thumbnailBox.FullScreenImage = null;
            this._thumbnailBox.ImageDataList = null;
            this._thumbnailBox.IsDisableSelect = false;
            this._thumbnailBox.IsSingleSelectMode = false;
            this._thumbnailBox.IsTempRotate = false;
            this._thumbnailBox.Location = new System.Drawing.Point(17, 26);
            this._thumbnailBox.Margin = new System.Windows.Forms.Padding(0);
            this._thumbnailBox.Name = "_thumbnailBox";
            this._thumbnailBox.NeedAnalyzeSimilar = false;
            this._thumbnailBox.Size = new System.Drawing.Size(341, 341);
            this._thumbnailBox.ThumbnailLargeSize = new System.Drawing.Size(321, 321);
            this._thumbnailBox.StopPaintSimilarDecisionResult = true;
            this._thumbnailBox.TabIndex = 6;
            this._thumbnailBox.ThumbailBaseTypeBySimilarDecision = ThumbailBaseTypeBySimilarDecision.None;
            this._thumbnailBox.ThumbBaseType = ThumbailBaseType.Middle;
            this._thumbnailBox.Title = "";
            // 
            // _viewSliderBar
            // 
            this._viewSliderBar.CanOperation = true;
            this._viewSliderBar.LargeChange = 0;
            this._viewSliderBar.Location = new System.Drawing.Point(17, 367);
            this._viewSliderBar.Maximum = 100;
            this._viewSliderBar.Minimum = 0;
            this._viewSliderBar.MinimumSize = new System.Drawing.Size(21, 28);
            this._viewSliderBar.Name = "_viewSliderBar";
            this._viewSliderBar.Size = new System.Drawing.Size(341, 28);
            this._viewSliderBar.SmallChange = 1;
            this._viewSliderBar.TabIndex = 3;
            this._viewSliderBar.Value = 0;
            // 
            // ThumbnailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._thumbnailBox);
            this.Controls.Add(this._picNumberLabel);
            this.Controls.Add(this._picNumberPictureBox);
            this.Controls.Add(this._viewSliderBar);
            this.Controls.Add(this._folderNameLabel);
            this.Name = "ThumbnailView";
            this.Size = new System.Drawing.Size(374, 421);
            ((System.ComponentModel.ISupportInitialize)(this._picNumberPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Designer-created child controls: the folder name label, the slider, the count
        /// background, the count label and the large thumbnail box.
        /// </summary>
        private CustomLabel _folderNameLabel;
        private CustomSliderBar _viewSliderBar;
        private CustomPictureBox _picNumberPictureBox;
        private CustomLabel _picNumberLabel;
        private ThumbnailBoxForThumbnailView _thumbnailBox;
        #endregion
    }
}
