using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Core
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.imaging-vendor.example/imaging/schema/core")]
    public class Dcmy
    {

        private string dentisyField;

        private string cmyField;

        private string balanceField;

        [XmlAttribute()]
        public string Dentisy
        {
            get
            {
                return this.dentisyField;
            }
            set
            {
                this.dentisyField = value;
            }
        }

        [XmlAttribute()]
        public string Cmy
        {
            get
            {
                return this.cmyField;
            }
            set
            {
                this.cmyField = value;
            }
        }

        [XmlAttribute()]
        public string Balance
        {
            get
            {
                return this.balanceField;
            }
            set
            {
                this.balanceField = value;
            }
        }
    }
}
