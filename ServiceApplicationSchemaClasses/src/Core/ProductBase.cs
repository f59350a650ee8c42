using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Core
{    
    /// <summary>
    /// 商品情報が格納されているBaseデータ
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.Compose.BookInformation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.General.Product))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.imaging-schema.example/imaging/schema/core")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public abstract class ProductBase {
        
        private PageBase[] pagesField;
        
        private System.DateTime productionDateField;
        
        private bool productionDateFieldSpecified;
        
        private string productIDField;
        
        private string productNameField;
        
        private uint quantityField;
        
        private bool quantityFieldSpecified;

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Page", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public PageBase[] Pages {
            get {
                return this.pagesField;
            }
            set {
                this.pagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ProductionDate {
            get {
                return this.productionDateField;
            }
            set {
                this.productionDateField = value;
                this.productionDateFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductionDateSpecified {
            get {
                return this.productionDateFieldSpecified;
            }
            set {
                this.productionDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProductID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.quantityFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
    }
}
