using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Core
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.imaging-vendor.example/imaging/schema/core")]
    public class EnhanceParam
    {

        private AnalysisData analysisDataField;

        private Dcmy dcmyField;

        private bool autoColorField;

        private bool autoColorFieldSpecified;

        private bool autoRedeyeField;

        private bool autoRedeyeFieldSpecified;

        private bool beautifulSkinField;

        private bool beautifulSkinFieldSpecified;

        private int beautifulSkinPowerField;

        private bool beautifulSkinPowerFieldSpecified;

        private int monotoneLevelField;

        private bool monotoneLevelFieldSpecified;

        private bool noiseReductionField;

        private bool noiseReductionFieldSpecified;

        private int noiseReductionPowerField;

        private bool noiseReductionPowerFieldSpecified;

        private int outputTypeField;

        private bool sharpnessField;

        private bool sharpnessFieldSpecified;

        private int sharpnessPowerField;

        private bool sharpnessPowerFieldSpecified;

        private bool textureEnhanceField;

        private bool textureEnhanceFieldSpecified;

        private int textureEnhancePowerField;

        private bool textureEnhancePowerFieldSpecified;

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AnalysisData AnalysisData
        {
            get
            {
                return this.analysisDataField;
            }
            set
            {
                this.analysisDataField = value;
            }
        }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Dcmy Dcmy
        {
            get
            {
                return this.dcmyField;
            }
            set
            {
                this.dcmyField = value;
            }
        }

        [XmlAttribute()]
        public bool AutoColor
        {
            get
            {
                return this.autoColorField;
            }
            set
            {
                this.autoColorField = value;
                this.autoColorFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool AutoColorSpecified
        {
            get
            {
                return this.autoColorFieldSpecified;
            }
            set
            {
                this.autoColorFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool AutoRedeye
        {
            get
            {
                return this.autoRedeyeField;
            }
            set
            {
                this.autoRedeyeField = value;
                this.autoRedeyeFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool AutoRedeyeSpecified
        {
            get
            {
                return this.autoRedeyeFieldSpecified;
            }
            set
            {
                this.autoRedeyeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool BeautifulSkin
        {
            get
            {
                return this.beautifulSkinField;
            }
            set
            {
                this.beautifulSkinField = value;
                this.beautifulSkinFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool BeautifulSkinSpecified
        {
            get
            {
                return this.beautifulSkinFieldSpecified;
            }
            set
            {
                this.beautifulSkinFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public int BeautifulSkinPower
        {
            get
            {
                return this.beautifulSkinPowerField;
            }
            set
            {
                this.beautifulSkinPowerField = value;
                this.beautifulSkinPowerFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool BeautifulSkinPowerSpecified
        {
            get
            {
                return this.beautifulSkinPowerFieldSpecified;
            }
            set
            {
                this.beautifulSkinPowerFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public int MonotoneLevel
        {
            get
            {
                return this.monotoneLevelField;
            }
            set
            {
                this.monotoneLevelField = value;
                this.monotoneLevelFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool MonotoneLevelSpecified
        {
            get
            {
                return this.monotoneLevelFieldSpecified;
            }
            set
            {
                this.monotoneLevelFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool NoiseReduction
        {
            get
            {
                return this.noiseReductionField;
            }
            set
            {
                this.noiseReductionField = value;
                this.noiseReductionFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool NoiseReductionSpecified
        {
            get
            {
                return this.noiseReductionFieldSpecified;
            }
            set
            {
                this.noiseReductionFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public int NoiseReductionPower
        {
            get
            {
                return this.noiseReductionPowerField;
            }
            set
            {
                this.noiseReductionPowerField = value;
                this.noiseReductionPowerFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool NoiseReductionPowerSpecified
        {
            get
            {
                return this.noiseReductionPowerFieldSpecified;
            }
            set
            {
                this.noiseReductionPowerFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public int OutputType
        {
            get
            {
                return this.outputTypeField;
            }
            set
            {
                this.outputTypeField = value;
            }
        }

        [XmlAttribute()]
        public bool Sharpness
        {
            get
            {
                return this.sharpnessField;
            }
            set
            {
                this.sharpnessField = value;
                this.sharpnessFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool SharpnessSpecified
        {
            get
            {
                return this.sharpnessFieldSpecified;
            }
            set
            {
                this.sharpnessFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public int SharpnessPower
        {
            get
            {
                return this.sharpnessPowerField;
            }
            set
            {
                this.sharpnessPowerField = value;
                this.sharpnessPowerFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool SharpnessPowerSpecified
        {
            get
            {
                return this.sharpnessPowerFieldSpecified;
            }
            set
            {
                this.sharpnessPowerFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool TextureEnhance
        {
            get
            {
                return this.textureEnhanceField;
            }
            set
            {
                this.textureEnhanceField = value;
                this.textureEnhanceFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool TextureEnhanceSpecified
        {
            get
            {
                return this.textureEnhanceFieldSpecified;
            }
            set
            {
                this.textureEnhanceFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public int TextureEnhancePower
        {
            get
            {
                return this.textureEnhancePowerField;
            }
            set
            {
                this.textureEnhancePowerField = value;
                this.textureEnhancePowerFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool TextureEnhancePowerSpecified
        {
            get
            {
                return this.textureEnhancePowerFieldSpecified;
            }
            set
            {
                this.textureEnhancePowerFieldSpecified = value;
            }
        }
    }

}
