namespace TorneBex.Model
{
    /// <summary>
    /// 結果表示情報
    /// </summary>
    public class YAResultInfo
    {
        /// <summary>
        /// サムネイル
        /// </summary>
        public string ThumbFilePath { get; set; }

        /// <summary>
        /// ZIP
        /// </summary>
        public string ZipFilePath { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string ProductID { get; set; }

        /// <summary>
        /// 商品名
        /// </summary>
        public string Title { get; set; }
    }
}
