/*
 * Provides fixed positions and sizes for a preview control and an image on one screen. The Point
 * and Size values are parsed from their default strings unless the config file overrides them.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0903Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single shared instance, wrapped by Synchronized and cast back from the base type.
        /// </summary>
        private static PageScreen0903Setting defaultInstance = (PageScreen0903Setting)ApplicationSettingsBase.Synchronized(new PageScreen0903Setting());

        /// <summary>
        /// Every caller reads through this same instance.
        /// </summary>
        public static PageScreen0903Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The preview is placed at (8, 8) with size 800 by 500, so its right edge is at x 808.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point bookPreviewControl_Location { get { return (Point)this["bookPreviewControl_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("800, 500")]
        public Size bookPreviewControl_Size { get { return (Size)this["bookPreviewControl_Size"]; } }
        /// <summary>
        /// Placed at x 816, which leaves an 8-pixel gap after the preview's 808 right edge. With
        /// width 184 the image ends at x 1000.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("816, 8")]
        public Point img_Copyright_Location { get { return (Point)this["img_Copyright_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("184, 40")]
        public Size img_Copyright_Size { get { return (Size)this["img_Copyright_Size"]; } }
    }
}
