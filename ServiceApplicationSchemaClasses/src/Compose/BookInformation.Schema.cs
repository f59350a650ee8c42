namespace ServiceApplication.SchemaClasses.Compose
{
    using System.Xml.Serialization;
    using ServiceApplication.SchemaClasses.Core;

    /// <summary>
    /// BookInformation
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/compose")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.dravonor.co.jp/imaging/schema/compose", IsNullable = false)]
    public partial class BookInformation : ProductBase
    {
        private Property[] bookPropertiesField;

        private string createdDateField;

        private string schemaVersionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] BookProperties
        {
            get
            {
                return this.bookPropertiesField;
            }
            set
            {
                this.bookPropertiesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreatedDate
        {
            get
            {
                return this.createdDateField;
            }
            set
            {
                this.createdDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SchemaVersion
        {
            get
            {
                return this.schemaVersionField;
            }
            set
            {
                this.schemaVersionField = value;
            }
        }
    }
}
