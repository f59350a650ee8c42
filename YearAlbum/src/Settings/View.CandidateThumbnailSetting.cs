/*
 * Gathers every fixed value the candidate thumbnail screen reads. These are background and icon
 * image paths, button images in three-path sets, a blink image and interval, and the position,
 * size and anchoring of the panel, thumbnail view, scrollbar, apply-layout button and no-data
 * picture. All values are application-scoped: each is read from this class's configuration section
 * or from its default string, and none can be assigned from code. The default geometry fits
 * together. The 840-wide view and the 60-wide scrollbar side by side fill the 900-wide panel, and
 * all three are 500 high.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class CandidateThumbnailSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built on first use of the class and made thread-safe by Synchronized, so every screen
        /// that reads Default sees the same values.
        /// </summary>
        private static CandidateThumbnailSetting defaultInstance = (CandidateThumbnailSetting)ApplicationSettingsBase.Synchronized(new CandidateThumbnailSetting());

        /// <summary>
        /// Returns the one shared instance rather than building a new one on each call.
        /// </summary>
        public static CandidateThumbnailSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Relative paths with backslash separators; the file they reach depends on the directory
        /// the reading code resolves them against. Only the string is returned here, so a
        /// nonexistent file surfaces only where the path is opened.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_Date_ImagePath.png")]
        public string bg_Date_ImagePath { get { return (string)this["bg_Date_ImagePath"]; } }
        /// <summary>
        /// The L, L2, LT, S and S2 backgrounds are separate settings with separate files, so each
        /// can be replaced in configuration on its own.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbL2_ImagePath.png")]
        public string bg_ThumbL2_ImagePath { get { return (string)this["bg_ThumbL2_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbL_ImagePath.png")]
        public string bg_ThumbL_ImagePath { get { return (string)this["bg_ThumbL_ImagePath"]; } }
        /// <summary>
        /// bg_ThumbListL, M and R form a group of three list-background paths that differ only in
        /// the letter before _ImagePath.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbListL_ImagePath.png")]
        public string bg_ThumbListL_ImagePath { get { return (string)this["bg_ThumbListL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbListM_ImagePath.png")]
        public string bg_ThumbListM_ImagePath { get { return (string)this["bg_ThumbListM_ImagePath"]; } }
        /// <summary>
        /// Shares its default file with
        /// CandidateThumbnailLineViewFor0803Setting.bg_ThumbListR_ImagePath, but the two are
        /// configured separately and can hold different values.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbListR_ImagePath.png")]
        public string bg_ThumbListR_ImagePath { get { return (string)this["bg_ThumbListR_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbLT_ImagePath.png")]
        public string bg_ThumbLT_ImagePath { get { return (string)this["bg_ThumbLT_ImagePath"]; } }
        /// <summary>
        /// Not the same default as ThumbnailViewSetting.bg_ThumbnailView, which points at a
        /// placeholder; the same property name in two setting classes does not share a value.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbnailView.png")]
        public string bg_ThumbnailView { get { return (string)this["bg_ThumbnailView"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbS2_ImagePath.png")]
        public string bg_ThumbS2_ImagePath { get { return (string)this["bg_ThumbS2_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\bg_ThumbS_ImagePath.png")]
        public string bg_ThumbS_ImagePath { get { return (string)this["bg_ThumbS_ImagePath"]; } }
        /// <summary>
        /// Each button here has three image paths with the same stem, such as btn_Add with the D, G
        /// and U suffixes. The settings hold only the strings, and which path is shown in which
        /// state is up to the code that reads them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Add_DImagePath.png")]
        public string btn_Add_DImagePath { get { return (string)this["btn_Add_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Add_GImagePath.png")]
        public string btn_Add_GImagePath { get { return (string)this["btn_Add_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Add_UImagePath.png")]
        public string btn_Add_UImagePath { get { return (string)this["btn_Add_UImagePath"]; } }
        /// <summary>
        /// The blink image and btn_ApplyLayout_BlinkInterval are separate settings; the interval is
        /// a plain int, 500 by default, whose unit depends on what it is passed to.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_ApplyLayout_BlinkImagePath.png")]
        public string btn_ApplyLayout_BlinkImagePath { get { return (string)this["btn_ApplyLayout_BlinkImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("500")]
        public int btn_ApplyLayout_BlinkInterval { get { return (int)this["btn_ApplyLayout_BlinkInterval"]; } }
        /// <summary>
        /// The apply-layout button has four image paths, C, D, N and the blink image, where the
        /// other buttons have three.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_ApplyLayout_CImagePath.png")]
        public string btn_ApplyLayout_CImagePath { get { return (string)this["btn_ApplyLayout_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_ApplyLayout_DImagePath.png")]
        public string btn_ApplyLayout_DImagePath { get { return (string)this["btn_ApplyLayout_DImagePath"]; } }
        /// <summary>
        /// At 694, 11 with btn_ApplyLayout_Size 136, 46, the button spans x 694 to 830 and y 11 to
        /// 57.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("694, 11")]
        public Point btn_ApplyLayout_Location { get { return (Point)this["btn_ApplyLayout_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_ApplyLayout_NImagePath.png")]
        public string btn_ApplyLayout_NImagePath { get { return (string)this["btn_ApplyLayout_NImagePath"]; } }
        /// <summary>
        /// Same 136 by 46 as CandidateThumbnailCategorySelectorSetting.sBtn_Size, but kept as its
        /// own setting, so either can change without the other.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_ApplyLayout_Size { get { return (Size)this["btn_ApplyLayout_Size"]; } }
        /// <summary>
        /// btn_LineDown and btn_LineUp follow the same D, G, U triple; each of the three is a
        /// separate setting, so overriding one file leaves its partners at their defaults.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_LineDown_DImagePath.png")]
        public string btn_LineDown_DImagePath { get { return (string)this["btn_LineDown_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_LineDown_GImagePath.png")]
        public string btn_LineDown_GImagePath { get { return (string)this["btn_LineDown_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_LineDown_UImagePath.png")]
        public string btn_LineDown_UImagePath { get { return (string)this["btn_LineDown_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_LineUp_DImagePath.png")]
        public string btn_LineUp_DImagePath { get { return (string)this["btn_LineUp_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_LineUp_GImagePath.png")]
        public string btn_LineUp_GImagePath { get { return (string)this["btn_LineUp_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_LineUp_UImagePath.png")]
        public string btn_LineUp_UImagePath { get { return (string)this["btn_LineUp_UImagePath"]; } }
        /// <summary>
        /// btn_More, btn_Rotation and btn_Zoom repeat the D, G, U pattern; only the stem differs
        /// between them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_More_DImagePath.png")]
        public string btn_More_DImagePath { get { return (string)this["btn_More_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_More_GImagePath.png")]
        public string btn_More_GImagePath { get { return (string)this["btn_More_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_More_UImagePath.png")]
        public string btn_More_UImagePath { get { return (string)this["btn_More_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Rotation_DImagePath.png")]
        public string btn_Rotation_DImagePath { get { return (string)this["btn_Rotation_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Rotation_GImagePath.png")]
        public string btn_Rotation_GImagePath { get { return (string)this["btn_Rotation_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Rotation_UImagePath.png")]
        public string btn_Rotation_UImagePath { get { return (string)this["btn_Rotation_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Zoom_DImagePath.png")]
        public string btn_Zoom_DImagePath { get { return (string)this["btn_Zoom_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Zoom_GImagePath.png")]
        public string btn_Zoom_GImagePath { get { return (string)this["btn_Zoom_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\btn_Zoom_UImagePath.png")]
        public string btn_Zoom_UImagePath { get { return (string)this["btn_Zoom_UImagePath"]; } }
        /// <summary>
        /// icon_AddReserve and icon_RemoveReserve are two independent settings, and nothing here
        /// ties them together if only one is overridden.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_AddReserve_ImagePath.png")]
        public string icon_AddReserve_ImagePath { get { return (string)this["icon_AddReserve_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_Broken_ImagePath.png")]
        public string icon_Broken_ImagePath { get { return (string)this["icon_Broken_ImagePath"]; } }
        /// <summary>
        /// Long names such as icon_LowResolWarningLineView_ImagePath are used as they stand; the
        /// indexer key repeats the property name exactly, and a mismatch fails only when the getter
        /// runs.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_LowResolWarningLineView_ImagePath.png")]
        public string icon_LowResolWarningLineView_ImagePath { get { return (string)this["icon_LowResolWarningLineView_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_Recommend_ImagePath.png")]
        public string icon_Recommend_ImagePath { get { return (string)this["icon_Recommend_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_RemoveReserve_ImagePath.png")]
        public string icon_RemoveReserve_ImagePath { get { return (string)this["icon_RemoveReserve_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_Selected_ImagePath.png")]
        public string icon_Selected_ImagePath { get { return (string)this["icon_Selected_ImagePath"]; } }
        /// <summary>
        /// icon_th_CheckImagePath and icon_th_hosiImagePath break the icon_*_ImagePath spelling
        /// used above, so code and configuration entries must use these exact names.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_th_CheckImagePath.png")]
        public string icon_th_CheckImagePath { get { return (string)this["icon_th_CheckImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\icon_th_hosiImagePath.png")]
        public string icon_th_hosiImagePath { get { return (string)this["icon_th_hosiImagePath"]; } }
        /// <summary>
        /// "Top, Left" becomes AnchorStyles.Top | AnchorStyles.Left, and every anchor setting in
        /// this class has that default, so a control given one keeps a fixed size and top-left
        /// offset when its parent resizes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Panel_Anchor { get { return (AnchorStyles)this["Panel_Anchor"]; } }
        /// <summary>
        /// The panel at 0, 125 with Panel_Size 900, 500 covers x 0 to 900 and y 125 to 625. Its top
        /// equals the bottom of the selector strip in CandidateThumbnailCategorySelectorSetting (61
        /// + 64 = 125).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 125")]
        public Point Panel_Location { get { return (Point)this["Panel_Location"]; } }
        /// <summary>
        /// Panel width 900 equals ThumbnailView_Size width 840 plus Scrollbar_Size width 60, and
        /// all three are 500 high, so resizing one alone breaks that fit.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("900, 500")]
        public Size Panel_Size { get { return (Size)this["Panel_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles picTxtNoImageData_Anchor { get { return (AnchorStyles)this["picTxtNoImageData_Anchor"]; } }
        /// <summary>
        /// The no-data picture at 300, 250 with size 240, 24 spans x 300 to 540, centred on x 420,
        /// half of the 840 view width; vertically it runs from 250 to 274.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("300, 250")]
        public Point picTxtNoImageData_Location { get { return (Point)this["picTxtNoImageData_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\picTxtNoImageData_path.png")]
        public string picTxtNoImageData_path { get { return (string)this["picTxtNoImageData_path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("240, 24")]
        public Size picTxtNoImageData_Size { get { return (Size)this["picTxtNoImageData_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Scrollbar_Anchor { get { return (AnchorStyles)this["Scrollbar_Anchor"]; } }
        /// <summary>
        /// The scrollbar starts at x 840, exactly where the 840-wide thumbnail view placed at 0, 0
        /// ends, so the two sit edge to edge.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("840, 0")]
        public Point Scrollbar_Location { get { return (Point)this["Scrollbar_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 500")]
        public Size Scrollbar_Size { get { return (Size)this["Scrollbar_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles ThumbnailView_Anchor { get { return (AnchorStyles)this["ThumbnailView_Anchor"]; } }
        /// <summary>
        /// Origin 0, 0 puts the view at the top-left corner of its container; with the scrollbar
        /// beside it, the pair spans x 0 to 900.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point ThumbnailView_Location { get { return (Point)this["ThumbnailView_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("840, 500")]
        public Size ThumbnailView_Size { get { return (Size)this["ThumbnailView_Size"]; } }
        /// <summary>
        /// The scrollbar body, up arrow and down arrow each take three images with the suffixes
        /// Disible, Pushed and Wait, spelled as in the setting names, and the key strings use that
        /// same spelling.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBar_Disible.png")]
        public string ViewPanelScrollBar_Disible { get { return (string)this["ViewPanelScrollBar_Disible"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBar_Pushed.png")]
        public string ViewPanelScrollBar_Pushed { get { return (string)this["ViewPanelScrollBar_Pushed"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBar_Wait.png")]
        public string ViewPanelScrollBar_Wait { get { return (string)this["ViewPanelScrollBar_Wait"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBarDownArrow_Disible.png")]
        public string ViewPanelScrollBarDownArrow_Disible { get { return (string)this["ViewPanelScrollBarDownArrow_Disible"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBarDownArrow_Pushed.png")]
        public string ViewPanelScrollBarDownArrow_Pushed { get { return (string)this["ViewPanelScrollBarDownArrow_Pushed"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBarDownArrow_Wait.png")]
        public string ViewPanelScrollBarDownArrow_Wait { get { return (string)this["ViewPanelScrollBarDownArrow_Wait"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBarUpArrow_Disible.png")]
        public string ViewPanelScrollBarUpArrow_Disible { get { return (string)this["ViewPanelScrollBarUpArrow_Disible"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBarUpArrow_Pushed.png")]
        public string ViewPanelScrollBarUpArrow_Pushed { get { return (string)this["ViewPanelScrollBarUpArrow_Pushed"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPanelScrollBarUpArrow_Wait.png")]
        public string ViewPanelScrollBarUpArrow_Wait { get { return (string)this["ViewPanelScrollBarUpArrow_Wait"]; } }
        /// <summary>
        /// Unlike the scrollbar's state images, BackImage is a single path with no state variants.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnail\\ViewPaneScrollBar_BackImage.png")]
        public string ViewPaneScrollBar_BackImage { get { return (string)this["ViewPaneScrollBar_BackImage"]; } }
    }
}
