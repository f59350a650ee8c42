/*
 * Holds the image paths one screen needs as read-only, application-scoped settings, reached
 * through a single shared static instance. Each getter reads its key from the
 * ApplicationSettingsBase indexer and casts the result to string. A value is taken from this
 * class's applicationSettings section in the .config file when present; otherwise the
 * DefaultSettingValue string is used unchanged. There are no setters, so the screen can only read
 * these paths, and nothing here verifies that the files exist.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PageScreen0112Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the type is initialized and wrapped by Synchronized so that concurrent
        /// reads are serialized. The cast restores the concrete type from the base type that
        /// Synchronized returns.
        /// </summary>
        private static PageScreen0112Setting defaultInstance = (PageScreen0112Setting)ApplicationSettingsBase.Synchronized(new PageScreen0112Setting());

        /// <summary>
        /// Every caller gets this same instance, so all of them see one loaded copy of the values.
        /// </summary>
        public static PageScreen0112Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The indexer key repeats the property name. Renaming the property without also changing
        /// the key makes the lookup throw, because the base class registers settings under property
        /// names.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_0112.png")]
        public string bg_Top_ImagePath { get { return (string)this["bg_Top_ImagePath"]; } }
        /// <summary>
        /// The config button has only C and N paths, while EditView, goToCart, Login and New below
        /// each also have a D path.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_config_c.png")]
        public string btn_Config_CImagePath { get { return (string)this["btn_Config_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_config_n.png")]
        public string btn_Config_NImagePath { get { return (string)this["btn_Config_NImagePath"]; } }
        /// <summary>
        /// Three paths for the EditView button. Each property letter matches the lowercase letter
        /// at the end of its file name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_edit_view_c.png")]
        public string btn_EditView_CImagePath { get { return (string)this["btn_EditView_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_edit_view_d.png")]
        public string btn_EditView_DImagePath { get { return (string)this["btn_EditView_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_edit_view_n.png")]
        public string btn_EditView_NImagePath { get { return (string)this["btn_EditView_NImagePath"]; } }
        /// <summary>
        /// The property name says goToCart but the files are named btn_cart_*, so search by file
        /// name when tracing these images.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_cart_c.png")]
        public string btn_goToCart_CImagePath { get { return (string)this["btn_goToCart_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_cart_d.png")]
        public string btn_goToCart_DImagePath { get { return (string)this["btn_goToCart_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_cart_n.png")]
        public string btn_goToCart_NImagePath { get { return (string)this["btn_goToCart_NImagePath"]; } }
        /// <summary>
        /// Login has C, D and N paths, while Logout below has only C and N.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_login_c.png")]
        public string btn_Login_CImagePath { get { return (string)this["btn_Login_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_login_d.png")]
        public string btn_Login_DImagePath { get { return (string)this["btn_Login_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_login_n.png")]
        public string btn_Login_NImagePath { get { return (string)this["btn_Login_NImagePath"]; } }
        /// <summary>
        /// There is no Logout D property; code that expects a D path for every button cannot assume
        /// one exists for logout.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_logout_c.png")]
        public string btn_Logout_CImagePath { get { return (string)this["btn_Logout_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_logout_n.png")]
        public string btn_Logout_NImagePath { get { return (string)this["btn_Logout_NImagePath"]; } }
        /// <summary>
        /// The New button follows the same C, D, N file pattern as EditView and Login.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_new_c.png")]
        public string btn_New_CImagePath { get { return (string)this["btn_New_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_new_d.png")]
        public string btn_New_DImagePath { get { return (string)this["btn_New_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_new_n.png")]
        public string btn_New_NImagePath { get { return (string)this["btn_New_NImagePath"]; } }
        /// <summary>
        /// pic_About and pic_AboutLink use separate files, a bg_ background and a txt_ link image.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_about.png")]
        public string pic_About { get { return (string)this["pic_About"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_about_link.png")]
        public string pic_AboutLink { get { return (string)this["pic_AboutLink"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_account.png")]
        public string pic_Account { get { return (string)this["pic_Account"]; } }
        /// <summary>
        /// pic_AlbumShadow, pic_AlbumSmallShadow, pic_Sample and pic_spines all default to the same
        /// bg_none.png. Replacing that one file changes all four images unless one of them is
        /// overridden in the config file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_none.png")]
        public string pic_AlbumShadow { get { return (string)this["pic_AlbumShadow"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_none.png")]
        public string pic_AlbumSmallShadow { get { return (string)this["pic_AlbumSmallShadow"]; } }
        /// <summary>
        /// Like the About pair, the announcement uses a bg_ background and a separate txt_ link
        /// image.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_announcement.png")]
        public string pic_Announcement { get { return (string)this["pic_Announcement"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_announcement_link.png")]
        public string pic_AnnouncementLink { get { return (string)this["pic_AnnouncementLink"]; } }
        /// <summary>
        /// These properties carry the pic_ prefix but point at btn_browse_* files. Their letter
        /// sits directly after the name with no underscore, unlike the btn_ properties above.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_browse_c.png")]
        public string pic_BrowseC { get { return (string)this["pic_BrowseC"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_browse_d.png")]
        public string pic_BrowseD { get { return (string)this["pic_BrowseD"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_browse_n.png")]
        public string pic_BrowseN { get { return (string)this["pic_BrowseN"]; } }
        /// <summary>
        /// pic_DotLine_B and pic_DotLine_T share bg_dotline.png, so both lines draw the same image
        /// unless one is overridden.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_dotline.png")]
        public string pic_DotLine_B { get { return (string)this["pic_DotLine_B"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_dotline.png")]
        public string pic_DotLine_T { get { return (string)this["pic_DotLine_T"]; } }
        /// <summary>
        /// The edit label is its own txt_ image, apart from the C and N paths of the edit button
        /// that follow.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_edit_label.png")]
        public string pic_Edit_Label { get { return (string)this["pic_Edit_Label"]; } }
        /// <summary>
        /// The edit button has only C and N paths, while the browse and order-view buttons each
        /// have three.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_edit_c.png")]
        public string pic_EditC { get { return (string)this["pic_EditC"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_edit_n.png")]
        public string pic_EditN { get { return (string)this["pic_EditN"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_logo.png")]
        public string pic_logo { get { return (string)this["pic_logo"]; } }
        /// <summary>
        /// The order label is a txt_ image, like the edit and sample labels.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_order_label.png")]
        public string pic_Order_Label { get { return (string)this["pic_Order_Label"]; } }
        /// <summary>
        /// The order view uses btn_order_view_* files with C, D and N variants, matching the
        /// pattern of the browse properties.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_order_view_c.png")]
        public string pic_OrderViewC { get { return (string)this["pic_OrderViewC"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_order_view_d.png")]
        public string pic_OrderViewD { get { return (string)this["pic_OrderViewD"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_order_view_n.png")]
        public string pic_OrderViewN { get { return (string)this["pic_OrderViewN"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_register.png")]
        public string pic_Register_Text { get { return (string)this["pic_Register_Text"]; } }
        /// <summary>
        /// Unlike pic_Sample_Banner and pic_Sample_Label, this one defaults to the shared
        /// bg_none.png.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_none.png")]
        public string pic_Sample { get { return (string)this["pic_Sample"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_sample_banner.png")]
        public string pic_Sample_Banner { get { return (string)this["pic_Sample_Banner"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_sample_label.png")]
        public string pic_Sample_Label { get { return (string)this["pic_Sample_Label"]; } }
        /// <summary>
        /// The sample button has only C and N paths.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_sample_c.png")]
        public string pic_SampleC { get { return (string)this["pic_SampleC"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\btn_sample_n.png")]
        public string pic_SampleN { get { return (string)this["pic_SampleN"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\bg_none.png")]
        public string pic_spines { get { return (string)this["pic_spines"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_try.png")]
        public string pic_Try { get { return (string)this["pic_Try"]; } }
        /// <summary>
        /// pic_TxtSan maps to txt_san.png, in the same folder as the other text images.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0112\\txt_san.png")]
        public string pic_TxtSan { get { return (string)this["pic_TxtSan"]; } }
        /// <summary>
        /// This is the only path in the class outside the PageScreen0112 folder. It points into the
        /// AlbumBox folder and is a .jpg, not a .png, so moving or renaming the AlbumBox images
        /// affects this screen too.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\AlbumBox\\bg_FrontThumbUnable_L.jpg")]
        public string pic_unableAlbumImageFile { get { return (string)this["pic_unableAlbumImageFile"]; } }
    }
}
