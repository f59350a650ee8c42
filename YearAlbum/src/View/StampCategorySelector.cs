/*
 * Shows a row of category radio buttons between a previous and a next arrow button and reports
 * which category the user picks. AddRange must run first: it rejects empty or duplicate name lists
 * and builds one button per name, in list order, without placing them on the control.
 * ShowStampCategoryItems then works out how many buttons fit, shows only the window starting at
 * startPoint, checks the selected one and enables the arrows. SetSelectedStampCategory and both
 * arrow handlers go through it. Checking a button raises OnSelectedStampCategory with its name,
 * and each caption is drawn from the button's Tag.
 */
using NorsaVex.Log;
using ServiceApp.Common.CustomUserControl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using System.Drawing;

namespace YearAlbum.View.SubPopup
{
    internal partial class StampCategorySelector : ServiceApp.Common.CustomUserControl.ServiceCommonControlBase
    {
        #region Field
        /// <summary>
        /// Width of one category slot, used to count how many buttons fit between the arrows. At
        /// the designer size this is (571 - 68 - 68) / 119 = 3 slots.
        /// </summary>
        private int StampButtonWith = 119;
        /// <summary>
        /// Vertical offset of every category button below the top of prev_sBtn.
        /// </summary>
        private int HorizenDiff = 8;
        /// <summary>
        /// Buttonのフォントカラー
        /// </summary>
        private Color FontColor = Color.FromArgb(51, 51, 51);
        /// <summary>
        /// Buttonのフォント
        /// </summary>
        private Font font = TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular));
        /// <summary>
        /// フォントの描画サイズ
        /// </summary>
        private SizeF sizef = new SizeF(0, 0);

        /// <summary>
        /// スタンプカテゴリ名の配列
        /// </summary>
        private List<string> stampCategoryItemList;

        /// <summary>
        /// 現在表示されているスタンプカテゴリボタンリスト
        /// </summary>
        private List<SoundRadioButton> _currentStampButtonList;

        /// <summary>
        /// 表示されているスタンプカテゴリリストの表示範囲開始位置
        /// </summary>
        private int startPoint = 0;

        /// <summary>
        /// 選択されてるスタンプアイテムのインデックス
        /// </summary>
        private int selectedItem = 0;

        /// <summary>
        /// 背景塗りつぶし用フィールド
        /// </summary>
        private SolidBrush solidBrush;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StampCategorySelector()
        {
            // コンポーネントの初期化
            InitializeComponent();
            // サウンドボタンの初期化
            ViewController.InitializeSoundButton(prev_sBtn);
            // サウンドボタンの初期化
            ViewController.InitializeSoundButton(next_sBtn);
        }

        #region Event
        /// <summary>
        /// スタンプカテゴリが選択された時に呼ばれるデリゲート
        /// </summary>
        /// <param name="categoryID"></param>
        internal delegate void StampCategoryEventHandler(string categoryID);

        /// <summary>
        /// スタンプカテゴリが選択された時に呼ばれるイベント
        /// </summary>
        internal event StampCategoryEventHandler OnSelectedStampCategory;
 
        #endregion

        #region Override
        /// <summary>
        /// 破棄
        /// </summary>
        /// <param name="disposing">マネージリソースか否か</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The same font object is given to every category button in AddRange. It is disposed
            // here along with the control, and the field is cleared.
            if (disposing && font != null)
            {
                font.Dispose();
                font = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Method
        /// <summary>
        /// スタンプカテゴリ名の配列を指定位置から取得します
        /// </summary>
        /// <param name="showStartPoint">表示開始位置</param>
        /// <param name="seletedIndex">選択されてるインデックス</param>
        private void ShowStampCategoryItems(int showStartPoint, int seletedIndex)
        {
            // スタンプカテゴリラジオボタンの幅を算出
            int diffWidth = this.Width - prev_sBtn.Width - next_sBtn.Width;
            // Integer division drops a partial slot, so 435 pixels gives 3 visible buttons, not
            // 3.65.
            int itemWith = diffWidth / StampButtonWith;
            // 表示開始位置を保存
            startPoint = showStartPoint;
            // 選択されてるスタンプアイテムのインデックスを保存
            selectedItem = seletedIndex;

            // ==============================UI============================
            // ==============================UI============================
            this.SuspendLayout();

            // 全部表示できてる場合、左右とも処理しないに設定
            if (stampCategoryItemList.Count <= itemWith)
            {
                // All categories fit in the window, so neither arrow has anywhere to scroll.
                prev_sBtn.Enabled = false;
                next_sBtn.Enabled = false;
            }
            else
            {
                // 終了位置の判定にて、右ボタンの処理を切り替える
                if ((startPoint + itemWith) >= stampCategoryItemList.Count)
                {
                    // The window already reaches the last category. Example: 5 items, 3 slots and
                    // startPoint 2 give 2 + 3 >= 5.
                    next_sBtn.Enabled = false;
                }
                else
                {
                    next_sBtn.Enabled = true;
                }

                // 開始位置の判定にて、左ボタンの処理を切り替える
                if (startPoint == 0)
                {
                    // The window starts at the first category, so there is nothing before it.
                    prev_sBtn.Enabled = false;
                }
                else
                {
                    prev_sBtn.Enabled = true;
                }
            }

            // 描画位置で以下の処理
            // 一時画像リストを作る
            int i = 0;
            List<SoundRadioButton> tempRadioButtonList = new List<SoundRadioButton>();
            // Every button is removed from Controls, including the visible ones, which are added
            // back below in window order. _currentStampButtonList index i matches category index i
            // because AddRange builds both lists in the same order.
            foreach (SoundRadioButton radioButton in _currentStampButtonList)
            {
                // The window is startPoint through startPoint + itemWith - 1. For example,
                // startPoint 2 with 3 slots keeps buttons 2, 3 and 4.
                if (i >= startPoint && i <= startPoint + itemWith - 1)
                {
                    if (selectedItem == i)
                    {
                        // Only buttons inside the window have Checked updated. Checking one can
                        // run sRadioBtn_CheckedChanged through the handler added in AddRange,
                        // which raises OnSelectedStampCategory. If selectedItem lies outside the
                        // window, no visible button is checked.
                        radioButton.Checked = true;
                    }
                    else
                    {
                        // 他の物は False
                        radioButton.Checked = false;
                    }
                    tempRadioButtonList.Add(radioButton);
                }
                // コントロール削除
                this.Controls.Remove(radioButton);
                i++;
            }

            // 画面を読み込む
            i = 0;
            // 現在の画像リストを更新
            foreach (SoundRadioButton radioButton in tempRadioButtonList)
            {
                // Buttons are laid side by side from the right edge of prev_sBtn, using each
                // button's own width rather than StampButtonWith.
                radioButton.Location = new Point(this.prev_sBtn.Location.X + this.prev_sBtn.Width
                        + radioButton.Size.Width * i, this.prev_sBtn.Location.Y + HorizenDiff);
                // コントロール追加
                this.Controls.Add(radioButton);
                i++;
            }

            // 処理終了
            this.ResumeLayout();
            // ==============================UI============================
            // ==============================UI============================
        }

        /// <summary>
        /// カテゴリアイテムの描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sRadioBtn_Paint(object sender, PaintEventArgs e)
        {

            // テキストを描く
            try
            {
                SoundRadioButton btn = sender as SoundRadioButton;
                if (btn != null)
                {
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // The caption comes from Tag, which AddRange sets to the category name, and
                    // the measured width is kept in the shared sizef field.
                    sizef = e.Graphics.MeasureString(btn.Tag.ToString(), btn.Font);
                    using (solidBrush = new SolidBrush(btn.ForeColor))
                    {
                        // The text is centred horizontally. Its top is the button's Location.Y,
                        // which is prev_sBtn's Y plus HorizenDiff (8 at the designer layout).
                        e.Graphics.DrawString(btn.Tag.ToString(), btn.Font, solidBrush, (btn.Width - sizef.Width) / 2, btn.Location.Y);
                    }
                    base.OnPaint(e);
                }
            }
            catch (ArgumentException ex)
            {
                // ArgumentException is logged before it is rethrown; other exceptions are rethrown
                // without logging.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG,
                    "There is a error when you painting button.(ArgumentException)");
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// スタンプカテゴリデータの一覧を初期化し、ラジオボタン押下時のイベントにバインドします。
        /// </summary>
        /// <param name="stampCategoryItem">スタンプカテゴリのデータの一覧</param>
        internal void  AddRange(List<string> stampCategoryItem)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.Begin);
            // An empty list is rejected with the same ArgumentNullException as a null one.
            if (stampCategoryItem == null || stampCategoryItem.Count == 0)
            {
                throw new ArgumentNullException("your stampCategoryItem is null error.");
            }
            List<string> tempList = new List<string>();
            // Duplicates are rejected before any state changes, so a failed call leaves the
            // previous list and buttons in place. Unique names also keep the name-to-index lookups
            // in sRadioBtn_CheckedChanged and SetSelectedStampCategory unambiguous.
            foreach (string itemName in stampCategoryItem)
            {
                if (!tempList.Contains(itemName))
                {
                    tempList.Add(itemName);
                }
                else
                {
                    throw new InvalidOperationException("a duplicate ItemName error. ItemName:" + itemName);
                }
            }
            // The caller's list object itself is kept, not a copy.
            this.stampCategoryItemList = stampCategoryItem;
            if (this._currentStampButtonList != null)
            {
                // Old buttons are only taken off the control before the new set replaces them.
                foreach (SoundRadioButton oldButton in this._currentStampButtonList)
                {
                    this.Controls.Remove(oldButton);
                }
            }
            // 描画位置で以下の処理
            {
                int i = 0;
                // スタンプカテゴリボタンを更新
                this._currentStampButtonList = new List<SoundRadioButton>(this.stampCategoryItemList.Count);
                foreach (string itemName in stampCategoryItem)
                {
                    SoundRadioButton btnCategory = new SoundRadioButton();

                    btnCategory.NonSelectiveBitmapFilePath = StampCategorySelectorSetting.Default.btn_ImagePath_n;
                    btnCategory.NonSelectiveDisableBitmapFilePath = StampCategorySelectorSetting.Default.btn_ImagePath_a;
                    btnCategory.NonSelectivePushBitmapFilePath = StampCategorySelectorSetting.Default.btn_ImagePath_c;
                    btnCategory.SelectedBitmapFilePath = StampCategorySelectorSetting.Default.btn_ImagePath_a;
                    btnCategory.SelectedDisableBitmapFilePath = StampCategorySelectorSetting.Default.btn_ImagePath_n;
                    btnCategory.SelectedPushBitmapFilePath = StampCategorySelectorSetting.Default.btn_ImagePath_a;
                    btnCategory.Font = this.font;
                    btnCategory.ForeColor = this.FontColor;
                    btnCategory.Tag = itemName;
                    btnCategory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    ViewController.InitializeSoundRadioButton(btnCategory);

                    // The button size is read from the unselected image file. The bitmap is opened
                    // only for its size and disposed right away.
                    using (Bitmap bmp = new Bitmap(btnCategory.NonSelectiveBitmapFilePath))
                    {
                        btnCategory.Size = bmp.Size;
                    }
                    btnCategory.Tag = itemName;

                    btnCategory.Paint += new PaintEventHandler(sRadioBtn_Paint);
                    btnCategory.CheckedChanged += new EventHandler(sRadioBtn_CheckedChanged);
                    // The button gets a position but is not added to Controls here. It appears
                    // only once ShowStampCategoryItems runs, for example through
                    // SetSelectedStampCategory.
                    btnCategory.Location = new Point(this.prev_sBtn.Location.X + this.prev_sBtn.Width
                        + btnCategory.Size.Width * i, this.prev_sBtn.Location.Y + HorizenDiff);
                    this._currentStampButtonList.Add(btnCategory);
                    i++;
                }

            }
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.End);
        }

        /// <summary>
        /// スタンプカテゴリラジオボタン押下時のイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">ラジオボタンの状態が変化したときに発行される値</param>
        private void sRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            SoundRadioButton btn = sender as SoundRadioButton;
            // Tag holds the category name assigned in AddRange.
            string tag = btn.Tag.ToString();
            // 選択した時
            if (btn.Checked)
            {
                // ==============================UI============================
                // ==============================UI============================

                int index = 0;
                // If the name is not found, selectedItem keeps its previous value.
                foreach (string itemName in this.stampCategoryItemList)
                {
                    if (tag.Equals(itemName))
                    {
                        selectedItem = index;
                        break;
                    }
                    index++;
                }

                // ==============================UI============================
                // ==============================UI============================

                // 外部へ
                if (this.OnSelectedStampCategory != null)
                {
                    // Subscribers receive the category name, not its index.
                    this.OnSelectedStampCategory(tag);
                }
            }
        }

        /// <summary>
        /// 表示するスタンプカテゴリを保存する
        /// </summary>
        /// <param name="categoryID">カテゴリID</param>
        internal void SetSelectedStampCategory(string categoryID)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.Begin);
            // The window always restarts at the first category, even when the chosen one lies
            // beyond it.
            int index = 0;

            // A missing or null categoryID leaves index equal to Count, so no visible button is
            // checked.
            foreach (string itemName in this.stampCategoryItemList)
            {
                if (itemName.Equals(categoryID))
                {
                    break;
                }
                index++;
            }

            // 描画を送る
            // スタンプカテゴリ名の配列を指定位置から取得
            this.ShowStampCategoryItems(0, index);

            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.End);
        }

        /// <summary>
        /// スクロールボタンを押して、次へ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void next_sBtn_Click(object sender, EventArgs e)
        {
            // 描画を送る
            // スタンプカテゴリ名の配列を指定位置から取得
            this.startPoint++;
            // The arrow is enabled only while startPoint + itemWith < Count, so startPoint cannot
            // pass Count - itemWith. Example: 5 items and 3 slots stop at startPoint 2.
            this.ShowStampCategoryItems(this.startPoint, this.selectedItem);
        }

        /// <summary>
        /// スクロールボタンを押して、前へ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void prev_sBtn_Click(object sender, EventArgs e)
        {
            // 描画を送る
            // スタンプカテゴリ名の配列を指定位置から取得
            this.startPoint--;
            // The arrow is disabled at startPoint 0, which keeps the start from going negative.
            this.ShowStampCategoryItems(this.startPoint, this.selectedItem);
        }
    }
}
