/*
 * Runs the page shown while media images are read in the background. Activate removes the main
 * window's Close command and starts a BackgroundWorker running ReadMediaFile. That method may
 * download MPB images into a temp folder, then gathers local-folder, downloaded and
 * iPhoneLocalController images. It reads their metadata, drops those outside the chosen date range
 * or not available, checks the read limit and free disk space, and appends the rest to the shared
 * image list. Progress reaches the bar through ReportProgress, and popups needed mid-read are
 * marshaled to the main form with Invoke. OnRunWorkerCompleted turns the error type or cancel flag
 * into the next screen, a popup or closing the container.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using YearAlbum.Model;
using YearAlbum.Controller;
using AxShockwaveFlashObjects;
using YearAlbum.Utility;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    public partial class PageScreen0320 : PageScreenBase
    {
        /// <summary>
        /// Private exception type that the completion handler matches by type. When one reaches
        /// RunWorkerCompleted, the handler shows the Info002 popup and then moves to the next
        /// screen. ReadMediaFile rethrows it unwrapped so this type match still works.
        /// </summary>
        private class InvalidBookException : Exception
        {
            public InvalidBookException(string msg)
                : base(msg)
            {
            }
        }

        /// <summary>
        /// Thrown by ReadMediaFile when free disk space is short and the user answers No. It is
        /// rethrown unwrapped, and RunWorkerCompleted reacts by closing the container with the Home
        /// exit code.
        /// </summary>
        private class ShortageFreeSpaceException : Exception
        {
            public ShortageFreeSpaceException()
            {
            }
        }

        /// <summary>
        /// These are the system-menu command id of the Close item and the flag that makes
        /// RemoveMenu read its position argument as a command id rather than an index.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x00000000;
        /// <summary>
        /// Win32 call returning the window's system menu. With bRevert 0 it hands back the menu for
        /// editing; with a nonzero value it resets the menu to its default, which OnDisposed uses
        /// to bring Close back.
        /// </summary>
        [DllImport("USER32.DLL")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        /// <summary>
        /// Win32 call that Activate uses to take the Close command out of the system menu.
        /// </summary>
        [DllImport("USER32.DLL")]
        private static extern uint RemoveMenu(
            IntPtr hMenu,
            uint nPosition,
            uint wFlags
        );

        /// <summary>
        /// Redraws the window's menu bar so the system menu change shows at once.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DrawMenuBar(IntPtr hWnd);

        /// <summary>
        /// Worker that runs ReadMediaFile. Each Activate replaces it, DisposeWorker releases it,
        /// and it is null when no read is set up.
        /// </summary>
        private BackgroundWorker _fileReadWroker;

        /// <summary>
        /// PageScreen0320
        /// </summary>
        public PageScreen0320()
        {
            // Creates the designer controls; it must run first because the lines below set
            // properties on axShockwaveFlash1, btnCancel and picPleasewait.
            InitializeComponent();

            // set axshock wave flash quality from settings
            this.axShockwaveFlash1.Quality = ServiceData.GetInstance().Config.FlashQuality;

            // OnDisposed undoes what Activate changed: it restores the Close menu command and
            // stops the worker.
            this.Disposed += OnDisposed;

            // Hands the cancel button to the shared ViewController setup before the page is shown.
            ViewController.InitializeSoundButton(btnCancel);

            // LoadingImage
            this.picPleasewait.BackgroundImage = Image.FromFile(PageScreen0320Setting.Default.pic_Pleasewait_ImagePath);

            // Leaves the page with no background image, so the Window back color set in the layout
            // shows.
            this.BackgroundImage = null;
        }

        /// <summary>
        /// screen ID.
        /// </summary>
        public override string ScreenID
        {
            // Fixed id of this screen, returned the same on every call.
            get { return "0320"; }
        }

        /// <summary>
        /// Activate process.
        /// </summary>
        public override void Activate()
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            try
            {
                // Base activation runs before this page's own steps.
                base.Activate();

                // ウィンドウの[×]ボタン(右上)を無効化
                IntPtr hMenu = GetSystemMenu(MainForm.GetInstance().Handle, 0);
                // Removes Close from the main window's system menu, so the window can't be closed
                // from its title bar while the worker reads files; OnDisposed reverts this.
                RemoveMenu(hMenu, SC_CLOSE, MF_BYCOMMAND);
                DrawMenuBar(MainForm.GetInstance().Handle);

                // Drops a worker left from an earlier activation, cancelling it if still running,
                // so that only one read is started from this page.
                DisposeWorker();

                // create file read BackgroundWorker.
                this._fileReadWroker = CreateReadMediaFileWorker(this.OnWrokerProgressChanged, this.OnRunWorkerCompleted);
                // Starts ReadMediaFile on a background thread. This method returns at once, and
                // the outcome arrives later in OnRunWorkerCompleted.
                this._fileReadWroker.RunWorkerAsync();
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException passes through unchanged; any other exception is logged
                // and wrapped as a fatal IE_INITIALIZATION_ERROR.
                throw;
            }
            catch (Exception e)
            {
                string message = "PageScreen0320 activate error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.IE_INITIALIZATION_ERROR, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// OnDisposed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDisposed(object sender, EventArgs e)
        {
            // The null check and reset keep a second dispose from touching the Flash control
            // again.
            if (axShockwaveFlash1 != null)
            {
                axShockwaveFlash1.Dispose();
                axShockwaveFlash1 = null;
            }

            // bRevert 1 resets the system menu to its default, restoring the Close command removed
            // in Activate; DrawMenuBar then shows the change.
            GetSystemMenu(MainForm.GetInstance().Handle, 1);
            DrawMenuBar(MainForm.GetInstance().Handle);

            // Runs after the menu is restored, so the worker is cancelled and released last.
            DisposeWorker();
        }

        /// <summary>
        /// BackgroundWorker を破棄します。
        /// </summary>
        private void DisposeWorker()
        {
            if (_fileReadWroker != null)
            {
                if (_fileReadWroker.IsBusy == true)
                {
                    // CancelAsync only sets CancellationPending; ReadMediaFile stops at its next
                    // IsCancel check. It needs WorkerSupportsCancellation, which
                    // CreateReadMediaFileWorker sets when a completion handler is passed.
                    this._fileReadWroker.CancelAsync();
                }
                _fileReadWroker.Dispose();
                // Clearing the field lets the next Activate or dispose see that no worker is held.
                _fileReadWroker = null;
            }
        }

        /// <summary>
        /// RunWorkerCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            try
            {
                // The outcome is decided in order: an error first, then a cancel, otherwise
                // success. e.Error holds whatever exception escaped ReadMediaFile.
                if (e.Error != null)
                {
                    LogWriterCS.Instance.WriteLog(string.Format("worker error = {0}", e.Error));

                    // Error cases are matched in order: InvalidBookException,
                    // ShortageFreeSpaceException, IMAGE_NOTFOUND while booted with an image XML
                    // file (rethrown into the catch below), ERROR_CANCEL, then anything else. An
                    // IMAGE_NOTFOUND outside that boot mode falls to the last branch, which shows
                    // Info004 and goes back.
                    if (e.Error is InvalidBookException)
                    {
                        // show invalid book popup
                        Popup popup = new Popup("I001");
                        PopupI001 popupI001 = popup.CurrentScreen as PopupI001;
                        popupI001.Information = PopupI001.InformationType.Info002;
                        popupI001.Button = PopupI001.ButtonType.Ok;
                        popup.ShowDialog(this.ParentForm);

                        // goto next screen when user press OK popup. 
                        if (!this.IsDisposed)
                        {
                            // The popup is modal, so the page may be disposed while it is open;
                            // moving on only happens if the page still exists.
                            this.GotoNext();
                        }
                    }
                    else if (e.Error is ShortageFreeSpaceException)
                    {
                        // show ReadPage0320 again.
                        if (this.ParentForm != null && !this.ParentForm.IsDisposed)
                        {
                            // The user declined to continue with low disk space, so the container
                            // closes with the Home exit code. This is skipped when the parent form
                            // is already gone.
                            MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.Home);
                        }
                    }
                    else if (e.Error is ServiceAppException &&
                        ((ServiceAppException)e.Error).ErrorCode == ErrorCode.IMAGE_NOTFOUND &&
                        ServiceData.GetInstance().CommonData.BootData.IsBootWithImageXmlFile)
                    {
                        // is ReadPage0310 when Xml file loaded mode.
                        throw e.Error;
                    }
                    else if (e.Error is ServiceAppException &&
                        ((ServiceAppException)e.Error).ErrorCode == ErrorCode.ERROR_CANCEL)
                    {
                        // Iphone, Dropbox and Google Drive cancel.
                        Popup popup = new Popup("E001");
                        // The ERROR_CANCEL branch shows the Error007 popup, then closes the
                        // container with the Error exit code.
                        PopupE001 popupE001 = popup.CurrentScreen as PopupE001;
                        popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error007;
                        popupE001.Button = PopupE001.ButtonType.Ok;
                        popup.ShowDialog(this.ParentForm);
                        if (this.ParentForm != null && !this.ParentForm.IsDisposed)
                        {
                            // Closes only when the parent form is still alive after the modal
                            // popup.
                            MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.Error);
                        }
                    }
                    else
                    {
                        // show no picture popup
                        Popup popup = new Popup("I001");
                        // Fallback for every other error, including IMAGE_NOTFOUND outside XML
                        // boot mode: shows the Info004 popup and then goes back.
                        PopupI001 popupI001 = popup.CurrentScreen as PopupI001;
                        popupI001.Information = PopupI001.InformationType.Info004;
                        popupI001.Button = PopupI001.ButtonType.Ok;
                        popup.ShowDialog(this.ParentForm);

                        // goto ReadPage0310 when user press OK popup.
                        if (!this.IsDisposed)
                        {
                            // Same disposed check as the first branch, because the modal popup may
                            // outlive the page.
                            this.GotoBack();
                        }
                    }
                }
                else if (e.Cancelled)
                {
                    // Cancelled is true when ReadMediaFile set e.Cancel. That happens through
                    // IsCancel after a cancel request, and directly when the read limit is
                    // exceeded; both cases go back.
                    LogWriterCS.Instance.WriteLog("Read file canceled.");

                    // goto ReadPage0310 when user press cancel button
                    this.GotoBack();
                }
                else
                {
                    // success
                    this.GotoNext();
                }
            }

            catch (Exception exp)
            {
                // Catches exceptions from the branches above, including the rethrown e.Error and
                // any failure from GotoNext, GotoBack or the popups.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());
                
                ServiceAppException serviceAppException = exp as ServiceAppException;
                if (serviceAppException != null)
                {
                    // A ServiceAppException without an inner exception is rethrown as is.
                    if (serviceAppException.InnerException == null)
                    {
                        throw serviceAppException;
                    }
                    // One with an inner exception is replaced by a new one with the same level,
                    // code and message but no inner exception.
                    throw new ServiceAppException(serviceAppException.ErrorLevel, serviceAppException.ErrorCode, serviceAppException.Message, null);
                }

                string message = "OnRunWorkerCompleted error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                // Any other exception becomes a fatal ILLEGAL_STATE_ERROR, and the original is
                // kept only in the log.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.ILLEGAL_STATE_ERROR, message, null);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// ProgressChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWrokerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // update progress bar.
            this.progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Cancel button Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            try
            {
                LocalFolderController localController = ControllerContainer.Instance().FileListController as LocalFolderController;
                // With CancelGetFileList set, ReadMediaFile skips the local folder listing even if
                // the cancel request is seen late.
                localController.CancelGetFileList = true;
                iPhoneLocalController iPController = ControllerContainer.Instance().iPhoneLocalController as iPhoneLocalController;
                // With IsCancel set, ReadMediaFile skips the iPhoneLocalController file listing.
                iPController.IsCancel = true;
                //Iphoneリードまで行かない。
                this._fileReadWroker.CancelAsync();
            }
            catch (Exception exp)
            {
                string message = "Cancel ReadMedia error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());
                // Any failure here, for example a controller that is not of the cast type, is
                // logged and raised as a fatal ILLEGAL_STATE_ERROR.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.ILLEGAL_STATE_ERROR, message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// Create read image file BackgroundWorker.
        /// </summary>
        /// <param name="onProgressChangedMethod"></param>
        /// <param name="onCompletedMethod"></param>
        /// <returns></returns>
        private static BackgroundWorker CreateReadMediaFileWorker(ProgressChangedEventHandler onProgressChangedMethod, RunWorkerCompletedEventHandler onCompletedMethod)
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            try
            {
                BackgroundWorker worker = new BackgroundWorker();

                // report progress using event.
                if (onProgressChangedMethod != null)
                {
                    // ReadMediaFile calls ReportProgress without checking. ReportProgress throws
                    // InvalidOperationException unless WorkerReportsProgress is true, so a
                    // progress handler must be passed.
                    worker.WorkerReportsProgress = true;
                    worker.ProgressChanged += new ProgressChangedEventHandler(onProgressChangedMethod);
                }

                // allow send cancel request.
                if (onCompletedMethod != null)
                {
                    // Cancel support is tied to the completion handler. CancelAsync throws unless
                    // WorkerSupportsCancellation is set, and both btnCancel_Click and
                    // ReadMediaFile call it, so Activate passes both handlers.
                    worker.WorkerSupportsCancellation = true;
                    // ProgressChanged and RunWorkerCompleted are raised through the
                    // synchronization context captured by RunWorkerAsync. When Activate runs on
                    // the UI thread, these handlers can touch controls and show popups directly.
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(onCompletedMethod);
                }

                // DoWorkEventArgs derives from CancelEventArgs, so ReadMediaFile fits
                // DoWorkEventHandler. Setting e.Cancel inside it makes RunWorkerCompleted report
                // Cancelled instead of success.
                worker.DoWork += new DoWorkEventHandler(ReadMediaFile);

                return worker;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// メディアファイルを読み込みます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ReadMediaFile(object sender, CancelEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            try
            {
                // DoWork is raised by the worker itself, so sender is the worker used for
                // ReportProgress and cancel checks.
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker == null)
                {
                    string message = "BackgroundWorker is null";
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                    throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.ILLEGAL_STATE_ERROR, message, null);
                }

                // cancel
                if (IsCancel(worker, e))
                {
                    return;
                }

                int progress = 0;
                int progress_interval = 0;
                // Resets the bar to 0 before any stage begins.
                worker.ReportProgress(progress);

                ServiceData serviceData = ServiceData.GetInstance();
                ScreenData screenData = serviceData.CommonData.ScreenData;
                LocalFolderController localController = (LocalFolderController)screenData.FileListController;
                // StorageImageDataList maps an image URL to its downloaded local path, with an
                // empty value meaning not downloaded yet. It is the same dictionary object held in
                // CommonData, so paths written below are there on a later run.
                Dictionary<string, string> localImagePathMap = serviceData.CommonData.StorageImageDataList; //原稿画像
                if (localImagePathMap == null)
                {
                    localImagePathMap = new Dictionary<string, string>();
                }
                Dictionary<string, string> localImagePathMapBulk = new Dictionary<string, string>(); //原稿画像一時保存用
                // Collects ImageData for the MPB files; it is merged into imageList after the
                // local listing.
                ImageDataList storageImageDataList = new ImageDataList();

                //MyPhotoBox
                if (ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB)
                {
                    // If pictures in the Download folder are not database data, acquire them
                    if (localImagePathMap == null || localImagePathMap.Count == 0)
                    {
                        Dictionary<NorsaVex.MpbStorage.AlbumInfo, List<NorsaVex.MpbStorage.ImageInfo>> albums = new Dictionary<NorsaVex.MpbStorage.AlbumInfo, List<NorsaVex.MpbStorage.ImageInfo>>();
                        progress = 1;
                        // Progress 1 marks the start of the album fetch.
                        worker.ReportProgress(progress);

                        // Maps the controller's 0–100 download progress into the 1–10 band of the
                        // bar using (10 − 1) / 100 × pgs + 1. For example, pgs 50 gives 5.5,
                        // reported as 5 after the int cast, and pgs 100 gives 10.
                        DelegateUpdateProgressBar downloadProgresssProc = delegate(int pgs)
                        {
                            int from = 1; // Previous display
                            int to = 10; // The following display
                            double realPgs = (((double)to-(double)from) / 100.0d * pgs) + from;
                            worker.ReportProgress((int)realPgs);
                        };
                        ControllerContainer.Instance().StorageCommController.DelegateUpdateProgressBar = downloadProgresssProc;
                        // The controller reports through this delegate and worker only during
                        // GetMpbData; both are cleared again on the success path and in the catch.
                        ControllerContainer.Instance().StorageCommController.BackgroundWorkerForProgress = worker;

                        try
                        {
                            ControllerContainer.Instance().StorageCommController.RetailerId = serviceData.Config.RetailerID;
                            // Returns images grouped by album. This may throw, which leads to the
                            // popup and cancel path below.
                            albums = ControllerContainer.Instance().StorageCommController.GetMpbData();
                            ControllerContainer.Instance().StorageCommController.DelegateUpdateProgressBar = null;
                            ControllerContainer.Instance().StorageCommController.BackgroundWorkerForProgress = null;
                        }
                        catch (Exception exp)
                        {
                            //EBOX処理失敗
                            string message = "StorageCommController GetMpbData error.";
                            // On fetch failure the error popup is shown on the UI thread and local
                            // listing is cancelled. The progress hooks are cleared and
                            // cancellation is requested, so IsCancel returns true and the read
                            // ends as Cancelled, which sends the user back.
                            LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                            LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());

                            // add popup.
                            InvokeShowPopupNotAccessMyPhotoBox();

                            LocalFolderController containerController = ControllerContainer.Instance().FileListController as LocalFolderController;
                            containerController.CancelGetFileList = true;
                            ControllerContainer.Instance().StorageCommController.DelegateUpdateProgressBar = null;
                            ControllerContainer.Instance().StorageCommController.BackgroundWorkerForProgress = null;
                            worker.CancelAsync();
                            // cancel
                            if (IsCancel(worker, e))
                            {
                                return;
                            }
                        }

                        // cancel
                        if (IsCancel(worker, e))
                        {
                            return;
                        }

                        // Flattens all albums into URL keys of the map; albums with no images add
                        // nothing.
                        foreach (var album in albums)
                        {
                            if (album.Value.Count > 0)
                            {
                                foreach (var x in album.Value)
                                {
                                    // A URL that appears in two albums is stored once. Every
                                    // value starts empty, so each entry is downloaded in the loop
                                    // below.
                                    localImagePathMap[x.URL] = "";
                                }
                            }
                        }
                        // ServiceData DBデータ保存
                        serviceData.CommonData.StorageImageDataList = localImagePathMap;
                    }
                    progress_interval = 10;
                    // After a fetch, progress goes 1 → 11, leaving 40 − 11 = 29 points for
                    // downloads. When the map already had entries, it goes 0 → 10, leaving 30
                    // points.
                    progress += progress_interval;
                    worker.ReportProgress(progress);
                    progress_interval = 40 - progress;
                    var progressFloat = Convert.ToDouble(progress);
                    // Gives each download's share of the band; for example, 30 points over 60
                    // entries gives 0.5 each. With no entries it is 0, and the loop below has
                    // nothing to do.
                    var image_progress_interval = localImagePathMap.Keys.Count > 0
                        ? (double)progress_interval / (double)localImagePathMap.Keys.Count
                        : 0d;
                    var progress_image = progress;
                    var index = 1;
                    // Iterates a copy because the loop writes localImagePathMap[c.Key]. Setting a
                    // value through the indexer while enumerating the same dictionary would make
                    // the enumerator throw.
                    Dictionary<string, string> Filler = new Dictionary<string, string>(localImagePathMap);
                    foreach (var c in Filler)
                    {
                        // When selecing MPB, and has been downloaded, no download

                        // Because there was a complaint of destination pc insufficient capacity error
                        // when was once again the download, delete TEMP/DRAVONOR/YearAlbum/MpbImage
                        string localFolder = System.IO.Path.GetTempPath() + @"\FUJIFILM\YearAlbum\MpbImage";
                        // The folder is checked and created on every pass, so a missing folder is
                        // recreated before the file path is made in it.
                        if (!Directory.Exists(localFolder))
                        {
                            Directory.CreateDirectory(localFolder);
                        }
                        // An entry whose saved path still exists is reused without downloading. It
                        // adds no progress step.
                        if (!String.IsNullOrEmpty(c.Value) && File.Exists(c.Value))
                        {
                            ImageData image = new ImageData();
                            image.OriginalFilePath = c.Value;
                            image.YaPcSelectMediaType = YAPCSelectMediaType.IMAGE;
                            image.MetaData = new MetaData();
                            storageImageDataList.Add(image);
                        }
                        else {
                            // Temporary storage when it comes to MemoriesOnPc screen 0340, 
                            // and not the original image, because it is stored in a database
                            var ext = "jpg";
                            string filePath = FileUtility.CreateFilePath(localFolder, null, ext);
                            try
                            {
                                // The map gets the new path only after DownloadFile returns, so a
                                // failed download keeps the old value and the entry is tried again
                                // on a later run.
                                ControllerContainer.Instance().StorageCommController.DownloadFile(c.Key, filePath);
                                localImagePathMap[c.Key] = filePath; // force update
                            }
                            catch (WebException exp) // NotFound error ignoring
                            {
                                string message = "MyPhotoBox Image Download error.";
                                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());

                                var error_msg = @"リモート サーバーがエラーを返しました: (500) 内部サーバー エラーです";
                                // When the message equals this fixed server-error text, only this
                                // entry is skipped. No popup is shown, the read is not cancelled,
                                // no ImageData is added and no progress step is taken.
                                if (exp.Message == error_msg)
                                {
                                    continue;
                                }
                                // add popup.
                                InvokeShowPopupNotAccessMyPhotoBox();
                                // Any other web failure shows the access popup, cancels local
                                // listing and requests cancellation. IsCancel then returns true
                                // and the read ends as Cancelled.
                                LocalFolderController containerController = ControllerContainer.Instance().FileListController as LocalFolderController;
                                containerController.CancelGetFileList = true;
                                worker.CancelAsync();
                                // cancel
                                if (IsCancel(worker, e))
                                {
                                    return;
                                }
                            }
                            catch (Exception exp)
                            {
                                string message = "MyPhotoBox Image Download error.";
                                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());

                                // 記憶容量が足りないか、削除中だった場合とりあえず記憶容量としとく
                                if (exp.InnerException is System.IO.IOException)
                                {
                                    // Only a failure whose inner exception is an IOException gets
                                    // the disk-full popup. Other causes show nothing but still
                                    // cancel the read the same way.
                                    InvokeShowPopupDiskStorageFull();
                                }

                                LocalFolderController containerController = ControllerContainer.Instance().FileListController as LocalFolderController;
                                containerController.CancelGetFileList = true;
                                worker.CancelAsync();
                                // cancel
                                if (IsCancel(worker, e))
                                {
                                    return;
                                }
                            }
                            // SaroonImageData 追加
                            ImageData image = new ImageData();
                            // Reached only after a successful download, since each failure path
                            // above leaves by continue or return.
                            image.OriginalFilePath = filePath;
                            image.YaPcSelectMediaType = YAPCSelectMediaType.IMAGE;
                            image.MetaData = new MetaData();
                            storageImageDataList.Add(image);

                            index++;
                            progressFloat += image_progress_interval;

                            // Convert.ToInt32 rounds to the nearest integer, with ties going to
                            // even. Starting at 10 with a 0.5 step, the values 10.5, 11.0 and 11.5
                            // become 10, 11 and 12. So 11 and 12 are reported, and 10 is not sent
                            // twice.
                            int _progress_image = Convert.ToInt32(progressFloat);
                            if (_progress_image != progress_image)
                            {
                                // update
                                worker.ReportProgress(_progress_image);
                                progress_image = _progress_image;
                            }
                            // cancel
                            if (IsCancel(worker, e))
                            {
                                return;
                            }
                        }
                    }
                    foreach (var d in localImagePathMapBulk)
                    {
                        // DBに保存した再読み込みファイルパスを上書き。
                        localImagePathMap[d.Key] = d.Value;
                    }
                }
                // The bar jumps to 40 after the MPB stage, whether or not that stage ran.
                progress = 40;
                worker.ReportProgress(progress);

                string[] extensions = serviceData.CommonData.Config.ExtensionsImage;
                if (extensions != null)
                {
                    // add leading period (if not exists)
                    extensions = extensions.Select(ext => ext.StartsWith(".") ? ext : "." + ext).ToArray();
                }
                progress = 45;
                worker.ReportProgress(progress);

                // cancel
                if (IsCancel(worker, e))
                {
                    return;
                }

                ImageDataList imagelistIphoneAdd = new ImageDataList();
                iPhoneLocalController iPController = ControllerContainer.Instance().iPhoneLocalController as iPhoneLocalController;
                // The iPhoneLocalController list is read only when a folder was chosen there and
                // its cancel flag is not set; btnCancel_Click sets that flag.
                if (iPController.IsSelectRead && (!(iPController.IsCancel)))
                {
                    //カメラロールから追加するフォルダを選択した場合
                    iPController.GetFileList(imagelistIphoneAdd, extensions);
                }

                progress = 48;
                worker.ReportProgress(progress);

                // cancel
                if (IsCancel(worker, e))
                {
                    return;
                }

                ImageDataList imageList = new ImageDataList();

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Get all file list.");
                // Skipped when the cancel button or an MPB failure has set CancelGetFileList.
                if (!localController.CancelGetFileList)
                {
                    localController.GetFileList(imageList, extensions);
                }

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "GetFileList count = " + imageList.Size());

                //原稿のＩＣsをListに変換、
                foreach (ImageData original in storageImageDataList.List)
                {
                    //変換したＩＣをimageListに追加
                    imageList.Add(original);
                }

                // imageList ends up holding local files first, then MPB images, then
                // iPhoneLocalController images.
                imageList.List.AddRange(imagelistIphoneAdd.List);

                // From 48, the remaining 95 − 48 = 47 points are shared across all images; for
                // example, 94 images give 0.5 each, rounded as in the download loop.
                progress_interval = 95 - progress;
                var progress_float = Convert.ToDouble(progress);
                var image_size = imageList.Size();
                var image_progress_interval2 = image_size > 0
                    ? (double)progress_interval / (double)image_size
                    : 0d;
                var progress_image2 = progress;

                var start_dt = ServiceData.GetInstance().CommonData.ScreenData.StartYMD;
                var end_dt = ServiceData.GetInstance().CommonData.ScreenData.EndYMD;

                var marketLog = ServiceData.GetInstance().CommonData.MarketLog;
                // Counts every gathered image, taken before the date and availability filter.
                marketLog.Common.Media.ReadImageNum = (uint)imageList.Size();     // 読み込み総数。コントローラーから読み込んだ総数を取る。
                uint targetImageCount = 0;
                uint nonDateTimeOriginalImageCount = 0;
                var deletedImageList = new List<ImageData>();
                // Walks backwards by index and only collects rejected images, deleting them after
                // the loop, so the indexes stay valid while iterating.
                for (int i = image_size - 1; i >= 0; i--)
                {
                    // cancel
                    if (IsCancel(worker, e))
                    {
                        return;
                    }

                    // ReadMetaData must run first because the capture-date count and the range
                    // check below both read image.MetaData.
                    var image = imageList.Get(i);

                    // orientation を追加
                    ControllerContainer.Instance().ImageController.ReadMetaData(image);

                    if (image.MetaData == null || !((bool)image.MetaData.HasDateTimeOriginal))
                    {
                        // Counts images with no MetaData as well as those without a capture date.
                        nonDateTimeOriginalImageCount++;
                    }

                    //指定した年よりも前後ろの場合に除外
                    if (IsDateTimeOriginal(image, start_dt, end_dt))
                    {
                        //CAPとCIMを生成
                        if (ControllerContainer.Instance().ImageController.IsAvailable(image))
                        {
                            // An image is kept only when it is in the date range and
                            // ImageController.IsAvailable accepts it. Every other image goes to
                            // deletedImageList.
                            targetImageCount++;
                        }
                        else
                        {
                            deletedImageList.Add(image);
                        }
                    }
                    else
                    {
                        deletedImageList.Add(image);
                    }

                    progress_float += image_progress_interval2;

                    int _progress_image = Convert.ToInt32(progress_float);
                    if (_progress_image != progress_image2)
                    {
                        // update
                        worker.ReportProgress(_progress_image);
                        progress_image2 = _progress_image;
                    }
                }
                marketLog.Common.Media.TargetImageNum = targetImageCount;     // マークログ 対象画像数の値（対象とはカレンダーの絞込で指定した年に合う画像の数）
                // Recorded only after the full loop, so both counts cover every gathered image.
                marketLog.Common.Media.NonDateTimeOriginalImageNum = nonDateTimeOriginalImageCount;     // マークログ 撮影日時を読み込めない画像の数はこのタイミングで処理するのが正解。

                //選択した年に合っていない場合は、FileListControllerで生成したListから除外
                foreach (var image in deletedImageList)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Remove image from list. [{0}]", image.OriginalFilePath));
                    // Removes rejected images through ImageController rather than from the list
                    // directly.
                    ControllerContainer.Instance().ImageController.DeleteImage(imageList, image);
                }

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Available image count = " + imageList.Size());

                // cancel
                if (IsCancel(worker, e))
                {
                    return;
                }

                if (imageList.Size() == 0)
                {
                    // No images left: IMAGE_NOTFOUND is caught below, logged and rethrown. The
                    // completion handler then rethrows it in XML boot mode, or otherwise shows
                    // Info004 and goes back.
                    throw new ServiceAppException(Errorlevel.INFO, ErrorCode.IMAGE_NOTFOUND, "Available image not found.");
                }

                //既に読み込んでいるデータ数と新しく読み込んだデータ数を足して、最大読み込み個数を超えていないか確認する
                int readPictureNum = serviceData.CommonData.ImageDataList.Size() + imageList.Size();
                int maxPictureNum = serviceData.CommonData.Config.MaxReadImageNum;
                // The limit covers images already held plus new ones. For example, 900 held + 200
                // new = 1100 > 1000 shows the Info048 popup and sets e.Cancel, so the completion
                // handler goes back and nothing is added.
                if (readPictureNum > maxPictureNum)
                {
                    InvokeShowPopupMaxReadImageNum(maxPictureNum);
                    e.Cancel = true;
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Over Max read picture num. Max picture num = ({0}) / read picture num = ({1}) ", maxPictureNum, readPictureNum));
                    return;
                }

                // 空き容量のチェック
                // MAX画像数でのファイルサイズ
                var req = ServiceData.GetInstance().CommonData.SelectedConfigCategory;
                // Estimates the space needed for a full album. For example, 4 images per page with
                // a 24-page limit gives 4 × ((24 − 2) / 2) = 44 files, each taken at
                // RoughImageFileSizePerFile bytes.
                long defaultFileSize = req.MaxImageCountPerPage * ((req.PageNumUpperLimit - 2) / 2) * ServiceData.GetInstance().CommonData.Config.RoughImageFileSizePerFile;
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("File size use max image ({0}) byte", defaultFileSize));

                // TempフォルダのMAX値
                long tempDirMaxSize = ServiceData.GetInstance().CommonData.Config.TemporaryFileSize;
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Temporary folder max size ({0}) byte", tempDirMaxSize));

                //読み込みされた場所のドライブの空き容量を取得。とりあえずCドライブ。
                var driveInfo=new System.IO.DriveInfo(Path.GetTempPath().Substring(0,1));
                // The drive is named by the first character of the temp path, so a temp path on C:
                // checks drive C.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Temporary folder drive: Name ({0})", driveInfo.Name));
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Temporary folder drive: Available free space ({0}) byte", driveInfo.AvailableFreeSpace));
                // Free space must cover both the album estimate and the configured maximum size of
                // the temp folder.
                if (driveInfo.AvailableFreeSpace < (defaultFileSize + tempDirMaxSize))
                {
                    // 空き容量の不足点(ただしTempディレクトリの占有見込み容量（ファイルサイズが上限の場合）を含む)
                    // を表示して再度画像読み込みに戻す
                    
                    if (!InvokeShowPopupShortageOfFreeSpace())
                    {
                        // Yes on the popup lets the read go on; No ends it through
                        // ShortageFreeSpaceException.
                        throw new ShortageFreeSpaceException();
                    }
                    
                }

                foreach (ImageData image in imageList.List)
                {
                    // Images reach the shared ImageDataList only after every check has passed; any
                    // earlier stop leaves that list unchanged.
                    serviceData.CommonData.ImageDataList.Add(image);
                }

                e.Cancel = false;
                // Final 100 fills the bar; success then leads to GotoNext in the completion
                // handler.
                worker.ReportProgress(100);
            }
            catch (InvalidBookException)
            {
                // The two private exception types are rethrown unwrapped so the completion handler
                // can still match them by type.
                throw;
            }
            catch (ShortageFreeSpaceException)
            {
                throw;
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());
                // A ServiceAppException, including IMAGE_NOTFOUND, keeps its own code and is only
                // logged here.
                throw;
            }
            catch (ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Abort fileRead thread.");
                // ThreadAbortException is logged at trace level and rethrown as is.
                throw;
            }
            catch (WebException exp)
            {
                string message = "Image download error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());
                // A WebException not handled in the download loop, for example from the album
                // fetch path, becomes a fatal IME_CONNECT_FAILED.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.IME_CONNECT_FAILED, message, exp);
            }
            catch (Exception exp)
            {
                string message = "Media file read error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exp.ToString());
                // Anything else becomes a fatal IC_READ_FAILED, which the completion handler's
                // last branch turns into the Info004 popup.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.IC_READ_FAILED, message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// 撮影日時が指定を範囲内かを検査する
        /// </summary>
        /// <param name="image">チェックする画像</param>
        /// <param name="start_dt">検索開始時刻</param>
        /// <param name="end_dt">検索終了時刻</param>
        /// <returns>true：範囲内　false：範囲外</returns>
        private static bool IsDateTimeOriginal(ImageData image, DateTime? start_dt, DateTime? end_dt)
        {
            if (image.MetaData == null)
            {
                // An image with no MetaData counts as out of range and is removed.
                return false;
            }
            DateTime? dateTimeOriginal = image.MetaData.DateTimeOriginal;
            if (!image.MetaData.HasDateTimeOriginal || (dateTimeOriginal == null))
            {
                // An image without a capture date is kept, so undated images pass the year filter.
                return true;
            }

            // Compares dates only, with both bounds inclusive. For example, a start of 1 Jan and
            // an end of 31 Dec keep a photo taken on 31 Dec at 23:59. Both bounds must have
            // values, since .Value is read.
            if (start_dt.Value.Date <= dateTimeOriginal.Value.Date
                && end_dt.Value.Date >= dateTimeOriginal.Value.Date)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check cancel.
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool IsCancel(BackgroundWorker worker, CancelEventArgs e)
        {
            if (worker.CancellationPending)
            {
                // Setting e.Cancel makes RunWorkerCompleted report Cancelled, and each caller
                // returns at once after a true result.
                e.Cancel = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// PageScreen0320_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageScreen0320_Load(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            // Loads the animation into layer 0 of the Flash control, resolving the configured path
            // to a full path first.
            this.axShockwaveFlash1.LoadMovie(0, Path.GetFullPath(PageScreen0320Setting.Default.pic_Animation_AnimateFilePath));
            LogWriterCS.Instance.WriteLog(LogMessage.END);
        }

        /// <summary>
        /// Show popup not Access My Photo Box.
        /// </summary>
        private static void InvokeShowPopupNotAccessMyPhotoBox()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogMessage.START);
                // ReadMediaFile runs off the UI thread, so the popup is shown through Invoke on
                // the main form. Invoke blocks the worker until the dialog closes.
                MainForm.GetInstance().Invoke(new MethodInvoker(() =>
                {
                    // add popup.
                    using (Popup testPopup = new Popup("E001"))
                    {
                        PopupE001 popupE001 = testPopup.CurrentScreen as PopupE001;
                        popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error029;
                        popupE001.Button = PopupE001.ButtonType.Ok;
                        testPopup.ShowDialog(MainForm.GetInstance());
                    }
                }));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// Show popup Shortage of disk.
        /// </summary>
        private static void InvokeShowPopupDiskStorageFull()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogMessage.START);
                // Same Invoke pattern as the access popup, but this one shows Error007 for a
                // storage failure.
                MainForm.GetInstance().Invoke(new MethodInvoker(() =>
                {
                    // add popup.
                    using (Popup testPopup = new Popup("E001"))
                    {
                        PopupE001 popupE001 = testPopup.CurrentScreen as PopupE001;
                        popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error007;
                        popupE001.Button = PopupE001.ButtonType.Ok;
                        testPopup.ShowDialog(MainForm.GetInstance());
                    }
                }));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// 画像取り込みの上限値を超えた旨を表示する
        /// </summary>
        /// <param name="maxReadImageNum">読み込める画像の上限</param>
        private static void InvokeShowPopupMaxReadImageNum(int maxReadImageNum)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogMessage.START);
                MainForm mainForm = MainForm.GetInstance();
                MethodInvoker methodInvoker = new MethodInvoker(() =>
                {
                    // add popup.
                    using (Popup popup = new Popup("I001"))
                    {
                        PopupI001 popupI001 = popup.CurrentScreen as PopupI001;
                        popupI001.Information = PopupI001.InformationType.Info048;
                        popupI001.Button = PopupI001.ButtonType.Ok;
                        // The limit is handed to the popup so it can show the maximum number of
                        // images.
                        popupI001.InfoMaxReadImageNum = maxReadImageNum;
                        popup.ShowDialog(MainForm.GetInstance());
                    }
                    return;
                });
                // Invoke waits for the modal popup, so the worker sets e.Cancel only after the
                // user closes it.
                mainForm.Invoke(methodInvoker);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }

        /// <summary>
        /// ポップアップを表示します
        /// </summary>
        private static bool InvokeShowPopupShortageOfFreeSpace()
        {
            LogWriterCS.Instance.WriteLog(LogMessage.START);
            try
            {
                // Captured by the lambda and set on the UI thread. Because Invoke waits for the
                // dialog, the value is final when it is returned.
                var continueApp = false;
                MainForm.GetInstance().Invoke(new MethodInvoker(() =>
                {
                    // add popup.
                    using (Popup testPopup = new Popup("I001"))
                    {
                        PopupI001 popupI001 = testPopup.CurrentScreen as PopupI001;
                        popupI001.Information = PopupI001.InformationType.Info051;
                        popupI001.Button = PopupI001.ButtonType.YesNo;
                        // Only a Yes answer returns true; No or any other close result returns
                        // false, which makes ReadMediaFile stop with ShortageFreeSpaceException.
                        continueApp = testPopup.ShowDialog(MainForm.GetInstance()) == DialogResult.Yes;
                    }
                }));
                return continueApp;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.END);
            }
        }
    }
}
