/*
 * Supplies one screen's fixed layout from application configuration: image file paths, pixel
 * positions and sizes for a header strip, a dotted divider and five side-by-side course columns,
 * plus two fonts and two integer offsets. One synchronized instance is created when the type
 * initializes and handed out through Default. Every property is a getter that looks its own name
 * up in the settings indexer and casts the stored object to the declared type. When configuration
 * supplies no value, the DefaultSettingValue text is converted through the property type's
 * converter, so "4, 56" becomes a Point and "Arial, 9pt" a Font. No property here has a setter, so
 * nothing in this class changes the values.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0303Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized marks the shared instance for use from several threads. The static
        /// initializer runs once, so every caller of Default gets this same object and its loaded
        /// values.
        /// </summary>
        private static PageScreen0303Setting defaultInstance = (PageScreen0303Setting)ApplicationSettingsBase.Synchronized(new PageScreen0303Setting());

        /// <summary>
        /// Returns the shared synchronized instance. An instance made with new
        /// PageScreen0303Setting() would be a separate object that this initializer has not
        /// wrapped.
        /// </summary>
        public static PageScreen0303Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The indexer key must match the property name exactly, because the settings collection is
        /// built from the property names. A mismatch fails when the property is read, not at
        /// compile time. The default is 0, and the getter passes the stored value through with no
        /// range check.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int autoLayoutImageCount_Offset { get { return (int)this["autoLayoutImageCount_Offset"]; } }
        /// <summary>
        /// Image paths are relative strings with backslash separators. They are returned as stored
        /// and are not checked for existence here.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\bg_0303.png")]
        public string bg_0303 { get { return (string)this["bg_0303"]; } }
        /// <summary>
        /// For each element, the five CourseN points step by 200 in x while y stays fixed: here 4,
        /// 204, 404, 604 and 804 at y 56. With bg_0303Size's width of 196, column 1 spans x 4 to
        /// 200 and column 2 starts at 204, which leaves a 4-pixel gap. Column 5 ends at 1000, the
        /// same right edge as the divider and the header labels. Changing one column's point
        /// without the others breaks this even spacing.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("4, 56")]
        public Point bg_0303Course1Point { get { return (Point)this["bg_0303Course1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("204, 56")]
        public Point bg_0303Course2Point { get { return (Point)this["bg_0303Course2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("404, 56")]
        public Point bg_0303Course3Point { get { return (Point)this["bg_0303Course3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("604, 56")]
        public Point bg_0303Course4Point { get { return (Point)this["bg_0303Course4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("804, 56")]
        public Point bg_0303Course5Point { get { return (Point)this["bg_0303Course5Point"]; } }
        /// <summary>
        /// The column background is 494 high, so starting at y 56 its bottom is at 550. The buttons
        /// at y 494 with height 46 end at 540, inside it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("196, 494")]
        public Size bg_0303Size { get { return (Size)this["bg_0303Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\book.png")]
        public string book { get { return (string)this["book"]; } }
        /// <summary>
        /// The book sits 18 pixels right of each column's left edge and 8 below its top (22 - 4 =
        /// 18, 64 - 56 = 8). With bookSize width 160 the book spans 22 to 182, leaving 18 pixels on
        /// the right of the 196-wide column as well, so it is centered.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("22, 64")]
        public Point bookCourse1Point { get { return (Point)this["bookCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("222, 64")]
        public Point bookCourse2Point { get { return (Point)this["bookCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("422, 64")]
        public Point bookCourse3Point { get { return (Point)this["bookCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("622, 64")]
        public Point bookCourse4Point { get { return (Point)this["bookCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("822, 64")]
        public Point bookCourse5Point { get { return (Point)this["bookCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 150")]
        public Size bookSize { get { return (Size)this["bookSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\btn_page_c.png")]
        public string btn_page_c { get { return (string)this["btn_page_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\btn_page_d.png")]
        public string btn_page_d { get { return (string)this["btn_page_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\btn_page_n.png")]
        public string btn_page_n { get { return (string)this["btn_page_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\btn_pageA4_c.png")]
        public string btn_pageA4_c { get { return (string)this["btn_pageA4_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\btn_pageA4_d.png")]
        public string btn_pageA4_d { get { return (string)this["btn_pageA4_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\btn_pageA4_n.png")]
        public string btn_pageA4_n { get { return (string)this["btn_pageA4_n"]; } }
        /// <summary>
        /// Each column has two buttons side by side on y 494: the plain one at x 12 and the A4 one
        /// at x 104 in column 1. With btnSize width 88 the plain button ends at 100 and the A4 one
        /// spans 104 to 192, a 4-pixel gap between them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("104, 494")]
        public Point btnCourse1A4Point { get { return (Point)this["btnCourse1A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 494")]
        public Point btnCourse1Point { get { return (Point)this["btnCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("304, 494")]
        public Point btnCourse2A4Point { get { return (Point)this["btnCourse2A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("212, 494")]
        public Point btnCourse2Point { get { return (Point)this["btnCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("504, 494")]
        public Point btnCourse3A4Point { get { return (Point)this["btnCourse3A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("412, 494")]
        public Point btnCourse3Point { get { return (Point)this["btnCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("704, 494")]
        public Point btnCourse4A4Point { get { return (Point)this["btnCourse4A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("612, 494")]
        public Point btnCourse4Point { get { return (Point)this["btnCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("904, 494")]
        public Point btnCourse5A4Point { get { return (Point)this["btnCourse5A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("812, 494")]
        public Point btnCourse5Point { get { return (Point)this["btnCourse5Point"]; } }
        /// <summary>
        /// One size is shared by both buttons in all five columns. Widths above 92 would make the
        /// two buttons in a column overlap, because 12 + 92 = 104 is where the A4 button starts.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("88, 46")]
        public Size btnSize { get { return (Size)this["btnSize"]; } }
        /// <summary>
        /// In every column the A4 charge point is 42 pixels below its plain counterpart (448 vs
        /// 406), the same offset the price points use (442 vs 400). Charge x is always 48 right of
        /// price x (60 vs 12 in column 1).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 448")]
        public Point chargeCourse1A4Point { get { return (Point)this["chargeCourse1A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 406")]
        public Point chargeCourse1Point { get { return (Point)this["chargeCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("260, 448")]
        public Point chargeCourse2A4Point { get { return (Point)this["chargeCourse2A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("260, 406")]
        public Point chargeCourse2Point { get { return (Point)this["chargeCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("460, 448")]
        public Point chargeCourse3A4Point { get { return (Point)this["chargeCourse3A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("460, 406")]
        public Point chargeCourse3Point { get { return (Point)this["chargeCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("660, 448")]
        public Point chargeCourse4A4Point { get { return (Point)this["chargeCourse4A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("660, 406")]
        public Point chargeCourse4Point { get { return (Point)this["chargeCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("860, 448")]
        public Point chargeCourse5A4Point { get { return (Point)this["chargeCourse5A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("860, 406")]
        public Point chargeCourse5Point { get { return (Point)this["chargeCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\dotline.png")]
        public string dotline { get { return (string)this["dotline"]; } }
        /// <summary>
        /// The divider starts at x 8 and, with dotlineSize 992 wide, ends at 1000. At y 52 with
        /// height 2 it ends at 54, two pixels above the column tops at y 56.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 52")]
        public Point dotlinePoint { get { return (Point)this["dotlinePoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("992, 2")]
        public Size dotlineSize { get { return (Size)this["dotlineSize"]; } }
        /// <summary>
        /// lblMaxSecond sits 26 below lblSecond in each column (254 vs 228); lblSecondSize's height
        /// of 22 leaves a 4-pixel gap between them. Both 160-wide labels span x 20 to 180 in column
        /// 1 and end by y 276, inside the picnumber image at x 12 to 192 and y 222 to 282.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20, 254")]
        public Point lblMaxSecondCourse1Point { get { return (Point)this["lblMaxSecondCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("220, 254")]
        public Point lblMaxSecondCourse2Point { get { return (Point)this["lblMaxSecondCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("420, 254")]
        public Point lblMaxSecondCourse3Point { get { return (Point)this["lblMaxSecondCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("620, 254")]
        public Point lblMaxSecondCourse4Point { get { return (Point)this["lblMaxSecondCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("820, 254")]
        public Point lblMaxSecondCourse5Point { get { return (Point)this["lblMaxSecondCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 22")]
        public Size lblMaxSecondSize { get { return (Size)this["lblMaxSecondSize"]; } }
        /// <summary>
        /// The page label is centered on the book horizontally: 62 + 80/2 = 102, and the book's
        /// center is 22 + 160/2 = 102. Vertically it spans 184 to 224, covering the last 30 pixels
        /// of the book image (64 + 150 = 214) and extending 10 below it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("62, 184")]
        public Point lblPageCourse1Point { get { return (Point)this["lblPageCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("262, 184")]
        public Point lblPageCourse2Point { get { return (Point)this["lblPageCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("462, 184")]
        public Point lblPageCourse3Point { get { return (Point)this["lblPageCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("662, 184")]
        public Point lblPageCourse4Point { get { return (Point)this["lblPageCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("862, 184")]
        public Point lblPageCourse5Point { get { return (Point)this["lblPageCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("80, 40")]
        public Size lblPageSize { get { return (Size)this["lblPageSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("120, 24")]
        public Size lblPriceSize { get { return (Size)this["lblPriceSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20, 228")]
        public Point lblSecondCourse1Point { get { return (Point)this["lblSecondCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("220, 228")]
        public Point lblSecondCourse2Point { get { return (Point)this["lblSecondCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("420, 228")]
        public Point lblSecondCourse3Point { get { return (Point)this["lblSecondCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("620, 228")]
        public Point lblSecondCourse4Point { get { return (Point)this["lblSecondCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("820, 228")]
        public Point lblSecondCourse5Point { get { return (Point)this["lblSecondCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 22")]
        public Size lblSecondSize { get { return (Size)this["lblSecondSize"]; } }
        /// <summary>
        /// Each of the two header labels has its own font setting with the same default, so either
        /// can be changed in configuration without affecting the other.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font lblShowInputImageNumberFont { get { return (Font)this["lblShowInputImageNumberFont"]; } }
        /// <summary>
        /// The two header labels stack at x 620: this one spans y 4 to 24 and the tax label y 28 to
        /// 48. At width 380 both end at x 1000, aligned with the divider. Title and subtitle on the
        /// left end at x 608 (8 + 600), which leaves a 12-pixel gap before these labels.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("620, 4")]
        public Point lblShowInputImageNumberPoint { get { return (Point)this["lblShowInputImageNumberPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("380, 20")]
        public Size lblShowInputImageNumberSize { get { return (Size)this["lblShowInputImageNumberSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font lblShowTaxTextFont { get { return (Font)this["lblShowTaxTextFont"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("620, 28")]
        public Point lblShowTaxTextPoint { get { return (Point)this["lblShowTaxTextPoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("380, 20")]
        public Size lblShowTaxTextSize { get { return (Size)this["lblShowTaxTextSize"]; } }
        /// <summary>
        /// Like autoLayoutImageCount_Offset, this defaults to 0 and the getter applies no range
        /// check, so negative or large configured values reach the caller unchanged.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int maxImageCount_Offset { get { return (int)this["maxImageCount_Offset"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\picnumber.png")]
        public string picnumber { get { return (string)this["picnumber"]; } }
        /// <summary>
        /// The picnumber image is 180 wide from x 12, so it spans 12 to 192 in column 1, 8 pixels
        /// in from each column edge (4 + 8 = 12, 200 - 8 = 192). At y 222 with height 60 it ends at
        /// 282.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 222")]
        public Point picnumberCourse1Point { get { return (Point)this["picnumberCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("212, 222")]
        public Point picnumberCourse2Point { get { return (Point)this["picnumberCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("412, 222")]
        public Point picnumberCourse3Point { get { return (Point)this["picnumberCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("612, 222")]
        public Point picnumberCourse4Point { get { return (Point)this["picnumberCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("812, 222")]
        public Point picnumberCourse5Point { get { return (Point)this["picnumberCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("180, 60")]
        public Size picnumberSize { get { return (Size)this["picnumberSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\price.png")]
        public string price { get { return (string)this["price"]; } }
        /// <summary>
        /// Each column has an A4 price at y 442 and a plain price at y 400. With priceSize height
        /// 36 the plain one ends at 436, 6 pixels above the A4 one, so the two stack without
        /// overlapping. Both use the same 200-pixel column step as every other element.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 442")]
        public Point priceCourse1A4Point { get { return (Point)this["priceCourse1A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 400")]
        public Point priceCourse1Point { get { return (Point)this["priceCourse1Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("212, 442")]
        public Point priceCourse2A4Point { get { return (Point)this["priceCourse2A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("212, 400")]
        public Point priceCourse2Point { get { return (Point)this["priceCourse2Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("412, 442")]
        public Point priceCourse3A4Point { get { return (Point)this["priceCourse3A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("412, 400")]
        public Point priceCourse3Point { get { return (Point)this["priceCourse3Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("612, 442")]
        public Point priceCourse4A4Point { get { return (Point)this["priceCourse4A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("612, 400")]
        public Point priceCourse4Point { get { return (Point)this["priceCourse4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("812, 442")]
        public Point priceCourse5A4Point { get { return (Point)this["priceCourse5A4Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("812, 400")]
        public Point priceCourse5Point { get { return (Point)this["priceCourse5Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("180, 36")]
        public Size priceSize { get { return (Size)this["priceSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\subtitle.png")]
        public string subtitle { get { return (string)this["subtitle"]; } }
        /// <summary>
        /// The header rows sit above the divider at y 52: the title at y 4 with height 24 ends at
        /// 28, and the subtitle at y 30 with height 20 ends at 50.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 30")]
        public Point subtitlePoint { get { return (Point)this["subtitlePoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 20")]
        public Size subtitleSize { get { return (Size)this["subtitleSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0303\\title.png")]
        public string title { get { return (string)this["title"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 4")]
        public Point titlePoint { get { return (Point)this["titlePoint"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 24")]
        public Size titleSize { get { return (Size)this["titleSize"]; } }
    }
}
