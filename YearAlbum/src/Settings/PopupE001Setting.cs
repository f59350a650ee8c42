/*
 * Sizes, positions and image paths for a 496 by 300 popup with a message area and a row of
 * buttons, in one-button and two-button placements. The values are read-only application settings
 * fetched by name. When the configuration file has no entry, the Size and Point defaults are
 * converted from their "x, y" strings. Several button images default to the shared placeholder
 * file, so they resolve to distinct files only if the configuration supplies other paths.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupE001Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// One instance, created on first use and wrapped by Synchronized, is returned by Default
        /// on every call.
        /// </summary>
        private static PopupE001Setting defaultInstance = (PopupE001Setting)ApplicationSettingsBase.Synchronized(new PopupE001Setting());

        public static PopupE001Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupE001\\bg_error.png")]
        public string bg_Error_ImagePath { get { return (string)this["bg_Error_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("496, 300")]
        public Size bg_PopupScreen_Size { get { return (Size)this["bg_PopupScreen_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_abort_cImagePath { get { return (string)this["btn_abort_cImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_abort_nImagePath { get { return (string)this["btn_abort_nImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_abort_Size { get { return (Size)this["btn_abort_Size"]; } }
        /// <summary>
        /// Both pair buttons are 136 wide. The left one spans 96 to 232 and the right one 264 to
        /// 400, so each side has a margin of 96 (496 − 400 = 96) and the gap between them is 32.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("96, 230")]
        public Point btn_DoubleLeft_Location { get { return (Point)this["btn_DoubleLeft_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("264, 230")]
        public Point btn_DoubleRight_Location { get { return (Point)this["btn_DoubleRight_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupE001\\btn_ok_c.png")]
        public string btn_Ok_CImagePath { get { return (string)this["btn_Ok_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupE001\\btn_ok_d.png")]
        public string btn_Ok_DImagePath { get { return (string)this["btn_Ok_DImagePath"]; } }
        /// <summary>
        /// The single OK button is centred: 180 + 136 / 2 = 248, which is half of 496. Its bottom,
        /// at 230 + 46 = 276, leaves 24 to the 300 height.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("180, 230")]
        public Point btn_Ok_Location { get { return (Point)this["btn_Ok_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupE001\\btn_ok_n.png")]
        public string btn_Ok_NImagePath { get { return (string)this["btn_Ok_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Ok_Size { get { return (Size)this["btn_Ok_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_retry_cImagePath { get { return (string)this["btn_retry_cImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_retry_nImagePath { get { return (string)this["btn_retry_nImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_retry_Size { get { return (Size)this["btn_retry_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Yes_CImagePath { get { return (string)this["btn_Yes_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Yes_NImagePath { get { return (string)this["btn_Yes_NImagePath"]; } }
        /// <summary>
        /// Unlike the other image entries, this default names the PopupE001 directory and has no
        /// file name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupE001")]
        public string pic_MsgArea_ImagePath { get { return (string)this["pic_MsgArea_ImagePath"]; } }
        /// <summary>
        /// The area spans x 24 to 472 and y 24 to 204. That gives a margin of 24 on the left, right
        /// and top, and a gap of 26 above the buttons at y 230.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 24")]
        public Point pic_MsgArea_Location { get { return (Point)this["pic_MsgArea_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("448, 180")]
        public Size pic_MsgArea_Size { get { return (Size)this["pic_MsgArea_Size"]; } }
    }
}
