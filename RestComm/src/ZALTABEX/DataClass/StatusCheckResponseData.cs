/*
 * Data contract for the Status object in ZALTABEX responses. The serializer maps Status, Code and
 * Description by those names. A response without Status leaves the property null, so callers must
 * check it before reading Code.
 */
using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// Status part that every ZALTABEX response carries (Code 200: success)
    /// </summary>
    [DataContract]
    public class StatusCheckResponseData
    {
        [DataContract(Name = "Status")]
        public class DataContractStatus
        {
            [DataMember(Name = "Code")]
            public int Code { get; set; }

            [DataMember(Name = "Description")]
            public string Description { get; set; }
        }

        [DataMember(Name = "Status")]
        public DataContractStatus Status { get; set; }
    }
}
