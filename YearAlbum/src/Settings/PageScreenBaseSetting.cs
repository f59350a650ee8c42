/*
 * Exposes one read-only setting through the synchronized Default instance: a relative background
 * image path whose default names a placeholder file. Configuration can override the path without
 * recompiling.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreenBaseSetting : ApplicationSettingsBase
    {
        private static PageScreenBaseSetting defaultInstance = (PageScreenBaseSetting)ApplicationSettingsBase.Synchronized(new PageScreenBaseSetting());

        public static PageScreenBaseSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_ScreenCreamImagePath { get { return (string)this["bg_ScreenCreamImagePath"]; } }
    }
}
