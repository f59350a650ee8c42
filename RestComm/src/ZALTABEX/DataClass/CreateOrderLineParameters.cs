/*
 * Holds OrderID for the ZALTABEX CreateOrderLine path. The constructor starts the field as an
 * empty string, so a value that is never set reads as empty rather than null.
 */
namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// CreateOrderLine URI部分パラメータ (URLエンコードして保持)
    /// </summary>
    public class CreateOrderLineParameters
    {
        private string m_orderID;

        public string OrderID
        {
            get { return m_orderID; }
            set { m_orderID = value.UrlEncode(); }
        }

        public CreateOrderLineParameters()
        {
            m_orderID = string.Empty;
        }
    }
}
