/*
 * Holds four read-only defaults: three colors that stay Black unless configuration overrides them,
 * and an anchor for an edit control panel. The base class turns "Black" into a named Color and
 * "Top, Left" into AnchorStyles, and all reads go through the synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0701Setting : ApplicationSettingsBase
    {
        private static PageScreen0701Setting defaultInstance = (PageScreen0701Setting)ApplicationSettingsBase.Synchronized(new PageScreen0701Setting());

        public static PageScreen0701Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Black")]
        public Color color_OnePointNumberBear { get { return (Color)this["color_OnePointNumberBear"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Black")]
        public Color color_OnePointNumberDotPot { get { return (Color)this["color_OnePointNumberDotPot"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Black")]
        public Color color_OnePointPeriod { get { return (Color)this["color_OnePointPeriod"]; } }
        /// <summary>
        /// "Top, Left" parses to the flags Top | Left (1 | 4 = 5), which keeps the control fixed to
        /// its parent's upper-left corner when the parent resizes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles EditControlPanel_Anchor { get { return (AnchorStyles)this["EditControlPanel_Anchor"]; } }
    }
}
