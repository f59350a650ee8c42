/*
 * Implements the modal title-input screen 0811: a full-screen OK/Cancel popup that hosts a text
 * input control. The constructor sets the buttons and title image and registers disposal cleanup.
 * Initalize must run before any text property is used, because only it creates textInputCtrl,
 * which OutPutString, InPutString and MaxInputTextLength all dereference. CurrentPage must be set
 * before SetFrontImage, which finds the page's text frame for the given type to pick the keyboard
 * image. On Load the popup fixes its size, centres itself in the working area and loads the
 * input-field image. On Disposed it releases the images and the input control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using NorsaVex.Control;
using ServiceApp.Common.CustomUserControl;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 0811.タイトル入力モーダル画面。
    /// </summary>
    public partial class Popup0811 : AlroBexPopupFullScreenBase
    {

        #region メンバー変数

        /// <summary>
        /// Set by the caller; SetFrontImage reads it to find the text frame being edited.
        /// </summary>
        private Page _currentPage;
        private Frame _currentFrame;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Popup0811()
        {
            InitializeComponent();

            base.Button = ServiceApp.Common.Screen.PopupFullScreenBase.ButtonType.OkCancel;
            base.PopupTitleNamePicPath = Popup0811Setting.Default.pic_TxtTitlekinyu_ImagePath;
            // Fixed positions override wherever the base layout placed the title and footer
            // pictures.
            this.picPopupTitleName.Location = new Point(8, 10);
            this.picPopupFooter.Location = new Point(0, 684);

            // The handler releases images loaded at runtime, which designer-managed disposal does
            // not cover.
            this.Disposed += new EventHandler(this.Popup0811_Disposed);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 編集結果取得のプロパティです
        /// </summary>
        public string OutPutString
        {
            // Reads the control's current text; textInputCtrl is null until Initalize runs.
            get { return this.textInputCtrl.InputString; }
        }

        /// <summary>
        /// 初期表示設定用プロパティです
        /// </summary>
        public string InPutString
        {
            // Sets the text the control starts with; call it after Initalize, since the control
            // does not exist before then.
            set { this.textInputCtrl.DefaultText = value; }
        }

        /// <summary>
        /// 最大入力文字数設定用プロパティです
        /// </summary>
        public int MaxInputTextLength
        {
            set
            {
                // Example: a value of 20 sets MaxLength and MaxEditChar to 20 and
                // MaxTextDisplayChar to 30. Because Initalize overwrites these from settings, set
                // this property after Initalize.
                this.textInputCtrl.MaxLength = value;
                this.textInputCtrl.MaxEditChar = value;
                this.textInputCtrl.MaxTextDisplayChar = value + 10;
            }
        }

        /// <summary>画面ID</summary>
        public override string ScreenID
        {
            get
            {
                return "0811";
            }
        }

        /// <summary>
        /// 現在の編集ページ
        /// </summary>
        public Page CurrentPage
        {
            get { return this._currentPage; }
            set { this._currentPage = value; }
        }

        /// <summary>
        /// 現在編集中の枠
        /// </summary>
        public Frame CurrentFrame
        {
            get { return this._currentFrame; }
            set { this._currentFrame = value; }
        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// 画面初期化処理を行います。
        /// </summary>
        public void Initalize()
        {
            try
            {
                // Only TextInputControlException is wrapped below; a failure in this conversion
                // propagates unchanged.
                int languageID = Convert.ToInt32(ServiceData.GetInstance().CommonData.BootData.LanguageID);

                // The control is built here rather than in the designer code because its
                // constructor needs the language ID and log writer.
                this.textInputCtrl = new TextInputControl(languageID, LogWriterCS.Instance);
                this.textInputCtrl.AlphabetaNumberSymbol = Popup0811Setting.Default.textInputCtrl_AlphabetaNumberSymbol;
                this.textInputCtrl.BackColor = Popup0811Setting.Default.textInputCtrl_BackColor;
                this.textInputCtrl.BoilerPlate = Popup0811Setting.Default.textInputCtrl_BoilerPlate;
                this.textInputCtrl.Hiragana = Popup0811Setting.Default.textInputCtrl_Hiragana;
                this.textInputCtrl.Katakana = Popup0811Setting.Default.textInputCtrl_Katakana;
                this.textInputCtrl.Location = Popup0811Setting.Default.textInputCtrl_Location;
                this.textInputCtrl.Name = Popup0811Setting.Default.textInputCtrl_Name;
                this.textInputCtrl.Number = Popup0811Setting.Default.textInputCtrl_Number;
                this.textInputCtrl.Size = Popup0811Setting.Default.textInputCtrl_Size;
                this.textInputCtrl.MaxLength = Popup0811Setting.Default.textInputCtrl_MaxLength;
                this.textInputCtrl.MaxCategory = Popup0811Setting.Default.textInputCtrl_MaxCategory;
                this.textInputCtrl.MaxSentence = Popup0811Setting.Default.textInputCtrl_MaxSentence;
                this.textInputCtrl.MaxEditChar = Popup0811Setting.Default.textInputCtrl_MaxEditChar;
                this.textInputCtrl.MaxTextDisplayChar = Popup0811Setting.Default.textInputCtrl_MaxTextDisplayChar;
                this.textInputCtrl.CurrentDisplay = (DisplayCode)Popup0811Setting.Default.textInputCtrl_CurrentDisplay;
                // The control is added to the background picture box, so it is positioned and
                // drawn inside it.
                this.picPopupFullBg.Controls.Add(this.textInputCtrl);
            }
            catch (TextInputControlException tce)
            {
                // Creation failures become a Fatal ServiceAppException with its own error code,
                // keeping the original as the inner exception.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.CreateTextInputControlFailed, "TextInputControl Create Error.", tce);
            }
        }

        #endregion

        #region	0811固有の処理群

        /// <summary>
        /// 画面を描画します。
        /// </summary>
        private void Popup0811_Load(object sender, EventArgs e)
        {
            // サイズ設定
            this.Size = new Size(1010, 742);
            // 位置を指定
            this.Location = new Point(
                (Screen.GetWorkingArea(this).Width - this.Width) / 2,
                (Screen.GetWorkingArea(this).Height - this.Height) / 2);

            //画面で使用する各コントロールの調整
            this.AdjustPopupControls();

            // ダイアログが表示された時に再描画を促す
            if (this.ParentForm != null)
            {
                // A Shown handler is attached on each Load, so the input control repaints once the
                // hosting form is actually visible.
                this.ParentForm.Shown += delegate(object sender2, EventArgs e2)
                {
                    this.textInputCtrl.Refresh();
                };
            }
        }

        /// <summary>
        /// 入力対象の文字種別に応じてタイトル画像を設定します。
        /// </summary>
        public void SetFrontImage(TextType textType)
        {
            // Single throws unless CurrentPage has exactly one text frame of this type; that
            // frame's KeyboardImg path is loaded as the title-area image.
            this.picBgTitlearea.BackgroundImage = Image.FromFile(
                this.CurrentPage.FrameList.Single(x => x.Type == FrameType.Text &&
                x.TextData.Type == textType).TextData.KeyboardImg);

            switch (textType)
            {
                // Oomidashi gets the Sub title image; every other text type uses the main image,
                // which the constructor also sets.
                case TextType.Oomidashi:
                    this.picPopupTitleName.BackgroundImage =
                        Image.FromFile(Popup0811Setting.Default.pic_TxtTitlekinyu_ImagePathSub);
                    break;

                default:
                    this.picPopupTitleName.BackgroundImage =
                        Image.FromFile(Popup0811Setting.Default.pic_TxtTitlekinyu_ImagePath);

                    break;
            }
        }

        /// <summary>
        /// 画面で使用する各コントロールの表示を調整します。
        /// </summary>
        private void AdjustPopupControls()
        {
            //入力欄表示
            this.picTxtKinyu.BackgroundImage = Image.FromFile(Popup0811Setting.Default.pic_TxtKinyu_ImagePath);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        private void Popup0811_Disposed(object sender, EventArgs e)
        {
            // Each image is checked for null because SetFrontImage may never have run; each is
            // disposed and then cleared so it is not reused.
            if (this.picBgTitlearea.BackgroundImage != null)
            {
                this.picBgTitlearea.BackgroundImage.Dispose();
                this.picBgTitlearea.BackgroundImage = null;
            }

            if (this.picPopupTitleName.BackgroundImage != null)
            {
                this.picPopupTitleName.BackgroundImage.Dispose();
                this.picPopupTitleName.BackgroundImage = null;
            }

            // Checked for null because Initalize may never have been called; the control is
            // disposed and the field cleared.
            if (this.textInputCtrl != null)
            {
                this.textInputCtrl.Dispose();
                this.textInputCtrl = null;
            }
        }
        #endregion
    }
}
