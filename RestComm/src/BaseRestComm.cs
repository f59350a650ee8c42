/*
 * Holds the connection settings shared by the REST clients: timeouts, retry count and interval,
 * proxy, request headers and server address. These live in internal fields that derived classes
 * read when they build a request. Callers set up an instance through SetServerAddress, SetProxy
 * and SetAPIKey before sending requests. The public properties read and write the same fields
 * without checks. The SSL pair adds or removes one certificate-validation callback on the
 * process-wide ServicePointManager, and a flag stops repeated calls from stacking handlers.
 */
#region using
using System;
using System.Net;
using System.Net.Security;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using Spring.Http;
using Spring.Http.Client;
using Spring.Rest.Client;
using System.Security.Cryptography.X509Certificates;
#endregion

namespace RestComm {
    /// <summary>
    /// RestComm基底クラス
    /// </summary>
    public class BaseRestComm {
        #region メンバ定数
        /// <summary>
        /// リクエストタイムアウト値
        /// </summary>
        internal int m_requestTimeout = 60000;
        /// <summary>
        /// アップロード時のリクエストタイムアウト値
        /// </summary>
        internal int m_requestTimeoutForUpload = 300000;
        /// <summary>
        /// リクエストリトライ回数
        /// </summary>
        internal int m_requestRetryCount = 3;
        /// <summary>
        /// リクエストリトライ間隔
        /// </summary>
        internal int m_requestRetryInterval = 1000;
        #endregion

        #region プロパティ
        /// <summary>
        /// リクエストタイムアウト値
        /// </summary>
        public int RequestTimeout {
            // The setter stores any value, including zero or negatives, and it is passed on
            // unchanged when a request factory is built.
            get { return m_requestTimeout; }
            set { m_requestTimeout = value; }
        }
        /// <summary>
        /// アップロード時のリクエストタイムアウト値
        /// </summary>
        public int RequestTimeoutForUpload {
            get { return m_requestTimeoutForUpload; }
            set { m_requestTimeoutForUpload = value; }
        }
        /// <summary>
        /// リクエストリトライ回数
        /// </summary>
        public int RequestRetryCount {
            // There is no range check, so a count of 0 or less makes the derived request loop run
            // no attempts at all.
            get { return m_requestRetryCount; }
            set { m_requestRetryCount = value; }
        }

        /// <summary>
        /// リクエストリトライ間隔
        /// </summary>
        public int RequestRetryInterval {
            // This value is passed to Thread.Sleep between attempts, so it is in milliseconds, and
            // the default 1000 waits one second.
            get { return m_requestRetryInterval; }
            set { m_requestRetryInterval = value; }
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// REST通信用オブジェクト
        /// </summary>
        internal RestTemplate m_restTemplate;

        /// <summary>
        /// プロキシオブジェクト
        /// </summary>
        internal WebProxy m_webProxy;

        /// <summary>
        /// リクエスト情報
        /// </summary> 
        internal HttpEntity m_httpEntity;

        /// <summary>
        /// サーバーアドレス
        /// </summary>
        internal string m_serverUri;

        /// <summary>
        /// SSL検証有効化/無効化フラグ
        /// </summary>
        internal bool m_isInvalidateSSL;
        #endregion

        #region メソッド
        /*** SSL証明書検証の無効化 ***/
        /// <summary>
        /// SSL証明書検証コールバックを登録
        /// </summary>
        /// <remarks>
        /// リモート証明書の検証はプラットフォーム標準の判定結果に従う
        /// 証明書検証に失敗した場合はエラーとする
        /// </remarks>
        public void InvalidationSSL() {
            // The flag keeps the handler registered at most once. Without it, each call would add
            // another copy to the static delegate, and a single ActivationSSL call would remove
            // only one of them.
            if(!(m_isInvalidateSSL)) {
                // ServicePointManager is static, so the callback applies to every HTTPS connection
                // in the process, not only to this instance's requests.
                ServicePointManager.ServerCertificateValidationCallback += OnRemoteCertificateValidationCallback;
                m_isInvalidateSSL = true;
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Invalidation ServerCertificateValidation.");
            }
        }
        /// <summary>
        /// SSL証明書検証を有効化
        /// </summary>
        public void ActivationSSL() {
            if(m_isInvalidateSSL) {
                // This removes the same method group that InvalidationSSL added. Because that
                // method group is bound to this instance, only this instance's handler is removed.
                ServicePointManager.ServerCertificateValidationCallback -= OnRemoteCertificateValidationCallback;
                m_isInvalidateSSL = false;
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Activation ServerCertificateValidation.");
            }
        }

        /// <summary>
        /// プラットフォーム標準の証明書検証結果を返す
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(
            Object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors) {
            // The certificate is accepted only when the platform reported no policy errors. A name
            // mismatch or an untrusted chain returns false, and the connection fails.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        /*** SSL証明書検証の無効化 ***/

        /// <summary>
        /// プロキシを設定する
        /// </summary>
        public void SetProxy(
            string host,
            int port,
            string userName,
            string password) {
            // Both a non-empty host and a non-zero port are needed. For example, ("proxy", 0, ...)
            // clears the proxy instead of setting one.
            if (!string.IsNullOrEmpty(host) &&
                !port.Equals(0)) {

                m_webProxy = new WebProxy(host, port);
                // Credentials are attached even when userName and password are null or empty.
                m_webProxy.Credentials = new NetworkCredential(userName, password);
            } else {
                m_webProxy = null;
            }
        }

        /// <summary>
        /// Fiddler Header、API-KEYを設定する
        /// </summary>
        /// <param name="key"></param>
        public void SetAPIKey(string key) {
            // A new header set is built on every call and replaces the whole entity. So calling
            // this again with an empty key drops an earlier Authorization header.
            var httpHeaders = new HttpHeaders();
            httpHeaders.Add("User-Agent", "Fiddler");
            httpHeaders.Add("Content-Type", "text/json; charset=UTF-8");
            if (!string.IsNullOrEmpty(key)) {
                // For key abc the header value ends in "APIKey=abc". An empty or null key leaves
                // the Authorization header out entirely.
                var apiKeyValue = string.Format("Dravonor APIKey={0}", key);
                httpHeaders.Add("Authorization", apiKeyValue);
            }
            m_httpEntity = new HttpEntity(httpHeaders);
        }

        /// <summary>
        /// サーバーアドレスを設定する
        /// </summary>
        /// <param name="serverUri">サーバーURI</param>
        public void SetServerAddress(string serverUri) {
            // The address is stored as given; derived classes add a trailing slash before
            // appending an API path.
            m_serverUri = serverUri;
        }
        #endregion
    }
}
