/*
 * Runs an external downloader executable for one order and hands its exit code back to the caller.
 * StartReadStorageImage creates a per-reception log folder under the install path, writes an INI
 * file into the order's spool folder, and runs the executable with that INI path as its only
 * argument. It then waits for the process to finish. Any exception inside that sequence is logged
 * and turned into RETURN_CODE_BACK. Cleanup always deletes the INI file and drops the log folder
 * if it is still empty. IsExistsStorageDownloader lets callers check for the executable before
 * starting.
 */
using System;
using System.IO;
using NorsaVex.Log;
using AlroBex.Utility;
using ServiceApp.Common.Data;
using System.Diagnostics;
using ServiceApp.Common;

namespace ServiceApp.Common.Controller
{
    using Exception = System.Exception;
    /// <summary>
    /// Holds no state between calls, so one instance can be reused for several orders.
    /// </summary>
    public class StorageDownloaderController
    {
        #region 定数

        /// <summary>リターンコード：正常分得</summary>
        public const int RETURN_CODE_NORMAL = 0;
        /// <summary>リターンコード：戻る分得</summary>
        public const int RETURN_CODE_BACK = 1;
        /// <summary>リターンコード：キャンセル分得</summary>
        public const int RETURN_CODE_CANCEL = 2;
        /// <summary>ストレージ受信Exe分得</summary>
        public const string STORAGE_RECEIVE_FILE_NAME = @"SIViewer\XHELPERS\StorageDownloader.exe";

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StorageDownloaderController()
        {
        }

        /// <summary>
        /// The timeout, dates, size text and other settings are not used here directly; they only
        /// reach the downloader through the INI file written below.
        /// </summary>
        public int StartReadStorageImage(string serviceName, 
                                         string languageID, 
                                         uint timeout , 
                                         int retailerCode, 
                                         Config config, 
                                         OrderInfo orderInfo , 
                                         DateTime albumBeginDate , 
                                         DateTime albumEndDate ,
                                         string roughImageFileSizePerFile)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);

            // Built before the try, so a null config, orderInfo or path part throws straight to
            // the caller instead of becoming RETURN_CODE_BACK; it also has to exist before the
            // finally block reads it.
            string marketlogDirPath = this.GetMarketlogDirPath(config.InstallPath, orderInfo.ReceptionNo);
            // Starts empty so the finally block can test it even when the failure happens before
            // the real path is built.
            string iniFilePath = string.Empty;

            try
            {
                if (!Directory.Exists(marketlogDirPath))
                {
                    // CreateDirectory also creates any missing parent folders on the way to the
                    // reception folder.
                    Directory.CreateDirectory(marketlogDirPath);
                }

                string receptionNoPath = Path.Combine(config.OrderSpoolPath , orderInfo.ReceptionNo);
                iniFilePath = Path.Combine(receptionNoPath, "StorageDownloader.ini");

                StorageDownloaderIniFileWriter.Write(iniFilePath,
                                                     serviceName,
                                                     languageID,
                                                     timeout,
                                                     retailerCode,
                                                     config,
                                                     orderInfo,
                                                     marketlogDirPath,
                                                     albumBeginDate,
                                                     albumEndDate,
                                                     roughImageFileSizePerFile);


                string storageDownloaderPath = GetStorageDownloaderExePath(config.InstallPath);
                // LaunchProcess blocks until the downloader exits, and a failure to start it is
                // caught below.
                int returnValue = this.LaunchProcess(storageDownloaderPath, iniFilePath);

                // The exit code is returned as is and is not checked against the RETURN_CODE_*
                // constants.
                return returnValue;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                // Every failure in the try, whether writing the INI, a missing executable or a
                // start error, reports RETURN_CODE_BACK rather than CANCEL.
                return RETURN_CODE_BACK;
            }
            finally
            {
                // Runs on success and on failure, so the INI file never outlives this call.
                bool isExistsFile = File.Exists(iniFilePath);
                if (isExistsFile)
                {
                    IOController.DeleteFile(iniFilePath);
                }


                // IsEmptyDirectory gives false for a missing or unreadable folder, so only a
                // folder the downloader left truly empty is removed.
                bool isEmpty = this.IsEmptyDirectory(marketlogDirPath);
                if (isEmpty)
                {
                    IOController.DeleteFile(marketlogDirPath);
                }

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }

            
        }

        private string GetMarketlogDirPath(string installPath, string receptionNo)
        {
            // For example, install path C:\App and reception R001 give
            // C:\App\ServiceLog\CIF\f2\YAStorageDownload\R001.
            string yaStorageDownloadDirPath = Path.Combine(installPath, @"ServiceLog\CIF\f2\YAStorageDownload");
            return Path.Combine(yaStorageDownloadDirPath, receptionNo);
        }

        /// <summary>
        /// ディレクトリが空かどうかを調査する
        /// </summary>
        /// <param name="dirPath">確認するディレクトリのパス</param>
        /// <returns>空の場合は<c>true</c>、それ以外の場合は<c>false</c>を返す。<br/>
        /// また、以下のケースは<c>false</c>を返す。
        /// <list type="number">
        /// <item><description>ディレクトリがない場合。</description></item>
        /// <item><description>ディレクトリの確認中に権限無しで、ディレクトリの配下を取得できない場合。</description></item>
        /// </list></returns>
        private bool IsEmptyDirectory(string dirPath)
        {
            if (!Directory.Exists(dirPath))
            {
                return false;
            }

            try
            {
                // Counts both files and subfolders, so a folder holding only an empty subfolder is
                // not empty.
                string[] paths = Directory.GetFileSystemEntries(dirPath);
                return paths.Length <= 0;
            }
            catch (Exception)
            {
                // Any error reading the folder means "not empty", so cleanup leaves it in place
                // and never throws from here.
                return false;
            }
        }

        private int LaunchProcess(string exePath, string argument)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);

            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = exePath;
                    // Quoting keeps an INI path that contains spaces together as one argument.
                    process.StartInfo.Arguments = "\"" + argument + "\"";
                    process.Start();
                    // No timeout here; the timeout value only travels inside the INI file, so this
                    // call waits as long as the downloader runs.
                    process.WaitForExit();

                    // ExitCode is read inside the using block, before the Process object is
                    // disposed.
                    int returnValue = process.ExitCode;

                    return returnValue;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }
        }

        /// <summary>StorageDownloader.exe のパスを取得する分得</summary>
        /// <param name="iBasePath">イことは込みパス</param>
        /// <returns>StorageDownloader.exe のパス(fullpath)</returns>
        private static string GetStorageDownloaderExePath(string iBasePath)
        {
            // The constant is a relative path, so it is appended. For example, C:\App gives
            // C:\App\SIViewer\XHELPERS\StorageDownloader.exe.
            string setupDir = Path.Combine(iBasePath, STORAGE_RECEIVE_FILE_NAME);

            return setupDir;
        }

        /// <summary>StorageDownloader.exeの存在チェック</summary>
        /// <returns>StorageDownloader.exeがあったらtrue。無かったらfalse</returns>
        public static bool IsExistsStorageDownloader(string iBasePath)
        {
            string path = GetStorageDownloaderExePath(iBasePath);
            // Uses the same path rule as the launch, so a true result means StartReadStorageImage
            // will find this file.
            return File.Exists(path);
        }
    }
}
