/*
 * Provides the layout for an error detail dialog: anchor, location and size for an OK button, a
 * Cancel button and three labels, plus fonts for the labels and captions for the two buttons. Each
 * default string is turned into its typed value by that type's converter, so "Top, Left" becomes
 * combined AnchorStyles flags, "748, 620" becomes a Point and "Arial, 9pt" becomes a Font. The
 * getters only cast what the indexer returns, so a configured value of another type fails with
 * InvalidCastException.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class ErrorDetailFormSetting : ApplicationSettingsBase
    {
        private static ErrorDetailFormSetting defaultInstance = (ErrorDetailFormSetting)ApplicationSettingsBase.Synchronized(new ErrorDetailFormSetting());

        public static ErrorDetailFormSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Cancel sits 12 pixels to the right of OK. OK starts at x 600 and is 136 wide, so it ends
        /// at 736, and Cancel starts at 748. Cancel then ends at 884, which is the same right edge
        /// as the error message label (24 + 860).
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_Cancel_Anchor { get { return (AnchorStyles)this["btn_Cancel_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("748, 620")]
        public Point btn_Cancel_Location { get { return (Point)this["btn_Cancel_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Cancel_Size { get { return (Size)this["btn_Cancel_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles btn_OK_Anchor { get { return (AnchorStyles)this["btn_OK_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 620")]
        public Point btn_OK_Location { get { return (Point)this["btn_OK_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_OK_Size { get { return (Size)this["btn_OK_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles lbl_ErrMsg_Anchor { get { return (AnchorStyles)this["lbl_ErrMsg_Anchor"]; } }
        /// <summary>
        /// The error message label covers y 24 to 424 (24 + 400), which leaves a 16-pixel gap
        /// before the reception message label at y 440.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font lbl_ErrMsg_Font { get { return (Font)this["lbl_ErrMsg_Font"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 24")]
        public Point lbl_ErrMsg_Location { get { return (Point)this["lbl_ErrMsg_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("860, 400")]
        public Size lbl_ErrMsg_Size { get { return (Size)this["lbl_ErrMsg_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles lblReceptionMsg_Anchor { get { return (AnchorStyles)this["lblReceptionMsg_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font lblReceptionMsg_Font { get { return (Font)this["lblReceptionMsg_Font"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 440")]
        public Point lblReceptionMsg_Location { get { return (Point)this["lblReceptionMsg_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 24")]
        public Size lblReceptionMsg_Size { get { return (Size)this["lblReceptionMsg_Size"]; } }
        /// <summary>
        /// The reception number label at y 470 sits 6 pixels below the reception message label,
        /// which ends at 464 (440 + 24). Both labels are 600 wide and start at x 24.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles lblReceptionNo_Anchor { get { return (AnchorStyles)this["lblReceptionNo_Anchor"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 9pt")]
        public Font lblReceptionNo_Font { get { return (Font)this["lblReceptionNo_Font"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 470")]
        public Point lblReceptionNo_Location { get { return (Point)this["lblReceptionNo_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("600, 24")]
        public Size lblReceptionNo_Size { get { return (Size)this["lblReceptionNo_Size"]; } }
        /// <summary>
        /// The button captions are plain strings, so changing their text needs no code change.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Cancel")]
        public string txt_btnCancel { get { return (string)this["txt_btnCancel"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("OK")]
        public string txt_btnOK { get { return (string)this["txt_btnOK"]; } }
    }
}
