/*
 * Exposes a single read-only string setting, Ge93aC7j, through a shared synchronized instance; its
 * value comes from the application config or from the DefaultSettingValue.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Licensee key setting (Ge93aC7j); its value is empty.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("")]
        public string Ge93aC7j { get { return (string)this["Ge93aC7j"]; } }
    }
}
