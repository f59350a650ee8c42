/*
 * Provides image paths for the four direction buttons (up, down, left and right), each in three
 * variants suffixed _c, _d and _n. Unlike the placeholder-only settings, every default points to
 * its own file in the DirectionControlPanel image folder, and that file is named exactly after the
 * property. All values are application-scoped strings read through the shared Default instance,
 * and they are never written back.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class DirectionControlPanelSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// The instance is created once, when the type is first used, and wrapped by Synchronized.
        /// Every caller therefore shares the same loaded values, and access to them is serialized.
        /// </summary>
        private static DirectionControlPanelSetting defaultInstance = (DirectionControlPanelSetting)ApplicationSettingsBase.Synchronized(new DirectionControlPanelSetting());

        public static DirectionControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Once the C# escapes are resolved, each default is a relative path with single
        /// backslashes, for example YearAlbum\0\Image\DirectionControlPanel\downBtn_Image_c.png.
        /// Renaming a property also requires changing its indexer key to match.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\downBtn_Image_c.png")]
        public string downBtn_Image_c { get { return (string)this["downBtn_Image_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\downBtn_Image_d.png")]
        public string downBtn_Image_d { get { return (string)this["downBtn_Image_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\downBtn_Image_n.png")]
        public string downBtn_Image_n { get { return (string)this["downBtn_Image_n"]; } }
        /// <summary>
        /// The left button variants follow the same c, d, n order as the down button group above.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\leftBtn_Image_c.png")]
        public string leftBtn_Image_c { get { return (string)this["leftBtn_Image_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\leftBtn_Image_d.png")]
        public string leftBtn_Image_d { get { return (string)this["leftBtn_Image_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\leftBtn_Image_n.png")]
        public string leftBtn_Image_n { get { return (string)this["leftBtn_Image_n"]; } }
        /// <summary>
        /// In the right button group, each file name repeats the property name, so the three
        /// defaults differ only in their suffix letter.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\rightBtn_Image_c.png")]
        public string rightBtn_Image_c { get { return (string)this["rightBtn_Image_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\rightBtn_Image_d.png")]
        public string rightBtn_Image_d { get { return (string)this["rightBtn_Image_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\rightBtn_Image_n.png")]
        public string rightBtn_Image_n { get { return (string)this["rightBtn_Image_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\upBtn_Image_c.png")]
        public string upBtn_Image_c { get { return (string)this["upBtn_Image_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\upBtn_Image_d.png")]
        public string upBtn_Image_d { get { return (string)this["upBtn_Image_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\DirectionControlPanel\\upBtn_Image_n.png")]
        public string upBtn_Image_n { get { return (string)this["upBtn_Image_n"]; } }
    }
}
