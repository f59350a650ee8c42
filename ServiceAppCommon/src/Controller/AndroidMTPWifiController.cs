/*
 * Treats a local spool folder as the Android "media". Images are first received into it over MTP
 * or Wi-Fi by a receiver controller, then listed into an ImageDataList, and finally removed when
 * the media is ejected or cleaned up. Initialize must run first to capture the language and
 * install path that are handed to the receivers. AndroidFileTempDir must be set before EjectMedia
 * or GetFileList, which reject an empty path. Each receive call empties the spool first, so a
 * later listing sees only the files from that transfer. The media presence and removal checks
 * report true unconditionally, and the private DeleteAllTempFile is the one deletion path shared
 * by receive, cleanup and eject.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.ServiceModel.Web;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;
using ServiceApp.Common.Helper;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// Android File Controller
    /// </summary>
    public class AndroidMTPWifiController : IFileListControllerTemplate
    {
        /// <summary>
        /// Android ファイルパス
        /// </summary>
        private string _AndroidSpoolPath;

        /// <summary>
        /// 言語ID
        /// </summary>
        private string _languageID;

        /// <summary>
        /// インストールパス
        /// </summary>
        private string _installPath;

        /// <summary>
        /// Android ファイルパス
        /// </summary>
        public string AndroidFileTempDir
        {
            // One field serves as the spool folder throughout this class: the MTP receiver writes
            // into it, GetFileList reads it, and DeleteAllTempFile removes it.
            get { return _AndroidSpoolPath; }
            set { _AndroidSpoolPath = value; }
        }

        /// <summary>
        /// EjectMedia完了時に呼ばれるデリゲート
        /// </summary>
        private EjectMediaCompletedDelegate _ejectMediaCompleted;

        /// <summary>
        /// EjectMedia完了時に呼ばれるデリゲート
        /// </summary>
        public EjectMediaCompletedDelegate EjectMediaCompleted
        {
            // EjectMedia invokes this with (true if any files were deleted, false) when it is set;
            // a null value is simply skipped.
            get { return _ejectMediaCompleted; }
            set { _ejectMediaCompleted = value; }
        }

        /// <summary>
        /// 受信ファイル名
        /// </summary>
        private string _receiveFileName;

        /// <summary>
        /// 受信ファイル名
        /// </summary>
        public string ReceiveFileName
        {
            // Passed unchanged to both the MTP and Wi-Fi receivers and not read anywhere else in
            // this class.
            get { return _receiveFileName; }
            set { _receiveFileName = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="commonData"></param>
        public void Initialize(CommonData commonData)
        {
            try
            {
                // A null commonData, or a missing BootData or Config, throws
                // NullReferenceException here, which the catch below reports with
                // ErrorCode.Initialize.
                _languageID = commonData.BootData.LanguageID;
                _installPath = commonData.Config.InstallPath;
            }
            catch (System.Exception ex)
            {
                // システム例外
                string exceptionMessage = "AndroidMTPWifiController initialize error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, exceptionMessage);
  
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Initialize,
                    exceptionMessage, ex);               
            }
        }

        /// <summary>
        /// Android デバイスは必ずメディア有りとする
        /// </summary>
        /// <returns>true:メディア有り 
        /// false:メディア無し</returns>
        public bool HasMedia()
        {
            return true;
        }

        /// <summary>
        /// Android デバイスは必ずメディア取り出し済みとする
        /// </summary>
        /// <returns>true:メディア取り出し成功
        /// false:メディア取り出し失敗</returns>
        public bool IsMediaRemoved()
        {
            return true;
        }

        /// <summary>
        /// 一時ファイルの削除を行う
        /// </summary>
        public void EjectMedia()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // パス未設定の場合はエラー
                if (string.IsNullOrEmpty(_AndroidSpoolPath))
                {
                    // Checked before deleting so that an unset path fails here instead of
                    // DeleteAllTempFile quietly returning zero.
                    throw new ArgumentException("_AndroidSpoolPath is null or empty.");
                }

                // 一時ファイル全削除
                int fileCount = DeleteAllTempFile();

                // コールバックがあれば呼ぶ
                if (EjectMediaCompleted != null)
                {
                    // The first argument is true only when at least one top-level file was
                    // counted: 3 files give true, and an empty or missing folder gives false. The
                    // second argument is always false here.
                    EjectMediaCompleted(fileCount > 0? true:false, false);
                }
            }
            catch (System.Exception ex)
            {
                // システム例外
                string exceptionMessage = "Android tempfile remove error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, exceptionMessage);
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                // Any failure, including one thrown from the callback, is wrapped with
                // ErrorCode.Argument, not only the path check above.
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    exceptionMessage, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// パスの中にある画像を画像リストに格納
        /// </summary>
        /// <param name="imageList">画像データリスト</param>
        /// <param name="searchExtentions">検索対象拡張子</param>
        public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // A null list is reported as NullReferenceException, which the outer catch turns
                // into ErrorCode.System.
                if (null == imageList) { throw new NullReferenceException(); }

                // パス未設定の場合はエラー
                if (string.IsNullOrEmpty(_AndroidSpoolPath))
                {
                    throw new ArgumentException("_AndroidSpoolPath is null or empty.");
                }

                // パス内のファイルドライブ番号は、次のドライブ番号になる
                int driveIndex = this.GetCurrentDriveIndex(CommonData.GetInstance().ImageDataList) + 1;

                // ファイル一覧取得
                string[] files = Directory.GetFiles(_AndroidSpoolPath);

                // Directory.GetFiles is not recursive, so files in subfolders of the spool are
                // never listed.
                foreach (string file in files)
                {
                    // ファイルパス作成
                    string fileName = Path.Combine(_AndroidSpoolPath, file);

                    // Per-file failures are contained here so that one unreadable file does not
                    // abort the whole listing.
                    try
                    {
                        // ファイル情報作成
                        FileInfo fileInfo = new FileInfo(fileName);
                        // Catches a file removed between the directory listing and this check; it
                        // is logged and skipped.
                        if (fileInfo.Exists == false)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.Fatal, string.Format("image file not found. [{0}]", fileName));
                            continue;
                        }
                        // 指定拡張子でないファイルはスキップ
                        if ((searchExtentions != null) && (searchExtentions.Length > 0) &&
                            (searchExtentions.Contains(fileInfo.Extension, StringComparer.OrdinalIgnoreCase) == false))
                        {
                            // Reached when a filter is given and the extension is not in it.
                            // FileInfo.Extension includes the dot and the match ignores case, so
                            // ".JPG" matches a filter entry ".jpg" but not "jpg". A null or empty
                            // filter lets every file through.
                            continue;
                        }

                        // 画像データ作成
                        ImageData image = new ImageData();
                        image.OriginalFilePath = fileName;
                        image.FileDiskSize = Convert.ToUInt64(fileInfo.Length);

                        //ドライブ名をAndroidドライブ番号に固定
                        image.DriveIndex = driveIndex;
                        // Every image from one call gets the same DriveIndex, one above the
                        // highest index in the shared CommonData list rather than in the imageList
                        // argument. For example, existing drives 0 and 2 give 3, and an empty list
                        // gives 1.
                        image.IsCurrentMedia = true;

                        // メディアデータ設定
                        image.MediaData = new MediaData();
                        image.MediaData.Type = MediaType.Android;
                        // The media name is looked up in Config.InputMedia by the numeric value of
                        // MediaType.Android. An index outside that list throws, and the catch
                        // below then skips the file.
                        image.MediaData.MediaName = CommonData.GetInstance().Config.InputMedia[(int)image.MediaData.Type];

                        // リストに格納
                        imageList.Add(image);
                    }
                    catch (System.Exception ex)
                    {
                        // Logged only at Debug level, so skipped files do not show up in
                        // Fatal-level logs.
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, ex.ToString());
                        // ファイルの取得はエラーにせず、リスト未登録のみ行なう
                        continue;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // システム例外
                string exceptionMessage = "Get Android image file list error";
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, exceptionMessage);
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());


                // Only FileNotFoundException maps to FileNotFound. A missing spool folder raises
                // DirectoryNotFoundException and is reported as System.
                ErrorCode code = ex is System.IO.FileNotFoundException ? ErrorCode.FileNotFound : ErrorCode.System;

                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    code,
                    exceptionMessage, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }


        /// <summary>
        /// Androidでは使わない
        /// </summary>
        /// <param name="searchExtentions"></param>
        public List<ImageDataList> GetPBAssist(params string[] searchExtentions)
        {
            // Returns null, not an empty list, so callers must test for null.
            return null;
        }

        /// <summary>
        /// 一時ファイルの削除
        /// </summary>
        public void TemporaryCleanup()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            // There is no catch here: unlike EjectMedia, deletion errors propagate unwrapped, and
            // an unset or missing folder simply deletes nothing.
            try
            {
                // 一時ファイル全削除
                DeleteAllTempFile();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// MTP受信開始
        /// </summary>
        /// <param name="receptionNo"></param>
        /// <param name="acceptanceStart"></param>
        /// <param name="timeout"></param>
        /// <param name="serialNumber"></param>
        /// <param name="startYMD"></param>
        /// <param name="endYMD"></param>
        /// <returns>受信したファイルの数</returns>
        public int StartReadMTPImage(string receptionNo, DateTime acceptanceStart, int timeout, string serialNumber, string startYMD, string endYMD)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // スプール領域を初期化
                DeleteAllTempFile();

                // The spool was emptied just above, so the receiver's count covers only this
                // transfer. The using block disposes the receiver after its result is returned,
                // and its exceptions propagate unwrapped.
                using (MTPReceiveController reciveController = new MTPReceiveController())
                {

                    // 受信場所を設定
                    reciveController.FileOutputDir = AndroidFileTempDir;
                    // Language and install path stay null unless Initialize ran first; the timeout
                    // is passed through unchecked.
                    reciveController.Timeout = timeout;
                    // 言語を設定
                    reciveController.LanguageID = _languageID;
                    // インストール先のパスを設定
                    reciveController.InstallPath = _installPath;

                    // MTPによる画像の受取を開始
                    return reciveController.StartReadMTPImage(_receiveFileName, receptionNo, acceptanceStart, serialNumber, startYMD, endYMD);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 現在挿入されているドライブを取得
        /// </summary>
        /// <returns>現在挿入されているメディアのドライブ</returns>
        private int GetCurrentDriveIndex(ImageDataList imageList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // A null or empty list yields 0, so the first Android drive gets index 1.
                if (imageList == null || imageList.Size() == 0) return 0;

                // Highest DriveIndex present: entries with 0, 2 and 1 give 2.
                int maxDrive = imageList.List.Max(img => img.DriveIndex);

                return maxDrive;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }

        /// <summary>
        /// 一時ファイルを削除する
        /// </summary>
        /// <returns>削除した一時ファイルの件数</returns>
        private int DeleteAllTempFile()
        {
            // Counts only the top-level files listed before the folder is handed to DeleteFolder,
            // so files in subfolders are not counted. A null, empty or missing path makes
            // Directory.Exists false, and the method returns 0 without deleting anything.
            int fileCount = 0;

            // Androidスプール一時ファイルパスの確認
            if (Directory.Exists(_AndroidSpoolPath))
            {
                // ファイル一覧取得し件数保持
                string[] files = Directory.GetFiles(_AndroidSpoolPath);



                // フォルダ削除
                AlroBex.Utility.IOController.DeleteFolder(_AndroidSpoolPath);

                fileCount = files.Length;
            }

            return fileCount;
        }

        /// <summary>
        /// Wifi受信開始
        /// </summary>
        /// <param name="argument">Wifi送信側Android端末より受け取るWifiの接続設定</param>
        /// <param name="iniFilePath"></param>
        public int StartReadWifiImage(string[] argument, string iniFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.StartMethod);
            try
            {
                // スプール領域を初期化
                DeleteAllTempFile();

                // Also empties the spool first. Only the install path is set on this receiver, and
                // its returned count is passed back as is.
                using (WifiReceiveController wifiReceiveController = new WifiReceiveController())
                {
                    // インストール先のパスを設定
                    wifiReceiveController.InstallPath = _installPath;

                    // Wifiによる画像の受信を開始
                    return wifiReceiveController.StartReadWifiImage(_receiveFileName, argument, iniFilePath);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.EndMethod);
            }
        }
    }
}
