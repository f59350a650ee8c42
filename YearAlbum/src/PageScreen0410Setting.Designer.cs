namespace YearAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class PageScreen0410Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0410Setting defaultInstance = ((PageScreen0410Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0410Setting())));
        
        public static PageScreen0410Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0410\\btn_negPBasist_E.jpg")]
        public string btn_PhotoBookInfoNoUse_UImagePath {
            get {
                return ((string)(this["btn_PhotoBookInfoNoUse_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0410\\btn_negPBasist_S.jpg")]
        public string btn_PhotoBookInfoNoUse_DImagePath {
            get {
                return ((string)(this["btn_PhotoBookInfoNoUse_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150, 185")]
        public global::System.Drawing.Size btn_PhotoBookInfoNoUse_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_PhotoBookInfoNoUse_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0410\\btn_negPBasist_D.jpg")]
        public string btn_PhotoBookInfoNoUse_GImagePath {
            get {
                return ((string)(this["btn_PhotoBookInfoNoUse_GImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0410\\txt_negPBasist.jpg")]
        public string txt_NoPB_Image {
            get {
                return ((string)(this["txt_NoPB_Image"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("617, 618")]
        public global::System.Drawing.Size pbSelector_Size {
            get {
                return ((global::System.Drawing.Size)(this["pbSelector_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180, 292")]
        public global::System.Drawing.Size pbThumbnail_Size {
            get {
                return ((global::System.Drawing.Size)(this["pbThumbnail_Size"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Bottom, Right")]
        public global::System.Windows.Forms.AnchorStyles picBgOperation_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["picBgOperation_Anchor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("806, 0")]
        public global::System.Drawing.Point picBgOperation_Location {
            get {
                return ((global::System.Drawing.Point)(this["picBgOperation_Location"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0410\\txt_PBasist.jpg")]
        public string txt_PBasist_ImagePath {
            get {
                return ((string)(this["txt_PBasist_ImagePath"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20, 25")]
        public global::System.Drawing.Size labelPageCount_Size {
            get {
                return ((global::System.Drawing.Size)(this["labelPageCount_Size"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20, 25")]
        public global::System.Drawing.Size labelPrice_Size {
            get {
                return ((global::System.Drawing.Size)(this["labelPrice_Size"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.Size labelMinImageCount_Size {
            get {
                return ((global::System.Drawing.Size)(this["labelMinImageCount_Size"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
        public global::System.Drawing.Size labelMaxImageCount_Size {
            get {
                return ((global::System.Drawing.Size)(this["labelMaxImageCount_Size"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("35, 17")]
        public global::System.Drawing.Point labelPageCount_Location {
            get {
                return ((global::System.Drawing.Point)(this["labelPageCount_Location"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("78, 38")]
        public global::System.Drawing.Point labelPrice_Location {
            get {
                return ((global::System.Drawing.Point)(this["labelPrice_Location"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30, 0")]
        public global::System.Drawing.Point labelMinImageCount_Loaction {
            get {
                return ((global::System.Drawing.Point)(this["labelMinImageCount_Loaction"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70, 0")]
        public global::System.Drawing.Point labelMaxImageCount_Loaction {
            get {
                return ((global::System.Drawing.Point)(this["labelMaxImageCount_Loaction"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7, 132")]
        public global::System.Drawing.Point btn_PhotoBookInfoNoUse_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_PhotoBookInfoNoUse_Location"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12, 323")]
        public global::System.Drawing.Point txt_NoPB_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_NoPB_Location"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("135, 55")]
        public global::System.Drawing.Size txt_NoPB_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_NoPB_Size"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("187, 0")]
        public global::System.Drawing.Point pbSelector_Location {
            get {
                return ((global::System.Drawing.Point)(this["pbSelector_Location"]));
            }
        }
    }
}
