/*
 * OrderID is encoded once when set. Reading it back and assigning it again encodes the percent
 * signs as well.
 */
namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// GetOrder URI部分パラメータ (URLエンコードして保持)
    /// </summary>
    public class GetOrderParameters
    {
        private string m_orderID;

        public string OrderID
        {
            get { return m_orderID; }
            set { m_orderID = value.UrlEncode(); }
        }

        public GetOrderParameters()
        {
            m_orderID = string.Empty;
        }
    }
}
