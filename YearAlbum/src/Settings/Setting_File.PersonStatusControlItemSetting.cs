/*
 * Holds the image paths and placement for the person status item: four bg_0502 backgrounds, four
 * btn_radio_l images, two crown icons, and an anchor, location and size. Values are read by name
 * through the shared, synchronized Default instance. An entry in the config's applicationSettings
 * section overrides a value; otherwise the DefaultSettingValue string is converted on first
 * access.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.Setting_File
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PersonStatusControlItemSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// The static initializer runs once per application domain, and Synchronized serializes
        /// reads that come from different threads.
        /// </summary>
        private static PersonStatusControlItemSetting defaultInstance = (PersonStatusControlItemSetting)ApplicationSettingsBase.Synchronized(new PersonStatusControlItemSetting());

        /// <summary>
        /// Read settings through this accessor rather than a new instance, so every caller sees the
        /// same loaded values.
        /// </summary>
        public static PersonStatusControlItemSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each path is returned as stored: a relative string with backslash separators. Nothing
        /// here checks that the file exists, so a missing image shows up where the caller loads it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\bg_0502_b.png")]
        public string bg_0502_b { get { return (string)this["bg_0502_b"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\bg_0502_d.png")]
        public string bg_0502_d { get { return (string)this["bg_0502_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\bg_0502_g.png")]
        public string bg_0502_g { get { return (string)this["bg_0502_g"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\bg_0502_y.png")]
        public string bg_0502_y { get { return (string)this["bg_0502_y"]; } }
        /// <summary>
        /// The four btn_radio_l paths differ only in their suffix (a, ad, d, n). Each is a separate
        /// key, so each can be overridden on its own.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\btn_radio_l_a.png")]
        public string btn_radio_l_a { get { return (string)this["btn_radio_l_a"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\btn_radio_l_ad.png")]
        public string btn_radio_l_ad { get { return (string)this["btn_radio_l_ad"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\btn_radio_l_d.png")]
        public string btn_radio_l_d { get { return (string)this["btn_radio_l_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\btn_radio_l_n.png")]
        public string btn_radio_l_n { get { return (string)this["btn_radio_l_n"]; } }
        /// <summary>
        /// The gold and silver crown paths are independent settings, each with its own default
        /// file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\icon_crown_gold.png")]
        public string icon_crown_gold { get { return (string)this["icon_crown_gold"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PersonStatusControlItem\\icon_crown_silver.png")]
        public string icon_crown_silver { get { return (string)this["icon_crown_silver"]; } }
        /// <summary>
        /// Together, the anchor, location and size defaults describe a 480 by 85 item at 0, 0,
        /// anchored to the top-left.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles PersonStatusControlItem_Anchor { get { return (AnchorStyles)this["PersonStatusControlItem_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point PersonStatusControlItem_Location { get { return (Point)this["PersonStatusControlItem_Location"]; } }
        /// <summary>
        /// The Size type converter turns "480, 85" into width 480 and height 85 when the value is
        /// first read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("480, 85")]
        public Size PersonStatusControlItem_Size { get { return (Size)this["PersonStatusControlItem_Size"]; } }
    }
}
