/*
 * Opens a URL through the operating system and downloads a URI to a local file, using proxy
 * settings from the shared CommonData singleton when they are enabled and complete.
 */
using System;
using System.Net;

using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;

namespace YearAlbum.Utility
{
    /// <summary>
    /// ウェブに関するユーティリティ
    /// </summary>
    class WebUtility
    {
        /// <summary>
        /// URLを開く
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static System.Diagnostics.Process OpenURL(string url)
        {
            try
            {
                return System.Diagnostics.Process.Start(url);
            }
            catch
            {
                // Any failure from Process.Start becomes a ServiceAppException that names the URL,
                // so callers see one error type.
                throw new ServiceAppException(Errorlevel.ERR, ErrorCode.FILE_OPEN_ERROR, "Failed to open. [" + url + "]");
            }
        }

        /// <summary>
        /// 指定されたURIからファイルをダウンロードする
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="saveFilePath"></param>
        public static void DownloadFile(string uri, string saveFilePath)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                //プロキシの設定
                if (CommonData.GetInstance().Proxy.Use && !String.IsNullOrEmpty(CommonData.GetInstance().Proxy.Address) && CommonData.GetInstance().Proxy.Port != 0)
                {
                    // A proxy is set only when Use is true, Address is non-empty and Port is
                    // non-zero; otherwise the client keeps its default proxy.
                    System.Net.WebProxy proxy = new System.Net.WebProxy(CommonData.GetInstance().Proxy.Address, CommonData.GetInstance().Proxy.Port);
                    proxy.Credentials = new NetworkCredential(CommonData.GetInstance().Proxy.Account, CommonData.GetInstance().Proxy.Password);
                    client.Proxy = proxy;
                }

                // Blocks until the file is saved; errors here are not wrapped as they are in
                // OpenURL.
                client.DownloadFile(uri, saveFilePath);
            }
        }
    }
}
