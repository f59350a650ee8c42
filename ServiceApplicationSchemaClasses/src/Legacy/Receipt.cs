namespace ServiceApplication.SchemaClasses.Legacy {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class Receipt {
        
        private Common commonField;
        
        private Font[] fontListField;
        
        private DataList dataListField;
        
        public Common Common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Font[] FontList {
            get {
                return this.fontListField;
            }
            set {
                this.fontListField = value;
            }
        }
        
        public DataList DataList {
            get {
                return this.dataListField;
            }
            set {
                this.dataListField = value;
            }
        }
    }
}
