/*
 * Shows a borderless, partly see-through popup form that holds an owner-drawn number list and a
 * custom scrollbar, and serves as a dropdown for picking a NumberItem. Callers fill it with
 * AddItems, set SelectedItem and show it; OnLoad then puts the scrollbar right of the background
 * image and scrolls the selected item to the top. Dragging the scrollbar moves the list's
 * TopIndex, and a click on the list hides the form and raises SelectChanged. When the list loses
 * focus, the form hides and runs LostFocusCallBack, unless the pointer is on the scrollbar or the
 * form has not been activated since it was last shown, which _isActivated tracks through
 * OnActivated and OnVisibleChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;
using System.Drawing;
using NorsaVex.Log;

namespace YearAlbum.View
{
    /// <summary>
    /// ドロップダウン リスト（番号） クラス
    /// </summary>
    internal sealed class NumberItemDropDown : FixedAutoScaleForm
    {
        #region フィールド
        /// <summary>
        /// リストボックス
        /// </summary>
        private NumberListBox _numberListBox = new NumberListBox();

        /// <summary>
        /// スクロールバー
        /// </summary>
        private CustomScrollbar _scrollBar = new CustomScrollbar();

        /// <summary>
        /// Whether the list has been activated since it was last shown.
        /// </summary>
        private bool _isActivated;
        #endregion

        /// <summary>
        /// マウスイベント（リストクリック）
        /// </summary>
        internal event EventHandler SelectChanged;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pulldownBackImage">背景の画像</param>
        /// <param name="pulldownAreaSize">ドロップダウンエリアのサイズ</param>
        internal NumberItemDropDown(string pulldownBackImage, Size pulldownAreaSize)
        {
            #region - レイアウト	-
            #region コントロールの配置
            this.SuspendLayout();
            #endregion

            #region 画面のスタイルを設定
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            // The form starts hidden; the owner decides when to show it and where to place it,
            // since StartPosition is Manual.
            this.Visible = false;
            #endregion

            // 画像を設定し、サイズを合わせる
            this.BackgroundImageLayout = ImageLayout.None;
            // Image.FromFile throws if the file is missing or is not an image, so construction
            // fails on a bad path.
            this.BackgroundImage = Image.FromFile(pulldownBackImage);
            this.Size = pulldownAreaSize;
            this.ClientSize = pulldownAreaSize;

            // ドロップダウンエリア背景透過
            // (画像を使っているので、まとめて透過)
            this.BackColor = Color.FromArgb(200, 200, 200);
            // TransparencyKey equals BackColor, so every pixel left in that colour becomes
            // see-through, and the background image alone gives the dropdown its visible shape.
            this.TransparencyKey = Color.FromArgb(200, 200, 200);

            #region スクロールバーの設定
            this._scrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this._scrollBar.IsSimpleMode = false;
            this._scrollBar.LargeChange = PageScreen0301Setting.Default.NIP_LargeChange;
            this._scrollBar.Minimum = 0;
            this._scrollBar.MinimumSize = PageScreen0301Setting.Default.NIP_ScrollBar_Size;
            this._scrollBar.Name = "scrollBar";
            this._scrollBar.Size = PageScreen0301Setting.Default.NIP_ScrollBar_Size;
            this._scrollBar.SmallChange = 1;
            // This is the only link from the scrollbar to the list: scrolling changes TopIndex in
            // ScorllBar_Scroll, but scrolling the list itself does not move the scrollbar.
            this._scrollBar.Scroll = new CustomScrollbar.ScrollDelegate(this.ScorllBar_Scroll);
            this._scrollBar.TabIndex = 0;
            // Maximum is set later by AddItems, to the item count.
            this._scrollBar.Value = 0;
            this._scrollBar.BackColor = Color.Transparent;
            #endregion

            #region リストボックスの設定
            this._numberListBox.BackColor = Color.Transparent;
            this._numberListBox.BorderStyle = BorderStyle.None;
            this._numberListBox.DrawMode = DrawMode.OwnerDrawFixed;
            // OwnerDrawFixed means every row has this height, which the scrollbar's one-step
            // SmallChange assumes, since one step is one row.
            this._numberListBox.ItemHeight = PageScreen0301Setting.Default.NIP_Pulldown_OneItem_Height;
            this._numberListBox.Margin = new Padding(0);
            this._numberListBox.Click += new EventHandler(this.NumberListBox_Click);
            this._numberListBox.LostFocus += new EventHandler(this.NumberListBox_LostFocus);

            // サイズを設定
            this._numberListBox.Width = this.BackgroundImage.Width;
            Size tempSize = pulldownAreaSize;
            tempSize.Width -= this._scrollBar.Width;
            // The list fills the dropdown area except a strip on the right for the scrollbar; an
            // area 200 wide with a 20-wide scrollbar leaves a list 180 wide.
            this._numberListBox.Size = tempSize;
            #endregion


            #region コントロールの配置
            this.Controls.Add(this._numberListBox);
            this.Controls.Add(this._scrollBar);

            // Passing false skips an immediate layout pass; the scrollbar's real position is set
            // later in OnLoad.
            this.ResumeLayout(false);
            #endregion
            #endregion
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// 選択項目
        /// </summary>
        internal NumberItem SelectedItem
        {
            get
            {
                return (NumberItem)this._numberListBox.SelectedItem;
            }
            set
            {
                // The form exposes the list's selection as its own, so the owner reads and writes
                // the choice here.
                this._numberListBox.SelectedItem = value;
                // This keeps the scrollbar thumb on the selected item's index; IndexOf gives -1
                // when the item is not in the list.
                this._scrollBar.Value = this._numberListBox.Items.IndexOf(this._numberListBox.SelectedItem);
            }
        }

        /// <summary>
        /// フォーカスが外れた時の遷移先
        /// </summary>
        internal Action LostFocusCallBack
        {
            get;
            set;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 項目の追加
        /// </summary>
        /// <param name="items">项目</param>
        internal void AddItems(List<NumberItem> items)
        {
            // Items are appended, so a second call adds to the earlier items rather than replacing
            // them.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);

            try
            {
                // 項目を追加する
                this._numberListBox.Items.AddRange(items.ToArray());
                // スクロールバーの最大値を更新する
                this._scrollBar.Maximum = this._numberListBox.Items.Count;
            }
            finally
            {
                // The scrollbar range is the item count: after 12 items, Maximum is 12.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }
        
        /// <summary>
        /// 項目の取得
        /// </summary>
        /// <param name="value">項目番号</param>
        /// <returns>項目</returns>
        internal NumberItem GetItem(int value)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);

            try
            {
                // This is a linear search that returns the first item whose Value matches.
                // Duplicate values therefore resolve to the earliest one, and null means no match.
                // The cast assumes every entry is a NumberItem.
                foreach (object obj in this._numberListBox.Items)
                {
                    NumberItem item = (NumberItem)obj;

                    // 項目判定
                    if (item.Value == value)
                    {
                        return item;
                    }
                }

                return null;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }
        /// <summary>
        /// 先頭の要素を表示する
        /// </summary>
        internal void SetTopIndex()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // This scrolls the list so the selected item is the top visible row, then syncs
                // the scrollbar to that row, so both agree when the form opens.
                this._numberListBox.TopIndex = this._numberListBox.Items.IndexOf(this._numberListBox.SelectedItem);
                this._scrollBar.Value = this._numberListBox.TopIndex;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// リスト クリック時に非活性のイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void NumberListBox_LostFocus(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // Under Mono + openbox the window manager activates a shown list only after the list
                // has the focus, and the focus events of that activation (and of the click that opened
                // it) take the focus from the list for a moment: a list not yet activated stays open.
                if (!this._isActivated)
                {
                    // Focus changes during that activation would otherwise hide the list at once,
                    // before the user could use it.
                    return;
                }

                // The mouse position at the moment focus moved, in form coordinates, tells whether
                // the user pressed the scrollbar, which takes focus from the list.
                Point locationMouse = PointToClient(Control.MousePosition);

                // スクロールバー取得
                Rectangle scrollarbar = new Rectangle(this._scrollBar.Location, this._scrollBar.Size);

                // 選択したマウス位置がスクロールバー上だったか
                bool selectScrollbar = scrollarbar.Contains(locationMouse);

                // スクロールバーをクリックした場合
                if (selectScrollbar)
                {
                    // フォーカスを再度設定
                    this._numberListBox.Focus();
                    // Focus goes back to the list so the dropdown stays open while the user drags
                    // the scrollbar; the next real focus loss is checked again here.
                    return;
                }

                // alertダイアログ等にフォーカスを設定した場合以外
                this.Hide();

                // FLXFD001設定
                if (this.LostFocusCallBack != null)
                {
                    // Hiding first means the callback runs after the dropdown has gone; hiding
                    // also clears _isActivated through OnVisibleChanged.
                    this.LostFocusCallBack();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// スクロールバーを動かすと動くイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void ScorllBar_Scroll(object sender, ScrollEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // EndScroll marks the end of a drag, so it is ignored.
                if (e.Type == ScrollEventType.EndScroll)
                {
                    return;
                }

                // 差分を判定
                int diff = e.NewValue - e.OldValue;
                // A move of zero rows needs no list update.
                if (diff == 0)
                {
                    return;
                }

                // スクロール値を、トップインデックスにセット
                this._numberListBox.TopIndex = e.NewValue;

                // リストを再描画
                this._numberListBox.Invalidate();
            }
            finally
            {
                // The list is invalidated after TopIndex changes so the owner-drawn rows repaint
                // at once over the see-through background.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// リストクリックイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void NumberListBox_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // The dropdown closes on any click on the list; the list updates its selection on
                // its own before Click fires, so subscribers read it through SelectedItem.
                this.Hide();

                // 選択値が変更されたことを通知
                if (this.SelectChanged != null)
                {
                    // The event is raised with null arguments, so handlers must get the choice
                    // from SelectedItem, not from the event data.
                    this.SelectChanged(this, null);
                }
                // 以下の事象有り
                // [症状]		ドロップダウンエリアがちらつく
                // [原因]		_numberListBoxの描画だと、フォームの背景を透過できていないため
                // [対策]		描画し直す
                this.Invalidate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// 表示イベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // OnLoad runs once, before the form is first shown, so the work below is not
                // repeated on later shows.
                base.OnLoad(e);

                // フォーム描画をスムーズにする
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                // スクロールバーの移動
                this._scrollBar.Location = new Point(this.BackgroundImage.Width, 0);
                // The scrollbar is placed where the background image ends, not at the list's right
                // edge set in the constructor.
                this._scrollBar.ChangeWidth4SpecifiedPeriod();
                // This scrolls the item chosen before the first show into view.
                this.SetTopIndex();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// アクティブ化イベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // This flag opens LostFocus handling; until the form has been activated, focus losses
            // are ignored.
            this._isActivated = true;
        }

        /// <summary>
        /// 表示状態変更イベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // A hidden list is activated anew each time it is shown.
            if (!this.Visible)
            {
                // The flag is cleared only when the form is hidden, so the next show waits for a
                // fresh activation before focus loss can close it.
                this._isActivated = false;
            }
        }

        /// <summary>
        /// 再描画
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // 背景の描画
            if (this.BackgroundImage != null)
            {
                // The image is drawn once at its own size from the top-left corner; areas outside
                // it keep BackColor and so fall under TransparencyKey.
                e.Graphics.DrawImage(this.BackgroundImage, 0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height);
            }
        }
        #endregion
    }
}
