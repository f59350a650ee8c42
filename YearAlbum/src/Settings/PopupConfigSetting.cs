/*
 * Supplies the display strings for a settings dialog: the caption, four tab titles, group and
 * label captions, check boxes, button texts and the two parts of a save-reminder combo box. Every
 * property is an application-scoped string read by name through the ApplicationSettingsBase
 * indexer. Editing the application configuration file therefore changes the wording without a
 * rebuild. The DefaultSettingValue text is used only when that file has no entry. Setting.Default
 * forwards to this class's Default, so both names reach the same instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupConfigSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once on first use of the type. The Synchronized wrapper serializes access, so
        /// all threads share this one instance.
        /// </summary>
        private static PopupConfigSetting defaultInstance = (PopupConfigSetting)ApplicationSettingsBase.Synchronized(new PopupConfigSetting());

        public static PopupConfigSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each indexer key repeats its property name because ApplicationSettingsBase looks
        /// settings up by property name. If the two differ, the read fails because no setting has
        /// that name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Apply")]
        public string btn_Accept_text { get { return (string)this["btn_Accept_text"]; } }
        /// <summary>
        /// These values need no type conversion; the stored text is returned as it is.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Cancel")]
        public string btn_Cancel_text { get { return (string)this["btn_Cancel_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Delete")]
        public string btn_Delete_text { get { return (string)this["btn_Delete_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("OK")]
        public string btn_OK_text { get { return (string)this["btn_OK_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Show")]
        public string btn_oss_text { get { return (string)this["btn_oss_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Settings")]
        public string caption_text { get { return (string)this["caption_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Log in automatically")]
        public string check_autoLogin_text { get { return (string)this["check_autoLogin_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Use a proxy server")]
        public string check_proxy_text { get { return (string)this["check_proxy_text"]; } }
        /// <summary>
        /// cmb_Save_text1 is a complete entry on its own. cmb_Save_text2 starts with a space, so
        /// appending it to a number, as in 10 + " minutes", gives "10 minutes" with no extra
        /// separator.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("No reminder")]
        public string cmb_Save_text1 { get { return (string)this["cmb_Save_text1"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue(" minutes")]
        public string cmb_Save_text2 { get { return (string)this["cmb_Save_text2"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Cache")]
        public string group_Cache_text { get { return (string)this["group_Cache_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Open source licences")]
        public string group_oss_text { get { return (string)this["group_oss_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Save reminder")]
        public string group_Save_text { get { return (string)this["group_Save_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Version")]
        public string group_version_text { get { return (string)this["group_version_text"]; } }
        /// <summary>
        /// The key is label_Cashe_text exactly as written. A configuration entry must use the same
        /// spelling to override it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Delete the image cache.")]
        public string label_Cashe_text { get { return (string)this["label_Cashe_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Host")]
        public string label_host_text { get { return (string)this["label_host_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Log in with your account.")]
        public string label_login_text { get { return (string)this["label_login_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("E-mail")]
        public string label_mail_text { get { return (string)this["label_mail_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Proxy settings")]
        public string label_network_text { get { return (string)this["label_network_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Licences of the open source software used.")]
        public string label_oss_text { get { return (string)this["label_oss_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Password")]
        public string label_password_text { get { return (string)this["label_password_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Port")]
        public string label_port_text { get { return (string)this["label_port_text"]; } }
        /// <summary>
        /// The default, "Remind me to save every", reads as the start of a sentence. Followed by a
        /// number and cmb_Save_text2, it gives "Remind me to save every 10 minutes".
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Remind me to save every")]
        public string label_Save_text { get { return (string)this["label_Save_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Software version")]
        public string label_softver_text { get { return (string)this["label_softver_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Save")]
        public string tab1_text { get { return (string)this["tab1_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Login")]
        public string tab2_text { get { return (string)this["tab2_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Network")]
        public string tab3_text { get { return (string)this["tab3_text"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("About")]
        public string tab4_text { get { return (string)this["tab4_text"]; } }
    }
}
