namespace YearAlbum
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0" +
        ".0")]
    internal sealed partial class Popup0809Setting : global::System.Configuration.ApplicationSettingsBase {
        
        private static Popup0809Setting defaultInstance = ((Popup0809Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Popup0809Setting())));
        
        public static Popup0809Setting Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Button\\btn_OK_E.jpg")]
        public string btn_Ok_UImagePath {
            get {
                return ((string)(this["btn_Ok_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Button\\btn_OK_S.jpg")]
        public string btn_Ok_DImagePath {
            get {
                return ((string)(this["btn_Ok_DImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Button\\btn_OK_D.jpg")]
        public string btn_Ok_GImagePath {
            get {
                return ((string)(this["btn_Ok_GImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("700, 10")]
        public global::System.Drawing.Point btn_Ok_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_Ok_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("136, 46")]
        public global::System.Drawing.Size btn_Ok_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Ok_Size"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bottom")]
        public global::System.Windows.Forms.AnchorStyles btn_Ok_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["btn_Ok_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8, 14")]
        public global::System.Drawing.Point this_Location {
            get {
                return ((global::System.Drawing.Point)(this["this_Location"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Other\\bg_popupFull.jpg")]
        public string pic_PopupFullBg_ImagePath {
            get {
                return ((string)(this["pic_PopupFullBg_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Other\\bg_popupFull_footer.jpg")]
        public string pic_BgPopupFullFooter_ImagePath {
            get {
                return ((string)(this["pic_BgPopupFullFooter_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int pic_BgPopupFullFooter_LeftRightMargin {
            get {
                return ((int)(this["pic_BgPopupFullFooter_LeftRightMargin"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int pic_BgPopupFullFooter_BottomMargin {
            get {
                return ((int)(this["pic_BgPopupFullFooter_BottomMargin"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int pic_BgPopupFullFooter_Height {
            get {
                return ((int)(this["pic_BgPopupFullFooter_Height"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Other\\bg_popupLine.jpg")]
        public string pic_BgPopupLine_ImagePath {
            get {
                return ((string)(this["pic_BgPopupLine_ImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left")]
        public global::System.Windows.Forms.AnchorStyles pic_BgPopupLine_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pic_BgPopupLine_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("976, 3")]
        public global::System.Drawing.Size pic_BgPopupLine_Size {
            get {
                return ((global::System.Drawing.Size)(this["pic_BgPopupLine_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24, 59")]
        public global::System.Drawing.Point pic_BgPopupLine_Location {
            get {
                return ((global::System.Drawing.Point)(this["pic_BgPopupLine_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int pic_BgPopupLine_RightMargin {
            get {
                return ((int)(this["pic_BgPopupLine_RightMargin"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int scr_LeftRightMargin {
            get {
                return ((int)(this["scr_LeftRightMargin"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14")]
        public int scr_TopBottomMargin {
            get {
                return ((int)(this["scr_TopBottomMargin"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public int pic_PopupFullBg_FrameWidth {
            get {
                return ((int)(this["pic_PopupFullBg_FrameWidth"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int indentBetweenImgAndScrollBar {
            get {
                return ((int)(this["indentBetweenImgAndScrollBar"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63")]
        public int scrollBarWidth {
            get {
                return ((int)(this["scrollBarWidth"]));
            }
        }
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Button\\btn_cansel_E.jpg")]
        public string btn_Cancel_UImagePath {
            get {
                return ((string)(this["btn_Cancel_UImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Button\\btn_cansel_S.jpg")]
        public string btn_Cancel_DImagePath {
            get {
                return ((string)(this["btn_Cancel_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Button\\btn_cansel_D.jpg")]
        public string btn_Cancel_GImagePath {
            get {
                return ((string)(this["btn_Cancel_GImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles btn_Cancel_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["btn_Cancel_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 10")]
        public global::System.Drawing.Point btn_Cancel_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_Cancel_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("136, 46")]
        public global::System.Drawing.Size btn_Cancel_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Cancel_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int spaceBetweenOKCancel {
            get {
                return ((int)(this["spaceBetweenOKCancel"]));
            }
        }
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1008, 686")]
        public global::System.Drawing.Size this_Size {
            get {
                return ((global::System.Drawing.Size)(this["this_Size"]));
            }
        }
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\btn_close_c.jpg")]
        public string btn_Close_CImagePath {
            get {
                return ((string)(this["btn_Close_CImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\btn_close_d.jpg")]
        public string btn_Close_DImagePath {
            get {
                return ((string)(this["btn_Close_DImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\btn_close_n.jpg")]
        public string btn_Close_NImagePath {
            get {
                return ((string)(this["btn_Close_NImagePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left, Right")]
        public global::System.Windows.Forms.AnchorStyles candidateThumbnailCategorySelector_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["candidateThumbnailCategorySelector_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 61")]
        public global::System.Drawing.Point candidateThumbnailCategorySelector_Location {
            get {
                return ((global::System.Drawing.Point)(this["candidateThumbnailCategorySelector_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("984, 56")]
        public global::System.Drawing.Size candidateThumbnailCategorySelector_Size {
            get {
                return ((global::System.Drawing.Size)(this["candidateThumbnailCategorySelector_Size"]));
            }
        }

        // 主人公設定チェック
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\hiro_only_d.jpg")]
        public string HeroCheckDisableBitmapFilePath {
            get {
                return ((string)(this["HeroCheckDisableBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\hiro_only_ac.jpg")]
        public string HeroCheckPushBitmapFilePath {
            get {
                return ((string)(this["HeroCheckPushBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\hiro_only_a.jpg")]
        public string HeroCheckWaitBitmapFilePath {
            get {
                return ((string)(this["HeroCheckWaitBitmapFilePath"]));
            }
        }

        // 主人公設定なしチェック
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\hiro_only_d.jpg")]
        public string HeroUnCheckedDisableBitmapFilePath {
            get {
                return ((string)(this["HeroUnCheckedDisableBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\hiro_only_c.jpg")]
        public string HeroUnCheckedPushBitmapFilePath {
            get {
                return ((string)(this["HeroUnCheckedPushBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\hiro_only_n.jpg")]
        public string HeroUnCheckedWaitBitmapFilePath {
            get {
                return ((string)(this["HeroUnCheckedWaitBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CandidateThumbnail\\add_photo_d.jpg")]
        public string DisableBitmapFilePath {
            get {
                return ((string)(this["DisableBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CandidateThumbnail\\add_photo_c.jpg")]
        public string PushedBitmapFilePath {
            get {
                return ((string)(this["PushedBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\recommend _photo_d.jpg")]
        public string RecommendCheckDisableBitmapFilePath {
            get {
                return ((string)(this["RecommendCheckDisableBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\recommend _photo_ac.jpg")]
        public string RecommendCheckPushBitmapFilePath {
            get {
                return ((string)(this["RecommendCheckPushBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\recommend _photo_a.jpg")]
        public string RecommendCheckWaitBitmapFilePath {
            get {
                return ((string)(this["RecommendCheckWaitBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\recommend _photo_d.jpg")]
        public string RecommendUnCheckDisableBitmapFilePath {
            get {
                return ((string)(this["RecommendUnCheckDisableBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\recommend _photo_c.jpg")]
        public string RecommendUnCheckPushBitmapFilePath {
            get {
                return ((string)(this["RecommendUnCheckPushBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left, Right")]
        public global::System.Windows.Forms.AnchorStyles ckbMainCharacter_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["ckbMainCharacter_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("744, 10")]
        public global::System.Drawing.Point ckbMainCharacter_Location {
            get {
                return ((global::System.Drawing.Point)(this["ckbMainCharacter_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("188, 48")]
        public global::System.Drawing.Size ckbMainCharacter_Size {
            get {
                return ((global::System.Drawing.Size)(this["ckbMainCharacter_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left, Right")]
        public global::System.Windows.Forms.AnchorStyles ckbRecommend_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["ckbRecommend_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("554, 10")]
        public global::System.Drawing.Point ckbRecommend_Location {
            get {
                return ((global::System.Drawing.Point)(this["ckbRecommend_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("188, 48")]
        public global::System.Drawing.Size ckbRecommend_Size {
            get {
                return ((global::System.Drawing.Size)(this["ckbRecommend_Size"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left, Right")]
        public global::System.Windows.Forms.AnchorStyles addImageBtn_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["addImageBtn_Anchor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("78, 11")]
        public global::System.Drawing.Point addImageBtn_Location {
            get {
                return ((global::System.Drawing.Point)(this["addImageBtn_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("147, 46")]
        public global::System.Drawing.Size addImageBtn_Size {
            get {
                return ((global::System.Drawing.Size)(this["addImageBtn_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left, Right")]
        public global::System.Windows.Forms.AnchorStyles this_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["this_Anchor"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        public int backColorR {
            get {
                return ((int)(this["backColorR"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("248")]
        public int backColorG {
            get {
                return ((int)(this["backColorG"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("236")]
        public int backColorB {
            get {
                return ((int)(this["backColorB"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\txt_EditingPage.jpg")]
        public string editImage {
            get {
                return ((string)(this["editImage"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("277, 21")]
        public global::System.Drawing.Point drawImagePoint {
            get {
                return ((global::System.Drawing.Point)(this["drawImagePoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("428, 26")]
        public global::System.Drawing.Point firstTxtPoint {
            get {
                return ((global::System.Drawing.Point)(this["firstTxtPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("467, 26")]
        public global::System.Drawing.Point secondTxtPoint {
            get {
                return ((global::System.Drawing.Point)(this["secondTxtPoint"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24, 16")]
        public global::System.Drawing.Size drawArea {
            get {
                return ((global::System.Drawing.Size)(this["drawArea"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("51, 51, 51")]
        public global::System.Drawing.Color fontColor {
            get {
                return ((global::System.Drawing.Color)(this["fontColor"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CandidateThumbnail\\add_photo_n.jpg")]
        public string WaitBitmapFilePath {
            get {
                return ((string)(this["WaitBitmapFilePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\recommend _photo_n.jpg")]
        public string RecommendUnCheckWaitBitmapFilePath {
            get {
                return ((string)(this["RecommendUnCheckWaitBitmapFilePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5, 75")]
        public global::System.Drawing.Point noDateRadioButton_Location {
            get {
                return ((global::System.Drawing.Point)(this["noDateRadioButton_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("140, 49")]
        public global::System.Drawing.Size noDateRadioButton_Size {
            get {
                return ((global::System.Drawing.Size)(this["noDateRadioButton_Size"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top, Left")]
        public global::System.Windows.Forms.AnchorStyles noDateRadioButton_Anchor {
            get {
                return ((global::System.Windows.Forms.AnchorStyles)(this["noDateRadioButton_Anchor"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\tab_base_y-2.jpg")]
        public string noDateRadioButton_NonSelectivePath {
            get {
                return ((string)(this["noDateRadioButton_NonSelectivePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\tab_base_b-2.jpg")]
        public string noDateRadioButton_SelectivePath {
            get {
                return ((string)(this["noDateRadioButton_SelectivePath"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\btn_insert_c.jpg")]
        public string btn_Insert_CImagePath {
            get {
                return ((string)(this["btn_Insert_CImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\btn_insert_d.jpg")]
        public string btn_Insert_DImagePath {
            get {
                return ((string)(this["btn_Insert_DImagePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\Popup0809\\btn_insert_n.jpg")]
        public string btn_Insert_NImagePath {
            get {
                return ((string)(this["btn_Insert_NImagePath"]));
            }
        }
    }
}
