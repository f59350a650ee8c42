using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ServiceApp.PBOrderHelperProviderService {
    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class bookCartItem : object, INotifyPropertyChanged {
        
        private additionalOrderParam[] additionalOrderParamListField;
        
        private mBookProduct bookProductField;
        
        private short branchIDField;
        
        private string orderPathField;
        
        private int productIDField;
        
        private int quantityField;
        
        private bool reOrderFlagField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public long bookID { get; set; }
        
        [XmlElement("additionalOrderParamList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public additionalOrderParam[] additionalOrderParamList {
            get {
                return this.additionalOrderParamListField;
            }
            set {
                this.additionalOrderParamListField = value;
                this.RaisePropertyChanged("additionalOrderParamList");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public mBookProduct bookProduct {
            get {
                return this.bookProductField;
            }
            set {
                this.bookProductField = value;
                this.RaisePropertyChanged("bookProduct");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public short branchID {
            get {
                return this.branchIDField;
            }
            set {
                this.branchIDField = value;
                this.RaisePropertyChanged("branchID");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string orderPath {
            get {
                return this.orderPathField;
            }
            set {
                this.orderPathField = value;
                this.RaisePropertyChanged("orderPath");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int productID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
                this.RaisePropertyChanged("productID");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public bool reOrderFlag {
            get {
                return this.reOrderFlagField;
            }
            set {
                this.reOrderFlagField = value;
                this.RaisePropertyChanged("reOrderFlag");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class bookCart : object, INotifyPropertyChanged {
        
        private bookCartItem[] bookCartItemListField;
        
        private string couponCodeField;
        
        private string locationIDField;
        
        private int paymentIDField;
        
        private string priceModelIDField;
        
        private int shippingIDField;
        
        [XmlElement("bookCartItemList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public bookCartItem[] bookCartItemList {
            get {
                return this.bookCartItemListField;
            }
            set {
                this.bookCartItemListField = value;
                this.RaisePropertyChanged("bookCartItemList");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string couponCode {
            get {
                return this.couponCodeField;
            }
            set {
                this.couponCodeField = value;
                this.RaisePropertyChanged("couponCode");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string locationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
                this.RaisePropertyChanged("locationID");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int paymentID {
            get {
                return this.paymentIDField;
            }
            set {
                this.paymentIDField = value;
                this.RaisePropertyChanged("paymentID");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string priceModelID {
            get {
                return this.priceModelIDField;
            }
            set {
                this.priceModelIDField = value;
                this.RaisePropertyChanged("priceModelID");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int shippingID {
            get {
                return this.shippingIDField;
            }
            set {
                this.shippingIDField = value;
                this.RaisePropertyChanged("shippingID");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [XmlInclude(typeof(mBookProduct))]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class mBookProductKey : object, INotifyPropertyChanged {
        
        private int ipsProductIdField;
        
        private bool ipsProductIdFieldSpecified;
        
        private int retailerIdField;
        
        private bool retailerIdFieldSpecified;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int ipsProductId {
            get {
                return this.ipsProductIdField;
            }
            set {
                this.ipsProductIdField = value;
                this.RaisePropertyChanged("ipsProductId");
            }
        }
        
        [XmlIgnore()]
        public bool ipsProductIdSpecified {
            get {
                return this.ipsProductIdFieldSpecified;
            }
            set {
                this.ipsProductIdFieldSpecified = value;
                this.RaisePropertyChanged("ipsProductIdSpecified");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int retailerId {
            get {
                return this.retailerIdField;
            }
            set {
                this.retailerIdField = value;
                this.RaisePropertyChanged("retailerId");
            }
        }
        
        [XmlIgnore()]
        public bool retailerIdSpecified {
            get {
                return this.retailerIdFieldSpecified;
            }
            set {
                this.retailerIdFieldSpecified = value;
                this.RaisePropertyChanged("retailerIdSpecified");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class mBookProduct : mBookProductKey {
        
        private short bindingField;
        
        private bool bindingFieldSpecified;
        
        private string coverFlagField;
        
        private short coverOpacityField;
        
        private bool coverOpacityFieldSpecified;
        
        private string doublesideFlagField;
        
        private string exportNameField;
        
        private short pagesField;
        
        private bool pagesFieldSpecified;
        
        private string productIdField;
        
        private string productNameField;
        
        private int sortNoField;
        
        private bool sortNoFieldSpecified;
        
        private short statusField;
        
        private bool statusFieldSpecified;
        
        private string useAndroidField;
        
        private string useIphoneField;
        
        private string usePcField;
        
        private string yaFlagField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public short binding {
            get {
                return this.bindingField;
            }
            set {
                this.bindingField = value;
                this.RaisePropertyChanged("binding");
            }
        }
        
        [XmlIgnore()]
        public bool bindingSpecified {
            get {
                return this.bindingFieldSpecified;
            }
            set {
                this.bindingFieldSpecified = value;
                this.RaisePropertyChanged("bindingSpecified");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string coverFlag {
            get {
                return this.coverFlagField;
            }
            set {
                this.coverFlagField = value;
                this.RaisePropertyChanged("coverFlag");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public short coverOpacity {
            get {
                return this.coverOpacityField;
            }
            set {
                this.coverOpacityField = value;
                this.RaisePropertyChanged("coverOpacity");
            }
        }
        
        [XmlIgnore()]
        public bool coverOpacitySpecified {
            get {
                return this.coverOpacityFieldSpecified;
            }
            set {
                this.coverOpacityFieldSpecified = value;
                this.RaisePropertyChanged("coverOpacitySpecified");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string doublesideFlag {
            get {
                return this.doublesideFlagField;
            }
            set {
                this.doublesideFlagField = value;
                this.RaisePropertyChanged("doublesideFlag");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string exportName {
            get {
                return this.exportNameField;
            }
            set {
                this.exportNameField = value;
                this.RaisePropertyChanged("exportName");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public short pages {
            get {
                return this.pagesField;
            }
            set {
                this.pagesField = value;
                this.RaisePropertyChanged("pages");
            }
        }
        
        [XmlIgnore()]
        public bool pagesSpecified {
            get {
                return this.pagesFieldSpecified;
            }
            set {
                this.pagesFieldSpecified = value;
                this.RaisePropertyChanged("pagesSpecified");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string productId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
                this.RaisePropertyChanged("productId");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string productName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
                this.RaisePropertyChanged("productName");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public int sortNo {
            get {
                return this.sortNoField;
            }
            set {
                this.sortNoField = value;
                this.RaisePropertyChanged("sortNo");
            }
        }
        
        [XmlIgnore()]
        public bool sortNoSpecified {
            get {
                return this.sortNoFieldSpecified;
            }
            set {
                this.sortNoFieldSpecified = value;
                this.RaisePropertyChanged("sortNoSpecified");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public short status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [XmlIgnore()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
                this.RaisePropertyChanged("statusSpecified");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string useAndroid {
            get {
                return this.useAndroidField;
            }
            set {
                this.useAndroidField = value;
                this.RaisePropertyChanged("useAndroid");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string useIphone {
            get {
                return this.useIphoneField;
            }
            set {
                this.useIphoneField = value;
                this.RaisePropertyChanged("useIphone");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string usePc {
            get {
                return this.usePcField;
            }
            set {
                this.usePcField = value;
                this.RaisePropertyChanged("usePc");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public string yaFlag {
            get {
                return this.yaFlagField;
            }
            set {
                this.yaFlagField = value;
                this.RaisePropertyChanged("yaFlag");
            }
        }
    }
    
    [XmlType(Namespace="http://orderservice.example/pborderhelper")]
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class pbohResult : object, INotifyPropertyChanged {
        
        private int codeField;
        
        private string messageField;
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
