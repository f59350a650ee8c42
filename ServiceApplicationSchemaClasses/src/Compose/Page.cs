using System;
using System.Xml.Serialization;

namespace ServiceApplication.SchemaClasses.Compose
{    
    /// <summary>
    /// Page描画用情報が格納されている要素
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dravonor.co.jp/imaging/schema/compose")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class Page : ServiceApplication.SchemaClasses.Core.PageBase {  
        
        private ServiceApplication.SchemaClasses.Core.Property[] pagePropertiesField;
        
        private ClippingRect[] clippingRectsField;
        
        private Rect clipRectField;
        
        private Rect dispClipRectField;
        
        private Alignment blankPagePaddingAlignment4DispField;
        
        private bool blankPagePaddingAlignment4DispFieldSpecified;
        
        private string dispTemplateImageField;
        
        private uint dispBaseHeightField;
        
        private bool dispBaseHeightFieldSpecified;
        
        private uint dispBaseWidthField;
        
        private bool dispBaseWidthFieldSpecified;
        
        private string layoutPageField;
        
        private string pageBasePaintAreaField;
        
        private string templateImageField;
        
        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="name">The name.</param>
        public string GetPropertyValue(string name)
        {
            string retVal = string.Empty;
            if (string.IsNullOrEmpty(name))return retVal;
            ServiceApplication.SchemaClasses.Core.Property[] pageProperties = this.PageProperties;
            if (pageProperties != null && pageProperties.Length > 0)
            {
                foreach(ServiceApplication.SchemaClasses.Core.Property prop in pageProperties)
                {
                    if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = prop.Value; break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Sets the page property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        public bool SetPageProperty(string name, string type, string value)
        {
            bool retval = false;
            if (string.IsNullOrEmpty(name))return retval;
            if (value == null)return retval;
           
            try
            {
                //PagePropertiesのnullが前提
                System.Collections.Generic.List<ServiceApplication.SchemaClasses.Core.Property> props = 
                    new System.Collections.Generic.List<ServiceApplication.SchemaClasses.Core.Property>();
                bool isExists_set = false;
                if (this.PageProperties != null)
                {
                    props = new System.Collections.Generic.List<ServiceApplication.SchemaClasses.Core.Property>(this.PageProperties);
                    foreach(ServiceApplication.SchemaClasses.Core.Property prop in props)
                    {
                        if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            isExists_set = true;
                            prop.Type = type;
                            prop.Value = value;
                            break;
                        }
                    }
                }
                if (!isExists_set)
                {
                    ServiceApplication.SchemaClasses.Core.Property newprop = new ServiceApplication.SchemaClasses.Core.Property();
                    newprop.Name = name;
                    newprop.Type = type;
                    newprop.Value = value;
                    props.Add(newprop);
                }
                this.PageProperties = props.ToArray();
                retval = true;
            }
            catch { }
            return retval;
        }
        /// <summary>
        /// Creates a deep copy.
        /// </summary>
        public Page DeepCopy()
        {
            Page obj = null;
            using (System.IO.MemoryStream mStream = new System.IO.MemoryStream())
            {
                System.Xml.Serialization.XmlSerializer serializer =
                    new System.Xml.Serialization.XmlSerializer(typeof(Page));
                serializer.Serialize(mStream, this);
                //シリアライズされたデータを保存したメモリの先頭にシークする
                mStream.Position = 0;
                //逆シリアル化して、オブジェクトに戻す
                obj = (Page)serializer.Deserialize(mStream);
            }
            return obj;
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Core.Property[] PageProperties {
            get {
                return this.pagePropertiesField;
            }
            set {
                this.pagePropertiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ClippingRect[] ClippingRects {
            get {
                return this.clippingRectsField;
            }
            set {
                this.clippingRectsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public Rect ClipRect {
            get {
                return this.clipRectField;
            }
            set {
                this.clipRectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public Rect DispClipRect {
            get {
                return this.dispClipRectField;
            }
            set {
                this.dispClipRectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Alignment BlankPagePaddingAlignment4Disp {
            get {
                return this.blankPagePaddingAlignment4DispField;
            }
            set {
                this.blankPagePaddingAlignment4DispField = value;
                this.blankPagePaddingAlignment4DispFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlankPagePaddingAlignment4DispSpecified {
            get {
                return this.blankPagePaddingAlignment4DispFieldSpecified;
            }
            set {
                this.blankPagePaddingAlignment4DispFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DispTemplateImage {
            get {
                return this.dispTemplateImageField;
            }
            set {
                this.dispTemplateImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint DispBaseHeight {
            get {
                return this.dispBaseHeightField;
            }
            set {
                this.dispBaseHeightField = value;
                this.dispBaseHeightFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispBaseHeightSpecified {
            get {
                return this.dispBaseHeightFieldSpecified;
            }
            set {
                this.dispBaseHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint DispBaseWidth {
            get {
                return this.dispBaseWidthField;
            }
            set {
                this.dispBaseWidthField = value;
                this.dispBaseWidthFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispBaseWidthSpecified {
            get {
                return this.dispBaseWidthFieldSpecified;
            }
            set {
                this.dispBaseWidthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LayoutPage {
            get {
                return this.layoutPageField;
            }
            set {
                this.layoutPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PageBasePaintArea {
            get {
                return this.pageBasePaintAreaField;
            }
            set {
                this.pageBasePaintAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TemplateImage {
            get {
                return this.templateImageField;
            }
            set {
                this.templateImageField = value;
            }
        }
    }
}
