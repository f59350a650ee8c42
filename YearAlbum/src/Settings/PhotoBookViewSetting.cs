/*
 * Collects read-only defaults for a photo book view: image paths and sizes for action buttons and
 * cover-entry buttons, button positions, eight-piece frame images for two kinds of panel, a page
 * cover strip, a color, spacings and three page margins. Values come from configuration when
 * present; otherwise the base class parses the DefaultSettingValue strings into string, Size,
 * Point, Color, int, uint or double. Everything is read through the one synchronized Default
 * instance, and there are no setters, so values stay fixed for the life of the process.
 */
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class PhotoBookViewSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// The static initializer runs once before first use, and the Synchronized wrapper
        /// serializes access so any thread can read the shared instance.
        /// </summary>
        private static PhotoBookViewSetting defaultInstance = (PhotoBookViewSetting)ApplicationSettingsBase.Synchronized(new PhotoBookViewSetting());

        /// <summary>
        /// This is the sole access point; all reads share the instance made above.
        /// </summary>
        public static PhotoBookViewSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The date background image's 80 by 16 size is a separate key, so replacing the file with
        /// one of other dimensions means overriding both keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\bgYMD_ImagePath.png")]
        public string bgYMD_ImagePath { get { return (string)this["bgYMD_ImagePath"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("80, 16")]
        public Size bgYMD_ImageSize { get { return (Size)this["bgYMD_ImageSize"]; } }
        /// <summary>
        /// A double parsed from "0.05". The top, bottom and width margins share this default but
        /// are separate keys, so changing one leaves the other two at 0.05.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.05")]
        public double bottomMarginInPageScreen { get { return (double)this["bottomMarginInPageScreen"]; } }
        /// <summary>
        /// The Change button uses D, G and U images, a different letter set from the C, D, E and S
        /// sets of the input buttons further down.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btn_Change_Image_Size { get { return (Size)this["btn_Change_Image_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Change_ImageD.png")]
        public string btn_Change_ImageD { get { return (string)this["btn_Change_ImageD"]; } }
        /// <summary>
        /// G variant for Change; all three Change images pair with the 136 by 46 size above.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Change_ImageG.png")]
        public string btn_Change_ImageG { get { return (string)this["btn_Change_ImageG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Change_ImageU.png")]
        public string btn_Change_ImageU { get { return (string)this["btn_Change_ImageU"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_InputAgain_ImageD.png")]
        public string btn_InputAgain_ImageD { get { return (string)this["btn_InputAgain_ImageD"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_InputAgain_ImageG.png")]
        public string btn_InputAgain_ImageG { get { return (string)this["btn_InputAgain_ImageG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_InputAgain_ImageU.png")]
        public string btn_InputAgain_ImageU { get { return (string)this["btn_InputAgain_ImageU"]; } }
        /// <summary>
        /// Remove, Rotate and Zoom share a 40 by 40 default size and the D, G, U naming. Each size
        /// is its own key, even though the defaults agree.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_Remove_Image_Size { get { return (Size)this["btn_Remove_Image_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Remove_ImageD.png")]
        public string btn_Remove_ImageD { get { return (string)this["btn_Remove_ImageD"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Remove_ImageG.png")]
        public string btn_Remove_ImageG { get { return (string)this["btn_Remove_ImageG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Remove_ImageU.png")]
        public string btn_Remove_ImageU { get { return (string)this["btn_Remove_ImageU"]; } }
        /// <summary>
        /// Rotate's size is independent of Remove's, so configuration can give the two buttons
        /// different sizes.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_Rotate_Image_Size { get { return (Size)this["btn_Rotate_Image_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Rotate_ImageD.png")]
        public string btn_Rotate_ImageD { get { return (string)this["btn_Rotate_ImageD"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Rotate_ImageG.png")]
        public string btn_Rotate_ImageG { get { return (string)this["btn_Rotate_ImageG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Rotate_ImageU.png")]
        public string btn_Rotate_ImageU { get { return (string)this["btn_Rotate_ImageU"]; } }
        /// <summary>
        /// Zoom's size completes the trio of 40 by 40 defaults.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("40, 40")]
        public Size btn_Zoom_Image_Size { get { return (Size)this["btn_Zoom_Image_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Zoom_ImageD.png")]
        public string btn_Zoom_ImageD { get { return (string)this["btn_Zoom_ImageD"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Zoom_ImageG.png")]
        public string btn_Zoom_ImageG { get { return (string)this["btn_Zoom_ImageG"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btn_Zoom_ImageU.png")]
        public string btn_Zoom_ImageU { get { return (string)this["btn_Zoom_ImageU"]; } }
        /// <summary>
        /// The Common, Rekey and Title cover buttons all default to 136 by 46, the same as the
        /// Change button. Because they are separate keys, configuration can size each one
        /// independently.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btnCoverButton_Size_Common { get { return (Size)this["btnCoverButton_Size_Common"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btnCoverButton_Size_Rekey { get { return (Size)this["btnCoverButton_Size_Rekey"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("136, 46")]
        public Size btnCoverButton_Size_Title { get { return (Size)this["btnCoverButton_Size_Title"]; } }
        /// <summary>
        /// Each input button has four image variants (C, D, E and S) and one location; none has its
        /// own size key in this class.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputOnePoint_C_Image.png")]
        public string btnInputOnePoint_C_Image { get { return (string)this["btnInputOnePoint_C_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputOnePoint_D_Image.png")]
        public string btnInputOnePoint_D_Image { get { return (string)this["btnInputOnePoint_D_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputOnePoint_E_Image.png")]
        public string btnInputOnePoint_E_Image { get { return (string)this["btnInputOnePoint_E_Image"]; } }
        /// <summary>
        /// The input buttons stack down x 8 in steps of 54, the 46 height of the cover button sizes
        /// plus 8: SubTitle at y 8, SpineTitle at y 62, OnePoint at y 116.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 116")]
        public Point btnInputOnePoint_Location { get { return (Point)this["btnInputOnePoint_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputOnePoint_S_Image.png")]
        public string btnInputOnePoint_S_Image { get { return (string)this["btnInputOnePoint_S_Image"]; } }
        /// <summary>
        /// SpineTitle images; its location (8, 62) puts it 54 below SubTitle.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSpineTitle_C_Image.png")]
        public string btnInputSpineTitle_C_Image { get { return (string)this["btnInputSpineTitle_C_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSpineTitle_D_Image.png")]
        public string btnInputSpineTitle_D_Image { get { return (string)this["btnInputSpineTitle_D_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSpineTitle_E_Image.png")]
        public string btnInputSpineTitle_E_Image { get { return (string)this["btnInputSpineTitle_E_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 62")]
        public Point btnInputSpineTitle_Location { get { return (Point)this["btnInputSpineTitle_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSpineTitle_S_Image.png")]
        public string btnInputSpineTitle_S_Image { get { return (string)this["btnInputSpineTitle_S_Image"]; } }
        /// <summary>
        /// SubTitle images; SubTitle's location (8, 8) is the top of the column.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSubTitle_C_Image.png")]
        public string btnInputSubTitle_C_Image { get { return (string)this["btnInputSubTitle_C_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSubTitle_D_Image.png")]
        public string btnInputSubTitle_D_Image { get { return (string)this["btnInputSubTitle_D_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSubTitle_E_Image.png")]
        public string btnInputSubTitle_E_Image { get { return (string)this["btnInputSubTitle_E_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("8, 8")]
        public Point btnInputSubTitle_Location { get { return (Point)this["btnInputSubTitle_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputSubTitle_S_Image.png")]
        public string btnInputSubTitle_S_Image { get { return (string)this["btnInputSubTitle_S_Image"]; } }
        /// <summary>
        /// Title images; unlike the other three input buttons, Title's location puts it in a second
        /// column.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputTitle_C_Image.png")]
        public string btnInputTitle_C_Image { get { return (string)this["btnInputTitle_C_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputTitle_D_Image.png")]
        public string btnInputTitle_D_Image { get { return (string)this["btnInputTitle_D_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputTitle_E_Image.png")]
        public string btnInputTitle_E_Image { get { return (string)this["btnInputTitle_E_Image"]; } }
        /// <summary>
        /// Title sits on the same row as SubTitle (y 8) but at x 434, 426 pixels to the right.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("434, 8")]
        public Point btnInputTitle_Location { get { return (Point)this["btnInputTitle_Location"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\btnInputTitle_S_Image.png")]
        public string btnInputTitle_S_Image { get { return (string)this["btnInputTitle_S_Image"]; } }
        /// <summary>
        /// An int margin of 4. iconSpace below has the same default but is a separate key of type
        /// uint.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("4")]
        public int button_Minimum_Margin { get { return (int)this["button_Minimum_Margin"]; } }
        /// <summary>
        /// A named Color parsed from "Gray"; configuration may supply another name or an R, G, B
        /// triple.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("Gray")]
        public Color edgeColor { get { return (Color)this["edgeColor"]; } }
        /// <summary>
        /// Declared uint, so in C# adding it to an int promotes the result to long, and a cast back
        /// is needed wherever an int is required.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("4")]
        public uint iconSpace { get { return (uint)this["iconSpace"]; } }
        /// <summary>
        /// The page cover strip image; its 651 by 24 default size is held in the next key.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\pageImageCover.png")]
        public string pageImageCover { get { return (string)this["pageImageCover"]; } }
        /// <summary>
        /// Kept as its own key so configuration can resize the strip without touching the image
        /// path.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("651, 24")]
        public Size pageImageCoverSize { get { return (Size)this["pageImageCoverSize"]; } }
        /// <summary>
        /// The panel frame has eight pieces named by side and corner (T, B, L, R, LT, RT, LB, RB),
        /// each 16 by 16 by default. Image and size keys are separate, so a replacement image with
        /// other dimensions needs both overridden.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelB_Image.png")]
        public string panelB_Image { get { return (string)this["panelB_Image"]; } }
        /// <summary>
        /// The bottom edge piece's size; all eight panel piece sizes share the 16 by 16 default.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelB_Size { get { return (Size)this["panelB_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelL_Image.png")]
        public string panelL_Image { get { return (string)this["panelL_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelL_Size { get { return (Size)this["panelL_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelLB_Image.png")]
        public string panelLB_Image { get { return (string)this["panelLB_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelLB_Size { get { return (Size)this["panelLB_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelLT_Image.png")]
        public string panelLT_Image { get { return (string)this["panelLT_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelLT_Size { get { return (Size)this["panelLT_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelR_Image.png")]
        public string panelR_Image { get { return (string)this["panelR_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelR_Size { get { return (Size)this["panelR_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelRB_Image.png")]
        public string panelRB_Image { get { return (string)this["panelRB_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelRB_Size { get { return (Size)this["panelRB_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelRT_Image.png")]
        public string panelRT_Image { get { return (string)this["panelRT_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelRT_Size { get { return (Size)this["panelRT_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\panelT_Image.png")]
        public string panelT_Image { get { return (string)this["panelT_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size panelT_Size { get { return (Size)this["panelT_Size"]; } }
        /// <summary>
        /// A signed int that defaults to 0, so configuration may also supply negative offsets.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0")]
        public int ringOffset { get { return (int)this["ringOffset"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.05")]
        public double topMarginInPageScreen { get { return (double)this["topMarginInPageScreen"]; } }
        /// <summary>
        /// The text panel frame names its corners TL, TR, BL and BR, while the plain panel uses LT,
        /// RT, LB and RB. The two naming schemes are not interchangeable as indexer keys.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelB_Image.png")]
        public string txtPanelB_Image { get { return (string)this["txtPanelB_Image"]; } }
        /// <summary>
        /// Text panel pieces also default to 16 by 16, so both frames have the same border
        /// thickness unless configuration changes one of them.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelB_Size { get { return (Size)this["txtPanelB_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelBL_Image.png")]
        public string txtPanelBL_Image { get { return (string)this["txtPanelBL_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelBL_Size { get { return (Size)this["txtPanelBL_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelBR_Image.png")]
        public string txtPanelBR_Image { get { return (string)this["txtPanelBR_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelBR_Size { get { return (Size)this["txtPanelBR_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelL_Image.png")]
        public string txtPanelL_Image { get { return (string)this["txtPanelL_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelL_Size { get { return (Size)this["txtPanelL_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelR_Image.png")]
        public string txtPanelR_Image { get { return (string)this["txtPanelR_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelR_Size { get { return (Size)this["txtPanelR_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelT_Image.png")]
        public string txtPanelT_Image { get { return (string)this["txtPanelT_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelT_Size { get { return (Size)this["txtPanelT_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelTL_Image.png")]
        public string txtPanelTL_Image { get { return (string)this["txtPanelTL_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelTL_Size { get { return (Size)this["txtPanelTL_Size"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\PhotoBookView\\txtPanelTR_Image.png")]
        public string txtPanelTR_Image { get { return (string)this["txtPanelTR_Image"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("16, 16")]
        public Size txtPanelTR_Size { get { return (Size)this["txtPanelTR_Size"]; } }
        /// <summary>
        /// This is the last of the three margin doubles. No range check exists in this class, so
        /// any double from configuration, including a negative one, is returned as given.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("0.05")]
        public double widthMarginInPageScreen { get { return (double)this["widthMarginInPageScreen"]; } }
    }
}
