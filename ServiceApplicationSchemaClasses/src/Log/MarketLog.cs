using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Log
{

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Image
    {
        private int widthField;
        private bool widthFieldSpecified;
        private int heightField;
        private bool heightFieldSpecified;
        private string makeField;
        private string modelField;
        private string dateTimeOriginalField;
        private bool isFCDField;
        private bool isFCDFieldSpecified;
        private int orientationField;
        private bool orientationFieldSpecified;
        private string fNumberField;
        private string focalLengthField;
        private string apertureValueField;
        private string exposureTimeField;
        private string shutterSpeedValueField;
        private string brightnessValueField;
        private string exposureBiasValueField;
        private string maxApertureValueField;
        private string subjectDistanceField;
        private int meteringModeField;
        private bool meteringModeFieldSpecified;
        private int lightSourceField;
        private bool lightSourceFieldSpecified;
        private int flashField;
        private bool flashFieldSpecified;
        private int whiteBalanceField;
        private bool whiteBalanceFieldSpecified;
        private string digitalZoomRatioField;
        private string focalLengthIn35mmFilmField;
        private int contrastField;
        private bool contrastFieldSpecified;
        private int customRenderedField;
        private bool customRenderedFieldSpecified;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [XmlIgnore]
        
        public bool WidthSpecified
        {
            get
            {
                return this.widthFieldSpecified;
            }
            set
            {
                this.widthFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        [XmlIgnore]
        
        public bool HeightSpecified
        {
            get
            {
                return this.heightFieldSpecified;
            }
            set
            {
                this.heightFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string Make
        {
            get
            {
                return this.makeField;
            }
            set
            {
                this.makeField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string Model
        {
            get
            {
                return this.modelField;
            }
            set
            {
                this.modelField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string DateTimeOriginal
        {
            get
            {
                return this.dateTimeOriginalField;
            }
            set
            {
                this.dateTimeOriginalField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public bool IsFCD
        {
            get
            {
                return this.isFCDField;
            }
            set
            {
                this.isFCDField = value;
            }
        }

        [XmlIgnore]
        
        public bool IsFCDSpecified
        {
            get
            {
                return this.isFCDFieldSpecified;
            }
            set
            {
                this.isFCDFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int Orientation
        {
            get
            {
                return this.orientationField;
            }
            set
            {
                this.orientationField = value;
            }
        }

        [XmlIgnore]
        
        public bool OrientationSpecified
        {
            get
            {
                return this.orientationFieldSpecified;
            }
            set
            {
                this.orientationFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string FNumber
        {
            get
            {
                return this.fNumberField;
            }
            set
            {
                this.fNumberField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string FocalLength
        {
            get
            {
                return this.focalLengthField;
            }
            set
            {
                this.focalLengthField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string ApertureValue
        {
            get
            {
                return this.apertureValueField;
            }
            set
            {
                this.apertureValueField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string ExposureTime
        {
            get
            {
                return this.exposureTimeField;
            }
            set
            {
                this.exposureTimeField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string ShutterSpeedValue
        {
            get
            {
                return this.shutterSpeedValueField;
            }
            set
            {
                this.shutterSpeedValueField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string BrightnessValue
        {
            get
            {
                return this.brightnessValueField;
            }
            set
            {
                this.brightnessValueField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string ExposureBiasValue
        {
            get
            {
                return this.exposureBiasValueField;
            }
            set
            {
                this.exposureBiasValueField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string MaxApertureValue
        {
            get
            {
                return this.maxApertureValueField;
            }
            set
            {
                this.maxApertureValueField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string SubjectDistance
        {
            get
            {
                return this.subjectDistanceField;
            }
            set
            {
                this.subjectDistanceField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int MeteringMode
        {
            get
            {
                return this.meteringModeField;
            }
            set
            {
                this.meteringModeField = value;
            }
        }

        [XmlIgnore]
        
        public bool MeteringModeSpecified
        {
            get
            {
                return this.meteringModeFieldSpecified;
            }
            set
            {
                this.meteringModeFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int LightSource
        {
            get
            {
                return this.lightSourceField;
            }
            set
            {
                this.lightSourceField = value;
            }
        }

        [XmlIgnore]
        
        public bool LightSourceSpecified
        {
            get
            {
                return this.lightSourceFieldSpecified;
            }
            set
            {
                this.lightSourceFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int Flash
        {
            get
            {
                return this.flashField;
            }
            set
            {
                this.flashField = value;
            }
        }

        [XmlIgnore]
        
        public bool FlashSpecified
        {
            get
            {
                return this.flashFieldSpecified;
            }
            set
            {
                this.flashFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int WhiteBalance
        {
            get
            {
                return this.whiteBalanceField;
            }
            set
            {
                this.whiteBalanceField = value;
            }
        }

        [XmlIgnore]
        
        public bool WhiteBalanceSpecified
        {
            get
            {
                return this.whiteBalanceFieldSpecified;
            }
            set
            {
                this.whiteBalanceFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string DigitalZoomRatio
        {
            get
            {
                return this.digitalZoomRatioField;
            }
            set
            {
                this.digitalZoomRatioField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string FocalLengthIn35mmFilm
        {
            get
            {
                return this.focalLengthIn35mmFilmField;
            }
            set
            {
                this.focalLengthIn35mmFilmField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int Contrast
        {
            get
            {
                return this.contrastField;
            }
            set
            {
                this.contrastField = value;
            }
        }

        [XmlIgnore]
        
        public bool ContrastSpecified
        {
            get
            {
                return this.contrastFieldSpecified;
            }
            set
            {
                this.contrastFieldSpecified = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int CustomRendered
        {
            get
            {
                return this.customRenderedField;
            }
            set
            {
                this.customRenderedField = value;
            }
        }

        [XmlIgnore]
        
        public bool CustomRenderedSpecified
        {
            get
            {
                return this.customRenderedFieldSpecified;
            }
            set
            {
                this.customRenderedFieldSpecified = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Action
    {

        private string nameField;

        private uint numberField;

        private string additionalInformationField;

        [XmlAttribute()]
        
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        
        public uint number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        [XmlAttribute()]
        
        public string additionalInformation
        {
            get
            {
                return this.additionalInformationField;
            }
            set
            {
                this.additionalInformationField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Operation
    {

        private Action[] actionsField;

        private string screenField;

        private System.DateTime startTimeField;

        private bool startTimeFieldSpecified;

        private System.DateTime endTimeField;

        private bool endTimeFieldSpecified;

        [XmlArrayItem(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Action[] Actions
        {
            get
            {
                return this.actionsField;
            }
            set
            {
                this.actionsField = value;
            }
        }

        [XmlAttribute()]
        
        public string screen
        {
            get
            {
                return this.screenField;
            }
            set
            {
                this.screenField = value;
            }
        }

        [XmlAttribute()]
        
        public System.DateTime startTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }

        [XmlIgnore]
        
        public bool startTimeSpecified
        {
            get
            {
                return this.startTimeFieldSpecified;
            }
            set
            {
                this.startTimeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        
        public System.DateTime endTime
        {
            get
            {
                return this.endTimeField;
            }
            set
            {
                this.endTimeField = value;
            }
        }

        [XmlIgnore]
        
        public bool endTimeSpecified
        {
            get
            {
                return this.endTimeFieldSpecified;
            }
            set
            {
                this.endTimeFieldSpecified = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class MainPersons
    {

        private int[] clusterIDField;

        private string occasionField;

        [XmlElement("ClusterID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int[] ClusterID
        {
            get
            {
                return this.clusterIDField;
            }
            set
            {
                this.clusterIDField = value;
            }
        }

        [XmlAttribute()]
        
        public string occasion
        {
            get
            {
                return this.occasionField;
            }
            set
            {
                this.occasionField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class PersonClass
    {

        private uint mainNumField;

        private uint key1NumField;

        [XmlAttribute()]
        
        public uint mainNum
        {
            get
            {
                return this.mainNumField;
            }
            set
            {
                this.mainNumField = value;
            }
        }

        [XmlAttribute()]
        
        public uint key1Num
        {
            get
            {
                return this.key1NumField;
            }
            set
            {
                this.key1NumField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class AnalyzeImage
    {

        private System.DateTime startTimeField;

        private System.DateTime endTimeField;

        private ulong displyWaitingTimeField;

        [XmlAttribute()]
        
        public System.DateTime startTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }

        [XmlAttribute()]
        
        public System.DateTime endTime
        {
            get
            {
                return this.endTimeField;
            }
            set
            {
                this.endTimeField = value;
            }
        }

        [XmlAttribute()]
        
        public ulong displyWaitingTime
        {
            get
            {
                return this.displyWaitingTimeField;
            }
            set
            {
                this.displyWaitingTimeField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class ImageOrganizer
    {

        private AnalyzeImage analyzeImageField;

        private PersonClass personClassField;

        private MainPersons[] mainPersonsField;

        private MainPersons[] priorityPersonsField;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public AnalyzeImage AnalyzeImage
        {
            get
            {
                return this.analyzeImageField;
            }
            set
            {
                this.analyzeImageField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public PersonClass PersonClass
        {
            get
            {
                return this.personClassField;
            }
            set
            {
                this.personClassField = value;
            }
        }

        [XmlElement("MainPersons", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public MainPersons[] MainPersons
        {
            get
            {
                return this.mainPersonsField;
            }
            set
            {
                this.mainPersonsField = value;
            }
        }

        [XmlElement("PriorityPersons", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public MainPersons[] PriorityPersons
        {
            get
            {
                return this.priorityPersonsField;
            }
            set
            {
                this.priorityPersonsField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class LayoutImages
    {
        private string[] imageField;
        private string occasionField;

        [XmlElement("image", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]    
        public string[] image
        {
            get
            {
                return this.imageField;
            }
            set
            {
                this.imageField = value;
            }
        }

        [XmlAttribute()]        
        public string occasion
        {
            get
            {
                return this.occasionField;
            }
            set
            {
                this.occasionField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Page
    {
        private LayoutImages[] layoutImagesField;
        private LayoutImages[] mainImagesField;
        private string[] canditateImagesField;
        private string[] commentsField;
        private int noField;

        [XmlElement("LayoutImages", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]   
        public LayoutImages[] LayoutImages
        {
            get
            {
                return this.layoutImagesField;
            }
            set
            {
                this.layoutImagesField = value;
            }
        }

        [XmlElement("MainImages", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LayoutImages[] MainImages
        {
            get
            {
                return this.mainImagesField;
            }
            set
            {
                this.mainImagesField = value;
            }
        }

        [XmlArrayItem("image", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]      
        public string[] CanditateImages
        {
            get
            {
                return this.canditateImagesField;
            }
            set
            {
                this.canditateImagesField = value;
            }
        }

        [XmlArrayItem("Comment", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)] 
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]    
        public string[] Comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                this.commentsField = value;
            }
        }

        [XmlAttribute()]
        
        public int No
        {
            get
            {
                return this.noField;
            }
            set
            {
                this.noField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Stamp
    {

        private string nameField;

        [XmlAttribute()]
        
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Middle
    {

        private Stamp[] stampsField;

        private Page[] pagesField;

        [XmlArrayItem(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Stamp[] Stamps
        {
            get
            {
                return this.stampsField;
            }
            set
            {
                this.stampsField = value;
            }
        }

        [XmlArrayItem(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Page[] Pages
        {
            get
            {
                return this.pagesField;
            }
            set
            {
                this.pagesField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Title
    {

        private string stringField;

        private bool useFixedSentenceField;

        [XmlAttribute()]
        
        public string @string
        {
            get
            {
                return this.stringField;
            }
            set
            {
                this.stringField = value;
            }
        }

        [XmlAttribute()]
        
        public bool useFixedSentence
        {
            get
            {
                return this.useFixedSentenceField;
            }
            set
            {
                this.useFixedSentenceField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Front
    {

        private Title titleField;

        private Title subTitleField;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Title Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Title SubTitle
        {
            get
            {
                return this.subTitleField;
            }
            set
            {
                this.subTitleField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class PageNum
    {

        private uint firstTimeField;

        private uint lastTimeField;

        [XmlAttribute()]
        
        public uint firstTime
        {
            get
            {
                return this.firstTimeField;
            }
            set
            {
                this.firstTimeField = value;
            }
        }

        [XmlAttribute()]
        
        public uint lastTime
        {
            get
            {
                return this.lastTimeField;
            }
            set
            {
                this.lastTimeField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class EditPeriod
    {

        private System.DateTime startField;

        private System.DateTime endField;

        [XmlAttribute()]
        
        public System.DateTime start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }

        [XmlAttribute()]
        
        public System.DateTime end
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class CreationPeriod
    {

        private System.DateTime startField;

        private System.DateTime endField;

        [XmlAttribute(DataType = "date")]
        
        public System.DateTime start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }

        [XmlAttribute(DataType = "date")]
        
        public System.DateTime end
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Product
    {

        private CreationPeriod creationPeriodField;

        private EditPeriod[] editPeriodField;

        private string sizeField;

        private PageNum pageNumField;

        private uint useImageNumField;

        private Front frontField;

        private Middle middleField;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public CreationPeriod CreationPeriod
        {
            get
            {
                return this.creationPeriodField;
            }
            set
            {
                this.creationPeriodField = value;
            }
        }

        [XmlElement("EditPeriod", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public EditPeriod[] EditPeriod
        {
            get
            {
                return this.editPeriodField;
            }
            set
            {
                this.editPeriodField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public PageNum PageNum
        {
            get
            {
                return this.pageNumField;
            }
            set
            {
                this.pageNumField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public uint UseImageNum
        {
            get
            {
                return this.useImageNumField;
            }
            set
            {
                this.useImageNumField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Front Front
        {
            get
            {
                return this.frontField;
            }
            set
            {
                this.frontField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public Middle Middle
        {
            get
            {
                return this.middleField;
            }
            set
            {
                this.middleField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Order
    {

        private string accountField;

        private string orderNumberField;

        private System.DateTime dateTimeField;

        private int bookIDField;

        private int cancelField;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string Account
        {
            get
            {
                return this.accountField;
            }
            set
            {
                this.accountField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public string OrderNumber
        {
            get
            {
                return this.orderNumberField;
            }
            set
            {
                this.orderNumberField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTimeField;
            }
            set
            {
                this.dateTimeField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int BookID
        {
            get
            {
                return this.bookIDField;
            }
            set
            {
                this.bookIDField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public int Cancel
        {
            get
            {
                return this.cancelField;
            }
            set
            {
                this.cancelField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Account
    {

        private bool administratorField;

        private bool uacField;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public bool Administrator
        {
            get
            {
                return this.administratorField;
            }
            set
            {
                this.administratorField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        
        public bool Uac
        {
            get
            {
                return this.uacField;
            }
            set
            {
                this.uacField = value;
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(Namespace = "http://http://schemas.example/imaging/schema/ya/marketlog")]
    public class Software
    {

        private string nameField;

        private System.DateTime lastUpdateField;

        private bool lastUpdateFieldSpecified;

        private string versionField;

        [XmlAttribute()]
        
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        
        public System.DateTime lastUpdate
        {
            get
            {
                return this.lastUpdateField;
            }
            set
            {
                this.lastUpdateField = value;
            }
        }

        [XmlIgnore]
        
        public bool lastUpdateSpecified
        {
            get
            {
                return this.lastUpdateFieldSpecified;
            }
            set
            {
                this.lastUpdateFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }
}
