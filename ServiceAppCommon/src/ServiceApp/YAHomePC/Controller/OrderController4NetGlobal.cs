/*
 * Builds a photobook order package: pages are composed and, when barcodes are on, stamped, then
 * everything is packed into a password-protected zip. The zip, an optional thumbnail and a
 * completion notice are then published into the configured save directory.
 * CreatePhotobookOrderData drives the run. Before anything in the save directory changes, it
 * copies existing outputs of the same id to backups, and on failure or cancellation it restores
 * them, using a shared set of paths whose backup copy failed. During composition each finished
 * page passes through CompleteComposePage, which adds it to the order zip and deletes the page
 * file. Initilize sets the spine page number that barcode placement reads, and the cancel flag set
 * by CancelOrderCreate is checked between steps and must be cleared with ResetCancelOrderCreate
 * before another run.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Helper;
using AlroBex.Utility;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using DNZip;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// Works on order state it inherits from OrderController4Net (_albumSummary, _photoBook,
    /// _orderDataFolderPath, _bookInformation, the compose engine). It adds a backup-and-rollback
    /// layer around the save directory and cancellation between steps.
    /// </summary>
    public class OrderController4NetGlobal : OrderController4Net
    {
        #region 定数
        /// <summary>ORDERID固定値。CEL変態プロトコルのデータメトリックス対応のため。</summary>
        private const string ORDER_ID = "00000";
        /// <summary>
        /// Output suffixes in the save directory. Each of the first three pairs with a backup
        /// suffix below that is used with the per-run random prefix, e.g. id.zip is copied to
        /// prefix.backup1.
        /// </summary>
        private const string ZIP_EXTENSION = ".zip";
        private const string PROCESSING_EXTENSION = ".processing";
        private const string COMPLETE_EXTENSION = ".complete";
        private const string ZIP_EXTENSION_BACKUP = ".backup1";
        private const string PROCESSING_EXTENSION_BACKUP = ".backup2";
        private const string COMPLETE_EXTENSION_BACKUP = ".backup3";
        /// <summary>
        /// The thumbnail and its backup both have fixed names with no random prefix, so the backup
        /// is found again by name alone.
        /// </summary>
        private const string TUMBNAIL_FILENAME = "thumbnail.jpg";
        private const string TUMBNAIL_FILENAME_BACKUP = "thumbnail.backup4";
        /// <summary>
        /// Pads to two digits: 7 becomes 07; AssignBranchNumber caps the value at 99, so three
        /// digits never occur.
        /// </summary>
        private const string BRANCH_NUMBER_FORMAT = "{0:d2}";
        /// <summary>
        /// With orderID 00000 these expand to 00000_*.zip and 00000_*.complete. Searching both
        /// means a branch counts as taken whether its zip or only its completion file is present.
        /// </summary>
        private static readonly string[] SEARCH_ORDER_FILE_PATTERNS = { "{0}_*" + ZIP_EXTENSION, "{0}_*" + COMPLETE_EXTENSION };
        /// <summary>
        /// Joins order id and branch, e.g. 00000 and 08 give 00000_08.
        /// </summary>
        private const string ORDER_FILE_FORMAT = "{0}_{1}";
        #endregion
        
        #region プロパティ
        /// <summary>
        /// Holds a branch number string; ClearDataInstance is the only shown code that touches it,
        /// resetting it to null.
        /// </summary>
        private string _branchNumber;

        /// <summary>限定版の処理中断の要求フラグ</summary>
        private volatile bool _isCancelled;

        /// <summary>ZIP圧縮ファイル名(フルパス)</summary>
        private string _orderZipPath;

        /// <summary>バーコードの挿入ページ番号</summary>
        private int _spinePageNo;

        /// <summary>Output paths whose backup copy could not be made in the current run</summary>
        private readonly HashSet<string> _backupFailedPaths = new HashSet<string>();
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// NET局で事前に動作する必要のある処理をまとめたメソッド.<br/>
        /// UI起動後すぐに呼び出して下さい
        /// </summary>
        public void Initilize()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // バーコードコントローラ
                BarcodeController barcodeCtrl = BarcodeController.Instance;

                // The spine page and barcode image are prepared only when barcodes are on;
                // otherwise _spinePageNo keeps whatever value it already had.
                if (barcodeCtrl.IsBarcode)
                {
                    // Counts Normal, Middle, Title and Colophon pages and uses that count as the
                    // page number for the second barcode. E.g. 24 such pages among 28 in total
                    // give _spinePageNo 24, so CompleteComposePage stamps pages 1 and 24.
                    _spinePageNo = CommonData.GetInstance().PhotoBook.PageBase.FindAll(p =>
                        p.Type == PageType.Normal ||
                        p.Type == PageType.Middle ||
                        p.Type == PageType.Title ||
                        p.Type == PageType.Colophon).Count;

                    barcodeCtrl.CreateBarcode();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 制作データの作成処理を行うメソッド.
        /// </summary>
        public void CreatePhotobookOrderData(Action<int, string> composePageComplete)
        {
            // Stays true until every step has finished. Any exception, or an early return from a
            // cancel check, therefore makes the finally block restore the backed-up outputs.
            bool needRollback = true;
            // id and prefix start as null so the finally block can tell whether backups were ever
            // attempted; rollback and backup cleanup are skipped while either is null or empty.
            string id = null;
            string prefix = null;

            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                _albumSummary.BookID = CommonData.GetInstance().BootData.OrderFileName;
                id = CommonData.GetInstance().BootData.OrderFileName;
                // A fresh random name per run forms the backup file names, so backups cannot clash
                // with the outputs themselves or with an earlier run's backups.
                prefix = System.IO.Path.GetRandomFileName();

                // Cleared at the start of each run so failures recorded by an earlier run do not
                // block this run's rollback.
                _backupFailedPaths.Clear();
                // Backs up outputs with this id before anything is overwritten. A missing file is
                // skipped and a failed copy is recorded, and neither stops the run.
                BackupOutputFile(id + ZIP_EXTENSION, prefix + ZIP_EXTENSION_BACKUP);
                BackupOutputFile(id + PROCESSING_EXTENSION, prefix + PROCESSING_EXTENSION_BACKUP);
                BackupOutputFile(id + COMPLETE_EXTENSION, prefix + COMPLETE_EXTENSION_BACKUP);
                // The thumbnail is backed up only when thumbnail output is enabled, matching the
                // same check in the rollback and cleanup below.
                if (CommonData.GetInstance().OrderConditionInfo.General.IsThumbnailOutput)
                {
                    BackupOutputFile(TUMBNAIL_FILENAME, TUMBNAIL_FILENAME_BACKUP);
                }

                // The working folder is in the user temp directory, and the zip path is that
                // folder's path plus .zip. The zip therefore sits beside the folder, not inside
                // it, and survives the folder's deletion.
                _orderDataFolderPath = CreateOrderDataFolder(id);
                _orderZipPath = _orderDataFolderPath + ZIP_EXTENSION;

                // Each cancel check returns without clearing needRollback; the finally block then
                // rolls back because _isCancelled is also true.
                if (_isCancelled) { return; }
                // 1pointテキストのモディファイ
                ControllerContainer.Instance().PhotoBookController.ModifyOnePointTextData(_photoBook);

                if (_isCancelled) { return; }
                // BookInformation.xmlの作成処理
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CreateBookInfomationXML:------ START ------");
                _bookInformation = CreateBookInfomation("",
                                                        _photoBook,
                                                        CommonData.GetInstance().Config.InstallPath,
                                                        null);
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CreateBookInfomationXML():------ END ------");

                if (_isCancelled) { return; }
                // Errorイメージチェック
                if (CheckPrintImage(_photoBook))
                {
                    // Any error image found by CheckPrintImage aborts the run as Fatal before
                    // composing starts.
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.CheckPrintImage, "Found error images at CheckPrintImage().");
                }

                if (_isCancelled) { return; }
                // IntermediateInformation.xmlの作成処理
                composePageComplete += CompleteComposePage;
                // The += above builds a new combined delegate, so the caller's own delegate is
                // unchanged. The caller's callback runs first and CompleteComposePage second; if
                // the caller passed null, only CompleteComposePage runs.
                try
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "ComposePhotobook:------ START ------");
                    ComposePhotobookData(composePageComplete);
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "ComposePhotobook:------ END ------");
                }
                finally
                {
                    // Removing the handler changes only this local delegate, and it runs even when
                    // composing throws.
                    composePageComplete -= CompleteComposePage;
                }

                if (_isCancelled) { return; }
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CreateXMLForPhotobookOrder(BookInformation/IntermediateInformation):------ START ------");
                CreateXMLForPhotobookOrder();
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CreateXMLForPhotobookOrder(BookInformation/IntermediateInformation):------ END ------");

                if (_isCancelled) { return; }
                // 制作データの圧縮ファイル作成処理
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CompressPhotobookOrderData:------ START ------");
                // Adds the files left in the working folder to the same zip path the per-page
                // callbacks already wrote to, using the password from the boot data.
                CompressPhotobookOrderWithPassword(CommonData.GetInstance().BootData.ZipSavePassword);
                // The folder is deleted once its files are in the zip; the zip itself is removed
                // only in the finally block, after it has been copied out.
                IOController.DeleteFolder(_orderDataFolderPath);
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CompressPhotobookOrderData:------ END ------");

                if (_isCancelled) { return; }
                // 制作ファイルのコピー
                // 圧縮ファイル
                string src = _orderZipPath;
                // The destination keeps the zip's file name, i.e. id.zip in the save directory,
                // which is the file backed up at the start.
                string dst = Path.Combine(CommonData.GetInstance().BootData.ZipSaveDir, Path.GetFileName(src));
                // An existing file at the destination is logged and then overwritten by the copy,
                // not kept.
                if (File.Exists(dst))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("overwrite copy src({0}) to dist({1}).", src, dst));
                }
                // This is the last cancel check. After it the copy, thumbnail, notice and upload
                // all run, but a cancel arriving later still triggers rollback in the finally
                // block.
                if (_isCancelled) { return; }
                File.Copy(src, dst, true);

                // サムネイル
                if (CommonData.GetInstance().OrderConditionInfo.General.IsThumbnailOutput)
                {
                    // Writes thumbnail.jpg into the save directory, the file backed up and rolled
                    // back above when thumbnail output is on.
                    CreateTitlePageThumbail(CommonData.GetInstance().BootData.ZipSaveDir);
                }

                // 完成通知ファイルを作成する。
                string title = CommonData.GetInstance()
                                         .PhotoBook.PageBase.Find(p => p.Type == PageType.Front)
                                         .FrameList.Find(f => f.Type == FrameType.Text && f.TextData.Type == TextType.Title)
                                         .TextData.EditData.Text;
                // The notice uses the text of the Title text frame on the Front page; the lookup
                // chain above expects both the page and the frame to exist.
                OrderCompleteNoticeCreator.Create(CommonData.GetInstance().BootData.ZipSaveDir, id, _albumSummary.ProductID, title);

                // The market log is uploaded only after every earlier step succeeded.
                ControllerContainer.Instance().MarketLogController.Upload();

                needRollback = false;
            }
            catch(ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
                if (ex.InnerException != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.InnerException.Message);
                }
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.StackTrace);

                // Any ServiceAppException, whatever its level, is rebuilt as Fatal with the same
                // error code and message. This catch comes first so the general catch below does
                // not relabel it as Unknown.
                throw new ServiceAppException(Errorlevel.Fatal, ex.ErrorCode, ex.Message);
            }
            catch (IOException ex)
            {
                // IO and argument errors get their own error codes and everything else becomes
                // Unknown; each wraps the original exception as the inner exception.
                string msg = "CreatePhotobookOrderData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, msg, ex);
            }
            catch (ArgumentException ex)
            {
                string msg = "CreatePhotobookOrderData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg, ex);
            }
            catch (Exception ex)
            {
                string msg = "CreatePhotobookOrderData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown, msg, ex);
            }
            finally
            {
                // A set cancel flag overrides success: if it is true when the method exits,
                // outputs are rolled back even after needRollback was cleared.
                if (_isCancelled)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Set needRollback to true, _isCancelled is true.");
                    needRollback = true;
                }
                if (needRollback && !string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(prefix))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Error occured. Do rollback.");
                    // Rolls back the same file-name pairs that were backed up, one file at a time.
                    RollbackOutputFile(id + ZIP_EXTENSION, prefix + ZIP_EXTENSION_BACKUP);
                    RollbackOutputFile(id + PROCESSING_EXTENSION, prefix + PROCESSING_EXTENSION_BACKUP);
                    RollbackOutputFile(id + COMPLETE_EXTENSION, prefix + COMPLETE_EXTENSION_BACKUP);
                    if (CommonData.GetInstance().OrderConditionInfo.General.IsThumbnailOutput)
                    {
                        RollbackOutputFile(TUMBNAIL_FILENAME, TUMBNAIL_FILENAME_BACKUP);
                    }
                }
                // Backup files are deleted whether or not rollback ran. Backups already moved back
                // during rollback no longer exist, so only leftovers are removed.
                if (!string.IsNullOrEmpty(prefix))
                {
                    DeleteOutputFile(prefix, ZIP_EXTENSION_BACKUP);
                    DeleteOutputFile(prefix, PROCESSING_EXTENSION_BACKUP);
                    DeleteOutputFile(prefix, COMPLETE_EXTENSION_BACKUP);
                    if (CommonData.GetInstance().OrderConditionInfo.General.IsThumbnailOutput)
                    {
                        // The thumbnail backup has no prefix, so its name is split back into base
                        // and extension: thumbnail.backup4 becomes thumbnail plus .backup4, which
                        // the overload joins again.
                        DeleteOutputFile(Path.GetFileNameWithoutExtension(TUMBNAIL_FILENAME_BACKUP),
                                         Path.GetExtension(TUMBNAIL_FILENAME_BACKUP));
                    }
                }

                // Removes the temporary zip in the working area; the copy in the save directory is
                // not affected.
                DeleteOutputFile(_orderZipPath);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// Joins id and extension with no separator inside the save directory, so the extension
        /// must carry its own dot.
        /// </summary>
        private void DeleteOutputFile(string id, string extension)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                string filePath = Path.Combine(CommonData.GetInstance().BootData.ZipSaveDir, id + extension);
                DeleteOutputFile(filePath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// A missing file is ignored, but an exception from the deletion itself propagates to the
        /// caller.
        /// </summary>
        private void DeleteOutputFile(string filePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                if (File.Exists(filePath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("Delete file({0}).", filePath));
                    File.Delete(filePath);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// Copies a save-directory output to its backup name, overwriting an older backup with the
        /// same name.
        /// </summary>
        private void BackupOutputFile(string orgFileName, string backupFileName)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                string orgPath = Path.Combine(CommonData.GetInstance().BootData.ZipSaveDir, orgFileName);
                string backupPath = Path.Combine(CommonData.GetInstance().BootData.ZipSaveDir, backupFileName);
                // There is nothing to protect here: no backup is made and no failure is recorded.
                // RollbackOutputFile then finds no backup and deletes whatever this run wrote
                // under that name.
                if (!File.Exists(orgPath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("Skip create backup({0}).", orgPath));
                    return;
                }
                if (File.Exists(backupPath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Overwite backup({0}) to ({1}).", orgPath, backupPath));
                }

                // バックアップを作成できなくても、処理は止めない。
                try
                {
                    File.Copy(orgPath, backupPath, true);
                }
                catch (Exception ex)
                {
                    // Recording the full original path lets RollbackOutputFile leave that file
                    // alone, since there is no copy to restore it from.
                    _backupFailedPaths.Add(orgPath);
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Occured exception File.Copy(({0}), {1}, true).", orgPath, backupPath));
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Exception : {0}.", ex.ToString()));
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        /// <summary>
        /// Restores one save-directory output after a failed or cancelled run from what
        /// BackupOutputFile left behind.
        /// </summary>
        private void RollbackOutputFile(string orgFileName, string backupFileName)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                string orgPath = Path.Combine(CommonData.GetInstance().BootData.ZipSaveDir, orgFileName);
                string backupPath = Path.Combine(CommonData.GetInstance().BootData.ZipSaveDir, backupFileName);

                // A file whose backup could not be made is left as it is.
                if (_backupFailedPaths.Contains(orgPath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Skip rollback({0}), backup was not created.", orgPath));
                    return;
                }

                // No backup means the file did not exist before the run, so any file now present
                // came from this run and is deleted. E.g. on a first order with no earlier
                // id.complete, rollback removes a newly written id.complete.
                if (!File.Exists(backupPath))
                {
                    DeleteOutputFile(orgPath);
                    return;
                }

                // The current output is deleted first because File.Move does not overwrite an
                // existing destination.
                if (File.Exists(orgPath))
                {
                    DeleteOutputFile(orgPath);
                }

                // バックアップを作成できなくても、processing/complete/zipの処理は続ける。
                try
                {
                    File.Move(backupPath, orgPath);
                }
                catch (Exception ex)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Occured exception File.Move(({0}), {1}).", backupPath, orgPath));
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Exception : {0}.", ex.ToString()));
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion

        #region プロテクテッドメソッド
        /// <summary>
        /// Returns the fixed ORDER_ID on every call and reads no state or directory.
        /// </summary>
        private string AssignOrderID()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("Assign orderID({0})", ORDER_ID));
                return ORDER_ID;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// Picks the next two-digit branch for orderID by scanning the top level of outputDirPath
        /// for files that match either search pattern.
        /// </summary>
        private string AssignBranchNumber(string outputDirPath, string orderID)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                int branchNumber = 1;
                List<string> fileList = new List<string>();
                foreach (string pattern in SEARCH_ORDER_FILE_PATTERNS)
                {
                    fileList.AddRange(Directory.GetFiles(outputDirPath, string.Format(pattern, orderID), SearchOption.TopDirectoryOnly));
                }
                // With no matching files, the branch is 01.
                if (fileList.Count == 0)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("fileList is empty. branchNumber assigened {0:d2}", branchNumber));
                    return string.Format(BRANCH_NUMBER_FORMAT, branchNumber);
                }

                // Only names of the form orderID_number, with exactly one underscore once the
                // extension is removed, count toward the maximum when the number parses. E.g.
                // 00000_ab.zip and 00000_01_x.zip are ignored.
                int maxBranchNumber = -1;
                foreach (string file in fileList)
                {
                    string noExt = Path.GetFileNameWithoutExtension(file);
                    string[] split = noExt.Split('_');
                    if (split.Length == 2)
                    {
                        int tmpBranchNumber;
                        bool convOK = int.TryParse(split[1], out tmpBranchNumber);
                        if (convOK && maxBranchNumber < tmpBranchNumber)
                        {
                            maxBranchNumber = tmpBranchNumber;
                        }
                    }
                }
                // A maximum of zero or below falls back to 01; this includes -1 when no name
                // parsed.
                if (maxBranchNumber <= 0)
                {
                    branchNumber = 1;
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("maxBranchNumber is {0}. branchNumber assigened {1:d2}", maxBranchNumber, branchNumber));
                    return string.Format(BRANCH_NUMBER_FORMAT, branchNumber);
                }
                else if (maxBranchNumber >= 99)
                {
                    // Capped at 99: once branch 99 or higher exists, 99 is returned again rather
                    // than a three-digit number.
                    branchNumber = 99;
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("branchNumber({0}) is over 99. branchNumber assigened {1:d2}", maxBranchNumber, branchNumber));
                    return string.Format(BRANCH_NUMBER_FORMAT, branchNumber);
                }
                // E.g. existing 00000_03.zip and 00000_07.complete give a maximum of 7 and branch
                // 08.
                branchNumber = maxBranchNumber + 1;
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, string.Format("branchNumber assigened {0:d2}", branchNumber));
                return string.Format(BRANCH_NUMBER_FORMAT, branchNumber);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 受注データ作成用フォルダの作成処理を行うメソッド.
        /// </summary>
        /// <param name="id">作成するフォルダのベース名</param>
        /// <returns>フォルダ作成パスを示す文字列</returns>
        private string CreateOrderDataFolder(string id)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CreateOrderDataFolder:------ START ------");

                // Path.GetTempPath ends with a separator, so plain concatenation yields a folder
                // named after id under the user temp directory.
                string orderPath = Path.GetTempPath() + @"DRAVONOR\YearAlbum\Order\" + id;
                // 受注フォルダ作成
                Directory.CreateDirectory(orderPath);

                // 受注フォルダを隠しファイル属性を付与する
                DirectoryInfo dInfo = new DirectoryInfo(orderPath);
                // The Hidden bit is added only if it is missing, keeping the folder's other
                // attributes.
                if ((dInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    dInfo.Attributes |= FileAttributes.Hidden;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.INFO, "CreateOrderDataFolder:------ END ------");

                return orderPath;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// フォトブック情報を破棄する処理を行うメソッド.<br/>
        /// OrderControllerがSingletonである限り、ServiceAppが終了するまで呼ばれない。
        /// </summary>
        public override void ClearDataInstance()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // Drops the branch number before the base class clears the rest of the order data.
                _branchNumber = null;
                base.ClearDataInstance();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 作成処理をキャンセルするメソッド
        /// </summary>
        public void CancelOrderCreate()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // Set first so the next cancel check in CreatePhotobookOrderData sees it. The
                // field is volatile so this write is visible to the thread running the build.
                _isCancelled = true;
                // The compose engine is cancelled only while book information exists, _isCompose
                // is set and _pocoZip is null; otherwise only the flag stops the run, at its next
                // check.
                if (null != _bookInformation && _isCompose && null == _pocoZip)
                {
                    _composeEngine.Cancel();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 作成処理キャンセルフラグをリセットするメソッド
        /// </summary>
        public void ResetCancelOrderCreate()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // Must run before a new build: while the flag stays true, CreatePhotobookOrderData
                // returns at its first check and rolls back.
                _isCancelled = false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 受注データの圧縮ファイルを作成するメソッド.<br/>
        /// 圧縮ファイル内にパスワードを設定する。
        /// </summary>
        protected void CompressPhotobookOrderWithPassword(string zipSavePassword)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // Declared outside the try so the finally block can uninitialize it; the null check
            // there covers a failing constructor.
            DotNetZipCompressor compressor = null;
            try
            {
                compressor = new DotNetZipCompressor();
                compressor.Initialize();
                compressor.Password = zipSavePassword;

                // 受注データすべてを圧縮
                foreach (string filePath in Directory.GetFiles(_orderDataFolderPath))
                {
                    // Directory.GetFiles without a search option lists only the folder's top
                    // level, so files in subfolders are not added.
                    compressor.AddFile(filePath);
                }

                // 圧縮処理実行
                compressor.SaveIncrement(_orderZipPath);
            }
            catch (CompressException ex)
            {
                string msg = "CompressPhotobookOrder error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Only compression errors are wrapped here; any other exception reaches
                // CreatePhotobookOrderData's handlers unchanged.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Compress, msg, ex);
            }
            finally
            {
                if (compressor != null)
                {
                    // Uninitialize runs on success and on failure alike.
                    compressor.Uninitialize();
                }
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 受注データの圧縮ファイルにコンポーズ済みのページファイルを圧縮するメソッド.<br/>
        /// 圧縮ファイル内にパスワードを設定する。
        /// </summary>
        private void CompleteComposePage(int pageNo, string filePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            // Each composed page is stamped if needed, appended to the order zip, and then its
            // file is deleted.
            try
            {
                // バーコードの合成をする
                if (BarcodeController.Instance.IsBarcode)
                {
                    // spineのページ数に満たない通常ページの場合は、何もしない
                    if (pageNo == 1 || pageNo == _spinePageNo)
                    {
                        //------------------------------------------------------
                        // バーコード合成処理
                        //------------------------------------------------------
                        // バーコードコントローラ
                        BarcodeController barcodeCtrl = BarcodeController.Instance;
                        string categoryName = CommonData.GetInstance().SelectedConfigCategory.CategoryName;
                        int spinePageWidth = 0;
                        // The spine width is looked up by the total page count of PageBase, not by
                        // _spinePageNo, and stays 0 when there is no entry.
                        CommonData.GetInstance().SpineWidthList.TryGetValue(CommonData.GetInstance().PhotoBook.PageBase.Count, out spinePageWidth);

                        // The barcode position depends on the page being stamped, the spine width
                        // and the category name.
                        BarcodeImageInfo barcodeInfo = barcodeCtrl.SelectBarcodeImageInfo(pageNo, spinePageWidth, categoryName);

                        // バーコードイメージを合成
                        bool result = ImageHelper.ComposeImage(barcodeInfo.BarImageXpoint, barcodeInfo.BarImageYpoint, filePath, barcodeCtrl.BarcodeImagePath);

                        // A failed compose aborts this page with a Warning-level error before the
                        // page is added to the zip or deleted.
                        if (!result)
                        {
                            throw new ServiceAppException(Errorlevel.Warning, ErrorCode.ComposeForOrder, String.Format("Barcode Overwrite Error. {0}", filePath));
                        }
                    }

                }

                // 圧縮ファイル追加
                CompressIncrementWithPassword(_orderZipPath, filePath, CommonData.GetInstance().BootData.ZipSavePassword);

                // 元ファイル削除
                File.Delete(filePath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 受注情報を作成する処理を行うメソッド.<br/>
        /// 圧縮ファイル内にパスワードを設定する。
        /// </summary>
        /// <param name="zipFilePath">圧縮ファイルパス</param>
        /// <param name="targetFile">追加圧縮ファイルパス</param>
        protected void CompressIncrementWithPassword(string zipFilePath, string targetFile, string zipSavePassword)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            DotNetZipCompressor compressor = null;
            try
            {
                // A new compressor is made per call: each call adds just the one target file to
                // the zip at zipFilePath, using the given password.
                compressor = new DotNetZipCompressor();
                compressor.Initialize();
                compressor.Password = zipSavePassword;

                compressor.AddFile(targetFile);

                // 圧縮処理実行
                compressor.SaveIncrement(zipFilePath);
            }
            catch (CompressException ex)
            {
                string msg = "CompressIncrementWithPassword error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Compress, msg, ex);
            }
            finally
            {
                if (compressor != null)
                {
                    compressor.Uninitialize();
                }
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 表紙ページのサムネイル（小image）を作成する処理.
        /// </summary>
        private void CreateTitlePageThumbail(string outDir)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The source is Preview\Front.yaim in the folder of the album's intermediate save
                // path.
                string sourceImagePath = Path.GetDirectoryName(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IntermediateSavePath) + @"\Preview\Front.yaim";
                string resizeImagePath = Path.Combine(outDir, TUMBNAIL_FILENAME);
                // JPEG quality 80; the longer side becomes 150 pixels.
                long quality = 80;
                int resizeToLength = 150;
                using (var image = Image.FromFile(sourceImagePath))
                {
                    // Picks the installed JPEG encoder by matching its format GUID.
                    var imageCodec = ImageCodecInfo.GetImageEncoders().Where(c => c.FormatID == ImageFormat.Jpeg.Guid).FirstOrDefault();
                    var imageSize = new Size();
                    // The longer side becomes 150 and the other is scaled by the aspect ratio,
                    // truncated to an int: 600x400 gives 150x100 and 400x600 gives 100x150. A
                    // square takes the else branch and becomes 150x150.
                    if (image.Width < image.Height)
                    {
                        imageSize.Height = resizeToLength;
                        imageSize.Width = (int)(resizeToLength * ((double)image.Width / (double)image.Height));
                    }
                    else
                    {
                        imageSize.Width = resizeToLength;
                        imageSize.Height = (int)(resizeToLength * ((double)image.Height / (double)image.Width));
                    }

                    using (var resizeBmp = ControllerContainer.Instance().ImageController.Resize((Bitmap)image, imageSize))
                    {
                        // Disposes the source as soon as the resized copy exists, which releases
                        // the file that Image.FromFile keeps open. The outer using disposes it
                        // again on exit.
                        image.Dispose();
                        var param = new EncoderParameters(1);
                        // The quality parameter is disposed right after the save.
                        using (param.Param[0] = new EncoderParameter(Encoder.Quality, quality))
                        {
                            // Saved as thumbnail.jpg in outDir, the name that
                            // CreatePhotobookOrderData backs up and rolls back.
                            resizeBmp.Save(resizeImagePath, imageCodec, param);
                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }
        #endregion
    }
}
