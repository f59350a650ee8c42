using System.Xml.Serialization;
using System.Collections.Generic;
using System;

namespace NorsaVex.MpbStorage.Model
{
    /// <summary>
    /// 設定情報
    /// </summary>
    public class ConfigData
    {
        #region ストレージ基本情報

        /// <summary>
        /// ストレージ名
        /// </summary>
        public string StorageName { get; set; }

        // 店舗コード
        public string RetailorCode { get; set; }

        /// <summary>
        /// オペレーターID。キャリアを表す
        /// </summary>
        public Dictionary<string, string> OperatorIds { get; set; }

        #endregion

        #region サーバ通信設定系

        /// <summary>
        /// アプリケーションサーバのURL
        /// </summary>
        public string AppServerUrl { get; set; }

        /// <summary>
        /// クライアントID
        /// </summary>
        public int ClientId { get; set; }

        /// <summary>
        /// クライアント名
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// クライアントバージョン
        /// </summary>
        public string ClientVersion { get; set; }

        /// <summary>
        /// この実機固有のID
        /// </summary>
        public string LocalId { get; set; }

        /// <summary>
        /// 受信タイムアウト時間
        /// </summary>
        public int TimeoutTime { get; set; }

        /// <summary>
        /// 送信タイムアウト時間
        /// </summary>
        public int SendTimeoutTime { get; set; }

        /// <summary>
        /// ストレージ固有IDを取得したバージョン
        /// </summary>
        public string WipeVersion { get; set; }

        /// <summary>
        /// エンドポイントURI
        /// </summary>
        public string EndpoindAddress { get; set; }

        #endregion

        #region リトライ設定

        /// <summary>
        /// リトライ回数
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// リトライ間隔
        /// </summary>
        public int RetryInterval { get; set; }

        #endregion

        #region 証明書設定

        /// <summary>
        /// 証明書の検証を無視するかどうか
        /// </summary>
        public bool IgnoreCertification { get; set; }

        #endregion


        #region 外部ストレージ固有設定

        /// <summary>
        /// 外部ストレージ種類文字列
        /// </summary>
        public string StorageType { get; set; }

        /// <summary>
        /// 接続確認URL
        /// </summary>
        public List<string> ConnectionCheckURLs { get; set; }

        /// <summary>
        /// サムネイルダウンロード時ファイル名の最後に付加する文字列
        /// </summary>
        public string ThumbnailPostfix { get; set; }

        /// <summary>
        /// 画像ファイルの読み込み拡張子
        /// </summary>
        public string DownloadImageExtension { get; set; }

        /// <summary>
        /// クライアント情報
        /// </summary>
        public string ClientInfo { get; set; }

        /// <summary>
        /// 着信データの拡張子でエラーと判断する拡張子の一覧
        /// </summary>
        public List<String> ExtensionCheck { get; set; }

        #endregion

    }
}
