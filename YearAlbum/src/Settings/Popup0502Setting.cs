/*
 * Holds the read-only layout and image settings for one screen: image paths for backgrounds,
 * scroll arrows, buttons, radio states and text captions, plus an anchor, location and size for
 * each positioned element. All values come from the application configuration, falling back to the
 * defaults below, and are read through the synchronized Default instance. Point and Size defaults
 * are comma-separated text converted on read. The numbers fit together as a layout: a list area on
 * the left (x 17 to 547) and a column of boxes on the right starting at x 580, so moving one
 * element usually means adjusting its neighbours too.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0502Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Single shared instance, created on first use of the type and wrapped by Synchronized so
        /// that reads from several threads are serialized.
        /// </summary>
        private static Popup0502Setting defaultInstance = (Popup0502Setting)ApplicationSettingsBase.Synchronized(new Popup0502Setting());

        public static Popup0502Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gold and Silver each have only a _d and an _n path. Each is a separate setting, so
        /// overriding one in the configuration leaves its pair unchanged.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgGold_ImagePath_d.png")]
        public string bgGold_ImagePath_d { get { return (string)this["bgGold_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgGold_ImagePath_n.png")]
        public string bgGold_ImagePath_n { get { return (string)this["bgGold_ImagePath_n"]; } }
        /// <summary>
        /// The main-person box spans x 580 to 800 and y 92 to 136. The mainPersonNum element below
        /// (728, 98, 62 x 32) lies entirely inside it, ending at x 790 and y 130, so the number
        /// appears over this box.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles bgMainPerson_Anchor { get { return (AnchorStyles)this["bgMainPerson_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("580, 92")]
        public Point bgMainPerson_Location { get { return (Point)this["bgMainPerson_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("220, 44")]
        public Size bgMainPerson_Size { get { return (Size)this["bgMainPerson_Size"]; } }
        /// <summary>
        /// Sits directly below the main-person box, which ends at y 136, leaving a 10-pixel gap. It
        /// spans y 146 to 190, and priorityPersonNum at y 152 to 184 falls inside it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles bgPriorityPerson_Anchor { get { return (AnchorStyles)this["bgPriorityPerson_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("580, 146")]
        public Point bgPriorityPerson_Location { get { return (Point)this["bgPriorityPerson_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("220, 44")]
        public Size bgPriorityPerson_Size { get { return (Size)this["bgPriorityPerson_Size"]; } }
        /// <summary>
        /// The up and down scroll images each come in c, d and n variants. bgScroll_ImagePath is a
        /// separate setting with its own default, so changing any arrow image does not change the
        /// track image.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_down_c.png")]
        public string bgScroll_down_c { get { return (string)this["bgScroll_down_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_down_d.png")]
        public string bgScroll_down_d { get { return (string)this["bgScroll_down_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_down_n.png")]
        public string bgScroll_down_n { get { return (string)this["bgScroll_down_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_ImagePath.png")]
        public string bgScroll_ImagePath { get { return (string)this["bgScroll_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_up_c.png")]
        public string bgScroll_up_c { get { return (string)this["bgScroll_up_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_up_d.png")]
        public string bgScroll_up_d { get { return (string)this["bgScroll_up_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgScroll_up_n.png")]
        public string bgScroll_up_n { get { return (string)this["bgScroll_up_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgSilver_ImagePath_d.png")]
        public string bgSilver_ImagePath_d { get { return (string)this["bgSilver_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\bgSilver_ImagePath_n.png")]
        public string bgSilver_ImagePath_n { get { return (string)this["bgSilver_ImagePath_n"]; } }
        /// <summary>
        /// The three btnChange paths have no location or size setting in this class; only their
        /// image files are configured here.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnChange_ImagePath_c.png")]
        public string btnChange_ImagePath_c { get { return (string)this["btnChange_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnChange_ImagePath_d.png")]
        public string btnChange_ImagePath_d { get { return (string)this["btnChange_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnChange_ImagePath_n.png")]
        public string btnChange_ImagePath_n { get { return (string)this["btnChange_ImagePath_n"]; } }
        /// <summary>
        /// A 33 x 33 element at (580, 214) spans x 580 to 613. msgMainPerson on the same row starts
        /// at x 620, so there is a 7-pixel gap between the button and its message.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnMainPerson_Anchor { get { return (AnchorStyles)this["btnMainPerson_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("580, 214")]
        public Point btnMainPerson_Location { get { return (Point)this["btnMainPerson_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("33, 33")]
        public Size btnMainPerson_Size { get { return (Size)this["btnMainPerson_Size"]; } }
        /// <summary>
        /// The radio image has four variants, suffixed n, sa, sc and sd. Each is an independent
        /// setting with its own default file, so the set can be overridden one file at a time.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnRadio_ImagePath_n.png")]
        public string btnRadio_ImagePath_n { get { return (string)this["btnRadio_ImagePath_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnRadio_ImagePath_sa.png")]
        public string btnRadio_ImagePath_sa { get { return (string)this["btnRadio_ImagePath_sa"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnRadio_ImagePath_sc.png")]
        public string btnRadio_ImagePath_sc { get { return (string)this["btnRadio_ImagePath_sc"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\btnRadio_ImagePath_sd.png")]
        public string btnRadio_ImagePath_sd { get { return (string)this["btnRadio_ImagePath_sd"]; } }
        /// <summary>
        /// The header spans y 58 to 88, and personControlView begins at y 92, 4 pixels lower, with
        /// the same x of 17. Changing this height without moving the view makes the two overlap or
        /// separate.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles listHeader_Anchor { get { return (AnchorStyles)this["listHeader_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 58")]
        public Point listHeader_Location { get { return (Point)this["listHeader_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("480, 30")]
        public Size listHeader_Size { get { return (Size)this["listHeader_Size"]; } }
        /// <summary>
        /// Spans y 56 to 77, above the main-person box at y 92, and x 675 to 761, inside that box's
        /// horizontal range of 580 to 800.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles mainPersonMaxVal_Anchor { get { return (AnchorStyles)this["mainPersonMaxVal_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("675, 56")]
        public Point mainPersonMaxVal_Location { get { return (Point)this["mainPersonMaxVal_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("86, 21")]
        public Size mainPersonMaxVal_Size { get { return (Size)this["mainPersonMaxVal_Size"]; } }
        /// <summary>
        /// Right-aligned in spirit with priorityPersonNum: both share x 728 and size 62 x 32. Their
        /// y values, 98 and 152, are 54 apart, which matches the 54-pixel step between the two
        /// background boxes at 92 and 146.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles mainPersonNum_Anchor { get { return (AnchorStyles)this["mainPersonNum_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("728, 98")]
        public Point mainPersonNum_Location { get { return (Point)this["mainPersonNum_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("62, 32")]
        public Size mainPersonNum_Size { get { return (Size)this["mainPersonNum_Size"]; } }
        /// <summary>
        /// Shares the row y = 214 and height 33 with btnMainPerson. At 370 pixels wide it reaches x
        /// 990, well beyond the 800 right edge of the boxes above it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles msgMainPerson_Anchor { get { return (AnchorStyles)this["msgMainPerson_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("620, 214")]
        public Point msgMainPerson_Location { get { return (Point)this["msgMainPerson_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("370, 33")]
        public Size msgMainPerson_Size { get { return (Size)this["msgMainPerson_Size"]; } }
        /// <summary>
        /// Spans x 17 to 547 and y 92 to 604. Its right edge stays 33 pixels left of the right-hand
        /// column at x 580, so the list and the column never overlap.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles personControlView_Anchor { get { return (AnchorStyles)this["personControlView_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 92")]
        public Point personControlView_Location { get { return (Point)this["personControlView_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("530, 512")]
        public Size personControlView_Size { get { return (Size)this["personControlView_Size"]; } }
        /// <summary>
        /// Placed below the button row, which ends at y 247 (214 + 33), leaving a 15-pixel gap.
        /// Unlike most image settings here, it also has its own location and size.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\pic_LinkAboutMainPerson_ImagePath.png")]
        public string pic_LinkAboutMainPerson_ImagePath { get { return (string)this["pic_LinkAboutMainPerson_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("580, 262")]
        public Point pic_LinkAboutMainPerson_Location { get { return (Point)this["pic_LinkAboutMainPerson_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("200, 24")]
        public Size pic_LinkAboutMainPerson_Size { get { return (Size)this["pic_LinkAboutMainPerson_Size"]; } }
        /// <summary>
        /// Same 6-pixel inset from the top of its box as mainPersonNum: 152 - 146 here and 98 - 92
        /// there.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles priorityPersonNum_Anchor { get { return (AnchorStyles)this["priorityPersonNum_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("728, 152")]
        public Point priorityPersonNum_Location { get { return (Point)this["priorityPersonNum_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("62, 32")]
        public Size priorityPersonNum_Size { get { return (Size)this["priorityPersonNum_Size"]; } }
        /// <summary>
        /// No location or size setting exists for txt0502_ImagePath or txt0502Member_ImagePath in
        /// this class; only their image files are configured here.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\txt0502_ImagePath.png")]
        public string txt0502_ImagePath { get { return (string)this["txt0502_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\txt0502Header_ImagePath.png")]
        public string txt0502Header_ImagePath { get { return (string)this["txt0502Header_ImagePath"]; } }
        /// <summary>
        /// The header text spans y 18 to 42, above mainPersonMaxVal at y 56 and listHeader at y 58.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 18")]
        public Point txt0502Header_Location { get { return (Point)this["txt0502Header_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("300, 24")]
        public Size txt0502Header_Size { get { return (Size)this["txt0502Header_Size"]; } }
        /// <summary>
        /// Like every property here, this key must match the property name exactly, or the settings
        /// lookup throws.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0502\\txt0502Member_ImagePath.png")]
        public string txt0502Member_ImagePath { get { return (string)this["txt0502Member_ImagePath"]; } }
    }
}
