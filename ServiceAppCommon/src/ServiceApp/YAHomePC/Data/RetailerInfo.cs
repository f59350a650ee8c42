namespace ServiceApp.YAHomePC.Data
{
    /// <summary>
    /// 店舗情報用クラス
    /// </summary>
    public class RetailerInfo
    {
        /// <summary>
        /// 依頼元ID
        /// </summary>
        public string RetailerID { get; set; }
    }
}
