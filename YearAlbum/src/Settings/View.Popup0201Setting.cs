/*
 * Gives one popup's image paths as read-only, application-scoped strings shared through a single
 * synchronized instance. Each getter returns the string stored under its property name. A
 * config-file entry overrides the default; otherwise the DefaultSettingValue path is used. Only
 * the auto-login button has state variants; the other entries are single text or background
 * images.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0201Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and wrapped by Synchronized; the cast returns the concrete class from the
        /// base type.
        /// </summary>
        private static Popup0201Setting defaultInstance = (Popup0201Setting)ApplicationSettingsBase.Synchronized(new Popup0201Setting());

        /// <summary>
        /// All callers share this one instance.
        /// </summary>
        public static Popup0201Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The only button in this class, with C and N paths and no D path.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\btn_autologin_c.png")]
        public string btn_AutoLogin_CImagePath { get { return (string)this["btn_AutoLogin_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\btn_autologin_n.png")]
        public string btn_AutoLogin_NImagePath { get { return (string)this["btn_AutoLogin_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_autologin.png")]
        public string pic_Autologin { get { return (string)this["pic_Autologin"]; } }
        /// <summary>
        /// The popup background is the only bg_ image here that is used by one property alone.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\bg_0201.png")]
        public string pic_BackGroundImagePath { get { return (string)this["pic_BackGroundImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_description.png")]
        public string pic_Description { get { return (string)this["pic_Description"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_firsttime.png")]
        public string pic_FirstTime { get { return (string)this["pic_FirstTime"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_forget.png")]
        public string pic_ForgetPassword { get { return (string)this["pic_ForgetPassword"]; } }
        /// <summary>
        /// pic_PasswdTextbox and pic_UserIDTextbox both default to bg_textbox.png, so both text
        /// boxes draw the same background unless one is overridden.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\bg_textbox.png")]
        public string pic_PasswdTextbox { get { return (string)this["pic_PasswdTextbox"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_password.png")]
        public string pic_Password { get { return (string)this["pic_Password"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_title.png")]
        public string pic_Title { get { return (string)this["pic_Title"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\txt_userid.png")]
        public string pic_UserID { get { return (string)this["pic_UserID"]; } }
        /// <summary>
        /// This shares its file with pic_PasswdTextbox above, so replacing bg_textbox.png changes
        /// both.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0201\\bg_textbox.png")]
        public string pic_UserIDTextbox { get { return (string)this["pic_UserIDTextbox"]; } }
    }
}
