using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Legacy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ImageInformation
    {

        private IdentifierInformation identifierInformationField;

        private Thumb[] thumbsField;

        public IdentifierInformation IdentifierInformation
        {
            get
            {
                return this.identifierInformationField;
            }
            set
            {
                this.identifierInformationField = value;
            }
        }

        [XmlArrayItem(IsNullable = false)]
        public Thumb[] Thumbs
        {
            get
            {
                return this.thumbsField;
            }
            set
            {
                this.thumbsField = value;
            }
        }
    }
}
