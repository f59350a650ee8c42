/*
 * Supplies one shared, read-only set of application-scoped values: two image paths, a label colour
 * and a label position. Each comes from configuration or, if absent, from its declared default.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class ThumbnailViewSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, on first use of the class, and wrapped by Synchronized, so every caller of
        /// Default shares this one thread-safe instance.
        /// </summary>
        private static ThumbnailViewSetting defaultInstance = (ThumbnailViewSetting)ApplicationSettingsBase.Synchronized(new ThumbnailViewSetting());

        public static ThumbnailViewSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_Number { get { return (string)this["bg_Number"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_ThumbnailView { get { return (string)this["bg_ThumbnailView"]; } }
        /// <summary>
        /// The string Black is converted to a Color by the setting's type converter, as "8, 8"
        /// below becomes a Point with X 8 and Y 8.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Black")]
        public Color label_Color { get { return (Color)this["label_Color"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point label_Location { get { return (Point)this["label_Location"]; } }
    }
}
