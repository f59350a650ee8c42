/*
 * Uploads a file through LogUploadController with retries and turns every failure into a
 * ServiceAppException. Initialize copies the proxy and MyPhotoBox settings from a CommonData
 * object. The caller then sets MailAddress, RetailerId, FName and UploadFilePath and calls Upload.
 * Upload checks the retailer ID and mail address, configures a fresh uploader, adds proxy settings
 * only when the proxy is in use, and retries on uploader error codes 3, 4 and 5 up to the
 * MyPhotoBox retry count. Any uploader created is uninitialized in a finally block, whether the
 * upload succeeded or not.
 */
using System;

using NorsaVex.Log;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// アップロードコントローラ
    /// </summary>
    public class UploadController
    {
        #region フィールド

        /// <summary>
        /// These fixed values are sent as the uploader's CType and AName on every upload.
        /// </summary>
        private const string CTYPE = "NET";                                 // アプリケーション区分
        private const string ANAME = "YearAlbum";                             // アプリケーション名
        private string _mailAddress = string.Empty;                         // メールアドレス
        private string _retailerId = string.Empty;                          // 依頼元ID
        private string _fName = string.Empty;                               // ファイル名
        private string _uploadFilePath = string.Empty;                      // アップロードファイルパス
        /// <summary>
        /// Both are set only by Initialize and read by Upload, so Initialize has to run before
        /// Upload.
        /// </summary>
        private ProxyInfo _proxy;                                           // プロキシ情報
        private MyPhotoBox _mpb;                                            // マイフォトBOX

        #endregion

        #region プロパティ

        public string MailAddress
        {
            get
            {
                return _mailAddress; 
            }
            set
            {
                _mailAddress = value;
            }
        }

        public string RetailerId
        {
            get
            {
                return _retailerId;
            }
            set
            {
                _retailerId = value;
            }
        }

        public string FName
        {
            get
            {
                return _fName;
            }
            set
            {
                _fName = value;
            }
        }

        public string UploadFilePath
        {
            get
            {
                return _uploadFilePath;
            }
            set
            {
                _uploadFilePath = value;
            }
        }

        #endregion

        #region 「UploadController」メソッド
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="controllerInitializeData">初期化データ</param>
        public void Initialize(CommonData controllerInitializeData)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);

            try
            {
                _proxy = controllerInitializeData.Proxy;
                _mpb = controllerInitializeData.MyPhotoBox;
            }
            catch (System.Exception ex)
            {
                // Any exception while copying is logged as a short message plus the full exception
                // text, then wrapped as a Fatal ServiceAppException with ErrorCode.Initialize,
                // keeping the original as inner exception.
                string message = "Initialize System.Exception";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Initialize, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
        }

        /// <summary>
        /// アップロード処理
        /// </summary>
        public void Upload()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunStart);

            ServiceApplication.LogUploader.LogUploadController upController = null;
            try
            {
                //値のチェック
                if (string.IsNullOrEmpty(_retailerId) || string.IsNullOrEmpty(_mailAddress))
                {
                    // Only RetailerId and MailAddress are required; FName and UploadFilePath are
                    // passed on without a check. This exception carries no message and is rethrown
                    // unchanged by the ServiceAppException catch below.
                    string message = "Upload Argument Error";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Upload);
                }


                // アップロード実行
                upController = new ServiceApplication.LogUploader.LogUploadController();

                // The uploader gets the shared log writer before any of its properties are set.
                upController.Initialize(LogWriterCS.Instance);

                upController.CType = CTYPE;
                upController.FName = FName;
                upController.AName = ANAME;
                // MailAddress is passed as P1, and P2 is always set empty.
                upController.P1 = MailAddress;
                upController.P2 = string.Empty;
                upController.RetailerId = RetailerId;
                // The timeout comes from the MyPhotoBox settings copied in Initialize.
                upController.TimeoutTime = _mpb.TimeoutTime;
                upController.UploadFilePath = UploadFilePath;

                //プロキシが存在するか
                if (_proxy.Use)
                {
                    // When Use is false none of the proxy properties are set, so the uploader
                    // keeps its own values for them.
                    upController.IsProxyUse = _proxy.Use;
                    upController.ProxyAddress = _proxy.Address;
                    upController.ProxyPort = _proxy.Port.ToString(); ;
                    upController.ProxyAccount = _proxy.Account;
                    upController.ProxyPassword = _proxy.Password;
                }

                // count is the number of attempts made so far; it is increased before each call.
                int count = 0;
                while (true)
                {
                    try
                    {
                        count++;
                        upController.Upload();
                        // The first successful attempt leaves the loop.
                        break;
                    } 
                    catch (ServiceApplication.LogUploader.LogUploaderException ex)
                    {
                        // Codes 3, 4 and 5 are retryable, and failing on the last attempt that
                        // RetryCount allows ends the upload. Example with RetryCount 3: attempts 1
                        // and 2 fail and loop again, and a failure on attempt 3 throws here.
                        if (ex.ErrorCode == 3 || ex.ErrorCode == 4 || ex.ErrorCode == 5)
                        {
                            if (count == _mpb.RetryCount)
                            {
                                string message = "Upload Error";
                                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Upload, message);
                            }
                        }

                        if ( ex.ErrorCode == 3 || ex.ErrorCode == 4 || ex.ErrorCode == 5 )
                        {
                            if ( count < _mpb.RetryCount )
                            {
                                // The next attempt starts immediately, with no wait between
                                // attempts.
                                continue;
                            }
                        }

                        // 通信エラー
                        string message2 = "Upload Error";
                        // Reached for every other error code. It is also reached for codes 3 to 5
                        // when RetryCount is 0 or less, because count starts at 1 and neither test
                        // above matches.
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message2);
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Upload, message2);
                    }
                }
            }
            catch (ServiceAppException)
            {                
                // Rethrows the argument error and the retry errors unchanged, so the general catch
                // below does not wrap them a second time.
                throw;
            }
            catch (System.Exception ex)
            {
                // Any other exception, including one from setting up the uploader, is logged with
                // its full text and wrapped with the original as inner exception.
                string message = "Upload Error";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Upload, message, ex);
            }
            finally
            {
                // upController is null only when the failure happened before it was created.
                if (upController != null)
                {
                    upController.Uninitialize();
                }

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.RunEnd);
            }
        }
        #endregion
    }
}
