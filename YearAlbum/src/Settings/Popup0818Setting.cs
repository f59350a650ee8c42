/*
 * Exposes read-only, application-scoped layout and image values for one popup screen through the
 * shared, synchronized Default instance. Each value comes from configuration when present, or from
 * its DefaultSettingValue text converted to the property type. The defaults place a subtitle, a
 * category selector and a matrix view in a 6-pixel-spaced arrangement.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0818Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance is created at type initialization and shared by every
        /// caller through Default.
        /// </summary>
        private static Popup0818Setting defaultInstance = (Popup0818Setting)ApplicationSettingsBase.Synchronized(new Popup0818Setting());

        public static Popup0818Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_SubTitle_Anchor { get { return (AnchorStyles)this["pic_SubTitle_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0818\\pic_SubTitle_ImagePath.png")]
        public string pic_SubTitle_ImagePath { get { return (string)this["pic_SubTitle_ImagePath"]; } }
        /// <summary>
        /// The subtitle at x 17 with width 160 ends at 177. The category selector at x 183
        /// therefore starts 6 pixels to its right, and both start at y 56.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point pic_SubTitle_Location { get { return (Point)this["pic_SubTitle_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 24")]
        public Size pic_SubTitle_Size { get { return (Size)this["pic_SubTitle_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0818\\pic_TxtTitle_ImagePath.png")]
        public string pic_TxtTitle_ImagePath { get { return (string)this["pic_TxtTitle_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles stampCategorySelector_Anchor { get { return (AnchorStyles)this["stampCategorySelector_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("183, 56")]
        public Point stampCategorySelector_Location { get { return (Point)this["stampCategorySelector_Location"]; } }
        /// <summary>
        /// The selector's height of 53 brings its bottom edge to y 109, so the matrix view at y 115
        /// starts 6 pixels below it. No size setting exists here for the matrix view.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("571, 53")]
        public Size stampCategorySelector_Size { get { return (Size)this["stampCategorySelector_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles stampMatrixView_Anchor { get { return (AnchorStyles)this["stampMatrixView_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 115")]
        public Point stampMatrixView_Location { get { return (Point)this["stampMatrixView_Location"]; } }
    }
}
