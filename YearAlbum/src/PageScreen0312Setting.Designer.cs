namespace YearAlbum {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class PageScreen0312Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0312Setting defaultInstance = ((PageScreen0312Setting) (global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0312Setting())));
        
        public static PageScreen0312Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bottom, Right")]
        public global::System.Windows.Forms.AnchorStyles btn_ReadMedia_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["btn_ReadMedia_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("148, 54")]
        public global::System.Drawing.Size btn_ReadMedia_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_ReadMedia_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("854, 4")]
        public global::System.Drawing.Point btn_ReadMedia_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_ReadMedia_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250, 248, 236")]
        public global::System.Drawing.Color clr_Back {
            get {
                return ((global::System.Drawing.Color)(this["clr_Back"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("699, 10")]
        public global::System.Drawing.Point pic_link_aboutMyPhotoboxPoint {
            get {
                return ((global::System.Drawing.Point)(this["pic_link_aboutMyPhotoboxPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("309, 26")]
        public global::System.Drawing.Size pic_link_aboutMyPhotoboxSize {
            get {
                return ((global::System.Drawing.Size)(this["pic_link_aboutMyPhotoboxSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_iPhone.jpg")]
        public string btn_iPhone_NImagePath {
            get {
                return ((string)(this["btn_iPhone_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_iPhone_check.jpg")]
        public string btn_iPhone_CImagePath {
            get {
                return ((string)(this["btn_iPhone_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\FooterScreenBase\\btn_next_d.jpg")]
        public string btn_ReadMedia_GImagePath {
            get {
                return ((string)(this["btn_ReadMedia_GImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\FooterScreenBase\\btn_next_c.jpg")]
        public string btn_ReadMedia_DImagePath {
            get {
                return ((string)(this["btn_ReadMedia_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\FooterScreenBase\\btn_next_n.jpg")]
        public string btn_ReadMedia_UImagePath {
            get {
                return ((string)(this["btn_ReadMedia_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\txt_0312title.jpg")]
        public string pic_Title_ImagePath {
            get {
                return ((string)(this["pic_Title_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\txt_0312about.jpg")]
        public string pic_About_ImagePath {
            get {
                return ((string)(this["pic_About_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\txt_0312subtitle.jpg")]
        public string pic_SubTitle_ImagePath {
            get {
                return ((string)(this["pic_SubTitle_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_memory.jpg")]
        public string btn_Memory_NImagePath {
            get {
                return ((string)(this["btn_Memory_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_memory_check.jpg")]
        public string btn_Memory_CImagePath {
            get {
                return ((string)(this["btn_Memory_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_pc.jpg")]
        public string btn_PC_NImagePath {
            get {
                return ((string)(this["btn_PC_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_pc_check.jpg")]
        public string btn_PC_CImagePath {
            get {
                return ((string)(this["btn_PC_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\btn_detail_n.jpg")]
        public string btn_Detail_NImagePath {
            get {
                return ((string)(this["btn_Detail_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\btn_detail_c.jpg")]
        public string btn_Detail_CImagePath {
            get {
                return ((string)(this["btn_Detail_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\btn_detail_d.jpg")]
        public string btn_Detail_DImagePath {
            get {
                return ((string)(this["btn_Detail_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_cddvd.jpg")]
        public string btn_CD_DVD_NImagePath {
            get {
                return ((string)(this["btn_CD_DVD_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_cddvd_check.jpg")]
        public string btn_CD_DVD_CImagePath {
            get {
                return ((string)(this["btn_CD_DVD_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_myphotobox_soon.jpg")]
        public string btn_Myphotobox_SoonImagePath {
            get {
                return ((string)(this["btn_Myphotobox_SoonImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_myphotobox_check.jpg")]
        public string btn_Myphotobox_CImagePath {
            get {
                return ((string)(this["btn_Myphotobox_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0312\\bg_contents_myphotobox.jpg")]
        public string btn_Myphotobox_NImagePath {
            get {
                return ((string)(this["btn_Myphotobox_NImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("333, 362")]
        public global::System.Drawing.Point btn_iPhone_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_iPhone_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("59, 362")]
        public global::System.Drawing.Point btn_CD_DVD_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_CD_DVD_Location"]));
            }
        }
    }
}
