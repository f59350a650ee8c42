/*
 * Provides nine read-only image path settings through one shared settings object. Each value is
 * looked up by its property name in the application configuration. When the configuration supplies
 * no value, every one of them falls back to the same placeholder path, so all nine controls get
 * one shared image until each entry is configured separately.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0001Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the type is first used. Synchronized wraps the instance so that reads
        /// from several threads go through one lock, and every caller of Default gets this same
        /// wrapped object.
        /// </summary>
        private static Popup0001Setting defaultInstance = (Popup0001Setting)ApplicationSettingsBase.Synchronized(new Popup0001Setting());

        public static Popup0001Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Application-scoped settings have no setter and cannot be saved at run time, so a
        /// different path can only come from the configuration file. The indexer key must match the
        /// property name exactly, or the lookup throws.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Close_CImagePath { get { return (string)this["btn_Close_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Close_DImagePath { get { return (string)this["btn_Close_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Close_NImagePath { get { return (string)this["btn_Close_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Update_CImagePath { get { return (string)this["btn_Update_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Update_DImagePath { get { return (string)this["btn_Update_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Update_NImagePath { get { return (string)this["btn_Update_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_BG_ImagePath { get { return (string)this["pic_BG_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Message_ImagePath { get { return (string)this["pic_Message_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Title_ImagePath { get { return (string)this["pic_Title_ImagePath"]; } }
    }
}
