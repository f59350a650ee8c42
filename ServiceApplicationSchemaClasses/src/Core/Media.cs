using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Core
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.imaging-vendor.example/imaging/schema/core")]
    public class Media
    {

        private Property[] mediaPropertiesField;

        private int mediaIDField;

        private string nameField;

        private string uRIField;

        private string dispURIField;

        private string checksumField;

        private ulong sizeByteField;

        private bool sizeByteFieldSpecified;

        private DateTime lastUpdateField;

        private bool lastUpdateFieldSpecified;

        private MediaType typeField;

        [XmlArrayItem(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] MediaProperties
        {
            get
            {
                return this.mediaPropertiesField;
            }
            set
            {
                this.mediaPropertiesField = value;
            }
        }

        [XmlAttribute()]
        public int MediaID
        {
            get
            {
                return this.mediaIDField;
            }
            set
            {
                this.mediaIDField = value;
            }
        }

        [XmlAttribute()]
        public string Name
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
        public string URI
        {
            get
            {
                return this.uRIField;
            }
            set
            {
                this.uRIField = value;
            }
        }

        [XmlAttribute()]
        public string DispURI
        {
            get
            {
                return this.dispURIField;
            }
            set
            {
                this.dispURIField = value;
            }
        }

        [XmlAttribute()]
        public string Checksum
        {
            get
            {
                return this.checksumField;
            }
            set
            {
                this.checksumField = value;
            }
        }

        [XmlAttribute()]
        public ulong SizeByte
        {
            get
            {
                return this.sizeByteField;
            }
            set
            {
                this.sizeByteField = value;
                this.sizeByteFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool SizeByteSpecified
        {
            get
            {
                return this.sizeByteFieldSpecified;
            }
            set
            {
                this.sizeByteFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public DateTime LastUpdate
        {
            get
            {
                return this.lastUpdateField;
            }
            set
            {
                this.lastUpdateField = value;
                this.lastUpdateFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool LastUpdateSpecified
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
        public MediaType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.imaging-vendor.example/imaging/schema/core")]
    public enum MediaType
    {

        IMAGE,

        MOVIE,

        OTHER,

        RemovableMedia,
    }

}
