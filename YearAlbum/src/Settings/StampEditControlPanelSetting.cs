/*
 * Lists the image paths for the stamp edit control panel: a separator, a translate image, two
 * TxtContents images, and three images each for zoom-in and zoom-out. Every path is read-only and
 * looked up by property name on the shared Default instance. A path falls back to its
 * DefaultSettingValue when the application config has no entry for it.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class StampEditControlPanelSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Initialized once on first use and wrapped by Synchronized, so reads from several threads
        /// go through one locked instance.
        /// </summary>
        private static StampEditControlPanelSetting defaultInstance = (StampEditControlPanelSetting)ApplicationSettingsBase.Synchronized(new StampEditControlPanelSetting());

        public static StampEditControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\separate_ImagePath.png")]
        public string separate_ImagePath { get { return (string)this["separate_ImagePath"]; } }
        /// <summary>
        /// stamp_TxtContents and zoom_TxtContents hold paths to .png files, even though their names
        /// end in TxtContents.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\stamp_TxtContents.png")]
        public string stamp_TxtContents { get { return (string)this["stamp_TxtContents"]; } }
        /// <summary>
        /// The property name, the key and the file name all use the spelling "trancelate". Renaming
        /// the property alone breaks the indexer lookup, and changing the default alone points at a
        /// different file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\trancelate_ImagePath.png")]
        public string trancelate_ImagePath { get { return (string)this["trancelate_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoom_TxtContents.png")]
        public string zoom_TxtContents { get { return (string)this["zoom_TxtContents"]; } }
        /// <summary>
        /// Zoom-in and zoom-out each have c, d and n variants stored as separate keys, so each
        /// image can be overridden independently.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoomIn_ImagePath_c.png")]
        public string zoomIn_ImagePath_c { get { return (string)this["zoomIn_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoomIn_ImagePath_d.png")]
        public string zoomIn_ImagePath_d { get { return (string)this["zoomIn_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoomIn_ImagePath_n.png")]
        public string zoomIn_ImagePath_n { get { return (string)this["zoomIn_ImagePath_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoomOut_ImagePath_c.png")]
        public string zoomOut_ImagePath_c { get { return (string)this["zoomOut_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoomOut_ImagePath_d.png")]
        public string zoomOut_ImagePath_d { get { return (string)this["zoomOut_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampEditControlPanel\\zoomOut_ImagePath_n.png")]
        public string zoomOut_ImagePath_n { get { return (string)this["zoomOut_ImagePath_n"]; } }
    }
}
