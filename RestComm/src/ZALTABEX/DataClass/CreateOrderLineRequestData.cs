using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// CreateOrderLine API request body
    /// </summary>
    [DataContract]
    public class CreateOrderLineRequestData
    {
    }
}
