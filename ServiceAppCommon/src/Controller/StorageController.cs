/*
 * Serves as a file-list source for images that an external StorageDownloader writes to disk.
 * StartReadStrageImage sets the per-order output folder (OrderSpoolPath\ReceptionNo\Temp), clears
 * it and starts the download through StorageDownloaderController. GetFileList then turns the files
 * in that folder into ImageData entries that share a new DriveIndex and a media type taken from
 * RetailerCode. Initialize must run first because _config and _languageID come from CommonData,
 * and GetFileList only finds files once StartReadStrageImage has set the folder path. EjectMedia
 * and TemporaryCleanup delete that folder, and separate static helpers copy the downloader's
 * marketing logs for a reception number into monthly and transmission folders and then delete the
 * source folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;
using AlroBex.Utility;

namespace ServiceApp.Common.Controller
{
    public class StorageController : IFileListControllerTemplate
    {
        /// <summary>
        /// Null until Initialize; it is used for the spool path, the InputMedia names and the
        /// downloader start call.
        /// </summary>
        private Config _config;

        /// <summary>
        /// Null until StartReadStrageImage sets it; GetFileList reads from this folder, and
        /// DeleteAllTempFile deletes it.
        /// </summary>
        private string _storageDownloaderOutputDirPath;

        #region イニシャライズ処理

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="commonData"></param>
        public void Initialize(CommonData commonData)
        {
            // Must be called before StartReadStrageImage or GetFileList, which read _config
            // without a null check.
            _languageID = commonData.BootData.LanguageID;
            _config = commonData.Config;
        }

        #endregion

        #region メディア管理
        /// <summary>
        /// メディアがマウントされているかどうか？
        /// </summary>
        /// <returns>true:フォルダが存在している</returns>
        public bool HasMedia()
        {
            // Always true; GetFileList checks that the output folder exists instead.
            return true;
        }

        public bool IsMediaRemoved()
        {
            return true;
        }

        /// <summary>
        /// The per-image information CSV, read from the root of the download output folder.
        /// </summary>
        private const string _E15InfoFileName = "SelfReceptionImageInformation.csv";
        #endregion

        // --------------------------------------------------

        #region メディアイジェクトメソッド

        public void EjectMedia()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // True only when the output folder existed and was handed to DeleteFolder; the
                // callback receives that value as its first argument.
                bool _is_ejected = DeleteAllTempFile();

                if (EjectMediaCompleted != null)
                {
                    EjectMediaCompleted(_is_ejected, false);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        private EjectMediaCompletedDelegate _ejectMediaCompleted;

        /// <summary>
        /// メディアイジェクト完了デリゲート
        /// </summary>
        public EjectMediaCompletedDelegate EjectMediaCompleted
        {
            get { return _ejectMediaCompleted; }
            set { _ejectMediaCompleted = value; }
        }

        #endregion


        #region メディアから、イメージファイルのパスを取得する

        public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Unlike LocalFolderController, a null list is rejected here; with no catch block,
                // the exception reaches the caller unwrapped.
                if (imageList == null)
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "imageList is null.");
                }

                // A missing folder is only a warning, and the list is left unchanged; this also
                // covers a null path before StartReadStrageImage, since Directory.Exists(null) is
                // false.
                bool isExistsDir = Directory.Exists(_storageDownloaderOutputDirPath);
                if (isExistsDir == false)
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.WARN, string.Format("StorageDownloaderOutputDir({0}) is not found.", _storageDownloaderOutputDirPath));
                    return;
                }

                // An empty result returns early, so the info CSV is read only when there are files
                // to add.
                List<string> filePathList = GetFilePathList(_storageDownloaderOutputDirPath, searchExtentions);
                if (filePathList.Count == 0)
                {
                    return;
                }

                // The index comes from the global CommonData image list, not from imageList.
                // Example: existing DriveIndex values 1 and 3 give 4, which every file from this
                // download then shares.
                int newDriveIndex = GetNewCurrentDriveIndex(CommonData.GetInstance().ImageDataList);
                var infoPath = Path.Combine(_storageDownloaderOutputDirPath, _E15InfoFileName);
                var infoCtrl = new SelfReceptionImageInformationController();
                // The info entries are matched to each file by path in CreateImageDataList.
                List<SelfReceptionImageInformationController.SelfReceptionImageInfo> infoList = infoCtrl.Read(infoPath);
                    
                var imageDataList = CreateImageDataList(filePathList, newDriveIndex, infoList);
                imageList.AddRange(imageDataList);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        private List<string> GetFilePathList(string dirPath, params string[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Every file under dirPath is listed recursively, then filtered by extension.
                List<string> results = new List<string>(Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories));

                if (searchExtentions.Length == 0)
                {
                    return results;
                }

                // Extensions must include the dot, because Path.GetExtension returns ".jpg"; the
                // match ignores case, so {".jpg"} keeps "a.JPG". An empty array returns every
                // file.
                return results.FindAll(f => searchExtentions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }


        private List<ImageData> CreateImageDataList(List<string> filePathList, int newDriveIndex, List<SelfReceptionImageInformationController.SelfReceptionImageInfo> infoList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                List<ImageData> result = new List<ImageData>();
                foreach (string filePath in filePathList)
                {
                    // The info entry is found by exact, case-sensitive equality between its
                    // originalFilePath and the listed path.
                    var imageInfo = infoList.Find(info => string.Equals(info.originalFilePath, filePath));

                    // Files that CreateImageData rejects (missing, or failing to load) come back
                    // as null and are left out, so the result can be shorter than filePathList.
                    ImageData data = CreateImageData(filePath, newDriveIndex, imageInfo.mediaCapacity);
                    if (data != null)
                    {
                        result.Add(data);
                    }
                }
                return result;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }
        #endregion



        #region プロパティ

        #region RetailerCode
        /// <summary>
        /// -1 means no retailer: JudgeMediaType maps it to the default type, and
        /// StartReadStrageImage does not set this property.
        /// </summary>
        private int _retailerCode = -1;
        public int RetailerCode
        {
            get { return _retailerCode; }
            set { _retailerCode = value; }
        }

        #endregion

        #endregion

        #region メソッド

        private MediaType JudgeMediaType()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Codes 0, 1 and 15 map directly; any other code, including the default -1, logs a
                // warning and falls back to MpbBrilanix. Example: code 7 gives a warning and
                // MpbBrilanix.
                switch(RetailerCode)
                {
                    case 0:
                        return MediaType.MpbBrilanix;
                    case 1:
                        return MediaType.MpbNorsatix;
                    case 15:
                        return MediaType.MpbOblemex;
                    default:
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Unknown retailer code({0}).", RetailerCode.ToString()));
                        return MediaType.MpbBrilanix;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        private ImageData CreateImageData(string filePath, int newDriveIndex, ulong mediaCapacity)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                ImageData result = null;
                try
                {
                    // A file removed after listing gives null with a warning, not an exception.
                    if (File.Exists(filePath) == false)
                    {
                        LogWriterCS.Instance.WriteLog(
                            LogLevel.WARN, string.Format("File({0}) is not found.", filePath));
                        return null;
                    }

                    FileInfo fileInfo = new FileInfo(filePath);
                    result = new ImageData();
                    // FullName gives the absolute path, which is the value later compared for
                    // duplicates.
                    result.OriginalFilePath = fileInfo.FullName;
                    result.FileDiskSize = Convert.ToUInt64(fileInfo.Length);
                    result.DriveIndex = newDriveIndex;

                    result.MediaData = new MediaData();
                    result.MediaData.Type = JudgeMediaType();
                    // The enum's numeric value is used as an index into _config.InputMedia, so
                    // that list must hold an entry at each MediaType value; an index out of range
                    // falls into the general catch below, and the file is dropped with an ERROR
                    // log.
                    result.MediaData.MediaName = _config.InputMedia[(int)result.MediaData.Type];
                    result.MediaData.MediaCapacity = mediaCapacity;

                    return result;
                }
                catch (OutOfMemoryException ex)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                    string message = "StorageController create image data error.";
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, message, ex);
                }
                catch (System.Exception ex)
                {
                    // DLL変換のExceptionが発生している場合もあるので、ERRORレベルでログを出す。
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                    //ファイル一覧に追加せず、次のファイルを処理する
                    return null;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        private int GetNewCurrentDriveIndex(ImageDataList imageList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // A missing or empty list starts numbering at 1.
                if (imageList == null || imageList.Size() == 0)
                {
                    return 1;
                }
                int result = imageList.List.Max(img => img.DriveIndex);
                return result + 1;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        #endregion

        // --------------------------------------------------

        #region PBアシストメソッド
        /// <summary>
        /// PBアシスト
        /// </summary>
        /// <param name="searchExtentions">検索拡張子</param>
        /// <returns></returns>
        public List<ImageDataList> GetPBAssist(params string[] searchExtentions)
         {
             return null;
         }
        #endregion

        #region 一時ファイルの削除メソッド

        public void TemporaryCleanup()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Whether a folder was actually deleted is ignored here.
                DeleteAllTempFile();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }
        #endregion


        // --------------------------------------

        #region 環境依存プロパティ(LanguageID)
        private string _languageID = "0";
        #endregion

        #region 格納スペース質取得プロセスクラス

        public int StartReadStrageImage(string serviceName, uint timeout, int retailerCode, OrderInfo orderInfo, DateTime albumBeginDate, DateTime albumEndDate, string roughImageFileSizePerFile)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Example: OrderSpoolPath "D:\Spool" and ReceptionNo "0001" give the output folder
                // "D:\Spool\0001\Temp".
                string orderSpoolDirPath = Path.Combine(_config.OrderSpoolPath, orderInfo.ReceptionNo);
                _storageDownloaderOutputDirPath = Path.Combine(orderSpoolDirPath, "Temp");
                // The folder is cleared before the download starts, so GetFileList does not pick
                // up files from an earlier run for the same reception.
                DeleteAllTempFile();

                StorageDownloaderController ctrl = new StorageDownloaderController();
                // The downloader's return value is passed back unchanged.
                return ctrl.StartReadStorageImage(serviceName, _languageID, timeout, retailerCode, _config, orderInfo,
                                                  albumBeginDate, albumEndDate, roughImageFileSizePerFile);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        #endregion
        
        #region 一時ファイル削除
        /// <summary>
        /// 一時ファイルを削除する
        /// </summary>
        /// <returns></returns>
        private bool DeleteAllTempFile()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // False means there was nothing to delete: no path has been set yet, or the folder
                // does not exist.
                if (_storageDownloaderOutputDirPath == null)
                {
                    return false;
                }

                bool isExistsDir = Directory.Exists(_storageDownloaderOutputDirPath);
                if (isExistsDir == false)
                {
                    return false;
                }

                // DeleteFolder's own result is not checked, so true here means only that deletion
                // was attempted.
                IOController.DeleteFolder(_storageDownloaderOutputDirPath);
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }
        #endregion
        
        #region StorageDownloader DL可否処理

        public bool JudgeVisibleStorageDownload(bool downloadMyPhotoBoxEnable, int retailerCode, string iBasePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Both conditions are required: the feature must be enabled and a retailer code
                // set.
                if (downloadMyPhotoBoxEnable == false || retailerCode == -1)
                {
                    return false;
                }

                // StorageDownloaderController decides whether the tool exists; the path built
                // below is used only in the log message.
                bool isExists = StorageDownloaderController.IsExistsStorageDownloader(iBasePath);
                if (isExists == false)
                {
                    string storageDownloader = Path.Combine(iBasePath, @"SIViewer\XHELPERS\StorageDownloader.exe");
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.INFO, string.Format("StorageDownloader({0}) is not found.", storageDownloader));
                    return false;
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        #endregion

        #region MPBマーケティングログ取得処理

        public static void HandleStorageDownloadMarketingLog(string iBaseInstallPath, string receptionNo)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Each subfolder of ...\ServiceLog\CIF\f2\YAStorageDownload is expected to be
                // named after a reception number.
                string marketingLogBasePath = Path.Combine(iBaseInstallPath, @"ServiceLog\CIF\f2");
                string srcMarketingLogDir = Path.Combine(marketingLogBasePath, "YAStorageDownload");
                if (Directory.Exists(srcMarketingLogDir) == false)
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.DEBUG, string.Format("MarketingLogDir({0}) is not exists.", srcMarketingLogDir));
                    return;
                }

                string[] srcLogDirs = Directory.GetDirectories(srcMarketingLogDir);
                if (srcLogDirs.Length == 0)
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.DEBUG, string.Format("MarketingLogDir({0}) is empty.", srcMarketingLogDir));
                    return;
                }

                foreach (string srcLogDir in srcLogDirs)
                {
                    DirectoryInfo srcDirectoryInfo = new DirectoryInfo(srcLogDir);
                    // The name match is exact and case-sensitive; only .dat files directly inside
                    // the matching folder are copied.
                    if (string.Equals(srcDirectoryInfo.Name, receptionNo))
                    {
                        string[] srcLogPaths = Directory.GetFiles(srcLogDir, "*.dat", SearchOption.TopDirectoryOnly);
                        foreach (string srcLogPath in srcLogPaths)
                        {
                            DeployStorageDownloadMarketingLog(iBaseInstallPath, srcLogPath);
                        }
                    }
                    else
                    {
                        LogWriterCS.Instance.WriteLog(
                            LogLevel.DEBUG,
                            string.Format("MarketingLogDir({0}) is not much ReceptionNo({1}).", srcLogDir, receptionNo));
                    }
                    // Every subfolder is deleted, matched or not, so logs for other reception
                    // numbers are removed without being copied.
                    DeleteStorageDownloadMarketingLogDir(srcLogDir);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        private static void DeployStorageDownloadMarketingLog(string iBaseInstallPath, string logPath)
        {
            // 月稼動データフォルダ
            string destMonthMarketingLogDir = Path.Combine(iBaseInstallPath,
                                                           string.Format(@"ServiceLog\CIF\f2\{0}", DateTime.Now.ToString("yyyyMM")));
            CopyStorageDownloadMarketingLog(logPath, destMonthMarketingLogDir);

            // ORAサーバ送信用一時フォルダ
            string destOraMonthMarketingLogDir = Path.Combine(iBaseInstallPath, @"ServiceLog\CIF\f2\TempTransmission");
            // The same file is copied a second time into the transmission staging folder.
            CopyStorageDownloadMarketingLog(logPath, destOraMonthMarketingLogDir);
        }

        private static void CopyStorageDownloadMarketingLog(string srcLogPath, string destDirPath)
        {
            // 移動先のフォルダが無い場合は作成する
            bool isExists = Directory.Exists(destDirPath);
            if (isExists == false)
            {
                try
                {
                    // If the folder can't be created, the failure is logged and the copy below is
                    // still tried, logging its own failure.
                    Directory.CreateDirectory(destDirPath);
                }
                catch (System.Exception ex)
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.WARN, string.Format("Directory.CreateDirectory({0}) occured exception({1}).", destDirPath, ex.ToString()));
                }
            }

            // ログ移動
            string destLogPath = Path.Combine(destDirPath, Path.GetFileName(srcLogPath));
            try
            {
                // File.Copy without overwrite throws if the destination already exists; that is
                // logged as a warning, and the existing file is kept.
                File.Copy(srcLogPath, destLogPath);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.WARN, string.Format("File.Copy({0},{1}) occured exception({2}).", srcLogPath, destLogPath, ex.ToString()));
            }
        }

        private static bool DeleteStorageDownloadMarketingLogDir(string dirPath)
        {
            bool result;
            try
            {
                // An exception from DeleteFolder gives false with a WARN log; otherwise its result
                // is logged at DEBUG and returned.
                result = IOController.DeleteFolder(dirPath);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.WARN, string.Format("Failed delete MarketingLogDir({0}). Exception = {1}", dirPath, ex.ToString()));
                return false;
            }

            if (result == true)
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.DEBUG, string.Format("MarketingLogDir({0}) is deleted.", dirPath));
            }
            else
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.DEBUG, string.Format("Failed delete MarketingLogDir({0}).", dirPath));
            }

            return result;
        }
        #endregion
    }
}
