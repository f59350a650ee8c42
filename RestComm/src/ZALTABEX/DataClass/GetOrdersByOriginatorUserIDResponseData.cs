using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// GetOrdersByOriginatorUserID API response
    /// </summary>
    [DataContract]
    public class GetOrdersByOriginatorUserIDResponseData : StatusCheckResponseData
    {
    }
}
