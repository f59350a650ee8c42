/*
 * Exposes read-only, application-scoped layout and text-input values for one full-size popup
 * screen through the shared, synchronized Default instance. Each value comes from configuration
 * when present, otherwise from its DefaultSettingValue text converted to the property type. The
 * textInputCtrl keys repeat the names used by another screen's settings but live in this class's
 * own settings group, so editing one screen's values leaves the other's unchanged.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup1520Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance is created at type initialization and shared by every
        /// caller through Default.
        /// </summary>
        private static Popup1520Setting defaultInstance = (Popup1520Setting)ApplicationSettingsBase.Synchronized(new Popup1520Setting());

        public static Popup1520Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The footer height is a single int defaulting to 70; no width or location for it is held
        /// here.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("70")]
        public int pic_BgPopupFullFooter_Height { get { return (int)this["pic_BgPopupFullFooter_Height"]; } }
        /// <summary>
        /// The line at 17,46 with size 974x3 spans y 46 to 49. The input control at y 60 therefore
        /// starts 11 pixels below it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 46")]
        public Point pic_BgPopupLine_Location { get { return (Point)this["pic_BgPopupLine_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("974, 3")]
        public Size pic_BgPopupLine_Size { get { return (Size)this["pic_BgPopupLine_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup1520\\pic_TxtTitleInputCmt_ImagePath.png")]
        public string pic_TxtTitleInputCmt_ImagePath { get { return (string)this["pic_TxtTitleInputCmt_ImagePath"]; } }
        /// <summary>
        /// The character-set flags all default to True, and each is a separate bool key.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_AlphabetaNumberSymbol { get { return (bool)this["textInputCtrl_AlphabetaNumberSymbol"]; } }
        /// <summary>
        /// "White" is converted by colour name to a Color value.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("White")]
        public Color textInputCtrl_BackColor { get { return (Color)this["textInputCtrl_BackColor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_BoilerPlate { get { return (bool)this["textInputCtrl_BoilerPlate"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int textInputCtrl_CurrentDisplay { get { return (int)this["textInputCtrl_CurrentDisplay"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_Hiragana { get { return (bool)this["textInputCtrl_Hiragana"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_Katakana { get { return (bool)this["textInputCtrl_Katakana"]; } }
        /// <summary>
        /// This location is 17,60, not 17,104 as in the other screen's group, because the two
        /// groups are configured independently.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 60")]
        public Point textInputCtrl_Location { get { return (Point)this["textInputCtrl_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("10")]
        public int textInputCtrl_MaxCategory { get { return (int)this["textInputCtrl_MaxCategory"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20")]
        public int textInputCtrl_MaxEditChar { get { return (int)this["textInputCtrl_MaxEditChar"]; } }
        /// <summary>
        /// These limits are independent ints defaulting to 40, 10 and 20. Nothing here ties them to
        /// one another.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40")]
        public int textInputCtrl_MaxLength { get { return (int)this["textInputCtrl_MaxLength"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("10")]
        public int textInputCtrl_MaxSentence { get { return (int)this["textInputCtrl_MaxSentence"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20")]
        public int textInputCtrl_MaxTextDisplayChar { get { return (int)this["textInputCtrl_MaxTextDisplayChar"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("textInputCtrl")]
        public string textInputCtrl_Name { get { return (string)this["textInputCtrl_Name"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_Number { get { return (bool)this["textInputCtrl_Number"]; } }
        /// <summary>
        /// With this 974x540 size, the control placed at y 60 ends at y 600 on the 686-high screen.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("974, 540")]
        public Size textInputCtrl_Size { get { return (Size)this["textInputCtrl_Size"]; } }
        /// <summary>
        /// The screen itself defaults to origin 0,0 and size 1008x686.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point this_Location { get { return (Point)this["this_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 686")]
        public Size this_Size { get { return (Size)this["this_Size"]; } }
    }
}
