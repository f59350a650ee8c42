/*
 * Shows a full-screen OK/Cancel popup where the user picks a design for the current page from the
 * designs of the selected template. The constructor filters those designs by whether the current
 * page is a middle page and hands the list to the paged selector. The selector then calls back to
 * bind each radio button to a design, paint its image and report checks. The caller sets
 * SelectedDesign before the popup loads, and Load turns each design's button image path into a
 * bitmap and remembers the starting design name. The right button asks for confirmation through
 * popup I001 only when the design really changed, and IsChangedDesign tells the caller whether a
 * different design was picked and not backed out of.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using YearAlbum.Model;
using NORSAVEX.YearAlbum.Properties;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using YearAlbum.Controller;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    /// <summary>
    /// 0806 Selecting Design
    /// </summary>
    public partial class Popup0806 : AlroBexPopupFullScreenBase
    {
        /// <summary>
        /// No button image
        /// </summary>
        private Image _noDesignButtonImage = null;
        
        /// <summary>
        /// Selected design in sales screen
        /// </summary>
        private Design _selectedDesign = null;

        /// <summary>
        /// Design list
        /// </summary>
        private List<Design> _designList = null;

        /// <summary>
        /// Set old design name
        /// </summary>
        private string _oldDesignName = null;

        /// <summary>
        /// Setting whether if design is changed or not 
        /// </summary>
        private Boolean _isChangedDesign = false;
        public override string ScreenID
        {
            get
            {
                return "0806";
            }

        }

        /// <summary>
        /// Set by the caller before the popup loads, so that the matching radio button starts
        /// checked and Load can record the starting name; read afterwards to get the chosen design.
        /// Matching is by Name, not by reference.
        /// </summary>
        public Design SelectedDesign
        {
            get
            {
                return _selectedDesign;
            }

            set
            {
                _selectedDesign = value;
            }

        }

        // Determining whether this is a middle album
        bool isFormMiddle
        {
            get
            {
                // The current page is read on every call, so the title, the filtering and the
                // confirmation message all follow whatever page PageSeeker holds at that moment.
                return PageSeeker.Instance.CurrenrtPage.Type == PageType.Middle;
            }
        }


        /// <summary>
        /// Becomes true when the user checks a design whose Name differs from the selection held at
        /// that time. It is set back to false when the confirmation popup does not return OK or
        /// when the left button is pressed.
        /// </summary>
        public bool IsChangedDesign 
        {
            get { return _isChangedDesign; }
            private set { _isChangedDesign = value; }
        }

        public Popup0806()
        {
            InitializeComponent();

            this.Button = ServiceApp.Common.Screen.PopupFullScreenBase.ButtonType.OkCancel;

            // Set title image
            PopupTitleNamePicPath = isFormMiddle ? Popup0806Setting.Default.pic_TxtTitle_ImageMiddlePath : Popup0806Setting.Default.pic_TxtTitle_ImageFrontPath;
            PopupTitleNamePicSize = Popup0806Setting.Default.pic_TxtTitle_Size;

            // Images created here and in Load are released in OnDisposed when the popup is
            // disposed.
            this.Disposed += new EventHandler(OnDisposed);

            // Get common data
            var sData = ServiceData.GetInstance();
            // With no template list or no selected template, _designList stays null; the Update
            // handler then counts zero designs and OnDisposed skips the list.
            var selectedTemplate = sData.CommonData.TemplateList != null ? sData.CommonData.TemplateList.SelectedTemplate : null;

            // For Selected template
            if (selectedTemplate != null)
            {
                // Get design list
                var designList = ControllerContainer.Instance().TemplateController.SelectDesignsBySetting(selectedTemplate, sData.Config.SelectedConfigCateogory);
                _designList = new List<Design>();

                // Filter designs
                foreach (var design in designList)
                {
                    // Filter out a design without a back cover layout for a medium album
                    bool hasPageLayout = !design.PageDesignList.Where(pageDesgin => pageDesgin.Type == PageType.Middle).ToList().Count.Equals(0);
                    // Filter out a design without a cover layout for a front album
                    bool hasMiddlePageLayout = !design.PageDesignList.Where(pageDesgin => pageDesgin.Type == PageType.Font).ToList().Count.Equals(0);

                    // For a middle page a design is kept if it has at least one PageType.Middle
                    // page design, and for any other page if it has at least one PageType.Font
                    // page design. The two checks use opposite values of isFormMiddle, so a design
                    // is added at most once.
                    if (hasPageLayout && isFormMiddle)
                    {
                        _designList.Add(design);
                    }

                    if (hasMiddlePageLayout && !isFormMiddle)
                    {
                        _designList.Add(design);
                    }
                }
            }

            // This is the fallback picture for buttons with no design, or whose design has no
            // image. Image.FromFile keeps the file open until OnDisposed disposes the image.
            _noDesignButtonImage = Image.FromFile(Popup0806Setting.Default.pic_RadioBtn_NoLauout_ImagePath);
            multiPageSelector.Initialize(_designList, 0);

            multiPageSelector.SoundRadioButtonUpdate += new MultiPageDesignLayoutSelector.SoundRadioButtonEventHandler(multiPageSelector_SoundRadioButtonUpdate);
            multiPageSelector.SoundRadioButtonPaint += new MultiPageDesignLayoutSelector.SoundRadioButtonPaintEventHandler(multiPageSelector_SoundRadioButtonPaint);
            multiPageSelector.SoundRadioButtonChecked += new MultiPageDesignLayoutSelector.SoundRadioButtonEventHandler(multiPageSelector_SoundRadioButtonChecked);
        }

        /// <summary>
        /// Binds one radio button to the design at PageStartIndex + RadioButtonIndex. For example,
        /// with 10 designs, start index 8 and button 2, the index is 10, which is past the end, so
        /// the button gets a null Tag and is left unchecked and disabled.
        /// </summary>
        void multiPageSelector_SoundRadioButtonUpdate(SoundRadioButton sender, MultiPageDesignLayoutSelector.SoundRadioButtonEventArgs e)
        {
            int designCnt = _designList != null ? _designList.Count : 0;

            int designIndex = multiPageSelector.PageStartIndex + e.RadioButtonIndex;
            Design design = (designIndex >= designCnt ? null : _designList[designIndex]);

            // The Tag carries the design on to the Paint and Checked handlers.
            sender.Tag = design;

            bool isChecked = false;
            bool isEnabled = false;
            if (design != null)
            {
                // A bound button starts checked only when its design's Name equals the current
                // selection's Name.
                isChecked = _selectedDesign != null && design.Name.Equals(_selectedDesign.Name);
                isEnabled = true;
            }

            sender.Checked = isChecked;
            sender.Enabled = isEnabled;
        }

        /// <summary>
        /// Draws the bound design's button image, or the fallback image when the Tag is null or the
        /// design has no image, at native size and centred in the clip rectangle. For example, a
        /// 200x100 clip and a 120x60 image give a destination of (40, 20, 120, 60); an image larger
        /// than the clip gets negative offsets.
        /// </summary>
        void multiPageSelector_SoundRadioButtonPaint(SoundRadioButton sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Design design = sender.Tag as Design;
            Image image = design != null && design.DesignButtonImage != null ? design.DesignButtonImage : _noDesignButtonImage;

            Rectangle destRect;

            Rectangle clipRect = e.ClipRectangle;

            destRect = new Rectangle((clipRect.Width - image.Width) / 2, (e.ClipRectangle.Height - image.Height) / 2, image.Width, image.Height);

            g.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Only checking a button, not unchecking it, can change the selection, and only when the
        /// button is bound to a design. The DEBUG start and end log lines wrap the handler through
        /// try/finally, so the end line is written on the early return as well.
        /// </summary>
        void multiPageSelector_SoundRadioButtonChecked(SoundRadioButton sender, MultiPageDesignLayoutSelector.SoundRadioButtonEventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_MSG);
            try
            {

                if (!sender.Checked)
                {
                    return;
                }

                Design selectedDesign = sender.Tag as Design;

                if (selectedDesign != null)
                {
                    // The flag is raised when nothing was selected yet or the Name differs;
                    // picking the same Name again leaves it as it was.
                    if (_selectedDesign == null || _selectedDesign.Name != selectedDesign.Name)
                    {
                        IsChangedDesign = true;
                    }
                    _selectedDesign = selectedDesign;
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_MSG);
            }
        }

        /// <summary>
        /// Disposes the fallback image and every design button bitmap and clears the references.
        /// Because Load only creates a bitmap when DesignButtonImage is null, clearing it lets the
        /// bitmap be built again from its path.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            if (_noDesignButtonImage != null)
            {
                _noDesignButtonImage.Dispose();
                _noDesignButtonImage = null;
            }

            if (_designList != null)
            {
                foreach (var design in _designList)
                {
                    if (design.DesignButtonImage != null)
                    {
                        design.DesignButtonImage.Dispose();
                        design.DesignButtonImage = null;
                    }

                }
            }
        }

        /// <summary>
        /// Creates any missing button bitmap from the design's non-empty DesignButtonFilePath, then
        /// records the starting design name that the right button uses to detect no change.
        /// </summary>
        private void Popup0806_Load(object sender, EventArgs e)
        {
            try
            {
                if (_designList != null)
                {
                    foreach (var design in _designList)
                    {
                        if (design.DesignButtonImage == null && !string.IsNullOrEmpty(design.DesignButtonFilePath))
                        {
                            design.DesignButtonImage = new Bitmap(design.DesignButtonFilePath);
                        }
                    }
                }

                if (this._selectedDesign != null)
                {
                    this._oldDesignName = _selectedDesign.Name;
                }
                
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException passes through unchanged; any other exception is logged at
                // ERROR and rethrown wrapped as a FATAL ServiceAppException with code E16.
                throw;
            }
            catch (Exception ex)
            {
                string msg = "PageScreen0806 load error.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, msg);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL, ServiceApp.Common.Exception.ErrorCode.E16, msg, ex);
            }
        }

        /// <summary>
        /// Handles the right button, which the designer wires to this method. The confirmation
        /// popup's result is copied into the hosting form's DialogResult.
        /// </summary>
        private void btnDoubleRight_Click_1(object sender, EventArgs e)
        {
            // If the layout has not been selected, or if the same layout as the layout being selected is selected without changes, there is no message and return to the user page
            if (_selectedDesign == null || (_oldDesignName != null && _oldDesignName.Equals(_selectedDesign.Name)))
            {
                // Nothing was picked, or the pick has the same Name as at Load, so the hosting
                // form gets Cancel without a prompt.
                this.ParentForm.DialogResult = DialogResult.Cancel;
                return;
            }

            using (Popup popup = new Popup("I001"))
            {

                var screen = popup.CurrentScreen as PopupI001;

                if (isFormMiddle)
                {
                    screen.Information = PopupI001.InformationType.Info031;
                }
                else
                {
                    screen.Information = PopupI001.InformationType.Info032;
                }
                
                screen.Button = PopupI001.ButtonType.OkCancel;

                this.ParentForm.DialogResult = popup.ShowDialog(this.ParentForm);
            }

            // Any result other than OK means the change was not confirmed, so the flag is cleared
            // for the caller.
            if (this.ParentForm.DialogResult != DialogResult.OK)
            {
                IsChangedDesign = false;
            }
        }

        /// <summary>
        /// Only the flag is cleared before the base handling; SelectedDesign keeps the last checked
        /// design.
        /// </summary>
        protected override void btnDoubleLeft_Click(object sender, EventArgs e)
        {
            IsChangedDesign = false;

            base.btnDoubleLeft_Click(sender, e);
        }
 
    }
}
