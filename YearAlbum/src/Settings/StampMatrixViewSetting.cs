/*
 * Supplies the stamp grid's anchor, background colour, location, control size, panel size and
 * scrollbar geometry as read-only values from the shared synchronized Default instance. Its
 * defaults match the layout entries of PageListMatrixViewSetting, but the two classes are separate
 * settings groups, so editing one leaves the other unchanged.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class StampMatrixViewSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and wrapped by Synchronized for thread-safe reads.
        /// </summary>
        private static StampMatrixViewSetting defaultInstance = (StampMatrixViewSetting)ApplicationSettingsBase.Synchronized(new StampMatrixViewSetting());

        public static StampMatrixViewSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Anchor { get { return (AnchorStyles)this["Anchor"]; } }
        /// <summary>
        /// The Color type converter turns "White" into Color.White on first read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("White")]
        public Color BackColor { get { return (Color)this["BackColor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point Location { get { return (Point)this["Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("900, 551")]
        public Size Panel_Size { get { return (Size)this["Panel_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Scrollbar_Anchor { get { return (AnchorStyles)this["Scrollbar_Anchor"]; } }
        /// <summary>
        /// The scrollbar's x of 840 equals the Size width, and 840 + 60 = 900 matches the
        /// Panel_Size width.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("840, 0")]
        public Point Scrollbar_Location { get { return (Point)this["Scrollbar_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 547")]
        public Size Scrollbar_Size { get { return (Size)this["Scrollbar_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("840, 544")]
        public Size Size { get { return (Size)this["Size"]; } }
    }
}
