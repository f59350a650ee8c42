using System.Xml.Serialization;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// Exif属性値(RATIONAL).
    /// </summary>
    public class ExifRational
    {
        /// <summary>
        /// 分子
        /// </summary>
        public uint Numerator { get; set; }

        /// <summary>
        /// 分母
        /// </summary>
        public uint Denominator { get; set; }
    }
}
