using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Core
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.imaging-vendor.example/imaging/schema/core")]
    public class Event
    {

        private int[] mediasField;

        private Property[] eventPropertiesField;

        private int eventIDField;

        private bool eventIDFieldSpecified;

        private string nameField;

        private DateTime startDateField;

        private bool startDateFieldSpecified;

        private DateTime endDateField;

        private bool endDateFieldSpecified;

        [XmlArrayItem("MediaID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] Medias
        {
            get
            {
                return this.mediasField;
            }
            set
            {
                this.mediasField = value;
            }
        }

        [XmlArrayItem(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Property[] EventProperties
        {
            get
            {
                return this.eventPropertiesField;
            }
            set
            {
                this.eventPropertiesField = value;
            }
        }

        [XmlAttribute()]
        public int EventID
        {
            get
            {
                return this.eventIDField;
            }
            set
            {
                this.eventIDField = value;
                this.eventIDFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool EventIDSpecified
        {
            get
            {
                return this.eventIDFieldSpecified;
            }
            set
            {
                this.eventIDFieldSpecified = value;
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
        public DateTime StartDate
        {
            get
            {
                return this.startDateField;
            }
            set
            {
                this.startDateField = value;
                this.startDateFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool StartDateSpecified
        {
            get
            {
                return this.startDateFieldSpecified;
            }
            set
            {
                this.startDateFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public DateTime EndDate
        {
            get
            {
                return this.endDateField;
            }
            set
            {
                this.endDateField = value;
                this.endDateFieldSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool EndDateSpecified
        {
            get
            {
                return this.endDateFieldSpecified;
            }
            set
            {
                this.endDateFieldSpecified = value;
            }
        }
    }

}
