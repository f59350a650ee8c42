/*
 * Exposes read-only, application-scoped layout, colour and image values for one popup screen
 * through a single shared instance. Each property reads its value by its own name through the
 * ApplicationSettingsBase indexer. That value comes from the application configuration file when
 * an entry exists; otherwise the DefaultSettingValue text is converted to the property type. There
 * are no setters, so values change only by editing configuration, never at run time. Callers reach
 * everything through Default.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0802Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the type initializes and wrapped by Synchronized. Every caller therefore
        /// shares one instance, and access to its values is serialized across threads.
        /// </summary>
        private static Popup0802Setting defaultInstance = (Popup0802Setting)ApplicationSettingsBase.Synchronized(new Popup0802Setting());

        /// <summary>
        /// The only entry point the screens use; it always returns the same wrapped instance
        /// created above.
        /// </summary>
        public static Popup0802Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The three colour channels are separate ints, each defaulting to 255, with no range check
        /// here. They form one colour only where a caller combines them, so all three must be
        /// edited together.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255")]
        public int backColorB { get { return (int)this["backColorB"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255")]
        public int backColorG { get { return (int)this["backColorG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255")]
        public int backColorR { get { return (int)this["backColorR"]; } }
        /// <summary>
        /// Image paths are relative strings, and nothing here checks that the file exists. The D, G
        /// and U variants of each button are independent keys, so each must be edited on its own.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btn_BackToImgList_DImagePath.png")]
        public string btn_BackToImgList_DImagePath { get { return (string)this["btn_BackToImgList_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btn_BackToImgList_GImagePath.png")]
        public string btn_BackToImgList_GImagePath { get { return (string)this["btn_BackToImgList_GImagePath"]; } }
        /// <summary>
        /// Size and Point defaults are written as "width, height" or "x, y" text and converted to
        /// the property type when read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_BackToImgList_Size { get { return (Size)this["btn_BackToImgList_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btn_BackToImgList_UImagePath.png")]
        public string btn_BackToImgList_UImagePath { get { return (string)this["btn_BackToImgList_UImagePath"]; } }
        /// <summary>
        /// "Top, Left" is converted to a combined AnchorStyles flag value, so further flags can be
        /// added in configuration with the same comma form.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnNext_Anchor { get { return (AnchorStyles)this["btnNext_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btnNext_DImagePath.png")]
        public string btnNext_DImagePath { get { return (string)this["btnNext_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btnNext_GImagePath.png")]
        public string btnNext_GImagePath { get { return (string)this["btnNext_GImagePath"]; } }
        /// <summary>
        /// Previous sits at x 17 and is 40 wide, so it ends at x 57. Next at x 63 therefore leaves
        /// a 6-pixel gap, and both share y 56 and a 40x40 size. Keeping the pair aligned in a row
        /// means adjusting both buttons' values.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("63, 56")]
        public Point btnNext_Location { get { return (Point)this["btnNext_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btnNext_Size { get { return (Size)this["btnNext_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btnNext_UImagePath.png")]
        public string btnNext_UImagePath { get { return (string)this["btnNext_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnPrevious_Anchor { get { return (AnchorStyles)this["btnPrevious_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btnPrevious_DImagePath.png")]
        public string btnPrevious_DImagePath { get { return (string)this["btnPrevious_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btnPrevious_GImagePath.png")]
        public string btnPrevious_GImagePath { get { return (string)this["btnPrevious_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point btnPrevious_Location { get { return (Point)this["btnPrevious_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btnPrevious_Size { get { return (Size)this["btnPrevious_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\btnPrevious_UImagePath.png")]
        public string btnPrevious_UImagePath { get { return (string)this["btnPrevious_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0802\\ico_Check_ImagePath.png")]
        public string ico_Check_ImagePath { get { return (string)this["ico_Check_ImagePath"]; } }
        /// <summary>
        /// The indexer key repeats the property name exactly, and lookup is by that string.
        /// Renaming the property without also changing the key, or the reverse, breaks the read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("120, 120")]
        public Size ThumbnailBxoSizeOffset { get { return (Size)this["ThumbnailBxoSizeOffset"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles thumbnailSelectorAnchor { get { return (AnchorStyles)this["thumbnailSelectorAnchor"]; } }
        /// <summary>
        /// The selector defaults to 635x540 and its thumbnail to 504x343. The thumbnail default is
        /// therefore 131 pixels narrower and 197 shorter than the selector.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("635, 540")]
        public Size thumbnailSelectorInitialSize { get { return (Size)this["thumbnailSelectorInitialSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("504, 343")]
        public Size thumbnailSelectorInitialThumbnailSize { get { return (Size)this["thumbnailSelectorInitialThumbnailSize"]; } }
        /// <summary>
        /// thumbSelectorLeft 17 and thumbSelectorTop 60 are plain ints, not a Point setting, so
        /// each is configured and read independently.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17")]
        public int thumbSelectorLeft { get { return (int)this["thumbSelectorLeft"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60")]
        public int thumbSelectorTop { get { return (int)this["thumbSelectorTop"]; } }
    }
}
