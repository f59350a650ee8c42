/*
 * Lists read-only relative image paths for a control panel's buttons and one separator. Most
 * buttons have three variants named c, d and n; undo uses D, E and S instead, and day uses ac, c
 * and n. No positions or sizes are declared here. Values come from configuration when present,
 * otherwise from the DefaultSettingValue strings, and are read through the synchronized Default
 * instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PhotoBookControlPanelSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// One instance serves the whole process; it is made when the type first initializes, and
        /// Synchronized serializes access to it across threads.
        /// </summary>
        private static PhotoBookControlPanelSetting defaultInstance = (PhotoBookControlPanelSetting)ApplicationSettingsBase.Synchronized(new PhotoBookControlPanelSetting());

        public static PhotoBookControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Here the variant letter ends the property name (autochange_Image_c) instead of sitting
        /// mid-name as in some other settings classes. Each getter's key repeats its own name, so
        /// callers must use these exact spellings.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\autochange_Image_c.png")]
        public string autochange_Image_c { get { return (string)this["autochange_Image_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\autochange_Image_d.png")]
        public string autochange_Image_d { get { return (string)this["autochange_Image_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\autochange_Image_n.png")]
        public string autochange_Image_n { get { return (string)this["autochange_Image_n"]; } }
        /// <summary>
        /// backcolor, comment, layout and stamp use an ImagePath_ infix before the c, d or n
        /// suffix, while autochange and day use Image_.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\backcolor_ImagePath_c.png")]
        public string backcolor_ImagePath_c { get { return (string)this["backcolor_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\backcolor_ImagePath_d.png")]
        public string backcolor_ImagePath_d { get { return (string)this["backcolor_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\backcolor_ImagePath_n.png")]
        public string backcolor_ImagePath_n { get { return (string)this["backcolor_ImagePath_n"]; } }
        /// <summary>
        /// Undo uses a different letter set, D, E and S, so a key built from c, d or n will not
        /// match any of its entries.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\btnUndo_D_Image.png")]
        public string btnUndo_D_Image { get { return (string)this["btnUndo_D_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\btnUndo_E_Image.png")]
        public string btnUndo_E_Image { get { return (string)this["btnUndo_E_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\btnUndo_S_Image.png")]
        public string btnUndo_S_Image { get { return (string)this["btnUndo_S_Image"]; } }
        /// <summary>
        /// Comment images follow the c, d, n trio. All defaults sit under the same
        /// PhotoBookControlPanel folder, so moving that folder means overriding every key in
        /// configuration.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\comment_ImagePath_c.png")]
        public string comment_ImagePath_c { get { return (string)this["comment_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\comment_ImagePath_d.png")]
        public string comment_ImagePath_d { get { return (string)this["comment_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\comment_ImagePath_n.png")]
        public string comment_ImagePath_n { get { return (string)this["comment_ImagePath_n"]; } }
        /// <summary>
        /// Day pairs ac with c and n and has no d entry; it is the only set here with that
        /// combination.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\day_Image_ac.png")]
        public string day_Image_ac { get { return (string)this["day_Image_ac"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\day_Image_c.png")]
        public string day_Image_c { get { return (string)this["day_Image_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\day_Image_n.png")]
        public string day_Image_n { get { return (string)this["day_Image_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\layout_ImagePath_c.png")]
        public string layout_ImagePath_c { get { return (string)this["layout_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\layout_ImagePath_d.png")]
        public string layout_ImagePath_d { get { return (string)this["layout_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\layout_ImagePath_n.png")]
        public string layout_ImagePath_n { get { return (string)this["layout_ImagePath_n"]; } }
        /// <summary>
        /// The separator is the only entry with a single path and no state variants.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\separater_ImagePath.png")]
        public string separater_ImagePath { get { return (string)this["separater_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\stamp_ImagePath_c.png")]
        public string stamp_ImagePath_c { get { return (string)this["stamp_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\stamp_ImagePath_d.png")]
        public string stamp_ImagePath_d { get { return (string)this["stamp_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookControlPanel\\stamp_ImagePath_n.png")]
        public string stamp_ImagePath_n { get { return (string)this["stamp_ImagePath_n"]; } }
    }
}
