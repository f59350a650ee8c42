/*
 * Holds the layout for a waiting screen: a message strip, a background panel, an animation file, a
 * wait image, a progress bar with two colors, and a cancel button with three image paths. Access
 * goes through the single synchronized Default instance. Each getter casts the indexer value to
 * its declared type, converting the default text when configuration gives none. Every control also
 * has an AnchorStyles setting, and all of them default to "Top, Left".
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0320Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and marked synchronized, so callers on any thread read the same loaded
        /// values through Default.
        /// </summary>
        private static PageScreen0320Setting defaultInstance = (PageScreen0320Setting)ApplicationSettingsBase.Synchronized(new PageScreen0320Setting());

        public static PageScreen0320Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// "Top, Left" is parsed into a combined flags value. In Windows Forms that anchor keeps a
        /// control at a fixed offset from its container's top-left corner when the container
        /// resizes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Cancel_Anchor { get { return (AnchorStyles)this["btn_Cancel_Anchor"]; } }
        /// <summary>
        /// The three cancel-button paths, D, G and U, all default to the same file. The getters
        /// return whatever strings configuration provides, without comparing them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Cancel_DImagePath { get { return (string)this["btn_Cancel_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Cancel_GImagePath { get { return (string)this["btn_Cancel_GImagePath"]; } }
        /// <summary>
        /// The x values of the animation, wait image, progress bar and cancel button all center on
        /// 300, half of the 600-pixel width in panel_BgPleaseWait_Size. For example, 232 + 136/2 =
        /// 300 and 50 + 500/2 = 300. Keeping that center means changing a location together with
        /// its size.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("232, 300")]
        public Point btn_Cancel_Location { get { return (Point)this["btn_Cancel_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Cancel_Size { get { return (Size)this["btn_Cancel_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Cancel_UImagePath { get { return (string)this["btn_Cancel_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles panel_BgPleaseWait_Anchor { get { return (AnchorStyles)this["panel_BgPleaseWait_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("204, 80")]
        public Point panel_BgPleaseWait_Location { get { return (Point)this["panel_BgPleaseWait_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 400")]
        public Size panel_BgPleaseWait_Size { get { return (Size)this["panel_BgPleaseWait_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string panel_TxtMessage_Image { get { return (string)this["panel_TxtMessage_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 8")]
        public Point panel_TxtMessage_Location { get { return (Point)this["panel_TxtMessage_Location"]; } }
        /// <summary>
        /// The message strip starts at x 0 and is 1008 wide. It covers y 8 to 48.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 40")]
        public Size panel_TxtMessage_Size { get { return (Size)this["panel_TxtMessage_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Animation_Anchor { get { return (AnchorStyles)this["pic_Animation_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.swf")]
        public string pic_Animation_AnimateFilePath { get { return (string)this["pic_Animation_AnimateFilePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("236, 80")]
        public Point pic_Animation_Location { get { return (Point)this["pic_Animation_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("128, 128")]
        public Size pic_Animation_Size { get { return (Size)this["pic_Animation_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Pleasewait_Anchor { get { return (AnchorStyles)this["pic_Pleasewait_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Pleasewait_ImagePath { get { return (string)this["pic_Pleasewait_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("100, 20")]
        public Point pic_Pleasewait_Location { get { return (Point)this["pic_Pleasewait_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("400, 40")]
        public Size pic_Pleasewait_Size { get { return (Size)this["pic_Pleasewait_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles progressBar_Anchor { get { return (AnchorStyles)this["progressBar_Anchor"]; } }
        /// <summary>
        /// Named colors such as White and SteelBlue are turned into Color values by the color
        /// converter. Any form that converter accepts can be configured instead.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("White")]
        public Color progressBar_BgColor { get { return (Color)this["progressBar_BgColor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("SteelBlue")]
        public Color progressBar_Color { get { return (Color)this["progressBar_Color"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("50, 240")]
        public Point progressBar_Location { get { return (Point)this["progressBar_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("500, 20")]
        public Size progressBar_Size { get { return (Size)this["progressBar_Size"]; } }
    }
}
