/*
 * Gathers the font picker, color picker, size stepper, bold and italic checkboxes, alignment
 * radios, vertical-style radios and direction pad into one text-editing strip. The owner
 * configures it through properties; most of them keep a value in a field and also push it into the
 * child control that shows it. Child events come back out as public events of this panel. Bold,
 * italic, size and both style events pass the new value as the sender argument, so handlers must
 * cast sender rather than treat it as a control. `_textStyleType` decides which of the two style
 * groups is visible; that visibility is applied on Load, in `DisplayRefresh`, and whenever
 * `TextStyleType` is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    /// <summary>
    /// 文字編集コントロールパネル
    /// </summary>
    public partial class TextEditControlPanel : BaseEditControlPanel
    {
        #region フィールド
        /// <summary>
        /// 初期化色(デフォルトは黒)
        /// </summary>
        private Color _defaultColor = Color.Black;
        /// <summary>
        /// 初期色の文字列
        /// </summary>
        private string _defaultColorText = "ブラック";
        /// <summary>
        /// 色の選択情報リスト
        /// </summary>
        private List<SelectItem> _selectColorItemList = new List<SelectItem>();
        /// <summary>
        /// 初期フォントの文字列
        /// </summary>
        private string _defaultFont = "ＤＦＰ太丸ゴシック体";
        /// <summary>
        /// フォントの選択情報リスト
        /// </summary>
        private List<SelectItem> _fontList = new List<SelectItem>();
        /// <summary>
        /// テキストスタイル
        /// </summary>
        private STYLE_TYPE _textStyleType = STYLE_TYPE.HORIZONTAL;
        #endregion
        #region プロパティ
        /// <summary>
        /// サイズアップダウンを取得する
        /// </summary>
        public CustomNumericUpDown SizeNumericUpDown
        {
            // Exposes the stepper itself, so callers can change it directly without going through
            // the wrapper properties below.
            get { return this.customNumericUpDown; }
        }
        /// <summary>
        /// 色の初期化値
        /// </summary>
        internal Color DefaultColor
        {
            // Writes both the field and `selectColor`. The field is the copy that `DisplayRefresh`
            // pushes into the picker again later.
            set
            {
                this._defaultColor = value;
                this.selectColor.DefaultColor = value;
            }
            get { return _defaultColor; }
        }
        /// <summary>
        /// 色の初期化文字列
        /// </summary>
        internal string DefaultColorText
        {
            // Same pairing as `DefaultColor`: the field is kept for `DisplayRefresh`, and the
            // picker gets the value at once.
            set
            {
                this._defaultColorText = value;
                this.selectColor.DefaultColorText = value;
            }
            get { return _defaultColorText; }
        }
        /// <summary>
        /// 色の選択情報リスト
        /// </summary>
        internal List<SelectItem> SelectColorItemList
        {
            // Stores the list reference as given and hands that same reference to the picker. Both
            // sides therefore point at one list object.
            set
            {
                this._selectColorItemList = value;
                this.selectColor.SelectColorItemList = value;
            }
            get { return _selectColorItemList; }
        }
        /// <summary>
        /// フォントの初期化値
        /// </summary>
        internal string DefaultFontValue
        {
            // Kept in `_defaultFont` for `DisplayRefresh` and forwarded to `selectFont`
            // immediately.
            set
            {
                this._defaultFont = value;
                this.selectFont.DefaultFontValue = value;
            }
            get { return _defaultFont; }
        }
        /// <summary>
        /// フォントの選択情報リスト
        /// </summary>
        internal List<SelectItem> FontList
        {
            // The font list reference is stored and shared with `selectFont`, just as the color
            // list is shared with `selectColor`.
            set
            {
                this._fontList = value;
                this.selectFont.FontList = value;
            }
            get { return _fontList; }
        }
        /// <summary>
        /// サイズ最大値
        /// </summary>
        public int SizeMaxValue
        {
            // Nothing is cached here; the range lives only in the stepper. `InitializeComponent`
            // starts both `MaxValue` and `MinValue` at 0, so the owner sets the range here.
            set
            {
                this.customNumericUpDown.MaxValue = value;
            }
            get { return this.customNumericUpDown.MaxValue; }
        }
        /// <summary>
        /// サイズ最小値
        /// </summary>
        public int SizeMinValue
        {
            set
            {
                this.customNumericUpDown.MinValue = value;
            }
            get { return this.customNumericUpDown.MinValue; }
        }
        /// <summary>
        /// サイズの現在値
        /// </summary>
        public double SizeCurrentValue
        {
            // Reads and writes the stepper's `DisplayValue`, which is a double even though the min
            // and max are ints. `customNumericUpDown_onValueChange` reads this property to build
            // its event argument.
            get { return this.customNumericUpDown.DisplayValue; }
            set { this.customNumericUpDown.DisplayValue = value; }
        }
        /// <summary>
        /// テキストスタイル
        /// </summary>
        internal STYLE_TYPE TextStyleType
        {
            // Assigning the style re-runs `SetTextStyleType` at once, so the visible radio group
            // switches as soon as the property changes.
            set
            {
                this._textStyleType = value;
                this.SetTextStyleType();
            }
            get { return _textStyleType; }
        }
        /// <summary>
        /// 太字の有効/無効を取得/設定する
        /// </summary>
        public bool BoldEnable
        {
            // Turns the checkbox on or off only. Its checked state is not touched.
            set
            {
                this.bold_sCheckBox.Enabled = value;
            }
            get { return this.bold_sCheckBox.Enabled; }
        }
        /// <summary>
        /// 斜体の有効/無効を取得/設定する
        /// </summary>
        public bool ItalicEnable
        {
            set
            {
                this.italic_sCheckBox.Enabled = value;
            }
            get { return this.italic_sCheckBox.Enabled; }
        }
        /// <summary>
        /// フォントの選択の有効/無効を取得/設定する
        /// </summary>
        public bool FontEnable
        {
            set
            {
                this.selectFont.Enabled = value;
            }
            get { return this.selectFont.Enabled; }
        }
        /// <summary>
        /// 色の選択の有効/無効を取得/設定する
        /// </summary>
        public bool ColorEnable
        {
            set
            {
                this.selectColor.Enabled = value;
            }
            get { return this.selectColor.Enabled; }
        }
        /// <summary>
        /// サイズの選択の有効/無効を取得/設定する
        /// </summary>
        public bool SizeEnable
        {
            set
            {
                this.customNumericUpDown.Enabled = value;
            }
            get { return this.customNumericUpDown.Enabled; }
        }
        /// <summary>
        /// サイズを上昇ボタンの有効/無効を取得/設定する
        /// </summary>
        public bool UpButtonEnable
        {
            get { return this.customNumericUpDown.UpButtonEnable; }
            set { this.customNumericUpDown.UpButtonEnable = value; }
        }
        /// <summary>
        /// サイズを下降ボタンの有効/無効を取得/設定する
        /// </summary>
        public bool DownButtonEnable
        {
            get { return this.customNumericUpDown.DownButtonEnable; }
            set { this.customNumericUpDown.DownButtonEnable = value; }
        }
        /// <summary>
        /// 横スタイルの有効/無効を設定する
        /// </summary>
        public bool HorizenStyleEnable
        {
            // Write-only. Enables or disables the three alignment radios together; the
            // vertical-style group is not affected.
            set
            {
                this.leftStyle_sRadioButton.Enabled = value;
                this.middleStyle_sRadioButton.Enabled = value;
                this.rightStyle_sRadioButton.Enabled = value;
            }
        }
        /// <summary>
        /// 横スタイルの表示/非表示を設定する
        /// </summary>
        public bool HorizenStyleVisible
        {
            // Write-only. `SetTextStyleType` drives this with the opposite value to
            // `VerticaStyleVisible`, so only one style group shows at a time.
            set
            {
                this.leftStyle_sRadioButton.Visible = value;
                this.middleStyle_sRadioButton.Visible = value;
                this.rightStyle_sRadioButton.Visible = value;
            }
        }
        /// <summary>
        /// 縦スタイルの有効/無効を設定する
        /// </summary>
        public bool VerticaStyleEnable
        {
            // Write-only. Enables or disables the two vertical-style radios; their preview picture
            // boxes are not touched.
            set
            {
                this.styleAllHorizontal_sRadioBtn.Enabled = value;
                this.styleSystemVertical_sRadioBtn.Enabled = value;
            }
        }
        /// <summary>
        /// 縦スタイルの表示/非表示を設定する
        /// </summary>
        public bool VerticaStyleVisible
        {
            // Unlike the enable setter, this also hides or shows the two preview picture boxes, so
            // the images leave together with their radios.
            set
            {
                this.styleAllHorizontal_sRadioBtn.Visible = value;
                this.styleSystemVertical_sRadioBtn.Visible = value;
                this.styleAllHorizontal_cPicBox.Visible = value;
                this.styleSystemVertical_cPicBox.Visible = value;
            }
        }
        /// <summary>
        /// 太字の選択の有効/無効を取得/設定する
        /// </summary>
        public bool BoldChecked
        {
            // `bold_sBtn_Click` is attached to the checkbox's Click event in
            // `InitializeComponent`, not to CheckedChanged. When it runs, it reports `Checked` as
            // it stands at that moment.
            set
            {
                this.bold_sCheckBox.Checked = value;
            }
            get { return this.bold_sCheckBox.Checked; }
        }
        /// <summary>
        /// 斜体の選択の有効/無効を取得/設定する
        /// </summary>
        public bool ItalicChecked
        {
            set
            {
                this.italic_sCheckBox.Checked = value;
            }
            get { return this.italic_sCheckBox.Checked; }
        }
        #region なごみん独自の変数
        /// <summary>
        /// Cached copy of the repeat interval that was last pushed to `directionControlPanel`.
        /// `InitializeComponent` starts the pad at 0.
        /// </summary>
        private int _repeatInterval;
        /// <summary>
        /// リピート間隔
        /// </summary>
        public int RepeatInterval
        {
            get { return _repeatInterval; }
            set
            {
                _repeatInterval = value;
                this.directionControlPanel.RepeatInterval = _repeatInterval;
            }
        }
        private bool _isRepeat;
        /// <summary>
        /// Cached and forwarded to the direction pad, which `InitializeComponent` starts with
        /// `IsRepeat` false.
        /// </summary>
        public bool IsRepeat
        {
            get { return _isRepeat; }
            set
            {
                _isRepeat = value;
                this.directionControlPanel.IsRepeat = _isRepeat;
            }
        }
        #endregion
        #endregion
        #region コンストラクタ
        public TextEditControlPanel()
        {
            // These styles are set before `InitializeComponent`, so they are already in place when
            // the child controls are created and added.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);

            InitializeComponent();
            this.SuspendLayout();
            // These calls must follow `InitializeComponent`, because that method creates the
            // checkbox and radio fields; before it they are null.
            ViewController.InitializeSoundCheckBox(this.bold_sCheckBox);
            ViewController.InitializeSoundCheckBox(this.italic_sCheckBox);
            ViewController.InitializeSoundRadioButton(this.leftStyle_sRadioButton);
            ViewController.InitializeSoundRadioButton(this.middleStyle_sRadioButton);
            ViewController.InitializeSoundRadioButton(this.rightStyle_sRadioButton);
            ViewController.InitializeSoundRadioButton(this.styleAllHorizontal_sRadioBtn);
            ViewController.InitializeSoundRadioButton(this.styleSystemVertical_sRadioBtn);
            //背景が透明だと他のコントロールが重なって見えるため、最前面に出しておく
            this.styleAllHorizontal_cPicBox.BringToFront();
            this.styleSystemVertical_cPicBox.BringToFront();
            this.ResumeLayout(false);
        }
        #endregion
        #region イベント
        /// <summary>
        /// ロード
        /// </summary>
        protected void TextEditControlPanel_Load(object sender, EventArgs e)
        {
            // The color picker is wired only here, so color selections made before Load are not
            // forwarded as `SelectedColorChanged`. The font handler is also attached to the
            // picker's FontChanged in `InitializeComponent`, so `SelectedFontChanged` can fire
            // from either event.
            this.selectColor.SelectChanged += new EventHandler(this.selectColor_SelectChanged);
            this.selectFont.SelectChanged += new EventHandler(this.selectFont_SelectChanged);
            // Applies the default `HORIZONTAL` style, or whatever `TextStyleType` was set to
            // before Load, to the two radio groups.
            this.SetTextStyleType();
        }
        #endregion
        #region パブリック関数
        public void DisplayRefresh()
        {
            // Pushes every cached field back into its child and only then calls `Refresh`, so each
            // repaint uses the panel's values. Afterwards it re-applies group visibility and
            // refreshes the stepper.
            this.selectColor.DefaultColor = _defaultColor;
            this.selectColor.DefaultColorText = _defaultColorText;
            this.selectColor.SelectColorItemList = _selectColorItemList;
            this.selectColor.Refresh();
            this.selectFont.DefaultFontValue = _defaultFont;
            this.selectFont.FontList = _fontList;
            this.selectFont.Refresh();
            this.SetTextStyleType();
            this.customNumericUpDown.DisplayRefresh();
        }
        #endregion
        #region プライベート関数
        /// <summary>
        /// テキストスタイル設定
        /// </summary>
        private void SetTextStyleType()
        {
            // Only `VERTICAL` shows the vertical group. Every other `STYLE_TYPE` value falls to
            // the else branch and shows the alignment radios. This changes visibility only;
            // enabled state is left to the enable properties.
            if (this._textStyleType == STYLE_TYPE.VERTICAL)
            {
                this.HorizenStyleVisible = false;
                this.VerticaStyleVisible = true;
            }
            else
            {
                this.HorizenStyleVisible = true;
                this.VerticaStyleVisible = false;
            }
        }
        #endregion
        #region デリゲートイベント

        /// <summary>
        /// 太さチェンジイベントデリゲート
        /// </summary>
        public event EventHandler FontBoldChange;
        /// <summary>
        /// 太さチェンジイベント
        /// </summary>
        private void bold_sBtn_Click(object sender, EventArgs e)
        {
            // Raises the event with the checkbox's `Checked` bool as sender, not the control.
            // Handlers cast sender to bool to learn the new state.
            if (this.FontBoldChange != null)
                this.FontBoldChange(this.bold_sCheckBox.Checked, e);
        }

        /// <summary>
        /// (プロパティパネル)斜体チェンジイベントデリゲート
        /// </summary>
        public event EventHandler FontItalicChange;
        /// <summary>
        /// 斜体チェンジイベント
        /// </summary>
        private void italic_sBtn_Click(object sender, EventArgs e)
        {
            // Like the bold handler, the italic `Checked` bool is passed as the sender argument.
            if (this.FontItalicChange != null)
                this.FontItalicChange(this.italic_sCheckBox.Checked, e);
        }

        /// <summary>
        /// 選択したフォントチェンジのイベントデリゲート
        /// </summary>
        public event EventHandler SelectedFontChanged;
        /// <summary>
        /// 選択したフォントチェンジのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectFont_SelectChanged(object sender, EventArgs e)
        {
            // Forwards the picker's own sender and args unchanged. Unlike bold, italic and size,
            // no value is put in sender here.
            if (this.SelectedFontChanged != null)
                this.SelectedFontChanged(sender, e);
        }

        /// <summary>
        /// 選択した色チェンジのイベントデリゲート
        /// </summary>
        public event EventHandler SelectedColorChanged;
        /// <summary>
        /// 選択した色チェンジのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectColor_SelectChanged(object sender, EventArgs e)
        {
            // Passes the color picker's sender and args through unchanged.
            if (this.SelectedColorChanged != null)
                this.SelectedColorChanged(sender, e);
        }

        /// <summary>
        /// サイズチェンジイベントデリゲート
        /// </summary>
        public event EventHandler OnSizeValueChange;
        /// <summary>
        /// サイズ値チェンジのイベントデリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void customNumericUpDown_onValueChange(object sender, EventArgs e)
        {
            // Passes the stepper's `DisplayValue` as a double in the sender slot, read after the
            // change. For example, a step from 11 to 12 with `ChangePerStep` 1 gives handlers a
            // sender of 12.0.
            if (OnSizeValueChange != null)
                OnSizeValueChange(this.SizeCurrentValue, e);
        }

        /// <summary>
        /// スタイルチェンジのイベントデリゲート
        /// </summary>
        public event EventHandler FontStyleChange;
        /// <summary>
        /// 横スタイルチェンジのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void soundRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked. The `Checked` test means only the newly selected button raises
            // `FontStyleChange`.
            SoundRadioButton radioButton = sender as SoundRadioButton;
            if (radioButton.Checked)
            {
                // Unboxes the Tag that `InitializeComponent` set. Left, middle and right carry
                // `Near`, `Center` and `Far`, so right sends `StringAlignment.Far` as sender.
                StringAlignment style = (StringAlignment)radioButton.Tag;
                if (this.FontStyleChange != null)
                    this.FontStyleChange(style, e);
            }
        }

        /// <summary>
        /// フォントスタイルチェンジイベントデリゲート
        /// </summary>
        public event EventHandler FontVerticalStyleChange;
        /// <summary>
        /// 縦文字スタイルのチェンジイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void verticaStyle_sRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // Filters to the newly checked radio in the same way as the alignment handler.
            SoundRadioButton radioButton = sender as SoundRadioButton;
            if (radioButton.Checked)
            {
                // The Tag holds a `VERTICALSTYLE_TYPE`: `SYSTEM_VERTICAL` or `ALL_HORIZONTAL`, as
                // set in `InitializeComponent`. It is passed as sender to
                // `FontVerticalStyleChange`.
                VERTICALSTYLE_TYPE style = (VERTICALSTYLE_TYPE)radioButton.Tag;
                if (this.FontVerticalStyleChange != null)
                    this.FontVerticalStyleChange(style, e);
            }
        }

        /// <summary>
        /// 上クリックイベントデリゲート
        /// </summary>
        public event EventHandler OnUpClick;
        /// <summary>
        /// 上クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directionControlPanel1_OnUpClick(object sender, EventArgs e)
        {
            // The direction handlers forward the pad's sender and args as they are. Repeat
            // behaviour comes from the pad's `IsRepeat` and `RepeatInterval`.
            if (this.OnUpClick != null)
                this.OnUpClick(sender, e);
        }

        /// <summary>
        /// 下クリックイベントデリゲート
        /// </summary>
        public event EventHandler OnDownClick;
        /// <summary>
        /// 下クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directionControlPanel1_OnDownClick(object sender, EventArgs e)
        {
            if (this.OnDownClick != null)
                this.OnDownClick(sender, e);
        }

        /// <summary>
        /// 左クリックイベントデリゲート
        /// </summary>
        public event EventHandler OnLeftClick;
        /// <summary>
        /// 左クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directionControlPanel1_OnLeftClick(object sender, EventArgs e)
        {
            if (this.OnLeftClick != null)
                this.OnLeftClick(sender, e);
        }

        /// <summary>
        /// 右クリックイベントデリゲート
        /// </summary>
        public event EventHandler OnRightClick;
        /// <summary>
        /// 右クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directionControlPanel1_OnRightClick(object sender, EventArgs e)
        {
            if (this.OnRightClick != null)
                this.OnRightClick(sender, e);
        }

        #endregion
        #region パブリック関数
        /// <summary>
        /// 移動（上）の有効化
        /// </summary>
        public void MoveUpEnable()
        {
            // Each Move method calls one matching method on the pad and keeps no state in this
            // panel.
            this.directionControlPanel.SetUpEnable();
        }

        /// <summary>
        /// 移動（上）の無効化
        /// </summary>
        public void MoveUpDisable()
        {
            this.directionControlPanel.SetUpDisable();
        }
        /// <summary>
        /// 移動（下）の有効化
        /// </summary>
        public void MoveDownEnable()
        {
            this.directionControlPanel.SetDownEnable();
        }

        /// <summary>
        /// 移動（下）の無効化
        /// </summary>
        public void MoveDownDisable()
        {
            this.directionControlPanel.SetDownDisable();
        }
        /// <summary>
        /// 移動（左）の有効化
        /// </summary>
        public void MoveLeftEnable()
        {
            this.directionControlPanel.SetLeftEnable();
        }

        /// <summary>
        /// 移動（左）の無効化
        /// </summary>
        public void MoveLeftDisable()
        {
            this.directionControlPanel.SetLeftDisable();
        }
        /// <summary>
        /// 移動（右）の有効化
        /// </summary>
        public void MoveRightEnable()
        {
            this.directionControlPanel.SetRightEnable();
        }

        /// <summary>
        /// 移動（右）の無効化
        /// </summary>
        public void MoveRightDisable()
        {
            this.directionControlPanel.SetRightDisable();
        }

        /// <summary>
        /// 移動の全てのボタンを無効にする
        /// </summary>
        public void MoveDirectionAllDisable()
        {
            // Acts on the pad as a whole, instead of calling the four per-direction methods one by
            // one.
            this.directionControlPanel.SetAllDisable();
        }

        /// <summary>
        /// 移動の全てのボタンを有効にする
        /// </summary>
        public void MoveDirectionAllEnable()
        {
            this.directionControlPanel.SetAllEnable();
        }

        /// <summary>
        /// スタイルのラジオボタンを指定する
        /// </summary>
        /// <param name="stringAlignment"></param>
        public void SetStyleRadioButton(StringAlignment stringAlignment)
        {
            // Selects the alignment radio whose Tag matches the value. The radios then handle
            // unchecking the others.
            switch (stringAlignment)
            {
                case StringAlignment.Near:
                    this.leftStyle_sRadioButton.Checked = true;
                    break;
                case StringAlignment.Center:
                    this.middleStyle_sRadioButton.Checked = true;
                    break;
                case StringAlignment.Far:
                    this.rightStyle_sRadioButton.Checked = true;
                    break;
                // `StringAlignment` defines only `Near`, `Center` and `Far`, so this branch is
                // reached only for a value outside them. In that case no radio is changed.
                default:
                    break;
            }
        }

        /// <summary>
        /// 縦スタイルのラジオボタンを指定する
        /// </summary>
        /// <param name="stringFormatFlags"></param>
        public void SetVerticalStyleRadioButton(StringFormatFlags stringFormatFlags)
        {
            // Tests only the `DirectionVertical` bit. For example, `DirectionVertical | NoWrap`
            // selects system-vertical, while 0 or `NoWrap` alone selects all-horizontal.
            if ((stringFormatFlags & StringFormatFlags.DirectionVertical) != 0)
            {
                this.styleSystemVertical_sRadioBtn.Checked = true;
            }
            else
            {
                this.styleAllHorizontal_sRadioBtn.Checked = true;
            }
        }
        #endregion
    }
}
