namespace ServiceApplication.SchemaClasses.Legacy {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public class Font {
        
        private string fontStyleField;
        
        private string fontNameField;
        
        private int fontHeightField;
        
        private bool isBoldField;
        
        public string FontStyle {
            get {
                return this.fontStyleField;
            }
            set {
                this.fontStyleField = value;
            }
        }
        
        public string FontName {
            get {
                return this.fontNameField;
            }
            set {
                this.fontNameField = value;
            }
        }
        
        public int FontHeight {
            get {
                return this.fontHeightField;
            }
            set {
                this.fontHeightField = value;
            }
        }
        
        public bool IsBold {
            get {
                return this.isBoldField;
            }
            set {
                this.isBoldField = value;
            }
        }
    }
}
