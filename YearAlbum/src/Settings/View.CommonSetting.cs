/*
 * Provides three application-scoped paths shared across views, an icon file and two sample
 * folders, through one thread-safe Default instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class CommonSetting : ApplicationSettingsBase
    {
        private static CommonSetting defaultInstance = (CommonSetting)ApplicationSettingsBase.Synchronized(new CommonSetting());

        public static CommonSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.ico")]
        public string icon_ya_path { get { return (string)this["icon_ya_path"]; } }
        /// <summary>
        /// Both sample paths end in a backslash, so they name folders; appending a file name
        /// directly, as in sample_edit_path + name, gives a relative file path without adding a
        /// separator.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Sample\\Edit\\")]
        public string sample_edit_path { get { return (string)this["sample_edit_path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Sample\\Order\\")]
        public string sample_order_path { get { return (string)this["sample_order_path"]; } }
    }
}
