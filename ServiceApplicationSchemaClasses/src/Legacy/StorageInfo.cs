namespace ServiceApplication.SchemaClasses.Legacy {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class StorageInfo {
        
        private string templateIDField;
        
        private string paymentTypeField;
        
        private string additionalPriceNameField;
        
        private string inputInfoField;
        
        private string countOfInputImageField;
        
        private string outputInfoField;
        
        private string countOfOutputImageField;
        
        private string kioskTypeField;
        
        public string TemplateID {
            get {
                return this.templateIDField;
            }
            set {
                this.templateIDField = value;
            }
        }
        
        public string PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        public string AdditionalPriceName {
            get {
                return this.additionalPriceNameField;
            }
            set {
                this.additionalPriceNameField = value;
            }
        }
        
        public string InputInfo {
            get {
                return this.inputInfoField;
            }
            set {
                this.inputInfoField = value;
            }
        }
        
        public string CountOfInputImage {
            get {
                return this.countOfInputImageField;
            }
            set {
                this.countOfInputImageField = value;
            }
        }
        
        public string OutputInfo {
            get {
                return this.outputInfoField;
            }
            set {
                this.outputInfoField = value;
            }
        }
        
        public string CountOfOutputImage {
            get {
                return this.countOfOutputImageField;
            }
            set {
                this.countOfOutputImageField = value;
            }
        }
        
        public string KioskType {
            get {
                return this.kioskTypeField;
            }
            set {
                this.kioskTypeField = value;
            }
        }
    }
}
