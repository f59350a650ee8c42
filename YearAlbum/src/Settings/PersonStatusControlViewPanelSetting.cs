/*
 * Holds read-only anchor, location and size defaults for a panel and a scrollbar beside it. The
 * base class parses "Top, Left", "x, y" and "w, h" strings into AnchorStyles, Point and Size.
 * Every read goes through the synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PersonStatusControlViewPanelSetting : ApplicationSettingsBase
    {
        private static PersonStatusControlViewPanelSetting defaultInstance = (PersonStatusControlViewPanelSetting)ApplicationSettingsBase.Synchronized(new PersonStatusControlViewPanelSetting());

        public static PersonStatusControlViewPanelSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles PersonStatusControlViewPanel_Anchor { get { return (AnchorStyles)this["PersonStatusControlViewPanel_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point PersonStatusControlViewPanel_Location { get { return (Point)this["PersonStatusControlViewPanel_Location"]; } }
        /// <summary>
        /// The panel covers x 0 to 480. The scrollbar, at x 486 and 44 wide, covers 486 to 530,
        /// leaving a 6-pixel gap, and both are 512 tall so their edges align.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("480, 512")]
        public Size PersonStatusControlViewPanel_Size { get { return (Size)this["PersonStatusControlViewPanel_Size"]; } }
        /// <summary>
        /// The scrollbar has the same Top | Left anchor as the panel, so neither moves when the
        /// parent grows.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Scrollbar_Anchor { get { return (AnchorStyles)this["Scrollbar_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("486, 0")]
        public Point Scrollbar_Location { get { return (Point)this["Scrollbar_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("44, 512")]
        public Size Scrollbar_Size { get { return (Size)this["Scrollbar_Size"]; } }
    }
}
