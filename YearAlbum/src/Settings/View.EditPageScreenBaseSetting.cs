/*
 * Defines the fixed look of a page-editing screen. It holds next and previous buttons with three
 * image paths each, text images for cover, end cover, page sides and navigation, two page-number
 * offsets and two text positions. All values are application-scoped, so they come from
 * configuration or the default strings and cannot be written from code. Callers read them through
 * the shared Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class EditPageScreenBaseSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and made thread-safe with Synchronized; all readers share this instance.
        /// </summary>
        private static EditPageScreenBaseSetting defaultInstance = (EditPageScreenBaseSetting)ApplicationSettingsBase.Synchronized(new EditPageScreenBaseSetting());

        public static EditPageScreenBaseSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// btn_Next and btn_Prev each carry C, D and N image paths, the same suffix letters used by
        /// the selector's next and prev images. The settings hold only strings, so a file that does
        /// not exist shows up only where the path is opened.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\btn_Next_CImagePath.png")]
        public string btn_Next_CImagePath { get { return (string)this["btn_Next_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\btn_Next_DImagePath.png")]
        public string btn_Next_DImagePath { get { return (string)this["btn_Next_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\btn_Next_NImagePath.png")]
        public string btn_Next_NImagePath { get { return (string)this["btn_Next_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\btn_Prev_CImagePath.png")]
        public string btn_Prev_CImagePath { get { return (string)this["btn_Prev_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\btn_Prev_DImagePath.png")]
        public string btn_Prev_DImagePath { get { return (string)this["btn_Prev_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\btn_Prev_NImagePath.png")]
        public string btn_Prev_NImagePath { get { return (string)this["btn_Prev_NImagePath"]; } }
        /// <summary>
        /// The default offsets differ, 0 for the left and 22 for the right; they are independent
        /// settings, so changing one does not move the other.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int offset_PageLeftNumber { get { return (int)this["offset_PageLeftNumber"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("22")]
        public int offset_PageRightNumber { get { return (int)this["offset_PageRightNumber"]; } }
        /// <summary>
        /// The cover, end cover and navigation text images are single paths with no state variants,
        /// unlike the buttons above.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\txt_Cover_ImagePath.png")]
        public string txt_Cover_ImagePath { get { return (string)this["txt_Cover_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\txt_EndCover_ImagePath.png")]
        public string txt_EndCover_ImagePath { get { return (string)this["txt_EndCover_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\txt_Next_ImagePath.png")]
        public string txt_Next_ImagePath { get { return (string)this["txt_Next_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\txt_PageLeft_ImagePath.png")]
        public string txt_PageLeft_ImagePath { get { return (string)this["txt_PageLeft_ImagePath"]; } }
        /// <summary>
        /// The left text at 8, 8 and the right text at 98, 8 share a row 90 apart horizontally, so
        /// moving one alone changes that gap.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point txt_PageLeft_Location { get { return (Point)this["txt_PageLeft_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\txt_PageRight_ImagePath.png")]
        public string txt_PageRight_ImagePath { get { return (string)this["txt_PageRight_ImagePath"]; } }
        /// <summary>
        /// The Point default "98, 8" is parsed by the type converter into X 98, Y 8; a
        /// configuration value that cannot be parsed fails when this getter is first read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("98, 8")]
        public Point txt_PageRight_Location { get { return (Point)this["txt_PageRight_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\EditPageScreenBase\\txt_Prev_ImagePath.png")]
        public string txt_Prev_ImagePath { get { return (string)this["txt_Prev_ImagePath"]; } }
    }
}
