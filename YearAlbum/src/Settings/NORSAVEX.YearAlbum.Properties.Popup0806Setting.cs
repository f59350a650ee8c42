/*
 * Exposes read-only layout values and image paths for one popup through a single shared,
 * synchronized settings instance. Each getter looks up its value by name in the settings base.
 * That lookup reads the application configuration and falls back to the DefaultSettingValue
 * string, converted to the property's type.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace NORSAVEX.YearAlbum.Properties
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0806Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the type initializes and wrapped by Synchronized, so reads from
        /// several threads go through one instance.
        /// </summary>
        private static Popup0806Setting defaultInstance = (Popup0806Setting)ApplicationSettingsBase.Synchronized(new Popup0806Setting());

        public static Popup0806Setting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0806\\pic_RadioBtn_NoLauout_ImagePath.png")]
        public string pic_RadioBtn_NoLauout_ImagePath { get { return (string)this["pic_RadioBtn_NoLauout_ImagePath"]; } }
        /// <summary>
        /// The default "Top, Left" is parsed into the combined flags AnchorStyles.Top |
        /// AnchorStyles.Left.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_RadioBtnDesignContainer_Anchor { get { return (AnchorStyles)this["pic_RadioBtnDesignContainer_Anchor"]; } }
        /// <summary>
        /// "17, 56" converts to a Point with X 17 and Y 56, the same default as
        /// panel_BgPleaseWait_Location in PopupI002Setting.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point pic_RadioBtnDesignContainer_Location { get { return (Point)this["pic_RadioBtnDesignContainer_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0806\\pic_TxtTitle_ImageFrontPath.png")]
        public string pic_TxtTitle_ImageFrontPath { get { return (string)this["pic_TxtTitle_ImageFrontPath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0806\\pic_TxtTitle_ImageMiddlePath.png")]
        public string pic_TxtTitle_ImageMiddlePath { get { return (string)this["pic_TxtTitle_ImageMiddlePath"]; } }
        /// <summary>
        /// The default "160, 24" becomes a Size with Width 160 and Height 24.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 24")]
        public Size pic_TxtTitle_Size { get { return (Size)this["pic_TxtTitle_Size"]; } }
    }
}
