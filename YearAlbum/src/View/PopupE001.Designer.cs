using ServiceApp.Common;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    public class PopupE001 : ServiceScreenBase
    {
        /// <summary>
        /// 使用状況に応じてボタンサイズを切り替える
        /// </summary>
        [DefaultValue(ButtonType.Ok)]
        public enum ButtonType
        {
            /// <summary>
            /// ＯＫボタン
            /// </summary>
            Ok,
            /// <summary>
            /// はいボタン
            /// </summary>
            Yes,
            /// <summary>
            /// もう一度行う/中止ボタン
            /// </summary>
            RetryAbort
        }

        /// <summary>
        /// メッセージ種別。現段階ではエラーメッセージのみ.
        /// </summary>
        [DefaultValue(ErrorMessageType.None)]
        public enum ErrorMessageType
        {
            /// <summary>
            /// なし
            /// </summary>
            None,
            /// <summary>
            /// 001：データベース接続エラー
            /// </summary>
            Error001,
            /// <summary>
            /// 002：キー生成失敗
            /// </summary>
            Error002,
            /// <summary>
            /// 003：ネットワークエラー(再試行不可)
            /// </summary>
            Error003,
            /// <summary>
            /// 004：ネットワークエラー(再試行可)
            /// </summary>
            Error004,
            /// <summary>
            /// 005：モバイル通信エラー(再試行不可)
            /// </summary>
            Error005,
            /// <summary>
            /// 006：メール送信エラー(再試行可)
            /// </summary>
            Error006,
            /// <summary>
            /// 007：データ登録エラー(再試行可)
            /// </summary>
            Error007,
            /// <summary>
            /// 008：データ取得エラー(再試行不可)
            /// </summary>
            Error008,
            /// <summary>
            /// 009：ファイル取得エラー(再試行可)
            /// </summary>
            Error009,
            /// <summary>
            /// 010：ファイル作成エラー(再試行不可)
            /// </summary>
            Error010,
            /// <summary>
            /// 011：ファイル作成エラー(再試行可)
            /// </summary>
            Error011,
            /// <summary>
            /// 012：ファイルアップロードエラー(再試行不可)
            /// </summary>
            Error012,
            /// <summary>
            /// 013：ファイルアップロードエラー(再試行可)
            /// </summary>
            Error013,
            /// <summary>
            /// 014：ファイルダウンロードエラー(再試行不可)
            /// </summary>
            Error014,
            /// <summary>
            /// 015：ファイルダウンロードエラー(再試行可)
            /// </summary>
            Error015,
            /// <summary>
            /// 016：記録エラー(再試行可)
            /// </summary>
            Error016,
            /// <summary>
            /// 017：印刷エラー(再試行可)
            /// </summary>
            Error017,
            /// <summary>
            /// 018：印刷エラー(印刷不可)
            /// </summary>
            Error018,
            /// <summary>
            /// 019：印刷エラー(印刷不可)
            /// </summary>
            Error019,
            /// <summary>
            /// 020：印刷エラー(印刷不可)
            /// </summary>
            Error020,
            /// <summary>
            /// 021：閲覧期限切れ
            /// </summary>
            Error021,
            /// <summary>
            /// 022：ダウンロード失敗(印刷可能期限切れ)
            /// </summary>
            Error022,
            /// <summary>
            /// 023：PWが一致しない
            /// </summary>
            Error023,
            /// <summary>
            /// 024：PWが空白
            /// </summary>
            Error024,
            /// <summary>
            /// 025：タイムアウト
            /// </summary>
            Error025,
            /// <summary>
            /// 026：入力誤り
            /// </summary>
            Error026,
            /// <summary>
            /// 027：アカウント停止
            /// </summary>
            Error027,
            /// <summary>
            /// 028：アカウント登録中断
            /// </summary>
            Error028,
            /// <summary>
            /// 029：登録エラー発生
            /// </summary>
            Error029,
            /// <summary>
            /// 030：アカウント未登録
            /// </summary>
            Error030,
            /// <summary>
            /// 031：登録対象インストール判定
            /// </summary>
            Error031,
            /// <summary>
            /// 034：ダウンロードエラー(再試行不可)
            /// </summary>
            Error034,
        }


        /// <summary>
        /// コンテナ
        /// </summary>
        private IContainer components;
        /// <summary>
        /// OKボタン
        /// </summary>
        private SoundButton btnOk;
        /// <summary>
        /// メッセージエリア
        /// </summary>
        private CustomPictureBox picMsgArea;
        /// <summary>
        /// もう一度行うボタン
        /// </summary>
        private SoundButton btnDoubleRight;
        /// <summary>
        /// 中止ボタン
        /// </summary>
        private SoundButton btnDoubleLeft;

        #region Windows Form デザイナで生成されたコード

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picMsgArea = new CustomPictureBox();
            this.btnOk = new SoundButton();
            this.btnDoubleRight = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnDoubleLeft = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picMsgArea)).BeginInit();
            this.SuspendLayout();
            // 
            // picMsgArea
            // 
            this.picMsgArea.Location = PopupE001Setting.Default.pic_MsgArea_Location;
            this.picMsgArea.Name = "picMsgArea";
            this.picMsgArea.Size = PopupE001Setting.Default.pic_MsgArea_Size;
            this.picMsgArea.TabIndex = 2;
            this.picMsgArea.TabStop = false;
            this.picMsgArea.WaitOnLoad = true;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DisableBitmap = null;
            this.btnOk.DisableBitmapFilePath = PopupE001Setting.Default.btn_Ok_DImagePath;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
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
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDoubleLeft
            // 
            this.btnDoubleLeft.DisableBitmap = null;
            this.btnDoubleLeft.DisableBitmapFilePath = null;
            this.btnDoubleLeft.IsRepeat = false;
            this.btnDoubleLeft.Location = PopupE001Setting.Default.btn_DoubleLeft_Location;
            this.btnDoubleLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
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
            this.btnDoubleLeft.Click += new System.EventHandler(this.btnDoubleLeft_Click);
            // 
            // btnDoubleRight
            // 
            this.btnDoubleRight.DisableBitmap = null;
            this.btnDoubleRight.DisableBitmapFilePath = null;
            this.btnDoubleRight.IsRepeat = false;
            this.btnDoubleRight.Location = PopupE001Setting.Default.btn_DoubleRight_Location;
            this.btnDoubleRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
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
            this.btnDoubleRight.Click += new System.EventHandler(this.btnDoubleRight_Click);
            // 
            // PopupE001
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btnDoubleRight);
            this.Controls.Add(this.btnDoubleLeft);
            this.Controls.Add(this.picMsgArea);
            this.Controls.Add(this.btnOk);
            this.Name = "PopupE001";
            this.Size = PopupE001Setting.Default.bg_PopupScreen_Size;
            this.Load += new System.EventHandler(this.PopupE001_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMsgArea)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PopupE001()
        {
            InitializeComponent();

            Load += this.OnLoad;
        }

        /// <summary>
        /// スクリーンID
        /// </summary>
        public override string ScreenID { get { return "E001"; } }


        /// <summary>
        /// メッセージ表示エリアの画像を取得／設定できるプロパティ。
        /// </summary>
        public ErrorMessageType ErrorMessage { get; set; }

        /// <summary>
        /// ErrorCode→ErrrorMessepeに変換して設定するメソッド
        /// </summary>
        /// <param name="err">エラーコード</param>
        public void SetErrorCode(ErrorCode err)
        {
            this.ErrorMessage = this.ConvertErrorCode(err);
        }

        /// <summary>
        /// ErrorCodeをErrorMessageTypeに変換
        /// </summary>
        /// <param name="err">エラーコード</param>
        /// <returns>メッセージ種別</returns>
        private ErrorMessageType ConvertErrorCode(ErrorCode err)
        {
            ErrorMessageType ret = ErrorMessageType.Error001;
            switch (err)
            {
                case ErrorCode.ERRORCODE_DATABASE:
                    ret = ErrorMessageType.Error001;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_KEY:
                    ret = ErrorMessageType.Error002;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_SELECT:
                    ret = ErrorMessageType.Error003;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_INSERT:
                    ret = ErrorMessageType.Error004;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_UPDATE:
                    ret = ErrorMessageType.Error005;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_DELETE:
                    ret = ErrorMessageType.Error006;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_TRANSACTION:
                    ret = ErrorMessageType.Error007;
                    break;
                case ErrorCode.ERRORCODE_SERVER:
                    ret = ErrorMessageType.Error008;
                    break;
                case ErrorCode.ERRORCODE_SERVER_AUTH:
                    ret = ErrorMessageType.Error009;
                    break;
                case ErrorCode.ERRORCODE_SERVER_UPDATE:
                    ret = ErrorMessageType.Error010;
                    break;
                case ErrorCode.ERRORCODE_SERVER_DELETE:
                    ret = ErrorMessageType.Error011;
                    break;
                case ErrorCode.ERRORCODE_SERVER_INSERT:
                    ret = ErrorMessageType.Error012;
                    break;
                case ErrorCode.ERRORCODE_SERVER_SELECT:
                    ret = ErrorMessageType.Error013;
                    break;
                case ErrorCode.ERRORCODE_SERVER_TRANSACTION:
                    ret = ErrorMessageType.Error014;
                    break;
                case ErrorCode.ERRORCODE_SERVER_TIMEOUT:
                    ret = ErrorMessageType.Error015;
                    break;
                case ErrorCode.ERRORCODE_SERVER_UPLOAD:
                    ret = ErrorMessageType.Error016;
                    break;
                case ErrorCode.ERRORCODE_SERVER_DOWNLOAD:
                    ret = ErrorMessageType.Error017;
                    break;
                case ErrorCode.ERRORCODE_RESPONSE:
                    ret = ErrorMessageType.Error018;
                    break;
                case ErrorCode.ERRORCODE_INTERNAL:
                    ret = ErrorMessageType.Error019;
                    break;
                case ErrorCode.ERRORCODE_OTHER:
                    ret = ErrorMessageType.Error020;
                    break;
                case ErrorCode.ERRORCODE_OLDVERSION:
                    ret = ErrorMessageType.Error021;
                    break;
                case ErrorCode.ERRORCODE_DATABASE_DATE:
                    ret = ErrorMessageType.Error022;
                    break;
                case ErrorCode.ERRORCODE_NOTMATCH_PASSWORD:
                    ret = ErrorMessageType.Error023;
                    break;
                case ErrorCode.ERRORCODE_REGIST_PAUSE:
                    ret = ErrorMessageType.Error029;
                    break;
                case ErrorCode.ERRORCODE_NOREGIST_SERVICE:
                    ret = ErrorMessageType.Error030;
                    break;
                case ErrorCode.ERRORCODE_TERMINAL:
                    ret = ErrorMessageType.Error031;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ボタンの種類
        /// </summary>
        private ButtonType _button;
        /// <summary>
        /// ボタンの種類を取得／設定するプロパティ。
        /// </summary>
        public ButtonType Button
        {
            get { return _button; }
            set
            {
                ButtonType v = value;
                if (v == _button)
                {
                    return;
                }

                _button = v;
                if (ButtonType.Yes.Equals(_button))
                {
                    this.btnOk.DisableBitmapFilePath = null;
                    this.btnOk.PushedBitmapFilePath = PopupE001Setting.Default.btn_Yes_CImagePath;
                    this.btnOk.WaitBitmapFilePath = PopupE001Setting.Default.btn_Yes_NImagePath;
                    this.btnOk.DialogResult = DialogResult.Yes;
                }
                else if (ButtonType.Ok.Equals(_button))
                {
                    this.btnOk.DisableBitmapFilePath = null;
                    this.btnOk.PushedBitmapFilePath = PopupE001Setting.Default.btn_Ok_CImagePath;
                    this.btnOk.WaitBitmapFilePath = PopupE001Setting.Default.btn_Ok_NImagePath;
                    this.btnOk.DialogResult = DialogResult.OK;
                }
                else if (ButtonType.RetryAbort.Equals(_button))
                {
                    this.btnDoubleLeft.DisableBitmapFilePath = null;
                    this.btnDoubleLeft.PushedBitmapFilePath = PopupE001Setting.Default.btn_abort_cImagePath;
                    this.btnDoubleLeft.WaitBitmapFilePath = PopupE001Setting.Default.btn_abort_nImagePath;
                    this.btnDoubleLeft.DialogResult = DialogResult.Abort;

                    this.btnDoubleRight.DisableBitmapFilePath = null;
                    this.btnDoubleRight.PushedBitmapFilePath = PopupE001Setting.Default.btn_retry_cImagePath;
                    this.btnDoubleRight.WaitBitmapFilePath = PopupE001Setting.Default.btn_retry_nImagePath;
                    this.btnDoubleRight.DialogResult = DialogResult.Retry;
                }
                this.showButton();
            }
        }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント情報</param>
        private void PopupE001_Load(object sender, System.EventArgs e)
        {
            // 背景エリア
            if (!this.DesignMode)
            {
                this.BackgroundImage = Image.FromFile(PopupE001Setting.Default.bg_Error_ImagePath);

                ViewController.InitializeSoundButton(this.btnOk);
                this.btnOk.DialogResult = ButtonType.Yes.Equals(_button) ? DialogResult.Yes : DialogResult.OK;
            }
            this.showButton();


            Rectangle clientRect = MainForm.GetInstance().ClientRectangle;
            this.Location = new Point((clientRect.Width - this.Width) / 2, (clientRect.Height - this.Height) / 2);
        }

        /// <summary>
        /// 中止ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント情報</param>
        private void btnDoubleLeft_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// もう一度行うボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント情報</param>
        private void btnDoubleRight_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// ボタンを表示制御する
        /// </summary>
        private void showButton()
        {
            switch (Button)
            {
                case ButtonType.Yes:
                case ButtonType.Ok:
                    this.btnDoubleLeft.Visible = false;
                    this.btnDoubleRight.Visible = false;

                    this.btnOk.Visible = true;
                    ViewController.InitializeSoundButton(this.btnOk);
                    break;
                case ButtonType.RetryAbort:
                    this.btnOk.Visible = false;

                    this.btnDoubleLeft.Visible = true;
                    this.btnDoubleRight.Visible = true;
                    ViewController.InitializeSoundButton(this.btnDoubleLeft);
                    ViewController.InitializeSoundButton(this.btnDoubleRight);
                    break;
            }
        }

        /// <summary>
        /// OKボタンの押下
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント情報</param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// アクティブ化された時の処理
        /// </summary>
        public override void Activate()
        {
            base.Activate();
        }

        /// <summary>
        /// ビュー初期化時のイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">イベント情報</param>
        private void OnLoad(object sender, System.EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FuncMethodStart);
                Image img = null;
                if (!ErrorMessageType.None.Equals(this.ErrorMessage))
                {
                    // メッセージの作成
                    string imagePath = PopupE001Setting.Default.pic_MsgArea_ImagePath;
                    if (!string.IsNullOrEmpty(imagePath))
                    {
                        // ファイル名の生成
                        string fileName = string.Format("txt_{0}.jpg", System.Enum.GetName(typeof(ErrorMessageType), this.ErrorMessage).ToLower());
                        // ファイルパスの生成
                        img = Image.FromFile(System.IO.Path.Combine(imagePath, fileName));
                    }
                }
                this.picMsgArea.Image = img;
                LogWriterCS.Instance.WriteLog((LogLevel.Operation), "***Operation*** [ScreenLoad]" + this.ScreenID + " [ErrorMessage]" + this.ErrorMessage);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FuncMethodEnd);
            }
        }


        /// <summary>
        /// ダウンロード失敗の再試行可否判定
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <returns>再試行可否</returns>
        public bool ContinuableError(ErrorCode errorCode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FuncMethodStart);
            try
            {
                switch (errorCode)
                {
                    case ErrorCode.ERRORCODE_SERVER_TIMEOUT:
                    case ErrorCode.ERRORCODE_SERVER_SELECT:
                    case ErrorCode.ERRORCODE_SERVER_INSERT:
                    case ErrorCode.ERRORCODE_SERVER_TRANSACTION:
                    case ErrorCode.ERRORCODE_SERVER_UPLOAD:
                    case ErrorCode.ERRORCODE_DATABASE_DATE:
                    case ErrorCode.ERRORCODE_DATABASE_TRANSACTION:
                    case ErrorCode.ERRORCODE_REGIST_PAUSE:
                        return true;
                    default:
                        return false;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.FuncMethodEnd);
            }
        }
    }
}
