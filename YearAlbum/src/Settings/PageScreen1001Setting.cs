/*
 * Provides read-only layout defaults for a screen: a header image 1008 wide, an order button with
 * C, D and N images, an animation box backed by a .swf path, and a progress indicator. Each value
 * comes from configuration when present, otherwise from its DefaultSettingValue string, and is
 * read through the synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen1001Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once by the static initializer; Synchronized serializes access to this shared
        /// instance across threads.
        /// </summary>
        private static PageScreen1001Setting defaultInstance = (PageScreen1001Setting)ApplicationSettingsBase.Synchronized(new PageScreen1001Setting());

        public static PageScreen1001Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The order button spans x 816 to 816 + 184 = 1000, ending 8 pixels before the header's
        /// 1008 right edge. Its y of 6 is 2 pixels above the header's y of 8.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("816, 6")]
        public Point btn_Order_Location { get { return (Point)this["btn_Order_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("184, 46")]
        public Size btn_Order_Size { get { return (Size)this["btn_Order_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string img_HeaderTitle_ImagePath { get { return (string)this["img_HeaderTitle_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 8")]
        public Point img_HeaderTitle_Location { get { return (Point)this["img_HeaderTitle_Location"]; } }
        /// <summary>
        /// The header width of 1008 is the figure that the animation and progress defaults below
        /// are centered against.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 40")]
        public Size img_HeaderTitle_Size { get { return (Size)this["img_HeaderTitle_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1001\\btn_order_c.png")]
        public string img_Order_CImagePath { get { return (string)this["img_Order_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1001\\btn_order_d.png")]
        public string img_Order_DImagePath { get { return (string)this["img_Order_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1001\\btn_order_n.png")]
        public string img_Order_NImagePath { get { return (string)this["img_Order_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Animate_Anchor { get { return (AnchorStyles)this["pic_Animate_Anchor"]; } }
        /// <summary>
        /// The box is centered on the 1008 width: (1008 − 128) / 2 = 440. Changing pic_Animate_Size
        /// without recomputing this moves the box off center.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("440, 100")]
        public Point pic_Animate_Location { get { return (Point)this["pic_Animate_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("128, 128")]
        public Size pic_Animate_Size { get { return (Size)this["pic_Animate_Size"]; } }
        /// <summary>
        /// Unlike the other paths in this class, this one names a .swf file rather than an image.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.swf")]
        public string pic_Animate_SwfPath { get { return (string)this["pic_Animate_SwfPath"]; } }
        /// <summary>
        /// The indicator is also centered: (1008 − 776) / 2 = 116, so it spans x 116 to 892.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("116, 260")]
        public Point progressIndicator_Location { get { return (Point)this["progressIndicator_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("776, 82")]
        public Size progressIndicator_Size { get { return (Size)this["progressIndicator_Size"]; } }
    }
}
