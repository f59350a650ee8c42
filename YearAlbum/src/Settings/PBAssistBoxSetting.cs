/*
 * Describes a fixed 143 by 197 box with pixel positions for a thumbnail, icons, two text lines, an
 * image caption and a button. It also holds the font name, size and colour for the text and a
 * title format string. Values are read-only, come through the one synchronized Default instance,
 * and each can be overridden by a configuration entry with the same key.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PBAssistBoxSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// One instance per process, wrapped by Synchronized before Default publishes it.
        /// </summary>
        private static PBAssistBoxSetting defaultInstance = (PBAssistBoxSetting)ApplicationSettingsBase.Synchronized(new PBAssistBoxSetting());

        public static PBAssistBoxSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// At 107, 12 the 16 by 16 texture ends at 123, 28, on the same top line y 12 as
        /// ico_check_Location at 15, 12.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("107, 12")]
        public Point bg_PBtexture_Location { get { return (Point)this["bg_PBtexture_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_PBtexture_Size { get { return (Size)this["bg_PBtexture_Size"]; } }
        /// <summary>
        /// The D, E and S button images all default to the same blank placeholder file, so until
        /// they are configured they resolve to one file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_confPB_D { get { return (string)this["btn_confPB_D"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_confPB_E { get { return (string)this["btn_confPB_E"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 166")]
        public Point btn_confPB_Location { get { return (Point)this["btn_confPB_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_confPB_S { get { return (string)this["btn_confPB_S"]; } }
        /// <summary>
        /// The button at 8, 166 with size 127 by 26 ends at 135, 192, which leaves 8 pixels to the
        /// right and 5 below inside pbassistBox_Size of 143 by 197.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("127, 26")]
        public Size btn_confPB_Size { get { return (Size)this["btn_confPB_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("15, 12")]
        public Point ico_check_Location { get { return (Point)this["ico_check_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("143, 197")]
        public Size pbassistBox_Size { get { return (Size)this["pbassistBox_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("11, 8")]
        public Point thumbnail_Location { get { return (Point)this["thumbnail_Location"]; } }
        /// <summary>
        /// Colour defaults are colour names converted to Color values, so Black becomes
        /// Color.Black, and the font size text 9 becomes the float 9.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Black")]
        public Color title_FontColor { get { return (Color)this["title_FontColor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial")]
        public string title_FontName { get { return (string)this["title_FontName"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("9")]
        public float title_FontSize { get { return (float)this["title_FontSize"]; } }
        /// <summary>
        /// This key is spelled tittle with a double t, and an override must use that spelling. The
        /// title at x 8 and the image count at x 80 share y 130.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 130")]
        public Point tittle_Location { get { return (Point)this["tittle_Location"]; } }
        /// <summary>
        /// "Book {0}" is a composite format string: String.Format with the value 3 yields Book 3,
        /// and a call that supplies no argument throws FormatException.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Book {0}")]
        public string txt_bookTitle { get { return (string)this["txt_bookTitle"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Black")]
        public Color txt_imageCount_FontColor { get { return (Color)this["txt_imageCount_FontColor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial")]
        public string txt_imageCount_FontName { get { return (string)this["txt_imageCount_FontName"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("9")]
        public float txt_imageCount_FontSize { get { return (float)this["txt_imageCount_FontSize"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("80, 130")]
        public Point txt_imageCount_Location { get { return (Point)this["txt_imageCount_Location"]; } }
        /// <summary>
        /// The caption at 8, 148 with height 14 ends at y 162, 4 pixels above the button at y 166,
        /// and its width of 127 matches the button's.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 148")]
        public Point txt_Pbasist_img_Location { get { return (Point)this["txt_Pbasist_img_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("127, 14")]
        public Size txt_Pbasist_img_Size { get { return (Size)this["txt_Pbasist_img_Size"]; } }
    }
}
