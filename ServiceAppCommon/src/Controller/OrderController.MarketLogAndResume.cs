/*
 * Builds the market-log records for an order and reloads suspended or completed orders from the
 * spool folders. The three Create*MarketLog methods each fill one record. Book, comment and stamp
 * records share a template-ID pattern of the selected template's symbol, a per-kind digit, a space
 * and a name. The common record gathers shop, order, timing and limit data. Suspended orders are
 * located as the newest matching file in the service's suspend folder and handed to the
 * overridable DeSerializeServiceData. LoadOrderedOrder instead reads a completed order's ini file
 * and pushes the restored album, product, market log and enclosed-person data into the shared
 * CommonData singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AlroBex.Core;
using NorsaVex.Interfaces;
using NorsaVex.Log;

using ServiceApplication.SchemaClasses;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using TalraLix.Controller;
using ServiceApplication.SchemaClasses.Legacy;

namespace ServiceApp.Common.Controller
{
    public partial class OrderController
    {
        #region メソッド

        private BookInfo CreateBookMarketLog(PhotoBook photoBook)
        {
            try
            {
                // Start and End are both logged, End from the finally block, so a failed build
                // still leaves a matched pair in the debug log.
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                BookInfo bookInfo = new BookInfo();
                // Appending the int 0 adds the character "0": for a symbol "PB" and design name
                // "Classic" the ID becomes "PB0 Classic". The comment and stamp records use the
                // digits 1 and 2 in the same position.
                string templateId = _templateList.SelectedTemplate.Symbol;
                templateId += 0;
                templateId += " ";
                templateId += photoBook.Design.Name;
                bookInfo.TemplateID = templateId;
                bookInfo.FrameLayoutID = photoBook.Design.LayoutId; //台紙レイアウトID

                // The mount layout comes from the first Middle page of the book if the photo book
                // controller can give it a design. Otherwise it comes from the first Middle page
                // design in the album design definition. If both are missing, MountLayoutID is
                // left unset.
                PageDesign middlePageDesign = null;
                Page middlePage = photoBook.PageBase.FirstOrDefault(page => page.Type == PageType.Middle); //中ページ
                if (middlePage != null)
                {
                    middlePageDesign = ControllerContainer.Instance().PhotoBookController.GetPageDesign(photoBook, middlePage); //中ページデザイン
                }
                if (middlePageDesign == null)
                {
                    middlePageDesign = photoBook.Design.PageDesignList.FirstOrDefault(page => page.Type == PageType.Middle); //アルバムレイアウト定義中ページデザイン
                }
                if (middlePageDesign != null)
                {
                    bookInfo.MountLayoutID = middlePageDesign.LayoutID;//中ページのレイアウトID
                }
               
                // A book without a cover design records an empty binding layout ID instead of
                // failing.
                bookInfo.BindingLayoutID = photoBook.CoverDesign == null ? string.Empty : photoBook.CoverDesign.LayoutId; //綴じ台紙レイアウトＩＤ

                // The book record uses payment type "0", while the comment and stamp records use
                // "1".
                bookInfo.PaymentType = "0";
                bookInfo.AdditionalPriceName = "";
                return bookInfo;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"Failed to create market log (Book).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        /// <summary>
        /// Assembles the shared header of a market-log entry. The entry draws on the accounting
        /// controller's shop info, the order's counts and acceptance times, and the limit that
        /// stopped or governed the session.
        /// </summary>
        private CommonInfo CreateCommonMarketLog(ImageDataList imageList, OrderInfo orderInfo, AccountingController.AccountType accountType, AccountingController.LimitType limitType, int launcherHelperID)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                AccountingController.ShopInfo shopInfo = ControllerContainer.Instance().AccountingController.GetShopInfo();
                // The clock is read once, so the transfer timestamp reflects when this record was
                // built, not when the order was accepted.
                DateTime now = DateTime.Now;

                CommonInfo commonInfo = new CommonInfo();
                commonInfo.VenderCode = string.Empty;
                commonInfo.HelperID = CommonData.GetInstance().HelperId;
                commonInfo.AccountingHelperID = launcherHelperID;
                // The log kind section depends only on the account type: USB accounts get the USB
                // section name, and every other account type gets the PNS section name.
                if (accountType == TalraLix.Controller.AccountingController.AccountType.Usb)
                {
                    commonInfo.LogKind = USB_SECTION_NAME;
                }
                else
                {
                    commonInfo.LogKind = PNS_SECTION_NAME;
                }
                commonInfo.TSCode = shopInfo.tsCode;
                commonInfo.ShopCode = shopInfo.nShopCode;
                commonInfo.HostID = shopInfo.nHostID;
                commonInfo.OrderNumber = orderInfo.OrderNo;
                // ServiceID is read from the CommonData singleton's template list, while SizeName
                // comes from this controller's _templateList field.
                commonInfo.ServiceID = CommonData.GetInstance().TemplateList.ProductData.ServiceId;
                commonInfo.SizeName = _templateList.ProductData.SizeInfo.Name;
                commonInfo.TotalPrintCnt = orderInfo.PrintCount;
                commonInfo.TerminalId = _terminalId;
                // All three timestamps share one output format, so start, decide and transfer
                // times compare directly as text.
                commonInfo.StartOrderDateTime = orderInfo.AcceptanceStart.ToString(_orderOutputDateTimeFormat);
                commonInfo.DecideOrderDateTime = orderInfo.AcceptanceEnd.ToString(_orderOutputDateTimeFormat);
                commonInfo.TransferOrderDateTime = now.ToString(_orderOutputDateTimeFormat);
                commonInfo.PrintCount = orderInfo.PrintCount;
                commonInfo.Page = orderInfo.PageNumber;
                // The USB limit maps to 4 for a USB account and to 1 for any other account. Price
                // maps to 2 and Time to 3. Any other limit type leaves ExecuteMode at whatever the
                // new CommonInfo holds.
                switch (limitType)
                {
                    case AccountingController.LimitType.Usb:
                        if (accountType == TalraLix.Controller.AccountingController.AccountType.Usb)
                        {
                            commonInfo.ExecuteMode = 4;     // USB打ち止め
                        }
                        else
                        {
                            commonInfo.ExecuteMode = 1;     // ICカード打ち止め
                        }
                        break;
                    case AccountingController.LimitType.Price:
                        commonInfo.ExecuteMode = 2;         // 制限金額打ち止め
                        break;
                    case AccountingController.LimitType.Time:
                        commonInfo.ExecuteMode = 3;         // 制限時間打ち止め
                        break;
                    default:
                        break;
                }

                // The input info is the media name of the image on the lowest drive index (see
                // GetFirstDirverName).
                commonInfo.InputInfo = GetFirstDirverName(imageList);

                // Reorder is 1 only when both the E6 boot flag is set and the service was booted
                // in Reorder mode; either one alone gives 0.
                if (CommonData.GetInstance().BootData.IsBootE6 && CommonData.GetInstance().BootData.ServiceBootMode == BootData.BootMode.Reorder)
                {
                    commonInfo.Reorder = 1;
                }
                else
                {
                    commonInfo.Reorder = 0;
                }
                return commonInfo;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"Failed to create market log (Common).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        /// <summary>
        /// Builds the comment add-on record: template digit 1, no layout IDs, payment type "1",
        /// with its name and price label taken from the string table.
        /// </summary>
        private CommentInfo CreateCommentMarketLog()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                CommentInfo commentInfo = new CommentInfo();
                string templateId = _templateList.SelectedTemplate.Symbol;
                templateId += 1;
                templateId += " ";
                templateId += StringTable.GetInstance().GetString(4005);
                commentInfo.TemplateID = templateId;
                commentInfo.FrameLayoutID = "";
                commentInfo.MountLayoutID = "";
                commentInfo.BindingLayoutID = "";
                commentInfo.PaymentType = "1";
                commentInfo.AdditionalPriceName = StringTable.GetInstance().GetString(4006);
                return commentInfo;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"Failed to create market log (Comment).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        /// <summary>
        /// Builds the stamp add-on record the same way as the comment record, with template digit
        /// 2. Its template name and additional price name both use string table entry 4007.
        /// </summary>
        private StampInfo CreateStampMarketLog()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                StampInfo stampInfo = new StampInfo();
                string templateId = _templateList.SelectedTemplate.Symbol;
                templateId += 2;
                templateId += " ";
                templateId += StringTable.GetInstance().GetString(4007);
                stampInfo.TemplateID = templateId;
                stampInfo.FrameLayoutID = "";
                stampInfo.MountLayoutID = "";
                stampInfo.BindingLayoutID = "";
                stampInfo.PaymentType = "1";
                stampInfo.AdditionalPriceName = StringTable.GetInstance().GetString(4007);
                return stampInfo;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"Failed to create market log (Stamp).");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        //ImageDataListと使用画像ListをImageIDとファイル名の２点について比較し、
        //使用されている画像が入っている画像Listを作成する。
        public static List<ImageData> GetUsedImageList(PhotoBook book, ImageDataList imageList)
        {
            // Images are matched against the order's list by ImageID but de-duplicated by
            // FilePath. Two frames showing the same file therefore yield one entry, kept in order
            // of first appearance across pages and frames.
            List<ImageData> usedImageList = new List<ImageData>();
            List<Page> bookList = book.PageBase;
            List<ImageData> baseImageList = imageList.List;
            // Only image frames that actually hold an image are considered. Text or empty frames
            // are skipped, and so are images whose ID is not in the supplied list.
            foreach (Page item in bookList)
            {
                foreach (Frame subItem in item.FrameList)
                {
                    if (subItem.Type == FrameType.Image)
                    {
                        if (subItem.ImageData != null)
                        {
                            if (baseImageList.Where(x => x.ImageID() == subItem.ImageData.ImageID()).Count() > 0)
                            {
                                if (usedImageList.Where(x => x.FilePath == subItem.ImageData.FilePath).Count() == 0)
                                {
                                    usedImageList.Add(subItem.ImageData);
                                }
                            }
                        }
                    }
                }
            }
            return usedImageList;
        }

        /// <summary>
        /// Same matching and de-duplication as GetUsedImageList, but only frames on Middle pages
        /// are scanned, so cover and front-page images are excluded.
        /// </summary>
        public static List<ImageData> GetUsedImageListInMiddlePage(PhotoBook book, ImageDataList imageList)
        {
            List<ImageData> usedImageList = new List<ImageData>();
            List<Page> bookList = book.PageBase;
            List<ImageData> baseImageList = imageList.List;
            foreach (Page item in bookList)
            {
                if (item.Type == PageType.Middle)
                {
                    foreach (Frame subItem in item.FrameList)
                    {
                        if (subItem.Type == FrameType.Image)
                        {
                            if (subItem.ImageData != null)
                            {
                                if (baseImageList.Where(x => x.ImageID() == subItem.ImageData.ImageID()).Count() > 0)
                                {
                                    if (usedImageList.Where(x => x.FilePath == subItem.ImageData.FilePath).Count() == 0)
                                    {
                                        usedImageList.Add(subItem.ImageData);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return usedImageList;
        }

        /// <summary>
        /// Returns the media name of the image with the smallest DriveIndex. Because the test is a
        /// strict less-than, the earliest image wins ties. For drive indexes [2, 1, 1] the image at
        /// position 1 is chosen.
        /// </summary>
        private static String GetFirstDirverName(ImageDataList imageList)
        {
            int directory = 0;
            ImageData resultImageData = null;
            for (int i = 0; i <= imageList.List.Count - 1; i++)
            {
                // The i == 0 branch seeds the minimum from the first image; without it the
                // starting value 0 would block every positive drive index from being selected.
                if (i == 0 || imageList.List[i].DriveIndex < directory)
                {
                    directory = imageList.List[i].DriveIndex;
                    resultImageData = imageList.List[i];
                }
            }
            return resultImageData.MediaData.MediaName;
        }

        /// <summary>
        /// 保留オーダ(DAT)ファイルの存在確認
        /// </summary>
        private Boolean IsExistSuspendOrder(OrderInfo orderInfo, string orderSpoolPath)
        {
            // Existence is decided by whether the newest-file search returned a non-empty path. A
            // search failure, already wrapped there, is caught again here and rewrapped with this
            // method's message.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                string filePath = SearchSuspendOrderFilePath(orderInfo, orderSpoolPath);
                return (!string.IsNullOrEmpty(filePath));
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"IsExistSuspendOrder error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        /// <summary>
        /// 保留オーダ(DAT)ファイルの検索
        /// 日付が最も新しいファイルのパスを返す
        /// </summary>
        private string SearchSuspendOrderFilePath(OrderInfo orderInfo, string orderSpoolPath)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                // A missing suspend folder means there is no suspended order, so an empty path is
                // returned rather than letting GetFiles throw.
                if (!Directory.Exists(SuspendOrderServiceFolderPath(orderInfo, orderSpoolPath)))
                {
                    return string.Empty;
                }
                string[] orderInfoFilePathArray = Directory.GetFiles(SuspendOrderServiceFolderPath(orderInfo, orderSpoolPath), SEARCH_ORDER_INFORMATION_FILE_PATTERN);
                if (orderInfoFilePathArray.Length <= 0)
                {
                    return string.Empty;
                }
                // Files are sorted by last write time in ascending order, with nulls first. The
                // newest file therefore ends up at the last index. Which of several files with
                // identical times ends last is not fixed by the sort.
                Array.Sort(orderInfoFilePathArray, 
                            delegate(object x, object y)
                                {
                                    string stringX = x as string;
                                    string stringY = y as string;
                                    if ((stringX == null) && (stringY == null))
                                    {
                                        return 0;
                                    }
                                    else if (stringX == null)
                                    {
                                        return -1;
                                    }
                                    else if (stringY == null)
                                    {
                                        return 1;
                                    }

                                    DateTime stringXDate = File.GetLastWriteTime(stringX);
                                    DateTime stringYDate = File.GetLastWriteTime(stringY);
                                    if (stringXDate == stringYDate)
                                    {
                                        return 0;
                                    }
                                    if (stringXDate < stringYDate)
                                    {
                                        return -1;
                                    }     
                                    if (stringXDate > stringYDate)
                                    {
                                        return 1;
                                    }
                                    return 0;
                                });

                // GetUpperBound(0) is Length - 1, which is safe here because the empty case
                // returned earlier.
                return orderInfoFilePathArray[orderInfoFilePathArray.GetUpperBound(0)];
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"SearchSuspendOrderFilePath error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        /// <summary>
        /// 保留オーダの読込をして、サービスデータを復元
        /// -> DeserializationServiceData
        /// </summary>
        public object LoadSuspendOrder(BootData bootData, PhotoBook photoBook, OrderInfo orderInfo, string orderSpoolPath, String iBaseInstallPath)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                object serviceData = null;

                string datFilePath = string.Empty;
                // In Resume mode the .dat file sits beside the order file named in the boot data,
                // for example order.ini becoming order.dat. Otherwise it is the newest suspended
                // order file in the spool with its extension switched to .dat.
                if (bootData.ServiceBootMode == BootData.BootMode.Resume)
                {
                    datFilePath = Path.ChangeExtension(bootData.OrderFilePath, @".dat");
                }
                else
                {
                    datFilePath = Path.ChangeExtension(SearchSuspendOrderFilePath(orderInfo, orderSpoolPath), @".dat");
                }

                // In this class DeSerializeServiceData returns null, so the result is null unless
                // a derived controller overrides it.
                serviceData = DeSerializeServiceData(datFilePath, bootData, photoBook, orderSpoolPath, iBaseInstallPath);

                return serviceData;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"LoadSuspendOrder error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }

        /// <summary>
        /// 正式オーダに表示する受付情報ini、w511ファイル処理
        /// </summary>
        public void LoadOrderedOrder(OrderInfo orderInfo, BootData bootData, PhotoBook photoBook, string orderSpoolPath, String iBaseInstallPath)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                string strolSerializefile = string.Empty;
                string orderName = string.Empty;
                string orderTel = string.Empty;

                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, string.Format(@"ServiceBootMode = {0}", bootData.ServiceBootMode));

                // All three values are read from the order ini named by bootData.OrderFilePath,
                // each defaulting to an empty string when the key is absent.
                IniFileController.ReadPrivateProfileString(Sec_OrderInformation, Key_Serialize, "", ref strolSerializefile, bootData.OrderFilePath);
                IniFileController.ReadPrivateProfileString(Sec_CustomerInformation, Key_Name, "", ref orderName, bootData.OrderFilePath);
                IniFileController.ReadPrivateProfileString(Sec_CustomerInformation, Key_Tel, "", ref orderTel, bootData.OrderFilePath);

                // Both customer fields are set from the values read from the file, whether or not
                // they were null before.
                if (orderInfo.CustomerName == null)
                {
                    orderInfo.CustomerName = orderName;
                }
                else
                {
                    orderInfo.CustomerName = orderName;
                }
                if (orderInfo.CustomerTel == null)
                {
                    orderInfo.CustomerTel = orderTel;
                }
                else
                {
                    orderInfo.CustomerTel = orderTel;
                }

                // The serialize entry is treated as a name relative to the completed-order service
                // folder.
                strolSerializefile = Path.Combine(CompleteOrderServiceFolderPath, strolSerializefile);

                AlbumSummary albumSummary = ControllerContainer.Instance().IntermediateController.CreateAlbumSummary(strolSerializefile);

                if (albumSummary != null)
                {
                    //商品をセット
                    string isA5 = StringTable.GetInstance().GetString(8);
                    string isA4 = StringTable.GetInstance().GetString(6);
                    if (albumSummary.ProductName.Contains(isA5))
                    {
                        // Single throws when zero or several categories match. That exception is
                        // not given a template error code; it reaches the outer catch and surfaces
                        // as an Argument error.
                        CommonData.GetInstance().SelectedConfigCategory = CommonData.GetInstance().ConfigCategoryList.Single(x => x.CategoryName.Contains(isA5));
                        if (CommonData.GetInstance().SelectedConfigCategory.Visible)
                        {
                            // A missing or ambiguous template list is reported with the A5
                            // template code. The outer catch still logs it and rethrows it as the
                            // generic LoadOrderedOrder Argument error.
                            try
                            {
                                CommonData.GetInstance().TemplateList = CommonData.GetInstance().TemplateListList.Single(x => x.ProductData.Id.Contains(isA5));
                            }
                            catch (System.Exception ex)
                            {
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.TemplateA5, @"A5 data is not found.", ex);
                            }
                            // Controllers are refreshed from CommonData only after the category
                            // and template list have both been switched, so they pick up the
                            // restored product.
                            ControllerContainer.Instance().UpdateController(CommonData.GetInstance());
                        }
                        else
                        {
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.TemplateA5, @"A5 data is not found.");
                        }
                    }
                    else if (albumSummary.ProductName.Contains(isA4))
                    {
                        CommonData.GetInstance().SelectedConfigCategory =
                            CommonData.GetInstance().ConfigCategoryList.Single(x => x.CategoryName.Contains(isA4));
                        if (CommonData.GetInstance().SelectedConfigCategory.Visible)
                        {
                            try
                            {
                                CommonData.GetInstance().TemplateList = CommonData.GetInstance().TemplateListList.Single(x => x.ProductData.Id.Contains(isA4));
                            }
                            catch (System.Exception ex)
                            {
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.TemplateA4, @"A4 data is not found.", ex);
                            }
                            ControllerContainer.Instance().UpdateController(CommonData.GetInstance());
                        }
                        else
                        {
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.TemplateA4, @"A4 data is not found.");
                        }
                    }
                    //中綴じ分割仕様対応
                    ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(CommonData.GetInstance().PhotoBook, PageType.Front);
                    ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(CommonData.GetInstance().PhotoBook, PageType.Middle);
                    CommonData.GetInstance().PhotoBook.SizeInfo = CommonData.GetInstance().TemplateList.ProductData.SizeInfo;

                }
                // The intermediate controller is loaded with whatever CreateAlbumSummary returned,
                // including null.
                ControllerContainer.Instance().IntermediateController.Load(albumSummary, true);
                try
                {
                    // Market log loading is optional and non-fatal. It is attempted only when
                    // enabled in config, and a failure is logged and then ignored so the order
                    // still loads.
                    if (CommonData.GetInstance().Config.MarketlogValid)
                    {
                        // The market log folder is "Log" beside the intermediate save file: a save
                        // path of C:\spool\A\album.xml gives C:\spool\A\Log.
                        ControllerContainer.Instance().MarketLogController.Load(Path.GetDirectoryName(albumSummary.IntermediateSavePath) + @"\Log");
                    }
                }
                catch (System.Exception ex)
                {
                    string err = "MarketLog Load error.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, err);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                }
                //同梱物情報を登録
                ControllerContainer.Instance().PersonController.LoadKeyPerson(Path.GetDirectoryName(albumSummary.IntermediateSavePath), CommonData.GetInstance().PersonSummary, CommonData.GetInstance().ScreenData, CommonData.GetInstance().ImageDataList.List);
                // The lab order number is cleared after the restore completes.
                orderInfo.LabOrderNo = string.Empty;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"LoadOrderedOrder error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }


        /// <summary>
        /// サービス情報の復元
        /// -> SerializationServiceDataで作成されたデータファイルをもとに
        ///    サービスデータを復元
        /// </summary>
        public virtual object DeSerializeServiceData(string filePath, BootData bootData, PhotoBook photoBook, string orderSpoolPath, String iBaseInstallPath)
        {
            return null;
        }

        /// <summary>
        /// サービスデータ復元後の処理
        /// </summary>
        public virtual void DoAfterDeSerializeServiceData(CommonData deSerializeCommonData, AccountingController.LimitType litmitType, AccountingController.AccountType accountType)
        {
        }

        /// <summary>
        /// 全ての保留オーダを削除します。
        /// </summary>
        private void DeleteSuspendOrder(OrderInfo orderInfo, string orderSpoolPath, int launcherHelperId)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.Start);
                if (Directory.Exists(SuspendOrderServiceFolderPath(orderInfo, orderSpoolPath)))
                {
                    Directory.Delete(SuspendOrderServiceFolderPath(orderInfo, orderSpoolPath), true);
                }
                // The status update runs only after a successful delete, so if deletion throws,
                // the reception info keeps its previous status.
                UpdateReceptionInfo(ReceptionInfoServiceStatus.None, orderInfo, orderSpoolPath, launcherHelperId);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, @"DeleteSuspendOrder error.");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DebugLow, LogMessage.End);
            }
        }
        #endregion メソッド
    }
}
