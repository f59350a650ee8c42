/*
 * XML types for suspended-data records in the order type namespace: product, page, layer, image,
 * text and clip-area records, each extending its core base with a few extra members.
 * ImagePropertiesInfo and TextPropertiesInfo are the subclasses the core bases list through
 * XmlInclude, and ClipArea is the concrete form of ClipAreaBase used for image crops.
 */
namespace ServiceApplication.SchemaClasses.General
{
    using System;
    using System.Xml.Serialization;
    using ServiceApplication.SchemaClasses.Core;

    /// <summary>中断データの商品情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/order")]
    public class Product : ProductBase
    {
        /// <summary>
        /// DateTime attribute without a Specified flag, so it is always written; a missing
        /// attribute reads as DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime LastModifiedDate { get; set; }
    }

    /// <summary>中断データのページ情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/order")]
    public class PageInfo : PageBase
    {
        /// <summary>
        /// Written as a PageInfoProperties wrapper with one Property element per entry; a null
        /// array writes no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] PageInfoProperties { get; set; }

        /// <summary>
        /// Each event number becomes an EventID element, so [3, 7] gives two EventID elements
        /// inside DispatchedEvents.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("EventID", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] DispatchedEvents { get; set; }

        /// <summary>
        /// Design and layout IDs are string attributes, left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DesignID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LayoutID { get; set; }
    }

    /// <summary>中断データのレイヤー情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/order")]
    public class LayerInfo : LayerBase
    {
        /// <summary>
        /// Same wrapper layout as PageInfoProperties, under the LayerInfoProperties name.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] LayerInfoProperties { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ContentsID { get; set; }

        /// <summary>
        /// Always written; false when missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Locked { get; set; }
    }

    /// <summary>中断データの画像情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/order")]
    public class ImagePropertiesInfo : ImagePropertiesBase
    {
        /// <summary>
        /// A child element with float fields, whereas the compose ImageProperties.Crop is a single
        /// string attribute; the two Crop members share a name but not a shape.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClipArea Crop { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EnhanceParam EnhanceParam { get; set; }

        /// <summary>
        /// Unsigned, so the attribute text must be a non-negative integer to read back.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint MediaID { get; set; }

        /// <summary>
        /// Float attribute that reads as 0 when missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float ZoomRate { get; set; }
    }

    /// <summary>中断データの文字情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/order")]
    public class TextPropertiesInfo : TextPropertiesBase
    {
        /// <summary>
        /// Integer code written as an attribute next to the inherited text settings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StringTrimming { get; set; }
    }

    /// <summary>切り抜き領域</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/order")]
    public class ClipArea : ClipAreaBase
    {
    }
}
