using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Log
{
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://http://www.imaging-schema.example/imaging/schema/ya/marketlog")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AnalysisImage {
        
        private string fileNameField;
        
        private double scoreField;
        
        private bool scoreFieldSpecified;
        
        private double blurScoreField;
        
        private bool blurScoreFieldSpecified;
        
        private double exposureScoreField;
        
        private bool exposureScoreFieldSpecified;
        
        private double saturationScoreField;
        
        private bool saturationScoreFieldSpecified;
        
        private double faceScoreField;
        
        private bool faceScoreFieldSpecified;
        
        private double smileScoreField;
        
        private bool smileScoreFieldSpecified;
        
        private double openEyesScoreField;
        
        private bool openEyesScoreFieldSpecified;
        
        private uint faceCountField;
        
        private bool faceCountFieldSpecified;
        
        private int orientationField;
        
        private bool orientationFieldSpecified;
        
        private Face[] facesField;
        
        private EvaluationResult evaluationResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScoreSpecified {
            get {
                return this.scoreFieldSpecified;
            }
            set {
                this.scoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double blurScore {
            get {
                return this.blurScoreField;
            }
            set {
                this.blurScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blurScoreSpecified {
            get {
                return this.blurScoreFieldSpecified;
            }
            set {
                this.blurScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ExposureScore {
            get {
                return this.exposureScoreField;
            }
            set {
                this.exposureScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExposureScoreSpecified {
            get {
                return this.exposureScoreFieldSpecified;
            }
            set {
                this.exposureScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SaturationScore {
            get {
                return this.saturationScoreField;
            }
            set {
                this.saturationScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaturationScoreSpecified {
            get {
                return this.saturationScoreFieldSpecified;
            }
            set {
                this.saturationScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FaceScore {
            get {
                return this.faceScoreField;
            }
            set {
                this.faceScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FaceScoreSpecified {
            get {
                return this.faceScoreFieldSpecified;
            }
            set {
                this.faceScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SmileScore {
            get {
                return this.smileScoreField;
            }
            set {
                this.smileScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SmileScoreSpecified {
            get {
                return this.smileScoreFieldSpecified;
            }
            set {
                this.smileScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OpenEyesScore {
            get {
                return this.openEyesScoreField;
            }
            set {
                this.openEyesScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OpenEyesScoreSpecified {
            get {
                return this.openEyesScoreFieldSpecified;
            }
            set {
                this.openEyesScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint FaceCount {
            get {
                return this.faceCountField;
            }
            set {
                this.faceCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FaceCountSpecified {
            get {
                return this.faceCountFieldSpecified;
            }
            set {
                this.faceCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Orientation {
            get {
                return this.orientationField;
            }
            set {
                this.orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrientationSpecified {
            get {
                return this.orientationFieldSpecified;
            }
            set {
                this.orientationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Face[] Faces {
            get {
                return this.facesField;
            }
            set {
                this.facesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EvaluationResult EvaluationResult {
            get {
                return this.evaluationResultField;
            }
            set {
                this.evaluationResultField = value;
            }
        }
    }
}
