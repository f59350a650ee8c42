namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0." +
        "0")]
    internal sealed partial class AlbumBox : global::System.Configuration.ApplicationSettingsBase {
        
        private static AlbumBox defaultInstance = ((AlbumBox)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new AlbumBox())));
        
        public static AlbumBox Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\AlbumBox\\bg_FrontThumbUnable_L.jpg")]
        public string pic_unableAlbumImageFile {
            get {
                return ((string)(this["pic_unableAlbumImageFile"]));
            }
        }
    }
}
