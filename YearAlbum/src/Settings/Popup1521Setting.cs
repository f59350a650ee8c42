/*
 * Exposes read-only, application-scoped values for one popup: image paths for two buttons in three
 * variants each, background and label images, one horizontal integer and the IME mode of an input
 * box. Each getter passes its name to the ApplicationSettingsBase indexer. The indexer returns the
 * value from the application configuration file when one is present. Otherwise it converts the
 * DefaultSettingValue string to the property's type. Callers go through Default, so every read
 * uses one synchronized instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup1521Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, the first time the type is used. Synchronized wraps it so that reads from
        /// several threads go through one lock-protected object.
        /// </summary>
        private static Popup1521Setting defaultInstance = (Popup1521Setting)ApplicationSettingsBase.Synchronized(new Popup1521Setting());

        /// <summary>
        /// Returns the same wrapped instance on every call; nothing here creates a second one.
        /// </summary>
        public static Popup1521Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The key passed to the indexer must match the property name exactly, because the base
        /// class finds settings by property name. Renaming only the property, or only the key,
        /// makes the lookup fail.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\btn_cansel_c_ImagePath.png")]
        public string btn_cansel_c_ImagePath { get { return (string)this["btn_cansel_c_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\btn_cansel_d_ImagePath.png")]
        public string btn_cansel_d_ImagePath { get { return (string)this["btn_cansel_d_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\btn_cansel_n_ImagePath.png")]
        public string btn_cansel_n_ImagePath { get { return (string)this["btn_cansel_n_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\btn_reflect_c_ImagePath.png")]
        public string btn_reflect_c_ImagePath { get { return (string)this["btn_reflect_c_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\btn_reflect_d_ImagePath.png")]
        public string btn_reflect_d_ImagePath { get { return (string)this["btn_reflect_d_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\btn_reflect_n_ImagePath.png")]
        public string btn_reflect_n_ImagePath { get { return (string)this["btn_reflect_n_ImagePath"]; } }
        /// <summary>
        /// The default "272" is converted to an int by the settings provider, and the cast unboxes
        /// it, so a configured value has to be an integer.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("272")]
        public int offsite_x { get { return (int)this["offsite_x"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\pic_BackGround_ImagePath.png")]
        public string pic_BackGround_ImagePath { get { return (string)this["pic_BackGround_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\pic_subtitleLabel_ImagePath.png")]
        public string pic_subtitleLabel_ImagePath { get { return (string)this["pic_subtitleLabel_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\pic_textLabel_ImagePath.png")]
        public string pic_textLabel_ImagePath { get { return (string)this["pic_textLabel_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\pic_titleLabel_ImagePath.png")]
        public string pic_titleLabel_ImagePath { get { return (string)this["pic_titleLabel_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\pic_txtboxpopcom_ImagePath.png")]
        public string pic_txtboxpopcom_ImagePath { get { return (string)this["pic_txtboxpopcom_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1521\\pic_txtboxpoptitle_ImagePath.png")]
        public string pic_txtboxpoptitle_ImagePath { get { return (string)this["pic_txtboxpoptitle_ImagePath"]; } }
        /// <summary>
        /// "NoControl" is parsed by name into the ImeMode enum, so a configured value has to be one
        /// of that enum's member names.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("NoControl")]
        public ImeMode txt_input_ImeMode { get { return (ImeMode)this["txt_input_ImeMode"]; } }
    }
}
