namespace ServiceApplication.SchemaClasses.Core
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dravonor.co.jp/imaging/schema/core")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.Compose.Layer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceApplication.SchemaClasses.General.LayerInfo))]

    public abstract partial class LayerBase   : System.Object 
    {
        
        private ImagePropertiesBase imagePropertiesField;
        
        private TextPropertiesBase textPropertiesField;
        
        private string backgroundColorField;
        
        private int rotationField;

        private bool rotationFieldSpecified;
        
        private double leftField;
        
        private double topField;
        
        private double widthField;
        
        private double heightField;
        
        private uint idField;
        
        private uint initialRotationField;
        
        private bool initialRotationFieldSpecified;
        
        private int typeField;
        
        private string unitField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ImagePropertiesBase ImageProperties {
            get {
                return this.imagePropertiesField;
            }
            set {
                this.imagePropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TextPropertiesBase TextProperties {
            get {
                return this.textPropertiesField;
            }
            set {
                this.textPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BackgroundColor {
            get {
                return this.backgroundColorField;
            }
            set {
                this.backgroundColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
                this.rotationFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationSpecified {
            get {
                return this.rotationFieldSpecified;
            }
            set {
                this.rotationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Left {
            get {
                return this.leftField;
            }
            set {
                this.leftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Top {
            get {
                return this.topField;
            }
            set {
                this.topField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint InitialRotation {
            get {
                return this.initialRotationField;
            }
            set {
                this.initialRotationField = value;
                this.initialRotationFieldSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InitialRotationSpecified {
            get {
                return this.initialRotationFieldSpecified;
            }
            set {
                this.initialRotationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
}

namespace ServiceApplication.SchemaClasses.Compose
{
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dravonor.co.jp/imaging/schema/compose")]
    public partial class Layer : ServiceApplication.SchemaClasses.Core.LayerBase {
        
        private ServiceApplication.SchemaClasses.Core.Property[] layerPropertiesField;
        
        private string dispFrameField;
        
        private string frameField;
        
        private int zIndexField;

        /// <summary>
        /// 指定したプロパティ名を持つプロパティの値を取得する処理を行います。
        /// </summary>
        /// <param name="name">取得を行いたい値のプロパティ名</param>
        /// <returns>該当するプロパティの値(Nullの場合あり)</returns>
        public string GetLayerPropertyValue(string name)
        {
            string retString = string.Empty;
            if (string.IsNullOrEmpty(name)) {
                return retString;
            } else {
                var prop_list = LayerProperties;
                if (prop_list != null && prop_list.Length > 0) {
                    foreach (var prop in prop_list) {
                        if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase)) {
                            retString = prop.Value;
                            break;
                        }
                    }
                }
            }
            return retString;
        }

        /// <summary>
        /// 指定したプロパティ名を持つプロパティに値をセットする処理を行います。
        /// </summary>
        /// <param name="name">値をセットしたい値のプロパティ名</param>
        /// <param name="type">プロパティ型</param>
        /// <param name="value">セットしたい値</param>
        /// <returns>true:完了 false:失敗</returns>
        public bool SetLayerProperty(string name, string type, string value)
        {
            bool retbool = false;
            if (string.IsNullOrEmpty(name) || value == null)
            {
                return retbool;
            }

            try {
                List<ServiceApplication.SchemaClasses.Core.Property> proplist = new List<ServiceApplication.SchemaClasses.Core.Property>();
                bool setflag = false;
                if (LayerProperties != null) {
                    proplist = LayerProperties.ToList();
                    // 大文字小文字区別せずに比較
                    foreach (var prop in proplist) {
                        if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase)) {
                            setflag = true;
                            prop.Type = type;
                            prop.Value = value;
                            break;
                        }
                    }
                }
                if (!setflag) {
                    ServiceApplication.SchemaClasses.Core.Property addprop = new ServiceApplication.SchemaClasses.Core.Property();
                    addprop.Name = name;
                    addprop.Type = type;
                    addprop.Value = value;
                    proplist.Add(addprop);
                }
                LayerProperties = proplist.ToArray();
                retbool = true;
            } catch {
            }
            return retbool;
        }

        /// <summary>
        /// このオブジェクトに対するDeepCopyを行います
        /// </summary>
        public  Layer DeepCopy()
        {
            Layer newObj = null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(memoryStream, this);
                memoryStream.Position = 0;
                newObj = (Layer)serializer.Deserialize( memoryStream );
            }
             return newObj;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceApplication.SchemaClasses.Core.Property[] LayerProperties {
            get {
                return this.layerPropertiesField;
            }
            set {
                this.layerPropertiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DispFrame {
            get {
                return this.dispFrameField;
            }
            set {
                this.dispFrameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Frame {
            get {
                return this.frameField;
            }
            set {
                this.frameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ZIndex {
            get {
                return this.zIndexField;
            }
            set {
                this.zIndexField = value;
            }
        }
    }
}
