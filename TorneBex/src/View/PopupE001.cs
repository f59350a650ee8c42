/*
 * Shows an error popup made of a background image, a message picture and either one confirm button
 * or a left/right pair. A caller sets ErrorMessage, directly or by mapping an ErrorCode through
 * SetErrorCode, and sets Button before the screen loads; the Button setter swaps button images and
 * DialogResult values, then calls showButton to pick which buttons are visible. On Load,
 * PopupE001_Load runs first because InitializeComponent subscribes it before the constructor adds
 * OnLoad: it loads the background, fixes the confirm button's result and centers the popup on
 * MainForm's client area, after which OnLoad loads the message image named after ErrorMessage.
 * ContinuableError separately sorts error codes into ones processing can continue after and ones
 * it cannot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Controller;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace TorneBex.View
{
	/// <summary>
	/// Must sit inside a Popup: the OK click handler casts Parent to Popup to close it, so any
	/// other container makes that cast throw.
	/// </summary>
	public class PopupE001 : ServiceScreenBase
	{
		/// <summary>
		/// ボタンタイプ（ＰＦ Ａ定義）
		/// </summary>
		[DefaultValue(ButtonType.Ok)]
		public enum ButtonType
		{
			/// <summary>
			/// Ok and Yes both reuse btnOk with different images and DialogResult; RetryAbort hides
			/// it and shows btnDoubleLeft (Abort) and btnDoubleRight (Retry).
			/// </summary>
			Ok,
			Yes,
			RetryAbort,
		}

		/// <summary>
		/// エラーメッセージ種別定義（ＰＦ Ａ定義）
		/// </summary>
		[DefaultValue(ErrorMessageType.None)]
		public enum ErrorMessageType
		{
			/// <summary>表示なし</summary>
			None = 0x00,
			/// <summary>テスト欄Exception画面</summary>
			Error001,
			/// <summary>E001 システムエラーが発生しました。</summary>
			Error002,
			/// <summary>E002 設定ファイルが見つかりません。</summary>
			Error003,
			/// <summary>E003 設定ファイルの形式が正しくありません。</summary>
			Error004,
			/// <summary>E004 サーバーに接続できません。ネットワークの接続を確認してください。</summary>
			Error005,
			/// <summary>E005 接続中に切断されました。ネットワークの接続を確認してください。</summary>
			Error006,
			/// <summary>E006 再接続しています。（○○○）</summary>
			Error007,
			/// <summary>E007 再接続に失敗しました</summary>
			Error008,
			/// <summary>E008 お知らせ画像は削除されました</summary>
			Error009,
			/// <summary>E009 お知らせ広告は削除されました</summary>
			Error010,
			/// <summary>E010 Service Appを終了しますか？</summary>
			Error011,
			/// <summary>E011 ２度続けて接続できませんでした。Service Appを終了します。</summary>
			Error012,
			/// <summary>E012 登録草稿情報がサーバーと一致しません。</summary>
			Error013,
			/// <summary>E013 購読情報がサーバーと一致しません</summary>
			Error014,
			/// <summary>E014 キーボードからの入力が未檢出</summary>
			Error015,
			/// <summary>E015 デバッグ用エラー</summary>
			Error016,
			/// <summary>E016 ドリームキャッチがoffになっています。未購入のアプリケーションは動作できません。</summary>
			Error017,
			/// <summary>E017 ファイルが不正です。再度ダウンロードを行ってください。</summary>
			Error018,
			/// <summary>E018 サーバーからのデータに不備がありました。</summary>
			Error019,
			/// <summary>E019 アプリケーションの情報を取得できませんでした。</summary>
			Error020,
			/// <summary>E020 ユーザー情報が間違っています。編集画面に戻ります。</summary>
			Error021,
			/// <summary>E021 ダウンロードが実行できません。時間をおいて再度実行してください。</summary>
			Error022,
			/// <summary>E022 選択はできません。</summary>
			Error023,
			/// <summary>E023 メインメニュー画面に戻ります。</summary>
			Error024,
			/// <summary>E024 アプリケーションエンジン画面に戻ります。</summary>
			Error025,
			/// <summary>E025 申し訳ございません、現在サーバーと接続できませんでした。しばらくしてから再度試みてください。</summary>
			Error026,
			/// <summary>E026 メール送信に失敗しました。記入内容を確認の上、再送信してください。</summary>
			Error027,
			/// <summary>E027 申し訳ございません。ただいま提供を中止しております。お手数をお掛けいたしますが、しばらくしてから再度お試しください。</summary>
			Error028,
			/// <summary>E028 未登録のためアプリケーションは実行できません。入園してIDを登録してください。</summary>
			Error029,
			/// <summary>E029 ユーザーIDが間違っております。IDを確認してください。</summary>
			Error030,
			/// <summary>E030 WEB共通認証エラーです。入園してIDを登録してください。</summary>
			Error031,
			/// <summary>E031 認証できませんでした　ユーザーIDが無効です。</summary>
			Error032,
			/// <summary>E032 画面が間違っております。掲示板へ戻ります。</summary>
			Error033,
			/// <summary>E033 入力が間違っております。編集画面へ戻ります。</summary>
			Error034,
		}

		/// <summary>
		/// 初期設定
		/// </summary>
		private ButtonType _button = ButtonType.Ok;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components;
		/// <summary>
		/// The single confirm button, serving both the Ok and the Yes type.
		/// </summary>
		private SoundButton btnOk;
		/// <summary>
		/// Shows the message image that OnLoad loads for ErrorMessage.
		/// </summary>
		private CustomPictureBox picMsgArea;
		/// <summary>
		/// Right half of the RetryAbort pair; its images and Retry result come only from the Button
		/// setter, since the designer leaves its bitmap paths null.
		/// </summary>
		private SoundButton btnDoubleRight;
		/// <summary>
		/// Left half of the pair, given its Abort images and result the same way.
		/// </summary>
		private SoundButton btnDoubleLeft;

		/// <summary>
		/// Also written into the load log line, so each load records E001 together with the message
		/// type.
		/// </summary>
		public override string ScreenID { get { return "E001"; } }

		/// <summary>
		/// エラー文言種別取得/設定処理
		/// </summary>
		public ErrorMessageType ErrorMessage { get; set; }

		/// <summary>
		/// Stores the display type only; the image is chosen when OnLoad runs, so this must be
		/// called before the screen loads for the mapped message to appear.
		/// </summary>
		public void SetErrorCode(ErrorCode err)
		{
			ErrorMessage = ConvertErrorCode(err);
		}

		/// <summary>
		/// ErrorCodeから文言を取得する処理
		/// </summary>
		/// <param name="err">ErrorCode型</param>
		/// <returns>ErrorMessage型</returns>
		private ErrorMessageType ConvertErrorCode(ErrorCode err)
		{
			//仕様書と引数は、極力一致させるコト(FW担当者)
			ErrorMessageType errm = ErrorMessageType.Error001;
			// Any code not listed keeps the Error001 default, so this mapping yields only Error001
			// to Error006, Error008, Error012 or Error016; e.g. E5010_RECONNECT_TIMEOUT falls in
			// the reconnect group and gives Error008.
			switch (err)
			{
				case ErrorCode.EXCEPTION_TEST:
					// テスト欄Exception画面
					errm = ErrorMessageType.Error001;
					break;
				case ErrorCode.ERR_SYSTEM:
				case ErrorCode.ERR_ARGUMENT:
				case ErrorCode.INTERNAL_ERROR:
					// E001 システムエラーが発生しました。
					errm = ErrorMessageType.Error002;
					break;
				case ErrorCode.TERM_ERR:
				case ErrorCode.NOT_PARAMETER:
				case ErrorCode.PARAM_ERROR:
					// E002 設定ファイルが見つかりません。
					errm = ErrorMessageType.Error003;
					break;
				case ErrorCode.TERFILE_FORMAT_ERR:
					// E003 設定ファイルの形式が正しくありません。
					errm = ErrorMessageType.Error004;
					break;
				case ErrorCode.E5008_CONNECT_FAILURE:
					// サーバー接続エラー（起動時）
					// E004 サーバーに接続できません。ネットワークの接続を確認してください。
					errm = ErrorMessageType.Error005;
					break;
				case ErrorCode.E5007_CONNECT_ABNORMAL:
					// E005 接続中に切断されました。ネットワークの接続を確認してください。
					errm = ErrorMessageType.Error006;
					break;
				case ErrorCode.E5009_RECONNECT_FAILURE:
				case ErrorCode.E5010_RECONNECT_TIMEOUT:
				case ErrorCode.E5011_RECONNECT_REFUSED:
					// E007 再接続に失敗しました
					errm = ErrorMessageType.Error008;
					break;
				case ErrorCode.E5012_CONNECT_RETRY_OVER:
				case ErrorCode.E5013_SEND_RETRY_OVER:
				case ErrorCode.E5014_RECEIVE_RETRY_OVER:
					// E011 ２度続けて接続できませんでした。Service Appを終了します。
					errm = ErrorMessageType.Error012;
					break;
				case ErrorCode.E7031_ALREADY_BOOTED:
					// アプリケーションはすでに起動されています。
					// 同じアプリケーションを起動した場合は
					// 「E016 デバッグ用エラー」固定を表示する仕様となっていたため、それに従います。
					// E016 デバッグ用エラー
					errm = ErrorMessageType.Error016;
					break;
			}
			return errm;
		}

		/// <summary>
		/// ボタンタイプ取得／設定処理
		/// </summary>
		public ButtonType Button
		{
			get
			{
				return _button;
			}
			set
			{
				// Returning early on an unchanged value also skips showButton; since _button
				// starts as Ok, assigning Ok before any other value keeps the designer's Ok
				// images.
				if (value == _button)
				{
					return;
				}
				_button = value;
				// Yes and Ok both reconfigure btnOk and clear its disabled image; switching back
				// from Yes to Ok is what restores the Ok images and DialogResult.OK.
				if (ButtonType.Yes.Equals(_button))
				{
					// Yes/No
					this.btnOk.DisableBitmapFilePath = null;
					this.btnOk.PushedBitmapFilePath = PopupE001Setting.Default.btn_Yes_CImagePath;
					this.btnOk.WaitBitmapFilePath = PopupE001Setting.Default.btn_Yes_NImagePath;
					this.btnOk.DialogResult = DialogResult.Yes;
				}
				else if (ButtonType.Ok.Equals(_button))
				{
					// OK
					this.btnOk.DisableBitmapFilePath = null;
					this.btnOk.PushedBitmapFilePath = PopupE001Setting.Default.btn_Ok_CImagePath;
					this.btnOk.WaitBitmapFilePath = PopupE001Setting.Default.btn_Ok_NImagePath;
					this.btnOk.DialogResult = DialogResult.OK;
				}
				else if (ButtonType.RetryAbort.Equals(_button))
				{
					// AbortRetry
					// 左ボタン
					this.btnDoubleLeft.DisableBitmapFilePath = null;
					// RetryAbort leaves btnOk's images and DialogResult untouched; only the pair
					// is configured here, and showButton then hides btnOk.
					this.btnDoubleLeft.PushedBitmapFilePath = PopupE001Setting.Default.btn_abort_cImagePath;
					this.btnDoubleLeft.WaitBitmapFilePath = PopupE001Setting.Default.btn_abort_nImagePath;
					this.btnDoubleLeft.DialogResult = DialogResult.Abort;
					// 右ボタン
					this.btnDoubleRight.DisableBitmapFilePath = null;
					this.btnDoubleRight.PushedBitmapFilePath = PopupE001Setting.Default.btn_retry_cImagePath;
					this.btnDoubleRight.WaitBitmapFilePath = PopupE001Setting.Default.btn_retry_nImagePath;
					this.btnDoubleRight.DialogResult = DialogResult.Retry;
				}
				// ボタン表示
				showButton();
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PopupE001()
		{
			// Must run before the Load subscription below, so the designer's PopupE001_Load
			// handler is registered first and therefore runs before OnLoad.
			InitializeComponent();
			//Loadイベント追加
			Load += new EventHandler(OnLoad);
		}
		/// <summary>
		/// 画面初期処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupE001_Load(object sender, EventArgs e)
		{
			// The DesignMode guard keeps the designer from reading image files from setting paths;
			// showButton and the centering still run in both modes.
			if (!DesignMode)
			{
				// 背景画像ロード
				this.BackgroundImage = Image.FromFile(PopupE001Setting.Default.bg_Error_ImagePath);
				// [OK]ボタンに効果音をつける
				ViewController.InitializeSoundButton(this.btnOk);
				// Reasserts the confirm result from _button; for RetryAbort this gives OK, but
				// btnOk is hidden in that mode.
				this.btnOk.DialogResult = ButtonType.Yes.Equals(_button) ? DialogResult.Yes : DialogResult.OK;
			}
			// ボタン表示
			this.showButton();
			// 表示位置 設定
			System.Drawing.Rectangle workingRectangle = MainForm.GetInstance().ClientRectangle;

			// Centers within MainForm's client area using integer division, e.g. a 1280x720 client
			// and a 600x400 popup give (340, 160); a popup larger than the area gets a negative
			// offset.
			this.Location = new System.Drawing.Point(
				(workingRectangle.Width - this.Width) / 2,
				(workingRectangle.Height - this.Height) / 2);
		}

		/// <summary>
		/// [ '左 ]ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDoubleLeft_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// [ 右 ]ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDoubleRight_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// ボタン表示制御処理
		/// </summary>
		private void showButton()
		{
			// Visibility follows only the current Button value, and each call reapplies the sound
			// setup to the buttons it shows.
			switch (this.Button)
			{
				case ButtonType.Ok:
				case ButtonType.Yes:
					// Ok/Yes
					this.btnDoubleLeft.Visible = false;
					this.btnDoubleRight.Visible = false;
					this.btnOk.Visible = true;
					// [OK]ボタンに効果音をつける
					ViewController.InitializeSoundButton(this.btnOk);
					break;
				case ButtonType.RetryAbort:
					// Abort/Retry
					this.btnOk.Visible = false;
					this.btnDoubleLeft.Visible = true;
					this.btnDoubleRight.Visible = true;
					// [左]ボタンに効果音をつける
					ViewController.InitializeSoundButton(this.btnDoubleLeft);
					// [右]ボタンに効果音をつける
					ViewController.InitializeSoundButton(this.btnDoubleRight);
					break;
			}
		}

		/// <summary>
		/// [OK]ボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOk_Click(object sender, EventArgs e)
		{
			((Popup)this.Parent).Close();
		}

		/// <summary>
		/// 画面がアクティブ化する時に、PopupFormの画面へのフォーカス制御を行う。
		/// </summary>
		public override void Activate()
		{
			base.Activate();
		}

		//画面ロードイベント
		private void OnLoad(object sender, EventArgs e)
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.StartMethod);
				// Stays null for None or an empty image directory, which clears any picture on
				// picMsgArea.
				Image msgAreaImg = null;
				//エラーメッセージの設定
				if (ErrorMessage != ErrorMessageType.None)
				{
					string imgDir = PopupE001Setting.Default.pic_MsgArea_ImagePath;
					if (!String.IsNullOrEmpty(imgDir))
					{
						// Builds the file name from the enum member name, e.g. Error005 becomes
						// txt_error005.jpg inside pic_MsgArea_ImagePath; a missing file makes
						// Image.FromFile throw, which propagates after the finally logs the method
						// end.
						string imgName = String.Format("txt_{0}.jpg",
							Enum.GetName(typeof(ErrorMessageType), ErrorMessage).ToLower());
						//エラー文言画像のロード
						msgAreaImg = Image.FromFile(Path.Combine(imgDir, imgName));
					}
				}
				//画像表示
				this.picMsgArea.Image = msgAreaImg;
				LogWriterCS.Instance.WriteLog(LogLevel.Info, "***Operation*** [ScreenLoad]" + this.ScreenID + " [ErrorMessage]" + this.ErrorMessage);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndMethod);
			}
		}

		/// <summary>
		/// 処理継続可能かどうかを判断する
		/// </summary>
		/// <param name="errorCode"></param>
		/// <returns></returns>
		public bool ContinuableError(ErrorCode errorCode)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.StartMethod);
			// The returns inside try still pass through finally, so the end-of-method trace is
			// written whichever branch is taken.
			try
			{
				// True only for the ten codes listed; every other code, including
				// E5007_CONNECT_ABNORMAL and the reconnect failures E5009 to E5011, returns false.
				switch (errorCode)
				{
					case ErrorCode.INPUT_PARAM_ERROR:
					case ErrorCode.E5012_CONNECT_RETRY_OVER:
					case ErrorCode.E5013_SEND_RETRY_OVER:
					case ErrorCode.E5014_RECEIVE_RETRY_OVER:
					case ErrorCode.E7031_ALREADY_BOOTED:
					case ErrorCode.E7105_ADCAF_OFF:
					case ErrorCode.E7088_USER_INFO_FAILED:
					case ErrorCode.E7087_PG_INFO_FAILED:
					case ErrorCode.E7095_PROGRAM_INFO_NODATA:
					case ErrorCode.E7116_USER_EDIT_INCORRECTNESS:
						return true;
					default:
						return false;
				}
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndMethod);
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.picMsgArea = new CustomPictureBox();
			this.btnOk = new SoundButton();
			this.btnDoubleRight = new SoundButton();
			this.btnDoubleLeft = new SoundButton();
			((ISupportInitialize)(this.picMsgArea)).BeginInit();
			this.SuspendLayout();

			//picMsgArea
			this.picMsgArea.Location = PopupE001Setting.Default.pic_MsgArea_Location;
			this.picMsgArea.Name = "picMsgArea";
			this.picMsgArea.Size = PopupE001Setting.Default.pic_MsgArea_Size;
			this.picMsgArea.TabIndex = 2;
			this.picMsgArea.TabStop = false;
			this.picMsgArea.WaitOnLoad = true;

			//btnOk
			this.btnOk.BackColor = Color.Transparent;
			this.btnOk.DisableBitmap = null;
			this.btnOk.DisableBitmapFilePath = PopupE001Setting.Default.btn_Ok_DImagePath;
			this.btnOk.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.btnOk.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.btnOk.IsRepeat = false;
			this.btnOk.Location = PopupE001Setting.Default.btn_Ok_Location;
			this.btnOk.Name = "btnOk";
			this.btnOk.PushedBitmap = null;
			this.btnOk.PushedBitmapFilePath = PopupE001Setting.Default.btn_Ok_CImagePath;
			this.btnOk.RepeatEventHandler = null;
			this.btnOk.RepeatInterval = 0;
			this.btnOk.Size = PopupE001Setting.Default.btn_Ok_Size;
			this.btnOk.TabIndex = 0;
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.WaitBitmap = null;
			this.btnOk.WaitBitmapFilePath = PopupE001Setting.Default.btn_Ok_NImagePath;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);

			//btnDoubleLeft
			this.btnDoubleLeft.DisableBitmap = null;
			this.btnDoubleLeft.DisableBitmapFilePath = null;
			this.btnDoubleLeft.IsRepeat = false;
			this.btnDoubleLeft.Location = PopupE001Setting.Default.btn_DoubleLeft_Location;
			this.btnDoubleLeft.Margin = new Padding(4, 3, 4, 3);
			this.btnDoubleLeft.Name = "btnDoubleLeft";
			this.btnDoubleLeft.PushedBitmap = null;
			this.btnDoubleLeft.PushedBitmapFilePath = null;
			this.btnDoubleLeft.RepeatEventHandler = null;
			this.btnDoubleLeft.RepeatInterval = 0;
			this.btnDoubleLeft.Size = PopupE001Setting.Default.btn_abort_Size;
			this.btnDoubleLeft.TabIndex = 4;
			this.btnDoubleLeft.UseVisualStyleBackColor = true;
			this.btnDoubleLeft.WaitBitmap = null;
			this.btnDoubleLeft.WaitBitmapFilePath = null;
			this.btnDoubleLeft.Click += new EventHandler(this.btnDoubleLeft_Click);

			//btnDoubleRight
			this.btnDoubleRight.DisableBitmap = null;
			this.btnDoubleRight.DisableBitmapFilePath = null;
			this.btnDoubleRight.IsRepeat = false;
			this.btnDoubleRight.Location = PopupE001Setting.Default.btn_DoubleRight_Location;
			this.btnDoubleRight.Margin = new Padding(4, 3, 4, 3);
			this.btnDoubleRight.Name = "btnDoubleRight";
			this.btnDoubleRight.PushedBitmap = null;
			this.btnDoubleRight.PushedBitmapFilePath = null;
			this.btnDoubleRight.RepeatEventHandler = null;
			this.btnDoubleRight.RepeatInterval = 0;
			this.btnDoubleRight.Size = PopupE001Setting.Default.btn_retry_Size;
			this.btnDoubleRight.TabIndex = 5;
			this.btnDoubleRight.UseVisualStyleBackColor = true;
			this.btnDoubleRight.WaitBitmap = null;
			this.btnDoubleRight.WaitBitmapFilePath = null;
			this.btnDoubleRight.Click += new EventHandler(this.btnDoubleRight_Click);

			//PopupE001
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.btnDoubleRight);
			this.Controls.Add(this.btnDoubleLeft);
			this.Controls.Add(this.picMsgArea);
			this.Controls.Add(this.btnOk);
			this.Name = "PopupE001";
			this.Size = PopupE001Setting.Default.bg_PopupScreen_Size;
			this.Load += new EventHandler(this.PopupE001_Load);
			((ISupportInitialize)(this.picMsgArea)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
