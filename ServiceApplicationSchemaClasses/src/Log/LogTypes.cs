/*
 * Shared XML types for the market log: Service, its hardware record with per-drive entries, and
 * person-cluster, face and image-evaluation records. Members are unqualified child elements or
 * attributes, and every array uses a wrapper element with a fixed item name. Person, ClusterFace,
 * Face and EvaluationResult declare a different XML type namespace from Service, Hardware and
 * Drive. The versioned market log derives its Drive type from the one here, so a member change
 * here also changes that format.
 */
using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Log
{
    /// <summary>サービス利用情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog")]
    public class Service
    {
        /// <summary>
        /// A null Hardware leaves the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Hardware Hardware { get; set; }

        /// <summary>
        /// Written as a Softwares wrapper with one Software element per item.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Software", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Software[] Softwares { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Account Account { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Order Order { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Product Product { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ImageOrganizer ImageOrganizer { get; set; }

        /// <summary>
        /// Written as an Operations wrapper with one Operation element per item.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Operation", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Operation[] Operations { get; set; }

        /// <summary>
        /// The only attribute of the Service element; null leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }
    }

    /// <summary>ハードウェア情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog")]
    public class Hardware
    {
        /// <summary>
        /// CPU and OS are free text; nothing is parsed here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CPU { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OS { get; set; }

        /// <summary>
        /// Unsigned; the element text must be a non-negative integer to read back, and the value is
        /// always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong TotalPhysicalMemory { get; set; }

        /// <summary>
        /// Each drive becomes a Drive element inside Drives; a null array writes no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Drive", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Drive[] Drives { get; set; }
    }

    /// <summary>ドライブ情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog")]
    public class Drive
    {
        /// <summary>
        /// Lowercase names become the attribute names verbatim, so renaming a property changes the
        /// XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string letter { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type { get; set; }

        /// <summary>
        /// Unsigned sizes, always written and 0 when missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong total { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong free { get; set; }
    }

    /// <summary>人物検出結果</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-schema.example/imaging/schema/ya/marketlog")]
    public class Person
    {
        /// <summary>
        /// The item element name defaults to the type name, so each entry is a ClusterFace element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public ClusterFace[] ClusterFaces { get; set; }

        /// <summary>
        /// Integer ID as an attribute; ClusterRank next to it is text, not a number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ClusterID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ClusterRank { get; set; }
    }

    /// <summary>人物クラスターの顔</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-schema.example/imaging/schema/ya/marketlog")]
    public class ClusterFace
    {
        /// <summary>
        /// Unsigned attributes, always written and 0 when missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint importanceRank { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint serialNumber { get; set; }
    }

    /// <summary>検出された顔</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-schema.example/imaging/schema/ya/marketlog")]
    public class Face
    {
        /// <summary>
        /// Same attribute name and type as ClusterFace.serialNumber.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint serialNumber { get; set; }

        /// <summary>
        /// Signed, so negative angles round-trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int angleInplane { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int angleOutplane { get; set; }

        /// <summary>
        /// The centre coordinates are child elements while the other face values are attributes, so
        /// both forms appear on one Face element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FaceCenterX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FaceCenterY { get; set; }
    }

    /// <summary>画像の評価結果</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-schema.example/imaging/schema/ya/marketlog")]
    public class EvaluationResult
    {
        /// <summary>
        /// Both IDs are always written as child elements and read as 0 when missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int GroupID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int EventID { get; set; }
    }
}
