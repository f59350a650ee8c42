/*
 * Holds the fixed layout and look of one screen: pixel sizes and positions of images, text boxes
 * and panels, plus fonts, colors, anchoring and relative image paths. Each value is a read-only
 * property on one shared instance reached through Default. Every getter reads the base class's
 * settings store with a string key equal to its own property name, then casts the stored object to
 * the declared type. All properties are application-scoped, so the application's configuration
 * file can replace the default written in each attribute, but no code here changes a value at run
 * time.
 */
namespace YearAlbum
{
    #region "settings"

    /// <summary>
    /// Sealed and internal, so no subclass can add or override settings and only code in this
    /// assembly can read them. ApplicationSettingsBase supplies the string indexer that every
    /// getter below uses, and it turns each DefaultSettingValue text into a typed object.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class PageScreen0133Setting : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// Built once, when the type is first used. It is wrapped by Synchronized so reads from
        /// several threads go through one lock-guarded instance. The cast is required because
        /// Synchronized returns the base SettingsBase type. Assigning a plain new instance here
        /// would lose that locking for every caller.
        /// </summary>
        private static PageScreen0133Setting defaultInstance = ((PageScreen0133Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PageScreen0133Setting())));

        /// <summary>
        /// The declared entry point for all reads. A caller could construct its own instance
        /// through the implicit constructor, but that instance would skip the synchronized wrapper,
        /// so going through Default keeps every caller on the same object.
        /// </summary>
        public static PageScreen0133Setting Default
        {
            get
            {
                // The field initializer always assigns this field before the first access, so it
                // is never null.
                return defaultInstance;
            }
        }

        /// <summary>
        /// Size defaults are written as "width, height" and parsed into a System.Drawing.Size, so
        /// "948, 34" gives Width 948 and Height 34. At 948 px wide the header fits inside the 1024
        /// px width used for the form and panels further down, leaving 76 px spare.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("948, 34")]
        public global::System.Drawing.Size img_HeaderTitle_Size
        {
            get
            {
                // The indexer key must match the property name exactly. If the property is renamed
                // without renaming this string and the matching configuration entry, the indexer
                // throws for the unknown key instead of returning a default. The cast unboxes the
                // stored Size.
                return ((global::System.Drawing.Size)(this["img_HeaderTitle_Size"]));
            }
        }

        /// <summary>
        /// The welcome image is 500 by 506. Its location is (0, 0), so it covers the top-left area
        /// and reaches to x 500 and y 506.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500, 506")]
        public global::System.Drawing.Size img_Welcome_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["img_Welcome_Size"]));
            }
        }

        /// <summary>
        /// Its location further down is (523, 13). That puts the right edge at 523 + 423 = 946 and
        /// the bottom at 13 + 259 = 272, inside a 1024 by 622 area.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("423, 259")]
        public global::System.Drawing.Size img_Photobook_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["img_Photobook_Size"]));
            }
        }

        /// <summary>
        /// Paired with the location (191, 395), this gives a right edge of 191 + 642 = 833 and a
        /// bottom of 395 + 210 = 605. That is 17 px above the 622 px height shared by the form and
        /// panels, so changing either value can push the image past that edge.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("642, 210")]
        public global::System.Drawing.Size img_Price_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["img_Price_Size"]));
            }
        }

        /// <summary>
        /// Point defaults are written as "x, y" relative to the parent control. Here x 523 starts
        /// the image 23 px to the right of where the 500 px wide welcome image ends.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("523, 13")]
        public global::System.Drawing.Point img_Photobook_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["img_Photobook_Location"]));
            }
        }

        /// <summary>
        /// y 395 puts this image below the photobook image, whose bottom is at 272.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("191, 395")]
        public global::System.Drawing.Point img_Price_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["img_Price_Location"]));
            }
        }

        /// <summary>
        /// (0, 0) is the top-left corner of whatever control the caller places it in.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point img_Welcome_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["img_Welcome_Location"]));
            }
        }

        /// <summary>
        /// The text-box positions form a grid. The groups tagged 16, 24 and 48 share the x columns
        /// 17, 126, 198 and 505 and differ only in y: 83, 123 and 163. Each group therefore sits 40
        /// px below the one before it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17, 83")]
        public global::System.Drawing.Point txt_16PageCount_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_16PageCount_Location"]));
            }
        }

        /// <summary>
        /// Column x 126. With the 63 px width given further down, this box spans x 126 to 189.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("126, 83")]
        public global::System.Drawing.Point txt_16ImageCountFrom_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_16ImageCountFrom_Location"]));
            }
        }

        /// <summary>
        /// Column x 198. With a 63 px width it spans x 198 to 261, leaving a 9 px gap after the box
        /// at 126.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 83")]
        public global::System.Drawing.Point txt_16ImageCountTo_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_16ImageCountTo_Location"]));
            }
        }

        /// <summary>
        /// Column x 505. With an 87 px width it spans x 505 to 592, which makes it the widest box
        /// in each group.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("505, 83")]
        public global::System.Drawing.Point txt_16PriceFrom_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_16PriceFrom_Location"]));
            }
        }

        /// <summary>
        /// Same columns as the 16 group, with y 123 = 83 + 40.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17, 123")]
        public global::System.Drawing.Point txt_24PageCount_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_24PageCount_Location"]));
            }
        }

        /// <summary>
        /// Column x 126 at y 123, matching the layout of the 16 group one step lower.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("126, 123")]
        public global::System.Drawing.Point txt_24ImageCountFrom_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_24ImageCountFrom_Location"]));
            }
        }

        /// <summary>
        /// Column x 198 at y 123.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 123")]
        public global::System.Drawing.Point txt_24ImageCountTo_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_24ImageCountTo_Location"]));
            }
        }

        /// <summary>
        /// Column x 505 at y 123.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("505, 123")]
        public global::System.Drawing.Point txt_24PriceFrom_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_24PriceFrom_Location"]));
            }
        }

        /// <summary>
        /// Same columns again, with y 163 = 123 + 40. This is the third and lowest group of the
        /// grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17, 163")]
        public global::System.Drawing.Point txt_48PageCount_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_48PageCount_Location"]));
            }
        }

        /// <summary>
        /// Column x 126 at y 163.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("126, 163")]
        public global::System.Drawing.Point txt_48ImageCountFrom_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_48ImageCountFrom_Location"]));
            }
        }

        /// <summary>
        /// Column x 198 at y 163.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 163")]
        public global::System.Drawing.Point txt_48ImageCountTo_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_48ImageCountTo_Location"]));
            }
        }

        /// <summary>
        /// Column x 505 at y 163.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("505, 163")]
        public global::System.Drawing.Point txt_48PriceFrom_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_48PriceFrom_Location"]));
            }
        }

        /// <summary>
        /// Every grid text box is 33 px tall. With groups 40 px apart, the top box ends at y 83 +
        /// 33 = 116, leaving 7 px before the next group starts at 123.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_16ImageCountFrom_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_16ImageCountFrom_Size"]));
            }
        }

        /// <summary>
        /// Same 63 by 33 as the From box, so the two count columns line up in width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_16ImageCountTo_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_16ImageCountTo_Size"]));
            }
        }

        /// <summary>
        /// The page-count column is 47 wide: from x 17 it ends at 64, well before the next column
        /// at 126.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 33")]
        public global::System.Drawing.Size txt_16PageCount_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_16PageCount_Size"]));
            }
        }

        /// <summary>
        /// The price column is 87 wide, 24 px wider than the count columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("87, 33")]
        public global::System.Drawing.Size txt_16PriceFrom_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_16PriceFrom_Size"]));
            }
        }

        /// <summary>
        /// Sizes repeat per group. The 24 group uses the same 63 by 33 as the 16 group, so each
        /// value must be changed in every group to keep the columns even.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_24ImageCountFrom_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_24ImageCountFrom_Size"]));
            }
        }

        /// <summary>
        /// 63 by 33, as in the other groups.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_24ImageCountTo_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_24ImageCountTo_Size"]));
            }
        }

        /// <summary>
        /// 47 by 33, as in the other groups.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 33")]
        public global::System.Drawing.Size txt_24PageCount_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_24PageCount_Size"]));
            }
        }

        /// <summary>
        /// 87 by 33, as in the other groups.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("87, 33")]
        public global::System.Drawing.Size txt_24PriceFrom_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_24PriceFrom_Size"]));
            }
        }

        /// <summary>
        /// The 48 group repeats the same four sizes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_48ImageCountFrom_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_48ImageCountFrom_Size"]));
            }
        }

        /// <summary>
        /// 63 by 33.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("63, 33")]
        public global::System.Drawing.Size txt_48ImageCountTo_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_48ImageCountTo_Size"]));
            }
        }

        /// <summary>
        /// 47 by 33.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 33")]
        public global::System.Drawing.Size txt_48PageCount_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_48PageCount_Size"]));
            }
        }

        /// <summary>
        /// 87 by 33, the last of the twelve grid text-box sizes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("87, 33")]
        public global::System.Drawing.Size txt_48PriceFrom_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_48PriceFrom_Size"]));
            }
        }

        /// <summary>
        /// Three smaller text positions sit near the top on one line. Page1 is at (213, 42), and
        /// the other two are at y 43, one pixel lower.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("213, 42")]
        public global::System.Drawing.Point txt_AddonPage1_Loction
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_AddonPage1_Loction"]));
            }
        }

        /// <summary>
        /// 22 by 24, so from x 213 this box ends at x 235 and y 66.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("22, 24")]
        public global::System.Drawing.Size txt_AddonPage1_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_AddonPage1_Size"]));
            }
        }

        /// <summary>
        /// x 533 is to the right of the price box, which from x 458 with width 43 ends at 501.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("533, 43")]
        public global::System.Drawing.Point txt_AddonPage2_Loction
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_AddonPage2_Loction"]));
            }
        }

        /// <summary>
        /// 21 by 22, so this box spans x 533 to 554.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("21, 22")]
        public global::System.Drawing.Size txt_AddonPage2_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_AddonPage2_Size"]));
            }
        }

        /// <summary>
        /// x 458 puts this between the two page boxes: it starts after page1 ends at 235 and ends
        /// at 501, before page2 at 533.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("458, 43")]
        public global::System.Drawing.Point txt_AddonPrice_Loction
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_AddonPrice_Loction"]));
            }
        }

        /// <summary>
        /// 43 by 22, about twice as wide as either page box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("43, 22")]
        public global::System.Drawing.Size txt_AddonPrice_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_AddonPrice_Size"]));
            }
        }

        /// <summary>
        /// The form, the screen panel and the background container all default to 1024 by 622. Each
        /// is its own setting, so an override for one does not change the others.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 622")]
        public global::System.Drawing.Size frm_Screen_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["frm_Screen_Size"]));
            }
        }

        /// <summary>
        /// Same 1024 by 622 as the form size above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 622")]
        public global::System.Drawing.Size pnl_ScreenPanel_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["pnl_ScreenPanel_Size"]));
            }
        }

        /// <summary>
        /// At (0, 0) with the same size as the form, the panel covers the full 1024 by 622 area.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point pnl_ScreenPanel_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["pnl_ScreenPanel_Location"]));
            }
        }

        /// <summary>
        /// Enum defaults are parsed by name, so "None" becomes AnchorStyles.None and no edge flag
        /// is set. A combined value in configuration would use the enum's comma-separated form,
        /// such as "Top, Left".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles pnl_ScreenPanel_Anchor
        {
            get
            {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pnl_ScreenPanel_Anchor"]));
            }
        }

        /// <summary>
        /// Also AnchorStyles.None, the same as the screen panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.AnchorStyles pnl_BgContainer_Anchor
        {
            get
            {
                return ((global::System.Windows.Forms.AnchorStyles)(this["pnl_BgContainer_Anchor"]));
            }
        }

        /// <summary>
        /// (0, 0), the same origin as the screen panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point pnl_BgContainer_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["pnl_BgContainer_Location"]));
            }
        }

        /// <summary>
        /// 1024 by 622, so by default the container matches the screen panel exactly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 622")]
        public global::System.Drawing.Size pnl_BgContainer_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["pnl_BgContainer_Size"]));
            }
        }

        /// <summary>
        /// The full 1024 px width and 390 px of the height. On a 622 px tall screen that leaves 232
        /// px.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 390")]
        public global::System.Drawing.Size img_Detail_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["img_Detail_Size"]));
            }
        }

        /// <summary>
        /// Font defaults are parsed from "name, size, style=..." text. This one yields Arial at
        /// 21.75 points with Bold style.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 21.75pt, style=Bold")]
        public global::System.Drawing.Font font22_5pt
        {
            get
            {
                return ((global::System.Drawing.Font)(this["font22_5pt"]));
            }
        }

        /// <summary>
        /// Color defaults written as three numbers are read as red, green and blue, here R 39, G
        /// 115, B 18 at full opacity. The property name only repeats the default; an override in
        /// configuration would change the color without changing the name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("39, 115, 18")]
        public global::System.Drawing.Color color39_115_18
        {
            get
            {
                return ((global::System.Drawing.Color)(this["color39_115_18"]));
            }
        }

        /// <summary>
        /// R 255, G 116, B 0, read the same way. The name repeats only the default, as above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 116, 0")]
        public global::System.Drawing.Color color255_116_0
        {
            get
            {
                return ((global::System.Drawing.Color)(this["color255_116_0"]));
            }
        }

        /// <summary>
        /// Arial, 15 points, Bold.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 15pt, style=Bold")]
        public global::System.Drawing.Font font15pt
        {
            get
            {
                return ((global::System.Drawing.Font)(this["font15pt"]));
            }
        }

        /// <summary>
        /// All three components are 42, which gives a dark grey with no tint.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("42, 42, 42")]
        public global::System.Drawing.Color color42_42_42
        {
            get
            {
                return ((global::System.Drawing.Color)(this["color42_42_42"]));
            }
        }

        /// <summary>
        /// (198, 83) is the same point as the 16 group's ImageCountTo location. A control placed
        /// here therefore takes that column and row instead of the 126 column used by the plain
        /// From setting.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 83")]
        public global::System.Drawing.Point txt_16ImageCountFrom_one_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_16ImageCountFrom_one_Location"]));
            }
        }

        /// <summary>
        /// Image paths are stored as relative strings with backslash separators. If a path is
        /// passed unchanged to file APIs, it resolves against the process's current working
        /// directory. This default text is identical to bg_sky further down.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_sky.jpg")]
        public string bg_ImagePath
        {
            get
            {
                return ((string)(this["bg_ImagePath"]));
            }
        }

        /// <summary>
        /// Same folder as every image path in this class; only the file name differs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_birdball.png")]
        public string img_Welcome_ImagePath
        {
            get
            {
                return ((string)(this["img_Welcome_ImagePath"]));
            }
        }

        /// <summary>
        /// Relative path for the photobook image, whose size and location are defined above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_photobook.png")]
        public string img_Photobook_ImagePath
        {
            get
            {
                return ((string)(this["img_Photobook_ImagePath"]));
            }
        }

        /// <summary>
        /// The Price and NoPrice images come as three pairs: plain, with an "_one" suffix and with
        /// a "_cal" suffix. All six live in the same folder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pagePrice.png")]
        public string img_Price_ImagePath
        {
            get
            {
                return ((string)(this["img_Price_ImagePath"]));
            }
        }

        /// <summary>
        /// Counterpart of img_Price_ImagePath in the plain pair.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pageNoPrice.png")]
        public string img_NoPrice_ImagePath
        {
            get
            {
                return ((string)(this["img_NoPrice_ImagePath"]));
            }
        }

        /// <summary>
        /// Relative path for the detail image, sized 1024 by 390 above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pdDetail.png")]
        public string img_Detail_ImagePath
        {
            get
            {
                return ((string)(this["img_Detail_ImagePath"]));
            }
        }

        /// <summary>
        /// Pair with the "_one" suffix, no-price side.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pageNoPrice_one.png")]
        public string img_NoPrice_One_ImagePath
        {
            get
            {
                return ((string)(this["img_NoPrice_One_ImagePath"]));
            }
        }

        /// <summary>
        /// Pair with the "_one" suffix, price side.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pagePrice_one.png")]
        public string img_Price_One_ImagePath
        {
            get
            {
                return ((string)(this["img_Price_One_ImagePath"]));
            }
        }

        /// <summary>
        /// Pair with the "_cal" suffix, no-price side.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pageNoPrice_cal.png")]
        public string img_NoPrice_Cal_ImagePath
        {
            get
            {
                return ((string)(this["img_NoPrice_Cal_ImagePath"]));
            }
        }

        /// <summary>
        /// Pair with the "_cal" suffix, price side.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_pagePrice_cal.png")]
        public string img_Price_Cal_ImagePath
        {
            get
            {
                return ((string)(this["img_Price_Cal_ImagePath"]));
            }
        }

        /// <summary>
        /// A second set of background and text-image values follows: bg_img and txt_img, each with
        /// its own size and point.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_0133.png")]
        public string bg_img
        {
            get
            {
                return ((string)(this["bg_img"]));
            }
        }

        /// <summary>
        /// Text image placed at txt_point with txt_size below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\txt_0133_step.png")]
        public string txt_img
        {
            get
            {
                return ((string)(this["txt_img"]));
            }
        }

        /// <summary>
        /// 1034 px is 10 px wider than the 1024 width of the form and panels. At bg_point (0, 0),
        /// the last 10 px fall outside that width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1034, 366")]
        public global::System.Drawing.Size bg_size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["bg_size"]));
            }
        }

        /// <summary>
        /// From txt_point (188, 366) this text image reaches x 188 + 648 = 836 and y 366 + 222 =
        /// 588, inside 1024 by 622.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("648, 222")]
        public global::System.Drawing.Size txt_size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["txt_size"]));
            }
        }

        /// <summary>
        /// (0, 0), the top-left corner of the parent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point bg_point
        {
            get
            {
                return ((global::System.Drawing.Point)(this["bg_point"]));
            }
        }

        /// <summary>
        /// y 366 equals the 366 px height in bg_size, so the top of the text image lines up with
        /// the bottom edge of the background image at bg_point.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("188, 366")]
        public global::System.Drawing.Point txt_point
        {
            get
            {
                return ((global::System.Drawing.Point)(this["txt_point"]));
            }
        }

        /// <summary>
        /// Same default text as bg_ImagePath. The two are separate settings, so an override of one
        /// does not change the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\bg_sky.jpg")]
        public string bg_sky
        {
            get
            {
                return ((string)(this["bg_sky"]));
            }
        }

        /// <summary>
        /// (0, 0), the same origin as the other full-screen layers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point bg_skyPoint
        {
            get
            {
                return ((global::System.Drawing.Point)(this["bg_skyPoint"]));
            }
        }

        /// <summary>
        /// 1280 by 928 is larger than the 1024 by 622 screen. From (0, 0) it extends 256 px past
        /// the right edge and 306 px past the bottom.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1280, 928")]
        public global::System.Drawing.Size bg_skySize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["bg_skySize"]));
            }
        }

        /// <summary>
        /// R 250, G 248, B 236, a light color with slightly less blue than red.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250, 248, 236")]
        public global::System.Drawing.Color bg_color
        {
            get
            {
                return ((global::System.Drawing.Color)(this["bg_color"]));
            }
        }

        /// <summary>
        /// Relative path for a text image; the A4 counterpart follows in the same folder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\txt_booksize_A5.png")]
        public string txt_booksize_A5
        {
            get
            {
                return ((string)(this["txt_booksize_A5"]));
            }
        }

        /// <summary>
        /// Last setting in the class. It is read from the store the same way as every other string
        /// path above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PageScreen0133\\txt_booksize_A4.png")]
        public string txt_booksize_A4
        {
            get
            {
                return ((string)(this["txt_booksize_A4"]));
            }
        }
    }

    #endregion
}
