/*
 * Shows a horizontal, pageable strip of category radio buttons between a previous and a next
 * button, draws each button's face itself, and raises OnSelectedCategory with the chosen
 * category's ID. AddRange must run first: it stores the list, works out how many 140-pixel buttons
 * fit between the two arrows, and creates that many buttons, each tagged with its slot number.
 * _startPoint maps a slot to a list index (index = slot + _startPoint) and is shared by
 * SelectCategory, the arrow handlers, UpdateCategoryStatus, the paint handler and the checked
 * handler. _selectCategoryFlag lets a call from code raise the event even when the selected index
 * has not changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Exception;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 09/09 デザイン対応候補日選択グラフィックビュー
    /// </summary>
    internal class CandidateThumbnailCategorySelector : ServiceApp.Common.CustomUserControl.ServiceCommonControlBase
    {
        #region イベント

        /// <summary>
        /// カテゴリ選択時のイベント
        /// </summary>
        internal event CategorySelectEventHandler OnSelectedCategory;

        #endregion

        #region デリゲート

        /// <summary>
        /// カテゴリ選択時のイベントハンドラ
        /// </summary>
        /// <param name="categoryID">カテゴリID</param>
        internal delegate void CategorySelectEventHandler(int categoryID);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CandidateThumbnailCategorySelector()
            : base()
        {
            // The start entry is logged before the try so that the finally always writes the
            // matching end entry, even when loading an image file throws; most methods here use
            // the same pattern.
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // Creates prev_sBtn and next_sBtn and sets the control size from settings; it must
                // run before the two sound-button calls and before AddRange, which measures the
                // gap between these two buttons.
                this.InitializeComponent();

                //ボタンイベントハンドラの設定
                ViewController.InitializeSoundButton(this.prev_sBtn);
                ViewController.InitializeSoundButton(this.next_sBtn);

                //ブックマークアイコン画像生成
                this.selectiveBookMarkIconImage = new Bitmap(CandidateThumbnailCategorySelectorSetting.Default.BookMarkIconSelectiveImageFilePath);
                // The two bookmark images are drawn as loaded, while the four images below are
                // passed through MakeTransparent before use.
                this.NonSelectiveBookMarkIconImage = new Bitmap(CandidateThumbnailCategorySelectorSetting.Default.BookMarkIconNonSelectiveImageFilePath);

                //追加アイコン画像生成
                this.addImage = new Bitmap(CandidateThumbnailCategorySelectorSetting.Default.AddImageBitMapFilePath);
                this.addImage.MakeTransparent();

                //日付不明アイコン画像生成
                this.notDateImage = new Bitmap(CandidateThumbnailCategorySelectorSetting.Default.NotDateImageBitMapFilePath);
                this.notDateImage.MakeTransparent();

                //ページアイコン画像生成
                this.pageImage = new Bitmap(CandidateThumbnailCategorySelectorSetting.Default.PageImageBitMapFilePath);
                this.pageImage.MakeTransparent();

                //ハイフンアイコン画像生成
                this.hyphenImage = new Bitmap(CandidateThumbnailCategorySelectorSetting.Default.HyphenIconImageFilePath);
                this.hyphenImage.MakeTransparent();

                //フォント・ブラシ生成
                this._font = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 12, FontStyle.Regular));
                this._solidBrush = new SolidBrush(FONT_COLOR);

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        #endregion

        #region マネージドメソッド

        /// <summary>
        /// 範囲候補日追加処理
        /// </summary>
        /// <param name="candidateThumbnailCategoryList">カテゴリ候補リスト</param>
        public void AddRange(List<CandidateThumbnailCategory> candidateThumbnailCategoryList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                {
                    // A null or empty list throws, so the paging fields below always describe at
                    // least one category; the exception type is ArgumentNullException even for an
                    // empty list.
                    if (candidateThumbnailCategoryList == null || candidateThumbnailCategoryList.Count == 0)
                    {
                        //NotFoundの場合、エラーとする。
                        throw new ArgumentNullException("your candidateThumbnailCategoryList is null error.");
                    }

                    this._candidateCategoryList = candidateThumbnailCategoryList;
                    // Uses the control's current width, so the slot count is fixed at this call;
                    // e.g. prev_sBtn ending at x 60 and next_sBtn starting at x 760 gives 700 /
                    // 140 = 5 slots.
                    this._maxBtnCount = this.ShowCategoryCalculation();
                    // When there are fewer categories than slots, only as many buttons as there
                    // are categories are created.
                    this._showBtnCount = Math.Min(this._candidateCategoryList.Count, this._maxBtnCount);
                    this._categoryButtonList = new List<SoundRadioButton>(this._showBtnCount);
                    // Largest valid _startPoint that still leaves the last page full; e.g. 8
                    // categories and 5 buttons give 3, which shows indexes 3 to 7.
                    this._maxStartPoint = this._candidateCategoryList.Count - this._showBtnCount;


                    //カテゴリ候補を元に、選択ボタンを生成し離散配置を追加
                    for (int i = 0; i < this._showBtnCount; ++i)
                    {
                        // ラジオボタンで表示する
                        SoundRadioButton sRadioBtn = new SoundRadioButton();
                        sRadioBtn.SelectedBitmapFilePath = CandidateThumbnailCategorySelectorSetting.Default.plainBtnBaseSelectivePath;
                        // The selected and non-selected images are the same for the normal,
                        // disabled and pushed states, so a category button looks the same whether
                        // enabled, disabled or pressed.
                        sRadioBtn.SelectedDisableBitmapFilePath = CandidateThumbnailCategorySelectorSetting.Default.plainBtnBaseSelectivePath;
                        sRadioBtn.SelectedPushBitmapFilePath = CandidateThumbnailCategorySelectorSetting.Default.plainBtnBaseSelectivePath;
                        sRadioBtn.NonSelectiveBitmapFilePath = CandidateThumbnailCategorySelectorSetting.Default.plainBtnBtnNonSelectivePath;
                        sRadioBtn.NonSelectiveDisableBitmapFilePath = CandidateThumbnailCategorySelectorSetting.Default.plainBtnBtnNonSelectivePath;
                        sRadioBtn.NonSelectivePushBitmapFilePath = CandidateThumbnailCategorySelectorSetting.Default.plainBtnBtnNonSelectivePath;
                        ViewController.InitializeSoundRadioButton(sRadioBtn);
                        // The tag is the slot number, not a list index; the paint and checked
                        // handlers add _startPoint to it, so paging changes what a slot shows
                        // without recreating any button.
                        sRadioBtn.Tag = i;
                        sRadioBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        sRadioBtn.Size = new Size(BUTTON_WIDTH, 49);
                        //描画の独自処理
                        sRadioBtn.Paint += this.sRadioBtn_Paint;
                        // CheckedChanged is the only path by which clicking a category button
                        // reaches OnSelectedCategory.
                        sRadioBtn.CheckedChanged += this.sRadioBtn_CheckedChanged;
                        //配置はボタンの横サイズ毎に離散処理
                        sRadioBtn.Location = new Point(this.prev_sBtn.Location.X + this.prev_sBtn.Width + (sRadioBtn.Size.Width * i), BTN_Y_POINT);
                        this.Controls.Add(sRadioBtn);
                        // Buttons are kept in slot order, which UpdateCategoryStatus and
                        // UnSelectCategory rely on when they index this list by slot.
                        this._categoryButtonList.Add(sRadioBtn);
                    }

                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// ラジオボタンのイベント制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void sRadioBtn_CheckedChanged(Object sender, EventArgs e)
        {
            // Fires both for the button being checked and for the one being unchecked; only the
            // checked one goes further.
            SoundRadioButton sender2 = sender as SoundRadioButton;

            //ラジオボタン選択中だったら差分変化イベント起動
            if (sender2 != null && sender2.Checked)
            {
                //ラジオボタンのタグから、配置インデックスとカテゴリリストのインデックスを求める
                //ページング表示によっては、指す箇所が変わるため
                int viewTag = (int)sender2.Tag;
                // Converts the slot to a list index; e.g. slot 1 with _startPoint 2 is category
                // index 3.
                int i = viewTag + this._startPoint;
                // Paging re-checks the already selected category in a new slot, which maps back to
                // the same index and so raises nothing; the flag set by SelectCategory or
                // UnSelectCategory forces one event even when the index is unchanged.
                if (this._selectedCategoryIndex != i || this._selectCategoryFlag)
                {
                    this._selectedCategoryIndex = i;
                    if (this.OnSelectedCategory != null)
                    {
                        // The flag is cleared only when a handler is attached, so without
                        // subscribers the forced notification stays pending.
                        this.OnSelectedCategory(this._candidateCategoryList[this._selectedCategoryIndex].CategoryID);
                        this._selectCategoryFlag = false;
                    }
                }
            }
        }

        /// <summary>
        /// カテゴリ選択状態の更新処理
        /// </summary>
        private void UpdateCategoryStatus()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // prev is disabled on the first page; the prev click handler relies on this to
                // keep _startPoint from going below zero.
                if (this._startPoint == 0)
                {
                    this.prev_sBtn.Enabled = false;
                }
                else
                {
                    this.prev_sBtn.Enabled = true;
                }

                // next is disabled when the last slot shows the last category; e.g. _startPoint 3
                // plus 5 buttons equals 8 categories. This is what bounds the next click handler.
                if ((this._startPoint + this._showBtnCount) == this._candidateCategoryList.Count)
                {
                    this.next_sBtn.Enabled = false;
                }
                else
                {
                    this.next_sBtn.Enabled = true;
                }

                // All slots are cleared first, so after this method at most one is checked,
                // whichever slot was checked before paging.
                for (int i = 0; i < this._showBtnCount; i++)
                {
                    this._categoryButtonList[i].Checked = false;
                }

                //各配置ボタンと、カテゴリリストのインデックスから、選択ボタンを特定する
                int selectIndex = this._selectedCategoryIndex - this._startPoint;
                if (0 <= selectIndex && selectIndex < this._showBtnCount)
                {
                    // Checking raises CheckedChanged, which raises OnSelectedCategory only when
                    // the index changed or the force flag is set.
                    this._categoryButtonList[selectIndex].Checked = true;
                }

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// サムネイルの描画処理
        /// </summary>
        /// <param name="sender">ターゲット</param>
        /// <param name="e">システム既定</param>
        private void sRadioBtn_Paint(object sender, PaintEventArgs e)
        {
            SoundRadioButton sender2 = sender as SoundRadioButton;
            if (sender2 != null)
            {
                base.OnPaint(e);

                int viewTag = (int)sender2.Tag;
                // The category a slot draws depends on the current _startPoint, which is why the
                // arrow handlers repaint every button after paging.
                int i = viewTag + this._startPoint;

                // ID 999 draws only the add image and ID 9999 only the not-date image, both at the
                // icon position, and both return without drawing text; every other ID goes on to
                // the page-number layout.
                switch (this._candidateCategoryList[i].CategoryID)
                {
                    case 999:
                        //「追加」ボタンを表示させる
                        e.Graphics.DrawImage(this.addImage, ICON_X_POINT, ICON_Y_POINT, this.addImage.Width, this.addImage.Height);
                        return;
                    case 9999:
                        //「日付を指定しない」ボタンを表示させる
                        e.Graphics.DrawImage(this.notDateImage, ICON_X_POINT, ICON_Y_POINT, this.notDateImage.Width, this.notDateImage.Height);
                        return;
                    default :
                        // A category with a null or empty display name gets no custom drawing.
                        if (!string.IsNullOrEmpty(this._candidateCategoryList[i].CategoryDisplayName))
                        {
                            //ページ部分は通常メソッドで描画
                            float pageImgPosX = (PAGE_WIDTH - this.pageImage.Width) / 2; //ページアイコンの描画位置X座標
                            float pageImgPosY = (PAGE_HEIGHT - this.pageImage.Height) / 2; //ページアイコンの描画位置Y座標
                            e.Graphics.DrawImage(this.pageImage, pageImgPosX + PAGE_X_POINT, pageImgPosY + COMMON_Y_POINT, this.pageImage.Width, this.pageImage.Height);

                            //ハイフン部分の描画
                            float hyphenPosX = (HYPHEN_WIDTH - this.hyphenImage.Width) / 2; //ハイフン描画位置X座標
                            float hyphenPosY = (COMMON_HEIGHT - this.hyphenImage.Height) / 2; //ハイフン描画位置Y座標
                            e.Graphics.DrawImage(this.hyphenImage, hyphenPosX + HYPHEN_X_POINT, hyphenPosY + COMMON_Y_POINT, this.hyphenImage.Width, this.hyphenImage.Height);


                            //テキスト描画アンチエイリアス処理
                            System.Drawing.Text.TextRenderingHint curAntialias = e.Graphics.TextRenderingHint;
                            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                            //文字列の分割
                            string[] separator = { "-" };
                            // Splits on hyphens and drops empty pieces, so "A-B" and "A--B" both
                            // give two parts; any other count draws no text and no bookmark.
                            string[] categorys = this._candidateCategoryList[i].CategoryDisplayName.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                            //分割した文字列をそれぞれ描画
                            if (categorys.Length == 2)
                            {
                                //１部分目の描画
                                SizeF sizeF = new SizeF(0f, 0f);
                                sizeF = e.Graphics.MeasureString(categorys[0], this._font);
                                // Each part is centred in a box 24 wide and 16 high; e.g. a
                                // measured width of 14.5 gives (24 - 14.5) / 2 = 4.75 before the
                                // FIRST_TXT_X_POINT offset is added.
                                float firstTxtPosX = (TXT_WIDTH - sizeF.Width) / 2f; //１部分描画位置
                                float firstTxtPosY = (COMMON_HEIGHT - sizeF.Height) / 2f; //１部分描画位置
                                e.Graphics.DrawString(categorys[0], this._font, this._solidBrush, firstTxtPosX + this.FIRST_TXT_X_POINT, firstTxtPosY + COMMON_Y_POINT);

                                //２部分目の描画
                                SizeF size = new SizeF(0f, 0f);
                                size = e.Graphics.MeasureString(categorys[1], this._font);
                                float secondTxtPosX = (TXT_WIDTH - size.Width) / 2f; //２部分描画位置
                                float secondTxtPosY = (COMMON_HEIGHT - size.Height) / 2f; //２部分描画位置
                                e.Graphics.DrawString(categorys[1], this._font, this._solidBrush, secondTxtPosX + this.SECOND_TXT_X_POINT, secondTxtPosY + COMMON_Y_POINT);


                                //アンチエイリアス処理を元に戻す
                                e.Graphics.TextRenderingHint = curAntialias;

                                //候補日の閲覧状態のブックマークアイコンの描画
                                if (this._candidateCategoryList[i].IsEditPage)
                                {
                                    // The bookmark image follows this button's own checked state,
                                    // so a repaint after UpdateCategoryStatus switches between the
                                    // selected and non-selected images.
                                    if (sender2.Checked)
                                    {
                                        // Centred in the 34 by 32 icon box placed at (6, 10); e.g.
                                        // a 20 by 20 image lands at x 13, y 16.
                                        float selectivebookMarkPosX = (ICON_WIDTH - this.selectiveBookMarkIconImage.Width) / 2; //ブックマークアイコン描画位置X座標
                                        float selectivebookMarkPosY = (ICON_HEIGHT - this.selectiveBookMarkIconImage.Height) / 2; //ブックマークアイコン描画位置Y座標
                                        e.Graphics.DrawImage(this.selectiveBookMarkIconImage, selectivebookMarkPosX + ICON_X_POINT, selectivebookMarkPosY + ICON_Y_POINT, this.selectiveBookMarkIconImage.Width, this.selectiveBookMarkIconImage.Height);
                                    }
                                    else
                                    {
                                        float nonSelectivebookMarkPosX = (ICON_WIDTH - this.NonSelectiveBookMarkIconImage.Width) / 2; //ブックマークアイコン描画位置X座標
                                        float nonSelectivebookMarkPosY = (ICON_HEIGHT - this.NonSelectiveBookMarkIconImage.Height) / 2; //ブックマークアイコン描画位置Y座標
                                        e.Graphics.DrawImage(this.NonSelectiveBookMarkIconImage, nonSelectivebookMarkPosX + ICON_X_POINT, nonSelectivebookMarkPosY + ICON_Y_POINT, this.NonSelectiveBookMarkIconImage.Width, this.NonSelectiveBookMarkIconImage.Height);
                                    }
                                }

                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 選択専用カテゴリ選択処理
        /// 1. カテゴリリストのページングを調整し、現在選択中のカテゴリを表示範囲に移動
        /// 2. 画面を更新して、カテゴリ選択の状態に更新する
        /// </summary>
        /// <param name="categoryID">カテゴリID</param>
        public void SelectCategory(int categoryID)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                //次と前を特定するため、選択中インデックスを会得しておく
                this._selectedCategoryIndex = this.FindCategoryListIndex(categoryID);

                if (this._selectedCategoryIndex == -1)
                {
                    string message = "Not found categoryID is " + categoryID;
                    // The exception leaves _startPoint and the checked buttons as they were.
                    throw new ServiceAppException(Errorlevel.ERR_CONTINUE, ErrorCode.ViewDataNotFoundError, message);
                }

                //切り替え可能か特定するためのスタート地点を設定する

                //閲覧可能な全候補数が現在の表示範囲内か
                //もしくはすでに選択されているものが先頭の場合
                if (this._candidateCategoryList.Count <= this._maxBtnCount ||
                   this._selectedCategoryIndex == 0)
                {
                    // Everything fits on one page, or the first category is selected; the worked
                    // cases below use 8 categories, 5 buttons and a _maxStartPoint of 3.
                    this._startPoint = 0;
                }
                //表示上限以上の場合は、最終ページの先頭候補より以下になってはならない
                else if (this._maxStartPoint < this._selectedCategoryIndex)
                {
                    // Index 5 is greater than 3, so the page shows 3 to 7 and the selection sits
                    // in slot 2.
                    this._startPoint = this._maxStartPoint;
                }
                //それ以外の場合は、現在の一番左に一つ手前のボタンを表示する
                //選択中のカテゴリの前後を伴った表示がされる
                else
                {
                    // Index 2 gives a _startPoint of 1, showing 1 to 5 with the selection in slot
                    // 1 and the category before it on its left; index 3 gives 2.
                    this._startPoint = this._selectedCategoryIndex - 1;
                }

                // Set before UpdateCategoryStatus so that checking the button raises
                // OnSelectedCategory even when the same category was already selected.
                this._selectCategoryFlag = true;
                this.UpdateCategoryStatus();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 次項目選択処理
        /// </summary>
        /// <param name="sender">ターゲット</param>
        /// <param name="e">システム既定</param>
        private void next_sBtn_Click(Object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // There is no bound check here, because UpdateCategoryStatus disables next_sBtn
                // once _startPoint reaches _maxStartPoint.
                this._startPoint += 1;
                // The selected index is kept, so the check moves to whichever slot now shows it,
                // or clears if it scrolls off the page.
                this.UpdateCategoryStatus();
                // Passing true repaints the child buttons too, since each one now draws a
                // different category in its slot.
                this.Invalidate(true);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 前項目選択処理
        /// </summary>
        /// <param name="sender">ターゲット</param>
        /// <param name="e">システム既定</param>
        private void prev_sBtn_Click(Object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // The lower bound comes from prev_sBtn being disabled when _startPoint is 0.
                this._startPoint -= 1;
                this.UpdateCategoryStatus();
                this.Invalidate(true);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 表示候補数計算処理
        /// </summary>
        /// <returns>表示候補数</returns>
        private int ShowCategoryCalculation()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                //前へ・次へボタンの間の幅から、配置可能なボタン数を求める
                int sum = this.Width - (this.prev_sBtn.Location.X + this.prev_sBtn.Width) - (this.Width - this.next_sBtn.Location.X);
                // Integer division drops a partial button; e.g. 750 / 140 gives 5.
                int sum2 = sum / BUTTON_WIDTH;

                return sum2;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// カテゴリリスト内から、指定したカテゴリのインデックスを取得する。
        /// </summary>
        /// <param name="categoryID">カテゴリID</param>
        /// <returns>カテゴリリストのインデックス</returns>
        private int FindCategoryListIndex(int categoryID)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // Linear search that returns the first match, so with duplicate IDs only the first
                // can be selected; -1 means not found.
                for (int i = 0; i < this._candidateCategoryList.Count; ++i)
                {
                    if (this._candidateCategoryList[i].CategoryID == categoryID)
                    {
                        return i;
                    }
                }
                return -1;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// デストラクタ処理
        /// </summary>
        /// <param name="disposing">データ破棄要求フラグ</param>
        protected override void Dispose(bool disposing)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // Only the managed dispose path frees the font, the brush and the six bitmaps
                // built in the constructor.
                if (disposing)
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }

                    if (this._font != null)
                    {
                        this._font.Dispose();
                    }
                    if (this._solidBrush != null)
                    {
                        this._solidBrush.Dispose();
                    }
                    if (this.selectiveBookMarkIconImage != null)
                    {
                        this.selectiveBookMarkIconImage.Dispose();
                    }
                    if (this.NonSelectiveBookMarkIconImage != null)
                    {
                        this.NonSelectiveBookMarkIconImage.Dispose();
                    }
                    if (this.addImage != null)
                    {
                        this.addImage.Dispose();
                    }
                    if (this.hyphenImage != null)
                    {
                        this.hyphenImage.Dispose();
                    }
                    if (this.notDateImage != null)
                    {
                        this.notDateImage.Dispose();
                    }
                    if (this.pageImage != null)
                    {
                        this.pageImage.Dispose();
                    }

                    base.Dispose(disposing);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// カテゴリ非選択状態処理
        /// </summary>
        public void UnSelectCategory()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                // Sets the force flag so that the next checked button raises OnSelectedCategory;
                // with the index at -1, any slot also counts as a change.
                this._selectCategoryFlag = true;
                this._selectedCategoryIndex = -1;
                // Expects AddRange to have created the buttons; unchecking raises CheckedChanged,
                // but the handler ignores unchecked buttons.
                this._categoryButtonList.ForEach(b => { b.Checked = false; });
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }
        #endregion

        #region デザイナ

        /// <summary>
        /// デザイナ用初期化メソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.prev_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.next_sBtn = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.SuspendLayout();
            // 
            // this
            // 
            this.Size = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.Size;
            // 
            // prev_sBtn
            // 
            this.prev_sBtn.Anchor = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.prev_sBtn_Anchor;
            this.prev_sBtn.DisableBitmap = null;
            this.prev_sBtn.DisableBitmapFilePath = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.prev_ImagePath_d;
            this.prev_sBtn.IsRepeat = false;
            this.prev_sBtn.Location = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.prev_sBtn_Location;
            this.prev_sBtn.Name = "prev_sBtn";
            this.prev_sBtn.PushedBitmap = null;
            this.prev_sBtn.PushedBitmapFilePath = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.prev_ImagePath_c;
            this.prev_sBtn.RepeatEventHandler = null;
            this.prev_sBtn.RepeatInterval = 0;
            this.prev_sBtn.Size = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.sBtn_Size;
            this.prev_sBtn.TabIndex = 0;
            this.prev_sBtn.UseVisualStyleBackColor = true;
            this.prev_sBtn.WaitBitmap = null;
            this.prev_sBtn.WaitBitmapFilePath = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.prev_ImagePath_n;
            this.prev_sBtn.Click += new System.EventHandler(this.prev_sBtn_Click);
            this.prev_sBtn.BackColor = Color.Transparent;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            // next_sBtn
            // 
            this.next_sBtn.Anchor = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.next_sBtn_Anchor;
            this.next_sBtn.DisableBitmap = null;
            this.next_sBtn.DisableBitmapFilePath = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.next_ImagePath_d;
            this.next_sBtn.IsRepeat = false;
            this.next_sBtn.Location = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.next_sBtn_Location;
            this.next_sBtn.Name = "next_sBtn";
            this.next_sBtn.PushedBitmap = null;
            this.next_sBtn.PushedBitmapFilePath = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.next_ImagePath_c;
            this.next_sBtn.RepeatEventHandler = null;
            this.next_sBtn.RepeatInterval = 0;
            this.next_sBtn.Size = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.sBtn_Size;
            this.next_sBtn.TabIndex = 1;
            this.next_sBtn.UseVisualStyleBackColor = true;
            this.next_sBtn.WaitBitmap = null;
            this.next_sBtn.WaitBitmapFilePath = global::YearAlbum.View.CandidateThumbnailCategorySelectorSetting.Default.next_ImagePath_n;
            this.next_sBtn.Click += new System.EventHandler(this.next_sBtn_Click);
            this.next_sBtn.BackColor = Color.Transparent;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            // CandidateThumbnailCategorySelector
            // 
            this.Controls.Add(this.prev_sBtn);
            this.Controls.Add(this.next_sBtn);
            this.ResumeLayout(false);

        }

        #endregion

        #region メンバー変数

        /// <summary>
        /// フォントカラー
        /// </summary>
        private static readonly Color FONT_COLOR = Color.FromArgb(51, 51, 51);

        /// <summary>
        /// ボタンの横幅
        /// </summary>
        private const int BUTTON_WIDTH = 140;

        /// <summary>
        /// ボタン間の差分
        /// </summary>
        private const int BITWEEN_BUTTON_DIFF = 7;

        /// <summary>
        /// アイコンのX座標
        /// </summary>
        private const int ICON_X_POINT = 6;

        /// <summary>
        /// アイコンのY座標
        /// </summary>
        private const int ICON_Y_POINT = 10;

        /// <summary>
        /// アイコンの高さ（Y幅）
        /// </summary>
        private const int ICON_HEIGHT = 32;

        /// <summary>
        /// アイコンの横幅
        /// </summary>
        private const int ICON_WIDTH = 34;

        /// <summary>
        /// 共通部分のY座標
        /// </summary>
        private const int COMMON_Y_POINT = 19;

        /// <summary>
        /// 共通部分の高さ（Y幅）
        /// </summary>
        private const int COMMON_HEIGHT = 16;

        /// <summary>
        /// テキスト部分の横幅
        /// </summary>
        private const int TXT_WIDTH = 24;

        /// <summary>
        /// ハイフン部分の横幅
        /// </summary>
        private const int HYPHEN_WIDTH = 14;

        /// <summary>
        /// ページ部分の高さ（Y幅）
        /// </summary>
        private const int PAGE_HEIGHT = 23;

        /// <summary>
        /// ページ部分の横幅
        /// </summary>
        private const int PAGE_WIDTH = 33;

        /// <summary>
        /// ボタンのY座標
        /// </summary>
        private const int BTN_Y_POINT = 15;

        /// <summary>
        /// テキスト部分の１部分X座標
        /// </summary>
        private int FIRST_TXT_X_POINT = CandidateThumbnailCategorySelectorSetting.Default.first_Txt_X_Point;

        /// <summary>
        /// テキスト部分の２部分X座標
        /// </summary>
        private int SECOND_TXT_X_POINT = CandidateThumbnailCategorySelectorSetting.Default.second_Txt_X_Point;

        /// <summary>
        /// ハイフン部分のX座標
        /// </summary>
        private int HYPHEN_X_POINT = CandidateThumbnailCategorySelectorSetting.Default.hyphen_X_Point;

        /// <summary>
        /// ページ部分のX座標
        /// </summary>
        private int PAGE_X_POINT = CandidateThumbnailCategorySelectorSetting.Default.page_X_Point;

        /// <summary>
        /// カテゴリ選択の対象
        /// </summary>
        private List<CandidateThumbnailCategory> _candidateCategoryList;

        /// <summary>
        /// カテゴリ選択用ボタン管理
        /// </summary>
        private List<SoundRadioButton> _categoryButtonList;

        /// <summary>
        /// 一覧表示の開始位置
        /// </summary>
        private int _startPoint;

        /// <summary>
        /// 一覧表示の最大スタート位置
        /// </summary>
        private int _maxStartPoint;

        /// <summary>
        /// 最大ボタン数
        /// </summary>
        private int _maxBtnCount;

        /// <summary>
        /// 表示ボタン数
        /// </summary>
        private int _showBtnCount;

        /// <summary>
        /// テキスト描画時のブラシ
        /// </summary>
        private SolidBrush _solidBrush;

        /// <summary>
        /// コンポーネント　デザイナ変数
        /// </summary>
        /// <value>コンポーネント　デザイナ変数</value>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 選択中のカテゴリのリストインデックス
        /// </summary>
        private int _selectedCategoryIndex;

        /// <summary>
        /// カテゴリ選択の手動実行フラグ
        /// </summary>
        private bool _selectCategoryFlag;

        /// <summary>
        /// テキスト描画時のフォント
        /// </summary>
        private Font _font;

        /// <summary>
        /// 選択時のブックマークアイコン画像
        /// </summary>
        private Bitmap selectiveBookMarkIconImage;

        /// <summary>
        /// 非選択時のブックマークアイコン画像
        /// </summary>
        private Bitmap NonSelectiveBookMarkIconImage;

        /// <summary>
        /// 追加アイコン画像
        /// </summary>
        private Bitmap addImage;

        /// <summary>
        /// 日付不明アイコン画像
        /// </summary>
        private Bitmap notDateImage;

        /// <summary>
        /// ページ画像
        /// </summary>
        private Bitmap pageImage;

        /// <summary>
        /// ハイフン画像
        /// </summary>
        private Bitmap hyphenImage;

        /// <summary>
        /// 前へボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton prev_sBtn;

        /// <summary>
        /// 次へボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton next_sBtn;

        #endregion

    }
}
