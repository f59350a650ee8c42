using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0501Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and marked synchronized; every read through Default uses this object.
        /// </summary>
        private static PageScreen0501Setting defaultInstance = (PageScreen0501Setting)ApplicationSettingsBase.Synchronized(new PageScreen0501Setting());

        public static PageScreen0501Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point bookPreviewControl_Location { get { return (Point)this["bookPreviewControl_Location"]; } }
        /// <summary>
        /// The preview spans x 8 to 708 and y 8 to 488. The explanatory image starts at y 496 and
        /// the person control at x 716, both 8 pixels clear of its edges.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("700, 480")]
        public Size bookPreviewControl_Size { get { return (Size)this["bookPreviewControl_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles expositoryImage_Anchor { get { return (AnchorStyles)this["expositoryImage_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string expositoryImage_ImagePath { get { return (string)this["expositoryImage_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 496")]
        public Point expositoryImage_Location { get { return (Point)this["expositoryImage_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("500, 40")]
        public Size expositoryImage_Size { get { return (Size)this["expositoryImage_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("716, 496")]
        public Point img_Copyright_Location { get { return (Point)this["img_Copyright_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles mainPersonControl_Anchor { get { return (AnchorStyles)this["mainPersonControl_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("716, 8")]
        public Point mainPersonControl_Location { get { return (Point)this["mainPersonControl_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("284, 540")]
        public Size mainPersonControl_Size { get { return (Size)this["mainPersonControl_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles waitAnim_Anchor { get { return (AnchorStyles)this["waitAnim_Anchor"]; } }
        /// <summary>
        /// The default XML deserializes to a collection with one entry, and configuration can list
        /// more paths in the same form. The getter returns the collection as stored, with no check
        /// on its count.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>YearAlbum\\0\\Image\\Placeholder\\blank.png</string>\r\n</ArrayOfString>")]
        public StringCollection waitAnim_ImagePaths { get { return (StringCollection)this["waitAnim_ImagePaths"]; } }
        /// <summary>
        /// Defaults to 100. The getter applies no range check, so 0 or negative values reach the
        /// caller unchanged.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("100")]
        public int waitAnim_Interval { get { return (int)this["waitAnim_Interval"]; } }
        /// <summary>
        /// The wait animation is centered on the preview: 326 + 64/2 = 358 = 8 + 700/2, and 216 +
        /// 64/2 = 248 = 8 + 480/2. Moving or resizing the preview without updating this point
        /// leaves the animation off center.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("326, 216")]
        public Point waitAnim_Location { get { return (Point)this["waitAnim_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("64, 64")]
        public Size waitAnim_Size { get { return (Size)this["waitAnim_Size"]; } }
    }
}
