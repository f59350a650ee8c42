    /*
     * Check box that writes an operation log entry each time its Checked value changes, whether
     * from a click or from code. The constructor subscribes the control's own CheckedChanged
     * handler, which chooses an on or off message and writes it together with the reception and
     * order numbers from the shared CommonData instance, the static ServiceID, and the screen and
     * button IDs stored by SetButtonIDAndScreenID. Those IDs must be set before the first change,
     * or the entry carries the defaults. The click override adds only a mouse-message cleanup step
     * after the base click.
     */
    namespace ServiceApp.Common.CustomUserControl
{
    using System;
    using System.Windows.Forms;

    using ServiceApp.Common.Data;
    using AlroBex.Utility;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// オペレーションログ出力をサポートするチェックボックスコントロール
    /// </summary>
    public class LoggingCheckBox : CheckBox
    {
        /// <summary>
        /// オペレーションログのメッセージ
        /// </summary>
        private const string OPERATIONLOG_MESSAGE_ON = "ButtonOn Selected";
        /// <summary>
        /// Written for every state other than Checked, so Indeterminate also logs this message.
        /// </summary>
        private const string OPERATIONLOG_MESSAGE_OFF = "ButtonOff Selected";

        /// <summary>
        /// オペレーションログのボタンID出力フォーマット
        /// </summary>
        private const string BUTTONID_FORMAT = "{0:D3}";
        /// <summary>
        /// エラーログのメッセージベース
        /// </summary>
        private const string ERROR_MESSAGE_BASE = "Error LoggingCheckBox Click";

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
        /// Static, so one value is shared by every LoggingCheckBox; it is null until assigned and
        /// is passed to the log as it stands.
        /// </summary>
        public static string ServiceID { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingCheckBox()
        {
            // Subscribing here means each instance logs from construction on, including when
            // Checked is set by code during screen setup.
            this.CheckedChanged += new EventHandler(LoggingCheckBox_CheckedChanged);
        }

        /// <summary>
        /// CheckedChangedイベントハンドラ
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">EventArgs</param>
        private void LoggingCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The sender is normally this control; if it is not a CheckBox, the message stays
            // empty and an entry is still written.
            CheckBox senderCheckBox = sender as CheckBox;
            string message = string.Empty;
            if (null != senderCheckBox)
            {
                // Example: Unchecked to Checked logs "ButtonOn Selected"; Checked to Unchecked
                // logs "ButtonOff Selected".
                if (CheckState.Checked == senderCheckBox.CheckState)
                {
                    // オンの場合
                    message = OPERATIONLOG_MESSAGE_ON;
                }
                else
                {
                    // オフの場合
                    message = OPERATIONLOG_MESSAGE_OFF;
                }
            }
            CommonData commonData = CommonData.GetInstance();
            // The button ID is zero-padded to at least three digits: 7 gives "007", 1234 stays
            // "1234"; before SetButtonIDAndScreenID the entry shows "000" and an empty screen ID.
            NorsaVex.Log.LogWriterCS.Instance.WriteOperationLog(
                commonData.OrderInfo.ReceptionNo,
                commonData.OrderInfo.OrderNo,
                ServiceID,
                this._screenID,
                string.Format(BUTTONID_FORMAT, this._buttonID),
                message);
        }

        /// <summary>
        /// Clickイベントハンドラ
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Runs after base.OnClick, so only after every Click handler and any CheckedChanged
            // logging it triggered have finished.
            MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
        }

        /// <summary>
        /// オペレーションログ出力に必要な情報を設定する
        /// </summary>
        /// <param name="buttonID">ボタンコントロールのID</param>
        /// <param name="screenID">エラー画面ID</param>
        public virtual void SetButtonIDAndScreenID(int buttonID, string screenID)
        {
            // Neither value is checked; a null screenID is stored and logged as is.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
