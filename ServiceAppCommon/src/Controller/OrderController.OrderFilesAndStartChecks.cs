/*
 * Copies order images into a per-reception folder under the spool path, records them, and runs the
 * accounting checks made when the service starts and when an order starts. CopyFile reserves a
 * unique and possibly shortened name through MakeCopyFilePath and MakeShortFilePath, copies the
 * file, and stores the destination in image.FilePath. AddOrderInfoFile then uses that name to
 * append a record to the reception info file in self mode and to create an attribute file in a
 * hidden folder, and WriteImageAttributeFile writes edit data through the attribute controller.
 * CheckBootMode sets the reception number for the boot mode and, when a suspended order exists,
 * lets the user resume it, discard it or cancel. Service-start accounting runs on a
 * BackgroundWorker and maps the accounting controller's return code to an alert and a boolean;
 * CheckPNS4OrderStart does the same synchronously at order start, and virtual hooks let subclasses
 * record the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using AlroBex.Utility;
using ServiceApplication.SchemaClasses.Legacy;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using TalraLix.Controller;

using TalraLix;

using AlroBex.Core;

namespace ServiceApp.Common.Controller
{
    public partial class OrderController
    {
        #region Methodｓ
        /// <summary>
        /// SelfReceptionImageInformation.csvに追記する
        /// </summary>
        /// <param name="image"></param>
        /// <param name="orderSpoolPath"></param>
        /// <param name="receptionNo"></param>
        /// <param name="bootData"></param>
        /// <param name="orderInfo"></param>
        public void AddOrderInfoFile(ImageData image, string orderSpoolPath, string receptionNo, BootData bootData, OrderInfo orderInfo)
        {
            // MS010 here and MS011 in the finally block bracket the call in the log, including the
            // early return and any exception.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
            try
            {
                //画像が未選択または未コピーなので出力しない
                if (!image.IsSelected || !image.IsCopied)
                {
                    // Nothing is written for an image that is unselected or not yet copied,
                    // because both the record and the attribute file need the copied file's name;
                    // the finally block still logs the exit.
                    return;
                }

                //注文ファイルパスを作成
                string outputPath = Path.Combine(orderSpoolPath, receptionNo);
                // The info file and the attribute folder both sit in the reception folder. For
                // example, spool "D:\Spool" and reception "0001" give "D:\Spool\0001\" followed by
                // each name; Path.Combine inserts the separator here, unlike the plain
                // concatenation in MakeCopyFilePath.
                string filePath = Path.Combine(outputPath, _E15InfoFileName);
                string attrDirPath = Path.Combine(outputPath, _imageAttrDirName);
                //属性フォルダがなければ作成し、隠しフォルダにする
                if (!Directory.Exists(attrDirPath))
                {
                    // The hidden attribute is set only when this call creates the folder, so an
                    // existing folder keeps its current attributes. CreateDirectory also creates a
                    // missing reception folder on the way.
                    Directory.CreateDirectory(attrDirPath);
                    DirectoryInfo attrDir = new DirectoryInfo(attrDirPath);
                    attrDir.Attributes |= FileAttributes.Hidden;
                }

                // image.FilePath is the destination that CopyFile stores after a successful copy,
                // so CopyFile must run first for this name to match the file in the reception
                // folder.
                FileInfo fi = new System.IO.FileInfo(image.FilePath);
                //コピーしたファイルのファイル名を取得
                string copiedFileName = fi.Name;
                //自己復旧モードならリザベーション情報ファイルの作成は行わない
                if (!image.IsWrittenE15File && bootData.ServiceBootMode == BootData.BootMode.Self)
                {
                    //同じ画像を複数使用している場合があるので、フラグをみて出力する
                    //リザベーション情報ファイルの作成
                    SelfReceptionImageInformationController selfReceptionImageInformationController = new SelfReceptionImageInformationController();
                    // The record is written only in self boot mode and only once per image.
                    // IsWrittenE15File is set after Add, so an image used several times in one
                    // order gives one record, while the attribute file below is created on every
                    // call.
                    SelfReceptionImageInformationController.SelfReceptionImageInfo cls = new SelfReceptionImageInformationController.SelfReceptionImageInfo();
                    cls.copiedFileName = copiedFileName;
                    cls.originalFilePath = image.OriginalFilePath;
                    cls.mediaID = image.DriveIndex;
                    cls.mediaCapacity = image.MediaData.MediaCapacity;
                    cls.fileDiskSize = image.FileDiskSize;
                    cls.acceptanceStart = orderInfo.AcceptanceStart;
                    cls.mediaType = (int)image.MediaData.Type;

                    // The media fields are read from image.MediaData, which must be non-null on
                    // this path. The media type enum is stored as its integer value.
                    selfReceptionImageInformationController.Add(filePath, cls);
                    // The flag is set only after Add returns, so if Add throws the flag stays
                    // false and a later call writes the record again.
                    image.IsWrittenE15File = true;
                }

                //属性ファイルを作成
                string attrFilePath = Path.Combine(attrDirPath, copiedFileName);
                // The attribute file takes the copied file's name inside the hidden folder,
                // pairing each copy with one attribute file. It is created whatever the boot mode
                // is.
                ImageAttributeController imageAttributeController = new ImageAttributeController();
                imageAttributeController.Create(attrFilePath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// 補正データをコピー先ファイルの隠し属性領域に書き込む
        /// </summary>
        /// <param name="pb"></param>
        /// <param name="imageDataList"></param>
        public void WriteImageAttributeFile(PhotoBook pb, ImageDataList imageDataList)
        {
            // Only the images returned by GetUsedImageList for the photo book are processed, not
            // every entry of imageDataList.
            List<ImageData> useImageList;
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
            try
            {
                try
                {
                    useImageList = GetUsedImageList(pb, imageDataList);

                    // Images whose EditData is null are skipped and get no attribute data. Each
                    // written image gets a new controller and a new record.
                    foreach (ImageData image in useImageList)
                    {
                        ImageAttributeController imageAttributeController = new ImageAttributeController();

                        ImageAttributeController.ImageAttr attribute = new ImageAttributeController.ImageAttr();
                        //補正データを書込む
                        if (image.EditData != null)
                        {
                            attribute.AutoSetup = image.EditData.AutoSetup;
                            attribute.SaveC = image.EditData.C;
                            attribute.SaveM = image.EditData.M;
                            attribute.SaveY = image.EditData.Y;
                            attribute.SaveD = image.EditData.D;
                            // The auto-setup flag and the C, M, Y and D values are written against
                            // image.CurFilePath, not OriginalFilePath or FilePath.
                            imageAttributeController.Write(image.CurFilePath, attribute);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // A failure at any image, or in GetUsedImageList, stops the loop there. Images
                    // already written keep their data, and the caller gets a fatal
                    // ServiceAppException with the System code and the cause attached.
                    string message = "WriteImageAttributFile error.";
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());

                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// ImageList、PBAssistListを更新する
        /// </summary>
        /// <param name="imageList"></param>
        /// <param name="pbList"></param>
        public void UpdateImageDataListByAddMedia(ImageDataList imageList, List<PBAssist> pbList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
            try
            {
                // Every image stays in the list, but each one has IsCurrentMedia cleared, so none
                // has the flag set after this call.
                int size = imageList.Size();
                List<ImageData> deleteList = new List<ImageData>(size);

                //media未挿入時はImageListのリストをクリアする
                for (int i=0; i<size; i++)
                {
                    ImageData image = imageList.Get(i);
                    if(image.IsCurrentMedia)
                    {
                        image.IsCurrentMedia = false;
                    }
                }
                foreach (ImageData image in deleteList)
                {
                    imageList.List.Remove(image);
                    image.Dispose();
                }

                // With a null PBAssist list, only the image flags are reset.
                if(pbList == null)
                {
                    return;
                }

                //media未挿入時はPBAssistのリストをクリアする
                for (int i = pbList.Count - 1; i >= 0; i--)
                {
                    // The loop walks from the last index down so that RemoveAt never shifts an
                    // entry not yet visited. Each entry is disposed before removal, and the
                    // caller's list object ends up empty.
                    pbList[i].Dispose();
                    pbList[i] = null;
                    pbList.RemoveAt(i);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }
        
        /// <summary>
        /// 画像ファイルを注文フォルダへコピーする
        /// </summary>
        /// <param name="orderInfo"></param>
        /// <param name="orderSpoolPath"></param>
        public void CopyFile(OrderInfo orderInfo, string orderSpoolPath, ImageData image, IFileListControllerTemplate fileListController, List<string[]> renameExtension)
        {
            // An image already marked as copied is left unchanged, including its FilePath.
            // Otherwise FilePath is replaced only after the copy succeeds.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
            try
            {
                if (image.IsCopied)
                {
                    return;
                }

                string filePath = string.Empty;
                try
                {
                    // Choosing the name and creating an empty file under one lock reserves that
                    // name. MakeCopyFilePath skips existing files, so the next caller to enter the
                    // lock sees the placeholder and picks, for example, "photo-1.jpg" instead of
                    // "photo.jpg".
                    lock (_createFilePathLockObj)
                    {
                        filePath = this.MakeCopyFilePath(image, orderInfo, orderSpoolPath, renameExtension);

                        using (Stream stream = File.Create(filePath))
                        {
                        }
                    }
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("[From]{0} [To]{1}", image.OriginalFilePath, filePath));
                    // Overwrite is true because the destination already exists as the empty
                    // placeholder created above. The copy source is OriginalFilePath.
                    File.Copy(image.OriginalFilePath, filePath, true);
                }
                catch
                {
                    // If the failure happened before a path was chosen, filePath is still empty
                    // and File.Exists returns false for it. So only a placeholder or partial copy
                    // made by this call is deleted before the original exception is rethrown.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("File Copy Error: filePath={0}", filePath));
                    if (File.Exists(filePath))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("File Delete: filePath={0}", filePath));
                        File.Delete(filePath);
                    }
                    throw;
                }

 
                image.FilePath = filePath;
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException passes through unchanged, so its code is kept instead of
                // being rewrapped with the System code by the last catch.
                throw;
            }
            catch (IOException)
            {
                // An IOException is classified in this order: missing media first, then no file at
                // CurFilePath, then too little disk space, and otherwise a copy error.
                if (!fileListController.HasMedia())
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoMedia, "No Media when copy file");
                }

                if (!File.Exists(image.CurFilePath))
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.CopyFile, image.CurFilePath);
                }

                // The drive is taken from the first character of orderSpoolPath, so the spool path
                // must begin with a drive letter. Free space equal to the image size counts as
                // full: 1,000 bytes free for a 1,000-byte image gives DiskFull.
                DriveInfo di = new DriveInfo(orderSpoolPath.Substring(0, 1));
                if (di.AvailableFreeSpace <= Convert.ToInt64(image.FileDiskSize))
                {
                    string message = string.Format("Do not have enough disk space. : AvailableFreeSpace={0} ImageSize={1}", di.AvailableFreeSpace, image.FileDiskSize);
                    // The DiskFull exception carries no inner exception; its message records both
                    // the free space and the image size instead.
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.DiskFull, message, null);
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.CopyFile, image.CurFilePath);
                }
            }
            catch (System.Exception e)
            {
                // Any other exception type is logged and becomes a fatal ServiceAppException with
                // the System code, with the cause attached.
                string message = "Copy file error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// 注文先のコピーファイルパスを調整する。
        /// 形式は「受付番号¥ファイルのベース名-重複時は連番」とする。
        /// 上限に達した時はfileNameで重複回避ができなかったとして、空文字列を返す。
        /// </summary>
        /// <param name="image"></param>
        /// <param name="orderInfo"></param>
        /// <param name="orderSpoolPath"></param>
        /// <param name="renameExtension"></param>
        string MakeCopyFilePath(ImageData image, OrderInfo orderInfo, string orderSpoolPath, List<string[]> renameExtension)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
            try
            {
                // orderSpoolPath is joined to the reception number by plain concatenation, so it
                // must end with a separator. Long base names are shortened by MakeShortFilePath
                // before any number suffix is added.
                string receptionDirPath = orderInfo.ReceptionNo;
                string copyFileName = MakeShortFilePath(Path.GetFileNameWithoutExtension(image.OriginalFilePath));
                string originalFileExt = Path.GetExtension(image.OriginalFilePath);

                // The first entry whose first element equals the extension, ignoring case,
                // supplies its second element as the new extension; extensions without a matching
                // entry are kept. For example, the entry {".JPEG", ".jpg"} turns "a.jpeg" into
                // "a.jpg".
                if (renameExtension != null && renameExtension.Count > 0)
                {
                    //置換リストに拡張子有り
                    string[] ext = renameExtension.FirstOrDefault(item => string.Equals(item[0], originalFileExt, StringComparison.OrdinalIgnoreCase));
                    if (ext != null)
                    {
                        //置換対象の拡張子で置換する
                        originalFileExt = ext[1];
                    }
                }

                // The first candidate has no suffix. On each clash, the loop tries "-1", "-2" and
                // so on before the extension, for example "photo.jpg", then "photo-1.jpg", then
                // "photo-2.jpg", and returns the first name that does not exist.
                string filePath = orderSpoolPath + receptionDirPath + "\\" + copyFileName + originalFileExt;
                //重複する時は、連番をつけて、重複回避
                for (int sub = 0; sub < int.MaxValue; sub++)
                {
                    if (!File.Exists(filePath))
                    {
                        return filePath;
                    }
                    filePath = string.Format("{0}{1}{2}{3}-{4}{5}", orderSpoolPath, receptionDirPath, "\\", copyFileName, sub + 1, originalFileExt);
                }
                // This is reached only after int.MaxValue candidates all exist; the empty string
                // is then returned to the caller.
                return string.Empty;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// ファイル名（拡張子なし）を省略短縮する。
        /// 日本語以外の場合、名前の最後が重要な情報を含むことが多いため、先頭は8バイト、最後は12バイトを残す
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        string MakeShortFilePath(string filename)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
            try
            {
                /// ファイル名（拡張子なし）を..で短縮する。
                /// 日本語表記などはマルチバイトの場合があるので、バイト数も考慮する
                int filenameByte = StringController.GetSystemDefaultEncodingByteSize(filename);
                // The decision uses the name's byte length in the system default encoding. A name
                // under 48 bytes is returned unchanged, so a 47-byte name is kept and a 48-byte
                // name is shortened.
                if (filenameByte < 48)
                {
                    return filename;
                }
                StringBuilder heder = new StringBuilder();
                StringBuilder foter = new StringBuilder();
                int headSize = 0;
                int filenameLen = filename.Length;

                // The head takes characters from the start until one more would exceed 8 bytes, so
                // it holds at most 8 characters. With 2-byte characters it stops after 4.
                for (int i = 0; i < 8; i++)
                {
                    char tmpChar = filename[i];
                    int encByteSize = StringController.GetSystemDefaultEncodingByteSize(tmpChar.ToString());
                    // ヘッダバイト数制限値より大きくなるか？
                    if (headSize + encByteSize > 8)
                    {
                        break;
                    }
                    heder.Append(filename[i]);
                    headSize += encByteSize;
                }
                int footerSize = 0;
                // The tail reads backwards with i from 1 to 11, so it holds at most 11 characters
                // and at most 12 bytes. With 2-byte characters it stops at 6, because a seventh
                // would make 14 bytes.
                for (int i = 1; i < 12; i++)
                {
                    int encByteSize = StringController.GetSystemDefaultEncodingByteSize(filename[filenameLen - i].ToString());
                    // フッタのバイト数制限値より大きくなるか？
                    if (footerSize + encByteSize > 12)
                    {
                        break;
                    }
                    // Inserting each character at the front keeps the tail in its original order
                    // even though the name is read backwards.
                    foter.Insert(0, filename[filenameLen - i]);
                    footerSize += encByteSize;
                }

                // For example, a 50-character ASCII name becomes its first 8 characters, then
                // "..", then its last 11 characters: 21 characters in all.
                string filteredFilename = string.Format("{0}..{1}", heder.ToString(), foter.ToString());

                return filteredFilename;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }
        #endregion

        /// <summary>
        /// 起動モードのチェック
        /// </summary>
        /// <param name="orderInfo"></param>
        /// <param name="bootData"></param>
        /// <returns></returns>
        public bool CheckBootMode(OrderInfo orderInfo, BootData bootData, PhotoBook photoBook, string orderSpoolPath, string serviceName, int launcherHelperId, string iBaseInstallPath)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
                // The first switch sets the reception number by boot mode. Self mode issues a new
                // number, continue and staff modes reuse the folder that holds the boot file, and
                // resume and reorder only read and log the XML path.
                switch (bootData.ServiceBootMode)
                {
                    case BootData.BootMode.Self:
                        //受付番号を採番
                        IssueReceptionNumber(orderInfo, orderSpoolPath);
                        break;
                    case BootData.BootMode.ContinueOrder:
                    case BootData.BootMode.StaffOperation:
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("BootFilePath:{0}", bootData.BootFilePath));
                            // The second-to-last path segment is taken as the reception number, so
                            // "D:\Spool\0001\boot.dat" gives "0001". IsIssueReceptionNo is also
                            // cleared.
                            string[] arr = bootData.BootFilePath.Split("\\".ToCharArray());
                            orderInfo.ReceptionNo = arr[arr.Length - 2];
                            orderInfo.IsIssueReceptionNo = false;
                            break;
                        }
                    case BootData.BootMode.Resume:
                    case BootData.BootMode.Reorder:
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("BootFilePath:{0}", bootData.BootFilePath));
                            string xmlFilePath = string.Empty;
                            // The value of key XMLFilePath in section BootParam of the boot file
                            // is only written to the log; nothing else here uses it.
                            IniFileController.ReadPrivateProfileString("BootParam", "XMLFilePath", string.Empty, ref xmlFilePath, bootData.BootFilePath);
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("xmlFilePath:{0}", xmlFilePath));
                            break;
                        }
                }

                //再注文時はブートファイルパスから受付番号を取得する
                if (bootData.ServiceBootMode == BootData.BootMode.Reorder)
                {
                    string bootFilePath = bootData.BootFilePath;
                    string receptionNo = null;
                    // For reorder, the number is the first folder below the spool path, with the
                    // prefix matched case-insensitively. For example, spool "D:\Spool\" and boot
                    // file "d:\spool\0001\x.dat" give "0001". If the boot file is not under the
                    // spool path, or the remainder starts with a separator (position 0) or has
                    // none, ReceptionNo is left as it was and an error is logged.
                    if (!string.IsNullOrEmpty(bootFilePath) && string.Compare(orderSpoolPath, 0, bootFilePath, 0, orderSpoolPath.Length, true) == 0)
                    {
                        string remainFilePath = bootFilePath.Substring(orderSpoolPath.Length);
                        int dirSeparatorPos = remainFilePath.IndexOf(Path.DirectorySeparatorChar);
                        if (dirSeparatorPos > 0)
                        {
                            receptionNo = remainFilePath.Substring(0, dirSeparatorPos);
                        }
                    }
                    if (!string.IsNullOrEmpty(receptionNo))
                    {
                        orderInfo.ReceptionNo = receptionNo;
                    }
                    else
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("reception no get error."));
                    }
                }

                // For staff and reorder boots, a suspended order triggers the same prompt in both
                // cases. Yes switches to resume, No sets the acceptance end and deletes the
                // suspended data, and Cancel makes the method return false; every other path
                // returns true.
                switch (bootData.ServiceBootMode)
                {
                    case BootData.BootMode.StaffOperation:

                        //中断データ検索
                        if (IsExistSuspendOrder(orderInfo, orderSpoolPath))
                        {
                            //ダイアログ表示
                            DialogResult result = MessageBox.Show(StringTable.GetInstance().GetString(709016), serviceName, MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    //自己復旧モードに切り替えてorder情報、boot情報を自己復旧用に変更
                                    bootData.ServiceBootMode = BootData.BootMode.Resume;
                                    // The suspended order's file becomes the order file, and the
                                    // boot file path is that same path with a ".dat" extension, so
                                    // "x.xml" becomes "x.dat". The caller sees the mode change
                                    // through bootData.
                                    bootData.OrderFilePath = SearchSuspendOrderFilePath(orderInfo, orderSpoolPath);
                                    bootData.BootFilePath = Path.ChangeExtension(bootData.OrderFilePath, ".dat");
                                    break;
                                case DialogResult.No:
                                    //中断データ削除
                                    orderInfo.AcceptanceEnd = DateTime.Now;
                                    // AcceptanceEnd is set first, so the orderInfo passed to
                                    // DeleteSuspendOrder already holds the current time as its
                                    // end.
                                    DeleteSuspendOrder(orderInfo, orderSpoolPath, launcherHelperId);
                                    break;
                                case DialogResult.Cancel:
                                    return false;
                            }
                        }
                        break;
                    case BootData.BootMode.Reorder:
                        //中断データ検索
                        if (IsExistSuspendOrder(orderInfo, orderSpoolPath))
                        {
                            //ダイアログ表示
                            DialogResult result = MessageBox.Show(StringTable.GetInstance().GetString(709016), serviceName, MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    //自己復旧モードに切り替えてorder情報、boot情報を自己復旧用に変更
                                    bootData.ServiceBootMode = BootData.BootMode.Resume;
                                    bootData.OrderFilePath = SearchSuspendOrderFilePath(orderInfo, orderSpoolPath);
                                    bootData.BootFilePath = Path.ChangeExtension(bootData.OrderFilePath, ".dat");
                                    break;
                                case DialogResult.No:
                                    //中断データ削除
                                    orderInfo.AcceptanceEnd = DateTime.Now;
                                    DeleteSuspendOrder(orderInfo, orderSpoolPath, launcherHelperId);
                                    break;
                                case DialogResult.Cancel:
                                    return false;
                            }
                        }
                        break;
                }

                return true;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                // Any failure, including in the dialog or the reception number lookup, is logged
                // and replaced by a fatal exception with the Argument code; the original exception
                // is not attached.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "CreateMarketingData error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// Runs the service-start accounting check on a BackgroundWorker that is created on first
        /// use and kept for later calls. The completion handler receives e.Result as true or false,
        /// or an exception from DoWork through e.Error.
        /// </summary>
        public void CheckPNS4ServiceStarting(RunWorkerCompletedEventHandler bootCheckCompleteHandler, NotifyAlert alertHandler)
        {
            if (bootAccountingChecker == null)
            {
                bootAccountingChecker = new System.ComponentModel.BackgroundWorker();
            }
            // Removing each handler before adding it keeps DoWork subscribed once across repeated
            // calls. The completion handler is also subscribed once, but only when the same
            // handler delegate is passed each time.
            bootAccountingChecker.DoWork -= (this.bootAccountingChecker_DoWork);
            bootAccountingChecker.DoWork += (this.bootAccountingChecker_DoWork);
            bootAccountingChecker.RunWorkerCompleted -= bootCheckCompleteHandler.Invoke;
            bootAccountingChecker.RunWorkerCompleted += bootCheckCompleteHandler.Invoke;
            // The alert delegate is passed as the worker argument and read back in DoWork.
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy from an
            // earlier call.
            bootAccountingChecker.RunWorkerAsync(alertHandler);
        }

        private void bootAccountingChecker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // アカウンティング機能用カートリッジありの場合のサービス起動時処理。
            if (IsNeedAccountingCheck())
            {
                // This runs on the worker thread, and the alert delegate is called directly from
                // it, so its target runs on that thread unless it marshals itself.
                bool isAccountOK = CheckPNS4ServiceStartingAsyn(((NotifyAlert)e.Argument).Invoke);
                if (isAccountOK)
                {
                    // アカウンティングの場合は、成功したことを情報保持しておき、
                    // 注文開始時にアカウンティング情報をチェック、ロールバック用として使用する
                    SetAccountingCheckSuccessFlag();
                    // Success is recorded through the SetAccountingCheckSuccessFlag hook before
                    // the result is set; a false result records nothing.
                    e.Result = true;
                }
                else
                {
                    e.Result = false;
                }
            }
            // カートリッジありの場合、サイズ、用紙をレシート出力時にログ出力に書き込んで欲しいので、
            // 「チェックしない」をセットしておく
            else
            {
                // When no check is needed, the UpdateAccountingTypeNoChecked hook is called and
                // the check counts as passed.
                UpdateAccountingTypeNoChecked();
                e.Result = true;
            }
        }

        /// <summary>
        /// Does nothing here; a subclass can override it to react when the accounting check is
        /// skipped.
        /// </summary>
        protected virtual void UpdateAccountingTypeNoChecked()
        {
        }

        /// <summary>
        /// Maps the controller's service-start return code to an alert and a result. Codes 0 and
        /// 0x325 return true; 0x322, 0x323, 0x326 and 0x32B return false; any other code throws.
        /// </summary>
        protected bool CheckPNS4ServiceStartingAsyn(NotifyAlert showAlert)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);

                bool result = false;

                AccountingController.LimitTimeInfo timeInfo = new AccountingController.LimitTimeInfo();
                // timeInfo is filled by reference and supplies the limit date string, the limit
                // type nType and the account type nAccType used below.
                uint ret = ControllerContainer.Instance().AccountingController.CheckServiceStarting(HelperID4PNSCheck, _venderCode, ref timeInfo);

                DateTime limitTime = DateTime.MinValue;
                string timeFormat = "yyyyMMdd";

                // psLimitTime is parsed with the "yyyyMMdd" format. An empty or unparsable value
                // leaves limitTime at DateTime.MinValue, because TryParseExact sets it there on
                // failure, and that value is passed to every alert.
                if (!String.IsNullOrEmpty(timeInfo.psLimitTime))
                {
                    bool isParseOk = DateTime.TryParseExact(timeInfo.psLimitTime,
                                            timeFormat,
                                            null,
                                            System.Globalization.DateTimeStyles.None,
                                            out limitTime);

                    if (!isParseOk)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("timeInfo.psLimitTime is invalid value [{0}]", timeInfo.psLimitTime));
                    }
                }

                // The hook receives timeInfo before the return code is examined, so it runs even
                // when the switch later throws.
                UpdateAccountingTypeChecked(timeInfo);

                switch (ret)
                {
                    // In every alert case, nAccType 1 selects the _PNS error and any other value
                    // selects the _MARKET error. Code 0x322 shows the START_CONNECT_FAILURE alert
                    // and leaves the result false.
                    case 0x322:
                        {
                            // サービスの起動に失敗しました。
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "start account Invalid code= " + ret.ToString());
                            if (timeInfo.nAccType == 1)
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_CONNECT_FAILURE_PNS, limitTime);
                                showAlert(accountingDefinition);
                            }
                            else
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_CONNECT_FAILURE_MARKET, limitTime);
                                showAlert(accountingDefinition);
                            }

                            break;
                        }

                    case 0x325:
                        {
                            // Code 0x325 shows the START_LICENSE_UNAUTHORIZED alert but still sets
                            // the result to true.
                            result = true;

                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "start account warning code= " + ret.ToString());

                            if (timeInfo.nAccType == 1)
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_LICENSE_UNAUTHORIZED_PNS, limitTime);
                                showAlert(accountingDefinition);
                            }
                            else
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_LICENSE_UNAUTHORIZED_MARKET, limitTime);
                                showAlert(accountingDefinition);
                            }
                            break;
                        }

                    case 0:
                        {
                            result = true;
                            // With a limit type other than 0, a limit date 14 days or less away
                            // raises a warning: 20 days ahead gives no alert, while 10 days ahead
                            // does. Days truncates toward zero, so 14 days and 23 hours counts as
                            // 14. A past date, or a MinValue limit, gives a negative span and also
                            // raises the warning.
                            if (timeInfo.nType != 0)
                            {
                                TimeSpan date = limitTime - DateTime.Now;

                                if (date.Days <= 14)
                                {
                                    // 期限が迫っていることを伝える。（２週間以内）
                                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "start account warning code= " + ret.ToString());

                                    if (timeInfo.nAccType == 1)
                                    {
                                        AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_LICENSE_LIMIT_WARNING_PNS, limitTime);
                                        showAlert(accountingDefinition);
                                    }
                                    else
                                    {
                                        AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_LICENSE_LIMIT_WARNING_MARKET, limitTime);
                                        showAlert(accountingDefinition);
                                    }
                                }
                            }
                            break;
                        }

                    // Codes 0x326 and 0x32B share the START_LICENSE_ILLEGAL alert and return
                    // false.
                    case 0x326:
                    case 0x32B:
                        {
                            // ライセンスが正しくありません等の表示
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "start account Invalid code= " + ret.ToString());
                            if (timeInfo.nAccType == 1)
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_LICENSE_ILLEGAL_PNS, limitTime);
                                showAlert(accountingDefinition);
                            }
                            else
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_LICENSE_ILLEGAL_MARKET, limitTime);
                                showAlert(accountingDefinition);
                            }
                            break;
                        }

                    // Code 0x323 raises the START_SHOPINFO_ILLEGAL alert and returns false here,
                    // while CheckPNS4OrderStart treats the same code as success.
                    case 0x323:
                        {
                            // 店舗情報が不正な場合のエラー
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "start account Invalid code= " + ret.ToString());
                            if (timeInfo.nAccType == 1)
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_SHOPINFO_ILLEGAL_PNS, limitTime);
                                showAlert(accountingDefinition);
                            }
                            else
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.START_SHOPINFO_ILLEGAL_MARKET, limitTime);
                                showAlert(accountingDefinition);
                            }
                            break;
                        }
                    default:
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "order account error code= " + ret.ToString());
                        // The exception thrown for an unknown code is caught below and replaced,
                        // so callers see the Argument code with "CheckStarting error." instead of
                        // Unknown.
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown);
                }

                return result;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                // Every exception, including one raised by an alert delegate, is wrapped here
                // without the original attached. On the worker, it reaches the completion handler
                // through e.Error.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "CheckStarting error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// Does nothing here. It is called in both accounting checks after the controller call and
        /// before the return code is handled.
        /// </summary>
        protected virtual void UpdateAccountingTypeChecked(TalraLix.Controller.AccountingController.LimitTimeInfo timeInfo)
        {
        }

        /// <summary>
        /// Returns true in this class, so the service-start check always runs unless a subclass
        /// overrides this method.
        /// </summary>
        protected virtual bool IsNeedAccountingCheck()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);
                return true;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                return false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }

        /// <summary>
        /// Does nothing here; the worker calls it only after a start check returns true.
        /// </summary>
        protected virtual void SetAccountingCheckSuccessFlag()
        {
        }

        // 内部でエラー原因を通知する処理を呼んでくださいます。
        public bool CheckPNS4OrderStart(NotifyAlert showAlert, BootData bootData, OrderInfo orderInfo, PhotoBook photoBook, int launcherHelperId, 
                        string venderCode, AccountingController.AccountType accountType, bool isPNSUSBCheck, ImageDataList imageList, AccountingController.LimitType limitType)
        {
            // With isPNSUSBCheck false, the method returns true at once. It then skips the
            // controller call, keeps the previous _orderInformation and does not call the hook.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS010);

                if (!isPNSUSBCheck)
                {
                    return true;
                }

                bool result = false;
                uint ret = 0u;
                AccountingController.LimitTimeInfo timeInfo = new AccountingController.LimitTimeInfo();
                // A new OrderInformation replaces the previous one on each checked call, so
                // AccountingLog is filled only when the boot is not staff-sanctioned.
                _orderInformation = new OrderInformation();

                ret = ControllerContainer.Instance().AccountingController.CheckOrderStarting(launcherHelperId, venderCode, ref timeInfo);

                // limitType and accountType are value parameters, so the values derived here reach
                // only CreateAccountingLog, not the caller. Enum.Parse accepts any numeric string:
                // nType 2 gives LimitType value 2 whether or not a name is defined for it.
                if (!bootData.IsStaffSanction)
                {
                    // 自己のみ呼んでいますが、上のIsPNSUSBCheckがいつtrueになるのか分かりませんので、判定を今のフローで通る様に
                    // しました。
                    limitType = (AccountingController.LimitType)Enum.Parse(typeof(AccountingController.LimitType), timeInfo.nType.ToString());

                    // 契約期間がある場合は、契約情報のアカウンティングフラグ。
                    // 契約期間がない場合は、他の契約状況を見ないとアカウンティングフラグは分からない。
                    // そのため、アカウンティング無効に設定しておく。
                    if (limitType != AccountingController.LimitType.None)
                    {
                        // Reached only when the limit type is not None; with None, the account
                        // type is set to NONE whatever nAccType holds.
                        accountType = (AccountingController.AccountType)Enum.Parse(typeof(AccountingController.AccountType), timeInfo.nAccType.ToString());
                    }
                    else
                    {
                        // なし
                        accountType = AccountingController.AccountType.NONE;
                    }

                    // ログ用のアカウンティング情報作成
                    _orderInformation.AccountingLog = CreateAccountingLog(orderInfo, photoBook, imageList, limitType, accountType, launcherHelperId);
                }

                DateTime limitTime = DateTime.MinValue;
                string timeFormat = "yyyyMMdd";

                // Parses the limit date the same way as the start check; here limitTime only feeds
                // the alert.
                if (!String.IsNullOrEmpty(timeInfo.psLimitTime))
                {
                    bool isParseOk = DateTime.TryParseExact(timeInfo.psLimitTime,
                                            timeFormat,
                                            null,
                                            System.Globalization.DateTimeStyles.None,
                                            out limitTime);

                    if (!isParseOk)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("timeInfo.psLimitTime is invalid value [{0}]", timeInfo.psLimitTime));
                    }
                }

                UpdateAccountingTypeChecked(timeInfo);

                // Unlike the start check, codes 0x322, 0x326 and 0x32B all give the single
                // ORDER_LICENSE_ILLEGAL alert and return false, while 0, 0x323 and 0x325 return
                // true with no alert.
                switch (ret)
                {
                    // Order開始時のライセンス不正は「アクセス違反」のみ。
                    case 0x322:
                    case 0x326:
                    case 0x32B:
                        {
                            // ライセンスが正しくありません等の表示
                            if (timeInfo.nAccType == 1)
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.ORDER_LICENSE_ILLEGAL_PNS, limitTime);
                                showAlert(accountingDefinition);
                            }
                            else
                            {
                                AccountingDefinition accountingDefinition = new AccountingDefinition(AccountingDefinition.AccountingError.ORDER_LICENSE_ILLEGAL_MARKET, limitTime);
                                showAlert(accountingDefinition);
                            }
                            result = false;
                            break;
                        }
                    case 0:
                    case 0x323:
                    case 0x325:
                        result = true;
                        break;

                    default:
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "order account Invalid code= " + ret.ToString());
                        // As in the start check, this exception is caught below and replaced by
                        // one with the Argument code and "CheckPNS4OrderStart error.".
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Unknown);
                }

                return result;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "CheckPNS4OrderStart error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MS011);
            }
        }
    }
}
