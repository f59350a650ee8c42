/*
 * Gathers the view layer's shared declarations: screen ID strings, enums for bar direction,
 * scrollbar layout, page view mode, thumbnail border shapes and cover or text control kinds,
 * delegates that carry page, frame or image data from view events to handlers, and a struct
 * pairing a frame with its on-screen rectangle. Only constants and signatures live here, so
 * nothing runs; behavior belongs to whichever code raises or handles these events.
 */
using System;
using System.Windows.Forms;

using ServiceApp.Common.Data;
using System.Drawing;


namespace YearAlbum.View
{
    #region 定数

    /// <summary>
    /// 画面ID
    /// </summary>
    public static class ScreenDefinition
    {
        /// <summary>
        /// IDs are compared as strings, so leading zeros count and "0001" differs from "1"; most
        /// IDs have four characters, but ScreenIDI0012 and ScreenIDI0013 have five.
        /// </summary>
        public const String ScreenID0001 = "0001";
        public const String ScreenID0112 = "0112";
        public const String ScreenID0113 = "0113";
        public const String ScreenID0114 = "0114";
        public const String ScreenID0141 = "0141";
        public const String ScreenID0201 = "0201";
        public const String ScreenID0301 = "0301";
        public const String ScreenID0302 = "0302";
        public const String ScreenID0303 = "0303";
        public const String ScreenID0312 = "0312";
        public const String ScreenID0320 = "0320";
        public const String ScreenID0321 = "0321";
        public const String ScreenID0401 = "0401";
        public const String ScreenID0501 = "0501";
        public const String ScreenID0502 = "0502";
        public const String ScreenID0601 = "0601";
        public const String ScreenID0701 = "0701";     //0701-0703,0707-0710,0713-0715
        public const String ScreenID0704 = "0704";
        public const String ScreenID0705 = "0705";
        public const String ScreenID0801 = "0801";
        public const String ScreenID0802 = "0802";
        public const String ScreenID0803 = "0803";
        public const String ScreenID0804 = "0804";
        public const String ScreenID0805 = "0805";
        public const String ScreenID0806 = "0806";
        public const String ScreenID0807 = "0807";
        public const String ScreenID0808 = "0808";
        public const String ScreenID0809 = "0809";
        public const String ScreenID0810 = "0810";
        public const String ScreenID0811 = "0811";
        public const String ScreenID0818 = "0818";
        public const String ScreenID0850 = "0850";     //0850,0851,0853,0854
        public const String ScreenID0900 = "0900";
        public const String ScreenID0901 = "0901";
        public const String ScreenID0902 = "0902";
        public const String ScreenID0903 = "0903";
        public const String ScreenID1001 = "1001";  //1001-1003
        public const String ScreenID1151 = "1151";  //1151-1153
        public const String ScreenID1215 = "1215";  //1215-1218
        public const String ScreenID1520 = "1520";  //1520-1521, 1523-1524
        public const String ScreenID1521 = "1521";  //1521-1524
        public const String ScreenIDE001 = "E001";
        public const String ScreenIDH001 = "H001";
        public const String ScreenIDH002 = "H002";
        public const String ScreenIDH003 = "H003";
        public const String ScreenIDH004 = "H004";
        public const String ScreenIDH005 = "H005";
        public const String ScreenIDH006 = "H006";
        public const String ScreenIDI001 = "I001";
        public const String ScreenIDI0012 = "I0012";
        public const String ScreenIDI0013 = "I0013";
        public const String ScreenIDI002 = "I002";
        /// <summary>
        /// The last three IDs sit out of numeric order after the list; each is a const, so its
        /// position has no effect on its value.
        /// </summary>
        public const String ScreenID0402 = "0402"; // YearAlbumサイズ修正機能
        public const String ScreenIDI004 = "I004"; // YearAlbumサイズ修正機能
        public const String ScreenIDE002 = "E002"; // YearAlbumサイズ修正機能

    }

    /// <summary>
    /// 各領域のバー表示スタイル
    /// </summary>
    public enum STYLE_TYPE
    {
        /// <summary>
        /// No member equals 0, so default(STYLE_TYPE) or an unset field of this type holds 0, which
        /// matches neither name; VERTICALSTYLE_TYPE, UP_DOWN_DIRECTION and SCROLLBAR_STYLE behave
        /// the same way.
        /// </summary>
        HORIZONTAL = 1, VERTICAL = 2
    }

    /// <summary>
    /// 編集スクロールバーの縦並べ方方法
    /// </summary>
    public enum VERTICALSTYLE_TYPE
    {
        ALL_VERTICAL = 1,       // 全て縦型
        ALL_HORIZONTAL = 2,     // 全て横型
        SYSTEM_VERTICAL = 3     // システム位置で設定
    }

    /// <summary>
    /// データエクスチェンジボタンの方向
    /// </summary>
    public enum UP_DOWN_DIRECTION
    {
        Up = 1, Down = 2
    }

    #endregion

    #region IEvent
    /// <summary>
    /// キャンセルボタンを押したときのイベントハンドラー
    /// </summary>
    /// <param name="page"></param>
    public delegate void CancelPopupHandler(Page page);

    /// <summary>
    /// 画像ダブルクリック時のイベントハンドラー
    /// </summary>
    /// <param name="imageData"></param>
    public delegate bool ClickImageEventHandler(ImageData imageData);

    /// <summary>
    /// フレームインプットボタンクリック時のイベントハンドラー
    /// </summary>
    /// <param name="frame"></param>
    public delegate void FrameInputAgainEventHandler(Frame frame);

    /// <summary>
    /// フレーム差し替えボタンクリック時のイベントハンドラー
    /// </summary>
    /// <param name="frame"></param>
    public delegate void FrameExchangeEventHandler(Frame frame);

    /// <summary>
    /// フレーム削除ボタンクリック時のイベントハンドラー
    /// </summary>
    /// <param name="frame"></param>
    public delegate void FrameRemoveEventHandler(Frame frame);

    /// <summary>
    /// フレーム回転ボタンクリック時のイベントハンドラー
    /// </summary>
    /// <param name="frame"></param>
    public delegate void FrameRotateEventHandler(Frame frame);

    /// <summary>
    /// フレームトリミングボタンクリック時のイベントハンドラー
    /// </summary>
    /// <param name="frame"></param>
    public delegate void FrameTrimEventHandler(Frame frame);

    /// <summary>
    /// 画像をページ挿入するイベントハンドラー
    /// </summary>
    /// <param name="imageData"></param>
    /// <param name="doUndoStackPush"></param>
    public delegate void AddImageEventHandler(ImageData imageData, bool doUndoStackPush);

    /// <summary>
    /// 画像ファイルに的デリゲート
    /// </summary>
    /// <param name="imageData"></param>
    public delegate void ImageEventHandler(ImageData imageData);

    //※ドラッグ開始は、アイテムをドラッグ中か判定できないため行わない
    /// <summary>
    /// ドラッグ中イベントハンドラ
    /// </summary>
    /// <param name="imageData">imageData</param>
    /// <param name="e">e</param>
    public delegate void DraggingImageEventHandler(ImageData imageData, MouseEventArgs e);

    #endregion



    /// <summary>
    /// 表示条件
    /// </summary>
    public enum PageViewItem { Overview, Edit, PhotoBook = Overview }

    /// <summary>
    /// 本画像確認用サムネイルが ThumbnailBoxParts から使う背景の位置
    /// </summary>
    public enum ThumbnailBoxBookImgConfirmPartsEnum { ThumbnailBoxParts = 0 }

    /// <summary>
    /// 表示範囲初期位置
    /// </summary>
    public enum VHScroll { Vertical, Horizontal }

    /// <summary>
    /// Implicit numbering gives OnTempSave = 0 and OnFinalPreview = 1, so an unset value reads as
    /// OnTempSave.
    /// </summary>
    public enum PhotoBookImageCheckType
    {
        OnTempSave, OnFinalPreview
    }

    /// <summary>
    /// カバー編集コントロールの種類
    /// </summary>
    enum COVER_EDIT_TYPE
    {
        /// <summary>
        /// NONE = 0 makes an unset value mean no cover control; after TITLE = 1 the others count
        /// on, so SUB_TITLE is 2, SPINE 3 and ONE_POINT 4. Without an access modifier this enum is
        /// internal to the assembly, unlike its public neighbors.
        /// </summary>
        NONE = 0,
        TITLE = 1,
        SUB_TITLE,
        SPINE,
        ONE_POINT,
    }

    /// <summary>
    /// テキストコントロールの種類
    /// </summary>
    public enum TEXT_TYPE
    {
        None = 0,
        PureNumeric = 1,
        /// <summary>
        /// FontSize takes the next value after PureNumeric, 2, so inserting a member before it
        /// changes its number.
        /// </summary>
        FontSize
    }

    /// <summary>
    /// ページ描画クラスの枠線表示種類
    /// </summary>
    public enum ThumbailBaseType
    {
        /// <summary>
        /// Values follow declaration order from None = 0, so SingleWithTab is 6 and Left, declared
        /// later, is 7 rather than sitting beside LeftWithTab; any stored or compared numbers
        /// depend on that order.
        /// </summary>
        None,
        LeftWithTab,
        Middle,
        MiddleWithTab,
        Right,
        RightWithTab,
        SingleWithTab,
        // ↓ NotFound.jpg が差し変わっている場合、近隣ページの再描画のために追加された
        Left,
        /// <summary>
        /// The NoImg members continue the count: LeftNoImg is 8, MiddleNoImg 9 and RightNoImg 10.
        /// </summary>
        LeftNoImg,
        MiddleNoImg,
        RightNoImg
    }

    /// <summary>
    /// 近隣ページの描画以降判定に使用されるサムネイル種別
    /// </summary>
    public enum ThumbailBaseTypeBySimilarDecision
    {
        None,
        Left,
        Middle,
        Right,
        /// <summary>
        /// Initialize is an alias for None, both 0, so the two compare equal and ToString on 0 may
        /// print either name; PageViewItem.PhotoBook and Overview share a value in the same way.
        /// </summary>
        Initialize = None
    }

    /// <summary>
    /// As a struct it is copied on assignment or when read from a list, so setting Rect on a copy
    /// leaves the original unchanged.
    /// </summary>
    public struct FrameWithDispalyRect
    {
        public Frame FrameData;
        public Rectangle Rect;
    }
}
