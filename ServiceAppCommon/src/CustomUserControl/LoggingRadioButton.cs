/*
 * A RadioButton that writes an operation log entry on every click and then drops pending
 * mouse-move messages. Each entry carries the reception and order numbers from the shared
 * CommonData, the static ServiceID shared by all instances, and the screen and button IDs. The
 * screen and button IDs come from SetButtonIDAndScreenID; until it is called they are empty and 0.
 */
using System;
using System.Windows.Forms;
using ServiceApp.Common.Data;
using AlroBex.Utility;
using NorsaVex.Log; 

namespace ServiceApp.Common.CustomUserControl {
	public class LoggingRadioButton : RadioButton {
		#region 定数

		private const string OPERATIONLOG_MESSAGE = "Selected";
		private const string BUTTONID_FORMAT = "{0:D3}";
		private const string ERROR_MESSAGE_BASE = "Error LoggingRadioButton Click";

		#endregion

		/// <summary>
		/// サービスID
		/// </summary>
		public static string ServiceID {
			get;
			set;
		}

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LoggingRadioButton() { 
			// The handler is attached in the constructor, so every instance, including derived
			// ones, logs clicks without further setup.
			this.Click += new EventHandler(LoggingRadioButton_Click);
		}

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// LoggingRadioButtonクリック.
		/// 操作ログを出力する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LoggingRadioButton_Click(object sender, EventArgs e) {
			// Singletonインスタンス取得
			CommonData commonData = CommonData.GetInstance();

			// 発券NOとオーダーNOは、オブジェクトが見つからない場合nullになる場合があるが
			// そのまま出力する
			LogWriterCS.Instance.WriteOperationLog(
				commonData.OrderInfo.ReceptionNo,
				commonData.OrderInfo.OrderNo,
				LoggingRadioButton.ServiceID,
				_screenID,
				string.Format(BUTTONID_FORMAT, _buttonID),
				OPERATIONLOG_MESSAGE);
		}

		protected override void OnClick(EventArgs e)
		{
			// base.OnClick raises Click, so the log entry is written before the mouse messages are
			// removed.
			base.OnClick(e);

			// このクリックの処理に時間がかかる場合、 WM_MOUSEMOVE の後にボタンクリックが来るので、
			// ぐりぐり動かして連打が可能になるのを防ぐため、連続する  WM_MOUSEMOVE を読み捨てる
			MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
		}
		#endregion
		/// <summary>
		/// ボタンIDを設定
		/// </summary>
		/// <param name="buttonID">ボタンID</param>
		/// <param name="screenID">画面ID</param>
		public virtual void SetButtonIDAndScreenID(int buttonID, string screenID) {
			// BUTTONID_FORMAT pads the button ID to three digits, so 7 is logged as "007", while
			// 1234 keeps all four digits.
			_buttonID = buttonID;
			_screenID = screenID;
		}

		private System.ComponentModel.IContainer components;
		private int _buttonID;
		private string _screenID = string.Empty;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
}
