namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "" +
        "9.0.0.0")]
    internal sealed class PageScreen0141Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0141Setting defaultInstance = ((PageScreen0141Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0141Setting())));
        
        public static PageScreen0141Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 26")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Size img_HeaderTitle_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_HeaderTitle_Size"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("0, 54")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Point img_HeaderTitle_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_HeaderTitle_Location"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 510")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Size img_OrderStep_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_OrderStep_Size"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("0, 92")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Point img_OrderStep_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_OrderStep_Location"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\bg_0141.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string img_OrderStep_ImagePath {
            get {
                return ((string)(this["img_OrderStep_ImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\txt_0141.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string img_HeaderTitle_ImagePath {
            get {
                return ((string)(this["img_HeaderTitle_ImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\bg_0141.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bg_ImagePath {
            get {
                return ((string)(this["bg_ImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_setting_n.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_Config_NImagePath {
            get {
                return ((string)(this["btn_Config_NImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_setting_c.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_Config_CImagePath {
            get {
                return ((string)(this["btn_Config_CImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_setting_d.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_Config_DImagePath {
            get {
                return ((string)(this["btn_Config_DImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("840, 14")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Point btn_Config_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_Config_Location"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("129, 33")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Size btn_Config_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Config_Size"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_edit_view_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_EditView_NImagePath {
            get {
                return ((string)(this["btn_EditView_NImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_edit_view_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_EditView_CImagePath {
            get {
                return ((string)(this["btn_EditView_CImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_edit_view_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_EditView_DImagePath {
            get {
                return ((string)(this["btn_EditView_DImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("933, 210")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Point btn_EditView_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_EditView_Location"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("72, 101")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Size btn_EditView_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_EditView_Size"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_newalbum_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_NewAlbum_NImagePath {
            get {
                return ((string)(this["btn_NewAlbum_NImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_newalbum_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_NewAlbum_DImagePath {
            get {
                return ((string)(this["btn_NewAlbum_DImagePath"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0141\\btn_newalbum_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string btn_NewAlbum_CImagePath {
            get {
                return ((string)(this["btn_NewAlbum_CImagePath"]));
            }
        }
    }
}
