/*
 * Image paths for a font-selection popup: an input background, a popup background in whole, top
 * and bottom forms, and a text image. They are read by name from the application configuration
 * through one synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class SelectFontSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once and shared through Default.
        /// </summary>
        private static SelectFontSetting defaultInstance = (SelectFontSetting)ApplicationSettingsBase.Synchronized(new SelectFontSetting());

        public static SelectFontSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectFont\\input_bg.png")]
        public string input_bgImage_Path { get { return (string)this["input_bgImage_Path"]; } }
        /// <summary>
        /// pop_BgImagePath, pop_BgImagePath_Bottom and pop_BgImagePath_Top all default to the same
        /// pop_bg.png. They differ only if the configuration gives them different values.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectFont\\pop_bg.png")]
        public string pop_BgImagePath { get { return (string)this["pop_BgImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectFont\\pop_bg.png")]
        public string pop_BgImagePath_Bottom { get { return (string)this["pop_BgImagePath_Bottom"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectFont\\pop_bg.png")]
        public string pop_BgImagePath_Top { get { return (string)this["pop_BgImagePath_Top"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\SelectFont\\txt_font.png")]
        public string txt_ImagePath { get { return (string)this["txt_ImagePath"]; } }
    }
}
