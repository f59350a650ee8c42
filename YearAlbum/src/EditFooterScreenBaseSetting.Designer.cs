namespace YearAlbum {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public sealed partial class EditFooterScreenBaseSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static EditFooterScreenBaseSetting defaultInstance = ((EditFooterScreenBaseSetting) (global::System.Configuration.ApplicationSettingsBase.Synchronized(new EditFooterScreenBaseSetting())));
        
        public static EditFooterScreenBaseSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("854, 4")]
        public global::System.Drawing.Point btn_Preview_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_Preview_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("148, 54")]
        public global::System.Drawing.Size btn_Preview_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Preview_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Right")]
        public global::System.Windows.Forms.AnchorStyles btn_Preview_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["btn_Preview_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\EditFooterScreenBase\\btn_preview_n.jpg")]
        public string btn_Preview_UImagePath {
            get {
                return ((string)(this["btn_Preview_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\EditFooterScreenBase\\btn_preview_c.jpg")]
        public string btn_Preview_DImagePath {
            get {
                return ((string)(this["btn_Preview_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\EditFooterScreenBase\\btn_preview_d.jpg")]
        public string btn_Preview_GImagePath {
            get {
                return ((string)(this["btn_Preview_GImagePath"]));
            }
        }
    }
}
