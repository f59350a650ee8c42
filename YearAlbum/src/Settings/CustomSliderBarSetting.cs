/*
 * Holds the slider bar background path and three slider button image paths, and all four default
 * to the same blank placeholder. The values are application-scoped, so there are no setters and
 * nothing here changes them at run time. A missing configuration entry falls back to the
 * DefaultSettingValue text.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class CustomSliderBarSetting : ApplicationSettingsBase
    {
        private static CustomSliderBarSetting defaultInstance = (CustomSliderBarSetting)ApplicationSettingsBase.Synchronized(new CustomSliderBarSetting());

        public static CustomSliderBarSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The indexer key must match the property name exactly, because a mismatched key throws
        /// SettingsPropertyNotFoundException on the first read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SliderBar { get { return (string)this["bg_SliderBar"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Slider_DImagePath { get { return (string)this["btn_Slider_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Slider_GImagePath { get { return (string)this["btn_Slider_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Slider_UImagePath { get { return (string)this["btn_Slider_UImagePath"]; } }
    }
}
