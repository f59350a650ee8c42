/*
 * Holds the geometry and image paths for a full-screen popup frame: overall size and margins, a
 * background, a footer band, a divider line, a title area, and the images, positions and sizes of
 * its buttons. All values are read-only application settings fetched by name through the
 * ApplicationSettingsBase indexer. When the configuration file supplies nothing, the
 * DefaultSettingValue string is converted to a Size, Point, int or string. The default numbers
 * agree with each other: the footer and line defaults fit inside the 1008 by 686 size, and the
 * button positions are symmetric about one centre.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupCommSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once on first use and wrapped by Synchronized, so every thread shares one locked
        /// settings object.
        /// </summary>
        private static PopupCommSetting defaultInstance = (PopupCommSetting)ApplicationSettingsBase.Synchronized(new PopupCommSetting());

        public static PopupCommSetting Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int bg_PopupFullScreen_MarginLR { get { return (int)this["bg_PopupFullScreen_MarginLR"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int bg_PopupFullScreen_MarginTB { get { return (int)this["bg_PopupFullScreen_MarginTB"]; } }
        /// <summary>
        /// The Size converter turns "1008, 686" into width 1008 and height 686. The footer and line
        /// defaults below are measured against these numbers.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 686")]
        public Size bg_PopupFullScreen_Size { get { return (Size)this["bg_PopupFullScreen_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\bg_PopupFullScreenBg_ImagePath.png")]
        public string bg_PopupFullScreenBg_ImagePath { get { return (string)this["bg_PopupFullScreenBg_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\bg_PopupFullScreenFooter_ImagePath.png")]
        public string bg_PopupFullScreenFooter_ImagePath { get { return (string)this["bg_PopupFullScreenFooter_ImagePath"]; } }
        /// <summary>
        /// The footer starts at y 616 and is 70 high, so it ends at 616 + 70 = 686, the bottom of
        /// the full-screen size. Its width of 1008 equals the full width.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0, 616")]
        public Point bg_PopupFullScreenFooter_Location { get { return (Point)this["bg_PopupFullScreenFooter_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 70")]
        public Size bg_PopupFullScreenFooter_Size { get { return (Size)this["bg_PopupFullScreenFooter_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\bg_PopupFullScreenLine_ImagePath.png")]
        public string bg_PopupFullScreenLine_ImagePath { get { return (string)this["bg_PopupFullScreenLine_ImagePath"]; } }
        /// <summary>
        /// The line starts at x 17 and is 977 wide, so it ends at 994. That leaves 14 of the 1008
        /// width on the right. The line is 3 high.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 46")]
        public Point bg_PopupFullScreenLine_Location { get { return (Point)this["bg_PopupFullScreenLine_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("977, 3")]
        public Size bg_PopupFullScreenLine_Size { get { return (Size)this["bg_PopupFullScreenLine_Size"]; } }
        /// <summary>
        /// The D and U images of each button are separate entries with separate default files, so a
        /// configuration can override one without the other.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_AddImage_DImagePath.png")]
        public string btn_AddImage_DImagePath { get { return (string)this["btn_AddImage_DImagePath"]; } }
        /// <summary>
        /// This default has the same coordinates as btn_PopupFullScreenDoubleRight_Location, but it
        /// has its own 196 by 46 size instead of the shared btn_Size.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("520, 9")]
        public Point btn_AddImage_Location { get { return (Point)this["btn_AddImage_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("196, 46")]
        public Size btn_AddImage_Size { get { return (Size)this["btn_AddImage_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_AddImage_UImagePath.png")]
        public string btn_AddImage_UImagePath { get { return (string)this["btn_AddImage_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_Cancel_DImagePath.png")]
        public string btn_Cancel_DImagePath { get { return (string)this["btn_Cancel_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_Cancel_UImagePath.png")]
        public string btn_Cancel_UImagePath { get { return (string)this["btn_Cancel_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_End_DImagePath.png")]
        public string btn_End_DImagePath { get { return (string)this["btn_End_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_End_UImagePath.png")]
        public string btn_End_UImagePath { get { return (string)this["btn_End_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_No_DImagePath.png")]
        public string btn_No_DImagePath { get { return (string)this["btn_No_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_No_UImagePath.png")]
        public string btn_No_UImagePath { get { return (string)this["btn_No_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_Ok_DImagePath.png")]
        public string btn_Ok_DImagePath { get { return (string)this["btn_Ok_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_Ok_UImagePath.png")]
        public string btn_Ok_UImagePath { get { return (string)this["btn_Ok_UImagePath"]; } }
        /// <summary>
        /// With btn_Size 136 wide, the pair spans 354 to 490 and 520 to 656, leaving a gap of 30.
        /// The single middle button at 437 spans 437 to 573. Its centre, 505, equals the midpoint
        /// of the gap, (490 + 520) / 2 = 505.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("354, 9")]
        public Point btn_PopupFullScreenDoubleLeft_Location { get { return (Point)this["btn_PopupFullScreenDoubleLeft_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("520, 9")]
        public Point btn_PopupFullScreenDoubleRight_Location { get { return (Point)this["btn_PopupFullScreenDoubleRight_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("437, 9")]
        public Point btn_PopupFullScreenSingleMiddle_Location { get { return (Point)this["btn_PopupFullScreenSingleMiddle_Location"]; } }
        /// <summary>
        /// This one size serves the three location entries above; AddImage has its own size entry.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Size { get { return (Size)this["btn_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_Yes_DImagePath.png")]
        public string btn_Yes_DImagePath { get { return (string)this["btn_Yes_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PopupComm\\btn_Yes_UImagePath.png")]
        public string btn_Yes_UImagePath { get { return (string)this["btn_Yes_UImagePath"]; } }
        /// <summary>
        /// The title area runs from x 17 to 17 + 976 = 993 and from y 18 to 40. It sits above the
        /// line, which starts at y 46.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 18")]
        public Point img_PopupFullScreenTitle_Location { get { return (Point)this["img_PopupFullScreenTitle_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("976, 22")]
        public Size img_PopupFullScreenTitle_Size { get { return (Size)this["img_PopupFullScreenTitle_Size"]; } }
    }
}
