/*
 * Gives every page screen the shared behavior it needs: entry and exit logging, suspend and stop
 * handling, error popups, wait popups, temp-data cleanup, a photo-frame check and undo clearing
 * before navigation. Most public methods write LogMessage.ID_000 on entry and ID_001 in a finally
 * block, so both are logged even when an exception escapes. Several methods keep
 * ServiceAppException as it is and wrap any other exception as a GenericError ServiceAppException.
 * The wait-popup methods stop MainForm's timeout timer when they show a popup and start it again
 * when they close it, so callers should pair each show with the matching close. Subclasses hook in
 * through DoBeforeSuspend and StopOrderStart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using AlroBex.Utility;
using ServiceApp.Common.Screen;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using TorneBex.Model;

namespace TorneBex.View
{
	/// <summary>
    /// アプリケーションの共通機能を提供する
	/// </summary>
	public class PageScreenBase : ServiceApp.Common.Screen.PageScreenBase
	{
		#region 定義

		/// <summary> 表示完了のTrapメイン文字 </summary>
		protected const string MESSAGE_DISPLAYED = "Displayed";

		/// <summary> 表示完了のTrapサブ文字 </summary>
		protected const string MESSAGE_END = "End";

		private IContainer components = null;

		/// <summary>
		/// Loaded from a configured file path in InitializeComponent, used as the background image
		/// and disposed in Dispose.
		/// </summary>
		private System.Drawing.Image bgImage = null;

		#endregion // 定義

		#region 初期化

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PageScreenBase()
		{
			// InitializeComponent reads the background image file; Image.FromFile throws if that
			// file is missing, so construction fails too.
			InitializeComponent();
		}

		#endregion // 初期化

		#region 一時停止

        /// <summary>
        /// 画面を離れる前に一時停止要求が行われた場合の処理。
        /// 子画面がある場合は全て終了させ、処理を実行する。
        /// </summary>
        public override void Suspend()
        {
            // The subclass hook DoBeforeSuspend runs between the entry and exit log lines.
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

                // 一時停止前処理
                DoBeforeSuspend();

            }
            catch (ServiceAppException)
            {
                // Application exceptions pass through unchanged so their error level and code are
                // kept.
                throw;
            }
            catch (Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                // Any other exception is logged by message and wrapped as GenericError, with the
                // original kept as the inner exception.
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.GenericError, ex.Message, ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }

        /// <summary>
        /// 呼び出し先で一時停止前処理を行う
        /// </summary>
        public virtual void DoBeforeSuspend()
        {
        }

        #endregion // 一時停止

		#region 終了

        /// <summary>
        /// 終了ボタン押下時処理
        /// 画面が戻るボタンを表示していれば、 表示している事を通知して終了処理を行う。<br />
        /// 表示していなければ終了処理を行う。
        /// </summary>
        public override void StopOrder()
        {
            // The current footer must be a FooterScreenBase; otherwise fs is null and reading
            // IsShowBack2Top throws.
            FooterScreenBase fs = ((MainForm)this.ParentForm).CurFooterScreen as FooterScreenBase;
            bool isShowBack = fs.IsShowBack2Top;

            // Default is used when no back-to-top button is shown or when MainForm.OnClosing has
            // set IsClosingProcess. Only a visible back button with no close in progress leads to
            // Back, which asks for confirmation first.
            if (!isShowBack || MainForm.GetInstance().IsClosingProcess)
            {
                StopOrder(ServiceFormBase.ExitCode.Default);
            }
            else
            {
                StopOrder(ServiceFormBase.ExitCode.Back);
            }
        }

        /// <summary>
        /// 終了処理を行う。
        /// </summary>
        /// <param name="exitCode">終了コード</param>
        public void StopOrder(ServiceFormBase.ExitCode exitCode)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

                // BackTop確認用画面から呼ばれた場合は、確認
                if (exitCode == ServiceFormBase.ExitCode.Back)
                {
                    // For Back, an I001 popup with OK and Cancel is shown. On OK, the
                    // StopOrderStart hook runs, temp data is cleared and the app returns to screen
                    // 0112. On either choice the method returns without closing the container.
                    using (Popup pp = new Popup("I001"))
                    {
                        ((PopupI001)pp.CurrentScreen).Information = PopupI001.InformationType.Info001;
                        ((PopupI001)pp.CurrentScreen).Button = PopupI001.ButtonType.OkCancel;
                        if (pp.ShowDialog(ParentForm) == DialogResult.OK)
                        {
                            StopOrderStart();
                            this.ClearData();
                            GotoScreen("0112");
                        }
                        return;
                    }
                }

                // 一時停止処理
                StopOrderStart();

                // The parent can already be gone, for example when it closed during a modal popup;
                // the container is closed only while it still exists.
                if ((this.ParentForm != null) && (!this.ParentForm.IsDisposed))
                {
                    ((MainForm)this.ParentForm).CloseContainer(exitCode);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }

        /// <summary>
        /// 一時停止処理の呼び出し先
        /// </summary>
        public virtual void StopOrderStart()
        {
        }

        #endregion  // 終了

		#region ヘルプ

		/// <summary>
		/// ヘルプボタン押下時処理
		/// </summary>
		public override void Help()
		{
			// Only writes the entry and exit log lines; subclasses override this for real help
			// behavior.
			try
			{
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);
			}
			finally
			{
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
			}
		}

		#endregion // ヘルプ

		#region その他

		/// <summary>
		/// フォームOnLoadイベント
		/// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, DesignMode is true and the operation log line is skipped.
            if (DesignMode) return;

            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Operation, string.Format("***Operation*** [ScreenLoad]{0}", this.ScreenID));
        }

		/// <summary>
		/// スタッフ呼び出し画面表示
		/// </summary>
        /// <param name="errCode"></param>
        public void ShowCallStaffPopUp(ErrorCode errCode)
        {
            // The order matters: stray forms are closed first, then the E001 error popup is shown.
            // If the error can continue, the method returns; otherwise the app stops with
            // ExitCode.Error.
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

                // 終了処理
                if (this.ParentForm == null || this.ParentForm.IsDisposed)
                {
                    // The container was closed inside a popup's modal loop: Mono's Application.Run then never returns
                    // (no quit reaches it), so the program ends here with the exit code the close set.
                    Environment.Exit(Environment.ExitCode);
                    return;
                }

                // 不要な画面を閉じる
                // Childを全て閉じる
                try
                {
                    // The open forms are copied first because closing a form removes it from
                    // Application.OpenForms, which would shift the indexes during the loop. A modal
                    // popup's Close ends its ShowDialog, whose owner disposes it (under Mono a Dispose
                    // here would leave that modal loop running).
                    List<Form> childFormList = new List<Form>();
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        childFormList.Add(Application.OpenForms[i]);
                    }
                    // More than one form means something besides the main window is open; only
                    // then are the extra forms closed.
                    if (childFormList.Count > 1)
                    {
                        foreach (Form childForm in childFormList)
                        {
                            if (!(childForm is MainForm))
                                if (!childForm.IsDisposed)
                                    childForm.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    string errMsg = "Form dispose error.";
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, errMsg);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                    // Close failures are rethrown as RFIDError carrying only the message text; the
                    // full exception details survive only in the log.
                    throw new ServiceAppException(Errorlevel.Error, ErrorCode.RFIDError, errMsg);
                }

                // The popup is shown modally and disposed by the using block once ShowDialog
                // returns.
                using (Popup pp = new Popup("E001"))
                {
                    (pp.CurrentScreen as PopupE001).SetErrorCode(errCode);
                    pp.ShowDialog(ParentForm);

                    // A continuable error returns to the current screen; any other error falls
                    // through to shutting down.
                    if ((pp.CurrentScreen as PopupE001).ContinuableError(errCode))
                    {
                        return;
                    }
                }

                if (this.ParentForm != null && !this.ParentForm.IsDisposed)
                {
                    // The parent is checked again because the window may have been closed while
                    // the modal popup was open.
                    this.StopOrder(ServiceFormBase.ExitCode.Error);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }
        
        /// <summary>
        /// 〔共通処理〕PleaseWaitポップアップ画面表示
        /// </summary>
        /// <param name="isAutoLayout">true=自動補正, false=手動補正</param>
        /// <returns>PleaseWait画面のインスタンス</returns>
        public Popup ShowPleaseWaitPopup(bool isAutoLayout)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

                MainForm mainForm = this.ParentForm as MainForm;
                if (mainForm != null)
                {
                    // The timeout timer is stopped so the wait does not count as user inactivity.
                    // If ParentForm is not a MainForm, the timer is left running.
                    mainForm.StopTimeOutTimer();
                }

				string screenID = string.Empty;
				if(isAutoLayout)
				{
					// true selects popup "0402" and false selects "I002".
					screenID = "0402";
				}
				else
				{
					screenID = "I002";
				}
                Popup pp = new Popup(screenID);
                // Show is modeless and returns at once; the caller owns the returned popup and
                // should hand it to ClosePleaseWaitPopup.
                pp.Show(this.ParentForm);

                return pp;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }

		/// <summary>
		/// 〔共通処理〕PleaseWaitポップアップ画面表示
		/// </summary>
		/// <param name="screenID">PopupNo</param>
		/// <returns>PleaseWait画面のインスタンス</returns>
		public Popup ShowPleaseWaitPopup(string screenID)
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

				MainForm mainForm = this.ParentForm as MainForm;
				if (mainForm != null)
				{
					mainForm.StopTimeOutTimer();
				}

				// Same as the bool overload, but it takes any popup ID and wraps unexpected
				// exceptions as GenericError.
				Popup pp = new Popup(screenID);
				pp.Show(this.ParentForm);
				return pp;
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception ex)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
				throw new ServiceAppException(Errorlevel.Error, ErrorCode.GenericError, ex.Message, ex);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
			}
		}

		/// <summary>
		/// 〔共通処理〕PleaseWaitポップアップ画面コントロール表示
		/// </summary>
		/// <param name="isAutoLayout">true=自動補正, false=手動補正</param>
		/// <returns>PleaseWait画面のインスタンス</returns>
		public ServiceScreenBase ShowPleaseWaitPopupControl(bool isAutoLayout)
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

				string screenID = string.Empty;
				if(isAutoLayout)
				{
					screenID = "0402";
				}
				else
				{
					screenID = "I002";
				}

				// Lookup failures are wrapped by the string overload; this overload only adds its
				// own log lines.
				return ShowPleaseWaitPopupControl(screenID);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
			}
		}

        /// <summary>
        /// 〔共通処理〕PleaseWaitポップアップ画面コントロール表示
        /// </summary>
        /// <param name="screenID">PopupNo</param>
        /// <returns>PleaseWait画面のインスタンス</returns>
        public ServiceScreenBase ShowPleaseWaitPopupControl(string screenID)
        {
            // Stays null when ParentForm is not a MainForm, so in that case nothing is shown and
            // null is returned.
            ServiceScreenBase pp = null;

			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

				MainForm mainForm = this.ParentForm as MainForm;
				if (mainForm != null)
				{
					mainForm.StopTimeOutTimer();

					// ポップアップ共通表示
					pp
						= (ServiceScreenBase)Activator.CreateInstance(
							Type.GetType("TorneBex.View.Popup" + screenID));
					// Type names are built like "TorneBex.View.Popup0402". A missing type makes
					// Type.GetType return null, CreateInstance then throws, and the error is
					// wrapped as GenericError. The popup is added as a child control of the main
					// window, not as a separate form.
					mainForm.Controls.Add(pp);
					pp.Activate();
					pp.BringToFront();
					// Update paints the control right away, so it appears even if the caller then
					// blocks the UI thread with work.
					pp.Update();
				}

				return pp;
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception ex)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
				throw new ServiceAppException(Errorlevel.Error, ErrorCode.GenericError, ex.Message, ex);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
			}
        }

        /// <summary>
        /// 〔共通処理〕PleaseWaitポップアップ画面コントロール閉じる
        /// </summary>
        public void ClosePleaseWaitPopupControl(ServiceScreenBase pp, bool needStartTimeoutTimer)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

                MainForm mainForm = this.ParentForm as MainForm;
                if (mainForm != null)
                {
                    if (pp != null)
                    {
						// The control is removed from the main window before it is disposed.
						if (mainForm.Controls.Contains(pp))
						{
							mainForm.Controls.Remove(pp);
						}
						pp.Dispose();
						// Only the local parameter is cleared; the caller's reference still points
						// to the disposed control.
						pp = null;
                    }

                    // The timer restarts only when asked, unlike ClosePleaseWaitPopup, which
                    // always restarts it.
                    if (needStartTimeoutTimer)
                    {
                        mainForm.StartTimeOutTimer();
                    }
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }

		/// <summary>
		/// 〔共通処理〕PleaseWaitポップアップ画面閉じる
		/// </summary>
		/// <param name="pp">PleaseWait画面のインスタンス</param>
        public void ClosePleaseWaitPopup(Popup pp)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

				if (pp != null)
				{
					// A null popup is allowed; the timeout timer is still restarted below.
					pp.Close();
					pp.Dispose();
					// Only the local parameter is cleared; the caller's reference is unaffected.
					pp = null;
				}

                MainForm mainForm = this.ParentForm as MainForm;
                if (mainForm != null)
                {
                    mainForm.StartTimeOutTimer();
                }
            }
            finally
            {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }

        /// <summary>
        /// アルバムデータリセット
        /// </summary>
        protected void ClearData()
        {
            // 保存されているデータ&写真を初期化
            ServiceData serviceData = ServiceData.GetInstance();

            // 一時フォルダ削除
            if (System.IO.Directory.Exists(serviceData.Config.TempFoldr))
            {
                // The existence check means a missing temp folder is simply skipped.
                IOController.DeleteFolder(serviceData.Config.TempFoldr);
            }
        }

        /// <summary>
        /// 最終確認プレビュー、もしくは一時保存の直前に、
        /// 写真が存在しないフレームの存在をチェックする。
        /// </summary>
        /// <param name="checkType">チェック種別</param>
        /// <returns>全てのフレームに写真が設定されていたらtrue, 
        /// 1つでも写真が設定されていなかったらfalse</returns>
        public bool CheckPhotoBookImageNotExist(PhotoBookImageCheckType checkType)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_000);

            try
            {
                // Only Portrait pages are checked, and frames with null ImageData are skipped. The
                // first Picture frame marked NoImage shows a message and makes the method return
                // false, so at most one popup appears.
                foreach (ServiceApp.Common.Data.Page page in ServiceData.GetInstance().CommonData.PhotoBook.PageBase)
                {
                    if (page.Type == ServiceApp.Common.Data.PageType.Portrait)
                    {
                        foreach (ServiceApp.Common.Data.Frame frame in page.FrameList)
                        {
                            if (frame.Type == ServiceApp.Common.Data.FrameType.Picture
                                && frame.ImageData != null
                                && frame.ImageData.NoImage)
                            {
                                using (Popup pp = new Popup("I001"))
                                {

                                    PopupI001 screen001 = pp.CurrentScreen as PopupI001;
                                    switch (checkType)
                                    {
                                        // OnFinalPreview selects Info049 and OnTempSave selects
                                        // Info050; any other check type leaves the popup's default
                                        // information.
                                        case PhotoBookImageCheckType.OnFinalPreview:
                                            screen001.Information = PopupI001.InformationType.Info049;
                                            break;
                                        case PhotoBookImageCheckType.OnTempSave:
                                            screen001.Information = PopupI001.InformationType.Info050;
                                            break;
                                    }

                                    screen001.Button = PopupI001.ButtonType.Ok;
                                    pp.ShowDialog(this.ParentForm);
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.ID_001);
            }
        }

        /// <summary>
        /// 画面遷移
        /// 各画面共通の処理を行ってから実際の画面遷移処理を呼び出す
        /// </summary>
        /// <param name="screenID">遷移先ID</param>
        public override void GotoScreen(string screenID)
        {
            //空白系テンプレートが出るタイミングで
            //アンドゥ/リドゥのスタックをクリアする。
            if (this.ScreenID != "0807" && this.ScreenID != "0808" && screenID == "0801")
            {
                // The undo stack is cleared on entering 0801, except when coming from 0807 or
                // 0808. For example, moving from 0805 to 0801 clears it, but moving from 0807 to
                // 0801 keeps it.
                ServiceApp.Common.Controller.UndoController.ClearUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, false);
            }

            // The base navigation runs only after the undo stack has been handled.
            base.GotoScreen(screenID);
        }

		#endregion // その他

		#region IDisposable メンバ

		/// <summary>
		/// アンマネージドリソースの解放を行う
		/// </summary>
		/// <param name="disposing">マネージド・リソースが解放される場合は true に設定</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The background image loaded in InitializeComponent is freed here, and the field
				// is cleared so it is not used after disposal.
				if (bgImage != null)
				{
					bgImage.Dispose();
					bgImage = null;
				}
			}
			base.Dispose( disposing );
		}

		#endregion // IDisposable

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PageScreenBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "PageScreenBase";
            this.ResumeLayout(false);
            this.bgImage = System.Drawing.Image.FromFile(PageScreenBaseSettings.Default.bg_ScreenCreamImagePath);
            this.BackgroundImage = this.bgImage;

        }
		/// <summary>
		/// Has the same signature as ClosePleaseWaitPopup, so that method can be bound to this
		/// delegate.
		/// </summary>
		protected delegate void ClosePleaseWaitPopupDelegate(Popup pp);

		#endregion
	} // end of class PageScreenBase
} // end of namespace TorneBex.View
