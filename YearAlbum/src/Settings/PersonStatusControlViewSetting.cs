/*
 * Provides read-only defaults for a view and its items: a background image path, the view's
 * anchor, location and size, and a size for each item. Each value is parsed from its
 * DefaultSettingValue string unless configuration overrides it, and all are read through the
 * synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PersonStatusControlViewSetting : ApplicationSettingsBase
    {
        private static PersonStatusControlViewSetting defaultInstance = (PersonStatusControlViewSetting)ApplicationSettingsBase.Synchronized(new PersonStatusControlViewSetting());

        public static PersonStatusControlViewSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlView\\bg_ImagePath.png")]
        public string bg_ImagePath { get { return (string)this["bg_ImagePath"]; } }
        /// <summary>
        /// Items are as wide as the view (480). At 85 tall, six whole items fit in the 512-pixel
        /// view height (6 × 85 = 510), with 2 pixels left over.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("480, 85")]
        public Size PersonStatusControlItem_Size { get { return (Size)this["PersonStatusControlItem_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles PersonStatusControlView_Anchor { get { return (AnchorStyles)this["PersonStatusControlView_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point PersonStatusControlView_Location { get { return (Point)this["PersonStatusControlView_Location"]; } }
        /// <summary>
        /// The view's size is a separate key from the item size, so changing the view height
        /// changes how many whole items fit.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("480, 512")]
        public Size PersonStatusControlView_Size { get { return (Size)this["PersonStatusControlView_Size"]; } }
    }
}
