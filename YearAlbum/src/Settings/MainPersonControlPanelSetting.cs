/*
 * Provides images and layout for the main person panel: a background, a button in c, d and n
 * variants, two message images, the panel's own anchor, location and size, and the placement of
 * two picture boxes. Every image default points to a dedicated file in the MainPersonControlPanel
 * folder. The values are read-only application settings returned through the shared synchronized
 * Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class MainPersonControlPanelSetting : ApplicationSettingsBase
    {
        private static MainPersonControlPanelSetting defaultInstance = (MainPersonControlPanelSetting)ApplicationSettingsBase.Synchronized(new MainPersonControlPanelSetting());

        public static MainPersonControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\MainPersonControlPanel\\bg_Maincharacter.png")]
        public string bg_Maincharacter { get { return (string)this["bg_Maincharacter"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\MainPersonControlPanel\\btn_Maincharacter_c.png")]
        public string btn_Maincharacter_c { get { return (string)this["btn_Maincharacter_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\MainPersonControlPanel\\btn_Maincharacter_d.png")]
        public string btn_Maincharacter_d { get { return (string)this["btn_Maincharacter_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\MainPersonControlPanel\\btn_Maincharacter_n.png")]
        public string btn_Maincharacter_n { get { return (string)this["btn_Maincharacter_n"]; } }
        /// <summary>
        /// The panel defaults to the origin with a 300 by 200 size and Top, Left anchoring, so it
        /// keeps its top-left offset when its parent resizes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles MainPersonControlPanel_Anchor { get { return (AnchorStyles)this["MainPersonControlPanel_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point MainPersonControlPanel_Location { get { return (Point)this["MainPersonControlPanel_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("300, 200")]
        public Size MainPersonControlPanel_Size { get { return (Size)this["MainPersonControlPanel_Size"]; } }
        /// <summary>
        /// Both picture boxes default to the same rectangle, from x 8 to 276 (8 + 268) and y 66 to
        /// 126 (66 + 60). That fits inside the 300 by 200 panel with 24 pixels to spare on the
        /// right. The boxes can be separated only by configuring different values.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 66")]
        public Point notFace_pictureBoxPoint { get { return (Point)this["notFace_pictureBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("268, 60")]
        public Size notFace_pictureBoxSize { get { return (Size)this["notFace_pictureBoxSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 66")]
        public Point notMainPerson_pictureBoxPoint { get { return (Point)this["notMainPerson_pictureBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("268, 60")]
        public Size notMainPerson_pictureBoxSize { get { return (Size)this["notMainPerson_pictureBoxSize"]; } }
        /// <summary>
        /// Both message image defaults are dedicated files named after their properties, in the
        /// same folder as the panel background.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\MainPersonControlPanel\\txt_NotFoundMainChara.png")]
        public string txt_NotFoundMainChara { get { return (string)this["txt_NotFoundMainChara"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\MainPersonControlPanel\\txt_NotSetMainChara.png")]
        public string txt_NotSetMainChara { get { return (string)this["txt_NotSetMainChara"]; } }
    }
}
