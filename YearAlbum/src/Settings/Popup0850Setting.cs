/*
 * Exposes read-only, application-scoped layout, margin and image values for one popup screen
 * through the shared, synchronized Default instance. Each property reads its own name through the
 * ApplicationSettingsBase indexer, using configuration if present and the converted
 * DefaultSettingValue otherwise. The defaults lay out a text image, a button and a viewer panel in
 * one row at y 56.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0850Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance is created at type initialization and shared by every
        /// caller through Default.
        /// </summary>
        private static Popup0850Setting defaultInstance = (Popup0850Setting)ApplicationSettingsBase.Synchronized(new Popup0850Setting());

        public static Popup0850Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The top and bottom margins are separate double keys, each defaulting to 0.05. Changing
        /// one leaves the other untouched.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.05")]
        public double bottomMarginInPopup { get { return (double)this["bottomMarginInPopup"]; } }
        /// <summary>
        /// This anchor uses its own key, btn_Autoadj_Anchor, distinct from the btn_Autochange keys,
        /// and it must be edited under that name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Autoadj_Anchor { get { return (AnchorStyles)this["btn_Autoadj_Anchor"]; } }
        /// <summary>
        /// Five independent image keys, a, ac, c, d and n, exist for the button. Replacing its
        /// artwork means editing each one.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\btn_Autochange_Color_a.png")]
        public string btn_Autochange_Color_a_Path { get { return (string)this["btn_Autochange_Color_a_Path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\btn_Autochange_Color_ac.png")]
        public string btn_Autochange_Color_ac_Path { get { return (string)this["btn_Autochange_Color_ac_Path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\btn_Autochange_Color_c.png")]
        public string btn_Autochange_Color_c_Path { get { return (string)this["btn_Autochange_Color_c_Path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\btn_Autochange_Color_d.png")]
        public string btn_Autochange_Color_d_Path { get { return (string)this["btn_Autochange_Color_d_Path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\btn_Autochange_Color_n.png")]
        public string btn_Autochange_Color_n_Path { get { return (string)this["btn_Autochange_Color_n_Path"]; } }
        /// <summary>
        /// The button at x 183 with width 136 ends at 319, so the viewer panel at x 325 leaves a
        /// 6-pixel gap. The text image at x 17 with width 160 ends at 177, leaving 6 pixels before
        /// the button.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("183, 56")]
        public Point btn_Autochange_Location { get { return (Point)this["btn_Autochange_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Autochange_Size { get { return (Size)this["btn_Autochange_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles panelPBViewer_Anchor { get { return (AnchorStyles)this["panelPBViewer_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("325, 56")]
        public Point panelPBViewer_Location { get { return (Point)this["panelPBViewer_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\pic_TxtTitle_ImagePath.png")]
        public string pic_TxtTitle_ImagePath { get { return (string)this["pic_TxtTitle_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Text_0850Auto_Anchor { get { return (AnchorStyles)this["Text_0850Auto_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point Text_0850Auto_Location { get { return (Point)this["Text_0850Auto_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0850\\Text_0850Auto_Path.png")]
        public string Text_0850Auto_Path { get { return (string)this["Text_0850Auto_Path"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 24")]
        public Size Text_0850Auto_Size { get { return (Size)this["Text_0850Auto_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.05")]
        public double topMarginInPopup { get { return (double)this["topMarginInPopup"]; } }
    }
}
