namespace YearAlbum {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class IOAnalysisIndicatorSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static IOAnalysisIndicatorSetting defaultInstance = ((IOAnalysisIndicatorSetting) (global::System.Configuration.ApplicationSettingsBase.Synchronized(new IOAnalysisIndicatorSetting())));
        
        public static IOAnalysisIndicatorSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\bg_0401.jpg")]
        public string bg_ImagePath {
            get {
                return ((string)(this["bg_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\txt_0401_04.jpg")]
        public string txt_Minutes {
            get {
                return ((string)(this["txt_Minutes"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\txt_0401.jpg")]
        public string txt_ImgesNum {
            get {
                return ((string)(this["txt_ImgesNum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\txt_0401_02.jpg")]
        public string txt_Image {
            get {
                return ((string)(this["txt_Image"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\txt_0401_03.jpg")]
        public string txt_Reading {
            get {
                return ((string)(this["txt_Reading"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\btn_readcancel_c.jpg")]
        public string btn_read_c {
            get {
                return ((string)(this["btn_read_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\btn_readcancel_d.jpg")]
        public string btn_read_d {
            get {
                return ((string)(this["btn_read_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\IOAnalysisIndicator\\btn_readcancel_n.jpg")]
        public string btn_read_n {
            get {
                return ((string)(this["btn_read_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-3")]
        public string percent_Offset {
            get {
                return ((string)(this["percent_Offset"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 13")]
        public global::System.Drawing.Point imageNum_pictureBoxPoint {
            get {
                return ((global::System.Drawing.Point)(this["imageNum_pictureBoxPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("152, 28")]
        public global::System.Drawing.Size imageNum_pictureBoxSize {
            get {
                return ((global::System.Drawing.Size)(this["imageNum_pictureBoxSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 41")]
        public global::System.Drawing.Point reading_pictureBoxPoint {
            get {
                return ((global::System.Drawing.Point)(this["reading_pictureBoxPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("152, 28")]
        public global::System.Drawing.Size reading_pictureBoxSize {
            get {
                return ((global::System.Drawing.Size)(this["reading_pictureBoxSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point remainingTime_drawOffsetPoint {
            get {
                return ((global::System.Drawing.Point)(this["remainingTime_drawOffsetPoint"]));
            }
        }
    }
}
