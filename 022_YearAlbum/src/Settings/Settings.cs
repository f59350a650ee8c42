using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Licensee key setting; the key is not shipped, so it stays empty.</summary>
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
