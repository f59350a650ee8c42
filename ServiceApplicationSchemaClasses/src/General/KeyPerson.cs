using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.General
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-vendor.example/imaging/schema/ya/io")]
    [System.Xml.Serialization.XmlRootAttribute("KeyPerson", Namespace = "http://http://www.imaging-vendor.example/imaging/schema/ya/io", IsNullable = false)]
    public class KeyPerson
    {

        private PersonClass[] personClassField;

        private string schemaVersionField;

        private DateTime lastUpdateField;

        private bool useField;

        [XmlElement("PersonClass", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PersonClass[] PersonClass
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

        [XmlAttribute()]
        public string schemaVersion
        {
            get
            {
                return this.schemaVersionField;
            }
            set
            {
                this.schemaVersionField = value;
            }
        }

        [XmlAttribute()]
        public DateTime lastUpdate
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

        [XmlAttribute()]
        public bool use
        {
            get
            {
                return this.useField;
            }
            set
            {
                this.useField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-vendor.example/imaging/schema/ya/io")]
    public class PersonClass
    {

        private PersonCluster[] personClusterField;

        private int classIdField;

        [XmlElement("PersonCluster", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PersonCluster[] PersonCluster
        {
            get
            {
                return this.personClusterField;
            }
            set
            {
                this.personClusterField = value;
            }
        }

        [XmlAttribute()]
        public int classId
        {
            get
            {
                return this.classIdField;
            }
            set
            {
                this.classIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-vendor.example/imaging/schema/ya/io")]
    public class PersonCluster
    {

        private PersonClusterFace[] personClusterFaceField;

        private uint clusterIdField;

        private int displayOrderField;

        [XmlElement("PersonClusterFace", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PersonClusterFace[] PersonClusterFace
        {
            get
            {
                return this.personClusterFaceField;
            }
            set
            {
                this.personClusterFaceField = value;
            }
        }

        [XmlAttribute()]
        public uint clusterId
        {
            get
            {
                return this.clusterIdField;
            }
            set
            {
                this.clusterIdField = value;
            }
        }

        [XmlAttribute()]
        public int displayOrder
        {
            get
            {
                return this.displayOrderField;
            }
            set
            {
                this.displayOrderField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://http://www.imaging-vendor.example/imaging/schema/ya/io")]
    public class PersonClusterFace
    {

        private int importanceRankField;

        private uint mediaIdField;

        private uint serialNumberField;

        private string imageField;

        [XmlAttribute()]
        public int importanceRank
        {
            get
            {
                return this.importanceRankField;
            }
            set
            {
                this.importanceRankField = value;
            }
        }

        [XmlAttribute()]
        public uint mediaId
        {
            get
            {
                return this.mediaIdField;
            }
            set
            {
                this.mediaIdField = value;
            }
        }

        [XmlAttribute()]
        public uint serialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }

        [XmlAttribute()]
        public string image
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://http://www.imaging-vendor.example/imaging/schema/order")]
    public enum IntermediateInformationStatus
    {

        CREATED,

        ORDERED,

        CANCELLED,

        Valid = CREATED,
    }

}
