namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class PageScreen0901Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0901Setting defaultInstance = ((PageScreen0901Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0901Setting())));
        
        public static PageScreen0901Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("868, 34")]
        public global::System.Drawing.Size img_HeaderTitle_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_HeaderTitle_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("791, 426")]
        public global::System.Drawing.Point img_Copyright_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_Copyright_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("66, 17")]
        public global::System.Drawing.Size img_Copyright_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_Copyright_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0901\\txt_0901_message.jpg")]
        public string img_HeaderTitle_ImagePath {
            get {
                return ((string)(this["img_HeaderTitle_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500, 506")]
        public string img_Welcome_Size {
            get {
                return ((string)(this["img_Welcome_Size"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0901\\btn_order_c.jpg")]
        public string img_Order_CImagePath {
            get {
                return ((string)(this["img_Order_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0901\\btn_order_d.jpg")]
        public string img_Order_DImagePath {
            get {
                return ((string)(this["img_Order_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0901\\btn_order_n.jpg")]
        public string img_Order_NImagePath {
            get {
                return ((string)(this["img_Order_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("854, 4")]
        public global::System.Drawing.Point btn_Order_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_Order_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("148, 54")]
        public global::System.Drawing.Size btn_Order_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Order_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8, 0")]
        public global::System.Drawing.Point bookPreviewControl_Location {
            get {
                return ((global::System.Drawing.Point)(this["bookPreviewControl_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 628")]
        public global::System.Drawing.Size bookPreviewControl_Size {
            get {
                return ((global::System.Drawing.Size)(this["bookPreviewControl_Size"]));
            }
        }
    }
}
