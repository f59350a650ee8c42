/*
 * Exposes read-only, application-scoped layout and image values for one popup screen through the
 * shared, synchronized Default instance. Each value comes from configuration when present and
 * otherwise from its DefaultSettingValue text, converted to the property type.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0805Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// A single synchronized instance is created at type initialization and shared by every
        /// caller through Default.
        /// </summary>
        private static Popup0805Setting defaultInstance = (Popup0805Setting)ApplicationSettingsBase.Synchronized(new Popup0805Setting());

        public static Popup0805Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default points at a shared blank placeholder image rather than a screen-specific
        /// file. Changing it here affects only this key.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_RadioBtn_NoLauout_ImagePath { get { return (string)this["pic_RadioBtn_NoLauout_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_RadioBtnDesignContainer_Anchor { get { return (AnchorStyles)this["pic_RadioBtnDesignContainer_Anchor"]; } }
        /// <summary>
        /// The container defaults to x 17, y 56. Its anchor is a separate key, converted from "Top,
        /// Left" to AnchorStyles flags.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point pic_RadioBtnDesignContainer_Location { get { return (Point)this["pic_RadioBtnDesignContainer_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0805\\pic_TxtTitle_ImagePath.png")]
        public string pic_TxtTitle_ImagePath { get { return (string)this["pic_TxtTitle_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 24")]
        public Size pic_TxtTitle_Size { get { return (Size)this["pic_TxtTitle_Size"]; } }
    }
}
