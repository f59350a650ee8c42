/*
 * Holds one control panel's button image paths as read-only, application-scoped strings, read
 * through a single synchronized static instance. Each getter casts the value stored under its own
 * property name. A matching config-file entry replaces a default.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageViewControlPanelSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and wrapped by Synchronized, so every reader shares one locked instance.
        /// </summary>
        private static PageViewControlPanelSetting defaultInstance = (PageViewControlPanelSetting)ApplicationSettingsBase.Synchronized(new PageViewControlPanelSetting());

        /// <summary>
        /// The only way to reach these settings; it always returns the same object.
        /// </summary>
        public static PageViewControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Every default file name here is the property name plus .png, so a file can be found from
        /// its property directly. The allview group uses the letters a, c and n.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\allview_ImagePath_a.png")]
        public string allview_ImagePath_a { get { return (string)this["allview_ImagePath_a"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\allview_ImagePath_c.png")]
        public string allview_ImagePath_c { get { return (string)this["allview_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\allview_ImagePath_n.png")]
        public string allview_ImagePath_n { get { return (string)this["allview_ImagePath_n"]; } }
        /// <summary>
        /// allviewEdit uses the same a, c and n letters as allview, while zoom below uses c, d and
        /// n, so not every button has an a variant.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\allviewEdit_ImagePath_a.png")]
        public string allviewEdit_ImagePath_a { get { return (string)this["allviewEdit_ImagePath_a"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\allviewEdit_ImagePath_c.png")]
        public string allviewEdit_ImagePath_c { get { return (string)this["allviewEdit_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\allviewEdit_ImagePath_n.png")]
        public string allviewEdit_ImagePath_n { get { return (string)this["allviewEdit_ImagePath_n"]; } }
        /// <summary>
        /// The zoom button has c, d and n files but no a file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\zoom_ImagePath_c.png")]
        public string zoom_ImagePath_c { get { return (string)this["zoom_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\zoom_ImagePath_d.png")]
        public string zoom_ImagePath_d { get { return (string)this["zoom_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageViewControlPanel\\zoom_ImagePath_n.png")]
        public string zoom_ImagePath_n { get { return (string)this["zoom_ImagePath_n"]; } }
    }
}
