/*
 * Provides one read-only setting, the screen's cream background image path, with a built-in
 * default for when the config file has no entry.
 */
using System.Configuration;
using System.Diagnostics;

namespace TorneBex
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreenBaseSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wrapper, so Default can be read from any thread.
        /// </summary>
        private static PageScreenBaseSettings defaultInstance = (PageScreenBaseSettings)ApplicationSettingsBase.Synchronized(new PageScreenBaseSettings());

        public static PageScreenBaseSettings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Placeholder\\blank.png")]
        public string bg_ScreenCreamImagePath { get { return (string)this["bg_ScreenCreamImagePath"]; } }
    }
}
