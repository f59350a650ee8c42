using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Log
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://http://www.imaging-schema.example/imaging/schema/ya/marketlog")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class ImageOrganizerCommon {
        
        private AnalysisImage[] analysisImagesField;
        
        private Person[] personDetectResultsField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AnalysisImage[] AnalysisImages {
            get {
                return this.analysisImagesField;
            }
            set {
                this.analysisImagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Person[] PersonDetectResults {
            get {
                return this.personDetectResultsField;
            }
            set {
                this.personDetectResultsField = value;
            }
        }
    }
}
