/*
 * Start screen of the album application, built on PageScreenBase. Load first swaps in background
 * images and prepares the sound buttons. It then sets the login, ordered-album and editing-album
 * areas from state held in the CommonData and ServiceData singletons. After that, Initialize
 * clears image data, reads price info and reloads the locally saved albums in progress. Logging in
 * through a popup fetches the order history and the newest order's intermediate XML, while logging
 * out clears them. The other handlers hand off to other screens through GotoScreen or GotoNext.
 * Most methods log start and end and rethrow failures as ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using NorsaVex.Log;
using YearAlbum.Model;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using System.Net.Cache;
using ServiceApp.Common.Screen;
using YearAlbum.Utility;
using AlroBex.Core;
using ServiceApp.Common.Helper;
using System.Drawing;
using ServiceApplication.SchemaClasses.Core;
using Cursors = System.Windows.Forms.Cursors;
using WebUtility = YearAlbum.Utility.WebUtility;

namespace YearAlbum.View
{
    public partial class PageScreen0112 : PageScreenBase
    {
        #region Constants

        /// <summary>
        /// File name added directly to the sample folder settings from CommonSetting when no album
        /// exists, as in sample_edit_path + "Front.jpg". Because the two are joined as plain
        /// strings and not with Path.Combine, those settings must end with a path separator to form
        /// a valid file path.
        /// </summary>
        private const string SAMPLE_THUMBNAIL = "Front.jpg";
        /// <summary>
        /// Name of the scratch file that btn_New_Click writes inside config.TempFoldr and deletes
        /// in its finally block. A file left from an earlier run is overwritten by the next
        /// serialization.
        /// </summary>
        private const string TEMP_INTERMEDIATE_FILE_NAME = @"intermediate.xml";

        #endregion

        #region Private propaties

        /// <summary>
        /// True only when the shared order list exists, has at least one entry, and its first entry
        /// is non-null; later entries are not checked. The singleton is read on each access, so the
        /// result follows any reassignment. Code that calls OrderAlbumSummaryList.First() after
        /// this check relies on it to avoid null and empty-list failures.
        /// </summary>
        private bool HasOrderAlbums
        {
            get
            {
                if (CommonData.GetInstance().OrderAlbumSummaryList == null || CommonData.GetInstance().OrderAlbumSummaryList.Count == 0 || CommonData.GetInstance().OrderAlbumSummaryList.First() == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same three-part test as HasOrderAlbums, applied to the edit list. GetEditAlbumSummaries
        /// uses it to skip sorting an empty result. UpdateEditAlbumCrontrol uses it to choose
        /// between the newest album and the sample. btn_Edit_Sample_Click uses it to choose between
        /// resuming an album and opening screen "0903".
        /// </summary>
        private bool HasEditAlbums
        {
            get
            {
                if (CommonData.GetInstance().EditAlbumSummaryList == null || CommonData.GetInstance().EditAlbumSummaryList.Count == 0 || CommonData.GetInstance().EditAlbumSummaryList.First() == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Set only by UpdateEditAlbumCrontrol. It stays true when an editing album exists, even if
        /// its thumbnail failed to load. The three btnEditAlbum mouse handlers read it to pick the
        /// Edit or the Sample image set. Its default is false until the first update runs.
        /// </summary>
        private bool EditingAlbumVisible
        {
            get;
            set;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PageScreen0112()
        {
            // The try pattern here is used by most methods below. Start and end are logged, and
            // any failure is logged twice, as message and as full text. The failure is then
            // rethrown as a ServiceAppException that keeps the original as inner exception. An
            // existing ServiceAppException keeps its level and code; any other exception becomes
            // Fatal with RESULT_UNKNOWN.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                InitializeComponent();
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "PageScreen0112 Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "PageScreen0112 Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Identifier this page reports to its base class. btn_Edit_Sample_Click and btnOrder_Click
        /// also store the same literal "0112" as the previous screen before they navigate away.
        /// </summary>
        public override string ScreenID
        {
            get { return "0112"; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Order of work on load: stop auto-save, load the fixed images, prepare the buttons, and
        /// draw the three areas from current shared state. Initialize then reloads the editing
        /// albums from disk. Since GetEditAlbumSummaries refreshes the editing area again in its
        /// finally, that area is drawn twice: first from whatever list was already in CommonData,
        /// then from the fresh one.
        /// </summary>
        private void PageScreen0112_Load(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Runs before the design-mode test, so it is called in the designer as well;
                // everything after the return is skipped there, so no image file is opened at
                // design time.
                this.StopAutoSaveTimer();
                if (this.DesignMode)
                {
                    return;
                }
                this.SuspendLayout();

                // Image.FromFile keeps the file open until the image is disposed, and throws if
                // the configured path is missing. Such a failure reaches the generic catch and is
                // rethrown as Fatal with RESULT_UNKNOWN.
                this.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.bg_Top_ImagePath);

                panel_about.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_About);
                panel_annoucement.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_Announcement);
                // This label image is short-lived: UpdateOrderedAlbumControl, reached through
                // UpdateControl a few lines below, disposes it and then either reloads it or
                // leaves it empty, depending on HasOrderAlbums.
                pic_Ordered_Label.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_Order_Label);
                pic_Sample.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_Sample);

                // Each SoundButton on the page passes through ViewController before it is first
                // shown. btnEditAlbum is a TransparencyPictureBox and is not among them; its
                // images are swapped by the mouse handlers further down instead.
                ViewController.InitializeSoundButton(this.btn_Config);
                ViewController.InitializeSoundButton(this.btn_New);
                ViewController.InitializeSoundButton(this.btn_Edit_List);
                ViewController.InitializeSoundButton(this.btn_LogOut);
                ViewController.InitializeSoundButton(this.btn_Login);
                ViewController.InitializeSoundButton(this.btn_Regist);
                ViewController.InitializeSoundButton(this.btn_OrderView);
                ViewController.InitializeSoundButton(this.btnOrder);
                ViewController.InitializeSoundButton(this.btn_goToCart);

                //Control呼び出し
                UpdateControl();
                // Paired with the SuspendLayout above, so the layout changes from the image loads
                // and visibility updates are applied in one pass with layout forced.
                this.ResumeLayout(true);

                //初期処理
                Initialize();
                // Setting TopMost to true and back to false around Activate brings the main form
                // in front of other windows once, without leaving it permanently on top.
                MainForm.GetInstance().TopMost = true;
                this.Activate();
                MainForm.GetInstance().TopMost = false;
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "PageScreen0112_Load Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "PageScreen0112_Load Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        /// <summary>
        ///  初期化処理
        /// </summary>
        private void Initialize()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Runs before the image list is cleared and the saved albums are reread, so these
                // steps stay in this order.
                ImageHelper.InitializeIOHandle();

                //画像削除
                ControllerContainer.Instance().ImageController.DeleteAndClearImageData(ServiceData.GetInstance().CommonData.ImageDataList);

                //アルバム再開再設定
                ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum = false;

                // A failure to read the price info file is handled here and not rethrown. The
                // error is shown in a message box titled with string-table entry 0, the order is
                // stopped with ExitCode.Error, and the return skips GetEditAlbumSummaries. The
                // Load handler then goes on to its TopMost and Activate lines as usual.
                try
                {
                    ControllerContainer.Instance().OrderController.GetPriceInfoFromXML(CommonData.GetInstance().BootData.PriceInfoPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, AlroBex.Core.StringTable.GetInstance().GetString(0), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StopOrder(ServiceFormBase.ExitCode.Error);
                    return;
                }
                // Rereads the in-progress albums from the configured save folder. Its finally also
                // refreshes the editing area, whether or not the read succeeded.
                GetEditAlbumSummaries();
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Initialize Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "Initialize Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Control呼び出し処理
        /// </summary>
        private void UpdateControl()
        {
            // The three updaters run in a fixed order: login area, ordered area, editing area.
            // UpdateEditAlbumCrontrol only logs its own failures, and UpdateOrderedAlbumControl
            // rethrows only if its fallback image itself fails to load. Because of this, the
            // exceptions wrapped here come mostly from UpdateLoginControl.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                UpdateLoginControl();
                UpdateOrderedAlbumControl();
                UpdateEditAlbumCrontrol();
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "UpdateControl Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "UpdateControl Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// アルバムサーバーログアウト処理
        /// </summary>
        private void LogoutFromIPS()
        {
            // Ends the server session only when OrderIFController reports one. It never changes
            // ScreenData.IsLogin; callers do that. Failures that are not already
            // ServiceAppException are rethrown with RESULT_LOGIN_ERROR rather than RESULT_UNKNOWN,
            // so they can be told apart.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                //ログイン状態ならログアウト
                if (ControllerContainer.Instance().OrderIFController.IsLogin() == true)
                {
                    ControllerContainer.Instance().OrderIFController.Logout();
                }

            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "LogoutFromIPS Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_LOGIN_ERROR, "LogoutFromIPS Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// アルバムサーバーログイン処理
        /// </summary>
        private void Login()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);
            // Starts false, so any exception leaves IsLogin false once the finally block copies
            // this value into ScreenData.
            bool mf_isLogIn = false;

            try
            {
                // If a session already exists, the method returns without logging in again. The
                // finally block still runs, so the flag is stored as true and the login controls
                // are refreshed.
                if (ControllerContainer.Instance().OrderIFController.IsLogin() == true)
                {
                    mf_isLogIn = true;
                    return;
                }

                ControllerContainer.Instance().OrderIFController.Login();
                mf_isLogIn = true;
            }
            catch (ServiceAppException ex)
            {
                // Neither catch rethrows, so this method never passes a login failure to its
                // caller. The only outcome is the IsLogin flag and the redrawn login area.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
                CommonData.GetInstance().ScreenData.IsLogin = mf_isLogIn;
                this.UpdateLoginControl();
            }
        }

        /// <summary>
        ///  作成中アルバム一覧を取得します
        /// </summary>
        private void GetEditAlbumSummaries()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                if (CommonData.GetInstance().EditAlbumSummaryList != null)
                {
                    // The old list is emptied before the reference is dropped. Clear acts on the
                    // list object itself, so any other holder of the same list sees it empty as
                    // well.
                    CommonData.GetInstance().EditAlbumSummaryList.Clear();
                    CommonData.GetInstance().EditAlbumSummaryList = null;
                }

                // Reads the albums in progress from the folder given by the key, path and name in
                // Config. A null or empty result leaves HasEditAlbums false, and the method then
                // returns without sorting.
                CommonData.GetInstance().EditAlbumSummaryList = ControllerContainer.Instance().IntermediateController.GetEditAlbums(
                    ServiceData.GetInstance().Config.SaveFolderKey, ServiceData.GetInstance().Config.SaveFolderPath, ServiceData.GetInstance().Config.SaveFolderName);

                if (!HasEditAlbums)
                {
                    return;
                }

                // SortByEditDate sorts this same list object in place, so the list stored in
                // CommonData ends up newest-edited first. Its first entry is the album that the
                // thumbnail and btn_Edit_Sample_Click use.
                List<AlbumSummary> summaries = CommonData.GetInstance().EditAlbumSummaryList;
                SortByEditDate(ref summaries);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "GetEditAlbumSummaries Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "GetEditAlbumSummaries Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
                UpdateEditAlbumCrontrol();
            }
        }

        /// <summary>
        ///  注文済みアルバム一覧を取得します
        /// </summary>
        private void GetOrderedAlbumSummaries()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            // The current cursor is saved before anything changes, so the finally block can
            // restore it on every exit path, including the early returns.
            Cursor nowCursor = Cursor.Current;

            try
            {
                // データをクリアする
                if (ServiceData.GetInstance().CommonData.OrderAlbumSummaryList != null)
                {
                    ServiceData.GetInstance().CommonData.OrderAlbumSummaryList.Clear();
                    ServiceData.GetInstance().CommonData.OrderAlbumSummaryList = null;
                }

                // ログインしているかどうか
                if (!ControllerContainer.Instance().OrderIFController.IsLogin())
                {
                    return;
                }

                //マウスカーソルWait
                Cursor.Current = Cursors.WaitCursor;

                // アルバム一覧の取得
                List<AlbumSummary> summaries = ControllerContainer.Instance().OrderIFController.GetHistory();

                // アルバム一覧が取得できたらアルバムの作り込みに移る
                List<AlbumSummary> result;
                // A null or empty history returns here, with the list left null.
                if (summaries == null || summaries.Count == 0)
                {
                    return;
                }

                // アルバムの作成日（最終更新日）を比較する
                result = summaries;
                // Sorts newest creation first. For example, entries created at times t1 < t2 < t3
                // end up as t3, t2, t1, so First() below picks the t3 order.
                SortByCreateDate(ref result);

                ServiceData.GetInstance().CommonData.OrderAlbumSummaryList = result;

                // Only the newest order's intermediate XML is downloaded. btn_New_Click reuses the
                // parsed result as the design for the next album.
                string url = ServiceData.GetInstance().CommonData.OrderAlbumSummaryList.First().IntermediateURL;
                Stream inStream = null;

                try
                {
                    // 中間情報XMLからスタイルを取得
                    inStream = ControllerContainer.Instance().IntermediateController.DownloadIntermediateXML(url);
                    // Deserialize is followed by an "as" cast, so content of another type yields
                    // null rather than an exception. Parse and download errors go to the inner
                    // catch.
                    CommonData.GetInstance().LatestOrderInformation = SchemaClassesSerializers.Deserialize(inStream, 
                        typeof(ServiceApplication.SchemaClasses.General.IntermediateInformation)) as ServiceApplication.SchemaClasses.General.IntermediateInformation;
                }
                catch (Exception ex)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                    // On a failed download or parse, the whole order list is dropped again. The
                    // page then shows no ordered album, and btn_New_Click falls back to default
                    // designs.
                    if (ServiceData.GetInstance().CommonData.OrderAlbumSummaryList != null)
                    {
                        ServiceData.GetInstance().CommonData.OrderAlbumSummaryList.Clear();
                        ServiceData.GetInstance().CommonData.OrderAlbumSummaryList = null;
                    }
                }
                finally
                {
                    if (inStream != null)
                    {
                        // Runs on both success and failure of the download, so the response stream
                        // is released before the outer finally redraws the ordered area.
                        inStream.Close();
                        inStream.Dispose();
                        inStream = null;
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "GetOrderedAlbumSummaries Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "GetOrderedAlbumSummaries Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
                //マウスカーソル戻す
                Cursor.Current = nowCursor;
                // Redraws the ordered area from the final state of the list, also when an
                // exception is rethrown above.
                UpdateOrderedAlbumControl();
            }
        }

        /// <summary>
        /// 戻る
        /// </summary>
        public override void GotoBack()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // The back action stops the order with ExitCode.Back, using the same StopOrder
                // that Initialize calls with ExitCode.Error when price info cannot be read.
                StopOrder(ServiceFormBase.ExitCode.Back);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "GotoBack Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "GotoBack Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // The settings dialog is modal and disposed by the using block. Nothing on this
                // page is redrawn after it closes.
                using (PopupConfig message = new PopupConfig())
                {
                    message.ShowDialog();
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btnConfig_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btnConfig_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// ログインボタン クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Login_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Only a DialogResult.OK from the popup counts as a completed login. Any other
                // result leaves all state as it was.
                using (Popup message = new Popup("0201"))
                {
                    //ログイン完了した場合
                    if (message.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // The flag is set and the login area redrawn before the history is
                        // fetched, so the logged-in controls appear even while the download is
                        // running.
                        ServiceData.GetInstance().CommonData.ScreenData.IsLogin = true;
                        this.UpdateLoginControl();
                        try
                        {
                            //アルバム情報取得
                            GetOrderedAlbumSummaries();
                        }
                        catch (Exception ex)
                        {
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                            // If fetching the history fails, the page falls back to the logged-out
                            // view. GetOrderedAlbumSummaries has already redrawn the ordered area
                            // in its own finally.
                            ServiceData.GetInstance().CommonData.ScreenData.IsLogin = false;
                            this.UpdateLoginControl();
                        }

                        //サービスアプリからログアウトする
                        this.LogoutFromIPS();
                    }
                }   //end using (Popup message = new Popup("0201"))
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_Login_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_Login_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// ログアウトボタン クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_LogOut_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                //サービスアプリからログアウトする
                LogoutFromIPS();

                // 状態変更
                ServiceData.GetInstance().CommonData.ScreenData.IsLogin = false;
                // The user name is cleared along with the flag, so UpdateLoginControl in the
                // finally block leaves the name label empty.
                ServiceData.GetInstance().CommonData.MyPhotoBox.UserName = String.Empty;
                // The list is cleared only when HasOrderAlbums is true; a list that is null,
                // empty, or starts with null is left as it is.
                if (HasOrderAlbums)
                {
                    ServiceData.GetInstance().CommonData.OrderAlbumSummaryList.Clear();
                    ServiceData.GetInstance().CommonData.OrderAlbumSummaryList = null;
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_LogOut_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_LogOut_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
                // Both areas are redrawn even if the logout throws. In that case IsLogin is still
                // true, because the flag is only set after LogoutFromIPS returns.
                this.UpdateLoginControl();
                this.UpdateOrderedAlbumControl();
            }
        }

        /// <summary>
        /// 会員登録　クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Regist_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // WebUtility here is the project's YearAlbum.Utility class, as set by the using
                // alias at the top, not the framework class of the same name.
                WebUtility.OpenURL(YearAlbum.Model.ServiceData.GetInstance().Config.UrlIPSRegistorUser);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_Regist_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_Regist_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 最近編集アルバム　クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Edit_List_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Opens screen "0113" without changing any shared state first.
                GotoScreen("0113");
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_Edit_List_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_Edit_List_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 新規作成　クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_New_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                ServiceData serviceData = ServiceData.GetInstance();
                // From here on, ServiceData's CommonData and CommonData.GetInstance() refer to the
                // same object, so the mixed accessors below read and write one set of data.
                serviceData.CommonData = CommonData.GetInstance();
                serviceData.CommonData.MarketLog.IncrementEditPeriodList();
                // Market-log bookkeeping for a new album: the edit-period list is incremented and
                // the common type is set to 1.
                serviceData.CommonData.MarketLog.Common.type = 1;

                // 注文済みのアルバムがある場合は前回注文のデザインを選択する
                if (HasOrderAlbums && !String.IsNullOrEmpty(CommonData.GetInstance().OrderAlbumSummaryList.First().IntermediateURL))
                {
                    // 前回注文の情報を読み込む
                    string tempXmlName = null;

                    try
                    {
	                    YAConfig config = ServiceData.GetInstance().Config;

	                    // 中間情報XMLを一時保存してスタイルを取得
	                    Directory.CreateDirectory(config.TempFoldr);
	                    // GetEditStyleInfo takes a file path, so the parsed order information is
	                    // first written to a temporary file in TempFoldr, which is created here if
	                    // missing.
	                    tempXmlName = Path.Combine(config.TempFoldr, TEMP_INTERMEDIATE_FILE_NAME);
                        SchemaClassesSerializers.Serialize(CommonData.GetInstance().LatestOrderInformation, tempXmlName,
                            typeof(ServiceApplication.SchemaClasses.General.IntermediateInformation));

	                    // The style taken from the previous order is stored as
	                    // LatestOrderCondition. SetDefaultDesign is not called in this branch.
	                    CommonData.GetInstance().LatestOrderCondition = ControllerContainer.Instance().IntermediateController.GetEditStyleInfo(tempXmlName);
                    }
                    catch (Exception ex)
                    {
                        // A failure in this block is only logged. The new album still starts, with
                        // LatestOrderCondition as it stood before the click.
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                    }
                    finally
                    {
	                    // File.Exists returns false for null, so if the failure happened before
	                    // tempXmlName was set, nothing is deleted. Otherwise the scratch file is
	                    // removed on every path.
	                    if (File.Exists(tempXmlName))
		                    File.Delete(tempXmlName);
                    }

                }
                else
                {
                    // Without a usable previous order, the default design is applied to both
                    // internal and cover pages.
                    ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageType.Internal);
                    ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageType.Cover);
                }

                // アルバムをnewする
                ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary = new AlbumSummary();

                // The new, empty AlbumSummary is in place before moving on, so the next screen
                // never sees the album of an earlier session.
                this.GotoNext();
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_New_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_New_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// YearAlbumについて クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_aboutLink_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Opens the configured UrlAbout address through the project's WebUtility.OpenURL.
                WebUtility.OpenURL(YearAlbum.Model.ServiceData.GetInstance().Config.UrlAbout);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "pic_aboutLink_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "pic_aboutLink_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// お知らせ クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_announcementLink_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Opens the configured UrlAnnouncement address in the same way.
                WebUtility.OpenURL(YearAlbum.Model.ServiceData.GetInstance().Config.UrlAnnouncement);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "pic_announcementLink_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "pic_announcementLink_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// サンプルアルバム クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Edit_Sample_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // With an album in progress, the newest-edited one (First after the sort) is
                // reloaded and resumed on screen "0401". Otherwise screen "0903" is opened.
                if (HasEditAlbums)
                {
                    // データ作り
                    try
                    {
                        YearAlbum.Model.ServiceData serviceData = YearAlbum.Model.ServiceData.GetInstance();

                        // The product type is found by substring match of string-table entries 6
                        // and 8 against the album's ProductName. The entry-8 branch is tested
                        // first, so a name that contains both strings is handled there.
                        string keyHardCoverProductName = AlroBex.Core.StringTable.GetInstance().GetString(6);
                        string keySpreadWordProductName = AlroBex.Core.StringTable.GetInstance().GetString(8);
                        //編集中のアルバムで判断する。
                        if (CommonData.GetInstance().EditAlbumSummaryList.First().ProductName.Contains(keySpreadWordProductName))
                        {
                            //スプレットワード
                            serviceData.ProductID = AlroBex.Core.StringTable.GetInstance().GetString(11);
                            try
                            {
                                // Single throws when no category, or more than one, contains the
                                // key. Either case is rethrown with RESULT_FILE_NOT_FOUND.
                                serviceData.CommonData.SelectedConfigCategory = serviceData.CommonData.ConfigCategoryList.Single(
                                    x => x.CategoryName.Contains(keySpreadWordProductName));
                            }
                            catch (Exception ex)
                            {
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_FILE_NOT_FOUND, "A5 data is not found.", ex);
                            }
                            // A matching category that is not Visible is treated the same as a
                            // missing one.
                            if (serviceData.CommonData.SelectedConfigCategory.Visible)
                            {
                                // Single on the template lists also requires exactly one match by
                                // ProductData.Id. Its exception is not caught locally and becomes
                                // "Failed to load." through the catch below.
                                serviceData.CommonData.TemplateList = serviceData.CommonData.TemplateListList.Single(
                                    x => x.ProductData.Id.Contains(keySpreadWordProductName));
                                // Controllers are updated with the chosen category and template
                                // before the default designs and size info below are applied.
                                ControllerContainer.Instance().UpdateController(serviceData.CommonData);
                            }
                            else
                            {
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_FILE_NOT_FOUND, "A5 data is not found.");
                            }
                        }
                        else if (CommonData.GetInstance().EditAlbumSummaryList.First().ProductName.Contains(keyHardCoverProductName))
                        {
                            //ハードカバー
                            serviceData.ProductID = AlroBex.Core.StringTable.GetInstance().GetString(10);
                            try
                            {
                                serviceData.CommonData.SelectedConfigCategory = serviceData.CommonData.ConfigCategoryList.Single(
                                    x => x.CategoryName.Contains(keyHardCoverProductName));
                            }
                            catch (Exception ex)
                            {
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_FILE_NOT_FOUND, "A4 data is not found.", ex);
                            }
                            if (serviceData.CommonData.SelectedConfigCategory.Visible)
                            {
                                serviceData.CommonData.TemplateList = serviceData.CommonData.TemplateListList.Single(
                                    x => x.ProductData.Id.Contains(keyHardCoverProductName));
                                ControllerContainer.Instance().UpdateController(serviceData.CommonData);
                            }
                            else
                            {
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_FILE_NOT_FOUND, "A4 data is not found.");
                            }
                        }
                        else
                        {
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_FILE_NOT_FOUND, "A4 and A5 are not found in ProductName of album.yad file.");
                        }

                        ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageType.Internal);
                        ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook, PageType.Cover);
                        // The page size comes from the template picked above, so that template
                        // must be set before the album itself is loaded.
                        serviceData.CommonData.PhotoBook.SizeInfo = serviceData.CommonData.TemplateList.ProductData.SizeInfo;

                        // Loads the newest-edited album's saved intermediate data.
                        ControllerContainer.Instance().IntermediateController.Load(CommonData.GetInstance().EditAlbumSummaryList.First());
                        try
                        {
                            //Marketlogが有効なら
                            if (CommonData.GetInstance().Config.MarketlogValid)
                            {
                                // The market log is read from a Log folder next to the album's
                                // IntermediateSavePath, and only when MarketlogValid is set. A
                                // failure is logged and does not stop the resume.
                                ControllerContainer.Instance().MarketLogController.Load(Path.GetDirectoryName(CommonData.GetInstance().EditAlbumSummaryList.First().IntermediateSavePath) + "\\Log");
                            }
                        }
                        catch (Exception ex)
                        {
                            string message = "MarketLog Load error.";
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, message);
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                        }
                        // Key-person data is loaded from the folder of
                        // PhotoBook.CurrentAlbumSummary's IntermediateSavePath, into the shared
                        // person summary, screen data and image list.
                        ControllerContainer.Instance().PersonController.LoadKeyPerson(
                            Path.GetDirectoryName(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IntermediateSavePath),
                            CommonData.GetInstance().PersonSummary,
                            CommonData.GetInstance().ScreenData,
                            CommonData.GetInstance().ImageDataList.List);
                    }
                    catch (Exception ex)
                    {
                        // Every failure above, including the ServiceAppExceptions thrown on
                        // purpose, is wrapped here as RESULT_FILE_NOT_FOUND "Failed to load." The
                        // outer ServiceAppException catch then wraps it once more, keeping that
                        // code.
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_FILE_NOT_FOUND, "Failed to load.", ex);
                    }

                    //画面遷移先設定
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze = "0112";


                    // リスタート判定
                    ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum = true;
                    // Set together with IsRestartAlbum. Initialize resets IsRestartAlbum to false
                    // when this page loads again.
                    ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary = CommonData.GetInstance().EditAlbumSummaryList.First();

                    //画面遷移
                    GotoScreen("0401");
                }
                else
                {
                    // With no album in progress, this opens screen "0903" and leaves shared state
                    // untouched.
                    GotoScreen("0903");
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_Edit_Sample_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_Edit_Sample_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
                // Runs after navigation and after failures too, so the editing area always matches
                // the current edit list.
                UpdateEditAlbumCrontrol();
            }
        }

        /// <summary>
        /// Login Logout 表示切替処理
        /// </summary>
        private void UpdateLoginControl()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Two exclusive sets of controls. These pairs share screen space: btn_Login (y
                // 20–58) with pic_Account (22–40), and btn_Regist (61–99) with btn_LogOut
                // (89–107). So exactly one set may show at a time. btn_Config and pic_Dot_Line_B
                // are not touched here and keep their designer visibility.
                if (CommonData.GetInstance().ScreenData.IsLogin)
                {
                    //ログイン成功時
                    this.btn_Login.Visible = false;
                    this.btn_Regist.Visible = false;
                    this.pic_Register_Text.Visible = false;

                    this.btn_LogOut.Visible = true;
                    this.pic_San.Visible = true;
                    this.pic_Dot_Line_T.Visible = true;
                    this.pic_Account.Visible = true;
                    this.label_User_Name.Visible = true;
					// The name shown comes from MyPhotoBox.UserName. btn_LogOut_Click empties it,
					// so after logout the label stays blank until it is set again elsewhere.
					this.label_User_Name.Text = CommonData.GetInstance().MyPhotoBox.UserName;
                    this.btn_goToCart.Visible = true;
                }
                else
                {
                    //ログインに失敗した場合
                    this.btn_Login.Visible = true;
                    this.btn_Regist.Visible = true;
                    this.pic_Register_Text.Visible = true;

                    this.btn_LogOut.Visible = false;
                    this.pic_San.Visible = false;
                    this.pic_Dot_Line_T.Visible = false;
                    this.pic_Account.Visible = false;
                    this.label_User_Name.Visible = false;
                    this.label_User_Name.Text = string.Empty;
                    // The cart button is shown only together with the logged-in set.
                    this.btn_goToCart.Visible = false;
                }
                //再描写
                this.Update();
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "UpdateLoginControl Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "UpdateLoginControl Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 作成中アルバム の表示変更処理
        /// </summary>
        private void UpdateEditAlbumCrontrol()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                //データ解放
                if (btnEditAlbum.BackgroundImage != null)
                {
                    // The three images are disposed before new ones are loaded, which releases the
                    // files that Image.FromFile keeps open. Otherwise repeated refreshes would
                    // keep stacking open images.
                    btnEditAlbum.BackgroundImage.Dispose();
                    btnEditAlbum.BackgroundImage = null;
                }

                if (pic_Edit_Sample.Image != null)
                {
                    pic_Edit_Sample.Image.Dispose();
                    pic_Edit_Sample.Image = null;
                }

                if (pic_Edit_Sample_Label.BackgroundImage != null)
                {
                    pic_Edit_Sample_Label.BackgroundImage.Dispose();
                    pic_Edit_Sample_Label.BackgroundImage = null;
                }

                //作成中のアルバムの表示
                if (HasEditAlbums)
                {
                    //作成中アルバムの情報があった場合はそのアルバムの情報を表示する。
                    try
                    {
                        Bitmap bmp = null;
                        // The thumbnail is requested at the picture box's own size, 241×341 from
                        // the designer, and is drawn with StretchImage.
                        Size size = new Size (pic_Edit_Sample.Width, pic_Edit_Sample.Height);
                        ControllerContainer.Instance().ImageController.ReadMiddleImage(ref bmp, CommonData.GetInstance().EditAlbumSummaryList.First().ImageFilePath, size);
                        // ReadMiddleImage can leave bmp null. In that case the unable-image file
                        // configured in AlbumBox is shown, and the album still counts as visible.
                        if (bmp == null)
                        {
                            bmp = new Bitmap(Image.FromFile(YearAlbum.AlbumBox.Default.pic_unableAlbumImageFile));                                                        
                        }
                       
                        pic_Edit_Sample.Image = bmp;

                        this.EditingAlbumVisible = true;
                        btn_Edit_List.Visible = true;
                    }
                    catch (Exception ex)
                    {
                        // Even when reading the thumbnail throws, the album counts as present. The
                        // edit list button stays visible, and the unable-image file from
                        // PageScreen0112Setting is shown instead.
                        this.EditingAlbumVisible = true;
                        btn_Edit_List.Visible = true;

                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                        pic_Edit_Sample.Image = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_unableAlbumImageFile);
                    }
                }
                else
                {
                    //作成中アルバムが無い場合はサンプル画像の表示をする
                    pic_Edit_Sample.Image = Image.FromFile(CommonSetting.Default.sample_edit_path + SAMPLE_THUMBNAIL);
                    
                    // With no album in progress, the sample Front.jpg is shown and the edit list
                    // button is hidden.
                    this.EditingAlbumVisible = false;
                    btn_Edit_List.Visible = false;
                }

                //作成中アルバム用背景の設定
                if (this.EditingAlbumVisible)
                {
                    // The normal (N) image of the Edit or Sample set goes on btnEditAlbum, with
                    // the matching label image. The mouse handlers later switch between this and
                    // the pushed (C) image.
                    this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_EditN);
                    this.pic_Edit_Sample_Label.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_Edit_Label);
                }
                else
                {
                    this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_SampleN);
                    this.pic_Edit_Sample_Label.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_Sample_Label);
                }

                // The sample banner appears only when the page shows the sample in place of an
                // album in progress.
                pic_Sample_Banner.Visible = ! this.EditingAlbumVisible;

                //再描写
                this.Update();
            }
            catch (Exception ex)
            {
                // Failures here are only logged, never rethrown. When an album exists, its image
                // path is added to the message to help trace the file.
                string message = "Failed to update. [" + (HasEditAlbums ? CommonData.GetInstance().EditAlbumSummaryList.First().ImageFilePath : String.Empty) + "]";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 受注アルバム の表示変更処理
        /// </summary>
        private void UpdateOrderedAlbumControl()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            Stream inStream = null;

            try
            {
                //データ解放
                if (pic_Ordered_Label.BackgroundImage != null)
                {
                    // The label image set in the Load handler is disposed here on the first
                    // refresh, along with the previous thumbnail.
                    pic_Ordered_Label.BackgroundImage.Dispose();
                    pic_Ordered_Label.BackgroundImage = null;
                }

                if (pic_Order_Sample.Image != null)
                {
                    pic_Order_Sample.Image.Dispose();
                    pic_Order_Sample.Image = null;
                }

                //表示切替
                this.pic_Ordered_Label.Visible = HasOrderAlbums;
                // The label and both buttons are shown before the download. If the download then
                // fails, they remain visible next to the unable-image placeholder.
                this.btn_OrderView.Visible = HasOrderAlbums;
                this.btnOrder.Visible = HasOrderAlbums;

                if (HasOrderAlbums)
                {
                    //画像取得
                    pic_Ordered_Label.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_Order_Label);

                    // The thumbnail comes from the newest order's ImageURL, which is the first
                    // entry after GetOrderedAlbumSummaries sorts by creation date.
                    string url = CommonData.GetInstance().OrderAlbumSummaryList.First().ImageURL;
                    WebClient wc = new WebClient();
                    // The newest order's thumbnail is downloaded from its ImageURL. The stream is
                    // closed in finally, so a copy that does not need it is shown.
                    inStream = wc.OpenRead(url);
                    using (Bitmap source = new Bitmap(inStream))
                    {
                        pic_Order_Sample.Image = new Bitmap(source);
                    }
                }
                else
                {
                    //サンプル画像の表示をする
                    pic_Order_Sample.Image = new Bitmap(CommonSetting.Default.sample_order_path + SAMPLE_THUMBNAIL);
                }

                //再描写
                this.Update();
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                // The fallback for any failure, including a missing sample file. If this image
                // also fails to load, the exception leaves the method, since it is thrown inside
                // the catch.
                pic_Order_Sample.Image = new Bitmap(YearAlbum.View.PageScreen0112Setting.Default.pic_unableAlbumImageFile);
            }
            finally
            {
                // The download stream is closed whether or not the bitmap was built. The copy made
                // above no longer depends on it.
                if (inStream != null)
                {
                    inStream.Close();
                    inStream.Dispose();
                    inStream = null;
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        #endregion

        /// <summary>
        /// Only the left button changes the image: the pushed (C) image of the current Edit or
        /// Sample set, loaded from disk after the previous one is disposed.
        /// </summary>
        private void btnEditAlbum_MouseDown(object sender, MouseEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                if(e.Button == MouseButtons.Left)
                {
                    if (btnEditAlbum.BackgroundImage != null)
                    {
                        btnEditAlbum.BackgroundImage.Dispose();
                        btnEditAlbum.BackgroundImage = null;
                    }

                    if (this.EditingAlbumVisible)
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_EditC);
                    }
                    else
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_SampleC);
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btnEditAlbum_MouseDown Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btnEditAlbum_MouseDown Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// Releasing the left button restores the normal (N) image of the current set. Click
        /// handling itself is left to the Click event.
        /// </summary>
        private void btnEditAlbum_MouseUp(object sender, MouseEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                if(e.Button == MouseButtons.Left)
                {
                    if (btnEditAlbum.BackgroundImage != null)
                    {
                        btnEditAlbum.BackgroundImage.Dispose();
                        btnEditAlbum.BackgroundImage = null;
                    }

                    if (this.EditingAlbumVisible)
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_EditN);
                    }
                    else
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_SampleN);
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btnEditAlbum_MouseUp Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btnEditAlbum_MouseUp Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// e.X and e.Y are relative to btnEditAlbum, and the code adds its Location so the point
        /// can be tested against a rectangle in parent coordinates. For example, e = (140, 10)
        /// gives (733, 392); the rectangle spans x 593–724, so the point is outside and the normal
        /// image is shown.
        /// </summary>
        private void btn_Edit_Sample_MouseMove(object sender, MouseEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                Rectangle rect = new Rectangle(btnEditAlbum.Location, btnEditAlbum.Size);
                // While the left button is held, the control keeps receiving moves outside its
                // bounds. Dragging out restores the normal image, and dragging back in shows the
                // pushed one. Each such move reloads an image file.
                if (!rect.Contains(new Point(e.X + btnEditAlbum.Location.X, e.Y + btnEditAlbum.Location.Y)))
                {
                    if (btnEditAlbum.BackgroundImage != null)
                    {
                        btnEditAlbum.BackgroundImage.Dispose();
                        btnEditAlbum.BackgroundImage = null;
                    }

                    if (this.EditingAlbumVisible)
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_EditN);
                    }
                    else
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_SampleN);
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    if (btnEditAlbum.BackgroundImage != null)
                    {
                        btnEditAlbum.BackgroundImage.Dispose();
                        btnEditAlbum.BackgroundImage = null;
                    }

                    if (this.EditingAlbumVisible)
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_EditC);
                    }
                    else
                    {
                        this.btnEditAlbum.BackgroundImage = Image.FromFile(YearAlbum.View.PageScreen0112Setting.Default.pic_SampleC);
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_Edit_Sample_MouseMove Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_Edit_Sample_MouseMove Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
                // Draws the order thumbnail and btnOrder's bitmaps directly onto this control's
                // surface at the child controls' locations. Those are panelBase coordinates, which
                // match here because panelBase and pnlScreenPanel both sit at (0, 0).
                if (pic_Order_Sample.Visible && pic_Order_Sample.Image != null)
                {
                    e.Graphics.DrawImage(pic_Order_Sample.Image, pic_Order_Sample.Location.X, pic_Order_Sample.Location.Y, pic_Order_Sample.Width, pic_Order_Sample.Height);
                }
                if (btnOrder.Visible)
                {
                    switch (btnOrder.ButtonState)
                    {
                        case ServiceApp.Common.CustomUserControl.BitmapButton.BUTTON_STATE.Disable:
                            // Only the bitmap for the current state is drawn, and only when it is
                            // non-null.
                            if (btnOrder.DisableBitmap != null)
                            {
                                e.Graphics.DrawImage(btnOrder.DisableBitmap, btnOrder.Location);
                            }
                            break;
                        case ServiceApp.Common.CustomUserControl.BitmapButton.BUTTON_STATE.Pushed:
                            if (btnOrder.PushedBitmap != null)
                            {
                                e.Graphics.DrawImage(btnOrder.PushedBitmap, btnOrder.Location);
                            }
                            break;
                        // The default label shares the Wait case, so any other button state draws
                        // the wait bitmap.
                        default:
                        case ServiceApp.Common.CustomUserControl.BitmapButton.BUTTON_STATE.Wait:
                            if (btnOrder.WaitBitmap != null)
                            {
                                e.Graphics.DrawImage(btnOrder.WaitBitmap, btnOrder.Location);
                            }
                            break;
                    }

                }
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Empty or null lists are refused before navigation. An empty list, which passes
                // this null check, makes First() below throw instead. Every failure then leaves
                // through the single catch as RESULT_UNKNOWN "btnOrder_Click Error", with the
                // original as inner exception.
                if (ServiceData.GetInstance().CommonData.OrderAlbumSummaryList == null)
                {
                    // 一覧が取得出来ていない場合はエラーメッセージを表示して終了する
                    string message = "OrderAlbumSummaryList is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, message);
                }

                if (ServiceData.GetInstance().CommonData.OrderAlbumSummaryList.First() == null)
                {
                    // 一覧が取得出来ていない場合はエラーメッセージを表示して終了する
                    string message = "OrderAlbumSummaryList.First() is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, message);
                }

                // データ設定
                ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary = CommonData.GetInstance().OrderAlbumSummaryList.First();
                ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForReOrder = "0112";

                // 画面遷移
                this.GotoScreen("0902");
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btnOrder_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        private void btn_OrderView_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                // Opens screen "0114" with no change to shared state.
                this.GotoScreen("0114");
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_OrderView_Click Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "btn_OrderView_Click Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        #region private class

        /// <summary>
        /// Comparer for newest-first order. It reverses DateTime.CompareTo, which returns -1, 0 or
        /// 1, so the multiplication by -1 cannot overflow. Reading .Value on a summary with no date
        /// throws, and List.Sort reports that as InvalidOperationException.
        /// </summary>
        class SorterByDate : IComparer<AlbumSummary>
        {
            public enum AlbumSummarySortType
            {
                EditDate,
                CreateDate,
            }

            /// <summary>
            /// A public field whose default is EditDate, the first enum member, so a sorter created
            /// without setting it sorts by edit date.
            /// </summary>
            public AlbumSummarySortType SortBy;

            public int Compare(AlbumSummary x, AlbumSummary y)
            {
                if (SortBy == AlbumSummarySortType.EditDate)
                {
                    // If x was edited later than y, CompareTo gives 1, which becomes -1, so x
                    // sorts ahead of y.
                    return x.EditDateTime.Value.CompareTo(y.EditDateTime.Value) * -1;
                }
                else
                {
                    // Same reversal on CreateDateTime; GetOrderedAlbumSummaries relies on it to
                    // put the newest order first.
                    return x.CreateDateTime.Value.CompareTo(y.CreateDateTime.Value) * -1;
                }
            }
        }
        #endregion

        #region Static method

        /// <summary>
        /// アルバム情報を編集日付でソートします
        ///     Note : 渡されたリストを直接並べ替えます
        /// </summary>
        /// <param name="summaryList"></param>
        public static void SortByEditDate(ref List<AlbumSummary> summaryList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                SorterByDate sorterByDate = new SorterByDate();
                sorterByDate.SortBy = SorterByDate.AlbumSummarySortType.EditDate;
                // Sorts the list object in place; the ref parameter is never reassigned. List.Sort
                // is not stable, so albums with equal dates may come out in any order.
                summaryList.Sort(sorterByDate);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "SortByDate Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "SortByDate Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// アルバム情報を作成日付でソートします
        ///     Note : 渡されたリストを直接並べ替えます
        /// </summary>
        /// <param name="summaryList"></param>
        public static void SortByCreateDate(ref List<AlbumSummary> summaryList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.StartMethod);

            try
            {
                SorterByDate sorterByDate = new SorterByDate();
                sorterByDate.SortBy = SorterByDate.AlbumSummarySortType.CreateDate;
                // The sort is in place as in SortByEditDate; only the key differs, which is the
                // creation date.
                summaryList.Sort(sorterByDate);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "SortByCreateDate Error", ex);
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.RESULT_UNKNOWN, "SortByCreateDate Error", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        #endregion

		private void btn_goToCart_Click(object sender, EventArgs e)
		{
			// Unlike the other handlers, this has no logging or try block, so an exception from
			// GotoScreen reaches the caller unwrapped.
			this.GotoScreen("1215");
		}
    }
}
