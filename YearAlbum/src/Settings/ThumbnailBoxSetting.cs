/*
 * Collects the layout of the thumbnail box in a large form and a small form. It covers title and
 * file-name areas and four 16 by 16 markers, background paths for left, middle, right and single
 * tab states, enlarge and rotate button images in three states, left and right icon paths and
 * positions, and the title font. Every value is read-only and fetched by property name from the
 * shared synchronized Default instance. A value comes from the application config when present;
 * otherwise it is converted from its DefaultSettingValue on first read.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class ThumbnailBoxSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once during type initialization and wrapped by Synchronized, which serializes
        /// access across threads.
        /// </summary>
        private static ThumbnailBoxSetting defaultInstance = (ThumbnailBoxSetting)ApplicationSettingsBase.Synchronized(new ThumbnailBoxSetting());

        /// <summary>
        /// Read settings through this property; a separately constructed instance would load and
        /// cache its own copy of every value.
        /// </summary>
        public static ThumbnailBoxSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The large file-name strip starts at 8, 270 and measures 298 by 20, so it covers x 8 to
        /// 306 and y 270 to 290.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 270")]
        public Point bg_LargeFileName_Location { get { return (Point)this["bg_LargeFileName_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("298, 20")]
        public Size bg_LargeFileName_Size { get { return (Size)this["bg_LargeFileName_Size"]; } }
        /// <summary>
        /// The large markers share y 26, at x 52 (ImgCheck), 76 (Recomm), 100 (LowRes) and 124
        /// (Hv). Each 24-pixel step is a 16-pixel marker plus an 8-pixel gap, and the row ends at x
        /// 140.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("124, 26")]
        public Point bg_LargeHv_Location { get { return (Point)this["bg_LargeHv_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_LargeHv_Size { get { return (Size)this["bg_LargeHv_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("52, 26")]
        public Point bg_LargeImgCheck_Location { get { return (Point)this["bg_LargeImgCheck_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_LargeImgCheck_Size { get { return (Size)this["bg_LargeImgCheck_Size"]; } }
        /// <summary>
        /// Every background and button image path in this class defaults to one shared placeholder
        /// path. Until the config supplies real paths, every tab state resolves to the same file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LargeLeftHasTab_ImagePath { get { return (string)this["bg_LargeLeftHasTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("100, 26")]
        public Point bg_LargeLowRes_Location { get { return (Point)this["bg_LargeLowRes_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_LargeLowRes_Size { get { return (Size)this["bg_LargeLowRes_Size"]; } }
        /// <summary>
        /// Middle and right have both HasTab and NotTab keys, but left and single have only HasTab.
        /// A lookup by a composed name such as bg_LargeLeftNotTab_ImagePath would throw
        /// SettingsPropertyNotFoundException.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LargeMiddleHasTab_ImagePath { get { return (string)this["bg_LargeMiddleHasTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LargeMiddleNotTab_ImagePath { get { return (string)this["bg_LargeMiddleNotTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("76, 26")]
        public Point bg_LargeRecomm_Location { get { return (Point)this["bg_LargeRecomm_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_LargeRecomm_Size { get { return (Size)this["bg_LargeRecomm_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LargeRightHasTab_ImagePath { get { return (string)this["bg_LargeRightHasTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LargeRightNotTab_ImagePath { get { return (string)this["bg_LargeRightNotTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_LargeSingleHasTab_ImagePath { get { return (string)this["bg_LargeSingleHasTab_ImagePath"]; } }
        /// <summary>
        /// The large title strip spans x 8 to 306 and y 8 to 32, the same 298-pixel width as the
        /// large file-name strip.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point bg_LargeTitleName_Location { get { return (Point)this["bg_LargeTitleName_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("298, 24")]
        public Size bg_LargeTitleName_Size { get { return (Size)this["bg_LargeTitleName_Size"]; } }
        /// <summary>
        /// The small file-name strip covers x 8 to 135 and y 174 to 190. Since 8 + 127 + 8 = 143,
        /// it leaves equal 8-pixel margins within the 143 width used by Page_Item_Size and
        /// bg_thumbBoxSimpleSize.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 174")]
        public Point bg_SmallFileName_Location { get { return (Point)this["bg_SmallFileName_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("127, 16")]
        public Size bg_SmallFileName_Size { get { return (Size)this["bg_SmallFileName_Size"]; } }
        /// <summary>
        /// The small markers lie on y 28, at x 12 (ImgCheck), 36 (Recomm), 60 (LowRes) and 84 (Hv),
        /// again 24 pixels apart, so the row ends at x 100.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("84, 28")]
        public Point bg_SmallHv_Location { get { return (Point)this["bg_SmallHv_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallHv_Size { get { return (Size)this["bg_SmallHv_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 28")]
        public Point bg_SmallImgCheck_Location { get { return (Point)this["bg_SmallImgCheck_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallImgCheck_Size { get { return (Size)this["bg_SmallImgCheck_Size"]; } }
        /// <summary>
        /// The small background keys repeat the large set name for name, with Large replaced by
        /// Small, so every large key has a small twin.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SmallLeftHasTab_ImagePath { get { return (string)this["bg_SmallLeftHasTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("60, 28")]
        public Point bg_SmallLowRes_Location { get { return (Point)this["bg_SmallLowRes_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallLowRes_Size { get { return (Size)this["bg_SmallLowRes_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SmallMiddleHasTab_ImagePath { get { return (string)this["bg_SmallMiddleHasTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SmallMiddleNotTab_ImagePath { get { return (string)this["bg_SmallMiddleNotTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("36, 28")]
        public Point bg_SmallRecomm_Location { get { return (Point)this["bg_SmallRecomm_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size bg_SmallRecomm_Size { get { return (Size)this["bg_SmallRecomm_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SmallRightHasTab_ImagePath { get { return (string)this["bg_SmallRightHasTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SmallRightNotTab_ImagePath { get { return (string)this["bg_SmallRightNotTab_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_SmallSingleHasTab_ImagePath { get { return (string)this["bg_SmallSingleHasTab_ImagePath"]; } }
        /// <summary>
        /// The small title strip is 127 by 20 at 8, 8, so it ends at x 135 and y 28, the same y at
        /// which the small markers begin.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point bg_SmallTitleName_Location { get { return (Point)this["bg_SmallTitleName_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("127, 20")]
        public Size bg_SmallTitleName_Size { get { return (Size)this["bg_SmallTitleName_Size"]; } }
        /// <summary>
        /// The bg_thumb paths pair each letter group (E, ET, M, MT, S, T) with an L form and an S
        /// form. Each pair is two independent keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbE_simL_ImagePath { get { return (string)this["bg_thumbE_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbE_simS_ImagePath { get { return (string)this["bg_thumbE_simS_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbET_simL_ImagePath { get { return (string)this["bg_thumbET_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbET_simS_ImagePath { get { return (string)this["bg_thumbET_simS_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbM_simL_ImagePath { get { return (string)this["bg_thumbM_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbM_simS_ImagePath { get { return (string)this["bg_thumbM_simS_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbMT_simL_ImagePath { get { return (string)this["bg_thumbMT_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbMT_simS_ImagePath { get { return (string)this["bg_thumbMT_simS_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbS_simL_ImagePath { get { return (string)this["bg_thumbS_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbS_simS_ImagePath { get { return (string)this["bg_thumbS_simS_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbT_simL_ImagePath { get { return (string)this["bg_thumbT_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbT_simS_ImagePath { get { return (string)this["bg_thumbT_simS_ImagePath"]; } }
        /// <summary>
        /// The Unable pair also has L and S forms, but its names carry no sim part, unlike the
        /// other bg_thumb keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbUnableL_ImagePath { get { return (string)this["bg_thumbUnableL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string bg_thumbUnableS_ImagePath { get { return (string)this["bg_thumbUnableS_ImagePath"]; } }
        /// <summary>
        /// Enlarge and Rotate each have D, G and U image keys. Here the state letter is joined to
        /// ImagePath without an underscore.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Enlarge_DImagePath { get { return (string)this["btn_Enlarge_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Enlarge_GImagePath { get { return (string)this["btn_Enlarge_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Enlarge_UImagePath { get { return (string)this["btn_Enlarge_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Rotate_DImagePath { get { return (string)this["btn_Rotate_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Rotate_GImagePath { get { return (string)this["btn_Rotate_GImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string btn_Rotate_UImagePath { get { return (string)this["btn_Rotate_UImagePath"]; } }
        /// <summary>
        /// The icon paths default to the icon16.png placeholder rather than blank.png, which the
        /// backgrounds and buttons use.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string ico_LowRes_ImagePath { get { return (string)this["ico_LowRes_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string ico_Recomm_ImagePath { get { return (string)this["ico_Recomm_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string ico_simL_ImagePath { get { return (string)this["ico_simL_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string ico_simL_L_ImagePath { get { return (string)this["ico_simL_L_ImagePath"]; } }
        /// <summary>
        /// ico_simL_L_Size and ico_simL_Size both default to 16 by 16 but are separate keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size ico_simL_L_Size { get { return (Size)this["ico_simL_L_Size"]; } }
        /// <summary>
        /// The small left and right icons sit on y 152 at x 12 and x 116. With a 16-pixel width,
        /// the right icon ends at x 132.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("12, 152")]
        public Point ico_simL_Location { get { return (Point)this["ico_simL_Location"]; } }
        /// <summary>
        /// The large pair sits on y 242 at x 52 and x 246, 194 pixels apart compared with 104 for
        /// the small pair, and the right icon ends at x 262.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("52, 242")]
        public Point ico_simL_Location_Large { get { return (Point)this["ico_simL_Location_Large"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size ico_simL_Size { get { return (Size)this["ico_simL_Size"]; } }
        /// <summary>
        /// The two simR paths mirror the two simL paths, so left and right icons have separate
        /// image keys as well as separate positions.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string ico_simR_ImagePath { get { return (string)this["ico_simR_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string ico_simR_L_ImagePath { get { return (string)this["ico_simR_L_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size ico_simR_L_Size { get { return (Size)this["ico_simR_L_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("116, 152")]
        public Point ico_simR_Location { get { return (Point)this["ico_simR_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("246, 242")]
        public Point ico_simR_Location_Large { get { return (Point)this["ico_simR_Location_Large"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size ico_simR_Size { get { return (Size)this["ico_simR_Size"]; } }
        /// <summary>
        /// The Font converter parses "Arial, 9pt" into a 9-point Arial Font. The settings base
        /// loads the value once and caches it, so callers receive the same Font object, and
        /// disposing it affects every later read.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font txt_TitleName_font { get { return (Font)this["txt_TitleName_font"]; } }
    }
}
