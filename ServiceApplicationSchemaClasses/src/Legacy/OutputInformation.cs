/*
 * Legacy XML types in no namespace for order information and lab output. OutputInformation gathers
 * order IDs, application and business codes, user, shop, shipping, product and media records, plus
 * a property list that SetProperty edits by name. Value-type members that may be absent are paired
 * with an ignored Specified flag that decides whether they are written.
 */
namespace ServiceApplication.SchemaClasses.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>注文情報(受付・会計ログ)</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class OrderInformation
    {
        public Receipt Receipt { get; set; }

        public AccountingLog AccountingLog { get; set; }
    }

    /// <summary>ラボ出力情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class OutputInformation
    {
        /// <summary>
        /// Written as an OutputProperties wrapper of Property elements; null until something
        /// assigns it or SetProperty first runs.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ServiceApplication.SchemaClasses.Core.Property[] OutputProperties { get; set; }

        public string OrderID { get; set; }

        public string ServiceOrderID { get; set; }

        public string LabOrderID { get; set; }

        public string ReorderID { get; set; }

        public string ServiceID { get; set; }

        public string ServiceName { get; set; }

        public string ServiceAppName { get; set; }

        public string AppID { get; set; }

        public string AppVersion { get; set; }

        public string BusinessCode { get; set; }

        public string BusinessSegmentCode { get; set; }

        /// <summary>
        /// Written only when BackupTermSpecified is true; setting BackupTerm alone leaves it out of
        /// the XML.
        /// </summary>
        public int BackupTerm { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackupTermSpecified { get; set; }

        public string CheckoutDate { get; set; }

        public UserInfo UserInfo { get; set; }

        public ShopInfo ShopInfo { get; set; }

        public ShippingInfo ShippingInfo { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Product[] Products { get; set; }

        public MediaInfo MediaInfo { get; set; }

        /// <summary>
        /// Type is the only attribute on the root; every other member is a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type { get; set; }

        /// <summary>指定した名前のプロパティに値をセットします(無ければ末尾に追加)。</summary>
        /// <returns>true:完了 false:失敗</returns>
        public bool SetProperty(string name, string type, string value)
        {
            // An empty name or a null value returns false and leaves the list untouched; an empty
            // value string is accepted.
            if (string.IsNullOrEmpty(name) || value == null)
            {
                return false;
            }
            // Works on a copy of the array, treating a null array as empty.
            var props = new List<ServiceApplication.SchemaClasses.Core.Property>(OutputProperties ?? new ServiceApplication.SchemaClasses.Core.Property[0]);
            // Names match case-insensitively and only the first match is updated; entries with a
            // null Name never match.
            var prop = props.Find(p => name.Equals(p.Name, StringComparison.OrdinalIgnoreCase));
            if (prop == null)
            {
                // A new entry goes at the end, keeping the order of the existing ones.
                prop = new ServiceApplication.SchemaClasses.Core.Property { Name = name };
                props.Add(prop);
            }
            // Type and Value are overwritten, but the matched entry keeps its own Name spelling:
            // setting 'size' on an entry named 'Size' leaves the name 'Size'.
            prop.Type = type;
            prop.Value = value;
            // The matched Property object is changed in place, so anyone holding the old array
            // sees the new Type and Value too.
            OutputProperties = props.ToArray();
            return true;
        }
    }

    /// <summary>注文者情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserInfo
    {
        public string FirstName { get; set; }

        public string Email { get; set; }

        public string Tel { get; set; }

        /// <summary>
        /// Written only when CountryNumberSpecified is true.
        /// </summary>
        public int CountryNumber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryNumberSpecified { get; set; }
    }

    /// <summary>使用画像の情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MediaInfo
    {
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Media[] Medias { get; set; }

        /// <summary>
        /// TotalImages and TotalSize follow the same Specified rule, each with its own flag.
        /// </summary>
        public int TotalImages { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalImagesSpecified { get; set; }

        public long TotalSize { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSizeSpecified { get; set; }
    }

    /// <summary>使用画像</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Media
    {
        public string ImageFilePath { get; set; }

        public string OriginalFileName { get; set; }

        public string SizeByte { get; set; }

        public string CheckSum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MediaID { get; set; }
    }

    /// <summary>面付け情報</summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LayoutInfo
    {
        /// <summary>
        /// Written only when RotateSpecified is true.
        /// </summary>
        public int Rotate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotateSpecified { get; set; }
    }
}
