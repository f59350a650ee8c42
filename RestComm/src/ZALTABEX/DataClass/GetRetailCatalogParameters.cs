/*
 * Holds three query values for the retail catalog request. The constructor sets each one to an
 * empty string, so an unset value reads as "" rather than null. Each setter stores the UrlEncode
 * result of what it is given.
 */
#region using
#endregion

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// 小売カタログ取得API URI部分パラメータ
    /// </summary>
    public class GetRetailCatalogParameters
    {
        #region コンストラクタ
        /// <summary>
        /// 初期化
        /// </summary>
        public GetRetailCatalogParameters()
        {
            m_serviceLevelTypes = string.Empty;
            m_priceTypes = string.Empty;
            m_regions = string.Empty;
        }
        #endregion

        #region メンバ変数
        private string m_serviceLevelTypes;
        private string m_priceTypes;
        private string m_regions;
        #endregion

        #region プロパティ
        /// <summary>
        /// The getter returns the already-encoded text.
        /// </summary>
        public string ServiceLevelTypes
        {
            get { return m_serviceLevelTypes; }
            set { m_serviceLevelTypes = value.UrlEncode(); }
        }
        public string PriceTypes
        {
            get { return m_priceTypes; }
            set { m_priceTypes = value.UrlEncode(); }
        }
        public string Regions
        {
            get { return m_regions; }
            set { m_regions = value.UrlEncode(); }
        }
        #endregion
    }
}
