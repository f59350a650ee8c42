/*
 * Shows a full-screen popup where the user picks a layout pattern for one album page. Setting
 * CurrentPage rebuilds the candidate list, first from the page's own layout list and then, for
 * inside pages only, from the template controller. It then loads every candidate's button image
 * into a dictionary keyed by button file path. The selector control is given the same list
 * instance in the constructor. Its Update event maps each visible slot to a list entry, Paint
 * draws that entry's image, and Checked records the chosen path. Callers then read
 * SelectedLayoutFilePath and IsChangedLayout, and images are released when the Disposed event
 * fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using YearAlbum.Model;

using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

using System.IO;
using System.Drawing;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;






namespace YearAlbum.View
{
    /// <summary>
    /// 002B20 レイアウトパターン選択（テンプレート選択画面）画面
    /// </summary>
    public class Popup0805 : AlroBexPopupFullScreenBase
	{

        /// <summary>
        /// Per-slot data stored in a radio button's Tag; a null Tag marks an empty slot with no
        /// layout behind it.
        /// </summary>
        private class LayoutRadioButtonData
        {
            public Image ButtonImage { get; set; }
            public string LayoutFilePath { get; set; }
        } //LayoutRadioButtonData

        //--------------------------------------------------------------------------
        //共通
        //--------------------------------------------------------------------------

        #region カテゴリ：メンバー変数（フィールド）

        //
        //-- フィールド --------------------------------------------------------------
        //

        private Dictionary<string, Image> _layoutImageList;
        /// <summary>
        /// Fallback image drawn for empty slots or entries without an image; loaded once in the
        /// constructor and released in OnDisposed.
        /// </summary>
        private Image _noLayoutButtonImage;
        /// <summary>
        /// Starts as the current page's own file path, so the page's existing layout shows as
        /// checked until the user picks another.
        /// </summary>
        private string _selectedLayoutFilePath;
        private Page _currentPage;
        /// <summary>
        /// Becomes true when a checked button carries a path different from the current selection;
        /// nothing in this class sets it back to false.
        /// </summary>
        private bool _isChangedLayout;
        /// <summary>
        /// The one list instance handed to the selector in the constructor; it is cleared and
        /// refilled in place, never reassigned.
        /// </summary>
        private List<LayoutChange> _layoutChangeList = new List<LayoutChange>();

        #endregion

        #region カテゴリ：コンストラクタ・デストラクタ

        //
        //-- コンストラクタ --------------------------------------------------------------
        //

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Popup0805()
        {
            InitializeComponent();

            // The layout selector reaches into the footer area, so the footer and its OK button are
            // brought back on top, as in Popup0803.
            this.picPopupFooter.BringToFront();

            this.Button = ButtonType.RadioButton;
            // Loaded before the selector handlers are attached, so Paint always has a fallback
            // image to draw; a missing file makes the constructor throw.
            _noLayoutButtonImage = Image.FromFile(Popup0805Setting.Default.pic_RadioBtn_NoLauout_ImagePath);

            //イベントを追加
            this.Disposed += OnDisposed;

            // The list is still empty here; entries appear only after CurrentPage is set and
            // LoadLayoutImageList fills this same instance.
            this.multiPageSelector.Initialize(_layoutChangeList, 0);

            this.multiPageSelector.SoundRadioButtonUpdate += multiPageSelector_SoundRadioButtonUpdate;
            this.multiPageSelector.SoundRadioButtonPaint += multiPageSelector_SoundRadioButtonPaint;
            this.multiPageSelector.SoundRadioButtonChecked += multiPageSelector_SoundRadioButtonChecked;
        } //Popup0805


        /// <summary>
        /// アクティベートイベント
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            this.PopupTitleNamePicPath = Popup0805Setting.Default.pic_TxtTitle_ImagePath;
            this.PopupTitleNamePicSize = Popup0805Setting.Default.pic_TxtTitle_Size;
        } //Activate

        /// <summary>
        /// 画面が破棄される直前
        /// </summary>
        void OnDisposed(object sender, EventArgs e)
        {
            // Images are released here rather than in Dispose(bool), which only handles the
            // designer components.
            if (_noLayoutButtonImage != null)
            {
                _noLayoutButtonImage.Dispose();
                _noLayoutButtonImage = null;
            }

            // The dictionary stays null until a page with at least one layout candidate has been
            // loaded.
            if (_layoutImageList != null)
            {
                foreach (var image in _layoutImageList.Values)
                {
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
                _layoutImageList.Clear();
                _layoutImageList = null;
            }
        } //OnDisposed

        #endregion

        #region カテゴリ：other

        //
        //-- other --------------------------------------------------------------
        //

        #region プロパティ

        /// <summary>
        /// 画面ID取得
        /// </summary>
        public override string ScreenID
        {
            get { return ("0805"); }
        } //ScreenID

        /// <summary>
        /// 現在のページ
        /// </summary>
        public Page CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                // Setting a page resets the selection to that page's path and reloads all
                // candidates; setting null clears the list and the selection.
                _selectedLayoutFilePath = (_currentPage != null) ? _currentPage.FilePath : null;
                // A load failure surfaces from this setter as a ServiceAppException.
                this.LoadLayoutImageList();
            }
        }

        /// <summary>
        /// 選択されたレイアウトファイルパス
        /// </summary>
        public string SelectedLayoutFilePath
        {
            // Still returns the page's original path if the user never checked a different button.
            get { return _selectedLayoutFilePath; }
        }

        public bool IsChangedLayout
        {
            get { return _isChangedLayout; }
            private set { _isChangedLayout = value; }
        }

        #endregion

        #region 画面イベント

        /// <summary>
        /// (SoundRadioButton)リストの更新があったときの処理
        /// </summary>
        private void multiPageSelector_SoundRadioButtonUpdate(SoundRadioButton sender, MultiPageDesignLayoutSelector.SoundRadioButtonEventArgs e)
        {
            List<LayoutChange> lst = _layoutChangeList;
            int lstCount = (lst != null) ? lst.Count : 0;
            bool isChecked = false;
            bool isEnabled;

            LayoutRadioButtonData button = null;

            // Converts a visible slot into a list position, e.g. PageStartIndex 8 plus
            // RadioButtonIndex 2 gives entry 10; with only 10 entries that slot gets no layout and
            // is disabled.
            int nextIndex = this.multiPageSelector.PageStartIndex + e.RadioButtonIndex;
            LayoutChange layout = (nextIndex < lstCount) ? lst[nextIndex] : null;
            if (layout != null)
            {
                button = new LayoutRadioButtonData();
                button.LayoutFilePath = layout.FilePath;
                // The indexer throws if the key is absent; keys come from the same list in
                // LoadLayoutImageList, so every loaded entry has one.
                button.ButtonImage = _layoutImageList[layout.ButtonFilePath];

                // Compared case-insensitively, so "A.xml" and "a.xml" both show the page's current
                // layout as checked.
                if (String.Equals(layout.FilePath, _selectedLayoutFilePath, StringComparison.OrdinalIgnoreCase) == true)
                {
                    isChecked = true;
                }

                isEnabled = true;
            }
            else
            {
                isEnabled = false;
            }

            // Paint reads this Tag, so an empty slot's null Tag makes it draw the fallback image.
            sender.Tag = button;
            sender.Checked = isChecked;
            sender.Enabled = isEnabled;
        } //multiPageSelector_SoundRadioButtonUpdate

        /// <summary>
        /// (SoundRadioButton)描画時の処理
        /// </summary>
        private void multiPageSelector_SoundRadioButtonPaint(SoundRadioButton sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            LayoutRadioButtonData button = sender.Tag as LayoutRadioButtonData;
            Image buttonImage = (button != null && button.ButtonImage != null) ? button.ButtonImage : _noLayoutButtonImage;

            // Despite its name this is the destination rectangle, centred in the clip area, e.g.
            // width 200 and image 160 gives x = 20; an image larger than the area gets a negative
            // offset and is cut on both sides.
            Rectangle sourceRect = new Rectangle((e.ClipRectangle.Width - buttonImage.Width) / 2, (e.ClipRectangle.Height - buttonImage.Height) / 2, buttonImage.Width, buttonImage.Height);
            gra.DrawImage(buttonImage, sourceRect, 0, 0, buttonImage.Width, buttonImage.Height, GraphicsUnit.Pixel);

            // The layout file name is overlaid only when the config flag is on and the slot holds
            // a real layout.
            if (YearAlbum.Model.ServiceData.GetInstance().Config.ShowLayoutPageInfo == true && button != null)
            {
                using (Brush fontfcolor = new SolidBrush(Color.Black))
                using (Font fontf = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 8)))
                {
                    Point dispPos = new Point(e.ClipRectangle.Left, e.ClipRectangle.Top);
                    gra.DrawString(Path.GetFileName(button.LayoutFilePath), fontf, fontfcolor, dispPos);
                }
            }
        } //multiPageSelector_SoundRadioButtonPaint

        /// <summary>
        /// (SoundRadioButton)Checked状態のタイミングの処理
        /// </summary>
        private void multiPageSelector_SoundRadioButtonChecked(SoundRadioButton sender, MultiPageDesignLayoutSelector.SoundRadioButtonEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1080_001);
            try
            {
                //Checked状態でないと対象外
                if (sender.Checked == false)
                {
                    // Unchecking also raises this event; only the newly checked button may change
                    // the selection.
                    return;
                }

                //ページ管理データをセット
                LayoutRadioButtonData button = sender.Tag as LayoutRadioButtonData;
                if (button != null)
                {
                    // This comparison is ordinal and case-sensitive, so a path differing only in
                    // case counts as a change.
                    if (_selectedLayoutFilePath != button.LayoutFilePath)
                    {
                        this.IsChangedLayout = true;
                    }

                    // An empty slot, whose Tag is null, leaves the current selection untouched.
                    _selectedLayoutFilePath = button.LayoutFilePath;
                }

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1080_002);
            }
        } //multiPageSelector_SoundRadioButtonChecked

        #endregion

        #region privateメソッド

        /// <summary>
        /// レイアウトパターン用の画像ファイルをメモリに読み込む
        /// </summary>
        private void LoadLayoutImageList()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1081_001);
            try
            {
                // Cleared first so that a null page leaves the selector with an empty list.
                _layoutChangeList.Clear();

                if (_currentPage == null)
                {
                    return;
                }

                // Page-file entries are added before template entries, so when both share a
                // FilePath the page's own entry is the one kept.
                this.CreateLayoutListFromPageFile();

                if (_currentPage.Type == PageType.InsidePage)
                {
                    this.CreateLayoutListFromDLL();
                }

                // With no candidates the image dictionary is not rebuilt.
                if (_layoutChangeList == null || _layoutChangeList.Count == 0)
                {
                    return;
                }

                // Keys are ButtonFilePath while de-duplication is by FilePath; two entries sharing
                // a button image make ToDictionary throw, which the handler below reports as
                // EC016.
                _layoutImageList = _layoutChangeList.ToDictionary(layout => layout.ButtonFilePath, layout => Image.FromFile(layout.ButtonFilePath));
            }
            catch (ServiceAppException)
            {
                // Exceptions already of the service type pass through unchanged so they are not
                // wrapped twice; all others are logged and wrapped as EC016.
                throw;
            }
            catch (Exception ex)
            {
                string message = "LoadLayoutImageList is failed.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.EC016, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1081_002);
            }
        } //LoadLayoutImageList

        /// <summary>
        /// レイアウトパターン用のファイルパスの一覧をDLLから取得する
        /// </summary>
        private void CreateLayoutListFromDLL()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1082_001);
            try
            {
                int imageUnitCount_Virtical = 0;
                int imageUnitCount_Holizontal = 0;

                // Both counts start at 0 and are filled through ref from the current page's
                // images, then used to pick matching layouts.
                ControllerContainer.Instance().PhotoBookController.CountImageDirection(
                    _currentPage, 
                    ref imageUnitCount_Virtical,
                    ref imageUnitCount_Holizontal);

                // Candidates depend on the page type, the two image counts and the page list of
                // the currently selected template.
                List<LayoutChange> lst = ControllerContainer.Instance().TemplateController.CreateLayoutChangeList(
                    _currentPage.Type, 
                    imageUnitCount_Virtical, 
                    imageUnitCount_Holizontal, 
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate.PageList);

                if (lst != null)
                {
                    //検索結果を格納（重複したファイルパスは除外する）
                    foreach (var layout in lst)
                    {
                        // A linear, case-sensitive scan skips any path already in the list,
                        // including paths taken from the page file; a null FilePath here throws
                        // and is wrapped as EC016.
                        if (_layoutChangeList.Count(x => x.FilePath.Equals(layout.FilePath)) == 0)
                        {
                            _layoutChangeList.Add(layout);
                        }
                    }
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, "Layout list count(Search results): [null]");
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string message = "CreateLayoutListFromDLL is failed.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.EC016, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1082_002);
            }
        } //CreateLayoutListFromDLL

        /// <summary>
        /// レイアウトパターン用のファイルパスの一覧をページファイルから取得する
        /// </summary>
        private void CreateLayoutListFromPageFile()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1083_001);
            try
            {
                // The page's stored list of alternative layouts; null means it has none, and the
                // method adds nothing.
                List<LayoutChange> lst = _currentPage.LayoutCangeList;
                if (lst != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("Layout list count(in Page file): [{0}]", lst.Count));
                }

                if (lst == null)
                {
                    return;
                }

                //ファイルデータ取得
                foreach (var layout in lst)
                {
                    // Duplicates inside the page's own list are logged and skipped, keeping the
                    // first occurrence.
                    if (_layoutChangeList.Count(x => x.FilePath.Equals(layout.FilePath)) == 0)
                    {
                        _layoutChangeList.Add(layout);
                        LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("Added file path: [{0}]", layout.FilePath));
                    }
                    else
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Info, String.Format("Overlapped add layout file: [{0}]", layout.FilePath));
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string message = "CreateLayoutListFromPageFile is failed.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.EC016, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.M1083_002);
            }
        } //CreateLayoutListFromPageFile

        #endregion

        #endregion

        #region Component Designer generated code


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here; the layout images are handled by
            // OnDisposed through the Disposed event.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Paged radio-button selector whose Update, Paint and Checked events drive this screen.
        /// </summary>
        private MultiPageDesignLayoutSelector multiPageSelector;
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.multiPageSelector = new MultiPageDesignLayoutSelector();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPopupTitleName
            // 
            this.picPopupTitleName.Location = new System.Drawing.Point(0, 0);
            this.picPopupTitleName.Size = new System.Drawing.Size(1008, 42);
            // 
            // picPopupTitleLine
            // 
            this.picPopupTitleLine.Location = new System.Drawing.Point(0, 42);
            this.picPopupTitleLine.Size = new System.Drawing.Size(1008, 10);
            // 
            // btnSingleMiddle
            // 
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // multiPageSelector
            // 
            this.multiPageSelector.Anchor = Popup0805Setting.Default.pic_RadioBtnDesignContainer_Anchor;
            this.multiPageSelector.BackColor = System.Drawing.Color.Transparent;
            this.multiPageSelector.Location = Popup0805Setting.Default.pic_RadioBtnDesignContainer_Location;
            this.multiPageSelector.Margin = new System.Windows.Forms.Padding(0);
            this.multiPageSelector.Name = "multiPageSelector";
            this.multiPageSelector.ShowSelectedIcon = true;
            this.multiPageSelector.Size = new System.Drawing.Size(928, 618);
            this.multiPageSelector.TabIndex = 11;
            // 
            // Popup0805
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.multiPageSelector);
            this.Location = new System.Drawing.Point(8, 14);
            this.Name = "Popup0805";
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.multiPageSelector, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
