using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Legacy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IdentifierInformation
    {

        private string userIDField;

        private string albumIDField;

        private string orderReservedIDField;

        private string dateCreatedField;

        [XmlAttribute()]
        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        [XmlAttribute()]
        public string AlbumID
        {
            get
            {
                return this.albumIDField;
            }
            set
            {
                this.albumIDField = value;
            }
        }

        [XmlAttribute()]
        public string OrderReservedID
        {
            get
            {
                return this.orderReservedIDField;
            }
            set
            {
                this.orderReservedIDField = value;
            }
        }

        [XmlAttribute()]
        public string DateCreated
        {
            get
            {
                return this.dateCreatedField;
            }
            set
            {
                this.dateCreatedField = value;
            }
        }
    }
}
