/*
 * Hosts a DesignLayoutSelector grid of sound radio buttons and adds previous and next page buttons
 * plus a current-over-total page label. It keeps no item data of its own: the owner hands in a
 * list and a start index, and on load, on resize and after a page move the control asks
 * SoundRadioButtonUpdate subscribers to fill each button by its position on the page. Page numbers
 * and button enablement are then worked out from the list count and the button count, and page
 * moves shift PageStartIndex by one whole page. Paint and check notifications from the inner
 * buttons come back through OnRadioButtonPaint and OnRadioButtonCheckedChanged, which draw a
 * selected icon and re-raise the public events.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using NorsaVex.Log;

namespace YearAlbum.View
{
    /// <summary>
    /// Wraps a DesignLayoutSelector with previous/next paging. Call Initialize before the control
    /// loads, because OnLoad fills the buttons from SourceItems and PageStartIndex.
    /// </summary>
    public class MultiPageDesignLayoutSelector : ServiceCommonControlBase
    {
        /// <summary>
        /// Icon drawn on the checked button; loaded in InitializeControl and released and set to
        /// null in OnDisposed, so it is null both before load and after disposal.
        /// </summary>
        private Image _selectedIconImage;
        /// <summary>
        /// Where the icon is drawn, taken unchanged from the setting; Point.Empty until the control
        /// loads.
        /// </summary>
        private Point _selecteIconLocation = Point.Empty;

        /// <summary>
        /// Carries a button index that counts from the first button on the current page, not from
        /// the start of SourceItems.
        /// </summary>
        public class SoundRadioButtonEventArgs : EventArgs
        {
            public SoundRadioButtonEventArgs(int index)
            {
                RadioButtonIndex = index;
            }

            public int RadioButtonIndex { get; set; }
        }

        public delegate void SoundRadioButtonEventHandler(SoundRadioButton sender, SoundRadioButtonEventArgs e);
        /// <summary>
        /// Raised once per button on load, on resize and after each page move; the subscriber sets
        /// the button's content and its Enabled flag from the page index.
        /// </summary>
        public event SoundRadioButtonEventHandler SoundRadioButtonUpdate;

        public delegate void SoundRadioButtonPaintEventHandler(SoundRadioButton sender, PaintEventArgs e);
        /// <summary>
        /// Raised from OnRadioButtonPaint after the selected icon is drawn.
        /// </summary>
        public event SoundRadioButtonPaintEventHandler SoundRadioButtonPaint;

        /// <summary>
        /// Raised when an inner button reports a check change, with the button's page index.
        /// </summary>
        public event SoundRadioButtonEventHandler SoundRadioButtonChecked;

        /// <summary>
        /// Handed to the inner selector once, during load.
        /// </summary>
        public event EventHandler SelectorButtonClicked;

        #region Properties

        /// <summary>
        /// Null until Initialize is called; all paging logic treats null as no pages.
        /// </summary>
        public IList SourceItems { get; private set; }
        /// <summary>
        /// Changed only by Initialize and by AddPage, which keeps it inside 0 to SourceItems.Count
        /// minus 1.
        /// </summary>
        public int PageStartIndex { get; private set; }
        /// <summary>
        /// Read on every paint, so changing it takes effect on the next repaint.
        /// </summary>
        public bool ShowSelectedIcon { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the child controls; images are not loaded yet, so nothing reads the setting image
        /// paths here apart from the designer's button bitmap paths.
        /// </summary>
        public MultiPageDesignLayoutSelector()
        {
            InitializeComponent();

            // 選択状態の丸印を表示するか
            ShowSelectedIcon = true;

            // 破棄した際に使用している画像もしくはビットマップのDisposeはかける。
            this.Disposed += new EventHandler(OnDisposed);
        }
        #endregion

        /// <summary>
        /// pageStartIndex is the index in sourceItems of the first item shown on the page. A null
        /// list leaves the page labels at 0.
        /// </summary>
        public void Initialize(IList sourceItems, int pageStartIndex)
        {
            // Only stores the values; nothing is refreshed, so a call after load shows on screen
            // only after the next resize or page move.
            SourceItems = sourceItems;
            PageStartIndex = pageStartIndex;
        }


        /// <summary>
        /// Called once, from OnLoad. Image.FromFile throws if a configured path does not exist,
        /// which stops the rest of OnLoad.
        /// </summary>
        private void InitializeControl()
        {
            var setting = DesignLayoutSelectorSetting.Default;

            // ページめくりボタンの情報初期化
            ViewController.InitializeSoundButton(btnPageP);
            // The picture boxes hold the captions shown under each page button; UpdatePageBtn
            // moves them along with the buttons.
            prev_cPicBox.BackgroundImage = Image.FromFile(DesignLayoutSelectorSetting.Default.txt_prev_ImagePath);
            prev_cPicBox.BackgroundImageLayout = ImageLayout.None;

            ViewController.InitializeSoundButton(btnPageN);
            next_cPicBox.BackgroundImage = Image.FromFile(DesignLayoutSelectorSetting.Default.txt_next_ImagePath);
            next_cPicBox.BackgroundImageLayout = ImageLayout.None;

            // スラッシュ画像を初期化
            picTxtSlash.SetBounds(
                setting.pic_TxtSlash_Location.X,
                setting.pic_TxtSlash_Location.Y,
                setting.pic_TxtSlash_Size.Width,
                setting.pic_TxtSlash_Size.Height);
            picTxtSlash.BackgroundImage =
                Image.FromFile(setting.pic_TxtSlash_ImagePath);


            // 選択レイアウトを表すアイコンを初期化
            _selectedIconImage =
                Image.FromFile(setting.icon_Selected_ImagePath);
            // Stored as given; OnRadioButtonPaint draws the icon at this point at the image's own
            // size.
            _selecteIconLocation = setting.icon_Selected_Location;

            // SelectorButtonClicked is passed by value here, so handlers subscribed after this
            // point are not seen by the inner selector.
            designLayoutSelector.Initialize(OnRadioButtonPaint, OnRadioButtonCheckedChanged, SelectorButtonClicked);
        }

        /// <summary>
        /// Releases the icon image loaded in InitializeControl. The field is cleared so that
        /// painting after disposal skips the icon.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            if (_selectedIconImage != null)
            {
                _selectedIconImage.Dispose();
                _selectedIconImage = null;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base OnLoad runs first so the Load event has fired before the buttons are filled.
            base.OnLoad(e);

            // Images are loaded here and not in the constructor so that the setting paths are read
            // only when the control is actually shown.
            InitializeControl();

            // Buttons are filled first, because the page controls and the button position both
            // depend on the button list.
            UpdateRadioButtonContols();
            // Runs after the fill so the page label and Next state use the same button count the
            // subscriber just filled.
            UpdatePageControls();
            UpdatePageBtn();

            // Forces an immediate repaint so every button redraws its selected icon in its new
            // state.
            this.Refresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The subscriber is asked again for every button, since the inner selector may have
            // changed with the new size.
            UpdateRadioButtonContols();
            UpdatePageControls();

            // Keeps the page-number panel horizontally centred after a resize.
            panelOperation.Location = new Point((
                this.Width - panelOperation.Width) / 2, panelOperation.Location.Y);

            // Runs after the recentring so the page buttons follow the first button's new
            // position.
            UpdatePageBtn();

            this.Refresh();
        }


        private void UpdatePageBtn()
        {
            // With no SoundRadioButtonUpdate subscriber, the page buttons keep their designer
            // position.
            if (SoundRadioButtonUpdate != null)
            {
                // Only the first button is read; the rows below it are assumed to share its height
                // and the configured vertical spacing.
                int selectorCount = designLayoutSelector.SoundRadioButtonList.Count;

                if (selectorCount > 0)
                {
                    SoundRadioButton radioBtn = designLayoutSelector.SoundRadioButtonList[0];

                    // Worked even case: first row at 10, height 100, spacing 20, two rows, button
                    // height 94 gives y = 10 + 100 + 0 + 10 - 47 = 73, so the button centre sits
                    // at 120, the middle of the gap.
                    int y = radioBtn.Location.Y;
                    // Centres the page buttons vertically on the block of rows. An even row count
                    // centres on the gap between the two middle rows; an odd count centres on the
                    // middle row itself.
                    if (designLayoutSelector.RowsOfPage % 2 == 0)
                        y = radioBtn.Location.Y +
                            radioBtn.Height * (designLayoutSelector.RowsOfPage / 2) +
                            (designLayoutSelector.RowsOfPage / 2 - 1) * DesignLayoutSelectorSetting.Default.space_DesignLayoutV +
                            DesignLayoutSelectorSetting.Default.space_DesignLayoutV / 2 - btnPageP.Height / 2;
                    else
                        y = radioBtn.Location.Y +
                            radioBtn.Height * (designLayoutSelector.RowsOfPage / 2) +
                            radioBtn.Height / 2 +
                            (designLayoutSelector.RowsOfPage / 2 - 1) * DesignLayoutSelectorSetting.Default.space_DesignLayoutV - btnPageP.Height / 2;

                    // Only Y changes; each button keeps its designer X, with Next anchored to the
                    // right edge.
                    btnPageP.Location = new Point(btnPageP.Location.X, y);
                    btnPageN.Location = new Point(btnPageN.Location.X, y);

                    // Captions sit directly below their buttons at the same X.
                    prev_cPicBox.Location = new Point(btnPageP.Location.X, y + btnPageP.Height);
                    next_cPicBox.Location = new Point(btnPageN.Location.X, y + btnPageN.Height);
                }
            }
        }

        private void UpdateRadioButtonContols()
        {
            // Each button's content comes from the subscriber by its index on the page. A button
            // the subscriber leaves disabled is also hidden, so a short last page shows no empty
            // slots.
            if (SoundRadioButtonUpdate != null)
            {
                // Every button in the inner list is visited, including those on a short last page;
                // the subscriber decides which stay enabled.
                int selectorCount = designLayoutSelector.SoundRadioButtonList.Count;

                for (int i = 0; i < selectorCount; i++)
                {
                    SoundRadioButton radioBtn = designLayoutSelector.SoundRadioButtonList[i];

                    // The subscriber must add PageStartIndex itself to map this page index into
                    // SourceItems.
                    SoundRadioButtonUpdate(radioBtn, new SoundRadioButtonEventArgs(i));

                    // Visibility is tied to Enabled, so a subscriber hides a slot only by
                    // disabling it.
                    radioBtn.Visible = radioBtn.Enabled;
                }
            }
        }

        private void UpdatePageControls()
        {
            // The button count is also the page size used in every division below.
            int selectorCount = designLayoutSelector.SoundRadioButtonList.Count;

            // With no buttons, the division below would be by zero, so the paging controls are
            // hidden and the method returns before it.
            if (selectorCount == 0)
            {
                btnPageP.Visible = false;
                btnPageN.Visible = false;
                lblCurPageNo.Visible = false;
                lblTotalPages.Visible = false;

                return;
            }

            lblCurPageNo.Visible = true;
            lblTotalPages.Visible = true;

            // With a null SourceItems these defaults stay, so both labels show 0 and both page
            // buttons are visible but disabled.
            int pageNo = 0;
            int pageCount = 0;

            bool eP = false;
            bool eN = false;

            if (SourceItems != null)
            {
                // Previous is enabled on any page after the first.
                eP = PageStartIndex > 0;
                // Next stays enabled while at least one item lies past the current page: with
                // start 0, 6 buttons and 7 items, 0 + 6 + 1 <= 7.
                eN = (PageStartIndex + selectorCount + 1) <= SourceItems.Count;

                // Page numbers are 1-based and assume PageStartIndex is a multiple of the button
                // count: start 12 with 6 buttons gives (12 + 6) / 6 = page 3.
                pageNo = (PageStartIndex + selectorCount) / selectorCount;
                // Ceiling division: 13 items over 6 buttons gives 2 full pages plus a partial one,
                // so 3 pages.
                pageCount = SourceItems.Count / selectorCount;
                if ((SourceItems.Count % selectorCount) > 0)
                {
                    pageCount++;
                }
            }

            // Made visible here because the zero-button branch above may have hidden them earlier.
            btnPageP.Visible = true;
            btnPageP.Enabled = eP;

            btnPageN.Visible = true;
            btnPageN.Enabled = eN;

            lblCurPageNo.Text = pageNo.ToString();
            lblTotalPages.Text = pageCount.ToString();
        }

        private void OnRadioButtonPaint(object sender, PaintEventArgs e)
        {
            // Any sender that is not a SoundRadioButton is ignored, and no event is raised for it.
            SoundRadioButton radioButton = sender as SoundRadioButton;

            if (radioButton == null)
            {
                return;
            }

            Graphics g = e.Graphics;

            // 選択状態を表す丸印を描画
            if (ShowSelectedIcon && radioButton.Checked && _selectedIconImage != null)
            {
                Image icon = _selectedIconImage;
                Point location = _selecteIconLocation;
                // Uses the image's own size, so no scaling takes place.
                Rectangle rect = new Rectangle(location, new Size(icon.Size.Width, icon.Size.Height));

                g.DrawImage(icon, rect,
                    0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel);
            }

            // Raised after the icon is drawn, so a subscriber draws over it.
            if (SoundRadioButtonPaint != null)
            {
                SoundRadioButtonPaint(radioButton, e);
            }
        }

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Enter and Leave are logged in try/finally, so Leave is written even on the early
            // return.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Enter);
            try
            {
                SoundRadioButton radioBtn = sender as SoundRadioButton;
                if (radioBtn == null)
                {
                    return;
                }

                // The handler does not check radioBtn.Checked, so every call that reaches it is
                // forwarded as it comes.
                if (SoundRadioButtonChecked != null)
                {
                    // The index is the button's position on the current page, not the index in
                    // SourceItems. Add PageStartIndex to get the index in the list.
                    int index = designLayoutSelector.SoundRadioButtonList.IndexOf(radioBtn);
                    SoundRadioButtonChecked(radioBtn, new SoundRadioButtonEventArgs(index));
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Leave);
            }
        }

        /// <summary>
        /// Steps one page back; AddPage rejects the move when already on the first page.
        /// </summary>
        private void btnPageP_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Enter);
            try
            {
                AddPage(-1);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Leave);
            }
        }

        /// <summary>
        /// Steps one page forward; AddPage rejects a start at or past the end of the list.
        /// </summary>
        private void btnPageN_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Enter);
            try
            {
                AddPage(1);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Leave);
            }
        }

        private void AddPage(int addCount)
        {
            // With no items there is no page to move to, so PageStartIndex and the display stay as
            // they are.
            if (SourceItems == null || SourceItems.Count == 0)
            {
                return;
            }

            // Moves by a whole page, the number of buttons. Start 6 with 6 buttons and -1 gives 0.
            int pageStart = PageStartIndex + designLayoutSelector.SoundRadioButtonList.Count * addCount;
            // A move that would leave the list is ignored and PageStartIndex stays unchanged.
            // Because the last start is checked against Count rather than Count minus a page, a
            // final partial page can still be reached.
            if (pageStart < 0 || pageStart >= SourceItems.Count)
            {
                return;
            }

            // Set only after the bounds check passes, so a rejected move leaves the display
            // untouched.
            PageStartIndex = pageStart;

            // The buttons are refreshed before the page labels because UpdatePageControls reads
            // the new PageStartIndex.
            UpdateRadioButtonContols();
            UpdatePageControls();

            // Only the inner selector is repainted; the page buttons are not repositioned, as the
            // button grid has not changed.
            designLayoutSelector.Refresh();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The selected icon is released through the Disposed event, which base.Dispose raises.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the page buttons' bitmap paths are read from
        /// DesignLayoutSelectorSetting when this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelOperation = new System.Windows.Forms.Panel();
            this.picTxtSlash = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.lblCurPageNo = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();
            this.lblTotalPages = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();
            this.prev_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.next_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btnPageP = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnPageN = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.designLayoutSelector = new YearAlbum.View.DesignLayoutSelector();
            this.panelOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTxtSlash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev_cPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.next_cPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOperation
            // 
            this.panelOperation.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panelOperation.BackColor = System.Drawing.Color.Transparent;
            this.panelOperation.Controls.Add(this.picTxtSlash);
            this.panelOperation.Controls.Add(this.lblCurPageNo);
            this.panelOperation.Controls.Add(this.lblTotalPages);
            this.panelOperation.Location = new System.Drawing.Point(204, 550);
            this.panelOperation.Name = "panelOperation";
            this.panelOperation.Size = new System.Drawing.Size(390, 47);
            this.panelOperation.TabIndex = 11;
            // 
            // picTxtSlash
            // 
            this.picTxtSlash.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.picTxtSlash.BackColor = System.Drawing.Color.Transparent;
            this.picTxtSlash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picTxtSlash.ErrorImage = null;
            this.picTxtSlash.InitialImage = null;
            this.picTxtSlash.Location = new System.Drawing.Point(191, 17);
            this.picTxtSlash.Name = "picTxtSlash";
            this.picTxtSlash.Size = new System.Drawing.Size(9, 16);
            this.picTxtSlash.TabIndex = 6;
            this.picTxtSlash.TabStop = false;
            // 
            // lblCurPageNo
            // 
            this.lblCurPageNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCurPageNo.BackColor = System.Drawing.Color.Transparent;
            this.lblCurPageNo.Font = new System.Drawing.Font("メイリオ", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCurPageNo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCurPageNo.Location = new System.Drawing.Point(174, 12);
            this.lblCurPageNo.Name = "lblCurPageNo";
            this.lblCurPageNo.Size = new System.Drawing.Size(16, 22);
            this.lblCurPageNo.TabIndex = 7;
            this.lblCurPageNo.Text = "1";
            this.lblCurPageNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalPages
            // 
            this.lblTotalPages.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblTotalPages.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPages.Font = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("メイリオ", 14F));
            this.lblTotalPages.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTotalPages.Location = new System.Drawing.Point(202, 12);
            this.lblTotalPages.Name = "lblTotalPages";
            this.lblTotalPages.Size = new System.Drawing.Size(16, 22);
            this.lblTotalPages.TabIndex = 8;
            this.lblTotalPages.Text = "5";
            this.lblTotalPages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prev_cPicBox
            // 
            this.prev_cPicBox.Location = new System.Drawing.Point(-3, 311);
            this.prev_cPicBox.Name = "prev_cPicBox";
            this.prev_cPicBox.Size = new System.Drawing.Size(70, 15);
            this.prev_cPicBox.TabIndex = 16;
            this.prev_cPicBox.TabStop = false;
            // 
            // next_cPicBox
            // 
            this.next_cPicBox.Location = new System.Drawing.Point(728, 311);
            this.next_cPicBox.Name = "next_cPicBox";
            this.next_cPicBox.Size = new System.Drawing.Size(70, 15);
            this.next_cPicBox.TabIndex = 17;
            this.next_cPicBox.TabStop = false;
            // 
            // btnPageP
            // 
            this.btnPageP.AutoSize = true;
            this.btnPageP.DisableBitmap = null;
            this.btnPageP.DisableBitmapFilePath = DesignLayoutSelectorSetting.Default.btn_PageP_GImagePath;
            this.btnPageP.IsRepeat = false;
            this.btnPageP.Location = new System.Drawing.Point(0, 217);
            this.btnPageP.Name = "btnPageP";
            this.btnPageP.PushedBitmap = null;
            this.btnPageP.PushedBitmapFilePath = DesignLayoutSelectorSetting.Default.btn_PageP_DImagePath;
            this.btnPageP.RepeatEventHandler = null;
            this.btnPageP.RepeatInterval = 0;
            this.btnPageP.Size = new System.Drawing.Size(68, 94);
            this.btnPageP.TabIndex = 12;
            this.btnPageP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPageP.UseVisualStyleBackColor = true;
            this.btnPageP.WaitBitmap = null;
            this.btnPageP.WaitBitmapFilePath = DesignLayoutSelectorSetting.Default.btn_PageP_UImagePath;
            this.btnPageP.Click += new System.EventHandler(this.btnPageP_Click);
            // 
            // btnPageN
            // 
            this.btnPageN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageN.DisableBitmap = null;
            this.btnPageN.DisableBitmapFilePath = DesignLayoutSelectorSetting.Default.btn_PageN_GImagePath;
            this.btnPageN.IsRepeat = false;
            this.btnPageN.Location = new System.Drawing.Point(730, 217);
            this.btnPageN.Name = "btnPageN";
            this.btnPageN.PushedBitmap = null;
            this.btnPageN.PushedBitmapFilePath = DesignLayoutSelectorSetting.Default.btn_PageN_DImagePath;
            this.btnPageN.RepeatEventHandler = null;
            this.btnPageN.RepeatInterval = 0;
            this.btnPageN.Size = new System.Drawing.Size(68, 94);
            this.btnPageN.TabIndex = 13;
            this.btnPageN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPageN.UseVisualStyleBackColor = true;
            this.btnPageN.WaitBitmap = null;
            this.btnPageN.WaitBitmapFilePath = DesignLayoutSelectorSetting.Default.btn_PageN_UImagePath;
            this.btnPageN.Click += new System.EventHandler(this.btnPageN_Click);
            // 
            // designLayoutSelector
            // 
            this.designLayoutSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.designLayoutSelector.BackColor = System.Drawing.SystemColors.Window;
            this.designLayoutSelector.Location = new System.Drawing.Point(65, 3);
            this.designLayoutSelector.Name = "designLayoutSelector";
            this.designLayoutSelector.Size = new System.Drawing.Size(659, 556);
            this.designLayoutSelector.TabIndex = 0;
            // 
            // MultiPageDesignLayoutSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.next_cPicBox);
            this.Controls.Add(this.prev_cPicBox);
            this.Controls.Add(this.btnPageP);
            this.Controls.Add(this.btnPageN);
            this.Controls.Add(this.panelOperation);
            this.Controls.Add(this.designLayoutSelector);
            this.Name = "MultiPageDesignLayoutSelector";
            this.Size = new System.Drawing.Size(798, 600);
            this.panelOperation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTxtSlash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prev_cPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.next_cPicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Its SoundRadioButtonList fixes the page size and the button order that every page index
        /// above refers to.
        /// </summary>
        private DesignLayoutSelector designLayoutSelector;
        private System.Windows.Forms.Panel panelOperation;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picTxtSlash;
        private ServiceApp.Common.CustomUserControl.AntiAliasLabel lblCurPageNo;
        private ServiceApp.Common.CustomUserControl.AntiAliasLabel lblTotalPages;
        private ServiceApp.Common.CustomUserControl.SoundButton btnPageP;
        private ServiceApp.Common.CustomUserControl.SoundButton btnPageN;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox prev_cPicBox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox next_cPicBox;

        #endregion
    }
}
