/*
 * Image paths for a popup with a background, a text image and two buttons, each button with C, D
 * and N variants. Every default is the same Placeholder blank.png, so all of them resolve to that
 * one file until the application configuration overrides an entry. The entries are read-only and
 * fetched by name through the ApplicationSettingsBase indexer, which converts nothing because
 * every value is a string.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupI0012Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single instance is created on first use of the type and wrapped by Synchronized, so
        /// any thread can use it.
        /// </summary>
        private static PopupI0012Setting defaultInstance = (PopupI0012Setting)ApplicationSettingsBase.Synchronized(new PopupI0012Setting());

        public static PopupI0012Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each key is a separate setting, so overriding one variant leaves the others on the
        /// placeholder default. Each key must also match its property name for the lookup to
        /// succeed.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_NoSave_CImagePath { get { return (string)this["btn_NoSave_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_NoSave_DImagePath { get { return (string)this["btn_NoSave_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_NoSave_NImagePath { get { return (string)this["btn_NoSave_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Save_CImagePath { get { return (string)this["btn_Save_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Save_DImagePath { get { return (string)this["btn_Save_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Save_NImagePath { get { return (string)this["btn_Save_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_BG_ImagePath { get { return (string)this["pic_BG_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Text_ImagePath { get { return (string)this["pic_Text_ImagePath"]; } }
    }
}
