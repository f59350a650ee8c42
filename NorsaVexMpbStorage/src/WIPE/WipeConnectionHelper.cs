/*
 * Wraps a SOAP client (WCF `BasicHttpBinding`) for a remote photo storage service, plus one
 * separate multipart HTTP POST that uploads image files. `ConfigData` must be set first.
 * `StartWipeConnection` then builds the shared `_wipcClient` once and opens a server session.
 * After that, login, capacity, album, image, metadata and hi-res URL queries, and album creation,
 * all go through that client and pass the session id in and back out. Almost every public method
 * catches its own exceptions and returns a numeric code instead: either a `ResultCodeList` value
 * produced by `CovertError` from the server's raw code, or a `StorageCommError` for uploads.
 * Several request objects are instance fields reused across calls, so overlapping calls on one
 * instance overwrite each other's request values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using NorsaVex.MpbStorage.Model;
using NorsaVex.MpbStorage.ServiceReference;
using System.ServiceModel;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using EncryptionTable = ServiceApp.Common.Controller.EncryptionTable;

namespace NorsaVex.MpbStorage.WIPE
{
    public class WipeConnectionHelper
    {
        #region 固有定義
        private NorsaVex.MpbStorage.ServiceReference.TSession _ts = new NorsaVex.MpbStorage.ServiceReference.TSession();
        private NorsaVex.MpbStorage.ServiceReference.closeSession _cs = new NorsaVex.MpbStorage.ServiceReference.closeSession();
        /// <summary>
        /// `Login` refills `_tu_in` on every call and hands it straight to the client. `_login_1`
        /// is only given a reference to it and is not what gets sent.
        /// </summary>
        private NorsaVex.MpbStorage.ServiceReference.login _login_1  = new NorsaVex.MpbStorage.ServiceReference.login();
        private NorsaVex.MpbStorage.ServiceReference.TUser _tu_in = new NorsaVex.MpbStorage.ServiceReference.TUser();
        private NorsaVex.MpbStorage.ServiceReference.loginResponse _lr = new NorsaVex.MpbStorage.ServiceReference.loginResponse();
        /// <summary>
        /// `_tgic` is the request shared by `GetUserCapacity`, `GetUserStorageRootId` and
        /// `GetAlbumList`. Those methods set only the version and session, so its `itemId` keeps
        /// its default. `_tgic2` is a separate object because `GetAlbumImageList` sets an `itemId`,
        /// which would otherwise carry over into those three queries.
        /// </summary>
        private NorsaVex.MpbStorage.ServiceReference.soGetItemContent _sgic = new NorsaVex.MpbStorage.ServiceReference.soGetItemContent();
        private NorsaVex.MpbStorage.ServiceReference.tGetItemContent _tgic = new NorsaVex.MpbStorage.ServiceReference.tGetItemContent();
        private NorsaVex.MpbStorage.ServiceReference.soGetItemContent _sgic2 = new NorsaVex.MpbStorage.ServiceReference.soGetItemContent();
        private NorsaVex.MpbStorage.ServiceReference.tGetItemContent _tgic2 = new NorsaVex.MpbStorage.ServiceReference.tGetItemContent();
        /// <summary>
        /// Stays null until `CreateWipeConnectionInstance` succeeds. Every service method
        /// dereferences it, so calling one before `StartWipeConnection` throws a
        /// `NullReferenceException`, which the general catch turns into `FATAL_ERROR`.
        /// </summary>
        private NorsaVex.MpbStorage.ServiceReference.WipeClient _wipcClient;
        /// <summary>
        /// These values equal the matching `ResultCodeList` members. `CovertError` returns the
        /// `INVALID_SETTING_VALUE` constant directly for its settings group, so the constant and
        /// the enum member must stay equal.
        /// </summary>
        private const int NO_ERROR = 0;
        private const int INVALID_SETTING_VALUE = -1001;
        private const string STORAGE_USED = "storageUsed";
        private const string STORAGE_CAPACITY = "storageCapacity";
        private const string SELECT_ITEM_TYPE_ACCOUNT = "ACCOUNT";
        private const string ALBUM_USEAGE = "albumUsage";
        /// <summary>
        /// `GetAlbumList` keeps an album's top image URL only when the text after the URL's last
        /// '=' equals this suffix.
        /// </summary>
        private const string TOP_IMAGE_SIZE = "ss";

        /// <summary>
        /// `{0}` receives one of the operation labels below and `{1}` the raw server error code
        /// before conversion. For example, a login returning 0 logs "[Comunication]login end (error
        /// code = 0)".
        /// </summary>
        private const string COMUNICATION_LOG_HEADER = "[Comunication]";
        private const string COMUNICATION_LOG_FMT_START = COMUNICATION_LOG_HEADER + "{0} start";
        private const string COMUNICATION_LOG_FMT_END = COMUNICATION_LOG_HEADER + "{0} end (error code = {1})";
        private const string COMUNICATION_LOG_START_SESSION = "start session";
        private const string COMUNICATION_LOG_LOGIN = "login";
        private const string COMUNICATION_LOG_LOGOUT = "logout";
        private const string COMUNICATION_LOG_UPLOAD = "upload";
        private const string COMUNICATION_LOG_DOWNLOAD = "download";
        private const string COMUNICATION_LOG_GET_CAPACITY = "get capacity";
        private const string COMUNICATION_LOG_GET_IMAGE_INFO = "get image info";
        private const string COMUNICATION_LOG_GET_ALBUM_INFO = "get album info";

        /// <summary>
        /// WIPEエラー結果リスト
        /// </summary>
        public enum ResultCodeList
        {
            /// <summary>
            /// Negative codes returned by the int-returning methods. The server's own positive
            /// codes are mapped into these by `CovertError`. `TIMEOUT` and `CONNECTION_ERROR` come
            /// only from the exception handlers, and `CAPACITY_SHORTAGE_ERROR` is what
            /// `StartWipeConnection` reports for an `IOException`.
            /// </summary>
            NO_ERROR                  = 0,      //0:エラーなし
            FATAL_ERROR               = -100,   //-100:その他のエラー
            WIPE_FATAL_ERROR          = -1000,  //-1000:WIPE内部エラー
            INVALID_SETTING_VALUE     = -1001,  //-1001:不正な設定値
            ALREADY_LOGIN             = -1002,  //-1002:ログイン済
            LOGIN_ERROR               = -1003,  //-1003:このユーザーIDでのログイン処理が許可されていない
            USER_CREATE_ERROR         = -1004,  //-1004:ユーザのアカウント作成処理に失敗
            CREDIT_ERROR              = -1005,  //-1005:与信オーソリに失敗 (ユーザアカウント作成時)
            COUPON_ERROR              = -1006,  //-1006:クーポンコードが無効
            ORDER_ERROR               = -1007,  //-1007:有料容量の追加，変更時にWEBアプリケーション注文に失敗
            INVALID_ITEM_ID           = -1008,  //-1008:指定したアイテムのIDが存在しないか，sessionID,operationIDが取得したアイテムへのアクセス権がない
            ALBUM_UPLOAD_ERROR        = -1009,  //-1009:アルバム作成時にアップロード不可のファイルだけがリストで渡されるとき
            INVALID_SESSION_ID        = -1010,  //-1010: 無効なセッションID
            TIMEOUT                   = -5000,  //-5000:タイムアウト
            CONNECTION_ERROR          = -5001,  //-5001:通信エラー
            HTTP_ERROR                = -6000,  //-6000:HTTPエラー
            CAPACITY_SHORTAGE_ERROR   = -7000,  //-7000:アップロードサイズ不足エラー
        }

        /// <summary>
        /// The multipart boundary. It is used both in the `Content-Type` header in
        /// `UploadConnection` and in every part delimiter built by `GetPostData`, so both places
        /// read this one field and any change applies to both together.
        /// </summary>
        private string _boundary = "BOUND";
        #endregion

        #region Server証明書検証用メゾット
        /// <summary>
        /// Server証明書検証用メゾット
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Returns true only when the TLS handshake reported no chain, name or availability
            // errors. When `IgnoreCertification` is set, this method is installed as the
            // process-wide `ServicePointManager` callback, so it also governs the `HttpWebRequest`
            // used by `UploadConnection`.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion

        #region プロパティ <public>
        /// <summary>
        /// Must be assigned before any call. Every service method and the upload read version,
        /// client, timeout and URL values from it, and a null here surfaces as `FATAL_ERROR` or
        /// `UnKnown`.
        /// </summary>
        public ConfigData ConfigData { get; set; }
        #endregion

        #region WIPE接続セッション開始 <public>
        /// <summary>
        /// WIPE接続セッション開始
        /// </summary>
        public int StartWipeConnection(string userId, string password, string proxyAddress, int proxyPort, string proxyAccount, string proxyPassword, out string o_SessionId)
        {
            // Builds the client if needed, then calls `startSession` with client name, version,
            // locale, operator id, client id and protocol version. It returns the converted server
            // code and, only when the raw code is 0, the new session id. Later calls (`Login` and
            // the queries) take that id as `i_SessionId`.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int ret = (int)ResultCodeList.NO_ERROR;
            string out_sessionId = null;

            try
            {
                //WipeConnectionのインスタンスを生成
                ret = CreateWipeConnectionInstance(userId, password, proxyAddress, proxyPort, proxyAccount, proxyPassword);
                // If the client cannot be built, the error code from
                // `CreateWipeConnectionInstance` (`FATAL_ERROR`) is returned with a null session
                // id and the server is never contacted.
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + ")");

                    o_SessionId = out_sessionId;

                    return ret;
                }


                //StarWipeConnectionの最初の開始処理
                TSession ts = new TSession();
                ts.clientName = this.ConfigData.ClientName;
                ts.clientVersion = this.ConfigData.ClientVersion;
                ts.localeID = this.ConfigData.LocalId;
                // The operator id is looked up by retailer code and parsed as an integer. A
                // missing entry or non-numeric text throws, and the throw is reported as
                // `FATAL_ERROR`.
                ts.opID = int.Parse(this.ConfigData.OperatorIds[this.ConfigData.RetailorCode]);
                // XML-serialized proxies omit a value-type field whose matching "Specified" flag
                // is false. Setting these flags makes `opID` and `clientID` actually appear in the
                // request.
                ts.opIDSpecified = true;
                ts.wipeVersion = this.ConfigData.WipeVersion;
                ts.clientID = this.ConfigData.ClientId;
                ts.clientIDSpecified = true;
                TSession result = new TSession();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_START_SESSION));

                // A synchronous SOAP call. `errorCode` is nullable, so a response without it makes
                // `.Value` throw `InvalidOperationException`, which ends up as `FATAL_ERROR`.
                result = this._wipcClient.startSession(ts);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_START_SESSION, result.errorCode.Value));

                // The session id is taken only for raw code 0. `CovertError` also maps 600, 601
                // and unlisted codes to `NO_ERROR`, so for raw 600 this method returns 0 with a
                // null session id.
                if (result.errorCode.Value == (int)ResultCodeList.NO_ERROR)
                {
                    out_sessionId = result.sessionID;
                }

                ret = CovertError(result.errorCode.Value);
            }
            catch (System.IO.IOException exception_message)
            {
                // Any `IOException` during session start is reported as `CAPACITY_SHORTAGE_ERROR`
                // rather than as a connection error.
                ret = (int)ResultCodeList.CAPACITY_SHORTAGE_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + " IOExceptionMessage:" + exception_message.ToString() + ")");
            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                // `EndpointNotFoundException` derives from `CommunicationException`, so its catch
                // must stay above the general communication catch to be reached. Both currently
                // yield `CONNECTION_ERROR`.
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            // Assigned after the try so every path, including each catch, sets the out parameter.
            // It is non-null only after a raw 0 from `startSession`.
            o_SessionId = out_sessionId;

            return ret;
        }
        #endregion

        #region WIPE接続インスタンス生成 <internal>
        /// <summary>
        /// WIPE接続インスタンス生成
        /// </summary>
        public int CreateWipeConnectionInstance(string userId, string password, string proxyAddress, int proxyPort, string proxyAccount, string proxyPassword)
        {
            // Creates `_wipcClient` only when it is still null. Proxy address, port and
            // credentials passed on later calls therefore have no effect once a client exists. If
            // anything throws before the client is assigned, the field stays null and the next
            // call tries again. The `userId` and `password` parameters are not read here.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            string name = "WipeBinding"; //テスト用名
            int ret = (int)ResultCodeList.NO_ERROR;

            try
            {
                // The diagnostic line includes endpoint, timeouts and proxy host and port, but not
                // the proxy account or password.
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "wipeVersion = " + this.ConfigData.WipeVersion
                                        + ", operatorId = " + this.ConfigData.OperatorIds[this.ConfigData.RetailorCode]
                                        + ", clientId = " + this.ConfigData.ClientId
                                        + ", localId = " + this.ConfigData.LocalId
                                        + ", clientVersion = " + this.ConfigData.ClientVersion
                                        + ", clientName = " + this.ConfigData.ClientName
                                        + ", retryCount = " + this.ConfigData.RetryCount.ToString()
                                        + ", retryInterval = " + this.ConfigData.RetryInterval.ToString()
                                        + ", timeoutTime = " + this.ConfigData.TimeoutTime.ToString()
                                        + ", endpoindAddress = " + this.ConfigData.EndpoindAddress
                                        + ", flagIgnoreCertification = " + this.ConfigData.IgnoreCertification.ToString()
                                        + ", proxyAddress = " + proxyAddress
                                        + ", proxyPort = " + proxyPort
                                        );
                // バインディングハンドラの初期化チェック
                if (this._wipcClient == null)
                {
                    //SSLチェック
                    if (this.ConfigData.IgnoreCertification)
                    {
                        // This assignment is process-wide and nothing in this class resets it.
                        // Once set, it stays in force for all later HTTPS connections in the
                        // process.
                        System.Net.ServicePointManager.ServerCertificateValidationCallback
                                   = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                    }

                    //WIPC接続用バインディングハンドラの生成
                    TimeSpan timeout = new TimeSpan(0, 0, this.ConfigData.TimeoutTime);
                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.Name = name;
                    binding.CloseTimeout = timeout;
                    binding.OpenTimeout = timeout;
                    binding.ReceiveTimeout = timeout;
                    TimeSpan sendTimeout = new TimeSpan(0, 0, this.ConfigData.SendTimeoutTime);
                    binding.SendTimeout = sendTimeout;
                    binding.AllowCookies = false;
                    binding.BypassProxyOnLocal = false;
                    binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
                    // 120,000,000 bytes (about 114 MiB) caps a single SOAP message. With
                    // `TransferMode.Buffered`, WCF requires `MaxBufferSize` to equal
                    // `MaxReceivedMessageSize`, so change both together.
                    binding.MaxBufferSize = (int)120000000;
                    binding.MaxBufferPoolSize = 120000000;
                    binding.MaxReceivedMessageSize = 120000000;
                    binding.MessageEncoding = WSMessageEncoding.Text;
                    binding.TextEncoding = Encoding.UTF8;
                    binding.TransferMode = TransferMode.Buffered;
                    binding.UseDefaultWebProxy = false;
                    // Reader quotas bound each deserialized response: at most 8,192 characters per
                    // string, 16,384 array elements and nesting depth 32.
                    binding.ReaderQuotas.MaxDepth = 32;
                    binding.ReaderQuotas.MaxStringContentLength = 8192;
                    binding.ReaderQuotas.MaxArrayLength = 16384;
                    binding.ReaderQuotas.MaxBytesPerRead = 4096;
                    binding.ReaderQuotas.MaxNameTableCharCount = 16384;
                    binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                    //プロキシのユーザ認証設定
                    if (string.IsNullOrEmpty(proxyAccount) == false && string.IsNullOrEmpty(proxyPassword) == false)
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                    }
                    else
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                    }
                    binding.Security.Transport.Realm = "";
                    // These message-security settings are consulted only by the message-based
                    // security modes, and the scheme check below picks either None or Transport.
                    binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
                    binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

                    //URIチェック
                    EndpointAddress address = new EndpointAddress(this.ConfigData.EndpoindAddress);

                    //プロキシ接続先
                    if (string.IsNullOrEmpty(proxyAddress) == false)
                    {
                        string proxyAddressInternal = "http://" + proxyAddress + ":" + proxyPort + "/";
                        Uri proxyAddressInternalUri = new Uri(proxyAddressInternal);
                        binding.ProxyAddress = proxyAddressInternalUri;
                    }

                    String[] spStr = this.ConfigData.EndpoindAddress.Split(new Char[] { ':' });
                    if ("http" == spStr[0])
                    {
                        binding.Security.Mode = BasicHttpSecurityMode.None;
                    }
                    else if ("https" == spStr[0])
                    {
                        binding.Security.Mode = BasicHttpSecurityMode.Transport;
                    }
                    else
                    {
                        throw new Exception();
                    }

                    //WIPCアクセス用インスタンスの生成
                    this._wipcClient = new WipeClient(binding, address);

                    //プロキシのユーザ認証設定
                    if (!string.IsNullOrEmpty(proxyAccount) && !string.IsNullOrEmpty(proxyPassword))
                    {
                        // Stores the proxy account in the client's user-name credentials, under
                        // the same both-non-empty condition that chose the Basic proxy credential
                        // type above.
                        _wipcClient.ClientCredentials.UserName.UserName = proxyAccount;
                        _wipcClient.ClientCredentials.UserName.Password = proxyPassword;
                    }
                }
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "StartWipeConnection(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region WIPE接続セッション終了 <public>
        /// <summary>
        /// WIPE接続セッション終了
        /// </summary>
        public int EndWipeConnection(string i_SessionId)
        {
            // Sends `closeSession` with the protocol version and the given session id, and returns
            // the converted server code. The WCF client itself is neither closed nor cleared, so
            // `_wipcClient` remains usable for a later `StartWipeConnection`. There is no separate
            // `IOException` handler here, so such errors land in `FATAL_ERROR`.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            int ret = (int)ResultCodeList.NO_ERROR;

            try
            {

                TSession ts = new TSession();
                TSession ret_result = new TSession();

                ts.wipeVersion = this.ConfigData.WipeVersion;
                ts.sessionID = i_SessionId;

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_LOGOUT));

                // Uses the client built by `StartWipeConnection`. Without it this throws a
                // `NullReferenceException`, reported as `FATAL_ERROR`.
                ret_result = this._wipcClient.closeSession(ts);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_LOGOUT, ret_result.errorCode.Value));


                //結果変換
                ret = CovertError(ret_result.errorCode.Value);
            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "EndWipeConnection(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "EndWipeConnection(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "EndWipeConnection(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "EndWipeConnection(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region WIPEログイン <public>
        /// <summary>
        /// WIPEログイン
        /// </summary>
        public int Login(string userId, string password, string i_SessionId, ref WipeUserInfo userInfo, out string o_SessionId)
        {
            // Logs in with e-mail and password on an existing session. On success it echoes the
            // input session id back rather than taking one from the response, and replaces
            // `userInfo` with the name and first address from the server. The password is not
            // copied into `userInfo`, and `UploadFile` later reads `userInfo.Password` and
            // `UserID`, so the caller must fill those.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int ret = (int)ResultCodeList.NO_ERROR;
            string out_sessionId = null;
            TUser ta = null;

            try
            {
                _tu_in.wipeVersion = this.ConfigData.WipeVersion;
                _tu_in.sessionID = i_SessionId;
                _tu_in.EMailAddress = userId;
                _tu_in.password = password;
                // Only the wrapper is filled here. The client call below is given `_tu_in`
                // directly.
                _login_1.TUser_1 = _tu_in;

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_LOGIN));

                ta = this._wipcClient.login(_tu_in);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_LOGIN, ta.errorCode.Value));

                ret = CovertError(ta.errorCode.Value);
                if (ret == (int)ResultCodeList.NO_ERROR)
                {
                    // The session id handed back is the one passed in. A mapped-success code such
                    // as raw 601 also passes this check.
                    out_sessionId = i_SessionId;
                }

                // `userInfo` is replaced only on success, so on failure the caller's object is
                // left as it was. `addresses[0]` must exist: a null or empty address array throws
                // and gives `FATAL_ERROR`, while `o_SessionId` already holds the input id.
                if (ret == (int)ResultCodeList.NO_ERROR && ta != null)
                {
                    WipeUserInfo user = new WipeUserInfo();
                    user.UserFirstName = ta.firstname;
                    user.UserLastName = ta.lastname;
                    user.Address1 = ta.addresses[0].stateProvince;
                    user.Address2 = ta.addresses[0].city;
                    user.Address3 = ta.addresses[0].street;
                    user.PhoneNumber = ta.addresses[0].phoneNumber;
                    user.PostNumber = ta.addresses[0].zipCode;
                    userInfo = user;
                }

            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "Login(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "Login(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "Login(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "Login(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            o_SessionId = out_sessionId;
            return ret;
        }
        #endregion

        #region ユーザ容量取得 <public>
        /// <summary>
        /// ユーザ容量取得
        /// </summary>
        public int GetUserCapacity(string[] storageType, out UserCapacityContainer userCapacityContainer, string i_SessionId, out string o_SessionId)
        {
            // One `soGetItemContent` call fetches the item tree. The method finds the top-level
            // item titled `storageType[0]`, then that item's first sub-item of type "ACCOUNT", and
            // reads its "storageUsed" and "storageCapacity" metadata as longs. Only element 0 of
            // `storageType` is used.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            int ret = (int)ResultCodeList.NO_ERROR;
            int loopSTCount = 0;
            int subItemCount = 0;
            int loopCount = 0;
            // `loopST` never changes, so later entries of `storageType` are ignored. An empty
            // array throws when the first item is compared, which gives `FATAL_ERROR`.
            int loopST = 0;
            UserCapacityContainer result = null;
            string out_sessionId = null;

            try
            {
                _tgic.wipeVersion = this.ConfigData.WipeVersion;
                _tgic.sessionID = i_SessionId;

                tItemContent opt = new tItemContent();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_GET_CAPACITY));

                opt = this._wipcClient.soGetItemContent(_tgic);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_GET_CAPACITY, opt.errorCode.Value));

                ret = CovertError(opt.errorCode.Value);
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    // `AccessViolationException` serves only as a jump to its own catch. That
                    // catch leaves `ret` unchanged, so the caller gets the converted code, for
                    // example raw 3 → `INVALID_SESSION_ID`, with a null container and null session
                    // id.
                    throw new AccessViolationException();
                }
                if (ret == (int)ResultCodeList.NO_ERROR)
                {
                    out_sessionId = opt.sessionID;
                }

                //ストレージ容量取得
                for (loopSTCount = 0; loopSTCount < opt.items.Length; loopSTCount++)
                {
                    if (opt.items[loopSTCount].title == storageType[loopST])
                    {
                        break;
                    }
                }
                //ACCOUNT取得
                for (subItemCount = 0; subItemCount < opt.items[loopSTCount].subItems.Length; subItemCount++)
                {
                    if (opt.items[loopSTCount].subItems[subItemCount].itemType == SELECT_ITEM_TYPE_ACCOUNT)
                    {
                        break;
                    }
                }

                //UserCapacityContainerのインスタンス化
                result = new UserCapacityContainer();

                //使用量と容量を取得
                for (loopCount = 0; loopCount < opt.items[loopSTCount].subItems[subItemCount].metaData.Length; loopCount++)
                {
                    // Names are matched exactly. If a name repeats, the last occurrence wins
                    // because the loop does not break.
                    if (opt.items[loopSTCount].subItems[subItemCount].metaData[loopCount].name == STORAGE_USED)
                    {
                        result.StorageUsed = long.Parse(opt.items[loopSTCount].subItems[subItemCount].metaData[loopCount].value);
                    }
                    else if (opt.items[loopSTCount].subItems[subItemCount].metaData[loopCount].name == STORAGE_CAPACITY)
                    {
                        result.StorageCapacity = long.Parse(opt.items[loopSTCount].subItems[subItemCount].metaData[loopCount].value);
                    }
                }

            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetUserCapacity(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetUserCapacity(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetUserCapacity(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (AccessViolationException exeption_message)
            {
                //WIPEのエラーメッセージ
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetUserCapacity(ErrorCode:" + ret + "AccessViolationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetUserCapacity(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            userCapacityContainer = result;
            o_SessionId = out_sessionId;
            return ret;
        }
        #endregion

        #region ユーザのアイテム取得 <public>
        /// <summary>
        /// ユーザのアイテム情報を取得します
        /// </summary>
        public int GetUserStorageRootId(string[] storageType, out String userStorageRootId, string i_SessionId, out string o_SessionId)
        {
            // Uses the same lookup as `GetUserCapacity`: the top item titled `storageType[0]`,
            // then its first "ACCOUNT" sub-item. It returns that sub-item's item id. `CreateAlbum`
            // sends an id of this kind as `parentItemId`. The communication log uses the "upload"
            // label for this query.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            int ret = (int)ResultCodeList.NO_ERROR;
            int loopCount = 0;
            int subItemCount = 0;
            int loopST = 0;
            String wKItemID = null;
            string out_sessionId = null;

            try
            {
                _tgic.wipeVersion = this.ConfigData.WipeVersion;
                _tgic.sessionID = i_SessionId;

                tItemContent opt = new tItemContent();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_UPLOAD));

                opt = this._wipcClient.soGetItemContent(_tgic);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_UPLOAD, opt.errorCode.Value));

                ret = CovertError(opt.errorCode.Value);
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    throw new AccessViolationException();
                }
                if (ret == (int)ResultCodeList.NO_ERROR)
                {
                    out_sessionId = opt.sessionID;
                }

                //ストレージ容量取得
                for (loopCount = 0; loopCount < opt.items.Length; loopCount++)
                {
                    if (opt.items[loopCount].title == storageType[loopST])
                    {
                        break;
                    }
                }
                //ACCOUNT取得
                for (subItemCount = 0; subItemCount < opt.items[loopCount].subItems.Length; subItemCount++)
                {
                    if (opt.items[loopCount].subItems[subItemCount].itemType == SELECT_ITEM_TYPE_ACCOUNT)
                    {
                        break;
                    }
                }
                // Reached only when both searches matched, or when the index ends at the array
                // length and this line throws → `FATAL_ERROR` with a null id but a set session id.
                wKItemID = opt.items[loopCount].subItems[subItemCount].itemId;

            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (AccessViolationException exeption_message)
            {
                //WIPEのエラーメッセージ
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "AccessViolationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            o_SessionId = out_sessionId;
            userStorageRootId = wKItemID;
            return ret;
        }
        #endregion

        #region アルバムリスト取得 <public>
        /// <summary>
        /// アルバムリスト取得
        /// </summary>
        public int GetAlbumList(string[] storageType, out AlbumListContainer[] albumListContainer, string i_SessionId, out string o_SessionId)
        {
            // Locates the "ACCOUNT" sub-item the same way as `GetUserCapacity`, then treats each
            // of its children as an album. Each child's id, title, sort index, first thumbnail
            // URL, creation time and "albumUsage" metadata are copied into one
            // `AlbumListContainer`.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            int ret = (int)ResultCodeList.NO_ERROR;
            int loopCount = 0;
            int subItemCount = 0;
            int subItemAlbumCount = 0;
            int subItemMetaDataCount = 0;
            int loopST = 0;
            AlbumListContainer[] albumList = null;
            string out_sessionId = null;

            try
            {
                _tgic.wipeVersion = this.ConfigData.WipeVersion;
                _tgic.sessionID = i_SessionId;
                // The wrapper is filled, but the call below passes `_tgic` itself.
                _sgic.TGetItemContent_1 = _tgic;

                tItemContent opt = new tItemContent();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_GET_ALBUM_INFO));

                opt = this._wipcClient.soGetItemContent(_tgic);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_GET_ALBUM_INFO, opt.errorCode.Value));

                ret = CovertError(opt.errorCode.Value);
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    throw new AccessViolationException();
                }
                // Set whenever the converted code is success, which also covers raw codes such as
                // 600 or unlisted values that `CovertError` maps to 0.
                out_sessionId = opt.sessionID;

                //ストレージ容量取得
                for (loopCount = 0; loopCount < opt.items.Length; loopCount++)
                {
                    if (opt.items[loopCount].title == storageType[loopST])
                    {
                        break;
                    }
                }
                //ACCOUNT取得
                for (subItemCount = 0; subItemCount < opt.items[loopCount].subItems.Length; subItemCount++)
                {
                    if (opt.items[loopCount].subItems[subItemCount].itemType == SELECT_ITEM_TYPE_ACCOUNT)
                    {
                        break;
                    }
                }

                //AlbumListContainerのインスタンス化
                albumList = new AlbumListContainer[opt.items[loopCount].subItems[subItemCount].subItemsCount.Value];

                //アルバム情報を格納
                for (subItemAlbumCount = 0; subItemAlbumCount < opt.items[loopCount].subItems[subItemCount].subItemsCount; subItemAlbumCount++)
                {
                    // Each album reads `sortIndex.Value` and `thumbnails[0]`. A null sort index or
                    // an album with no thumbnails throws, ending the whole listing with
                    // `FATAL_ERROR`.
                    albumList[subItemAlbumCount] = new AlbumListContainer();
                    //アルバムID
                    albumList[subItemAlbumCount].AlbumId = opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].itemId;
                    //アルバム名
                    albumList[subItemAlbumCount].AlbumName = opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].title;
                    //アルバムの表示順
                    albumList[subItemAlbumCount].AlbumSortIndex = opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].sortIndex.Value;
                    //アルバム表示画像
                    albumList[subItemAlbumCount].AlbumTopImage = opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].thumbnails[0].url;
                    //アルバム作成日
                    albumList[subItemAlbumCount].CreateDateTime = opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].tsCreated;

                    //結果変数宣言
                    string[] spStr = albumList[subItemAlbumCount].AlbumTopImage.Split(new Char[] { '=' });

                    //URL最後 = 後ろの英字を取得する
                    if (spStr[spStr.Length - 1] != TOP_IMAGE_SIZE)
                    {
                        albumList[subItemAlbumCount].AlbumTopImage = null;
                    }

                    //用途
                    for (subItemMetaDataCount = 0; subItemMetaDataCount < opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].metaData.Length; subItemMetaDataCount++)
                    {
                        // The first "albumUsage" entry is taken and the scan stops. An album
                        // without one keeps `AlbumType` null.
                        if (opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].metaData[subItemMetaDataCount].name == ALBUM_USEAGE)
                        {
                            albumList[subItemAlbumCount].AlbumType = opt.items[loopCount].subItems[subItemCount].subItems[subItemAlbumCount].metaData[subItemMetaDataCount].value;
                            break;
                        }
                    }
                }

            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (AccessViolationException exeption_message)
            {
                //WIPEのエラーメッセージ
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "AccessViolationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumListAndUserCapacity(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            albumListContainer = albumList;
            o_SessionId = out_sessionId;
            return ret;
        }
        #endregion

        #region アルバム詳細を取得 <public>
        /// <summary>
        /// アルバム内の画像の情報を取得します
        /// </summary>
        public int GetAlbumImageList(string i_SessionId, string albumId, out AlbumImageListContainer[] albumImageList)
        {
            // Lists the images inside one album by requesting `soGetItemContent` with the album
            // id, and copies each item's id, sort index, title and three thumbnail sizes. A null
            // `albumId` returns `NO_ERROR` with a null list without contacting the server. Unlike
            // the other queries, no session id is handed back.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            int i_albumInfoCount = 0;

            int ret = (int)ResultCodeList.NO_ERROR;
            AlbumImageListContainer[] result = null;

            if (albumId == null)
            {
                result = null;
                ret = (int)ResultCodeList.NO_ERROR;
                albumImageList = result;
                return ret;
            }

            try
            {
                _tgic2.wipeVersion = this.ConfigData.WipeVersion;
                _tgic2.sessionID = i_SessionId;
                // Only `_tgic2` carries an item id. Keeping it off `_tgic` leaves the
                // account-level queries unaffected.
                _tgic2.itemId = albumId;
                _sgic2.TGetItemContent_1 = _tgic2;

                tItemContent opt = new tItemContent();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_GET_IMAGE_INFO));

                opt = this._wipcClient.soGetItemContent(_tgic2);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_GET_IMAGE_INFO, opt.errorCode.Value));

                ret = CovertError(opt.errorCode.Value);
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    throw new AccessViolationException();
                }

                // A null `items` array yields `NO_ERROR` with a null list. A non-null empty array
                // yields an empty list, so callers can tell the two apart.
                if (opt.items == null)
                {
                    result = null;
                }
                else
                {
                    //結果の中身をコンテナークラスに格納してフォームに返却する
                    result = new AlbumImageListContainer[opt.items.Length];

                    for (i_albumInfoCount = 0; i_albumInfoCount < opt.items.Length; i_albumInfoCount++)
                    {
                        //開始
                        result[i_albumInfoCount] = new AlbumImageListContainer();
                        result[i_albumInfoCount].ImageId = opt.items[i_albumInfoCount].itemId;
                        result[i_albumInfoCount].ImageSortIndex = opt.items[i_albumInfoCount].sortIndex.Value;
                        result[i_albumInfoCount].Name = opt.items[i_albumInfoCount].title;

                        // Thumbnails are assigned by position: first small, second middle, third
                        // large. When fewer exist, `MoveNext` returns false and the previous
                        // thumbnail is reused. With one thumbnail, all three sizes get the same
                        // URL. With none, `thumbnailInfo` stays null and the next line throws →
                        // `FATAL_ERROR`.
                        IEnumerator thumbnailEnumerator = opt.items[i_albumInfoCount].thumbnails.GetEnumerator();
                        tThumbnail thumbnailInfo = null;
                        thumbnailInfo = thumbnailEnumerator.MoveNext() ? (tThumbnail)thumbnailEnumerator.Current : thumbnailInfo;
                        result[i_albumInfoCount].SmallThumbnailUrl = thumbnailInfo.url;
                        // Height and width are nullable on the wire, so a missing value throws at
                        // `.Value` and fails the whole list.
                        result[i_albumInfoCount].SmallHeight = thumbnailInfo.height.Value;
                        result[i_albumInfoCount].SmallWidth = thumbnailInfo.width.Value;

                        thumbnailInfo = thumbnailEnumerator.MoveNext() ? (tThumbnail)thumbnailEnumerator.Current : thumbnailInfo;
                        result[i_albumInfoCount].MiddleThumbnailUrl = thumbnailInfo.url;
                        result[i_albumInfoCount].MiddleHeight = thumbnailInfo.height.Value;
                        result[i_albumInfoCount].MiddleWidth = thumbnailInfo.width.Value;

                        thumbnailInfo = thumbnailEnumerator.MoveNext() ? (tThumbnail)thumbnailEnumerator.Current : thumbnailInfo;
                        result[i_albumInfoCount].LargeThumbnailUrl = thumbnailInfo.url;
                        result[i_albumInfoCount].LargeHeight = thumbnailInfo.height.Value;
                        result[i_albumInfoCount].LargeWidth = thumbnailInfo.width.Value;
                    }
                }
            }
            catch (System.ServiceModel.FaultException exeption_message)
            {
                // `FaultException` derives from `CommunicationException`, so it must be caught
                // first. A SOAP fault here is reported as `INVALID_ITEM_ID` rather than as a
                // connection error.
                ret = (int)ResultCodeList.INVALID_ITEM_ID;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumImageList(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumImageList(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumImageList(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumImageList(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (AccessViolationException exeption_message)
            {
                //WIPEのエラーメッセージ
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumImageList(ErrorCode:" + ret + "AccessViolationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetAlbumImageList(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            albumImageList = result;
            return ret;
        }
        #endregion

        #region METADATAを取得 <public>
        /// <summary>
        /// METADATAを取得
        /// </summary>
        public int GetMetaData(string i_SessionId, ref List<ImageInfo> ref_imageInfoList, out string o_SessionId)
        {
            // Sends the ids of every entry in `ref_imageInfoList` in one `soGetItemData` request
            // filtered to "META_DATA", then lets `SetMetaData` write width, height, date taken and
            // camera fields back into the matching `ImageInfo` objects. The list itself is not
            // replaced, only its elements are updated.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int ret = (int)ResultCodeList.NO_ERROR;
            // Created before the try so the session id can be read after the try. If the call
            // throws, this empty object remains and `o_SessionId` is null.
            tItemData data = new tItemData();

            try
            {
                tGetItemData getItemData = new tGetItemData();

                getItemData.sessionID = i_SessionId;
                getItemData.wipeVersion = this.ConfigData.WipeVersion;

                ArrayList metaDataRequestList = new ArrayList();
                // Ids are collected in list order. A null list throws here and is reported as
                // `FATAL_ERROR`.
                foreach (ImageInfo ImageInfo in ref_imageInfoList)
                {
                    metaDataRequestList.Add(ImageInfo.Id);
                }

                string[] metaDataRequestIdArray = (string[])metaDataRequestList.ToArray(typeof(string));
                getItemData.itemIds = metaDataRequestIdArray;
                tFilter ft = new tFilter();
                // A single filter asks the server for metadata only, and `SetMetaData` reads only
                // the `metaData` of each returned item.
                ft.filterType = "META_DATA";
                tFilter[] filtersArray = { ft };
                getItemData.itemDataFilters = filtersArray;

                data = this._wipcClient.soGetItemData(getItemData);

                ret = CovertError(data.errorCode.Value);
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    throw new AccessViolationException();
                }

                //アイテムからイメージ情報を取り出す
                SetMetaData(ref ref_imageInfoList, data);

            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetMetaData(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetMetaData(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetMetaData(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (AccessViolationException exeption_message)
            {
                //WIPEのエラーメッセージ
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetMetaData(ErrorCode:" + ret + "AccessViolationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetMetaData(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            // Taken from the response whenever one arrived, including responses whose code
            // converted to an error.
            o_SessionId = data.sessionID;
            return ret;
        }
        #endregion

        #region アルバム作成 <internal>
        /// <summary>
        /// アルバム作成
        /// </summary>
        public int CreateAlbum(string i_SessionId, string createAlbumName, String userItemId, out String createdAlbumId, out string o_SessionId)
        {
            // Creates an item of type "ALBUM" with the given title under `userItemId` via
            // `soCreateItem`. On success it returns the new item's id and the session id from the
            // response.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int ret = (int)ResultCodeList.NO_ERROR;
            string itemType = "ALBUM";
            string out_sessionId = null;
            string out_createdAlbumId = null;

            try
            {
                tItem item = new tItem();
                item.itemType = itemType;
                item.title = createAlbumName;

                // The local variable here shares its name with the `tItem` type. It holds the
                // request: version, session, the new item and `parentItemId`.
                tCreateItem tItem = new tCreateItem();
                soCreateItem createName = new soCreateItem();
                tItem.wipeVersion = this.ConfigData.WipeVersion;
                tItem.sessionID = i_SessionId;
                tItem.item = item;
                tItem.parentItemId = userItemId;
                createName.TCreateItem_1 = tItem;
                tCreateItemResult opt = new tCreateItemResult();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_UPLOAD));

                opt = this._wipcClient.soCreateItem(tItem);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_UPLOAD, opt.errorCode.Value));

                ret = CovertError(opt.errorCode.Value);
                if (ret != (int)ResultCodeList.NO_ERROR)
                {
                    throw new AccessViolationException();
                }
                out_sessionId = opt.sessionID;
                // A success response without an `item` throws here → `FATAL_ERROR`, while
                // `o_SessionId` has already been filled.
                out_createdAlbumId = opt.item.itemId;
            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "CreateAlbum(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "CreateAlbum(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "CreateAlbum(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (AccessViolationException exeption_message)
            {
                //WIPEのエラーメッセージ
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "CreateAlbum(ErrorCode:" + ret + "AccessViolationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "CreateAlbum(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            o_SessionId = out_sessionId;
            createdAlbumId = out_createdAlbumId;
            return ret;
        }
        #endregion

        #region ファイルアップロード(フォーム内) <public>
        /// <summary>
        /// ファイルアップロード(フォーム内)
        /// </summary>
        public StorageCommError UploadFile(WipeUserInfo userInfo, string albumId, string i_SessionId, string filePath, string fileName, StorageInfo storageInfo)
        {
            // Reads the file into memory, computes a 16-bit additive checksum over it, and
            // encrypts the user's password with a randomly chosen encoding table. It then posts
            // everything to `AppServerUrl` through `UploadConnection`. Any step that fails returns
            // at once. Read and checksum failures report `UnKnown`, while encryption and upload
            // failures pass on their own `StorageCommError`.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            //変数宣言
            StorageCommError ret = StorageCommError.Success;

            try
            {
                //ファイルのチェックサム算出
                byte[] binaryImageBuffer;
                // The file is read before anything else, so a missing or unreadable file fails
                // without contacting the server.
                if (!GetFileByteArray(filePath, out binaryImageBuffer))
                {
                    ret = StorageCommError.UnKnown;
                    return ret;
                }
                int checkSum;
                if (!GetCheckSum(binaryImageBuffer, out checkSum))
                {
                    ret = StorageCommError.UnKnown;
                    return ret;
                }

                //暗号化パスワードの作成
                string encPassword, tableNo;
                // Reads `userInfo.Password`, which `Login` does not set. A null `userInfo` throws
                // here and is reported as `UnKnown`.
                ret = EncryptionPassword(userInfo.Password, out encPassword, out tableNo);

                if (ret != StorageCommError.Success)
                {
                    return ret;
                }

                //サーバ接続
                ret = UploadConnection(userInfo, albumId, i_SessionId, filePath, fileName, encPassword, tableNo, checkSum, binaryImageBuffer, storageInfo);

                if (ret != StorageCommError.Success)
                {
                    return ret;
                }
            }
            catch (Exception exception_message)
            {
                ret = StorageCommError.UnKnown;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region サーバーから返却されたHTMLからsessionIdを取得 <private>
        /// <summary>
        /// サーバーから返却されたHTMLからsessionIdを取得
        /// </summary>
        private int GetServerResponse(String xmlData, ref String sessionIdFromWipe, ref String resultCodeFromWipe)
        {
            // Splits the upload response on line breaks, the literal words "sessionId" and
            // "resultCode", and angle brackets, then takes pieces 7 and 13 by position. The
            // response's exact layout therefore decides what lands in each output.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int ret = (int)ResultCodeList.NO_ERROR;

            try
            {
                String[] data = xmlData.Split(new String[] { "\r\n", "sessionId", "resultCode", "<", ">", "</" }, StringSplitOptions.None);
                sessionIdFromWipe = data[7];
                resultCodeFromWipe = data[13];
            }
            catch (Exception exception_message)
            {
                // On a short response the index throws, the session id becomes null, and the
                // result-code reference is left as the caller set it. `ret` still returns
                // `NO_ERROR`, so the caller continues and meets the untouched code value.
                sessionIdFromWipe = null;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region 画像ファイルをbyte配列で取得  <private>
        /// <summary>
        ///  画像ファイルをbyte配列で取得
        /// </summary>
        private bool GetFileByteArray(string filename, out byte[] fileByteArray)
        {
            // Reads the whole file into one array. Any exception (missing file, access denied, a
            // length beyond `int` range) returns false with a null array instead of throwing.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            bool ret = true;
            byte[] buffer = null;
            FileStream stream = null;
            fileByteArray = null;

            try
            {
                stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                fileByteArray = buffer;
            }
            catch
            {
                ret = false;
            }
            finally
            {
                if (stream != null)
                {
                    // Closed in the `finally` so the file handle is released on both the success
                    // path and the failure path.
                    stream.Close();
                    stream = null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region チェックサムを算出する <private>
        /// <summary>
        /// チェックサムを算出する
        /// </summary>
        private bool GetCheckSum(byte[] bynaryImage, out int checkSum)
        {
            // Adds every byte into an int and subtracts 65536 whenever the sum passes 65535, which
            // keeps the result in 0–65535 (the byte sum modulo 65536). For example, a running
            // 65500 plus a byte of 200 gives 65700, reduced to 164. An empty file yields 0.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int currentPoint = 0;
            int result = 0;
            bool ret = true;

            try
            {
                for (currentPoint = 0; currentPoint < bynaryImage.Length; currentPoint++)
                {
                    result += bynaryImage[currentPoint];
                    // A single byte adds at most 255, so one subtraction always brings the sum
                    // back under 65536.
                    if (65535 < result)
                    {
                        result -= 65536;
                    }
                }
            }
            catch (Exception exception_message)
            {
                ret = false;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            checkSum = result;

            return ret;
        }
        #endregion

        #region POSTデータを作成する <private>
        /// <summary>
        /// POSTデータを作成する
        /// </summary>
        private String GetPostData(string name, string value)
        {
            //結果変数宣言
            string result = null;

            //ポストデータ作成
            result = "--" + _boundary + "\r\n"
                         + "Content-Disposition: form-data; name=\"" + name + "\"" + "Content-Type: text/plain; charset=Shift_JIS" + "\r\n"
                         + "\r\n"
                         + value + "\r\n";

            // For `name` "tableNo" and `value` "3", the part starts "--BOUND\r\n" and ends
            // "3\r\n". A null value concatenates as empty text.
            return result;
        }
        #endregion

        #region パスワードの暗号化 <private>
        /// <summary>
        /// パスワードの暗号化
        /// </summary>
        private static StorageCommError EncryptionPassword(string password, out string encPassword, out string tableNum)
        {
            // Encrypts the password with AES in ECB mode under the key bytes from `SeacretKey`. It
            // then turns the ciphertext into text, three bytes to four characters, using one of
            // `EncryptionTable`'s alphabets picked at random. The chosen table's index is returned
            // as `tableNum` so it can be posted with the password. This method is static and reads
            // no instance state.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError ret = StorageCommError.Success;

            int pos = 0;

            StringBuilder uncodedPassword = new StringBuilder();
            try
            {
                //共有鍵情報の初期化
                byte[] key;
                byte[] iv;
                // `RijndaelManaged` defaults to a 128-bit block with PKCS7 padding. In ECB mode
                // the IV passed to `CreateEncryptor` is ignored, and the random key generated here
                // is replaced before use.
                RijndaelManaged aes = new RijndaelManaged();
                aes.Mode = CipherMode.ECB;
                key = aes.Key;
                iv = aes.IV;

                //暗号化テーブルの作成
                EncryptionTable encryptionTable = new EncryptionTable();

                //秘密鍵情報獲得
                SeacretKey seacretKey = new SeacretKey();

                //暗号化
                byte[] originalPassword = Encoding.GetEncoding("ISO-8859-1").GetBytes(password);
                // The secret key is copied into a new array that becomes the encryption key. Its
                // length must be a valid AES key size, otherwise `CreateEncryptor` throws and the
                // method returns `UnKnown`.
                byte[] secKeyByte = new byte[seacretKey.SECKEY.Length];
                Buffer.BlockCopy(seacretKey.SECKEY, 0, secKeyByte, 0, seacretKey.SECKEY.Length);
                key = secKeyByte;
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, aes.CreateEncryptor(key, iv),
                    CryptoStreamMode.Write);

                cStream.Write(originalPassword, 0, originalPassword.Length);
                // Closing the `CryptoStream` writes the final padded block. Reading `mStream`
                // before this point would miss it.
                cStream.Close();
                byte[] encVal = mStream.ToArray();
                mStream.Close();

                //パスワードのエンコード
                string[] encryptionTables = encryptionTable.TABLE;

                Random rand = new Random();
                // `Next`'s upper bound is exclusive, so `pos` is always a valid table index. A
                // 4-table array gives 0 to 3.
                pos = rand.Next(0, encryptionTables.Length);
                string encryptionTableStr = encryptionTables[pos];

                int b1, b2, b3;
                int point = 0;
                // Each pass consumes up to three bytes. A 5-character password pads to one 16-byte
                // block, so `tmpsize` runs 16, 13, 10, 7, 4, 1: five full groups give 20
                // characters, and the last single byte gives two characters plus "==", 24 in all.
                for (int tmpsize = encVal.Length; tmpsize > 0; tmpsize -= 3)
                {
                    b1 = encVal[point++];

                    int next;
                    if (tmpsize <= 1)
                    {
                        next = 0;
                    }
                    else
                    {
                        next = encVal[point++];
                    }
                    b2 = next;
                    //文字列１で４文字生成
                    uncodedPassword.Append(encryptionTableStr[(b1 >> 2)]);
                    // The 24 bits of a group are cut into four 6-bit indexes into the chosen
                    // table: top 6 bits of b1; low 2 of b1 with high 4 of b2; low 4 of b2 with
                    // high 2 of b3; low 6 of b3.
                    uncodedPassword.Append(encryptionTableStr[((b1 & 3) << 4) | ((b2 & 0xf0) >> 4)]);

                    if (tmpsize > 2)
                    {
                        b3 = encVal[point++];
                        uncodedPassword.Append(encryptionTableStr[((b2 & 0xf) << 2) | ((b3 & 0xc0) >> 6)]);
                        uncodedPassword.Append(encryptionTableStr[(b3 & 0x3f)]);
                    }
                    else if (tmpsize == 2)
                    {
                        uncodedPassword.Append(encryptionTableStr[(b2 & 0xf) << 2]);
                        // With two bytes left, three characters are produced and one '=' pads the
                        // group to four. With one byte left, two characters and "==" are produced.
                        uncodedPassword.Append('=');
                    }
                    else
                    {
                        uncodedPassword.Append("==");
                    }
                }
            }
            catch (Exception exception_message)
            {
                ret = StorageCommError.UnKnown;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.Message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            // Both outs are assigned even after an exception. In that case the caller gets
            // `UnKnown` together with whatever partial text was built.
            tableNum = pos.ToString();
            encPassword = uncodedPassword.ToString();

            return ret;
        }
        #endregion

        #region 画像ファイルアップロード <private>
        /// <summary>
        /// 画像ファイルアップロード
        /// </summary>
        private StorageCommError UploadConnection(WipeUserInfo userInfo, string albumId, string i_SessionId,
            string filePath, string upfileName, string encPassword, string tableNo, int checkSum, byte[] binaryImage, StorageInfo storageInfo)
        {
            // Posts a `multipart/form-data` body to `AppServerUrl`: text parts for user id,
            // encrypted password, session id, table number, album id, operator id, client info and
            // checksum, then the file bytes as "uploadImage". It reads the reply as text and pulls
            // out the result code through `GetServerResponse`. That code is converted by
            // `Utility`. Any exception yields `UnKnown`.
            string uploadImagePrefix = "uploadImage";

            StorageCommError ret = StorageCommError.Success;
            WebProxy proxy;
            Stream receiveStream = null;
            StreamReader recvStreamReader = null;

            try
            {
                Encoding encoding = Encoding.GetEncoding("utf-8");

                // リクエスト作成
                HttpWebRequest objWebRequest = (HttpWebRequest)WebRequest.Create(this.ConfigData.AppServerUrl);
                objWebRequest.KeepAlive = false;
                objWebRequest.Method = "POST";
                // For example, `TimeoutTime` 30 gives 30,000 ms. The same setting drives the SOAP
                // binding timeouts.
                objWebRequest.Timeout = ConfigData.TimeoutTime * 1000; // TimeoutTime は秒、Timeout はミリ秒
                objWebRequest.ContentType = "multipart/form-data; boundary=" + _boundary;

                String proxyAddressInternal;
                Uri proxyAddressInternalUri;
                //プロキシ設定値が定義されていない場合はそのまま接続に行く
                if (storageInfo.ProxyInfo != null && !string.IsNullOrEmpty(storageInfo.ProxyInfo.Address))
                {
                    // Unlike the SOAP client, this proxy comes from `storageInfo`, not from the
                    // arguments of `StartWipeConnection`. `NetworkCredential` is set even if the
                    // account is empty.
                    proxyAddressInternal = "http://" + storageInfo.ProxyInfo.Address + ":" + storageInfo.ProxyInfo.Port;
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, "proxyAddressInternal:" + proxyAddressInternal);
                    proxyAddressInternalUri = new Uri(proxyAddressInternal);
                    proxy = new WebProxy();
                    proxy.Address = proxyAddressInternalUri;
                    objWebRequest.Proxy = proxy;
                    objWebRequest.Proxy.Credentials = new NetworkCredential(storageInfo.ProxyInfo.Account, storageInfo.ProxyInfo.Password);//プロキシ認証を作成
                }
                else
                {
                    // A null proxy makes the request connect directly, bypassing any system
                    // default proxy.
                    objWebRequest.Proxy = null;
                }

                //ポストデータ作成(サムネイル生成に必要な項目のみ添付しています。不足していた場合はエラーになります。)
                string postPartOfSendData = null;
                // Parts are sent in this fixed order. All of them use `GetPostData`, and a null
                // value such as a missing session id becomes an empty part.
                postPartOfSendData = postPartOfSendData + GetPostData("userId", userInfo.UserID); //UserID
                postPartOfSendData = postPartOfSendData + GetPostData("password", encPassword); //暗号化パスワード
                postPartOfSendData = postPartOfSendData + GetPostData("sessionId", i_SessionId); //セッションID(WIPE)
                postPartOfSendData = postPartOfSendData + GetPostData("tableNo", tableNo); //テーブル番号(WIPE)
                postPartOfSendData = postPartOfSendData + GetPostData("albumId", albumId); //中に入ってるアイテムID
                postPartOfSendData = postPartOfSendData + GetPostData("opId", this.ConfigData.OperatorIds[this.ConfigData.RetailorCode]);

                postPartOfSendData = postPartOfSendData + GetPostData("clientInfo", this.ConfigData.ClientInfo);

                postPartOfSendData = postPartOfSendData + GetPostData("checkSum", checkSum.ToString()); //チェックサム

                // The file part's header ends with a blank line. The raw image bytes follow
                // directly in `sendData`, and the closing boundary comes after them.
                postPartOfSendData = postPartOfSendData + "--" + _boundary + "\r\n"
                                                        + "Content-Disposition: form-data; name=\"" + uploadImagePrefix + "\"; filename=\"" + upfileName + "\"\r\n"
                                                        + "Content-Type: application/octet-stream\r\n"
                                                        + "\r\n";

                string postLastSendData = "\r\n--" + _boundary + "--";

                //POST送信の処理
                byte[] postPartData = encoding.GetBytes(postPartOfSendData);
                byte[] postLastData = encoding.GetBytes(postLastSendData);
                // `ContentLength` must equal the exact bytes written. With a 900-byte header, a
                // 50,000-byte image and the 11-byte trailer "\r\n--BOUND--", it is 50,911.
                objWebRequest.ContentLength = postPartData.Length + binaryImage.Length + postLastData.Length;

                //ByteArray作成(ポストデータの部分)
                byte[] sendData = new byte[postPartData.Length + binaryImage.Length + postLastData.Length];
                postPartData.CopyTo(sendData, 0);
                binaryImage.CopyTo(sendData, postPartData.Length);
                postLastData.CopyTo(sendData, postPartData.Length + binaryImage.Length);

                //アップロード実行
                Stream requestStream = objWebRequest.GetRequestStream();

                //コミュニケーションログ - 開始
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_UPLOAD) + string.Format("(file path = {0})", filePath));

                // The full body is written in one call from the pre-assembled array, so memory use
                // is about twice the file size.
                requestStream.Write(sendData, 0, sendData.Length);
                requestStream.Close();

                // A non-success HTTP status makes `GetResponse` throw `WebException`, which the
                // catch reports as `UnKnown`.
                HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();

                //WIPE返却リスポンスストリーム作成
                receiveStream = objWebResponse.GetResponseStream();
                recvStreamReader = new StreamReader(receiveStream);
                string wipeResult = recvStreamReader.ReadToEnd();

                //サーバーから返却されたHTMLからsessionIdを取得
                string resultCodeString = null;
                string sessionIdFromWipe = null;
                // If the reply is too short, `resultCodeString` stays null and `int.Parse` below
                // throws `ArgumentNullException` → `UnKnown`.
                int wipeHttpResult = GetServerResponse(wipeResult, ref sessionIdFromWipe, ref resultCodeString);

                //コミュニケーションログ - 終了
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_UPLOAD, resultCodeString));

                //回収エラー時（HTTPエラー）時
                if (wipeHttpResult != (int)ResultCodeList.NO_ERROR)
                {
                    throw new Exception();
                }

                //ERROR_CODE取得
                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("resultCodeFromWipe: {0}", resultCodeString));

                // The server's numeric result is mapped by `Utility` into a `StorageCommError`. It
                // is not passed through `CovertError`.
                ret = Utility.CovertUphelperErrorCode2StorageReceiveError(int.Parse(resultCodeString));
            }
            catch (Exception exception_message)
            {
                ret = StorageCommError.UnKnown;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.Message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, exception_message.ToString());
                // The early return still runs the `finally`, so the reader is closed on the error
                // path too.
                return ret;
            }
            finally
            {
                // Closing the reader closes the response stream, which releases the connection.
                if (recvStreamReader != null)
                {
                    recvStreamReader.Close();
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region 高解像度画像のURLを取得 <public>
        /// <summary>
        /// 高解像度画像のURLを取得
        /// </summary>
        public int GetRealImageURL(ref List<ImageInfo> imageList, string i_SessionId)
        {
            // Fills `URL`, `Width` and `Height` of each `ImageInfo` in place by calling
            // `soGetHiResFileData` in batches of up to 300 ids. Returned files are matched back to
            // list entries by item id. An empty list makes no call and returns `NO_ERROR`.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            int ret = (int)ResultCodeList.NO_ERROR;
            soGetHiResFileData soGetHiResFileData = new soGetHiResFileData();
            soGetHiResFileData.TGetHiResFileData_1 = new tGetHiResFileData();
            soGetHiResFileData.TGetHiResFileData_1.sessionID = i_SessionId;
            soGetHiResFileData.TGetHiResFileData_1.wipeVersion = this.ConfigData.WipeVersion;
            tHiResFileData resultData = new tHiResFileData();

            try
            {
                int listBeginNumber = 0;
                int listEndNumber = 0;
                // For 650 images the batches are [0,300), [300,600) and [600,650). `listEndNumber`
                // always ends exactly at `imageList.Count`, which stops the loop.
                int maxGettingCount = 300;
                int loopCounter = 0;
                while (true)
                {
                    if (listEndNumber == imageList.Count)
                    {
                        break;
                    }
                    listBeginNumber = listEndNumber;

                    if (listEndNumber + maxGettingCount < imageList.Count)
                    {
                        listEndNumber = listEndNumber + maxGettingCount;
                    }
                    else
                    {
                        listEndNumber = imageList.Count;
                    }

                    List<string> itemIdList = new List<string>();
                    for (loopCounter = listBeginNumber; loopCounter < listEndNumber; loopCounter++)
                    {
                        itemIdList.Add(imageList[loopCounter].Id);
                    }

                    soGetHiResFileData.TGetHiResFileData_1.itemIds = itemIdList.ToArray();

                    //コミュニケーションログ - 開始
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_START, COMUNICATION_LOG_GET_IMAGE_INFO));

                    resultData = this._wipcClient.soGetHiResFileData(soGetHiResFileData.TGetHiResFileData_1);

                    //コミュニケーションログ - 終了
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format(COMUNICATION_LOG_FMT_END, COMUNICATION_LOG_GET_IMAGE_INFO, resultData.errorCode.Value));


                    ret = CovertError(resultData.errorCode.Value);
                    // A failed batch's code is stored, but the loop goes on. A later successful
                    // batch resets `ret` to `NO_ERROR`, so the returned code reflects the last
                    // batch only.
                    if (ret == (int)ResultCodeList.NO_ERROR)
                    {
                        foreach (tHiResFile info in resultData.hiResFiles)
                        {
                            tHiResFile localCopy = info;
                            // Each returned file scans the whole list, and every entry with that
                            // id is updated. Entries whose ids are absent from the response keep
                            // their previous values.
                            imageList.ForEach(delegate(ImageInfo imageInfo)
                            {
                                if (imageInfo.Id == localCopy.itemId)
                                {
                                    imageInfo.URL = localCopy.url;
                                    imageInfo.Width = localCopy.width.Value;
                                    imageInfo.Height = localCopy.height.Value;
                                }
                            });
                        }
                    }
                }
            }
            catch (System.TimeoutException exeption_message)
            {
                ret = (int)ResultCodeList.TIMEOUT;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetRealImageURL(ErrorCode:" + ret + "TimeoutExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.EndpointNotFoundException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetRealImageURL(ErrorCode:" + ret + "EndpointNotFoundException:" + exeption_message.ToString() + ")");
            }
            catch (System.ServiceModel.CommunicationException exeption_message)
            {
                ret = (int)ResultCodeList.CONNECTION_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetRealImageURL(ErrorCode:" + ret + "CommunicationExceptionMessage:" + exeption_message.ToString() + ")");
            }
            catch (Exception exception_message)
            {
                ret = (int)ResultCodeList.FATAL_ERROR;
                LogWriterCS.Instance.WriteLog(LogLevel.Error, "GetRealImageURL(ErrorCode:" + ret + "ExceptionMessage:" + exception_message.ToString() + ")");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return ret;
        }
        #endregion

        #region メタデータ情報を画像リストに格納 <private>
        /// <summary>
        /// メタデータ情報を画像リストに格納
        /// </summary>
        private void SetMetaData(ref List<ImageInfo> imageInfoList, tItemData itemData)
        {
            // Has no catch of its own. A non-numeric or negative width or height makes
            // `uint.Parse` throw, which propagates to `GetMetaData` and is reported there as
            // `FATAL_ERROR`, possibly after earlier entries were already updated. Only a bad
            // "dateTaken" is absorbed locally.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            try
            {
                foreach (tItem tItem in itemData.items)
                {
                    tItem localCopy = tItem;
                    imageInfoList.ForEach(delegate(ImageInfo imageInfo)
                    {
                        if (imageInfo.Id == localCopy.itemId)
                        {
                            foreach (tMetaData tMetaData in localCopy.metaData)
                            {
                                if (tMetaData.name == "width")
                                {
                                    imageInfo.MetaData.ImageWidth = uint.Parse(tMetaData.value);
                                }
                                else if (tMetaData.name == "height")
                                {
                                    imageInfo.MetaData.ImageLength = uint.Parse(tMetaData.value);
                                }
                                else if (tMetaData.name == "dateTaken")
                                {
                                    try
                                    {
                                        // `DateTime.Parse` uses the current culture, so the same
                                        // date text can parse differently on differently
                                        // configured machines. A failure sets the field to null
                                        // instead of aborting.
                                        imageInfo.MetaData.DateTimeOriginal = DateTime.Parse(tMetaData.value);
                                    }
                                    catch (System.ArgumentException)
                                    {
                                        imageInfo.MetaData.DateTimeOriginal = null;
                                    }
                                    catch (System.FormatException)
                                    {
                                        imageInfo.MetaData.DateTimeOriginal = null;
                                    }
                                }
                                else if (tMetaData.name == "cameraMake")
                                {
                                    imageInfo.MetaData.Make = tMetaData.value;
                                }
                                else if (tMetaData.name == "cameraModel")
                                {
                                    imageInfo.MetaData.Model = tMetaData.value;
                                }
                            }
                        }
                    });
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
        }
        #endregion

        #region WIPEエラーの変換  <private>
        /// <summary>
        /// WIPEエラーの変換
        /// </summary>
        private int CovertError(int resultCode)
        {
            // Maps the server's raw code to a `ResultCodeList` value. Several groups share a
            // result, and any code not listed, for example 999, becomes `NO_ERROR`.
            int ret = 0;

            //ログを吐く
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, "ErrorConvert(OriginalErrorCode:" + resultCode + ")");

            switch (resultCode)
            {
                //処理成功
                case 0:
                //使用済みストレージサイズがストレージサイズを超えているサンプル
                case 600:
                // 0, 600 and 601 all count as success, so callers treat the 600-range responses
                // like a normal result.
                case 601:
                    ret = (int)ResultCodeList.NO_ERROR;
                    break;
                //セッションが無い
                case 1:
                case 2:
                case 4:
                case 6:
                case 7:
                case 3001:
                    // Returns the class constant, which equals
                    // `ResultCodeList.INVALID_SETTING_VALUE` (-1001).
                    ret = INVALID_SETTING_VALUE;
                    break;
                case 5:
                case 3:
                    ret = (int)ResultCodeList.INVALID_SESSION_ID;
                    break;
                case 100:
                case 102:
                case 103:
                case 104:
                    ret = (int)ResultCodeList.LOGIN_ERROR;
                    break;
                case 101:
                    ret = (int)ResultCodeList.ALREADY_LOGIN;
                    break;
                //ユーザ作成に関わるエラー
                case 105:
                case 106:
                case 107:
                case 108:
                case 109:
                case 110:
                case 111:
                    ret = (int)ResultCodeList.USER_CREATE_ERROR;
                    break;
                //与信オーソリエラー
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                    ret = (int)ResultCodeList.CREDIT_ERROR;
                    break;
                //クーポンエラー
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                    ret = (int)ResultCodeList.COUPON_ERROR;
                    break;
                //有償アカウント注文エラー
                case 500:
                    ret = (int)ResultCodeList.ORDER_ERROR;
                    break;
                //不正アカウントor不正アイテム
                case 700:
                    ret = (int)ResultCodeList.INVALID_ITEM_ID;
                    break;
                //アップロードできないファイル指定
                case 701:
                case 702:
                case 703:
                case 704:
                case 705:
                case 706:
                case 707:
                case 708:
                case 721:
                    // Codes 701–708 and 721 are reported as `ALREADY_LOGIN` (-1002), so callers
                    // see that value for these file-related responses.
                    ret = (int)ResultCodeList.ALREADY_LOGIN;
                    break;
                //サーバーエラー
                case 1000:
                case 1001:
                case 3000:
                    ret = (int)ResultCodeList.WIPE_FATAL_ERROR;
                    break;
                default:
                    // Unknown raw codes fall through to success, and methods then go on to read
                    // the response body as if the call had succeeded.
                    ret = (int)ResultCodeList.NO_ERROR;
                    break;
            }

            return ret;
        }
        #endregion
    }
}
