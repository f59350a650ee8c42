/*
 * Defines two numeric vocabularies for errors. Errorlevel is a scale of four negative severity
 * values. ErrorCode is a list of error numbers, with Success at 0, System at -1 and Unknown at
 * -100. Many members of both enums are aliases written as Name = OtherMember, so they share one
 * number and cannot be told apart at run time. Several names appear in both enums with different
 * numbers, so converting between them needs an explicit mapping, not a cast or a lookup by name.
 */
using System;

namespace ServiceApp.Common.Exception
{
    /// <summary>
    /// 错误レベル定義
    /// </summary>
    public enum Errorlevel
    {
        /// <summary>
        /// All levels are negative. Compared as int, Fatal (-1) has the same number as
        /// ErrorCode.System, so the two enums must not be compared by raw value.
        /// </summary>
        Fatal = -1,
        /// <summary>
        /// Warning is -2, which is not used by any ErrorCode member.
        /// </summary>
        Warning = -2,
        /// <summary>
        /// エラー（Fatal と Warning の間）
        /// </summary>
        Error = -3,
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = -4,

        #region 別名（同じレベルの別表記）
        /// <summary>
        /// Each alias is only another name for one of the four levels, so Errorlevel.CRITICAL ==
        /// Errorlevel.Fatal is true. Enum.ToString on such a value may return any of the names that
        /// share it, so logs can show a name other than the one the code used.
        /// </summary>
        fatal = Fatal, FATAL = Fatal, FatalError = Fatal, FATALERROR = Fatal, FATAL_ERROR = Fatal, ERROR_FALTAL = Fatal, ERROR_LEVEL_FATAL = Fatal,
        ERRLV_FATAL = Fatal, LEV_FATAL = Fatal, AppFatal = Fatal, CRITICAL = Fatal, X_Critical = Fatal, TerminatingError = Fatal,
        /// <summary>
        /// Stop, ResultStop, ERRORSTOP and Unexpected are all Fatal (-1), so a check for Fatal also
        /// matches them. Comparisons with &lt; or &gt; follow the numbers, not the order of
        /// declaration: Warning (-2) is greater than Error (-3).
        /// </summary>
        ERRL_APP_DISCONTINUE = Fatal, Stop = Fatal, ResultStop = Fatal, ERRORSTOP = Fatal, Unexpected = Fatal,
        /// <summary>
        /// INFO and RETRY have the same value as Warning (-2), so a level set to INFO reads back as
        /// a warning. A switch cannot list both Warning and INFO as cases, because C# rejects
        /// duplicate case labels.
        /// </summary>
        warning = Warning, Alert = Warning, ALERT = Warning, ERR_CONTINUE = Warning, RETRY = Warning, NoticeToRoot = Warning, INFO = Warning,
        ERROR = Error, error = Error, ERR = Error, ERRORLEVEL_ERROR = Error, LEVEL_ERROR = Error, LVL_ERROR = Error, APPERROR = Error,
        /// <summary>
        /// System here is an alias of Error and so is -3, while ErrorCode.System is -1.
        /// ApplicationError is likewise -3 here but 70 in ErrorCode, so matching members of the two
        /// enums by name gives different numbers.
        /// </summary>
        ApplicationError = Error, Fail = Error, FAIL = Error, FAILED = Error, System = Error, SYSTEM = Error,
        /// <summary>
        /// UNDEFINED and UNKNOWN are -4 in this enum, while the same names in ErrorCode are -100.
        /// </summary>
        UNDEFINED = Unknown, UNKNOWN = Unknown, UNKNWN = Unknown
        #endregion
    }


    /// <summary>
    /// APPエラー番号
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = -100,
        /// <summary>
        /// システムエラー
        /// </summary>
        System = -1,
        /// <summary>
        /// 正常
        /// </summary>
        Success = 0,
        /// <summary>
        /// メモリ不足
        /// </summary>
        OutOfMemory = 1,
        /// <summary>
        /// ディスク空き容量不足
        /// </summary>
        DiskFull = 2,
        /// <summary>
        /// ファイル未検出
        /// </summary>
        FileNotFound = 3,
        /// <summary>
        /// DLL 未検出エラー
        /// </summary>
        DllNotFound = 4,
        /// <summary>
        /// パラメータエラー
        /// </summary>
        Argument = 5,
        /// <summary>
        /// レシート印刷動作不能
        /// </summary>
        ReceiptIllegal = 6,
        /// <summary>
        /// 無紙
        /// </summary>
        ReceiptPaperEnd = 7,
        /// <summary>
        /// レシップリンタの印刷設定番号エラー
        /// </summary>
        ReceiptPrintSetting = 8,
        /// <summary>
        /// ファイルの読み込み/書込みエラー
        /// </summary>
        IO = 9,
        /// <summary>
        /// 初期化処理失敗
        /// </summary>
        Initialize = 10,
        /// <summary>
        /// 非対応のイメージフォーマット
        /// </summary>
        UnavailableImage = 11,
        /// <summary>
        /// コーデックエラー
        /// </summary>
        Codec = 12,
        /// <summary>
        /// KGF下位アプリエラー
        /// </summary>
        InvalidFormat = 13,
        /// <summary>
        /// データ無し
        /// </summary>
        NoData = 14,
        /// <summary>
        /// 自動レイアウトエラー
        /// </summary>
        AutoLayout = 15,
        /// <summary>
        /// パラメータエラー
        /// </summary>
        Parameter = 16,
        /// <summary>
        /// ライセンスエラー
        /// </summary>
        Licence = 17,
        /// <summary>
        /// 作業対象の線上出し領域外エラー
        /// </summary>
        OutOfRegion = 18,
        /// <summary>
        /// 販促情報の取得に失敗している
        /// </summary>
        MarketingLogError = 19,
        /// <summary>
        /// ライセンスが一時停止した
        /// </summary>
        SuspendError = 20,
        /// <summary>
        /// ﾚｼﾞｽﾄﾘ情報取得失敗
        /// </summary>
        Registry = 21,
        /// <summary>
        /// 媒体無し
        /// </summary>
        NoMedia = 22,
        /// <summary>
        /// ウィルス検出
        /// </summary>
        FindVirus = 23,
        /// <summary>
        /// ﾍﾟｰｼﾞ数が0ﾍﾟｰｼﾞ
        /// </summary>
        PageCountIsZero = 24,
        /// <summary>
        /// 背表紙の幅が上限を超えている
        /// </summary>
        SpineWidthLimit = 25,
        /// <summary>
        /// 引数不正
        /// </summary>
        CommandLineArg = 26,
        /// <summary>
        /// 会計管理テーブルのは存在が確認できないなど
        /// </summary>
        Accouting = 27,
        /// <summary>
        /// テンプレートエラー
        /// </summary>
        Template = 28,
        /// <summary>
        /// テンプレートエラー(A4ファイルが存在しない)
        /// </summary>
        TemplateA4 = 29,
        /// <summary>
        /// テンプレートエラー(A5ファイルが存在しない)
        /// </summary>
        TemplateA5 = 30,
        /// <summary>
        /// テンプレートファイル無し（0225によると、今後は利用しない）
        /// </summary>
        NoImage = 31,
        /// <summary>
        /// コンポーネントロードエラー
        /// </summary>
        LoadControl = 32,
        /// <summary>
        /// 暗号化処理失敗
        /// </summary>
        Encryption = 33,
        /// <summary>
        /// 复号化
        /// </summary>
        Decryption = 34,
        /// <summary>
        /// 复号化イメージ
        /// </summary>
        DecryptImage = 35,
        /// <summary>
        /// ネットワークエラー
        /// </summary>
        Network = 36,
        /// <summary>
        /// 小売店情報
        /// </summary>
        RetailorInfo = 37,
        /// <summary>
        /// ログイン管理
        /// </summary>
        Login = 38,
        /// <summary>
        /// ワイプ
        /// </summary>
        Wipe = 39,
        /// <summary>
        /// 商品
        /// </summary>
        Product = 40,
        /// <summary>
        /// 圧縮
        /// </summary>
        Compress = 41,
        /// <summary>
        /// ComposeForOrder
        /// </summary>
        ComposeForOrder = 42,
        /// <summary>
        /// ComposeForPreview
        /// </summary>
        ComposeForPreview = 43,
        /// <summary>
        /// 編集データ不整合エラー.
        /// </summary>
        InconsistentEditData = 44,
        /// <summary>
        /// 注文済みデータ不整合エラー.
        /// </summary>
        InconsistentOrderedData = 45,
        /// <summary>
        /// ブラウザコントロールエラー.
        /// </summary>
        Browser = 46,
        /// <summary>
        /// 保存データ削除エラー.
        /// </summary>
        DeleteSavedData = 47,

        /// <summary>
        /// ファイルコピーエラー.
        /// </summary>
        CopyFile = 48,

        /// <summary>
        /// 選択伝票番号取得ネットワークエラー.
        /// </summary>
        NetworkForSelectOrderNum = 49,

        /// <summary>
        /// 注文一連の流れのネットワークエラー.
        /// </summary>
        NetworkForOrderFlow = 50,

        /// <summary>
        /// 復号化してないイメージ.
        /// </summary>
        DecryptedImage = 51,

        /// <summary>
        /// 復号化してないイメージのキャッシュ.
        /// </summary>
        CacheDecryptedImage = 52,

        /// <summary>
        /// 上传エラー.
        /// </summary>
        Upload = 53,

        /// <summary>
        /// システム情報取得エラー.
        /// </summary>
        SystemInfo = 54,

        /// <summary>
        /// MyPhotoBox管理ネットワークエラー.
        /// </summary>
        NetworkForMyPhotoBox = 55,

        /// <summary>
        /// 服务器端エラー.
        /// </summary>
        Server = 56,

        /// <summary>
        /// タイムAPPエラー.
        /// </summary>
        Timeout = 57,

        /// <summary>
        /// 上传照片写真确认.
        /// </summary>
        CheckPrintImage = 58,
        
        /// <summary>
        /// コンポーズ中メモリ不足.
        /// </summary>
        ComposeOutOfMemory = 59,

        /// <summary>
        /// 上传中断
        /// </summary>
        UploadCancel = 60,

        #region 別名（同じエラーの別表記）
        /// <summary>
        /// OK is Success (0), which is also default(ErrorCode), so an ErrorCode field that was
        /// never assigned reads as success. NONE (196), NoErrorCode (194) and ERR_NOT_SET (114) are
        /// separate codes and none of them equals Success.
        /// </summary>
        OK = Success,
        /// <summary>
        /// Inside the enum body these names resolve to the member ErrorCode.System (-1) declared
        /// above, not to the System namespace from the using directive, because enum members are in
        /// scope within the enum's own initializers.
        /// </summary>
        ERROR_SYSTEM = System, ERR_SYSTEM = System, SYS_ERROR = System, S_SYSTEM_ERROR = System, ERROR_CODE_SYSTEM_ERROR = System, SYSTEM_EXCEPTION = System, SYSTEM_ERROR = System,
        /// <summary>
        /// All ten names on this line are -100. Undefined and UNDEFINED therefore mean Unknown, not
        /// an unset value, which is Success (0).
        /// </summary>
        UNKNOWN = Unknown, ERROR_UNKNOWN = Unknown, RESULT_UNKNOWN = Unknown, UNKNOWN_ERROR = Unknown, X_Unknown = Unknown, S_UNKNOWN_ERR = Unknown, FAILURE_UNKNOWN = Unknown, UNKNOW_CODE = Unknown, UNDEFINED = Unknown, Undefined = Unknown,
        /// <summary>
        /// Argument (5) and Parameter (16) are separate codes with similar descriptions. Each alias
        /// group stays on its own number, so InvalidArgument (5) never equals InvalidParameter
        /// (16).
        /// </summary>
        ERR_ARGUMENT = Argument, ARGUMENT_ERROR = Argument, InvalidArgument = Argument,
        PARAM_ERROR = Parameter, INPUT_PARAM_ERROR = Parameter, INVALID_INPUT_PARAM = Parameter, InvalidParameter = Parameter, PARAMETER_CHECK_FAILED = Parameter,
        OUT_OF_MEMORY = OutOfMemory,
        NOT_ENOUGH_DISKSPACE = DiskFull, NotEnoughDiskSpaceError = DiskFull,
        RESULT_FILE_NOT_FOUND = FileNotFound, FileNothingFound = FileNotFound, FILE_NOT_FOUND = FileNotFound,
        /// <summary>
        /// IO (9) stands for both reads and writes: FILE_READ_FAILED is the same value as
        /// FILEIO_FAILED. FILE_OPEN_ERROR (158) and ReadFile (211) further down are separate codes,
        /// not aliases of IO.
        /// </summary>
        E9_IOFailure = IO, FILEIO_FAILED = IO, FILE_READ_FAILED = IO,
        UPLOAD_FAIL = Upload,
        /// <summary>
        /// UploadCancelled is UploadCancel (60), a different value from Upload and UPLOAD_FAIL
        /// (53).
        /// </summary>
        UploadCancelled = UploadCancel,
        #endregion

        #region 各画面・各処理のエラーコード
        /// <summary>
        /// The screen and process codes continue from 60 with hand-written values, one per line and
        /// without gaps, from 61 up to 237. A new code must take an unused number, 238 next,
        /// because a repeated number is not a compile error and silently makes the new name an
        /// alias of the existing one. FatalError here is 61, unrelated to Errorlevel.Fatal (-1).
        /// </summary>
        FatalError = 61, Fatal = FatalError, FATAL = FatalError, FatalLevel = FatalError, SYO_FATALERROR = FatalError,
        InternalError = 62, INTERNAL = InternalError, INTERNAL_ERROR = InternalError, ERROR_CODE_INTERNAL = InternalError, ERRORCODE_INTERNAL = InternalError,
        /// <summary>
        /// Unexpected is 63 here, while Errorlevel.Unexpected is an alias of Fatal (-1).
        /// </summary>
        Unexpected = 63, UNEXPECTED = Unexpected, UNEXPECTED_ERROR = Unexpected, ERRORCODE_UNEXPECTED = Unexpected,
        CommonError = 64, COMMON_ERROR = CommonError, ERRORCODE_COMMON = CommonError,
        ADD_IMAGE_CACHE_LOW_MEMORY_ERROR = 65,
        AlreadyCompletedError = 66,
        ANIMATION_FILE_NOT_FOUND_ERROR = 67,
        APP_ERROR = 68,
        AppDefaultException = 69,
        /// <summary>
        /// ApplicationError is 70 here, while in Errorlevel the same name is an alias of Error
        /// (-3).
        /// </summary>
        ApplicationError = 70,
        ASERRORCODE = 71,
        /// <summary>
        /// Digits in names such as BD_E_005, E16 or EC016 are not the enum values: BD_E_005 is 72
        /// and E16 is 86.
        /// </summary>
        BD_E_005 = 72,
        BD_E_106 = 73,
        BD_E_999 = 74,
        BeforeOrderSendErr = 75,
        BS_ERROR_51 = 76,
        CHANGE_LAYOUT_ERROR = 77,
        CODE_ALL_TAG = 78,
        CODE_UNEXPECTED_CONDITION = 79,
        CommonError_InternalError = 80,
        ContinueUnlock = 81,
        CREATE_PREVIEW_IMAGE_ERR = 82,
        CreatePreview = 83,
        CreateTextInputControlFailed = 84,
        DataNotFound = 85,
        E16 = 86,
        E1_InternalFailure = 87,
        E43_NewCreateBookFailure = 88,
        /// <summary>
        /// E5007 to E5014 take the contiguous values 89 to 96. Casting 5008 to ErrorCode does not
        /// give E5008_CONNECT_FAILURE (90). It gives an unnamed value for which Enum.IsDefined
        /// returns false.
        /// </summary>
        E5007_CONNECT_ABNORMAL = 89,
        E5008_CONNECT_FAILURE = 90,
        E5009_RECONNECT_FAILURE = 91,
        E5010_RECONNECT_TIMEOUT = 92,
        E5011_RECONNECT_REFUSED = 93,
        E5012_CONNECT_RETRY_OVER = 94,
        E5013_SEND_RETRY_OVER = 95,
        E5014_RECEIVE_RETRY_OVER = 96,
        E7031_ALREADY_BOOTED = 97,
        E7087_PG_INFO_FAILED = 98,
        E7088_USER_INFO_FAILED = 99,
        E7095_PROGRAM_INFO_NODATA = 100,
        E7105_ADCAF_OFF = 101,
        E7116_USER_EDIT_INCORRECTNESS = 102,
        E901017 = 103,
        E_CODE_ALL = 104,
        E_OPEN_INTERNET_EXPLORER_FAILED = 105,
        E_OVER_ORDER_SPECIFICATION = 106,
        E_SELECTED_INDEX_OUT_OF_RANGE = 107,
        EC016 = 108,
        EC_FAILED_SYSTEM_CALL = 109,
        Err044 = 110,
        ERR_CODE_NOT_FOUND = 111,
        ERR_CODE_OTHER = 112,
        ERR_COPY_VIEW_TO_SPOOL = 113,
        /// <summary>
        /// ERR_NOT_SET (114) is its own code. An ErrorCode that was never assigned is 0 (Success),
        /// not this value.
        /// </summary>
        ERR_NOT_SET = 114,
        /// <summary>
        /// ErrorCode.Error is 115, while Errorlevel.Error is -3. It is also a different value from
        /// ERROR_CANCEL (116) and GenericError (165).
        /// </summary>
        Error = 115,
        ERROR_CANCEL = 116,
        ERROR_CODE_CREATE_PREIMAGE = 117,
        ERROR_CODE_FILE_CONTENTS = 118,
        ERROR_CODE_VALIDATION_ERROE = 119,
        ERROR_NO_E036 = 120,
        ERROR_NO_E038 = 121,
        ERRORCODE_DATABASE = 122,
        ERRORCODE_DATABASE_DATE = 123,
        ERRORCODE_DATABASE_DELETE = 124,
        ERRORCODE_DATABASE_INSERT = 125,
        ERRORCODE_DATABASE_KEY = 126,
        ERRORCODE_DATABASE_SELECT = 127,
        ERRORCODE_DATABASE_TRANSACTION = 128,
        ERRORCODE_DATABASE_UPDATE = 129,
        ERRORCODE_DEFAULT = 130,
        ERRORCODE_NETWORK_FAIL_URL = 131,
        ERRORCODE_NETWORK_ILLEGAL_LOGIN = 132,
        ERRORCODE_NOREGIST_SERVICE = 133,
        ERRORCODE_NOTMATCH_PASSWORD = 134,
        ERRORCODE_OLDVERSION = 135,
        ERRORCODE_OTHER = 136,
        ERRORCODE_REGIST_PAUSE = 137,
        ERRORCODE_RESPONSE = 138,
        ERRORCODE_SERVER = 139,
        ERRORCODE_SERVER_AUTH = 140,
        ERRORCODE_SERVER_DELETE = 141,
        ERRORCODE_SERVER_DOWNLOAD = 142,
        ERRORCODE_SERVER_INSERT = 143,
        ERRORCODE_SERVER_SELECT = 144,
        ERRORCODE_SERVER_TIMEOUT = 145,
        ERRORCODE_SERVER_TRANSACTION = 146,
        ERRORCODE_SERVER_UPDATE = 147,
        ERRORCODE_SERVER_UPLOAD = 148,
        ERRORCODE_TERMINAL = 149,
        ERRORERRORDEFAULT = 150,
        ErrorULV = 151,
        EXCEPTION_TEST = 152,
        FaceScaling = 153,
        /// <summary>
        /// FAILED is 154 here, while in Errorlevel it is an alias of Error (-3).
        /// </summary>
        FAILED = 154,
        FailureCreateCalendarSheetPreview = 155,
        FailureCreateOrderByDataFileNotFound = 156,
        FailureCreateOrderByDataFileSize = 157,
        FILE_OPEN_ERROR = 158,
        FILE_OUTPUT = 159,
        FileCannotAccess = 160,
        FileDataFileNotFound = 161,
        ForcedStop = 162,
        FormatError = 163,
        FormatOrderFileErrorExist = 164,
        GenericError = 165,
        GUI = 166,
        HMLJPWEB = 167,
        HMLJPWEBApplyError = 168,
        IC_READ_FAILED = 169,
        IE_INITIALIZATION_ERROR = 170,
        ILLEGAL = 171,
        ILLEGAL_STATE_ERROR = 172,
        IMAGE_NOTFOUND = 173,
        ImageCorrectError = 174,
        ImageGroupNotFound = 175,
        ImageReadError = 176,
        IME_CONNECT_FAILED = 177,
        InitialError = 178,
        INITIALIZE_DLL_FAILED = 179,
        INPUT_DATA_INCONSISTENCY = 180,
        INVALID_EXCEPTION_CAUGHT = 181,
        INVALID_ORDER = 182,
        INVALID_PAGE_TYPE = 183,
        INVALID_RESERVE_TYPE = 184,
        InvalidFilterError = 185,
        L04001 = 186,
        LoadError_Order = 187,
        MAIL_SENDING_FAIL = 188,
        MakePreview = 189,
        MakingError = 190,
        MediaReadError = 191,
        MpbError = 192,
        MS_FILE_SERCH_ERROR = 193,
        NoErrorCode = 194,
        NoFile = 195,
        /// <summary>
        /// NONE is 196, so it is neither Success nor default(ErrorCode), and a test for NONE does
        /// not detect a field that was never set.
        /// </summary>
        NONE = 196,
        NOT_PARAMETER = 197,
        NoticeCode = 198,
        ORDER_COUPON_UNACT = 199,
        ORDER_MARKET_UPLOAD_FAILED = 200,
        OtherError = 201,
        OUTPUT_PREVIEW_ERROR = 202,
        PAGER_SCREEN_0401_INITIALIZATION_ERROR = 203,
        PATH_NOT_WORK = 204,
        PhotoBoxAPIMillennium = 205,
        PREVIEWSPOOL_DRIVE_NOT_FOUND_ERROR = 206,
        PrintError = 207,
        PrintSpoolError = 208,
        PrintStatusSupportedError = 209,
        ProgramError = 210,
        ReadFile = 211,
        REJECTED_ORDER_DATA = 212,
        RESULT_LOGIN_ERROR = 213,
        RFIDError = 214,
        SaveError_Order = 215,
        SelectPrintError = 216,
        SERIALIZE_ERROR = 217,
        SERVER_CONNECTION_ERROR = 218,
        SERVICE_ERR_9002 = 219,
        SERVICE_ERR_9005 = 220,
        SERVICE_ERR_UNDEFINED = 221,
        SERVICE_FRAMEWORK_PROCESS_FAILED = 222,
        Spool_ResetError = 223,
        SYS_INTERNAL_FATAL_00 = 224,
        SystemDefine = 225,
        TERFILE_FORMAT_ERR = 226,
        TERM_ERR = 227,
        ThumbnailSelectorLoadError = 228,
        TimeGetInfoError_PC = 229,
        TooBigImage = 230,
        UNHANDLED = 231,
        ViewDataNotFoundError = 232,
        WorkingDirectoryError = 233,
        YEARALBUM_EX_EXCEPTION = 234,
        YearAlbumCreateAutoLayoutPics_ErrorDoLayout = 235,
        YearAlbumCreateAutoLayoutPics_ErrorSetAutoLayoutInfo = 236,
        /// <summary>
        /// IOE_ERROR_10 is 237, the highest ErrorCode value. Despite its name it is unrelated to IO
        /// (9).
        /// </summary>
        IOE_ERROR_10 = 237
        #endregion
    }
}
