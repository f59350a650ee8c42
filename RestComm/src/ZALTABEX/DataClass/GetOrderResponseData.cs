using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// GetOrder API response
    /// </summary>
    [DataContract]
    public class GetOrderResponseData : StatusCheckResponseData
    {
    }
}
