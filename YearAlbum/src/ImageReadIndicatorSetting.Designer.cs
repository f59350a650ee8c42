namespace YearAlbum {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class ImageReadIndicatorSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static ImageReadIndicatorSetting defaultInstance = ((ImageReadIndicatorSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ImageReadIndicatorSetting())));
        
        public static ImageReadIndicatorSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\ImageReadIndicator\\bg_0311_read_box.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bg_ImagePath {
            get {
                return ((string)(this["bg_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\ImageReadIndicator\\bg_0311_box.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string infoBox_ImagePath {
            get {
                return ((string)(this["infoBox_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\ImageReadIndicator\\bnt_addMedia_D.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string addMeida_ImagePath_d {
            get {
                return ((string)(this["addMeida_ImagePath_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\ImageReadIndicator\\bnt_addMedia_E.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string addMeida_ImagePath_e {
            get {
                return ((string)(this["addMeida_ImagePath_e"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\ImageReadIndicator\\bnt_addMedia_S.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string addMeida_ImagePath_s {
            get {
                return ((string)(this["addMeida_ImagePath_s"]));
            }
        }
    }
}
