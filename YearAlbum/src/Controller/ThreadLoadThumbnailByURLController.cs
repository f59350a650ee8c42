/*
 * Downloads an image from the URL stored in the image data's original file path and keeps a
 * full-size bitmap copy as the large thumbnail, in place of the base class's local reading. The
 * background loader calls it for each dequeued task and passes the returned image data to its load
 * event. When shared settings enable a proxy, requests go through it with the configured account.
 * ServiceAppException propagates and stops the loader; other failures are logged and mark the
 * image broken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using Interfaces = NorsaVex.Interfaces;

namespace YearAlbum.Controller
{
    /// <summary>
    /// サムネイル読込みクラス
    /// </summary>
    internal class ThreadLoadThumbnailByURLController : ThreadLoadThumbnailController
    {
        #region コンストラクタ
        public ThreadLoadThumbnailByURLController(List<ImageData> imageDataList)
            : base(imageDataList)
        {
        }
        #endregion

        #region メソッド
        /// <summary>
        /// モードごとの実装で、サムネイル読込を行うメソッドをオーバーライドします
        /// </summary>
        protected override ImageData CreateThumbnailBitmap(TaskItem currentItem)
        {
            //入り
            LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_ENTER, Interfaces.LogMessage.MSG_ENTER_M);

            WebClient webClient = null;
            Stream imgStream = null;

            try
            {
                ImageData imageData = currentItem.imageData;

                // Only the large thumbnail is fetched. If one is already present, nothing is
                // downloaded and the task's size is not consulted.
                if (imageData.ThumbnailLarge == null)
                {
                    string url = imageData.OriginalFilePath; //URL

                    //サーバーからイメージデータを取得する
                    webClient = new WebClient();

                    //プロキシチェック
                    if (CommonData.GetInstance().Proxy.Use
                        && !string.IsNullOrEmpty(CommonData.GetInstance().Proxy.Address)
                        && CommonData.GetInstance().Proxy.Port != 0)
                    {
                        // The proxy is used only when it is enabled with a non-empty address and a
                        // nonzero port; otherwise the client keeps its default proxy.
                        WebProxy p = new WebProxy(CommonData.GetInstance().Proxy.Address, CommonData.GetInstance().Proxy.Port);

                        p.Credentials = new NetworkCredential(CommonData.GetInstance().Proxy.Account, CommonData.GetInstance().Proxy.Password);

                        webClient.Proxy = p;
                    }

                    imgStream = webClient.OpenRead(url);

                    //ストリームを指定してBitmapオブジェクトを作成する。
                    using (System.Drawing.Bitmap streamBitmap = new System.Drawing.Bitmap(imgStream))
                    {
                        // The bitmap is copied so that it no longer depends on the stream, which
                        // is closed in finally.
                        imageData.ThumbnailLarge = new System.Drawing.Bitmap(streamBitmap);
                    }
                }

                return imageData;
            }
            catch (ServiceAppException)
            {
                // It is rethrown unchanged, so the loader thread records it as its error and
                // stops.
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_FATAL, ex.ToString());

                string msg = string.Format("Can't create a thumbnail by url:{0}", currentItem.imageData.OriginalFilePath);
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_FATAL, msg);

                ImageData imageData = currentItem.imageData;
                // ThumbnailLarge stays null here; the broken flag is what tells callers that the
                // download failed.
                imageData.BrokenImage = true;
                return imageData;
            }
            finally
            {
                if (imgStream != null) { imgStream.Close(); }
                if (webClient != null) { webClient.Dispose(); }

                //出
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_EXIT, Interfaces.LogMessage.MSG_EXIT_M);
            }
        }
        #endregion
    }
}
