namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0." +
        "0")]
    internal sealed partial class PageScreen0801Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0801Setting defaultInstance = ((PageScreen0801Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0801Setting())));
        
        public static PageScreen0801Setting Default {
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
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0801\\txt_0801_message.jpg")]
        public string img_HeaderTitle_ImagePath {
            get {
                return ((string)(this["img_HeaderTitle_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0801\\bg_noticebaloon.png")]
        public string img_NoticeBaloon_ImagePath {
            get {
                return ((string)(this["img_NoticeBaloon_ImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("560, 15")]
        public global::System.Drawing.Size img_NoticeBaloon_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_NoticeBaloon_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120, 482")]
        public global::System.Drawing.Point img_NoticeBaloon_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_NoticeBaloon_Location"]));
            }
        }
    }
}
