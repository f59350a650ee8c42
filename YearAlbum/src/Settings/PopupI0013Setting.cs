/*
 * Image paths for a popup with a background, a text image and Save and SaveAs buttons. Save has C,
 * D and N entries; SaveAs has only C and N. All defaults point to the same Placeholder blank.png,
 * so distinct images come only from entries in the application configuration. Those entries are
 * read by name through the ApplicationSettingsBase indexer.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupI0013Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, wrapped by Synchronized, and returned by Default on every call.
        /// </summary>
        private static PopupI0013Setting defaultInstance = (PopupI0013Setting)ApplicationSettingsBase.Synchronized(new PopupI0013Setting());

        public static PopupI0013Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Save_CImagePath { get { return (string)this["btn_Save_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Save_DImagePath { get { return (string)this["btn_Save_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Save_NImagePath { get { return (string)this["btn_Save_NImagePath"]; } }
        /// <summary>
        /// Each key string must match its property name, because the base class looks every setting
        /// up by name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_SaveAs_CImagePath { get { return (string)this["btn_SaveAs_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_SaveAs_NImagePath { get { return (string)this["btn_SaveAs_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_BG_ImagePath { get { return (string)this["pic_BG_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Text_ImagePath { get { return (string)this["pic_Text_ImagePath"]; } }
    }
}
