using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Core
{    
    /// <summary>
    /// Page描画用情報が格納されているBase要素
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.Compose.Page))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.General.PageInfo))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.imaging-schema.example/imaging/schema/core")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public abstract class PageBase {
        
        private LayerBase[] layersField;
        
        private ClipAreaBase[] clipAreasField;
        
        private string backgroundColorField;
        
        private double baseHeightField;
        
        private double baseWidthField;
        
        private int numberField;
        
        private uint quantityField;
        
        private bool quantityFieldSpecified;
        
        private int typeField;
        
        private bool typeFieldSpecified;
        
        private string unitField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Layer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LayerBase[] Layers {
            get {
                return this.layersField;
            }
            set {
                this.layersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ClipArea", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ClipAreaBase[] ClipAreas {
            get {
                return this.clipAreasField;
            }
            set {
                this.clipAreasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BackgroundColor {
            get {
                return this.backgroundColorField;
            }
            set {
                this.backgroundColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BaseHeight {
            get {
                return this.baseHeightField;
            }
            set {
                this.baseHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double BaseWidth {
            get {
                return this.baseWidthField;
            }
            set {
                this.baseWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.typeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
}
