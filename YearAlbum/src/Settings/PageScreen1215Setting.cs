/*
 * Stores read-only relative image paths for three buttons, each in C, D and N variants, with no
 * positions or sizes. Values come from configuration when present, otherwise from the
 * DefaultSettingValue strings. They are read through the shared Default instance, which
 * Synchronized wraps so reads from several threads are serialized.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen1215Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once by the static initializer; callers use Default rather than constructing
        /// their own copy.
        /// </summary>
        private static PageScreen1215Setting defaultInstance = (PageScreen1215Setting)ApplicationSettingsBase.Synchronized(new PageScreen1215Setting());

        public static PageScreen1215Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Property names and file names differ (AddOrder against add_order). The indexer key must
        /// match the property name, not the file name, or the lookup throws.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_add_order_c.png")]
        public string btn_AddOrder_C_ImagePath { get { return (string)this["btn_AddOrder_C_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_add_order_d.png")]
        public string btn_AddOrder_D_ImagePath { get { return (string)this["btn_AddOrder_D_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_add_order_n.png")]
        public string btn_AddOrder_N_ImagePath { get { return (string)this["btn_AddOrder_N_ImagePath"]; } }
        /// <summary>
        /// GoToAppTop reads files named app_top. The final letter of each file name matches the C,
        /// D or N in the property name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_app_top_c.png")]
        public string btn_GoToAppTop_C_ImagePath { get { return (string)this["btn_GoToAppTop_C_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_app_top_d.png")]
        public string btn_GoToAppTop_D_ImagePath { get { return (string)this["btn_GoToAppTop_D_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_app_top_n.png")]
        public string btn_GoToAppTop_N_ImagePath { get { return (string)this["btn_GoToAppTop_N_ImagePath"]; } }
        /// <summary>
        /// GoToOrderTop follows the same three-variant pattern with order_top files. The defaults
        /// for all three buttons share one folder, so moving the folder means overriding nine keys
        /// in configuration.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_order_top_c.png")]
        public string btn_GoToOrderTop_C_ImagePath { get { return (string)this["btn_GoToOrderTop_C_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_order_top_d.png")]
        public string btn_GoToOrderTop_D_ImagePath { get { return (string)this["btn_GoToOrderTop_D_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen1215\\btn_order_top_n.png")]
        public string btn_GoToOrderTop_N_ImagePath { get { return (string)this["btn_GoToOrderTop_N_ImagePath"]; } }
    }
}
