/*
 * Supplies fixed defaults for a row of five image buttons and a title image. Each entry has a
 * location, a size and relative image paths in C, D and N variants; Help has only C and N. Values
 * come from the application's configuration when present, otherwise from the DefaultSettingValue
 * strings, which the base class parses into string, Point or Size. Callers read everything through
 * the shared Default instance, and because there are no setters nothing here changes at run time.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0601Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the type is first used and wrapped by Synchronized, so the one shared
        /// instance serializes access when several threads read it.
        /// </summary>
        private static PageScreen0601Setting defaultInstance = (PageScreen0601Setting)ApplicationSettingsBase.Synchronized(new PageScreen0601Setting());

        /// <summary>
        /// Every reader goes through this property; constructing another instance would load a
        /// second, separate object holding the same settings.
        /// </summary>
        public static PageScreen0601Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each getter passes its own name as the indexer key, and the indexer throws if that
        /// string and the property name ever differ. The doubled backslashes are C# escapes, so the
        /// path holds single separators and is relative, not rooted. DebuggerNonUserCode makes the
        /// debugger step over these getters.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Colophon_CImagePath.png")]
        public string btn_Colophon_CImagePath { get { return (string)this["btn_Colophon_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Colophon_DImagePath.png")]
        public string btn_Colophon_DImagePath { get { return (string)this["btn_Colophon_DImagePath"]; } }
        /// <summary>
        /// The buttons sit left to right on one row at y 8, each 136 wide with a 6-pixel gap. Cover
        /// starts at 8 + 136 + 6 = 150, and the rest follow the same step.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point btn_Colophon_Location { get { return (Point)this["btn_Colophon_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Colophon_NImagePath.png")]
        public string btn_Colophon_NImagePath { get { return (string)this["btn_Colophon_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Colophon_Size { get { return (Size)this["btn_Colophon_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Cover_CImagePath.png")]
        public string btn_Cover_CImagePath { get { return (string)this["btn_Cover_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Cover_DImagePath.png")]
        public string btn_Cover_DImagePath { get { return (string)this["btn_Cover_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("150, 8")]
        public Point btn_Cover_Location { get { return (Point)this["btn_Cover_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Cover_NImagePath.png")]
        public string btn_Cover_NImagePath { get { return (string)this["btn_Cover_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Cover_Size { get { return (Size)this["btn_Cover_Size"]; } }
        /// <summary>
        /// Help declares only C and N image paths; this class has no D key for it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Help_CImagePath.png")]
        public string btn_Help_CImagePath { get { return (string)this["btn_Help_CImagePath"]; } }
        /// <summary>
        /// Help starts at 150 + 136 + 6 = 292, and Inner follows at 292 + 136 + 6 = 434, keeping
        /// the same step.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("292, 8")]
        public Point btn_Help_Location { get { return (Point)this["btn_Help_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Help_NImagePath.png")]
        public string btn_Help_NImagePath { get { return (string)this["btn_Help_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Help_Size { get { return (Size)this["btn_Help_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Inner_CImagePath.png")]
        public string btn_Inner_CImagePath { get { return (string)this["btn_Inner_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Inner_DImagePath.png")]
        public string btn_Inner_DImagePath { get { return (string)this["btn_Inner_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("434, 8")]
        public Point btn_Inner_Location { get { return (Point)this["btn_Inner_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_Inner_NImagePath.png")]
        public string btn_Inner_NImagePath { get { return (string)this["btn_Inner_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Inner_Size { get { return (Size)this["btn_Inner_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_SetMainPerson_CImagePath.png")]
        public string btn_SetMainPerson_CImagePath { get { return (string)this["btn_SetMainPerson_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_SetMainPerson_DImagePath.png")]
        public string btn_SetMainPerson_DImagePath { get { return (string)this["btn_SetMainPerson_DImagePath"]; } }
        /// <summary>
        /// SetMainPerson is the last button in the row: it starts at 434 + 142 = 576, and its right
        /// edge is 576 + 136 = 712.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("576, 8")]
        public Point btn_SetMainPerson_Location { get { return (Point)this["btn_SetMainPerson_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\btn_SetMainPerson_NImagePath.png")]
        public string btn_SetMainPerson_NImagePath { get { return (string)this["btn_SetMainPerson_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_SetMainPerson_Size { get { return (Size)this["btn_SetMainPerson_Size"]; } }
        /// <summary>
        /// The title starts at 718, the same 6-pixel gap after 712, and with its 96 width it ends
        /// at 814. Its height of 46 matches the buttons, so their tops and bottoms line up on the
        /// row.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("718, 8")]
        public Point txt_title_Location { get { return (Point)this["txt_title_Location"]; } }
        /// <summary>
        /// Unlike the buttons, the title has a single image path with no state variants.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0601\\txt_title_Path.png")]
        public string txt_title_Path { get { return (string)this["txt_title_Path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("96, 46")]
        public Size txt_title_Size { get { return (Size)this["txt_title_Size"]; } }
    }
}
