/*
 * Exposes read-only, application-scoped layout, anchor, colour and text-input values for one
 * full-size popup screen through the shared, synchronized Default instance. Each property looks up
 * its own name in the ApplicationSettingsBase indexer, using configuration if present and the
 * converted DefaultSettingValue otherwise. The textInputCtrl group collects that control's
 * location, size, colour, character-set flags and numeric limits in one place. With the defaults,
 * the title area and input control stack inside the 1008x686 screen.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0811Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance is created at type initialization and shared by every
        /// caller through Default.
        /// </summary>
        private static Popup0811Setting defaultInstance = (Popup0811Setting)ApplicationSettingsBase.Synchronized(new Popup0811Setting());

        public static Popup0811Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_BgTitlearea_Anchor { get { return (AnchorStyles)this["pic_BgTitlearea_Anchor"]; } }
        /// <summary>
        /// The title area spans x 17 to 991, leaving 17 pixels on each side of the 1008-wide
        /// screen, and y 56 to 96.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point pic_BgTitlearea_Location { get { return (Point)this["pic_BgTitlearea_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("974, 40")]
        public Size pic_BgTitlearea_Size { get { return (Size)this["pic_BgTitlearea_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Txtkinyu_Anchor { get { return (AnchorStyles)this["pic_Txtkinyu_Anchor"]; } }
        /// <summary>
        /// These image defaults all point at the shared blank placeholder, so the screen shows no
        /// distinct image unless configuration overrides them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_TxtKinyu_ImagePath { get { return (string)this["pic_TxtKinyu_ImagePath"]; } }
        /// <summary>
        /// At 25,64 and 300x24, this element spans y 64 to 88, inside the 56 to 96 band of the
        /// title area. Key casing differs between the Txtkinyu and TxtKinyu names, and each key
        /// must match its own property exactly.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("25, 64")]
        public Point pic_Txtkinyu_Location { get { return (Point)this["pic_Txtkinyu_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("300, 24")]
        public Size pic_Txtkinyu_Size { get { return (Size)this["pic_Txtkinyu_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_TxtTitlekinyu_ImagePath { get { return (string)this["pic_TxtTitlekinyu_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_TxtTitlekinyu_ImagePathSub { get { return (string)this["pic_TxtTitlekinyu_ImagePathSub"]; } }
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
        /// <summary>
        /// The current display index defaults to 0.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int textInputCtrl_CurrentDisplay { get { return (int)this["textInputCtrl_CurrentDisplay"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_Hiragana { get { return (bool)this["textInputCtrl_Hiragana"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_Katakana { get { return (bool)this["textInputCtrl_Katakana"]; } }
        /// <summary>
        /// The control at 17,104 with size 974x500 ends at y 604. That is 8 pixels below the title
        /// area's bottom edge at 96, and it shares the title area's 974 width.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 104")]
        public Point textInputCtrl_Location { get { return (Point)this["textInputCtrl_Location"]; } }
        /// <summary>
        /// These limits are independent ints. Nothing here relates MaxLength 40 to MaxEditChar 20
        /// or MaxTextDisplayChar 20, so changing one does not adjust the others.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("10")]
        public int textInputCtrl_MaxCategory { get { return (int)this["textInputCtrl_MaxCategory"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20")]
        public int textInputCtrl_MaxEditChar { get { return (int)this["textInputCtrl_MaxEditChar"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40")]
        public int textInputCtrl_MaxLength { get { return (int)this["textInputCtrl_MaxLength"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("10")]
        public int textInputCtrl_MaxSentence { get { return (int)this["textInputCtrl_MaxSentence"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20")]
        public int textInputCtrl_MaxTextDisplayChar { get { return (int)this["textInputCtrl_MaxTextDisplayChar"]; } }
        /// <summary>
        /// The control name is a plain string setting with default "textInputCtrl".
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("textInputCtrl")]
        public string textInputCtrl_Name { get { return (string)this["textInputCtrl_Name"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("True")]
        public bool textInputCtrl_Number { get { return (bool)this["textInputCtrl_Number"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("974, 500")]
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
