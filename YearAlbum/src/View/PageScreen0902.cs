/*
 * Hosts the order website for the current album in an embedded browser page and switches its
 * bottom buttons to match whichever site page is loaded. Activate logs in to the order controller
 * and prunes cart items whose book status reports false. It then builds the browser and posts
 * album data to the preview URL. The browser's Navigated, DocumentCompleted and NavigateError
 * handlers map the loaded URL to a WebScreenID, set button visibility through SetDisplayComponent,
 * and on error states show a popup and return through TransitPrevScreen. Every handler sends
 * ServiceAppException to HandleServiceAppException and wraps any other exception as an AppFatal
 * ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common.CustomUserControl;
using System.Net.NetworkInformation;
using YearAlbum.CustomControl;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using YearAlbum.Controller;
using YearAlbum.CustomControl;
using YearAlbum.Model;
using ServiceApp.Common.Controller;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 画面0902：受注サイト表示画面
    /// </summary>
    public class PageScreen0902 : PageScreen1215
    {
        /// <summary>
        /// CustomWebBrowser4Net
        /// </summary>
        private CustomWebBrowser4Net _cwc4Net;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageScreen0902()
        {
            // Trace entry and exit logging brackets every method here, with the exit written in a
            // finally block in most of them, so each INI001 has a matching END001 even when an
            // exception leaves the method.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            InitializeComponent();

            // Wires the sound behaviour onto the four designer buttons; InitializeComponent must
            // have run first or these fields would still be null.
            ViewController.InitializeSoundButton(this.btn_back);
            ViewController.InitializeSoundButton(this.btn_retop);
            ViewController.InitializeSoundButton(this.btn_goToTop);
            ViewController.InitializeSoundButton(this.btn_AddOrder);

            //非表示
            this.btn_back.Visible = false;
            // All four buttons start hidden and stay hidden until the first DocumentCompleted
            // calls SetDisplayComponent, so nothing can be pressed while the first order page is
            // still loading.
            this.btn_retop.Visible = false;
            this.btn_goToTop.Visible = false;
            this.btn_AddOrder.Visible = false;

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
        }
        #endregion

        #region POPUPメソッド
        /// <summary>
        /// 当画面を表示してきたときの共通処理
        /// </summary>
        public override void Activate()
        {
            // Runs every time this page is shown, and the order of the steps matters: login must
            // come before the cart calls, the handlers are attached before Navigate so the first
            // page's events are caught, and the post data is built from the current album summary
            // at that moment.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            
            try
            {
                //注文画面書いて戻った時残ったカートに書くアルバムを削除
                if (!ControllerContainer.Instance().OrderIFController.IsLogin())
                    ControllerContainer.Instance().OrderIFController.Login();
                // errAlbumID and maxID are filled in by the controller through ref; only cartList
                // and maxID are used afterwards.
                int errAlbumID = 0;
                int maxID = 0;
                List<int> cartList = new List<int>();
                // Fills cartList with the IDs of the album items now in the order cart.
                ControllerContainer.Instance().OrderIFController.GetCartItemList(ref cartList, ref errAlbumID, ref maxID);
                if (cartList.Count > 0)
                {
                    foreach (int item in cartList)
                    {
                        // ret starts as true, so an item is kept unless GetBookStatus explicitly
                        // sets it to false; for a cart of IDs 5 and 9 where only 9 reports false,
                        // only 9 is deleted.
                        bool ret = true;
                        ControllerContainer.Instance().OrderIFController.GetBookStatus(item, ref ret);
                        if (!ret)
                        {
                            List<long> deletedId = new List<long>();
                            deletedId.Add(item);
                            // Deletes one item per call, wrapping the single ID in a long list,
                            // and lets the controller update maxID through ref after each
                            // deletion.
                            ControllerContainer.Instance().OrderIFController.DeleteCartItemsInternal(deletedId, ref maxID);
                        }
                    }
                }
                
                //LANケーブルが外れたイベントをLog用ハンドラに追加
                NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;

                //User-Agentの設定
                SetUserAgent();

                //ブラウザ作成
                _cwc4Net = new CustomWebBrowser4Net();
                // The browser fills the whole page, matching the 1008 by 686 size set for the page
                // in InitializeComponent, and the designer buttons overlay its bottom band at y =
                // 632.
                this._cwc4Net.Name = "cb_PreviewScreen";
                this._cwc4Net.Size = new Size(1008, 686);
                this._cwc4Net.Location = new Point(0, 0);
                this._cwc4Net.Anchor = AnchorStyles.Top;
                this._cwc4Net.ScrollBarsEnabled = false;
                this._cwc4Net.Visible = true;
                this._cwc4Net.IsWebBrowserContextMenuEnabled = false;
                this.Controls.Add(this._cwc4Net);
                // NavigateError sends the user back after a popup, Navigated checks the network
                // cable, and DocumentCompleted decides which buttons apply to the loaded page.
                _cwc4Net.NavigateError += CusWeb4Net_NavigateError;
                _cwc4Net.Navigated += CusWeb4Net_Navigated;
                _cwc4Net.DocumentCompleted += CusWeb4Net_DocumentCompleted;

                //URL
                string urlLocalFile = ControllerContainer.Instance().OrderIFController.GetPreviewScreenOpenUrl();

                //Device DPi
                var displayDpi = GetDisplayDpi();

                //注文サイト用の文字列取得
                string postData = ControllerContainer
                                .Instance()
                                .OrderIFController
                                .GetPreviewScreenPostData(ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary, displayDpi);
                //バイトに変換
                byte[] byteArray = Encoding.ASCII.GetBytes(postData);
                // A null frame name means no named target frame is given, so the posted request is
                // not directed into a separate frame.
                string targetFrame = null;

                //受注サイトのヘッダー情報
                string headers = ControllerContainer.Instance().OrderIFController.GetOpenScreenHeaders();
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayOrderWebSite:------ START ------");
                // Sends postData as the request body with the order-site headers; ASCII encoding
                // turns any non-ASCII character in postData into '?', so the post string must stay
                // within ASCII.
                _cwc4Net.Navigate(urlLocalFile, targetFrame, byteArray, headers);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayOrderWebSite:------ END ------");
            }
            catch (ServiceAppException serviceAppException)
            {
                // Known error codes are shown as popups here; any other ServiceAppException is
                // rethrown by the handler and leaves Activate.
                HandleServiceAppException(serviceAppException);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "Activate error";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                // Wraps any non-service exception as AppFatal with AppDefaultException, so callers
                // only ever see ServiceAppException from this method.
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// 戻るボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btn_back_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_INI001);
            try
            {
                // Leaves the page via the stored reorder return screen, falling back to "0112"
                // when none is stored.
                TransitPrevScreen();
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "btn_back_Click error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// ForkComと通信して画面0112へ遷移するボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btn_retop_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_INI001);

            try
            {
                // 確認のポップアップを表示
                using (Popup popup = new Popup("I001"))
                {
                    // The popup owns its screen object; the information type and OK/Cancel buttons
                    // must be set before ShowDialog, since the dialog reads them when shown.
                    PopupI001 screen = popup.CurrentScreen as PopupI001;
                    screen.Information = PopupI001.InformationType.Info001;
                    screen.Button = PopupI001.ButtonType.OkCancel;
                    DialogResult dr = popup.ShowDialog(this.ParentForm);
                    // On OK, the page data is cleared before moving to "0112", so the next screen
                    // does not inherit this page's state.
                    if (dr == DialogResult.OK)
                    {
                        ClearData();
                        GotoScreen("0112");
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        // Cancel keeps the user on the order site; any other dialog result also
                        // falls through and does nothing.
                        return;
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "btn_retop_Click error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// ForkComと通信して画面0112へ遷移するボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btn_goToTop_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_INI001);
            
            try
            {
                // Goes straight to "0112" without the confirmation popup used by btn_retop_Click,
                // clearing the page data first.
                ClearData();

                GotoScreen("0112");
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "btn_goToTop_Click error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_END001);
            }
        }
        
        /// <summary>
        /// ドキュメントのnavigateイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CusWeb4Net_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Runs after each navigation inside the browser, not only the first, so a cable pulled
            // mid-session is caught on the next page change.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            try
            {
                //LANケーブルの接続状態を判定
                bool isConnectDev = IsConnectDev();
                // When the cable check fails, popup Error019 is shown and, after OK, the page
                // returns to the previous screen.
                if (!isConnectDev)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                        popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                        popupE001.Button = PopupE001.ButtonType.Ok;

                        DialogResult result = popup.ShowDialog(this.ParentForm);
                        if (result == DialogResult.OK)
                        {
                            //前画面に遷移する
                            TransitPrevScreen();
                        }
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "CusWeb4Net_Navigated error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// ドキュメントconmpletedイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CusWeb4Net_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            try
            {
                // Reads the browser's own current Url, not the event's URL, so the screen ID
                // reflects the top document the browser is showing.
                string navigateUrl = _cwc4Net.Url.ToString();

                // 画面IDの取得
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "DisplayScreenURL:" + navigateUrl);

                string[] param = { "?" };
                string[] stSep = navigateUrl.Split(param, StringSplitOptions.None);

                // Example traces: "x.html?a=1#P" splits into "x.html" and "a=1#P", then on "#"
                // into "a=1" and "P", so "P" is looked up; "x.html?a=1" looks up "x.html"; a URL
                // with no "?" is looked up whole.
                WebScreenID screenID = WebScreenID.Null;
                if (stSep.Length >= 2)
                {
                    // Only the part after the first "?" is checked for "#"; when "#" appears more
                    // than once, the text between the first and second "#" is used.
                    if (0 <= (stSep[1]).IndexOf("#"))
                    {
                        //遷移先がHTML＋（#）の場合
                        string[] param2 = { "#" };
                        string[] stSep2 = stSep[1].Split(param2, StringSplitOptions.None);
                        // The fragment after "#" names the site page, so the query string is
                        // ignored for the lookup in this branch.
                        screenID = ControllerContainer.Instance().OrderIFController.GetScreenID(stSep2[1]);
                    }
                    else
                    {
                        //遷移先がHTMLの場合
                        screenID = ControllerContainer.Instance().OrderIFController.GetScreenID(stSep[0]);
                    }
                }
                else
                {
                    //遷移先が受注WEB_URL（booklet編集可見）
                    screenID = ControllerContainer.Instance().OrderIFController.GetScreenID(stSep[0]);
                }
                // 表示コンポーネント設定
                SetDisplayComponent(screenID);

                // 登録遷移先が受注（内部エラーが発生）
                if (screenID == WebScreenID.InternalErrorOccur)
                {
                    // The internal error page shows popup Error019, and the network error page
                    // below shows Error027; in both cases OK returns to the previous screen and
                    // any other result leaves the user on the error page.
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                        popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                        popupE001.Button = PopupE001.ButtonType.Ok;

                        DialogResult result = popup.ShowDialog(this.ParentForm);
                        if (result == DialogResult.OK)
                        {
                            //前画面に遷移する
                            TransitPrevScreen();
                        }
                    }
                }
                else if (screenID == WebScreenID.ConnectNetworkError)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                        popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error027;
                        popupE001.Button = PopupE001.ButtonType.Ok;

                        DialogResult result = popup.ShowDialog(this.ParentForm);
                        if (result == DialogResult.OK)
                        {
                            //前画面に遷移する
                            TransitPrevScreen();
                        }
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "CusWeb4Net_DocumentCompleted error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// ブラウザ表示時のエラーハンドリング
        /// </summary>
        /// <param name="uri">URI</param>
        /// <param name="navigationErrorCode">エラーコード</param>
        private void CusWeb4Net_NavigateError(Uri uri, int navigationErrorCode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_INI001);
            try
            {
                // Any navigation failure shows popup Error019 regardless of the URI or error code
                // passed in; both are unused here.
                using (Popup popup = new Popup("E001"))
                {
                    PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                    popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error019;
                    popupE001.Button = PopupE001.ButtonType.Ok;

                    DialogResult result = popup.ShowDialog(this.ParentForm);
                    if (result == DialogResult.OK)
                    {
                        //前画面に遷移する
                        TransitPrevScreen();
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "CusWeb4Net_NavigateError error";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_END001);
            }
        }
        #endregion

        #region privateメソッド

        /// <summary>
        /// ServiceAppException発生時のハンドリング処理
        /// </summary>
        /// <param name="serviceAppException">発生した例外</param>
        protected override void HandleServiceAppException(ServiceAppException serviceAppException)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            try
            {
                // Four error codes are turned into a popup followed by a return to the previous
                // screen; both time-info and save errors use message Error026, and load errors use
                // Error027.
                switch (serviceAppException.ErrorCode)
                {
                    //前画面に遷移する
                    case ErrorCode.TimeGetInfoError_PC:

                        using (Popup popup = new Popup("E001"))
                        {
                            PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                            popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                            popupE001.Button = PopupE001.ButtonType.Ok;

                            DialogResult result03050 = popup.ShowDialog(this.ParentForm);
                            if (result03050 == DialogResult.OK)
                            {
                                //前画面に遷移する
                                TransitPrevScreen();
                            }
                        }
                        break;

                    //前画面に遷移する
                    case ErrorCode.SaveError_Order:

                        using (Popup popup = new Popup("E001"))
                        {
                            PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                            popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error026;
                            popupE001.Button = PopupE001.ButtonType.Ok;

                            DialogResult result = popup.ShowDialog(this.ParentForm);
                            if (result == DialogResult.OK)
                            {
                                //前画面に遷移する
                                TransitPrevScreen();
                            }
                        }
                        break;

                    //前画面に遷移する
                    case ErrorCode.LoadError_Order:

                        using (Popup popup = new Popup("E001"))
                        {
                            PopupE001 popupE001 = (PopupE001)popup.CurrentScreen;
                            popupE001.ErrorMessage = PopupE001.ErrorMessageType.Error027;
                            popupE001.Button = PopupE001.ButtonType.Ok;

                            DialogResult result = popup.ShowDialog(this.ParentForm);
                            if (result == DialogResult.OK)
                            {
                                //前画面に遷移する
                                TransitPrevScreen();
                            }
                        }
                        break;

                    // ContinueUnlock is shown as an information popup, Info035, rather than an
                    // error, but still returns to the previous screen on OK.
                    case ErrorCode.ContinueUnlock:

                        using (Popup popup = new Popup("I001"))
                        {
                            PopupI001 popupI001 = (PopupI001)popup.CurrentScreen;
                            popupI001.Information = PopupI001.InformationType.Info035;
                            popupI001.Button = PopupI001.ButtonType.Ok;

                            DialogResult result = popup.ShowDialog(this.ParentForm);
                            if (result == DialogResult.OK)
                            {
                                //前画面に遷移する
                                TransitPrevScreen();
                            }
                        }
                        break;

                    default:
                        // Unknown codes are rethrown as the same object, and the
                        // ServiceAppException catch below passes them on unwrapped to the caller.
                        throw serviceAppException;
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                string exceptionMessage = "HandleServiceAppException error";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                // Only failures that are not ServiceAppException, such as a popup that fails to
                // open, are wrapped as AppFatal.
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// 前画面への遷移時の処理
        /// </summary>
        private void TransitPrevScreen()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            try
            {
                // The return target comes from shared screen data set elsewhere, so this page goes
                // back to whichever screen stored itself as the reorder origin.
                string ScreenIDForGoToTop = ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForReOrder;

                //ScreenIDがNULLの場合、初期値を設定
                if (string.IsNullOrEmpty(ScreenIDForGoToTop))
                {
                    // "0112" is the same screen that the top and add-order buttons go to.
                    ScreenIDForGoToTop = "0112";
                }
                // Because this method catches every Exception, a ServiceAppException raised by
                // ClearData or GotoScreen is also wrapped as AppFatal instead of being passed to
                // HandleServiceAppException.
                ClearData();
                GotoScreen(ScreenIDForGoToTop);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "TransitPrevScreen error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// 表示コンポーネントを設定する
        /// </summary>
        /// <param name="orderWebScreenID">受注サイト画面ID</param>
        protected override void SetDisplayComponent(WebScreenID orderWebScreenID)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            try
            {
                // Only the default branch touches btn_back; every named case leaves its visibility
                // unchanged, so it stays hidden unless an unlisted screen ID has been loaded at
                // some point.
                switch (orderWebScreenID)
                {
                    // 受注一覧→
                    case WebScreenID.OrderList:
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = false;
                        break;

                    // アルバム編集必要→
                    case WebScreenID.NeedEditAlbum:
                        this.btn_retop.Visible = false;
                        this.btn_goToTop.Visible = true;
                        this.btn_AddOrder.Visible = false;
                        break;

                    //        ページ編集可否判定→
                    //データ種別１印刷中→
                    //カートに追加可能件数→
                    //カートに追加可能件数→
                    case WebScreenID.Order:
                        // The order page is the only case that shows btn_AddOrder, and it shows it
                        // alongside btn_retop.
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = true;
                        break;

                    // アルバムエラー
                    case WebScreenID.InternalErrorOccur:
                        this.btn_retop.Visible = false;
                        this.btn_goToTop.Visible = true;
                        this.btn_AddOrder.Visible = false;
                        break;

                    // ネットワークエラー
                    case WebScreenID.ConnectNetworkError:
                        // The internal error and network error cases share one layout: only
                        // btn_goToTop is shown.
                        this.btn_retop.Visible = false;
                        this.btn_goToTop.Visible = true;
                        this.btn_AddOrder.Visible = false;
                        break;

                    // 未作成
                    case WebScreenID.Null:
                        // An unrecognised URL that maps to Null shows only btn_retop, so the user
                        // can still leave through the confirmation popup.
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = false;
                        break;

                    default:
                        // Any other screen ID shows btn_back and btn_retop, and this is the only
                        // place btn_back becomes visible.
                        this.btn_back.Visible = true;
                        this.btn_retop.Visible = true;
                        this.btn_goToTop.Visible = false;
                        this.btn_AddOrder.Visible = false;
                        break;
                }
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "SetDisplayComponent error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        /// <summary>
        /// 前の画面へ戻る処理を行う。
        /// </summary>
        protected override void GotoPrevScreen()
        {
            // Routes the base class's back request through the same path as the page's own error
            // popups.
            TransitPrevScreen();
        }

        #endregion

        #region 定数定義

        /// <summary>
        /// 画面ID
        /// </summary>
        public override string ScreenID
        {
            // Screen ID that GotoScreen and the shared screen data use to identify this page.
            get { return "0902"; }
        }

        #endregion

        #region Dispose
        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The static NetworkAvailabilityChanged event keeps a reference to this page's
            // handler, so it is removed here on every Dispose call, whatever the disposing flag,
            // to let the page be released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            //LANケーブルが外れたイベントをLog用ハンドラに削除
            NetworkChange.NetworkAvailabilityChanged -= NetworkChange_NetworkAvailabilityChanged;
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Code
        /// <summary>
        /// Designer-created buttons laid out along the bottom band at y = 632; their visibility is
        /// driven only by the constructor and SetDisplayComponent.
        /// </summary>
        private SoundButton btn_goToTop;        
        private SoundButton btn_back;  
        private System.ComponentModel.IContainer components;
        #endregion

        private SoundButton btn_retop;
        private SoundButton btn_AddOrder;
        /// <summary>
        /// Moves on to "0112" only when the cart query reports a nonzero maxID; when maxID is 0,
        /// popup Error028 is shown and the user stays on the order site.
        /// </summary>
        private void btn_AddOrder_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_INI001);
            try
            {
                int errAlbumID = 0;
                int maxID = 0;
                List<int> cartList = new List<int>();
                ControllerContainer.Instance().OrderIFController.GetCartItemList(ref cartList, ref errAlbumID, ref maxID);
                // maxID is the only value checked; cartList and errAlbumID are fetched but not
                // examined.
                if (maxID == 0)
                {
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 screen = popup.CurrentScreen as PopupE001;
                        screen.ErrorMessage = PopupE001.ErrorMessageType.Error028;
                        screen.Button = PopupE001.ButtonType.Ok;
                        popup.ShowDialog(this.ParentForm);
                    }
                    // Returns whatever the user pressed in the popup, so the page data is not
                    // cleared and no screen change happens.
                    return;
                }

                // The page data is cleared before leaving, as in the other exits, so the next
                // screen starts from a clean state.
                ClearData();
                GotoScreen("0112");
            }
            catch (ServiceAppException ex)
            {
                HandleServiceAppException(ex);
            }
            catch (Exception exception)
            {
                string exceptionMessage = "btn_AddOrder_Click error";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exception.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.AppFatal, ErrorCode.AppDefaultException, exceptionMessage, exception);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.M_END001);
            }
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_goToTop = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_back = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_retop = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_AddOrder = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.SuspendLayout();
            // 
            // btn_goToTop
            // 
            this.btn_goToTop.DisableBitmap = null;
            this.btn_goToTop.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_GoToAppTop_D_ImagePath;
            this.btn_goToTop.IsRepeat = false;
            this.btn_goToTop.Location = new System.Drawing.Point(854, 632);
            this.btn_goToTop.Name = "btn_goToTop";
            this.btn_goToTop.PushedBitmap = null;
            this.btn_goToTop.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_GoToAppTop_C_ImagePath;
            this.btn_goToTop.RepeatEventHandler = null;
            this.btn_goToTop.RepeatInterval = 0;
            this.btn_goToTop.Size = new System.Drawing.Size(150, 51);
            this.btn_goToTop.TabIndex = 4;
            this.btn_goToTop.UseVisualStyleBackColor = true;
            this.btn_goToTop.WaitBitmap = null;
            this.btn_goToTop.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_GoToAppTop_N_ImagePath;
            this.btn_goToTop.Click += new System.EventHandler(this.btn_goToTop_Click);
            // 
            // btn_back
            // 
            this.btn_back.DisableBitmap = null;
            this.btn_back.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_Retuen_D_ImagePath;
            this.btn_back.IsRepeat = false;
            this.btn_back.Location = new System.Drawing.Point(132, 632);
            this.btn_back.Name = "btn_back";
            this.btn_back.PushedBitmap = null;
            this.btn_back.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_Retuen_C_ImagePath;
            this.btn_back.RepeatEventHandler = null;
            this.btn_back.RepeatInterval = 0;
            this.btn_back.Size = new System.Drawing.Size(78, 54);
            this.btn_back.TabIndex = 5;
            this.btn_back.UseVisualStyleBackColor = true;
            this.btn_back.WaitBitmap = null;
            this.btn_back.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_Retuen_N_ImagePath;
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // btn_retop
            // 
            this.btn_retop.DisableBitmap = null;
            this.btn_retop.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_GoToOrderTop_D_ImagePath;
            this.btn_retop.IsRepeat = false;
            this.btn_retop.Location = new System.Drawing.Point(8, 632);
            this.btn_retop.Name = "btn_retop";
            this.btn_retop.PushedBitmap = null;
            this.btn_retop.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_GoToOrderTop_C_ImagePath;
            this.btn_retop.RepeatEventHandler = null;
            this.btn_retop.RepeatInterval = 0;
            this.btn_retop.Size = new System.Drawing.Size(124, 54);
            this.btn_retop.TabIndex = 3;
            this.btn_retop.UseVisualStyleBackColor = true;
            this.btn_retop.WaitBitmap = null;
            this.btn_retop.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_GoToOrderTop_N_ImagePath;
            this.btn_retop.Click += new System.EventHandler(this.btn_retop_Click);
            // 
            // btn_AddOrder
            // 
            this.btn_AddOrder.DisableBitmap = null;
            this.btn_AddOrder.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_AddOrder_D_ImagePath;
            this.btn_AddOrder.IsRepeat = false;
            this.btn_AddOrder.Location = new System.Drawing.Point(703, 632);
            this.btn_AddOrder.Name = "btn_AddOrder";
            this.btn_AddOrder.PushedBitmap = null;
            this.btn_AddOrder.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_AddOrder_C_ImagePath;
            this.btn_AddOrder.RepeatEventHandler = null;
            this.btn_AddOrder.RepeatInterval = 0;
            this.btn_AddOrder.Size = new System.Drawing.Size(145, 54);
            this.btn_AddOrder.TabIndex = 6;
            this.btn_AddOrder.UseVisualStyleBackColor = true;
            this.btn_AddOrder.WaitBitmap = null;
            this.btn_AddOrder.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0902Setting.Default.btn_AddOrder_N_ImagePath;
            this.btn_AddOrder.Click += new System.EventHandler(this.btn_AddOrder_Click);
            // 
            // PageScreen0902
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_retop);
            this.Controls.Add(this.btn_back);
            this.Controls.Add(this.btn_goToTop);
            this.Controls.Add(this.btn_AddOrder);
            this.Name = "PageScreen0902";
            this.Size = new System.Drawing.Size(1008, 686);
            this.ResumeLayout(false);

        }
    }
}
