/*
 * Exposes one read-only, application-scoped title image path through the shared Default instance;
 * the path comes from configuration or falls back to the declared default.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0803Setting : ApplicationSettingsBase
    {
        private static Popup0803Setting defaultInstance = (Popup0803Setting)ApplicationSettingsBase.Synchronized(new Popup0803Setting());

        public static Popup0803Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// A relative path string; nothing here checks that the file exists.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0803\\txt_Title_ImagePath.png")]
        public string txt_Title_ImagePath { get { return (string)this["txt_Title_ImagePath"]; } }
    }
}
