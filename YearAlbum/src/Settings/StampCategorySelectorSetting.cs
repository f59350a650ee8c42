/*
 * Provides nine image paths for the stamp category selector: three each for its main button, its
 * next control and its previous control, told apart by a one-letter suffix. The paths are
 * read-only strings looked up by property name through the synchronized Default instance. Each
 * comes from the application config when present and from its DefaultSettingValue otherwise.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class StampCategorySelectorSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single shared instance is built at type initialization, and the Synchronized wrapper
        /// makes indexer reads thread-safe.
        /// </summary>
        private static StampCategorySelectorSetting defaultInstance = (StampCategorySelectorSetting)ApplicationSettingsBase.Synchronized(new StampCategorySelectorSetting());

        public static StampCategorySelectorSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The btn paths use suffixes a, c and n, while next and prev use c, d and n, so a suffix
        /// does not carry over from one set to the other.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\btn_ImagePath_a.png")]
        public string btn_ImagePath_a { get { return (string)this["btn_ImagePath_a"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\btn_ImagePath_c.png")]
        public string btn_ImagePath_c { get { return (string)this["btn_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\btn_ImagePath_n.png")]
        public string btn_ImagePath_n { get { return (string)this["btn_ImagePath_n"]; } }
        /// <summary>
        /// Key strings must match property names exactly; renaming a property without its key makes
        /// the read throw SettingsPropertyNotFoundException.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\next_ImagePath_c.png")]
        public string next_ImagePath_c { get { return (string)this["next_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\next_ImagePath_d.png")]
        public string next_ImagePath_d { get { return (string)this["next_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\next_ImagePath_n.png")]
        public string next_ImagePath_n { get { return (string)this["next_ImagePath_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\prev_ImagePath_c.png")]
        public string prev_ImagePath_c { get { return (string)this["prev_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\prev_ImagePath_d.png")]
        public string prev_ImagePath_d { get { return (string)this["prev_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\StampCategorySelector\\prev_ImagePath_n.png")]
        public string prev_ImagePath_n { get { return (string)this["prev_ImagePath_n"]; } }
    }
}
