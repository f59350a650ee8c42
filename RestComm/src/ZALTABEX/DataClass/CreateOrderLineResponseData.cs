using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// CreateOrderLine API response
    /// </summary>
    [DataContract]
    public class CreateOrderLineResponseData : StatusCheckResponseData
    {
    }
}
