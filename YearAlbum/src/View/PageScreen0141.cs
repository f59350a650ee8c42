/*
 * First screen of an order. The constructor loads background images and calls ClearData when a
 * current album summary remains from an earlier pass. On Load it sets up the two sound buttons and
 * runs Initialize. Initialize clears image data and the restart flag and loads price info,
 * stopping the order if that fails. It then starts the barcode controller and reloads the list of
 * albums being edited, which decides whether the edit-list button is shown. Next resets the front
 * and back designs and installs a fresh AlbumSummary, while Back stops the order. Failures are
 * logged and rethrown as ServiceAppException.
 */
using System;
using System.Linq;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using AlroBex.Core;
using ServiceApp.Common.Helper;
using ServiceApp.YAHomePC.Controller;


namespace YearAlbum.View
{
    public partial class PageScreen0141 : PageScreenBase
    {
        public PageScreen0141()
        {
            InitializeComponent();
            // Layout is suspended while both background images are set so the control lays out
            // once. Image.FromFile throws if a configured path does not exist.
            this.SuspendLayout();
            this.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0141Setting.Default.bg_ImagePath);
            this.picOderStep.BackgroundImage = System.Drawing.Image.FromFile(PageScreen0141Setting.Default.img_OrderStep_ImagePath);
            this.ResumeLayout();

            // Only a leftover summary triggers ClearData. GotoNext below always leaves a non-null
            // summary behind, so a later construction of this screen will clear it.
            if (Model.ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary != null)
            {
                ClearData();
            }
        }
        #region 抽象メソッドOverride

        /// <summary>
        /// Other screens are reached by this kind of ID, for example GotoScreen("0113") below.
        /// </summary>
        public override string ScreenID
        {
            get { return "0141"; }
        }

        #endregion


        /// <summary>
        /// False for a null list, an empty list, or a null first entry. Only the first entry is
        /// checked, so one non-null first album is enough to return true.
        /// </summary>
        private bool HasEditAlbums
        {
            get
            {
                if (ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList == null ||
                    ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList.Count == 0 ||
                    ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList.First() == null)
                    return false;
                return true;
            }
        }
        #region OnLoad

        private void PageScreen0141_Load(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            // Buttons are prepared before Initialize, which ends by setting btn_Edit_List's
            // visibility.
            ViewController.InitializeSoundButton(this.btn_Config);
            ViewController.InitializeSoundButton(this.btn_Edit_List);
            this.Initialize();
            //続行フォーム表示用（画面が0164Breakの時）
            MainForm.GetInstance().TopMost = true;
            // Making MainForm topmost just for Activate brings this screen to the front. Resetting
            // it right away keeps the window from staying above others.
            Activate();
            MainForm.GetInstance().TopMost = false;
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
        }

        #endregion

        #region OnClick
        #region 編集中リストボタン

        /// <summary>
        /// 編集中リストボタン押下時処理
        /// </summary>
        private void btn_Edit_List_Click(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            try
            {
                // Opens screen 0113 through the base navigation.
                base.GotoScreen("0113");
            }
            catch (ServiceAppException ex)
            {
                // A ServiceAppException keeps its own ErrorLevel and ErrorCode when wrapped. The
                // generic catch below maps everything else to ApplicationError.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btn_Edit_List_Click Error", ex);
            }
            catch (Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ApplicationError, ErrorCode.ApplicationError, "btn_Edit_List_Click Error", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
            }
        }

        #endregion

        #region 設定ボタン

        /// <summary>
        /// 設定ボタン押下時処理
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            try
            {
                // ShowDialog blocks until the popup closes, then the using block disposes it.
                using (PopupConfig dialog = new PopupConfig())
                {
                    dialog.ShowDialog();
                }
            }
            catch (ServiceAppException ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "btnConfig_Click Error", ex);
            }
            catch (Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ApplicationError, ErrorCode.ApplicationError, "btnConfig_Click Error", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
            }
        }

        #endregion
        #endregion


        #region NextPage

        /// <summary>
        /// 次へ
        /// </summary>
        public override void GotoNext()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            try
            {
                Model.ServiceData model = Model.ServiceData.GetInstance();
                        //＞編集開始日時から終了日時までの分、日毎にタイムスタンプを起票
                model.CommonData = CommonData.GetInstance();
                model.CommonData.MarketLog.IncrementEditPeriodList();
                // The value 1 is written as the log type for this path.
                model.CommonData.MarketLog.Common.type = 1;

                //編集画面最初から
                ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(Model.ServiceData.GetInstance().CommonData.PhotoBook, PageType.Front);

                // Both the front and the back page return to the default design before editing
                // starts.
                ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(Model.ServiceData.GetInstance().CommonData.PhotoBook, PageType.Back);

                // A new empty summary becomes the current album, and only then does the base
                // advance to the next screen.
                Model.ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary = new AlbumSummary();
                base.GotoNext();
                
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
            }
        }

        #endregion NextPage

        #region BackPage

        /// <summary>
        /// 戻る
        /// </summary>
        public override void GotoBack()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            try
            {
                // Back does not move to a previous screen. It stops the order through the base.
                base.StopOrder();
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
            }
        }

        #endregion BackPage

        #region 99_Othersメソッド
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            try
            {
                // Image I/O is reset and old image data deleted before anything else, so the new
                // order starts with no images.
                ImageHelper.InitializeIOHandle();

                // Passes the shared ImageDataList to be deleted and cleared.
                ControllerContainer.Instance().ImageController.DeleteAndClearImageData(Model.ServiceData.GetInstance().CommonData.ImageDataList);

                //編集画面（目次）リスタートフラグ初期化
                Model.ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum = false;

                #region 型紙に載っているA4テンプレート名称取得（①②）

                //商品価格情報取得
                try
                {
                    // Reads prices from the XML path in the boot data. This inner catch handles
                    // the failure itself and does not rethrow.
                    ControllerContainer.Instance().OrderController.GetPriceInfoFromXML(ServiceApp.Common.Data.CommonData.GetInstance().BootData.PriceInfoPath);
                }
                catch (Exception ex)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                    // Shows the exception message in a modal error box titled with string table
                    // entry 0, then stops the order with ExitCode.NULL.
                    System.Windows.Forms.MessageBox.Show(ex.Message, StringTable.GetInstance().GetString(0), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    StopOrder(ServiceApp.Common.Screen.ServiceFormBase.ExitCode.NULL);
                    // Returning skips the barcode setup and the album list, so the edit-list
                    // button keeps its designer visibility.
                    return;
                }

                #endregion 型紙に載っているA4テンプレート名称取得（①②）





                //YAHomePC対応 QRコードのイベントで注文開始
                BarcodeController.Instance.Initialize();

                // Runs last, after prices and the barcode controller are ready.
                GetEditAlbumSummaries();
            }
            catch (ServiceAppException ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Initialize Error", ex);
            }
            catch (Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ApplicationError, ErrorCode.ApplicationError, "Initialize Error", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
            }
        }

        /// <summary>
        /// 編集中一覧情報取得
        /// </summary>
        private void GetEditAlbumSummaries()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
            try
            {
                // The old list is emptied and detached before reloading, so a failed reload leaves
                // it null rather than stale.
                if (ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList != null)
                {
                    ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList.Clear();
                    ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList = null;
                }
                // Albums are looked up with the save folder key, path and name from the model's
                // config.
                ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList = ControllerContainer.Instance().IntermediateController.GetEditAlbums(
                    Model.ServiceData.GetInstance().Config.SaveFolderKey,
                    Model.ServiceData.GetInstance().Config.SaveFolderPath,
                    Model.ServiceData.GetInstance().Config.SaveFolderName);

                // On an empty result the method returns early. The finally block still hides the
                // button.
                if (!HasEditAlbums)
                    return;

                //更新日の新しい順にソートして先頭表示
                var summaryList = ServiceApp.Common.Data.CommonData.GetInstance().EditAlbumSummaryList;
                // The list is passed by ref, so the sorter may replace the local reference.
                PageScreen0112.SortByEditDate(ref summaryList);
            }
            catch (ServiceAppException ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "GetEditAlbumSummaries Error", ex);
            }
            catch (Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ApplicationError, ErrorCode.ApplicationError, "GetEditAlbumSummaries Error", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
                // Set in finally so it applies on early return and on exceptions too. After a
                // failed reload the list is null, so the button is hidden.
                this.btn_Edit_List.Visible = this.HasEditAlbums;
            }
        }
        #endregion
    }
}
