namespace ServiceApplication.SchemaClasses.Legacy {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShopInfo {
        
        private int requestFlgField;

        private bool requestFlgFieldSpecified;

        private int orderMethodField;

        private bool orderMethodFieldSpecified;

        private string shopNameField;
        
        private string chainCodeField;
        
        private string pointNameField;
        
        private string deliveryCodeField;
        
        private string deliveryCourseField;
        
        private string shopCodeField;
        
        private string shopNoField;
        
        private string shopTelNoField;
        
        private string shopFaxNoField;
        
        private string shopPostalCodeField;
        
        private string shopAddress1Field;
        
        private string shopAddress2Field;
        
        private string shopCommentField;

        private string machineNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RequestFlg {
            get {
                return this.requestFlgField;
            }
            set {
                this.requestFlgField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestFlgSpecified {
            get {
                return this.requestFlgFieldSpecified;
            }
            set {
                this.requestFlgFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int OrderMethod {
            get {
                return this.orderMethodField;
            }
            set {
                this.orderMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderMethodSpecified {
            get {
                return this.orderMethodFieldSpecified;
            }
            set {
                this.orderMethodFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopName {
            get {
                return this.shopNameField;
            }
            set {
                this.shopNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChainCode {
            get {
                return this.chainCodeField;
            }
            set {
                this.chainCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointName {
            get {
                return this.pointNameField;
            }
            set {
                this.pointNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeliveryCode {
            get {
                return this.deliveryCodeField;
            }
            set {
                this.deliveryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeliveryCourse {
            get {
                return this.deliveryCourseField;
            }
            set {
                this.deliveryCourseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopCode {
            get {
                return this.shopCodeField;
            }
            set {
                this.shopCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopNo {
            get {
                return this.shopNoField;
            }
            set {
                this.shopNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopTelNo {
            get {
                return this.shopTelNoField;
            }
            set {
                this.shopTelNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopFaxNo {
            get {
                return this.shopFaxNoField;
            }
            set {
                this.shopFaxNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopPostalCode {
            get {
                return this.shopPostalCodeField;
            }
            set {
                this.shopPostalCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopAddress1 {
            get {
                return this.shopAddress1Field;
            }
            set {
                this.shopAddress1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopAddress2 {
            get {
                return this.shopAddress2Field;
            }
            set {
                this.shopAddress2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ShopComment {
            get {
                return this.shopCommentField;
            }
            set {
                this.shopCommentField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MachineName {
            get {
                return this.machineNameField;
            }
            set {
                this.machineNameField = value;
            }
        }
    }
}
