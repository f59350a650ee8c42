using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Legacy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Thumb
    {

        private string idField;

        private string shootingDateField;

        private int imageWidthField;

        private int imageLengthField;

        private int orientationField;

        private bool orientationFieldSpecified;

        private double fNumberField;

        private bool fNumberFieldSpecified;

        private double focalLengrthField;

        private bool focalLengrthFieldSpecified;

        private double apertureField;

        private bool apertureFieldSpecified;

        private uint isoSpeedRatingsField;

        private bool isoSpeedRatingsFieldSpecified;

        private double shutterSpeedField;

        private bool shutterSpeedFieldSpecified;

        private uint flashField;

        private bool flashFieldSpecified;

        [XmlAttribute()]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute()]
        public string ShootingDate
        {
            get
            {
                return this.shootingDateField;
            }
            set
            {
                this.shootingDateField = value;
            }
        }

        [XmlAttribute()]
        public int ImageWidth
        {
            get
            {
                return this.imageWidthField;
            }
            set
            {
                this.imageWidthField = value;
            }
        }

        [XmlAttribute()]
        public int ImageLength
        {
            get
            {
                return this.imageLengthField;
            }
            set
            {
                this.imageLengthField = value;
            }
        }

        [XmlAttribute()]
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

        [XmlIgnore()]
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

        [XmlAttribute()]
        public double FNumber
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

        [XmlIgnore()]
        public bool FNumberSpecified
        {
            get
            {
                return this.fNumberFieldSpecified;
            }
            set
            {
                this.fNumberFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double FocalLengrth
        {
            get
            {
                return this.focalLengrthField;
            }
            set
            {
                this.focalLengrthField = value;
            }
        }

        [XmlIgnore()]
        public bool FocalLengrthSpecified
        {
            get
            {
                return this.focalLengrthFieldSpecified;
            }
            set
            {
                this.focalLengrthFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double Aperture
        {
            get
            {
                return this.apertureField;
            }
            set
            {
                this.apertureField = value;
            }
        }

        [XmlIgnore()]
        public bool ApertureSpecified
        {
            get
            {
                return this.apertureFieldSpecified;
            }
            set
            {
                this.apertureFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public uint IsoSpeedRatings
        {
            get
            {
                return this.isoSpeedRatingsField;
            }
            set
            {
                this.isoSpeedRatingsField = value;
            }
        }

        [XmlIgnore()]
        public bool IsoSpeedRatingsSpecified
        {
            get
            {
                return this.isoSpeedRatingsFieldSpecified;
            }
            set
            {
                this.isoSpeedRatingsFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double ShutterSpeed
        {
            get
            {
                return this.shutterSpeedField;
            }
            set
            {
                this.shutterSpeedField = value;
            }
        }

        [XmlIgnore()]
        public bool ShutterSpeedSpecified
        {
            get
            {
                return this.shutterSpeedFieldSpecified;
            }
            set
            {
                this.shutterSpeedFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public uint Flash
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

        [XmlIgnore()]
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
    }
}
