/*
 * A Windows Forms control that shows how far an order run has got, with a progress bar, a "current
 * / total" page label, two decorative images and a stop button, all placed and styled from
 * CreateOrderProgressIndicatorSetting.Default. Callers call InitializeProgress once to store the
 * page total and set the first values, then call UpdateProgress for each step. Both write the
 * label and the bar and then repaint at once. A click on the stop button is passed on to whoever
 * subscribed to BtnCancelClick.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Text;

using ServiceApp.Common.CustomUserControl;

using AlroBex.Core;

namespace YearAlbum.View
{
	public class CreateOrderProgressIndicator : ServiceApp.Common.CustomUserControl.ServiceCommonControlBase
	{
		#region define
		/// <summary>
		/// Key looked up in StringTable for the label format; PROGRESS_FORMAT_DEFAULT is used when
		/// that lookup gives null or empty.
		/// </summary>
		private const int PROGRESS_FORMAT_KEY = 501;
		private const string PROGRESS_FORMAT_DEFAULT = "{0} / {1}";
		private const int MIN_PROGRESS = 0;
		/// <summary>
		/// The constructor sets these as the bar's range, and UpdateProgress writes its second
		/// argument straight into Value, so callers must pass values on this 0 to 100000 scale.
		/// </summary>
		private const int MAX_PROGRESS = 100000;
		#endregion

		private System.ComponentModel.IContainer components;
		private CustomProgressBar customProgressBar;
		private ServiceApp.Common.CustomUserControl.SoundButton stopBtn;
		private ServiceApp.Common.CustomUserControl.CustomPictureBox picProgressPageNumPrefix;
		private ServiceApp.Common.CustomUserControl.CustomPictureBox picProgressPageNumSuffix;
		private ServiceApp.Common.CustomUserControl.AntiAliasLabel lblProgressPageNum;

		/// <summary>
		/// Second placeholder of the label; only InitializeProgress sets it, so an UpdateProgress
		/// before that shows a total of 0.
		/// </summary>
		private int _maxPageNum;
		/// <summary>
		/// Loaded on the first label build and then reused.
		/// </summary>
		private string _progressFormat;

		protected override void Dispose( bool disposing )
		{
			// Unhooks the handler added in InitializeComponent before the base class disposes the
			// child controls.
			if( disposing && stopBtn != null )
			{
				stopBtn.Click -= new EventHandler(stopBtn_Click);
			}
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			//
			// stopBtn
			//
			stopBtn = new ServiceApp.Common.CustomUserControl.SoundButton();

			stopBtn.DisableBitmap = null;
			stopBtn.DisableBitmapFilePath = CreateOrderProgressIndicatorSetting.Default.stopBtn_d;
			stopBtn.IsRepeat = false;
			stopBtn.Location = CreateOrderProgressIndicatorSetting.Default.stopBtn_Location;
			stopBtn.Name = "stopBtn";
			stopBtn.PushedBitmap = null;
			stopBtn.PushedBitmapFilePath = CreateOrderProgressIndicatorSetting.Default.stopBtn_c;
			stopBtn.RepeatEventHandler = null;
			stopBtn.RepeatInterval = 0;
			stopBtn.Size = CreateOrderProgressIndicatorSetting.Default.stopBtn_Size;
			stopBtn.TabIndex = 3;
			stopBtn.UseVisualStyleBackColor = true;
			stopBtn.WaitBitmap = null;
			stopBtn.WaitBitmapFilePath = CreateOrderProgressIndicatorSetting.Default.stopBtn_n;
			stopBtn.Click += new EventHandler(stopBtn_Click);

			//
			// customProgressBar
			//
			customProgressBar = new CustomProgressBar(components);

			customProgressBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(217)));
			customProgressBar.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(97)),  ((System.Byte)(211)), ((System.Byte)(230)));
			customProgressBar.Location = CreateOrderProgressIndicatorSetting.Default.customProgressBar_Location;
			customProgressBar.Name = "customProgressBar";
			customProgressBar.Size = CreateOrderProgressIndicatorSetting.Default.customProgressBar_Size;
			customProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			customProgressBar.TabIndex = 0;

			//
			// picProgressPageNumPrefix
			//
			picProgressPageNumPrefix = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			((System.ComponentModel.ISupportInitialize)(picProgressPageNumPrefix)).BeginInit();

			picProgressPageNumPrefix.BackColor = System.Drawing.Color.Transparent;
			picProgressPageNumPrefix.ImageLocation = CreateOrderProgressIndicatorSetting.Default.pic_ProgressPageNumPrefix_ImagePath;
			picProgressPageNumPrefix.Location = CreateOrderProgressIndicatorSetting.Default.pic_ProgressPageNumPrefix_Location;
			picProgressPageNumPrefix.Name = "picProgressPageNumPrefix";
			picProgressPageNumPrefix.Size = CreateOrderProgressIndicatorSetting.Default.pic_ProgressPageNumPrefix_Size;
			picProgressPageNumPrefix.TabIndex = 0;
			picProgressPageNumPrefix.TabStop = false;
			picProgressPageNumPrefix.WaitOnLoad = true;

			//
			// picProgressPageNumSuffix
			//
			picProgressPageNumSuffix = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			((System.ComponentModel.ISupportInitialize)(picProgressPageNumSuffix)).BeginInit();

			picProgressPageNumSuffix.BackColor = System.Drawing.Color.Transparent;
			picProgressPageNumSuffix.ImageLocation = CreateOrderProgressIndicatorSetting.Default.pic_ProgressPageNumSuffix_ImagePath;
			picProgressPageNumSuffix.Location = CreateOrderProgressIndicatorSetting.Default.pic_ProgressPageNumSuffix_Location;
			picProgressPageNumSuffix.Name = "picProgressPageNumSuffix";
			picProgressPageNumSuffix.Size = CreateOrderProgressIndicatorSetting.Default.pic_ProgressPageNumSuffix_Size;
			picProgressPageNumSuffix.TabIndex = 0;
			picProgressPageNumSuffix.TabStop = false;
			picProgressPageNumSuffix.WaitOnLoad = true;

			//
			// lblProgressPageNum
			//
			lblProgressPageNum = new ServiceApp.Common.CustomUserControl.AntiAliasLabel();

			lblProgressPageNum.BackColor = System.Drawing.Color.Transparent;
			lblProgressPageNum.ForeColor = CreateOrderProgressIndicatorSetting.Default.lbl_ProgressPageNum_Color;			
			lblProgressPageNum.TabIndex = 0;
			lblProgressPageNum.TabStop = false;
			lblProgressPageNum.Name = "lblProgressPageNum";
			lblProgressPageNum.Location = CreateOrderProgressIndicatorSetting.Default.lbl_ProgressPageNum_Location;
			lblProgressPageNum.Size = CreateOrderProgressIndicatorSetting.Default.lbl_ProgressPageNum_Size;
			lblProgressPageNum.Font = CreateOrderProgressIndicatorSetting.Default.lbl_ProgressPageNum_Font;
			lblProgressPageNum.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			//
			// CreateOrderProgressIndicator
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = System.Drawing.Image.FromFile(CreateOrderProgressIndicatorSetting.Default.bg_ImagePath);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(customProgressBar);
			this.Controls.Add(stopBtn);
			this.Controls.Add(picProgressPageNumPrefix);
			this.Controls.Add(picProgressPageNumSuffix);
			this.Controls.Add(lblProgressPageNum);
			((System.ComponentModel.ISupportInitialize)(picProgressPageNumPrefix)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picProgressPageNumSuffix)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Public

		#region Event
		/// <summary>
		/// Backing delegate for BtnCancelClick; the Synchronized accessors take a lock while adding
		/// or removing handlers.
		/// </summary>
		private EventHandler __BtnCancelClick;

		/// <summary>
		/// 中止ボタンの画面Clickイベントハンドラです。
		/// </summary>
		public event EventHandler BtnCancelClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				__BtnCancelClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				__BtnCancelClick -= value;
			}
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 中止ボタンの有効/無効を設定します。
		/// </summary>
		public bool EnableCancelButton
		{
			// Write-only; there is no getter.
			set
			{
				this.stopBtn.Enabled = value;
			}
		}
		#endregion


		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public CreateOrderProgressIndicator()
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.ENTRY);
			try
			{
				// Must run first, because the child control fields stay null until
				// InitializeComponent creates them.
				InitializeComponent();

				customProgressBar.Minimum = MIN_PROGRESS;
				customProgressBar.Maximum = MAX_PROGRESS;

				ServiceApp.Common.Controller.ViewController.InitializeSoundButton(this.stopBtn);

				// Cuts flicker from the repeated forced repaints in UpdateProgress.
				this.DoubleBuffered = true;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.EXIT);
			}
		}

		/// <summary>
		/// 進捗状況更新用のPGの初期化
		///<para>          空になっている発注中ページ数と発注進捗表示の値を</para>
		///<para>          設定し、画面描画を更新する。</para>
		/// </summary>
		/// <param name="maxPageNum">最大ページ数</param>
		/// <param name="initPageNum">発注中ページ数初期値</param>
		/// <param name="initParsent">発注進捗表示の初期値</param>
		public void InitializeProgress(int maxPageNum, int initPageNum, int initParsent)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.ENTRY);
			try
			{
				// Stored before UpdateProgress runs, because the label text reads this total.
				this._maxPageNum = maxPageNum;

				UpdateProgress(initPageNum, initParsent);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.EXIT);
			}
		}

		/// <summary>
		/// 進捗状況更新用のPGの更新
		///<para>          発注中ページ数と発注進捗表示の値を</para>
		///<para>          設定し、画面描画を更新する。</para>
		/// </summary>
		/// <param name="currentPageNum">現在のページ数</param>
		/// <param name="currentParsent">発注進捗表示の値</param>
		public void UpdateProgress(int currentPageNum, int currentParsent)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.ENTRY);
			try
			{
				// With the default format, a total of 12 and currentPageNum 3, the label reads "3
				// / 12".
				this.lblProgressPageNum.Text = GetProgressLabelString(currentPageNum);
				this.customProgressBar.Value = currentParsent;

				// Paints invalidated areas right away, so each step shows even if the caller keeps
				// the UI thread busy between updates.
				this.Update();
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.EXIT);
			}
		}
		#endregion

		#region Private
		/// <summary>
		/// 現在発注数、全発注件数表示用ラベル文字列の取得
		/// </summary>
		/// <param name="currentPageNum">現在発注数</param>
		/// <returns>ラベル文字列</returns>
		private string GetProgressLabelString(int currentPageNum)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.ENTRY);
			try
			{
				// An empty lookup result is replaced by the default, so the table is read at most
				// once per instance.
				if( string.IsNullOrEmpty(this._progressFormat) )
				{
					this._progressFormat = StringTable.GetInstance().GetString(PROGRESS_FORMAT_KEY);

					if( string.IsNullOrEmpty(this._progressFormat) )
					{
						NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.WARN, string.Format("Stringtable.xml/{0} is not exists or empty.", PROGRESS_FORMAT_KEY));

						this._progressFormat = PROGRESS_FORMAT_DEFAULT;
					}
				}

				// {0} gets the current page and {1} gets the stored total.
				return string.Format(this._progressFormat, currentPageNum, this._maxPageNum);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.EXIT);
			}
		}
		#endregion
		#region プライベートメソッド - ボタンイベント処理

		/// <summary>
		/// 中止ボタン押下のイベント処理実装
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントパラメータ</param>
		private void stopBtn_Click(object sender, System.EventArgs e)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.ENTRY);
			try
			{
				// With no subscribers, the click does nothing beyond logging.
				if( this.__BtnCancelClick != null )
				{
					this.__BtnCancelClick(sender, e);
				}
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.EXIT);
			}
		}
		#endregion
	}
}
