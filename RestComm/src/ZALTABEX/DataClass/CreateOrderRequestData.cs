using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// CreateOrder API request body
    /// </summary>
    [DataContract]
    public class CreateOrderRequestData
    {
    }
}
