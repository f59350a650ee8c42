/*
 * Loads the application's settings into the ServiceData singleton and the CommonData passed in,
 * mostly from HKLM, with per-user values from HKCU and per-category colour settings from ini
 * files, and writes back the few per-user values. Every key path is built from a root plus the
 * retailer ID, so Initialize runs GetPath first to fix that ID, then Read, which calls the Read
 * helpers in a set order, then copies the results into CommonData. Update reads only the product
 * contents and IPS data again and selects the previous category again by name. Missing required
 * values throw ServiceAppException, optional ones keep their existing or default values, and most
 * helpers wrap any other exception as a CRITICAL ServiceAppException.
 */
using AlroBex.Core;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.YAHomePC.Controller;
using ServiceApp.YAHomePC.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using Microsoft.Win32;
using System.Threading;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary> YAコンフィグクラス
    /// </summary>
    public class YAConfigController : ConfigController4Net
    {
        /// <summary>インディビスアル設定ファイルパス(DSC)。
        /// </summary>
        private static String INDIVISUAL_SETUP_FILE = @"IndividualSetup\DSC\{0}.ini";
        /// <summary>インディビスアル設定ファイルパス(Monitor)。
        /// </summary>
        private static String INDIVISUAL_SETUP_FILE_MONITOR = @"IndividualSetup\Monitor\{0}.ini";

        /* レジストリ値 */
        private const string ROOT_TITLE = "Title";
        /// <summary>
        /// ReadRoot reads the ROOT_ values from the YearAlbum key itself under HKLM. Each is
        /// optional, and an absent value leaves its config field as it was.
        /// </summary>
        private const string ROOT_WEB_INSTALLER_SOFTWAREID = "Web_Installer_SoftwareId";
        private const string ROOT_WEB_INSTALLER_VERSION = "Web_Installer_Version";
        private const string ROOT_WEB_INSTALLER_CLIENTID = "Web_Installer_ClientId";
        private const string ROOT_BRIDGE_APP_PATH = "BridgeAppPath";
        private const string ROOT_INSTALL_PATH = "InstallPath";
        private const string ROOT_RETAILER_ID = "RetailerID";
        /// <summary>
        /// ReadSystemCommon reads these SystemCommon values from HKLM. The timeout, the three
        /// warning values and RecommendMarkVisible are required, while ComposeMinFreeSpace and
        /// MediaSelectionType fall back to 0 when absent.
        /// </summary>
        private const string COMMON_SCREEN_TIMEOUT = "CommonScreenTimeout";
        private const string COMMON_SMALL_WARNING = "SmallWarning";
        private const string COMMON_ASPECT_WARNING = "AspectWarning";
        private const string COMMON_ZOOM_RATE_WARNING = "ZoomRateWarning";
        private const string COMMON_RECOMMEND_MARK_VISIBLE = "RecommendMarkVisible";
        private const string COMMON_COMPOSE_MIN_FREE_SPACE = "ComposeMinFreeSpace";
        private const string COMMON_MEDIA_SELECTION_TYPE = "MediaSelectionType";
        /// <summary>
        /// ReadAvailablePeriod reads both dates as strings from the AvailabilityPeriod key and
        /// parses them into DateTime values.
        /// </summary>
        private const string AVAILABLE_PERIOD_MIN_DATE = "MinDate";
        private const string AVAILABLE_PERIOD_MAX_DATE = "MaxDate";
        private const string APP_NAME = "AppName";
        /// <summary>
        /// Debug values are DWORDs under the HKLM Debug key, read by ReadDebugData. The layout-info
        /// flag there uses the literal value name "IO" instead of a constant from this list.
        /// </summary>
        private const string DEBUG_HASCAPTION = "HasCaption";
        private const string DEBUG_ISLABOSYSTEMCHECK = "IsLaboSystemInstallCheck";
        private const string DEBUG_ISPNSCHECK = "IsPNS/USBCheck";
        private const string DEBUG_READABLE_LOCAL_FONDER = "ReadableLocalFolder";
        private const string DEBUG_SHOW_RECOMMEND_SCORE = "ShowRecommendScore";
        /// <summary>
        /// ReadImageData reads the image values from the HKLM Image key. SizeMin, SizeMax, Aspect
        /// and Extension are required multi-strings, and the remaining values either have defaults
        /// or may be absent.
        /// </summary>
        private const string IMAGE_ASPECT = "Aspect";
        private const string IMAGE_EXTENSION = "Extension";
        private const string IMAGE_FILEPATH_BYTECOUNT = "FilePathByteCount";
        private const string IMAGE_RENAME_EXTENSION = "RenameExtension";
        private const string IMAGE_RESIZE_MODE = "ResizeMode";
        private const string IMAGE_SIZE_MAX = "SizeMax";
        private const string IMAGE_SIZE_MIN = "SizeMin";
        /// <summary>
        /// SkipCondition, SkipFolder and SkipFile are read as parallel lists and paired by position
        /// in ReadImageData.
        /// </summary>
        private const string IMAGE_SKIP_FOLDER = "SkipFolder";
        private const string IMAGE_SKIP_CONDITION = "SkipCondition";
        private const string IMAGE_SKIP_FILE = "SkipFile";
        private const string IMAGE_MAX_READ_IMAGE_NUM = "MaxReadImageNum";
        /// <summary>
        /// RoughImageFileSizePerFile and TemporaryFileSize are stored in megabytes and multiplied
        /// by 1048576 when read, so the config holds bytes.
        /// </summary>
        private const string IMAGE_ROUGH_IMAGE_FILE_SIZE_PER_FILE = "RoughImageFileSizePerFile";
        private const string IMAGE_TEMPORARY_FILE_SIZE = "TemporaryFileSize";
        /// <summary>
        /// This value sits under the Image key like the other image values. When it is missing, a
        /// warning is logged and 200 is used.
        /// </summary>
        private const string CANDIDATE_THUMNAIL_CACHE_NUM = "CandidateThumnailCacheNum";
        /// <summary>
        /// Read from the Thread key as a number from 0 to 4 and mapped to a ThreadPriority by
        /// ConvertThreadPriority.
        /// </summary>
        private const string THREAD_THUMREAD = "ThumbnailRead";
        /// <summary>
        /// ReadControlData reads ButtonSE, PopupFadeSpeed, iPhoneReadEnabled and
        /// FrameRotateButtonVisible from the Control key, together with the literal value names
        /// SpinButtonInterval and FlashQuality.
        /// </summary>
        private const string CONTROL_BUTTON_SE = "ButtonSE";
        private const string POPUP_FADE_SPEED = "PopupFadeSpeed";
        private const string IPHONE_READ_ENABLED = "iPhoneReadEnabled";
        private const string FRAME_ROTATE_BUTTON_VISIBLE = "FrameRotateButtonVisible";
        /// <summary>
        /// ReadEditData reads the Edit values from the Edit key. RecommendedThreshold and
        /// TrimmingZoomStep are strings parsed as doubles, and the others are DWORDs parsed as
        /// integers.
        /// </summary>
        private const string EDIT_THRESHOLD_RECOMMENDED = "RecommendedThreshold";
        private const string EDIT_STAMP_MARGIN = "StampMargin";
        private const string EDIT_STAMP_MOVE_STEP = "StampMoveStep";
        private const string EDIT_STAMP_ZOOM_STEP = "StampZoomStep";
        private const string EDIT_TEXT_MARGIN = "TextMargin";
        private const string EDIT_TEXT_MOVE_STEP = "TextMoveStep";
        private const string EDIT_TEXT_ZOOM_STEP = "TextZoomStep";
        private const string EDIT_TRIMMING_MOVE_STEP = "TrimmingMoveStep";
        private const string EDIT_TRIMMING_ZOOM_STEP = "TrimmingZoomStep";
        private const string EDIT_FRAME_MARGIN_ALLOWABLE_VALUE = "FrameMarginAllowableValue";
        /// <summary>
        /// The IO key holds the two analysis times and also the two main-person counts below, which
        /// ReadMainPersonInfo reads.
        /// </summary>
        private const string IO_ANALYZE_PROCESS_TIME = "AnalyzeProcessTime";
        private const string IO_ANALYZE_PROCESS_TIME_WITH_FILE_COPY = "AnalyzeProcessTimeWithFileCopy";
        /// <summary>
        /// When these two counts are absent, PERSON_DISP_NUM and CAN_BE_SET_NUM are used instead.
        /// </summary>
        private const string MAIN_PERSON_DISP_NUM = "PersonClusterDisplayNum";
        private const string MAIN_PERSON_CAN_BE_SET_NUM = "KeyPersonNum";
        /// <summary>
        /// ReadFontData reads Color, SelectableFontName, SelectableFontNameDisplay and Size from
        /// the Font\Edit key.
        /// </summary>
        private const string FONT_COLOR = "Color";
        private const string FONT_SELECTABLE = "SelectableFontName";
        private const string FONT_SELECTABLE_DISPLAYNAME = "SelectableFontNameDisplay";
        /// <summary>
        /// CheckFontMaxCount cuts both selectable font lists to this many entries before their
        /// lengths are compared.
        /// </summary>
        private const int FONT_SELECTABLE_MAX_COUNT = 14;
        private const string FONT_SIZE = "Size";
        private const string DATE_TIME_BG_COLOR = "BG_Color";
        private const string DATE_TIME_FONT_NAME = "FontName";
        private const string DATE_TIME_FONT_COLOR = "FontColor";
        /// <summary>
        /// This shares the value name of FONT_SIZE, so both font sizes are stored under "Size": one
        /// under Font\Edit and one under Font\DateTime.
        /// </summary>
        private const string DATE_TIME_SIZE = FONT_SIZE;
        /// <summary>
        /// The PID_ values are read from the product subkey itself, Contents\&lt;product id&gt;.
        /// DisplayName is required and becomes the category name that Update and ReadIPSInfo match
        /// against.
        /// </summary>
        private const string PID_DISPLAY_NAME = "DisplayName";
        private const string PID_SPINE_WIDTH = "SpineWidth";
        private const string PID_COMMENT_LIMIT = "CommentLimit";
        private const string PID_STAMP_LIMIT = "StampLimit";
        private const string PID_OUTPUT_TYPE = "OutputType";
        /// <summary>
        /// ReadContentsProduct reads these from the product's Product subkey. BasePage, both copy
        /// limits, the four design lists, UseStorage and both volume limits are required, and the
        /// rest are optional.
        /// </summary>
        private const string PRODUCT_BASE_PAGE = "BasePage";
        private const string PRODUCT_MIN_COPIES = "MinCopies";
        private const string PRODUCT_MAX_COPIES = "MaxCopies";
        private const string PRODUCT_COVER_LOWER_LIMIT = "LowerLimit";
        private const string PRODUCT_COVER_UPPER_LIMIT = "UpperLimit";
        private const string PRODUCT_MUTABLE_PAGES = "MutablePages";
        private const string PRODUCT_MIN_PAGES = "MinPages";
        private const string PRODUCT_MAX_PAGES = "MaxPages";
        private const string PRODUCT_COURSE1_PAGE = "Course1Page";
        private const string PRODUCT_COURSE2_PAGE = "Course2Page";
        private const string PRODUCT_COURSE3_PAGE = "Course3Page";
        private const string PRODUCT_COURSE4_PAGE = "Course4Page";
        private const string PRODUCT_COURSE5_PAGE = "Course5Page";
        private const string PRODUCT_VISIBLE_DESIGNS = "VisibleDesigns";
        private const string PRODUCT_HIDDEN_DESIGNS = "HiddenDesigns";
        private const string PRODUCT_VISIBLE_MIDDLE_DESIGNS = "VisibleMiddlePageDesigns";
        private const string PRODUCT_HIDDEN_MIDDLE_DESIGNS = "HiddenMiddlePageDesigns";
        private const string PRODUCT_USE_STORAGE = "UseStorage";
        private const string PRODUCT_PAGE_UNIT = "PageUnit";
        private const string PRODUCT_IMAGE_NUM_MAX = "ImageNumMax";
        private const string PRODUCT_LAYOUT_IMAGE_NUM_MIN = "LayoutImageNumMin";
        private const string PRODUCT_LAYOUT_IMAGE_NUM_MAX = "LayoutImageNumMax";
        private const string PRODUCT_LAYOUT_ROUGH_IMAGE_NUM = "LayoutRoughImageNum";
        private const string PRODUCT_MIN_VOLUME = "MinVolume";
        private const string PRODUCT_MAX_VOLUME = "MaxVolume";
        /// <summary>
        /// Price values are strings converted with Convert.ToDecimal. CommentCharge and BasePrice
        /// are required, and the add-on and stamp charges are optional.
        /// </summary>
        private const string PRICE_BASE_PRICE = "BasePrice";
        private const string PRICE_ADDON_CHARGE = "AddonCharge";
        private const string PRICE_STAMP_CHARGE = "StampCharge";
        private const string PRICE_COMMENT_CHARGE = "CommentCharge";
        /// <summary>
        /// Read from the product's Image subkey. Its number names the DSC and Monitor ini files
        /// that ReadIndiviaualSetupData loads for that category.
        /// </summary>
        private const string IMAGE_SETUP_TYPE = "SetupType";
        /// <summary>
        /// OrderCancelTimeout and the four display values are read from the product's Display
        /// subkey, and all five are required.
        /// </summary>
        private const string ORDER_CANCEL_TIMEOUT = "OrderCancelTimeout";
        private const string CORRECTION_BTN_VISIBLE = "CorrectionButtonVisible";
        private const string COMMENT_BTN_VISIBLE = "CommentButtonVisible";
        private const string DECORATION_BTN_VISIBLE = "DecorationButtonVisible";
        private const string PRICE_VISIBLE = "PriceVisible";
        /// <summary>
        /// Proxy values are read from HKCU. Each missing value gives Use false, an empty string or
        /// port 0.
        /// </summary>
        private const string PROXY_USE = "Use";
        private const string PROXY_PORT = "Port";
        private const string PROXY_ADDRESS = "Address";
        private const string PROXY_ACCOUNT = "Account";
        private const string PROXY_PASSWORD = "Password";
        /// <summary>
        /// FailedMKLList is read from and written to HKCU, while mklog is read from HKLM, both
        /// under the Log key.
        /// </summary>
        private const string FAILED_MKL_LIST = "FailedMKLList";
        private const string MARKETLOG_VALID = "mklog";
        /// <summary>
        /// SaveIPSInfo writes AutoLogin, Account and Password under the HKCU IPS key. Account and
        /// Password are stored encrypted unless they are empty.
        /// </summary>
        private const string IPS_AUTOLOGIN = "AutoLogin";
        private const string IPS_ACCOUNT = "Account";
        private const string IPS_PASSWORD = "Password";
        private const string IPS_APP_NAME = "ApplicationName";
        private const string IPS_WIPE_VERSION = "WipeVersion";
        private const string IPS_CLIENT_NAME = "ClientName";
        private const string IPS_CLIENT_VERSION = "ClientVersion";
        private const string IPS_CLIENT_ID = "ClientID";
        private const string IPS_OPERATOR_ID = "OperatorID";
        private const string IPS_LOCALE_ID = "LocaleID";
        private const string IPS_GUEST_FLAG = "GuestFlag";
        /// <summary>
        /// RetryCount and TimeoutTime are optional DWORDs read from the HKLM IPS key into
        /// MyPhotoBox.
        /// </summary>
        private const string RETRY_COUNT = "RetryCount";
        private const string RETRY_INTERVAL = "RetryInterval";
        private const string TIMEOUTTIME = "TimeoutTime";
        private const string WIPE_ENDPOINT_ADDRESS = "WipeEndpointAddress";
        /// <summary>
        /// This name, and every other name in the names array of ReadIPSInfo, is both the registry
        /// value name and the MyPhotoBox property name passed to GetProperty. Renaming one side
        /// without the other makes GetProperty return null, so the SetValue call fails and the read
        /// is wrapped as an error.
        /// </summary>
        private const string ORDER_IF_ENDPOINT_ADDRESS = "OrderIFEndpointAddress";
        private const string BASIC_ADDRESS = "BasicAddress";
        private const string WIPE_BASIC_HTTP_BINDING_NAME = "WipeBasicHttpBindingName";
        private const string ORDER_IF_BASIC_HTTP_BINDING_NAME = "OrderIFBasicHttpBindingName";
        private const string IGNORE_CERTIFICATION = "IgnoreCertification";
        private const string ORDER_IF_UPLOAD_ADDRESS = "OrderIFUploadAddress";
        private const string ORDER_IF_UPLOAD_THUMBNAIL_ADDRESS = "OrderIFUploadThumbnailAddress";
        private const string SPWEB_ENDPOINT_ADDRESS = "SpwebEndpointAddress";
        private const string SPWEB_PREVIEW_ENDPOINT_ADDRESS = "SpwebPreviewEndpointAddress";
        private const string RETAILER_ID = "RetailerID";
        /// <summary>
        /// ProductID1 to ProductID5 and ProductID1A4 to ProductID5A4 are read from the IPS key into
        /// every category. Which of the two sets is required depends on the category name.
        /// </summary>
        private const string IPS_PRODUCTID1 = "ProductID1";
        private const string IPS_PRODUCTID2 = "ProductID2";
        private const string IPS_PRODUCTID3 = "ProductID3";
        private const string IPS_PRODUCTID4 = "ProductID4";
        private const string IPS_PRODUCTID5 = "ProductID5";
        private const string IPS_PRODUCTID1A4 = "ProductID1A4";
        private const string IPS_PRODUCTID2A4 = "ProductID2A4";
        private const string IPS_PRODUCTID3A4 = "ProductID3A4";
        private const string IPS_PRODUCTID4A4 = "ProductID4A4";
        private const string IPS_PRODUCTID5A4 = "ProductID5A4";
        /// <summary>
        /// These two multi-strings come from the IPS key. ReadProductIDList throws when either list
        /// ends up null or empty.
        /// </summary>
        private const string IPS_A4PRODUCTIDLIST = "A4ProductIDList";
        private const string IPS_A5PRODUCTIDLIST = "A5ProductIDList";
        private const string UPLOADTIMEOUTTIME = "UploadTimeoutTime";
        /// <summary>
        /// A per-user DWORD in milliseconds, read by ReadAutoSave from HKCU and written back by
        /// Save.
        /// </summary>
        private const string AUTOSAVE_SELECT_TIME = "SelectAutoSaveTime";
        private const int DEFAULT_AUTOSAVE_SELECT_TIME = 15 * 60 * 1000; // 自動保存時間の初期値：15分
        /// <summary>
        /// A machine-wide multi-string of interval choices, read from HKLM by ReadAutoSave.
        /// </summary>
        private const string AUTOSAVE_TIME_LIST = "AutoSaveTimeList";
        /// <summary>
        /// DataPath under the HKCU SaveData key is a multi-string list that WriteSaveDataPath keeps
        /// in most-recent-first order.
        /// </summary>
        private const string SAVEDATA_DATA_PATH = "DataPath";
        /// <summary>
        /// ReadURL reads the URL values from the HKLM URL key, and each one is optional.
        /// </summary>
        private const string URL_ABOUT = "About";
        private const string URL_ANNOUNCEMENT = "Announcement";
        private const string URL_IPS_FORGETPASS = "ips_forgetPassword";
        private const string URL_IPS_REG = "ips_registorUser";
        private const string URL_MPB = "MyPhotoBox";
        private const string URL_FLASH = "FlashPlayerDownload";
        private const string URL_HOWTO = "HowTo";
        private const string URL_ADVICE_PICSELECT = "ImageSelection";
        /// <summary>
        /// AppEdit also uses this constant as a key name, so the Edit settings key and this URL
        /// value name share the string "Edit".
        /// </summary>
        private const string URL_ADVICE_PAGEEDIT = "Edit";
        private const string URL_MAIN_PERSON = "WhatMainCharacter";
        /// <summary>
        /// Read by ReadOSSLicense from the License key into OSSLicenseFile.
        /// </summary>
        private const string LICENSE_OSS = "OSSLicense";
        /// <summary>
        /// Value name of the per-user default save folder. GetPath reads it and
        /// WriteDefaultSavePath writes it, both under HKCU.
        /// </summary>
        private const string DEFAULTSAVEFOLDER_PATH = "Path";

        /// <summary>
        /// Windows sets this variable only for a 32-bit process running on 64-bit Windows. Its
        /// presence therefore selects the ProgramW6432 folder as the native Program Files path.
        /// </summary>
        private const string PROCESSOR_TYPE_WOW64 = "PROCESSOR_ARCHITEW6432";
        /// <summary>
        /// These are environment variable names, not paths. ReadIgnoreFolderData expands them with
        /// GetEnvironmentVariable.
        /// </summary>
        private const string FOLEDER_NAME_PROGRAMFILES_W6432 = "ProgramW6432";
        private const string FOLEDER_NAME_PROGRAMFILES_X86 = "ProgramFiles(x86)";
        private const string FOLEDER_NAME_WINDOWS = "windir";
        /// <summary>
        /// Appended to the Windows folder path so that its .old copy is excluded as well.
        /// </summary>
        private const string FOLEDER_NAME_WINDOWS_OLD = ".old";

        /// <summary>
        /// Subfolder name that GetPath appends to the install path.
        /// </summary>
        private const string SDKC_FOLDERNAME = "SDK-C";
        /// <summary>
        /// Relative folder under the user's temp path. It is used for TempFoldr and, with
        /// PreviewSpool appended, for the preview spool path.
        /// </summary>
        private const string TEMP_FOLDERNAME = "DRAVONOR\\YearAlbum";

        /// <summary>
        /// ReadMainPersonInfo falls back to these when the IO key lacks the counts. Since 5 does
        /// not exceed 15, the defaults also satisfy the rule that the settable count is no more
        /// than the display count.
        /// </summary>
        private const int PERSON_DISP_NUM = 15; // 主人公最大表示人数 初期値
        private const int CAN_BE_SET_NUM = 5; // 主人公設定可能人数 初期値

        /// <summary>
        /// 小売ID構造体
        /// </summary>
        private RetailerInfo _retailerInfo;

        /// <summary>
        /// Win32 import from user32 that returns the desktop window handle.
        /// </summary>
        [DllImport("user32.Dll")]
        private static extern IntPtr GetDesktopWindow();

        #region プロパティ

        /// <summary>YearAlbumパス。
        /// <pre>
        /// ROOT + 小売ID + YearAlbum
        /// </pre>
        /// </summary>
        private string YearAlbum
        {
            // _retailerInfo is set only in GetPath, so this property and every path built from it
            // need GetPath to have run first.
            get
            {
                string retailerID = _retailerInfo.RetailerID;
                // For example, root R and retailer ID 123 give R\123\YearAlbum\ with a trailing
                // backslash. That trailing backslash is why the properties below append their
                // names without a separator.
                return string.Format(@"{0}\{1}\{2}\", GetRegistryRoot, retailerID, "YearAlbum");
            }
        }

        /// <summary>コンテンツパス。
        /// </summary>
        private string Contents
        {
            get
            {
                // This path has no trailing backslash, so ContentsProductId adds one before the
                // product id.
                return YearAlbum + "Contents";
            }
        }

        /// <summary>コントロールパス。
        /// </summary>
        private string AppControl
        {
            get
            {
                // Builds the same path as Control. ReadControlData uses this one.
                return YearAlbum + "Control";
            }
        }

        /// <summary>システムコモンパス。
        /// </summary>
        private string SysCommon
        {
            get
            {
                return YearAlbum + "SystemCommon";
            }
        }

        /// <summary>システムコモン・画面制御パス。
        /// </summary>
        private string SysCommonScreen
        {
            get
            {
                return YearAlbum + "SystemCommon\\Screen";
            }
        }

        /// <summary>画像データパス。
        /// </summary>
        private string Image
        {
            get
            {
                // Unlike the other keys, this one ends with a backslash, giving YearAlbum\Image\.
                return YearAlbum + "Image\\";
            }
        }

        /// <summary>Edit画面フォントデータパス。
        /// </summary>
        private string FontEdit
        {
            get
            {
                // FontEdit and FontDateTime are sibling subkeys under Font.
                return YearAlbum + "Font\\Edit";
            }
        }
        private string FontDateTime
        {
            get
            {
                return YearAlbum + "Font\\DateTime";
            }
        }

        /// <summary>Edit画面パス。
        /// </summary>
        private string AppEdit
        {
            get
            {
                // Builds YearAlbum\Edit, because URL_ADVICE_PAGEEDIT holds "Edit".
                return YearAlbum + URL_ADVICE_PAGEEDIT;
            }
        }

        /// <summary>スレッドパス。
        /// </summary>
        private string Thread
        {
            get
            {
                // Inside this class the simple name Thread resolves to this string property, not
                // to System.Threading.Thread. ReadThreadData passes it as a key path.
                return YearAlbum + "Thread";
            }
        }

        /// <summary>デバッグパス。
        /// </summary>
        private string Debug
        {
            get
            {
                // Read by ReadDebugData from HKLM.
                return YearAlbum + "Debug";
            }
        }

        /// <summary>提供期間パス。
        /// </summary>
        private string AvailabilityPeriod
        {
            get
            {
                // Read by ReadAvailablePeriod from HKLM.
                return YearAlbum + "AvailabilityPeriod";
            }
        }

        /// <summary>IO画面パス。
        /// </summary>
        private string IO
        {
            get
            {
                // Both ReadIO and ReadMainPersonInfo read from this key.
                return YearAlbum + "IO";
            }
        }

        /// <summary>コントロールパス。
        /// </summary>
        private string Control
        {
            get
            {
                return YearAlbum + "Control";
            }
        }

        /// <summary>プロキシパス。
        /// </summary>
        private string Proxy
        {
            get
            {
                // Read from HKCU, unlike most of the keys here.
                return YearAlbum + "Proxy";
            }
        }

        /// <summary>ログパス。
        /// </summary>
        private string Log
        {
            get
            {
                // Used under HKCU for the failed market log list and under HKLM for the enable
                // flag.
                return YearAlbum + "Log";
            }
        }

        /// <summary>自動保存パス。
        /// </summary>
        private string AutoSave
        {
            get
            {
                // Used under HKLM for the list of time choices and under HKCU for the selected
                // interval.
                return YearAlbum + "AutoSave";
            }
        }

        /// <summary>セーブデータパス。
        /// <pre>
        /// YearAlbum\SaveData\DataPath
        /// </pre>
        /// </summary>
        private string SaveData
        {
            get
            {
                // GetPath stores this key path itself in SaveFolderPath. WriteSaveDataPath reads
                // and writes DataPath under it in HKCU.
                return YearAlbum + "SaveData";
            }
        }

        /// <summary>URLパス。
        /// </summary>
        private string URL
        {
            get
            {
                return YearAlbum + "URL";
            }
        }

        /// <summary>ライセンスパス。
        /// </summary>
        private string License
        {
            get
            {
                return YearAlbum + "License";
            }
        }

        /// <summary>保存先パス。
        /// </summary>
        private string DefaultSaveFolder
        {
            get
            {
                // GetPath reads this key and WriteDefaultSavePath writes it, both under HKCU.
                return YearAlbum + "DefaultSaveFolder";
            }
        }

        /// <summary>コンテンツフォルダパス。
        /// </summary>
        private string ContentsProductId
        {
            get
            {
                // This path follows ProductId, so its value changes as ReadContentsInfo walks the
                // product subkeys. For example, ProductId P gives ...\Contents\P.
                return Contents + "\\" + ProductId;
            }
        }

        /// <summary>プロダクトID
        /// </summary>
        private string ProductId
        { get; set; }

        /// <summary>IPS認証情報パス。
        /// </summary>
        private string IPS
        {
            get
            {
                // Storage\IPS is read from HKLM for connection and product settings, and
                // SaveIPSInfo writes it under HKCU for the user's login values.
                return YearAlbum + "Storage\\IPS";
            }
        }

        /// <summary>コンテンツ・ディスプレイパス。
        /// </summary>
        private string ContentsDisplay
        {
            get
            {
                // The Display, Image, Price and Product paths all derive from ContentsProductId,
                // and so from whatever ProductId holds at the moment they are read.
                return ContentsProductId + "\\Display";
            }
        }

        /// <summary>コンテンツ・イメージパス。
        /// </summary>
        private string ContentsImage
        {
            get
            {
                return ContentsProductId + "\\Image";
            }
        }

        /// <summary>コンテンツ・価格パス。
        /// </summary>
        private string ContentsPrice
        {
            get
            {
                return ContentsProductId + "\\Price";
            }
        }
        /// <summary>コンテンツ・プロダクトパス。
        /// </summary>
        private string ContentsProduct
        {
            get
            {
                return ContentsProductId + "\\Product";
            }
        }

        #endregion プロパティ

        #region public

        #region ConfigController Mebmers

        /// <summary>初期化処理
        /// </summary>
        /// <param name="controllerInitializeData">controllerInitializeData</param>
        public override void Initialize(CommonData controllerInitializeData)
        {
            // The base class runs first; the steps below then fill ServiceData, and
            // CreateControllerInitializeData copies from it, so it must stay last.
            base.Initialize(controllerInitializeData);
            // GetPath must run before Read because it sets _retailerInfo, which every registry
            // path is built from. The product ID taken here is only the starting value of
            // ProductId. The preview spool path set at the end lies under the same temp folder
            // name as TempFoldr.
            string productID = global::YearAlbum.Model.ServiceData.GetInstance().ProductID;
            // Temp,SDKC, Installpath取得
            GetPath(controllerInitializeData, global::YearAlbum.Model.ServiceData.GetInstance().Config);
            // レジストリ読み出し
            Read(global::YearAlbum.Model.ServiceData.GetInstance(), productID);
            // Controller間で共有するデータ作成
            CreateControllerInitializeData(controllerInitializeData);

            // プレビュー用スプールのパス
            controllerInitializeData.Config.PreviewSpoolPath = Path.Combine(Path.GetTempPath(), Path.Combine(TEMP_FOLDERNAME, "PreviewSpool"));
        }

        /// <summary>更新処理
        /// </summary>
        /// <param name="commonData">commonData</param>
        public override void Update(CommonData commonData)
        {
            // Only the product contents are read again here. ReadContentsInfo builds a new
            // ConfigCategoryList, so any category objects held from before are no longer in that
            // list.
            YearAlbum.Model.ServiceData serviceData = global::YearAlbum.Model.ServiceData.GetInstance();
            // Kept so that the same category, matched by CategoryName, can be selected again from
            // the rebuilt list.
            ConfigCategory previousSelected = serviceData.Config.SelectedConfigCateogory;
            // レジストリ読み出し
            ReadContentsInfo(serviceData);
            // IPS
            ReadIPSInfo(serviceData.CommonData.MyPhotoBox, serviceData.CommonData.ConfigCategoryList);
            // When nothing was selected before, previousSelected is null, so every test is false
            // and the result is null.
            ConfigCategory reselected = serviceData.CommonData.ConfigCategoryList.FirstOrDefault(
                c => previousSelected != null && c.CategoryName == previousSelected.CategoryName);
            // Falls back to the first category. For example, if the previous name no longer exists
            // but two categories were read, index 0 is chosen.
            if (reselected == null && serviceData.CommonData.ConfigCategoryList.Count > 0)
            {
                reselected = serviceData.CommonData.ConfigCategoryList[0];
            }
            // With an empty list, SelectedConfigCateogory keeps its old object, and
            // CreateControllerInitializeData then reads from that object.
            if (reselected != null)
            {
                serviceData.Config.SelectedConfigCateogory = reselected;
            }
            // Controller間で共有するデータ作成
            CreateControllerInitializeData(commonData);
        }

        #endregion ConfigController Mebmers

        /// <summary>終了時保存処理
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        public void Save(YearAlbum.Model.ServiceData serviceData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            // Only the selected autosave interval is saved, written as a DWORD to the HKCU
            // AutoSave key.
            try
            {
                /* Year Album */
                if (!RegistryController.WriteData(AlroBex.Core.RegHKEY.HKEY_CURRENT_USER,
                    AutoSave, AUTOSAVE_SELECT_TIME, RegistryValueKind.DWord, serviceData.Config.SelectAutoSaveTime))
                {
                    // A false return from WriteData becomes a FILEIO_FAILED exception, and the
                    // next catch lets it through unchanged.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to save " + AutoSave);
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Failed to save");
                }

            }
            catch (ServiceAppException)
            {
                // Exceptions that are already ServiceAppException pass through. Only other
                // exception types reach the wrapper below, which gives them ErrorCode.NONE.
                throw;
            }
            catch (Exception e)
            {
                // The original exception is logged in full and kept as the inner exception of the
                // one thrown.
                string message = "Save error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>IPS初期状態更新処理
        /// </summary>
        /// <param name="myPhotoBox">MyPhotoBox</param>
        public void SaveIPSInfo(MyPhotoBox myPhotoBox)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            // One CryptCodeController encrypts both the user ID and the password.
            CryptCodeController controller = new CryptCodeController();
            // The three values are written in a fixed order: auto-login flag, account, password. A
            // failure on a later write leaves the earlier values already stored.
            try
            {
                /* Year Album Storage IPS */
                // AutoLogin
                if (!RegistryController.WriteData(AlroBex.Core.RegHKEY.HKEY_CURRENT_USER,
                    IPS, IPS_AUTOLOGIN, RegistryValueKind.DWord, myPhotoBox.IsAutoLogin))
                {
                    // Each failed write throws at once, so the values after it are not written.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to save " + IPS);
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Failed to save");
                }
                // UserId
                string userID = string.Empty;
                // An empty user ID or password is stored as an empty string and not encrypted, so
                // a blank value clears the stored credential.
                if (!string.IsNullOrEmpty(myPhotoBox.UserId))
                {
                    // Encrypt returns its result through out, and that result replaces the empty
                    // default.
                    controller.Encrypt(myPhotoBox.UserId, out userID);
                }
                // The account is written even when it is empty, which overwrites any stored
                // encrypted account.
                if (!RegistryController.WriteData(AlroBex.Core.RegHKEY.HKEY_CURRENT_USER,
                    IPS, IPS_ACCOUNT, RegistryValueKind.String, userID))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to save " + IPS);
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Failed to save");
                }
                // Password
                string password = string.Empty;
                // The password follows the same rule as the user ID: it is encrypted only when
                // non-empty.
                if (!string.IsNullOrEmpty(myPhotoBox.PassWord))
                {
                    controller.Encrypt(myPhotoBox.PassWord, out password);
                }
                if (!RegistryController.WriteData(AlroBex.Core.RegHKEY.HKEY_CURRENT_USER,
                    IPS, IPS_PASSWORD, RegistryValueKind.String, password))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to save " + IPS);
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Failed to save");
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Every method in this class wraps foreign exceptions this way, so callers only
                // need to catch ServiceAppException.
                string message = "SaveIPSInfo error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>Controller間で共有するデータ作成
        /// </summary>
        /// <param name="commonData">commonData</param>
        public void CreateControllerInitializeData(CommonData commonData)
        {
            // Nothing is read from the registry here. The values are copied from ServiceData, so
            // Read or ReadContentsInfo must have filled it first. CommentMargin originates from
            // the Edit TextMargin value.
            commonData.CommentMargin = global::YearAlbum.Model.ServiceData.GetInstance().Config.CommentMargin;
            commonData.CustomerInfoVisible = global::YearAlbum.Model.ServiceData.GetInstance().Config.CustomerInfoVisibleValue;
            commonData.FrameBackgroundColor = global::YearAlbum.Model.ServiceData.GetInstance().Config.BgColorEditFrameImage;
            commonData.FrameBorderColor = global::YearAlbum.Model.ServiceData.GetInstance().Config.FrameColorEditFrameImage;
            commonData.FrameFontName = global::YearAlbum.Model.ServiceData.GetInstance().Config.FontNameEditFrameImage;
            commonData.FrameFontSize = global::YearAlbum.Model.ServiceData.GetInstance().Config.FontSizeEditFrameImage;
            // Taken from whichever category is selected at the time of the call. After Read, that
            // is the first category in ConfigCategoryList.
            commonData.SpineWidthList = global::YearAlbum.Model.ServiceData.GetInstance().Config.SelectedConfigCateogory.SpineWidth;
            commonData.SmallThumbImageReadLimit = global::YearAlbum.Model.ServiceData.GetInstance().Config.SmallThumbImageReadLimitNum;
            commonData.LargeThumbImageReadLimit = global::YearAlbum.Model.ServiceData.GetInstance().Config.LargeThumbImageReadLimitNum;
            // This value comes from ServiceData itself, not from its Config.
            commonData.ServiceNameForReceipt = global::YearAlbum.Model.ServiceData.GetInstance().ServiceNameForReceipt;
            // Only the Monitor settings are shared with the other controllers. This assumes
            // ReadIndiviaualSetupData has added the Monitor entry, otherwise the dictionary
            // indexer throws.
            commonData.IndividualSetupParam = global::YearAlbum.Model.ServiceData.GetInstance().Config.SelectedConfigCateogory.IndividualSetupParam[ConfigCategory.IndivisualType.Monitor];
            // LowResolWarning and PrintScale originate from the SystemCommon SmallWarning and
            // ZoomRateWarning values.
            commonData.LowResolWarning = global::YearAlbum.Model.ServiceData.GetInstance().Config.LowResolWarning;
            commonData.PrintScale = global::YearAlbum.Model.ServiceData.GetInstance().Config.PrintScale;
            commonData.SelectedConfigCategory = global::YearAlbum.Model.ServiceData.GetInstance().Config.SelectedConfigCateogory;
            commonData.VenderCode = global::YearAlbum.Model.ServiceData.GetInstance().VenderCode;
            // Originates from the SystemCommon AspectWarning value, parsed as "width height".
            commonData.AspectWarningSize = global::YearAlbum.Model.ServiceData.GetInstance().Config.AspectWarningSize;
            commonData.MediaReaderType = global::YearAlbum.Model.ServiceData.GetInstance().Config.MediaReaderType;

        }
        #endregion public

        #region private

        /// <summary>レジストリ読み出し
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        /// <param name="productID">productID</param>
        /// <returns></returns>
        private bool Read(YearAlbum.Model.ServiceData serviceData, string productID)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            try
            {
                // A null serviceData stops the read with PARAMETER_CHECK_FAILED before any
                // registry access.
                if (null == serviceData)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "config == null.");
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.PARAMETER_CHECK_FAILED, "config == null");
                }

                //*＝＝＝＝＝＝＝＝＝＝＝＝　Year Album レジストリ　＝＝＝＝＝＝＝＝＝＝＝＝*//
                ConfigCategory cfgCategory = new ConfigCategory();

                // This gives SelectedConfigCateogory a placeholder while the reads below run. It
                // is replaced by the first entry of ConfigCategoryList only when that list has at
                // least one entry.
                serviceData.Config.SelectedConfigCateogory = cfgCategory;

                // ContentsProductId and the paths built on it depend on ProductId.
                // ReadContentsInfo overwrites it for each product subkey it visits, so after the
                // read it holds the last product found, not necessarily productID.
                ProductId = productID;
                // SysCommon
                ReadSystemCommon(serviceData.Config);

                // Contents/<ProductId>/<Display,Image,Price,Product>
                ReadContentsInfo(serviceData);

                // MarketLog
                ReadMarketLogData(serviceData.CommonData);

                /* Year Album Image*/
                ReadImageData(serviceData.Config);

                /* Year Album Font*/
                ReadFontData(serviceData.Config);

                /* Year Album Thread*/
                ReadThreadData(serviceData.Config);

                /* Year Album Control */
                ReadControlData(serviceData.Config);

                /* Year Album Edit */
                ReadEditData(serviceData.Config);

                /* Year Album Debug */
                ReadDebugData(serviceData.Config);

                // Proxy
                ReadProxyData(serviceData.CommonData);

                // A new MyPhotoBox is created on every Read, so values from an earlier read are
                // not carried over. ReadIPSInfo fills the retry count, the timeouts and the order addresses.
                serviceData.CommonData.MyPhotoBox = new MyPhotoBox();
                // IPS
                ReadIPSInfo(serviceData.CommonData.MyPhotoBox, serviceData.CommonData.ConfigCategoryList);

                // ProductID
                ReadProductIDList(serviceData.CommonData);

                // An empty list would mean no A4 or A5 subkey was found, but ReadContentsInfo
                // already throws in that case. The guard only keeps the indexer from running on an
                // empty list.
                if (serviceData.CommonData.ConfigCategoryList.Count > 0)
                {
                    // From here on, the first category read is the selected one.
                    // CreateControllerInitializeData copies its spine widths and setup parameters.
                    serviceData.Config.SelectedConfigCateogory = serviceData.CommonData.ConfigCategoryList[0];
                }

                // AutoSave読み込み
                ReadAutoSave(serviceData.Config);

                // URL
                ReadURL(serviceData.Config);

                // AvailavilityPeriod
                ReadAvailablePeriod(serviceData.Config);

                // IO
                ReadIO(serviceData.Config);

                // Font DateTime
                ReadFontDateTime(serviceData.Config);

                //  Year Album(ルート)
                ReadRoot(serviceData.Config);

                // IOキャッシュ利用先情報
                ReadIOCashFolderPath(serviceData.Config);

                // OSSライセンスファイル情報
                ReadOSSLicense(serviceData.Config);

                // 不変フォルダ、属性情報
                ReadIgnoreFolderData(serviceData.Config);

                // 主人公最大人数、設定可能人数
                ReadMainPersonInfo(serviceData.Config);
            }
            catch (ServiceAppException)
            {
                // The helpers without their own catch, such as ReadImageData and ReadFontData,
                // rely on this method. Their parse and cast errors arrive here and are wrapped
                // below.
                throw;
            }
            catch (Exception e)
            {
                // Everything that is not already a ServiceAppException is wrapped with
                // ErrorCode.NONE.
                string message = "Read error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
            // Read either returns true or throws, so callers never see false.
            return true;
        }

        /// <summary>サブキー習得。
        /// </summary>
        /// <param name="registryPath">レジストリ格納先</param>
        /// <returns></returns>
        private string[] GetSubKeys(string registryPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            // Exceptions from ReadSubKey other than ServiceAppException are wrapped below.
            try
            {
                // Subkeys are always read from HKLM, where the product contents live.
                return RegistryController.ReadSubKey(AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE, registryPath);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception e)
            {
                string message = "GetSubKeys error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>インディビスアル設定ファイルからの設定値を読み込む。
        /// </summary>
        /// <param name="filepath">設定ファイルのパス</param>
        /// <returns></returns>
        private IndividualSetupParam ReadIndiviaualSetupDataFromIniFile(string filepath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            // Each call builds a new object, so the DSC and Monitor entries never share an
            // instance.
            IndividualSetupParam dscIndividualSetupParam = null;

            try
            {
                dscIndividualSetupParam = new IndividualSetupParam();

                // A missing file is fatal. Every key below is also required, so one absent or
                // non-numeric value throws and stops the whole read.
                if (!File.Exists(filepath))
                {
                    // The message includes the full path, so the log shows which setup number and
                    // which folder are missing.
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILE_NOT_FOUND,
                        string.Format(@"IndivisualSetupFile({0}) not found.", filepath));
                }

                // The first fifteen fields come from the ColorDCMY section and the last from
                // HyperSharpness. Each goes through ReadIndiviaualSetupDataValue, which throws on
                // an empty or non-integer value.
                dscIndividualSetupParam.Dc = ReadIndiviaualSetupDataValue("ColorDCMY", "Dc", filepath);
                dscIndividualSetupParam.Dm = ReadIndiviaualSetupDataValue("ColorDCMY", "Dm", filepath);
                dscIndividualSetupParam.Dy = ReadIndiviaualSetupDataValue("ColorDCMY", "Dy", filepath);
                dscIndividualSetupParam.C = ReadIndiviaualSetupDataValue("ColorDCMY", "C", filepath);
                dscIndividualSetupParam.M = ReadIndiviaualSetupDataValue("ColorDCMY", "M", filepath);
                dscIndividualSetupParam.Y = ReadIndiviaualSetupDataValue("ColorDCMY", "Y", filepath);
                // The ini key names use underscores, as in Bln_C, while the property names do not.
                dscIndividualSetupParam.BlnC = ReadIndiviaualSetupDataValue("ColorDCMY", "Bln_C", filepath);
                dscIndividualSetupParam.BlnM = ReadIndiviaualSetupDataValue("ColorDCMY", "Bln_M", filepath);
                dscIndividualSetupParam.BlnY = ReadIndiviaualSetupDataValue("ColorDCMY", "Bln_Y", filepath);
                dscIndividualSetupParam.KeyStepDc = ReadIndiviaualSetupDataValue("ColorDCMY", "KeyStepDc", filepath);
                dscIndividualSetupParam.KeyStepDm = ReadIndiviaualSetupDataValue("ColorDCMY", "KeyStepDm", filepath);
                dscIndividualSetupParam.KeyStepDy = ReadIndiviaualSetupDataValue("ColorDCMY", "KeyStepDy", filepath);
                dscIndividualSetupParam.KeyStepC = ReadIndiviaualSetupDataValue("ColorDCMY", "KeyStepC", filepath);
                dscIndividualSetupParam.KeyStepM = ReadIndiviaualSetupDataValue("ColorDCMY", "KeyStepM", filepath);
                dscIndividualSetupParam.KeyStepY = ReadIndiviaualSetupDataValue("ColorDCMY", "KeyStepY", filepath);
                // The Sharpness key of the HyperSharpness section feeds SharpnessPower.
                dscIndividualSetupParam.SharpnessPower = ReadIndiviaualSetupDataValue("HyperSharpness", "Sharpness", filepath);

                return dscIndividualSetupParam;
            }
            finally
            {
                // This method has no catch, so a missing file or bad value reaches
                // ReadIndiviaualSetupData and then ReadContentsInfo, which wraps it.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>インディビスアル設定値を取得する。
        /// </summary>
        /// <param name="section">取得するセクション</param>
        /// <param name="key">取得するキー名</param>
        /// <param name="filePath">設定値の保存されているファイルのパス</param>
        /// <returns></returns>
        private int ReadIndiviaualSetupDataValue(string section, string key, string filePath)
        {
            // Stays 0 only until the parse below. Every failure path throws, so 0 is never
            // returned as a fallback.
            int value = 0;
            string readValue = null;
            string[] retStrArray = null;

            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            // When the key is missing, the empty default is returned, and the check below treats
            // that the same as an empty value.
            IniFileController.ReadPrivateProfileString(section, key, string.Empty, ref readValue, filePath);

            // The comparison is by string content, so only a value that is exactly empty fails
            // here. A value made only of spaces passes and then fails in TryParse.
            if (string.Empty == readValue)
            {
                throw new ServiceAppException(
                    Errorlevel.CRITICAL,
                    ErrorCode.FILE_READ_FAILED,
                    string.Format("Failed load IndivisualSetupData({0}) Section:{1} Key:{2}).",
                        filePath, section, key));
            }

            // Only the first comma-separated field is used. For example, "12,5" gives 12 and the
            // rest is ignored.
            retStrArray = readValue.Split(',');

            // int.TryParse with default styles accepts surrounding white space and a leading sign.
            // For example, " -3,7" gives -3.
            if (false == int.TryParse(retStrArray[0], out value))
            {
                throw new ServiceAppException(
                    Errorlevel.CRITICAL,
                    ErrorCode.FILE_READ_FAILED,
                    string.Format("Invalid Number Format IndivisualSetupData({0}) Section:{1} Key:{2}).",
                        filePath, section, key));
            }

            // The exit log is written only on success, because this method has no finally. An
            // exception skips it.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);

            return value;
        }

        /// <summary>読取画像検知レジストリ
        /// </summary>
        /// <param name="config">config</param>
        private void ReadImageData(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // obj is shared by all the reads below, so each check tests ret together with the
                // result of the cast.
                object obj = null;
                bool ret = false;
                // 下限画像サイズ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_SIZE_MIN, RegistryValueKind.MultiString, ref obj);
                // The as cast gives null when the value is not a string array. The check treats
                // that the same as a missing value.
                string[] imageSizeMin = obj as string[];
                if (!ret || imageSizeMin == null || imageSizeMin.Length != 2)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "SizeMin Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "SizeMin Not Found");
                }

                // Exactly two entries are required. int.Parse throws on any entry that is not a
                // number, and that ends the whole Read.
                global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.MinImageSize = new Size(int.Parse(imageSizeMin[0]), int.Parse(imageSizeMin[1]));

                // 上限画像サイズ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_SIZE_MAX, RegistryValueKind.MultiString, ref obj);
                string[] imageSizeMax = obj as string[];
                if (!ret || imageSizeMax == null || imageSizeMax.Length != 2)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "SizeMax Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "SizeMax Not Found");
                }

                // For example, entries "4000" and "3000" give Size(4000, 3000), with the first
                // entry as the width.
                global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.MaxImageSize = new Size(int.Parse(imageSizeMax[0]), int.Parse(imageSizeMax[1]));

                // アスペクト比
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_ASPECT, RegistryValueKind.MultiString, ref obj);
                // A value with one or three entries is rejected just like a missing one.
                string[] aspect = obj as string[];
                if (!ret || aspect == null || aspect.Length != 2)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Aspect Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Aspect Not Found");
                }

                // The ratio is the second field divided by the first. For example, "4" and "3"
                // give 0.75. A first field of 0 gives infinity or NaN from double division, not an
                // exception.
                global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.AspectImage = double.Parse(aspect[1]) / double.Parse(aspect[0]);

                // 拡張子
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_EXTENSION, RegistryValueKind.MultiString, ref obj);
                string[] extension = obj as string[];
                // Extensions need only one or more entries. Their format is not checked, and the
                // array is stored as read.
                if (!ret || extension == null || extension.Length == 0)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Extension Not Found.");
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Extension Not Found");
                }

                global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.ExtensionsImage = extension;

                // バイト数（画像ファイルパスの最大容量）
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_FILEPATH_BYTECOUNT, RegistryValueKind.DWord, ref obj);
                if (!ret || obj == null)
                {
                    // 160 is used when the value is absent. A stored DWORD is read as unsigned and
                    // cast to int, so values above int.MaxValue become negative.
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.FilePathByteCount = 160; // 初期値
                }
                else
                {
                    UInt32 filePathByteCount = UInt32.Parse(obj.ToString());
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.FilePathByteCount = (int)filePathByteCount;
                }

                // 画像サイズ変更時の補間方法（InterpolationModeの値 1～6）
                uint retVal = (uint)InterpolationMode.HighQualityBicubic;
                // The default HighQualityBicubic is the enum value 7. Writing 7 therefore lands in
                // the default branch below and still gives the same mode.
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_RESIZE_MODE, RegistryValueKind.DWord, ref obj);
                if (!ret || obj == null)
                {
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.InterpolationMode = InterpolationMode.HighQualityBicubic; // 初期値
                }
                else
                {
                    retVal = UInt32.Parse(obj.ToString());
                    // 範囲外の値だったら初期値を使用
                    switch (retVal)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            // Each listed number is cast straight to the InterpolationMode member
                            // with that value.
                            global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.InterpolationMode = (InterpolationMode)retVal;
                            break;
                        default:
                            // Zero and anything above 6 end here.
                            global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.InterpolationMode = InterpolationMode.HighQualityBicubic; // 初期値
                            break;
                    }
                }

                // 除外読み込
                string[] filterString = null;
                // For each skip value, the as cast gives null for anything that is not a string
                // array. That list then stays null.
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_SKIP_CONDITION, RegistryValueKind.String, ref obj);
                if (ret && obj != null)
                {
                    filterString = obj as string[];
                }

                // The folder and file settings are read the same way and are matched to the
                // conditions by index below.
                string[] folderFiterSetting = null;
                ret = RegistryController.ReadData(AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_SKIP_FOLDER, RegistryValueKind.String, ref obj);
                if (ret && obj != null)
                {
                    folderFiterSetting = obj as string[];
                }

                string[] fileFiterSetting = null;
                ret = RegistryController.ReadData(AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_SKIP_FILE, RegistryValueKind.String, ref obj);
                if (ret && obj != null)
                {
                    fileFiterSetting = obj as string[];
                }

                // Both filter lists are assigned empty before being filled, so the config holds
                // non-null lists even when no skip condition is set.
                List<KeyValuePair<string, string[]>> folderFilter = new List<KeyValuePair<string, string[]>>();
                List<KeyValuePair<string, string[]>> fileFilter = new List<KeyValuePair<string, string[]>>();

                // These empty lists are handed to the config first and filled in place, so the
                // config sees the pairs added by the loop.
                global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.SkipReadFolderCondition = folderFilter;
                global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.SkipReadFileCondition = fileFilter;

                // SkipCondition, SkipFolder and SkipFile are matched by index, so all three must
                // have the same length. For example, condition i is paired with folder setting i,
                // split on commas.
                if (filterString != null && filterString.Length > 0)
                {
                    // For example, three conditions with only two folder settings stops the whole
                    // read with FILEIO_FAILED.
                    if (filterString.Length != folderFiterSetting.Length
                        || filterString.Length != fileFiterSetting.Length)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Image Skip is invalid value.");
                        throw new ServiceAppException(
                            Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                            "Image Skip is invalid value");
                    }

                    int length = filterString.Length;
                    // Index i selects the condition and its folder and file settings together.
                    for (int i = 0; i < length; ++i)
                    {
                        string condtionStr = filterString[i];
                        // An empty condition skips its index entirely, including the folder and
                        // file settings at the same position.
                        if (string.IsNullOrEmpty(condtionStr))
                        {
                            continue;
                        }

                        // create 除外フォルダ条件KeyValuePair
                        string setting = folderFiterSetting[i];
                        // A blank or whitespace-only setting adds no pair, so a condition may have
                        // only a folder rule, only a file rule, or neither.
                        if (!string.IsNullOrEmpty(setting) && setting.Trim().Length > 0)
                        {
                            // For example, folder setting "1,3" for condition C adds the pair (C,
                            // ["1", "3"]). The parts stay strings and are not parsed here.
                            string[] stNumbers = setting.Split(',');
                            folderFilter.Add(new KeyValuePair<string, string[]>(condtionStr, stNumbers));
                        }

                        // create 除外ファイル条件KeyValuePair
                        setting = fileFiterSetting[i];
                        // The file rule for a condition is built independently of its folder rule,
                        // with the same blank check.
                        if (!string.IsNullOrEmpty(setting) && setting.Trim().Length > 0)
                        {
                            string[] stfNumbers = setting.Split(',');
                            fileFilter.Add(new KeyValuePair<string, string[]>(condtionStr, stfNumbers));
                        }
                    }
                }

                // 拡張子変更
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_RENAME_EXTENSION, RegistryValueKind.MultiString, ref obj);
                // Each entry must have the form "from|to", for example ".jpeg|.jpg", split into
                // exactly two parts. Empty entries are skipped, and any other shape throws. An
                // absent value leaves RenameExtension null rather than an empty list.
                imageSizeMin = obj as string[];
                // The variable imageSizeMin is reused here to hold the rename list.
                if (!ret || imageSizeMin == null || imageSizeMin.Length == 0)
                {
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RenameExtension = null; // 初期値
                }
                else
                {
                    // The capacity counts empty entries too, even though the loop skips them.
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RenameExtension = new List<string[]>(imageSizeMin.Length);
                    foreach (string v in imageSizeMin)
                    {
                        if (string.IsNullOrEmpty(v))
                        {
                            continue;
                        }
                        // Split keeps empty parts, so "|.jpg" gives two parts and is accepted with
                        // an empty source extension.
                        string[] renameExtension = v.Split('|');
                        if (renameExtension.Length != 2)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Image RenameExtension is invalid value.");
                            throw new ServiceAppException(
                                Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Image RenameExtension is invalid value");
                        }

                        // Entries are kept in registry order.
                        global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RenameExtension.Add(renameExtension);
                    }
                }

                // 最大読み込み可能画像枚数
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_MAX_READ_IMAGE_NUM, RegistryValueKind.DWord, ref obj);
                if (!ret || obj == null)
                {
                    // 10000 images is the default when the value is absent.
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.MaxReadImageNum = 10000; // 初期値
                }
                else
                {
                    // Parsed through the value's text. Zero is accepted and stored as it is.
                    UInt32 maxImageNum = UInt32.Parse(obj.ToString());
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.MaxReadImageNum = (int)maxImageNum;
                }

                // 1ファイルあたり平均ファイルサイズ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_ROUGH_IMAGE_FILE_SIZE_PER_FILE, RegistryValueKind.DWord, ref obj);
                if (!ret || obj == null)
                {
                    // The registry stores megabytes and the config holds bytes. For example, 10
                    // gives 10 × 1024 × 1024 = 10485760, which is also the default.
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RoughImageFileSizePerFile = 10485760L; // 初期値
                }
                else
                {
                    // The uint is widened to long before the multiplication, so even the largest
                    // DWORD times 1048576 fits without overflow.
                    uint fileSize = UInt32.Parse(obj.ToString());
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RoughImageFileSizePerFile = (long)fileSize * 1024L * 1024L;
                }

                // テンポラリファイル上限値
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, IMAGE_TEMPORARY_FILE_SIZE, RegistryValueKind.DWord, ref obj);
                if (!ret || obj == null)
                {
                    // The default is 2200 MB expressed in bytes (2200 × 1048576 = 2306867200). The
                    // registry value is in MB and is converted the same way.
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.TemporaryFileSize = 2306867200L; // 初期値
                }
                else
                {
                    // Uses the same megabyte-to-byte conversion as the per-file size. For example,
                    // 500 gives 524288000 bytes.
                    uint fileSize = UInt32.Parse(obj.ToString());
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.TemporaryFileSize = (long)fileSize * 1024L * 1024L;
                }

                // 候補サムネイルサムネイルのキャッシュ数
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Image, CANDIDATE_THUMNAIL_CACHE_NUM, RegistryValueKind.DWord, ref obj);
                if (!ret || obj == null)
                {
                    // Unlike the size values above, a missing cache count is logged as a warning
                    // before the default is used.
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "CandidateThumnailCacheNum Read Failed.");
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.CandidateThumnailCacheNum = 200; // 初期値
                }
                else
                {
                    int num;
                    bool pass = int.TryParse(obj.ToString(), out num);
                    // A negative or unparsable count falls back to 200 with a warning. Zero is
                    // accepted.
                    if (!pass || 0 > num)
                    {
                        // The warning shows the raw registry text, so a bad entry can be found
                        // from the log.
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Invalid CandidateThumnailCacheNum[{0}].", obj.ToString()));
                        num = 200;
                    }
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.CandidateThumnailCacheNum = num;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>フォント情報レジストリ読み
        /// </summary>
        /// <param name="config">config</param>
        private void ReadFontData(YearAlbum.Model.YAConfig config)
        {
            // This method has no catch. Parse errors and the thrown ServiceAppException go
            // straight to Read.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Edit画面
                object obj = null;
                bool ret = false;
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    FontEdit, FONT_SELECTABLE, RegistryValueKind.MultiString, ref obj);
                string[] fontSettingStrs = obj as string[];
                // A missing or empty list of selectable fonts is fatal, as is a missing
                // display-name list below.
                if (!ret || fontSettingStrs == null || fontSettingStrs.Length == 0)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Edit SlectableFont Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Edit SlectableFont Not Found");
                }

                // Both lists are cut to 14 entries before their lengths are compared. A name list
                // and a display list that are both longer than 14 therefore still match after
                // trimming.
                CheckFontMaxCount(ref fontSettingStrs, "FontNameEditFont");

                // The array stored here is the trimmed one returned through ref.
                config.FontNameEditFont = fontSettingStrs;

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    FontEdit, FONT_SELECTABLE_DISPLAYNAME, RegistryValueKind.MultiString, ref obj);
                fontSettingStrs = obj as string[];
                if (!ret || fontSettingStrs == null || fontSettingStrs.Length == 0)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Edit SlectableDisplayFont Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Edit SlectableDisplayFont Not Found");
                }

                // The display-name list is trimmed with the same limit before the length
                // comparison.
                CheckFontMaxCount(ref fontSettingStrs, "DisplayFontNameEditFont");

                config.DisplayFontNameEditFont = fontSettingStrs;

                // Font names and display names are paired by index, so the two lists must have the
                // same length.
                if (config.DisplayFontNameEditFont.Length != config.FontNameEditFont.Length)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "The Number Of SlectableDisplayFont Does Not Match With The Number Of SlectableFont.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "The Number Of SlectableDisplayFont Does Not Match With The Number Of SlectableFont");
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    FontEdit, FONT_SIZE, RegistryValueKind.DWord, ref obj);
                // Unlike the other reads, the font size check looks only at ret. A successful read
                // with a null value fails in obj.ToString().
                if (!ret)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Edit Font Size Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Edit Font Size Not Found");
                }
                // For example, a stored DWORD 24 becomes FontSizeEditFont 24. The text of the
                // value is parsed, so a negative boxed number would not parse as UInt32.
                UInt32 fontSize = UInt32.Parse(obj.ToString());
                config.FontSizeEditFont = fontSize;

                // Edit画面 フォント色
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    FontEdit, FONT_COLOR, RegistryValueKind.MultiString, ref obj);
                fontSettingStrs = obj as string[];
                // Unlike the font lists, an empty colour list passes this check and gives an empty
                // dictionary.
                if (!ret || fontSettingStrs == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Edit Font Color Not Found.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Edit Font Color Not Found.");
                }

                // The keys are the colours and the values are their labels, so two labels for one
                // colour cannot coexist.
                Dictionary<Color, string> d = new Dictionary<Color, string>();
                foreach (string fontSettingColor in fontSettingStrs)
                {
                    // Each entry has the form "A R G B label", with alpha first, as Color.FromArgb
                    // expects. For example, "255 0 0 0 Black". Entries without exactly five
                    // space-separated parts are ignored. The same colour given twice makes
                    // Dictionary.Add throw.
                    string[] continetColor = fontSettingColor.Split(' ');
                    // Split(' ') does not merge spaces. Two spaces in a row, or a label that
                    // itself contains a space, give a part count other than five, and the entry is
                    // skipped.
                    if (continetColor != null && continetColor.Length == 5)
                    {
                        // Color.FromArgb throws for any component outside 0 to 255. That exception
                        // ends the whole read.
                        d.Add(Color.FromArgb(int.Parse(continetColor[0]), int.Parse(continetColor[1]),
                            int.Parse(continetColor[2]), int.Parse(continetColor[3])), continetColor[4]);
                    }
                }

                // The dictionary replaces the previous one entirely, even when it is empty.
                config.FontColorEdit = d;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>デバッグ関係
        /// </summary>
        /// <param name="config">config</param>
        private void ReadDebugData(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Year Album Debug
                object obj = null;
                // The flags below are independent, so one missing flag does not affect the others.
                bool ret = false;
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Debug, DEBUG_ISPNSCHECK, RegistryValueKind.DWord, ref obj);
                // Each debug flag is true only when its value is exactly 1. A missing value leaves
                // the config's existing value in place.
                if (ret)
                {
                    // The value is parsed through its text form, so a read that succeeds with a
                    // null value would fail at ToString.
                    UInt32 isPnsUsbCheck = UInt32.Parse(obj.ToString());
                    config.IsPNSUSBCheck = (isPnsUsbCheck == 1);
                }

                // LaboSystemInstallCheck
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Debug, DEBUG_ISLABOSYSTEMCHECK, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    UInt32 isLaboSystemInstallCheck = UInt32.Parse(obj.ToString());
                    config.IsLaboSystemInstallCheck = (isLaboSystemInstallCheck == 1);
                }

                // HasCaption
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Debug, DEBUG_HASCAPTION, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    UInt32 hasCaption = UInt32.Parse(obj.ToString());
                    config.HasCaption = (hasCaption == 1);
                }

                // スコア表示
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Debug, DEBUG_SHOW_RECOMMEND_SCORE, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    UInt32 isShowRecommendScore = UInt32.Parse(obj.ToString());
                    config.IsShowRecommendScore = (isShowRecommendScore == 1);
                }

                // DSC_読みとり先ローカルフォルダ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Debug, DEBUG_READABLE_LOCAL_FONDER, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    UInt32 readableLocalFolder = UInt32.Parse(obj.ToString());
                    config.ReadableLocalFolder = (readableLocalFolder == 1);
                }

                // 余白・割付情報 IO
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Debug, "IO", RegistryValueKind.DWord, ref obj);
                // "IO" here is a value name under the Debug key. It is not the IO key path used by
                // ReadIO.
                if (ret)
                {
                    UInt32 showLayoutPageInfo = UInt32.Parse(obj.ToString());
                    config.ShowLayoutPageInfo = (showLayoutPageInfo == 1);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>操作関係
        /// </summary>
        /// <param name="config">config</param>
        private void ReadControlData(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Year Album Control
                object obj = null;
                bool ret = false;
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppControl, "SpinButtonInterval", RegistryValueKind.DWord, ref obj);
                // SpinButtonInterval goes to the Config of ServiceData's CommonData and is left
                // unchanged when absent.
                if (ret)
                {
                    global::YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.RepeatButtonInterval = int.Parse(obj.ToString());
                }

                // ポップアップフェードスピード
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppControl, POPUP_FADE_SPEED, RegistryValueKind.DWord, ref obj);
                // A missing PopupFadeSpeed falls back to 500. This goes into the shared CommonData
                // singleton, not into the config passed in.
                if (!ret)
                {
                    ServiceApp.Common.Data.CommonData.GetInstance().Config.PopupFadeSpeed = 500;
                }
                else
                {
                    UInt32 popupFadeSpeed = UInt32.Parse(obj.ToString());
                    // A stored value replaces the 500 default. Zero is accepted.
                    ServiceApp.Common.Data.CommonData.GetInstance().Config.PopupFadeSpeed = popupFadeSpeed;
                }

                // ボタン押下音鳴動の可否
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppControl, CONTROL_BUTTON_SE, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    // Any non-zero DWORD turns the button sound on. The unboxing cast requires the
                    // value to come back as an int.
                    config.SetIsPlaySound(SoundType.button_se,
                        ((int)obj != 0) ? true : false);
                }

                // フラッシュクオリティ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppControl, "FlashQuality", RegistryValueKind.String, ref obj);
                if (ret)
                {
                    // FlashQuality is stored as a string. A non-numeric value makes int.Parse
                    // throw, and since this method has no catch, Read wraps the exception.
                    config.FlashQuality = int.Parse(obj.ToString());
                }

                // iPhone読み取り可能かレジストリ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppControl, IPHONE_READ_ENABLED, RegistryValueKind.DWord, ref obj);
                if (!ret)
                {
                    // A missing value disables iPhone reading, so the feature is off unless the
                    // registry turns it on.
                    config.iPhoneReadEnabled = 0;
                }
                else
                {
                    // Only 1 enables iPhone reading. Any other number is stored as 0.
                    config.iPhoneReadEnabled = (int.Parse(obj.ToString()) == 1) ? 1 : 0;
                }

                // フレーム回転ボタンフラグ
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppControl, FRAME_ROTATE_BUTTON_VISIBLE, RegistryValueKind.DWord, ref obj);
                if (!ret)
                {
                    // The rotate button is hidden unless the value is present and equals 1.
                    config.FrameRotateButtonVisible = false;
                }
                else
                {
                    config.FrameRotateButtonVisible = (int.Parse(obj.ToString()) == 1) ? true : false;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>編集画面関係
        /// </summary>
        /// <param name="config">config</param>
        private void ReadEditData(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Edit画面
                object obj = null;
                bool ret = false;
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_THRESHOLD_RECOMMENDED, RegistryValueKind.String, ref obj);
                // The as cast gives null for a non-string value, and double.Parse then throws on
                // null.
                string thresholdStr = obj as string;
                if (ret)
                {
                    // The threshold is stored as a string, and double.Parse uses the current
                    // culture. For example, "0.8" in a culture with a decimal comma fails to
                    // parse.
                    config.RecommendedThreshold = double.Parse(thresholdStr);
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_STAMP_MARGIN, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    // A missing value leaves StampMargin at whatever the config already holds. The
                    // same applies to every step below.
                    config.StampMargin = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_STAMP_MOVE_STEP, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    config.StampMoveStep = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_STAMP_ZOOM_STEP, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    config.StampZoomStep = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_TEXT_MARGIN, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    // TextMargin feeds CommentMargin, which CreateControllerInitializeData later
                    // copies to CommonData.CommentMargin.
                    config.CommentMargin = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_TEXT_MOVE_STEP, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    // TextMoveStep is stored under the Comment name in the config, while
                    // TextZoomStep keeps the Text name.
                    config.CommentMoveStep = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_TEXT_ZOOM_STEP, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    config.TextZoomStep = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_TRIMMING_MOVE_STEP, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    // The move step is an integer DWORD, while the trimming zoom step that follows
                    // is a string holding a double.
                    config.TrimmingMoveStep = int.Parse(obj.ToString());
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_TRIMMING_ZOOM_STEP, RegistryValueKind.String, ref obj);
                if (ret)
                {
                    // The zoom step is a string holding a double, unlike the integer steps above,
                    // which are DWORDs.
                    config.ZoomStep = double.Parse(obj as string);
                }

                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    AppEdit, EDIT_FRAME_MARGIN_ALLOWABLE_VALUE, RegistryValueKind.DWord, ref obj);
                if (ret)
                {
                    // Parsed like the other DWORD steps, through the text of the value.
                    config.FrameMarginAllowableValue = int.Parse(obj.ToString());
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>スレッド関係
        /// </summary>
        /// <param name="config">config</param>
        private void ReadThreadData(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // レジストリ読み出し
                object obj = null;
                bool ret = false;

                // サムネイル読込スレッド優先度
                ret = RegistryController.ReadData(
                    AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Thread, THREAD_THUMREAD, RegistryValueKind.DWord, ref obj);
                // If the value is missing, the thumbnail thread runs at Lowest priority.
                if (!ret)
                {
                    config.ThumbReadThreadPriority = ThreadPriority.Lowest; // 初期値
                }
                else
                {
                    // For example, 3 gives AboveNormal, while 9 falls back to Lowest inside
                    // ConvertThreadPriority.
                    UInt32 threadPriority = UInt32.Parse(obj.ToString());
                    config.ThumbReadThreadPriority = ConvertThreadPriority(threadPriority);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }
        /// <summary>スレッド優先度の変換処理
        /// </summary>
        /// <param name="value">レジストリのスレッド優先度値</param>
        /// <returns>変換後値</returns>
        private ThreadPriority ConvertThreadPriority(UInt32 value)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Lowest is both the starting value and the result for any unmapped number, so the
                // method never throws on its input.
                ThreadPriority threadPriority = ThreadPriority.Lowest;   // 初期値
                switch (value)
                {
                    case 0:
                        threadPriority = ThreadPriority.Lowest; // レジストリ：0
                        break;
                    case 1:
                        threadPriority = ThreadPriority.BelowNormal; // レジストリ：1
                        break;
                    case 2:
                        threadPriority = ThreadPriority.Normal; // レジストリ：2
                        break;
                    case 3:
                        threadPriority = ThreadPriority.AboveNormal;// レジストリ：3
                        break;
                    case 4:
                        threadPriority = ThreadPriority.Highest;// レジストリ：4
                        break;
                    // Any number above 4 ends here.
                    default:
                        // 想定外の値だった場合
                        threadPriority = ThreadPriority.Lowest;   // 初期値
                        break;
                }
                return threadPriority;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>フォルダ情報取得
        /// </summary>
        /// <param name="commonData">commonData</param>
        /// <param name="config">config</param>
        private void GetPath(CommonData commonData, YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // インストールパスの取得
                commonData.Config.InstallPath = Path.GetDirectoryName(Application.ExecutablePath);
                // For example, an install folder C:\App gives C:\App\SDK-C. The install path is
                // the folder of the running executable.
                config.SDKCInstallFoldr = commonData.Config.InstallPath + "\\" + SDKC_FOLDERNAME;

                // テンポラリパスの取得
                config.TempFoldr = Path.GetTempPath() + TEMP_FOLDERNAME;
                // Path.GetTempPath ends with a separator, so appending the relative temp folder
                // name without one still gives a valid path.
                object obj = null;

                RetailerInfoController retailerInfoController = new RetailerInfoController();
                // The retailer info must be settled here, before any registry path property is
                // used, because all of them include its ID.
                RetailerInfo retailerInfo = retailerInfoController.ReadRetailer();
                // If there is no retailer info or its ID is empty, the fixed ID is used, so the
                // registry root always has a non-empty retailer segment.
                if ((null == retailerInfo) || string.IsNullOrEmpty(retailerInfo.RetailerID))
                {
                    // When no retailer is found, the fixed ID is used, so the paths still resolve
                    // to a known key.
                    _retailerInfo = new RetailerInfo()
                    {
                        RetailerID = "DRAVONOR"
                    };
                }
                else
                {
                    _retailerInfo = retailerInfo;
                }

                // デフォルト保存先パスの取得
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER, DefaultSaveFolder,
                    DEFAULTSAVEFOLDER_PATH, RegistryValueKind.String, ref obj))
                {
                    // A stored folder is taken as written, without checking that it exists.
                    config.DefaultSaveFolder = obj.ToString();
                }
                else
                {
                    // 読み込み失敗
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Read DefaultSaveFolder Error.");
                    // If no saved folder exists, the user's Documents folder is used.
                    // IsSaveFolderChanged is set so the new choice can be written back.
                    config.DefaultSaveFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    // The SaveFolderPath set next receives the SaveData registry key path, not a
                    // folder on disk.
                    config.IsSaveFolderChanged = true;
                }

                // データパスの取得
                config.SaveFolderPath = SaveData;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>システム・コモン情報取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadSystemCommon(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // コモン
                string regServiceCommonPath = SysCommon;
                object obj = null;
                // The timeout is required: a failed read throws FILEIO_FAILED, and this method has
                // no catch of its own, so Read receives it unchanged.
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regServiceCommonPath, COMMON_SCREEN_TIMEOUT, RegistryValueKind.DWord, ref obj))
                {
                    // Convert.ToUInt32 on a null obj gives 0. A read that succeeds with no value
                    // would therefore set a zero timeout.
                    config.Timeout = Convert.ToUInt32(obj);
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read CommonScreenTimeout Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read CommonScreenTimeout Error.");
                }

                string[] warnings;
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                     regServiceCommonPath, COMMON_SMALL_WARNING, RegistryValueKind.String, ref obj))
                {
                    // The value has the form "width height" separated by one space. For example,
                    // "640 480" gives Size(640, 480). Fewer than two parts throws.
                    warnings = obj.ToString().Split(' ');
                    // Split uses one space, so "640  480" with two spaces gives an empty second
                    // part, and int.Parse throws.
                    config.LowResolWarning = new Size(int.Parse(warnings[0]), int.Parse(warnings[1]));
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read SmallWarning Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read SmallWarning Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regServiceCommonPath, COMMON_ASPECT_WARNING, RegistryValueKind.String, ref obj))
                {
                    warnings = obj.ToString().Split(' ');
                    // Same "width height" form as SmallWarning.
                    config.AspectWarningSize = new Size(int.Parse(warnings[0]), int.Parse(warnings[1]));
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read AspectWarning Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read AspectWarning Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regServiceCommonPath, COMMON_ZOOM_RATE_WARNING, RegistryValueKind.DWord, ref obj))
                {
                    // The (int) cast unboxes, so the value must come back as a boxed int, and any
                    // other type throws InvalidCastException.
                    config.PrintScale = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read ZoomRateWarning Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read ZoomRateWarning Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regServiceCommonPath, COMMON_RECOMMEND_MARK_VISIBLE, RegistryValueKind.DWord, ref obj))
                {
                    // RecommendMarkVisible is kept as a number rather than turned into a flag, so
                    // callers decide how to read it.
                    config.RecommendMarkVisible = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read RecommendMarkVisible Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read RecommendMarkVisible Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regServiceCommonPath, COMMON_COMPOSE_MIN_FREE_SPACE, RegistryValueKind.DWord, ref obj))
                {
                    // The value is a DWORD read as int and stored into a long. A missing value
                    // means 0.
                    config.ComposeMinFreeSpace = (int)obj;
                }
                else
                {
                    // 読み込み失敗
                    config.ComposeMinFreeSpace = 0L;
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regServiceCommonPath, COMMON_MEDIA_SELECTION_TYPE, RegistryValueKind.String, ref obj))
                {
                    // The text is parsed with int.Parse, so surrounding spaces are accepted and a
                    // decimal point is not.
                    string str = obj.ToString();
                    // MediaSelectionType is stored as a string. A missing value means 0, and a
                    // non-numeric string throws.
                    config.MediaSelectionType = int.Parse(str);
                }
                else
                {
                    // 読み込み失敗
                    config.MediaSelectionType = 0;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>コンテンツ情報取得
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        private void ReadContentsInfo(YearAlbum.Model.ServiceData serviceData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Both product IDs are looked up in the string table by index. Only subkeys equal
                // to one of them are read below.
                string sampleAlbumA4ProductID = AlroBex.Core.StringTable.GetInstance().GetString(11);
                string sampleAlbumA5ProductID = AlroBex.Core.StringTable.GetInstance().GetString(10);

                // Year Album
                // AppName
                ReadAppName(serviceData.Config);

                // Contents Sub
                string[] subKey = GetSubKeys(Contents);
                // At least one of the two product IDs from the string table must exist as a subkey
                // under Contents. Other subkeys are skipped by the loop below.
                if (!subKey.Contains(sampleAlbumA4ProductID) && !subKey.Contains(sampleAlbumA5ProductID))
                {
                    // The message lists both IDs, so the log shows which names were expected under
                    // Contents.
                    string message = string.Format("ProductID[{0},{1}] not found in Contents Registry", sampleAlbumA4ProductID, sampleAlbumA5ProductID);
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                    throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, message);
                }

                // The list is rebuilt from scratch, so a second call, as from Update, does not add
                // duplicate categories.
                serviceData.CommonData.ConfigCategoryList = new List<ConfigCategory>();

                // For example, subkeys [A4 id, X, A5 id] produce two categories in that order, and
                // ProductId ends up as the A5 id.
                for (int i = 0; i < subKey.Length; i++)
                {
                    if (subKey[i] == sampleAlbumA4ProductID)
                    {
                        // A4
                        ProductId = sampleAlbumA4ProductID;
                    }
                    else if (subKey[i] == sampleAlbumA5ProductID)
                    {
                        // A5
                        ProductId = sampleAlbumA5ProductID;
                    }
                    else
                    {
                        // Subkeys other than the two product IDs are skipped without error.
                        continue;
                    }
                    // This has to come after ProductId is assigned above. ContentsProductId is
                    // built from ProductId, and so are the Display, Image, Price and Product paths
                    // used by the four reads below.
                    string regServicePath = ContentsProductId;
                    object obj = null;
                    // Each product gets a new category object, so the values of one product never
                    // carry over to the next.
                    ConfigCategory cfgCategory = new ConfigCategory();

                    // ConfigCategoryの表示対象フラグ
                    cfgCategory.Visible = true;

                    if (RegistryController.ReadData(
                        RegHKEY.HKEY_LOCAL_MACHINE, regServicePath,
                        PID_DISPLAY_NAME, RegistryValueKind.String, ref obj))
                    {
                        // The display name becomes CategoryName, which Update matches on and
                        // ReadIPSInfo searches for its labels.
                        cfgCategory.CategoryName = obj.ToString();
                    }
                    else
                    {
                        // レジストリにデータがない場合
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read DisplayName Error.");
                        throw new ServiceAppException(
                            Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read DisplayName Error.");
                    }

                    if (RegistryController.ReadData(
                       RegHKEY.HKEY_LOCAL_MACHINE, regServicePath,
                       PID_COMMENT_LIMIT, RegistryValueKind.DWord, ref obj))
                    {
                        // The comment, stamp and output limits are optional, and when absent they
                        // keep the defaults of the new ConfigCategory.
                        cfgCategory.CommentMaxCount = (int)obj;
                    }
                    if (RegistryController.ReadData(
                       RegHKEY.HKEY_LOCAL_MACHINE, regServicePath,
                       PID_STAMP_LIMIT, RegistryValueKind.DWord, ref obj))
                    {
                        cfgCategory.StampMaxCount = (int)obj;
                    }
                    // 出力タイプ
                    if (RegistryController.ReadData(
                       RegHKEY.HKEY_LOCAL_MACHINE, regServicePath,
                       PID_OUTPUT_TYPE, RegistryValueKind.DWord, ref obj))
                    {
                        cfgCategory.OutputType = (int)obj;
                    }

                    // Order matters here. ReadContentsProduct sets PageNumMax, and the SpineWidth
                    // fallback below needs it. ReadContentsImage sets IndivisualSetupValue, and
                    // ReadIndiviaualSetupData uses it to name the ini files.
                    ReadContentsDisplay(serviceData, regServicePath, cfgCategory);
                    // The four reads use paths built from ProductId, not from regServicePath, so
                    // ProductId must already name this product.
                    ReadContentsImage(serviceData, regServicePath, cfgCategory);
                    ReadContentsPrice(serviceData, regServicePath, cfgCategory);
                    // After this call the product values, including PageNumMax, are on cfgCategory
                    // and available to the spine-width code below.
                    ReadContentsProduct(serviceData, regServicePath, cfgCategory);

                    // INIファイルからのインディビスアル設定値読み込み
                    ReadIndiviaualSetupData(cfgCategory);

                    // 小口幅寸法換算
                    object retVal = null;
                    // retVal is a fresh variable, so a value left over from an earlier read cannot
                    // be mistaken for the spine-width list.
                    bool pass = RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE, regServicePath,
                        PID_SPINE_WIDTH, RegistryValueKind.MultiString, ref retVal);
                    string[] spinWidth = retVal as string[];

                    if (pass && spinWidth != null) /* レジストリにデータがない場合は、デフォルト値使用 */
                    {
                        cfgCategory.SpineWidth = new Dictionary<int, int>();
                        int numStart = 0;

                        // Each entry has the form "lastPage,width" and covers the pages from the
                        // end of the previous entry plus one up to lastPage. The first entry
                        // starts at 0. Example: "10,3" and "20,5" give pages 0–10 → 3 and 11–20 →
                        // 5. Entries must be in ascending order, because a repeated page number
                        // makes Dictionary.Add throw. An entry with no comma makes retCont[1]
                        // throw.
                        foreach (string v in spinWidth)
                        {
                            string[] retCont = v.Split(',');
                            // For example, "10,3" gives numEnd 10 and width 3.
                            int numEnd = int.Parse(retCont[0]);
                            int spineSize = int.Parse(retCont[1]);
                            // Both ends of the range are included. An entry whose lastPage is
                            // below numStart adds nothing but still moves numStart to just after
                            // it.
                            for (int continueStart = numStart; continueStart <= numEnd; continueStart++)
                            {
                                cfgCategory.SpineWidth.Add(continueStart, spineSize);
                            }
                            // The next entry starts one page after this one's last page, so
                            // consecutive entries cover the pages without gaps.
                            numStart = numEnd + 1;
                        }
                    }
                    // The default applies only when the value is missing or is not a string array.
                    // It sets width 0 for pages 1 through PageNumMax. If PageNumMax was not in the
                    // registry, it keeps the value ConfigCategory already had.
                    if (spinWidth == null)
                    {
                        cfgCategory.SpineWidth = new Dictionary<int, int>();
                        // The default map starts at page 1, while the parsed form starts at page
                        // 0, so page 0 has an entry only when the registry supplies widths.
                        for (int continueStart = 1; continueStart <= cfgCategory.PageNumMax; continueStart++)
                        {
                            cfgCategory.SpineWidth.Add(continueStart, 0);
                        }
                    }

                    // A category is added only after all of its reads succeed. A failure part-way
                    // throws before the add.
                    serviceData.CommonData.ConfigCategoryList.Add(cfgCategory);
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception e)
            {
                // ServiceAppExceptions pass through the catch above. Only other exceptions are
                // wrapped here with ErrorCode.NONE.
                string message = "ReadContentsInfo error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>コンテンツ・ディスプレイ情報取得
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        /// <param name="regServicePath">regServicePath</param>
        /// <param name="cfgCategory">config</param>
        private void ReadContentsDisplay(YearAlbum.Model.ServiceData serviceData, string regServicePath,
            ConfigCategory cfgCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Contents
                string regPidPath = ContentsDisplay;
                object obj = null;
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, ORDER_CANCEL_TIMEOUT, RegistryValueKind.DWord, ref obj))
                {
                    // OrderCancelTimeout goes on the service-wide Config, not on the category, so
                    // with two products the one read last decides it.
                    serviceData.Config.OrderCancelTimeout = Convert.ToUInt32(obj);
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read OrderCancelTimeout Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read OrderCancelTimeout Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, CORRECTION_BTN_VISIBLE, RegistryValueKind.DWord, ref obj))
                {
                    // CMYDButtonVisible is also service-wide, while the comment, decoration and
                    // price flags below are stored per category.
                    serviceData.Config.CMYDButtonVisible = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read CorrectionButtonVisible Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read CorrectionButtonVisible Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, COMMENT_BTN_VISIBLE, RegistryValueKind.DWord, ref obj))
                {
                    // Stored per category, so each product can show or hide the comment button
                    // independently.
                    cfgCategory.CommentButtonVisible = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read CommentButtonVisible Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read CommentButtonVisible Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, DECORATION_BTN_VISIBLE, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.StampButtonVisible = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read DecorationButtonVisible Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read DecorationButtonVisible Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRICE_VISIBLE, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PriceShowValue = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read Price Visible Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read Price Visible Error.");
                }
            }
            catch (Exception e)
            {
                // Every exception, including the ServiceAppException thrown above, is wrapped
                // again with ErrorCode.NONE. The original is kept as the InnerException.
                string message = "ReadContentsDisplay error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>コンテンツ・イメージ情報取得
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        /// <param name="regServicePath">regServicePath</param>
        /// <param name="cfgCategory">cfgCategory</param>
        private void ReadContentsImage(YearAlbum.Model.ServiceData serviceData, string regServicePath,
            ConfigCategory cfgCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Contents
                string regPidPath = ContentsImage;
                object obj = null;
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, IMAGE_SETUP_TYPE, RegistryValueKind.DWord, ref obj))
                {
                    // This number names the setup files. For example, 2 gives
                    // IndividualSetup\DSC\2.ini and IndividualSetup\Monitor\2.ini under the
                    // startup folder.
                    cfgCategory.IndivisualSetupValue = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read SetupType Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read SetupType Error.");
                }
            }
            catch (Exception e)
            {
                // As in ReadContentsDisplay, the missing-value exception is wrapped again here.
                string message = "ReadContentsImage error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>コンテンツ・価格情報取得
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        /// <param name="regServicePath">regServicePath</param>
        /// <param name="cfgCategory">config</param>
        private void ReadContentsPrice(YearAlbum.Model.ServiceData serviceData, string regServicePath,
            ConfigCategory cfgCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Contents
                string regPidPath = ContentsPrice;
                object obj = null;
                // Convert.ToDecimal on a string uses the current culture, so the decimal separator
                // must match that culture.
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRICE_COMMENT_CHARGE, RegistryValueKind.String, ref obj))
                {
                    // Comment charge and base price are required. Add-on and stamp charges are
                    // optional, and when missing they keep the default of the new ConfigCategory.
                    cfgCategory.CommentCharge = Convert.ToDecimal(obj);
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read CommentCharge Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read CommentCharge Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRICE_BASE_PRICE, RegistryValueKind.String, ref obj))
                {
                    cfgCategory.BasePrice = Convert.ToDecimal(obj);
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read BasePrice Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read BasePrice Error.");
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRICE_ADDON_CHARGE, RegistryValueKind.String, ref obj))
                {
                    // An add-on charge that is present but not numeric still throws, even though a
                    // missing one is allowed.
                    cfgCategory.AddonCharge = Convert.ToDecimal(obj);
                }

                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRICE_STAMP_CHARGE, RegistryValueKind.String, ref obj))
                {
                    cfgCategory.StampCharge = Convert.ToDecimal(obj);
                }
            }
            catch (Exception e)
            {
                // Like the display and image readers, this catch also wraps ServiceAppExceptions.
                string message = "ReadContentsPrice error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>コンテンツ・プロダクト情報取得
        /// </summary>
        /// <param name="serviceData">serviceData</param>
        /// <param name="regServicePath">regServicePath</param>
        /// <param name="cfgCategory">config</param>
        private void ReadContentsProduct(YearAlbum.Model.ServiceData serviceData, string regServicePath,
            ConfigCategory cfgCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // Contents
                string regPidPath = ContentsProduct;
                object obj = null;
                // 標準ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_BASE_PAGE, RegistryValueKind.DWord, ref obj))
                {
                    // The copy limits that follow are required and unboxed the same way as
                    // BasePage.
                    cfgCategory.BasePageNum = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read BasePage Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read BasePage Error.");
                }

                // 最小部数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MIN_COPIES, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.CopyNumMin = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read MinCopies Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read MinCopies Error.");
                }

                // 最大部数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MAX_COPIES, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.CopyNumMax = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read MaxCopies Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read MaxCopies Error.");
                }

                // ページ数最小
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MIN_PAGES, RegistryValueKind.DWord, ref obj))
                {
                    // Page counts, course pages, limits and per-page image counts are optional.
                    // When missing they keep the defaults of the new ConfigCategory.
                    cfgCategory.PageNumMin = (int)obj;
                }
                // ページ数最大
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MAX_PAGES, RegistryValueKind.DWord, ref obj))
                {
                    // PageNumMax also sets the length of the default spine-width map that
                    // ReadContentsInfo builds when no widths are stored.
                    cfgCategory.PageNumMax = (int)obj;
                }

                // コース 1 ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COURSE1_PAGE, RegistryValueKind.DWord, ref obj))
                {
                    // The five course page counts are independent. Any subset may be present.
                    cfgCategory.PageNumCourse1 = (int)obj;
                }

                // コース 2 ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COURSE2_PAGE, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PageNumCourse2 = (int)obj;
                }

                // コース 3 ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COURSE3_PAGE, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PageNumCourse3 = (int)obj;
                }
                // コース 4 ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COURSE4_PAGE, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PageNumCourse4 = (int)obj;
                }

                // コース 5 ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COURSE5_PAGE, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PageNumCourse5 = (int)obj;
                }

                // デザインパターン 表示
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_VISIBLE_DESIGNS, RegistryValueKind.MultiString, ref obj))
                {
                    // Design lists are cast directly. A value that is not a string array throws
                    // InvalidCastException, which is then wrapped as a read error.
                    cfgCategory.DesignVisible = (string[])obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read VisibleDesigns Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read VisibleDesigns Error.");
                }

                // デザインパターン 非表示
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_HIDDEN_DESIGNS, RegistryValueKind.MultiString, ref obj))
                {
                    // The hidden design list is required like the visible one, and an empty
                    // multi-string still counts as present.
                    cfgCategory.DesignHide = (string[])obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read HiddenDesigns Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read HiddenDesigns Error.");
                }

                // ストレージのアップロード可否
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_USE_STORAGE, RegistryValueKind.DWord, ref obj))
                {
                    // UseStorage is required and stored as a number.
                    cfgCategory.UseStorage = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read UseStorage Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,
                        "Read UseStorage Error.");
                }

                // 自動レイアウト１ページあたりの最小画像枚数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_LAYOUT_IMAGE_NUM_MIN, RegistryValueKind.DWord, ref obj))
                {
                    // The three per-page image counts are optional and do not depend on one
                    // another.
                    cfgCategory.MinAutoLayoutImageCountPerPage = (int)obj;
                }
                // 自動レイアウト１ページあたりの最大画像枚数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_LAYOUT_IMAGE_NUM_MAX, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.MaxAutoLayoutImageCountPerPage = (int)obj;
                }
                // １ページあたりの最大画像枚数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_IMAGE_NUM_MAX, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.MaxImageCountPerPage = (int)obj;
                }
                // ページ単位
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_PAGE_UNIT, RegistryValueKind.DWord, ref obj))
                {
                    // PageUnit is optional and keeps the category's default when absent.
                    cfgCategory.PageUnit = (int)obj;
                }
                // ラフレイアウト画像枚数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_LAYOUT_ROUGH_IMAGE_NUM, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.AutolayoutRoughImageNum = (int)obj;
                }

                // 中面デザインパターン 表示
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_VISIBLE_MIDDLE_DESIGNS, RegistryValueKind.MultiString, ref obj))
                {
                    // The middle-page design lists follow the same required-and-cast rule as the
                    // cover design lists.
                    cfgCategory.VisibleMiddlePageDesigns = (string[])obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read VisibleMiddlePageDesigns Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read VisibleMiddlePageDesigns Error.");
                }
                // 中面デザインパターン 非表示
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_HIDDEN_MIDDLE_DESIGNS, RegistryValueKind.MultiString, ref obj))
                {
                    cfgCategory.HiddenMiddlePageDesigns = (string[])obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read HiddenMiddlePageDesigns Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read HiddenMiddlePageDesigns Error.");
                }

                // 可変ページ数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MUTABLE_PAGES, RegistryValueKind.DWord, ref obj))
                {
                    // The mutable page count and the two page-count limits that follow are
                    // optional.
                    cfgCategory.PageNumMutablePages = (int)obj;
                }

                // ページ数下限
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COVER_LOWER_LIMIT, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PageNumLowerLimit = (int)obj;
                }
                // ページ数上限
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_COVER_UPPER_LIMIT, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.PageNumUpperLimit = (int)obj;
                }

                // 所要冊数の下限値
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MIN_VOLUME, RegistryValueKind.DWord, ref obj))
                {
                    // The volume limits are required, and a missing one stops the whole product
                    // read.
                    cfgCategory.MinVolume = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read MinVolume Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read MinVolume Error.");
                }
                // 所要冊数の上限値
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    regPidPath, PRODUCT_MAX_VOLUME, RegistryValueKind.DWord, ref obj))
                {
                    cfgCategory.MaxVolume = (int)obj;
                }
                else
                {
                    // レジストリにデータがない場合
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Read MaxVolume Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "Read MaxVolume Error.");
                }
            }
            catch (ServiceAppException)
            {
                // Unlike the display, image and price readers, this method lets its own
                // ServiceAppException through unchanged.
                throw;
            }
            catch (Exception e)
            {
                string message = "ReadContentsProduct error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>APP名取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadAppName(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // AppName is required. Without it, ReadContentsInfo stops before listing any
                // products.
                if (!RegistryController.ReadData(
                    RegHKEY.HKEY_LOCAL_MACHINE, Contents, APP_NAME, RegistryValueKind.String, ref obj))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "ReadData Error.");
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "ReadData Error");
                }

                // AppName is read from the Contents key itself, not from a product subkey.
                config.ServiceShortName = obj.ToString();
            }
            catch (Exception e)
            {
                // The FILEIO_FAILED exception thrown above is wrapped again here, because this
                // catch takes every exception.
                string message = "ReadAppName error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>インディビスアル設定値読取
        /// </summary>
        /// <param name="configCategory">configCategory</param>
        private void ReadIndiviaualSetupData(ConfigCategory configCategory)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            // Holds the DSC result first and is then reused for the Monitor result.
            IndividualSetupParam setupDataValue = null;

            try
            {
                // The dictionary is new for each call, so each Add puts in a key that is not there
                // yet.
                Dictionary<ConfigCategory.IndivisualType, IndividualSetupParam> individualSetupParams =
                    new Dictionary<ConfigCategory.IndivisualType, IndividualSetupParam>();

                // DSC用インディビスアル設定値読込
                string filepath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,
                    String.Format(INDIVISUAL_SETUP_FILE, configCategory.IndivisualSetupValue));

                // INIファイルから指定設定値読込
                setupDataValue = ReadIndiviaualSetupDataFromIniFile(filepath);

                // The dictionary is assigned after the DSC entry is added and again after the
                // Monitor entry. If the Monitor file fails, the category is left with only the DSC
                // entry before the exception propagates.
                individualSetupParams.Add(ConfigCategory.IndivisualType.DSC, setupDataValue);

                // At this point the category already carries the DSC entry, before the Monitor
                // file is tried.
                configCategory.IndividualSetupParam = individualSetupParams;

                // Monitor用インディビスアル設定値読込
                filepath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,
                    String.Format(INDIVISUAL_SETUP_FILE_MONITOR, configCategory.IndivisualSetupValue));

                // INIファイルから指定設定値読込
                setupDataValue = ReadIndiviaualSetupDataFromIniFile(filepath);

                // The Monitor entry is the one CreateControllerInitializeData shares with the
                // other controllers.
                individualSetupParams.Add(ConfigCategory.IndivisualType.Monitor, setupDataValue);

                // Assigning the same dictionary again changes nothing new, because it was already
                // assigned and has been filled in place.
                configCategory.IndividualSetupParam = individualSetupParams;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>Proxy設定情報の取得
        /// </summary>
        /// <param name="commonData">commonData</param>
        private void ReadProxyData(CommonData commonData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            object obj = null;
            try
            {
                // A new ProxyInfo is built and assigned only at the end, so a failure part-way
                // leaves commonData.Proxy as it was.
                ProxyInfo proxy = new ProxyInfo();

                // 使用フラグ
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER,
                    Proxy, PROXY_USE, RegistryValueKind.DWord, ref obj))
                {
                    // The proxy is used only when the flag is exactly 1. Every field falls back to
                    // empty or 0, so a missing Proxy key means no proxy.
                    if ((int)obj == 1)
                    {
                        // Any value other than 1, including 0, leaves the proxy off.
                        proxy.Use = true;
                    }
                    else
                    {
                        proxy.Use = false;
                    }
                }
                else
                {
                    // 読み込み失敗
                    proxy.Use = false;
                }

                // アドレス
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER,
                    Proxy, PROXY_ADDRESS, RegistryValueKind.String, ref obj))
                {
                    // The string casts throw InvalidCastException for a non-string value, and the
                    // catch below wraps that exception.
                    proxy.Address = (string)obj;
                }
                else
                {
                    // 読み込み失敗
                    proxy.Address = string.Empty;
                }

                // ポート番号
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER,
                    Proxy, PROXY_PORT, RegistryValueKind.DWord, ref obj))
                {
                    // The port is unboxed as int, so a value of another type also ends in the
                    // catch.
                    proxy.Port = (int)obj;
                }
                else
                {
                    // 読み込み失敗
                    proxy.Port = 0;
                }

                // アカウント
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER,
                    Proxy, PROXY_ACCOUNT, RegistryValueKind.String, ref obj))
                {
                    proxy.Account = (string)obj;
                }
                else
                {
                    // 読み込み失敗
                    proxy.Account = string.Empty;
                }

                // パスワード
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER,
                    Proxy, PROXY_PASSWORD, RegistryValueKind.String, ref obj))
                {
                    proxy.Password = (string)obj;
                }
                else
                {
                    // 読み込み失敗
                    proxy.Password = string.Empty;
                }

                // Assigned only after every field is set.
                commonData.Proxy = proxy;
            }
            catch (Exception e)
            {
                string message = "ReadProxyData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>MarketLog情報の取得
        /// </summary>
        /// <param name="commonData">commonData</param>
        public void ReadMarketLogData(CommonData commonData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // 未送信MKLファイルリスト
                if (RegistryController.ReadData(AlroBex.Core.RegHKEY.HKEY_CURRENT_USER,
                    Log, FAILED_MKL_LIST, RegistryValueKind.MultiString, ref obj))
                {
                    // FailedMKLList is per user (HKCU) and mklog is per machine (HKLM). A missing
                    // list becomes an empty array, never null.
                    commonData.FailedMarketLogPathList = (string[])obj;
                }
                else
                {
                    // An empty array is assigned on a failed read, so callers can loop over the
                    // list without a null check.
                    commonData.FailedMarketLogPathList = new string[0];
                    // 読み込み失敗
                    string message = "MarketLog Registry Read Failed.";
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                }
                // MarketLog送信機能有効フラグ
                if (RegistryController.ReadData(AlroBex.Core.RegHKEY.HKEY_LOCAL_MACHINE,
                    Log, MARKETLOG_VALID, RegistryValueKind.DWord, ref obj))
                {
                    // Market log sending is on only for the value 1. A missing value turns it off.
                    if ((int)obj == 1)
                    {
                        // Only the value 1 turns market log sending on.
                        commonData.Config.MarketlogValid = true;
                    }
                    else
                    {
                        commonData.Config.MarketlogValid = false;
                    }
                }
                else
                {
                    // 読み込み失敗
                    commonData.Config.MarketlogValid = false;
                    // A missing flag is logged as an error but does not stop the read.
                    string message = "MarketLog Registry Read Failed.";
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                }
            }
            catch (Exception e)
            {
                string message = "ReadMarketLogData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>MarketLog情報の書き込み。
        /// </summary>
        /// <param name="failedMarketLogDataList">未送信MarketLogのパス一覧</param>
        public void WriteMarketLogData(List<string> failedMarketLogDataList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            // A failed write is only logged. Exceptions, such as one raised by ToArray on a null
            // list, are wrapped and thrown.
            try
            {
                // 未送信、MKLファイルパス書き込み
                if (!RegistryController.WriteData(AlroBex.Core.RegHKEY.HKEY_CURRENT_USER,
                    Log, FAILED_MKL_LIST, RegistryValueKind.MultiString,
                    failedMarketLogDataList.ToArray()))
                {
                    // 書き込み失敗
                    string message = "MarketLog Registry Write Failed.";
                    // The list on disk then keeps its previous content.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                }
            }
            catch (Exception e)
            {
                string message = "WriteMarketLogData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>IPS情報の取得
        /// </summary>
        /// <param name="myPhotoBox">MyPhotoBox</param>
        /// <param name="ConfigCategoryList">ConfigCategoryリスト</param>
        public void ReadIPSInfo(MyPhotoBox myPhotoBox, List<ConfigCategory> ConfigCategoryList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // 再試行回数
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    IPS, RETRY_COUNT, RegistryValueKind.DWord, ref obj))
                {
                    // Retry count and timeout are optional and keep the existing MyPhotoBox values
                    // when missing.
                    myPhotoBox.RetryCount = (int)obj;
                }

                // タイムアウト時間
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    IPS, TIMEOUTTIME, RegistryValueKind.DWord, ref obj))
                {
                    myPhotoBox.TimeoutTime = (int)obj;
                }

                // 注文IF・注文サイトのアドレスとアップロードのタイムアウト時間
                string[] names = { ORDER_IF_ENDPOINT_ADDRESS, ORDER_IF_BASIC_HTTP_BINDING_NAME, ORDER_IF_UPLOAD_ADDRESS,
                    ORDER_IF_UPLOAD_THUMBNAIL_ADDRESS, SPWEB_ENDPOINT_ADDRESS, SPWEB_PREVIEW_ENDPOINT_ADDRESS, UPLOADTIMEOUTTIME };
                // UploadTimeoutTime is read as a DWORD and the other names as strings. Each value
                // found is set on the MyPhotoBox property with the same name.
                foreach (string name in names)
                {
                    if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE, IPS, name,
                        name == UPLOADTIMEOUTTIME ? RegistryValueKind.DWord : RegistryValueKind.String, ref obj))
                    {
                        // SetValue needs obj to be assignable to the property's type. A mismatch
                        // throws ArgumentException, which the outer catch wraps.
                        typeof(MyPhotoBox).GetProperty(name).SetValue(myPhotoBox, obj, null);
                    }
                }

                // IPSのproductIDの取得
                if (null != ConfigCategoryList)
                {
                    // Every category receives the same ten IDs from the IPS key, so the IDs do not
                    // depend on the product subkey.
                    for (int index = 0; index < ConfigCategoryList.Count; index++)
                    {
                        // ConfigCategoryListのnullチェック
                        if (null != ConfigCategoryList[index])
                        {
                            // Every course ID is cleared first, so a value left out of the
                            // registry reads as empty here, not as an old value. All categories
                            // receive the same IPS product IDs.
                            ConfigCategoryList[index].Cource1ProductID = string.Empty;
                            ConfigCategoryList[index].Cource2ProductID = string.Empty;
                            ConfigCategoryList[index].Cource3ProductID = string.Empty;
                            ConfigCategoryList[index].Cource4ProductID = string.Empty;
                            ConfigCategoryList[index].Cource5ProductID = string.Empty;
                            ConfigCategoryList[index].Cource1A4ProductID = string.Empty;
                            ConfigCategoryList[index].Cource2A4ProductID = string.Empty;
                            ConfigCategoryList[index].Cource3A4ProductID = string.Empty;
                            ConfigCategoryList[index].Cource4A4ProductID = string.Empty;
                            ConfigCategoryList[index].Cource5A4ProductID = string.Empty;

                            // Cource1
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID1, RegistryValueKind.String, ref obj))
                            {
                                // A value found replaces the empty string set just above. A
                                // missing one leaves it empty.
                                ConfigCategoryList[index].Cource1ProductID = (string)obj;
                            }

                            // Cource2
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID2, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource2ProductID = (string)obj;
                            }

                            // Cource3
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID3, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource3ProductID = (string)obj;
                            }
                            // Cource4
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID4, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource4ProductID = (string)obj;
                            }
                            // Cource5
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID5, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource5ProductID = (string)obj;
                            }

                            // Cource1A4
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID1A4, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource1A4ProductID = (string)obj;
                            }

                            // Cource2A4
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID2A4, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource2A4ProductID = (string)obj;
                            }

                            // Cource3A4
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID3A4, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource3A4ProductID = (string)obj;
                            }
                            // Cource4A4
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID4A4, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource4A4ProductID = (string)obj;
                            }
                            // Cource5A4
                            if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                                IPS, IPS_PRODUCTID5A4, RegistryValueKind.String, ref obj))
                            {
                                ConfigCategoryList[index].Cource5A4ProductID = (string)obj;
                            }

                            // The two category labels come from the string table. A category whose
                            // name contains the first label needs all five plain course IDs. One
                            // whose name contains the second label needs all five A4 IDs. Other
                            // categories are not checked.
                            string mainPageAttachmentAlbum = AlroBex.Core.StringTable.GetInstance().GetString(8);
                            // Both labels are fetched again for each category, although they do
                            // not change between iterations.
                            string consultation = AlroBex.Core.StringTable.GetInstance().GetString(6);

                            // 主製品
                            if (ConfigCategoryList[index].CategoryName.Contains(mainPageAttachmentAlbum))
                            {
                                // For example, a category whose name contains the first label and
                                // has an empty Course3 ID throws and stops the whole read.
                                if (string.IsNullOrEmpty(ConfigCategoryList[index].Cource1ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource2ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource3ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource4ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource5ProductID))
                                {
                                    throw new ServiceAppException(
                                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "IPS ProductID Read Error");
                                }
                            }
                            // 相談
                            else if (ConfigCategoryList[index].CategoryName.Contains(consultation))
                            {
                                // Checked only when the name does not contain the first label, so
                                // the first label takes priority.
                                if (string.IsNullOrEmpty(ConfigCategoryList[index].Cource1A4ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource2A4ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource3A4ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource4A4ProductID)
                                    || string.IsNullOrEmpty(ConfigCategoryList[index].Cource5A4ProductID))
                                {
                                    throw new ServiceAppException(
                                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED, "IPS ProductID Read Error");
                                }
                            }
                        }
                    }
                }
            }
            catch (ServiceAppException)
            {
                // Missing-ID exceptions pass through unchanged, so the caller sees FILEIO_FAILED.
                throw;
            }
            catch (Exception e)
            {
                string message = "ReadIPSInfo error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>AutoSave情報の取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadAutoSave(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    AutoSave, AUTOSAVE_TIME_LIST, RegistryValueKind.MultiString, ref obj))
                {
                    // The time list is optional and stays unchanged when missing.
                    string[] values = obj as string[];
                    // A new list is built from the array on each read.
                    config.AutoSaveTimeList = values.ToList<string>();
                }

                // 自動保存間隔時間（レジストリ保存）
                if (RegistryController.ReadData(RegHKEY.HKEY_CURRENT_USER,
                    AutoSave, AUTOSAVE_SELECT_TIME, RegistryValueKind.DWord, ref obj))
                {
                    // The selected interval is per user (HKCU), in milliseconds. It defaults to 15
                    // × 60 × 1000 = 900000, and Save writes it back to the same value name.
                    config.SelectAutoSaveTime = (int)obj; // 選択している時間
                }
                else
                {
                    // A per-user value is always set, either the stored one or the 15-minute
                    // default.
                    config.SelectAutoSaveTime = DEFAULT_AUTOSAVE_SELECT_TIME; // 選択している時間、デフォルト値として15分を設定（1000 * 60 * 15 ms）
                }
            }
            catch (Exception e)
            {
                string message = "ReadAutoSaveData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }
        /// <summary> IOキャッシュ利用先フォルダパス読込
        /// </summary>
        /// <param name="config">config</param>
        private void ReadIOCashFolderPath(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // The roaming application data folder of the current user.
                string tmp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);   //アプリケーションデータ　想定　\Roaming
                string pathWithoutVersion = Path.Combine("YearAlbum", "IO");
                // Slot 0 is under the roaming AppData folder, without a version. Slot 1 appends
                // "5.1" to IOCacheFolderPathBase. Both slots must already exist in the array.
                config.IOCacheFolderPaths[0] = Path.Combine(tmp, pathWithoutVersion);
                // IOCacheFolderPathBase must already hold a value when this runs, because
                // Path.Combine throws on null.
                config.IOCacheFolderPaths[1] = Path.Combine(config.IOCacheFolderPathBase, "5.1");
            }
            catch (Exception e)
            {
                string message = "ReadIOCashFolderPath error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>URL情報の取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadURL(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // about
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_ABOUT, RegistryValueKind.String, ref obj))
                {
                    // The first seven URLs are optional and keep the config's existing value when
                    // missing.
                    config.UrlAbout = (string)obj;
                }

                // お知らせ
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_ANNOUNCEMENT, RegistryValueKind.String, ref obj))
                {
                    config.UrlAnnouncement = (string)obj;
                }

                // Flash Player download
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_FLASH, RegistryValueKind.String, ref obj))
                {
                    config.UrlFlashPlayerDownload = (string)obj;
                }

                // How to use
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_HOWTO, RegistryValueKind.String, ref obj))
                {
                    config.UrlHowTo = (string)obj;
                }

                // IPS パスワード再設定
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_IPS_FORGETPASS, RegistryValueKind.String, ref obj))
                {
                    config.UrlIPSForgetPassword = (string)obj;
                }

                // IPS ユーザー登録
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_IPS_REG, RegistryValueKind.String, ref obj))
                {
                    config.UrlIPSRegistorUser = (string)obj;
                }

                // マイフォトボックス ログイン
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_MPB, RegistryValueKind.String, ref obj))
                {
                    config.UrlMyPhotoBox = (string)obj;
                }

                // 写真選びアドバイス
                bool ret = false;
                // For the three advice URLs, an empty string is treated the same as a missing
                // value and is only logged at debug level.
                ret = RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_ADVICE_PICSELECT, RegistryValueKind.String, ref obj);
                // The cast runs before ret is checked. If the read fails, obj still holds the
                // previous read's result, and that value is only ignored because ret is false.
                string regUrl = (string)obj;
                if (!ret || string.IsNullOrEmpty(regUrl))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "URL(PopupGuide_PicSelect) Registry Not Found");
                }
                else
                {
                    // Only a non-empty value replaces the config's URL.
                    config.UrlAdvicePicSelect = regUrl;
                }

                // ページ編集アドバイス
                ret = RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_ADVICE_PAGEEDIT, RegistryValueKind.String, ref obj);
                // Like the picture-selection URL, this cast can throw when the value is not a
                // string.
                regUrl = (string)obj;
                if (!ret || string.IsNullOrEmpty(regUrl))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "URL(PopupGuide_PageEdit) Registry Not Found");
                }
                else
                {
                    config.UrlAdvicePageEdit = regUrl;
                }

                // 主人公の設定ご案内
                ret = RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    URL, URL_MAIN_PERSON, RegistryValueKind.String, ref obj);
                // Same handling as the two advice URLs above.
                regUrl = (string)obj;
                if (!ret || string.IsNullOrEmpty(regUrl))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "URL(WhatMainCharacter) Registry Not Found");
                }
                else
                {
                    config.UrlMainPerson = regUrl;
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception e)
            {
                string message = "ReadURL error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>提供期間情報の取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadAvailablePeriod(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // 使用最終日
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    AvailabilityPeriod, AVAILABLE_PERIOD_MAX_DATE, RegistryValueKind.String, ref obj))
                {
                    // DateTime.Parse uses the current culture. A missing date leaves the config's
                    // existing value.
                    config.AvailabilityPeriodMaxDate = DateTime.Parse((string)obj);
                }

                // 使用開始日
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    AvailabilityPeriod, AVAILABLE_PERIOD_MIN_DATE, RegistryValueKind.String, ref obj))
                {
                    // The start date is read after the end date. The two are independent, and
                    // their order is not checked.
                    config.AvailabilityPeriodMinDate = DateTime.Parse((string)obj);
                }
            }
            catch (Exception e)
            {
                string message = "ReadAvailablePeriod error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>IO情報の取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadIO(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // 画像解析 画像取り込み及び次画面遷移までの時間
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    IO, IO_ANALYZE_PROCESS_TIME, RegistryValueKind.DWord, ref obj))
                {
                    // Both analysis times are optional DWORDs. The IO key also holds the
                    // main-person counts read later.
                    config.AnalyzeProcessTime = (int)obj;
                }

                // 画像取り込みにファイルコピーが伴う場合
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    IO, IO_ANALYZE_PROCESS_TIME_WITH_FILE_COPY, RegistryValueKind.DWord, ref obj))
                {
                    config.AnalyzeProcessTimeWithFileCopy = (int)obj;
                }
            }
            catch (Exception e)
            {
                string message = "ReadIO error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>Year Album情報の取得
        /// YearAlbum直下設置されるレコード情報を取得する。
        /// </summary>
        /// <param name="config">config</param>
        private void ReadRoot(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // Title
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, ROOT_TITLE, RegistryValueKind.String, ref obj))
                {
                    // All root values are optional. ReadRoot runs late in Read, after the category
                    // has been selected.
                    config.WindowTitle = (string)obj;
                }

                // Web_Installer_SoftwareId
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, ROOT_WEB_INSTALLER_SOFTWAREID, RegistryValueKind.String, ref obj))
                {
                    config.Web_Installer_SoftwareId = (string)obj;
                }

                // Web_Installer_Version
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, ROOT_WEB_INSTALLER_VERSION, RegistryValueKind.String, ref obj))
                {
                    config.Web_Installer_Version = (string)obj;
                }

                // Web_Installer_ClientId
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, ROOT_WEB_INSTALLER_CLIENTID, RegistryValueKind.String, ref obj))
                {
                    config.Web_Installer_ClientId = (string)obj;
                }

                // BridgeAppPath
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, ROOT_BRIDGE_APP_PATH, RegistryValueKind.String, ref obj))
                {
                    config.BridgeAppPath = (string)obj;
                }

                // InstallPath
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, ROOT_INSTALL_PATH, RegistryValueKind.String, ref obj))
                {
                    config.YA_Install_Path = (string)obj;
                }

                 // RetailerID
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    YearAlbum, "RetailerID", RegistryValueKind.String, ref obj))
                {
                    // This goes only into config.RetailerID. It does not change _retailerInfo, so
                    // the registry paths keep the retailer ID chosen in GetPath.
                    config.RetailerID = (string)obj;
                }
             }
            catch (Exception e)
            {
                string message = "ReadRoot error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }
        /// <summary>フォント情報の取得（日付）
        /// </summary>
        /// <param name="config">config</param>
        private void ReadFontDateTime(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                //背景色
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    FontDateTime, DATE_TIME_BG_COLOR, RegistryValueKind.MultiString, ref obj))
                {
                    string[] colors = obj as string[];
                    // Colours are stored as four strings in A, R, G, B order. Fewer than four
                    // entries throws.
                    config.FontBgColorDateTime = Color.FromArgb(int.Parse(colors[0])
                        , int.Parse(colors[1]), int.Parse(colors[2]), int.Parse(colors[3]));
                }

                //文字色
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    FontDateTime, DATE_TIME_FONT_COLOR, RegistryValueKind.MultiString, ref obj))
                {
                    string[] colors = obj as string[];
                    // The text colour uses the same four-entry A, R, G, B form as the background
                    // colour.
                    config.FontColorDateTime = Color.FromArgb(int.Parse(colors[0])
                        , int.Parse(colors[1]), int.Parse(colors[2]), int.Parse(colors[3]));
                }

                //文字フォント
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    FontDateTime, DATE_TIME_FONT_NAME, RegistryValueKind.String, ref obj))
                {
                    // The font name is taken as written, without checking that the font is
                    // installed.
                    config.FontNameDateTime = (string)obj;
                }

                //文字サイズ
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    FontDateTime, DATE_TIME_SIZE, RegistryValueKind.DWord, ref obj))
                {
                    // DATE_TIME_SIZE equals FONT_SIZE, so this reads "Size" under Font\DateTime.
                    config.FontSizeDateTime = UInt32.Parse(obj.ToString());
                }

            }
            catch (Exception e)
            {
                string message = "ReadFontDateTime error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>OSSライセンス情報の取得
        /// </summary>
        /// <param name="config">config</param>
        private void ReadOSSLicense(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // ライセンスファイル名
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    License, LICENSE_OSS, RegistryValueKind.String, ref obj))
                {
                    // Only the file name is read here. A missing value leaves OSSLicenseFile
                    // unchanged.
                    config.OSSLicenseFile = (string)obj;
                }

            }
            catch (Exception e)
            {
                string message = "ReadOSSLicense error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>プロダクトID情報の取得
        /// </summary>
        /// <param name="commonData">commonData</param>
        private void ReadProductIDList(CommonData commonData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            try
            {
                // Both lists are required. A failed read is logged first, and the check after each
                // read decides whether to throw.
                object obj = null;
                // A4用プロダクトID
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    IPS, IPS_A4PRODUCTIDLIST, RegistryValueKind.MultiString, ref obj))
                {
                    string[] str = obj as string[];
                    // The list replaces any earlier one when the read succeeds.
                    commonData.A4poductIDList = str.ToList<string>();
                }
                else
                {
                    // 読み込み失敗
                    string message = "A4poductIDList Registry Read Failed.";
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                }

                // A4用のプロダクトIDがない場合
                if (null == commonData.A4poductIDList || 0 == commonData.A4poductIDList.Count)
                {
                    // The check looks at the list on commonData. When the read fails but a
                    // non-empty list from an earlier call is still there, that list is kept and
                    // nothing is thrown.
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,"A4poductIDList Registry Read Failed.");
                }

                // A5用プロダクトID
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE,
                    IPS, IPS_A5PRODUCTIDLIST, RegistryValueKind.MultiString, ref obj))
                {
                    string[] str = obj as string[];
                    // The A5 list follows the same rule as the A4 list.
                    commonData.A5poductIDList = str.ToList<string>();
                }
                else
                {
                    // 読み込み失敗
                    string message = "A5poductIDList Registry Read Failed.";
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                }

                // A5用のプロダクトIDがない場合
                if (null == commonData.A5poductIDList || 0 == commonData.A5poductIDList.Count)
                {
                    // A missing A5 list stops the read even when the A4 list is valid.
                    throw new ServiceAppException(
                        Errorlevel.CRITICAL, ErrorCode.FILEIO_FAILED,"A5poductIDList Registry Read Failed.");
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception e)
            {
                string message = "ReadProductIDList error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.CRITICAL, ErrorCode.NONE, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>不変フォルダ、不変属性情報
        /// </summary>
        /// <param name="config">config</param>
        private void ReadIgnoreFolderData(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            try
            {
                // パスの取得
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable(PROCESSOR_TYPE_WOW64)))
                {
                    // 64bit
                    config.IgnoreFolders.Add(Environment.GetEnvironmentVariable(FOLEDER_NAME_PROGRAMFILES_W6432));
                }
                else
                {
                    // 32bit
                    config.IgnoreFolders.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                }

                // Set only on 64-bit Windows, so on 32-bit systems nothing is added here.
                string programx86 = Environment.GetEnvironmentVariable(FOLEDER_NAME_PROGRAMFILES_X86);
                if (!string.IsNullOrEmpty(programx86))
                {
                    // Entries are added to the config's existing collections, and nothing clears
                    // those collections first.
                    config.IgnoreFolders.Add(programx86);
                }

                // windir gives the Windows folder, which is excluded together with its .old copy.
                string windows = Environment.GetEnvironmentVariable(FOLEDER_NAME_WINDOWS);
                if (!string.IsNullOrEmpty(windows))
                {
                    config.IgnoreFolders.Add(windows);
                    // Both the Windows folder and the same path with ".old" appended are excluded.
                    // For example, C:\Windows and C:\Windows.old.
                    config.IgnoreFolders.Add(windows + FOLEDER_NAME_WINDOWS_OLD);
                }

                // フォルダ属性
                config.IgnoreAttributes.Add(FileAttributes.Hidden);
                // Hidden and system items are both excluded, so a folder with either attribute is
                // skipped.
                config.IgnoreAttributes.Add(FileAttributes.System);

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>主人公の最大人数と設定可能人数のレジストリ読込
        /// </summary>
        /// <param name="config">YAConfig</param>
        private void ReadMainPersonInfo(YearAlbum.Model.YAConfig config)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            object obj = null;
            try
            {
                // 人数読込
                // 主人公最大表示人数
                if (!RegistryController.ReadData(
                    RegHKEY.HKEY_LOCAL_MACHINE,
                    IO,
                    MAIN_PERSON_DISP_NUM,
                    RegistryValueKind.DWord,
                    ref obj))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Registry not found. PATH:{0} KEY:{1}", IO, MAIN_PERSON_DISP_NUM));
                    // The default is used only when the value is missing, not when it is out of
                    // range.
                    config.MainPersonDispNum = PERSON_DISP_NUM;
                }
                else
                {
                    // For example, 0 or 100 is logged as invalid, but MainPersonDispNum still
                    // becomes that value.
                    config.MainPersonDispNum = (int)obj;

                    // A value outside 1–99 is only logged and still kept.
                    if (0 >= config.MainPersonDispNum || 100 <= config.MainPersonDispNum)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("{0} is invalid value: Value:{1}", MAIN_PERSON_DISP_NUM, config.MainPersonDispNum));
                    }
                }

                // 主人公設定可能人数
                if (!RegistryController.ReadData(
                    RegHKEY.HKEY_LOCAL_MACHINE,
                    IO,
                    MAIN_PERSON_CAN_BE_SET_NUM,
                    RegistryValueKind.DWord,
                    ref obj))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("Registry not found. PATH:{0} KEY:{1}", IO, MAIN_PERSON_CAN_BE_SET_NUM));
                    // The fallback 5 is used when the value is missing.
                    config.MainPersonCanBeSetNum = CAN_BE_SET_NUM;
                }
                else
                {
                    // For example, with a display count of 15, a stored 20 is logged but kept.
                    config.MainPersonCanBeSetNum = (int)obj;

                    // The settable count should be at least 1 and no more than the display count.
                    // Values outside this are logged but still kept. The check uses
                    // MainPersonDispNum, so the display count must be read first.
                    if (0 >= config.MainPersonCanBeSetNum
                        || config.MainPersonDispNum < config.MainPersonCanBeSetNum)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("{0} is invalid value: Value:{1}", MAIN_PERSON_CAN_BE_SET_NUM, config.MainPersonCanBeSetNum));
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>デフォルト保存先レジストリ書込
        /// </summary>
        /// <param name="defaultSavePath">defaultSavePath</param>
        public void WriteDefaultSavePath(string defaultSavePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);
            try
            {
                // A failed write is only logged as a warning. The caller gets no error.
                if (!RegistryController.WriteData(
                    RegHKEY.HKEY_CURRENT_USER, DefaultSaveFolder,
                    DEFAULTSAVEFOLDER_PATH, RegistryValueKind.String, defaultSavePath))
                {
                    // The method returns normally either way. Exceptions from WriteData are not
                    // caught here and reach the caller.
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "DefaultSavePath Registry Write Failed.");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>選択可能フォント数のチェック
        /// </summary>
        /// <param name="fontArray">fontArray</param>
        /// <param name="fontArrayName">fontArrayName</param>
        private void CheckFontMaxCount(ref string[] fontArray, string fontArrayName)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            try
            {
                // Lists longer than 14 are cut to their first 14 entries. The caller's array is
                // replaced through ref.
                if (fontArray.Length > FONT_SELECTABLE_MAX_COUNT)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("{0}.Length({1}) over {2}.", fontArrayName, fontArray.Length, FONT_SELECTABLE_MAX_COUNT));
                    // For example, 20 names become the first 14, in their original order.
                    fontArray = fontArray.Take(FONT_SELECTABLE_MAX_COUNT).ToArray();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }

        /// <summary>データ保存先 レジストリ書込
        /// </summary>
        /// <param name="saveDataPath">saveDataPath</param>
        /// <returns></returns>
        public bool WriteSaveDataPath(string saveDataPath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter_method);

            try
            {
                List<string> list = new List<string>();

                object registDataPath = null;
                // The path list must already exist in HKCU, otherwise the method returns false
                // without writing.
                if (!RegistryController.ReadData(
                    RegHKEY.HKEY_CURRENT_USER, SaveData,
                    SAVEDATA_DATA_PATH, RegistryValueKind.MultiString, ref registDataPath))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "SaveDataPath Registry Read Failed.");
                    return false;
                }

                // The stored list works as most-recent-first. An existing entry is moved to the
                // front instead of being duplicated. For example, [B, A] plus A gives [A, B]. If
                // the list cannot be read, nothing is written and false is returned.
                list.AddRange((string[])registDataPath);

                // The comparison is exact and case-sensitive, so C:\A and c:\a are kept as
                // separate entries. Remove takes out only the first match.
                if (list.Contains(saveDataPath))
                {
                    list.Remove(saveDataPath);
                }
                // Index 0 is the most recent path.
                list.Insert(0, saveDataPath);

                if (!RegistryController.WriteData(
                    RegHKEY.HKEY_CURRENT_USER,
                    SaveData, SAVEDATA_DATA_PATH, RegistryValueKind.MultiString, list.ToArray()))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "SaveDataPath Registry Write Failed.");
                    return false;
                }
                // true only when both the read and the write succeeded.
                return true;
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                // Unlike the other methods in this class, any exception here, including a failed
                // cast of the stored value, returns false instead of throwing.
                return false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Exit_method);
            }
        }
        #endregion private
    }
}
