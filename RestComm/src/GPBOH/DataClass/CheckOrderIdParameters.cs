/*
 * Holds the two GPBOH path values already URL-encoded. Each setter encodes on the way in, and each
 * getter returns the encoded text.
 */
namespace RestComm.GPBOH.DataClass
{
    /// <summary>
    /// GPBOH 注文ID確認API URI部分パラメータ (URLエンコードして保持)
    /// </summary>
    public class CheckOrderIdParameters
    {
        private string m_orderId;
        private string m_orderKey;

        public string orderId
        {
            get { return m_orderId; }
            // Assigning a value that was read from a getter encodes it a second time. There is no
            // constructor, so a property that was never set reads as null.
            set { m_orderId = value.UrlEncode(); }
        }

        public string orderKey
        {
            get { return m_orderKey; }
            set { m_orderKey = value.UrlEncode(); }
        }
    }
}
