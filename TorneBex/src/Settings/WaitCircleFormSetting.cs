/*
 * Read-only settings for a waiting animation: its frame images, size, anchoring and an interval
 * value, read from the application configuration through one shared, synchronised Default
 * instance.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TorneBex
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class WaitCircleFormSetting : ApplicationSettingsBase
    {
        private static WaitCircleFormSetting defaultInstance = (WaitCircleFormSetting)ApplicationSettingsBase.Synchronized(new WaitCircleFormSetting());

        public static WaitCircleFormSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Placeholder\\blank.png")]
        public string waitCircle4CartEntry_BgImage { get { return (string)this["waitCircle4CartEntry_BgImage"]; } }
        /// <summary>
        /// The default string "Top, Left" is parsed as the combination of those two AnchorStyles
        /// flags.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles waitCircle_Anchor { get { return (AnchorStyles)this["waitCircle_Anchor"]; } }
        /// <summary>
        /// The default is an XML-serialised string array that the settings base deserialises into a
        /// StringCollection; it holds one path, so by default the collection has exactly one entry.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>TorneBex\\0\\Image\\Placeholder\\blank.png</string>\r\n</ArrayOfString>")]
        public StringCollection waitCircle_ImagePaths { get { return (StringCollection)this["waitCircle_ImagePaths"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("100")]
        public int waitCircle_Interval { get { return (int)this["waitCircle_Interval"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("64, 64")]
        public Size waitCircle_Size { get { return (Size)this["waitCircle_Size"]; } }
    }
}
