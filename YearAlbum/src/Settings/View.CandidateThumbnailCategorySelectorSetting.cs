/*
 * Holds the fixed layout of a selector strip: its position, size and anchoring, two paging buttons
 * with three images each, icon and page-marker image paths, and bare x coordinates for text
 * pieces. Every value is application-scoped, so it is read from the configuration section named
 * after this class or, when no entry exists there, from the DefaultSettingValue string converted
 * to the property's type. Callers reach the values only through Default, and nothing here writes
 * back.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class CandidateThumbnailCategorySelectorSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// One instance for the whole process, made thread-safe by Synchronized; the cast gives
        /// callers the typed properties below.
        /// </summary>
        private static CandidateThumbnailCategorySelectorSetting defaultInstance = (CandidateThumbnailCategorySelectorSetting)ApplicationSettingsBase.Synchronized(new CandidateThumbnailCategorySelectorSetting());

        public static CandidateThumbnailCategorySelectorSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Paths are relative, with backslash separators and no root, so the file they reach
        /// depends on the directory the reading code resolves them against; only the string is
        /// returned, and nothing here checks that the file exists.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\AddImageBitMapFilePath.png")]
        public string AddImageBitMapFilePath { get { return (string)this["AddImageBitMapFilePath"]; } }
        /// <summary>
        /// "Top, Left" parses to AnchorStyles.Top | AnchorStyles.Left, so a control given this
        /// value keeps its top-left offset and its size when its parent resizes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles Anchor { get { return (AnchorStyles)this["Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\BookMarkIconNonSelectiveImageFilePath.png")]
        public string BookMarkIconNonSelectiveImageFilePath { get { return (string)this["BookMarkIconNonSelectiveImageFilePath"]; } }
        /// <summary>
        /// The Selective and NonSelective bookmark icons are separate settings, so overriding one
        /// image in configuration leaves the other at its default.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\BookMarkIconSelectiveImageFilePath.png")]
        public string BookMarkIconSelectiveImageFilePath { get { return (string)this["BookMarkIconSelectiveImageFilePath"]; } }
        /// <summary>
        /// In ascending order the default x values are 40 (page_X_Point), 73, 97 (hyphen_X_Point)
        /// and 111, leaving 24 between the first text and the hyphen and 14 between the hyphen and
        /// the second text.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("73")]
        public int first_Txt_X_Point { get { return (int)this["first_Txt_X_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("97")]
        public int hyphen_X_Point { get { return (int)this["hyphen_X_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\HyphenIconImageFilePath.png")]
        public string HyphenIconImageFilePath { get { return (string)this["HyphenIconImageFilePath"]; } }
        /// <summary>
        /// With Size 984, 64 the strip covers x 0 to 984 and y 61 to 125; 125 is where
        /// CandidateThumbnailSetting.Panel_Location begins.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 61")]
        public Point Location { get { return (Point)this["Location"]; } }
        /// <summary>
        /// next_ImagePath_c, _d and _n share one file stem and differ only in the suffix letter;
        /// which one is shown is decided by the code that reads them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\next_ImagePath_c.png")]
        public string next_ImagePath_c { get { return (string)this["next_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\next_ImagePath_d.png")]
        public string next_ImagePath_d { get { return (string)this["next_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\next_ImagePath_n.png")]
        public string next_ImagePath_n { get { return (string)this["next_ImagePath_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles next_sBtn_Anchor { get { return (AnchorStyles)this["next_sBtn_Anchor"]; } }
        /// <summary>
        /// Worked layout: the next button at x 848 with sBtn_Size width 136 ends at 984, exactly
        /// the strip width in Size, and its bottom edge is at 8 + 46 = 54, inside the strip height
        /// of 64.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("848, 8")]
        public Point next_sBtn_Location { get { return (Point)this["next_sBtn_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\NotDateImageBitMapFilePath.png")]
        public string NotDateImageBitMapFilePath { get { return (string)this["NotDateImageBitMapFilePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40")]
        public int page_X_Point { get { return (int)this["page_X_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\PageImageBitMapFilePath.png")]
        public string PageImageBitMapFilePath { get { return (string)this["PageImageBitMapFilePath"]; } }
        /// <summary>
        /// The key inside this[...] must match the property name letter for letter, as with
        /// plainBtnBaseSelectivePath and plainBtnBtnNonSelectivePath; a mismatch fails only when
        /// the getter runs.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\plainBtnBaseSelectivePath.png")]
        public string plainBtnBaseSelectivePath { get { return (string)this["plainBtnBaseSelectivePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\plainBtnBtnNonSelectivePath.png")]
        public string plainBtnBtnNonSelectivePath { get { return (string)this["plainBtnBtnNonSelectivePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\prev_ImagePath_c.png")]
        public string prev_ImagePath_c { get { return (string)this["prev_ImagePath_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\prev_ImagePath_d.png")]
        public string prev_ImagePath_d { get { return (string)this["prev_ImagePath_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\CandidateThumbnailCategorySelector\\prev_ImagePath_n.png")]
        public string prev_ImagePath_n { get { return (string)this["prev_ImagePath_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles prev_sBtn_Anchor { get { return (AnchorStyles)this["prev_sBtn_Anchor"]; } }
        /// <summary>
        /// With the defaults, the previous button spans x 150 to 286 and the next button spans 848
        /// to 984, so the two do not overlap.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("150, 8")]
        public Point prev_sBtn_Location { get { return (Point)this["prev_sBtn_Location"]; } }
        /// <summary>
        /// One size shared by both paging buttons. Setting it to 150, 46, for example, moves the
        /// next button's right edge to 848 + 150 = 998, past the 984 strip width.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size sBtn_Size { get { return (Size)this["sBtn_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("111")]
        public int second_Txt_X_Point { get { return (int)this["second_Txt_X_Point"]; } }
        /// <summary>
        /// Changing the strip width without moving next_sBtn_Location leaves the next button at x
        /// 848, no longer flush with the right edge.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("984, 64")]
        public Size Size { get { return (Size)this["Size"]; } }
    }
}
