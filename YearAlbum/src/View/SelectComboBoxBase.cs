/*
 * Renders a custom drop-down selector: a caption image at the top, a text-box image 19 px lower,
 * and the current text over it. Pressing the text-box area opens a borderless popup form that
 * holds an owner-drawn list. The pull-down rectangle is taken from imageTextBox on Load, so
 * subclasses must assign imageTextBox before the control loads, and before painting any non-empty
 * strTextBox. A list click stores the chosen name, hides the popup, raises SelectChanged and
 * repaints; losing focus or pressing the control again closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Screen;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace YearAlbum.View
{
    internal partial class SelectComboBoxBase : ServiceCommonControlBase
    {
        /// <summary>
        /// Drawn at their own size by OnPaint, and skipped when null; imageCaption goes at the
        /// origin and imageTextBox at y = 19.
        /// </summary>
        protected Image imageCaption;
        protected Image imageTextBox;

        /// <summary>
        /// The font and brush are created in the constructor and disposed by Dispose; OnPaint
        /// recolours the one brush between colorTextBox and LightGray rather than creating new
        /// brushes.
        /// </summary>
        protected Font fontTextBox;
        protected SolidBrush sbTextBox;
        protected Color colorTextBox;
        /// <summary>
        /// Text drawn over the text-box image; nothing is drawn when it is null or empty.
        /// </summary>
        protected string strTextBox;

        private int _textBoxStringOffset;
        /// <summary>
        /// Left x of the drawn text in client pixels; the vertical position is computed in OnPaint.
        /// </summary>
        protected int TextBoxStringOffset 
        {
            get
            {
                return this._textBoxStringOffset;
            }
            set
            {
                this._textBoxStringOffset = value;
            }
        }

        protected List<SelectItem> _selectItemList = new List<SelectItem>();
        /// <summary>
        /// Assigning a list rebuilds the popup's items and sets Checked on each item whose ItemName
        /// equals SelectItemName, so set SelectItemName first; a name missing from the list leaves
        /// every item unchecked. Once YaListbox exists, the assigned list must not be null, because
        /// the setter walks it.
        /// </summary>
        protected List<SelectItem> SelectItemList
        {
            get
            {
                return this._selectItemList;
            }
            set
            {
                this._selectItemList = value;

                if (YaListbox != null)
                {
                    YaListbox.Items.Clear();
                    foreach (SelectItem item in this._selectItemList)
                    {
                        if (this.SelectItemName.Equals(item.ItemName))
                        {
                            item.Checked = true;
                        }
                        else
                        {
                            item.Checked = false;
                        }

                        YaListbox.Items.Add(item);
                    }
                }
            }
        }

        protected string _selectItemName = string.Empty;
        /// <summary>
        /// Only stores the name; the items' Checked flags change only when SelectItemList is
        /// assigned again.
        /// </summary>
        protected string SelectItemName
        {
            get
            {
                return this._selectItemName;
            }
            set
            {
                _selectItemName = value;
            }
        }

        /// <summary>
        /// Client-space area of the text-box image, set in Load; MouseDown and listbox_LostFocus
        /// use it to tell a pull-down press from a press elsewhere.
        /// </summary>
        private Rectangle _pullDownRect;

        /// <summary>
        /// Row height of the popup list, applied in InitializeComponent.
        /// </summary>
        const int ITEM_HEIGHT = 36;

        /// <summary>
        /// Raised from listbox_Click with the chosen SelectItem as sender, not this control.
        /// </summary>
        internal virtual event EventHandler SelectChanged;

        public SelectComboBoxBase()
            : base()
        {
            this.InitializeComponent();

            // Double buffering with all painting in WM_PAINT avoids flicker, since OnPaint redraws
            // every layer.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);

            // フォント
            colorTextBox = Color.FromArgb(0x33, 0x33, 0x33);
            this.sbTextBox = new SolidBrush(colorTextBox);
            this.fontTextBox = new Font("メイリオ", 10, FontStyle.Regular);
            // The converted font replaces the point-sized one and is the one used for drawing.
            this.fontTextBox = TextController.ConvertDispFontSizePoint2Pixel(this.fontTextBox);
        }

        /// <summary>
        /// Places the popup so it opens upward: its bottom edge lands 21 px below the control's
        /// screen top, 2 px inside the text-box image. For example, a control top at screen y 500
        /// and a 217 px popup give Top = 500 - 217 + 21 = 304. The size comes from BackgroundImage,
        /// which must be set before the first open.
        /// </summary>
        private void alter_sBtn_Click(object sender, EventArgs e)
        {
            Point screenLoc;
            Point imageLoc ;

            imageLoc = this.ClientRectangle.Location;

            screenLoc = this.PointToScreen(imageLoc);
            listPopup.StartPosition = FormStartPosition.Manual;
            listPopup.Size = listPopup.BackgroundImage.Size;
            listPopup.Left = screenLoc.X + 2;
            listPopup.Top = screenLoc.Y - listPopup.Height + 19 + 2;

            // The parent form is passed as owner, so the popup stays above that form.
            listPopup.Show(this.ParentForm);

        }

        /// <summary>
        /// コントロールが描画される際に発生します。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.imageCaption != null)
            {
                e.Graphics.DrawImage(this.imageCaption,
                    0,
                    0,
                    this.imageCaption.Width,
                    this.imageCaption.Height);
            }

            if (this.imageTextBox != null)
            {
                e.Graphics.DrawImage(this.imageTextBox,
                    0,
                    19,
                    this.imageTextBox.Width,
                    this.imageTextBox.Height);
            }

            if (!string.IsNullOrEmpty(this.strTextBox))
            {
                // フォント描画
                TextRenderingHint saveRenderingHint = e.Graphics.TextRenderingHint;
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

                // A disabled control or an empty list shows the text in grey; the ARGB check
                // avoids reassigning the brush colour on every paint.
                if (!this.Enabled || this.SelectItemList.Count == 0)
                {
                    Color color = this.sbTextBox.Color;

                    if (color.ToArgb() != Color.LightGray.ToArgb())
                    {
                        this.sbTextBox.Color = Color.LightGray;
                    }
                }
                else
                {
                    if (this.sbTextBox.Color.ToArgb() != this.colorTextBox.ToArgb())
                    {
                        this.sbTextBox.Color = this.colorTextBox;
                    }
                }

                SizeF szTextBox = e.Graphics.MeasureString(this.strTextBox, this.fontTextBox);
                float xTextBox = TextBoxStringOffset;
                // Centres the text vertically in the text-box image: a 40 px image and 20 px text
                // height give y = 19 + 10 = 29.
                float yTextBox = 19 + (this.imageTextBox.Height - szTextBox.Height) / 2;
                e.Graphics.DrawString(strTextBox, this.fontTextBox, this.sbTextBox, xTextBox, yTextBox);

                // Restores the caller's hint so that later drawing on this Graphics is unaffected.
                e.Graphics.TextRenderingHint = saveRenderingHint;
            }
        }

        private void listbox_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when the click hits no row, and then nothing changes.
            SelectItem item = (SelectItem)YaListbox.SelectedItem;

            if(item == null)
            {
                return;
            }

            this.SelectItemName = item.ItemName;

            if (this.listPopup != null)
            {
                this.listPopup.Hide();
            }

            if (this.SelectChanged != null)
            {
                this.SelectChanged.Invoke(item, e);
            }

			this.Invalidate();
        }

        private void listbox_LostFocus(object sender, EventArgs e)
        {
            if (this.listPopup != null)
            {
                // Mouse position in this control's client space, the same space as _pullDownRect.
                Point mooosPos = this.PointToClient(Control.MousePosition);

                // A press on the pull-down area is left to MouseDown, which closes the open list;
                // under Mono the list also loses focus right after it is shown again.
                if (!this._pullDownRect.Contains(mooosPos))
                {
                    this.listPopup.Hide();
                }
            }
        }

        private void SelectComboBoxBase_Load(object sender, EventArgs e)
        {
            // Covers the spot where OnPaint draws imageTextBox (x 0, y 19).
            this._pullDownRect = new Rectangle(0, 19, this.imageTextBox.Width, this.imageTextBox.Height);
        }

        private void SelectComboBoxBase_MouseDown(object sender, MouseEventArgs e)
        {
            // While the list is open, any press on the control only closes it; the list opens
            // again only on a later press inside the pull-down area.
            if (this.listPopup.Visible)
            {
                this.listPopup.Hide();
                return;
            }

            if (this._pullDownRect.Contains(e.Location))
            {
                this.alter_sBtn_Click(null, null);
            }
        }
    }

    /// <summary>
    /// Plain data for one list row; Checked is set by the SelectItemList setter, and ItemColor and
    /// FontFamilyName are not read in this file.
    /// </summary>
    internal class SelectItem
    {
        internal string ItemName { get; set; }
        internal bool Checked { get; set; }
        internal Color ItemColor { get; set; }
        internal string FontFamilyName { get; set; }
    }

    /// <summary>
    /// Borderless popup form. The empty OnPaintBackground skips erasing, so only BackgroundImage
    /// paints the form, drawn at its native size at the origin, and the hosted list draws over it.
    /// </summary>
    internal class ComboBoxDropDown : FixedAutoScaleForm
    {
        public ComboBoxDropDown()
            : base()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                e.Graphics.DrawImage(this.BackgroundImage,
                        0,
                        0,
                        this.BackgroundImage.Width,
                        this.BackgroundImage.Height);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
