/*
 * Fixed, read-only settings for the preview control: timing and appearance values, pixel positions
 * and sizes of its controls, and resource paths. Every value is set by an initializer and has no
 * setter, so the shared Default instance cannot change at run time.
 */
using System.Drawing;

namespace YAPreviewControl
{
    /// <summary>
    /// Fixed settings of YAPreviewControl: layout, resource files (relative to ResourcePath) and the
    /// page-flip movie and its settings file (relative to CommonApplicationData).
    /// </summary>
    internal sealed class YAPreviewControlSettings
    {
        private const string ImageDir = "Image/YAPreviewControl/";

        /// <summary>
        /// Created once at type initialisation and shared by all users.
        /// </summary>
        public static YAPreviewControlSettings Default { get; } = new YAPreviewControlSettings();

        public string swf_Path { get; } = "YAPreview/PageFlipping.swf";
        public string swf_SettingPath { get; } = "YAPreview/PageFlipping.xml";
        public int PreviewIntervalMilliSecond { get; } = 3000;
        /// <summary>
        /// Several values (this one, DebugMode and the colours) are held as text rather than
        /// numbers or bools, so they are used as written.
        /// </summary>
        public string RequiredImageForPreview { get; } = "3";
        public int LargeCoverHorizontalOversize { get; } = 10;
        public int LargeCoverVerticalOversize { get; } = 10;
        public string DebugMode { get; } = "false";
        public string BackgroundImageFile { get; } = ImageDir + "bg_preview.png";
        public string BackgroundColor { get; } = "0xFFFFFF";
        public string CoverColor { get; } = "0xFFFFFF";
        public int FPS { get; } = 30;
        public int FlippingDuration { get; } = 800;
        public int PageJumpDuration { get; } = 300;
        public int PageShadowType { get; } = 1;

        public Point flash_Location { get; } = new Point(0, 0);
        public Size flash_Size { get; } = new Size(866, 540);
        /// <summary>
        /// The arrows mirror each other in the 866-wide area: prev spans 8..56 and next spans
        /// 810..858, leaving 8 pixels at each edge.
        /// </summary>
        public Point btn_Prev_Location { get; } = new Point(8, 240);
        public Size btn_Prev_Size { get; } = new Size(48, 60);
        public Point btn_Next_Location { get; } = new Point(810, 240);
        public Size btn_Next_Size { get; } = new Size(48, 60);
        /// <summary>
        /// Labels are 56 wide and centred under 48-wide buttons (4..60 under 8..56), starting 4
        /// pixels below the buttons' bottom at 300.
        /// </summary>
        public Point txt_Prev_Location { get; } = new Point(4, 304);
        public Size txt_Prev_Size { get; } = new Size(56, 20);
        public Point txt_Next_Location { get; } = new Point(806, 304);
        public Size txt_Next_Size { get; } = new Size(56, 20);
        /// <summary>
        /// 333 plus half of 200 is 433, half of 866, so the panel is centred horizontally.
        /// </summary>
        public Point pnl1_Location { get; } = new Point(333, 19);
        public Size pnl1_Size { get; } = new Size(200, 48);
        /// <summary>
        /// Same size as pnl1, so at (0,0) it covers that panel exactly when placed inside it.
        /// </summary>
        public Point chk_autoFlip_Location { get; } = new Point(0, 0);
        public Size chk_autoFlip_Size { get; } = new Size(200, 48);

        public string ButtonSound_Path { get; } = "Sound/btn_click.wav";
        public string img_PrevTxt_Path { get; } = ImageDir + "txt_prev.png";
        public string img_NextTxt_Path { get; } = ImageDir + "txt_next.png";
        /// <summary>
        /// ImageDir is a const, so each path is a plain concatenation fixed at compile time.
        /// </summary>
        public string img_PrevButtonE_Path { get; } = ImageDir + "btn_prev_e.png";
        public string img_PrevButtonS_Path { get; } = ImageDir + "btn_prev_s.png";
        public string img_PrevButtonD_Path { get; } = ImageDir + "btn_prev_d.png";
        public string img_NextButtonE_Path { get; } = ImageDir + "btn_next_e.png";
        public string img_NextButtonS_Path { get; } = ImageDir + "btn_next_s.png";
        public string img_NextButtonD_Path { get; } = ImageDir + "btn_next_d.png";
        public string img_AutoFlipButtonD_Path { get; } = ImageDir + "btn_autoflip_d.png";
        public string img_AutoFlipButtonCD_Path { get; } = ImageDir + "btn_autoflip_cd.png";
        public string img_AutoFlipButtonCE_Path { get; } = ImageDir + "btn_autoflip_ce.png";
        public string img_AutoFlipButtonUD_Path { get; } = ImageDir + "btn_autoflip_ud.png";
        public string img_AutoFlipButtonUE_Path { get; } = ImageDir + "btn_autoflip_ue.png";
    }
}
