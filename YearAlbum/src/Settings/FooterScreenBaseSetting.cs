/*
 * Describes the footer bar. For each button it gives an anchor, a location, a size and a set of
 * image paths. It also gives a fee indicator rectangle, a footer background image, and two picture
 * boxes with their own images. Most buttons carry D, G and U image variants, while the temporary
 * save button has C, D and N variants instead. Every value is a read-only application setting
 * converted from its default text by the setting type's converter, and all of it is reached
 * through the one synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class FooterScreenBaseSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// The instance is built once, when the type initializes, with a synchronized wrapper, so
        /// footer screens created on any thread see the same loaded values.
        /// </summary>
        private static FooterScreenBaseSetting defaultInstance = (FooterScreenBaseSetting)ApplicationSettingsBase.Synchronized(new FooterScreenBaseSetting());

        public static FooterScreenBaseSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Every anchor in this footer defaults to Top, Left, so each control keeps its distance
        /// from the top-left corner of its parent when the parent is resized.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_AddMedia_Anchor { get { return (AnchorStyles)this["btn_AddMedia_Anchor"]; } }
        /// <summary>
        /// The image path defaults are relative paths in the FooterScreenBase folder, each file
        /// named after its own property. A renamed property therefore keeps its old default file
        /// unless the default text is changed too.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_AddMedia_DImagePath.png")]
        public string btn_AddMedia_DImagePath { get { return (string)this["btn_AddMedia_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_AddMedia_GImagePath.png")]
        public string btn_AddMedia_GImagePath { get { return (string)this["btn_AddMedia_GImagePath"]; } }
        /// <summary>
        /// The add media button spans x 639 to 811 (639 + 172) and y 10 to 58 (10 + 48), which
        /// leaves 5 pixels before the next button at x 816.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("639, 10")]
        public Point btn_AddMedia_Location { get { return (Point)this["btn_AddMedia_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("172, 48")]
        public Size btn_AddMedia_Size { get { return (Size)this["btn_AddMedia_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_AddMedia_UImagePath.png")]
        public string btn_AddMedia_UImagePath { get { return (string)this["btn_AddMedia_UImagePath"]; } }
        /// <summary>
        /// The back button starts at x 156, 10 pixels after the stop order button, which ends at
        /// 146 (10 + 136).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Back_Anchor { get { return (AnchorStyles)this["btn_Back_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Back_DImagePath.png")]
        public string btn_Back_DImagePath { get { return (string)this["btn_Back_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Back_GImagePath.png")]
        public string btn_Back_GImagePath { get { return (string)this["btn_Back_GImagePath"]; } }
        /// <summary>
        /// Back ends at x 292 (156 + 136). The suspend button begins 10 pixels later at 302, with
        /// the same 136 by 46 size and the same y of 12.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("156, 12")]
        public Point btn_Back_Location { get { return (Point)this["btn_Back_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Back_Size { get { return (Size)this["btn_Back_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Back_UImagePath.png")]
        public string btn_Back_UImagePath { get { return (string)this["btn_Back_UImagePath"]; } }
        /// <summary>
        /// The next button images follow the same D, G, U naming as add media, back, stop order and
        /// suspend.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Next_Anchor { get { return (AnchorStyles)this["btn_Next_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Next_DImagePath.png")]
        public string btn_Next_DImagePath { get { return (string)this["btn_Next_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Next_GImagePath.png")]
        public string btn_Next_GImagePath { get { return (string)this["btn_Next_GImagePath"]; } }
        /// <summary>
        /// The next button is the largest, 192 by 58, placed at x 816 and y 0. It spans x 816 to
        /// 1008, and its bottom edge at y 58 matches the bottom of add media.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("816, 0")]
        public Point btn_Next_Location { get { return (Point)this["btn_Next_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("192, 58")]
        public Size btn_Next_Size { get { return (Size)this["btn_Next_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Next_UImagePath.png")]
        public string btn_Next_UImagePath { get { return (string)this["btn_Next_UImagePath"]; } }
        /// <summary>
        /// Stop order is the leftmost button, at x 10, with the same 136 by 46 size as back and
        /// suspend.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_StopOrder_Anchor { get { return (AnchorStyles)this["btn_StopOrder_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_StopOrder_DImagePath.png")]
        public string btn_StopOrder_DImagePath { get { return (string)this["btn_StopOrder_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_StopOrder_GImagePath.png")]
        public string btn_StopOrder_GImagePath { get { return (string)this["btn_StopOrder_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("10, 12")]
        public Point btn_StopOrder_Location { get { return (Point)this["btn_StopOrder_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_StopOrder_Size { get { return (Size)this["btn_StopOrder_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_StopOrder_UImagePath.png")]
        public string btn_StopOrder_UImagePath { get { return (string)this["btn_StopOrder_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Suspend_Anchor { get { return (AnchorStyles)this["btn_Suspend_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Suspend_DImagePath.png")]
        public string btn_Suspend_DImagePath { get { return (string)this["btn_Suspend_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Suspend_GImagePath.png")]
        public string btn_Suspend_GImagePath { get { return (string)this["btn_Suspend_GImagePath"]; } }
        /// <summary>
        /// Suspend and temporary save both default to x 302. Temporary save sits at y 4 and is 124
        /// by 54, so it covers y 4 to 58, while suspend covers y 12 to 58.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("302, 12")]
        public Point btn_Suspend_Location { get { return (Point)this["btn_Suspend_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Suspend_Size { get { return (Size)this["btn_Suspend_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_Suspend_UImagePath.png")]
        public string btn_Suspend_UImagePath { get { return (string)this["btn_Suspend_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_TempSave_Anchor { get { return (AnchorStyles)this["btn_TempSave_Anchor"]; } }
        /// <summary>
        /// Temporary save uses C, D and N image suffixes instead of the D, G and U used by the
        /// other buttons, so its keys have to be referenced individually.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_TempSave_CImagePath.png")]
        public string btn_TempSave_CImagePath { get { return (string)this["btn_TempSave_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_TempSave_DImagePath.png")]
        public string btn_TempSave_DImagePath { get { return (string)this["btn_TempSave_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("302, 4")]
        public Point btn_TempSave_Location { get { return (Point)this["btn_TempSave_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\btn_TempSave_NImagePath.png")]
        public string btn_TempSave_NImagePath { get { return (string)this["btn_TempSave_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("124, 54")]
        public Size btn_TempSave_Size { get { return (Size)this["btn_TempSave_Size"]; } }
        /// <summary>
        /// The fee indicator rectangle runs from x 364 to 645 (364 + 281) and from y 15 to 42 (15 +
        /// 27).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("364, 15")]
        public Point feeIndicator_Location { get { return (Point)this["feeIndicator_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("281, 27")]
        public Size feeIndicator_Size { get { return (Size)this["feeIndicator_Size"]; } }
        /// <summary>
        /// A single background image path for the whole footer, with its own file in the
        /// FooterScreenBase folder.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\foot_backImage.png")]
        public string foot_backImage { get { return (string)this["foot_backImage"]; } }
        /// <summary>
        /// Both picture boxes share x 656 and a 189 by 21 size. Recommend covers y 37 to 58, and
        /// selection covers y 25 to 46.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Recommend_Anchor { get { return (AnchorStyles)this["pic_Recommend_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\pic_Recommend_ImagePath.png")]
        public string pic_Recommend_ImagePath { get { return (string)this["pic_Recommend_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("656, 37")]
        public Point pic_Recommend_Location { get { return (Point)this["pic_Recommend_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("189, 21")]
        public Size pic_Recommend_Size { get { return (Size)this["pic_Recommend_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Selection_Anchor { get { return (AnchorStyles)this["pic_Selection_Anchor"]; } }
        /// <summary>
        /// Each picture box has only one image path, unlike the buttons, which carry three images
        /// each.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FooterScreenBase\\pic_Selection_ImagePath.png")]
        public string pic_Selection_ImagePath { get { return (string)this["pic_Selection_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("656, 25")]
        public Point pic_Selection_Location { get { return (Point)this["pic_Selection_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("189, 21")]
        public Size pic_Selection_Size { get { return (Size)this["pic_Selection_Size"]; } }
    }
}
