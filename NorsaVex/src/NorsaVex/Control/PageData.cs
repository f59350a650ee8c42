/*
 * XML-serialisable record of one page in the page-flip settings, with every property stored as an
 * XML attribute.
 */
namespace NorsaVex.Control
{
    using System.Xml.Serialization;

    /// <summary>
    /// One page of the page-flip settings: its order, file, spread flag, type string and size.
    /// </summary>
    public class PageData
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when reading.
        /// </summary>
        public PageData()
        {
        }

        public PageData(int index, string fileName, bool spreadPage, string pageType, string width, string height)
        {
            Index = index;
            FileName = fileName;
            SpreadPage = spreadPage;
            PageType = pageType;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Attributes take the property name, so renaming a property changes the XML and breaks
        /// existing files.
        /// </summary>
        [XmlAttribute()]
        public int Index { get; set; }

        [XmlAttribute()]
        public string FileName { get; set; }

        [XmlAttribute()]
        public bool SpreadPage { get; set; }

        [XmlAttribute()]
        public string PageType { get; set; }

        [XmlAttribute()]
        public string Width { get; set; }

        [XmlAttribute()]
        public string Height { get; set; }
    }
}
