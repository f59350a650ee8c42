/*
 * Three image paths for a colour-selection popup: background, title and text background, all
 * defaulting to files under the SelectColor image folder. Each is read-only and is read by name
 * from the application configuration through one synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class SelectColorSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the type is first used. Synchronized lets that one shared instance
        /// serve several threads.
        /// </summary>
        private static SelectColorSetting defaultInstance = (SelectColorSetting)ApplicationSettingsBase.Synchronized(new SelectColorSetting());

        public static SelectColorSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectColor\\popup_bg.png")]
        public string popup_bgImagePath { get { return (string)this["popup_bgImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectColor\\txt_title.png")]
        public string title_ImagePath { get { return (string)this["title_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectColor\\txt_bg.png")]
        public string txt_bgImagePath { get { return (string)this["txt_bgImagePath"]; } }
    }
}
