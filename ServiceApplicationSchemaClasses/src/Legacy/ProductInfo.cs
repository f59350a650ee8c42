namespace ServiceApplication.SchemaClasses.Legacy {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProductInfo {
        
        private string coverIDField;
        
        private string productIDField;
        
        private int kindOfOutMediaField;

        private bool kindOfOutMediaFieldSpecified;

        private string printSizeNameField;
        
        private string productTitleField;
        
        private string productTypeField;
        
        private int spineLengthField;

        private bool spineLengthFieldSpecified;

        private int numberOfFramesField;

        private bool numberOfFramesFieldSpecified;

        private int kindOfLayoutField;

        private bool kindOfLayoutFieldSpecified;

        private int kindOfScanField;

        private bool kindOfScanFieldSpecified;

        private int kindOfMojiField;

        private bool kindOfMojiFieldSpecified;

        private int kindOfTemplateField;

        private bool kindOfTemplateFieldSpecified;

        private int kindOfContentField;

        private bool kindOfContentFieldSpecified;

        private int kindOfTemplateMaskField;

        private bool kindOfTemplateMaskFieldSpecified;

        private int kindOfTextField;

        private bool kindOfTextFieldSpecified;

        private int kindOfFinishDataOnlyField;

        private bool kindOfFinishDataOnlyFieldSpecified;

        private string typeField;
        
        private string labomTypeField;
        
        private int kindOfPCField;

        private bool kindOfPCFieldSpecified;

        private int numberOfBringPCField;

        private bool numberOfBringPCFieldSpecified;

        private int turnOfOutField;

        private bool turnOfOutFieldSpecified;

        private int colorSpaceField;

        private bool colorSpaceFieldSpecified;

        private int kindOfOutPaperField;

        private bool kindOfOutPaperFieldSpecified;

        private int kindOfPrinterField;

        private bool kindOfPrinterFieldSpecified;

        private int numberOfOrderField;

        private bool numberOfOrderFieldSpecified;

        private int chargeOfGoodsField;

        private bool chargeOfGoodsFieldSpecified;

        private int chargeOfCarriageField;

        private bool chargeOfCarriageFieldSpecified;

        private int chargeOfCollectField;

        private bool chargeOfCollectFieldSpecified;

        private int chargeOfTaxField;

        private bool chargeOfTaxFieldSpecified;

        private int chargeAllField;

        private bool chargeAllFieldSpecified;

        private int chargeOfTecField;

        private bool chargeOfTecFieldSpecified;

        private int chargeOfTrimField;

        private bool chargeOfTrimFieldSpecified;

        private int chargeOfScanField;

        private bool chargeOfScanFieldSpecified;

        private int loiyartyField;

        private bool loiyartyFieldSpecified;

        private int chargeOfGraphField;

        private bool chargeOfGraphFieldSpecified;

        private int chargeOfCharField;

        private bool chargeOfCharFieldSpecified;

        private int chargeOfNetField;

        private bool chargeOfNetFieldSpecified;

        private string option1Field;
        
        private string option2Field;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CoverID {
            get {
                return this.coverIDField;
            }
            set {
                this.coverIDField = value;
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
        public int KindOfOutMedia {
            get {
                return this.kindOfOutMediaField;
            }
            set {
                this.kindOfOutMediaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfOutMediaSpecified {
            get {
                return this.kindOfOutMediaFieldSpecified;
            }
            set {
                this.kindOfOutMediaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PrintSizeName {
            get {
                return this.printSizeNameField;
            }
            set {
                this.printSizeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProductTitle {
            get {
                return this.productTitleField;
            }
            set {
                this.productTitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProductType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SpineLength {
            get {
                return this.spineLengthField;
            }
            set {
                this.spineLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpineLengthSpecified {
            get {
                return this.spineLengthFieldSpecified;
            }
            set {
                this.spineLengthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfFrames {
            get {
                return this.numberOfFramesField;
            }
            set {
                this.numberOfFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfFramesSpecified {
            get {
                return this.numberOfFramesFieldSpecified;
            }
            set {
                this.numberOfFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfLayout {
            get {
                return this.kindOfLayoutField;
            }
            set {
                this.kindOfLayoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfLayoutSpecified {
            get {
                return this.kindOfLayoutFieldSpecified;
            }
            set {
                this.kindOfLayoutFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfScan {
            get {
                return this.kindOfScanField;
            }
            set {
                this.kindOfScanField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfScanSpecified {
            get {
                return this.kindOfScanFieldSpecified;
            }
            set {
                this.kindOfScanFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfMoji {
            get {
                return this.kindOfMojiField;
            }
            set {
                this.kindOfMojiField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfMojiSpecified {
            get {
                return this.kindOfMojiFieldSpecified;
            }
            set {
                this.kindOfMojiFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfTemplate {
            get {
                return this.kindOfTemplateField;
            }
            set {
                this.kindOfTemplateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfTemplateSpecified {
            get {
                return this.kindOfTemplateFieldSpecified;
            }
            set {
                this.kindOfTemplateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfContent {
            get {
                return this.kindOfContentField;
            }
            set {
                this.kindOfContentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfContentSpecified {
            get {
                return this.kindOfContentFieldSpecified;
            }
            set {
                this.kindOfContentFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfTemplateMask {
            get {
                return this.kindOfTemplateMaskField;
            }
            set {
                this.kindOfTemplateMaskField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfTemplateMaskSpecified {
            get {
                return this.kindOfTemplateMaskFieldSpecified;
            }
            set {
                this.kindOfTemplateMaskFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfText {
            get {
                return this.kindOfTextField;
            }
            set {
                this.kindOfTextField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfTextSpecified {
            get {
                return this.kindOfTextFieldSpecified;
            }
            set {
                this.kindOfTextFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfFinishDataOnly {
            get {
                return this.kindOfFinishDataOnlyField;
            }
            set {
                this.kindOfFinishDataOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfFinishDataOnlySpecified {
            get {
                return this.kindOfFinishDataOnlyFieldSpecified;
            }
            set {
                this.kindOfFinishDataOnlyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LabomType {
            get {
                return this.labomTypeField;
            }
            set {
                this.labomTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfPC {
            get {
                return this.kindOfPCField;
            }
            set {
                this.kindOfPCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfPCSpecified {
            get {
                return this.kindOfPCFieldSpecified;
            }
            set {
                this.kindOfPCFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfBringPC {
            get {
                return this.numberOfBringPCField;
            }
            set {
                this.numberOfBringPCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfBringPCSpecified {
            get {
                return this.numberOfBringPCFieldSpecified;
            }
            set {
                this.numberOfBringPCFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TurnOfOut {
            get {
                return this.turnOfOutField;
            }
            set {
                this.turnOfOutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TurnOfOutSpecified {
            get {
                return this.turnOfOutFieldSpecified;
            }
            set {
                this.turnOfOutFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ColorSpace {
            get {
                return this.colorSpaceField;
            }
            set {
                this.colorSpaceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpaceSpecified {
            get {
                return this.colorSpaceFieldSpecified;
            }
            set {
                this.colorSpaceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfOutPaper {
            get {
                return this.kindOfOutPaperField;
            }
            set {
                this.kindOfOutPaperField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfOutPaperSpecified {
            get {
                return this.kindOfOutPaperFieldSpecified;
            }
            set {
                this.kindOfOutPaperFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int KindOfPrinter {
            get {
                return this.kindOfPrinterField;
            }
            set {
                this.kindOfPrinterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KindOfPrinterSpecified {
            get {
                return this.kindOfPrinterFieldSpecified;
            }
            set {
                this.kindOfPrinterFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumberOfOrder {
            get {
                return this.numberOfOrderField;
            }
            set {
                this.numberOfOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfOrderSpecified {
            get {
                return this.numberOfOrderFieldSpecified;
            }
            set {
                this.numberOfOrderFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfGoods {
            get {
                return this.chargeOfGoodsField;
            }
            set {
                this.chargeOfGoodsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfGoodsSpecified {
            get {
                return this.chargeOfGoodsFieldSpecified;
            }
            set {
                this.chargeOfGoodsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfCarriage {
            get {
                return this.chargeOfCarriageField;
            }
            set {
                this.chargeOfCarriageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfCarriageSpecified {
            get {
                return this.chargeOfCarriageFieldSpecified;
            }
            set {
                this.chargeOfCarriageFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfCollect {
            get {
                return this.chargeOfCollectField;
            }
            set {
                this.chargeOfCollectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfCollectSpecified {
            get {
                return this.chargeOfCollectFieldSpecified;
            }
            set {
                this.chargeOfCollectFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfTax {
            get {
                return this.chargeOfTaxField;
            }
            set {
                this.chargeOfTaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfTaxSpecified {
            get {
                return this.chargeOfTaxFieldSpecified;
            }
            set {
                this.chargeOfTaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeAll {
            get {
                return this.chargeAllField;
            }
            set {
                this.chargeAllField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeAllSpecified {
            get {
                return this.chargeAllFieldSpecified;
            }
            set {
                this.chargeAllFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfTec {
            get {
                return this.chargeOfTecField;
            }
            set {
                this.chargeOfTecField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfTecSpecified {
            get {
                return this.chargeOfTecFieldSpecified;
            }
            set {
                this.chargeOfTecFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfTrim {
            get {
                return this.chargeOfTrimField;
            }
            set {
                this.chargeOfTrimField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfTrimSpecified {
            get {
                return this.chargeOfTrimFieldSpecified;
            }
            set {
                this.chargeOfTrimFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfScan {
            get {
                return this.chargeOfScanField;
            }
            set {
                this.chargeOfScanField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfScanSpecified {
            get {
                return this.chargeOfScanFieldSpecified;
            }
            set {
                this.chargeOfScanFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Loiyarty {
            get {
                return this.loiyartyField;
            }
            set {
                this.loiyartyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoiyartySpecified {
            get {
                return this.loiyartyFieldSpecified;
            }
            set {
                this.loiyartyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfGraph {
            get {
                return this.chargeOfGraphField;
            }
            set {
                this.chargeOfGraphField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfGraphSpecified {
            get {
                return this.chargeOfGraphFieldSpecified;
            }
            set {
                this.chargeOfGraphFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfChar {
            get {
                return this.chargeOfCharField;
            }
            set {
                this.chargeOfCharField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfCharSpecified {
            get {
                return this.chargeOfCharFieldSpecified;
            }
            set {
                this.chargeOfCharFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChargeOfNet {
            get {
                return this.chargeOfNetField;
            }
            set {
                this.chargeOfNetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeOfNetSpecified {
            get {
                return this.chargeOfNetFieldSpecified;
            }
            set {
                this.chargeOfNetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Option1 {
            get {
                return this.option1Field;
            }
            set {
                this.option1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Option2 {
            get {
                return this.option2Field;
            }
            set {
                this.option2Field = value;
            }
        }
    }
}
