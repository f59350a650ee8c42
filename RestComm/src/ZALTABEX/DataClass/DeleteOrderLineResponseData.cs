using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// DeleteOrderLine API response
    /// </summary>
    [DataContract]
    public class DeleteOrderLineResponseData : StatusCheckResponseData
    {
    }
}
