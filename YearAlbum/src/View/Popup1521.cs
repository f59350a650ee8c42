/*
 * Runs the popup in which a title, subtitle or comment is typed, built around one
 * MaxByteLengthRichTextBox named txt_input. The caller sets Input and MaxInputTextLength before
 * the Load event, because Popup1521_Load reads both to pick the label and background images, size
 * the text box and set its TextMode. Copy and paste come from a context menu and from Ctrl+V, and
 * both paste paths share PasteText. The reflect button accepts the text only if IsEnableInput
 * finds no control characters besides line breaks, then closes the parent form with OK; Cancel
 * closes it with Cancel, and the caller reads the text back through InPutString.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    /// <summary>
    /// タイトル、サブタイトル編集画面を表すクラスです。
    /// </summary>
    public class Popup1521 : ServiceScreenBase
    {
        #region 列挙型


        /// <summary>
        /// 改行コードLF
        /// </summary>
        private const char NEW_LINE_CR = '\n';

        /// <summary>
        /// 改行コードCR
        /// </summary>
        private const char NEW_LINE_LF = '\r';

        /// <summary>
        /// コピー
        /// </summary>
        private const int COPY_LABEL_NO = 5101;

        /// <summary>
        /// 貼り付け
        /// </summary>
        private const int PASTE_LABEL_NO = 5102;

        /// <summary>
        /// 編集エリア開始位置（横）
        /// </summary>
        private const int PICTITLE_X = 27;
        /// <summary>
        /// Vertical draw position of the label image in MaxLengthPaint, paired with PICTITLE_X.
        /// </summary>
        private const int PICTITLE_Y = 16;

		#endregion

        #region 定数

        /// <summary>
        /// 絵文字出力オフセットＸ位置
        /// </summary>
        private const int EM_OFFSITE_X = 272;

        #endregion

        #region メンバ

        /// <summary>
        /// 入力可能文字数
        /// </summary>
        private int _maxInputTextLength;

        /// <summary>
        /// Initializes a new instance of the Popup1521 class.
        /// </summary>
        public Popup1521()
        {
            // Must run first: it creates txt_input and both buttons, which the following lines
            // use.
            this.InitializeComponent();

            // The background is read from the path in the settings; if Image.FromFile throws, the
            // exception leaves the constructor.
            this.BackgroundImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_BackGround_ImagePath);

            ViewController.InitializeSoundButton(this.btn_Cancel);
            ViewController.InitializeSoundButton(this.btn_textReflect);

            //右クリックメニュー作成
            ContextMenuStrip menu = new ContextMenuStrip();
            // The context menu offers only copy and paste; both items replace the text box's
            // default menu.
            ToolStripMenuItem copyItem = new ToolStripMenuItem();
            ToolStripMenuItem pasteItem = new ToolStripMenuItem();
            // Item labels are looked up by numeric ID in the shared string table.
            copyItem.Text = AlroBex.Core.StringTable.GetInstance().GetString(COPY_LABEL_NO);
            pasteItem.Text = AlroBex.Core.StringTable.GetInstance().GetString(PASTE_LABEL_NO);
            menu.Items.Add(copyItem);
            menu.Items.Add(pasteItem);
            this.txt_input.ContextMenuStrip = menu;
            // Copy goes straight to the clipboard, while paste shares PasteText with the Ctrl+V
            // handler.
            copyItem.Click += new EventHandler(this.ContextMenu_CopyClicked);
            pasteItem.Click += new EventHandler(this.ContextMenu_PasteClicked);

        }

        /// <summary>
        /// <コピー>ボタンクリックイベント
        /// </summary>
        /// <param name="sender">Object型 イベント発生オブジェクト</param>
        /// <param name="e">EventArgs型 イベント情報</param>
        private void ContextMenu_CopyClicked(object sender, EventArgs e)
        {
            // An empty selection copies nothing and leaves the clipboard as it was; passing true
            // keeps the copied text on the clipboard after the application exits.
            if (this.txt_input.SelectedText.Length > 0)
            {
                Clipboard.SetDataObject(this.txt_input.SelectedText, true);
            }
        }

        /// <summary>
        /// <貼り付け>ボタンクリックイベント
        /// </summary>
        /// <param name="sender">Object型 イベント発生オブジェクト</param>
        /// <param name="e">EventArgs型 イベント情報</param>
        private void ContextMenu_PasteClicked(object sender, EventArgs e)
        {
            // START and END are logged around the call, with END in finally so it is written even
            // if PasteText throws; the other handlers follow the same pattern.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                this.PasteText();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// CtrlVキー押下判定メソッド
        /// </summary>
        /// <param name="sender">Object型 イベント発生オブジェクト</param>
        /// <param name="e">KeyEventArgs型 イベント情報</param>
        private void txt_input_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // This handler is attached to txt_input.KeyDown, so it runs inside
                // MaxByteLengthRichTextBox.OnKeyDown's base call, after the Return and read-only
                // checks; after the custom paste the key is marked handled.
                if (e.Control && (e.KeyCode == Keys.V))
                {
                    this.PasteText();
                    e.Handled = true;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// テキスト貼り付けメソッド
        /// </summary>
        private void PasteText()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // Only text content is pasted; any other clipboard format is ignored.
                if (Clipboard.ContainsText())
                {
                    string clipboardText = string.Empty;

                    clipboardText = Clipboard.GetText();

                    // With a selection, assigning SelectedText replaces just the selected part
                    // with the clipboard text.
                    if (this.txt_input.SelectedText.Length > 0)
                    {
                        this.txt_input.SelectedText = clipboardText;
                    }
                    else
                    {
                        // Without a selection the whole text is rebuilt with the clipboard text
                        // inserted at the caret; e.g. "abc" with the caret at 1 and "XY" on the
                        // clipboard becomes "aXYbc".
                        StringBuilder newText = new StringBuilder();
                        newText.Append(this.InPutString);
                        int pos = this.txt_input.SelectionStart;
                        newText.Insert(pos, clipboardText);

                        // Writing InPutString replaces the text box's entire content in one
                        // assignment.
                        this.InPutString = newText.ToString();
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Gets this screen's ID.
        /// </summary>
        public override string ScreenID
        {
            // Fixed ID "1521" for this screen.
            get { return "1521"; }
        }

        /// <summary>
        /// 入力文字列の get set プロパティを取得又は設定します。
        /// </summary>
        public string InPutString
        {
            // Reads and writes txt_input directly; the popup keeps no separate copy of the text.
            get { return this.txt_input.Text; }
            set { this.txt_input.Text = value; }
        }

        /// <summary>
        /// 入力可能文字数プロパティを取得又は設定します。
        /// </summary>
        public int MaxInputTextLength
        {
            // The text box refuses typing beyond this limit; the field also derives _maxInputEmNum.
            get { return this.txt_input.MaxLength; }
            set
            {
                // Stored for Popup1521_Load, which halves it into _maxInputEmNum, so it has to be
                // set before the popup loads; until then MaxLength keeps the 1024 set in
                // InitializeComponent.
                this._maxInputTextLength = value;
                this.txt_input.MaxLength = value;
            }
        }

        /// <summary>
        /// 入力モード プロパティを取得又は設定します。
        /// </summary>
        public InputMode Input
        {
            // Read once in Popup1521_Load; Title and SubTitle get their own layouts, and any other
            // value falls through to the Comment layout.
            get;
            set;
        }

		#endregion

        #region パブリック列挙型

        /// <summary>
        /// 入力文字モードを表します。
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// Comment is the only mode in which MaxByteLengthRichTextBox.OnKeyDown lets Return
            /// through.
            /// </summary>
            Title = 0,
            SubTitle = 1,
            Comment = 2,
        }

        #endregion

        /// <summary>
        /// オフセットＸ位置
        /// </summary>
        private int OFFSITE_X = Convert.ToInt32(Popup1521Setting.Default.offsite_x);

        /// <summary>
        /// 表示用フォント設定
        /// </summary>
        private Font TITLE_FONT = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("メイリオ", 11F, System.Drawing.FontStyle.Regular));

        /// <summary>
        /// 画面イベント-[btn_Cancel_Click]
        /// </summary>
        /// <param name="sender">Object型 イベント発生オブジェクト</param>
        /// <param name="e">EventArgs型 イベント情報</param>
        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // The popup is hosted in a form; closing it with DialogResult.Cancel tells the
                // caller to discard the text.
                Form win = this.ParentForm;

                win.DialogResult = DialogResult.Cancel;
                win.Close();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// 画面イベント-[btn_textReflect_Click]
        /// </summary>
        /// <param name="sender">Object型 イベント発生オブジェクト</param>
        /// <param name="e">EventArgs型 イベント情報</param>
        private void btn_textReflect_Click(object sender, System.EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // Rejected text shows a modal I001 message (Info087, OK button only) over the
                // parent form, then returns with the popup still open for editing.
                if (!this.IsEnableInput(this.txt_input.Text))
                {
                    using (Popup popup = new Popup("I001"))
                    {
                        PopupI001 screen = popup.CurrentScreen as PopupI001;
                        screen.Information = PopupI001.InformationType.Info087;
                        screen.Button = PopupI001.ButtonType.Ok;
                        popup.ShowDialog(this.ParentForm);
                    }

                    return;
                }

                // Accepted text closes the form with OK; the caller then reads InPutString.
                Form win = this.ParentForm;

                win.DialogResult = DialogResult.OK;
                win.Close();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        /// <summary>
        /// Popup Load イベント
        /// </summary>
        /// <param name="sender">Object型 イベント発生オブジェクト</param>
        /// <param name="e">EventArgs型 イベント情報</param>
        private void Popup1521_Load(object sender, System.EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            // The popup is centered in the main form's client area with integer division; e.g. a
            // 1024x768 client and this 434x153 size give (295, 307).
            try
            {
                // メイン画面の座標を取得
                Rectangle rctRect = ((Control)MainForm.GetInstance()).ClientRectangle;

                // 座標の設定
                this.Location = new Point((rctRect.Width - this.Width) / 2, (rctRect.Height - this.Height) / 2);

                // Title and SubTitle share the same background image and a single-line box and
                // differ only in the label image; the Comment branch uses another background and
                // leaves Multiline as set by the designer.
                if (this.Input == InputMode.Title)
                {
                    // 入力モードの設定
                    this.txt_input.TextMode = InputMode.Title;

                    //入力可能文字数の設定
                    _maxInputEmNum = this._maxInputTextLength / 2;

                    //画像の設定
                    picLabelImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_titleLabel_ImagePath);
                    // The background image sets the size of bg_cPicBox, and the text box is made 2
                    // pixels smaller and offset by 1, so a 376x47 image at (27, 35) gives a 374x45
                    // box at (28, 36).
                    _inputBgImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_txtboxpoptitle_ImagePath);
                    this.bg_cPicBox.Width = _inputBgImage.Width;
                    this.bg_cPicBox.Height = _inputBgImage.Height;
                    this.bg_cPicBox.BackgroundImage = this._inputBgImage;
                    this.bg_cPicBox.BackgroundImageLayout = ImageLayout.Stretch;

                    // テキスト
                    this.txt_input.Width = _inputBgImage.Width - 2;
                    this.txt_input.Height = _inputBgImage.Height - 2;
                    this.txt_input.Location = new Point(bg_cPicBox.Location.X + 1, bg_cPicBox.Location.Y + 1);
                    // Single-line, matching OnKeyDown's blocking of Return in this mode.
                    this.txt_input.Multiline = false;
                    // Brought in front of bg_cPicBox, which it overlaps.
                    this.txt_input.BringToFront();
                }
                else if (this.Input == InputMode.SubTitle)
                {
                    // 入力モードの設定
                    this.txt_input.TextMode = InputMode.SubTitle;

                    //入力可能文字数の設定
                    _maxInputEmNum = this._maxInputTextLength / 2;

                    //画像の設定
                    picLabelImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_subtitleLabel_ImagePath);
                    // Same background as the Title branch; only the label image differs.
                    _inputBgImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_txtboxpoptitle_ImagePath);
                    this.bg_cPicBox.Width = _inputBgImage.Width;
                    this.bg_cPicBox.Height = _inputBgImage.Height;
                    this.bg_cPicBox.BackgroundImage = this._inputBgImage;
                    this.bg_cPicBox.BackgroundImageLayout = ImageLayout.Stretch;

                    // テキスト
                    this.txt_input.Width = _inputBgImage.Width - 2;
                    this.txt_input.Height = _inputBgImage.Height - 2;
                    this.txt_input.Location = new Point(bg_cPicBox.Location.X + 1, bg_cPicBox.Location.Y + 1);
                    this.txt_input.Multiline = false;
                    this.txt_input.BringToFront();
                }
                else
                {
                    // 入力モードの設定
                    this.txt_input.TextMode = InputMode.Comment;

                    //入力可能文字数の設定
                    _maxInputEmNum = this._maxInputTextLength / 2;

                    //画像の設定
                    picLabelImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_textLabel_ImagePath);
                    // Comment mode uses its own background image and keeps the RichTextBox's
                    // Multiline setting, so Return can start new lines.
                    _inputBgImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_txtboxpopcom_ImagePath);
                    this.bg_cPicBox.Width = _inputBgImage.Width;
                    this.bg_cPicBox.Height = _inputBgImage.Height;
                    this.bg_cPicBox.BackgroundImage = this._inputBgImage;
                    this.bg_cPicBox.BackgroundImageLayout = ImageLayout.Stretch;

                    // テキスト
                    this.txt_input.Width = _inputBgImage.Width - 2;
                    this.txt_input.Height = _inputBgImage.Height - 2;
                    this.txt_input.Location = new Point(bg_cPicBox.Location.X + 1, bg_cPicBox.Location.Y + 1);
                    this.txt_input.BringToFront();

                }

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        #region AccessableMetod

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The label image is drawn before the base paint runs.
            this.MaxLengthPaint(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// ピクチャ描画制御
        /// </summary>
        private void MaxLengthPaint(System.Drawing.Graphics g)
        {
            // picLabelImage stays null until Popup1521_Load sets it, so a paint before loading
            // draws nothing.
            if (picLabelImage != null)
            {
                g.DrawImage(picLabelImage, PICTITLE_X, PICTITLE_Y, picLabelImage.Width, picLabelImage.Height);
            }   
        }

        /// <summary>
        /// 入力文字列の入力可否チェック
        /// 注記︓文字列の変換先はUTF-8
        /// </summary>
        private bool IsEnableInput(string input)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.START_METHOD);
            try
            {
                // Null or empty text is accepted.
                if (string.IsNullOrEmpty(input))
                {
                    return true;
                }

                foreach (char ch in input)
                {
                    // 改行は除く
                    if ((ch.Equals(NEW_LINE_CR)) || (ch.Equals(NEW_LINE_LF)))
                    {
                        // CR and LF are the only control characters allowed through.
                        continue;
                    }

                    // The first other control character, such as a tab, rejects the whole text and
                    // logs its UTF-8 bytes in hex.
                    if (char.IsControl(ch))
                    {
                        // 文字列取得…
                        byte[] hex = System.Text.Encoding.UTF8.GetBytes(ch.ToString());
                        // Room for two hex digits per byte.
                        StringBuilder str = new StringBuilder(hex.Length * 2);
                        foreach (byte hexone in hex)
                        {
                            // Convert.ToString(b, 16) gives one digit for values under 16, so a
                            // '0' is added first; a tab (0x09) becomes "09" rather than "9".
                            if (hexone < 16)
                            {
                                str.Append('0');
                            }
                            str.Append(Convert.ToString(hexone, 16));
                        }

                        // The message puts "00" before the hex bytes, so a tab is logged as
                        // "0009".
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Character of code that can not be entered [UTF-8 hexdemical]:00" + str.ToString());
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        #endregion

	#region Dispose

        /// <summary>
        /// リソースの解放
        /// <param name="disposing">bool型 任意のリソースを破棄する場合 true。それ以外は false。</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Each owned resource is released only when disposing is true and is set to null
            // afterwards, so a second call skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The display font is created in a field initializer and released here.
            if ((disposing) && (TITLE_FONT != null))
            {
                TITLE_FONT.Dispose();
                TITLE_FONT = null;
            }

            // Background image loaded in Popup1521_Load.
            if ((disposing) && (this._inputBgImage != null))
            {
                this._inputBgImage.Dispose();
                this._inputBgImage = null;
            }

            // Label image loaded in Popup1521_Load and drawn in MaxLengthPaint.
            if ((disposing) && (picLabelImage != null))
            {
                picLabelImage.Dispose();
                picLabelImage = null;
            }

            // The base class is disposed last, after this class's own resources.
            base.Dispose(disposing);
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// 文字数設定用画像
        /// </summary>
        private System.Drawing.Image picLabelImage;

        /// <summary>
        /// 絵文字を制御するために利用。入力可能文字数を絵文字数に変換するために利用
        /// </summary>
        private int _maxInputEmNum;

        /// <summary>
        /// 入力領域
        /// </summary>
        private System.Drawing.Image _inputBgImage;

        #endregion
		
		#region コンポーネント

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		// 入力領域背景用CustomPictureBox
        private ServiceApp.Common.CustomUserControl.CustomPictureBox bg_cPicBox;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Popup1521));
            this.bg_cPicBox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_textReflect = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_Cancel = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.txt_input = new MaxByteLengthRichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bg_cPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // bg_cPicBox
            // 
            this.bg_cPicBox.Location = new System.Drawing.Point(27, 35);
            this.bg_cPicBox.Name = "bg_cPicBox";
            this.bg_cPicBox.Size = new System.Drawing.Size(376, 47);
            this.bg_cPicBox.TabIndex = 5;
            this.bg_cPicBox.TabStop = false;
            // 
            // btn_textReflect
            // 
            this.btn_textReflect.DisableBitmap = null;
            this.btn_textReflect.DisableBitmapFilePath = Popup1521Setting.Default.btn_reflect_d_ImagePath;
            this.btn_textReflect.IsRepeat = false;
            this.btn_textReflect.Location = new System.Drawing.Point(222, 96);
            this.btn_textReflect.Name = "btn_textReflect";
            this.btn_textReflect.PushedBitmap = null;
            this.btn_textReflect.PushedBitmapFilePath = Popup1521Setting.Default.btn_reflect_c_ImagePath;
            this.btn_textReflect.RepeatEventHandler = null;
            this.btn_textReflect.RepeatInterval = 0;
            this.btn_textReflect.Size = new System.Drawing.Size(152, 51);
            this.btn_textReflect.TabIndex = 2;
            this.btn_textReflect.UseVisualStyleBackColor = true;
            this.btn_textReflect.WaitBitmap = null;
            this.btn_textReflect.WaitBitmapFilePath = Popup1521Setting.Default.btn_reflect_n_ImagePath;
            this.btn_textReflect.Click += new System.EventHandler(btn_textReflect_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DisableBitmap = null;
            this.btn_Cancel.DisableBitmapFilePath = Popup1521Setting.Default.btn_cansel_d_ImagePath;
            this.btn_Cancel.IsRepeat = false;
            this.btn_Cancel.Location = new System.Drawing.Point(61, 96);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.PushedBitmap = null;
            this.btn_Cancel.PushedBitmapFilePath = Popup1521Setting.Default.btn_cansel_c_ImagePath;
            this.btn_Cancel.RepeatEventHandler = null;
            this.btn_Cancel.RepeatInterval = 0;
            this.btn_Cancel.Size = new System.Drawing.Size(151, 51);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.WaitBitmap = null;
            this.btn_Cancel.WaitBitmapFilePath = Popup1521Setting.Default.btn_cansel_n_ImagePath;
            this.btn_Cancel.Click += new System.EventHandler(btn_Cancel_Click);
            // 
            // txt_input
            // 
            this.txt_input.BackColor = System.Drawing.SystemColors.Window;
            this.txt_input.BackgroundImage = System.Drawing.Image.FromFile(Popup1521Setting.Default.pic_txtboxpoptitle_ImagePath);
            this.txt_input.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_input.EnCoding = "Shift_JIS";
            this.txt_input.Font = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("メイリオ", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128))));
            this.txt_input.ImeMode = Popup1521Setting.Default.txt_input_ImeMode;
            this.txt_input.Location = new System.Drawing.Point(27, 35);
            this.txt_input.Margin = new System.Windows.Forms.Padding(0);
            this.txt_input.MaxByteLength = 65535;
            this.txt_input.MaxLength = 1024;
            this.txt_input.Name = "txt_input";
            this.txt_input.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txt_input.ShortcutsEnabled = true;
            this.txt_input.Size = new System.Drawing.Size(376, 40);
            this.txt_input.LanguageOption = System.Windows.Forms.RichTextBoxLanguageOptions.UIFonts;
            this.txt_input.TabIndex = 6;
            this.txt_input.Text = "";
            this.txt_input.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_input_KeyDown);
            // 
            // Popup1521
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.txt_input);
            this.Controls.Add(this.bg_cPicBox);
            this.Controls.Add(this.btn_textReflect);
            this.Controls.Add(this.btn_Cancel);
            this.Location = new System.Drawing.Point(287, 266);
            this.Name = "Popup1521";
            this.Size = new System.Drawing.Size(434, 153);
            this.Load += new System.EventHandler(this.Popup1521_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bg_cPicBox)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Byte-limited input box; its text is exposed through InPutString and its mode and size
        /// are set in Popup1521_Load.
        /// </summary>
        private MaxByteLengthRichTextBox txt_input;

        /// <summary>
        /// [btn_Cancel]ボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton btn_Cancel;

        /// <summary>
        /// [btn_textReflect]ボタン
        /// </summary>
        private ServiceApp.Common.CustomUserControl.SoundButton btn_textReflect;

        #endregion
    }
}
