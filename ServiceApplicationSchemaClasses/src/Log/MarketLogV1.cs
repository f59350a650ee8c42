/*
 * Version 1 of the market log document, with MarketLog as the root. Its parts are either v1
 * classes declared here (Hardware, Product, Middle, ImageOrganizer, Operation, Media) or empty
 * subclasses of the shared Log types (Drive, Software, Stamp, Action, Image) whose only role is to
 * place those types in the v1 XML type namespace. Account, Order, CreationPeriod, PageNum, Front,
 * AnalyzeImage and PersonClass reuse the shared Log types directly. The root element takes the
 * XmlRoot namespace while its content is typed in the v1 namespace, so the two attributes must be
 * kept apart when editing.
 */
using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Log.V1
{
    /// <summary>マーケットログ(スキーマバージョン 1.x)</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog", IsNullable = false)]
    public class MarketLog
    {
        /// <summary>
        /// Unqualified child element; a null Hardware is left out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Hardware Hardware { get; set; }

        /// <summary>
        /// A Softwares wrapper holding one Software element per item, each a v1 subclass.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Software", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Software[] Softwares { get; set; }

        /// <summary>
        /// Uses the shared Log.Account type as it is, with no v1 subclass.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.Account Account { get; set; }

        /// <summary>
        /// Likewise the shared Log.Order type, with no v1 subclass.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.Order Order { get; set; }

        /// <summary>
        /// This is the v1 Product declared below, not the shared Log.Product that Service uses.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Product Product { get; set; }

        /// <summary>
        /// The v1 ImageOrganizer below, grouping analysis and person-classification parts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ImageOrganizer ImageOrganizer { get; set; }

        /// <summary>
        /// An Operations wrapper with one Operation element per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Operation", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Operation[] Operations { get; set; }

        /// <summary>
        /// Image-reading statistics; the shared Service type has no member of this kind.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Media Media { get; set; }

        /// <summary>
        /// The attribute name comes from the property name, so renaming it changes the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string schemaVersion { get; set; }
    }

    /// <summary>
    /// Redeclared rather than reused so that Drives holds the v1 Drive subclass; the members
    /// otherwise match the shared Hardware.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Hardware
    {
        /// <summary>
        /// CPU and OS are free text; no format is checked.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CPU { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OS { get; set; }

        /// <summary>
        /// Unsigned, so the element text must be a non-negative integer to read back.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong TotalPhysicalMemory { get; set; }

        /// <summary>
        /// Items are v1 Drive objects, each written as a Drive element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Drive", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Drive[] Drives { get; set; }
    }

    /// <summary>
    /// Adds nothing: letter, type, total and free come from the shared Drive, and the subclass only
    /// carries the v1 type namespace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Drive : ServiceApplication.SchemaClasses.Log.Drive
    {
    }

    /// <summary>
    /// Empty subclass of the shared Software type, present only for the v1 namespace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Software : ServiceApplication.SchemaClasses.Log.Software
    {
    }

    /// <summary>
    /// v1 product summary; most parts reuse shared Log types, and only Middle is v1-specific.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Product
    {
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.CreationPeriod CreationPeriod { get; set; }

        /// <summary>
        /// Size is kept as text; nothing parses it here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Size { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.PageNum PageNum { get; set; }

        /// <summary>
        /// Unsigned count, always written because it has no Specified flag; 0 when missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint UseImageNum { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.Front Front { get; set; }

        /// <summary>
        /// The v1 Middle below, which holds the stamp list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Middle Middle { get; set; }
    }

    /// <summary>
    /// Wraps the stamp list, so it appears as a Middle element with a Stamps wrapper inside.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Middle
    {
        /// <summary>
        /// Each entry is a Stamp element holding a v1 Stamp.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Stamp", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Stamp[] Stamps { get; set; }
    }

    /// <summary>
    /// Empty subclass of the shared Stamp type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Stamp : ServiceApplication.SchemaClasses.Log.Stamp
    {
    }

    /// <summary>
    /// Groups two shared result types, neither of which has a v1 subclass.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class ImageOrganizer
    {
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.AnalyzeImage AnalyzeImage { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Log.PersonClass PersonClass { get; set; }
    }

    /// <summary>
    /// One screen visit: the screen name, its actions and optional start and end times.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Operation
    {
        /// <summary>
        /// An Actions wrapper with one Action element per v1 Action.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Action", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Action[] Actions { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string screen { get; set; }

        /// <summary>
        /// Written only when startTimeSpecified is true, and on read the serializer sets that flag
        /// when the attribute is present; a visit with no recorded start leaves the flag false, and
        /// no startTime attribute appears.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime startTime { get; set; }

        /// <summary>
        /// Ignored by the serializer as a value; it only controls whether startTime is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified { get; set; }

        /// <summary>
        /// Same pairing as startTime, controlled by endTimeSpecified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime endTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified { get; set; }
    }

    /// <summary>
    /// Empty subclass of the shared Action type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Action : ServiceApplication.SchemaClasses.Log.Action
    {
    }

    /// <summary>
    /// Image-reading statistics and the list of images read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Media
    {
        /// <summary>
        /// Plain strings, each written as a Target element inside a Targets wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Target", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public string[] Targets { get; set; }

        /// <summary>
        /// Always written; false when missing on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool UseDetail { get; set; }

        /// <summary>
        /// These unsigned counts are always written, and negative text fails to parse on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint ReadImageNum { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint TargetImageNum { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint NonDateTimeOriginalImageNum { get; set; }

        /// <summary>
        /// An Images wrapper with one Image element per v1 Image.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Image", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public Image[] Images { get; set; }
    }

    /// <summary>
    /// Empty subclass of the shared Image type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/ya/marketlog/v1")]
    public class Image : ServiceApplication.SchemaClasses.Log.Image
    {
    }
}
