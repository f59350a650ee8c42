namespace YearAlbum
{
    using System;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public sealed class HeaderScreenBaseSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static HeaderScreenBaseSetting defaultInstance = ((HeaderScreenBaseSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new HeaderScreenBaseSetting())));
        
        public static HeaderScreenBaseSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("940, 1")]
        public global::System.Drawing.Point btn_Help_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_Help_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("66, 66")]
        public global::System.Drawing.Size btn_Help_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Help_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 86")]
        public global::System.Drawing.Size head_Size {
            get {
                return ((global::System.Drawing.Size)(this["head_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\btn_help_E.png")]
        public string btn_Help_UImagePath {
            get {
                return ((string)(this["btn_Help_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\btn_help_S.png")]
        public string btn_Help_DImagePath {
            get {
                return ((string)(this["btn_Help_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\btn_help_D.png")]
        public string btn_Help_GImagePath {
            get {
                return ((string)(this["btn_Help_GImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\bg_header.png")]
        public string head_backImage {
            get {
                return ((string)(this["head_backImage"]));
            }
        }

        // Progress Bar用　画像情報取得
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_1_n.jpg")]
        public string stp_Kikan_UImagePath {
            get {
                return ((string)(this["stp_Kikan_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_1_s.jpg")]
        public string stp_Kikan_DImagePath {
            get {
                return ((string)(this["stp_Kikan_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_2_n.jpg")]
        public string stp_ImgRead_UImagePath {
            get {
                return ((string)(this["stp_ImgRead_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_2_s.jpg")]
        public string stp_ImgRead_DImagePath {
            get {
                return ((string)(this["stp_ImgRead_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_3_n.jpg")]
        public string stp_PageNum_UImagePath {
            get {
                return ((string)(this["stp_PageNum_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_3_s.jpg")]
        public string stp_PageNum_DImagePath {
            get {
                return ((string)(this["stp_PageNum_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_4_n.jpg")]
        public string stp_Layout_UImagePath {
            get {
                return ((string)(this["stp_Layout_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_4_s.jpg")]
        public string stp_Layout_DImagePath {
            get {
                return ((string)(this["stp_Layout_DImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_5_n.jpg")]
        public string stp_EditPage_UImagePath {
            get {
                return ((string)(this["stp_EditPage_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_5_s.jpg")]
        public string stp_EditPage_DImagePath {
            get {
                return ((string)(this["stp_EditPage_DImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Right")]
        public global::System.Windows.Forms.AnchorStyles btn_Help_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["btn_Help_Anchor"]));
            }
        }        
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_6_n.jpg")]
        public string stp_Finish_UImagePath {
            get {
                return ((string)(this["stp_Finish_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_6_s.jpg")]
        public string stp_Finish_DImagePath {
            get {
                return ((string)(this["stp_Finish_DImagePath"]));
            }
        }
    }
}
