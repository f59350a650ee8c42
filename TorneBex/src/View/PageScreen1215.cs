/*
 * Runs the photobook order screen. When a result ZIP path is present, it first uploads that ZIP in
 * numbered parts on a BackgroundWorker behind a wait circle, then opens the order website in an
 * embedded browser with a POST request. Without a ZIP path it opens the website at once.
 * Navigations are classified by screen-flow ID, so completion, cart entry, exit and ZALTABEX error
 * pages are intercepted and turned into screen changes or dialogs. Two ManualResetEvents join the
 * threads: one is set when the upload worker ends in any way, the other when the order page is
 * ready or abandoned. Errors are funnelled as ServiceAppException into HandleServiceAppException,
 * which picks a dialog by error code and leaves through OnExit.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using TorneBex.Controller;
using TorneBex.CustomControl;
using ServiceApp.YAHomePC.Controller;
using TorneBex.Model;
using System.Threading;

namespace TorneBex.View
{
    /// <summary>
    /// フォトブック注文起動画面
    /// </summary>
    public class PageScreen1215 : PageScreenBase
    {
        /// <summary> カート投入URL </summary>
        private const string CART_URL = "order/cartOrderCountSelectEntry";

        /// <summary> カート投入URL(EPI用) </summary>
        private const string CART_EPI_URL = "order/cartOrderCountSelectEpiEntry";

        /// <summary> コンポーネント </summary>
        private IContainer components;
        
        /// <summary> Webブラウザ </summary>
        private CustomWebBrowser4Net _cwc4Net;

        /// <summary> 注文起動コントローラー </summary>
        private OrderController4NetGlobal _orderController4NetGlobal;
        
        /// <summary> 注文IFコントローラー </summary>
        private OrderIFController _orderIFController;

        /// <summary> バックグラウンドワーカ </summary>
        private BackgroundWorker _bgWorker;

        /// <summary> Webサイト作成待ちコントロール </summary>
        private WaitCircle _waitCircle;

        /// <summary> アップロード ManualResetEvent </summary>
        private ManualResetEvent _uploadCompeteEvent = new ManualResetEvent(false);

        /// <summary> Webサイト作成  ManualResetEvent </summary>
        private ManualResetEvent _webViewCompeteEvent = new ManualResetEvent(false);

        /// <summary>
        /// DLL呼び出しです。
        /// urlmon.dllからUrlMkGetSessionOptionメソッドをインポートします。
        /// </summary>
        /// <param name="dwOption"></param>
        /// <param name="pBuffer"></param>
        /// <param name="dwBufferLength"></param>
        /// <param name="pdwBufferLength"></param>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkGetSessionOption(
                                    int    dwOption,
                                    StringBuilder pBuffer,
                                    int    dwBufferLength,
                                    ref int    pdwBufferLength,
                                    int    dwReserved
);

        /// <summary>
        /// DLL呼び出しです。
        /// urlmon.dllからUrlMkSetSessionOptionメソッドをインポートします。
        /// </summary>
        /// <param name="dwOption"></param>
        /// <param name="str"></param>
        /// <param name="nLength"></param>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(
            int    dwOption,
            string str,
            int    nLength,
            int    dwReserved
);

        /// <summary>
        /// Initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PageScreen1215
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PageScreen1215";
            this.Size = new System.Drawing.Size(1008, 686);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// NeedUploadZip
        /// </summary>
        private bool NeedUploadZip
        {
            // Returns the cached flag rather than reading the path again, so every upload, wait
            // and clear-info decision on this screen is made from the same value.
            get { return _needUploadZip; }
        }
        /// <summary>
        /// Evaluated once when the instance is built, from the path held in the shared
        /// YAResultInfo. A null or empty path means no upload. Because the field is readonly, a
        /// later change to that path does not change how this screen behaves.
        /// </summary>
        private readonly bool _needUploadZip = !string.IsNullOrEmpty(ServiceData.GetInstance().YAResultInfo.ZipFilePath);

        /// <summary>
        /// Constructor.
        /// </summary>
        public PageScreen1215()
        {
            // Only the layout is built here. Controllers, the network handler, the upload worker
            // and the browser are set up later in Activate and InitalizeWebView.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            this.InitializeComponent();
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
        }

        /// <summary>
        /// Screen initial processing.
        /// </summary>
        public override void Activate()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            // Base activation runs first. From here on, the screen may leave early through
            // GotoScreen or OnExit before any browser exists.
            base.Activate();
            try
            {
                // The as cast leaves the field null instead of throwing when the registered order
                // controller is of a different type.
                this._orderController4NetGlobal = ControllerContainer.Instance().OrderController as OrderController4NetGlobal;
                // Navigating and both retry helpers call through this field to classify URLs and
                // send upload parts, so it has to be set before the browser or the worker start.
                this._orderIFController = ControllerContainer.Instance().OrderIFController;

                // Dispose removes this handler again. The static NetworkChange event would
                // otherwise keep a reference to this screen after it is gone.
                NetworkChange.NetworkAvailabilityChanged += this.NetworkChange_NetworkAvailabilityChanged;

                // Upload path: login is confirmed, then the upload and the page load run behind
                // the wait circle. Without a ZIP, the website opens directly and no worker is ever
                // created, so _bgWorker stays null.
                if (this.NeedUploadZip)
                {
                    // The login prompt applies only to non-SSO accounts. SSO users go straight on
                    // to the upload.
                    if (!CommonData.GetInstance().MyPhotoBox.IsSSO)
                    {
                        if (!CommonData.GetInstance().ScreenData.IsLogin)
                        {
                            if (!CommonData.GetInstance().ScreenData.IsLogin)
                            {
                                // Popup 0201 is shown modally. Any result other than OK clears the
                                // coordinate data and moves to screen 0112 before the worker or
                                // the wait circle exist. The return skips everything below.
                                using (Popup popup = new Popup("0201"))
                                {
                                    if (popup.ShowDialog(ParentForm) != DialogResult.OK)
                                    {
                                        YACoordinateController.Instance.ClearInfo();
                                        this.GotoScreen("0112");
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // ウェブサイトアクセス中のメッセージはウエイトサークル画面に統一
                    Action act = () =>
                    {
                        // The order call comes first. StartPhotobookOrder only queues the worker
                        // and returns at once, so the actual upload continues in Upload while this
                        // action goes on to wait.
                        OrderingFacade.Instance.Order();
                        this.StartPhotobookOrder();
                        // This blocks the wait-circle action until the order page is ready or has
                        // been abandoned. The event is set when navigation reaches the cart entry
                        // page, on a navigation error, on the ZALTABEX error page, in OnExit, when the
                        // upload worker ends with an error, and in Dispose. If none of these
                        // happens, the wait circle stays up.
                        this._webViewCompeteEvent.WaitOne();
                    };

                    // The worker has to exist before ShowWaitCircle, because the wait circle is
                    // built with a reference to it. It also has to exist before
                    // StartPhotobookOrder, which attaches the Upload and completion handlers to
                    // it.
                    this._bgWorker = new BackgroundWorker();
                    // ShowWaitCircle starts the wait circle on a pool thread and returns without
                    // waiting, so Activate finishes while the upload and page load are still in
                    // progress.
                    this.ShowWaitCircle(act);
                }
                else
                {
                    // The browser is created and navigation starts here, on the calling thread,
                    // with no wait circle.
                    this.InitalizeWebView();
                }

            }
            catch (ServiceAppException baseEx)
            {
                // Known error codes are shown as a dialog and end in OnExit, so Activate returns
                // normally for them. Unknown codes are rethrown by the handler.
                this.HandleServiceAppException(baseEx);
            }
            catch (System.Exception ex)
            {
                string errorMsg = "Activate error";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Any other exception is logged and wrapped as a FatalLevel ServiceAppException
                // for the caller.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// WEBブラウザの初期化
        /// </summary>
        private void InitalizeWebView()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);

                // ユーザーエージェントを設定する
                this.SetUserAgent();

                // A new browser control is created on each call. The no-upload path reaches this
                // once from Activate, and the upload path once from
                // CompletedPhotobookOrderDataAsync. A ZALTABEX retry reuses this control through
                // NavigateCartOrderCountSelectEntry.
                this._cwc4Net = new CustomWebBrowser4Net();
                this._cwc4Net.Name = "cb_OrderScreen";
                // Uses the same size as InitializeComponent gives the screen and is placed at the
                // origin, so the page covers the whole screen.
                this._cwc4Net.Size = new System.Drawing.Size(1008, 686);
                this._cwc4Net.Location = new System.Drawing.Point(0, 0);
                this._cwc4Net.Anchor = System.Windows.Forms.AnchorStyles.Top;
                this._cwc4Net.ScrollBarsEnabled = false;
                this._cwc4Net.Visible = true;
                this._cwc4Net.IsWebBrowserContextMenuEnabled = false;

                this.Controls.Add(this._cwc4Net);

                // NavigateError, Navigated and Navigating are all attached before Navigate is
                // called, so the very first request is already covered by them.
                this._cwc4Net.NavigateError += this.CusWeb4Net_NavigateError;

                // ドキュメントオブジェクトが解凍されてbodyプロパティが設定された状態の後で、検索対象frame要素を取得する
                this._cwc4Net.Navigated += this.CusWeb4Net_Navigated;

                // Navigating can cancel a navigation whose URL maps to a flow ID and run the
                // matching client-side step instead.
                this._cwc4Net.Navigating += this.CusWeb4Net_Navigating;

                // IndexページオープンURL取得
                string url = ControllerContainer.Instance().OrderIFController.GetOpenScreenUrl4Global();

                // The POST body carries the current order ID and the boot language ID.
                // NavigateCartOrderCountSelectEntry rebuilds the same URL, body and headers for a
                // retry.
                string postData = ControllerContainer.Instance().OrderIFController.GetOpenScreenPostData4Global
                                  (OrderIntegrator.Instance.CurrentOrderID, CommonData.GetInstance().BootData.LanguageID);

                // 投稿データを設置する
                byte[] byteArray = Encoding.ASCII.GetBytes(postData);

                // 投稿先のURLを設定する
                string targetFrameName = null;

                // リクエストヘッダーを設定
                string headers = ControllerContainer.Instance().OrderIFController.GetOpenScreenHeaders();

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayOrderWebSite:------ START ------");
                // SessionEntryURLでブラウザに注文Webサイトを表示
                this._cwc4Net.Navigate(url, targetFrameName, byteArray, headers);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayOrderWebSite:------ END ------");

            }
            catch (ServiceAppException)
            {
                // ServiceAppException passes through unchanged, so its error code still reaches
                // HandleServiceAppException. Any other exception is turned into FatalLevel below.
                throw;
            }
            catch (Exception ex)
            {
                string errorMsg = "InitalizeWebView error";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// WEBブラウザ - 新しいドキュメントのナビゲーションが発生する前に発生
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">WebBrowserNavigatingEventArgs</param>
        private void CusWeb4Net_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // The part before the first '?' is what gets classified. For example,
                // 'a/b?x=1&y=2' yields 'a/b'. A URL without '?' comes back whole as element 0, so
                // cb_array1[0] always exists.
                string url = e.Url.ToString();
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayScreenURL:" + url);
                string[] cb_results1 = { "?" };
                string[] cb_array1 = url.Split(cb_results1, StringSplitOptions.None);
                // The interface controller maps the base URL to a flow ID. Any value not listed in
                // the switch falls to default and the page loads normally.
                ScreenFlowID screenFlow = this._orderIFController.GetScreenFlowID(cb_array1[0]);

                // 画面遷移区分により、遷移先を判別する
                switch (screenFlow)
                {
                    // Each handled case sets e.Cancel first, so the browser never loads that page
                    // and the client-side handler takes over.
                    case ScreenFlowID.Complete:
                        e.Cancel = true;
                        // OnComplete clears the coordinate data only when a ZIP was uploaded. It
                        // cleans up the order integrator in every case and then goes to 0112.
                        this.OnComplete();
                        break;

                    case ScreenFlowID.AddCart:
                        e.Cancel = true;
                        // OnAddCart may block the UI thread until the upload worker has set
                        // _uploadCompeteEvent.
                        this.OnAddCart();
                        break;

                    case ScreenFlowID.Exit:
                        e.Cancel = true;
                        // OnExit stops any running upload under its own wait circle before
                        // leaving.
                        this.OnExit();
                        break;

                    case ScreenFlowID.ZaltabexError:
                        e.Cancel = true;
                        // OnZaltabexError releases the page wait and asks the user whether to
                        // retry loading the site or abort.
                        this.OnZaltabexError();
                        break;

                    default:
                        // Pages that are not intercepted load normally. Navigated later checks
                        // whether the cart entry page has been reached.
                        break;
                }
            }
            catch (ServiceAppException baseEx)
            {
                // Known error codes are handled here by dialog and OnExit instead of escaping the
                // browser event.
                this.HandleServiceAppException(baseEx);
            }
            catch (Exception ex)
            {
                string errorMsg = "CusWeb4Net_DocumentCompleted error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// Call start photobook order.
        /// </summary>
        public void StartPhotobookOrder()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Activate creates a fresh worker just before the only call shown, so each handler
                // is attached to it once. Dispose detaches both.
                this._bgWorker.DoWork += new DoWorkEventHandler(this.Upload);
                this._bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CompletedPhotobookOrderDataAsync);

                // Needed for CancelAsync in StopOrder4Screen1215. Without it, CancelAsync throws
                // InvalidOperationException.
                this._bgWorker.WorkerSupportsCancellation = true;
                // Needed because Upload calls ReportProgress. Without it, that call throws
                // InvalidOperationException.
                this._bgWorker.WorkerReportsProgress = true;

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "OrderPhotobook RunWorkerAsync:------ START ------");
                // Returns at once. Upload runs on a thread-pool thread, and
                // CompletedPhotobookOrderDataAsync runs when it ends, whether it succeeds or
                // throws.
                this._bgWorker.RunWorkerAsync();
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "OrderPhotobook RunWorkerAsync:------ END ------");
            }
            catch (Exception ex)
            {
                string errorMsg = "StartPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void Upload(object sender, DoWorkEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            
            try
            {
                // Reset first so that OnAddCart and StopOrder4Screen1215 wait for this run. The
                // finally block sets the event again whether the upload succeeds, is cancelled or
                // throws.
                this._uploadCompeteEvent.Reset();
                
                // データアップ
                if (this.NeedUploadZip)
                {
                    // ZIPファイルパス
                    string zipPath = ServiceData.GetInstance().YAResultInfo.ZipFilePath;
                    // The same MyPhotoBox supplies the part size here, and its APIKey is read
                    // again for every send.
                    MyPhotoBox myPhotoBox = CommonData.GetInstance().MyPhotoBox;

                    // 送信ファイルサイズ
                    long fileByteSize = new FileInfo(zipPath).Length;
                    // Part size in bytes, taken from the configured KB value. For example, 1024 KB
                    // gives 1,048,576 bytes. A value of 0 makes the integer division below throw
                    // DivideByZeroException.
                    var splitSizeByte = myPhotoBox.SplitUploadSizeKB * 1024;
                    // 分割数
                    int splitCount = (int)(fileByteSize / splitSizeByte);
                    // Ceiling division. A 2,500,000-byte ZIP with 1,048,576-byte parts gives 2
                    // full parts plus a remainder, so splitCount becomes 3. An empty ZIP gives 0,
                    // so no part is sent and only the completion call runs.
                    if (fileByteSize % splitSizeByte != 0)
                    {
                        splitCount++;
                    }

                    // キャンセル判定
                    if (_bgWorker.CancellationPending)
                    {
                        // Cancellation is checked between each slow step. The throw ends DoWork,
                        // so the completion handler sees UploadCancelled in e.Error rather than as
                        // a cancellation, and HandleServiceAppException then calls OnExit without
                        // a message.
                        e.Cancel = true;
                        throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                    }

                    // 暗号化
                    CryptCodeController cryptCodeController = new CryptCodeController();
                    string encOrderId = string.Empty;
                    string orderKey = string.Empty;
                    // Returns the encrypted order ID and its key through out parameters. Both go
                    // with every part and with the completion call.
                    cryptCodeController.Encrypt4Order(OrderIntegrator.Instance.CurrentOrderID, out encOrderId, out orderKey);

                    // キャンセル判定
                    if (_bgWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                    }

                    // ZIPパスワードを暗号化
                    string encPassword = string.Empty;
                    string tableNo = string.Empty;
                    // The configured ZIP password gets the same encryption. Its second output is
                    // sent as tableNo in the completion call.
                    cryptCodeController.Encrypt4Order(ServiceData.GetInstance().Config.DecryptionZipPassword, out encPassword, out tableNo);

                    // キャンセル判定
                    if (_bgWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                    }

                    // 送信
                    for (int i = 0; i < splitCount; i++)
                    {
                        string splitFilePath = Path.Combine(
                            Path.GetDirectoryName(zipPath),
                            String.Format("{0}_{1}.part.{2:D3}",
                                OrderIntegrator.Instance.CurrentOrderID,
                                OrderIntegrator.Instance.CurrentLineNumber,
                                (i + 1))
                        );

                        // The part is cut before the try, so the finally below deletes it after
                        // the send whether sending succeeds, is cancelled or throws.
                        SplitFile(zipPath, splitFilePath, i, splitSizeByte, fileByteSize);
                        try
                        {
                            // キャンセル判定
                            if (_bgWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                            }

                            // Blocks until the server accepts the part or the user aborts in the
                            // retry dialog. An abort surfaces as UploadCancelled and ends the loop
                            // and the upload.
                            this.UploadSplitWithRetry(
                                ServiceData.GetInstance().CommonData.MyPhotoBox.APIKey,
                                encOrderId, orderKey,
                                OrderIntegrator.Instance.CurrentLineNumber,
                                splitFilePath);
                        }
                        finally
                        {
                            // Each temporary part is removed before the next one is cut, so at
                            // most one part file sits beside the ZIP at a time.
                            File.Delete(splitFilePath);
                        }

                        // キャンセル判定
                        if (_bgWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                        }

                        // Reports the percentage of parts sent. After part 2 of 3 it reports 66,
                        // because 200.0 / 3 = 66.67 is truncated by the int cast.
                        this._bgWorker.ReportProgress((int)(((i + 1) * 100.0) / splitCount));
                    }

                    // 100 is also reported when splitCount is 0 and the loop never ran.
                    this._bgWorker.ReportProgress(100);

                    // Runs only after every part has been sent. It passes the part count, the
                    // original ZIP path, the encrypted password and the table number, and retries
                    // the same way as the part uploads.
                    this.UploadSplitCompletionWithRetry(
                        ServiceData.GetInstance().CommonData.MyPhotoBox.APIKey,
                        encOrderId, orderKey,
                        OrderIntegrator.Instance.CurrentLineNumber,
                        splitCount,
                        zipPath,
                        encPassword,
                        tableNo);

                    // キャンセル判定
                    if (_bgWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                    }

                }

            }
            catch
            {
                throw;
            }
            finally
            {
                // Setting the event in finally releases the waiters in OnAddCart and
                // StopOrder4Screen1215 on success, on cancellation and on error alike.
                this._uploadCompeteEvent.Set();
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// ファイルをsplitCount回目のsplitSizeByte分切り出して、outputファイルに書き込む
        /// 残りのファイルサイズがsplitSizeByteより小さい場合、残りのサイズ分書き込みを行う
        /// </summary>
        /// <param name="inFile">切り出すもとになるファイルパス</param>
        /// <param name="outFile">書込み対象ファイルパス</param>
        /// <param name="splitCount">切り出し回数</param>
        /// <param name="splitSizeByte">切り出すサイズ(byte)</param>
        /// <param name="inFileSizeByte">切り出し元ファイルのサイズ(byte)</param>
        private void SplitFile(string inFile, string outFile, int splitCount, long splitSizeByte, long inFileSizeByte)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // The source is opened read-only for each part. The output is created, or
                // truncated if it already exists.
                using (FileStream inFS = new FileStream(inFile, FileMode.Open, FileAccess.Read))
                using (FileStream outFS = new FileStream(outFile, FileMode.Create, FileAccess.Write))
                {
                    int seekPosition = (int)(splitCount * splitSizeByte);

                    inFS.Seek(seekPosition, SeekOrigin.Begin);

                    // The byte count for this part is the full part size, or the remainder for the
                    // last part. For example, a 2,500,000-byte file with the third part starting
                    // at 2,097,152 leaves 402,848 bytes.
                    int outReadFileByte = (int)Math.Min(inFileSizeByte - seekPosition, splitSizeByte);
                    // Copies in 40,960-byte chunks and never asks for more than what is left of
                    // this part.
                    int readFileByte = 40960;
                    byte[] readFileBuffer = new byte[readFileByte];
                    int exactReadBytes = 0;

                    while (outReadFileByte > 0)
                    {
                        // Read may return fewer bytes than requested, so the loop subtracts what
                        // was actually read and writes only that many.
                        exactReadBytes = inFS.Read(readFileBuffer, 0, Math.Min(outReadFileByte, readFileByte));

                        outFS.Write(readFileBuffer, 0, exactReadBytes);

                        outReadFileByte -= exactReadBytes;
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// 分割アップロードリトライ付き実行
        /// </summary>
        /// <param name="apiKey">API Key</param>
        /// <param name="encOrderId">暗号化された発注ID</param>
        /// <param name="orderKey">発注ID暗号化キー</param>
        /// <param name="lineNumber">行No</param>
        /// <param name="splitFilePath">アップロードファイルパス</param>
        private void UploadSplitWithRetry(string apiKey, string encOrderId, string orderKey, string lineNumber, string splitFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Repeats the send until it succeeds or the user aborts. A successful call breaks
                // out. Any other failure is logged and the retry dialog is shown.
                bool isCancel = true;
                do
                {
                    try
                    {
                        _orderIFController.UploadSplit4Global(apiKey, encOrderId, orderKey, lineNumber, splitFilePath);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // An UploadCancelled error from the send is rethrown at once, without a
                        // dialog. Every other exception type leads to the retry dialog.
                        if (ex is ServiceAppException && ((ServiceAppException)ex).ErrorCode == ErrorCode.UploadCancelled)
                        {
                            throw;
                        }
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Exception occured. detail:({0})", ex.ToString()));
                        // Returns normally when the user chooses Retry, so the same part file is
                        // sent again. On abort it throws UploadCancelled, which leaves this
                        // method.
                        this.ShowError034();
                    }
                } while (isCancel);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// 分割アップロード完了リトライ付き実行
        /// </summary>
        /// <param name="apiKey">API Key</param>
        /// <param name="encOrderId">暗号化された発注ID</param>
        /// <param name="orderKey">発注ID暗号化キー</param>
        /// <param name="lineNumber">行No</param>
        /// <param name="splitNum">分割数</param>
        /// <param name="zipPath">ZIPパス</param>
        /// <param name="encPassword">暗号化されたパスワード</param>
        /// <param name="tableNo">テーブルNo</param>
        private void UploadSplitCompletionWithRetry(string apiKey, string encOrderId, string orderKey, string lineNumber, int splitNum, string zipPath, string encPassword, string tableNo)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Applies the same retry rule as UploadSplitWithRetry to the completion call:
                // success breaks, UploadCancelled propagates, and anything else asks the user.
                bool isCancel = true;
                do
                {
                    try
                    {
                        // データアップロード
                        _orderIFController.UploadSplitCompletion4Global(apiKey, encOrderId, orderKey, lineNumber, splitNum, zipPath, encPassword, tableNo);
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (ex is ServiceAppException && ((ServiceAppException)ex).ErrorCode == ErrorCode.UploadCancelled)
                        {
                            throw;
                        }
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Exception occured. detail:({0})", ex.ToString()));
                        // On Retry, the completion is requested again with the same part count and
                        // encrypted values. The parts themselves are not re-sent.
                        this.ShowError034();
                    }
                } while (isCancel);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// アップロードエラー通知
        /// </summary>
        private void ShowError034()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);

            try
            {
                // The retry helpers call this from the upload worker thread. Invoke re-enters this
                // method on the UI thread to show the dialog and blocks the worker meanwhile.
                if (this.InvokeRequired)
                {
                    // Invoke is synchronous, so the upload worker stays blocked until the user
                    // answers the dialog. The UploadCancelled exception thrown below on the UI
                    // thread is rethrown to the worker, which ends the retry loop; Mono's Invoke
                    // hands it on inside a TargetInvocationException, taken off here.
                    try
                    {
                        this.Invoke(new Action(this.ShowError034));
                    }
                    catch (System.Reflection.TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                    // When the UI-thread pass returns without an exception, the user chose Retry
                    // and nothing more is done on the worker thread.
                    return;
                }

                // The wait circle is taken out of topmost so the error popup can appear above it.
                // It is restored once the dialog has closed, whatever was chosen. Both changes are
                // posted, not awaited.
                this.SetWaitCircleTopmost(false);

                DialogResult dialoggResult;
                using (Popup popup = new Popup("E001"))
                {
                    popup.TopMost = true;
                    popup.BringToFront();
                    PopupE001 screen = popup.CurrentScreen as PopupE001;
                    screen.ErrorMessage = PopupE001.ErrorMessageType.Error034;
                    screen.Button = PopupE001.ButtonType.RetryAbort;
                    dialoggResult = popup.ShowDialog(this.ParentForm);
                }

                this.SetWaitCircleTopmost(true);

                // Only Retry counts as a retry. Any other result, including closing the dialog, is
                // treated as an abort.
                if (dialoggResult == DialogResult.Retry)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Select retry UploadSplit.");
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Select cancel UploadSplit.");
                    // This exception travels back through Invoke to the retry loop, out of Upload,
                    // and into the worker's e.Error.
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// アップロード完了、Webサイト作成へ
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">引数</param>
        public void CompletedPhotobookOrderDataAsync(Object sender, RunWorkerCompletedEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FMT_START);
            try
            {
                // e.Error holds any exception that escaped Upload, including the UploadCancelled
                // thrown when the upload is cancelled or aborted.
                if (null != e.Error)
                {
                    // The page wait is released first, because no page will load on this path and
                    // the wait circle's action would otherwise keep blocking.
                    this._webViewCompeteEvent.Set();
                    // Errors that are not ServiceAppException are wrapped as FatalLevel.
                    // HandleServiceAppException treats that code as unknown: it calls OnExit and
                    // rethrows.
                    ServiceAppException serviceAppException = e.Error as ServiceAppException
                        ?? new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, e.Error.ToString(), e.Error);
                    this.HandleServiceAppException(serviceAppException);
                }
                else
                {
                    // The browser control is created and added through Invoke so that it belongs
                    // to this screen's UI thread. This is the step that opens the order website
                    // after a successful upload.
                    this.Invoke(new Action(() =>
                    {
                        this.InitalizeWebView();
                    }));
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string errorMsg = "CompletedPhotobookOrderDataAsync error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// Webブラウザ - ドキュメントオブジェクトが解凍されてbodyプロパティが設定された
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">WebBrowserNavigatedEventArgs</param>
        private void CusWeb4Net_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // ネットワーク確認
                bool isConnectDev = this.IsConnectDev();
                // Checked on every completed navigation. With no network, error 019 is shown and
                // OK leaves through OnExit. Any other result continues with the URL check.
                if (!isConnectDev)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 screen = popup.CurrentScreen as PopupE001;
                        screen.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                        screen.Button = PopupE001.ButtonType.Ok;
                        if (popup.ShowDialog(this.ParentForm) == DialogResult.OK)
                        {
                            this.OnExit();
                            return;
                        }
                    }
                }

                string url = e.Url.ToString();
                string[] cb_results1 = { "?" };
                string[] cb_array1 = url.Split(cb_results1, StringSplitOptions.None);
                // The page path is compared against the cart entry path for the account type. For
                // example, a non-SSO session whose path before '?' ends with
                // 'order/cartOrderCountSelectEntry' matches, and the EPI variant is used for SSO.
                string targetUrl = !CommonData.GetInstance().MyPhotoBox.IsSSO
                                    ? CART_URL
                                    : CART_EPI_URL;
                if (cb_array1[0].EndsWith(targetUrl))
                {
                    // Reaching the cart entry page is the success signal that ends the blocking
                    // wait actions started by Activate and by NavigateCartOrderCountSelectEntry.
                    this._webViewCompeteEvent.Set();
                }

            }
            catch (ServiceAppException baseEx)
            {
                this.HandleServiceAppException(baseEx);
            }
            catch (Exception ex)
            {
                string errorMsg = "CusWeb4Net_Navigated error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// Webブラウザ - ドキュメント移動中に詳細エラーが通知
        /// </summary>
        /// <param name="uri">Uri</param>
        /// <param name="navigationErrorCode">navigationErrorCode</param>
        private void CusWeb4Net_NavigateError(Uri uri, int navigationErrorCode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FMT_START);
            try
            {
                // Set before the dialog, so the wait circle's action ends even while the error
                // popup is open.
                this._webViewCompeteEvent.Set();

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "uri : " + uri.ToString());
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "navigationErrorCode : " + navigationErrorCode);

                using (Popup popup = new Popup("E001"))
                {
                    PopupE001 screen = popup.CurrentScreen as PopupE001;
                    screen.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                    screen.Button = PopupE001.ButtonType.Ok;
                    // Only OK leads to OnExit. Any other result leaves the screen as it is.
                    if (popup.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        this.OnExit();
                    }
                }
            }
            catch (ServiceAppException baseEx)
            {
                this.HandleServiceAppException(baseEx);
            }
            catch (Exception ex)
            {
                string errorMsg = "CusWeb4Net_NavigateError error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// 輻輳制御開始
        /// </summary>
        public override void StopOrderStart()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Delegates to the private routine. ServiceAppException passes through unchanged,
                // and anything else becomes FatalLevel.
                this.StopOrder4Screen1215();

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string errorMsg = "StopOrderStart error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// 輻輳制御開始を行う。
        /// </summary>
        private void StopOrder4Screen1215()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Does nothing when no upload worker exists (the no-ZIP path) or the worker has
                // already finished.
                if (this._bgWorker != null && this._bgWorker.IsBusy)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "OrderPhotobook CancelAsync:------ START ------");
                    // CancelAsync only sets CancellationPending. Upload notices it at its next
                    // check, so a part that is already being sent finishes first. If Upload has
                    // not set its event by the end of the timed wait below, this method returns
                    // anyway.
                    this._bgWorker.CancelAsync();
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "OrderPhotobook CancelAsync:------ END ------");

                    // データアップロードで中断した場合はサーバに通知を送信する
                    ControllerContainer.Instance().OrderIFController.UploadCancel();

                    // アップロード処理完了まで待機する。5秒で打ち切り
                    this._uploadCompeteEvent.WaitOne(5000);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string errorMsg = "StopOrder error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }

        }

        /// <summary>
        /// ServiceAppException処理
        /// </summary>
        /// <param name="serviceAppException">serviceAppException</param>
        protected virtual void HandleServiceAppException(ServiceAppException serviceAppException)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            // Re-posts itself to the UI thread with BeginInvoke. A caller off the UI thread
            // therefore returns at once and never sees a rethrown exception, while the dialog and
            // OnExit run later on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => this.HandleServiceAppException(serviceAppException)));
                return;
            }
            try
            {
                // Each known code gets a message and ends in OnExit when OK is chosen.
                // PhotoBoxAPIMillennium and HMLJPWEB both show Error026, and HMLJPWEBApplyError
                // shows Error027.
                if (ErrorCode.PhotoBoxAPIMillennium == serviceAppException.ErrorCode)
                {
                    // アップロードエラー(E506)
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 screen = popup.CurrentScreen as PopupE001;
                        screen.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                        screen.Button = PopupE001.ButtonType.Ok;
                        DialogResult dialoggResult = popup.ShowDialog(this.ParentForm);
                        if (dialoggResult == DialogResult.OK)
                        {
                            this.OnExit();
                        }
                    }
                }
                else if (ErrorCode.HMLJPWEB == serviceAppException.ErrorCode)
                {
                    // アップロードエラー(接続)
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 screen = popup.CurrentScreen as PopupE001;
                        screen.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                        screen.Button = PopupE001.ButtonType.Ok;
                        DialogResult dialoggResult = popup.ShowDialog(this.ParentForm);
                        if (dialoggResult == DialogResult.OK)
                        {
                            this.OnExit();
                        }
                    }
                }
                else if (ErrorCode.HMLJPWEBApplyError == serviceAppException.ErrorCode)
                {
                    // アップロードエラー(HMLJPWEB変換失敗)
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 screen = popup.CurrentScreen as PopupE001;
                        screen.ErrorMessage = PopupE001.ErrorMessageType.Error027;
                        screen.Button = PopupE001.ButtonType.Ok;
                        DialogResult dialoggResult = popup.ShowDialog(this.ParentForm);
                        if (dialoggResult == DialogResult.OK)
                        {
                            this.OnExit();
                        }
                    }
                }
                else if (ErrorCode.UploadCancelled == serviceAppException.ErrorCode)
                {
                    // アップロードキャンセルの場合、エラーを表示せず終了
                    this.OnExit();
                }
                else
                {
                    // Unknown codes, including FatalLevel, leave the screen first and are then
                    // rethrown to the caller.
                    this.OnExit();
                    throw serviceAppException;
                }
            }
            catch (ServiceAppException)
            {
                // The rethrown ServiceAppException keeps its code. Failures inside the dialogs or
                // OnExit are wrapped as FatalLevel below.
                throw;
            }
            catch (Exception ex)
            {
                string errorMsg = "HandleServiceAppException error";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// ユーザーエージェント
        /// </summary>
        protected void SetUserAgent()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            int code = 0;
            try
            {
                // Reads the current session value into a 512-character buffer. The value from
                // GetUserAgent is appended only if the current value does not already end with it,
                // so repeated InitalizeWebView calls do not add it twice.
                StringBuilder sb = new StringBuilder(512);
                int iSize = 0;
                code = UrlMkGetSessionOption(0x10000001, sb, sb.Capacity, ref iSize, 0);
                string str = string.Empty;
                if (!sb.ToString().EndsWith(ControllerContainer.Instance().OrderIFController.GetUserAgent()))
                {
                    str = sb.ToString() + ControllerContainer.Instance().OrderIFController.GetUserAgent();
                    // Writes the combined string back under the same option code that was read
                    // above.
                    code = UrlMkSetSessionOption(0x10000001, str, str.Length, 0);
                    // A non-zero result from the set call is treated as a failure and raised as
                    // FatalLevel.
                    if (code != 0)
                    {
                        string errorMsg = "SetUserAgent error.";
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, errorMsg);
                        throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string errorMsg = "SetUserAgent error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, errorMsg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// ネットワークの確認
        /// </summary>
        protected bool IsConnectDev()
        {
            bool isConnectDev = false;
            // Reports whether any network connection is available. It says nothing about whether
            // the order server can be reached.
            isConnectDev = NetworkInterface.GetIsNetworkAvailable();
            return isConnectDev;
        }

        /// <summary>
        /// NetworkAvailabilityChangedイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">引数</param>
        protected void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FMT_START);
            try
            {
                if (this != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("IsDisposed: {0}", this.IsDisposed));
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("InvokeRequired: {0}", this.InvokeRequired));
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Visible:{0}", this.Visible));
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "This object is null.");
                }

                if (e != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("IsAvailable:{0}", e.IsAvailable));
                }

                // NetworkChange can raise this event off the UI thread, so the handler re-posts
                // itself with BeginInvoke. On the UI thread it only writes the log lines above.
                if (this.InvokeRequired)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Invoke required.");

                    NetworkAvailabilityChangedEventHandler handler = new NetworkAvailabilityChangedEventHandler(this.NetworkChange_NetworkAvailabilityChanged);
                    this.BeginInvoke(handler, new object[] { sender, e });
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "BeginInvoke called.");
                    return;
                }

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// Navigation to previous screen.
        /// </summary>
        protected virtual void GotoPrevScreen()
        {
            // Goes back to screen 0901 through the base class. Subclasses can override this.
            base.GotoScreen("0901");
        }

        /// <summary>
        /// Gets this screen's id.
        /// </summary>
        public override string ScreenID
        {
            get { return "1215"; }
        }

        /// <summary>
        /// Dispose of instance.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // Unsubscribed on both dispose paths, because the static event would otherwise keep
            // calling into this screen.
            NetworkChange.NetworkAvailabilityChanged -= this.NetworkChange_NetworkAvailabilityChanged;

            if (this._bgWorker != null)
            {
                // Removing with new delegate instances works because delegates compare equal when
                // their target and method match.
                this._bgWorker.DoWork -= new DoWorkEventHandler(this.Upload);
                this._bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.CompletedPhotobookOrderDataAsync);
            }

            if (disposing && this._uploadCompeteEvent != null)
            {
                // Set before Close so that any thread still blocked in WaitOne is released rather
                // than left waiting. The field is then cleared.
                this._uploadCompeteEvent.Set();
                this._uploadCompeteEvent.Close();
                this._uploadCompeteEvent = null;
            }

            if (disposing && this._webViewCompeteEvent != null)
            {
                // Releases the wait circle's blocking action if the cart entry page was never
                // reached. OnExit checks for the null left here.
                this._webViewCompeteEvent.Set();
                this._webViewCompeteEvent.Close();
                this._webViewCompeteEvent = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 注文履歴選択処理
        /// </summary>
        private void OnComplete()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Coordinate data is cleared only on the ZIP-upload path.
                if (this.NeedUploadZip)
                {
                    // ヤマネコで取込む情報をクリア
                    YACoordinateController.Instance.ClearInfo();
                }

                // The order integrator is cleaned up on every completion, with or without an
                // upload, before moving to 0112.
                OrderIntegrator.Instance.Cleanup();

                // 終了画面へ
                this.GotoScreen("0112");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// カート投入処理
        /// </summary>
        private void OnAddCart()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // On the upload path this waits on the calling thread, with no timeout, until
                // Upload's finally has set _uploadCompeteEvent, so leaving the screen follows the
                // end of the upload.
                if (this.NeedUploadZip)
                {
                    // アップロード完了を待つ
                    this._uploadCompeteEvent.WaitOne();

                    // ヤマネコで取込む情報をクリア
                    YACoordinateController.Instance.ClearInfo();
                }

                // 終了画面へ
                this.GotoScreen("0112");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// 注文終了(終了/戻るボタン押下(中止・データ釈放))の場合
        /// </summary>
        private void OnExit()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Without a ZIP there is no worker and no page wait, so only the screen change
                // happens.
                if (this.NeedUploadZip)
                {
                    // The page wait is released first, which ends the first wait circle's blocking
                    // action before a second wait circle is shown.
                    if (this._webViewCompeteEvent != null)
                    {
                        this._webViewCompeteEvent.Set();
                    }

                    Action act = () =>
                    {
                        this.StopOrder4Screen1215();
                    };

                    // A separate WaitCircle runs the stop routine, which cancels the worker,
                    // notifies the server and waits up to 5000 ms for the upload to end.
                    WaitCircle wc = new WaitCircle(act);
                    wc.Execute(this.ParentForm);

                    // ヤマネコで取込む情報をクリアする
                    YACoordinateController.Instance.ClearInfo();
                }
                // Every exit path, with or without an upload, ends at screen 0112.
                this.GotoScreen("0112");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// ZALTABEX-ERROR
        /// </summary>
        private void OnZaltabexError()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // ウェブサイト読み込み完了
                this._webViewCompeteEvent.Set();

                // ポップアップを表示し、注文Webサイトのアクセスの可否を確認する
                DialogResult dialoggResult;
                using (Popup popup = new Popup("E001"))
                {
                    PopupE001 screen = popup.CurrentScreen as PopupE001;
                    screen.ErrorMessage = PopupE001.ErrorMessageType.Error033;
                    screen.Button = PopupE001.ButtonType.RetryAbort;
                    dialoggResult = popup.ShowDialog(this.ParentForm);
                }

                // Retry posts the order site request again under a new wait. Any other result
                // exits, which also stops an upload that is still running.
                if (dialoggResult == DialogResult.Retry)
                {
                    this.NavigateCartOrderCountSelectEntry();
                }
                else
                {
                    this.OnExit();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// カート投入URL入力処理
        /// </summary>
        private void NavigateCartOrderCountSelectEntry()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // On the upload path the page wait is reset and a new wait circle is shown. It
                // stays until Navigated reaches the cart entry page or another path sets the
                // event.
                if (this.NeedUploadZip)
                {
                    // ウェブサイト読み込み待ちをリセット
                    this._webViewCompeteEvent.Reset();

                    // ウェブサイトアクセス中のメッセージはウエイトサークル画面に統一
                    Action act = () =>
                    {
                        this._webViewCompeteEvent.WaitOne();
                    };
                    // The finished upload worker is passed again, because the website only opens
                    // after that worker has completed.
                    this.ShowWaitCircle(act);
                }

                // IndexページオープンURL取得
                string url = ControllerContainer.Instance().OrderIFController.GetOpenScreenUrl4Global();

                // Builds the same URL, POST body and headers as InitalizeWebView, but reuses the
                // existing browser control and its handlers.
                string postData = ControllerContainer.Instance().OrderIFController.GetOpenScreenPostData4Global
                                  (OrderIntegrator.Instance.CurrentOrderID, CommonData.GetInstance().BootData.LanguageID);

                // 投稿データを設置する
                byte[] byteArray = Encoding.ASCII.GetBytes(postData);

                // 投稿先のURLを設定する
                string targetFrameName = null;

                // リクエストヘッダーを設定
                string headers = ControllerContainer.Instance().OrderIFController.GetOpenScreenHeaders();

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayOrderWebSite(Retry):------ START ------");
                // SessionEntryURLでブラウザに注文Webサイトを表示
                this._cwc4Net.Navigate(url, targetFrameName, byteArray, headers);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayOrderWebSite(Retry):------ END ------");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }

        /// <summary>
        /// WaitCircleForm切り替え
        /// </summary>
        /// <param name="topmost">WaitCircleFormのTopMost</param>
        private void SetWaitCircleTopmost(bool topmost)
        {
            // Does nothing when no wait circle or form exists. Otherwise the change is posted to
            // the form's own thread with BeginInvoke and not awaited.
            if (this._waitCircle != null && this._waitCircle.Form != null)
            {
                this._waitCircle.Form.BeginInvoke((Action)(
                    () =>
                    {
                        this._waitCircle.Form.TopMost = topmost;
                    })
                );
            }
        }

        /// <summary>
        /// ウエイトサークル表示
        /// </summary>
        /// <param name="act">Action</param>
        private void ShowWaitCircle(Action act)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_START);
            try
            {
                // Keeps the wait circle in a field so that SetWaitCircleTopmost can reach its form
                // while it is shown. It receives both the blocking action and the worker.
                this._waitCircle = new WaitCircle4CartEntry(act, this._bgWorker);
                this._waitCircle.WaitCircleFormTopMost = true;

                Action dispAct = () =>
                {
                    try
                    {
                        // Runs on the pool thread started by the delegate's BeginInvoke below, not
                        // on the caller's thread.
                        this._waitCircle.ExecuteWithoutWaitOne(this.ParentForm);
                    }
                    catch (ServiceAppException ex)
                    {
                        // Errors from the wait circle go to HandleServiceAppException, which moves
                        // to the UI thread. Other exceptions are first wrapped as FatalLevel.
                        this.HandleServiceAppException(ex);
                    }
                    catch (Exception ex)
                    {
                        this.HandleServiceAppException(new ServiceAppException(Errorlevel.ERROR, ErrorCode.FatalLevel, ex.ToString(), ex));
                    }
                    finally
                    {
                        // Cleared when the wait circle ends, so SetWaitCircleTopmost stops
                        // reaching its form.
                        this._waitCircle = null;
                    }
                };
                // The asynchronous delegate call returns at once, so ShowWaitCircle never blocks
                // its caller while the wait circle is up.
                dispAct.BeginInvoke(null, null);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.FMT_END);
            }
        }
    }
}
