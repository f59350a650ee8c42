/*
 * Supplies the page list grid with its fixed layout values and three image paths: anchor,
 * background colour, location, sizes, item margins, page offsets and scrollbar placement. Every
 * value is read by property name through the ApplicationSettingsBase indexer on the shared Default
 * instance. A value comes from the application config when the config has an entry for it;
 * otherwise the DefaultSettingValue string is converted to the property's type on first read.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.Setting_File
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageListMatrixViewSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the class is first used and wrapped by Synchronized, so every thread
        /// reads one shared, locked instance.
        /// </summary>
        private static PageListMatrixViewSetting defaultInstance = (PageListMatrixViewSetting)ApplicationSettingsBase.Synchronized(new PageListMatrixViewSetting());

        public static PageListMatrixViewSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// "Top, Left" converts to AnchorStyles.Top | AnchorStyles.Left. The key passed to the
        /// indexer must match the property name exactly, or the lookup throws
        /// SettingsPropertyNotFoundException.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Anchor { get { return (AnchorStyles)this["Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("White")]
        public Color BackColor { get { return (Color)this["BackColor"]; } }
        /// <summary>
        /// Cover_End, Cover_Open and Inner_Page all default to one placeholder path, so with no
        /// config entries all three return the same string.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string Cover_End { get { return (string)this["Cover_End"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string Cover_Open { get { return (string)this["Cover_Open"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string Inner_Page { get { return (string)this["Inner_Page"]; } }
        /// <summary>
        /// Both margins default to 8. With the 143 by 197 Page_Item_Size, one item plus one margin
        /// spans 151 by 205.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int Item_hMargin { get { return (int)this["Item_hMargin"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int Item_vMargin { get { return (int)this["Item_vMargin"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 0")]
        public Point Location { get { return (Point)this["Location"]; } }
        /// <summary>
        /// The left and page-number offsets default to 0, while the right offset defaults to 80.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int Offset_PageLX { get { return (int)this["Offset_PageLX"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int Offset_PageNumber { get { return (int)this["Offset_PageNumber"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("80")]
        public int Offset_PageRX { get { return (int)this["Offset_PageRX"]; } }
        /// <summary>
        /// Equals the bg_thumbBoxSimpleSize default in ThumbnailBoxRecoverDeletedSetting, but the
        /// two are separate keys, so editing one leaves the other unchanged.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("143, 197")]
        public Size Page_Item_Size { get { return (Size)this["Page_Item_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("900, 551")]
        public Size Panel_Size { get { return (Size)this["Panel_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Scrollbar_Anchor { get { return (AnchorStyles)this["Scrollbar_Anchor"]; } }
        /// <summary>
        /// The defaults line up as follows. The scrollbar starts at x 840, which is the Size width,
        /// and 840 + 60 gives 900, the Panel_Size width. Its 547 height lies between Size's 544 and
        /// Panel_Size's 551.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("840, 0")]
        public Point Scrollbar_Location { get { return (Point)this["Scrollbar_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 547")]
        public Size Scrollbar_Size { get { return (Size)this["Scrollbar_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("840, 544")]
        public Size Size { get { return (Size)this["Size"]; } }
    }
}
