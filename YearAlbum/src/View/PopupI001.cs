/*
 * Shows an information popup made of a message image chosen from Information, an optional number
 * or link laid over that image, and one of several button layouts chosen from Button. Callers set
 * Information, Button and the per-message values before the control loads. PopupI001_Load reads
 * them once, so changing them later does not change what is shown. Every button closes the parent
 * Popup. In the End layout the save buttons also set SavePath, IsSaveAs and IsFolderSelected,
 * which can be read after the popup closes. All positions, sizes and image paths come from
 * PopupI001Setting.Default.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    /// <summary>
    /// 情報ポップアップ（メッセージ画像とボタン）
    /// </summary>
    public class PopupI001 : ServiceScreenBase
    {
        /// <summary>
        /// ボタンの種類
        /// </summary>
        public enum ButtonType
        {
            /// <summary>ＯＫボタン</summary>
            Ok,
            /// <summary>
            /// OK has the same value as Ok, so the two names compare equal and both select the
            /// single OK button.
            /// </summary>
            OK = Ok,
            /// <summary>キャンセル／ＯＫボタン</summary>
            OkCancel,
            /// <summary>いいえ／はいボタン</summary>
            YesNo,
            /// <summary>保存／別名で保存／閉じるボタン</summary>
            End
        }

        /// <summary>
        /// メッセージ種別
        /// </summary>
        public enum InformationType
        {
            /// <summary>
            /// None never loads a message image, even if a matching file exists.
            /// </summary>
            None,
            /// <summary>
            /// Each name is lowercased to build its image file name, e.g. Info036 becomes
            /// txt_info036.png, so renaming a member changes which file is looked up.
            /// </summary>
            Info001, Info002, Info003, Info004, Info006, Info007, Info008, Info009, Info010,
            Info011, Info012, Info013, Info014, Info015, Info016, Info017, Info018, Info022,
            Info023, Info025, Info026, Info027, Info028, Info029, Info030, Info031, Info032,
            Info033, Info034, Info035, Info036, Info037, Info038, Info039, Info040, Info042,
            Info043, Info045, Info047, Info048, Info049, Info050, Info051, Info052, Info053,
            Info054, Info055, Info056, Info057, Info058, Info059, Info082, Info086, Info087,
            Info088
        }

        /// <summary>
        /// メッセージ画像のフォルダ（txt_info001.png …）
        /// </summary>
        private const string MessageImageFolder = @"YearAlbum\0\Image\common\Popup\Message";

        #region Windows Form デザイナで生成されたコード

        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CustomPictureBox picMsgArea;
        private Label lblValue;
        private PictureBox picLink;
        /// <summary>
        /// btnSingle serves the Ok and End layouts, and btnDoubleLeft and btnDoubleRight serve
        /// OkCancel and YesNo; SetButtons assigns their results and images at load.
        /// </summary>
        private SoundButton btnSingle;
        private SoundButton btnDoubleLeft;
        private SoundButton btnDoubleRight;
        /// <summary>
        /// Unlike the three result buttons, the save buttons get their images and OK result here,
        /// and SetButtons only shows or hides them.
        /// </summary>
        private SoundButton btnSave;
        private SoundButton btnSaveAs;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls with positions and sizes from the settings. lblValue and
        /// picLink start hidden, and the three result buttons share btnClose_Click.
        /// </summary>
        private void InitializeComponent()
        {
            PopupI001Setting setting = PopupI001Setting.Default;
            this.components = new System.ComponentModel.Container();
            this.picMsgArea = new CustomPictureBox();
            this.lblValue = new Label();
            this.picLink = new PictureBox();
            this.btnSingle = new SoundButton();
            this.btnDoubleLeft = new SoundButton();
            this.btnDoubleRight = new SoundButton();
            this.btnSave = new SoundButton();
            this.btnSaveAs = new SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picMsgArea)).BeginInit();
            this.SuspendLayout();
            // 
            // picMsgArea
            // 
            this.picMsgArea.Location = setting.img_PopupInfoScreenMsg_Location;
            this.picMsgArea.Name = "picMsgArea";
            this.picMsgArea.Size = setting.img_PopupInfoScreenMsg_Size;
            this.picMsgArea.TabStop = false;
            this.picMsgArea.Controls.Add(this.lblValue);
            // 
            // lblValue
            // 
            this.lblValue.BackColor = Color.Transparent;
            this.lblValue.Name = "lblValue";
            this.lblValue.TextAlign = ContentAlignment.MiddleCenter;
            this.lblValue.Visible = false;
            // 
            // picLink
            // 
            this.picLink.BackColor = Color.Transparent;
            this.picLink.Cursor = Cursors.Hand;
            this.picLink.Name = "picLink";
            this.picLink.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picLink.Visible = false;
            this.picLink.Click += new EventHandler(this.picLink_Click);
            // 
            // btnSingle / btnDoubleLeft / btnDoubleRight
            // 
            this.btnSingle.Location = setting.btn_SingleMiddle_Location;
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Size = setting.btn_Size;
            this.btnSingle.Click += new EventHandler(this.btnClose_Click);
            this.btnDoubleLeft.Location = setting.btn_DoubleLeft_Location;
            this.btnDoubleLeft.Name = "btnDoubleLeft";
            this.btnDoubleLeft.Size = setting.btn_Size;
            this.btnDoubleLeft.Click += new EventHandler(this.btnClose_Click);
            this.btnDoubleRight.Location = setting.btn_DoubleRight_Location;
            this.btnDoubleRight.Name = "btnDoubleRight";
            this.btnDoubleRight.Size = setting.btn_Size;
            this.btnDoubleRight.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSave / btnSaveAs
            // 
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.DisableBitmapFilePath = setting.btn_save_dImagePath;
            this.btnSave.Location = setting.btn_save_Location;
            this.btnSave.Name = "btnSave";
            this.btnSave.PushedBitmapFilePath = setting.btn_save_cImagePath;
            this.btnSave.Size = setting.btn_save_Size;
            this.btnSave.WaitBitmapFilePath = setting.btn_save_nImagePath;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSaveAs.DialogResult = DialogResult.OK;
            this.btnSaveAs.DisableBitmapFilePath = setting.btn_saveas_dImagePath;
            this.btnSaveAs.Location = setting.btn_saveas_Location;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.PushedBitmapFilePath = setting.btn_saveas_cImagePath;
            this.btnSaveAs.Size = setting.btn_saveas_Size;
            this.btnSaveAs.WaitBitmapFilePath = setting.btn_saveas_nImagePath;
            this.btnSaveAs.Click += new EventHandler(this.btnSaveAs_Click);
            // 
            // PopupI001
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.picLink);
            this.Controls.Add(this.picMsgArea);
            this.Controls.Add(this.btnSingle);
            this.Controls.Add(this.btnDoubleLeft);
            this.Controls.Add(this.btnDoubleRight);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSaveAs);
            this.Name = "PopupI001";
            this.Size = setting.bg_PopupScreen_Size;
            this.Load += new EventHandler(this.PopupI001_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMsgArea)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PopupI001()
        {
            InitializeComponent();
        }

        /// <summary>
        /// スクリーンID
        /// </summary>
        public override string ScreenID { get { return "I001"; } }

        /// <summary>メッセージ種別</summary>
        public InformationType Information { get; set; }

        /// <summary>ボタンの種類</summary>
        public ButtonType Button { get; set; }

        /// <summary>Info036：コメント料金</summary>
        public decimal Info036Price { get; set; }

        /// <summary>Info038：ロック中（閉じるボタンを予約済み表示にする）</summary>
        public bool Info038isLocked { get; set; }

        /// <summary>Info038：表示時にフォルダ選択を開く</summary>
        public bool IsAutoShowFolderSelect { get; set; }

        /// <summary>Info038：保存先が選ばれた</summary>
        public bool IsFolderSelected { get; private set; }

        /// <summary>Info038：別名で保存が選ばれた</summary>
        public bool IsSaveAs { get; private set; }

        /// <summary>Info038：保存先フォルダ</summary>
        public string SavePath { get; private set; }

        /// <summary>Info048：読み込める画像の上限</summary>
        public int InfoMaxReadImageNum { get; set; }

        /// <summary>Info058：追加できなかった枚数</summary>
        public int Info058Sheets { get; set; }

        /// <summary>Info052／053：リンク先URL</summary>
        public string URL { get; set; }

        /// <summary>
        /// 画面ロード時：種別に応じてメッセージ・値・リンク・ボタンを配置する
        /// </summary>
        private void PopupI001_Load(object sender, EventArgs e)
        {
            PopupI001Setting setting = PopupI001Setting.Default;
            if (!this.DesignMode)
            {
                this.BackgroundImage = Image.FromFile(setting.bg_PopupScreen_ImagePath);
            }

            // Example: Info036 gives YearAlbum\0\Image\common\Popup\Message\txt_info036.png, a
            // relative path resolved against the current directory.
            string msgPath = Path.Combine(MessageImageFolder, string.Format("txt_{0}.png", this.Information.ToString().ToLower()));
            // A missing image file is not an error; the message area just stays empty.
            if (this.Information != InformationType.None && File.Exists(msgPath))
            {
                this.picMsgArea.Image = Image.FromFile(msgPath);
            }

            // Only these five types add content over the message; all other types show the image
            // alone.
            switch (this.Information)
            {
                case InformationType.Info036:
                    // "#,0" groups thousands and drops decimals, e.g. 1500 shows as 1,500, with
                    // the separator taken from the current culture.
                    this.ShowValue(this.Info036Price.ToString("#,0"), setting.txt_036Price_Location, setting.txt_036Price_Size);
                    break;
                case InformationType.Info048:
                    this.ShowValue(this.InfoMaxReadImageNum.ToString(), setting.txt_048LimitPicNum_Location, setting.txt_048LimitPicNum_Size);
                    break;
                case InformationType.Info058:
                    this.ShowValue(this.Info058Sheets.ToString(), setting.txt_LblInfo58_Location, setting.info1_Size);
                    break;
                case InformationType.Info052:
                    // The link appears only when URL is set, as ShowLink checks.
                    this.ShowLink(setting.pic_LinkAdvicePicSelect, setting.picLink_Info052Point, setting.picLink_Info052Size);
                    break;
                case InformationType.Info053:
                    this.ShowLink(setting.pic_LinkAdvicePageEdit, setting.picLink_Info053Point, setting.picLink_Info053Size);
                    break;
            }

            // Button layout depends only on Button, never on Information.
            this.SetButtons(setting);

            Rectangle clientRect = MainForm.GetInstance().ClientRectangle;
            // Centres the popup in the main form's client area, e.g. a client 1024 wide and a
            // popup 600 wide gives x = (1024 - 600) / 2 = 212.
            this.Location = new Point((clientRect.Width - this.Width) / 2, (clientRect.Height - this.Height) / 2);

            if (this.Button == ButtonType.End && this.IsAutoShowFolderSelect)
            {
                // BeginInvoke runs the folder dialog after Load returns, so the popup is already
                // showing when the modal dialog opens. Because it goes through btnSaveAs_Click,
                // either choosing or cancelling a folder closes the popup.
                this.BeginInvoke(new EventHandler(this.btnSaveAs_Click), this.btnSaveAs, EventArgs.Empty);
            }
        }

        /// <summary>
        /// メッセージ上に値を表示する
        /// </summary>
        private void ShowValue(string text, Point location, Size size)
        {
            // lblValue is a child of picMsgArea, so location is relative to the message image, not
            // to the popup.
            this.lblValue.Text = text;
            this.lblValue.Location = location;
            this.lblValue.Size = size;
            this.lblValue.Visible = true;
        }

        /// <summary>
        /// URLがあればリンク画像を表示する
        /// </summary>
        private void ShowLink(string imagePath, Point location, Size size)
        {
            // With no URL the link stays hidden, so picLink_Click cannot be reached with an empty
            // URL.
            if (string.IsNullOrEmpty(this.URL))
            {
                return;
            }
            this.picLink.Image = Image.FromFile(imagePath);
            this.picLink.Location = location;
            this.picLink.Size = size;
            this.picLink.Visible = true;
            // Puts the link above the other child controls, including the message image area.
            this.picLink.BringToFront();
        }

        /// <summary>
        /// ボタン種別に応じてボタンの画像・結果・表示を設定する
        /// </summary>
        private void SetButtons(PopupI001Setting setting)
        {
            // These two flags set visibility at the end; Ok (or OK) leaves both false, so
            // btnSingle is the only result button shown.
            bool isEnd = this.Button == ButtonType.End;
            bool isDouble = this.Button == ButtonType.OkCancel || this.Button == ButtonType.YesNo;
            switch (this.Button)
            {
                case ButtonType.OkCancel:
                    // Negative result on the left, positive on the right; YesNo keeps the same
                    // order.
                    SetButton(this.btnDoubleLeft, DialogResult.Cancel, setting.btn_cancel_cImagePath, setting.btn_cancel_dImagePath, setting.btn_cancel_nImagePath);
                    SetButton(this.btnDoubleRight, DialogResult.OK, setting.btn_ok_cImagePath, setting.btn_ok_dImagePath, setting.btn_ok_nImagePath);
                    break;
                case ButtonType.YesNo:
                    SetButton(this.btnDoubleLeft, DialogResult.No, setting.btn_no_cImagePath, setting.btn_no_dImagePath, setting.btn_no_nImagePath);
                    SetButton(this.btnDoubleRight, DialogResult.Yes, setting.btn_yes_cImagePath, setting.btn_yes_dImagePath, setting.btn_yes_nImagePath);
                    break;
                case ButtonType.End:
                    // Both close images give Cancel; Info038isLocked changes only the images.
                    if (this.Info038isLocked)
                    {
                        SetButton(this.btnSingle, DialogResult.Cancel, setting.btn_reserved_close_cImagePath, setting.btn_reserved_close_dImagePath, setting.btn_reserved_close_nImagePath);
                    }
                    else
                    {
                        SetButton(this.btnSingle, DialogResult.Cancel, setting.btn_unsaved_close_cImagePath, setting.btn_unsaved_close_dImagePath, setting.btn_unsaved_close_nImagePath);
                    }
                    ViewController.InitializeSoundButton(this.btnSave);
                    ViewController.InitializeSoundButton(this.btnSaveAs);
                    // 上書き保存は保存済みのアルバムだけ
                    AlbumSummary album = CommonData.GetInstance().PhotoBook.CurrentAlbumSummary;
                    // Save is enabled only when a current album exists and has an intermediate
                    // save path, which btnSave_Click depends on to derive a folder.
                    this.btnSave.Enabled = album != null && !string.IsNullOrEmpty(album.IntermediateSavePath);
                    break;
                default:
                    SetButton(this.btnSingle, DialogResult.OK, setting.btn_ok_cImagePath, setting.btn_ok_dImagePath, setting.btn_ok_nImagePath);
                    break;
            }
            // Every button's visibility is set on each call, so no layout keeps buttons left over
            // from another.
            this.btnSingle.Visible = !isDouble;
            this.btnDoubleLeft.Visible = isDouble;
            this.btnDoubleRight.Visible = isDouble;
            this.btnSave.Visible = isEnd;
            this.btnSaveAs.Visible = isEnd;
        }

        /// <summary>
        /// ボタンの結果と画像を設定する
        /// </summary>
        private static void SetButton(SoundButton button, DialogResult result, string pushedPath, string disablePath, string waitPath)
        {
            // Sets the result and the three image paths, then passes the button to
            // InitializeSoundButton, the same call the save buttons get.
            button.DialogResult = result;
            button.PushedBitmapFilePath = pushedPath;
            button.DisableBitmapFilePath = disablePath;
            button.WaitBitmapFilePath = waitPath;
            ViewController.InitializeSoundButton(button);
        }

        /// <summary>
        /// 結果ボタン押下：ポップアップを閉じる
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// [保存]押下：現在の保存先へ上書き保存する
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Uses the folder of the current album's intermediate save path, e.g. C:\A\album.dat
            // gives C:\A; SetButtons enables this button only when that path exists.
            this.SavePath = Path.GetDirectoryName(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.IntermediateSavePath);
            this.IsSaveAs = false;
            // IsSaveAs false marks an overwrite, as opposed to the Save As path.
            this.IsFolderSelected = true;
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// [別名で保存]押下：保存先フォルダを選ぶ
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Cancelling leaves IsFolderSelected false and keeps any earlier SavePath and
                // IsSaveAs.
                this.IsFolderSelected = dialog.ShowDialog(this.ParentForm) == DialogResult.OK;
                if (this.IsFolderSelected)
                {
                    this.SavePath = dialog.SelectedPath;
                    this.IsSaveAs = true;
                }
            }
            // The parent form's result is OK whether or not a folder was chosen, so only
            // IsFolderSelected tells the two cases apart.
            this.ParentForm.DialogResult = DialogResult.OK;
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// リンク画像押下：URLを開く
        /// </summary>
        private void picLink_Click(object sender, EventArgs e)
        {
            // Opens the URL with the system's default handler.
            Process.Start(this.URL);
        }
    }
}
