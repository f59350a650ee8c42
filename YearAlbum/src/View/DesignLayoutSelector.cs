/*
 * A container control that fills its area with a centred grid of SoundRadioButton tiles and keeps
 * the tile count matched to its current size. Nothing happens until Initialize stores the three
 * caller handlers and hooks Resize. From then on each resize runs UpdateButtons, which recomputes
 * rows, columns and count from the settings, adds or removes tiles at the end of the list, and
 * then positions them. All tiles share one background image, which is loaded in the constructor
 * and freed, along with the tiles, when the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ServiceApp.Common.CustomUserControl;
using System.Drawing;

namespace YearAlbum.View
{
    public class DesignLayoutSelector : ServiceCommonControlBase
    {
        /// <summary>
        /// Upper bound on grid rows, however tall the control is.
        /// </summary>
        private const int LIMIT_ROWSOFPAGE = 2;

        /// <summary>
        /// One image instance is assigned to every tile's BackgroundImage, so it must outlive all
        /// the tiles.
        /// </summary>
        private System.Drawing.Image _designLayoutBackGroundImg;
        private PaintEventHandler _paintEventHandler;
        private EventHandler _checkChangedEventHandler;
        private EventHandler _buttonCheckedHandler;
        /// <summary>
        /// Stays false until Initialize runs, so resizes during designer setup build no tiles.
        /// </summary>
        private bool _isInitialized = false;
        private int _buttonNum;
        private int _rowsOfPage;
        private int _colsOfPage;
        private List<SoundRadioButton> _soundRadioButtonList;
        private System.ComponentModel.IContainer components = null;

        public DesignLayoutSelector()
        {
            InitializeComponent();

            _soundRadioButtonList = new List<SoundRadioButton>();
            // Image.FromFile throws if the configured path can't be read, which makes construction
            // fail.
            _designLayoutBackGroundImg = Image.FromFile(Setting.DesignLayoutSelectorSetting.Default.designLayout_BgImage_Path);
        }

        private void DesignLayoutSelector_Disposed(object sender, EventArgs e)
        {
            // Tiles are removed and disposed before the shared image they reference is disposed.
            RemoveButtonsAtLast(_soundRadioButtonList.Count);

            if (_designLayoutBackGroundImg != null)
            {
                _designLayoutBackGroundImg.Dispose();
                _designLayoutBackGroundImg = null;
            }

            this.Resize -= new EventHandler(DesignLayoutSelector_Resize);
        }

        /// <summary>
        /// The handlers are stored before UpdateButtons so that every tile it creates gets them
        /// attached.
        /// </summary>
        public void Initialize(PaintEventHandler paintEventHandler, EventHandler checkChangedEventHandler, EventHandler buttonChecked)
        {
            _paintEventHandler = paintEventHandler;
            _checkChangedEventHandler = checkChangedEventHandler;
            _buttonCheckedHandler = buttonChecked;

            this.Resize += new EventHandler(DesignLayoutSelector_Resize);

            _isInitialized = true;

            UpdateButtons();
        }

        public int ButtonNum { get { return _buttonNum; } }
        public int RowsOfPage { get { return _rowsOfPage; } }
        public int ColsOfPage { get { return _colsOfPage; } }
        /// <summary>
        /// Returns the live list, so callers see later additions and removals.
        /// </summary>
        public List<SoundRadioButton> SoundRadioButtonList { get { return _soundRadioButtonList; } }

        private void UpdateButtons()
        {
            if (!_isInitialized)
            {
                return;
            }
            // Refreshes first because the add or remove count below is measured against the new
            // _buttonNum.
            RefreshPageProperties();
            //boxの数が足りなかったとき、不要になったboxを削除する
            if (_soundRadioButtonList.Count > _buttonNum)
            {
                RemoveButtonsAtLast(_soundRadioButtonList.Count - _buttonNum);
            }
            else if (_soundRadioButtonList.Count < _buttonNum)
            {
                AddButtonsAtLast(_buttonNum - _soundRadioButtonList.Count);
            }
            LayoutButtons();
        }

        /// <summary>
        /// Appends num tiles, each wired to the stored Paint, CheckedChanged and Click handlers.
        /// </summary>
        private void AddButtonsAtLast(int num)
        {
            try
            {
                // Layout is suspended for the whole batch; the finally block resumes it even if
                // creation throws.
                this.SuspendLayout();

                for (int i = 0; i < num; i++)
                {
                    SoundRadioButton button = new SoundRadioButton();
                    button.Size = Setting.DesignLayoutSelectorSetting.Default.size_DesignLayout;
                    ServiceApp.Common.Controller.ViewController.InitializeSoundRadioButton(button);

                    button.Checked = false;
                    button.BackgroundImage = _designLayoutBackGroundImg;
                    this.Controls.Add(button);
                    _soundRadioButtonList.Add(button);
                    button.Paint += _paintEventHandler;
                    button.CheckedChanged += _checkChangedEventHandler;
                    button.Click += _buttonCheckedHandler;
                }
            }
            finally
            {
                this.ResumeLayout();
            }

        }

        private void RemoveButtonsAtLast(int num)
        {
            try
            {
                this.SuspendLayout();

                for (int i = 0; i < num; i++)
                {
                    // Stops early when asked to remove more tiles than exist; the finally block
                    // still resumes layout.
                    if (_soundRadioButtonList.Count == 0)
                    {
                        return;
                    }

                    // Tiles are removed from the end, so the remaining tiles keep their indices
                    // and grid cells.
                    SoundRadioButton button = _soundRadioButtonList[_soundRadioButtonList.Count - 1];
                    button.Paint -= _paintEventHandler;
                    button.CheckedChanged -= _checkChangedEventHandler;
                    this.Controls.Remove(button);
                    _soundRadioButtonList.Remove(button);
                    button.Dispose();
                }
            }
            finally
            {
                this.ResumeLayout();
            }

        }

        /// <summary>
        /// 一行に収まるボタンの数、一番下の行に収まる行数、ボタンの総数
        /// </summary>
        private void RefreshPageProperties()
        {
            // Pitch is the tile size plus the gap; both come from the settings.
            int pitchV; // ボタンの上辺から次のボタンの上辺までのピッチ
            int pitchH; // ボタンの左辺から次のボタンの左辺までのピッチ

            Size size = Setting.DesignLayoutSelectorSetting.Default.size_DesignLayout;
            pitchV = size.Height + Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutV;
            pitchH = Setting.DesignLayoutSelectorSetting.Default.size_DesignLayout.Width + Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutH;

            // A non-positive pitch would make the division below meaningless, so the grid is
            // emptied instead.
            if (pitchV > 0)
            {
                // One gap is added because the last row needs no gap after it. For example, with
                // height 524, tile height 200 and gap 10, the pitch is 210 and (524+10)/210 gives
                // 2 rows.
                _rowsOfPage = (this.Height + Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutV) / pitchV; // ボタンは下にスペースが空いていても可
                if (_rowsOfPage > LIMIT_ROWSOFPAGE)
                {
                    _rowsOfPage = LIMIT_ROWSOFPAGE;
                }
            }
            else
            {
                _rowsOfPage = 0;
                _colsOfPage = 0;
                _buttonNum = 0;
                return;
            }


            if (pitchH > 0)
            {
                // Same rule across: with width 798, tile width 150 and gap 10, the pitch is 160
                // and (808)/160 gives 5 columns, for 10 tiles.
                _colsOfPage = (this.Width + Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutH) / pitchH;
            }
            else
            {
                _rowsOfPage = 0;
                _colsOfPage = 0;
                _buttonNum = 0;
                return;
            }
           

            _buttonNum = _rowsOfPage * _colsOfPage;

        }

        private void DesignLayoutSelector_Resize(object sender, EventArgs e)
        {
            //boxの数が足りなかったとき、不要になったboxを削除する
            UpdateButtons();
        }

        /// <summary>
        /// Places the first _buttonNum tiles. UpdateButtons has already made the list exactly that
        /// long.
        /// </summary>
        private void LayoutButtons()
        {
            // An empty grid leaves the tiles untouched and avoids dividing by zero columns below.
            if (_buttonNum <= 0 || _rowsOfPage <= 0 || _colsOfPage <= 0)
            {
                return;
            }

            int pitchV; // ボタンの上辺から次のボタンの上辺までのピッチ
            int pitchH; // ボタンの左辺から次のボタンの左辺までのピッチ
            int topExceptMargin; // ボックスが右の列に描かれる場合、上のエリアの高さ。ボックスが下に描かれる場合、左のエリアの幅。
            int leftExceptMargin;
            SoundRadioButton soundRadioButton;
            Size size = Setting.DesignLayoutSelectorSetting.Default.size_DesignLayout;

            pitchV = Setting.DesignLayoutSelectorSetting.Default.size_DesignLayout.Height + Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutV;
            pitchH = size.Width + Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutH;

            // Centres the grid, whose total span omits the trailing gap. For the example above,
            // 5*160-10 = 790 and (798-790)/2 = 4 px left margin; vertically, 2*210-10 = 410 and
            // (524-410)/2 = 57.
            leftExceptMargin = (this.Width - (pitchH * _colsOfPage - Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutH)) / 2;
            topExceptMargin = (this.Height - (pitchV * _rowsOfPage - Setting.DesignLayoutSelectorSetting.Default.space_DesignLayoutV)) / 2;

            int col = 0, over = 0;
            for (int i = 0; i < _buttonNum; ++i)
            {
                soundRadioButton = _soundRadioButtonList[i];
                // Fills the grid row by row: index 7 with 5 columns lands at column 2 of row 1.
                col = i % _colsOfPage;
                over = i / _colsOfPage;
                soundRadioButton.Left = leftExceptMargin + (col * pitchH);
                soundRadioButton.Top = topExceptMargin + (over * pitchV);
            }
        }

        /// <summary>
        /// Disposes the designer container if one exists, then the base control, which raises
        /// Disposed.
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
        /// Designer-style setup; it subscribes Disposed so that the tile and image cleanup runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "DesignLayoutSelector";
            this.Size = new System.Drawing.Size(798, 524);
            this.Disposed += new System.EventHandler(this.DesignLayoutSelector_Disposed);
            this.ResumeLayout(false);
        }

    }
}
