/*
 * Gives the header its size and the help button's anchor, position, size and image paths. All are
 * read-only settings whose defaults are used when the config file has no entry.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TorneBex
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class HeaderScreenBaseSetting : ApplicationSettingsBase
    {
        private static HeaderScreenBaseSetting defaultInstance = (HeaderScreenBaseSetting)ApplicationSettingsBase.Synchronized(new HeaderScreenBaseSetting());

        public static HeaderScreenBaseSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Anchored top-left like the footer buttons, so the help button does not follow the right
        /// edge if the header is widened.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Help_Anchor { get { return (AnchorStyles)this["btn_Help_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Help_DImagePath { get { return (string)this["btn_Help_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Help_GImagePath { get { return (string)this["btn_Help_GImagePath"]; } }
        /// <summary>
        /// Help spans x 942 to 1008 (942 + 66), matching the head_Size width, so it sits flush
        /// right. At y 1 with height 66 it ends at 67, inside the 73-pixel header.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("942, 1")]
        public Point btn_Help_Location { get { return (Point)this["btn_Help_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("66, 66")]
        public Size btn_Help_Size { get { return (Size)this["btn_Help_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Help_UImagePath { get { return (string)this["btn_Help_UImagePath"]; } }
        /// <summary>
        /// 1008 x 73. The 1008 width is also where the footer's btn_Next ends.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 73")]
        public Size head_Size { get { return (Size)this["head_Size"]; } }
    }
}
