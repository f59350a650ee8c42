/*
 * Abstract XML bases shared by the compose and suspended-data schemas: image settings, text
 * settings and a page clip area, each in the core type namespace. Every base names its concrete
 * subclasses through XmlInclude, so the serializer can write and read those subclasses wherever
 * the base type is expected; a new subclass must be added to that list, or serializing it fails.
 * LayerType holds the numeric codes used for a layer's Type value.
 */
namespace ServiceApplication.SchemaClasses.Core
{
    using System.Xml.Serialization;

    /// <summary>レイヤーの画像情報(Base)</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/core")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.Compose.ImageProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.General.ImagePropertiesInfo))]
    public abstract class ImagePropertiesBase
    {
        /// <summary>
        /// File references are plain string attributes; a null value leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Image { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DispImage { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaskImage { get; set; }

        /// <summary>
        /// Integer attribute that reads as 0 when missing; its unit is not fixed here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rotation { get; set; }
    }

    /// <summary>レイヤーの文字情報(Base)</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/core")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.Compose.TextProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.General.TextPropertiesInfo))]
    public abstract class TextPropertiesBase
    {
        /// <summary>
        /// The only member written as a child element; every other text setting is an attribute on
        /// the same element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Text { get; set; }

        /// <summary>
        /// Alignment codes are bare integers; their meanings are not defined in these types.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Alignment { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int VerticalAlignment { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AntiAlias { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Bold { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Italic { get; set; }

        /// <summary>
        /// Colour is kept as text; no format is checked here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Color { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Direction { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Face { get; set; }

        /// <summary>
        /// Float attribute that reads as 0 when missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Size { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type { get; set; }
    }

    /// <summary>ページの切り抜き領域(Base)</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/core")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.General.ClipArea))]
    public abstract class ClipAreaBase
    {
        /// <summary>
        /// Four float attributes, each 0 when missing, so an absent value cannot be told apart from
        /// a zero one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Left { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Top { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Height { get; set; }
    }

    /// <summary>LayerBase.Type の値</summary>
    public static class LayerType
    {
        /// <summary>写真</summary>
        public const int NormalImage = 1;

        /// <summary>装飾(写真なし画像など)</summary>
        public const int Decoration = 4;
    }
}
