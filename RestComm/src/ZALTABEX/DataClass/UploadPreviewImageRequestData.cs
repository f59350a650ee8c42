/*
 * A data-contract payload that carries an image object under the JSON name fileData, with Bitmap
 * registered as a known type.
 */
using NorsaVex.Interfaces;
using System;
using System.Runtime.Serialization;

namespace RestComm.ZALTABEX.DataClass
{
    [DataContract]
    [KnownType(typeof(System.Drawing.Bitmap))]
    public class UploadPreviewImageRequestData
    {
        [DataMember(Name = "fileData")]
        public MarshalByRefObject fileData { get; set; }

        public UploadPreviewImageRequestData()
        {
        }
    }
}
