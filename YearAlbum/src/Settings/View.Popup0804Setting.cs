/*
 * Supplies one popup's button image paths, button positions and sizes, and several numeric values
 * as read-only, application-scoped settings from one synchronized static instance. Strings are
 * returned unchanged, Point and Size values are parsed from "x, y" and "width, height" text, and
 * the int and double values are parsed from their default strings. A config-file entry for this
 * class replaces a default. Eight 40 by 40 buttons sit in one row at y 56. Each button's images
 * come from files named after the property itself.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum.View
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class Popup0804Setting : ApplicationSettingsBase
    {
        /// <summary>
        /// Initialized once with the type and wrapped by Synchronized, so every reader goes through
        /// one locked instance. The cast restores the concrete class.
        /// </summary>
        private static Popup0804Setting defaultInstance = (Popup0804Setting)ApplicationSettingsBase.Synchronized(new Popup0804Setting());

        /// <summary>
        /// Callers reach every value below through this one shared object.
        /// </summary>
        public static Popup0804Setting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each file name here equals its property name plus .png, so an image can be traced from
        /// its property. The move and zoom buttons use D, G and U paths.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveDown_DImagePath.png")]
        public string btn_MoveDown_DImagePath { get { return (string)this["btn_MoveDown_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveDown_GImagePath.png")]
        public string btn_MoveDown_GImagePath { get { return (string)this["btn_MoveDown_GImagePath"]; } }
        /// <summary>
        /// The row starts at x 17 and steps by 46, which is the 40-pixel width plus a 6-pixel gap.
        /// MoveDown 17, MoveLeft 63, MoveRight 109, MoveUp 155, Rotate_L 201, Rotate_R 247, ZoomIn
        /// 293, ZoomOut 339, all at y 56. Changing one size without shifting the later X values
        /// makes buttons overlap or leaves uneven gaps.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("17, 56")]
        public Point btn_MoveDown_Location { get { return (Point)this["btn_MoveDown_Location"]; } }
        /// <summary>
        /// All eight buttons default to 40 by 40. The 46-pixel step in X assumes this width.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_MoveDown_Size { get { return (Size)this["btn_MoveDown_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveDown_UImagePath.png")]
        public string btn_MoveDown_UImagePath { get { return (string)this["btn_MoveDown_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveLeft_DImagePath.png")]
        public string btn_MoveLeft_DImagePath { get { return (string)this["btn_MoveLeft_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveLeft_GImagePath.png")]
        public string btn_MoveLeft_GImagePath { get { return (string)this["btn_MoveLeft_GImagePath"]; } }
        /// <summary>
        /// 63 = 17 + 46, the second slot in the row.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("63, 56")]
        public Point btn_MoveLeft_Location { get { return (Point)this["btn_MoveLeft_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_MoveLeft_Size { get { return (Size)this["btn_MoveLeft_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveLeft_UImagePath.png")]
        public string btn_MoveLeft_UImagePath { get { return (string)this["btn_MoveLeft_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveRight_DImagePath.png")]
        public string btn_MoveRight_DImagePath { get { return (string)this["btn_MoveRight_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveRight_GImagePath.png")]
        public string btn_MoveRight_GImagePath { get { return (string)this["btn_MoveRight_GImagePath"]; } }
        /// <summary>
        /// 109 = 63 + 46.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("109, 56")]
        public Point btn_MoveRight_Location { get { return (Point)this["btn_MoveRight_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_MoveRight_Size { get { return (Size)this["btn_MoveRight_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveRight_UImagePath.png")]
        public string btn_MoveRight_UImagePath { get { return (string)this["btn_MoveRight_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveUp_DImagePath.png")]
        public string btn_MoveUp_DImagePath { get { return (string)this["btn_MoveUp_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveUp_GImagePath.png")]
        public string btn_MoveUp_GImagePath { get { return (string)this["btn_MoveUp_GImagePath"]; } }
        /// <summary>
        /// 155 = 109 + 46, the last of the four move buttons.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("155, 56")]
        public Point btn_MoveUp_Location { get { return (Point)this["btn_MoveUp_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_MoveUp_Size { get { return (Size)this["btn_MoveUp_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_MoveUp_UImagePath.png")]
        public string btn_MoveUp_UImagePath { get { return (string)this["btn_MoveUp_UImagePath"]; } }
        /// <summary>
        /// The rotate buttons use C, D and N paths instead of the D, G and U used by the move and
        /// zoom buttons. Code that picks an image by letter must use the set that belongs to each
        /// button.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_Rotate_L_CImagePath.png")]
        public string btn_Rotate_L_CImagePath { get { return (string)this["btn_Rotate_L_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_Rotate_L_DImagePath.png")]
        public string btn_Rotate_L_DImagePath { get { return (string)this["btn_Rotate_L_DImagePath"]; } }
        /// <summary>
        /// 201 = 155 + 46, so the rotate pair follows the move buttons without a wider gap.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("201, 56")]
        public Point btn_Rotate_L_Location { get { return (Point)this["btn_Rotate_L_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_Rotate_L_NImagePath.png")]
        public string btn_Rotate_L_NImagePath { get { return (string)this["btn_Rotate_L_NImagePath"]; } }
        /// <summary>
        /// Here the Size is declared after the N path, not before the last image path as for the
        /// move buttons, but lookup is by key, so declaration order does not change any value.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_Rotate_L_Size { get { return (Size)this["btn_Rotate_L_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_Rotate_R_CImagePath.png")]
        public string btn_Rotate_R_CImagePath { get { return (string)this["btn_Rotate_R_CImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_Rotate_R_DImagePath.png")]
        public string btn_Rotate_R_DImagePath { get { return (string)this["btn_Rotate_R_DImagePath"]; } }
        /// <summary>
        /// 247 = 201 + 46.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("247, 56")]
        public Point btn_Rotate_R_Location { get { return (Point)this["btn_Rotate_R_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_Rotate_R_NImagePath.png")]
        public string btn_Rotate_R_NImagePath { get { return (string)this["btn_Rotate_R_NImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_Rotate_R_Size { get { return (Size)this["btn_Rotate_R_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_ZoomIn_DImagePath.png")]
        public string btn_ZoomIn_DImagePath { get { return (string)this["btn_ZoomIn_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_ZoomIn_GImagePath.png")]
        public string btn_ZoomIn_GImagePath { get { return (string)this["btn_ZoomIn_GImagePath"]; } }
        /// <summary>
        /// 293 = 247 + 46.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("293, 56")]
        public Point btn_ZoomIn_Location { get { return (Point)this["btn_ZoomIn_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_ZoomIn_Size { get { return (Size)this["btn_ZoomIn_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_ZoomIn_UImagePath.png")]
        public string btn_ZoomIn_UImagePath { get { return (string)this["btn_ZoomIn_UImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_ZoomOut_DImagePath.png")]
        public string btn_ZoomOut_DImagePath { get { return (string)this["btn_ZoomOut_DImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_ZoomOut_GImagePath.png")]
        public string btn_ZoomOut_GImagePath { get { return (string)this["btn_ZoomOut_GImagePath"]; } }
        /// <summary>
        /// The last slot, 339 = 293 + 46. With width 40 the row ends at x 379.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("339, 56")]
        public Point btn_ZoomOut_Location { get { return (Point)this["btn_ZoomOut_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_ZoomOut_Size { get { return (Size)this["btn_ZoomOut_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\btn_ZoomOut_UImagePath.png")]
        public string btn_ZoomOut_UImagePath { get { return (string)this["btn_ZoomOut_UImagePath"]; } }
        /// <summary>
        /// Parsed from "8" into an int. The unboxing cast requires the stored value to be an int,
        /// which conversion to the property type provides.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int btnArrowLeftRightOffset { get { return (int)this["btnArrowLeftRightOffset"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int btnArrowUpDownOffset { get { return (int)this["btnArrowUpDownOffset"]; } }
        /// <summary>
        /// btnArrowLeftRightOffset, btnArrowUpDownOffset, btnEnlargeMoveDownOffset,
        /// btnEnlargeReduceOffset and btnZoomInOutMargin all default to 8, so a changed default
        /// affects only the one key it is set on.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int btnEnlargeMoveDownOffset { get { return (int)this["btnEnlargeMoveDownOffset"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int btnEnlargeReduceOffset { get { return (int)this["btnEnlargeReduceOffset"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8")]
        public int btnZoomInOutMargin { get { return (int)this["btnZoomInOutMargin"]; } }
        /// <summary>
        /// Parsed from the string with the invariant culture, so "0.2" reads as two tenths even
        /// where the current culture uses a comma as the decimal separator.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.2")]
        public double offsetDown { get { return (double)this["offsetDown"]; } }
        /// <summary>
        /// Defaults to 0.05. It is a double and is parsed the same way as offsetDown.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.05")]
        public double offsetSide { get { return (double)this["offsetSide"]; } }
        /// <summary>
        /// Defaults to 0.1, a double like offsetDown and offsetSide.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.1")]
        public double offsetUp { get { return (double)this["offsetUp"]; } }
        /// <summary>
        /// panel_ImageH and panel_ImageV are separate files, named after their properties.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\panel_ImageH.png")]
        public string panel_ImageH { get { return (string)this["panel_ImageH"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\panel_ImageV.png")]
        public string panel_ImageV { get { return (string)this["panel_ImageV"]; } }
        /// <summary>
        /// The title image; its file name also repeats the property name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Popup0804\\txt_Title_ImagePath.png")]
        public string txt_Title_ImagePath { get { return (string)this["txt_Title_ImagePath"]; } }
    }
}
