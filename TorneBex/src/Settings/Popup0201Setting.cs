/*
 * Holds the layout of the Popup0201 login dialog: its size; the user ID and password text boxes
 * with their labels and background images; the auto-login and sound check boxes; the close, login
 * and register buttons; and the title and other text images. Each property reads the settings key
 * equal to its own name, converted from the default string by the standard converters. Positions
 * use _Point keys instead of the _Location keys of the footer and header settings, and all are in
 * pixels inside the 496 x 408 area given by this_Size.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace TorneBex
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0201Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once and wrapped with Synchronized; every reader of Default shares this
        /// instance.
        /// </summary>
        private static Popup0201Setting defaultInstance = (Popup0201Setting)ApplicationSettingsBase.Synchronized(new Popup0201Setting());

        public static Popup0201Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Unlike the footer and header settings, the image paths here default to separate files in
        /// the Popup0201 folder, one for each _c, _d or _n suffix.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_autologin_c.png")]
        public string btn_AutoLogin_CImagePath { get { return (string)this["btn_AutoLogin_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_autologin_n.png")]
        public string btn_AutoLogin_NImagePath { get { return (string)this["btn_AutoLogin_NImagePath"]; } }
        /// <summary>
        /// The auto-login box spans x 24 to 48 (24 + 24), leaving 6 pixels before its label image
        /// pic_autologin at x 54.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 192")]
        public Point btn_autoLogin_Point { get { return (Point)this["btn_autoLogin_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 24")]
        public Size btn_autoLogin_Size { get { return (Size)this["btn_autoLogin_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_close_c.png")]
        public string btn_Close_CImagePath { get { return (string)this["btn_Close_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_close_d.png")]
        public string btn_Close_DImagePath { get { return (string)this["btn_Close_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_close_n.png")]
        public string btn_Close_NImagePath { get { return (string)this["btn_Close_NImagePath"]; } }
        /// <summary>
        /// Close spans x 444 to 484, 12 pixels inside the 496 dialog width, and y 8 to 48.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("444, 8")]
        public Point btn_close_Point { get { return (Point)this["btn_close_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_close_Size { get { return (Size)this["btn_close_Size"]; } }
        /// <summary>
        /// Login is centered horizontally: (496 - 136) / 2 = 180. It spans y 286 to 332.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("180, 286")]
        public Point btn_login_Point { get { return (Point)this["btn_login_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_login_Size { get { return (Size)this["btn_login_Size"]; } }
        /// <summary>
        /// The property and its key are both spelled btn_Longin_*. Renaming only one of them makes
        /// the indexer lookup fail, because settings are registered by property name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_login_c.png")]
        public string btn_Longin_CImagePath { get { return (string)this["btn_Longin_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_login_d.png")]
        public string btn_Longin_DImagePath { get { return (string)this["btn_Longin_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_login_n.png")]
        public string btn_Longin_NImagePath { get { return (string)this["btn_Longin_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_regist_c.png")]
        public string btn_Regist_CImagePath { get { return (string)this["btn_Regist_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_regist_d.png")]
        public string btn_Regist_DImagePath { get { return (string)this["btn_Regist_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\btn_regist_n.png")]
        public string btn_Regist_NImagePath { get { return (string)this["btn_Regist_NImagePath"]; } }
        /// <summary>
        /// Register spans x 250 to 386 and y 340 to 386. pic_FirstTime at y 350 to 370 lies on the
        /// same row to its left.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("250, 340")]
        public Point btn_regist_Point { get { return (Point)this["btn_regist_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_regist_Size { get { return (Size)this["btn_regist_Size"]; } }
        /// <summary>
        /// Label image for the auto-login box, on the same row: y 192 and height 24.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_autologin.png")]
        public string pic_Autologin { get { return (string)this["pic_Autologin"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("54, 192")]
        public Point pic_autologin_Point { get { return (Point)this["pic_autologin_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("200, 24")]
        public Size pic_autologin_Size { get { return (Size)this["pic_autologin_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\bg_0201.png")]
        public string pic_BackGroundImagePath { get { return (string)this["pic_BackGroundImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_description.png")]
        public string pic_Description { get { return (string)this["pic_Description"]; } }
        /// <summary>
        /// Description spans x 24 to 472 (24 + 448), leaving 24 pixels on each side of the 496
        /// width, and y 52 to 92.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 52")]
        public Point pic_description_Point { get { return (Point)this["pic_description_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("448, 40")]
        public Size pic_description_Size { get { return (Size)this["pic_description_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_firsttime.png")]
        public string pic_FirstTime { get { return (string)this["pic_FirstTime"]; } }
        /// <summary>
        /// The first-time text spans x 24 to 224 and y 350 to 370, left of the register button.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 350")]
        public Point pic_firstTime_Point { get { return (Point)this["pic_firstTime_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("200, 20")]
        public Size pic_firstTime_Size { get { return (Size)this["pic_firstTime_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_forget.png")]
        public string pic_ForgetPassword { get { return (string)this["pic_ForgetPassword"]; } }
        /// <summary>
        /// The forget-password text at y 256 to 276 lies between the sound check box, which ends at
        /// 248, and the login button, which starts at 286.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 256")]
        public Point pic_forgetPassword_Point { get { return (Point)this["pic_forgetPassword_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("200, 20")]
        public Size pic_forgetPassword_Size { get { return (Size)this["pic_forgetPassword_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\bg_textbox.png")]
        public string pic_PasswdTextbox { get { return (string)this["pic_PasswdTextbox"]; } }
        /// <summary>
        /// Background of the password box, at 150,144 and 320 x 32. txt_password sits 4 pixels
        /// inside it on every side: 154 = 150 + 4 and 312 = 320 - 8, while 148 = 144 + 4 and 24 =
        /// 32 - 8.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("150, 144")]
        public Point pic_PasswdTextbox_Point { get { return (Point)this["pic_PasswdTextbox_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("320, 32")]
        public Size pic_PasswdTextbox_Size { get { return (Size)this["pic_PasswdTextbox_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_password.png")]
        public string pic_Password { get { return (string)this["pic_Password"]; } }
        /// <summary>
        /// The password label at y 148 lines up with the top of txt_password. It spans x 24 to 144,
        /// leaving 6 pixels before the box background at 150.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 148")]
        public Point pic_password_Point { get { return (Point)this["pic_password_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("120, 24")]
        public Size pic_password_Size { get { return (Size)this["pic_password_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_title.png")]
        public string pic_Title { get { return (string)this["pic_Title"]; } }
        /// <summary>
        /// The title spans y 16 to 46, 6 pixels above the description at 52.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 16")]
        public Point pic_title_Point { get { return (Point)this["pic_title_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("400, 30")]
        public Size pic_title_Size { get { return (Size)this["pic_title_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\txt_userid.png")]
        public string pic_UserID { get { return (string)this["pic_UserID"]; } }
        /// <summary>
        /// The user ID label spans x 24 to 144 and y 104 to 128, level with txt_userID.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 104")]
        public Point pic_userID_Point { get { return (Point)this["pic_userID_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("120, 24")]
        public Size pic_userID_Size { get { return (Size)this["pic_userID_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("TorneBex\\0\\Image\\Popup0201\\bg_textbox.png")]
        public string pic_UserIDTextbox { get { return (string)this["pic_UserIDTextbox"]; } }
        /// <summary>
        /// Same 4-pixel inset as the password pair, with rows 44 pixels apart: the user ID box
        /// starts at y 100 and the password box at 144.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("150, 100")]
        public Point pic_UserIDTextbox_Point { get { return (Point)this["pic_UserIDTextbox_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("320, 32")]
        public Size pic_UserIDTextbox_Size { get { return (Size)this["pic_UserIDTextbox_Size"]; } }
        /// <summary>
        /// The sound check box sits 32 pixels below the auto-login box (224 - 192), leaving an
        /// 8-pixel gap after it ends at 216.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 224")]
        public Point soundCheckBox1_Point { get { return (Point)this["soundCheckBox1_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("24, 24")]
        public Size soundCheckBox1_Size { get { return (Size)this["soundCheckBox1_Size"]; } }
        /// <summary>
        /// Dialog size. The right-most controls end within it: close at 484, the text boxes at 470
        /// and the description at 472.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("496, 408")]
        public Size this_Size { get { return (Size)this["this_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("154, 148")]
        public Point txt_password_Point { get { return (Point)this["txt_password_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("312, 24")]
        public Size txt_password_Size { get { return (Size)this["txt_password_Size"]; } }
        /// <summary>
        /// The user ID field spans x 154 to 466 and y 104 to 128, inside its background box, which
        /// ends at 470 and 132.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("154, 104")]
        public Point txt_userID_Point { get { return (Point)this["txt_userID_Point"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("312, 24")]
        public Size txt_userID_Size { get { return (Size)this["txt_userID_Size"]; } }
    }
}
