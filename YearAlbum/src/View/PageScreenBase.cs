/*
 * Shared base for the YearAlbum page screens, built on the common page screen class, gathering
 * behaviour every page needs: cancelling the order with confirmation popups, reporting errors
 * through a staff-call popup, showing and closing "please wait" popups, saving the album to an
 * intermediate file, and resetting session state. Most state lives in process-wide singletons
 * (CommonData, ServiceData, ControllerContainer, MainForm), so these methods act on the current
 * album and order rather than on fields of the screen. Each ShowPleaseWait call stops the main
 * form's timeout timer, so it must be paired with the matching Close call, which restarts it.
 * Intermediate saving can loop: a failed save with retry enabled reopens the save-folder popup,
 * which calls IntermediateSave again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Data;
using AlroBex.Core;
using YearAlbum.Model;
using YearAlbum.Controller;
using NorsaVex.Interfaces;
using Logger = NorsaVex.Log.LogWriterCS;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// Derived screens customise behaviour through the empty virtual hooks DoBeforeSuspend and
    /// StopOrderStart, which the base methods call at fixed points in their sequences.
    /// </summary>
    public class PageScreenBase : ServiceApp.Common.Screen.PageScreenBase
    {
        /// <summary>
        /// Written as the message of the operation-log entry that OnLoad records each time a screen
        /// is shown.
        /// </summary>
        protected const string MESSAGE_DISPLAYED = "Displayed";
        protected const string MESSAGE_END = "End";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Holds the background image loaded in InitializeComponent so Dispose can release it; an
        /// image opened with Image.FromFile keeps its file locked until it is disposed.
        /// </summary>
        private System.Drawing.Image bgImage = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The image is released only on an explicit dispose, and the field is nulled so a
            // second Dispose call skips it.
            if (disposing && (bgImage != null))
            {
                bgImage.Dispose();
                bgImage = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PageScreenBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "PageScreenBase";
            this.ResumeLayout(false);
            this.bgImage = System.Drawing.Image.FromFile(PageScreenBaseSetting.Default.bg_ScreenCreamImagePath);
            this.BackgroundImage = this.bgImage;
        }
        #endregion

        /// <summary>
        /// InitializeComponent reads the background image from the path in PageScreenBaseSetting;
        /// if that file is missing, Image.FromFile throws and the screen cannot be constructed.
        /// </summary>
        public PageScreenBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 中断処理
        /// </summary>
        public override void Suspend()
        {
            try
            {
                // Suspend logs start and end around the DoBeforeSuspend hook; a
                // ServiceAppException passes through unchanged, and any other exception is logged
                // as FATAL and rethrown as a system-error ServiceAppException keeping the original
                // as its inner exception.
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                DoBeforeSuspend();
            }
            catch(ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 中断処理前処理
        /// </summary>
        public virtual void DoBeforeSuspend()
        {
        }

        /// <summary>
        /// Stopボタン処理
        /// </summary>
        public override void StopOrder()
        {
            // The stop button path assumes ParentForm is a MainForm and that its current footer is
            // a FooterScreenBase; the footer's back-to-top flag decides which exit code is used.
            FooterScreenBase footer = ((MainForm)ParentForm).CurFooterScreen as FooterScreenBase;
            
            bool isShowBack = footer.IsShowBack2Top;

            // Example: footer shows back-to-top and the app is not closing gives
            // ForceOKAtCancelOrder, which returns to the start screen; otherwise OKAtCancel, which
            // cancels the order and closes the container.
            if (!isShowBack || MainForm.GetInstance().IsClosingProcess)
            {
                StopOrder(ServiceFormBase.ExitCode.OKAtCancel);
            }
            else
            {
                StopOrder(ServiceFormBase.ExitCode.ForceOKAtCancelOrder);
            }
        }

        /// <summary>
        /// 注文一時停止処理
        /// </summary>
        /// <param name="exitCode"></param>
        public void StopOrder(ServiceFormBase.ExitCode exitCode)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // The forced code asks for confirmation and, on OK, clears reservations, undo
                // history and unused original images, runs the StopOrderStart hook, resets session
                // data and returns to the start screen; it returns either way, so the order is
                // never cancelled and the container never closed on this path.
                if(exitCode == ServiceFormBase.ExitCode.ForceOKAtCancelOrder)
                {
                    using (Popup pp = new Popup(YearAlbum.View.ScreenID.INFORMATION_DIALOG_1))
                    {
                        ((PopupI001)pp.CurrentScreen).Information = PopupI001.InformationType.Info001;
                        ((PopupI001)pp.CurrentScreen).Button = PopupI001.ButtonType.OkCancel;
                        if (pp.ShowDialog(ParentForm) == DialogResult.OK)
                        {
                            CommonData.GetInstance().ImageDataList.ClearReserveState();
                            UndoController.ClearUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, false);
                            PhotoBookController.DeleteUnuseOriginalImage();
                            StopOrderStart();
                            ClearData();
                            GotoScreen(YearAlbum.View.ScreenID.START_SCREEN_0);
                        }
                        return;
                    }
                }

                // ERROR and Force go straight to cancellation with no confirmation; InitialError,
                // used by ShowCallStaffPopUp, also skips it; every other code asks the user first.
                switch (exitCode)
                {
                    case ServiceFormBase.ExitCode.ERROR:
                    case ServiceFormBase.ExitCode.Force:
                        //エラーの場合は確認ポップアップを表示しない
                        //窓際スリム（システムからの強制終了）の場合は確認ポップアップを表示しない
                        break;
                    default:
                        if (exitCode != ServiceFormBase.ExitCode.InitialError)
                        {
                            using (Popup pp = new Popup(YearAlbum.View.ScreenID.INFORMATION_DIALOG_1))
                            {
                                ((PopupI001)pp.CurrentScreen).Information = PopupI001.InformationType.Info001;
                                ((PopupI001)pp.CurrentScreen).Button = PopupI001.ButtonType.OkCancel;
                                if (pp.ShowDialog(ParentForm) == DialogResult.Cancel)
                                {
                                    // Cancelling the confirmation aborts the stop; the main form's
                                    // closing flag is reset so the app is no longer treated as
                                    // shutting down.
                                    if (MainForm.GetInstance().IsClosingProcess)
                                    {
                                        MainForm.GetInstance().IsClosingProcess = false;
                                    }
                                    return;
                                }
                            }
                        }
                        break;
                }

                // Same cleanup as the forced path, but it ends by cancelling the order and closing
                // the container instead of returning to the start screen.
                CommonData.GetInstance().ImageDataList.ClearReserveState();
                UndoController.ClearUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, false);
                PhotoBookController.DeleteUnuseOriginalImage();

                StopOrderStart();

                // 注文キャンセル
                ServiceData service = ServiceData.GetInstance();
                // The order is cancelled with the boot data, order information and spool folder
                // taken from the shared ServiceData.
                ControllerContainer.Instance().OrderController.CancelOrder(service.CommonData.BootData, service.CommonData.OrderInfo, service.CommonData.Config.OrderSpoolPath);            

                // The parent form may already be gone after earlier popups or disposals, so the
                // container is closed only while it is alive.
                if (!(ParentForm == null || ParentForm.IsDisposed))
                {
                    ((MainForm)ParentForm).CloseContainer(exitCode);
                }

            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 注文一時停止処理
        /// </summary>
        public virtual void StopOrderStart()
        {
        }

        /// <summary>
        /// HELPボタン処理
        /// </summary>
        public override void Help()
        {
            // Help only writes the start and end log lines; derived screens override it to add
            // behaviour.
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 画面表示時に呼び出される処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Base loading runs first; in the designer the method stops before touching the
            // runtime singletons, which are not set up there.
            base.OnLoad(e);

            if (DesignMode) { return; }

            ServiceData service = ServiceData.GetInstance();

            // Each screen display adds an operation-log record with reception number, order
            // number, launcher service ID and screen ID, an empty detail field and the "Displayed"
            // message.
            Logger.Instance.WriteOperationLog(service.CommonData.OrderInfo.ReceptionNo,
                                              service.CommonData.OrderInfo.OrderNo,
                                              service.LauncherServiceID,
                                              ScreenID,
                                              string.Empty,
                                              MESSAGE_DISPLAYED);
            Logger.Instance.WriteLog(LogLevel.TRACE, string.Format("***Operation*** [ScreenLoad]{0}", ScreenID));
        }

        /// <summary>
        /// スタッフコール表示
        /// </summary>
        /// <param name="errCode"></param>
        public void ShowCallStaffPopUp(ErrorCode errCode)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // With no live parent form there is nothing to attach the error popup to, so the
                // method exits quietly.
                if (ParentForm == null || ParentForm.IsDisposed) { return; }

                try
                {
                    // Open forms are copied to a list first because disposing a form removes it
                    // from Application.OpenForms, which would shift the indices during the loop.
                    List<System.Windows.Forms.Form> closeformlist = new List<System.Windows.Forms.Form>();
                    //閉じてないフォームがMainFormのみの場合は何もしない
                    for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
                    {
                        closeformlist.Add(System.Windows.Forms.Application.OpenForms[i]);
                    }

                    // With only one open form (normally MainForm) nothing is disposed; otherwise
                    // every live form except MainForm, including open popups, is disposed so the
                    // error popup appears alone.
                    if (closeformlist.Count > 1)
                    {
                        foreach (System.Windows.Forms.Form frm in closeformlist)
                        {
                            if (!(frm is MainForm) && !frm.IsDisposed)
                            {
                                frm.Dispose();
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A dispose failure is logged in full and rethrown as a form-close error; the
                    // original exception is logged but not attached.
                    string msg = "Form dispose error.";
                    Logger.Instance.WriteLog(LogLevel.FATAL, msg);
                    Logger.Instance.WriteLog(LogLevel.FATAL, ex.ToString());

                    throw new ServiceAppException(ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_FORM_CLOSE_ERROR, msg);
                }  

                // The error popup shows the given code; after it closes, PopupE001 decides whether
                // the error is continuable, and in that case the order carries on.
                using (Popup pp = new Popup(YearAlbum.View.ScreenID.ERROR_DIALOG_1))
                {
                    (pp.CurrentScreen as PopupE001).SetErrorCode(errCode);
                    pp.ShowDialog(ParentForm);

                    if ((pp.CurrentScreen as PopupE001).ContinuableError(errCode))
                    {
                        return;
                    }
                }

                // The parent is checked again because it may have been disposed while the modal
                // error popup was open.
                if (ParentForm == null || ParentForm.IsDisposed) { return; }

                // InitialError makes StopOrder skip its confirmation and go straight to cleanup,
                // order cancellation and container close.
                StopOrder(ServiceFormBase.ExitCode.InitialError);
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 「しばらくお待ち下さい」ポップアップ表示
        /// </summary>
        /// <param name="isAutoLayout"></param>
        public Popup ShowPleaseWaitPopup(bool isAutoLayout)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // The timeout timer is stopped so a long wait does not count as idle time; the
                // popup is shown modeless, so the caller keeps running and must pass the returned
                // popup to ClosePleaseWaitPopup, which restarts the timer.
                MainForm mf = ParentForm as MainForm;
                if (mf != null) { mf.StopTimeOutTimer(); }

                // true selects the auto-layout wait screen, false the generic loading screen.
                string screenID = isAutoLayout ? YearAlbum.View.ScreenID.PLEASE_WAIT_AUTOLAYOUT : YearAlbum.View.ScreenID.LOADING_1;
                Popup pp = new Popup(screenID);
                pp.Show(ParentForm);

                return pp;
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 「しばらくお待ち下さい」ポップアップ表示
        /// </summary>
        /// <param name="screenID"></param>
        public Popup ShowPleaseWaitPopup(string screenID)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // Same as the boolean overload but with any screen ID, and unexpected errors are
                // wrapped as a system-error ServiceAppException.
                MainForm mf = ParentForm as MainForm;
                if (mf != null) { mf.StopTimeOutTimer(); }

                Popup pp = new Popup(screenID);
                pp.Show(ParentForm);

                return pp;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// Picks the same two screen IDs as ShowPleaseWaitPopup and delegates to the string
        /// overload, which hosts the popup as a control inside the main form instead of a separate
        /// window.
        /// </summary>
        public ServiceScreenBase ShowPleaseWaitPopupControl(bool isAutoLayout)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                string screenID = isAutoLayout ? YearAlbum.View.ScreenID.PLEASE_WAIT_AUTOLAYOUT : YearAlbum.View.ScreenID.LOADING_1;

                return ShowPleaseWaitPopupControl(screenID);
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 「しばらくお待ち下さい」ポップアップコントロール表示
        /// </summary>
        /// <param name="screenID"></param>
        public ServiceScreenBase ShowPleaseWaitPopupControl(string screenID)
        {
            // Stays null, and is returned as null, when the parent is not a MainForm; callers may
            // receive null.
            ServiceScreenBase pp = null;
           
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                MainForm mf = ParentForm as MainForm;
                if (mf != null)
                { 
                    mf.StopTimeOutTimer();
                    // The class is located by name: a screen ID of "X" resolves to
                    // YearAlbum.View.PopupX; a name-only Type.GetType searches just the calling
                    // assembly and core library, and a null result makes CreateInstance throw,
                    // which is wrapped as a system error.
                    pp = (ServiceScreenBase)Activator.CreateInstance(Type.GetType("YearAlbum.View.Popup" + screenID));
                    // Added to the main form's own controls and brought to the front of the
                    // z-order, so it covers the current screen; Update paints it at once before
                    // the caller starts long work.
                    mf.Controls.Add(pp);

                    pp.Activate();
                    pp.BringToFront();
                    pp.Update();
                }

                return pp;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 「しばらくお待ち下さい」ポップアップを閉める
        /// </summary>
        /// <param name="pp"></param>
        public void ClosePleaseWaitPopupControl(ServiceScreenBase pp, bool needStartTimeoutTimer)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // Nothing happens, not even disposal of the control, when the parent is not a
                // MainForm; otherwise the control is detached if still hosted, disposed, and the
                // timeout timer restarted only when requested.
                MainForm parentMF = ParentForm as MainForm;
                if (parentMF != null)
                {
                    if (pp != null)
                    {
                        if (parentMF.Controls.Contains(pp))
                        {
                            parentMF.Controls.Remove(pp);
                        }
                        pp.Dispose();
                        // Only the local parameter is cleared; the caller's variable still refers
                        // to the disposed control.
                        pp = null;
                    }

                    if (needStartTimeoutTimer)
                    {
                        parentMF.StartTimeOutTimer();
                    }
                }
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 「しばらくお待ち下さい」ポップアップを閉める
        /// </summary>
        /// <param name="pp"></param>
        public void ClosePleaseWaitPopup(Popup pp)
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // The window popup is closed and disposed; unlike the control variant, the timeout
                // timer is always restarted when the parent is a MainForm, even for a null popup.
                if (pp != null)
                {
                    pp.Close();
                    pp.Dispose();
                    pp = null;
                }

                MainForm mf = ParentForm as MainForm;
                if (mf != null) { mf.StartTimeOutTimer(); }
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// Delegate with the same signature as ClosePleaseWaitPopup.
        /// </summary>
        protected delegate void ClosePleaseWaitPopupDelegate(Popup pp);
        

        /// <summary>
        /// 「光メディアを抜いてください」ポップアップ表示
        /// </summary>
        /// <param name="isEndApplication"></param>
        protected void ShowMediaEjectPopup(bool isEndApplication)
        {
            // Forwards to the parent form with a null second argument.
            ParentForm.ShowMediaEjectPopup(isEndApplication, null);
        }

        /// <summary>
        /// 自動保存タイマー開始
        /// </summary>
        public void StartAutoSaveTimer()
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                // Both timer methods do nothing when the parent is not a MainForm.
                MainForm mf = ParentForm as MainForm;
                if (mf != null) { mf.StartAutoSaveTimer(); }
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 自動保存タイマー停止
        /// </summary>
        public void StopAutoSaveTimer()
        {
            try
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

                MainForm mf = ParentForm as MainForm;
                if (mf != null) { mf.StopAutoSaveTimer(); }
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 中間ファイル保存
        /// </summary>
        /// <param name="savePath">保存先パス</param>
        public void IntermediateSave(string savePath, bool isSaveAs, bool isCheckDuplicate, bool needResetTimer, bool needNewBookID, bool needRetry)
        {
            // Writes the album into savePath as album.yad; isSaveAs names the album after the
            // folder, isCheckDuplicate asks before overwriting, needResetTimer restarts auto-save
            // on exit, and needRetry turns save failures into a Retry/Abort prompt instead of an
            // exception.
            Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

            const string INTERMEDIATE_SAVE_FILE_NAME = "album.yad";
            // Used only for the overwrite check; the same path is stored as the album's save
            // location after a successful save.
            string intermediateFilePath = Path.Combine(savePath, INTERMEDIATE_SAVE_FILE_NAME);

            //既存のファイルが存在し、かつ別名で保存した場合のみ、上書き確認を行う。
            if (isSaveAs)
            {
                // Overwrite is confirmed only for save-as with duplicate checking and an existing
                // file; declining reopens the folder popup with folder selection shown
                // automatically.
                if (isCheckDuplicate && File.Exists(intermediateFilePath))
                {
                    using (Popup pp = new Popup(YearAlbum.View.ScreenID.INFORMATION_DIALOG_1))
                    {
                        PopupI001 pi001 = (PopupI001)pp.CurrentScreen;
                        pi001.Information = PopupI001.InformationType.Info045;
                        pi001.Button = PopupI001.ButtonType.YesNo;

                        //上書き確認ポップアップの「いいえ」を選択した場合、ファイルパス指定まで戻す
                        if (pp.ShowDialog(ParentForm) != DialogResult.Yes)
                        {
                            ShowInfo038(isCheckDuplicate, needResetTimer, true);
                            // This early return comes before the try block, so END is logged by
                            // hand and the finally that restarts the auto-save timer does not run
                            // for this call.
                            Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
                            return;
                        }
                    }
                }
            }

            try
            {
                #region MarketLog
                //MarketLog中間保存
                try
                {
                    // Market log data goes to a Log subfolder of savePath when enabled; any
                    // failure is logged and swallowed so it never stops the album save.
                    if (CommonData.GetInstance().Config.MarketlogValid)
                    {
                        ControllerContainer.Instance().MarketLogController.Save(savePath + @"\Log", true);
                    }
                }
                catch (Exception ex)
                {
                    string msg = "MarketLog Creation error.";
                    Logger.Instance.WriteLog(LogLevel.FATAL, msg);
                    Logger.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                }
                #endregion

                //中間ファイル書き出し
                try
                {
                    // Captured by saveAction and read after it finishes; only set when needRetry
                    // is true.
                    bool isSaveError = false;

                    System.Action saveAction = delegate()
                    {
                        try
                        {
                            //画像プレビュー保存
                            if (!ControllerContainer.Instance().PhotoBookController.OutputPreviewImageDiff(CommonData.GetInstance().PhotoBook, PageSeeker.Instance.CurrenrtPage))
                            {
                                // A preview image failure is thrown before the retry-aware try
                                // below, so it propagates as an error even when needRetry is set.
                                throw new ServiceAppException(ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_OUTPUT_IMAGE_ERROR, "Failed OutputPreviewImageDiff.");
                            }

                            string res = "";

                            //別名で保存の場合
                            if (isSaveAs)
                            {
                                // For save-as, an album without a summary gets a new one placed
                                // first in the edit list, the list being created if missing.
                                if (CommonData.GetInstance().PhotoBook.CurrentAlbumSummary == null)
                                {
                                    AlbumSummary albumSummary = new AlbumSummary();
                                    if (CommonData.GetInstance().EditAlbumSummaryList == null)
                                    {
                                        CommonData.GetInstance().EditAlbumSummaryList = new List<AlbumSummary>();
                                    }
                                    CommonData.GetInstance().EditAlbumSummaryList.Insert(0, albumSummary);
                                    CommonData.GetInstance().PhotoBook.CurrentAlbumSummary = albumSummary;
                                }
                                DirectoryInfo sav = new DirectoryInfo(savePath);
                                // Example: savePath C:\Albums\Trip gives album name "Trip" and
                                // parent folder C:\Albums as the save root.
                                CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.AlbumName = sav.Name;
                                CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.CreateDateTime = DateTime.Now;
                                DirectoryInfo dirparent = sav.Parent;
                                res = dirparent.FullName;
                            }
                            //通常の中間保存
                            else
                            {
                                // A normal save reuses the stored path: C:\Albums\Trip\album.yad
                                // gives file folder Trip and root C:\Albums; this needs a current
                                // summary with a saved path.
                                FileInfo sav = new FileInfo(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IntermediateSavePath);
                                DirectoryInfo dirmae = sav.Directory;
                                DirectoryInfo dirparent = dirmae.Parent;
                                res = dirparent.FullName;
                            }

                            string savefolder = ServiceData.GetInstance().Config.IOCacheFolderPathLatest;
                            string dirname = ServiceData.GetInstance().Config.SaveFolderPath;

                            try
                            {
                                // The intermediate data is saved under the root with the
                                // configured cache folder, save folder path and folder name, using
                                // the current-user registry hive.
                                ControllerContainer.Instance().IntermediateController.Save(res, savefolder, RegHKEY.HKEY_CURRENT_USER, dirname
                                                                                           , ServiceData.GetInstance().Config.SaveFolderName
                                                                                           );

                                ControllerContainer.Instance().PersonController.SaveKeyPerson(res, CommonData.GetInstance().PersonSummary, CommonData.GetInstance().ScreenData.EnablePersonalizedLayout);
                                // Path and edit time are updated only after both saves succeed, so
                                // a failed save leaves the previous location.
                                CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IntermediateSavePath = Path.Combine(savePath, "album.yad");
                                CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.EditDateTime = DateTime.Now;

                                // Saving an album marked complete clears that mark in memory and
                                // persists the cleared flag.
                                if (CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IsCompleteEdit)
                                {
                                    CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IsCompleteEdit = false;
                                    ControllerContainer.Instance().IntermediateController.SaveIsCompleteEdit(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary, false);
                                }
                            }
                            catch (ServiceAppException)
                            {
                                // With needRetry, both ServiceAppException and other errors only
                                // set the flag; otherwise ServiceAppException is rethrown and
                                // others are wrapped as a system error.
                                if (needRetry)
                                {
                                    isSaveError = true;
                                }
                                else
                                {
                                    throw;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                Logger.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                                if (needRetry)
                                {
                                    isSaveError = true;
                                }
                                else
                                {
                                    throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, ex.Message, ex);
                                }
                            }
                        }
                        catch (ServiceAppException)
                        {
                            throw;
                        }
                        catch (System.Exception ex)
                        {
                            throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, "Failed to Save Intermediate File.", ex);
                        }
                    };

                    // WaitCircle runs saveAction while showing a wait indicator; isSaveError is
                    // read after Execute returns, so the code relies on the action having finished
                    // by then.
                    WaitCircle worker = new WaitCircle(saveAction);
                    worker.Execute(ParentForm);

                    if (isSaveError)
                    {
                        // Retry reopens the folder popup without automatic folder selection,
                        // leading back into IntermediateSave; Abort just returns. Both pass
                        // through the finally, restarting auto-save when requested.
                        if (needRetry)
                        {
                            //リトライ要求
                            using (Popup pp = new Popup(YearAlbum.View.ScreenID.ERROR_DIALOG_1))
                            {
                                PopupE001 pe001 = pp.CurrentScreen as PopupE001;
                                pe001.ErrorMessage = PopupE001.ErrorMessageType.Error007;
                                pe001.Button = PopupE001.ButtonType.RetryAbort;

                                //[再試行]が選択された時のみ、再度フォルダ選択
                                if (pp.ShowDialog(ParentForm) != DialogResult.Retry) { return; }

                                ShowInfo038(isCheckDuplicate, needResetTimer, false);
                                return;
                            }
                        }
                    }
                    else
                    {
                        //保存処理に問題がない場合、Undo情報を削除
                        UndoController.ClearUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, true);
                    }
                }
                catch (ServiceAppException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                    throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, ex.Message, ex);
                }
            }
            finally
            {
                // Runs after success, after the retry prompt and on exceptions alike, so the
                // auto-save timer restarts whenever requested, once the try block is entered.
                if (needResetTimer)
                {
                    StartAutoSaveTimer();
                }

                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// Shows the save-folder popup (Info038) unlocked; if it closes with OK and a folder was
        /// chosen, IntermediateSave runs with that folder and save-as choice, retry always on and
        /// needNewBookID false, so failures loop back here until success or Abort.
        /// </summary>
        private void ShowInfo038(bool isCheckDuplicate, bool needResetTimer, bool isAutoShowFolderSelect)
        {
            try
            {
                using (Popup pp = new Popup(YearAlbum.View.ScreenID.INFORMATION_DIALOG_1))
                {
                    PopupI001 pi001 = (PopupI001)pp.CurrentScreen;
                    pi001.Information = PopupI001.InformationType.Info038;
                    pi001.Button = PopupI001.ButtonType.End;
                    pi001.Info038isLocked = false;
                    pi001.IsAutoShowFolderSelect = isAutoShowFolderSelect;

                    if (pp.ShowDialog(ParentForm) != DialogResult.OK) { return; }

                    if (pi001.IsFolderSelected)
                    {
                        IntermediateSave(pi001.SavePath, pi001.IsSaveAs, isCheckDuplicate, needResetTimer, false, true);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteLog(LogLevel.FATAL, ex.Message);
                throw new ServiceAppException((Errorlevel)ServiceApp.YAHomePC.APLException.ERRORLEVEL, (ErrorCode)ServiceApp.YAHomePC.APLException.ErrorCode.ERROR_CODE_SYSTEM_ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        /// Resets session state after an order is dropped: current album, market log, loaded
        /// images, photobook order, controller state, selected file lists, screen data, temporary
        /// folder and device-import flags.
        /// </summary>
        protected void ClearData()
        {
            ServiceData service = ServiceData.GetInstance();
            service.CommonData.PhotoBook.CurrentAlbumSummary = null;
            //MarketLogクリア
            CommonData.GetInstance().MarketLog.ClearData();
            ControllerContainer.Instance().ImageController.DeleteAndClearImageData(ServiceData.GetInstance().CommonData.ImageDataList);
            //パラメータを初期化
            ServiceApp.YAHomePC.Controller.OrderController4Net orderControl = (ServiceApp.YAHomePC.Controller.OrderController4Net)ControllerContainer.Instance().OrderController;

            // The explicit cast gives null only when no order controller is registered; any other
            // type would throw.
            if (orderControl != null)
            {
                orderControl.DeletePhotobookOrder();
                orderControl.ClearDataInstance();
            }

            if (ControllerContainer.Instance().PhotoBookController != null)
            {
                ControllerContainer.Instance().PhotoBookController.CleanUp();
            }

            LocalFolderController localIFC = (LocalFolderController)ControllerContainer.Instance().FileListController;
            // The read-image path list is cleared only while the local folder controller reports
            // media present.
            if (localIFC.HasMedia())
            {
                localIFC.ReadImagePathList.Clear();
            }
            CommonData.GetInstance().ScreenData.CleanUp();

            #region 一時ファイルの削除

            if (Directory.Exists(service.Config.TempFoldr))
            {
                AlroBex.Utility.IOController.DeleteFolder(service.Config.TempFoldr); //引数非対応のため
            }

            #endregion

            // Storage images may never have been loaded, hence the null check.
            if (ServiceData.GetInstance().CommonData.StorageImageDataList != null)
            {
                ServiceData.GetInstance().CommonData.StorageImageDataList.Clear();    
            }

            ServiceData.GetInstance().CommonData.ScreenData.IsSelectedMPB = false;

            // The device controller is reset so the next session starts with no pending read or
            // cancel.
            iPhoneLocalController iplController = ControllerContainer.Instance().iPhoneLocalController as iPhoneLocalController;
            iplController.TemporaryCleanup();
            iplController.IsSelectRead = false;
            iplController.IsCancel = false;
        }

        /// <summary>
        /// 写真集に画像が存在しない写真選択エリアがないかをチェックし、存在する場合使用者へ通知します。
        /// </summary>
        /// <returns>画像が存在しない写真選択エリアが一つもない場合はtrue、ある場合はfalseを返します。</returns>
        public bool CheckPhotoBookImageNotExist(PhotoBookImageCheckType checkType)
        {
            // Walks content pages and their image frames; the first frame whose image data is
            // flagged NoImage triggers one popup and a false result, so at most one popup appears.
            Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

            try
            {
                foreach (Page page in ServiceData.GetInstance().CommonData.PhotoBook.PageBase)
                {
                    if (page.Type == PageType.ContentPage)
                    {
                        foreach (Frame frame in page.FrameList)
                        {
                            if (frame.Type == FrameType.Image && frame.ImageData != null && frame.ImageData.NoImage == true)
                            {
                                using (Popup pp = new Popup(YearAlbum.View.ScreenID.INFORMATION_DIALOG_1))
                                {
                                    PopupI001 pi001 = (PopupI001)pp.CurrentScreen;

                                    // The check type picks the message; any other value leaves
                                    // Information unset by this method.
                                    switch (checkType)
                                    {
                                        case PhotoBookImageCheckType.OnFinalPreview:
                                            pi001.Information = PopupI001.InformationType.Info049;
                                            break;

                                        case PhotoBookImageCheckType.OnTempSave:
                                            pi001.Information = PopupI001.InformationType.Info050;
                                            break;
                                    }

                                    pi001.Button = PopupI001.ButtonType.Ok;
                                      
                                    pp.ShowDialog(ParentForm);
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            finally
            {
                Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        #region 一時保存
        /// <summary>
        /// 一時保存
        /// </summary>
        public override void TempSave()
        {
            // Stops before saving when an image frame has lost its image; that early return skips
            // the END log line.
            Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.START);

            //写真集に画像なしの写真選択エリアが存在する場合、エラー回避のため一時保存を中止
            if (!CheckPhotoBookImageNotExist(PhotoBookImageCheckType.OnTempSave)) { return; }

            // Opens the save-folder popup without duplicate checking, with auto-save restarted
            // afterwards and no automatic folder selection.
            ShowInfo038(false, true, false);
            Logger.Instance.WriteLog(LogLevel.INFO, LogMessage.END);
        }
        #endregion

        #region 画面遷移

        /// <summary>
        /// Entering page selection from any screen other than the two page-select screens first
        /// clears image reservations and undo history, then navigates.
        /// </summary>
        public override void GotoScreen(string screenID)
        {
            //ページ選択画面と編集選択画面以外でページ選択画面へ遷移する場合はスクリーンデータがリセットされる
            if (ScreenID != YearAlbum.View.ScreenID.PAGE_SELECT_SCREEN_SEL && ScreenID != YearAlbum.View.ScreenID.PAGE_SELECT_SCREEN_BLANK && screenID == YearAlbum.View.ScreenID.PAGE_SELECT_SCREEN_0)
            {
                CommonData.GetInstance().ImageDataList.ClearReserveState();
                UndoController.ClearUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, false);
            }

            base.GotoScreen(screenID);
        }
        #endregion
    }
}
