namespace ServiceApplication.SchemaClasses.Legacy {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class DataList {
        
        private StringItem serviceNameField;
        
        private StringItem receiptTypeNameCustomerField;
        
        private StringItem receiptTypeNameShopField;
        
        private StringItem labOrderNoTextField;
        
        private StringItem labAcceptNoTextField;
        
        private StringItem labOrderNoField;
        
        private StringItem orderNoField;
        
        private StringItem orderAdditionalNoField;
        
        private StringItem acceptNoField;
        
        private StringItem printTypeField;
        
        private StringItem categoryField;
        
        private StringItem designCoverTextField;
        
        private StringItem designTextField;
        
        private StringItem designField;
        
        private StringItem coverLayoutIDField;
        
        private StringItem coverReceiptTypeField;
        
        private StringItem orientTypeField;
        
        private IntItem selectCountField;
        
        private IntItem pageCountField;
        
        private DecimalItem priceField;
        
        private DecimalItem commentPriceField;
        
        private DecimalItem stampPriceField;
        
        private IntItem printCountField;
        
        private StringItem totalPriceTextField;
        
        private DecimalItem totalPriceValueField;
        
        private StringItem totalPrintCountTextField;
        
        private IntItem totalPrintCountField;
        
        private StringItem imageSortDateTimeAscField;
        
        private StringItem imageSortDateTimeDescField;
        
        private StringItem imageSortFileNameAscField;
        
        private StringItem indexPrintTextField;
        
        private StringItem indexPrintOrderField;
        
        private StringItem indexPrintBookField;
        
        private StringItem indexPrintNoneField;
        
        private StringItem customerNameField;
        
        private StringItem customerTelField;
        
        private StringItem shopNameTextField;
        
        private StringItem shopNameValueField;
        
        private StringItem shopTelTextField;
        
        private StringItem shopTelValue1Field;
        
        private StringItem shopTelValue2Field;
        
        private StringItem shopTelValue3Field;
        
        private StringItem acceptanceStartField;
        
        private StringItem acceptanceEndField;
        
        private StringItem noticeField;
        
        private StringItem stampPriceTextField;
        
        private StringItem commentPriceTextField;
        
        private StringItem priceTextField;
        
        private StringItem commentAddInfoField;
        
        private StringItem stampAddInfoField;
        
        private StringItem storageNameField;
        
        private IntItem selectCount1Field;
        
        private StringItem albumNameField;
        
        private StringItem layoutField;
        
        private StringItem layoutTextField;
        
        public StringItem ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        public StringItem ReceiptTypeNameCustomer {
            get {
                return this.receiptTypeNameCustomerField;
            }
            set {
                this.receiptTypeNameCustomerField = value;
            }
        }
        
        public StringItem ReceiptTypeNameShop {
            get {
                return this.receiptTypeNameShopField;
            }
            set {
                this.receiptTypeNameShopField = value;
            }
        }
        
        public StringItem LabOrderNoText {
            get {
                return this.labOrderNoTextField;
            }
            set {
                this.labOrderNoTextField = value;
            }
        }
        
        public StringItem LabAcceptNoText {
            get {
                return this.labAcceptNoTextField;
            }
            set {
                this.labAcceptNoTextField = value;
            }
        }
        
        public StringItem LabOrderNo {
            get {
                return this.labOrderNoField;
            }
            set {
                this.labOrderNoField = value;
            }
        }
        
        public StringItem OrderNo {
            get {
                return this.orderNoField;
            }
            set {
                this.orderNoField = value;
            }
        }
        
        public StringItem OrderAdditionalNo {
            get {
                return this.orderAdditionalNoField;
            }
            set {
                this.orderAdditionalNoField = value;
            }
        }
        
        public StringItem AcceptNo {
            get {
                return this.acceptNoField;
            }
            set {
                this.acceptNoField = value;
            }
        }
        
        public StringItem PrintType {
            get {
                return this.printTypeField;
            }
            set {
                this.printTypeField = value;
            }
        }
        
        public StringItem Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        public StringItem DesignCoverText {
            get {
                return this.designCoverTextField;
            }
            set {
                this.designCoverTextField = value;
            }
        }
        
        public StringItem DesignText {
            get {
                return this.designTextField;
            }
            set {
                this.designTextField = value;
            }
        }
        
        public StringItem Design {
            get {
                return this.designField;
            }
            set {
                this.designField = value;
            }
        }
        
        public StringItem CoverLayoutID {
            get {
                return this.coverLayoutIDField;
            }
            set {
                this.coverLayoutIDField = value;
            }
        }
        
        public StringItem CoverReceiptType {
            get {
                return this.coverReceiptTypeField;
            }
            set {
                this.coverReceiptTypeField = value;
            }
        }
        
        public StringItem OrientType {
            get {
                return this.orientTypeField;
            }
            set {
                this.orientTypeField = value;
            }
        }
        
        public IntItem SelectCount {
            get {
                return this.selectCountField;
            }
            set {
                this.selectCountField = value;
            }
        }
        
        public IntItem PageCount {
            get {
                return this.pageCountField;
            }
            set {
                this.pageCountField = value;
            }
        }
        
        public DecimalItem Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public DecimalItem CommentPrice {
            get {
                return this.commentPriceField;
            }
            set {
                this.commentPriceField = value;
            }
        }
        
        public DecimalItem StampPrice {
            get {
                return this.stampPriceField;
            }
            set {
                this.stampPriceField = value;
            }
        }
        
        public IntItem PrintCount {
            get {
                return this.printCountField;
            }
            set {
                this.printCountField = value;
            }
        }
        
        public StringItem TotalPriceText {
            get {
                return this.totalPriceTextField;
            }
            set {
                this.totalPriceTextField = value;
            }
        }
        
        public DecimalItem TotalPriceValue {
            get {
                return this.totalPriceValueField;
            }
            set {
                this.totalPriceValueField = value;
            }
        }
        
        public StringItem TotalPrintCountText {
            get {
                return this.totalPrintCountTextField;
            }
            set {
                this.totalPrintCountTextField = value;
            }
        }
        
        public IntItem TotalPrintCount {
            get {
                return this.totalPrintCountField;
            }
            set {
                this.totalPrintCountField = value;
            }
        }
        
        public StringItem ImageSortDateTimeAsc {
            get {
                return this.imageSortDateTimeAscField;
            }
            set {
                this.imageSortDateTimeAscField = value;
            }
        }
        
        public StringItem ImageSortDateTimeDesc {
            get {
                return this.imageSortDateTimeDescField;
            }
            set {
                this.imageSortDateTimeDescField = value;
            }
        }
        
        public StringItem ImageSortFileNameAsc {
            get {
                return this.imageSortFileNameAscField;
            }
            set {
                this.imageSortFileNameAscField = value;
            }
        }
        
        public StringItem IndexPrintText {
            get {
                return this.indexPrintTextField;
            }
            set {
                this.indexPrintTextField = value;
            }
        }
        
        public StringItem IndexPrintOrder {
            get {
                return this.indexPrintOrderField;
            }
            set {
                this.indexPrintOrderField = value;
            }
        }
        
        public StringItem IndexPrintBook {
            get {
                return this.indexPrintBookField;
            }
            set {
                this.indexPrintBookField = value;
            }
        }
        
        public StringItem IndexPrintNone {
            get {
                return this.indexPrintNoneField;
            }
            set {
                this.indexPrintNoneField = value;
            }
        }
        
        public StringItem CustomerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        public StringItem CustomerTel {
            get {
                return this.customerTelField;
            }
            set {
                this.customerTelField = value;
            }
        }
        
        public StringItem ShopNameText {
            get {
                return this.shopNameTextField;
            }
            set {
                this.shopNameTextField = value;
            }
        }
        
        public StringItem ShopNameValue {
            get {
                return this.shopNameValueField;
            }
            set {
                this.shopNameValueField = value;
            }
        }
        
        public StringItem ShopTelText {
            get {
                return this.shopTelTextField;
            }
            set {
                this.shopTelTextField = value;
            }
        }
        
        public StringItem ShopTelValue1 {
            get {
                return this.shopTelValue1Field;
            }
            set {
                this.shopTelValue1Field = value;
            }
        }
        
        public StringItem ShopTelValue2 {
            get {
                return this.shopTelValue2Field;
            }
            set {
                this.shopTelValue2Field = value;
            }
        }
        
        public StringItem ShopTelValue3 {
            get {
                return this.shopTelValue3Field;
            }
            set {
                this.shopTelValue3Field = value;
            }
        }
        
        public StringItem AcceptanceStart {
            get {
                return this.acceptanceStartField;
            }
            set {
                this.acceptanceStartField = value;
            }
        }
        
        public StringItem AcceptanceEnd {
            get {
                return this.acceptanceEndField;
            }
            set {
                this.acceptanceEndField = value;
            }
        }
        
        public StringItem Notice {
            get {
                return this.noticeField;
            }
            set {
                this.noticeField = value;
            }
        }
        
        public StringItem StampPriceText {
            get {
                return this.stampPriceTextField;
            }
            set {
                this.stampPriceTextField = value;
            }
        }
        
        public StringItem CommentPriceText {
            get {
                return this.commentPriceTextField;
            }
            set {
                this.commentPriceTextField = value;
            }
        }
        
        public StringItem PriceText {
            get {
                return this.priceTextField;
            }
            set {
                this.priceTextField = value;
            }
        }
        
        public StringItem CommentAddInfo {
            get {
                return this.commentAddInfoField;
            }
            set {
                this.commentAddInfoField = value;
            }
        }
        
        public StringItem StampAddInfo {
            get {
                return this.stampAddInfoField;
            }
            set {
                this.stampAddInfoField = value;
            }
        }
        
        public StringItem StorageName {
            get {
                return this.storageNameField;
            }
            set {
                this.storageNameField = value;
            }
        }
        
        public IntItem SelectCount1 {
            get {
                return this.selectCount1Field;
            }
            set {
                this.selectCount1Field = value;
            }
        }
        
        public StringItem AlbumName {
            get {
                return this.albumNameField;
            }
            set {
                this.albumNameField = value;
            }
        }
        
        public StringItem Layout {
            get {
                return this.layoutField;
            }
            set {
                this.layoutField = value;
            }
        }
        
        public StringItem LayoutText {
            get {
                return this.layoutTextField;
            }
            set {
                this.layoutTextField = value;
            }
        }
    }
}
