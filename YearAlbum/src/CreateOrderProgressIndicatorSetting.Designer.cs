namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0." +
        "0")]
    internal sealed partial class CreateOrderProgressIndicatorSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static CreateOrderProgressIndicatorSetting defaultInstance = ((CreateOrderProgressIndicatorSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CreateOrderProgressIndicatorSetting())));
        
        public static CreateOrderProgressIndicatorSetting Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CreateOrderProgressIndicator\\btn_stop_d.jpg")]
        public string stopBtn_d {
            get {
                return ((string)(this["stopBtn_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CreateOrderProgressIndicator\\btn_stop_c.jpg")]
        public string stopBtn_c {
            get {
                return ((string)(this["stopBtn_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CreateOrderProgressIndicator\\btn_stop_n.jpg")]
        public string stopBtn_n {
            get {
                return ((string)(this["stopBtn_n"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CreateOrderProgressIndicator\\bg_1001.jpg")]
        public string bg_ImagePath {
            get {
                return ((string)(this["bg_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("631, 22")]
        public global::System.Drawing.Point stopBtn_Location {
            get {
                return ((global::System.Drawing.Point)(this["stopBtn_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("123, 42")]
        public global::System.Drawing.Size stopBtn_Size {
            get {
                return ((global::System.Drawing.Size)(this["stopBtn_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("138, 47")]
        public global::System.Drawing.Point customProgressBar_Location {
            get {
                return ((global::System.Drawing.Point)(this["customProgressBar_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("440, 14")]
        public global::System.Drawing.Size customProgressBar_Size {
            get {
                return ((global::System.Drawing.Size)(this["customProgressBar_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CreateOrderProgressIndicator\\txt_1001_02.jpg")]
        public string pic_ProgressPageNumPrefix_ImagePath {
            get {
                return ((string)(this["pic_ProgressPageNumPrefix_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 13")]
        public global::System.Drawing.Point pic_ProgressPageNumPrefix_Location {
            get {
                return ((global::System.Drawing.Point)(this["pic_ProgressPageNumPrefix_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115, 28")]
        public global::System.Drawing.Size pic_ProgressPageNumPrefix_Size {
            get {
                return ((global::System.Drawing.Size)(this["pic_ProgressPageNumPrefix_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CreateOrderProgressIndicator\\txt_1001_03.jpg")]
        public string pic_ProgressPageNumSuffix_ImagePath {
            get {
                return ((string)(this["pic_ProgressPageNumSuffix_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("221, 13")]
        public global::System.Drawing.Point pic_ProgressPageNumSuffix_Location {
            get {
                return ((global::System.Drawing.Point)(this["pic_ProgressPageNumSuffix_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120, 28")]
        public global::System.Drawing.Size pic_ProgressPageNumSuffix_Size {
            get {
                return ((global::System.Drawing.Size)(this["pic_ProgressPageNumSuffix_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128, 13")]
        public global::System.Drawing.Point lbl_ProgressPageNum_Location {
            get {
                return ((global::System.Drawing.Point)(this["lbl_ProgressPageNum_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80, 28")]
        public global::System.Drawing.Size lbl_ProgressPageNum_Size {
            get {
                return ((global::System.Drawing.Size)(this["lbl_ProgressPageNum_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("メイリオ, 12pt")]
        public global::System.Drawing.Font lbl_ProgressPageNum_Font {
            get {
                return ((global::System.Drawing.Font)(this["lbl_ProgressPageNum_Font"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("51, 51, 51")]
        public global::System.Drawing.Color lbl_ProgressPageNum_Color {
            get {
                return ((global::System.Drawing.Color)(this["lbl_ProgressPageNum_Color"]));
            }
        }
    }
}
