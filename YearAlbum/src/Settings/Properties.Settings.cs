/*
 * Holds one application-scoped string, CountryCode, which defaults to "JP". It is exposed through
 * a single synchronized instance and read by name from the application configuration.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum.Properties
{
    /// <summary>Program settings.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("JP")]
        public string CountryCode { get { return (string)this["CountryCode"]; } }
    }
}
