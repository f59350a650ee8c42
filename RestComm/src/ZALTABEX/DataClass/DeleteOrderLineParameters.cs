/*
 * Holds the two path values for deleting an order line. Each setter stores its input after passing
 * it through StringExtension.UrlEncode, and each getter returns that stored form.
 */
using NorsaVex.Interfaces;
using System.Web;

namespace RestComm.ZALTABEX.DataClass
{
    public class DeleteOrderLineParameters
    {
        private string m_orderID;
        private string m_lineNumber;

        public string OrderID
        {
            get { return m_orderID; }
            set
            {
                m_orderID = StringExtension.UrlEncode(value);
            }
        }

        public string LineNumber
        {
            get { return m_lineNumber; }
            set 
            {
                m_lineNumber = StringExtension.UrlEncode(value);
            }
        }

        /// <summary>
        /// Both start as empty strings, so DeleteOrderLine rejects an instance whose properties
        /// were never set.
        /// </summary>
        public DeleteOrderLineParameters()
        {
            m_orderID = string.Empty;
            m_lineNumber = string.Empty;
        }
    }
}
