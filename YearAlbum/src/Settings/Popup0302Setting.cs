/*
 * Provides ten read-only image path settings through one shared, synchronized settings object.
 * Each default points to its own file in the Popup0302 image folder, named after the property, so
 * every control still gets a distinct path when the configuration has no entry for it. A
 * configured value replaces the DefaultSettingValue string. Callers only read these values through
 * Default, and nothing here writes them.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0302Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Uses the same single-instance pattern as the other settings classes: the object is
        /// created on first use of the type and wrapped by Synchronized, so Default always returns
        /// this one object.
        /// </summary>
        private static Popup0302Setting defaultInstance = (Popup0302Setting)ApplicationSettingsBase.Synchronized(new Popup0302Setting());

        public static Popup0302Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The three Cancel paths differ only in their C, D or N suffix. Each one is a separate
        /// setting, so overriding one in the configuration leaves the other two at their defaults.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\btn_Cancel_C_ImagePath.png")]
        public string btn_Cancel_C_ImagePath { get { return (string)this["btn_Cancel_C_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\btn_Cancel_D_ImagePath.png")]
        public string btn_Cancel_D_ImagePath { get { return (string)this["btn_Cancel_D_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\btn_Cancel_N_ImagePath.png")]
        public string btn_Cancel_N_ImagePath { get { return (string)this["btn_Cancel_N_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\btn_Set_C_ImagePath.png")]
        public string btn_Set_C_ImagePath { get { return (string)this["btn_Set_C_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\btn_Set_D_ImagePath.png")]
        public string btn_Set_D_ImagePath { get { return (string)this["btn_Set_D_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\btn_Set_N_ImagePath.png")]
        public string btn_Set_N_ImagePath { get { return (string)this["btn_Set_N_ImagePath"]; } }
        /// <summary>
        /// These paths are relative, with no drive or root. If a caller passes one to a file API
        /// unchanged, it resolves against the process's current directory at that moment.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\pic_BG_ImagePath.png")]
        public string pic_BG_ImagePath { get { return (string)this["pic_BG_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\pic_dotline_ImagePath.png")]
        public string pic_dotline_ImagePath { get { return (string)this["pic_dotline_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\pic_Subtitle_ImagePath.png")]
        public string pic_Subtitle_ImagePath { get { return (string)this["pic_Subtitle_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0302\\pic_Title_ImagePath.png")]
        public string pic_Title_ImagePath { get { return (string)this["pic_Title_ImagePath"]; } }
    }
}
