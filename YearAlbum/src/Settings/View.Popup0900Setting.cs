/*
 * Supplies read-only layout values for the 0900 popup: the background colour channels, image paths
 * for the next and prev buttons and their caption images, the viewer panel background, and the
 * location, size and anchor of each control. Each property reads the settings store under its own
 * name and casts the result. When the configuration holds no value, the string in
 * DefaultSettingValue is converted to the property type instead. Every caller shares one
 * synchronized instance through Default.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0900Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper whose reads go through one lock, so the shared instance
        /// can be read from more than one thread.
        /// </summary>
        private static Popup0900Setting defaultInstance = (Popup0900Setting)ApplicationSettingsBase.Synchronized(new Popup0900Setting());

        public static Popup0900Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each colour channel defaults to 255 and is read on its own, so overriding one key in the
        /// configuration leaves the other two at 255.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255")]
        public int backColorB { get { return (int)this["backColorB"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255")]
        public int backColorG { get { return (int)this["backColorG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255")]
        public int backColorR { get { return (int)this["backColorR"]; } }
        /// <summary>
        /// The button images come in c, d and n variants for next and prev. Every default is a
        /// relative path under the same YearAlbum image folder, so it resolves against the caller's
        /// base directory.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\btn_next_c_ImagePath.png")]
        public string btn_next_c_ImagePath { get { return (string)this["btn_next_c_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\btn_next_d_ImagePath.png")]
        public string btn_next_d_ImagePath { get { return (string)this["btn_next_d_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\btn_next_n_ImagePath.png")]
        public string btn_next_n_ImagePath { get { return (string)this["btn_next_n_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\btn_prev_c_ImagePath.png")]
        public string btn_prev_c_ImagePath { get { return (string)this["btn_prev_c_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\btn_prev_d_ImagePath.png")]
        public string btn_prev_d_ImagePath { get { return (string)this["btn_prev_d_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\btn_prev_n_ImagePath.png")]
        public string btn_prev_n_ImagePath { get { return (string)this["btn_prev_n_ImagePath"]; } }
        /// <summary>
        /// "Top, Left" is the comma-separated enum form and converts to AnchorStyles.Top |
        /// AnchorStyles.Left; a misspelled flag name in the configuration fails that conversion.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnNext_Anchor { get { return (AnchorStyles)this["btnNext_Anchor"]; } }
        /// <summary>
        /// btnPageN sits at x 931 and btnPageP at x 17, both at y 300 and 60 by 60. The viewer
        /// panel spans x 97 to 911, so each button keeps a 20 pixel gap to it (97 - 77 and 931 -
        /// 911).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("931, 300")]
        public Point btnPageN_Location { get { return (Point)this["btnPageN_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 60")]
        public Size btnPageN_Size { get { return (Size)this["btnPageN_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 300")]
        public Point btnPageP_Location { get { return (Point)this["btnPageP_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 60")]
        public Size btnPageP_Size { get { return (Size)this["btnPageP_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnPrevious_Anchor { get { return (AnchorStyles)this["btnPrevious_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles panelPBViewer_Anchor { get { return (AnchorStyles)this["panelPBViewer_Anchor"]; } }
        /// <summary>
        /// The panel's right edge is 97 + 814 = 911 and its bottom edge is 56 + 550 = 606.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("97, 56")]
        public Point panelPBViewer_Location { get { return (Point)this["panelPBViewer_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("814, 550")]
        public Size panelPBViewer_Size { get { return (Size)this["panelPBViewer_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string panelPBViewerBG_ImagePath { get { return (string)this["panelPBViewerBG_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles txt_next_Anchor { get { return (AnchorStyles)this["txt_next_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\txt_next_ImagePath.png")]
        public string txt_next_ImagePath { get { return (string)this["txt_next_ImagePath"]; } }
        /// <summary>
        /// Caption images share their button's x and width; y 366 puts them 6 pixels below the
        /// button bottom at 300 + 60 = 360, with height 20.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("931, 366")]
        public Point txt_next_Location { get { return (Point)this["txt_next_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 20")]
        public Size txt_next_Size { get { return (Size)this["txt_next_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles txt_prev_Anchor { get { return (AnchorStyles)this["txt_prev_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0900\\txt_prev_ImagePath.png")]
        public string txt_prev_ImagePath { get { return (string)this["txt_prev_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 366")]
        public Point txt_prev_Location { get { return (Point)this["txt_prev_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 20")]
        public Size txt_prev_Size { get { return (Size)this["txt_prev_Size"]; } }
    }
}
