/*
 * Exposes read-only, application-scoped sizes, positions and button image paths for one popup
 * screen through the shared, synchronized Default instance. Each property reads its value by its
 * own name. The value comes from configuration when present, otherwise from the
 * DefaultSettingValue text converted to Size, Point or string. With the defaults, every element
 * fits inside the 600x420 screen size declared here.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0810Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single instance is created once and wrapped by Synchronized, so all callers share one
        /// thread-serialized set of values.
        /// </summary>
        private static Popup0810Setting defaultInstance = (Popup0810Setting)ApplicationSettingsBase.Synchronized(new Popup0810Setting());

        public static Popup0810Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The screen is 600x420 by default. Cancel at 440,352 with size 136x46 reaches 576,398,
        /// which leaves a 24-pixel right margin and a 22-pixel bottom margin.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 420")]
        public Size bg_PopupScreen_Size { get { return (Size)this["bg_PopupScreen_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("440, 352")]
        public Point btnCancel_Location { get { return (Point)this["btnCancel_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btnCancel_Size { get { return (Size)this["btnCancel_Size"]; } }
        /// <summary>
        /// Each button has three separate image keys, Disable, Push and Wait. Replacing one
        /// button's images means editing all three.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnCancelDisable_ImagePath.png")]
        public string btnCancelDisable_ImagePath { get { return (string)this["btnCancelDisable_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnCancelPush_ImagePath.png")]
        public string btnCancelPush_ImagePath { get { return (string)this["btnCancelPush_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnCancelWait_ImagePath.png")]
        public string btnCancelWait_ImagePath { get { return (string)this["btnCancelWait_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnLeftRotateDisable_ImagePath.png")]
        public string btnLeftRotateDisable_ImagePath { get { return (string)this["btnLeftRotateDisable_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnLeftRotatePush_ImagePath.png")]
        public string btnLeftRotatePush_ImagePath { get { return (string)this["btnLeftRotatePush_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnLeftRotateWait_ImagePath.png")]
        public string btnLeftRotateWait_ImagePath { get { return (string)this["btnLeftRotateWait_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnRightRotateDisable_ImagePath.png")]
        public string btnRightRotateDisable_ImagePath { get { return (string)this["btnRightRotateDisable_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnRightRotatePush_ImagePath.png")]
        public string btnRightRotatePush_ImagePath { get { return (string)this["btnRightRotatePush_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\btnRightRotateWait_ImagePath.png")]
        public string btnRightRotateWait_ImagePath { get { return (string)this["btnRightRotateWait_ImagePath"]; } }
        /// <summary>
        /// One size setting serves both rotate buttons. At 48x48, the left one spans x 200 to 248
        /// and the right one x 256 to 304, an 8-pixel gap, and both span y 350 to 398. Moving one
        /// without the other changes that spacing.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("48, 48")]
        public Size btnRotate_size { get { return (Size)this["btnRotate_size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("200, 350")]
        public Point btnRotateDoubleLeft_Location { get { return (Point)this["btnRotateDoubleLeft_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("256, 350")]
        public Point btnRotateDoubleRight_Location { get { return (Point)this["btnRotateDoubleRight_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\pageInfo_ImagePath.png")]
        public string pageInfo_ImagePath { get { return (string)this["pageInfo_ImagePath"]; } }
        /// <summary>
        /// pageInfo spans x 24 to 576 and y 16 to 40. Its right edge lines up with Cancel's and
        /// with pageRotatePic's.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 16")]
        public Point pageInfo_Location { get { return (Point)this["pageInfo_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("552, 24")]
        public Size pageInfo_size { get { return (Size)this["pageInfo_size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\pageMain_ImagePath.png")]
        public string pageMain_ImagePath { get { return (string)this["pageMain_ImagePath"]; } }
        /// <summary>
        /// pageMain spans x 24 to 284 and pageRotatePic spans x 316 to 576, a 32-pixel gap, and
        /// both run from y 48 to 338. Their equal 260x290 sizes are two separate keys and must be
        /// kept equal by hand.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 48")]
        public Point pageMain_Location { get { return (Point)this["pageMain_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("260, 290")]
        public Size pageMain_size { get { return (Size)this["pageMain_size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0810\\pageRotatePic_ImagePath.png")]
        public string pageRotatePic_ImagePath { get { return (string)this["pageRotatePic_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("316, 48")]
        public Point pageRotatePic_Location { get { return (Point)this["pageRotatePic_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("260, 290")]
        public Size pageRotatePic_size { get { return (Size)this["pageRotatePic_size"]; } }
    }
}
