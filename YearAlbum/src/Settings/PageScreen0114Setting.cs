/*
 * Supplies only string paths and integer colour parts for a screen with cart, top, read and update
 * buttons, so it imports nothing from System.Drawing. Defaults are spread over three folders:
 * PageScreen0112 for the cart images, PageScreen0114 for this screen's own buttons, and AlbumBox
 * for the label and shadows. Every getter reads by key from the one synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0114Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once at type initialization and wrapped by Synchronized; this is the shared
        /// instance returned by every call to Default.
        /// </summary>
        private static PageScreen0114Setting defaultInstance = (PageScreen0114Setting)ApplicationSettingsBase.Synchronized(new PageScreen0114Setting());

        public static PageScreen0114Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The cart image defaults point into the PageScreen0112 folder, not this class's
        /// PageScreen0114 folder, so replacing files there changes what these keys name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_cart_c.png")]
        public string btn_goToCart_CImagePath { get { return (string)this["btn_goToCart_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_cart_d.png")]
        public string btn_goToCart_DImagePath { get { return (string)this["btn_goToCart_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_cart_n.png")]
        public string btn_goToCart_NImagePath { get { return (string)this["btn_goToCart_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_top_c.png")]
        public string btn_goToTop_CImagePath { get { return (string)this["btn_goToTop_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_top_d.png")]
        public string btn_goToTop_DImagePath { get { return (string)this["btn_goToTop_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_top_n.png")]
        public string btn_goToTop_NImagePath { get { return (string)this["btn_goToTop_NImagePath"]; } }
        /// <summary>
        /// The read button has only _c and _n paths, with no _d entry like the other buttons here.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_read_c.png")]
        public string btn_read_CImagePath { get { return (string)this["btn_read_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_read_n.png")]
        public string btn_read_NImagePath { get { return (string)this["btn_read_NImagePath"]; } }
        /// <summary>
        /// The key names say updating while the default files say update. Callers and configuration
        /// use the key, and the file name appears only in the default string.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_update_c.png")]
        public string btn_updating_CImagePath { get { return (string)this["btn_updating_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_update_d.png")]
        public string btn_updating_DImagePath { get { return (string)this["btn_updating_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\btn_update_n.png")]
        public string btn_updating_NImagePath { get { return (string)this["btn_updating_NImagePath"]; } }
        /// <summary>
        /// These carry the same 0 defaults as the PageScreen0113Setting keys of the same names.
        /// Each settings class reads its own group, though, so changing one does not change the
        /// other.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int label_Font_Color_B { get { return (int)this["label_Font_Color_B"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int label_Font_Color_G { get { return (int)this["label_Font_Color_G"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int label_Font_Color_R { get { return (int)this["label_Font_Color_R"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_label.png")]
        public string pic_Album_Label { get { return (string)this["pic_Album_Label"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0114\\txt_order_label.png")]
        public string pic_orderLabel { get { return (string)this["pic_orderLabel"]; } }
        /// <summary>
        /// Both shadows default to bg_shadow.png in the AlbumBox folder, the same file
        /// PageScreen0113Setting uses for its shadow keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_shadow.png")]
        public string pic_Shadow_Lower { get { return (string)this["pic_Shadow_Lower"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_shadow.png")]
        public string pic_Shadow_Upper { get { return (string)this["pic_Shadow_Upper"]; } }
    }
}
