using System.Runtime.Serialization;

namespace RestComm.GPBOH.DataClass
{
    /// <summary>
    /// GPBOH API応答 (errorCode 0: 成功)
    /// </summary>
    [DataContract]
    public class LoginResponseData
    {
        [DataMember(Name = "errorCode")]
        public int errorCode { get; set; }
    }
}
