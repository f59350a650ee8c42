/*
 * Supplies the image paths for the left, middle and right background pieces, and all three default
 * to one blank placeholder relative path. Each getter reads through the string indexer of
 * ApplicationSettingsBase, so the key must stay identical to the property name. Callers reach the
 * one shared instance through Default.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class BaseEditControlPanelSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance, so reads from several threads are serialized.
        /// </summary>
        private static BaseEditControlPanelSetting defaultInstance = (BaseEditControlPanelSetting)ApplicationSettingsBase.Synchronized(new BaseEditControlPanelSetting());

        public static BaseEditControlPanelSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LeftImagePath { get { return (string)this["bg_LeftImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_middleImagePath { get { return (string)this["bg_middleImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_RightImagePath { get { return (string)this["bg_RightImagePath"]; } }
    }
}
