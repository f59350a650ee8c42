/*
 * Holds the image paths and pixel geometry for a control panel that lays out a row of picture
 * boxes and two numeric up-down controls from left to right at y 8. Each element gets a Point and
 * Size pair, and image paths come in families that share a stem and differ by suffix. Every value
 * is read by key through the single synchronized Default instance. A matching entry in the
 * application configuration replaces the default; otherwise the DefaultSettingValue string is
 * converted to a Point, Size or string.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class OnePointEditControlPanelSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built at type initialization and wrapped by Synchronized; Default hands back this same
        /// object every time, so all callers see one set of loaded values.
        /// </summary>
        private static OnePointEditControlPanelSetting defaultInstance = (OnePointEditControlPanelSetting)ApplicationSettingsBase.Synchronized(new OnePointEditControlPanelSetting());

        public static OnePointEditControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The four radio-button paths differ only by the suffixes _a, _c, _d and _n, while the up
        /// and down button families below use only _c, _d and _n.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\btnRadio_ImagePath_a.png")]
        public string btnRadio_ImagePath_a { get { return (string)this["btnRadio_ImagePath_a"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\btnRadio_ImagePath_c.png")]
        public string btnRadio_ImagePath_c { get { return (string)this["btnRadio_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\btnRadio_ImagePath_d.png")]
        public string btnRadio_ImagePath_d { get { return (string)this["btnRadio_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\btnRadio_ImagePath_n.png")]
        public string btnRadio_ImagePath_n { get { return (string)this["btnRadio_ImagePath_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\downBtn_ImagePath_c.png")]
        public string downBtn_ImagePath_c { get { return (string)this["downBtn_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\downBtn_ImagePath_d.png")]
        public string downBtn_ImagePath_d { get { return (string)this["downBtn_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\downBtn_ImagePath_n.png")]
        public string downBtn_ImagePath_n { get { return (string)this["downBtn_ImagePath_n"]; } }
        /// <summary>
        /// Every path is relative, with backslash separators and no drive or root, so which file it
        /// names depends on how the reader combines it with a base directory.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\icoBearSelected_ImagePath.png")]
        public string icoBearSelected_ImagePath { get { return (string)this["icoBearSelected_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\icoDotSelected_ImagePath.png")]
        public string icoDotSelected_ImagePath { get { return (string)this["icoDotSelected_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\icoPlantSelected_ImagePath.png")]
        public string icoPlantSelected_ImagePath { get { return (string)this["icoPlantSelected_ImagePath"]; } }
        /// <summary>
        /// Row layout rule: each element's x is the previous element's x plus that element's width
        /// plus 6. For example, 8 + 115 + 6 = 129, which is the x of number_cPicBoxPoint.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point nothing_cPicBoxPoint { get { return (Point)this["nothing_cPicBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 43")]
        public Size nothing_cPicBoxSize { get { return (Size)this["nothing_cPicBoxSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("129, 8")]
        public Point number_cPicBoxPoint { get { return (Point)this["number_cPicBoxPoint"]; } }
        /// <summary>
        /// This box is only 17 high, where the other picture boxes are 115 by 43. It still takes
        /// 115 in width, so period starts at 129 + 115 + 6 = 250.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 17")]
        public Size number_cPicBoxSize { get { return (Size)this["number_cPicBoxSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("250, 8")]
        public Point period_cPicBoxPoint { get { return (Point)this["period_cPicBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 43")]
        public Size period_cPicBoxSize { get { return (Size)this["period_cPicBoxSize"]; } }
        /// <summary>
        /// separate_ImagePath has no Point or Size pair in this class, so nothing here fixes where
        /// it is drawn.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\separate_ImagePath.png")]
        public string separate_ImagePath { get { return (string)this["separate_ImagePath"]; } }
        /// <summary>
        /// Style paths come in single and paired forms, Style10 with Style10_11 and Style2010 with
        /// Style2010_2011, and each is its own key.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\Style10_11_ImagePath.png")]
        public string Style10_11_ImagePath { get { return (string)this["Style10_11_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\Style10_ImagePath.png")]
        public string Style10_ImagePath { get { return (string)this["Style10_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\Style2010_2011_ImagePath.png")]
        public string Style2010_2011_ImagePath { get { return (string)this["Style2010_2011_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\Style2010_ImagePath.png")]
        public string Style2010_ImagePath { get { return (string)this["Style2010_ImagePath"]; } }
        /// <summary>
        /// The txt paths are ordered by name, not by position on screen, and start-year and
        /// end-year files exist alongside the separate YearS and YearE files.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtEndYear_ImagePath.png")]
        public string txtEndYear_ImagePath { get { return (string)this["txtEndYear_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtMath_ImagePath.png")]
        public string txtMath_ImagePath { get { return (string)this["txtMath_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtNothing_ImagePath.png")]
        public string txtNothing_ImagePath { get { return (string)this["txtNothing_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtPeriod_ImagePath.png")]
        public string txtPeriod_ImagePath { get { return (string)this["txtPeriod_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtStartYear_ImagePath.png")]
        public string txtStartYear_ImagePath { get { return (string)this["txtStartYear_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtYearE_ImagePath.png")]
        public string txtYearE_ImagePath { get { return (string)this["txtYearE_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\txtYearS_ImagePath.png")]
        public string txtYearS_ImagePath { get { return (string)this["txtYearS_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\upBtn_ImagePath_c.png")]
        public string upBtn_ImagePath_c { get { return (string)this["upBtn_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\upBtn_ImagePath_d.png")]
        public string upBtn_ImagePath_d { get { return (string)this["upBtn_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\OnePointEditControlPanel\\upBtn_ImagePath_n.png")]
        public string upBtn_ImagePath_n { get { return (string)this["upBtn_ImagePath_n"]; } }
        /// <summary>
        /// yearE follows the 6-pixel step at 250 + 115 + 6 = 371 and ends at 486.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("371, 8")]
        public Point yearE_cPicBoxPoint { get { return (Point)this["yearE_cPicBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 43")]
        public Size yearE_cPicBoxSize { get { return (Size)this["yearE_cPicBoxSize"]; } }
        /// <summary>
        /// The end-year numeric control starts at 486 + 6 = 492 and, at 46 wide, ends at 538, so
        /// yearEnd_cPicBoxPoint picks up at 544. Its height of 72 exceeds the 43 of the
        /// neighbouring picture boxes, so from the shared top at y 8 it reaches 29 pixels lower.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("492, 8")]
        public Point yearEnd_cNumericUpDownPoint { get { return (Point)this["yearEnd_cNumericUpDownPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("46, 72")]
        public Size yearEnd_cNumericUpDownSize { get { return (Size)this["yearEnd_cNumericUpDownSize"]; } }
        /// <summary>
        /// The end-year picture at 544 ends at 659; in x order all end-year elements lie to the
        /// left of the start-year ones.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("544, 8")]
        public Point yearEnd_cPicBoxPoint { get { return (Point)this["yearEnd_cPicBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 43")]
        public Size yearEnd_cPicBoxSize { get { return (Size)this["yearEnd_cPicBoxSize"]; } }
        /// <summary>
        /// yearS keeps the same step: 544 + 115 + 6 = 665.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("665, 8")]
        public Point yearS_cPicBoxPoint { get { return (Point)this["yearS_cPicBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 43")]
        public Size yearS_cPicBoxSize { get { return (Size)this["yearS_cPicBoxSize"]; } }
        /// <summary>
        /// The start numeric control at 665 + 115 + 6 = 786 ends at 832, and the start picture at
        /// 838 ends at 953, the right edge of the row. Moving or resizing any element needs every
        /// later x shifted by the same amount to keep the 6-pixel gaps.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("786, 8")]
        public Point yearStart_cNumericUpDownPoint { get { return (Point)this["yearStart_cNumericUpDownPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("46, 72")]
        public Size yearStart_cNumericUpDownSize { get { return (Size)this["yearStart_cNumericUpDownSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("838, 8")]
        public Point yearStart_cPicBoxPoint { get { return (Point)this["yearStart_cPicBoxPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("115, 43")]
        public Size yearStart_cPicBoxSize { get { return (Size)this["yearStart_cPicBoxSize"]; } }
    }
}
