/*
 * Collects images received from a phone into a temporary spool folder and turns them into
 * ImageData entries. Initialize copies the language and install path from CommonData, and the
 * folder is set through iPoneFileTempDir. StartReadWiaImage or StartReadWifiImage fill the folder
 * after first emptying it. GetFileList then lists its files, and EjectMedia or TemporaryCleanup
 * empty it again. The spool path is the state all these methods share; EjectMedia and GetFileList
 * reject it when it is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Data;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using AlroBex.Utility;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Controller
{
    public class iPhoneController : IFileListControllerTemplate
    {
        private string _wiaSpoolPath;
        /// <summary>
        /// Backs the spool folder path used by the other methods; set it before EjectMedia or
        /// GetFileList, which throw otherwise.
        /// </summary>
        public string iPoneFileTempDir
        {
            set { this._wiaSpoolPath = value; }
            get { return this._wiaSpoolPath; }
        }
        private string _languageID;
        private string _installPath;
        private string _receiveFileName;
        /// <summary>
        /// Read only by StartReadWifiImage, which passes it to the Wi-Fi receiver, so set it before
        /// that call.
        /// </summary>
        public string ReceiveFileName
        {
            get { return _receiveFileName; }
            set { _receiveFileName = value; }
        }

        /// <summary>
        /// Any failure, for example a null BootData or Config, is logged and rethrown as a Fatal
        /// ServiceAppException with code Initialize.
        /// </summary>
        public void Initialize(CommonData commonData)
        {
            try
            {
                _languageID = commonData.BootData.LanguageID;
                _installPath = commonData.Config.InstallPath;
            }
            catch (System.Exception e)
            {
                string msg = "iPhoneController initialize error.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Initialize, msg, e);
            }
        }

        public Boolean HasMedia()
        {
            return true;
        }

        public Boolean IsMediaRemoved()
        {
            return true;
        }

        /// <summary>
        /// Empties the spool folder and reports through EjectMediaCompleted whether any files were
        /// removed. Every error, including the missing-path check, is wrapped with code Argument.
        /// </summary>
        public void EjectMedia()     //テンポラリを掃除する
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try{
                try
                {
                    if (String.IsNullOrEmpty(this._wiaSpoolPath))
                        throw new ArgumentException("_wiaSpoolPath is null or empty.");

                    int deletedCount = this.DeleteAllTempFile();

                    // The first argument is true when at least one file was deleted, e.g. 3 files
                    // give true and an empty folder gives false; the second argument is always
                    // false here.
                    if(EjectMediaCompleted!=null)
                        EjectMediaCompleted(deletedCount > 0, false);
                }
                catch (System.Exception e)
                {
                    string errorStr = "iPhone tempfile remove error.";
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errorStr);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, errorStr, e);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }
        /// <summary>
        /// Optional callback; when it is null, EjectMedia skips the notification.
        /// </summary>
        public EjectMediaCompletedDelegate EjectMediaCompleted { get; set; }

        /// <summary>
        /// Appends one ImageData per matching file in the spool folder to imageList, and all of
        /// them share one new drive index.
        /// </summary>
        public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                if (imageList == null) throw new NullReferenceException();
                if (String.IsNullOrEmpty(this._wiaSpoolPath))
                    throw new ArgumentException("_wiaSpoolPath is null or empty.");
                //ドライブ番号計算のための、現在の最大ドライブ番号を取得
                int index = GetCurrentDriveIndex(CommonData.GetInstance().ImageDataList) + 1;

                // The drive index computed above is one past the largest index in the global image
                // list, so the images added here form their own group. A maximum of 2 gives 3, and
                // an empty list gives 1. GetFiles returns paths that include the folder and skips
                // subfolders.
                String[] files = Directory.GetFiles(this._wiaSpoolPath);
                foreach (String file in files)
                {
                    String filepath = Path.Combine(_wiaSpoolPath, file);
                    try
                    {
                        FileInfo info = new FileInfo(filepath);

                        // A file removed between the listing and this check is logged and skipped.
                        if (!info.Exists)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, String.Format("image file not found. [{0}]", filepath));
                            continue;
                        }
                        // Extension includes the leading dot and is compared case-insensitively,
                        // so filters must look like ".jpg"; a null or empty filter list accepts
                        // every file.
                        if (searchExtentions != null && searchExtentions.Length > 0
                            && !searchExtentions.Contains(info.Extension, StringComparer.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                            ImageData img = new ImageData();
                        img.OriginalFilePath = filepath;
                        img.FileDiskSize = Convert.ToUInt64(info.Length);
                        img.DriveIndex = index;
                        img.IsCurrentMedia = true;
                        img.MediaData = new MediaData();
                        img.MediaData.Type = MediaType.iPhone;
                        // The display name is looked up in Config.InputMedia, using the numeric
                        // value of MediaType.iPhone as the index.
                        img.MediaData.MediaName = CommonData.GetInstance().Config.InputMedia[(int)img.MediaData.Type];

                        imageList.Add(img);
                    }
                    catch (System.Exception e)
                    {
                        // A failure on one file is logged at trace level and the loop moves on, so
                        // one bad file does not stop the listing.
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, e.ToString());
                    }
                }
            }
            catch (System.Exception e)
            {
                string errorStr = "Get iPhone image file list error";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errorStr);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
                // This handles failures outside the per-file loop, such as a null list, an empty
                // path or a missing folder. Only FileNotFoundException maps to FileNothingFound;
                // everything else, a missing folder included, maps to FileCannotAccess.
                ErrorCode errorCode = (e is FileNotFoundException) ? ErrorCode.FileNothingFound : ErrorCode.FileCannotAccess;
                throw new ServiceAppException(Errorlevel.Fatal, errorCode, errorStr, e);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        public List<ImageDataList> GetPBAssist(params string[] searchExtentions)
        {
            return null;            
        }

        /// <summary>
        /// Unlike EjectMedia, this neither checks the path nor wraps errors, and it fires no
        /// callback; a null path makes Directory.Exists false, so nothing happens.
        /// </summary>
        public void TemporaryCleanup()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                this.DeleteAllTempFile();
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// iPhone画像取得／処理を開始する
        /// </summary>
        /// <param name="receptionNo">受付番号(フォルダ名)</param>
        /// <param name="acceptanceStart">受付日時</param>
        /// <param name="timeout">タイムオーバーまでの時間(ミリ秒で指定)</param>
        /// <param name="startYMD">撮影日条件(開始日)</param>
        /// <param name="endYMD">撮影日条件(終了日)</param>
        /// <returns>正常取得した枚数 / -1等(異常時)</returns>
        public int StartReadWiaImage(String receptionNo, DateTime acceptanceStart, int timeout, String startYMD, String endYMD)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                // The spool folder is emptied first so files from an earlier reception are not
                // mixed in; the receiver below is disposed by its using block once its result is
                // returned.
                DeleteAllTempFile();

                // Wia制御オブジェクト
                using (WiaReceiveController wia = new WiaReceiveController())
                {
                    // プロパティ設定
                    wia.FileOutputDir = this.iPoneFileTempDir;    // ファイル出力先
                    wia.Timeout = timeout;                          // タイムアウト時間(ミリ秒)
                    wia.LanguageID = _languageID;
                    wia.InstallPath = _installPath;


                    // 動作実行
                    return wia.StartReadWiaImage(receptionNo, acceptanceStart, startYMD, endYMD);
                }

            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 最大ドライブ番号を取得（デフォルトはゼロ）
        /// </summary>
        /// <returns></returns>
        private int GetCurrentDriveIndex(ImageDataList imageList)
        {
            // Returns 0 for a null or empty list, otherwise the largest DriveIndex among its
            // images, e.g. indexes 1, 3 and 2 give 3.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                if (imageList == null || imageList.Size() == 0)
                {
                    return 0;
                }
                //最大ドライブ番号を取得する
                int maxDrvIndex = imageList.List.Max(img => img.DriveIndex);
                return maxDrvIndex;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        //-----------------------------------------------------------------------

        /// <summary>
        /// 一時フォルダ内の全ファイルを削除
        /// </summary>
        private int DeleteAllTempFile()
        {
            // フォルダ存在確認
            int ret = 0;
            // A missing folder, including a null path, returns 0 without touching anything.
            if (Directory.Exists(_wiaSpoolPath))
            {
                // Files are listed before deletion, so the return value counts the files that were
                // present; subfolders are not counted.
                String[] list = Directory.GetFiles(_wiaSpoolPath);
                IOController.DeleteAllFilesInFolder(_wiaSpoolPath);
                // The folder itself is removed only when its path contains "Temp", matched
                // case-sensitively; any other folder is only emptied.
                if (this._wiaSpoolPath.Contains("Temp"))
                    IOController.DeleteFolder(_wiaSpoolPath);
                ret = list.Length;
            }
            return ret;
        }

        /// <summary>
        /// WiFi画像を取得する。
        /// </summary>
        /// <param name="argument">受付用プロダクト情報</param>
        /// <param name="iniFilePath">ＰＩＮのセットアップ時editPINSetup.exeが作成したWi-Fi接続設定用ファイルのパス</param>
        /// <returns></returns>
        public int StartReadWifiImage(string[] argument, String iniFilePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                DeleteAllTempFile();  //一時フォルダを空にしておく

                using (WifiReceiveController wifiController = new WifiReceiveController())
                {
                    // Only the install path is given to the Wi-Fi receiver. The file name comes
                    // from ReceiveFileName, and the receiver's result is returned unchanged.
                    wifiController.InstallPath = _installPath;

                    return wifiController.StartReadWifiImage(_receiveFileName, argument, iniFilePath);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }

        }
    }
}
