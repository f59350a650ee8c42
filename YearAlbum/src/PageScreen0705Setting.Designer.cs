namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0." +
        "0")]
    internal sealed partial class PageScreen0705Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0705Setting defaultInstance = ((PageScreen0705Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0705Setting())));
        
        public static PageScreen0705Setting Default {
            get {
                return defaultInstance;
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
    }
}
