/*
 * Gives the positions and sizes of four small 16 by 16 markers, plus the overall 143 by 197 box
 * size, for the recover-deleted thumbnail box. All values are read-only Point and Size settings,
 * converted from their default strings on first read and shared through the synchronized Default
 * instance.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class ThumbnailBoxRecoverDeletedSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// There is one static, synchronized instance per application domain.
        /// </summary>
        private static ThumbnailBoxRecoverDeletedSetting defaultInstance = (ThumbnailBoxRecoverDeletedSetting)ApplicationSettingsBase.Synchronized(new ThumbnailBoxRecoverDeletedSetting());

        public static ThumbnailBoxRecoverDeletedSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The four markers sit at y 8 and x 8, 32, 56 and 80. Each 24-pixel step is a 16-pixel
        /// marker plus an 8-pixel gap, and the last marker ends at x 96. These positions differ
        /// from the small-marker row in ThumbnailBoxSetting, which uses its own keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("80, 8")]
        public Point bg_SmallHv_Location { get { return (Point)this["bg_SmallHv_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallHv_Size { get { return (Size)this["bg_SmallHv_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point bg_SmallImgCheck_Location { get { return (Point)this["bg_SmallImgCheck_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallImgCheck_Size { get { return (Size)this["bg_SmallImgCheck_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("56, 8")]
        public Point bg_SmallLowRes_Location { get { return (Point)this["bg_SmallLowRes_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallLowRes_Size { get { return (Size)this["bg_SmallLowRes_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("32, 8")]
        public Point bg_SmallRecomm_Location { get { return (Point)this["bg_SmallRecomm_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallRecomm_Size { get { return (Size)this["bg_SmallRecomm_Size"]; } }
        /// <summary>
        /// Matches Page_Item_Size in PageListMatrixViewSetting, but the two are stored under
        /// separate keys in separate classes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("143, 197")]
        public Size bg_thumbBoxSimpleSize { get { return (Size)this["bg_thumbBoxSimpleSize"]; } }
    }
}
