/*
 * Supplies fixed layout and asset values for one popup screen: pixel positions and sizes of its
 * text fields, labels, buttons, message image and background, two bold Arial fonts, and relative
 * file paths of button and background images. Every property is an application-scoped setting read
 * through the ApplicationSettingsBase indexer under its exact property name, so each has a getter
 * only and none can be changed or saved at run time. A value comes from the application
 * configuration when an entry exists there, otherwise from the string in its DefaultSettingValue
 * attribute, which the property type's converter parses into a Point, Size, Font or string.
 * Callers reach every value through the single Default instance, which Synchronized wraps for use
 * from several threads.
 */
namespace YearAlbum {
    using System.Configuration;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9" +
        ".0.0.0")]
    internal sealed partial class PopupI001Setting : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once by the static initializer. Synchronized returns a thread-safe wrapper typed
        /// as the base class, so the cast back to PopupI001Setting is required before the wrapper
        /// can be stored here.
        /// </summary>
        private static PopupI001Setting defaultInstance = ((PopupI001Setting)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PopupI001Setting())));
        
        /// <summary>
        /// Shared entry point for reading these settings; it hands out the instance built in the
        /// static field instead of creating a new one, so every caller reads the same loaded
        /// values.
        /// </summary>
        public static PopupI001Setting Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Position of the 036 price text field. The point converter parses the default "163, 0"
        /// into X 163 and Y 0, so the field sits at the very top of whatever it is placed in.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("163, 0")]
        public global::System.Drawing.Point txt_036Price_Location {
            get {
                // The key must match the property name character for character; the settings
                // indexer throws for an unknown name instead of returning a default. The cast
                // unboxes the stored object back into a Point.
                return ((global::System.Drawing.Point)(this["txt_036Price_Location"]));
            }
        }
        
        /// <summary>
        /// Width 90 and height 29; with the location above, the price field covers X 163 to 253 and
        /// Y 0 to 29.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90, 29")]
        public global::System.Drawing.Size txt_036Price_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_036Price_Size"]));
            }
        }
        
        /// <summary>
        /// Position of the info1 element; with info1_Size of 32 by 35 defined further down it
        /// covers X 68 to 100 and Y 30 to 65.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("68, 30")]
        public global::System.Drawing.Point info1_Location {
            get {
                return ((global::System.Drawing.Point)(this["info1_Location"]));
            }
        }
        
        /// <summary>
        /// The font converter splits "Arial, 22pt, style=Bold" into family, point size and style.
        /// info2_Font has the same default but its own key, so overriding one in configuration
        /// leaves the other unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 22pt, style=Bold")]
        public global::System.Drawing.Font info1_Font {
            get {
                // Font is a reference type, so this cast returns the object the settings base
                // holds for this key rather than building a new font on each read.
                return ((global::System.Drawing.Font)(this["info1_Font"]));
            }
        }
        
        /// <summary>
        /// info2 shares info1's Y of 30 and sits 222 pixels further right (290 minus 68); with its
        /// own 32 by 35 size it spans X 290 to 322.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("290, 30")]
        public global::System.Drawing.Point info2_Location {
            get {
                return ((global::System.Drawing.Point)(this["info2_Location"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 22pt, style=Bold")]
        public global::System.Drawing.Font info2_Font {
            get {
                return ((global::System.Drawing.Font)(this["info2_Font"]));
            }
        }
        
        /// <summary>
        /// Image path for the save button in its _c variant. Each image button in this class has
        /// three paths that differ only in the _c, _d or _n suffix. The paths are relative with
        /// backslash separators, so the file they reach depends on how the caller combines or opens
        /// them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_save_c.jpg")]
        public string btn_save_cImagePath {
            get {
                return ((string)(this["btn_save_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the save button image; only the suffix separates it from the _c and _n
        /// paths around it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_save_d.jpg")]
        public string btn_save_dImagePath {
            get {
                return ((string)(this["btn_save_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the save button image, completing the save triple.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_save_n.jpg")]
        public string btn_save_nImagePath {
            get {
                return ((string)(this["btn_save_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Image path triple for the save-as button starts here; its files follow the same _c, _d,
        /// _n naming as the save button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_saveas_c.jpg")]
        public string btn_saveas_cImagePath {
            get {
                return ((string)(this["btn_saveas_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the save-as button image.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_saveas_d.jpg")]
        public string btn_saveas_dImagePath {
            get {
                return ((string)(this["btn_saveas_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the save-as button image.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_saveas_n.jpg")]
        public string btn_saveas_nImagePath {
            get {
                return ((string)(this["btn_saveas_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Save button size, 152 by 48. This height differs from btn_Size (152 by 51) used for the
        /// double and single button positions, so the two groups of buttons are not the same
        /// height.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("152, 48")]
        public global::System.Drawing.Size btn_save_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_save_Size"]));
            }
        }
        
        /// <summary>
        /// With width 152 the save button spans X 91 to 243 and Y 257 to 305. Its centre, 91 + 76 =
        /// 167, lies 81 pixels left of 248, which is half the 496 background width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("91, 257")]
        public global::System.Drawing.Point btn_save_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_save_Location"]));
            }
        }
        
        /// <summary>
        /// Same size as the save button, so the pair lines up; changing only one of the two sizes
        /// would break the equal spacing worked out around these values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("152, 48")]
        public global::System.Drawing.Size btn_saveas_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_saveas_Size"]));
            }
        }
        
        /// <summary>
        /// Same Y of 257 as the save button, so both sit in one row. The save-as span, 253 to 405,
        /// leaves a 10 pixel gap after save's right edge at 243, and its centre 329 lies 81 pixels
        /// right of 248, mirroring the save button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("253, 257")]
        public global::System.Drawing.Point btn_saveas_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_saveas_Location"]));
            }
        }
        
        /// <summary>
        /// Background size of 496 by 408. The button positions below fit inside it: the double
        /// right button ends at 255 + 152 = 407 across and the button row ends at 342 + 51 = 393
        /// down.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("496, 408")]
        public global::System.Drawing.Size bg_PopupScreen_Size {
            get {
                return ((global::System.Drawing.Size)(this["bg_PopupScreen_Size"]));
            }
        }
        
        /// <summary>
        /// Message image size of 436 by 225; with the location below it spans X 45 to 481 and Y 105
        /// to 330, leaving 45 pixels on the left and 15 on the right of the 496 background width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("436, 225")]
        public global::System.Drawing.Size img_PopupInfoScreenMsg_Size {
            get {
                return ((global::System.Drawing.Size)(this["img_PopupInfoScreenMsg_Size"]));
            }
        }
        
        /// <summary>
        /// Top-left corner of the message image, 45 across and 105 down.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("45, 105")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point img_PopupInfoScreenMsg_Location {
            get {
                return ((global::System.Drawing.Point)(this["img_PopupInfoScreenMsg_Location"]));
            }
        }
        
        /// <summary>
        /// Background image path; unlike the button images, which are all .jpg files, this one is a
        /// .png file.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\bg_information.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string bg_PopupScreen_ImagePath {
            get {
                return ((string)(this["bg_PopupScreen_ImagePath"]));
            }
        }
        
        /// <summary>
        /// One size shared by the double left, double right and single middle positions; at Y 342 a
        /// button of height 51 ends at 393.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("152, 51")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size btn_Size {
            get {
                return ((global::System.Drawing.Size)(this["btn_Size"]));
            }
        }
        
        /// <summary>
        /// With width 152 the double left button spans X 89 to 241, putting its centre at 165.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("89, 342")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point btn_DoubleLeft_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_DoubleLeft_Location"]));
            }
        }
        
        /// <summary>
        /// The double right button spans X 255 to 407, a 14 pixel gap after the left one. Its
        /// centre, 331, and the left centre, 165, both lie 83 pixels from 248, so the pair is
        /// symmetric about the middle of the 496 background.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 342")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point btn_DoubleRight_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_DoubleRight_Location"]));
            }
        }
        
        /// <summary>
        /// Centre of this position is 172 + 152 / 2 = 248, exactly half of 496, so a single button
        /// here is horizontally centred. Its span, 172 to 324, overlaps both double positions.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("172, 342")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point btn_SingleMiddle_Location {
            get {
                return ((global::System.Drawing.Point)(this["btn_SingleMiddle_Location"]));
            }
        }
        
        /// <summary>
        /// Image path triple for the reserved close button starts here.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_reserved_close_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_reserved_close_cImagePath {
            get {
                return ((string)(this["btn_reserved_close_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the reserved close button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_reserved_close_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_reserved_close_dImagePath {
            get {
                return ((string)(this["btn_reserved_close_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the reserved close button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_reserved_close_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_reserved_close_nImagePath {
            get {
                return ((string)(this["btn_reserved_close_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Image path triple for the unsaved close button; its files are separate from the reserved
        /// close ones, so the two buttons can look different.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_unsaved_close_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_unsaved_close_cImagePath {
            get {
                return ((string)(this["btn_unsaved_close_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the unsaved close button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_unsaved_close_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_unsaved_close_dImagePath {
            get {
                return ((string)(this["btn_unsaved_close_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the unsaved close button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_unsaved_close_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_unsaved_close_nImagePath {
            get {
                return ((string)(this["btn_unsaved_close_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Size for info1, 32 wide by 35 high; it pairs with info1_Location defined earlier in the
        /// class.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32, 35")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size info1_Size {
            get {
                return ((global::System.Drawing.Size)(this["info1_Size"]));
            }
        }
        
        /// <summary>
        /// Same 32 by 35 default as info1_Size, but under its own key so each can be overridden
        /// separately.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32, 35")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size info2_Size {
            get {
                return ((global::System.Drawing.Size)(this["info2_Size"]));
            }
        }
        
        /// <summary>
        /// OK button image path. The file names carry I001 while the property names do not, so a
        /// search for asset files by property name will not find them.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_ok_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_ok_cImagePath {
            get {
                return ((string)(this["btn_ok_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the OK button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_ok_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_ok_dImagePath {
            get {
                return ((string)(this["btn_ok_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the OK button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_ok_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_ok_nImagePath {
            get {
                return ((string)(this["btn_ok_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Image path triple for the yes button, named in the same way as the OK button files.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_yes_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_yes_cImagePath {
            get {
                return ((string)(this["btn_yes_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the yes button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_yes_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_yes_dImagePath {
            get {
                return ((string)(this["btn_yes_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the yes button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_yes_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_yes_nImagePath {
            get {
                return ((string)(this["btn_yes_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Image path triple for the no button, completing the yes and no images.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_no_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_no_cImagePath {
            get {
                return ((string)(this["btn_no_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the no button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_no_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_no_dImagePath {
            get {
                return ((string)(this["btn_no_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the no button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_I001_no_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_no_nImagePath {
            get {
                return ((string)(this["btn_no_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Image path triple for the footer OK button; these files are distinct from the
        /// btn_I001_ok images above.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_footer_ok_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_footer_ok_cImagePath {
            get {
                return ((string)(this["btn_footer_ok_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the footer OK button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_footer_ok_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_footer_ok_dImagePath {
            get {
                return ((string)(this["btn_footer_ok_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the footer OK button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_footer_ok_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_footer_ok_nImagePath {
            get {
                return ((string)(this["btn_footer_ok_nImagePath"]));
            }
        }
        
        /// <summary>
        /// The footer cancel defaults name the same btn_cancel files as the btn_cancel_* settings
        /// below. Each is still a separate key, so configuration can change one without affecting
        /// the other.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_cancel_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_footer_cancel_cImagePath {
            get {
                return ((string)(this["btn_footer_cancel_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the footer cancel image, with the same default file as
        /// btn_cancel_dImagePath.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_cancel_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_footer_cancel_dImagePath {
            get {
                return ((string)(this["btn_footer_cancel_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the footer cancel image, with the same default file as
        /// btn_cancel_nImagePath.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_cancel_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_footer_cancel_nImagePath {
            get {
                return ((string)(this["btn_footer_cancel_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Plain cancel button image paths start here, with the same files as the footer cancel
        /// defaults.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_cancel_c.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_cancel_cImagePath {
            get {
                return ((string)(this["btn_cancel_cImagePath"]));
            }
        }
        
        /// <summary>
        /// The _d variant of the cancel button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_cancel_d.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_cancel_dImagePath {
            get {
                return ((string)(this["btn_cancel_dImagePath"]));
            }
        }
        
        /// <summary>
        /// The _n variant of the cancel button image.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\PopupI001\\btn_cancel_n.jpg")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string btn_cancel_nImagePath {
            get {
                return ((string)(this["btn_cancel_nImagePath"]));
            }
        }
        
        /// <summary>
        /// Size of the 048 picture-limit text, 60 wide by 20 high.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60, 20")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size txt_048LimitPicNum_Size {
            get {
                return ((global::System.Drawing.Size)(this["txt_048LimitPicNum_Size"]));
            }
        }
        
        /// <summary>
        /// With the size above, the 048 text spans X 227 to 287 and Y 23 to 43.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("227, 23")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point txt_048LimitPicNum_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_048LimitPicNum_Location"]));
            }
        }
        
        /// <summary>
        /// The two link-advice picture paths default to the same txt_hp_link.png under a common
        /// Popup\Message folder rather than the PopupI001 folder. They are kept under separate
        /// keys, so each can point elsewhere through configuration.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Message\\txt_hp_link.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string pic_LinkAdvicePicSelect {
            get {
                return ((string)(this["pic_LinkAdvicePicSelect"]));
            }
        }
        
        /// <summary>
        /// Same default file as pic_LinkAdvicePicSelect.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YearAlbum\\0\\Image\\common\\Popup\\Message\\txt_hp_link.png")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string pic_LinkAdvicePageEdit {
            get {
                return ((string)(this["pic_LinkAdvicePageEdit"]));
            }
        }
        
        /// <summary>
        /// The 052 and 053 link pictures share the default position 163, 273 and size 50 by 22, so
        /// each covers X 163 to 213 and Y 273 to 295 unless configuration moves one of them.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("163, 273")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point picLink_Info052Point {
            get {
                return ((global::System.Drawing.Point)(this["picLink_Info052Point"]));
            }
        }
        
        /// <summary>
        /// Size of the 052 link picture, 50 by 22.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 22")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size picLink_Info052Size {
            get {
                return ((global::System.Drawing.Size)(this["picLink_Info052Size"]));
            }
        }
        
        /// <summary>
        /// Same default as picLink_Info052Point, under its own key.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("163, 273")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point picLink_Info053Point {
            get {
                return ((global::System.Drawing.Point)(this["picLink_Info053Point"]));
            }
        }
        
        /// <summary>
        /// Same default as picLink_Info052Size, under its own key.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 22")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size picLink_Info053Size {
            get {
                return ((global::System.Drawing.Size)(this["picLink_Info053Size"]));
            }
        }
        
        /// <summary>
        /// Only a position is set for the info 58 text, 275 across at Y 0; this class has no
        /// matching size setting for it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("275, 0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Point txt_LblInfo58_Location {
            get {
                return ((global::System.Drawing.Point)(this["txt_LblInfo58_Location"]));
            }
        }
    }
}
