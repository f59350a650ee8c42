/*
 * Lets the user pick one stamp from the categories in the shared photo-book design data. On Load
 * the popup centres itself on the main form, maps each category's display name to its stamp list
 * in a Hashtable, fills the category selector and shows the first category. Choosing a category
 * reloads the matrix view through UpdateStampMatrixView. Both CheckedChanged and that reload keep
 * _selectedStampData current, so a choice made in one category is kept while other categories are
 * browsed. OK logs the chosen stamp and closes with OK, and Cancel clears the choice. Disposal
 * releases the stamp images held in the shared list and both child controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using YearAlbum.Model;
using YearAlbum.View.SubPopup;

namespace YearAlbum.View
{
    /// <summary>
    /// Full-screen popup for choosing one decorative stamp by category. The choice is kept across
    /// category switches and read through AddStampData after the dialog closes with OK.
    /// </summary>
    public class Popup0818 : AlroBexPopupFullScreenBase
    {
        /// <summary>
        /// Pixels that InitializeLeftOffset adds to the X of the caption, the selector and the
        /// matrix view.
        /// </summary>
        private static int LEFT_OFFSET = 8;
        private IContainer components;
        /// <summary>
        /// Maps a category DisplayName to that category's stamp list; it is filled once in
        /// Popup0818_Load and read by UpdateStampMatrixView.
        /// </summary>
        private Hashtable _htStampCategory;
        /// <summary>
        /// Set by CheckedChanged and by UpdateStampMatrixView before each reload, cleared on
        /// Cancel, and tested by the OK button.
        /// </summary>
        private StampData _selectedStampData;
        private StampMatrixViewPanel stampMatrixView;
        private CustomPictureBox picCategoryCaption;
        private YearAlbum.View.SubPopup.StampCategorySelector stampCategorySelector;

        /// <summary>
        /// The chosen stamp. It is null after Cancel or while nothing is checked.
        /// </summary>
        public StampData AddStampData
        {
            get
            {
                return this._selectedStampData;
            }
            set
            {
                this._selectedStampData = value;
            }
        }

        public Popup0818()
        {
            this.InitializeComponent();
            // OK / Cancel: the base handler of YesNo turned the OK set by btnDoubleRight_Click into Yes,
            // which the caller (ShowPopup0818) takes as a cancel.
            this.Button = ButtonType.OkCancel;
            this.PopupTitleNamePicPath = Popup0818Setting.Default.pic_TxtTitle_ImagePath;
            this.InitializeStampMatrixView();
            this.InitializeStampCategorySelector();
            // Created here but filled only on Load; until then UpdateStampMatrixView sees an empty
            // table and leaves the grid blank.
            this._htStampCategory = new Hashtable();
            this.Load += new EventHandler(this.Popup0818_Load);
            this.Disposed += new EventHandler(this.Popup0818_Disposed);
            // Must run after InitializeComponent, because it adds to the locations applied there.
            this.InitializeLeftOffset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Popup0818));
            this.picCategoryCaption = new CustomPictureBox();
            this.stampMatrixView = new StampMatrixViewPanel();
            this.stampCategorySelector = new StampCategorySelector();
            this.picPopupTitleName.BeginInit();
            this.picPopupTitleLine.BeginInit();
            this.picPopupFooter.BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.picCategoryCaption.BeginInit();
            this.SuspendLayout();
            this.picPopupTitleName.Location = new Point(0, 0);
            this.picPopupTitleName.Size = new Size(1008, 42);
            this.picPopupTitleLine.Location = new Point(0, 42);
            this.picPopupTitleLine.Size = new Size(1006, 10);
            this.picPopupFooter.Location = new Point(0, 684);
            this.picPopupFooter.Size = new Size(1008, 70);
            this.btnDoubleLeft.Location = new Point(353, 9);
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSingleMiddle.Location = new Point(436, 9);
            this.btnDoubleRight.Location = new Point(519, 9);
            this.btnAddImage.Location = new Point(519, 9);
            this.picCategoryCaption.Anchor = Popup0818Setting.Default.pic_SubTitle_Anchor;
            this.picCategoryCaption.BackColor = Color.Transparent;
            this.picCategoryCaption.BackgroundImage = Image.FromFile(Popup0818Setting.Default.pic_SubTitle_ImagePath);
            this.picCategoryCaption.BackgroundImageLayout = ImageLayout.None;
            this.picCategoryCaption.Location = Popup0818Setting.Default.pic_SubTitle_Location;
            this.picCategoryCaption.Name = "picCategoryCaption";
            this.picCategoryCaption.Size = Popup0818Setting.Default.pic_SubTitle_Size;
            this.picCategoryCaption.TabIndex = 0;
            this.picCategoryCaption.TabStop = false;
            this.stampMatrixView.Anchor = Popup0818Setting.Default.stampMatrixView_Anchor;
            this.stampMatrixView.AutoSize = true;
            this.stampMatrixView.BackColor = Color.White;
            this.stampMatrixView.Location = Popup0818Setting.Default.stampMatrixView_Location;
            this.stampMatrixView.Margin = new Padding(0);
            this.stampMatrixView.Name = "stampMatrixView";
            this.stampMatrixView.Size = new Size(978, 487);
            this.stampMatrixView.TabIndex = 3;
            this.stampCategorySelector.Anchor = Popup0818Setting.Default.stampCategorySelector_Anchor;
            this.stampCategorySelector.AutoSize = true;
            this.stampCategorySelector.BackColor = Color.White;
            this.stampCategorySelector.Location = Popup0818Setting.Default.stampCategorySelector_Location;
            this.stampCategorySelector.Name = "stampCategorySelector";
            this.stampCategorySelector.Size = Popup0818Setting.Default.stampCategorySelector_Size;
            this.stampCategorySelector.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(picCategoryCaption);
            this.Controls.Add(stampMatrixView);
            this.Controls.Add(stampCategorySelector);
            this.Name = "Popup0818";
            this.Size = new Size(1008, 742);
            this.Controls.SetChildIndex(stampCategorySelector, 0);
            this.Controls.SetChildIndex(stampMatrixView, 0);
            this.Controls.SetChildIndex(picCategoryCaption, 0);
            this.Controls.SetChildIndex(picPopupTitleName, 0);
            this.Controls.SetChildIndex(picPopupTitleLine, 0);
            this.Controls.SetChildIndex(picPopupFooter, 0);
            this.picPopupTitleName.EndInit();
            this.picPopupTitleLine.EndInit();
            this.picPopupFooter.EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.picCategoryCaption.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateStampMatrixView(string categoryName)
        {
            // Capture the checked stamp before RemoveAllItems clears the grid, so the choice
            // survives a category switch.
            if (null != this.stampMatrixView.GetCheckedItem())
                this._selectedStampData = this.stampMatrixView.GetCheckedItem().Data;
            // The current cursor is saved so the finally block can restore it even when the method
            // returns early or throws.
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.stampMatrixView.ResetTopRow();
                this.stampMatrixView.RemoveAllItems();
                // Clearing happens first, so an unknown or missing category leaves an empty grid.
                // The finally block still restores the cursor.
                if (this._htStampCategory == null || this._htStampCategory.Count <= 0 || !this._htStampCategory.ContainsKey(categoryName))
                    return;
                // The stored value is the category's StampDataList, cast back to List<StampData>.
                List<StampData> stampDataList = (List<StampData>)this._htStampCategory[categoryName];
                bool flag = false;
                for (int index = 0; index < stampDataList.Count; ++index)
                {
                    StampData stampData = stampDataList[index];
                    // A new matrix item wraps each stamp on every reload, because the items of the
                    // previous category were removed above.
                    StampMatrixItem stampMatrixItem = new StampMatrixItem()
                    {
                        Data = stampData
                    };
                    this.stampMatrixView.AddItem(stampMatrixItem);
                    // Only the first item whose FilePath matches is re-checked. A stamp from
                    // another category stays selected but is not shown checked.
                    if (this._selectedStampData != null && !flag && string.Equals(stampData.FilePath, this._selectedStampData.FilePath))
                    {
                        this.stampMatrixView.SetCheckedItem(stampMatrixItem);
                        flag = true;
                    }
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void Popup0818_Load(object sender, EventArgs e)
        {
            // If the client area is smaller than the popup, the offsets go negative: a client
            // width of 1000 gives (1000-1008)/2 = -4.
            Rectangle clientRectangle = YearAlbum.View.MainForm.GetInstance().ClientRectangle;
            // Centres the popup on the main form's client area. For example, a 1280x1024 client
            // gives ((1280-1008)/2, (1024-742)/2) = (136, 141).
            this.Location = new Point((clientRectangle.Width - this.Width) / 2, (clientRectangle.Height - this.Height) / 2);
            // This is shared application data; a null list leaves both the selector and the grid
            // empty.
            List<StampCategory> stampCategoryList = ServiceData.GetInstance().CommonData.PhotoBook.Design.StampCategoryList;
            if (stampCategoryList != null)
            {
                List<string> stampCategoyNameList = new List<string>();
                foreach (StampCategory stampCategory in stampCategoryList)
                {
                    // Hashtable.Add throws on a duplicate or null DisplayName, so category names
                    // must be unique.
                    this._htStampCategory.Add(stampCategory.DisplayName, stampCategory.StampDataList);
                    stampCategoyNameList.Add(stampCategory.DisplayName);
                    this.stampCategorySelector.AddRange(stampCategoyNameList);
                }
            }
            // The first category is both selected in the selector and shown in the grid, so the
            // popup opens on it.
            if (stampCategoryList != null && stampCategoryList.Count > 0)
            {
                this.stampCategorySelector.SetSelectedStampCategory(stampCategoryList[0].DisplayName);
                this.UpdateStampMatrixView(stampCategoryList[0].DisplayName);
            }
        }

        /// <summary>
        /// Releases images held by the shared stamp list in ServiceData, not copies. Any other user
        /// of that list sees ImageData as null afterwards.
        /// </summary>
        private void Popup0818_Disposed(object sender, EventArgs e)
        {
            List<StampCategory> stampCategoryList = ServiceData.GetInstance().CommonData.PhotoBook.Design.StampCategoryList;
            if (stampCategoryList != null)
            {
                foreach (StampCategory stampCategory in stampCategoryList)
                {
                    // Each stamp's ImageData is disposed and then set to null; the null check lets
                    // a later pass skip images that were already released.
                    foreach (UnmodifiableImageData stampData in stampCategory.StampDataList)
                    {
                        if (stampData.ImageData != null)
                        {
                            stampData.ImageData.Dispose();
                            stampData.ImageData = null;
                        }
                    }
                }
            }
            // The child controls are disposed explicitly after their stamp images have been
            // released.
            this.stampCategorySelector.Dispose();
            this.stampMatrixView.Dispose();
        }

        private void InitializeStampMatrixView()
        {
            // Each check change in the matrix view calls CheckedChanged, which keeps
            // _selectedStampData in step.
            this.stampMatrixView.CheckedChanged += new MatrixViewPanel.CheckedChangeEventHandler(this.CheckedChanged);
        }

        /// <summary>
        /// Null whenever nothing is checked, which is what the OK button tests.
        /// </summary>
        private void CheckedChanged(int index)
        {
            // The index argument is not used; the checked item is read from the view instead, and
            // an item with null Data counts as no choice.
            if (this.stampMatrixView.GetCheckedItem() != null && this.stampMatrixView.GetCheckedItem().Data != null)
                this._selectedStampData = this.stampMatrixView.GetCheckedItem().Data;
            else
                this._selectedStampData = (StampData)null;
        }

        private void InitializeStampCategorySelector()
        {
            // Picking a category raises OnSelectedStampCategory, which reloads the grid through
            // UpdateStampMatrixView.
            this.stampCategorySelector.OnSelectedStampCategory += new StampCategorySelector.StampCategoryEventHandler(this.OnSelectedStampCategory);
        }

        private void OnSelectedStampCategory(string categoryName)
        {
            this.UpdateStampMatrixView(categoryName);
            // Invalidate(true) also repaints the child controls, so the new items and their check
            // state are drawn.
            this.stampMatrixView.Invalidate(true);
        }

        public override string ScreenID
        {
            get
            {
                return "0818";
            }
        }

        private void InitializeLeftOffset()
        {
            // Shifts each control right by LEFT_OFFSET after the settings positions are applied,
            // for example X 20 becomes 28.
            this.picCategoryCaption.Location = new Point(this.picCategoryCaption.Location.X + Popup0818.LEFT_OFFSET, this.picCategoryCaption.Location.Y);
            this.stampCategorySelector.Location = new Point(this.stampCategorySelector.Location.X + Popup0818.LEFT_OFFSET, this.stampCategorySelector.Location.Y);
            this.stampMatrixView.Location = new Point(this.stampMatrixView.Location.X + Popup0818.LEFT_OFFSET, this.stampMatrixView.Location.Y);
        }

        protected override void btnDoubleLeft_Click(object sender, EventArgs e)
        {
            // Cleared so the caller reading AddStampData after Cancel gets null.
            this._selectedStampData = (StampData)null;
            // The parent form's DialogResult is set before the base handler runs, so whatever
            // called ShowDialog on that form receives Cancel.
            this.ParentForm.DialogResult = DialogResult.Cancel;
            base.btnDoubleLeft_Click(sender, e);
        }

        protected override void btnDoubleRight_Click(object sender, EventArgs e)
        {
            // With no stamp chosen, an information popup is shown and this popup stays open
            // whatever the answer.
            if (this._selectedStampData == null)
            {
                // The using block disposes the information popup once its dialog returns.
                using (Popup popup = new Popup("I001"))
                {
                    // The as cast relies on Popup("I001") holding a PopupI001 screen; if it does
                    // not, currentScreen is null and the next line throws.
                    PopupI001 currentScreen = popup.CurrentScreen as PopupI001;
                    currentScreen.Information = PopupI001.InformationType.Info029;
                    currentScreen.Button = PopupI001.ButtonType.Ok;
                    if (popup.ShowDialog((IWin32Window)this.ParentForm) != DialogResult.OK)
                        return;
                }
            }
            else
            {
                // One market-log entry is added per confirmed stamp, before the dialog closes with
                // OK.
                MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
                // The log entry records only the stamp's Name.
                ServiceApplication.SchemaClasses.Log.Stamp stamp = new ServiceApplication.SchemaClasses.Log.Stamp();
                stamp.name = this._selectedStampData.Name;
                marketLog.StampList.Add(stamp);
                // As on the Cancel path, the parent form's result is set before the base handler
                // runs.
                this.ParentForm.DialogResult = DialogResult.OK;
                base.btnDoubleRight_Click(sender, e);
            }
        }
    }
}
