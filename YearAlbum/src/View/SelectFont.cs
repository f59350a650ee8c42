/*
 * Font picker combo box built on SelectComboBoxBase. The constructor draws the popup background
 * from top, middle and bottom pieces to fit the number of configured fonts, sizes the popup and
 * list box to it, and loads the caption and text box images. Load attaches to the base
 * SelectChanged; on a change the chosen item's name goes into the text box, and the SelectItem is
 * passed on as sender through this class's own SelectChanged. DefaultFontValue sets both the shown
 * text and the selection, and FontList passes through to the base item list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// テキストフォント 定義のコンボボックス(フォント選択)
    /// </summary>
    internal class SelectFont : SelectComboBoxBase
    {
        #region 定数
        /// <summary>
        /// 各項目の高さ
        /// </summary>
        private const int ITEM_HEIGHT = 35;
        #endregion

        #region 変数
        /// <summary>
        /// コンポーネントデザイナー管理変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// リストコンポーネントの背景画像
        /// </summary>
        private Bitmap _bgImage = null;
        #endregion

        /// <summary>
        /// 使用したリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base goes first: it disposes an open list, which under Mono runs Load again,
            // and Load reads imageTextBox.
            base.Dispose(disposing);

            // The caption and text box images are loaded in the constructor, so they are disposed
            // here after the base and set to null.
            if (disposing && imageCaption != null)
            {
                imageCaption.Dispose();
                imageCaption = null;
            }
            if (disposing && imageTextBox != null)
            {
                imageTextBox.Dispose();
                imageTextBox = null;
            }

            // The background bitmap is owned here: CreateBackgroundImage creates it and hands it
            // to listPopup as its BackgroundImage.
            if (null != _bgImage)
            {
                _bgImage.Dispose();
            }
        }

        /// <summary>
        /// コンポーネント設定
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelectFont";
            this.Load += new System.EventHandler(this.SelectFont_Load);

            this.Size = new System.Drawing.Size(226, 106);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// デフォルト値
        /// </summary>
        /// <remarks>
        /// コンボボックスにリストが設定できない場合、変数に指定したものを設定する
        /// </remarks>
        private string _defaultFont = "ＤＦＰ太丸ゴシック体";
        /// <summary>
        /// The setter updates the text box string and SelectItemName together, so the shown text
        /// and the selected item match.
        /// </summary>
        internal string DefaultFontValue
        {
            private get { return _defaultFont; }
            set
            {
                _defaultFont = value;
                strTextBox = _defaultFont;
                this.SelectItemName = strTextBox;
            }
        }

        /// <summary>
        /// コンボボックスで表示するアイテムリストの設定
        /// </summary>
        internal List<SelectItem> FontList
        {
            // Passes straight through to the base SelectItemList property.
            private get { return SelectItemList; }
            set { SelectItemList = value; }
        }

        #region イベント

        /// <summary>
        /// 選択変更のイベント通知
        /// </summary>
        internal override event EventHandler SelectChanged;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectFont()
        {
            // 初期化
            InitializeComponent();

            // リストコンポーネント背景画像生成
            CreateBackgroundImage();
            // The popup takes the generated background's size, so its height follows the font
            // count; the list box gets the same size.
            this.listPopup.Size = this.listPopup.BackgroundImage.Size;
            this.YaListbox.Size = this.listPopup.Size;

            // コンボボックスの画像を取得
            imageCaption = Bitmap.FromFile(SelectFontSetting.Default.txt_ImagePath);
            imageTextBox = Bitmap.FromFile(SelectFontSetting.Default.input_bgImage_Path);
            TextBoxStringOffset = 10;
        }

        #region Event

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void SelectFont_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // 選択変更のイベント通知
            base.SelectChanged += new EventHandler(SelectFont_SelectChanged);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 選択変更
        /// </summary>
        private void SelectFont_SelectChanged(object sender, EventArgs e)
        {
            SelectItem selectItem = (SelectItem)YaListbox.SelectedItem;
            this.strTextBox = selectItem.ItemName;
            // 選択した値をそなえ
            if (null != SelectChanged)
            {
                // The sender is the chosen SelectItem, not this control, so handlers read the font
                // from sender.
                SelectChanged(selectItem, e);
            }
        }

        #endregion

        /// <summary>
        /// コントロールの再描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only calls the base; this class adds no drawing.
            base.OnPaint(e);
        }

        /// <summary>
        /// リストコンポーネントの背景画像生成
        /// リストの表示件数に応じてサイズが変わるBGを動的に生成します。
        /// </summary>
        private void CreateBackgroundImage()
        {
            // The length of Config.FontNameEditFont sets how many rows the popup background holds.
            int MaxOnScreenCount = ServiceData.GetInstance().Config.FontNameEditFont.Length;

            Image imagePopupBg_Top = null;
            Image imagePopupBg_Bottom = null;
            Image imagePopupBg_Difference = null;
            try
            {
                imagePopupBg_Top = Bitmap.FromFile(SelectFontSetting.Default.pop_BgImagePath_Top);
                // The width comes from the top piece; the other pieces are drawn at their own
                // widths.
                int Width = imagePopupBg_Top.Width;
                int Height;
                // 表示数が1件の場合
                if (1 == MaxOnScreenCount)
                {
                    // With one row, only the top piece is used and the bottom piece is never
                    // loaded.
                    Height = imagePopupBg_Top.Height;
                    _bgImage = new Bitmap(Width, Height);

                    using (Graphics gr = Graphics.FromImage(_bgImage))
                    {
                        gr.DrawImage(imagePopupBg_Top, 0, 0, imagePopupBg_Top.Width, imagePopupBg_Top.Height);
                    }
                    // 終了(それ以外の場合は以降の画像結合に移行)
                    this.listPopup.BackgroundImage = _bgImage;
                    return;
                }

                imagePopupBg_Bottom = Bitmap.FromFile(SelectFontSetting.Default.pop_BgImagePath_Bottom);
                // 表示数が2件の場合
                if (2 == MaxOnScreenCount)
                {
                    // With two rows, the middle loop runs zero times, so the middle piece is not
                    // needed.
                    Height = imagePopupBg_Top.Height + imagePopupBg_Bottom.Height;
                }
                // 表示数が3件以上の場合
                else
                {
                    imagePopupBg_Difference = Bitmap.FromFile(SelectFontSetting.Default.pop_BgImagePath);
                    // Example: top 40 px, bottom 30 px, middle 35 px and five rows give 40 + 30 +
                    // 35 × 3 = 175 px.
                    Height = imagePopupBg_Top.Height + imagePopupBg_Bottom.Height + imagePopupBg_Difference.Height * (MaxOnScreenCount - 2);
                }

                _bgImage = new Bitmap(Width, Height);

                using (Graphics gr = Graphics.FromImage(_bgImage))
                {
                    // 上
                    gr.DrawImage(imagePopupBg_Top, 0, 0, imagePopupBg_Top.Width, imagePopupBg_Top.Height);

                    // 中
                    int OffsetY = imagePopupBg_Top.Height;
                    // Stacks count − 2 middle pieces below the top; OffsetY then gives the
                    // position of the bottom piece.
                    for (int i = 0; i < MaxOnScreenCount - 2; i++)
                    {
                        gr.DrawImage(imagePopupBg_Difference, 0, OffsetY, imagePopupBg_Difference.Width, imagePopupBg_Difference.Height);
                        OffsetY += imagePopupBg_Difference.Height;
                    }
                    // 下
                    gr.DrawImage(imagePopupBg_Bottom, 0, OffsetY, imagePopupBg_Bottom.Width, imagePopupBg_Bottom.Height);
                }
                this.listPopup.BackgroundImage = _bgImage;
            }
            finally
            {
                // Only the source pieces are disposed; _bgImage lives on as the popup background.
                if (null != imagePopupBg_Top)
                {
                    imagePopupBg_Top.Dispose();
                }
                if (null != imagePopupBg_Bottom)
                {
                    imagePopupBg_Bottom.Dispose();
                }
                if (null != imagePopupBg_Difference)
                {
                    imagePopupBg_Difference.Dispose();
                }
            }
        }
    }
}
