    namespace ServiceApp.Common.CustomUserControl
{
    using System;
    using System.Windows.Forms;

    using ServiceApp.Common.Data;
    using AlroBex.Utility;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// オペレーションログ出力をサポートするボタンコントロール
    /// </summary>
    public class LoggingButton : Button
    {
        /// <summary>
        /// オペレーションログのメッセージ
        /// </summary>
        private const string OPERATIONLOG_MESSAGE = "Selected";

        /// <summary>
        /// オペレーションログのボタンID出力フォーマット
        /// </summary>
        private const string BUTTONID_FORMAT = "{0:D3}";

        /// <summary>
        /// このコントロールが配置されている画面ID
        /// </summary>
        private string _screenID = string.Empty;

        /// <summary>
        /// このコントロールのID
        /// </summary>
        private int _buttonID;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ServiceID is static, so it is shared by every LoggingButton in the process.
        /// </summary>
        public static string ServiceID { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingButton()
        {
        }
     
        /// <summary>
        /// Clickイベントハンドラ
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnClick(EventArgs e)
        {
            // The operation log entry is written before the base call raises Click, so it comes
            // before the entries of the click's own handlers.
            CommonData commonData = CommonData.GetInstance();
            NorsaVex.Log.LogWriterCS.Instance.WriteOperationLog(
                commonData.OrderInfo.ReceptionNo,
                commonData.OrderInfo.OrderNo,
                ServiceID,
                this._screenID,
                string.Format(BUTTONID_FORMAT, this._buttonID),
                OPERATIONLOG_MESSAGE);

            base.OnClick(e);

            // After the base click handling runs, pending mouse messages other than left-button-up
            // are removed from the queue. This keeps extra clicks queued during a slow handler
            // from reaching other controls.
            MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
        }

        /// <summary>
        /// オペレーションログ出力に必要な情報を設定する
        /// </summary>
        /// <param name="buttonID">ボタンコントロールのID</param>
        /// <param name="screenID">エラー画面ID</param>
        public virtual void SetButtonIDAndScreenID(int buttonID, string screenID)
        {
            // The button and screen IDs are stored for the operation log. Until this method is
            // called, the screen ID is an empty string and the button ID is 0.
            this._buttonID = buttonID;
            this._screenID = screenID;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、それ以外の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Nothing calls this method, so components stays null and Dispose skips it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
