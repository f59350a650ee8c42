/*
 * Holds the fixed layout and artwork settings for the PageScreen0440 page. These are relative
 * image paths for each button state and decoration, pixel locations and sizes, anchor styles, four
 * bold Arial fonts and two colors. Every member is a getter-only, application-scoped property that
 * reads its value by name through the ApplicationSettingsBase indexer and casts it to the declared
 * type. The value comes from the application configuration file when that file has an entry, and
 * otherwise from the attribute's default text, converted from that string. Callers reach
 * everything through the single shared Default instance, so no construction or call order is
 * needed.
 */
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace YearAlbum
{
    /// <summary>
    /// Each property below pairs ApplicationScopedSetting with a DefaultSettingValue string and has
    /// only a getter, so nothing in this class can change or save a value at run time. Replacing a
    /// default means adding an entry to the configuration file. DebuggerNonUserCode on every
    /// property makes the debugger step over these accessors.
    /// </summary>
    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class PageScreen0440Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the type is first used, and never reassigned in this class.
        /// Synchronized wraps the new object so reads through the settings indexer are serialized
        /// across threads. The cast back to PageScreen0440Setting is needed because Synchronized is
        /// declared to return the base type.
        /// </summary>
        private static PageScreen0440Setting defaultInstance = ((PageScreen0440Setting)ApplicationSettingsBase.Synchronized(new PageScreen0440Setting()));

        /// <summary>
        /// Returns the instance held in defaultInstance, so every caller reading through Default
        /// sees the same loaded values and shares the same synchronized wrapper.
        /// </summary>
        public static PageScreen0440Setting Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The select-all button keeps three image paths that share the btn_selectAll stem. U
        /// points at the _E file, D at the _S file, and G, declared further down, at the _D file.
        /// All paths here are relative, and nothing in this class resolves them against a base
        /// directory.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_selectAll_E.jpg")]
        public string btn_SelectAllImage_UImagePath
        {
            get
            {
                // The indexer looks the setting up by this exact name string, so the string must
                // stay identical to the property name. An unknown name makes the settings base
                // raise SettingsPropertyNotFoundException. The indexer returns object, hence the
                // cast to string.
                return (string)this["btn_SelectAllImage_UImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_selectAll_S.jpg"), DebuggerNonUserCode]
        public string btn_SelectAllImage_DImagePath
        {
            get
            {
                return (string)this["btn_SelectAllImage_DImagePath"];
            }
        }

        /// <summary>
        /// The unselect-all button mirrors the select-all scheme with the btn_unselectAll stem. U
        /// uses _E, D uses _S, and the G path declared later uses _D.
        /// </summary>
        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_unselectAll_E.jpg")]
        public string btn_UnSelectAllImage_UImagePath
        {
            get
            {
                return (string)this["btn_UnSelectAllImage_UImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_unselectAll_S.jpg")]
        public string btn_UnSelectAllImage_DImagePath
        {
            get
            {
                return (string)this["btn_UnSelectAllImage_DImagePath"];
            }
        }

        /// <summary>
        /// The Point converter parses "x, y" text, so "20, 26" gives X 20 and Y 26 in pixels
        /// relative to the control's parent. The three order buttons sit at Y 26, 72 and 118, 46
        /// apart. Each is 40 high, which leaves a 6 pixel gap between one button's bottom and the
        /// next button's top.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("20, 26"), ApplicationScopedSetting]
        public Point btn_NewDateOrder_Location
        {
            get
            {
                // This cast unboxes the stored object, so the settings infrastructure must already
                // have converted the string form into a Point before this read.
                return (Point)this["btn_NewDateOrder_Location"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("20, 72"), ApplicationScopedSetting]
        public Point btn_OldDateOrder_Location
        {
            get
            {
                return (Point)this["btn_OldDateOrder_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("20, 118"), DebuggerNonUserCode]
        public Point btn_FileNameOrder_Location
        {
            get
            {
                return (Point)this["btn_FileNameOrder_Location"];
            }
        }

        /// <summary>
        /// Location is relative to the parent control, so X 0 and X 100 are offsets inside
        /// whichever parent holds these two buttons. With the 84 pixel widths set below, Small
        /// spans X 0 to 84 and Big spans X 100 to 184, leaving 16 pixels between them.
        /// </summary>
        [DefaultSettingValue("100, 0"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Point btn_ShowImageSizeBig_Location
        {
            get
            {
                return (Point)this["btn_ShowImageSizeBig_Location"];
            }
        }

        [DefaultSettingValue("0, 0"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Point btn_ShowImageSizeSmall_Location
        {
            get
            {
                return (Point)this["btn_ShowImageSizeSmall_Location"];
            }
        }

        /// <summary>
        /// At X 20 with the 184 by 40 size set below, the file-name confirm button covers X 20 to
        /// 204 and Y 228 to 268.
        /// </summary>
        [DefaultSettingValue("20, 228"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Point btn_FileNameConfirm_Location
        {
            get
            {
                return (Point)this["btn_FileNameConfirm_Location"];
            }
        }

        /// <summary>
        /// The select-all and unselect-all buttons keep the same 46 pixel vertical step as the
        /// order buttons: 333 plus 46 gives 379.
        /// </summary>
        [DefaultSettingValue("20, 333"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point btn_SelectAllImage_Location
        {
            get
            {
                return (Point)this["btn_SelectAllImage_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("20, 379"), DebuggerNonUserCode]
        public Point btn_UnSelectAllImage_Location
        {
            get
            {
                return (Point)this["btn_UnSelectAllImage_Location"];
            }
        }

        /// <summary>
        /// The Size converter parses "width, height", so "184, 40" is 184 pixels wide and 40 high.
        /// At X 20 a button of this width ends at X 204. The order, file-name and select-all
        /// buttons all use this width, so their right edges line up.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("184, 40")]
        public Size btn_OldDateOrder_Size
        {
            get
            {
                return (Size)this["btn_OldDateOrder_Size"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("184, 40"), DebuggerNonUserCode]
        public Size btn_FileNameOrder_Size
        {
            get
            {
                return (Size)this["btn_FileNameOrder_Size"];
            }
        }

        /// <summary>
        /// The two size buttons are 84 wide, less than half the 184 width of the other buttons.
        /// Side by side with their 16 pixel gap they cover 184 pixels in total.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("84, 40"), ApplicationScopedSetting]
        public Size btn_ShowImageSizeBig_Size
        {
            get
            {
                return (Size)this["btn_ShowImageSizeBig_Size"];
            }
        }

        [DefaultSettingValue("84, 40"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Size btn_ShowImageSizeSmall_Size
        {
            get
            {
                return (Size)this["btn_ShowImageSizeSmall_Size"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("184, 40"), DebuggerNonUserCode]
        public Size btn_FileNameConfirm_Size
        {
            get
            {
                return (Size)this["btn_FileNameConfirm_Size"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("184, 40"), ApplicationScopedSetting]
        public Size btn_SelectAllImage_Size
        {
            get
            {
                return (Size)this["btn_SelectAllImage_Size"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("184, 40"), DebuggerNonUserCode]
        public Size btn_UnSelectAllImage_Size
        {
            get
            {
                return (Size)this["btn_UnSelectAllImage_Size"];
            }
        }

        [DefaultSettingValue("184, 40"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Size btn_NewDateOrder_Size
        {
            get
            {
                return (Size)this["btn_NewDateOrder_Size"];
            }
        }

        /// <summary>
        /// G completes the select-all set with the _D file of the btn_selectAll stem.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_selectAll_D.jpg"), DebuggerNonUserCode]
        public string btn_SelectAllImage_GImagePath
        {
            get
            {
                return (string)this["btn_SelectAllImage_GImagePath"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_unselectAll_D.jpg")]
        public string btn_UnSelectAllImage_GImagePath
        {
            get
            {
                return (string)this["btn_UnSelectAllImage_GImagePath"];
            }
        }

        /// <summary>
        /// The heading image at (20, 9), 180 by 15, ends at Y 24. That is 2 pixels above
        /// btn_NewDateOrder at Y 26.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_order.jpg"), ApplicationScopedSetting]
        public string pic_TxtOrderImage_ImagePath
        {
            get
            {
                return (string)this["pic_TxtOrderImage_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("20, 9"), DebuggerNonUserCode]
        public Point pic_TxtOrderImage_Location
        {
            get
            {
                return (Point)this["pic_TxtOrderImage_Location"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("180, 15")]
        public Size pic_TxtOrderImage_Size
        {
            get
            {
                return (Size)this["pic_TxtOrderImage_Size"];
            }
        }

        /// <summary>
        /// The enum converter parses the comma-separated names into one combined AnchorStyles flag
        /// value. Top plus Right keeps the control at a fixed distance from its parent's top and
        /// right edges, so it moves sideways as the parent widens instead of stretching.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("Top, Right"), DebuggerNonUserCode]
        public AnchorStyles pic_TxtOrderImage_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_TxtOrderImage_Anchor"];
            }
        }

        /// <summary>
        /// This background image is the one decoration with a path, location and anchor here but no
        /// size setting, unlike the other picture entries.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_operation.jpg"), ApplicationScopedSetting]
        public string bg_OperationImage_Path
        {
            get
            {
                return (string)this["bg_OperationImage_Path"];
            }
        }

        /// <summary>
        /// X 806 sits just right of the thumbnail selector area: its X 5 plus width 799 ends at
        /// 804, two pixels before 806.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("806, 0"), DebuggerNonUserCode]
        public Point bg_OperationImage_Location
        {
            get
            {
                return (Point)this["bg_OperationImage_Location"];
            }
        }

        /// <summary>
        /// Anchoring to Top, Bottom and Right pins both vertical edges, so this control grows
        /// taller as its parent grows. It still follows the right edge horizontally.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Bottom, Right")]
        public AnchorStyles bg_OperationImage_Anchor
        {
            get
            {
                return (AnchorStyles)this["bg_OperationImage_Anchor"];
            }
        }

        /// <summary>
        /// All three order buttons share the Top, Right anchor with the heading image above them,
        /// so the whole group keeps its position against the top-right corner.
        /// </summary>
        [DefaultSettingValue("Top, Right"), DebuggerNonUserCode, ApplicationScopedSetting]
        public AnchorStyles btn_NewDateOrder_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_NewDateOrder_Anchor"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Top, Right"), DebuggerNonUserCode]
        public AnchorStyles btn_OldDateOrder_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_OldDateOrder_Anchor"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Right")]
        public AnchorStyles btn_FileNameOrder_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_FileNameOrder_Anchor"];
            }
        }

        /// <summary>
        /// All four separator lines default to the same bg_line.jpg file. Each line still has its
        /// own path setting, so a configuration entry for one line leaves the others unchanged.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_line.jpg"), DebuggerNonUserCode]
        public string pic_BgLine1_ImagePath
        {
            get
            {
                return (string)this["pic_BgLine1_ImagePath"];
            }
        }

        /// <summary>
        /// At (20, 170), 188 by 3, this line covers Y 170 to 172. It is 4 pixels wider than the 184
        /// pixel buttons starting at the same X.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("20, 170"), DebuggerNonUserCode]
        public Point pic_BgLine1_Location
        {
            get
            {
                return (Point)this["pic_BgLine1_Location"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("188, 3")]
        public Size pic_BgLine1_Size
        {
            get
            {
                return (Size)this["pic_BgLine1_Size"];
            }
        }

        [DefaultSettingValue("Top, Right"), DebuggerNonUserCode, ApplicationScopedSetting]
        public AnchorStyles pic_BgLine1_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_BgLine1_Anchor"];
            }
        }

        /// <summary>
        /// The size heading at (20, 165), 180 by 15, covers Y 165 to 180, the same 180 by 15 size
        /// as the order heading.
        /// </summary>
        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_size.jpg")]
        public string pic_TxtSize_ImagePath
        {
            get
            {
                return (string)this["pic_TxtSize_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20, 165")]
        public Point pic_TxtSize_Location
        {
            get
            {
                return (Point)this["pic_TxtSize_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("180, 15"), DebuggerNonUserCode]
        public Size pic_TxtSize_Size
        {
            get
            {
                return (Size)this["pic_TxtSize_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Right")]
        public AnchorStyles pic_TxtSize_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_TxtSize_Anchor"];
            }
        }

        /// <summary>
        /// The two size buttons are anchored Top, Right, while panel_BigSmallGp further down is
        /// anchored Top, Left.
        /// </summary>
        [DefaultSettingValue("Top, Right"), DebuggerNonUserCode, ApplicationScopedSetting]
        public AnchorStyles btn_ShowImageSizeBig_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_ShowImageSizeBig_Anchor"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Right")]
        public AnchorStyles btn_ShowImageSizeSmall_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_ShowImageSizeSmall_Anchor"];
            }
        }

        /// <summary>
        /// The second separator sits at Y 248, 59 pixels below the first at 170. It uses the same
        /// 188 by 3 size.
        /// </summary>
        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("Top, Right")]
        public AnchorStyles pic_BgLine2_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_BgLine2_Anchor"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_line.jpg"), DebuggerNonUserCode]
        public string pic_BgLine2_ImagePath
        {
            get
            {
                return (string)this["pic_BgLine2_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20, 248")]
        public Point pic_BgLine2_Location
        {
            get
            {
                return (Point)this["pic_BgLine2_Location"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("188, 3")]
        public Size pic_BgLine2_Size
        {
            get
            {
                return (Size)this["pic_BgLine2_Size"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("Top, Right")]
        public AnchorStyles btn_FileNameConfirm_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_FileNameConfirm_Anchor"];
            }
        }

        /// <summary>
        /// The third separator sits at Y 307, and the fourth, declared later, sits at Y 427.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("Top, Right"), DebuggerNonUserCode]
        public AnchorStyles pic_BgLine3_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_BgLine3_Anchor"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_line.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string pic_BgLine3_ImagePath
        {
            get
            {
                return (string)this["pic_BgLine3_ImagePath"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("20, 307"), ApplicationScopedSetting]
        public Point pic_BgLine3_Location
        {
            get
            {
                return (Point)this["pic_BgLine3_Location"];
            }
        }

        [DefaultSettingValue("188, 3"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Size pic_BgLine3_Size
        {
            get
            {
                return (Size)this["pic_BgLine3_Size"];
            }
        }

        /// <summary>
        /// The course text has two image variants. This path uses txt_course.jpg, and
        /// pic_TxtCourseNoPrice_ImagePath near the end uses txt_course_noprice.jpg. The location,
        /// size and anchor below are the only ones kept for them.
        /// </summary>
        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_course.jpg")]
        public string pic_TxtCourse_ImagePath
        {
            get
            {
                return (string)this["pic_TxtCourse_ImagePath"];
            }
        }

        /// <summary>
        /// Bottom, Right anchors this and the other bottom-group items to the parent's lower-right
        /// corner. That group is the course and select-image texts, the fourth line, the select-all
        /// buttons and both backgrounds, and it moves as the parent changes height.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("Bottom, Right"), DebuggerNonUserCode]
        public AnchorStyles pic_TxtCourse_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_TxtCourse_Anchor"];
            }
        }

        /// <summary>
        /// At (2, 2), 172 by 44, this text ends at X 174 and Y 46. Both values are within 177 by
        /// 49, the size given by pic_BgCourse_Size.
        /// </summary>
        [DefaultSettingValue("2, 2"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point pic_TxtCourse_Location
        {
            get
            {
                return (Point)this["pic_TxtCourse_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("172, 44"), DebuggerNonUserCode]
        public Size pic_TxtCourse_Size
        {
            get
            {
                return (Size)this["pic_TxtCourse_Size"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_select_img.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string pic_TxtSelectImg_ImagePath
        {
            get
            {
                return (string)this["pic_TxtSelectImg_ImagePath"];
            }
        }

        [DefaultSettingValue("Bottom, Right"), ApplicationScopedSetting, DebuggerNonUserCode]
        public AnchorStyles pic_TxtSelectImg_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_TxtSelectImg_Anchor"];
            }
        }

        /// <summary>
        /// At (2, 2), 172 by 47, this text ends at Y 49, exactly where
        /// pic_TxtSelectImgLimit_Location starts. The limit text is 16 high and ends at Y 65. All
        /// three values stay within the 177 by 73 of pic_BgSelectImg_Size.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("2, 2")]
        public Point pic_TxtSelectImg_Location
        {
            get
            {
                return (Point)this["pic_TxtSelectImg_Location"];
            }
        }

        [DefaultSettingValue("172, 47"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Size pic_TxtSelectImg_Size
        {
            get
            {
                return (Size)this["pic_TxtSelectImg_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_select_img_limit.jpg")]
        public string pic_TxtSelectImgLimit_ImagePath
        {
            get
            {
                return (string)this["pic_TxtSelectImgLimit_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Bottom, Right"), DebuggerNonUserCode]
        public AnchorStyles pic_TxtSelectImgLimit_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_TxtSelectImgLimit_Anchor"];
            }
        }

        /// <summary>
        /// Y 49 equals the 2 pixel offset plus the 47 pixel height of the select-image text, so the
        /// limit line follows it with no gap.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("2, 49"), DebuggerNonUserCode]
        public Point pic_TxtSelectImgLimit_Location
        {
            get
            {
                return (Point)this["pic_TxtSelectImgLimit_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("172, 16"), DebuggerNonUserCode]
        public Size pic_TxtSelectImgLimit_Size
        {
            get
            {
                return (Size)this["pic_TxtSelectImgLimit_Size"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("Bottom, Right")]
        public AnchorStyles pic_BgLine4_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_BgLine4_Anchor"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_line.jpg")]
        public string pic_BgLine4_ImagePath
        {
            get
            {
                return (string)this["pic_BgLine4_ImagePath"];
            }
        }

        /// <summary>
        /// The fourth separator is the only line anchored Bottom, Right. At Y 427 it is 120 pixels
        /// below the third line.
        /// </summary>
        [DefaultSettingValue("20, 427"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point pic_BgLine4_Location
        {
            get
            {
                return (Point)this["pic_BgLine4_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("188, 3"), DebuggerNonUserCode]
        public Size pic_BgLine4_Size
        {
            get
            {
                return (Size)this["pic_BgLine4_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Bottom, Right")]
        public AnchorStyles btn_UnSelectAllImage_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_UnSelectAllImage_Anchor"];
            }
        }

        [DefaultSettingValue("Bottom, Right"), DebuggerNonUserCode, ApplicationScopedSetting]
        public AnchorStyles btn_SelectAllImage_Anchor
        {
            get
            {
                return (AnchorStyles)this["btn_SelectAllImage_Anchor"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Bottom, Right")]
        public AnchorStyles pic_BgSelectImg_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_BgSelectImg_Anchor"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_select_img.jpg"), ApplicationScopedSetting, DebuggerNonUserCode]
        public string pic_BgSelectImg_ImagePath
        {
            get
            {
                return (string)this["pic_BgSelectImg_ImagePath"];
            }
        }

        /// <summary>
        /// The select-image background at (20, 469), 177 by 73, ends at Y 542. The course
        /// background at Y 552 begins 10 pixels lower and, at 49 high, ends at Y 601.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("20, 469")]
        public Point pic_BgSelectImg_Location
        {
            get
            {
                return (Point)this["pic_BgSelectImg_Location"];
            }
        }

        [DefaultSettingValue("177, 73"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Size pic_BgSelectImg_Size
        {
            get
            {
                return (Size)this["pic_BgSelectImg_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\bg_course.jpg")]
        public string pic_BgCourse_ImagePath
        {
            get
            {
                return (string)this["pic_BgCourse_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Bottom, Right")]
        public AnchorStyles pic_BgCourse_Anchor
        {
            get
            {
                return (AnchorStyles)this["pic_BgCourse_Anchor"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("20, 552")]
        public Point pic_BgCourse_Location
        {
            get
            {
                return (Point)this["pic_BgCourse_Location"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("177, 49")]
        public Size pic_BgCourse_Size
        {
            get
            {
                return (Size)this["pic_BgCourse_Size"];
            }
        }

        /// <summary>
        /// The size-button group box at (20, 182) is 198 by 40. That is wide enough for the 184
        /// pixels spanned by the two size buttons, and as high as one button.
        /// </summary>
        [DefaultSettingValue("20, 182"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point panel_BigSmallGp_Location
        {
            get
            {
                return (Point)this["panel_BigSmallGp_Location"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("198, 40"), ApplicationScopedSetting]
        public Size panel_BigSmallGp_Size
        {
            get
            {
                return (Size)this["panel_BigSmallGp_Size"];
            }
        }

        /// <summary>
        /// Top, Left keeps this group box fixed against the parent's left edge, unlike the
        /// right-anchored buttons it sits among.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("Top, Left"), DebuggerNonUserCode]
        public AnchorStyles panel_BigSmallGp_Anchor
        {
            get
            {
                return (AnchorStyles)this["panel_BigSmallGp_Anchor"];
            }
        }

        /// <summary>
        /// The selected-count text box at (25, 12), 109 by 35, ends at X 134 and Y 47.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("25, 12"), DebuggerNonUserCode]
        public Point txt_SelectedImgCount_Location
        {
            get
            {
                return (Point)this["txt_SelectedImgCount_Location"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("109, 35")]
        public Size txt_SelectedImgCount_Size
        {
            get
            {
                return (Size)this["txt_SelectedImgCount_Size"];
            }
        }

        /// <summary>
        /// The newest-date button uses the btn_dateDes stem in six paths. U points at _E, D at _c_S
        /// and G at _D. NoSelectivePush, Selected and SelectedDisable, declared later, point at _S,
        /// _c_E and _c_D.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateDes_E.jpg"), DebuggerNonUserCode]
        public string btn_NewDateOrder_UImagePath
        {
            get
            {
                return (string)this["btn_NewDateOrder_UImagePath"];
            }
        }

        /// <summary>
        /// For this button D points at the _c_S file. For the select-all buttons D points at the
        /// plain _S file.
        /// </summary>
        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateDes_c_S.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string btn_NewDateOrder_DImagePath
        {
            get
            {
                return (string)this["btn_NewDateOrder_DImagePath"];
            }
        }

        /// <summary>
        /// The oldest-date button follows the same six-path scheme with the btn_dateAsc stem.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateAsc_E.jpg")]
        public string btn_OldDateOrder_UImagePath
        {
            get
            {
                return (string)this["btn_OldDateOrder_UImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateAsc_c_S.jpg")]
        public string btn_OldDateOrder_DImagePath
        {
            get
            {
                return (string)this["btn_OldDateOrder_DImagePath"];
            }
        }

        /// <summary>
        /// The file-name order button follows the same scheme with the btn_fileAsc stem.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_fileAsc_E.jpg"), DebuggerNonUserCode]
        public string btn_FileNameOrder_UImagePath
        {
            get
            {
                return (string)this["btn_FileNameOrder_UImagePath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_fileAsc_c_S.jpg"), ApplicationScopedSetting, DebuggerNonUserCode]
        public string btn_FileNameOrder_DImagePath
        {
            get
            {
                return (string)this["btn_FileNameOrder_DImagePath"];
            }
        }

        /// <summary>
        /// The large-thumbnail button uses the btn_thumbL stem and the small one uses btn_thumbS.
        /// Both follow the same U, D, G and three-state scheme as the order buttons.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbL_E.jpg")]
        public string btn_ShowImageSizeBig_UImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeBig_UImagePath"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbL_c_S.jpg")]
        public string btn_ShowImageSizeBig_DImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeBig_DImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbS_E.jpg"), DebuggerNonUserCode]
        public string btn_ShowImageSizeSmall_UImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeSmall_UImagePath"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbS_c_S.jpg"), ApplicationScopedSetting]
        public string btn_ShowImageSizeSmall_DImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeSmall_DImagePath"];
            }
        }

        /// <summary>
        /// The file-name confirm button uses the btn_filename stem. Its extra three paths are named
        /// NoCheckPush, Checked and CheckedDisable instead of the Selective names, but point at the
        /// same _S, _c_E and _c_D suffixes.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_filename_E.jpg"), DebuggerNonUserCode]
        public string btn_FileNameConfirm_UImagePath
        {
            get
            {
                return (string)this["btn_FileNameConfirm_UImagePath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_filename_c_S.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string btn_FileNameConfirm_DImagePath
        {
            get
            {
                return (string)this["btn_FileNameConfirm_DImagePath"];
            }
        }

        /// <summary>
        /// The G paths for the order, size and confirm buttons all use the _D suffix without _c.
        /// </summary>
        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateDes_D.jpg"), ApplicationScopedSetting, DebuggerNonUserCode]
        public string btn_NewDateOrder_GImagePath
        {
            get
            {
                return (string)this["btn_NewDateOrder_GImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateAsc_D.jpg"), DebuggerNonUserCode]
        public string btn_OldDateOrder_GImagePath
        {
            get
            {
                return (string)this["btn_OldDateOrder_GImagePath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_fileAsc_D.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string btn_FileNameOrder_GImagePath
        {
            get
            {
                return (string)this["btn_FileNameOrder_GImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbL_D.jpg"), DebuggerNonUserCode]
        public string btn_ShowImageSizeBig_GImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeBig_GImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbS_D.jpg")]
        public string btn_ShowImageSizeSmall_GImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeSmall_GImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_filename_D.jpg")]
        public string btn_FileNameConfirm_GImagePath
        {
            get
            {
                return (string)this["btn_FileNameConfirm_GImagePath"];
            }
        }

        /// <summary>
        /// NoSelectivePush uses _S, Selected uses _c_E and SelectedDisable uses _c_D for both
        /// thumbnail buttons. The date and file-order buttons below repeat this mapping.
        /// </summary>
        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbL_S.jpg"), ApplicationScopedSetting, DebuggerNonUserCode]
        public string btn_ShowImageSizeBig_NoSelectivePush_ImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeBig_NoSelectivePush_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbL_c_E.jpg")]
        public string btn_ShowImageSizeBig_Selected_ImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeBig_Selected_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbL_c_D.jpg")]
        public string btn_ShowImageSizeBig_SelectedDisable_ImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeBig_SelectedDisable_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbS_S.jpg")]
        public string btn_ShowImageSizeSmall_NoSelectivePush_ImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeSmall_NoSelectivePush_ImagePath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbS_c_E.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string btn_ShowImageSizeSmall_Selected_ImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeSmall_Selected_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_thumbS_c_D.jpg"), DebuggerNonUserCode]
        public string btn_ShowImageSizeSmall_SelectedDisable_ImagePath
        {
            get
            {
                return (string)this["btn_ShowImageSizeSmall_SelectedDisable_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateDes_S.jpg"), DebuggerNonUserCode]
        public string btn_NewDateOrder_NoSelectivePush_ImagePath
        {
            get
            {
                return (string)this["btn_NewDateOrder_NoSelectivePush_ImagePath"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateDes_c_E.jpg"), ApplicationScopedSetting]
        public string btn_NewDateOrder_Selected_ImagePath
        {
            get
            {
                return (string)this["btn_NewDateOrder_Selected_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateDes_c_D.jpg"), DebuggerNonUserCode]
        public string btn_NewDateOrder_SelectedDisable_ImagePath
        {
            get
            {
                return (string)this["btn_NewDateOrder_SelectedDisable_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateAsc_S.jpg")]
        public string btn_OldDateOrder_NoSelectivePush_ImagePath
        {
            get
            {
                return (string)this["btn_OldDateOrder_NoSelectivePush_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateAsc_c_E.jpg"), DebuggerNonUserCode]
        public string btn_OldDateOrder_Selected_ImagePath
        {
            get
            {
                return (string)this["btn_OldDateOrder_Selected_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_dateAsc_c_D.jpg"), DebuggerNonUserCode]
        public string btn_OldDateOrder_SelectedDisable_ImagePath
        {
            get
            {
                return (string)this["btn_OldDateOrder_SelectedDisable_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_fileAsc_S.jpg")]
        public string btn_FileNameOrder_NoSelectivePush_ImagePath
        {
            get
            {
                return (string)this["btn_FileNameOrder_NoSelectivePush_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_fileAsc_c_E.jpg"), DebuggerNonUserCode]
        public string btn_FileNameOrder_Selected_ImagePath
        {
            get
            {
                return (string)this["btn_FileNameOrder_Selected_ImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_fileAsc_c_D.jpg")]
        public string btn_FileNameOrder_SelectedDisable_ImagePath
        {
            get
            {
                return (string)this["btn_FileNameOrder_SelectedDisable_ImagePath"];
            }
        }

        /// <summary>
        /// These use the same suffixes as the Selective sets: _S, _c_E and _c_D on the btn_filename
        /// stem.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_filename_S.jpg"), DebuggerNonUserCode]
        public string btn_FileNameConfirm_NoCheckPush_ImagePath
        {
            get
            {
                return (string)this["btn_FileNameConfirm_NoCheckPush_ImagePath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_filename_c_E.jpg"), ApplicationScopedSetting, DebuggerNonUserCode]
        public string btn_FileNameConfirm_Checked_ImagePath
        {
            get
            {
                return (string)this["btn_FileNameConfirm_Checked_ImagePath"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_filename_c_D.jpg"), ApplicationScopedSetting]
        public string btn_FileNameConfirm_CheckedDisable_ImagePath
        {
            get
            {
                return (string)this["btn_FileNameConfirm_CheckedDisable_ImagePath"];
            }
        }

        /// <summary>
        /// The thumbnail selector is 799 by 618 at (5, 0), so it covers X 5 to 804 and Y 0 to 618.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("799, 618"), DebuggerNonUserCode]
        public Size thumbnailSelector_Size
        {
            get
            {
                return (Size)this["thumbnailSelector_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("5, 0")]
        public Point thumbnailSelector_Location
        {
            get
            {
                return (Point)this["thumbnailSelector_Location"];
            }
        }

        /// <summary>
        /// The page count label at (0, 2), 32 by 20, ends at X 32. That is 13 pixels before the
        /// minimum-count label at X 45.
        /// </summary>
        [DefaultSettingValue("0, 2"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Point labelPageCount_Location
        {
            get
            {
                return (Point)this["labelPageCount_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("32, 20"), DebuggerNonUserCode]
        public Size labelPageCount_Size
        {
            get
            {
                return (Size)this["labelPageCount_Size"];
            }
        }

        /// <summary>
        /// The price label at (90, 17), 80 by 30, spans X 90 to 170 and Y 17 to 47.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("90, 17")]
        public Point labelPrice_Location
        {
            get
            {
                return (Point)this["labelPrice_Location"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("80, 30")]
        public Size labelPrice_Size
        {
            get
            {
                return (Size)this["labelPrice_Size"];
            }
        }

        /// <summary>
        /// The property and its key are spelled labelMinImageCount_Loaction, and a configuration
        /// override must use that exact spelling. The label spans X 45 to 75, and the maximum-count
        /// label at X 87 spans 87 to 117, leaving 12 pixels between them.
        /// </summary>
        [DefaultSettingValue("45, 0"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point labelMinImageCount_Loaction
        {
            get
            {
                return (Point)this["labelMinImageCount_Loaction"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("30, 16"), DebuggerNonUserCode]
        public Size labelMinImageCount_Size
        {
            get
            {
                return (Size)this["labelMinImageCount_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("87, 0")]
        public Point labelMaxImageCount_Loaction
        {
            get
            {
                return (Point)this["labelMaxImageCount_Loaction"];
            }
        }

        [DefaultSettingValue("30, 16"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Size labelMaxImageCount_Size
        {
            get
            {
                return (Size)this["labelMaxImageCount_Size"];
            }
        }

        /// <summary>
        /// This property ends in _Image rather than _ImagePath, and it has no location, size or
        /// anchor setting in this class.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_thumbSelect.jpg"), DebuggerNonUserCode]
        public string panel_TxtThumbSelect_Image
        {
            get
            {
                return (string)this["panel_TxtThumbSelect_Image"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_course_noprice.jpg"), DebuggerNonUserCode]
        public string pic_TxtCourseNoPrice_ImagePath
        {
            get
            {
                return (string)this["pic_TxtCourseNoPrice_ImagePath"];
            }
        }

        /// <summary>
        /// The current-page caption at (20, 337), 180 by 18, ends at Y 355. That is the Y of both
        /// current-page buttons below, so the buttons start right under it.
        /// </summary>
        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_pageAll.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string picSelectCurrentPage_ImagePath
        {
            get
            {
                return (string)this["picSelectCurrentPage_ImagePath"];
            }
        }

        [DefaultSettingValue("20, 337"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point picSelectCurrentPage_Location
        {
            get
            {
                return (Point)this["picSelectCurrentPage_Location"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("180, 18"), ApplicationScopedSetting]
        public Size picSelectCurrentPage_Size
        {
            get
            {
                return (Size)this["picSelectCurrentPage_Size"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("Top, Left"), ApplicationScopedSetting]
        public AnchorStyles picSelectCurrentPage_Anchor
        {
            get
            {
                return (AnchorStyles)this["picSelectCurrentPage_Anchor"];
            }
        }

        /// <summary>
        /// The select-current-page set uses the btn_sellctGp stem with _E, _S and _D for U, D and
        /// G. These property names end in Imagepath with a lowercase p, which callers must match
        /// exactly.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_sellctGp_E.jpg"), DebuggerNonUserCode]
        public string btnSelectCurrentPage_UImagepath
        {
            get
            {
                return (string)this["btnSelectCurrentPage_UImagepath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_sellctGp_S.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string btnSelectCurrentPage_DImagepath
        {
            get
            {
                return (string)this["btnSelectCurrentPage_DImagepath"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_sellctGp_D.jpg")]
        public string btnSelectCurrentPage_GImagepath
        {
            get
            {
                return (string)this["btnSelectCurrentPage_GImagepath"];
            }
        }

        /// <summary>
        /// At (20, 355), 83 by 40, this button spans X 20 to 103. The unselect button at X 120
        /// spans 120 to 203, so the pair leaves a 17 pixel gap and ends one pixel short of X 204,
        /// where the 184 wide buttons end.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("20, 355"), DebuggerNonUserCode]
        public Point btnSelectCurrentPage_Location
        {
            get
            {
                return (Point)this["btnSelectCurrentPage_Location"];
            }
        }

        [DefaultSettingValue("83, 40"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Size btnSelectCurrentPage_Size
        {
            get
            {
                return (Size)this["btnSelectCurrentPage_Size"];
            }
        }

        /// <summary>
        /// Both current-page buttons and their caption are anchored Top, Left, so they stay fixed
        /// to the left edge when the parent widens.
        /// </summary>
        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnSelectCurrentPage_Anchor
        {
            get
            {
                return (AnchorStyles)this["btnSelectCurrentPage_Anchor"];
            }
        }

        /// <summary>
        /// The unselect-current-page set uses the btn_unsellctGp stem with the same _E, _S and _D
        /// suffixes, under names ending in ImagePath.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_unsellctGp_E.jpg"), ApplicationScopedSetting]
        public string btnUnSelectCurrentPage_UImagePath
        {
            get
            {
                return (string)this["btnUnSelectCurrentPage_UImagePath"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_unsellctGp_S.jpg"), DebuggerNonUserCode]
        public string btnUnSelectCurrentPage_DImagePath
        {
            get
            {
                return (string)this["btnUnSelectCurrentPage_DImagePath"];
            }
        }

        [DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\btn_unsellctGp_D.jpg"), DebuggerNonUserCode, ApplicationScopedSetting]
        public string btnUnSelectCurrentPage_GImagePath
        {
            get
            {
                return (string)this["btnUnSelectCurrentPage_GImagePath"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("120, 355")]
        public Point btnUnSelectCurrentPage_Location
        {
            get
            {
                return (Point)this["btnUnSelectCurrentPage_Location"];
            }
        }

        [DefaultSettingValue("83, 40"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Size btnUnSelectCurrentPage_Size
        {
            get
            {
                return (Size)this["btnUnSelectCurrentPage_Size"];
            }
        }

        [DebuggerNonUserCode, ApplicationScopedSetting, DefaultSettingValue("Top, Left")]
        public AnchorStyles btnUnSelectCurrentPage_Anchor
        {
            get
            {
                return (AnchorStyles)this["btnUnSelectCurrentPage_Anchor"];
            }
        }

        /// <summary>
        /// The select-all caption at (20, 401), 180 by 18, ends at Y 419. That equals the Y of
        /// btnSelectAll_Location and btnUnSelectAll_Location, just as the current-page caption ends
        /// where its buttons begin.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_mediaAll.jpg"), DebuggerNonUserCode]
        public string picSelectAll_ImagePath
        {
            get
            {
                return (string)this["picSelectAll_ImagePath"];
            }
        }

        [DefaultSettingValue("20, 401"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point picSelectAll_Location
        {
            get
            {
                return (Point)this["picSelectAll_Location"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("180, 18")]
        public Size picSelectAll_Size
        {
            get
            {
                return (Size)this["picSelectAll_Size"];
            }
        }

        [DefaultSettingValue("Top, Left"), DebuggerNonUserCode, ApplicationScopedSetting]
        public AnchorStyles picSelectAll_Anchor
        {
            get
            {
                return (AnchorStyles)this["picSelectAll_Anchor"];
            }
        }

        /// <summary>
        /// The recommend caption at (20, 273) uses the same 180 by 18 size. It ends at Y 291, the Y
        /// used by btnSelectSimilar_Location and btnUnSelectSimilar_Location.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_recommendAll.jpg"), DebuggerNonUserCode]
        public string picSelectRecommand_ImagePath
        {
            get
            {
                return (string)this["picSelectRecommand_ImagePath"];
            }
        }

        /// <summary>
        /// The property and its key are spelled picSelectRecommand_Locaiton, and any configuration
        /// override must use that spelling.
        /// </summary>
        [DefaultSettingValue("20, 273"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Point picSelectRecommand_Locaiton
        {
            get
            {
                return (Point)this["picSelectRecommand_Locaiton"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("180, 18"), ApplicationScopedSetting]
        public Size picSelectRecommand_Size
        {
            get
            {
                return (Size)this["picSelectRecommand_Size"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Top, Left")]
        public AnchorStyles picSelectRecommand_Anchor
        {
            get
            {
                return (AnchorStyles)this["picSelectRecommand_Anchor"];
            }
        }

        /// <summary>
        /// The similar-image caption at (392, 45), 240 by 29 per picSimilar_Size below, covers X
        /// 392 to 632 and Y 45 to 74.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YearAlbum\\0\\Image\\PageScreen0440\\txt_sim.jpg"), DebuggerNonUserCode]
        public string picSimilar_ImagePath
        {
            get
            {
                return (string)this["picSimilar_ImagePath"];
            }
        }

        [DefaultSettingValue("392, 45"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point picSimilar_Location
        {
            get
            {
                return (Point)this["picSimilar_Location"];
            }
        }

        /// <summary>
        /// Only locations are kept for these four buttons. Their columns at X 20 and 120 repeat the
        /// columns of the current-page pair.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("20, 419"), ApplicationScopedSetting]
        public Point btnSelectAll_Location
        {
            get
            {
                return (Point)this["btnSelectAll_Location"];
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue("20, 291"), ApplicationScopedSetting]
        public Point btnSelectSimilar_Location
        {
            get
            {
                return (Point)this["btnSelectSimilar_Location"];
            }
        }

        [DefaultSettingValue("120, 419"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point btnUnSelectAll_Location
        {
            get
            {
                return (Point)this["btnUnSelectAll_Location"];
            }
        }

        [DefaultSettingValue("120, 291"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Point btnUnSelectSimilar_Location
        {
            get
            {
                return (Point)this["btnUnSelectSimilar_Location"];
            }
        }

        [ApplicationScopedSetting, DefaultSettingValue("240, 29"), DebuggerNonUserCode]
        public Size picSimilar_Size
        {
            get
            {
                return (Size)this["picSimilar_Size"];
            }
        }

        /// <summary>
        /// The Font converter parses "family, size, style=..." text into a Font. Each property name
        /// records the default point size, so an override with another size leaves the name
        /// describing the default rather than the value.
        /// </summary>
        [DefaultSettingValue("Arial, 9pt, style=Bold"), ApplicationScopedSetting, DebuggerNonUserCode]
        public Font font9pt
        {
            get
            {
                return (Font)this["font9pt"];
            }
        }

        [DefaultSettingValue("Arial, 27pt, style=Bold"), DebuggerNonUserCode, ApplicationScopedSetting]
        public Font font27pt
        {
            get
            {
                return (Font)this["font27pt"];
            }
        }

        /// <summary>
        /// The four fonts are all bold Arial, at 9, 13.5, 16.5 and 27 points.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("Arial, 13.5pt, style=Bold"), DebuggerNonUserCode]
        public Font font13_5pt
        {
            get
            {
                return (Font)this["font13_5pt"];
            }
        }

        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Arial, 16.5pt, style=Bold")]
        public Font font16_5pt
        {
            get
            {
                return (Font)this["font16_5pt"];
            }
        }

        /// <summary>
        /// The Color converter reads three comma-separated numbers as red, green and blue at full
        /// opacity, so this default is a dark gray with each channel at 42. As with the fonts, the
        /// name repeats the default value.
        /// </summary>
        [DebuggerNonUserCode, DefaultSettingValue("42, 42, 42"), ApplicationScopedSetting]
        public Color color42_42_42
        {
            get
            {
                return (Color)this["color42_42_42"];
            }
        }

        /// <summary>
        /// Red 255, green 141 and blue 40 give an orange. An override keeps this name even if the
        /// color changes.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("255, 141, 40"), DebuggerNonUserCode]
        public Color color255_141_40
        {
            get
            {
                return (Color)this["color255_141_40"];
            }
        }
    }
}
