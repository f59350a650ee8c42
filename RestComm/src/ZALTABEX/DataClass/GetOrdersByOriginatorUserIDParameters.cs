/*
 * Holds the user ID and filter codes for the ZALTABEX order query. Each value is URL-encoded when
 * set, and both start as empty strings, so an unset value is sent as empty.
 */
namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// GetOrdersByOriginatorUserID URI部分パラメータ (URLエンコードして保持)
    /// </summary>
    public class GetOrdersByOriginatorUserIDParameters
    {
        private string m_originatorUserID;
        private string m_filterCodes;

        public string OriginatorUserID
        {
            get { return m_originatorUserID; }
            set { m_originatorUserID = value.UrlEncode(); }
        }

        public string FilterCodes
        {
            get { return m_filterCodes; }
            // The filter codes are encoded as one string, so separators such as commas are
            // percent-encoded along with everything else.
            set { m_filterCodes = value.UrlEncode(); }
        }

        public GetOrdersByOriginatorUserIDParameters()
        {
            m_originatorUserID = string.Empty;
            m_filterCodes = string.Empty;
        }
    }
}
