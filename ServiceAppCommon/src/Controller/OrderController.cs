/*
 * Manages an order's identifiers and its spool folder. It issues order, lab order and reception
 * numbers through a number-issuing wrapper, creates the per-reception folder with its CSV,
 * reception INI and memo files, and moves the customer name and phone between the order data and a
 * customer INI file. Initialize must run first, because it builds the add-option lookup tables and
 * copies paths and settings from the shared common data into fields. AddOrder chains the other
 * methods to start a follow-up order from the current one. Most methods write trace entries in a
 * finally block, and the three issuing methods and CreateOrderInfoFile wrap unexpected failures in
 * a fatal ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ServiceApp.Common.Controller
{
    using System.IO;
    using System.Drawing.Imaging;
    using System.Drawing;

    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
    using System.ServiceModel;

    using NorsaVex.Log;
    using NorsaVex.Interfaces;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Diagnostics;
    using ServiceApplication.ReceiptPrint;
    using TalraLix.Wrapper;

    using System.ComponentModel;
    using ServiceApplication.ReceiptPrint;

    using AlroBex.Core;
    using ServiceApplication.SchemaClasses.Legacy;

    using Log = NorsaVex.Log;

    public partial class OrderController
        {
        #region Index Print

        private const int RECEIPT_TYPE_ACCEPTANCE_VOTE = 0;

        #endregion

        private ServiceApp.Common.Data.OrderInfo _orderInfo;

        /// <summary>
        /// Used by CreateOrderInfoFile to write AcceptanceStart as the reception INI's creation
        /// time, with a four-digit year, 24-hour clock and seconds.
        /// </summary>
        private const string _orderOutputDateTimeFormat = "yyyy/MM/dd HH:mm:ss";
            /// <summary>
            /// Names of the files and INI keys inside each reception folder under the order spool
            /// path; CreateOrderInfoFile creates the CSV, the reception INI and the memo file from
            /// these.
            /// </summary>
            private const string _receptInfoFileName = "ReceptionInfo.ini";
            private const string _receptInfoSectionName = "Reception";
            private const string _receptInfoNoKeyName = "No";
            private const string _receptInfoCreateTimeKeyName = "CreationTime";
            private const string _receptInfoLastAccessTimeKeyName = "LastAccessTime";
            private const string _receptMemoFileName = "ReceptionMemo.txt";
            private const string _receptServiceSectionName = "Service";
            private const string _E15InfoFileName = "SelfReceptionImageInformation.csv";
            private const string _imageAttrDirName = "ImageAttribute";
            private const string _imageAttrExt = ".att";
                /// <summary>
                /// Composite format for the per-reception CSV name; reception number "R001" gives
                /// "R001.csv", which matches what Path.ChangeExtension builds in
                /// ModifyReceptionFile for a number without a dot.
                /// </summary>
                private const string _receptLogFileNameFormant = "{0}.csv";

        /// <summary>
        /// Backing field for HelperId; nothing shown here reads it, and IssueiBaseOrderNumber takes
        /// its helper id as a parameter instead.
        /// </summary>
        private int _helperId;

            public int HelperId
            {
                get { return _helperId; }
                set { _helperId = value; }
            }

        private const string ALBUMINFO_DIR_NAME = "YAData";

        /// <summary>
        /// Static, so a single worker instance is shared by every OrderController object rather
        /// than one per instance.
        /// </summary>
        protected static BackgroundWorker bootAccountingChecker;

        private const string Sec_OrderInformation = "OrderInformation";
        private const string Key_Serialize = "Serialize";

            private const string Sec_CustomerInformation = "CustomerInformation";
            private const string Key_Name = "Name";
            private const string Key_Tel = "Tel";

            /// <summary>
            /// The customer INI lives in this subfolder of the install path; WriteCustomerInfo and
            /// ReadCustomerInfo both build the same path from these two names.
            /// </summary>
            private const string E15_FOLDER_NAME = "SelfReceptionService";
            private const string CUSTOMER_INFO_FILE_NAME = "CustomerInformation.ini";
            private const string EXTENSION_CSV = ".csv";

        /// <summary>
        /// Same file, section and key names as the reception constants above, used by
        /// ModifyReceptionFile; both sets must stay equal or the renumbered INI would not be the
        /// file CreateOrderInfoFile wrote.
        /// </summary>
        private const string RECEPTIONINFO_FILENAME = "ReceptionInfo.ini";
        private const string SECTION_RECEPTION = "Reception";
        private const string KEY_NO = "No";

        /// <summary>
        /// Read-only view of the vendor code copied in Initialize; returns null until Initialize
        /// has run.
        /// </summary>
        protected string VenderCode
        {
            get { return _venderCode; }
        }
        private const int RECEIPT_TYPENAME_CUSTOMER = 2001;
        private const int RECEIPT_TYPENAME_SHOP = 2002;
        private const int RECEIPT_SORT_DATETIME_ASC = 2009;
        private const int RECEIPT_SORT_DATETIME_DESC = 2010;
        private const int RECEIPT_SORT_FILENAME_ASC = 2011;
        private const int RECEIPT_NOTICE = 2013;
        private const int RECEIPT_SHOP_NAME_HEADER = 2014;
        private const int RECEIPT_SHOP_TEL_HEADER = 2015;
        private const int RECEIPT_SYMBOL = 2016;
        private const int RECEIPT_TOTAL_PRICE_HEADER = 3016;
        private const int RECEIPT_INDEXPRINT_NONE = 2019;
        private const int RECEIPT_INDEXPRINT_PERBOOK = 2018;
        private const int RECEIPT_INDEXPRINT_PERORDER = 2017;
        private const int RECEIPT_DESIGN_FRONT = 2021;
        private const int RECEIPT_DESIGN_BOOK = 2022;
        private const int RECEIPT_LABORDERNO = 2023;
        private const int RECEIPT_LABRECEPTIONNO = 2024;
        private const int RECEIPT_INDEXPRINT = 2025;
        private const int RECEIPT_TOTALPRINTCOUNT = 2026;
        private const int RECEIPT_STAMPPRICE_TEXT = 2027;
        private const int RECEIPT_COMMENTPRICE_TEXT = 2028;
        private const int RECEIPT_PRICE_TEXT = 2029;
        private const int RECEIPT_HASVALUE_TEXT = 2030;
        private const int RECEIPT_NOVALUE_TEXT = 2031;
        private const int RECEIPT_LAYOUT = 4012;

        /// <summary>
        /// Relative folder path using a Windows backslash separator, so it is meant to be combined
        /// with a base folder.
        /// </summary>
        public const string RECEIPT_FORMAT_FOLDER = @"ReceiptFormat\YearAlbum";
        private const string Key_CalendarInfoPath = "CalendarInfoPath";
        private const string Key_HolidayInfoPath = "HolidayInfoPath";
        private const string Key_StartYear = "StartYear";
        private const string Key_StartMonth = "StartMonth";
        private const string Key_Encryption = "Encryption";
        private const string TypeINT = "INT";
        private const string TypeString = "STR";
        private const string Key_IndexLayout = "IndexLayout";
        private const string Key_IndexThumbnailType = "IndexThumbnailType";
        private const string Key_Platform = "Platform";
        private const string Key_Version = "Version";
        private const string Key_ServiceType = "ServiceType";
        private const string Key_TerminalID = "TerminalID";
        private const string Key_PageType = "PageType";
        private const string Key_ServiceApplication = "ServiceApplication";
        private const string FRONTIER_TYPE = "FRONTIER";

        private const string doubleQuotation = "\"";
        private const string USB_SECTION_NAME = "MarketingInfo";
        private const string PNS_SECTION_NAME = "PayPerClickInfo";

        private const string TS_CODE = "TSCode";
        private const string SHOP_CODE = "ShopCode";
        private const string HOST_ID = "HostID";
        private const string ORDER_NUMBER = "OrderNumber";
        private const string SERVICE_ID = "ServiceID";
        private const string SIZE_NAME = "SizeName";
        private const string TOTAL_PRINT_CNT = "TotalPrintCnt";
        private const string TERMINAL_ID = "TerminalId";
        private const string SO_DTIME = "StartOrderDateTime";
        private const string DO_DTIME = "DecideOrderDateTime";
        private const string TO_DTIME = "TransferOrderDateTime";
        private const string TEMPLATE_ID = "TemplateID";
        private const string PRINT_COUNT = "PrintCount";
        private const string PAGE_COUNT = "Page";
        private const string FRAME_LAYOUT_ID = "FlameLayoutID";
        private const string MOUNT_LAYOUT_ID = "MountLayoutID";
        private const string BINGING_LAYOUT_ID = "BindingLayoutID";
        private const string EXECUTE_MODE = "ExecuteMode";
        private const string INPUT_INFO = "InputInfo";
        private const string Payment_Type = "PaymentType";
        private const string AdditionalPrice_Name = "AdditionalPriceName";

        private const string DTIME_FMT_YMDHM = "yyyyMMddHHmm";

        private const string MARKET_LOG_TMP_FILE_EXTENSION = ".dat";
        private const string SYM_HYPHEN = "-";
        private const string SYM_SPACE = " ";

        private const string SUSPEND_ORDER_FOLDER_NAME = "Order";
        private const string SUSPEND_ORDER_FILE_NAME_PREFIX = "DS";
        private const string ORDER_INFORMATION_FILE_EXTENSION = ".ini";
        private const string ORDER_SERIALIZE_FILE_EXTENSION = ".dat";
        public const string IMAGE_INFORMATION_FILE_EXTENSION = ".xml";

        /// <summary>
        /// The Windows MAX_PATH limit in characters, the size a buffer passed to GetTempFileName
        /// needs.
        /// </summary>
        private const int MAX_PATH = 260;
        private const string SEARCH_ORDER_INFORMATION_FILE_PATTERN = "*.ini";
        private const string COMPLETE_ORDER_FOLDER_NAME = "Complete";
        private const string OUTPUTINFO_FILE = "_output.xml";
        private const string BOOKINFO_FILE = "_book.xml";
        private const string ORDERINFO_FILE = "_order.xml";
        private const string PREVIEW_IMAGE_FILE = "_Preview.jpg";
        private const string COMPLETE_FILE = ".complete";
        private const string PREVIEW_TILE_COVER = "_Tile_cover.jpg";
        private const string PREVIEW_TILE_TITLE = "_Tile_title.jpg";
        /// <summary>
        /// Composite format for an index preview suffix; string.Format with 3 gives "_Index_3.jpg".
        /// </summary>
        private const string PREVIEW_INDEX = "_Index_{0}.jpg";
        private const string PREVIEW_DIGEST = "_Digest_";
        private const int MACHINE_NAME = 4001;
        /// <summary>
        /// Keys into StringTable; Initialize looks up the texts for these three ids to build the
        /// add-option labels.
        /// </summary>
        private const int COMMENT_ID = 4002;
        private const int STAMP_ID = 4003;

        private const int RESERVED_ID = 4004;
        private const int PLATFORM_ID = 4009;

        private const int SERVICETYPE_ID = 4010;

        private const int SERVICE_APPLICATION_NAME = 4011;

        /// <summary>
        /// These fields are filled from the shared common data by Initialize and hold null or
        /// default values until it runs.
        /// </summary>
        private ServiceApp.Common.Data.TemplateList _templateList;
        private ServiceApp.Common.Data.PhotoBook _photoBook;
        private string _venderCode;
        private string _terminalId;
        private string _appVersion;
        private ConfigCategory _selectedConfigCategory;
        private int _receiptCheckCount;
        private string _orderSpoolPath;
        private ServiceAppReceiptPrint _ServiceAppReceiptPrint;
        private string _previewSpoolPath;
        private string _iBaseInstallPath;
        private ServiceApplication.SchemaClasses.Legacy.OrderInformation _orderInformation;

        /// <summary>
        /// Built in Initialize and null before it; maps each add-option combination to a
        /// hyphen-separated label.
        /// </summary>
        private Dictionary<AddOptionType, string> AddOptionTableTel;

        public int HelperID4PNSCheck { get; set; }
        /// <summary>
        /// Win32 call that builds a unique temporary file name in lpPathName with the given prefix
        /// and writes it into lpTempFileName; it returns 0 on failure, and
        /// Marshal.GetLastWin32Error then gives the cause because SetLastError is set.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern uint GetTempFileName(
                string lpPathName,
                string lpPrefixString,
                uint uUnique,
                StringBuilder lpTempFileName);

        /// <summary>
        /// Must run before the other instance methods, since it builds the option tables and stores
        /// the paths and settings they use; calling it again rebuilds the tables and replaces every
        /// stored value.
        /// </summary>
        public virtual void Initialize(ServiceApp.Common.Data.CommonData commonData)
            {
                // Each label has three hyphen-separated slots: comment text first, stamp text in
                // the middle and reserved text last, with an empty slot for each option that is
                // absent. For example, AddStamp gives "-S-", where S is the stamp text, and
                // NoOption gives "--". Unlike the two numeric tables, this one has no AddReserve2
                // entry.
                AddOptionTableTel = new Dictionary<AddOptionType, string>(8){
                    {AddOptionType.NoOption, "--"},
                    {AddOptionType.AddComment, StringTable.GetInstance().GetString(COMMENT_ID) + "--"},
                    {AddOptionType.AddStamp, "-"+ StringTable.GetInstance().GetString(STAMP_ID) + "-"},
                    {AddOptionType.AddReserve, "--" + StringTable.GetInstance().GetString(RESERVED_ID)},
                    {AddOptionType.AddCommentStamp, StringTable.GetInstance().GetString(COMMENT_ID) + "-"+ StringTable.GetInstance().GetString(STAMP_ID) + "-"},
                    {AddOptionType.AddCommentReserve, StringTable.GetInstance().GetString(COMMENT_ID) + "--" + StringTable.GetInstance().GetString(RESERVED_ID)},
                    {AddOptionType.AddStampReserve, "-"+ StringTable.GetInstance().GetString(STAMP_ID) + "-" + StringTable.GetInstance().GetString(RESERVED_ID)},
                    {AddOptionType.AddCommentStampReserve, StringTable.GetInstance().GetString(COMMENT_ID) + "-"+ StringTable.GetInstance().GetString(STAMP_ID) + "-" + StringTable.GetInstance().GetString(RESERVED_ID)}};

                // Maps each option combination to an integer code, with 0 for no option; unlike
                // the label table, AddReserve2 has its own entry here.
                AddOptionTableKindOfPC = new Dictionary<AddOptionType, int>(9){
                    {AddOptionType.NoOption, 0},
                    {AddOptionType.AddComment, 193},
                    {AddOptionType.AddStamp, 194},
                    {AddOptionType.AddReserve, 196},
                    {AddOptionType.AddReserve2, 200},
                    {AddOptionType.AddCommentStamp, 195},
                    {AddOptionType.AddCommentReserve, 197},
                    {AddOptionType.AddStampReserve, 198},
                    {AddOptionType.AddCommentStampReserve, 199}};

                // Parallel table with a separate set of codes; AddReserve2 maps to 0 here, the
                // same value as NoOption.
                AddOptionTableKindOfPCForYA = new Dictionary<AddOptionType, int>(9){
                    {AddOptionType.NoOption, 0},
                    {AddOptionType.AddComment, 201},
                    {AddOptionType.AddStamp, 202},
                    {AddOptionType.AddReserve, 204},
                    {AddOptionType.AddReserve2, 0},
                    {AddOptionType.AddCommentStamp, 203},
                    {AddOptionType.AddCommentReserve, 205},
                    {AddOptionType.AddStampReserve, 206},
                    {AddOptionType.AddCommentStampReserve, 207}};

                // Keeps the same OrderInfo reference as the common data, so later changes through
                // either one are seen by both.
                _orderInfo = commonData.OrderInfo;
                _receiptCheckCount = commonData.Config.ReceiptCheckCount;
                _orderSpoolPath = commonData.Config.OrderSpoolPath;
                _templateList = commonData.TemplateList;
                _photoBook = commonData.PhotoBook;
                _venderCode = commonData.VenderCode;
                _terminalId = commonData.Config.TerminalID;
                _appVersion = commonData.Config.Version;
                _selectedConfigCategory = commonData.SelectedConfigCategory;
                _previewSpoolPath = commonData.Config.PreviewSpoolPath;
                _iBaseInstallPath = commonData.Config.InstallPath;
            }

        /// <summary>
        /// Turns the current order into a new follow-up order. The start time is reset, every
        /// identifier is cleared, a new reception number is issued, selected contents of the old
        /// reception folder are copied to the new one, the CSV and INI are renumbered, old data is
        /// passed to CleanUp, and image paths are pointed at the new folder. Finally the print
        /// count is set to 1 and the comment and preview page positions go back to 0.
        /// </summary>
        public void AddOrder(ServiceApp.Common.Data.OrderInfo orderInfo, ServiceApp.Common.Data.BootData bootData, ServiceApp.Common.Data.ScreenData screenData, ServiceApp.Common.Data.ImageDataList imageList, string orderSpoolPath, ServiceApp.Common.Data.PhotoBook book, string[] extensionsImage)
            {
                try
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                    // Runs first so that the new reception gets a fresh AcceptanceStart instead of
                    // the previous order's time.
                    SetServiceStartTime(orderInfo);

                    // The old number and folder must be read before ResetIdentificationNumber
                    // clears ReceptionNo; afterwards only the new values can be recovered.
                    string oldReceptionNo = orderInfo.ReceptionNo;
                    string oldReceptionPath = ReceptionFolderPath(orderSpoolPath, orderInfo.ReceptionNo);

                    ResetIdentificationNumber(orderInfo);
                    // IssueReceptionNumber returns without doing anything when ReceptionNo is set,
                    // so it issues a new number here only because the reset above emptied the
                    // field.
                    IssueReceptionNumber(orderInfo, orderSpoolPath);

                    string newReceptionNo = orderInfo.ReceptionNo;
                    string newReceptionPath = ReceptionFolderPath(orderSpoolPath, orderInfo.ReceptionNo);

                    // Copying comes before renaming, because ModifyReceptionFile expects the
                    // old-numbered CSV and the reception INI to already be inside the new folder.
                    CopyReceptionFolder(oldReceptionPath, newReceptionPath);
                    ModifyReceptionFile(newReceptionPath, oldReceptionNo, newReceptionNo);
                    CleanUp(oldReceptionNo, bootData, imageList, extensionsImage);
                    // Path rewriting comes last, after the folder copy, so the image paths only
                    // point at the new folder once its files are there.
                    ReplaceImageFilePath(oldReceptionNo, newReceptionNo, imageList, book);

                    bootData.IsAddOrder = true;
                    orderInfo.PrintCount = 1;
                    screenData.CurrentCommentPageNumber = 0;
                    screenData.CurrentPreviewMiddlePageNumber = 0;
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Rewrites image paths from the old reception folder to the new one by replacing the
        /// folder name wrapped in backslashes. For example, with old "R001" and new "R002",
        /// "C:\Spool\R001\a.jpg" becomes "C:\Spool\R002\a.jpg". The wrapping backslashes keep a
        /// number that only appears inside a file name from matching.
        /// </summary>
        private void ReplaceImageFilePath(string oldReceptionNo, string newReceptionNo, ServiceApp.Common.Data.ImageDataList imageList, ServiceApp.Common.Data.PhotoBook book)
            {
                // A null or empty list returns before the book is examined, so front-page frames
                // are left unchanged in that case as well.
                if (imageList == null || imageList.Size() == 0)
                {
                    return;
                }

                string oldFolder = string.Format("\\{0}\\", oldReceptionNo);
                string newFolder = string.Format("\\{0}\\", newReceptionNo);

                foreach (ServiceApp.Common.Data.ImageData imageData in imageList.List)
                {
                    // Only images marked as copied into the reception folder are redirected; other
                    // images keep their original source paths.
                    if (imageData.IsCopied && !string.IsNullOrEmpty(imageData.FilePath))
                    {
                        imageData.FilePath = imageData.FilePath.Replace(oldFolder, newFolder);
                    }
                }

                // Only the first page whose type is Front is examined, and a null book is treated
                // as having no front page.
                ServiceApp.Common.Data.Page frontPage = book != null
                    ? book.PageBase.FirstOrDefault(page => page.Type == ServiceApp.Common.Data.PageType.Front)
                    : null;
                if (frontPage != null)
                {
                    foreach (ServiceApp.Common.Data.Frame frame in frontPage.FrameList)
                    {
                        // Only image frames that have image data and a non-empty path are
                        // rewritten; text and other frames are skipped.
                        if (frame.Type == ServiceApp.Common.Data.FrameType.Image && frame.ImageData != null && !string.IsNullOrEmpty(frame.ImageData.FilePath))
                        {
                            frame.ImageData.FilePath = frame.ImageData.FilePath.Replace(oldFolder, newFolder);
                        }
                    }
                }
            }

        /// <summary>
        /// Clears all three identifiers and their issued flags, so that the issue methods, which
        /// skip an order that already has a number, will issue new ones.
        /// </summary>
        private void ResetIdentificationNumber(ServiceApp.Common.Data.OrderInfo orderInfo)
            {
                try
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                    orderInfo.OrderNo = string.Empty;
                    orderInfo.LabOrderNo = string.Empty;
                    orderInfo.IsIssueLabOrderNumber = false;
                    orderInfo.ReceptionNo = string.Empty;
                    orderInfo.IsIssueReceptionNo = false;
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Path.Combine adds a separator only when needed, so a spool path with or without a
        /// trailing backslash gives the same folder.
        /// </summary>
        private string ReceptionFolderPath(string orderSpoolPath, string receptionNo)
            {
                string folderPath = Path.Combine(orderSpoolPath, receptionNo);
                return folderPath;
            }

        /// <summary>
        /// Saves the order's customer name and phone to the customer INI. Nothing is written when
        /// the E6 boot flag is set or when the self-reception folder does not exist under the
        /// install path, so the file is written only into an existing folder.
        /// </summary>
        public void WriteCustomerInfo(ServiceApp.Common.Data.OrderInfo orderInfo, ServiceApp.Common.Data.BootData bootData, string installPath)
            {
                Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                try
                {
                    if (bootData.IsBootE6)
                    {
                        return;
                    }

                    string serviceFolder = Path.Combine(installPath, E15_FOLDER_NAME);
                    string customerInfoFilePath = Path.Combine(serviceFolder, CUSTOMER_INFO_FILE_NAME);

                    if (!Directory.Exists(serviceFolder))
                    {
                        return;
                    }

                    CustomerInformationController custController = new CustomerInformationController();
                    CustomerInformationController.CustomerInfo customerInfo = new CustomerInformationController.CustomerInfo();
                    customerInfo.name = orderInfo.CustomerName;
                    customerInfo.tel = orderInfo.CustomerTel;

                    custController.Write(customerInfoFilePath, customerInfo);
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Copies into distPath only those top-level subfolders whose names IsTargetAddOrderCopyDir
        /// accepts, each with its full contents, and then every top-level file. Existing targets
        /// are overwritten, and the source attributes are carried over to each copied folder and
        /// file.
        /// </summary>
        private void CopyReceptionFolder(string srcPath, string distPath)
            {
                try
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                    IList<string> dirs = Directory.GetDirectories(srcPath, "*", SearchOption.TopDirectoryOnly);

                    foreach (string dir in dirs)
                    {

                        if (this.IsTargetAddOrderCopyDir(dir))
                        {
                            string dirName = Path.GetFileName(dir);
                            string newDir = Path.Combine(distPath, dirName);
                            // The true argument overwrites files already in the target, and
                            // CopyDirectory creates newDir if it is missing.
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(dir, newDir, true);

                            DirectoryInfo distDirInfo = new DirectoryInfo(newDir);
                            // The copied folder's attributes, such as Hidden, are set to match the
                            // source folder.
                            distDirInfo.Attributes = new DirectoryInfo(dir).Attributes;
                        }
                    }

                    // File.Copy needs distPath to exist already; this method does not create it.
                    IList<string> files = Directory.GetFiles(srcPath, "*", SearchOption.TopDirectoryOnly);

                    foreach (string file in files)
                    {
                        string dstFile = Path.Combine(distPath, Path.GetFileName(file));
                        File.Copy(file, dstFile, true);
                        File.SetAttributes(dstFile, File.GetAttributes(file));
                    }
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Matches only the last path segment against the copy target list, so
        /// "C:\Spool\R001\Images" is checked as "Images".
        /// </summary>
        private bool IsTargetAddOrderCopyDir(string dirPath)
            {
                try
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                    string dirName = Path.GetFileName(dirPath);

                    return ADDORDER_COPY_TARGETDIR.Contains(dirName);
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Renames the CSV copied from the old reception to the new number and updates the
        /// reception number in the copied reception INI. For example, with old "R001" and new
        /// "R002", "R001.csv" becomes "R002.csv" and the No key becomes "R002". File.Move throws if
        /// the old CSV is missing or if the new name already exists.
        /// </summary>
        private void ModifyReceptionFile(string receptionPath, string oldReceptionNo, string newReceptionNo)
            {
                try
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                    string oldcsv = Path.Combine(receptionPath, Path.ChangeExtension(oldReceptionNo, EXTENSION_CSV));
                    string newcsv = Path.Combine(receptionPath, Path.ChangeExtension(newReceptionNo, EXTENSION_CSV));
                    File.Move(oldcsv, newcsv);
                    using (FileStream fs = File.Create(newcsv)) { fs.Close(); }

                    string receptionInfoFilePath = Path.Combine(receptionPath, RECEPTIONINFO_FILENAME);
                    // Only the No key changes; the creation and last-access times copied from the
                    // old reception INI are kept.
                    AlroBex.Core.IniFileController.WritePrivateProfileString(SECTION_RECEPTION, KEY_NO, newReceptionNo, receptionInfoFilePath);

                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
                }

        /// <summary>
        /// Issues an order number from the helper id written as a decimal string. Nothing is issued
        /// for a staff-sanction boot or when OrderNo is already set, so repeated calls keep the
        /// first number. The early returns still pass through the finally block.
        /// </summary>
        public void IssueiBaseOrderNumber(ServiceApp.Common.Data.OrderInfo orderInfo, ServiceApp.Common.Data.BootData bootData, int helperId)
            {
                Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                try
                {
                if (bootData.IsStaffSanction)
                    return;
                if (!string.IsNullOrEmpty(orderInfo.OrderNo))
                    return;
                orderInfo.OrderNo = NumberControllerWrapper.IsuueiBaseOrderNumber(helperId.ToString());

                }
                catch (System.Exception exception)
                {
                    const string errmessage = "Issue iBase order mumber error.";
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, errmessage);
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, exception.ToString());
                    // Any failure, including one from the number wrapper, is logged and rethrown
                    // as a fatal system error that keeps the original exception as its cause.
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errmessage, exception);
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Ensures the reception folder and its three files exist: the number-named CSV, the
        /// reception INI and the memo file. Each file is created only if missing, so a repeat call
        /// keeps existing contents. The reception number must already be issued, since it names
        /// both the folder and the CSV.
        /// </summary>
        public void CreateOrderInfoFile(ServiceApp.Common.Data.ImageDataList imageList, ServiceApp.Common.Data.OrderInfo orderInformation, string orderSpoolPath)
            {
                Log.LogWriterCS.Instance.WriteLog (LogLevel.Trace, LogMessage.FS_MethodStart);

                try
                {
                    string receptionNo = orderInformation.ReceptionNo;
                    string folderPath;
                    string filePath;

                    folderPath = Path.Combine(orderSpoolPath, receptionNo);
                    // CreateDirectory does nothing when the folder already exists, so this step
                    // can be repeated.
                    Directory.CreateDirectory(folderPath);
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, "Output Reception Number = " + receptionNo);
                    filePath = Path.Combine(folderPath, string.Format(_receptLogFileNameFormant, receptionNo));
                    if (!File.Exists(filePath))
                    {
                        // Close releases the handle at once, leaving an empty file.
                        File.Create(filePath).Close();
                    }
                    filePath = Path.Combine(folderPath, _receptInfoFileName);
                    // The INI is written only when it is new, so an existing creation time is not
                    // overwritten by a later AcceptanceStart.
                    if (!File.Exists(filePath))
                    {
                        AlroBex.Core.IniFileController.WritePrivateProfileString(_receptInfoSectionName, _receptInfoNoKeyName, receptionNo, filePath);
                        string sstr = orderInformation.AcceptanceStart.ToString(_orderOutputDateTimeFormat);
                        AlroBex.Core.IniFileController.WritePrivateProfileString(_receptInfoSectionName, _receptInfoCreateTimeKeyName, sstr, filePath);
                        // The last-access key is written with an empty value.
                        AlroBex.Core.IniFileController.WritePrivateProfileString(_receptInfoSectionName, _receptInfoLastAccessTimeKeyName, string.Empty, filePath);
                    }
                    filePath = Path.Combine(folderPath, _receptMemoFileName);
                    if (!File.Exists(filePath))
                    {
                        File.Create(filePath).Close();
                    }
                }
                catch (ServiceAppException)
                {
                    throw;
                }
                catch (System.Exception exception)
                {
                    const string errMessage = "CreateOrderInfoFile error.";
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, errMessage);
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, exception.ToString());
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMessage, exception);
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Issues a reception number only when the order has none, marks it as issued and creates
        /// its spool folder. An order that already has a number is left unchanged, which is why
        /// AddOrder clears the number first.
        /// </summary>
        public void IssueReceptionNumber(ServiceApp.Common.Data.OrderInfo orderInfo, string orderSpoolPath)
            {
                Log.LogWriterCS.Instance.WriteLog (LogLevel.Trace, LogMessage.FS_MethodStart);

            try
                {
                    if (!string.IsNullOrEmpty(orderInfo.ReceptionNo))
                        return;

                    // The flag is set only when a number is actually issued here, so it records
                    // that this call, and not earlier data, supplied the number.
                    orderInfo.ReceptionNo = NumberControllerWrapper.IssueReceptionNumber();
                    orderInfo.IsIssueReceptionNo = true;

                    string receptionNo = orderInfo.ReceptionNo;
                    string receptionFolderPath = orderSpoolPath + receptionNo;
                    Log.LogWriterCS.Instance.WriteLog (LogLevel.Debug, string.Format ("New ReceptionNo = {0}", receptionNo));
                    if (!Directory.Exists(receptionFolderPath))
                        Directory.CreateDirectory(receptionFolderPath);
                }
                catch (System.Exception exception)
                {
                    const string errmessage = "Issue Reception Number error.";
                    Log.LogWriterCS.Instance.WriteLog (LogLevel.Error, errmessage);
                    Log.LogWriterCS.Instance.WriteLog (LogLevel.Error, exception.ToString ());
                    throw new ServiceAppException (Errorlevel.Fatal, ErrorCode.System, errmessage, exception);
                }

                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Uses local time, and every call overwrites the previous value; CreateOrderInfoFile later
        /// writes this value as the reception's creation time.
        /// </summary>
        public void SetServiceStartTime(ServiceApp.Common.Data.OrderInfo orderInfo)
            {
                Log.LogWriterCS.Instance.WriteLog (LogLevel.Trace, LogMessage.FS_MethodStart);

                try
                {
                    orderInfo.AcceptanceStart = DateTime.Now;
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Issues a lab order number once; an order that already has one is left unchanged, and
        /// IsIssueLabOrderNumber is set only when a new number is issued.
        /// </summary>
        public void IssueLabOrderNumber(ServiceApp.Common.Data.OrderInfo orderInfo)
            {
                Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);

                try
                {
                   if (!string.IsNullOrEmpty(orderInfo.LabOrderNo))
                    return;
                    orderInfo.LabOrderNo = NumberControllerWrapper.IsuueLabOrderNumber();
                    orderInfo.IsIssueLabOrderNumber = true;

                }
                catch (System.Exception exception)
                {
                    const string errmessage = "Issue lab order mumber error.";
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, errmessage);
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, exception.ToString());
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errmessage, exception);
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }

        /// <summary>
        /// Loads the customer name and phone into the order. When the E6 boot flag is set, the file
        /// is not read: existing values are kept and nulls become empty strings, so later code gets
        /// non-null strings. Otherwise both values are replaced with what Read returns from the
        /// customer INI under the install path.
        /// </summary>
        public void ReadCustomerInfo(ServiceApp.Common.Data.OrderInfo orderInfo, ServiceApp.Common.Data.BootData bootData, string installPath)
            {
                Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodStart);
                try
                {
                    if (bootData.IsBootE6)
                    {
                        if (orderInfo.CustomerName == null)
                        {
                            orderInfo.CustomerName = string.Empty;
                        }
                        if (orderInfo.CustomerTel == null)
                        {
                            orderInfo.CustomerTel = string.Empty;
                        }
                        return;
                    }

                    string serviceFolder = Path.Combine(installPath, E15_FOLDER_NAME);
                    string customerInfoFilePath = Path.Combine(serviceFolder, CUSTOMER_INFO_FILE_NAME);

                    // Unlike WriteCustomerInfo, this path does not check that the self-reception
                    // folder exists before reading.
                    CustomerInformationController custController = new CustomerInformationController();
                    CustomerInformationController.CustomerInfo customerInfo = custController.Read(customerInfoFilePath);

                    orderInfo.CustomerName = customerInfo.name;
                    orderInfo.CustomerTel = customerInfo.tel;
                }
                finally
                {
                    Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FS_MethodEnd);
                }
            }
        }
    }
