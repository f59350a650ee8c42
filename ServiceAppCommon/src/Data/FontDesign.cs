using System.Drawing;
using System.Drawing.Text;
using System.Xml.Serialization;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// フォントデザイン
    /// </summary>
    public class FontDesign
    {
        /// <summary>
        /// ページ種別
        /// </summary>
        public PageType PageType { get; set; }

        /// <summary>
        /// テキスト種別
        /// </summary>
        public TextType TextType { get; set; }

        /// <summary>
        /// 背幅
        /// </summary>
        public double SpineWidth { get; set; }

        /// <summary>
        /// フォント名
        /// </summary>
        public string FontName { get; set; }

        /// <summary>
        /// 文字色
        /// </summary>
        [XmlIgnore]
        public Color TextColor { get; set; }

        /// <summary>
        /// 文字色(HTML表記)
        /// </summary>
        [XmlElement("TextColor")]
        public string TextColorText
        {
            // Color is written to XML through this string because TextColor itself is marked
            // XmlIgnore. Named colors round-trip by name ("Red"), others as "#RRGGBB", for example
            // FromArgb(255,16,32) gives "#FF1020". Alpha is not kept.
            get { return ColorTranslator.ToHtml(TextColor); }
            set { TextColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        [XmlIgnore]
        public Color BgColor { get; set; }

        /// <summary>
        /// 背景色(HTML表記)
        /// </summary>
        [XmlElement("BgColor")]
        public string BgColorText
        {
            // BgColor is serialized the same way as TextColor: by name or as "#RRGGBB", with alpha
            // dropped.
            get { return ColorTranslator.ToHtml(BgColor); }
            set { BgColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// 描画品質
        /// </summary>
        public TextRenderingHint RenderingHint { get; set; }

        /// <summary>
        /// フォントスタイル
        /// </summary>
        public FontStyle FontStyle { get; set; }
    }
}
