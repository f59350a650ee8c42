using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    /// <summary>
    /// GetRetailCatalog API response
    /// </summary>
    [DataContract]
    public class GetRetailCatalogResponseData : StatusCheckResponseData
    {
    }
}
