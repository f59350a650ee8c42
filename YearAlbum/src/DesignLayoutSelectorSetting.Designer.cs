namespace YearAlbum {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class DesignLayoutSelectorSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static DesignLayoutSelectorSetting defaultInstance = ((DesignLayoutSelectorSetting) (global::System.Configuration.ApplicationSettingsBase.Synchronized(new DesignLayoutSelectorSetting())));
        
        public static DesignLayoutSelectorSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int space_DesignLayoutH {
            get {
                return ((int)(this["space_DesignLayoutH"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int space_DesignLayoutV {
            get {
                return ((int)(this["space_DesignLayoutV"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("371, 252")]
        public global::System.Drawing.Size size_DesignLayout {
            get {
                return ((global::System.Drawing.Size)(this["size_DesignLayout"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\ThumbnailSelector\\btn_contents_n.jpg")]
        public string designLayout_BgImage_Path {
            get {
                return ((string)(this["designLayout_BgImage_Path"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 200")]
        public global::System.Drawing.Point btn_PageP_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_PageP_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70, 94")]
        public global::System.Drawing.Size btn_Page_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Page_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("720, 200")]
        public global::System.Drawing.Point btn_PageN_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_PageN_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\btn_prev_n.png")]
        public string btn_PageP_UImagePath {
            get {
                return ((string)(this["btn_PageP_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\btn_prev_c.png")]
        public string btn_PageP_DImagePath {
            get {
                return ((string)(this["btn_PageP_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\btn_prev_d.png")]
        public string btn_PageP_GImagePath {
            get {
                return ((string)(this["btn_PageP_GImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\btn_next_n.png")]
        public string btn_PageN_UImagePath {
            get {
                return ((string)(this["btn_PageN_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\btn_next_c.png")]
        public string btn_PageN_DImagePath {
            get {
                return ((string)(this["btn_PageN_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\btn_next_d.png")]
        public string btn_PageN_GImagePath {
            get {
                return ((string)(this["btn_PageN_GImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("191, 17")]
        public global::System.Drawing.Point pic_TxtSlash_Location {
            get {
                return ((global::System.Drawing.Point)(this["pic_TxtSlash_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9, 16")]
        public global::System.Drawing.Size pic_TxtSlash_Size {
            get {
                return ((global::System.Drawing.Size)(this["pic_TxtSlash_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\DesignLayoutSelector\\txt_slash.jpg")]
        public string pic_TxtSlash_ImagePath {
            get {
                return ((string)(this["pic_TxtSlash_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\\\0\\\\Image\\\\ThumbnailSelector\\\\btn_contents_c.jpg")]
        public string icon_Selected_ImagePath {
            get {
                return ((string)(this["icon_Selected_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point icon_Selected_Location {
            get {
                return ((global::System.Drawing.Point)(this["icon_Selected_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\\\0\\\\Image\\\\DesignLayoutSelector\\\\txt_prev.png")]
        public string txt_prev_ImagePath {
            get {
                return ((string)(this["txt_prev_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\\\0\\\\Image\\\\DesignLayoutSelector\\\\txt_next.png")]
        public string txt_next_ImagePath {
            get {
                return ((string)(this["txt_next_ImagePath"]));
            }
        }
    }
}
