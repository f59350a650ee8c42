/*
 * Exposes the header strip's layout values and image file paths as read-only, application-scoped
 * settings that every caller shares through one static instance. Each getter looks up its value by
 * key in the ApplicationSettingsBase indexer and casts it. The value comes from this class's
 * section in the application's .config file when one is present; otherwise the DefaultSettingValue
 * string is converted to the property type. Nothing here checks that an image file exists.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class HeaderScreenBaseSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once during type initialization and wrapped by Synchronized, so reads from
        /// several threads go through a locked wrapper. The cast is needed because Synchronized
        /// returns the base type.
        /// </summary>
        private static HeaderScreenBaseSetting defaultInstance = (HeaderScreenBaseSetting)ApplicationSettingsBase.Synchronized(new HeaderScreenBaseSetting());

        /// <summary>
        /// The single access point for these settings. Every access returns the same instance, so
        /// values loaded once are shared across the program.
        /// </summary>
        public static HeaderScreenBaseSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// "Top, Right" is parsed into the combined flags Top | Right. The indexer key must match
        /// the property name exactly, or the base class throws because it has no setting by that
        /// name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Right")]
        public AnchorStyles btn_Help_Anchor { get { return (AnchorStyles)this["btn_Help_Anchor"]; } }
        /// <summary>
        /// Letters in the property names do not match the letters in the file names.
        /// btn_Help_DImagePath defaults to btn_help_S.png, btn_Help_GImagePath to btn_help_D.png
        /// and btn_Help_UImagePath to btn_help_E.png, so read the default rather than inferring the
        /// file from the name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\btn_help_S.png")]
        public string btn_Help_DImagePath { get { return (string)this["btn_Help_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\btn_help_D.png")]
        public string btn_Help_GImagePath { get { return (string)this["btn_Help_GImagePath"]; } }
        /// <summary>
        /// Parsed as X = 940, Y = 1. With the 66 by 66 size below, the button spans x 940 to 1006
        /// and y 1 to 67, which fits inside the 1008 by 73 head_Size.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("940, 1")]
        public Point btn_Help_Location { get { return (Point)this["btn_Help_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("66, 66")]
        public Size btn_Help_Size { get { return (Size)this["btn_Help_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\btn_help_E.png")]
        public string btn_Help_UImagePath { get { return (string)this["btn_Help_UImagePath"]; } }
        /// <summary>
        /// A relative path. Each doubled backslash in the source is one separator, and the caller
        /// decides what the path is resolved against.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\bg_header.png")]
        public string head_backImage { get { return (string)this["head_backImage"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("1008, 73")]
        public Size head_Size { get { return (Size)this["head_Size"]; } }
        /// <summary>
        /// The six stp_ pairs use step files numbered 1 to 6: Kikan 1, ImgRead 2, PageNum 3, Layout
        /// 4, EditPage 5, Finish 6. They are declared alphabetically, not in step order. In each
        /// pair the D property defaults to the _s file and the U property to the _n file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_5_s.jpg")]
        public string stp_EditPage_DImagePath { get { return (string)this["stp_EditPage_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_5_n.jpg")]
        public string stp_EditPage_UImagePath { get { return (string)this["stp_EditPage_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_6_s.jpg")]
        public string stp_Finish_DImagePath { get { return (string)this["stp_Finish_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_6_n.jpg")]
        public string stp_Finish_UImagePath { get { return (string)this["stp_Finish_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_2_s.jpg")]
        public string stp_ImgRead_DImagePath { get { return (string)this["stp_ImgRead_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_2_n.jpg")]
        public string stp_ImgRead_UImagePath { get { return (string)this["stp_ImgRead_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_1_s.jpg")]
        public string stp_Kikan_DImagePath { get { return (string)this["stp_Kikan_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_1_n.jpg")]
        public string stp_Kikan_UImagePath { get { return (string)this["stp_Kikan_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_4_s.jpg")]
        public string stp_Layout_DImagePath { get { return (string)this["stp_Layout_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_4_n.jpg")]
        public string stp_Layout_UImagePath { get { return (string)this["stp_Layout_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_3_s.jpg")]
        public string stp_PageNum_DImagePath { get { return (string)this["stp_PageNum_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\HeaderScreenBase\\txt_0141_step_3_n.jpg")]
        public string stp_PageNum_UImagePath { get { return (string)this["stp_PageNum_UImagePath"]; } }
    }
}
