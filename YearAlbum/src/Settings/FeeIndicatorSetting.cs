/*
 * Holds a single background image path for the fee indicator, which defaults to the shared blank
 * placeholder. Read it through Default, which returns one synchronized instance created on first
 * use of the type.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class FeeIndicatorSetting : ApplicationSettingsBase
    {
        private static FeeIndicatorSetting defaultInstance = (FeeIndicatorSetting)ApplicationSettingsBase.Synchronized(new FeeIndicatorSetting());

        public static FeeIndicatorSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string fee_bgImagePath { get { return (string)this["fee_bgImagePath"]; } }
    }
}
