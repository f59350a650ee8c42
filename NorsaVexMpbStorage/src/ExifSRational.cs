using System.Xml.Serialization;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// Exif属性値(SRATIONAL).
    /// </summary>
    public class ExifSRational
    {
        /// <summary>
        /// 分子
        /// </summary>
        public int Numerator { get; set; }

        /// <summary>
        /// 分母
        /// </summary>
        public int Denominator { get; set; }
    }
}
