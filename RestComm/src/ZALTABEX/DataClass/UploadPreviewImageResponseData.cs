/*
 * Shape for the upload response JSON: a Data member with the file's URL, MD5 checksum, size and
 * numeric ID, and a Status member with a code and a description.
 */
#region using
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
#endregion

namespace RestComm.ZALTABEX.DataClass
{
    public class UploadPreviewImageResponseData
    {
        /// <summary>
        /// Data
        /// </summary>
        [DataContract(Name = "Data")]
        public class DataContractData
        {
            [DataMember(Name = "Url")]
            public string Url { get; set; }
            [DataMember(Name = "MD5Checksum")]
            public string MD5Checksum { get; set; }
            /// <summary>
            /// FileSize and FileID are long, so values beyond the int range are read without
            /// overflow.
            /// </summary>
            [DataMember(Name = "FileSize")]
            public long FileSize { get; set; }
            [DataMember(Name = "FileID")]
            public long FileID { get; set; }
        }

        /// <summary>
        /// Status
        /// </summary>
        [DataContract(Name = "Status")]
        public class DataContractStatus
        {
            [DataMember(Name = "Code")]
            public int Code { get; set; }
            [DataMember(Name = "Description")]
            public string Description { get; set; }
        }

        [DataMember(Name = "Data")]
        public DataContractData Data { get; set; }
        
        [DataMember(Name = "Status")]
        public DataContractStatus Status { get; set; }
    }
}
