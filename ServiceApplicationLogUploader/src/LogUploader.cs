/*
 * Uploads one log file to a fixed HTTPS endpoint as a multipart/form-data POST and checks the
 * server's XML reply. The caller runs Initialize to attach a log writer and reset every parameter
 * property, sets those properties, then calls Upload. Upload hashes the file with GetCheckSum,
 * builds the text parts with CreateHeaderParameter, CreateFileParameter and CreateFooterParameter,
 * and streams them around the raw file bytes. Failures inside Upload's main block leave it as a
 * LogUploaderException carrying a level and an integer code. DummyLogWriter stands in when no
 * writer is given, so the logging calls need no null checks.
 */
namespace ServiceApplication.LogUploader
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Xml.Linq;

    using NorsaVex.Interfaces;

    /// <summary>
    /// ログアップローダ制御クラス
    /// </summary>
    public class LogUploadController
    {
        #region 定数
        /// <summary>
        /// チェックサムバイトリミット
        /// </summary>
        private const int CHECKSUM_LIMIT_BYTE = 2147483647;

        ///<summary>
        ///読み取りデータサイズ
        ///</summary>
        private const int READ_DATA_SIZE = 4096;

        /// <summary>
        /// TimeOut時間
        /// 20分
        /// </summary>
        private const int TIMEOUT_TIME = 1200000;

        /// <summary>
        /// アップロード先URL
        /// </summary>
        private const string REOEDER_UPLOAD_ADDRESS = "https://upload.example/romanage/services/logging/*";

        /// <summary>
        /// バウンダリ文字
        /// </summary>
        private const string BOUNDARY = "BOUND";

        /// <summary>
        /// ダブルクォーテーション文字
        /// </summary>
        private const string DOUBLE_QUOTE = "\"";

        /// <summary>
        /// 括弧(半角{)
        /// </summary>
        private const string BRACKET_F = "{";

        /// <summary>
        /// 括弧(半角})
        /// </summary>
        private const string BRACKET_R = "}";

        /// <summary>
        /// ハイフン(半角-)
        /// </summary>
        private const string HYPHEN = "--";

        /// <summary>
        /// コロン(半角:)
        /// </summary>
        private const string COLON = ":";

        /// <summary>
        /// カンマ(半角,)
        /// </summary>
        private const string COMMA = ",";

        /// <summary>
        /// CONTENT-DISPOSITION
        /// </summary>
        private const string CONTENT_DISPOSITION = "Content-Disposition: form-data; name=\"";

        /// <summary>
        /// Content-Type
        /// </summary>
        private const string CONTENT_TYPE_CHARASET = "Content-Type: text/plain; charset=Shift_JIS";
        /// <summary>
        /// Appended after the uploadData name in the file part. CreateFileParameter puts
        /// UploadFilePath in quotes after it, so the path exactly as given becomes the filename
        /// value.
        /// </summary>
        private const string FILE_NAME = "; filename=";
        /// <summary>
        /// The uploaded file is sent as an opaque binary part, and its bytes are copied from disk
        /// unchanged instead of going through the text encoding.
        /// </summary>
        private const string CONTENT_TYPE = "Content-Type: application/octet-stream";
        /// <summary>
        /// Joined with BOUNDARY to form the request ContentType. Each body part begins with HYPHEN
        /// plus BOUNDARY, and the body closes with HYPHEN, BOUNDARY, HYPHEN, so changing BOUNDARY
        /// changes the header and the body delimiters together.
        /// </summary>
        private const string CONTENT_TYPE_W = "multipart/form-data; boundary=";  // ** "="がフォームのポイントな感じ **

        /// <summary>
        /// エンコーディングタイプ
        /// </summary>
        private const string ENCODING_TYPE = "utf-8";

        /// <summary>
        /// POST
        /// </summary>
        private const string POST = "POST";
        #endregion

        #region メンバー変数
        /// <summary>
        /// 出力
        /// </summary>
        private ILogWriterCS _logWriter;

        /// <summary>
        /// Webリクエスト
        /// </summary>
        private HttpWebRequest _httpWebRequest;

        /// <summary>
        /// プロキシー
        /// </summary>
        private WebProxy _webProxy;
        #endregion

        #region パラメータプロパティ
        /// <summary>
        /// ログ判別
        /// SerialNo : シリアルNo
        /// AgentId : エージェントID
        /// </summary>
        public string CType { get; set; }

        /// <summary>
        /// ファイル名
        /// ファイル名(拡張子付き
        /// </summary>
        public string FName { get; set; }

        /// <summary>
        /// 機種ID
        /// </summary>
        public string AName { get; set; }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string P1 { get; set; }

        /// <summary>
        /// エージェントID
        /// </summary>
        public string P2 { get; set; }

        /// <summary>
        /// 取次店ID
        /// </summary>
        public string RetailerId { get; set; }

        /// <summary>
        /// アップロードファイルパス
        /// </summary>
        public string UploadFilePath { get; set; }

        /// <summary>
        /// Proxy有無
        /// </summary>
        public bool IsProxyUse { get; set; }

        /// <summary>
        /// Proxyアカウント
        /// </summary>
        public string ProxyAccount { get; set; }

        /// <summary>
        /// Proxyパスワード
        /// </summary>
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Proxyアドレス
        /// </summary>
        public string ProxyAddress { get; set; }

        /// <summary>
        /// Proxyポート
        /// </summary>
        public string ProxyPort { get; set; }

        /// <summary>
        /// TimoutTime時間
        /// </summary>
        public int TimeoutTime { get; set; }
        #endregion

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="logWriter">ログ</param>
        public void Initialize(ILogWriterCS logWriter)
        {
            // Initialize must run before Upload or Uninitialize, because _logWriter is assigned
            // only here. A null writer is replaced by a no-op writer, so later calls never test
            // for null.
            if (null == logWriter)
            {
                _logWriter = new DummyLogWriter();
            }
            else
            {
                _logWriter = logWriter;
            }

            // Every parameter is reset to empty, so values from an earlier upload do not carry
            // over. The caller sets them again after each Initialize.
            try
            {
                _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_START);

                // アップロードパラメータ
                CType = string.Empty;
                FName = string.Empty;
                AName = string.Empty;
                P1 = string.Empty;
                // P2 is reset like the rest, but Upload does not require it. If it is left empty,
                // it is still sent as an empty p2 value inside the encrypted head info.
                P2 = string.Empty;

                // 取次店ID
                RetailerId = string.Empty;

                // アップロードファイルパス
                UploadFilePath = string.Empty;

                // Proxy設定
                IsProxyUse = false;
                // Proxy use stays off until IsProxyUse is set and both ProxyAddress and ProxyPort
                // are non-empty. Account and password matter only inside that case.
                ProxyAccount = string.Empty;
                ProxyPassword = string.Empty;
                ProxyAddress = string.Empty;
                ProxyPort = string.Empty;

                // TimeOut
                TimeoutTime = 0;
            }
            finally
            {
                _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_END);
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Uninitialize()
        {
            // Returns without logging when Initialize never ran, since _logWriter would still be
            // null. Otherwise it only writes start and end traces around an empty try block.
            if (null == _logWriter)
            {
                return;
            }

            _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_START);

            try
            {
            }
            finally
            {
                _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_END);
            }
        }

        /// <summary>
        /// リモート証明書処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="certificate">証明書</param>
        /// <param name="chain">X509チェイン</param>
        /// <param name="sslPolicyErrors">SSLポリシーエラー</param>
        /// <returns>確認結果</returns>
        private bool OnRemoteCertificateValidationCallback(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // Called by the framework during the TLS handshake while this delegate is installed. A
            // certificate is accepted only when the chain, name and availability checks all
            // passed, so any SslPolicyErrors flag makes the request fail with a WebException.
            _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_START);

            _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_END);

            // 証明書エラーがない場合のみ認証
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// アップロード処理
        /// </summary>
        public void Upload()
        {
            // This trace runs before the try block. Calling Upload without Initialize therefore
            // fails here with a NullReferenceException, not a LogUploaderException.
            _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_START);

            // The validation callback is assigned to the static ServicePointManager, so it applies
            // process-wide to later HTTPS requests as well, and it is reinstalled on every call.
            try
            {
                // 証明書確認の条件追加
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);

                #region パラメータチェック

                // パラメータチェック
                if (string.IsNullOrEmpty(CType) ||
                    string.IsNullOrEmpty(FName) ||
                    string.IsNullOrEmpty(AName) ||
                    string.IsNullOrEmpty(P1) ||
                    string.IsNullOrEmpty(RetailerId) ||
                    string.IsNullOrEmpty(UploadFilePath))
                {
                    // CType, FName, AName, P1, RetailerId and UploadFilePath must all be
                    // non-empty, while P2 and the proxy settings are optional. The exception uses
                    // the int constructor, so callers read the code from ErrorCode, not
                    // ErrorCodeInner.
                    string errMsg = "Upload Argument error";
                    _logWriter.WriteLog(LogLevel.ERROR, errMsg);

                    // 起動時エラーの為致命的
                    throw new LogUploaderException(LogUploaderErrorLevel.Fatal, (int)LogUploaderErrorCode.Argument);
                }

                // Parameters are traced only after they pass the empty check, so a trace with
                // these lines shows that argument validation succeeded.
                _logWriter.WriteLog(LogLevel.TRACE, "CType : " + CType);
                _logWriter.WriteLog(LogLevel.TRACE, "FName : " + FName);
                _logWriter.WriteLog(LogLevel.TRACE, "AName : " + AName);
                _logWriter.WriteLog(LogLevel.TRACE, "P1 : " + P1);
                _logWriter.WriteLog(LogLevel.TRACE, "P2 : " + P2);
                _logWriter.WriteLog(LogLevel.TRACE, "RetailerId : " + RetailerId);
                _logWriter.WriteLog(LogLevel.TRACE, "UploadFilePath : " + UploadFilePath);

                // アップロードファイルがない
                if (!File.Exists(UploadFilePath))
                {
                    // Checked separately from the empty-path test so that a missing file gets its
                    // own FileNotFound code instead of the Argument code.
                    string errMsg = "UploadFile Not Found error";
                    _logWriter.WriteLog(LogLevel.ERROR, errMsg);

                    // 起動時エラーの為致命的
                    throw new LogUploaderException(LogUploaderErrorLevel.Fatal, (int)LogUploaderErrorCode.FileNotFound);
                }
                #endregion

                #region チェックサム処理
                // The file is read twice: once here for the hash, and again below when its bytes
                // are streamed into the request body.
                string checkSum = string.Empty;
                // GetCheckSum logs its own exceptions and returns an empty string. The upload
                // then goes on with an empty checkSum part.
                checkSum = this.GetCheckSum(false, UploadFilePath);
                #endregion

                #region 作成処理
                // This UTF-8 encoding applies only to the text parts. The file content itself goes
                // out as raw bytes.
                Encoding encode = Encoding.GetEncoding(LogUploadController.ENCODING_TYPE);
                
                // Each call builds a fresh request object, because an HttpWebRequest cannot be
                // sent twice. The field is cleared again in the finally block.
                _httpWebRequest = (HttpWebRequest)WebRequest.Create(LogUploadController.REOEDER_UPLOAD_ADDRESS);
                // With KeepAlive off, the request asks for the connection to be closed after the
                // response instead of being kept in the pool.
                _httpWebRequest.KeepAlive = false;
                _httpWebRequest.Method = LogUploadController.POST;
                // Timeout is in milliseconds, and Initialize leaves TimeoutTime at 0, so the
                // caller sets it before Upload. The value -1 (Timeout.Infinite) removes the limit.
                _httpWebRequest.Timeout = TimeoutTime;
                // Together with BOUNDARY this gives multipart/form-data; boundary=BOUND. It must
                // match the delimiter lines that the three part builders write.
                _httpWebRequest.ContentType = LogUploadController.CONTENT_TYPE_W + LogUploadController.BOUNDARY;
                
                // プロキシー設定
                if (IsProxyUse && !string.IsNullOrEmpty(ProxyAddress) && !string.IsNullOrEmpty(ProxyPort))
                {
                    // These proxy traces are written only when the proxy branch is taken, so their
                    // absence from a trace means the default proxy was used.
                    _logWriter.WriteLog(LogLevel.TRACE, "ProxyUse");
                    _logWriter.WriteLog(LogLevel.TRACE, "ProxyAddress : " + ProxyAddress);
                    _logWriter.WriteLog(LogLevel.TRACE, "ProxyPort : " + ProxyPort);

                    // Example: ProxyAddress proxyhost and ProxyPort 8080 give an http Uri for host
                    // proxyhost, port 8080, with a trailing slash. The port is a string, so a
                    // non-numeric value makes the Uri constructor throw UriFormatException, which
                    // ends in the generic catch with code 6.
                    _webProxy = new WebProxy();
                    var strProxy = "http://" + ProxyAddress + ":" + ProxyPort + "/";
                    var uri = new Uri(strProxy);
                    _webProxy.Address = uri;

                    // Credentials are attached only when both account and password are non-empty.
                    // If only one is set, the proxy is used without authentication.
                    if (!string.IsNullOrEmpty(ProxyAccount) && !string.IsNullOrEmpty(ProxyPassword))
                    {
                        _logWriter.WriteLog(LogLevel.TRACE, "ProxyAccount : " + ProxyAccount);
                        // The password is masked in the trace, while the account name is logged in
                        // clear.
                        _logWriter.WriteLog(LogLevel.TRACE, "ProxyPassword : ********");

                        _webProxy.Credentials = new NetworkCredential(ProxyAccount, ProxyPassword);
                    }

                    // Outside this branch the request keeps WebRequest.DefaultWebProxy.
                    _httpWebRequest.Proxy = _webProxy;
                }

                // One builder is reused for the three text parts, and setting Length to 0 empties
                // it between them.
                StringBuilder stringBuilder = new StringBuilder();

                //Header部分を書き込む
                stringBuilder.Append(this.CreateHeaderParameter(checkSum));
                // The header text holds the five form fields key, tableNo, checkSum, retailerId
                // and upTime. Each already ends with a line break, so the file part header can
                // follow directly.
                byte[] postDataHeader = encode.GetBytes(stringBuilder.ToString());
                _logWriter.WriteLog(LogLevel.TRACE, "postData[Header] : " + stringBuilder.ToString());

                //Fileデータを書き込む
                stringBuilder.Length = 0;
                // The file part header ends with a blank line, after which the raw file bytes are
                // written as the body of that part.
                stringBuilder.Append(this.CreateFileParameter());
                byte[] postDataFile = encode.GetBytes(stringBuilder.ToString());
                _logWriter.WriteLog(LogLevel.TRACE, "postData[File] : " + stringBuilder.ToString());

                //Footerデータを書き込む
                stringBuilder.Length = 0;
                // The footer starts with its own line break because no break is written after the
                // file bytes. It then closes the body with the final boundary.
                stringBuilder.Append(this.CreateFooterParameter());
                byte[] postDataFooter = encode.GetBytes(stringBuilder.ToString());
                _logWriter.WriteLog(LogLevel.TRACE, "postData[Footer] : " + stringBuilder.ToString());

                // Opened outside the inner try so that the ContentLength sum below can use the
                // file's current length.
                FileStream fileStream = new FileStream(UploadFilePath, FileMode.Open, FileAccess.Read);
                Stream stream;
                // The file is copied in chunks of READ_DATA_SIZE (4096 bytes), so memory use does
                // not grow with the size of the log.
                byte[] resData = new byte[LogUploadController.READ_DATA_SIZE];
                int readSize = 0;

                // ContentLength must equal exactly the bytes written below: header, file part
                // header, file bytes and footer. For example, 500, 120 and 10 bytes of text plus a
                // 10,000-byte file give 10,630. Any extra part added to the body must also be
                // added to this sum.
                try
                {
                    // データ長定義
                    _httpWebRequest.ContentLength =
                        postDataHeader.Length + postDataFile.Length + postDataFooter.Length + fileStream.Length;

                    //リクエスト送信
                    stream = _httpWebRequest.GetRequestStream();

                    // GetRequestStream opens the connection and sends the request headers.
                    // Connection, proxy and certificate failures first raise a WebException at
                    // that call.
                    try
                    {
                        // Parts are written in the same order they were summed: header fields,
                        // file part header, file bytes, footer.
                        stream.Write(postDataHeader, 0, postDataHeader.Length);
                        stream.Write(postDataFile, 0, postDataFile.Length);

                        //ファイルを書き込む;
                        while (true)
                        {
                            // Read returns 0 only at end of file. A shorter non-zero count is
                            // passed straight to Write, so only readSize bytes of the buffer are
                            // sent.
                            readSize = fileStream.Read(resData, 0, resData.Length);

                            if (readSize == 0)
                            {
                                break;
                            }

                            stream.Write(resData, 0, readSize);
                        }

                        // The file is closed before the footer is sent. The outer finally disposes
                        // it again, which has no effect on a closed FileStream.
                        fileStream.Close();

                        stream.Write(postDataFooter, 0, postDataFooter.Length);

                        // Formを送信し終える
                        stream.Close();
                    }
                    finally
                    {
                        //後始末
                        if (null != stream)
                        {
                            // Dispose after Close does nothing more. It matters only when a Write
                            // throws before Close is reached.
                            stream.Dispose();
                        }
                    }
                }
                finally
                {
                    if (null != fileStream)
                    {
                        fileStream.Dispose();
                    }
                }

                // GetResponse waits for the server's reply. An HTTP error status such as 404 or
                // 500 raises a WebException here, which the catch below maps to the Network code.
                WebResponse webResponse = _httpWebRequest.GetResponse();

                // サーバからのレスポンス
                // WEBサーバから返ってきたレスポンスのストリームを取得する
                Stream resStream = webResponse.GetResponseStream();

                try
                {
                    // StreamReader detects the response encoding from a byte-order mark and
                    // otherwise reads the response as UTF-8.
                    StreamReader streamReader = new StreamReader(resStream);

                    try
                    {
                        // The text is turned into UTF-16 bytes and read back with the same
                        // encoding below, so resultData equals the string ReadToEnd returned.
                        MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(streamReader.ReadToEnd()));

                        try
                        {
                            string resultData = null;

                            // 戻ってきている結果
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            byte[] resultByteData = new byte[memoryStream.Length];
                            memoryStream.Read(resultByteData, 0, resultByteData.Length);
                            resultData = Encoding.Unicode.GetString(resultByteData);

                            _logWriter.WriteLog(LogLevel.TRACE, "ResultData : " + resultData);

                            // A body that is not well-formed XML makes XElement.Parse throw. That
                            // leaves Upload through the generic catch with code 6, not as a
                            // ServerError.
                            XElement element = XElement.Parse(resultData);
                            // Descendants searches the whole tree, so a resultCode element is
                            // found at any depth, and only the first one in document order is
                            // checked. If there is none, ElementAt(0) throws
                            // ArgumentOutOfRangeException, which also reaches the generic catch.
                            IEnumerable<XElement> elements = element.Descendants("resultCode").Select(n => n);

                            // 結果取得
                            // <resultCode>結果が返ってくる
                            string resultStr = elements.ElementAt(0).Value;

                            // OKか否か
                            if (resultStr != "OK")
                            {
                                // Any value other than the exact, case-sensitive text OK with no
                                // surrounding whitespace counts as failure. The received value is
                                // logged before the ServerError exception is thrown.
                                string errMsg = "Upload Error";
                                _logWriter.WriteLog(LogLevel.ERROR, errMsg);
                                _logWriter.WriteLog(LogLevel.ERROR, "resultCode [" + resultStr + "]");

                                // 実行時エラーの為致命的
                                throw new LogUploaderException(LogUploaderErrorLevel.Fatal, (int)LogUploaderErrorCode.ServerError);
                            }
                        }
                        finally
                        {
                            //後始末
                            if (null != memoryStream)
                            {
                                memoryStream.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        //後始末
                        if (null != streamReader)
                        {
                            streamReader.Dispose();
                        }
                    }
                }
                finally
                {
                    //後始末
                    if (null != resStream)
                    {
                        resStream.Dispose();
                    }
                }
                #endregion
            }

            #region 例外処理
            catch (LogUploaderException)
            {
                // Exceptions this method built itself are rethrown unchanged. Without this clause,
                // the general Exception catch below would rewrap them with code 6.
                throw;
            }
            catch (WebException ex)
            {
                // WebException covers connection, TLS, request timeout and HTTP error status
                // failures raised by GetRequestStream, the writes and GetResponse.
                string errMsg = "Upload error";
                _logWriter.WriteLog(LogLevel.ERROR, errMsg);
                _logWriter.WriteLog(LogLevel.ERROR, ex.ToString());

                // 実行時エラーの為致命的
                throw new LogUploaderException(LogUploaderErrorLevel.Fatal, (int)LogUploaderErrorCode.Network);
            }
            catch (System.TimeoutException ex)
            {
                string errMsg = "Upload error";
                _logWriter.WriteLog(LogLevel.ERROR, errMsg);
                _logWriter.WriteLog(LogLevel.ERROR, ex.ToString());

                // 実行時エラーの為致命的
                throw new LogUploaderException(LogUploaderErrorLevel.Fatal, 5);
            }
            catch (Exception ex)
            {
                string errMsg = "Upload Error";
                _logWriter.WriteLog(LogLevel.ERROR, errMsg);
                _logWriter.WriteLog(LogLevel.ERROR, ex.ToString());

                // Everything else ends here with level Fatal and code 6. This includes malformed
                // XML, a missing resultCode, a bad proxy Uri and file access errors. The original
                // exception is logged but not attached as the inner exception.
                throw new LogUploaderException(LogUploaderErrorLevel.Fatal, 6);
            }
            #endregion
            finally
            {
                // The request and proxy fields live for one call only. Clearing them here means
                // nothing from this upload is reused by the next one.
                if (null != _httpWebRequest)
                {
                    _httpWebRequest = null;
                }

                if (null != _webProxy)
                {
                    _webProxy = null;
                }

                _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_END);
            }
        }

        /// <summary>
        /// Headerデータ作成メソッド
        /// </summary>
        /// <param name="chechSum">チェックサム</param>
        /// <returns>サマリー</returns>
        private string CreateHeaderParameter(string chechSum)
        {
            // Builds the first section of the body. A JSON-like head info string is passed to
            // CryptCodeController.Base64Encrypt, and its two outputs, plus the checksum, retailer
            // id and upload time, become five text form fields.
            _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_START);

            try
            {
                /*
                 * headInfoとして渡す必要があるのは以下
                 * cType
                 * fName
                 * aName
                 * p1
                 * p2
                 */
                StringBuilder headInfo = new StringBuilder();
                StringBuilder paramList = new StringBuilder();

                // Example: CType SerialNo, FName a.log, AName X, P1 1 and an empty P2 give
                // {"cType":"SerialNo","fName":"a.log","aName":"X","p1":"1","p2":""}. Values are
                // inserted as they stand, with no escaping.
                headInfo.Append(LogUploadController.BRACKET_F)
                    .Append(LogUploadController.DOUBLE_QUOTE).Append("cType").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(LogUploadController.COLON).Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(CType).Append(LogUploadController.DOUBLE_QUOTE).Append(LogUploadController.COMMA)
                    .Append(LogUploadController.DOUBLE_QUOTE).Append("fName").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(LogUploadController.COLON).Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(FName).Append(LogUploadController.DOUBLE_QUOTE).Append(LogUploadController.COMMA)
                    .Append(LogUploadController.DOUBLE_QUOTE).Append("aName").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(LogUploadController.COLON).Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(AName).Append(LogUploadController.DOUBLE_QUOTE).Append(LogUploadController.COMMA)
                    .Append(LogUploadController.DOUBLE_QUOTE).Append("p1").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(LogUploadController.COLON).Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(P1).Append(LogUploadController.DOUBLE_QUOTE).Append(LogUploadController.COMMA)
                    .Append(LogUploadController.DOUBLE_QUOTE).Append("p2").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(LogUploadController.COLON).Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(P2).Append(LogUploadController.DOUBLE_QUOTE).Append(LogUploadController.BRACKET_R);

                // headInfoを暗号化
                CryptCodeController logEncypt = new CryptCodeController();
                string keyStr = string.Empty;
                string headStr = string.Empty;

                // Base64Encrypt fills keyStr and headStr from the head info. keyStr is sent as the
                // key field and headStr as the tableNo field.
                logEncypt.Base64Encrypt(headInfo.ToString(), out keyStr, out headStr);

                // アップロード日付文字列
                string uploadTime = DateTime.Now.ToString("yyyyMMdd'T'HHmmss");

                // uploadTime is local time with a literal T, 15 characters long; 14:05:09, for
                // example, gives an eight-digit date followed by T140509. Each part is --BOUND, a
                // line break, the Content-Disposition and Content-Type lines, a blank line, then
                // the value and a line break. An empty checksum still produces a checkSum part
                // with an empty value.
                paramList
                    // key要素
                    .Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_DISPOSITION).Append("key").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_TYPE_CHARASET)
                    .Append(Environment.NewLine).Append(Environment.NewLine)
                    .Append(keyStr).Append(Environment.NewLine)

                    // tableNo要素
                    .Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_DISPOSITION).Append("tableNo").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_TYPE_CHARASET)
                    .Append(Environment.NewLine).Append(Environment.NewLine)
                    .Append(headStr.ToString()).Append(Environment.NewLine)

                    // 格納要素
                    .Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_DISPOSITION).Append("checkSum").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_TYPE_CHARASET)
                    .Append(Environment.NewLine).Append(Environment.NewLine)
                    .Append(chechSum).Append(Environment.NewLine)

                    // retailerId要素
                    .Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_DISPOSITION).Append("retailerId").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_TYPE_CHARASET)
                    .Append(Environment.NewLine).Append(Environment.NewLine)
                    .Append(RetailerId).Append(Environment.NewLine)

                    // upTime要素
                    .Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_DISPOSITION).Append("upTime").Append(LogUploadController.DOUBLE_QUOTE)
                    .Append(Environment.NewLine)
                    .Append(LogUploadController.CONTENT_TYPE_CHARASET)
                    .Append(Environment.NewLine).Append(Environment.NewLine)
                    .Append(uploadTime).Append(Environment.NewLine);

                string returnData = paramList.ToString();

                return returnData;
            }
            finally
            {
                _logWriter.WriteLog(LogLevel.TRACE, LogMessage.LOG_FUNC_END);
            }
        }

        /// <summary>
        /// Footerデータ作成メソッド
        /// </summary>
        /// <returns>サマリー</returns>
        private string CreateFooterParameter()
        {
            // Nothing is written after the closing delimiter, and it has no trailing line break.
            // Environment.NewLine supplies the break before it, as in the other parts, so line
            // endings follow the host platform.
            StringBuilder paramList = new StringBuilder();

            // Headerを終了
            paramList.Append(Environment.NewLine)
                .Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(LogUploadController.HYPHEN);

            string returnData = paramList.ToString();

            return returnData;
        }

        /// <summary>
        /// 添付ファイルパラメータ生成メソッド
        /// </summary>
        /// <returns>サマリー</returns>
        private string CreateFileParameter()
        {
            // Example: an UploadFilePath of C:\logs\a.log gives a part named uploadData with
            // filename "C:\logs\a.log", then the octet-stream Content-Type and a blank line. FName
            // is not used here; it travels only inside the encrypted head info.
            StringBuilder paramList = new StringBuilder();

            paramList.Append(LogUploadController.HYPHEN).Append(LogUploadController.BOUNDARY).Append(Environment.NewLine)
                .Append(LogUploadController.CONTENT_DISPOSITION).Append("uploadData").Append(LogUploadController.DOUBLE_QUOTE)
                .Append(LogUploadController.FILE_NAME).Append(LogUploadController.DOUBLE_QUOTE).Append(UploadFilePath).Append(LogUploadController.DOUBLE_QUOTE).Append(Environment.NewLine)
                .Append(LogUploadController.CONTENT_TYPE).Append(Environment.NewLine).Append(Environment.NewLine);

            string returnData = paramList.ToString();

            return returnData;
        }

        /// <summary>
        /// チェックサムを生成
        /// </summary>
        /// <param name="bString">文字列判定</param>
        /// <param name="src">登録情報</param>
        /// <returns>チェックサム</returns>
        private string GetCheckSum(bool bString, string src)
        {
            // Returns the SHA-256 digest as 64 uppercase hex characters, two per byte (byte 0x0A
            // becomes 0A). It returns an empty string if anything throws, since nothing is
            // appended until hashing has finished.
            StringBuilder result = new StringBuilder();
            FileStream fs = null;
            byte[] bdata = null;

            try
            {
                // When bString is true, src is hashed as text through its UTF-8 bytes; when false,
                // src is treated as a file path. Upload only uses the path form.
                if (bString)
                {
                    bdata = Encoding.UTF8.GetBytes(src);             // 文字列ベースの場合分ける

                }
                else
                {
                    // ファイルオープン
                    fs = new FileStream(src, FileMode.Open, FileAccess.Read);
                }

                //sha256CheckSum
                SHA256 sha256Managed = new SHA256Managed();
                byte[] resultBytes = null;

                // ファイルのチェックサム取得
                if (bString)
                {
                    resultBytes = sha256Managed.ComputeHash(bdata);
                }
                else
                {
                    // The file is opened with read access only. If it cannot be opened, the error
                    // is logged and the result comes back empty.
                    resultBytes = sha256Managed.ComputeHash(fs);
                }

                // The X2 format pads each byte to two digits, so the result is always 64
                // characters for SHA-256, whatever the input size.
                for (int i = 0; i < resultBytes.Length; i++)
                {
                    result.AppendFormat("{0:X2}", resultBytes[i]);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The caller can tell a failed hash from a
                // successful one only by the empty result.
                _logWriter.WriteLog(LogLevel.ERROR, "CheckSum error");
                _logWriter.WriteLog(LogLevel.ERROR, ex.ToString());
            }
            finally
            {
                // fs stays null in string mode and when opening failed, so only a stream that was
                // actually opened is closed.
                if (null != fs)
                {
                    fs.Close();
                }
            }

            return result.ToString();
        }
    }

    /// <summary>
    /// ログ結果コード
    /// 0:正常
    /// 1:アーギュメント
    /// 2:ファイルないない
    /// 3:ネットワーク
    /// 4:サーバーエラー
    /// 5:メモリー不足
    /// 6:ライブラリないない
    /// 7:システム
    /// 8:IOエラー
    /// 9:チェックサムエラー
    /// 10:TimeOut
    /// 11:その他
    /// </summary>
    public enum LogUploaderResultCode
    {
        /// <summary>
        /// 機能実行結果の正常終了
        /// </summary>
        NoError = 0,

        /// <summary>
        /// アーギュメント不正
        /// 必須引数の確認
        /// </summary>
        Argument,

        /// <summary>
        /// ファイルなし 起動パス確認
        /// </summary>
        FileNotFound,

        /// <summary>
        /// ネットワーク不正
        /// IIS疎通を確認する
        /// </summary>
        Network,

        /// <summary>
        /// サーバー側にエラー
        /// </summary>
        ServerError,

        /// <summary>
        /// メモリー不足
        /// </summary>
        OutOfMemory,

        /// <summary>
        /// 依存ライブラリなし 起動パス確認、環境確認
        /// </summary>
        DllNotFound,

        /// <summary>
        /// システム系エラー
        /// </summary>
        System,

        /// <summary>
        /// IOエラー
        /// ファイルの入出力で発生したエラー
        /// </summary>
        IO,

        /// <summary>
        /// チェックサムエラーデータ改ざん確認
        /// </summary>
        CheckSum,
        
        /// <summary>
        /// タイムアウト
        /// </summary>
        Timeout,

        /// <summary>
        /// その他
        /// </summary>
        Unknown,
    }

    /// <summary>
    /// ログアップローダエラーレベル
    /// Warning : 警告
    /// Fatal : 致命的
    /// </summary>
    public enum LogUploaderErrorLevel
    {
        /// <summary>
        /// 警告
        /// リトライの余地がある
        /// 再起動 ネットワーク確認
        /// アーギュメント、ファイル通信エラー
        /// サーバエラー、タイムアウト
        /// </summary>
        Warning = -2,

        /// <summary>
        /// 致命的
        /// リトライの余地がない
        /// 再起動 ネットワーク確認
        /// サーバーエラー通信失敗
        /// </summary>
        Fatal = -1,
    }

    /// <summary>
    /// ログアップローダエラーコード
    /// Argument : アーギュメント
    /// FileNotFound : ファイルなし
    /// Network : ネットワーク
    /// ServerError : サーバ側のエラー
    /// OutOfMemory : メモリー不足
    /// Dll : DLL不正
    /// System : システムエラー
    /// IO : IOエラー
    /// CheckSum : チェックサム
    /// Unknown : その他
    /// </summary>
    public enum LogUploaderErrorCode
    {
        /// <summary>
        /// アーギュメント不正
        /// 必須引数の確認
        /// </summary>
        Argument = 1,

        /// <summary>
        /// ファイルなし 起動パス確認
        /// </summary>
        FileNotFound,

        /// <summary>
        /// ネットワーク不正
        /// IIS疎通を確認する
        /// </summary>
        Network,

        /// <summary>
        /// サーバー側のエラー
        /// </summary>
        ServerError,

        /// <summary>
        /// メモリー不足
        /// </summary>
        OutOfMemory,

        /// <summary>
        /// 依存ライブラリなし 起動パス確認、環境確認
        /// </summary>
        DllNotFound,

        /// <summary>
        /// システム系エラー
        /// </summary>
        System,

        /// <summary>
        /// IOエラー
        /// ファイルの入出力で発生したエラー
        /// </summary>
        IO,

        /// <summary>
        /// チェックサムエラーデータ改ざん確認
        /// </summary>
        CheckSum,

        /// <summary>
        /// Timeout sits between CheckSum and Unknown, so Unknown's numeric value depends on this
        /// position. Reordering members would shift any stored integer codes.
        /// </summary>
        Timeout,

        /// <summary>
        /// その他
        /// </summary>
        Unknown,
    }

    /// <summary>
    /// ログアップローダ例外クラス
    /// </summary>
    public class LogUploaderException : Exception
    {
        #region メンバー変数
        /// <summary>
        /// エラーレベル
        /// </summary>
        private LogUploaderErrorLevel _errorLevel;

        /// <summary>
        /// エラーコード
        /// Enum
        /// </summary>
        private LogUploaderErrorCode _errorCodeInner;

        /// <summary>
        /// エラーコード
        /// int
        /// </summary>
        private int _errorCode;
        #endregion

        #region プロパティ
        /// <summary>
        /// エラーレベルの取得
        /// </summary>
        public LogUploaderErrorLevel ErrorLevel
        {
            // Every constructor sets the level, so ErrorLevel is always meaningful.
            get
            {
                return _errorLevel;
            }
        }

        /// <summary>
        /// エラーコードの取得
        /// </summary>
        public LogUploaderErrorCode ErrorCodeInner
        {
            // Filled only by the enum constructors. After the int constructor it stays at its
            // default of 0, which matches no named member because Argument starts at 1.
            get
            {
                return _errorCodeInner;
            }
        }

        /// <summary>
        /// エラーコードの取得
        /// </summary>
        public int ErrorCode
        {
            get
            {
                // Set only by the int constructor, which is the one Upload uses. The enum
                // constructors leave it at 0.
                return _errorCode;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">レベル</param>
        /// <param name="code">コード</param>
        public LogUploaderException(
            LogUploaderErrorLevel level,
            LogUploaderErrorCode code)
        {
            _errorLevel = level;
            _errorCodeInner = code;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">レベル</param>
        /// <param name="code">コード</param>
        public LogUploaderException(
            LogUploaderErrorLevel level,
            int code)
        {
            // Upload's integer codes land here, so its callers read ErrorCode. No message is
            // passed, so Message falls back to the default Exception text.
            _errorLevel = level;
            _errorCode = code;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">レベル</param>
        /// <param name="code">コード</param>
        /// <param name="message">メッセージ</param>
        public LogUploaderException(
            LogUploaderErrorLevel level,
            LogUploaderErrorCode code,
            string message)
            : base(message)
        {
            _errorLevel = level;
            _errorCodeInner = code;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">レベル</param>
        /// <param name="code">コード</param>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">内部例外</param>
        public LogUploaderException(
            LogUploaderErrorLevel level,
            LogUploaderErrorCode code,
            string message,
            Exception innerException)
            : base(message, innerException)
        {
            // The base constructor keeps innerException as InnerException, so the original failure
            // stays reachable. ErrorCode stays 0 here as well.
            _errorLevel = level;
            _errorCodeInner = code;
        }
        #endregion
    }

    /// <summary>
    /// ダミー出力クラス
    /// </summary>
    internal class DummyLogWriter : ILogWriterCS
    {
        /// <summary>
        /// Both overloads discard their input. Code written against ILogWriterCS therefore runs
        /// unchanged when Initialize received null.
        /// </summary>
        public void WriteLog(LogLevel level, string message)
        {
        }

        public void WriteLog(LogLevel level, LogMessage message)
        {
        }
    }
}
