namespace ServiceApplication.SchemaClasses.Legacy {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class Common {
        
        private string receiptTypeField;
        
        private string receiptPrinterNameField;
        
        private string receiptFormatNameField;
        
        private string currencySymbolField;
        
        private bool enableStatusCheckField;
        
        private bool isOrderCompleteField;
        
        private bool hasCoverField;
        
        private bool enableIndexPrintField;
        
        private bool commentButtonVisibleField;
        
        private bool decorationButtonVisibleField;
        
        private bool priceVisibleField;
        
        private bool isLabContentsField;
        
        private bool isMultiImageLayoutField;
        
        private int printSideField;
        
        private bool connectedFrontMiddleField;
        
        private int imageOrderField;
        
        private int indexPrintField;
        
        private bool customerInfoInputVisibleField;
        
        private int statusCheckCountField;
        
        private int languageIDField;
        
        private string priceStringFormatField;
        
        public string ReceiptType {
            get {
                return this.receiptTypeField;
            }
            set {
                this.receiptTypeField = value;
            }
        }
        
        public string ReceiptPrinterName {
            get {
                return this.receiptPrinterNameField;
            }
            set {
                this.receiptPrinterNameField = value;
            }
        }
        
        public string ReceiptFormatName {
            get {
                return this.receiptFormatNameField;
            }
            set {
                this.receiptFormatNameField = value;
            }
        }
        
        public string CurrencySymbol {
            get {
                return this.currencySymbolField;
            }
            set {
                this.currencySymbolField = value;
            }
        }
        
        public bool EnableStatusCheck {
            get {
                return this.enableStatusCheckField;
            }
            set {
                this.enableStatusCheckField = value;
            }
        }
        
        public bool IsOrderComplete {
            get {
                return this.isOrderCompleteField;
            }
            set {
                this.isOrderCompleteField = value;
            }
        }
        
        public bool HasCover {
            get {
                return this.hasCoverField;
            }
            set {
                this.hasCoverField = value;
            }
        }
        
        public bool EnableIndexPrint {
            get {
                return this.enableIndexPrintField;
            }
            set {
                this.enableIndexPrintField = value;
            }
        }
        
        public bool CommentButtonVisible {
            get {
                return this.commentButtonVisibleField;
            }
            set {
                this.commentButtonVisibleField = value;
            }
        }
        
        public bool DecorationButtonVisible {
            get {
                return this.decorationButtonVisibleField;
            }
            set {
                this.decorationButtonVisibleField = value;
            }
        }
        
        public bool PriceVisible {
            get {
                return this.priceVisibleField;
            }
            set {
                this.priceVisibleField = value;
            }
        }
        
        public bool IsLabContents {
            get {
                return this.isLabContentsField;
            }
            set {
                this.isLabContentsField = value;
            }
        }
        
        public bool IsMultiImageLayout {
            get {
                return this.isMultiImageLayoutField;
            }
            set {
                this.isMultiImageLayoutField = value;
            }
        }
        
        public int PrintSide {
            get {
                return this.printSideField;
            }
            set {
                this.printSideField = value;
            }
        }
        
        public bool ConnectedFrontMiddle {
            get {
                return this.connectedFrontMiddleField;
            }
            set {
                this.connectedFrontMiddleField = value;
            }
        }
        
        public int ImageOrder {
            get {
                return this.imageOrderField;
            }
            set {
                this.imageOrderField = value;
            }
        }
        
        public int IndexPrint {
            get {
                return this.indexPrintField;
            }
            set {
                this.indexPrintField = value;
            }
        }
        
        public bool CustomerInfoInputVisible {
            get {
                return this.customerInfoInputVisibleField;
            }
            set {
                this.customerInfoInputVisibleField = value;
            }
        }
        
        public int StatusCheckCount {
            get {
                return this.statusCheckCountField;
            }
            set {
                this.statusCheckCountField = value;
            }
        }
        
        public int LanguageID {
            get {
                return this.languageIDField;
            }
            set {
                this.languageIDField = value;
            }
        }
        
        public string PriceStringFormat {
            get {
                return this.priceStringFormatField;
            }
            set {
                this.priceStringFormatField = value;
            }
        }
    }
}
