/*
 * Reads and writes the schema classes as XML through XmlSerializer. On reading, a BookInformation
 * document whose SchemaVersion is below 2.0 or missing is first loaded into an XmlDocument. It
 * then gets the namespace declarations and xsi:type attributes it lacks, and only then is it
 * deserialized. Legacy output goes the other way: the serialized text has its namespace, xsi and
 * SchemaVersion attributes removed by regex. StringWriterUTF8 makes that text declare UTF-8,
 * matching the encoding of the file it is written to.
 */
namespace ServiceApplication.SchemaClasses.Core
{
    using System;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using ServiceApplication.SchemaClasses.General;

    /// <summary>
    /// 拡張領域のネームスペースを取り扱うシリアルクラスを提供します。
    /// </summary>
    public class SchemaClassesSerializers
    {
        public static readonly string NAMESPACE_XSD = "http://www.w3.org/2001/XMLSchema";
        public static readonly string NAMESPACE_XSI = "http://www.w3.org/2001/XMLSchema-instance";
        public static readonly string NAMESPACE_XMLNS = "http://www.w3.org/2000/xmlns/";
        public static readonly string NAMESPACE_CORE = "http://www.dravonor.co.jp/imaging/schema/core";
        public static readonly string NAMESPACE_COMPOSE = "http://www.dravonor.co.jp/imaging/schema/compose";
        public static readonly string NAMESPACE_GENERAL = "http://www.dravonor.co.jp/imaging/schema/order";

        public static readonly string PREFIX_XMLNS = "xmlns";
        public static readonly string LOCALNAME_XSI = "xsi";
        public static readonly string LOCALNAME_Q1 ="q1";

        /// <summary>
        /// Serializes into a string rather than straight to the file, so the regex can strip
        /// attributes before anything is written.
        /// </summary>
        public static void SerializeAsLegacyBookInformation(ServiceApplication.SchemaClasses.Compose.BookInformation info, string fileName)
        {
            string xml = null;
            using (StringWriterUTF8 stringWriter = new StringWriterUTF8())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ServiceApplication.SchemaClasses.Compose.BookInformation));
                serializer.Serialize(stringWriter, info);

                xml = stringWriter.ToString();
            }

            // Removes any xmlns or xmlns:prefix declaration with a value, any empty xmlns, any xsi
            // or xsi:prefix attribute (xsi:type included) and SchemaVersion. For example, <Page
            // xmlns:q1="..." xsi:type="q1:Page" ID="3"> becomes <Page   ID="3">, leaving only
            // whitespace behind.
            string pattern = "xmlns(:\\w+)?=\"([^\"]+)\"|xmlns=\"\"|xsi(:\\w+)?=\"([^\"]+)\"|SchemaVersion=\"([^\"]+)\"";
            xml = Regex.Replace(xml, pattern, "");

            using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                // WriteRaw copies the text unchanged, so the XML declaration made by the
                // serializer is kept as is.
                writer.WriteRaw(xml);
            }
        }

        /// <summary>
        /// Only BookInformation documents older than 2.0 take the patching path; every other type,
        /// and newer BookInformation files, is read straight from the file below.
        /// </summary>
        public static object Deserialize(string filePath, Type type)
        {
            object obj = null;

            XmlSerializer ser = new XmlSerializer(type);

            if (type == typeof(ServiceApplication.SchemaClasses.Compose.BookInformation)) {

                XmlDocument doc = new XmlDocument();
                // With no resolver the document loads without fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(filePath);
                var root = doc.DocumentElement;

                // バージョンの取得 => Attributesに格納されているかどうかチェックが必要
                string source_version = string.Empty;
                if (root.Attributes["SchemaVersion"] != null)
                {
                    source_version = root.Attributes["SchemaVersion"].Value;
                }
                else
                {
                    // A root without SchemaVersion counts as 1.0, so it is patched.
                    source_version = "1.0";
                }

                // 読み込んだデータのバージョンが古い場合は、ネームスペースを補って読み込みを行います。
                if (string.Compare(source_version, "2.0") < 0)
                {

                    // BookInformationに対する処理
                    var nodelist_0 = doc.GetElementsByTagName("BookInformation");
                    // Requires a BookInformation element; it gets the xsi prefix declaration and
                    // the compose namespace as its default.
                    XmlAttribute attribute_0 = doc.CreateAttribute(PREFIX_XMLNS, LOCALNAME_XSI, NAMESPACE_XMLNS);
                    attribute_0.Value = NAMESPACE_XSI;
                    nodelist_0[0].Attributes.SetNamedItem(attribute_0);
                    attribute_0 = doc.CreateAttribute(PREFIX_XMLNS, NAMESPACE_XMLNS);
                    attribute_0.Value = NAMESPACE_COMPOSE;
                    nodelist_0[0].Attributes.SetNamedItem(attribute_0);

                    // Pagesに対する処理
                    var nodelist_1 = doc.GetElementsByTagName("Pages");
                    // Resetting the default namespace to empty keeps Pages and its children
                    // unqualified, as the members marked Form=Unqualified expect.
                    attribute_0 = doc.CreateAttribute(PREFIX_XMLNS, NAMESPACE_XMLNS);
                    attribute_0.Value = string.Empty;
                    nodelist_1[0].Attributes.SetNamedItem(attribute_0);

                    // BookPropertiesに対する処理
                    var nodelist_2 = doc.GetElementsByTagName("BookProperties");
                    // BookProperties is optional, so it is reset only when present.
                    if (nodelist_2.Count > 0)
                    {
                        attribute_0 = doc.CreateAttribute(PREFIX_XMLNS, NAMESPACE_XMLNS);
                        attribute_0.Value = string.Empty;
                        nodelist_2[0].Attributes.SetNamedItem(attribute_0);
                    }

                    // Pageに対する処理
                    XmlNodeList nodelist = doc.GetElementsByTagName("Page");
                    foreach (XmlNode node in nodelist)
                    {
                        // Each Page declares q1 for the compose namespace and gets xsi:type
                        // q1:Page, so the serializer maps it to the compose type. Layers below get
                        // the same treatment and resolve to the compose Layer rather than the
                        // abstract LayerBase.
                        attribute_0 = doc.CreateAttribute(PREFIX_XMLNS, LOCALNAME_Q1, NAMESPACE_XMLNS);
                        attribute_0.Value = NAMESPACE_COMPOSE;
                        node.Attributes.SetNamedItem(attribute_0);
                        ((XmlElement)node).SetAttribute("type", NAMESPACE_XSI, LOCALNAME_Q1 + ":" + node.Name);
                        // Layerに対する処理
                        XmlNodeList layer_nodelist = ((XmlElement)node).GetElementsByTagName("Layer");
                        foreach (XmlNode layer_node in layer_nodelist)
                        {
                            ((XmlElement)layer_node).SetAttribute("type", NAMESPACE_XSI, LOCALNAME_Q1 + ":" + layer_node.Name);
                            // ImagePropertiesの処理
                            XmlNodeList image_properties_node = ((XmlElement)layer_node).GetElementsByTagName("ImageProperties");
                            // GetElementsByTagName searches all descendants, but only the first
                            // ImageProperties and the first TextProperties under a layer receive
                            // xsi:type.
                            if ((image_properties_node != null) && (image_properties_node.Count != 0))
                            {
                                ((XmlElement)image_properties_node[0]).SetAttribute("type", NAMESPACE_XSI, LOCALNAME_Q1 + ":" + image_properties_node[0].Name);
                            }
                            // TextPropertiesの処理
                            XmlNodeList text_properties_node = ((XmlElement)layer_node).GetElementsByTagName("TextProperties");
                            if ((text_properties_node != null) && (text_properties_node.Count != 0))
                            {
                                ((XmlElement)text_properties_node[0]).SetAttribute("type", NAMESPACE_XSI, LOCALNAME_Q1 + ":" + text_properties_node[0].Name);
                            }
                        }
                    }

                    // The patched DOM is saved to memory and rewound to position 0 before
                    // deserializing; without the rewind the reader would start at the end of the
                    // stream.
                    using (var stream = new MemoryStream())
                    {
                        doc.Save(stream);
                        stream.Flush();
                        stream.Position = 0;

                        obj = ser.Deserialize(stream);
                    }
                    return obj;
                }
            }

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                obj = ser.Deserialize(fs);
            }
            return obj;
        }

        /// <summary>
        /// Reads from the caller's current stream position and leaves the stream open; the caller
        /// owns it.
        /// </summary>
        public static object Deserialize(Stream stream, Type type)
        {
            object obj = null;

            XmlSerializer ser = new XmlSerializer(type);

            obj = ser.Deserialize(stream);

            return obj;
        }

        /// <summary>
        /// The attribute lookup is case-sensitive, so this reads schemaVersion with a lowercase s,
        /// not the SchemaVersion attribute that Deserialize checks; if it is absent, the result is
        /// 2.0.
        /// </summary>
        public static string GetSchemaVersion(string filePath)
        {
            string retString = string.Empty;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filePath);
            var root = doc.DocumentElement;
            // バージョンの取得 => Attributesに格納されているかどうかチェックが必要
            if (root.Attributes["schemaVersion"] != null)
            {
                retString = root.Attributes["schemaVersion"].Value;
            }
            else
            {
                retString = "2.0";
            }
            return retString;
        }

        public static void Serialize(object obj, string fileName, Type type)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Entitize writes line breaks in text and attribute values as character references, so
            // they survive a later read unchanged.
            settings.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter xw = XmlWriter.Create(fileName, settings))
            {
                XmlSerializer ser = new XmlSerializer(type);
                ser.Serialize(xw, obj);
            }
        }

    }

    /// <summary>
    /// StringWriter reports UTF-16 by default, which would make the serializer declare
    /// encoding="utf-16". Overriding Encoding makes the declaration say UTF-8 instead.
    /// </summary>
    class StringWriterUTF8 : System.IO.StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
