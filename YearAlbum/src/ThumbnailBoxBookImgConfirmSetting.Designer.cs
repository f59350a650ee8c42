namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class ThumbnailBoxBookImgConfirmSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static ThumbnailBoxBookImgConfirmSetting defaultInstance = ((ThumbnailBoxBookImgConfirmSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ThumbnailBoxBookImgConfirmSetting())));
        
        public static ThumbnailBoxBookImgConfirmSetting Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0420\\bg_thum.jpg")]
        public string bg_thum_ImagePath {
            get {
                return ((string)(this["bg_thum_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("134, 134")]
        public global::System.Drawing.Size bg_thumbBoxSize {
            get {
                return ((global::System.Drawing.Size)(this["bg_thumbBoxSize"]));
            }
        }
    }
}
