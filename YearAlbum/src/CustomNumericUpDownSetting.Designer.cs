namespace YearAlbum {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class CustomNumericUpDownSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static CustomNumericUpDownSetting defaultInstance = ((CustomNumericUpDownSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CustomNumericUpDownSetting())));
        
        public static CustomNumericUpDownSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_up_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_UpImagePath_N {
            get {
                return ((string)(this["bt_UpImagePath_N"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_down_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_DownImagePath_N {
            get {
                return ((string)(this["bt_DownImagePath_N"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\bg_text.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bg_TextImagePath {
            get {
                return ((string)(this["bg_TextImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_up_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_UpImagePath_C {
            get {
                return ((string)(this["bt_UpImagePath_C"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_up_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_UpImagePath_D {
            get {
                return ((string)(this["bt_UpImagePath_D"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_down_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_DownImagePath_C {
            get {
                return ((string)(this["bt_DownImagePath_C"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_down_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_DownImagePath_D {
            get {
                return ((string)(this["bt_DownImagePath_D"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\bg_text.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bg_TextEreaImagePath {
            get {
                return ((string)(this["bg_TextEreaImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_0701size+_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_PlusImagePath_N {
            get {
                return ((string)(this["bt_PlusImagePath_N"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_0701size-_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_MinusImagePath_N {
            get {
                return ((string)(this["bt_MinusImagePath_N"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_0701size+_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_PlusImagePath_C {
            get {
                return ((string)(this["bt_PlusImagePath_C"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_0701size-_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_MinusImagePath_C {
            get {
                return ((string)(this["bt_MinusImagePath_C"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_0701size+_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_PlusImagePath_D {
            get {
                return ((string)(this["bt_PlusImagePath_D"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CustomNumericUpDown\\btn_0701size-_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bt_MinusImagePath_D {
            get {
                return ((string)(this["bt_MinusImagePath_D"]));
            }
        }
    }
}
