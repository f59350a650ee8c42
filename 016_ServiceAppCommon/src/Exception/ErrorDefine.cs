using System;

namespace ServiceApp.Common.Exception
{
    /// <summary>
    /// 错误レベル定義
    /// </summary>
    public enum Errorlevel
    {
        /// <summary>
        /// Both levels are negative. Compared as int, Fatal (-1) has the same number as
        /// ErrorCode.System, so the two enums must not be compared by raw value.
        /// </summary>
        Fatal = -1,
        /// <summary>
        /// Warning is -2, which is not used by any ErrorCode member.
        /// </summary>
        Warning = -2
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
        UploadCancel = 60
    }
}
