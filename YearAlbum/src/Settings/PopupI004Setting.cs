/*
 * Position, size, anchor and file paths for two picture areas: an animation and a please-wait
 * image. The defaults are converted from strings: "8, 8" becomes a Point, "160, 60" a Size, and
 * "Top, Left" the combined AnchorStyles flags. The animation has both a file path and a .swf path.
 * Like the please-wait image path, both default to placeholder files.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PopupI004Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once on first use and shared, through Synchronized, by every caller of Default.
        /// </summary>
        private static PopupI004Setting defaultInstance = (PopupI004Setting)ApplicationSettingsBase.Synchronized(new PopupI004Setting());

        public static PopupI004Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// "Top, Left" is parsed as a comma-separated flags value, which gives AnchorStyles.Top |
        /// AnchorStyles.Left.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_Animation_Anchor { get { return (AnchorStyles)this["pic_Animation_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Animation_AnimateFilePath { get { return (string)this["pic_Animation_AnimateFilePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.swf")]
        public string pic_Animation_AnimateSwfPath { get { return (string)this["pic_Animation_AnimateSwfPath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point pic_Animation_Location { get { return (Point)this["pic_Animation_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 60")]
        public Size pic_Animation_Size { get { return (Size)this["pic_Animation_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles pic_PleaseWait_Anchor { get { return (AnchorStyles)this["pic_PleaseWait_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\blank.png")]
        public string pic_Pleasewait_ImagePath { get { return (string)this["pic_Pleasewait_ImagePath"]; } }
        /// <summary>
        /// This has the same 160 by 60 size as the animation. Starting at x 340, it ends at 500,
        /// while the animation spans x 8 to 168 at the same y of 8.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("340, 8")]
        public Point pic_PleaseWait_Location { get { return (Point)this["pic_PleaseWait_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("160, 60")]
        public Size pic_PleaseWait_Size { get { return (Size)this["pic_PleaseWait_Size"]; } }
    }
}
