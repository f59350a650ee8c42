/*
 * A color-picking variant of the combo box base that paints a 20×20 swatch of the chosen color
 * with a brush it owns. The constructor loads the caption, text-box and popup images from
 * SelectColorSetting paths. The swatch brush is set by assigning DefaultColor or by a list
 * selection. Selection handling is attached to the base SelectChanged only when Load fires, and it
 * re-raises this class's own SelectChanged. Dispose frees the brush and both images after the base
 * has run.
 */
using NorsaVex.Interfaces;
using NorsaVex.Log;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace YearAlbum.View
{
    internal class SelectColor : SelectComboBoxBase
    {
        /// <summary>
        /// リストに追加できる最大数
        /// </summary>
        private const int MAX_COLORLIST = 6;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>   
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 選択色の描画用ブラシ
        /// </summary>
        private SolidBrush selectColorBrush;

        internal Color DefaultColor
        {
            private get { return this._defaultColor; }
            set
            {
                this._defaultColor = value;
                if (this.selectColorBrush != null)
                {
                    // The old brush is disposed before it is replaced, so repeated assignments do
                    // not pile up undisposed brushes.
                    this.selectColorBrush.Dispose();
                    this.selectColorBrush = null;
                }
                this.selectColorBrush = new SolidBrush(this._defaultColor);
            }
        }

        internal string DefaultColorText
        {
            private get { return this._defaultColorText; }
            set
            {
                // The text goes to both the painted text-box string and the base selection name,
                // so a non-empty value also turns on the swatch in OnPaint.
                this._defaultColorText = value;
                this.strTextBox = this._defaultColorText;
                this.SelectItemName = this.strTextBox;
            }
        }

        /// <summary>
        /// リストに表示する色のリスト
        /// </summary>
        internal List<SelectItem> SelectColorItemList
        {
            get { return this.SelectItemList; }
            set
            {
                // An oversize list is only logged at DEBUG level and is still assigned in full.
                // For example, an 8-item list keeps all 8 items.
                if (value.Count > MAX_COLORLIST)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "SelectColorItemList is over size.(MAX:" + MAX_COLORLIST + ") ");
                }
                this.SelectItemList = value;
            }
        }

        private Color _defaultColor = Color.Black;
        private string _defaultColorText = "ブラック";

        /// <summary>
        /// 選択が変更されたときのイベント
        /// </summary>
        internal override event EventHandler SelectChanged;

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base goes first: it disposes an open list, which under Mono runs Load again,
            // and Load reads imageTextBox.
            base.Dispose(disposing);
            if (disposing && this.selectColorBrush != null)
            {
                this.selectColorBrush.Dispose();
                this.selectColorBrush = null;
            }
            if (disposing && this.imageCaption != null)
            {
                this.imageCaption.Dispose();
                this.imageCaption = null;
            }
            if (disposing && this.imageTextBox != null)
            {
                this.imageTextBox.Dispose();
                this.imageTextBox = null;
            }
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.YaListbox.Size = new System.Drawing.Size(127, 216);
            this.listPopup.BackgroundImage = Image.FromFile(SelectColorSetting.Default.popup_bgImagePath);
            this.listPopup.Size = new System.Drawing.Size(127, 217);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "SelectColor";
            this.Size = new System.Drawing.Size(131, 106);
            this.Load += new System.EventHandler(this.SelectColor_Load);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectColor()
            : base()
        {
            // コントロールの初期化
            InitializeComponent();
            // Image.FromFile throws if a configured file is missing, so the control cannot be
            // created without these images.
            this.imageCaption = Image.FromFile(SelectColorSetting.Default.title_ImagePath);
            imageTextBox = Image.FromFile(SelectColorSetting.Default.txt_bgImagePath);
            this.TextBoxStringOffset = 10;

        }

        /// <summary>
        /// ロード完了時のイベント
        /// </summary>
        private void SelectColor_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            // 選択処理のイベントを登録する
            base.SelectChanged += new EventHandler(SelectColor_SelectChanged);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 選択が変更されたときのイベント
        /// </summary>
        private void SelectColor_SelectChanged(object sender, EventArgs e)
        {
            // 選択されている色の情報を取得する
            SelectItem selectColor = (SelectItem)this.YaListbox.SelectedItem;
            // The item's color is written into the existing brush rather than allocating a new
            // brush for each selection.
            this.strTextBox = selectColor.ItemName;
            if (this.selectColorBrush == null)
            {
                this.selectColorBrush = new SolidBrush(selectColor.ItemColor);
            }
            else
            {
                this.selectColorBrush.Color = selectColor.ItemColor;
            }

            // 通知
            if (this.SelectChanged != null)
            {
                // Subscribers receive the selected SelectItem as sender, not this control, so they
                // must cast sender to read the color.
                this.SelectChanged(selectColor, e);
            }
        }

        /// <summary>
        /// 描画用イベント
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //TextBox描画
            if (!string.IsNullOrEmpty(this.strTextBox))
            {
                // The swatch sits at x 77, y 27 and is drawn only while the text-box string is
                // non-empty, using the brush from the last DefaultColor assignment or selection.
                e.Graphics.FillRectangle(this.selectColorBrush, 77, 27, 20, 20);
            }
        }
    }
}
