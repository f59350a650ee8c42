/*
 * Information popup shown inside the E001 error frame, with a message image and either one OK
 * button or a Cancel/OK pair. Callers set Information and Button after construction. The Load
 * handler reads both, loads the images, chooses the visible buttons and centres the popup on the
 * main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Controller;

namespace TorneBex.View
{
	/// <summary>
	/// 情報ポップアップ画面。エラーポップアップ(E001)と同じ枠・ボタン配置・文言フォルダで、
	/// Information の文言画像(txt_info0NN.jpg)を表示し、Button に応じた DialogResult を返す。
	/// </summary>
	public class PopupI001 : ServiceScreenBase
	{
		/// <summary>
		/// ボタンタイプ
		/// </summary>
		public enum ButtonType
		{
			Ok,
			OkCancel,
		}

		/// <summary>
		/// 情報文言種別
		/// </summary>
		public enum InformationType
		{
			/// <summary>表示なし</summary>
			None,
			/// <summary>トップへ戻る確認</summary>
			Info001,
			/// <summary>サーバーに接続できない（ログイン時）</summary>
			Info035,
			/// <summary>写真未設定フレームあり（最終確認プレビュー時）</summary>
			Info049,
			/// <summary>写真未設定フレームあり（一時保存時）</summary>
			Info050,
		}

		private SoundButton btnOk;
		private SoundButton btnDoubleLeft;
		private SoundButton btnDoubleRight;
		private CustomPictureBox picMsgArea;

		public override string ScreenID { get { return "I001"; } }

		/// <summary>
		/// 情報文言種別
		/// </summary>
		public InformationType Information { get; set; }

		/// <summary>
		/// ボタンタイプ
		/// </summary>
		public ButtonType Button { get; set; }

		public PopupI001()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 画面初期処理：背景・文言画像・ボタンを設定し、メイン画面中央に置く
		/// </summary>
		private void PopupI001_Load(object sender, EventArgs e)
		{
			// Information and Button are read only in this handler, so they must be set before
			// Load fires. Image.FromFile throws if a configured file is missing.
			this.BackgroundImage = Image.FromFile(PopupE001Setting.Default.bg_Error_ImagePath);
			// 文言画像は E001 と同じ文言フォルダにある (例: Info049 → txt_info049.jpg)
			if (this.Information != InformationType.None)
			{
				string imgDir = PopupE001Setting.Default.pic_MsgArea_ImagePath;
				// The file name comes from the enum member's name, so Info035 gives
				// txt_info035.jpg under the configured folder; renaming a member changes the file
				// the code looks for.
				string imgName = String.Format("txt_{0}.jpg", this.Information.ToString().ToLower());
				this.picMsgArea.Image = Image.FromFile(Path.Combine(imgDir, imgName));
			}

			// Any value other than Ok, which here means OkCancel, hides the single button and
			// shows the pair.
			bool isOk = (this.Button == ButtonType.Ok);
			this.btnOk.Visible = isOk;
			this.btnDoubleLeft.Visible = !isOk;
			this.btnDoubleRight.Visible = !isOk;
			ViewController.InitializeSoundButton(this.btnOk);
			ViewController.InitializeSoundButton(this.btnDoubleLeft);
			ViewController.InitializeSoundButton(this.btnDoubleRight);

			// For example, a 496 × 300 popup on a 1008 × 686 client area is placed at (256, 193).
			// Integer division drops odd remainders, and a client area smaller than the popup
			// gives negative coordinates.
			Rectangle workingRectangle = MainForm.GetInstance().ClientRectangle;
			this.Location = new Point(
				(workingRectangle.Width - this.Width) / 2,
				(workingRectangle.Height - this.Height) / 2);
		}

		/// <summary>
		/// ボタン押下：DialogResult は各ボタンに設定済み。ポップアップを閉じる。
		/// </summary>
		private void btn_Click(object sender, EventArgs e)
		{
			((Popup)this.Parent).Close();
		}

		/// <summary>
		/// The left button is Cancel and uses the common cancel images; the right one is OK and
		/// uses the E001 OK images. All three buttons share btn_Ok_Size, and each carries the
		/// DialogResult that btn_Click leaves in place.
		/// </summary>
		private void InitializeComponent()
		{
			this.picMsgArea = new CustomPictureBox();
			this.btnOk = new SoundButton();
			this.btnDoubleLeft = new SoundButton();
			this.btnDoubleRight = new SoundButton();
			((ISupportInitialize)(this.picMsgArea)).BeginInit();
			this.SuspendLayout();

			//picMsgArea
			this.picMsgArea.Location = PopupE001Setting.Default.pic_MsgArea_Location;
			this.picMsgArea.Name = "picMsgArea";
			this.picMsgArea.Size = PopupE001Setting.Default.pic_MsgArea_Size;
			this.picMsgArea.TabStop = false;

			//btnOk
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = PopupE001Setting.Default.btn_Ok_Location;
			this.btnOk.Name = "btnOk";
			this.btnOk.PushedBitmapFilePath = PopupE001Setting.Default.btn_Ok_CImagePath;
			this.btnOk.Size = PopupE001Setting.Default.btn_Ok_Size;
			this.btnOk.WaitBitmapFilePath = PopupE001Setting.Default.btn_Ok_NImagePath;
			this.btnOk.Click += new EventHandler(this.btn_Click);

			//btnDoubleLeft (キャンセル)
			this.btnDoubleLeft.DialogResult = DialogResult.Cancel;
			this.btnDoubleLeft.Location = PopupE001Setting.Default.btn_DoubleLeft_Location;
			this.btnDoubleLeft.Name = "btnDoubleLeft";
			this.btnDoubleLeft.PushedBitmapFilePath = PopupCommSetting.Default.btn_Cancel_DImagePath;
			this.btnDoubleLeft.Size = PopupE001Setting.Default.btn_Ok_Size;
			this.btnDoubleLeft.WaitBitmapFilePath = PopupCommSetting.Default.btn_Cancel_UImagePath;
			this.btnDoubleLeft.Click += new EventHandler(this.btn_Click);

			//btnDoubleRight (OK)
			this.btnDoubleRight.DialogResult = DialogResult.OK;
			this.btnDoubleRight.Location = PopupE001Setting.Default.btn_DoubleRight_Location;
			this.btnDoubleRight.Name = "btnDoubleRight";
			this.btnDoubleRight.PushedBitmapFilePath = PopupE001Setting.Default.btn_Ok_CImagePath;
			this.btnDoubleRight.Size = PopupE001Setting.Default.btn_Ok_Size;
			this.btnDoubleRight.WaitBitmapFilePath = PopupE001Setting.Default.btn_Ok_NImagePath;
			this.btnDoubleRight.Click += new EventHandler(this.btn_Click);

			//PopupI001
			this.BackColor = Color.Transparent;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.btnDoubleRight);
			this.Controls.Add(this.btnDoubleLeft);
			this.Controls.Add(this.picMsgArea);
			this.Controls.Add(this.btnOk);
			this.Name = "PopupI001";
			this.Size = PopupE001Setting.Default.bg_PopupScreen_Size;
			this.Load += new EventHandler(this.PopupI001_Load);
			((ISupportInitialize)(this.picMsgArea)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
