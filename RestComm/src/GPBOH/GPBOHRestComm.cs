/*
 * Singleton client for three GET endpoints on the configured server. Each API method resets the
 * request factory through SetRestComm and builds the URL by appending a path template to the
 * server address and filling its placeholders. It then sends the URL through DoRequest's retry
 * loop, deserializes the JSON body into a response type, and turns a non-zero errorCode into a
 * GPBOHRestCommException. All callers share the one instance, so the server address, proxy,
 * headers and timeouts set on it apply to every later call.
 */
#region using
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using System.Web;
using System.Net;
using RestComm.GPBOH.DataClass;
using Spring.Http.Client;
using Spring.Http;
using Spring.Rest.Client;
using System.Threading;
#endregion

namespace RestComm.GPBOH {
    /// <summary>
    /// GPBOH RestComm通信クラス
    /// </summary>
    public class GPBOHRestComm : BaseRestComm {
        #region プロパティ
        /// <summary>
        /// シングルトンパターンのインスタンス
        /// </summary>
        private static GPBOHRestComm m_restComm = new GPBOHRestComm();
        #endregion

        #region 定数
        /// <summary>
        /// Placeholders are filled by plain string replacement, so the inserted values must already
        /// be URL-encoded; LoginParameters does this in its setters.
        /// </summary>
        string URL_LOGIN = "login?mailAddress={mailAddress}&password={password}&tableNo={tableNo}&apiKey={apiKey}&clientName={clientName}&clientVersion={clientVersion}";
        string URL_GET_ORIGINATOR_USERID = "getOriginatorUserId";
        string URL_CHECK_ORDER_ID = "checkOrderId?orderId={orderId}&orderKey={orderKey}";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 生成
        /// </summary>
        private GPBOHRestComm() {
            // The constructor is private and runs only from the static field initializer, so one
            // RestTemplate is created and reused by every call.
            m_restTemplate = new RestTemplate();
            m_webProxy = null;
        }
        #endregion

        /// <summary>
        /// シングルトンのRESTオブジェクトを取得する
        /// </summary>
        public static GPBOHRestComm GetInstance() {
            return m_restComm;
        }

        /// <summary>
        /// HTTPリクエスト情報、プロキシオブジェクトの設定
        /// </summary>
        /// <param name="timeout">タイムアウト時間</param>
        private void SetRestComm(int timeout) {
            // Because a new factory is built on each call, changes made through SetProxy or
            // RequestTimeout take effect on the next request.
            var webClient = new WebClientHttpRequestFactory();
            webClient.Proxy = m_webProxy;               // プロキシの設定
            webClient.Timeout = timeout;                // タイムアウトの設定
            m_restTemplate.RequestFactory = webClient;

            // Headers are filled here only when SetAPIKey has never run. These defaults have no
            // Authorization header, and their Content-Type lacks the charset that SetAPIKey adds.
            // Once created, this entity is kept and reused.
            if (m_httpEntity == null) {
                var httpHeaders = new HttpHeaders();
                httpHeaders.Add("User-Agent", "Fiddler");
                httpHeaders.Add("Content-Type", "text/json");
                m_httpEntity = new HttpEntity(httpHeaders);
            }
        }

        /// <summary>
        /// リクエスト実行処理
        /// </summary>
        /// <param name="url">リクエストURI</param>
        /// <param name="httpMethod">ＨＴＴＰメソッド</param>
        /// <param name="httpEntity">リクエストHTTPエンティティ</param>
        /// <returns></returns>
        private HttpResponseMessage<string> DoRequest(string url, HttpMethod httpMethod, HttpEntity httpEntity) {
            // This response is returned unchanged if the loop never runs, that is, when the retry
            // count is 0 or less. Its empty body is then rejected when the callers read it as
            // JSON.
            var response = new HttpResponseMessage<String>(String.Empty, HttpStatusCode.OK, String.Empty);
            // With the default count 3 and interval 1000, attempts 1 and 2 fail and each is
            // followed by a one-second sleep. Attempt 3 then fails and throws, so at most two
            // seconds are spent waiting.
            for (int i = 1; i <= m_requestRetryCount; i++) {
                try {
                    // Only the part before '?' is logged, so the query values, including the login
                    // password, are not written to the log.
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Request start. [URL]" + url.Split('?')[0]);

                    response = m_restTemplate.Exchange<string>(url, httpMethod, httpEntity);

                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Request end. [Response]" + response.Body);
                    // Breaking here skips the sleep below, so a successful attempt returns at
                    // once.
                    break;
                } catch (Exception ex) {
                    // The last attempt's exception is wrapped and thrown; exceptions from earlier
                    // attempts are logged and retried.
                    if (i >= m_requestRetryCount) {
                        // リトライ上限のため、例外とする
                        throw new GPBOHRestCommException("Unknown error occurred.", ex);
                    }
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, ex.ToString());
                }

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "wait and retry..." + i.ToString());
                Thread.Sleep(m_requestRetryInterval);
            }

            return response;
        }

        #region APIリクエストメソッド郡
        /// <summary>
        /// 認証APIリクエストを行う
        /// </summary>
        public LoginResponseData Login(LoginParameters uriParameters) {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            var loginData = new LoginResponseData();
            try {
                SetRestComm(m_requestTimeout);

                var url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_LOGIN;
                url = url.Replace("{mailAddress}", uriParameters.mailAddress);
                url = url.Replace("{password}", uriParameters.password);
                url = url.Replace("{tableNo}", uriParameters.tableNo);
                url = url.Replace("{apiKey}", uriParameters.apiKey);
                url = url.Replace("{clientName}", uriParameters.clientName);
                url = url.Replace("{clientVersion}", uriParameters.clientVersion);

                var response = DoRequest(url, HttpMethod.GET, m_httpEntity);

                var serializer = new DataContractJsonSerializer(
                    typeof(LoginResponseData));
                // The body is turned into UTF-16 bytes with Encoding.Unicode, and the serializer
                // reads them from the stream.
                using (var mstream = new MemoryStream(Encoding.Unicode.GetBytes(response.Body))) {
                    loginData = (LoginResponseData)serializer.ReadObject(mstream);
                }

                // A non-zero code from the API is thrown with that code. The catch below rethrows
                // it unchanged instead of wrapping it as an unknown error.
                if (0 != loginData.errorCode) {
                    // APIで失敗が返った場合、例外とする
                    throw new GPBOHRestCommException(loginData.errorCode,
                        "Request failure.");
                }
            } catch (GPBOHRestCommException) {
                // そのまま送出
                throw;
            } catch (Exception ex) {
                // Any other failure, such as a JSON body that does not match the type, is wrapped,
                // so callers see only GPBOHRestCommException.
                throw new GPBOHRestCommException("Unknown error occurred.", ex);
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
            return loginData;
        }

        /// <summary>
        /// 注文元識別情報取得用APIリクエストを行う
        /// </summary>
        /// <returns></returns>
        public GetOriginatorUserIDResponseData GetOriginatorUserID() {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // This stays null until deserialization assigns it, and the errorCode check below
            // reads it.
            GetOriginatorUserIDResponseData mCartID = null;
            try {
                SetRestComm(m_requestTimeout);

                var url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_GET_ORIGINATOR_USERID;
                var response = DoRequest(url, HttpMethod.GET, m_httpEntity);

                var serializer = new DataContractJsonSerializer(
                    typeof(GetOriginatorUserIDResponseData));
                using (var mstream = new MemoryStream(Encoding.Unicode.GetBytes(response.Body))) {
                    mCartID = (GetOriginatorUserIDResponseData)serializer.ReadObject(mstream);
                }

                // Unlike Login, the thrown message includes the errorDetail returned by the API.
                if (0 != mCartID.errorCode) {
                    // APIで失敗が返った場合、例外とする
                    throw new GPBOHRestCommException(mCartID.errorCode,
                        string.Format("Request failure. detailMessage({0})", mCartID.errorDetail));
                }

            } catch (GPBOHRestCommException) {
                // そのまま送出
                throw;
            }catch (Exception ex) {
                throw new GPBOHRestCommException("Unknown error occurred.", ex);
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
            return mCartID;
        }

        /// <summary>
        /// 注文ID確認APIリクエストを行う
        /// </summary>
        /// <param name="uriParameters">URIパラメータ</param>
        /// <returns>応答オブジェクト</returns>
        public CheckOrderIdResponseData CheckOrderId(CheckOrderIdParameters uriParameters) {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            var loginData = new CheckOrderIdResponseData();
            try {
                SetRestComm(m_requestTimeout);

                var url = VirtualPathUtility.AppendTrailingSlash(m_serverUri) + URL_CHECK_ORDER_ID;
                // orderId and orderKey are inserted as they come from CheckOrderIdParameters, with
                // no further encoding here.
                url = url.Replace("{orderId}", uriParameters.orderId);
                url = url.Replace("{orderKey}", uriParameters.orderKey);

                var response = DoRequest(url, HttpMethod.GET, m_httpEntity);

                var serializer = new DataContractJsonSerializer(
                    typeof(CheckOrderIdResponseData));
                using (var mstream = new MemoryStream(Encoding.Unicode.GetBytes(response.Body))) {
                    loginData = (CheckOrderIdResponseData)serializer.ReadObject(mstream);
                }

                if (0 != loginData.errorCode) {
                    // APIで失敗が返った場合、例外とする
                    throw new GPBOHRestCommException(loginData.errorCode,
                        "Request failure.");
                }
            } catch (GPBOHRestCommException) {
                // そのまま送出
                throw;
            } catch (Exception ex) {
                throw new GPBOHRestCommException("Unknown error occurred.", ex);
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
            return loginData;
        }
        #endregion
    }
}
