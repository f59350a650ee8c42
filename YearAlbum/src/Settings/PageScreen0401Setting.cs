/*
 * Supplies positions, sizes, anchors and file paths for a loading screen with a header image, an
 * animation file and a progress bar. All values are read through the single synchronized Default
 * instance, whose getters cast indexer values and fall back to the attribute text.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0401Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and marked synchronized; Default always returns this object.
        /// </summary>
        private static PageScreen0401Setting defaultInstance = (PageScreen0401Setting)ApplicationSettingsBase.Synchronized(new PageScreen0401Setting());

        public static PageScreen0401Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles img_HeaderTitle_Anchor { get { return (AnchorStyles)this["img_HeaderTitle_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string img_HeaderTitle_ImagePath { get { return (string)this["img_HeaderTitle_ImagePath"]; } }
        /// <summary>
        /// The header covers the full 1008-pixel width from x 0 and spans y 31 to 83.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 31")]
        public Point img_HeaderTitle_Location { get { return (Point)this["img_HeaderTitle_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 52")]
        public Size img_HeaderTitle_Size { get { return (Size)this["img_HeaderTitle_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Animation_Anchor { get { return (AnchorStyles)this["pic_Animation_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.swf")]
        public string pic_Animation_AnimateFilePath { get { return (string)this["pic_Animation_AnimateFilePath"]; } }
        /// <summary>
        /// The animation spans x 141 to 866 and y 98 to 493. Its center, 141 + 725/2 = 503.5, lies
        /// next to the header's center at 504.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("141, 98")]
        public Point pic_Animation_Location { get { return (Point)this["pic_Animation_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("725, 395")]
        public Size pic_Animation_Size { get { return (Size)this["pic_Animation_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles progressBar_Anchor { get { return (AnchorStyles)this["progressBar_Anchor"]; } }
        /// <summary>
        /// The progress bar spans x 116 to 892, centered on 504 (116 + 776/2), and y 473 to 555.
        /// Its top 20 pixels therefore overlap the bottom of the animation area, since 473 is less
        /// than 493.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("116, 473")]
        public Point progressBar_Location { get { return (Point)this["progressBar_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("776, 82")]
        public Size progressBar_Size { get { return (Size)this["progressBar_Size"]; } }
    }
}
