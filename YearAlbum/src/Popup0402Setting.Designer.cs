namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0." +
        "0")]
    internal sealed partial class Popup0402Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static Popup0402Setting defaultInstance = ((Popup0402Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Popup0402Setting())));
        
        public static Popup0402Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pic_TxtTitle_ImagePath {
            get {
                return ((string)(this["pic_TxtTitle_ImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles pic_Animation_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pic_Animation_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("986, 350")]
        public global::System.Drawing.Size pic_Animation_Size {
            get {
                return ((global::System.Drawing.Size)(this["pic_Animation_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point pic_Animation_Location {
            get {
                return ((global::System.Drawing.Point)(this["pic_Animation_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles pic_PleaseWait_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pic_PleaseWait_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("756, 164")]
        public global::System.Drawing.Size pic_PleaseWait_Size {
            get {
                return ((global::System.Drawing.Size)(this["pic_PleaseWait_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115, 367")]
        public global::System.Drawing.Point pic_PleaseWait_Location {
            get {
                return ((global::System.Drawing.Point)(this["pic_PleaseWait_Location"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0402\\ani_Autolayout.jpg")]
        public string pic_Animation_AnimateFilePath {
            get {
                return ((string)(this["pic_Animation_AnimateFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0402\\img_Autoｌayout.jpg")]
        public string pic_Pleasewait_ImagePath {
            get {
                return ((string)(this["pic_Pleasewait_ImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0402\\ani_Autolayout.swf")]
        public string pic_Animation_AnimateSwfPath {
            get {
                return ((string)(this["pic_Animation_AnimateSwfPath"]));
            }
        }
    }
}
