/*
 * Fetches a user's album and image lists from a remote storage service and downloads single files
 * from a URI. Initialize must run first: it creates the StorageCommService once and stores the
 * proxy settings that GetMpbData later copies into the service's own proxy record. GetMpbData logs
 * in, walks every album, keeps images whose capture date falls inside the screen's date range, and
 * reports progress through DelegateUpdateProgressBar. It also polls BackgroundWorkerForProgress
 * for cancellation. DownloadFile reads its proxy settings from the CommonData singleton instead of
 * the copy kept by Initialize. DeleteStorageDirectory removes a fixed folder under the user's temp
 * path.
 */
namespace ServiceApp.Common.Controller
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using NorsaVex.MpbStorage;
    using AlroBex.Utility;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Net;

    /// <summary>
    /// ストレージ通信制御クラス
    /// </summary>
    public class StorageCommController
    {
        #region 定数定義

        /// <summary>
        /// 進捗完了
        /// </summary>
        private const int PROGRESS_COMPLATE = 100;

        #endregion

        #region フィールド

        /// <summary>
        /// ストレージ通信サービス
        /// </summary>
        private StorageCommService _StorageCommService;

        /// <summary>
        /// プロキシ設定
        /// </summary>
        private ServiceApp.Common.Data.ProxyInfo _proxyInfo;

        /// <summary>
        /// [プロパティ]プログレスバー更新処理
        /// </summary>
        private DelegateUpdateProgressBar _delegateUpdateProgressBar;

        /// <summary>
        /// [プロパティ]バックグランドワーカー
        /// </summary>
        private BackgroundWorker _backgroundWorkerForProgress;
        /// <summary>
        /// [プロパティ]リテーラーID
        /// </summary>
        private string _retailerId = string.Empty;
        /// <summary>
        /// [プロパティ]圧縮画像ファイルサイズ
        /// </summary>
        private string _roughImageFileSizePerFile = string.Empty;

        #endregion

        #region プロパティ

        /// <summary>
        /// プログレスバー更新処理
        /// </summary>
        public DelegateUpdateProgressBar DelegateUpdateProgressBar
        {
            // Receives whole percentages; when it is set, GetMpbData sends 30 once the album list
            // arrives.
            get { return this._delegateUpdateProgressBar; }
            set { this._delegateUpdateProgressBar = value; }
        }

        /// <summary>
        /// バックグランドワーカー
        /// </summary>
        public BackgroundWorker BackgroundWorkerForProgress
        {
            // When set, GetMpbData checks CancellationPending after the album list and after each
            // album, and only then sends per-album progress and the final 100.
            get { return this._backgroundWorkerForProgress; }
            set { this._backgroundWorkerForProgress = value; }
        }

        /// <summary>
        /// リテーラーID
        /// </summary>
        public string RetailerId
        {
            // Copied into the login UserInfo as OperatorId on every GetMpbData call.
            get { return this._retailerId; }
            set { this._retailerId = value; }
        }

        /// <summary>
        /// 圧縮画像ファイルサイズ
        /// </summary>
        public string RoughImageFileSizePerFile
        {
            get { return this._roughImageFileSizePerFile; }
            set { this._roughImageFileSizePerFile = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="controllerInitializeData">CommonData</param>
        public void Initialize(CommonData controllerInitializeData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            try
            {
                // The service is created only on the first call; later calls keep the same
                // instance and only replace the stored proxy settings.
                if (this._StorageCommService == null)
                {
                    this._StorageCommService = new StorageCommService();
                }

                // Any failure here, including a null argument, is logged and rethrown as a fatal
                // ServiceAppException with ErrorCode.Initialize.
                this._proxyInfo = controllerInitializeData.Proxy;
            }
            catch (System.Exception exp)
            {
                string msg = "Initialize System.Exception";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exp.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Initialize, msg, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>
        /// マイフォトボックスデータ取得
        /// </summary>
        /// <returns>マイフォトデータ</returns>
        public Dictionary<AlbumInfo, List<ImageInfo>> GetMpbData()
        {
            // Filled album by album. A cancellation returns it holding only the albums finished so
            // far, and albums left with no images after date filtering are never added.
            var mpbData = new Dictionary<AlbumInfo, List<ImageInfo>>();

            string errorMessage = string.Empty;
            try
            {
                // Credentials come from the MyPhotoBox settings of the CommonData singleton, not
                // from anything passed to Initialize.
                var myPhotoBox = CommonData.GetInstance().MyPhotoBox;
                var userInfo = new UserInfo(myPhotoBox.UserId, myPhotoBox.PassWord);
                userInfo.OperatorId = this.RetailerId;
                var storageInfo = new StorageInfo();
                var proxyInfo = new NorsaVex.MpbStorage.ProxyInfo();
                // When Use is false, storageInfo keeps no proxy record. Account and password are
                // copied only when both are non-empty, so a user name given without a password is
                // dropped.
                if (this._proxyInfo.Use)
                {
                    proxyInfo.Address = this._proxyInfo.Address;
                    proxyInfo.Port = this._proxyInfo.Port;
                    if (!string.IsNullOrEmpty(this._proxyInfo.Account) && !string.IsNullOrEmpty(this._proxyInfo.Password))
                    {
                        proxyInfo.Account = this._proxyInfo.Account;
                        proxyInfo.Password = this._proxyInfo.Password;
                    }

                    storageInfo.ProxyInfo = proxyInfo;
                }

                // ストレージにログイン
                StorageCommError storageCommError = this._StorageCommService.Login(userInfo, storageInfo);

                // The fetch goes on after NoError and also after NetworkAuthError; every other
                // code goes to the else branch and throws NetworkForMyPhotoBox.
                if (storageCommError == StorageCommError.NoError
                 || storageCommError == StorageCommError.NetworkAuthError)
                {
                    // アルバム情報取得
                    var albumList = new List<AlbumInfo>();
                    // A failure here is thrown inside the try, so the ServiceAppException catch
                    // below logs it a second time before rethrowing.
                    storageCommError = this._StorageCommService.GetAlbumList(out albumList);

                    if (storageCommError != StorageCommError.NoError)
                    {
                        // ここでのエラーは大きく表示しない
                        string msg = "StorageComm GetAlbumList error. [ErrorCode:" + storageCommError + "]";
                        LogWriterCS.Instance.WriteLog(LogLevel.FATAL, msg);
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NetworkForMyPhotoBox, msg);
                    }

                    // アルバムが取得できたら30%
                    int step = 0;
                    // step stays 0 when no progress delegate is set, so the loop then spreads the
                    // full 100 over the albums instead of the remaining 70.
                    if (this._delegateUpdateProgressBar != null)
                    {
                        step = 30;
                        this._delegateUpdateProgressBar(step);
                    }

                    #region キャンセル判定

                    if (this.BackgroundWorkerForProgress != null && this.BackgroundWorkerForProgress.CancellationPending)
                    {
                        return mpbData;
                    }

                    #endregion

                    // Album progress runs from step to 100 in equal slices. With 4 albums and step
                    // 30: unit is 70 and step2Unit is 17.5. After each album step2 is 47.5, 65,
                    // 82.5 and 100, which Convert.ToInt32 rounds half to even as 48, 65, 82 and
                    // 100. With no albums the slice is 0 and the loop body never runs.
                    int unit = PROGRESS_COMPLATE - step;

                    double step2 = Convert.ToDouble(step);
                    double step2Unit = albumList.Count > 0 ? unit / Convert.ToDouble(albumList.Count) : 0;

                    // Holds the last value sent, so the delegate is called only when the rounded
                    // percentage changes.
                    int lastStep2 = step;

                    // 各アルバム情報取得
                    for (int i = 0; i < albumList.Count; i++)
                    {
                        // 画像情報取得
                        List<ImageInfo> imageList = null;
                        // A failure for any single album, in its image list or its metadata,
                        // aborts the whole fetch, and albums gathered earlier are not returned.
                        storageCommError = this._StorageCommService.GetImageList(albumList[i], out imageList);
                        if (storageCommError != StorageCommError.NoError)
                        {
                            string msg = "StorageComm GetImageList error. [ErrorCode:" + storageCommError + "]";
                            LogWriterCS.Instance.WriteLog(LogLevel.FATAL, msg);
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NetworkForMyPhotoBox, msg);
                        }

                        // Empty albums skip the metadata call and are left out of the result.
                        if (imageList.Count > 0)
                        {
                            // 画像要素詳細情報取得
                            storageCommError = this._StorageCommService.GetMetaData(ref imageList);
                            if (storageCommError != StorageCommError.NoError)
                            {
                                string msg = "StorageComm GetMetaData error. [ErrorCode:" + storageCommError + "]";
                                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, msg);
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NetworkForMyPhotoBox, msg);
                            }

                            var tmpImgList = new List<ImageInfo>();
                            foreach (ImageInfo imageInfo in imageList)
                            {
                                // Images without a capture date are always kept. Dated images are
                                // kept only when strictly after StartYMD and strictly before
                                // EndYMD, so a date equal to either bound is dropped.
                                if (imageInfo.MetaData.DateTimeOriginal != null)
                                {
                                    if (CommonData.GetInstance().ScreenData.StartYMD < imageInfo.MetaData.DateTimeOriginal
                                        && imageInfo.MetaData.DateTimeOriginal < CommonData.GetInstance().ScreenData.EndYMD)
                                    {
                                        tmpImgList.Add(imageInfo);
                                    }
                                }
                                else
                                {
                                    tmpImgList.Add(imageInfo);
                                }
                            }

                            if (tmpImgList.Count > 0)
                            {
                                mpbData.Add(albumList[i], tmpImgList);

                                // 取得したMyPhotoBox上の画像の仮画像URLを変更
                                string url = tmpImgList[0].URL;
                                // The album's top image URL comes from the first kept image. A
                                // trailing "or" is swapped for "vga", so "x_or" becomes "x_vga";
                                // other URLs are used as they are.
                                if (url.EndsWith("or"))
                                {
                                    url = url.Substring(0, url.Length - 2) + "vga";
                                }
                                albumList[i].AlbumTopImageUrl = url;
                            }
                        }

                        #region キャンセル判定およびUI処理

                        if (this.BackgroundWorkerForProgress != null)
                        {
                            step2 += step2Unit;

                            int result = Convert.ToInt32(step2);
                            if (result != lastStep2)
                            {
                                this._delegateUpdateProgressBar(result);
                                lastStep2 = result;
                            }
                        }

                        #endregion

                        #region キャンセル判定

                        // Cancellation is checked after each album's data is added, so the album
                        // just processed is included in the returned data.
                        if (this.BackgroundWorkerForProgress != null && this.BackgroundWorkerForProgress.CancellationPending)
                        {
                            return mpbData;
                        }

                        #endregion
                    }

                    // プログレスバーを 100% に
                    if (this.BackgroundWorkerForProgress != null)
                    {
                        // Sent even if the rounded slices have already reached 100.
                        this._delegateUpdateProgressBar(PROGRESS_COMPLATE);
                    }
                    
                    // ストレージでログアウト
                    this._StorageCommService.Logout();
                }
                else
                {
                    string msg = "StorageComm Login error. [ErrorCode:" + storageCommError + "]";
                    LogWriterCS.Instance.WriteLog(LogLevel.FATAL, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NetworkForMyPhotoBox, msg);
                }
            }
            catch (ServiceAppException se)
            {
                // Errors already wrapped above are logged again and rethrown unchanged. Anything
                // else is wrapped as NetworkForMyPhotoBox with the original as the inner
                // exception.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, se.ToString());
                throw;
            }
            catch (System.Exception exp)
            {
                errorMessage = "Get MyPhotoBox data error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, errorMessage);
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, exp.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NetworkForMyPhotoBox, errorMessage, exp);
            }
            
            return mpbData;
        }

        /// <summary>
        /// ファイルダウンロード
        /// </summary>
        /// <param name="uri">URI</param>
        /// <param name="saveFilePath">保存先のファイルパス</param>
        /// <returns>ファイルダウンロードの成否</returns>
        public bool DownloadFile(string uri, string saveFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            bool result = false;
            try
            {
                // パラメータチェック
                if (string.IsNullOrEmpty(uri) || string.IsNullOrEmpty(saveFilePath))
                {
                    // A null or empty argument returns false without any network call. A failed
                    // download does not return false; the WebClient exception reaches the caller,
                    // and the END trace is still written.
                    return result;
                }

                // ファイルのダウンロード
                using (var wc = new WebClient())
                {
                    // A proxy is applied only when it is enabled and has a non-empty address and a
                    // non-zero port. Credentials are then set from Account and Password even when
                    // those are empty.
                    if (CommonData.GetInstance().Proxy.Use
                        && !string.IsNullOrEmpty(CommonData.GetInstance().Proxy.Address)
                        && CommonData.GetInstance().Proxy.Port != 0)
                    {
                        var prox = new WebProxy(CommonData.GetInstance().Proxy.Address, CommonData.GetInstance().Proxy.Port);
                        prox.Credentials = new NetworkCredential(CommonData.GetInstance().Proxy.Account, CommonData.GetInstance().Proxy.Password);
                        wc.Proxy = prox;
                    }

                    wc.DownloadFile(uri, saveFilePath);
                    result = true;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }

            return result;
        }

        /// <summary>
        /// マイフォトボックス保存先ディレクトリを削除する
        /// </summary>
        public void DeleteStorageDirectory()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);
            
            try
            {
                // The folder is a fixed path under the current user's temp directory. When it is
                // absent nothing happens, and deletion errors reach the caller.
                string tempPath = System.IO.Path.GetTempPath() + @"DRAVONOR\YearAlbum\MpbImage";
                if (System.IO.Directory.Exists(tempPath))
                {
                    IOController.DeleteFolder(tempPath);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }
        #endregion

    }
}
