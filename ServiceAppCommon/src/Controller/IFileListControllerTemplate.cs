namespace ServiceApp.Common.Controller
{
    using AlroBex.Utility;
    using ServiceApp.Common.Data;
    using System.Collections.Generic;

    /// <summary>
    /// [インターフェイス]ファイル一覧コントローラインターフェイス
    /// </summary>
    public interface IFileListControllerTemplate
    {
        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="controllerInitializeData">CommonControllerInitializeData</param>
        void Initialize(CommonData controllerInitializeData);

        /// <summary>
        /// デバイス取出し処理
        /// </summary>
        void EjectMedia();

        /// <summary>
        /// [プロパティ]デバイス取出し完了通知
        /// </summary>
        EjectMediaCompletedDelegate EjectMediaCompleted { get; set; }

        /// <summary>
        /// デバイスのメディア取出し済み通知
        /// </summary>
        /// <returns>処理結果(true:メディアあり)</returns>
        bool HasMedia();

        /// <summary>
        /// デバイスのメディア取出し済み通知
        /// </summary>
        /// <returns>処理結果(true:メディアなし)</returns>
        bool IsMediaRemoved();

        /// <summary>
        /// ファイル一覧を取得する
        /// </summary>
        /// <param name="imageList">画像リストクラス</param>
        /// <param name="searchExtentions">検索拡張子の配列</param>
        void GetFileList(ImageDataList imageList, params string[] searchExtentions);

        /// <summary>
        /// フレーム別写真アシスト用のリストを取得する
        /// </summary>
        /// <param name="searchExtentions">検索拡張子の配列</param>
        /// <returns>ImageDataList 群</returns>
        List<ImageDataList> GetPBAssist(params string[] searchExtentions);

        /// <summary>
        /// 一時フォルダ削除
        /// </summary>
        void TemporaryCleanup();
    }
}
