namespace ServiceApplication.SchemaClasses.General
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using ServiceApplication.SchemaClasses.Core;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://http://www.dravonor.co.jp/imaging/schema/order")]
    [XmlRootAttribute(Namespace = "http://http://www.dravonor.co.jp/imaging/schema/order", IsNullable = false)]
    public partial class IntermediateInformation {
        
        private ServiceApplication.SchemaClasses.Core.Property[] intermediatePropertiesField;
        
        private Product[] productsField;
        
        private ServiceApplication.SchemaClasses.Core.Media[] mediasField;
        
        private ServiceApplication.SchemaClasses.Core.Event[] eventsField;
        
        private System.DateTime createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private System.DateTime lastUpdateField;
        
        private bool lastUpdateFieldSpecified;
        
        private string userIDField;
        
        private string idField;
        
        private string schemaVersionField;
        
        private IntermediateInformationStatus statusField;

        public IntermediateInformation() {
            this.schemaVersionField = "1.0";
        }

        /// <summary>
        /// IntermediateProperties から、指定したプロパティ名を持つプロパティの値を取得する処理を行います。
        /// </summary>
        /// <param name="propertyList">該当処理を行う目的のプロパティリスト</param>
        /// <param name="name">取得を行いたい値のプロパティ名</param>
        /// <returns>該当するプロパティの値(Nullの場合あり)</returns>
        public string GetPropertyValue(ServiceApplication.SchemaClasses.Core.Property[] propertyList, string name)
        {
            string retString = string.Empty;

            if (string.IsNullOrEmpty(name) || propertyList == null || propertyList.Length == 0)
            {
                return retString;
            }
            else
            {
                foreach (var prop in propertyList)
                {
                    if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        retString = prop.Value;
                        break;
                    }
                }
            }
            return retString;
        }

        /// <summary>
        /// IntermediateProperties から、指定したプロパティ名を持つプロパティに値をセットする処理を行います。
        /// </summary>
        /// <param name="name">値をセットしたい値のプロパティ名</param>
        /// <param name="type">プロパティ型</param>
        /// <param name="value">セットしたい値</param>
        /// <returns>true:完了 false:失敗</returns>
        public bool SetProperty(ref ServiceApplication.SchemaClasses.Core.Property[] properties, string name, string type, string value)
        {
            bool retbool = false;
            if (string.IsNullOrEmpty(name) || value == null)
            {
                return retbool;
            }

            List<ServiceApplication.SchemaClasses.Core.Property> proplist = null;
            if (properties != null)
            {
                proplist = properties.ToList();
            }
            else
            {
                proplist = new List<ServiceApplication.SchemaClasses.Core.Property>();
            }

            try
            {
                bool setFlag = false;
                // 大文字小文字区別せずに比較
                foreach (var prop in proplist)
                {
                    if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        setFlag = true;
                        prop.Type = type;
                        prop.Value = value;
                        break;
                    }
                }
                if (!setFlag)
                {
                    ServiceApplication.SchemaClasses.Core.Property addprop = new ServiceApplication.SchemaClasses.Core.Property();
                    addprop.Name = name;
                    addprop.Type = type;
                    addprop.Value = value;
                    proplist.Add(addprop);
                }
                properties = proplist.ToArray();
                retbool = true;
            }
            catch
            {
            }

            return retbool;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Core.Property[] IntermediateProperties {
            get {
                return this.intermediatePropertiesField;
            }
            set {
                this.intermediatePropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Product[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Core.Media[] Medias {
            get {
                return this.mediasField;
            }
            set {
                this.mediasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Core.Event[] Events {
            get {
                return this.eventsField;
            }
            set {
                this.eventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
                this.createdDateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime LastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
                this.lastUpdateFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastUpdateSpecified {
            get {
                return this.lastUpdateFieldSpecified;
            }
            set {
                this.lastUpdateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SchemaVersion {
            get {
                return this.schemaVersionField;
            }
            set {
                this.schemaVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public IntermediateInformationStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
