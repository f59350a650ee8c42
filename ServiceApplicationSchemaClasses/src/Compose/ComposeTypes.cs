/*
 * XML types for the compose schema: layer image and text settings that extend the abstract core
 * bases, a rectangle with its clipping subtype, and an attribute for labelling enum fields. Rect
 * lists ClippingRect through XmlInclude, so a member typed as Rect can carry a ClippingRect and
 * read back as that subtype. GetLabel finds the label by reflection on the enum field and falls
 * back to the value's own name.
 */
namespace ServiceApplication.SchemaClasses.Compose
{
    using System;
    using System.Xml.Serialization;

    /// <summary>レイヤーの画像情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/compose")]
    public class ImageProperties : ServiceApplication.SchemaClasses.Core.ImagePropertiesBase
    {
        /// <summary>切り抜き範囲 "top left right bottom" [pixel]</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Crop { get; set; }

        /// <summary>
        /// A bool attribute with no Specified flag, so it is always written and reads as false when
        /// missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReadFast { get; set; }
    }

    /// <summary>レイヤーの文字情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/compose")]
    public class TextProperties : ServiceApplication.SchemaClasses.Core.TextPropertiesBase
    {
    }

    /// <summary>矩形</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/compose")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClippingRect))]
    public class Rect
    {
        /// <summary>
        /// Doubles, unlike the float fields of the core clip area, so the two rectangle kinds share
        /// no base.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Left { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Top { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Height { get; set; }
    }

    /// <summary>クリッピング矩形</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/compose")]
    public class ClippingRect : Rect
    {
    }

    /// <summary>列挙値に表示名を付ける属性</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LabeledEnumAttribute : Attribute
    {
        /// <summary>
        /// The label is kept as given; a null label would come back from GetLabel as null.
        /// </summary>
        public LabeledEnumAttribute(string label)
        {
            this.Label = label;
        }

        public string Label { get; private set; }

        /// <summary>列挙値の表示名(属性が無ければ値の名前)を取得します。</summary>
        public static string GetLabel(Enum value)
        {
            // ToString gives a member name only for a single defined value; a combined flags value
            // such as 'A, B' or an undefined number such as '5' matches no field, so field is
            // null.
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (LabeledEnumAttribute)Attribute.GetCustomAttribute(field, typeof(LabeledEnumAttribute));
            // Without a matching field or attribute, the member name or the number text is
            // returned.
            return attribute == null ? value.ToString() : attribute.Label;
        }
    }
}
