namespace YearAlbum {
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class PageScreen0301Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static PageScreen0301Setting defaultInstance = ((PageScreen0301Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0301Setting())));
        
        public static PageScreen0301Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("948, 34")]
        public global::System.Drawing.Size img_HeaderTitle_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_HeaderTitle_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500, 506")]
        public global::System.Drawing.Size img_Welcome_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_Welcome_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("423, 259")]
        public global::System.Drawing.Size img_Photobook_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_Photobook_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("642, 210")]
        public global::System.Drawing.Size img_Price_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_Price_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("523, 13")]
        public global::System.Drawing.Point img_Photobook_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_Photobook_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("191, 395")]
        public global::System.Drawing.Point img_Price_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_Price_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point img_Welcome_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_Welcome_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17, 83")]
        public global::System.Drawing.Point txt_16PageCount_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_16PageCount_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("126, 83")]
        public global::System.Drawing.Point txt_16ImageCountFrom_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_16ImageCountFrom_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 83")]
        public global::System.Drawing.Point txt_16ImageCountTo_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_16ImageCountTo_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("505, 83")]
        public global::System.Drawing.Point txt_16PriceFrom_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_16PriceFrom_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17, 123")]
        public global::System.Drawing.Point txt_24PageCount_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_24PageCount_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("126, 123")]
        public global::System.Drawing.Point txt_24ImageCountFrom_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_24ImageCountFrom_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 123")]
        public global::System.Drawing.Point txt_24ImageCountTo_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_24ImageCountTo_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("505, 123")]
        public global::System.Drawing.Point txt_24PriceFrom_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_24PriceFrom_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17, 163")]
        public global::System.Drawing.Point txt_48PageCount_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_48PageCount_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("126, 163")]
        public global::System.Drawing.Point txt_48ImageCountFrom_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_48ImageCountFrom_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 163")]
        public global::System.Drawing.Point txt_48ImageCountTo_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_48ImageCountTo_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("505, 163")]
        public global::System.Drawing.Point txt_48PriceFrom_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_48PriceFrom_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_16ImageCountFrom_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_16ImageCountFrom_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_16ImageCountTo_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_16ImageCountTo_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 33")]
        public global::System.Drawing.Size txt_16PageCount_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_16PageCount_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("87, 33")]
        public global::System.Drawing.Size txt_16PriceFrom_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_16PriceFrom_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_24ImageCountFrom_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_24ImageCountFrom_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_24ImageCountTo_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_24ImageCountTo_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 33")]
        public global::System.Drawing.Size txt_24PageCount_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_24PageCount_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("87, 33")]
        public global::System.Drawing.Size txt_24PriceFrom_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_24PriceFrom_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_48ImageCountFrom_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_48ImageCountFrom_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_48ImageCountTo_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_48ImageCountTo_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 33")]
        public global::System.Drawing.Size txt_48PageCount_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_48PageCount_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("87, 33")]
        public global::System.Drawing.Size txt_48PriceFrom_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_48PriceFrom_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("213, 42")]
        public global::System.Drawing.Point txt_AddonPage1_Loction {
            get {
                return ((global::System.Drawing.Point)(this["txt_AddonPage1_Loction"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("22, 24")]
        public global::System.Drawing.Size txt_AddonPage1_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_AddonPage1_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("533, 43")]
        public global::System.Drawing.Point txt_AddonPage2_Loction {
            get {
                return ((global::System.Drawing.Point)(this["txt_AddonPage2_Loction"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("21, 22")]
        public global::System.Drawing.Size txt_AddonPage2_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_AddonPage2_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("458, 43")]
        public global::System.Drawing.Point txt_AddonPrice_Loction {
            get {
                return ((global::System.Drawing.Point)(this["txt_AddonPrice_Loction"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("43, 22")]
        public global::System.Drawing.Size txt_AddonPrice_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_AddonPrice_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 622")]
        public global::System.Drawing.Size frm_Screen_Size {
            get {
                return ((global::System.Drawing.Size)(this["frm_Screen_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 622")]
        public global::System.Drawing.Size pnl_ScreenPanel_Size {
            get {
                return ((global::System.Drawing.Size)(this["pnl_ScreenPanel_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point pnl_ScreenPanel_Location {
            get {
                return ((global::System.Drawing.Point)(this["pnl_ScreenPanel_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles pnl_ScreenPanel_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pnl_ScreenPanel_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles pnl_BgContainer_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pnl_BgContainer_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point pnl_BgContainer_Location {
            get {
                return ((global::System.Drawing.Point)(this["pnl_BgContainer_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 622")]
        public global::System.Drawing.Size pnl_BgContainer_Size {
            get {
                return ((global::System.Drawing.Size)(this["pnl_BgContainer_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 390")]
        public global::System.Drawing.Size img_Detail_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_Detail_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 21.75pt, style=Bold")]
        public global::System.Drawing.Font font22_5pt {
            get {
                return ((global::System.Drawing.Font)(this["font22_5pt"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("39, 115, 18")]
        public global::System.Drawing.Color color39_115_18 {
            get {
                return ((global::System.Drawing.Color)(this["color39_115_18"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 116, 0")]
        public global::System.Drawing.Color color255_116_0 {
            get {
                return ((global::System.Drawing.Color)(this["color255_116_0"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 15pt, style=Bold")]
        public global::System.Drawing.Font font15pt {
            get {
                return ((global::System.Drawing.Font)(this["font15pt"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("42, 42, 42")]
        public global::System.Drawing.Color color42_42_42 {
            get {
                return ((global::System.Drawing.Color)(this["color42_42_42"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 83")]
        public global::System.Drawing.Point txt_16ImageCountFrom_one_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_16ImageCountFrom_one_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_header.jpg")]
        public string img_HeaderTitle_ImagePath {
            get {
                return ((string)(this["img_HeaderTitle_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_0301title.jpg")]
        public string txt_0301title {
            get {
                return ((string)(this["txt_0301title"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 10")]
        public global::System.Drawing.Point txt_0301titlePoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_0301titlePoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 26")]
        public global::System.Drawing.Size txt_0301titleSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_0301titleSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_dotline.jpg")]
        public string bg_dotline {
            get {
                return ((string)(this["bg_dotline"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 44")]
        public global::System.Drawing.Point bg_dotlinePoint {
            get {
                return ((global::System.Drawing.Point)(this["bg_dotlinePoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 6")]
        public global::System.Drawing.Size bg_dotlineSize {
            get {
                return ((global::System.Drawing.Size)(this["bg_dotlineSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_0301subtitle.jpg")]
        public string txt_0301subtitle {
            get {
                return ((string)(this["txt_0301subtitle"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 63")]
        public global::System.Drawing.Point txt_0301subtitlePoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_0301subtitlePoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 26")]
        public global::System.Drawing.Size txt_0301subtitleSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_0301subtitleSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_start.jpg")]
        public string txt_start {
            get {
                return ((string)(this["txt_start"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("67, 220")]
        public global::System.Drawing.Point txt_startPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_startPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("388, 20")]
        public global::System.Drawing.Size txt_startSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_startSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_0301.jpg")]
        public string bg_0301 {
            get {
                return ((string)(this["bg_0301"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("388, 144")]
        public global::System.Drawing.Size bg_0301Size {
            get {
                return ((global::System.Drawing.Size)(this["bg_0301Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_creamcolor.jpg")]
        public string bg_creamcolor {
            get {
                return ((string)(this["bg_creamcolor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point bg_creamcolorPoint {
            get {
                return ((global::System.Drawing.Point)(this["bg_creamcolorPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 686")]
        public global::System.Drawing.Size bg_creamcolorSize {
            get {
                return ((global::System.Drawing.Size)(this["bg_creamcolorSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_period.jpg")]
        public string bg_period {
            get {
                return ((string)(this["bg_period"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("455, 240")]
        public global::System.Drawing.Point bg_periodPoint {
            get {
                return ((global::System.Drawing.Point)(this["bg_periodPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("97, 144")]
        public global::System.Drawing.Size bg_periodSize {
            get {
                return ((global::System.Drawing.Size)(this["bg_periodSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\box_0301.jpg")]
        public string box_0301 {
            get {
                return ((string)(this["box_0301"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64, 30")]
        public global::System.Drawing.Size box_0301Size {
            get {
                return ((global::System.Drawing.Size)(this["box_0301Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_end.jpg")]
        public string txt_end {
            get {
                return ((string)(this["txt_end"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("552, 220")]
        public global::System.Drawing.Point txt_endPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_endPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("388, 20")]
        public global::System.Drawing.Size txt_endSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_endSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_day.jpg")]
        public string txt_day {
            get {
                return ((string)(this["txt_day"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25, 30")]
        public global::System.Drawing.Size txt_daySize {
            get {
                return ((global::System.Drawing.Size)(this["txt_daySize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_month.jpg")]
        public string txt_month {
            get {
                return ((string)(this["txt_month"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25, 30")]
        public global::System.Drawing.Size txt_monthSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_monthSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_year.jpg")]
        public string txt_year {
            get {
                return ((string)(this["txt_year"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25, 30")]
        public global::System.Drawing.Size txt_yearSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_yearSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_sky.jpg")]
        public string bg_ImagePath {
            get {
                return ((string)(this["bg_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_birdball.png")]
        public string img_Welcome_ImagePath {
            get {
                return ((string)(this["img_Welcome_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_photobook.png")]
        public string img_Photobook_ImagePath {
            get {
                return ((string)(this["img_Photobook_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pagePrice.png")]
        public string img_Price_ImagePath {
            get {
                return ((string)(this["img_Price_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pageNoPrice.png")]
        public string img_NoPrice_ImagePath {
            get {
                return ((string)(this["img_NoPrice_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pdDetail.png")]
        public string img_Detail_ImagePath {
            get {
                return ((string)(this["img_Detail_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pageNoPrice_one.png")]
        public string img_NoPrice_One_ImagePath {
            get {
                return ((string)(this["img_NoPrice_One_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pagePrice_one.png")]
        public string img_Price_One_ImagePath {
            get {
                return ((string)(this["img_Price_One_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pageNoPrice_cal.png")]
        public string img_NoPrice_Cal_ImagePath {
            get {
                return ((string)(this["img_NoPrice_Cal_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\bg_pagePrice_cal.png")]
        public string img_Price_Cal_ImagePath {
            get {
                return ((string)(this["img_Price_Cal_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("67, 240")]
        public global::System.Drawing.Point bg_0301StartPoint {
            get {
                return ((global::System.Drawing.Point)(this["bg_0301StartPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("552, 240")]
        public global::System.Drawing.Point bg_0301EndPoint {
            get {
                return ((global::System.Drawing.Point)(this["bg_0301EndPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("85, 298")]
        public global::System.Drawing.Point box_0301StartYearPoint {
            get {
                return ((global::System.Drawing.Point)(this["box_0301StartYearPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("214, 298")]
        public global::System.Drawing.Point box_0301StartMonthPoint {
            get {
                return ((global::System.Drawing.Point)(this["box_0301StartMonthPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("303, 298")]
        public global::System.Drawing.Point box_0301StartDay10Point {
            get {
                return ((global::System.Drawing.Point)(this["box_0301StartDay10Point"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("371, 298")]
        public global::System.Drawing.Point box_0301StartDay1Point {
            get {
                return ((global::System.Drawing.Point)(this["box_0301StartDay1Point"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("570, 298")]
        public global::System.Drawing.Point box_0301EndYearPoint {
            get {
                return ((global::System.Drawing.Point)(this["box_0301EndYearPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("699, 298")]
        public global::System.Drawing.Point box_0301EndMonthPoint {
            get {
                return ((global::System.Drawing.Point)(this["box_0301EndMonthPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("788, 298")]
        public global::System.Drawing.Point box_0301EndDay10Piont {
            get {
                return ((global::System.Drawing.Point)(this["box_0301EndDay10Piont"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("856, 298")]
        public global::System.Drawing.Point box_0301EndDay1Point {
            get {
                return ((global::System.Drawing.Point)(this["box_0301EndDay1Point"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_down_c.jpg")]
        public string btn_down_c {
            get {
                return ((string)(this["btn_down_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("361, 328")]
        public global::System.Drawing.Point btn_down_StartYearPoint {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_StartYearPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("247, 328")]
        public global::System.Drawing.Point btn_down_StartMonth {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_StartMonth"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("85, 328")]
        public global::System.Drawing.Point btn_down_StartDay10Point {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_StartDay10Point"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("153, 328")]
        public global::System.Drawing.Point btn_down_StartDay1 {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_StartDay1"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("846, 328")]
        public global::System.Drawing.Point btn_down_EndYearPoint {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_EndYearPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("732, 328")]
        public global::System.Drawing.Point btn_down_EndMonthPoint {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_EndMonthPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("570, 328")]
        public global::System.Drawing.Point btn_down_EndDay10 {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_EndDay10"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("638, 328")]
        public global::System.Drawing.Point btn_down_EndDay1 {
            get {
                return ((global::System.Drawing.Point)(this["btn_down_EndDay1"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64, 34")]
        public global::System.Drawing.Size btn_down_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_down_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_down_d.jpg")]
        public string btn_down_d {
            get {
                return ((string)(this["btn_down_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_down_n.jpg")]
        public string btn_down_n {
            get {
                return ((string)(this["btn_down_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_up_c.jpg")]
        public string btn_up_c {
            get {
                return ((string)(this["btn_up_c"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("361, 264")]
        public global::System.Drawing.Point btn_up_StartYearPoint {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_StartYearPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("247, 264")]
        public global::System.Drawing.Point btn_up_StartMonth {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_StartMonth"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("85, 264")]
        public global::System.Drawing.Point btn_up_StartDay10Point {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_StartDay10Point"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("153, 264")]
        public global::System.Drawing.Point btn_up_StartDay1 {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_StartDay1"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("846, 264")]
        public global::System.Drawing.Point btn_up_EndYearPoint {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_EndYearPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("732, 264")]
        public global::System.Drawing.Point btn_up_EndMonthPoint {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_EndMonthPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("570, 264")]
        public global::System.Drawing.Point btn_up_EndDay10 {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_EndDay10"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("638, 264")]
        public global::System.Drawing.Point btn_up_EndDay1 {
            get {
                return ((global::System.Drawing.Point)(this["btn_up_EndDay1"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_up_n.jpg")]
        public string btn_up_n {
            get {
                return ((string)(this["btn_up_n"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64, 34")]
        public global::System.Drawing.Size btn_up_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_up_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_up_d.jpg")]
        public string btn_up_d {
            get {
                return ((string)(this["btn_up_d"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("217, 298")]
        public global::System.Drawing.Point txt_dayStartPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_dayStartPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("702, 298")]
        public global::System.Drawing.Point txt_dayEndPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_dayEndPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("338, 298")]
        public global::System.Drawing.Point txt_monthStartPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_monthStartPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("823, 298")]
        public global::System.Drawing.Point txt_monthEndPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_monthEndPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_warning_.jpg")]
        public string txt_warning {
            get {
                return ((string)(this["txt_warning"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 489")]
        public global::System.Drawing.Point txt_warningPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_warningPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 120")]
        public global::System.Drawing.Size txt_warningSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_warningSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("425, 298")]
        public global::System.Drawing.Point txt_yearStartPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_yearStartPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("910, 298")]
        public global::System.Drawing.Point txt_yearEndPoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_yearEndPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\txt_range.jpg")]
        public string txt_range {
            get {
                return ((string)(this["txt_range"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("67, 200")]
        public global::System.Drawing.Point txt_rangePoint {
            get {
                return ((global::System.Drawing.Point)(this["txt_rangePoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("388, 20")]
        public global::System.Drawing.Size txt_rangeSize {
            get {
                return ((global::System.Drawing.Size)(this["txt_rangeSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\box_0301_m.jpg")]
        public string box_0301_long {
            get {
                return ((string)(this["box_0301_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("92, 30")]
        public global::System.Drawing.Size box_0301Size_long {
            get {
                return ((global::System.Drawing.Size)(this["box_0301Size_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_down_m_c.jpg")]
        public string btn_down_c_long {
            get {
                return ((string)(this["btn_down_c_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_down_m_d.jpg")]
        public string btn_down_d_long {
            get {
                return ((string)(this["btn_down_d_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_down_m_n.jpg")]
        public string btn_down_n_long {
            get {
                return ((string)(this["btn_down_n_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("92, 34")]
        public global::System.Drawing.Size btn_down_Size_long {
            get {
                return ((global::System.Drawing.Size)(this["btn_down_Size_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_up_m_c.jpg")]
        public string btn_up_c_long {
            get {
                return ((string)(this["btn_up_c_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_up_m_d.jpg")]
        public string btn_up_d_long {
            get {
                return ((string)(this["btn_up_d_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0301\\btn_up_m_n.jpg")]
        public string btn_up_n_long {
            get {
                return ((string)(this["btn_up_n_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("92, 34")]
        public global::System.Drawing.Size btn_up_Size_long {
            get {
                return ((global::System.Drawing.Size)(this["btn_up_Size_long"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("メイリオ, 11pt")]
        public global::System.Drawing.Font box_0301Font {
            get {
                return ((global::System.Drawing.Font)(this["box_0301Font"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("51, 51, 51")]
        public global::System.Drawing.Color NIP_Number_Color {
            get {
                return ((global::System.Drawing.Color)(this["NIP_Number_Color"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point NIP_ItemLabel_Location {
            get {
                return ((global::System.Drawing.Point)(this["NIP_ItemLabel_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64, 30")]
        public global::System.Drawing.Size NIP_ItemLabel_Size {
            get {
                return ((global::System.Drawing.Size)(this["NIP_ItemLabel_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\box_0301.jpg")]
        public string NIP_ItemLabel_ImagePath {
            get {
                return ((string)(this["NIP_ItemLabel_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public int NIP_LargeChange {
            get {
                return ((int)(this["NIP_LargeChange"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24, 217")]
        public global::System.Drawing.Size NIP_ScrollBar_Size {
            get {
                return ((global::System.Drawing.Size)(this["NIP_ScrollBar_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\bg_popup_select_64.png")]
        public string NIP_Pulldown_Back_ImagePath {
            get {
                return ((string)(this["NIP_Pulldown_Back_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("36")]
        public int NIP_Pulldown_OneItem_Height {
            get {
                return ((int)(this["NIP_Pulldown_OneItem_Height"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("88, 217")]
        public global::System.Drawing.Size NIP_Pulldown_Area_Size {
            get {
                return ((global::System.Drawing.Size)(this["NIP_Pulldown_Area_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_up_d.jpg")]
        public string UpArrow_Disable_ImgPath {
            get {
                return ((string)(this["UpArrow_Disable_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_up_c.jpg")]
        public string UpArrow_Pushed_ImgPath {
            get {
                return ((string)(this["UpArrow_Pushed_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_up_n.jpg")]
        public string UpArrow_Wait_ImgPath {
            get {
                return ((string)(this["UpArrow_Wait_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_down_d.jpg")]
        public string DownArrow_Disable_ImgPath {
            get {
                return ((string)(this["DownArrow_Disable_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_down_c.jpg")]
        public string DownArrow_Pushed_ImgPath {
            get {
                return ((string)(this["DownArrow_Pushed_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_down_n.jpg")]
        public string DownArrow_Wait_ImgPath {
            get {
                return ((string)(this["DownArrow_Wait_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_bar_d.png")]
        public string Middle_Disable_ImgPath {
            get {
                return ((string)(this["Middle_Disable_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_bar_c.png")]
        public string Middle_Pushed_ImgPath {
            get {
                return ((string)(this["Middle_Pushed_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\btn_scroll_bar_n.png")]
        public string Middle_Wait_ImgPath {
            get {
                return ((string)(this["Middle_Wait_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\bg_scroll.jpg")]
        public string Background_Disable_ImgPath {
            get {
                return ((string)(this["Background_Disable_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\bg_scroll.jpg")]
        public string Background_Pushed_ImgPath {
            get {
                return ((string)(this["Background_Pushed_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\bg_scroll.jpg")]
        public string Background_Wait_ImgPath {
            get {
                return ((string)(this["Background_Wait_ImgPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\box_0301_m.jpg")]
        public string NIP_ItemLabelMonth_ImagePath {
            get {
                return ((string)(this["NIP_ItemLabelMonth_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("109, 30")]
        public global::System.Drawing.Size NIP_ItemLabelMonth_Size {
            get {
                return ((global::System.Drawing.Size)(this["NIP_ItemLabelMonth_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\NumberItemPicker\\bg_popup_select_109.png")]
        public string NIP_PulldownLong_Back_ImagePath {
            get {
                return ((string)(this["NIP_PulldownLong_Back_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("133, 217")]
        public global::System.Drawing.Size NIP_PulldownLong_Area_Size {
            get {
                return ((global::System.Drawing.Size)(this["NIP_PulldownLong_Area_Size"]));
            }
        }
    }
}
