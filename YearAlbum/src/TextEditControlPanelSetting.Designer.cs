namespace YearAlbum {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class TextEditControlPanelSetting : global::System.Configuration.ApplicationSettingsBase {
        
        private static TextEditControlPanelSetting defaultInstance = ((TextEditControlPanelSetting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new TextEditControlPanelSetting())));
        
        public static TextEditControlPanelSetting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_01_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bold_sCheckBtn_n {
            get {
                return ((string)(this["bold_sCheckBtn_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_01_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bold_sCheckBtn_d {
            get {
                return ((string)(this["bold_sCheckBtn_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_01_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bold_sCheckBtn_c {
            get {
                return ((string)(this["bold_sCheckBtn_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_01_ac.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bold_sCheckBtn_ac {
            get {
                return ((string)(this["bold_sCheckBtn_ac"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_01_a.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string bold_sCheckBtn_a {
            get {
                return ((string)(this["bold_sCheckBtn_a"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_02_a.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string italic_sCheckBtn_a {
            get {
                return ((string)(this["italic_sCheckBtn_a"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_02_ac.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string italic_sCheckBtn_ac {
            get {
                return ((string)(this["italic_sCheckBtn_ac"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_02_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string italic_sCheckBtn_c {
            get {
                return ((string)(this["italic_sCheckBtn_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_02_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string italic_sCheckBtn_d {
            get {
                return ((string)(this["italic_sCheckBtn_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701font_02_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string italic_sCheckBtn_n {
            get {
                return ((string)(this["italic_sCheckBtn_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_01_a.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string leftStyle_sRadioBtn_a {
            get {
                return ((string)(this["leftStyle_sRadioBtn_a"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_01_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string leftStyle_sRadioBtn_c {
            get {
                return ((string)(this["leftStyle_sRadioBtn_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_01_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string leftStyle_sRadioBtn_d {
            get {
                return ((string)(this["leftStyle_sRadioBtn_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_01_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string leftStyle_sRadioBtn_n {
            get {
                return ((string)(this["leftStyle_sRadioBtn_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_02_a.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string middleStyle_sRadioBtn_a {
            get {
                return ((string)(this["middleStyle_sRadioBtn_a"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_02_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string middleStyle_sRadioBtn_c {
            get {
                return ((string)(this["middleStyle_sRadioBtn_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_02_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string middleStyle_sRadioBtn_d {
            get {
                return ((string)(this["middleStyle_sRadioBtn_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_02_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string middleStyle_sRadioBtn_n {
            get {
                return ((string)(this["middleStyle_sRadioBtn_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_03_a.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string rightStyle_sRadioBtn_a {
            get {
                return ((string)(this["rightStyle_sRadioBtn_a"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_03_c.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string rightStyle_sRadioBtn_c {
            get {
                return ((string)(this["rightStyle_sRadioBtn_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_03_d.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string rightStyle_sRadioBtn_d {
            get {
                return ((string)(this["rightStyle_sRadioBtn_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701style_03_n.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string rightStyle_sRadioBtn_n {
            get {
                return ((string)(this["rightStyle_sRadioBtn_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\txt_0701style.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string title_Style_ImagePath {
            get {
                return ((string)(this["title_Style_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\txt_0701trancelate.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string trancelate_ImagePath {
            get {
                return ((string)(this["trancelate_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\BaseEditControlPanel\\bg_0701controller_separate.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string separate {
            get {
                return ((string)(this["separate"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\txt_0701size.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string title_size {
            get {
                return ((string)(this["title_size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701_01radio_n.png")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string styleRadio_Image_n {
            get {
                return ((string)(this["styleRadio_Image_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701_01radio_a.png")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string styleRadio_Image_a {
            get {
                return ((string)(this["styleRadio_Image_a"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701_01radio_ac.png")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string styleRadio_Image_ac {
            get {
                return ((string)(this["styleRadio_Image_ac"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701_01radio_c.png")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string styleRadio_Image_c {
            get {
                return ((string)(this["styleRadio_Image_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\btn_0701_01radio_d.png")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string styleRadio_Image_d {
            get {
                return ((string)(this["styleRadio_Image_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\txt_0701_123A.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string AllVertical_StyleImage {
            get {
                return ((string)(this["AllVertical_StyleImage"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\txt_0701_123ABCtate.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string AllHorizontal_StyleImage {
            get {
                return ((string)(this["AllHorizontal_StyleImage"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\TextEditControlPanel\\txt_0701_123ABCyoko.jpg")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string SystemVertical_StyleImage {
            get {
                return ((string)(this["SystemVertical_StyleImage"]));
            }
        }
    }
}
