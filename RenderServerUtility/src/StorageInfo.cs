namespace RenderServer.Utility {
    /// <summary>
    /// 保存フォルダ情報・クラス
    /// </summary>
    public sealed class StorageInfo {
        //[保存フォルダ]
        public string RequestInfoPath { get; set; } //印刷リクエスト

        //[保存先フォルダ]
        public string BookInfoPath { get; set; } //・帳票情報
        /// <summary>
        /// Paths are stored as given; nothing here checks that they exist or are non-null.
        /// </summary>
        public string ThumbnailPath { get; set; } //・サムネール
        public string OriginalPath { get; set; } //・印刷用ファイル(拡張子付き)
        public string PreviewImagePath { get; set; } //・プレビュー用画像
        public string PrintImagePath { get; set; } //・印刷用画像
    }
}
