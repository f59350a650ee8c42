/*
 * Gives read-only defaults for a thumbnail selection box: two colors, two Arial fonts, page-number
 * and previous/next positions, thumbnail size and position, and one row image path. Unless
 * configuration supplies a value, the base class parses each DefaultSettingValue string into a
 * Color, Font, Point, Size or string. All reads go through the synchronized Default instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0880Setting : ApplicationSettingsBase
    {
        private static PageScreen0880Setting defaultInstance = (PageScreen0880Setting)ApplicationSettingsBase.Synchronized(new PageScreen0880Setting());

        public static PageScreen0880Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Three comma-separated numbers parse as red, green and blue with full alpha, giving RGB
        /// (255, 177, 93).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255, 177, 93")]
        public Color color255_177_93 { get { return (Color)this["color255_177_93"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("255, 255, 255")]
        public Color color255_255_255 { get { return (Color)this["color255_255_255"]; } }
        /// <summary>
        /// The FontConverter parses "Arial, 11pt" into a family name and a point size; the 9pt
        /// entry below works the same way.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 11pt")]
        public Font font11pt { get { return (Font)this["font11pt"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font font9pt { get { return (Font)this["font9pt"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 154")]
        public Point pageNumber_Location_S { get { return (Point)this["pageNumber_Location_S"]; } }
        /// <summary>
        /// The S and U page-number positions share the default (60, 154). This key is spelled
        /// Locaton, and the indexer string must keep that spelling to find it.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 154")]
        public Point pageNumber_Locaton_U { get { return (Point)this["pageNumber_Locaton_U"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 172")]
        public Point preNext_Location { get { return (Point)this["preNext_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("127, 20")]
        public Size preNext_Size { get { return (Size)this["preNext_Size"]; } }
        /// <summary>
        /// With the defaults the thumbnail spans x 12 to 132 and y 30 to 150, the page number sits
        /// at y 154, and the previous/next strip runs from y 172 to 192. All of these numbers fall
        /// inside 143 by 197.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("143, 197")]
        public Size thumbnailBox_Select_Size { get { return (Size)this["thumbnailBox_Select_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 30")]
        public Point thumbnailLocation { get { return (Point)this["thumbnailLocation"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\field.png")]
        public string thumbnailSelect_row_ImagePath { get { return (string)this["thumbnailSelect_row_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("120, 120")]
        public Size thumbnailSize { get { return (Size)this["thumbnailSize"]; } }
    }
}
