/*
 * Hosts the shop's order pages for the current photobook in an embedded browser, while a
 * background worker sends the order itself. Activate logs in and removes cart entries whose books
 * no longer exist. When a current album summary is present, it also prepares the market-log
 * upload, creates a book ID, adds the album with its cover title to the cart and uploads a
 * thumbnail. It then sets the user agent, creates the browser, posts to the opening URL and starts
 * the worker. Each loaded page is mapped to a WebScreenID, which sets the visible buttons and can
 * raise the cancel or trouble popup. Network loss, navigation errors, those popups, the
 * back-to-order-top button and known ServiceAppException codes can lead to StopOrder4Screen1215,
 * after which the next screen depends on whether an album summary exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Data;
using YearAlbum.Model;
using YearAlbum.CustomControl;
using YearAlbum.Controller;

using ServiceApp.YAHomePC.Controller;
using ServiceApp.YAHomePC.Data;
using System.IO;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 画面ID:1215 注文画面(PC).
    /// </summary>
    public class PageScreen1215 : PageScreenBase
    {
        #region UrlMkGetSessionOption定義

        /// <summary>UrlMkGetSessionOptionオプション定数定義</summary>
        /// <remarks>URLMON.DLLの場合UrlMkGetSessionOptionのみ、
        /// UrlMkSetSessionOption()の置き換えを使用してください。</remarks>
        private const int URLMON_OPTION_USERAGENT = 0x10000001;

        /// <summary>UrlMkGetSessionOption,UrlMkSetSessionOption定義</summary>
        /// <param name="dwOption">オプション指定</param>
        /// <param name="pBuffer">ユーザエージェント取得、設定用領域へのポインタを指定</param>
        /// <param name="dwBufferLength">ユーザエージェント取得、設定用領域の大きさを指定</param>
        /// <param name="pdwBufferLength">ユーザエージェント文字列の長さ</param>
        /// <param name="dwReserved">予約領域、必ず０を指定する</param>
        /// <returns>0：成功</returns>
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkGetSessionOption(
            int dwOption,
            StringBuilder pBuffer,
            int dwBufferLength,
            ref int pdwBufferLength,
            int dwReserved
        );

        /// <summary>UrlMkSetSessionOption定義</summary>
        /// <param name="dwOption">オプション指定</param>
        /// <param name="str">セットするユーザエージェント文字列</param>
        /// <param name="nLength">ユーザエージェント文字列の長さを指定</param>
        /// <param name="dwReserved">予約領域、必ず０を指定する</param>
        /// <returns>0：成功</returns>
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(
            int dwOption,
            String str,
            int nLength,
            int dwReserved
        );

        #endregion

        #region インスタンス変数
        /// <summary>管理用コンポーネント</summary>
        /// <remarks>Disposeの実行責務を持ちます。</remarks>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The three buttons are created in InitializeComponent and added to Controls there. Only
        /// SetDisplayComponent changes their visibility after the constructor hides them.
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton btn_retop;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_goToTop;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_AddOrder;
        /// <summary>
        /// Stays null until Activate creates it. Handlers test it for null, and test its Url for
        /// null, before asking which page is shown.
        /// </summary>
        private CustomWebBrowser4Net _cwc4Net;
        /// <summary>
        /// Set in Activate from the container with an 'as' cast. The stop, clear and delete steps
        /// in this class all go through this one instance.
        /// </summary>
        private OrderController4Net _orderController4Net;
        private ServiceApp.Common.Controller.OrderIFController _orderIFController;
        /// <summary>
        /// A new worker is created each time StartPhotobookOrder runs. StopOrder4Screen1215 and the
        /// Trouble branch of DocumentCompleted check it for null and IsBusy before treating the
        /// order as still running.
        /// </summary>
        private BackgroundWorker _bgWorker;
        /// <summary>
        /// Captured in Activate. Whether it is null decides whether a cart item and a background
        /// order were created in this activation, and several handlers test it before sending
        /// Cancel.
        /// </summary>
        private AlbumSummary _albumSumarry;
        #endregion
        #region AddOrder内でOrderController4Netから呼び出されるDelegate
        static ServiceApp.Common.Controller.DelegateCompleteUploadMarketLog delegateCompleteUploadMarketLog;
        #endregion
        #region デザイナ
        /// <summary>
        /// デザイナサポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
		this.btn_goToTop = new ServiceApp.Common.CustomUserControl.SoundButton();
			this.btn_retop = new ServiceApp.Common.CustomUserControl.SoundButton();
			this.btn_AddOrder = new ServiceApp.Common.CustomUserControl.SoundButton();//（プリントオーダー）
            this.SuspendLayout();
			// 
			// btn_goToTop
			// 
            this.btn_goToTop.DisableBitmap = null;
            this.btn_goToTop.DisableBitmapFilePath = PageScreen1215Setting.Default.btn_GoToAppTop_D_ImagePath;
            this.btn_goToTop.IsRepeat = false;
            this.btn_goToTop.Location = new System.Drawing.Point(854, 632);
            this.btn_goToTop.Name = "btn_goToTop";
            this.btn_goToTop.PushedBitmap = null;
            this.btn_goToTop.PushedBitmapFilePath = PageScreen1215Setting.Default.btn_GoToAppTop_C_ImagePath;
            this.btn_goToTop.RepeatEventHandler = null;
            this.btn_goToTop.RepeatInterval = 0;
            this.btn_goToTop.Size = new System.Drawing.Size(150, 51);
            this.btn_goToTop.TabIndex = 4;
            this.btn_goToTop.UseVisualStyleBackColor = true;
            this.btn_goToTop.WaitBitmap = null;
            this.btn_goToTop.WaitBitmapFilePath = PageScreen1215Setting.Default.btn_GoToAppTop_N_ImagePath;
            this.btn_goToTop.Click += new System.EventHandler(this.btn_goToTop_Click);
            // 
            // btn_retop
            // 
            this.btn_retop.DisableBitmap = null;
            this.btn_retop.DisableBitmapFilePath = PageScreen1215Setting.Default.btn_GoToOrderTop_D_ImagePath;
            this.btn_retop.IsRepeat = false;
            this.btn_retop.Location = new System.Drawing.Point(8, 632);
            this.btn_retop.Name = "btn_retop";
            this.btn_retop.PushedBitmap = null;
            this.btn_retop.PushedBitmapFilePath = PageScreen1215Setting.Default.btn_GoToOrderTop_C_ImagePath;
            this.btn_retop.RepeatEventHandler = null;
            this.btn_retop.RepeatInterval = 0;
            this.btn_retop.Size = new System.Drawing.Size(124, 54);
            this.btn_retop.TabIndex = 3;
            this.btn_retop.UseVisualStyleBackColor = true;
            this.btn_retop.WaitBitmap = null;
            this.btn_retop.WaitBitmapFilePath = PageScreen1215Setting.Default.btn_GoToOrderTop_N_ImagePath;
            this.btn_retop.Click += new System.EventHandler(this.btn_retop_Click);
            // 
            // btn_AddOrder
            // 
            this.btn_AddOrder.DisableBitmap = null;
            this.btn_AddOrder.DisableBitmapFilePath = PageScreen1215Setting.Default.btn_AddOrder_D_ImagePath;
            this.btn_AddOrder.IsRepeat = false;
            this.btn_AddOrder.Location = new System.Drawing.Point(703, 632);
            this.btn_AddOrder.Name = "btn_AddOrder";
            this.btn_AddOrder.PushedBitmap = null;
            this.btn_AddOrder.PushedBitmapFilePath = PageScreen1215Setting.Default.btn_AddOrder_C_ImagePath;
            this.btn_AddOrder.RepeatEventHandler = null;
            this.btn_AddOrder.RepeatInterval = 0;
            this.btn_AddOrder.Size = new System.Drawing.Size(145, 54);
            this.btn_AddOrder.TabIndex = 6;
            this.btn_AddOrder.UseVisualStyleBackColor = true;
            this.btn_AddOrder.WaitBitmap = null;
            this.btn_AddOrder.WaitBitmapFilePath = PageScreen1215Setting.Default.btn_AddOrder_N_ImagePath;
            this.btn_AddOrder.Click += new System.EventHandler(this.btn_AddOrder_Click);

            //  
			// PageScreen1215
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(btn_goToTop);
            this.Controls.Add(btn_retop);
            this.Controls.Add(btn_AddOrder);
			this.Name = "PageScreen1215";
			this.Size = new System.Drawing.Size(1008, 686);

            this.ResumeLayout(false);

        }
        #endregion
        #region 初期化
        /// <summary>
        /// デフォルトのコンストラクタです。
        /// ここの初期化を記入してください。
        /// </summary>
        public PageScreen1215() : base()
        {
            // Methods in this class log START on entry and END on exit, and most log END in a
            // finally block. Nested calls therefore show up as nested START/END pairs in the log.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // Must run before the InitializeSoundButton calls below, because the three buttons are
            // only created inside InitializeComponent. Before it runs, the fields are still null.
            InitializeComponent();

            ViewController.InitializeSoundButton(this.btn_retop);//戻るボタン
			ViewController.InitializeSoundButton(this.btn_goToTop);//TOP画面へボタン
			ViewController.InitializeSoundButton(this.btn_AddOrder);//カート追加ボタン

            // All three buttons stay hidden until the first page finishes loading and
            // SetDisplayComponent sets them for that page.
            this.btn_retop.Visible = false;
            this.btn_goToTop.Visible = false;
            this.btn_AddOrder.Visible = false;

            log.WriteLog(LogLevel.DEBUG, LogMessage.END);
        }

        /// <summary>
        /// 画面を表示する直前で呼び出されます。
        /// 画面に初期表示するデータ、アニメーションの準備などを行います。
        /// </summary>
        public override void Activate()
        {
            // Activate is the one place that sets up the order. It fills the controller and album
            // fields, prepares the cart, builds the browser and starts the worker, and every
            // handler below depends on that setup.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            base.Activate();

            try
            {
                // 親スレッド(ScreenSwitch)からWebBrowserを生成してナビゲートをすると、
                // B2に行くことができないので、UIスレッド(PageScreen1215)でナビゲートを行う.
                _orderController4Net = ControllerContainer.Instance().OrderController as OrderController4Net;
                // Both controllers are looked up through ControllerContainer.Instance() on every
                // activation. A screen that is activated again picks up whatever controllers the
                // container holds at that time.
                _orderIFController = ControllerContainer.Instance().OrderIFController;
                // Read once here from YearAlbum.Model.ServiceData. Later branches that decide
                // where to navigate read CurrentAlbumSummary again at that moment instead of using
                // this field.
                _albumSumarry = Model.ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary;

                // NW監視
                NetworkChange.NetworkAvailabilityChanged
                    += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);

                // Login must come before any cart call below, because those calls go to the shop
                // on behalf of the logged-in user.
                _orderController4Net.Login();
                // カート消去

                int responseCode = 0;
                // The same counter is passed by ref to GetCartItemList, to each
                // DeleteCartItemsInternal call and to AddCartItem. Any of these calls can write a
                // new value into it before the next one reads it.
                int cartCountInSystem = 0;
                List<int> bookIdList = new List<int>();
                // Fills bookIdList with the IDs of the books in the user's cart. An empty list
                // skips the clean-up loop below entirely.
                _orderIFController.GetCartItemList(ref bookIdList, ref responseCode, ref cartCountInSystem);

                // Before the current album is added, each book in the cart that GetBookStatus
                // reports as no longer existing is removed. Each delete sends a one-element list
                // and updates cartCountInSystem.
                if (bookIdList.Count > 0)
                {
                    // Deleting does not change bookIdList, because each delete gets its own new
                    // list. The foreach is therefore not disturbed when items are removed from the
                    // cart.
                    foreach (int bookId in bookIdList)
                    {
                        // The default is true, so if the status call leaves the flag unchanged,
                        // the book is kept in the cart.
                        bool isBookExist = true;
                        ControllerContainer.Instance().OrderIFController.GetBookStatus(bookId, ref isBookExist);
                        if (!isBookExist)
                        {
                            // DeleteCartItemsInternal takes long IDs. The int book ID widens to
                            // long implicitly, so book 1234 is sent as 1234L in a list of one.
                            List<long> deleteBookIdListTemp = new List<long>();
                            deleteBookIdListTemp.Add(bookId);
                            ControllerContainer.Instance().OrderIFController.DeleteCartItemsInternal(deleteBookIdListTemp,ref cartCountInSystem);
                        }
                    }
                }

                // With no current album summary, for example when the screen was reopened from the
                // order history, nothing is added to the cart and no background order is started.
                // Only the shop pages are shown.
                if (_albumSumarry != null)
                {
                    // Delegateによる通知でマーケットログをファイル名を変えずに保存するよう仕様変更
                    YAConfigController config = ControllerContainer.Instance().ConfigController as YAConfigController;
                    // Loads the stored market-log data into the shared CommonData. It runs before
                    // FailedMarketLogPathList is copied below, so the copy is taken from the data
                    // as it stands after this read.
                    config.ReadMarketLogData(YearAlbum.Model.ServiceData.GetInstance().CommonData);
                    // 他に影響を及ぼさないようにローカルでハンドラを作成して購入のみを行う
                    DelegateCompleteUploadMarketLog delegateCompleteUploadMarketLog = (failedMKLList) =>
                        {
                            (ControllerContainer.Instance().ConfigController as YAConfigController).WriteMarketLogData(failedMKLList);
                        };
                    // The property is assigned, not added to, so this handler replaces any earlier
                    // delegate on the market-log controller. Failed uploads are then written back
                    // through WriteMarketLogData.
                    ControllerContainer.Instance().MarketLogController.DelegateCompleteUploadMarketLog = delegateCompleteUploadMarketLog;
                    // 修正作成したカートごとのファイル名で作成するように機能変更
                    List<string> pathList = new List<string>();
                    // ToList makes a copy, so adding this album's log path below does not change
                    // the stored list of failed logs.
                    pathList = YearAlbum.Model.ServiceData.GetInstance().CommonData.FailedMarketLogPathList.ToList();

                    // The market log is expected in a "Log" folder next to the album's
                    // intermediate save file. For example, "C:\A\album.dat" gives
                    // "C:\A\Log\ML.xml".
                    string path = System.IO.Path.GetDirectoryName(_albumSumarry.IntermediateSavePath) + @"\Log\ML.xml";
                    // The current album's log path is appended last. Earlier failed logs are
                    // queued ahead of it, so with two failed logs the upload list holds three
                    // paths, this album's at index 2.
                    pathList.Add(path);

                    // MLファイルの店舗情報をコントローラーにあるRetailerIdに格納
                    ControllerContainer.Instance().MarketLogController.RetailerId = YearAlbum.Model.ServiceData.GetInstance().Config.RetailerID;
                    // 失敗したMLがある場合は、それも入れ込む
                    ControllerContainer.Instance().MarketLogController.UploadMKLList = pathList;

                    // ブックIDを新規作成してオーダーに設定する
                    _orderIFController.CreateNewBookID(ServiceApp.Common.Data.CommonData.GetInstance().PhotoBook.CurrentAlbumSummary);
                    // Called right after CreateNewBookID and before AddCartItem and
                    // UploadThumbnail. The book ID step therefore comes first, ahead of the cart
                    // and thumbnail calls that receive the summary.
                    _orderController4Net.SetBookID(_albumSumarry);

                    // 表紙のタイトル文字列を取得
                    string title = string.Empty;
                    // Every title text frame on every cover page is checked, and the last one
                    // found wins. If there is none, an empty title is sent to the cart.
                    foreach (Page page in YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase)
                    {
                        // Only cover pages are searched for the title. Frames on inner pages are
                        // never read here, even if they carry title text.
                        if (page.Type == PageType.Cover)
                        {
                            foreach (Frame frame in page.FrameList)
                            {
                                // The && operator checks the frame type first, so TextData is only
                                // read for text frames. Frames of other types are skipped without
                                // touching their text data.
                                if (frame.Type == FrameType.Text && frame.TextData.Type == TextType.Title)
                                {
                                    title = frame.TextData.EditData.Text;
                                }
                            }
                        }
                    }

                    // カートに追加
                    _orderIFController.AddCartItem(_albumSumarry, title, ref cartCountInSystem);

                    // サムネイルをアップロード
                    string thumbnailPath = System.IO.Path.GetDirectoryName(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary.IntermediateSavePath) + @"\Preview\Front.yaim";
                    // The thumbnail is Front.yaim in a Preview folder beside the intermediate save
                    // file. For example, "C:\A\album.dat" gives "C:\A\Preview\Front.yaim".
                    _orderIFController.UploadThumbnail(_albumSumarry, thumbnailPath);
                }
                //注文登録(PC)(Web7)

                //ユーザーエージェント変更(Web7)
                SetUserAgent();

                //CustomWebBrowserを生成
                //Webページを表示するコンテナ
                _cwc4Net = new CustomWebBrowser4Net();

                // The browser fills the whole 1008x686 screen. The buttons were added to Controls
                // earlier, so they stay above it in z-order.
                _cwc4Net.Name = "cb_OrderScreen";
                System.Drawing.Size size = new Size(1008, 686);
                _cwc4Net.Size = size;
                System.Drawing.Point point = new Point(0, 0);
                _cwc4Net.Location = point;
                _cwc4Net.Anchor = AnchorStyles.Top;
                // With scroll bars off, the user can only move around the shop pages by the pages'
                // own means. The view is fixed at 1008x686.
                _cwc4Net.ScrollBarsEnabled = false;
                _cwc4Net.Visible = true;
                // Turns off the browser's right-click menu, so page commands from that menu are
                // not offered on this screen.
                _cwc4Net.IsWebBrowserContextMenuEnabled = false;
                this.Controls.Add(_cwc4Net);

                // All three handlers are attached before Navigate is called below, so events from
                // the very first navigation reach them. NavigateError is an Action<Uri, int> event
                // of CustomWebBrowser4Net, not a standard WebBrowser event.
                _cwc4Net.NavigateError += new Action<Uri, int>(CusWeb4Net_NavigateError);
                _cwc4Net.Navigated += new WebBrowserNavigatedEventHandler(CusWeb4Net_Navigated);
                _cwc4Net.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(CusWeb4Net_DocumentCompleted);

                // URLを取得
                string url = _orderIFController.GetOpenScreenUrl();
                // 表示端末情報を取得
                int dispDpi = GetDisplayDpi();
                // Postデータを取得
                string postData = _orderIFController.GetOpenScreenPostData(_albumSumarry, dispDpi);

                // Postデータをバイトコードに変換
                // ASCIIのみＥＵＣではマルチバイト文字だとバイト数でなく、文字数でとられてしまう
                byte[] postDataBytes = Encoding.ASCII.GetBytes(postData);

                // 領域指定
                string targetFrameName = null;

                // The URL, the post data and the headers all come from the order interface
                // controller. This screen adds only the display DPI that goes into the post data.
                string requestHeaders = _orderIFController.GetOpenScreenHeaders();

                // 起動
                log.WriteLog(LogLevel.INFO, "DisplayOrderWebSite:------ START ------");
                // Passing a byte array as post data makes this a POST request, with the headers
                // from the order interface controller and no target frame.
                _cwc4Net.Navigate(url, targetFrameName, postDataBytes, requestHeaders);
                // Navigate returns before the page has loaded. Loading continues in the browser,
                // and the Navigated and DocumentCompleted handlers react when it finishes.
                log.WriteLog(LogLevel.INFO, "DisplayOrderWebSite:------ END ------");

                // 4.0D 再開でも呼ばれるので、判定
                if (_albumSumarry != null)
                {
                    /*****************************
                     * 注文(API)
                     * ※処理時間が長いので、非同期で処理を行う
                     * ※非同期で行うので、ローディング画面を表示する必要はない
                     *****************************/
                    // 8.0D 最後に呼び出す
                    StartPhotobookOrder();
                }
            }
            catch (ServiceAppException sae)
            {
                // Known error codes show a popup and leave the screen. Other codes are cleaned up
                // and rethrown from the handler.
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                // エラーログ
                string msg = "Activate error";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                // Any exception that is not a ServiceAppException is logged and wrapped as
                // FATAL/UNKNOWN, so callers only ever see ServiceAppException.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                // Logged in finally, so END appears even when Activate leaves by a rethrown
                // ServiceAppException.
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion
        #region フォトブック注文(API)
        /// <summary>
        /// 非同期でフォトブックの注文を行います。
        /// </summary>
        /// <see cref="PageScreen1212.StartPdfcreate"/>
        public void StartPhotobookOrder()
        {
            // Called from Activate only when an album summary exists, and only after the browser
            // has begun navigating.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // 注文処理を開始
                _bgWorker = new BackgroundWorker();
                // The order work runs on a thread-pool thread, so it must not touch controls of
                // this screen.
                _bgWorker.DoWork += new DoWorkEventHandler(_orderController4Net.CreatePhotobookOrderDataAsync);
                // RunWorkerCompleted is raised on the thread that called RunWorkerAsync. Because
                // that is the UI thread here, the completion handler can show popups.
                _bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CompletedPhotobookOrderDataAsync);
                // This must be true before CancelAsync is called in StopOrder4Screen1215.
                // Otherwise BackgroundWorker throws InvalidOperationException when a cancel is
                // requested.
                _bgWorker.WorkerSupportsCancellation = true;
                log.WriteLog(LogLevel.INFO, "OrderPhotobook RunWorkerAsync:------ START ------");
                // Returns at once. Activate then finishes while the worker runs
                // CreatePhotobookOrderDataAsync. Because a fresh worker is built on every call,
                // the field always points at the worker from the latest call.
                _bgWorker.RunWorkerAsync();
                log.WriteLog(LogLevel.INFO, "OrderPhotobook RunWorkerAsync:------ END ------");
            }
            catch (System.Exception ex)
            {
                string msg = "StartPhotobookOrder error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                // Errors while setting up or starting the worker are wrapped as FATAL/UNKNOWN.
                // Errors thrown by the order work itself arrive in
                // CompletedPhotobookOrderDataAsync instead.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 非同期によるフォトブック注文が完了後、
        /// 発生したイベントを処理します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CompletedPhotobookOrderDataAsync(Object sender, RunWorkerCompletedEventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.INFO, LogMessage.START);

            try
            {
                // Only a failed run is handled here. A normal or cancelled completion does
                // nothing, because the web pages drive the rest of the flow.
                if (e.Error != null)
                {
                    // An exception thrown inside CreatePhotobookOrderDataAsync does not escape the
                    // worker thread. BackgroundWorker catches it and hands it over here as
                    // e.Error.
                    ServiceAppException ex = e.Error as ServiceAppException;
                    HandleServiceAppException(ex);
                }
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException thrown by HandleServiceAppException for an unknown code
                // passes through unchanged. Only other exception types are wrapped below.
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "CompletedPhotobookOrderDataAsync error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                // Logged at INFO level here, unlike the DEBUG START/END logging of most other
                // methods.
                log.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }
        #endregion
        #region WebBrowser関連
        /// <summary>
        /// Webサイトのナビゲートが終了した時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CusWeb4Net_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // ネットワークが切断された場合
                bool isNetworkActive = IsConnectDev();
                // The connection is checked after every navigation. On a lost network, the OK path
                // stops the order and leaves the screen, even if the page itself loaded.
                if (isNetworkActive == false)
                {
                    // 確認画面表示
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;

                        current.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                        current.Button = PopupE001.ButtonType.Ok;
                        // Only OK leads to the stop. If the dialog returns anything else, the
                        // handler ends and the page stays shown while the worker keeps running.
                        if (popup.ShowDialog(ParentForm) == DialogResult.OK)
                        {
                            // OKを押下すると、注文中止を呼び出す
                            // オーダーの処理がネットが接続されていないとなると先に進まないので、
                            // ローディング表示させる
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            // The stop runs through WaitCircle. That call is where
                            // StopOrder4Screen1215 blocks until the order controller reports that
                            // the order has ended.
                            WCircle.Execute(ParentForm);

                            //----ここから進まない場合は以下初期化--------
                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                // Order data is cleared only after the stop above has finished.
                                // This comes after the worker has been cancelled and the order
                                // data deleted.
                                _orderController4Net.ClearDataInstance();
                            }

                            // A null album summary means the order was opened from the order
                            // history, so the screen goes back there (0112) instead of to the
                            // previous screen.
                            if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                            {
                                // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                                GotoScreen("0112");
                            }
                            else
                            {
                                // GotoPrevScreen is virtual, so a subclass decides the target
                                // here. The base class always goes to 0901.
                                GotoPrevScreen();
                            }
                        }
                    }
                }
            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "CusWeb4Net_Navigated error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// Webサイトの表示完了時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CusWeb4Net_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                //ナビゲーション先のURIを取得
                string url = _cwc4Net.Url.ToString();
                // The full URL is logged, including any query string, before the query is cut off
                // for the screen lookup.
                log.WriteLog(LogLevel.INFO, "DisplayScreenURL:" + url);

                //?移行を外して比較(Web1)
                string[] split = { "?" };
                // Splits at every "?" and keeps only the part before the first one. For example,
                // "shop/confirm?id=5" gives "shop/confirm". A URL with no "?" yields a one-element
                // array holding the whole URL, so index 0 always exists.
                string[] arrayUrl = url.Split(split, StringSplitOptions.None);

                // ＩＦを通してScreenIDを取得する
                WebScreenID orderWebScreenID = _orderIFController.GetScreenID(arrayUrl[0]);
                // 項目の表示
                SetDisplayComponent(orderWebScreenID);

                // キャンセルボタンが押された場合(Web15)
                if (orderWebScreenID == WebScreenID.UserCancel)
                {
                    // 確認画面表示
                    Popup popup = new Popup("E001");
                    try
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;

                        current.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                        current.Button = PopupE001.ButtonType.Ok;
                        // The popup is shown modally on ParentForm. The rest of this handler waits
                        // until the user closes it.
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            // 注文終了処理
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            // The stop runs before Cancel is sent. By the time Cancel goes out,
                            // the worker has been asked to stop and the order controller reports
                            // no running order.
                            WCircle.Execute(ParentForm);
                            // 注文キャンセル
                            // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                            if (_cwc4Net != null && _cwc4Net.Url != null && _albumSumarry != null)
                            {
                                // Cancel is sent only if a page is loaded and this activation had
                                // an album summary. A screen opened without a summary has no cart
                                // item of its own to cancel.
                                _orderIFController.Cancel(_albumSumarry);
                            }

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                            // 注文開始処理
                            StopOrderStart();
                        }
                    }
                    finally
                    {
                        if (popup != null)
                        {
                            // The popup is disposed in finally because it is not inside a using
                            // block here. It is released even if ShowDialog or the stop steps
                            // throw.
                            popup.Dispose();
                            popup = null;
                        }
                    }
                    // The screen is left whether or not the popup returned OK. The choice depends
                    // on whether this screen was opened with a current album summary.
                    if (_albumSumarry != null)
                    {
                        GotoPrevScreen();
                    }
                    else
                    {
                        // アルバム編集後に再開から注文を押されていたら、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                }
                // 注文に問題が生じて強制停止の場合
                else if (orderWebScreenID == WebScreenID.Trouble)
                {
                    // 戻り画面を閉じる
                    // 確認画面表示
                    Popup popup = new Popup("E001");
                    try
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;

                        current.ErrorMessage = PopupE001.ErrorMessageType.Error027;
                        current.Button = PopupE001.ButtonType.Ok;
                        // In this branch, a result other than OK leaves the screen where it is.
                        // The UserCancel branch above navigates whatever the result.
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            // asyncがBusyの場合はローディング画面を表示
                            if ((_bgWorker != null) && _bgWorker.IsBusy)
                            {
                                // 注文終了処理
                                Action action = new Action(StopOrder4Screen1215);
                                // The stop, Cancel and clear steps run only while the worker is
                                // still busy. If the worker has finished or was never started, OK
                                // goes straight to screen 0112 without them.
                                WaitCircle WCircle = new WaitCircle(action);
                                WCircle.Execute(ParentForm);

                                // 注文キャンセル
                                // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                                if (_cwc4Net != null && _cwc4Net.Url != null && _albumSumarry != null)
                                {
                                    // Same guard as in the UserCancel branch: a loaded page and an
                                    // album summary must both exist before Cancel is sent.
                                    _orderIFController.Cancel(_albumSumarry);
                                }

                                // オーダー情報クリア
                                if (_orderController4Net != null)
                                {
                                    _orderController4Net.ClearDataInstance();
                                }

                                // 注文開始処理
                                StopOrderStart();

                                //アルバム情報のデータが存在するか
                                if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                                {
                                    // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                                    GotoScreen("0112");
                                }
                                else
                                {
                                    // Reached only from the busy-worker path. There the next
                                    // screen depends on the album summary read at this moment, not
                                    // on the captured field.
                                    GotoPrevScreen();
                                }
                            }
                            else
                            {
                                // アルバム編集後に再開から注文を押されていたら、オーダー履歴に遷移
                                GotoScreen("0112");
                            }
                        }
                    }
                    finally
                    {
                        if (popup != null)
                        {
                            popup.Dispose();
                            popup = null;
                        }
                    }
                }
            }
            catch (ServiceAppException sae)
            {
                // A ServiceAppException from GetScreenID, the popups or the stop steps is handed
                // to the shared handler. Known codes show their own popup there.
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "CusWeb4Net_DocumentCompleted error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

/// <summary>
/// Webサイトのナビゲート時のネットワークエラーを受けるイベントハンドラ
/// </summary>
/// <param name="uri">アクセスしようとしたURL</param>
/// <param name="navigationErrorCode">エラーコード</param>
        private void CusWeb4Net_NavigateError(Uri uri, int navigationErrorCode)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.INFO, LogMessage.START);

            try
            {
                // The URI and the numeric error code are only logged. They do not change which
                // message or path follows.
                log.WriteLog(LogLevel.INFO, "uri : " + uri.ToString());
                log.WriteLog(LogLevel.INFO, "navigationErrorCode : " + navigationErrorCode);

                // 確認画面表示
                using (Popup popup = new Popup("E001"))
                {
                    PopupE001 current = popup.CurrentScreen as PopupE001;

                    // Every navigation error is reported with the same network message, whatever
                    // the error code. The code is only logged.
                    current.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                    current.Button = PopupE001.ButtonType.Ok;
                    // As in Navigated, only OK stops the order and leaves. Any other result
                    // returns with the order left running.
                    if (popup.ShowDialog(ParentForm) == DialogResult.OK)
                    {
                        // オーダーの処理がネットが接続されていないとなると先に進まないので、
                        // ローディング表示させる
                        Action action = new Action(StopOrder4Screen1215);
                        WaitCircle WCircle = new WaitCircle(action);
                        WCircle.Execute(ParentForm);

                        //----ここから進まない場合は以下初期化--------
                        // オーダー情報クリア
                        if (_orderController4Net != null)
                        {
                            _orderController4Net.ClearDataInstance();
                        }
                        // Reads the album summary from ServiceData at this moment rather than the
                        // field captured in Activate. The target screen follows the current shared
                        // state.
                        if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                        {
                            // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                            GotoScreen("0112");
                        }
                        else
                        {
                            GotoPrevScreen();
                        }
                    }
                }
            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "CusWeb4Net_NavigateError error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// ＣＧＩから受け取ったＵＲＬの画面種別を判断して、各コンポーネントを
        /// 表示する。
        /// </summary>
        /// <param name="orderWebScreenID">ＣＧＩから受け取ったＵＲＬの画面種別</param>
        protected virtual void SetDisplayComponent(WebScreenID orderWebScreenID)
        {
            // Called from DocumentCompleted for every loaded page. The visibility set here stays
            // until the next page finishes loading.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Back to order top is shown while the user is on order pages. Add to cart appears
                // on Confirm and on unknown pages. Complete, UserCancel and Trouble show only the
                // go-to-top button.
                switch (orderWebScreenID)
                {
                    // 注文画面表示
                    case WebScreenID.OrderTop:
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = false;
                        break;
                    // 確認画面表示
                    case WebScreenID.Confirm:
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = true;
                        break;
                    // 完了画面表示
                    case WebScreenID.Complete:
                        this.btn_retop.Visible = false;
                        this.btn_goToTop.Visible = true;
                        this.btn_AddOrder.Visible = false;
                        break;
                    // 注文キャンセル画面表示
                    case WebScreenID.UserCancel:
                        this.btn_retop.Visible = false;
                        this.btn_goToTop.Visible = true;
                        this.btn_AddOrder.Visible = false;
                        break;
                    // 強制停止画面表示
                    case WebScreenID.Trouble:
                        this.btn_retop.Visible = false;
                        this.btn_goToTop.Visible = true;
                        this.btn_AddOrder.Visible = false;
                        break;
                    // 上記以外
                    default:
                        // Any WebScreenID not listed above gets the same layout as Confirm, with
                        // back-to-order-top and add-to-cart both shown.
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = true;
                        break;
                }
            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "SetDisplayComponent error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion
        #region ボタン制御
        /// <summary>
        /// This handler is not attached to any button in InitializeComponent. Being protected
        /// virtual, it is there for subclasses to wire or override.
        /// </summary>
        protected virtual void btn_back_Click(object sender, System.EventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.INFO, LogMessage.START);

            try
            {
                Action action = new Action(StopOrder4Screen1215);
                WaitCircle WCircle = new WaitCircle(action);
                // The stop runs first. The page is checked and Cancel sent only after the worker
                // and order controller have stopped.
                WCircle.Execute(ParentForm);
                // Cancel is sent only when a page has been shown and the order has not reached
                // Complete.
                if (_cwc4Net != null && _cwc4Net.Url != null)
                {
                    string url = _cwc4Net.Url.ToString();
                    // Here the full URL, including any query string, goes to GetScreenID.
                    // DocumentCompleted strips the query before the same lookup.
                    WebScreenID screenId = _orderIFController.GetScreenID(url);
                    if ((screenId != WebScreenID.Complete) && _albumSumarry.BookID != null)
                    {
                        _orderIFController.Cancel(_albumSumarry);
                    }
                }
                // オーダー情報クリア
                if (_orderController4Net != null)
                {
                    _orderController4Net.ClearDataInstance();
                }

                // 注文停止処理
                StopOrderStart();

                // Decides the target from the shared album summary at this moment. Null goes to
                // 0112; otherwise GotoPrevScreen is called.
                if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                {
                    // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                    GotoScreen("0112");
                }
                else
                {
                    GotoPrevScreen();
                }
            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "btn_back_Click error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }
        /// <summary>
        /// 注文トップに戻るボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btn_retop_Click(object sender, System.EventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.INFO, LogMessage.START);

            try
            {
                //注文途中で注文トップに戻る場合　確認ポップアップを表示
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 current = popup.CurrentScreen as PopupI001;
                    current.Information = PopupI001.InformationType.Info001;
                    // OkCancel gives the user a way out. The Cancel branch below returns and
                    // leaves the order and page untouched.
                    current.Button = PopupI001.ButtonType.OkCancel;

                    DialogResult result = popup.ShowDialog(ParentForm);
                    // Only OK cancels and clears the order. Closing the popup any other way except
                    // Cancel still falls through to the order history below.
                    if (result == DialogResult.OK)
                    {
                        // 注文終了処理
                        Action action = new Action(StopOrder4Screen1215);
                        WaitCircle WCircle = new WaitCircle(action);
                        // The order is stopped through WaitCircle before the page is checked. The
                        // Cancel below is therefore sent after the worker and controller have
                        // stopped.
                        WCircle.Execute(ParentForm);

                        // 入力途中で戻る場合
                        // モバイル側はキャンセルを流さない場合もあったがガワ処理が共通化出来ないので、
                        // 流すように変更してみる.
                        if (_cwc4Net != null && _cwc4Net.Url != null)
                        {
                            string url = _cwc4Net.Url.ToString();
                            WebScreenID screenId = _orderIFController.GetScreenID(url);
                            // Cancel is not sent once the order has reached the Complete page, or
                            // when there is no book ID to cancel.
                            if ((screenId != WebScreenID.Complete) && _albumSumarry != null && _albumSumarry.BookID != null)
                            {
                                // Unlike btn_back_Click, this path also checks that the album
                                // summary is non-null before reading its BookID.
                                _orderIFController.Cancel(_albumSumarry);
                            }
                        }

                        // 現場注文、ＢＢフォト注文画面作成の有無のチェック
                        ClearData();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Returning here skips both the clean-up and the navigation. The finally
                        // block still logs END.
                        return;
                    }
                }

                // base.GotoScreen calls the base class method directly, so an override of
                // GotoScreen in this class or a subclass is not used on this path.
                base.GotoScreen("0112");
            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "btn_retop_Click error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }

        /// <summary>
        /// 注文側のＴＯＰ画面へボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btn_goToTop_Click(object sender, System.EventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.INFO, LogMessage.START);

            try
            {
                // 現場注文、ＢＢフォト注文を続ける画面を表示する必要があるか否かのチェック。
                //  true    ：表示不要
                //  false   ：表示必要
                ClearData();

                // This flag is set before moving to the order history screen. The stop/delete
                // steps used by the other buttons are not run here.
                ServiceData.GetInstance().CommonData.ScreenData.GetOrderHistory = true;
                // Again the base GotoScreen is used directly. Because the flag is set just before
                // this call, screen 0112 sees GetOrderHistory as true when it is opened.
                base.GotoScreen("0112");
            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "btn_goToTop_Click error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.INFO, LogMessage.END);
            }
        }
        #endregion

        #region その他のメソッド
        /// <summary>
        /// 注文開始開始処理
        /// 非同期の注文APIをCancelして、終了したら、オーダーの情報をクリアする。
        /// よって、Screen1215内で新たな注文を行うには、StopOrderStart、
        /// ControllerContainer4Appの新たなオーダーの開始を行わなければならない。
        /// そのため、注文を再開するには、通常のWizardの進め方ではなく、このクラスの
        /// Activateで行っている処理を行う必要がある。
        /// </summary>
        public override void StopOrderStart()
        {
            // Overrides the base class hook so that a call through the base type stops this
            // screen's order. It only stops; it does not send Cancel or call ClearDataInstance.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Runs on the caller's thread. The call blocks for as long as the polling loop
                // inside the stop routine keeps waiting.
                StopOrder4Screen1215();
            }
            catch (ServiceAppException)
            {
                // Passes a ServiceAppException through unchanged. Anything else is wrapped below
                // as FATAL/UNKNOWN with its message.
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "StopOrderStart error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        
        /// <summary>
        /// 注文停止を行います。
        /// </summary>
        /// <see cref="PageScreen1212.StopPdfcreate"/>
        private void StopOrder4Screen1215()
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);
            // Starts as false, so if _orderController4Net is null the polling loop is skipped.
            // Then no delete is done either.
            bool result = false;

            try
            {
                // ローダーの終了処理をCancelの後に行うことで
                // AppLayerのGetOrderResultの完了処理中に途中で分岐して
                // ServiceAppExceptionが発生していた対応
                // 注文処理を中止
                if ((_bgWorker != null) && _bgWorker.IsBusy)
                {
                    // This log line is written only when a busy worker was found. Its absence in
                    // the log shows that no background order was running at the stop.
                    log.WriteLog(LogLevel.INFO, "OrderPhotobook CancelAsync:------ START ------");

                    // CancelAsync only sets a request flag on the worker; the order work keeps
                    // running until it checks that flag, so the order controller is also told to
                    // cancel and then polled below.
                    _bgWorker.CancelAsync();
                    log.WriteLog(LogLevel.INFO, "OrderPhotobook CancelAsync:------ END ------");

                }

                // The cancel and polling run even when no worker is busy, as long as an order
                // controller exists. A stop after the worker has ended still waits for the
                // controller.
                if (_orderController4Net != null)
                {
                    // OrderCancel must come before polling GetOrderResult. Right after a stop the
                    // result still reads true until the order controller reaches its finished
                    // state.
                    _orderController4Net.OrderCancel();
                    // 注文中断中
                    while (true)
                    {
                        // This blocks the calling thread, checking once a second, until
                        // GetOrderResult returns false. That is why callers run this method
                        // through WaitCircle rather than directly on a click.
                        result = _orderController4Net.GetOrderResult();

                        if (result == false)
                        {
                            break;
                        }
                        //停止した直後にResultにはtrueが入る　完了状態になるまでResultを取る必要があるので、結果がなくなるまでループを行う
                        else
                        {
                            // Each pass waits one second before the next check. If the result
                            // turns false on the fifth check, the caller has slept about four
                            // seconds. An exception from GetOrderResult leaves the loop through
                            // the catch blocks below.
                            System.Threading.Thread.Sleep(1000);

                        }
                    }
                }

                // 注文データ削除
                if (_orderController4Net != null)
                {
                    // The order data is deleted only after the polling loop ends, so it is never
                    // removed while the background order may still be using it.
                    _orderController4Net.DeletePhotobookOrder();
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "StopOrder error.";
                // Wrapped with the message "StopOrder error.", so in the log this shows up under
                // that text rather than the method name.
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 注文完了が終わるまで待つメソッド
        /// </summary>
        /// <see cref="PageScreen1212.StopPdfcreate"/>
        private void CheckCompleteOrder()
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);
            // As in StopOrder4Screen1215, a null order controller skips both the wait and the
            // delete.
            bool result = false;

            try
            {
                // 注文完了が終わるまで待つ
                if (_orderController4Net != null)
                {
                    // 注文中断中
                    while (true)
                    {
                        // Neither the worker nor OrderCancel is touched here. Only the order
                        // controller's result is polled, once per second, until it returns false.
                        result = _orderController4Net.GetOrderResult();

                        if (result == false)
                        {
                            break;
                        }
                        //停止した直後にResultにはtrueが入る　完了状態になるまでResultを取る必要があるので、結果がなくなるまでループを行う
                        else
                        {
                            System.Threading.Thread.Sleep(1000);

                        }
                    }
                }

                // 注文データ削除
                if (_orderController4Net != null)
                {
                    // The delete comes after the wait, so order data is removed only once the
                    // controller no longer reports a running order.
                    _orderController4Net.DeletePhotobookOrder();
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "CheckCompleteOrder error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// ServiceAppExceptionの処理を行います。
        /// </summary>
        /// <param name="serviceAppException">処理を行うServiceAppException</param>
        protected virtual void HandleServiceAppException(ServiceAppException serviceAppException)
        {
            // Called from each catch of ServiceAppException in this class and from the worker's
            // completion handler. Unknown codes are cleaned up and rethrown from here.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Each known error code shows its own popup. After OK, the order is stopped, the
                // order data is cleared, and the screen is left. The screen is also left if the
                // popup is closed without OK.
                if (ErrorCode.E_OVER_ORDER_SPECIFICATION == serviceAppException.ErrorCode)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;
                        // E_OVER_ORDER_SPECIFICATION and BeforeOrderSendErr both show Error026,
                        // the same message the UserCancel page uses. Neither branch sends Cancel.
                        current.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                        current.Button = PopupE001.ButtonType.Ok;
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                    }

                    // Reached whether or not the popup returned OK. Leaving without OK skips the
                    // stop and clear but still navigates.
                    if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                    {
                        // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                    else
                    {
                        GotoPrevScreen();
                    }
                }
                //注文の前にタイムアウトで抜けているので、明確になりしだい表示する
                else if (ErrorCode.BeforeOrderSendErr == serviceAppException.ErrorCode)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;
                        current.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                        current.Button = PopupE001.ButtonType.Ok;
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                    }

                    if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                    {
                        // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                    else
                    {
                        GotoPrevScreen();
                    }

                }
                else if (ErrorCode.SERVER_CONNECTION_ERROR == serviceAppException.ErrorCode)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;

                        // A server connection error shows Error027, the same message as the
                        // Trouble page.
                        current.ErrorMessage = PopupE001.ErrorMessageType.Error027;
                        current.Button = PopupE001.ButtonType.Ok;
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                    }

                    if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                    {
                        // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                    else
                    {
                        GotoPrevScreen();
                    }

                }
                //保存データが壊れていた時
                else if (ErrorCode.CREATE_PREVIEW_IMAGE_ERR == serviceAppException.ErrorCode)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;

                        current.ErrorMessage = PopupE001.ErrorMessageType.Error021;
                        current.Button = PopupE001.ButtonType.Ok;
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // 前回のユーザーに対してキャンセルを送る
                            // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                            if (_albumSumarry != null && _albumSumarry.BookID != null)
                            {
                                // In this branch Cancel depends only on the album summary having a
                                // BookID. The current page is not checked, so Cancel is sent even
                                // if the Complete page is shown.
                                _orderIFController.Cancel(_albumSumarry);
                            }

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                    }

                    if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                    {
                        // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                    else
                    {
                        GotoPrevScreen();
                    }
                }
                // サーバが注文拒否した場合
                else if (ErrorCode.REJECTED_ORDER_DATA == serviceAppException.ErrorCode)
                {
                    using (Popup popup = new Popup("I001"))
                    {
                        PopupI001 current = popup.CurrentScreen as PopupI001;
                        // A rejected order is reported with the information popup I001, not the
                        // error popup E001 used by the other codes.
                        current.Information = PopupI001.InformationType.Info035;
                        current.Button = PopupI001.ButtonType.Ok;
                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // 前回のユーザーに対してキャンセルを送る
                            // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                            if ((_cwc4Net != null) && (_albumSumarry != null))
                            {
                                if (_cwc4Net.Url != null)
                                {
                                    string url = _cwc4Net.Url.ToString();
                                    WebScreenID screenId = _orderIFController.GetScreenID(url);
                                    // Cancel is skipped once the shop shows the Complete page,
                                    // because that order has already gone through.
                                    if ((screenId != WebScreenID.Complete) && _albumSumarry.BookID != null)
                                    {
                                        // Unlike the branches that check only BookID, a rejected
                                        // order is cancelled only if a page is loaded and that
                                        // page is not Complete.
                                        _orderIFController.Cancel(_albumSumarry);
                                    }
                                }
                            }

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                        else if(result == DialogResult.Cancel)
                        {
                            // In this branch only, a Cancel result returns without navigating. The
                            // screen stays as it is.
                            return;
                        }
                    }

                    if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                    {
                        // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                    else
                    {
                        GotoPrevScreen();
                    }
                }
                // マーケットログのアップロードに失敗
                else if (ErrorCode.ORDER_MARKET_UPLOAD_FAILED == serviceAppException.ErrorCode)
                {
                    // マーケットログのアップロードに失敗した場合
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;
                        // A failed market-log upload shows Error030. Cancel is then sent whenever
                        // the summary has a BookID, whatever page is loaded.
                        current.ErrorMessage = PopupE001.ErrorMessageType.Error030;
                        current.Button = PopupE001.ButtonType.Ok;

                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // 前回のユーザーに対してキャンセルを送る
                            // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                            if (_albumSumarry != null && _albumSumarry.BookID != null)
                            {
                                _orderIFController.Cancel(_albumSumarry);
                            }

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                    }

                    if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary == null)
                    {
                        // オーダー履歴から注文時に画面更新は未対応なので、オーダー履歴に遷移
                        GotoScreen("0112");
                    }
                    else
                    {
                        GotoPrevScreen();
                    }
                }
                else if (ErrorCode.ORDER_COUPON_UNACT == serviceAppException.ErrorCode)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;
                        // Shows Error031. The stop and Cancel steps match the upload-failure
                        // branch, but the exit below differs.
                        current.ErrorMessage = PopupE001.ErrorMessageType.Error031;
                        current.Button = PopupE001.ButtonType.Ok;

                        DialogResult result = popup.ShowDialog(ParentForm);
                        if (result == DialogResult.OK)
                        {
                            Action action = new Action(StopOrder4Screen1215);
                            WaitCircle WCircle = new WaitCircle(action);
                            WCircle.Execute(ParentForm);

                            // 前回のユーザーに対してキャンセルを送る
                            // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                            if (_albumSumarry != null && _albumSumarry.BookID != null)
                            {
                                _orderIFController.Cancel(_albumSumarry);
                            }

                            // オーダー情報クリア
                            if (_orderController4Net != null)
                            {
                                _orderController4Net.ClearDataInstance();
                            }
                        }
                    }

                    // The coupon error ends the whole application with WarningExit instead of
                    // moving to another screen. This is done only while the parent form still
                    // exists.
                    if (ParentForm != null)
                    {
                        if ( ! ParentForm.IsDisposed)
                        {
                            // Ends through MainForm with WarningExit instead of GotoScreen, so the
                            // coupon error never moves to another screen.
                            MainForm.GetInstance().CloseContainer(MainForm.ExitCode.WarningExit);
                        }

                    }
                }
                else
                {
                    // For an unknown code no popup is shown. The stop runs at once, and the
                    // exception is rethrown after Cancel and clear.
                    Action action = new Action(StopOrder4Screen1215);
                    WaitCircle WCircle = new WaitCircle(action);
                    WCircle.Execute(ParentForm);

                    // 他の例外でも前回のユーザーに対してキャンセルを送る
                    // ローディング中にはボタンを押せないのでローディングの後に続けて宣言
                    if (_cwc4Net != null && _cwc4Net.Url != null)
                    {
                        string url = _cwc4Net.Url.ToString();
                        WebScreenID screenId = _orderIFController.GetScreenID(url);
                        // The full URL, including any query string, is passed to GetScreenID here.
                        if ((screenId != WebScreenID.Complete) && _albumSumarry.BookID != null)
                        {
                            _orderIFController.Cancel(_albumSumarry);
                        }
                    }
                    // オーダー情報クリア
                    if (_orderController4Net != null)
                    {
                        // The order data is cleared before the rethrow. The code that catches the
                        // exception further up finds this screen's order already stopped and
                        // cleared.
                        _orderController4Net.ClearDataInstance();
                    }

                    // ServiceAppExceptionを「再スロー」します。
                    throw serviceAppException;
                }

            }
            catch (ServiceAppException)
            {
                // The rethrow from the unknown-code branch passes through here unchanged. When the
                // handler was called from a catch block, the exception leaves that caller too.
                throw;
            }
            catch (System.Exception ex)
            {
                string msg = "HandleServiceAppException error";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                // Only exceptions raised inside the handler itself are wrapped here, for example
                // from a popup or from GetScreenID.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// ユーザエージェント情報を取得し末尾に追加してセットする。
        /// </summary>
        protected void SetUserAgent()
        {
            // Runs in Activate before the browser is created, so the browser's first request
            // already carries the changed user agent.
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // 初期化
            int ret = 0;

            try
            {
                // メモリ上に存在するユーザエージェント取得
                StringBuilder sUserAgent = new StringBuilder(512);
                int lbufferLength = 0;

                // UrlMkGetSessionOptionでユーザエージェント取得
                ret = UrlMkGetSessionOption(URLMON_OPTION_USERAGENT, sUserAgent, sUserAgent.Capacity, ref lbufferLength, 0);

                // The suffix from GetUserAgent is added only when the current agent does not
                // already end with it, so a second activation does not add it twice. For example,
                // "Base" with suffix " X" becomes "Base X", and the next run sees the ending and
                // leaves it as is.
                string newUserAgent = string.Empty;

                // 取得したユーザエージェントに末尾追加文字列がない場合
                if (!sUserAgent.ToString().EndsWith(ControllerContainer.Instance().OrderIFController.GetUserAgent()))
                {
                    // ユーザエージェントに文字列を末尾に追加したものを作成
                    newUserAgent = sUserAgent.ToString() + ControllerContainer.Instance().OrderIFController.GetUserAgent();

                    // UrlMkSetSessionOptionでユーザエージェント設定
                    ret = UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, newUserAgent, newUserAgent.Length, 0);

                    // A nonzero result means the user agent was not changed, and Activate stops
                    // before the browser is created.
                    if (ret != 0)
                    {
                        string msg = "SetUserAgent error.";
                        log.WriteLog(LogLevel.ERROR, msg);
                        // Thrown without an inner exception. This is how a failed set reaches
                        // Activate's ServiceAppException catch.
                        throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string msg = "SetUserAgent error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                // Failures inside the platform calls or GetUserAgent are wrapped the same way as a
                // nonzero result, with the same message.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }

        }

        /// <summary>
        /// PCの通信状態を確認する
        /// </summary>
        /// <returns>通信可能:true</returns>
        protected bool IsConnectDev()
        {
            bool isconnected = false;
            // This reports only whether any network interface is up, apart from loopback and
            // tunnel interfaces. It does not check that the shop server can be reached.
            isconnected = NetworkInterface.GetIsNetworkAvailable();
            // Used only by the Navigated handler. The result is read once per navigation, not
            // watched between navigations.
            return isconnected;
        }

        /// <summary>NW監視
        /// NWの状態が変わった時の状態をログに出力する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // This handler has no catch block. An exception from logging or BeginInvoke leaves it
            // unwrapped, unlike the other handlers, which convert errors to ServiceAppException.
            try
            {
                // 非同期処理時にオブジェクトが破棄された時
                if (this != null)
                {
                    // 現在の設定状態
                    log.WriteLog(LogLevel.INFO, string.Format("IsDisposed: {0}", this.IsDisposed));
                    // The state is logged before any thread switch. When the event comes from a
                    // non-UI thread, this first log shows InvokeRequired as true.
                    log.WriteLog(LogLevel.INFO, string.Format("InvokeRequired: {0}", this.InvokeRequired));
                    log.WriteLog(LogLevel.INFO, string.Format("Visible:{0}", this.Visible));
                }
                else { log.WriteLog(LogLevel.INFO, "This object is null."); }

                // EventArgsの値
                if (e != null) { log.WriteLog(LogLevel.INFO, string.Format("IsAvailable:{0}", e.IsAvailable)); }

                // Invoke必要か？
                if (this.InvokeRequired)
                {
                    log.WriteLog(LogLevel.INFO, "Invoke required.");

                    // Invoke呼出
                    NetworkAvailabilityChangedEventHandler nacHandler =
                        new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
                    // BeginInvoke queues this same handler on the UI thread. There InvokeRequired
                    // is false, so the second call only logs the state and does not post again.
                    // NetworkChange raises its event on a non-UI thread.
                    this.BeginInvoke(nacHandler, new object[] { sender, e });

                    // Logged right after queuing, before the queued call has run on the UI thread.
                    log.WriteLog(LogLevel.INFO, "BeginInvoke called.");
                }
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 一つ戻る画面遷移先のスクリーンIDを返します。
        /// </summary>
        protected virtual void GotoPrevScreen()
        {
            // This always goes to screen 0901. Subclasses can override it to choose a different
            // previous screen.
            this.GotoScreen("0901");
        }

        #endregion


        #region ScreenIDプロパティ
        /// <summary>
        /// スクリーンIDを返却。
        /// </summary>
        public override string ScreenID
        {
            get
            {
                // Fixed as "1215". Subclasses keep this ID unless they override the property.
                return "1215";
            }
        }
        #endregion
        
        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, when disposing is
            // true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // 未登録時is no Errorが発生するので、停止処理を追加
            NetworkChange.NetworkAvailabilityChanged
                -= new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);

            // The -= above removes the handler even though it builds a new delegate object,
            // because removal matches the delegate's target and method. Without it, the static
            // NetworkChange event would keep this screen reachable and keep calling the handler
            // after disposal.
            base.Dispose(disposing);
        }
        #endregion        
        #region AddOrder

        /// <summary>
        /// AddOrderボタンをクリックした際の処理。
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btn_AddOrder_Click(object sender, EventArgs e)
        {

            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                int responseCode = 0;
                int cartCountInSystem = 0;
                List<int> bookIdList = new List<int>();
                // The cart list is fetched again here rather than reused from Activate. The count
                // reflects the cart as it is when the button is pressed.
                _orderIFController.GetCartItemList(ref bookIdList, ref responseCode, ref cartCountInSystem);

                // With an empty cart, only the message is shown and the user stays on this screen.
                if (cartCountInSystem == 0)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 current = popup.CurrentScreen as PopupE001;

                        current.ErrorMessage = PopupE001.ErrorMessageType.Error028;
                        current.Button = PopupE001.ButtonType.Ok;
                        DialogResult result = popup.ShowDialog(ParentForm);
                    }

                    // Returns with the order still running and the page unchanged. The user can
                    // keep working on this screen.
                    return;
                }
                // CheckCompleteOrder does not request a cancel. It waits for the running order to
                // finish before its data is deleted.
                Action action = new Action(CheckCompleteOrder);
                    WaitCircle WCircle = new WaitCircle(action);
                    // After waiting, ClearData runs and the screen moves to 0112. Unlike the
                    // cancel paths, no Cancel is sent and ClearDataInstance is not called here.
                    WCircle.Execute(ParentForm);

                    // 現場注文、ＢＢフォト注文画面作成の有無のチェック
                    ClearData();

                    // オーダー履歴を更新して遷移
                    GotoScreen("0112");
                

            }
            catch (ServiceAppException sae)
            {
                HandleServiceAppException(sae);
            }
            catch (System.Exception ex)
            {
                string msg = "btn_AddOrder_Click error";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        #endregion

        #region 表示端末情報(dpi)を取得
        /// <summary>
        /// 表示端末情報(dpi)を取得する
        /// </summary>
        /// <returns>dpi情報：x方向</returns>
        protected int GetDisplayDpi()
        {
            LogWriterCS log = LogWriterCS.Instance;
            log.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // Both values start at 0, but any failure is rethrown below. A DPI of 0 therefore
            // never reaches the post data from an error path.
            float dpix = 0;
            float dpiy = 0;

            try
            {
                // Graphics.DpiX and DpiY give the resolution of the display this control draws on.
                // Only DpiX is returned, for the value passed to GetOpenScreenPostData.
                System.Drawing.Graphics g = this.CreateGraphics();
                dpix = g.DpiX;		//X方向の解像度を取得
                dpiy = g.DpiY;		//Y方向の解像度を取得

                log.WriteLog(LogLevel.INFO, "Display DPI[X] : " + dpix);
                log.WriteLog(LogLevel.INFO, "Display DPI[Y] : " + dpiy);


            }
            catch (System.Exception ex)
            {
                // エラーログ
                string msg = "GetDisplayDpi error.";
                log.WriteLog(LogLevel.ERROR, ex.ToString());
                // Wrapped as FATAL/UNKNOWN. Called from Activate, this reaches its general catch,
                // which wraps it again with the "Activate error" message.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNKNOWN, msg, ex);
            }
            finally
            {
                log.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }

            // The DPI is truncated to an int. For example, 96.0 gives 96 and 119.9 gives 119. Only
            // the X value is returned; the Y value is only logged.
            return (int)dpix;

        }
        #endregion
    }
}
