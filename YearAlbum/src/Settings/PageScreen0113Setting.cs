/*
 * Gathers image paths, positions, sizes and label colour components for a screen with album boxes
 * and two header buttons. Paths come from two folders: AlbumBox for per-album pictures and
 * PageScreen0113 for the screen's own images. Button images come in families keyed by suffix, and
 * one button also has NoShadow variants. All values are application-scoped getters on one
 * synchronized Default instance, each falling back to its DefaultSettingValue when the
 * configuration has no matching key.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0113Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Initialized once with the type; Synchronized makes property reads on this shared
        /// instance serialize across threads.
        /// </summary>
        private static PageScreen0113Setting defaultInstance = (PageScreen0113Setting)ApplicationSettingsBase.Synchronized(new PageScreen0113Setting());

        public static PageScreen0113Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The album delete and edit images have only _C and _N variants, while the header buttons
        /// below also have a D variant.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\btn_delete_c.png")]
        public string btn_Album_Delete_C { get { return (string)this["btn_Album_Delete_C"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\btn_delete_n.png")]
        public string btn_Album_Delete_N { get { return (string)this["btn_Album_Delete_N"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\btn_edit_c.png")]
        public string btn_Album_Edit_C { get { return (string)this["btn_Album_Edit_C"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\btn_edit_n.png")]
        public string btn_Album_Edit_N { get { return (string)this["btn_Album_Edit_N"]; } }
        /// <summary>
        /// The goToTop button has two parallel sets of paths, plain and NoShadow, pointing at
        /// different files; the code reading them decides which set to use.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_top_c.png")]
        public string btn_goToTop_CImagePath { get { return (string)this["btn_goToTop_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_top_noshadow_c.png")]
        public string btn_goToTop_CImagePath_NoShadow { get { return (string)this["btn_goToTop_CImagePath_NoShadow"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_top_d.png")]
        public string btn_goToTop_DImagePath { get { return (string)this["btn_goToTop_DImagePath"]; } }
        /// <summary>
        /// goToTop sits at x 708 and import at x 560, both 136 wide, so import ends at 696, leaving
        /// a 12-pixel gap before goToTop, which ends at 844.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("708, 10")]
        public Point btn_goToTop_Location { get { return (Point)this["btn_goToTop_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_top_n.png")]
        public string btn_goToTop_NImagePath { get { return (string)this["btn_goToTop_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_top_noshadow_n.png")]
        public string btn_goToTop_NImagePath_NoShadow { get { return (string)this["btn_goToTop_NImagePath_NoShadow"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_goToTop_Size { get { return (Size)this["btn_goToTop_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_import_c.png")]
        public string btn_import_CImagePath { get { return (string)this["btn_import_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_import_d.png")]
        public string btn_import_DImagePath { get { return (string)this["btn_import_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("560, 10")]
        public Point btn_import_Location { get { return (Point)this["btn_import_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\btn_import_n.png")]
        public string btn_import_NImagePath { get { return (string)this["btn_import_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_import_Size { get { return (Size)this["btn_import_Size"]; } }
        /// <summary>
        /// Label colour is stored as three separate ints rather than one Color, and all default to
        /// 0. If they are combined with Color.FromArgb(R, G, B), each must lie in 0 to 255 or
        /// FromArgb throws ArgumentException, and 0, 0, 0 gives black.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int label_Font_Color_B { get { return (int)this["label_Font_Color_B"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int label_Font_Color_G { get { return (int)this["label_Font_Color_G"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int label_Font_Color_R { get { return (int)this["label_Font_Color_R"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_label.png")]
        public string pic_Album_Label { get { return (string)this["pic_Album_Label"]; } }
        /// <summary>
        /// Book-size pictures exist only for A4 and A5; these are fixed keys, so another size needs
        /// a new property and key.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\txt_a4.png")]
        public string pic_Booksize_A4 { get { return (string)this["pic_Booksize_A4"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\txt_a5.png")]
        public string pic_Booksize_A5 { get { return (string)this["pic_Booksize_A5"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\txt_finish.png")]
        public string pic_EditFinishDescribe { get { return (string)this["pic_EditFinishDescribe"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("170, 4")]
        public Point pic_EditFinishDescribeLocale { get { return (Point)this["pic_EditFinishDescribeLocale"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 60")]
        public Size pic_EditFinishDescribeSize { get { return (Size)this["pic_EditFinishDescribeSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\txt_edit_label.png")]
        public string pic_editLabel { get { return (string)this["pic_editLabel"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\txt_done.png")]
        public string pic_FinishEditMark { get { return (string)this["pic_FinishEditMark"]; } }
        /// <summary>
        /// The finish-edit mark has a Locale point at 100, 212 but no size key in this class.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("100, 212")]
        public Point pic_FinishEditMarkLocale { get { return (Point)this["pic_FinishEditMarkLocale"]; } }
        /// <summary>
        /// The lower and upper shadows default to the same bg_shadow.png, but they are separate
        /// keys, so each can be overridden on its own.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_shadow.png")]
        public string pic_Shadow_Lower { get { return (string)this["pic_Shadow_Lower"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_shadow.png")]
        public string pic_Shadow_Upper { get { return (string)this["pic_Shadow_Upper"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\txt_sort.png")]
        public string pic_SortDescribe { get { return (string)this["pic_SortDescribe"]; } }
        /// <summary>
        /// The finish-describe picture at x 170 and the sort-describe picture at x 330 are both 160
        /// wide at y 4. Since 170 + 160 = 330, the sort picture begins exactly where the first one
        /// ends, and widening the first would make them overlap.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("330, 4")]
        public Point pic_SortDescribeLocale { get { return (Point)this["pic_SortDescribeLocale"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 60")]
        public Size pic_SortDescribeSize { get { return (Size)this["pic_SortDescribeSize"]; } }
        /// <summary>
        /// pic_top defaults to bg_0113.png in the PageScreen0113 folder.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0113\\bg_0113.png")]
        public string pic_top { get { return (string)this["pic_top"]; } }
        /// <summary>
        /// This is the only .jpg default here, in the AlbumBox folder, so code decoding these paths
        /// must accept JPEG as well as PNG.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_FrontThumbUnable_L.jpg")]
        public string pic_unableAlbumImageFile { get { return (string)this["pic_unableAlbumImageFile"]; } }
    }
}
