namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class PageScreen0808Setting : global::System.Configuration.ApplicationSettingsBase {

        private static PageScreen0808Setting defaultInstance = ((PageScreen0808Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0808Setting())));
        
        public static PageScreen0808Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 26")]
        public global::System.Drawing.Size img_HeaderTitle_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_HeaderTitle_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 54")]
        public global::System.Drawing.Point img_HeaderTitle_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_HeaderTitle_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 510")]
        public global::System.Drawing.Size img_OrderStep_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_OrderStep_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 92")]
        public global::System.Drawing.Point img_OrderStep_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_OrderStep_Location"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0808\\txt_0808_message.jpg")]
        public string img_HeaderTitle_ImagePath {
            get {
                return ((string)(this["img_HeaderTitle_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bottom, Left, Right")]
        public global::System.Windows.Forms.AnchorStyles stampEditControlPanelAnchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["stampEditControlPanelAnchor"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 486")]
        public global::System.Drawing.Point stampEditControlPanel_Location {
            get {
                return ((global::System.Drawing.Point)(this["stampEditControlPanel_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 142")]
        public global::System.Drawing.Size stampEditControlPanel_Size {
            get {
                return ((global::System.Drawing.Size)(this["stampEditControlPanel_Size"]));
            }
        }
    }
}
