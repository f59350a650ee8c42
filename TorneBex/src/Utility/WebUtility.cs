/*
 * Opens a URL through the shell and downloads files with WebClient. Downloads use the proxy from
 * the shared CommonData only when it is enabled and has an address and a port.
 */
using System.Net;
using System.Diagnostics;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace TorneBex.Utility
{
// webで扱う機能
class WebUtility
    {
        /// <summary>
        /// URLを開く.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <returns>開いたプロセス.</returns>
        public static Process OpenURL(string url) {           
            try {
                // Process.Start can return null when no new process is started, so callers may
                // receive null.
                return Process.Start(url);
            }
            catch {
                // Any failure is rethrown as ServiceAppException carrying the URL, and the
                // original exception is not attached.
                throw new ServiceAppException(Errorlevel.APPERROR, ErrorCode.E_OPEN_INTERNET_EXPLORER_FAILED, "Failed to open. [" + url + "]");
            }
        }

        /// <summary>
        /// ファイルのダウンロード.
        /// </summary>
        /// <param name="uri">ファイルのある場所</param>
        /// <param name="saveFilePath">ダウンロード時の保存場所.フルパスで指定する(*絶対パスで指定しなくてもよい）</param>
        public static void DownloadFile(string uri, string saveFilePath)
        {
            // The using block disposes the WebClient even when DownloadFile throws. Download
            // errors reach the caller unwrapped.
            using (WebClient web = new WebClient()) {
                // All three conditions must hold, with a non-empty address and a port other than
                // 0. Otherwise no proxy is assigned and WebClient keeps its default.
                if ( CommonData.GetInstance().Proxy.Use &&
                    !string.IsNullOrEmpty( CommonData.GetInstance().Proxy.Address ) &&
                    CommonData.GetInstance().Proxy.Port != 0 ){
                    WebProxy proxy = new WebProxy(CommonData.GetInstance().Proxy.Address, CommonData.GetInstance().Proxy.Port);
                    // The account and password from the same proxy settings are sent as the proxy
                    // credentials.
                    proxy.Credentials = new NetworkCredential(CommonData.GetInstance().Proxy.Account, CommonData.GetInstance().Proxy.Password);
                    web.Proxy = proxy;
                }

                // ダウンロードを始める
                web.DownloadFile(uri, saveFilePath);
            }
        }
    }


}
