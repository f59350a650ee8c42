/*
 * Client for the order service: logs in with the MyPhotoBox account, manages books in the cart
 * through SOAP calls, builds the form data that opens the order pages, and streams order files to
 * upload endpoints. Every SOAP call goes through Invoke and Call, which build a fresh client for
 * each request and turn failures into ServiceAppException. The session id returned by Login is
 * kept in _sessionID and sent with every later call and upload. The cancel flag and the current
 * HttpWebRequest are shared with UploadCancel, which may run on another thread during
 * PostMultipart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.PBOrderHelperProviderService;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 注文IFコントローラ
    /// カート・ブックの操作は注文ヘルパーサービス（PBOrderHelperProvider, OrderIFEndpointAddress）、
    /// ファイルは各アップロード先への multipart/form-data の POST、注文サイトは POST で開く。
    /// 注文サイトの画面は URL の最後の部分（'#' 以降があればその部分、拡張子は除く）の名前で識別する。
    /// </summary>
    public class OrderIFController
    {
        /// <summary>応答コード：正常</summary>
        private const int RESULT_OK = 0;
        /// <summary>既定のタイムアウト[秒]</summary>
        private const int DEFAULT_TIMEOUT_SEC = 100;

        /// <summary>共通データ（Initialize されていなければ CommonData.GetInstance()）</summary>
        private CommonData _commonData;
        /// <summary>ログイン中のセッション（未ログインなら null）</summary>
        private string _sessionID;
        /// <summary>アップロード中止要求</summary>
        private volatile bool _isUploadCancel;
        /// <summary>実行中のアップロード要求</summary>
        private volatile HttpWebRequest _uploadRequest;

        private CommonData Data
        {
            // Falls back to the singleton when Initialize was never called or was given null.
            get { return _commonData ?? CommonData.GetInstance(); }
        }

        private MyPhotoBox MyPhotoBox
        {
            get { return Data.MyPhotoBox; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(CommonData commonData)
        {
            _commonData = commonData;
        }

        #region ログイン

        /// <summary>
        /// MyPhotoBox のアカウントでログインする（拒否は ERROR_NO_E038、通信エラーは ERROR_NO_E036。
        /// 画面のログイン状態 ScreenData.IsLogin は呼び出し元が持つ）
        /// </summary>
        public void Login()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.StartFunction);
            try
            {
                // Calls Call directly rather than Invoke, because there is no session yet and the
                // result is a session string, not a pbohResult. A connection failure is reported
                // as E036 instead of the default code.
                string session = Call(client => client.loadProperty(MyPhotoBox.UserId, MyPhotoBox.PassWord), ErrorCode.ERROR_NO_E036);
                if (string.IsNullOrEmpty(session))
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.ERROR_NO_E038, "OrderIF login failed.");
                }
                // The session is replaced only after a successful login. A rejected login leaves
                // the previous session in place.
                _sessionID = session;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndFunction);
            }
        }

        /// <summary>
        /// ログイン中か
        /// </summary>
        public bool IsLogin()
        {
            // Checks only local state; the session is not validated with the server.
            return _sessionID != null;
        }

        /// <summary>
        /// ログアウトする（セッションを破棄する）
        /// </summary>
        public void Logout()
        {
            _sessionID = null;
        }

        #endregion

        #region ブック・カート

        /// <summary>
        /// 新しいブックIDを取得してアルバムに設定する
        /// </summary>
        public void CreateNewBookID(AlbumSummary albumSummary)
        {
            long bookID = 0;
            // bookID is filled by the out parameter inside the lambda. If the service returns a
            // non-OK code, Invoke throws before BookID is set.
            Invoke((PBOrderHelperProviderPortTypeClient client, ref pbohCommon common) => client.getNewBookID(ref common, out bookID));
            albumSummary.BookID = bookID.ToString();
        }

        /// <summary>
        /// アルバムをカートに追加する
        /// </summary>
        public void AddCartItem(AlbumSummary albumSummary, string title, ref int cartCountInSystem)
        {
            int remaining = 0;
            // BookID and ProductID are parsed inside the lambda, so they must be numeric strings.
            Invoke((PBOrderHelperProviderPortTypeClient client, ref pbohCommon common) =>
                client.addCartItem(ref common, out remaining, long.Parse(albumSummary.BookID), int.Parse(albumSummary.ProductID), title));
            cartCountInSystem = remaining;
        }

        /// <summary>
        /// カートからブックを削除する
        /// </summary>
        public void DeleteCartItemsInternal(List<long> bookIDList, ref int cartCountInSystem)
        {
            int remaining = 0;
            // The service expects an array of nullable longs.
            long?[] ids = bookIDList.Select(x => (long?)x).ToArray();
            Invoke((PBOrderHelperProviderPortTypeClient client, ref pbohCommon common) => client.deleteCartItems(ref common, ids, out remaining));
            cartCountInSystem = remaining;
        }

        /// <summary>
        /// カート内のブックID一覧を取得する
        /// </summary>
        public void GetCartItemList(ref List<int> bookIDList, ref int responseCode, ref int cartCountInSystem)
        {
            bookCartItem[] items = null;
            int max = 0;
            int remaining = 0;
            // Invoke throws on any non-OK code, so responseCode is set only when the call
            // succeeded.
            pbohResult result = Invoke((PBOrderHelperProviderPortTypeClient client, ref pbohCommon common) =>
                client.getCartItemList(ref common, out items, out max, out remaining));
            responseCode = result.code;
            cartCountInSystem = remaining;
            bookIDList.Clear();
            // A null item array counts as an empty cart. The caller's list is cleared first, so it
            // must not be null.
            bookIDList.AddRange((items ?? new bookCartItem[0]).Select(x => (int)x.bookID));
        }

        /// <summary>
        /// ブックが存在するか（注文可能な状態で残っているか）を取得する
        /// </summary>
        public void GetBookStatus(long bookID, ref bool isBookExist)
        {
            bookEditHistory history = null;
            pbohResult result = Invoke((PBOrderHelperProviderPortTypeClient client, ref pbohCommon common) =>
                client.getBookStatus(ref common, out history, bookID), false);
            // The book counts as existing only if the code is OK and a history record came back.
            isBookExist = result.code == RESULT_OK && history != null;
        }

        /// <summary>
        /// 注文を取りやめたブックをカートから外す
        /// </summary>
        public void Cancel(AlbumSummary albumSummary)
        {
            int count = 0;
            // The remaining cart count is not used here.
            DeleteCartItemsInternal(new List<long> { long.Parse(albumSummary.BookID) }, ref count);
        }

        /// <summary>
        /// 編集・注文履歴（アルバム一覧）を取得する
        /// </summary>
        public List<AlbumSummary> GetHistory()
        {
            bookEditHistory[] list = null;
            Invoke((PBOrderHelperProviderPortTypeClient client, ref pbohCommon common) => client.getBookEditAndHistoryList(ref common, out list));
            // A null list becomes an empty result.
            return (list ?? new bookEditHistory[0]).Select(x => new AlbumSummary
            {
                BookID = x.bookID.ToString(),
                AlbumName = x.title,
                ProductID = x.productID,
                ProductName = x.productName,
                CreateDateTime = x.createDate,
                EditDateTime = x.editDate,
                ImageURL = x.imageURL,
                IntermediateURL = x.intermediateURL,
                IsCompleteEdit = x.completeFlag,
            }).ToList();
        }

        #endregion

        #region 注文サイト

        /// <summary>注文サイト（国内）のURL</summary>
        public string GetOpenScreenUrl()
        {
            return MyPhotoBox.SpwebEndpointAddress;
        }

        /// <summary>注文サイト（国内）を開くPOSTデータ</summary>
        public string GetOpenScreenPostData(AlbumSummary albumSummary, int dpi)
        {
            // BuildPostData drops null values. With no album, only sessionId and dpi are sent, and
            // sessionId is dropped too before login.
            return BuildPostData("sessionId", _sessionID, "bookId", albumSummary == null ? null : albumSummary.BookID,
                "productId", albumSummary == null ? null : albumSummary.ProductID, "dpi", dpi.ToString());
        }

        /// <summary>注文サイト（海外）のURL</summary>
        public string GetOpenScreenUrl4Global()
        {
            return MyPhotoBox.EndpointAddressGSpweb;
        }

        /// <summary>注文サイト（海外）を開くPOSTデータ</summary>
        public string GetOpenScreenPostData4Global(string orderID, string languageID)
        {
            return BuildPostData("apiKey", MyPhotoBox.APIKey, "orderId", orderID, "languageId", languageID);
        }

        /// <summary>プレビュー画面のURL</summary>
        public string GetPreviewScreenOpenUrl()
        {
            return MyPhotoBox.SpwebPreviewEndpointAddress;
        }

        /// <summary>プレビュー画面を開くPOSTデータ</summary>
        public string GetPreviewScreenPostData(AlbumSummary albumSummary, int dpi)
        {
            return BuildPostData("sessionId", _sessionID, "bookId", albumSummary == null ? null : albumSummary.BookID, "dpi", dpi.ToString());
        }

        /// <summary>注文サイトを開くリクエストヘッダー</summary>
        public string GetOpenScreenHeaders()
        {
            // Written as a raw header line ending in CRLF, for callers that pass headers as text.
            return "Content-Type: application/x-www-form-urlencoded\r\n";
        }

        /// <summary>ブラウザのユーザーエージェントに付ける文字列</summary>
        public string GetUserAgent()
        {
            // GetEntryAssembly can return null when there is no managed entry point, so the
            // executing assembly is used instead.
            AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            // The leading space lets the result be appended to an existing user-agent string,
            // giving " Name/Version".
            return string.Format(" {0}/{1}", name.Name, name.Version);
        }

        /// <summary>注文サイト（海外）の画面名から画面遷移を判定する（該当なしは NoControll）</summary>
        public ScreenFlowID GetScreenFlowID(string url)
        {
            ScreenFlowID id;
            // TryParse also accepts numeric strings such as "99", so IsDefined rejects values that
            // are not declared members. Case is ignored.
            return Enum.TryParse(GetScreenName(url), true, out id) && Enum.IsDefined(typeof(ScreenFlowID), id) ? id : ScreenFlowID.NoControll;
        }

        /// <summary>注文サイト（国内）の画面名から画面IDを判定する（該当なしは Null）</summary>
        public WebScreenID GetScreenID(string url)
        {
            WebScreenID id;
            return Enum.TryParse(GetScreenName(url), true, out id) && Enum.IsDefined(typeof(WebScreenID), id) ? id : WebScreenID.Null;
        }

        #endregion

        #region アップロード

        /// <summary>
        /// 注文データ（ZIP）をアップロードする
        /// </summary>
        /// <returns>中止されたら true</returns>
        public bool Upload(AlbumSummary albumSummary, string zipFilePath)
        {
            // Clears any earlier cancel request, so a cancel made before this call does not stop
            // the new upload.
            _isUploadCancel = false;
            try
            {
                PostMultipart(MyPhotoBox.OrderIFUploadAddress, MyPhotoBox.UploadTimeoutTime, zipFilePath,
                    "sessionId", _sessionID, "bookId", albumSummary.BookID);
                return false;
            }
            catch (ServiceAppException ex) when (ex.ErrorCode == ErrorCode.UploadCancelled)
            {
                // Only cancellation is turned into a return value. Every other failure propagates
                // as an exception.
                return true;
            }
        }

        /// <summary>
        /// サムネイルをアップロードする
        /// </summary>
        public void UploadThumbnail(AlbumSummary albumSummary, string thumbnailPath)
        {
            _isUploadCancel = false;
            PostMultipart(MyPhotoBox.OrderIFUploadThumbnailAddress, MyPhotoBox.TimeoutThumbnailUpload, thumbnailPath,
                "sessionId", _sessionID, "bookId", albumSummary.BookID);
        }

        /// <summary>
        /// 分割したZIPの一片をアップロードする（海外）
        /// </summary>
        public void UploadSplit4Global(string apiKey, string encOrderID, string orderKey, string lineNumber, string splitFilePath)
        {
            // Does not reset _isUploadCancel, so after a cancel every later split upload throws
            // UploadCancelled at once.
            PostMultipart(MyPhotoBox.OrderSplitUploadAddress, MyPhotoBox.TimeoutOrderSplitUpload, splitFilePath,
                "apiKey", apiKey, "orderId", encOrderID, "orderKey", orderKey, "lineNumber", lineNumber);
        }

        /// <summary>
        /// 分割アップロードの完了を通知する（海外）
        /// </summary>
        public void UploadSplitCompletion4Global(string apiKey, string encOrderID, string orderKey, string lineNumber, int splitNum, string zipPath, string encPassword, string tableNo)
        {
            // Sends only form fields, with no file part. zipPath must exist, because its size is
            // read with FileInfo.
            PostMultipart(MyPhotoBox.OrderSplitUploadCompletionAddress, MyPhotoBox.TimeoutOrderSplitUpload, null,
                "apiKey", apiKey, "orderId", encOrderID, "orderKey", orderKey, "lineNumber", lineNumber,
                "splitNum", splitNum.ToString(), "fileName", Path.GetFileName(zipPath),
                "fileSize", new FileInfo(zipPath).Length.ToString(), "password", encPassword, "tableNo", tableNo);
        }

        /// <summary>
        /// 実行中のアップロードを中止する
        /// </summary>
        public void UploadCancel()
        {
            // The flag is set before Abort so that the exception raised by the aborted request is
            // reported as UploadCancelled.
            _isUploadCancel = true;
            // Copies the field into a local first, because PostMultipart's finally block may set
            // it to null at the same moment.
            HttpWebRequest request = _uploadRequest;
            if (request != null)
            {
                request.Abort();
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// A custom delegate is needed because Func cannot take a ref parameter.
        /// </summary>
        private delegate pbohResult ServiceCall(PBOrderHelperProviderPortTypeClient client, ref pbohCommon common);

        /// <summary>
        /// 注文ヘルパーサービスを呼び出す（checkResult なら正常以外の応答を例外にする）
        /// </summary>
        private pbohResult Invoke(ServiceCall call, bool checkResult = true)
        {
            pbohResult result = Call(client =>
            {
                // Each call gets a new pbohCommon carrying the current session id.
                pbohCommon common = new pbohCommon { sessionID = _sessionID };
                return call(client, ref common);
            });
            // This check runs after Call returns, so a bad result code becomes ErrorCode.Server
            // rather than a communication error.
            if (checkResult && result.code != RESULT_OK)
            {
                string message = string.Format("OrderIF error. code:{0} message:{1}", result.code, result.message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.Server, message);
            }
            return result;
        }

        /// <summary>
        /// 注文ヘルパーサービスのクライアントで呼び出す（通信エラーは failure のエラーコードにする）
        /// </summary>
        private T Call<T>(Func<PBOrderHelperProviderPortTypeClient, T> call, ErrorCode failure = ErrorCode.SERVER_CONNECTION_ERROR)
        {
            // Uses transport security only for https endpoints.
            BasicHttpBinding binding = new BasicHttpBinding(MyPhotoBox.OrderIFEndpointAddress.StartsWith("https", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.Name = MyPhotoBox.OrderIFBasicHttpBindingName;
            // A TimeoutTime of 0 or less falls back to 100 seconds for both send and receive.
            binding.SendTimeout = binding.ReceiveTimeout = TimeSpan.FromSeconds(MyPhotoBox.TimeoutTime > 0 ? MyPhotoBox.TimeoutTime : DEFAULT_TIMEOUT_SEC);
            if (Data.Proxy != null && Data.Proxy.Use)
            {
                binding.UseDefaultWebProxy = false;
                // Uses an explicit proxy address and turns off the system default proxy.
                binding.ProxyAddress = new Uri(string.Format("http://{0}:{1}", Data.Proxy.Address, Data.Proxy.Port));
            }
            PBOrderHelperProviderPortTypeClient client = new PBOrderHelperProviderPortTypeClient(binding, new EndpointAddress(MyPhotoBox.OrderIFEndpointAddress));
            // 画面スレッドから呼ばれる。Mono の WCF は応答を呼び出し元の SynchronizationContext に戻すため、
            // 待っている画面スレッドとデッドロックする。呼び出しの間だけ外す
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                T result = call(client);
                // Close on success, Abort on failure. Closing a faulted channel can itself throw.
                client.Close();
                return result;
            }
            catch (ServiceAppException)
            {
                client.Abort();
                // A ServiceAppException passes through unchanged, so its error code is kept rather
                // than replaced by failure.
                throw;
            }
            catch (System.Exception ex)
            {
                client.Abort();
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, failure, "OrderIF communication error.", ex);
            }
            finally
            {
                // Restored in finally, so the caller's context comes back even after an exception.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>
        /// 項目（名前, 値 の順）と任意のファイルを multipart/form-data で POST する
        /// </summary>
        private void PostMultipart(string url, int timeoutSec, string filePath, params string[] fields)
        {
            if (_isUploadCancel)
            {
                // Checked before any connection is opened, so a pending cancel costs no network
                // traffic.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
            }
            // The GUID boundary will not realistically appear in the field values or the file.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // The timeout is in seconds and converted to milliseconds. Values of 0 or less use 100
            // seconds, and the same limit applies to reading and writing the stream.
            request.Timeout = (timeoutSec > 0 ? timeoutSec : DEFAULT_TIMEOUT_SEC) * 1000;
            request.ReadWriteTimeout = request.Timeout;
            // The body is sent in chunks and not buffered, so a large ZIP is never held in memory
            // and Abort can stop it mid-transfer.
            request.AllowWriteStreamBuffering = false;
            request.SendChunked = true;
            if (Data.Proxy != null && Data.Proxy.Use)
            {
                WebProxy proxy = new WebProxy(Data.Proxy.Address, Data.Proxy.Port);
                if (!string.IsNullOrEmpty(Data.Proxy.Account))
                {
                    proxy.Credentials = new NetworkCredential(Data.Proxy.Account, Data.Proxy.Password);
                }
                request.Proxy = proxy;
            }
            // Made visible so that UploadCancel can abort this request.
            _uploadRequest = request;
            try
            {
                using (Stream body = request.GetRequestStream())
                {
                    StringBuilder head = new StringBuilder();
                    // Fields are read as name/value pairs. A trailing name without a value is
                    // ignored, and values are written raw without escaping.
                    for (int i = 0; i + 1 < fields.Length; i += 2)
                    {
                        head.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, fields[i], fields[i + 1]);
                    }
                    if (filePath != null)
                    {
                        // Only the headers of the file part are written here. The file bytes
                        // follow after the text fields.
                        head.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, Path.GetFileName(filePath));
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(head.ToString());
                    body.Write(bytes, 0, bytes.Length);
                    if (filePath != null)
                    {
                        using (FileStream file = File.OpenRead(filePath))
                        {
                            // Reads in 40 KB blocks and checks for cancellation between blocks.
                            byte[] buffer = new byte[40960];
                            int read;
                            while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                if (_isUploadCancel)
                                {
                                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled);
                                }
                                body.Write(buffer, 0, read);
                            }
                        }
                        // The CRLF ends the file part before the closing boundary.
                        body.Write(Encoding.ASCII.GetBytes("\r\n"), 0, 2);
                    }
                    bytes = Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");
                    body.Write(bytes, 0, bytes.Length);
                }
                // GetResponse throws a WebException for error statuses, so only successful
                // statuses reach this log line.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Upload {0}: {1}", url, (int)response.StatusCode));
                }
            }
            catch (ServiceAppException)
            {
                // Rethrown as is, so an UploadCancelled raised above is not rewrapped as an Upload
                // error.
                throw;
            }
            catch (System.Exception ex)
            {
                // Abort makes the stream or GetResponse throw. The flag turns that failure into a
                // cancellation instead of an upload error.
                if (_isUploadCancel)
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UploadCancelled, "Upload cancelled.", ex);
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.Upload, "Upload error. " + url, ex);
            }
            finally
            {
                // Always cleared, so UploadCancel never aborts a request that has already
                // finished.
                _uploadRequest = null;
            }
        }

        /// <summary>
        /// 項目（名前, 値 の順）を URL エンコードした POST データにする（null の項目は除く）
        /// </summary>
        private static string BuildPostData(params string[] fields)
        {
            List<string> pairs = new List<string>();
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                // Pairs with a null value are left out. For example ("a", "x y", "b", null) gives
                // "a=x%20y".
                if (fields[i + 1] != null)
                {
                    // Only the values are escaped; names are used as given.
                    pairs.Add(fields[i] + "=" + Uri.EscapeDataString(fields[i + 1]));
                }
            }
            return string.Join("&", pairs.ToArray());
        }

        /// <summary>
        /// URL の画面名（'#' 以降、なければ最後のパス部分の拡張子なしの名前）
        /// </summary>
        private static string GetScreenName(string url)
        {
            string name = url ?? string.Empty;
            int hash = name.IndexOf('#');
            // Anything after '#' wins, and the path is then ignored. For example
            // "/app/index.html#Confirm" gives "Confirm".
            if (hash >= 0)
            {
                return name.Substring(hash + 1);
            }
            // Removes the query and trailing slashes before taking the last segment. For example
            // "/shop/cart.html?id=5" gives "cart". A null url gives an empty name, which matches
            // no screen.
            name = name.Split('?')[0].TrimEnd('/');
            return Path.GetFileNameWithoutExtension(name.Substring(name.LastIndexOf('/') + 1));
        }

        #endregion
    }
}
