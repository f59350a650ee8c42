/*
 * Supplies the anchor, position, size and file paths for a wait panel and two pictures, one of
 * which also has a second path with a .swf extension. All values are application-scoped and
 * exposed through getters only, served from one synchronized instance. A configuration entry with
 * the same key overrides each default.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace NORSAVEX.YearAlbum.Properties
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupI002Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper, so concurrent readers share this one instance and see
        /// the same loaded values.
        /// </summary>
        private static PopupI002Setting defaultInstance = (PopupI002Setting)ApplicationSettingsBase.Synchronized(new PopupI002Setting());

        public static PopupI002Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles panel_BgPleaseWait_Anchor { get { return (AnchorStyles)this["panel_BgPleaseWait_Anchor"]; } }
        /// <summary>
        /// Location 17, 56 plus size 504 by 343 gives a far corner at 521, 399.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point panel_BgPleaseWait_Location { get { return (Point)this["panel_BgPleaseWait_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("504, 343")]
        public Size panel_BgPleaseWait_Size { get { return (Size)this["panel_BgPleaseWait_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Animate_Anchor { get { return (AnchorStyles)this["pic_Animate_Anchor"]; } }
        /// <summary>
        /// The image path and the swf path both default to the same blank placeholder name and
        /// differ only in extension.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Animate_ImagePath { get { return (string)this["pic_Animate_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point pic_Animate_Location { get { return (Point)this["pic_Animate_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 60")]
        public Size pic_Animate_Size { get { return (Size)this["pic_Animate_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.swf")]
        public string pic_Animate_SwfPath { get { return (string)this["pic_Animate_SwfPath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_PleaseWait_Anchor { get { return (AnchorStyles)this["pic_PleaseWait_Anchor"]; } }
        /// <summary>
        /// This key spells Pleasewait with a lowercase w, unlike its neighbours, so a configuration
        /// entry must match this exact spelling to override it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Pleasewait_ImagePath { get { return (string)this["pic_Pleasewait_ImagePath"]; } }
        /// <summary>
        /// At x 340 with width 160 this picture ends at 500, inside the 504 width of
        /// panel_BgPleaseWait_Size. pic_Animate at x 8 ends at 168, so the two pictures share row y
        /// 8 with 172 pixels between them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("340, 8")]
        public Point pic_PleaseWait_Location { get { return (Point)this["pic_PleaseWait_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 60")]
        public Size pic_PleaseWait_Size { get { return (Size)this["pic_PleaseWait_Size"]; } }
    }
}
