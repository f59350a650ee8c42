/*
 * Supplies the icon path used by the screen as a read-only setting. Default is a synchronized
 * wrapper, so any thread can read it.
 */
using System.Configuration;
using System.Diagnostics;

namespace TorneBex
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class CommonSetting : ApplicationSettingsBase
    {
        private static CommonSetting defaultInstance = (CommonSetting)ApplicationSettingsBase.Synchronized(new CommonSetting());

        public static CommonSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// This relative path is returned when the config file has no icon_ya_path entry.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Placeholder\\blank.ico")]
        public string icon_ya_path { get { return (string)this["icon_ya_path"]; } }
    }
}
