using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ServiceApp.PBOrderHelperProviderService {
    
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://orderservice.example/pborderhelper")]
    public class creditCardBrand : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string abstractNameField;
        
        private string brandIdField;
        
        private string cvcField;

        private string holderField;

        private string numberField;
        
        private string validMonthField;
        
        private string validYearField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string abstractName {
            get {
                return this.abstractNameField;
            }
            set {
                this.abstractNameField = value;
                this.RaisePropertyChanged("abstractName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string brandId {
            get {
                return this.brandIdField;
            }
            set {
                this.brandIdField = value;
                this.RaisePropertyChanged("brandId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string cvc {
            get {
                return this.cvcField;
            }
            set {
                this.cvcField = value;
                this.RaisePropertyChanged("cvc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string holder {
            get {
                return this.holderField;
            }
            set {
                this.holderField = value;
                this.RaisePropertyChanged("holder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("number");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string validMonth {
            get {
                return this.validMonthField;
            }
            set {
                this.validMonthField = value;
                this.RaisePropertyChanged("validMonth");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string validYear {
            get {
                return this.validYearField;
            }
            set {
                this.validYearField = value;
                this.RaisePropertyChanged("validYear");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://orderservice.example/pborderhelper")]
    public class bookCalculatedCart : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bookCalculatedCartItem[] bookCalculatedCartItemsField;
        
        private int couponValueGrossField;
        
        private int totalBaseFeeGrossField;
        
        private int totalOrderAmountGrossField;
        
        private int totalPaymentFeeGrossField;
        
        private int totalShippingFeeGrossField;

        [System.Xml.Serialization.XmlElementAttribute("bookCalculatedCartItems", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public bookCalculatedCartItem[] bookCalculatedCartItems {
            get {
                return this.bookCalculatedCartItemsField;
            }
            set {
                this.bookCalculatedCartItemsField = value;
                this.RaisePropertyChanged("bookCalculatedCartItems");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int couponValueGross {
            get {
                return this.couponValueGrossField;
            }
            set {
                this.couponValueGrossField = value;
                this.RaisePropertyChanged("couponValueGross");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int totalBaseFeeGross {
            get {
                return this.totalBaseFeeGrossField;
            }
            set {
                this.totalBaseFeeGrossField = value;
                this.RaisePropertyChanged("totalBaseFeeGross");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int totalOrderAmountGross {
            get {
                return this.totalOrderAmountGrossField;
            }
            set {
                this.totalOrderAmountGrossField = value;
                this.RaisePropertyChanged("totalOrderAmountGross");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int totalPaymentFeeGross {
            get {
                return this.totalPaymentFeeGrossField;
            }
            set {
                this.totalPaymentFeeGrossField = value;
                this.RaisePropertyChanged("totalPaymentFeeGross");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int totalShippingFeeGross {
            get {
                return this.totalShippingFeeGrossField;
            }
            set {
                this.totalShippingFeeGrossField = value;
                this.RaisePropertyChanged("totalShippingFeeGross");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://orderservice.example/pborderhelper")]
    public class bookCalculatedCartItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int productIDField;
        
        private int quantityField;
        
        private int singlePriceGrossField;

        private int totalPriceGrossField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int productID {
            get {
                return this.productIDField;
            }
            set {
                this.productIDField = value;
                this.RaisePropertyChanged("productID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int singlePriceGross {
            get {
                return this.singlePriceGrossField;
            }
            set {
                this.singlePriceGrossField = value;
                this.RaisePropertyChanged("singlePriceGross");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int totalPriceGross {
            get {
                return this.totalPriceGrossField;
            }
            set {
                this.totalPriceGrossField = value;
                this.RaisePropertyChanged("totalPriceGross");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBookEditAndHistoryList", WrapperNamespace="http://orderservice.example/pborderhelper", IsWrapped=true)]
    public class getBookEditAndHistoryListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        public getBookEditAndHistoryListRequest() {
        }
        
        public getBookEditAndHistoryListRequest(pbohCommon common) {
            this.common = common;
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBookEditAndHistoryListResponse", WrapperNamespace="http://orderservice.example/pborderhelper", IsWrapped=true)]
    public class getBookEditAndHistoryListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.Xml.Serialization.XmlElementAttribute("bookEditHistoryList", IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=2)]
        public bookEditHistory[] bookEditHistoryList;
        
        public getBookEditAndHistoryListResponse() {
        }
        
        public getBookEditAndHistoryListResponse(pbohResult result, pbohCommon common, bookEditHistory[] bookEditHistoryList) {
            this.result = result;
            this.common = common;
            this.bookEditHistoryList = bookEditHistoryList;
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDeliveryHistoryList", WrapperNamespace="http://orderservice.example/pborderhelper", IsWrapped=true)]
    public class getDeliveryHistoryListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=0)]
        public pbohCommon common;
        
        public getDeliveryHistoryListRequest() {
        }
        
        public getDeliveryHistoryListRequest(pbohCommon common) {
            this.common = common;
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDeliveryHistoryListResponse", WrapperNamespace="http://orderservice.example/pborderhelper", IsWrapped=true)]
    public class getDeliveryHistoryListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=0)]
        public pbohResult result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=1)]
        public pbohCommon common;
        
        [System.Xml.Serialization.XmlElementAttribute("deliveryHistoryList", IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://orderservice.example/pborderhelper", Order=2)]
        public deliveryInfo[] deliveryHistoryList;
        
        public getDeliveryHistoryListResponse() {
        }
        
        public getDeliveryHistoryListResponse(pbohResult result, pbohCommon common, deliveryInfo[] deliveryHistoryList) {
            this.result = result;
            this.common = common;
            this.deliveryHistoryList = deliveryHistoryList;
        }
    }
}
