namespace ServiceApplication.SchemaClasses.Legacy {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class CommentInfo {
        
        private string templateIDField;
        
        private string frameLayoutIDField;
        
        private string mountLayoutIDField;
        
        private string bindingLayoutIDField;
        
        private string paymentTypeField;
        
        private string additionalPriceNameField;
        
        public string TemplateID {
            get {
                return this.templateIDField;
            }
            set {
                this.templateIDField = value;
            }
        }
        
        public string FrameLayoutID {
            get {
                return this.frameLayoutIDField;
            }
            set {
                this.frameLayoutIDField = value;
            }
        }
        
        public string MountLayoutID {
            get {
                return this.mountLayoutIDField;
            }
            set {
                this.mountLayoutIDField = value;
            }
        }
        
        public string BindingLayoutID {
            get {
                return this.bindingLayoutIDField;
            }
            set {
                this.bindingLayoutIDField = value;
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
    }
}
