namespace NorsaVex.Control
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038"), 
        System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), 
        System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Settings
    {
        private int bindField;

        private bool hardCoverField;
        private bool hardPageField;

        private int showSpineField;

        private string foregroundImageFileField;
        private int foregroundImageWidthField;
        private int foregroundImageHeightField;

        private string debugModeField;

        private int startPageField;
        private int endPageField;

        private string backgroundImageFileField;

        private string backgroundColorField;

        private int fPSField;
        private int flippingDurationField;
        private int pageJumpDurationField;

        private string coverColorField;

        private int defaultOneSidePageWidthField;
        private int defaultOneSidePageHeightField;
        private int defaultOpenedPageDataIndexField;
        private int pageShadowTypeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Bind
        {
            get { return this.bindField; }
            set { this.bindField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HardCover
        {
            get { return this.hardCoverField; }
            set { this.hardCoverField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HardPage
        {
            get { return this.hardPageField; }
            set { this.hardPageField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ShowSpine
        {
            get { return this.showSpineField; }
            set { this.showSpineField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ForegroundImageFile
        {
            get { return this.foregroundImageFileField; }
            set { this.foregroundImageFileField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ForegroundImageWidth
        {
            get { return this.foregroundImageWidthField; }
            set { this.foregroundImageWidthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ForegroundImageHeight
        {
            get { return this.foregroundImageHeightField; }
            set { this.foregroundImageHeightField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DebugMode
        {
            get { return this.debugModeField; }
            set { this.debugModeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StartPage
        {
            get { return this.startPageField; }
            set { this.startPageField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EndPage
        {
            get { return this.endPageField; }
            set { this.endPageField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BackgroundImageFile
        {
            get { return this.backgroundImageFileField; }
            set { this.backgroundImageFileField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BackgroundColor
        {
            get { return this.backgroundColorField; }
            set { this.backgroundColorField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FPS
        {
            get { return this.fPSField; }
            set { this.fPSField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FlippingDuration
        {
            get { return this.flippingDurationField; }
            set { this.flippingDurationField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PageJumpDuration
        {
            get { return this.pageJumpDurationField; }
            set { this.pageJumpDurationField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CoverColor
        {
            get { return this.coverColorField; }
            set { this.coverColorField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefaultOneSidePageWidth
        {
            get { return this.defaultOneSidePageWidthField; }
            set { this.defaultOneSidePageWidthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefaultOneSidePageHeight
        {
            get { return this.defaultOneSidePageHeightField; }
            set { this.defaultOneSidePageHeightField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefaultOpenedPageDataIndex
        {
            get { return this.defaultOpenedPageDataIndexField; }
            set { this.defaultOpenedPageDataIndexField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PageShadowType
        {
            get { return this.pageShadowTypeField; }
            set { this.pageShadowTypeField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038"), 
        System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), 
        System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PageflippingSetting
    {
        private Settings settingsField;
        private PageData[] pageOrderField;
        private PageData[] pageExtendField;

        public Settings Settings
        {
            get { return this.settingsField; }
            set { this.settingsField = value; }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PageData[] PageOrder
        {
            get { return this.pageOrderField; }
            set { this.pageOrderField = value; }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PageData[] PageExtend
        {
            get { return this.pageExtendField; }
            set { this.pageExtendField = value; }
        }
    }
}
