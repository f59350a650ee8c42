namespace ServiceApp.Common.Data
{
    using System;
    using ServiceApplication.SchemaClasses.Compose;

    /// <summary>
    /// 製本形式
    /// </summary>
    public enum BindingType
    {
        /// <summary> ハードカバー </summary>
        Hard,
        /// <summary> ソフトカバー </summary>
        Soft,
        /// <summary> リングタイプ </summary>
        Ring,
        /// <summary> 中綴じ </summary>
        Stitch
    }

    /// <summary>
    /// 製本向き
    /// </summary>
    public enum BindingDirection
    {
        /// <summary> 左とじ </summary>
        Left,
        /// <summary> Topとじ </summary>
        Top,
        Horizontal = Top, D0 = Top
    }

    /// <summary>
    /// フレームの種類
    /// </summary>
    public enum FrameType
    {
        /// <summary> 画像 </summary>
        Image,
        /// <summary> テキスト </summary>
        Text,
        /// <summary> スタンプ </summary>
        Stamp,
        /// <summary> DesignParts（おきかえパーツや背景以外のパーツ）</summary>
        DesignParts,
        /// <summary> カレンダー </summary>
        Calendar,

        IMAGE = Image, Photo = Image, Picture = Image, FRAME = Image, Plain = Image, VIEWER = Image, Mask = Image,
        TEXT = Text, EDITTEXT = Text, Textbox = Text,
        STAMP = Stamp, Comment = Stamp,
        UNMODIFIABLE_IMAGE = DesignParts,
        /// <summary> 背景・広告プレート・バーコード（自動選択などの対象外）</summary>
        BACKGROUND = 5, AdPlate = 6, Barcode = 7
    }

    /// <summary>
    /// 画像表示モード
    /// </summary>
    public enum ImageLayoutMode
    {
        /// <summary> フィットしたサイズに配置する(全体表示)</summary>
        Fit,
        /// <summary> 枠に合わせたサイズに配置する(トリミング表示)</summary>
        Fill,
        /// <summary> スタンプ・画像をタイル状に並べて表示する</summary>
        Tile,
        /// <summary> ContentsListOnlineで読み込んだ画像に対し、インデックスを付与して表示する</summary>
        Index,
        SIZEFIT = Fit, FIT = Fit
    }

    /// <summary>
    /// メディアリーダータイプ
    /// </summary>
    public enum MediaReaderType 
    {
        /// <summary>
        /// Numbering starts at 1, so default(MediaReaderType), which is 0, matches no named member.
        /// </summary>
        Common = 1,                          // 一般メディア
        MR001 = 2,                           // Contec MR001(カード/USB)
        DPC4 = 3,                            // Contec DPC-4(USBのみ)
        FYPC = 4,                            // DRAVONOR FYPC(カード/USB)
        YD8V74 = 5,                          // iStudioピクセラ YDV8.74 USB
    }

    /// <summary>
    /// 顔判定の情報オブジェクト
    /// </summary>
    public enum FACESIZE_TYPE
    {
        /// <summary> 顔大サイズ </summary>
        FACESIZE_TYPE_LARGE,
        /// <summary> 顔小サイズ </summary>
        FACESIZE_TYPE_SMALL,
    }

    /// <summary>
    /// 画像の編集予約状態管理
    /// </summary>
    public enum ImageEditReserveType
    {
        /// <summary>
        /// 予約なし
        /// </summary>
        None,

        /// <summary>
        /// 画像編集追加
        /// </summary>
        Add,

        /// <summary>
        /// 画像編集削除
        /// </summary>
        Remove,

        ADD = Add, ADDRESERVE = Add, AddImage = Add, Reserve = Add, EDIT = Add, EDIT_RESERVED = Add,
        Delete = Remove,
        /// <summary>
        /// 配置（ApplyLayoutCommand）でページから外す削除予約
        /// </summary>
        Preview = Remove
    }

    /// <summary>
    /// 取込元
    /// </summary>
    public enum MediaSettingType : uint
    {
        /// <summary>
        /// CD/メディア
        /// </summary>
        [LabeledEnum("CD/メディア")]
        CD,

        /// <summary>
        /// iPhoneからの読込(ケーブル接続)
        /// </summary>
        [LabeledEnum("iPhoneからの読込(ケーブル接続)")]
        iPhoneCable,

        /// <summary>
        /// iPhoneからの読込(Wi-Fi接続)
        /// </summary>
        [LabeledEnum("iPhoneからの読込(Wi-Fi接続)")]
        iPhoneWifi,

        /// <summary>
        /// Androidからの読込
        /// </summary>
        [LabeledEnum("Androidからの読込")]
        Android,
        
        /// <summary>
        /// マイフォトボックス
        /// </summary>
        [LabeledEnum("マイフォトボックス")]
        MyPhotoBox,

        /// <summary>
        /// <para>[列挙型]Facebook.</para>
        /// </summary>
        [LabeledEnum("Facebook")]
        Facebook,

        /// <summary>
        /// <para>[列挙型]IRCC(赤外線データ交信システム)リソースデータの取込み.</para>
        /// </summary>
        [LabeledEnum("赤外線通信")]
        Infrared,
    }

    /// <summary>
    /// ストレージ情報のインタフェース
    /// </summary>
    public interface IStorageInfo
    {
        /// <summary>
        /// ユーザーID
        /// </summary>
        string UserId { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        string PassWord { get; set; }

        /// <summary>
        /// 自動ログインを行うかの判断
        /// </summary>
        bool IsAutoLogin { get; set; }
    }
}
