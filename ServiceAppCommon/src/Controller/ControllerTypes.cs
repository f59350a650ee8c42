namespace ServiceApp.Common.Controller
{
    using System;
    using System.Collections.Generic;
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using System.Windows.Forms;

    /// <summary>
    /// EH URL データリストの制御タブ情報種別
    /// </summary>
    public enum FrontTitleMode
    {
        /// <summary>
        /// どこにも存在しない
        /// </summary>
        None = 0,

        /// <summary>
        /// タイルモード
        /// </summary>
        Tile = 1,

        /// <summary>
        /// ランダムモード
        /// </summary>
        Random = 2,
        Edit = None
    }

    /// <summary>
    /// CD取出し完了時のデリゲート
    /// </summary>
    /// <param name="isEjectMedia">EjectMediaメソッドが呼ばれたならばtrue</param>
    /// <param name="isDiskDriveOpen">ディスクドライブの開口状態 trueならば開口</param>
    public delegate void EjectMediaCompletedDelegate(bool isEjectMedia, bool isDiskDriveOpen);

    /// <summary>
    /// データシリアライズ用のデリゲート
    /// </summary>
    /// <param name="filePath">ファイルパス</param>
    public delegate void SerializeData(string filePath);

    /// <summary>
    /// Nexus画面遷移SE
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// ボタンSE
        /// </summary>
        ButtonSE,
        Button = ButtonSE, ButtonDown = ButtonSE, button_se = ButtonSE, CheckBoxOn = ButtonSE,
        Flip = ButtonSE, Menu = ButtonSE, Preview = ButtonSE, SYS_DEF_SOUND = ButtonSE,
    }

    /// <summary>
    /// IMC結果コード
    /// </summary>
    public enum IMCErrorCode
    {
        IMC_NOERR = 0,
        IMC_ERR_SUCCESS = 1
    }

    /// <summary>
    /// 表示画面のロジックを実行する
    /// </summary>
    public enum ScreenFlowID
    {
        /// <summary>
        /// 何もしない
        /// </summary>
        NoControll,

        /// <summary>
        /// 完了
        /// </summary>
        Complete,

        /// <summary>
        /// 追加注文
        /// </summary>
        AddOrder,

        /// <summary>
        /// キャンセル
        /// </summary>
        Exit,

        /// <summary>
        /// エラー
        /// </summary>
        ZaltabexError,
        AddCart = AddOrder
    }

    /// <summary>
    /// WEB画面のScreenIDを識別する
    /// </summary>
    public enum WebScreenID
    {
        /// <summary>
        /// Values are explicit so the numeric mapping does not depend on declaration order.
        /// </summary>
        YA0902 = 0,
        YA1151 = 1,
        YA1215 = 2,
        YA1157_PARAM = 3,
        YA1157_TIMEOUT = 4,
        /// <summary>
        /// YA9999 takes -1, outside the 0-4 range used by the other screens.
        /// </summary>
        YA9999 = -1,
        /// <summary>
        /// 注文サイトの画面（画面名で識別する）。Null はどの画面でもない
        /// </summary>
        Null = -2,
        Order = 5, OrderTop = 6, OrderList = 7, Confirm = 8, Complete = 9, UserCancel = 10,
        Trouble = 11, NeedEditAlbum = 12, InternalErrorOccur = 13, ConnectNetworkError = 14,
    }

    /// <summary>
    /// 変更種別
    /// </summary>
    public enum TransitionType
    {
        /// <summary>
        /// 表示開始の変更処理
        /// </summary>
        Add,

        /// <summary>
        /// 非表示・遷移初期に戻る処理
        /// </summary>
        Delete
    }

    /// <summary>
    /// クリップ矩形情報
    /// </summary>
    public struct ClipRect
    {
        /// <summary>
        /// 左側の矩形
        /// </summary>
        public System.Drawing.Rectangle LeftSide;

        /// <summary>
        /// 右側の矩形
        /// </summary>
        public System.Drawing.Rectangle RightSide;

        /// <summary>
        /// 両方の矩形
        /// </summary>
        public System.Drawing.Rectangle Both;
    }

    /// <summary>
    /// <para>[デリゲート]プログレスバー更新</para>
    /// </summary>
    /// <param name="progress">int</param>
    public delegate void DelegateUpdateProgressBar(int progress);

    /// <summary>
    /// <para>[デリゲート]アップロード結果MKL連絡.</para>
    /// </summary>
    /// <param name="failedMKLList">失敗時、エラーが発生したMKLリスト</param>
    public delegate void DelegateCompleteUploadMarketLog(List<string> failedMKLList);
}
