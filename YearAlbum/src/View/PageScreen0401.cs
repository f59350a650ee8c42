/*
 * Runs the loading screen that analyses the gathered images and then builds the book before
 * handing over to the next screen. The constructor places the controls from settings, Load checks
 * the Flash animation file and creates the analysis and book-creation controllers, and Activate
 * removes Close from the main form's system menu and starts analysis. Worker-thread events are
 * sent back to the UI thread with BeginInvoke. When analysis completes, the flow passes through
 * count checks, an optional layout check and an optional JFIF evaluation before book creation
 * starts. Each route that leaves the screen first calls PageScreen0401_Disposed, which detaches
 * handlers, stops the controllers and restores the system menu.
 */
namespace YearAlbum.View
{
	using ServiceApp.Common;
	using ServiceApp.Common.Controller;
	using ServiceApp.Common.Data;
	using ServiceApp.Common.Exception;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using UDE.CAMERAIMG3.Settings;
	using YearAlbum.Controller;
    using ServiceApp.Common.Screen;
    using YearAlbum.Model;
	using ServiceApplication.SchemaClasses.Log;

	/// <summary>
	/// 読込中画面
	/// </summary>
	public partial class PageScreen0401 : PageScreenBase
	{
		#region Methor

		#region Constant

		/// <summary>
		/// Closeボタン押下を無効にする為
		/// </summary>
		private const uint SC_CLOSE = 0xF060;

		/// <summary>
		/// システムメニューを処理するためのパラメータ
		/// </summary>
		private const uint MF_BYCOMMAND = 0x00000000;

		#endregion Constant

		/// <summary>
		/// メニューが押されていたら無効化する
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="bRevert"></param>
		/// <returns></returns>
		[DllImport("USER32.DLL")]
		static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

		/// <summary>
		/// メニューを削除し再描画
		/// </summary>
		/// <param name="hMenu"></param>
		/// <param name="nPosition"></param>
		/// <param name="wFlags"></param>
		/// <returns></returns>
		[DllImport("USER32.DLL")]
		private static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);

		/// <summary>
		/// メニューバーを再描画
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern int DrawMenuBar(IntPtr hWnd);
		#endregion Methor

		#region Public Override

		/// <summary>
		/// Returns the fixed ID "0401"; this screen copies it into PrevScreenIDForPreviewer before
		/// moving on with GotoNext.
		/// </summary>
		public override string ScreenID
		{
			get { return "0401"; }
		}

		#endregion Public Override

		/// <summary>
		/// IO解析情報表示画面
		/// </summary>
		public PageScreen0401()
		{
			// START and END are logged around the whole constructor. END sits in finally, so it is
			// written even if InitializeComponent or a settings read throws, and the exception
			// itself still propagates.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
			try
			{
				// InitializeComponent must run first: it creates the three controls that the
				// following lines reposition, and the settings then overwrite its designer values.
				InitializeComponent();

				//アニメーション位置init
				this.axShockwaveFlash1.Anchor = PageScreen0401Setting.Default.pic_Animation_Anchor;
				// Anchor, location and size of the animation come from PageScreen0401Setting, so
				// layout changes belong in the settings rather than in the designer values.
				this.axShockwaveFlash1.Location = PageScreen0401Setting.Default.pic_Animation_Location;
				this.axShockwaveFlash1.Size = PageScreen0401Setting.Default.pic_Animation_Size;

				//Flash画質init
				axShockwaveFlash1.Quality = ServiceData.GetInstance().Config.FlashQuality;

				// プログレスバー情報init
				this.ioAnalysisIndicator.Location = PageScreen0401Setting.Default.progressBar_Location;
				this.ioAnalysisIndicator.Anchor = PageScreen0401Setting.Default.progressBar_Anchor;
				this.ioAnalysisIndicator.Size = PageScreen0401Setting.Default.progressBar_Size;
				// OnReadClick is the indicator's way out of the screen;
				// ioAnalysisIndicator_OnReadClick drops partial data for some origins and goes
				// back.
				this.ioAnalysisIndicator.OnReadClick += new EventHandler(ioAnalysisIndicator_OnReadClick);

				//文字帯の位置init
				this.picHeadTitle.Anchor = PageScreen0401Setting.Default.img_HeaderTitle_Anchor;
				this.picHeadTitle.Location = PageScreen0401Setting.Default.img_HeaderTitle_Location;
				this.picHeadTitle.Size = PageScreen0401Setting.Default.img_HeaderTitle_Size;
				// ImageLocation makes the PictureBox load the header image from a path;
				// WaitOnLoad, set in the designer, makes that load synchronous.
				this.picHeadTitle.ImageLocation = PageScreen0401Setting.Default.img_HeaderTitle_ImagePath;
				
				// Resets the shared JFIF layout flag each time the screen is constructed; within
				// this class only ThreadEvaluateAllImageController_ThreadCompleted sets it back to
				// true.
				ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.IsLayoutWithJFIFImage = false;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// 画面呼び出し時に呼ばれます(フォームイベント)。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PageScreen0401_Load(object sender, EventArgs e)
		{
			// GetFullPath resolves a relative setting against the process's current directory, so
			// the existence check and LoadMovie use the same absolute path.
			string animationFilePath = System.IO.Path.GetFullPath(PageScreen0401Setting.Default.pic_Animation_AnimateFilePath);

			if (System.IO.File.Exists(animationFilePath))
			{
				axShockwaveFlash1.LoadMovie(0, animationFilePath);
			}
			else
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, string.Format("Animation file not found.{0}", animationFilePath));
				// The exception is posted with BeginInvoke rather than thrown here, so it is
				// raised later from the UI message loop once Load has returned; the return below
				// then skips creating any controller.
				this.BeginInvoke(new FlashLoadErrorDelegate(() =>
				{
					throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FatalError, ErrorCode.ANIMATION_FILE_NOT_FOUND_ERROR, "Animation file not found");
				}));
				return;
			}

			// The analysis controller is created here, not in the constructor, and Activate's
			// AnalizeProcess depends on it, so Load has to run before Activate.
			analyzeCtrl = new ThreadIOAnalyzeController();
			this.analyzeCtrl.AnalyzedTask += new System.EventHandler(this.AnalyzeTaskComplete);
			this.analyzeCtrl.ThreadComplete += new System.EventHandler(this.AnalyzeThreadComplete);
			// Each run starts in face-detected-only mode; CheckImageCount switches it to false and
			// reanalyses when layout is not possible in that mode.
			isFaceDetectedImageOnly = true;

			CommonData commondata = ServiceData.GetInstance().CommonData;
			// Integer arithmetic: StartedPageNumber 11 with 4 images per page gives ((11 - 2) / 2)
			// * 4 = 4 * 4 = 16. A page number of 2 or 3 gives 0, and then the minimum-count popup
			// in AnalyzeThreadComplete cannot show.
			minImageCount = ((commondata.OrderInfo.StartedPageNumber - 2) / 2) * (commondata.SelectedConfigCategory.MinAutoLayoutImageCountPerPage);
			// The book-creation controller is prepared now but started only after the count and
			// layout checks pass, in AnalyzeThreadComplete, CheckLayoutPossibilityCompleted or the
			// JFIF evaluation handler.
			_threadNewCreateBookController = new ThreadNewCreateBookController(commondata.Config.PreviewSpoolPath, commondata.PhotoBook);
			_threadNewCreateBookController.ThreadCompleted += new ThreadCompleteEventHandler<ThreadCompleteEventArgs>(this.NewCreateBookThreadCompleted);

			// Market-log objects are created on demand so the timing fields below, and endTime in
			// GotoNext, can be written without null checks.
			if (commondata.MarketLog.Service.ImageOrganizer == null)
			{
				commondata.MarketLog.Service.ImageOrganizer = new ImageOrganizer();
			}
			if (commondata.MarketLog.Service.ImageOrganizer.AnalyzeImage == null)
			{
				commondata.MarketLog.Service.ImageOrganizer.AnalyzeImage = new AnalyzeImage();
			}
			commondata.MarketLog.Service.ImageOrganizer.AnalyzeImage.startTime = DateTime.Now;
			// A displyWaitingTime of 0 means it has not been set yet; AnalyzeTaskComplete fills it
			// from the first progress report only.
			commondata.MarketLog.Service.ImageOrganizer.AnalyzeImage.displyWaitingTime = 0;
		}

		/// <summary>
		/// 画面起動する時に呼ばれます。
		/// </summary>
		public override void Activate()
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

			try
			{
				// base.Activate runs before the system menu is changed and before analysis starts.
				base.Activate();
				// With bRevert 0, GetSystemMenu returns the main form's modifiable system menu.
				// Removing SC_CLOSE by command and redrawing keeps the user from closing the
				// window until PageScreen0401_Disposed restores the menu.
				IntPtr hMenu = GetSystemMenu(MainForm.GetInstance().Handle, 0);
				RemoveMenu(hMenu, SC_CLOSE, MF_BYCOMMAND);
				DrawMenuBar(MainForm.GetInstance().Handle);
				// Starts the background analysis. A ServiceAppException passes through unchanged;
				// any other exception is logged and wrapped as a fatal 0401 initialization error.
				AnalizeProcess();
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception exception)
			{
				string message = "PageScreen0401 activate error.";

				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, exception.ToString());
				throw new ServiceAppException(
					ServiceApp.Common.Exception.Errorlevel.FatalError,
					ErrorCode.PAGER_SCREEN_0401_INITIALIZATION_ERROR,
					message,
					exception);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// バーコード読み込み画面に遷移
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ioAnalysisIndicator_OnReadClick(object sender, EventArgs e)
		{
			// ユーザにより読込中キャンセルした場合、AnalyzeImages に保存されている画像データは不正（つまり、表示と内部が一致していないため）。
			// 再遷移時に AnalyzeImages がクリアされずに画像解析が行われると画像を２重にappendしてしまうので、
			// ここで AnalyzeImages データをクリアする
			if (ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze == "0303")
			{
				ServiceData.GetInstance().CommonData.ImageDataList.ClearEditIoData();
			}
			else if (ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze == "0112" ||
					 ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze == "0113")
			{
				// For the "0112" and "0113" origins the current album summary is dropped instead;
				// other origins clear nothing before going back.
				ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary = null;
			}
			GotoBack();
		}

		/// <summary>
		/// 前画面（バーコード読み込み画面）へ遷移
		/// </summary>
		public override void GotoBack()
		{
			// Teardown is called directly with null arguments, before the base navigation, so the
			// controllers' completion handlers are already detached when the screen changes.
			this.PageScreen0401_Disposed(null, null);
			base.GotoBack();
		}

		/// <summary>
		/// 次画面（作品選択画面）に遷移
		/// </summary>
		public override void GotoNext()
		{
			MarketLogExtension marketLog = ServiceData.GetInstance().CommonData.MarketLog;
			// endTime is recorded before teardown and navigation, closing the span that starts at
			// startTime in Load; it relies on Load having created the AnalyzeImage object.
			marketLog.Service.ImageOrganizer.AnalyzeImage.endTime = DateTime.Now;
			this.PageScreen0401_Disposed(null, null);
			base.GotoNext();
		}

		/// <summary>
		/// 画像解析処理呼び出し。
		/// </summary>
		private void AnalizeProcess()
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

				// Analyses every image that is neither broken nor missing, whatever its date or
				// GroupIndex. IoInfoList is cleared first so that a rerun started from
				// CheckImageCount does not keep the entries of the earlier run.
				List<ImageData> imageData = GetImageData(false);
				MarketLogExtension marketLog = ServiceData.GetInstance().CommonData.MarketLog;
				marketLog.IoInfoList.Clear();

				analyzeCtrl.AddImageAnalyzeTaskList(imageData, true);
				// ImageCount, Percent 0 and the controller's estimated remaining time are set
				// before UpdateNecessary, so the indicator restarts from a fresh state on each
				// run, the rerun included.
				this.ioAnalysisIndicator.ImageCount = imageData.Count;

				this.ioAnalysisIndicator.Percent = 0;
				this.ioAnalysisIndicator.RemainingTime = this.analyzeCtrl.GetAnalyzeRemainingTime();
				this.ioAnalysisIndicator.UpdateNecessary();

				// OpenProcess receives the current mode. The indicator is enabled only after the
				// process is opened, and AnalyzeThreadComplete disables it again.
				analyzeCtrl.OpenProcess(isFaceDetectedImageOnly);
				this.ioAnalysisIndicator.Disable = false;

				this.ioAnalysisIndicator.Refresh();
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// 1データ分の解析処理が終わったら呼ばれる処理。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AnalyzeTaskComplete(object sender, EventArgs e)
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
				// A call on a worker thread re-posts itself to the UI thread with the same sender
				// and arguments and returns, because the control updates below must run on the UI
				// thread.
				if (this.InvokeRequired == true)
				{
					this.BeginInvoke(new EventHandler(AnalyzeTaskComplete), sender, e);
					return;
				}
				// HasThreadException handles a thread error with a popup or a rethrow; returning
				// here skips the progress update.
				if (this.HasThreadException(analyzeCtrl.ThreadError))
				{
					return;
				}

				// Analysis progress fills only part of the bar, leaving the rest for book
				// creation. With IsAddMedia false, Progress 73 becomes (int)(73 * 0.80) = 58; with
				// IsAddMedia true it becomes (int)(73 * 0.90) = 65, the cast dropping the
				// fraction.
				double progressDispRangeMax = (ServiceData.GetInstance().CommonData.ScreenData.IsAddMedia ? 0.90 : 0.80);
				YearAlbum.Controller.ThreadIOAnalyzeController.AnalyzeInfo analyzeInfo = sender as YearAlbum.Controller.ThreadIOAnalyzeController.AnalyzeInfo;
				int visibleIoAnalizeProgress = (int)(analyzeInfo.Progress * progressDispRangeMax);
				MarketLogExtension marketLog = ServiceData.GetInstance().CommonData.MarketLog;
				// Written once: only while the value is still 0 from Load, so later reports do not
				// replace the first remaining-time estimate.
				if (marketLog.Service.ImageOrganizer.AnalyzeImage.displyWaitingTime == 0)
                {
					marketLog.Service.ImageOrganizer.AnalyzeImage.displyWaitingTime = (ulong)analyzeInfo.RemainingTime * 60 * 100;
				}
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format("<MEASURE>Update progress:Percent = {0}(Display:{2}), RemainingTime = {1}", analyzeInfo.Progress, analyzeInfo.RemainingTime, visibleIoAnalizeProgress));

				// The indicator is updated only when the displayed percent or the remaining time
				// has changed; repeated reports with equal values cause no update.
				if (ioAnalysisIndicator.Percent != visibleIoAnalizeProgress || ioAnalysisIndicator.RemainingTime != analyzeInfo.RemainingTime)
				{

					this.ioAnalysisIndicator.Percent = visibleIoAnalizeProgress;
					this.ioAnalysisIndicator.RemainingTime = analyzeInfo.RemainingTime;
					this.ioAnalysisIndicator.UpdateNecessary();
				}
				
			}
			catch (ServiceAppException)
			{
				// A ServiceAppException passes through unchanged. Any other exception is logged
				// with its message, inner message and stack trace, then rethrown as a fatal
				// INVALID_EXCEPTION_CAUGHT error that carries only the message.
				throw;
			}
			catch (Exception e2)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e2.Message);
				if (e2.InnerException != null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e2.InnerException.Message);
				}
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e2.StackTrace);
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FatalError,
					ErrorCode.INVALID_EXCEPTION_CAUGHT,
					e2.Message);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// 画像解析処理が終わったら呼ばれる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AnalyzeThreadComplete(object sender, EventArgs e)
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
				if (this.InvokeRequired == true)
				{
					// The same re-posting to the UI thread as in AnalyzeTaskComplete, with an
					// extra debug entry noting that the call was forwarded.
					this.BeginInvoke(new EventHandler(AnalyzeThreadComplete), sender, e);
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "Event Invoked");
					return;
				}
				// The indicator is disabled before the error check, so it stays disabled even when
				// HasThreadException stops this handler.
				this.ioAnalysisIndicator.Disable = true;
				this.ioAnalysisIndicator.Refresh();

				if (this.HasThreadException(analyzeCtrl.ThreadError))
				{
					return;
				}

				// Completion shows 100 when IsAddMedia is set and 90 otherwise; in the second case
				// book creation covers the rest and NewCreateBookThreadCompleted sets 100.
				int ProgressBarMaxValue = (ServiceData.GetInstance().CommonData.ScreenData.IsAddMedia ? 100 : 90);
				this.ioAnalysisIndicator.Percent = ProgressBarMaxValue;

				this.ioAnalysisIndicator.UpdateNecessary();

				// Restarting an album skips the minimum-count check and the separate layout check:
				// CheckImageCount decides directly, and on success the screen moves on without
				// starting book creation.
				if (ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum)
		        {
		            if (CheckImageCount(analyzeCtrl.LayoutPossibility))
		            {
		                ServiceData.GetInstance().CommonData.ScreenData.IsFaceDetectedImageOnly = isFaceDetectedImageOnly;
		                ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer = ScreenID;
		                GotoNext();
		            }
		        }
		        else
		        {
		            // Counts all usable images, not only dated ones, against minImageCount from
		            // Load; for example, 12 images against a minimum of 16 shows the Info006
		            // popup.
		            List<ImageData> allImageList = GetImageData(false);
		            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
		                String.Format("Check all image count:Image count = {0}, Min image count = {1}",
		                    allImageList.Count, minImageCount));
		            if (allImageList.Count < minImageCount)
		            {
		                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
		                    "Not enough all image count, show PopupI001(Info006).");

		                // レイアウト不可メッセージを表示してメディア選択画面に遷移する
		                using (var popup = new Popup("I001"))
		                {
		                    PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
		                    popupScreen.Information = PopupI001.InformationType.Info006;
		                    popupScreen.Button = PopupI001.ButtonType.Ok;

		                    popup.ShowDialog(this.ParentForm);
		                }
		                // The dialog is modal, so the screen may have been disposed while it was
		                // open. Cleanup and the move to "0312" run only if the screen still
		                // exists, and the handler returns either way.
		                if (!IsDisposed)
		                {
		                    ClearAnalyzeData();
		                    PageScreen0401_Disposed(null, null);
		                    GotoScreen("0312");
		                }
		                return;
		            }
		            else if (analyzeCtrl.LayoutPossibility)
		            {
		                // When analysis reports layout as possible, a separate layout check runs
		                // on its own thread with dated images only.
		                // CheckLayoutPossibilityCompleted carries the flow on from there, so this
		                // handler returns.
		                CheckLayoutPossibility();
		                return;
		            }

		            // Reached only when analysis reports layout as not possible. With that input
		            // CheckImageCount reruns analysis in the other mode, or asks the user about
		            // JFIF images.
		            if (CheckImageCount(analyzeCtrl.LayoutPossibility))
		            {
		                this._threadNewCreateBookController.StartProcess(isFaceDetectedImageOnly);
		            }
		        }
		    }
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception e2)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e2.Message);
				if (e2.InnerException != null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e2.InnerException.Message);
				}
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e2.StackTrace);
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FatalError,
					ErrorCode.INVALID_EXCEPTION_CAUGHT,
					e2.Message);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// 画像取得枚数をチェックして、自動ページ前確保時に不足枚数の画像を取得枚数に加えるかチェックする。
		/// </summary>
		/// <param name="layoutPossibility">レイアウトが可能かどうかの判断</param>
		/// <returns>レイアウト可能か</returns>
		private bool CheckImageCount(bool layoutPossibility)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
			// Returns true only when layoutPossibility is true. Otherwise, in face-detected-only
			// mode it switches to the full mode and restarts analysis, whose completion comes back
			// into AnalyzeThreadComplete; in full mode it asks the user whether to include JFIF
			// images.
			bool ret = false;
			try
			{
				// The list is taken before any branch, so the flags below are applied to it even
				// after a rerun or a navigation.
				List<ImageData> displayingLogImageList = GetImageData(false);
				bool layoutWithJFIFImage = true;
				if (isFaceDetectedImageOnly)
				{

					if (layoutPossibility)
					{
						ret = true;
					}
					else
					{
						NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
							"Change analyze mode to [ALROBEX] and execute analyze");
						// The flag changes before AnalizeProcess so that OpenProcess receives the
						// new mode; ret stays false, so the caller does not start book creation.
						isFaceDetectedImageOnly = false;
						AnalizeProcess();
					}
				}
				else
				{
					if (layoutPossibility)
					{
						ret = true;
					}
					else
					{
						NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
							"Not enough image count, show PopupI001(Info007).");

						using (var popup = new Popup("I001"))
						{
							PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
							popupScreen.Information = PopupI001.InformationType.Info007;
							popupScreen.Button = PopupI001.ButtonType.YesNo;

							DialogResult result = popup.ShowDialog(this.ParentForm);
							if (result == DialogResult.Yes) 
							{
								NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
									"select [include JFIF image] by user operation, Start EvaluateWithJFIFImage.");
								// JFIF画像を含むレイアウト致命エラーチェックを実施
								this._threadEvaluateAllImageController = new ThreadEvaluateAllImageController();
								// Yes starts the JFIF evaluation on another thread. The early
								// return skips the flag and list updates below, which
								// ThreadEvaluateAllImageController_ThreadCompleted makes instead.
								this._threadEvaluateAllImageController.ThreadCompleted += new ThreadCompleteEventHandler<CheckLayoutThreadCompleteEventArgs>(this.ThreadEvaluateAllImageController_ThreadCompleted);
								this._threadEvaluateAllImageController.StartProcess();
								return false;
							}
							else 
							{
								NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
									"select [Change image] by user operation");
								// No clears the analysis data and returns to "0312", unless the
								// screen was disposed during the dialog; execution still continues
								// below with the local list.
								if (!IsDisposed)
								{
									ClearAnalyzeData();
									PageScreen0401_Disposed(null, null);
									GotoScreen("0312");
								}
							}
						}
					}

				}

				// Every image in the list is first taken out of the target set; only when ret is
				// true are the dated images fetched again and marked as targets.
				SetTargetImage(displayingLogImageList, false);
				if (ret)
				{
					if (layoutWithJFIFImage)
					{
						//userが選択できる予定であるJFIF画像を追加した場合再取得
						displayingLogImageList = GetImageData(true);
						SetTargetImage(displayingLogImageList, true);
					}
				}
				// The null check matters after the No choice above, because
				// PageScreen0401_Disposed has already released the book controller at that point.
				if (_threadNewCreateBookController != null)
				{
					// Only entries whose IsTargetImage is true are passed on, so when ret is false
					// the list is empty.
					this._threadNewCreateBookController.SetAndSortImageList(
						(from x in displayingLogImageList where x.IsTargetImage select x).ToList<ImageData>());
				}
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception e)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.Message);
				if (e.InnerException != null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.InnerException.Message);
				}
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.StackTrace);
				throw new ServiceAppException(Errorlevel.FatalError,
					ErrorCode.INVALID_EXCEPTION_CAUGHT,
					e.Message);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}

			// ret is returned only when no exception escaped, since each catch block rethrows.
			return ret;
		}

        /// <summary>
        /// JFIF画像を含むレイアウト致命エラーチェック完了通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThreadEvaluateAllImageController_ThreadCompleted(object sender, CheckLayoutThreadCompleteEventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                // 処理から返ってくるスレッドが別のオブジェクトの場合もあるので、メインスレッドに返す
                if (this.InvokeRequired == true)
                {
                    this.BeginInvoke(new ThreadCompleteEventHandler<CheckLayoutThreadCompleteEventArgs>(this.ThreadEvaluateAllImageController_ThreadCompleted), sender, e);
                    return;
                }

                // 例外ハンドリング
                if (this.HasThreadException(e.OccuredException))
                {
                    return;
                }

                // Uses the image list's available images rather than GetImageData, and marks all
                // of them at once according to the result.
                List<ImageData> avalableList = ServiceApp.Common.Data.CommonData.GetInstance().ImageDataList.GetAvailableImages();

                if (e.LayoutPossibility)
                {
                    // JFIF画像を含めてレイアウト可能な場合
                    SetTargetImage(avalableList, true);
                    // The only place in this class that sets IsLayoutWithJFIFImage to true; the
                    // constructor resets it.
                    ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.IsLayoutWithJFIFImage = true;
                }
                else
                {
                    // JFIF画像を含めてもレイアウトできない場合
                    using (var popupErrorJfif = new Popup("I001"))
                    {
                        PopupI001 popupScrenErrorJfif = popupErrorJfif.CurrentScreen as PopupI001;
                        popupScrenErrorJfif.Information = PopupI001.InformationType.Info088;
                        popupScrenErrorJfif.Button = PopupI001.ButtonType.YesNo;
                        DialogResult result = popupErrorJfif.ShowDialog(ParentForm);
                        if (result == DialogResult.Yes)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                                "select [Change Image] by user operation");
                            ((ImageController4Net)ControllerContainer.Instance().ImageController).ClearTargetImage();
                            // Choosing to change images drops the target marks, tears down the
                            // controllers and returns to "0312".
                            PageScreen0401_Disposed(null, null);
                            GotoScreen("0312");
                            return;
                        }
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,
                            "select [Coutinue] by user operation");
                        // Continuing marks none of these images as targets and turns off
                        // personalized layout before the flow goes on below.
                        SetTargetImage(avalableList, false);
                        ControllerContainer.Instance().PersonController.ProhibitPersonalizedLayout();
                    }
                }

              // Outside an album restart the book is built from the marked images; on a restart
              // the screen moves on directly.
              if (!ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum)
              {
                  _threadNewCreateBookController.SetAndSortImageList(
                      avalableList.Where(x => x.IsTargetImage).ToList<ImageData>());

                  _threadNewCreateBookController.StartProcess(isFaceDetectedImageOnly);
              }
              else
              {
                  ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer = ScreenID;
                  GotoNext();
              }

            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
            }

        }

		/// <summary>
		/// 解析データを削除する。
		/// </summary>
		private void ClearAnalyzeData()
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
			try
			{
				((ImageController4Net)ControllerContainer.Instance().ImageController).ClearTargetImage();
				// Target marks are cleared before the image data is deleted. A failure other than
				// ServiceAppException becomes a fatal error with the 0401 initialization code.
				ControllerContainer.Instance().ImageController.DeleteAndClearImageData(ServiceData.GetInstance().CommonData.ImageDataList);
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception exception)
			{
				string message = "Failed to ClearAnalyzeData.";
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, exception.ToString());
				throw new ServiceAppException(
					Errorlevel.FatalError,
					ErrorCode.PAGER_SCREEN_0401_INITIALIZATION_ERROR,
					message,
					exception);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
			return;
		}

		/// <summary>
		/// 解析結果のフラグをセットする。
		/// </summary>
		/// <param name="isTargetImage">レイアウトする場合は true</param>
		private void SetTargetImage(List<ImageData> imageList, bool isTargetImage)
		{
			// Sets IsTargetImage on the ImageData objects themselves, so every list holding them
			// sees the change, CommonData's image list included.
			foreach (ImageData imageData in imageList)
			{
				imageData.IsTargetImage = isTargetImage;
			}
		}

		/// <summary>
		/// 取得する画像種類とメディアを指定し解析データを取得する。
		/// </summary>
		/// <param name="isLayoutData">レイアウトデータ取得フラグ</param>
		/// <returns></returns>
		private List<ImageData> GetImageData(bool isLayoutData)
		{
			// Each call builds a new list from CommonData's image list, and broken and missing
			// images are left out in both modes.
			List<ImageData> imageDataList = new List<ImageData>();
			if (isLayoutData)
			{
				// Layout data also requires an original capture date in the metadata and a
				// GroupIndex other than 999.
				imageDataList =
				ServiceData.GetInstance().CommonData.ImageDataList.List.Where(x => !x.BrokenImage && !x.NoImage &&
					x.MetaData.HasDateTimeOriginal && x.GroupIndex != 999).ToList<ImageData>();
			}
			else
			{
				imageDataList =
				ServiceData.GetInstance().CommonData.ImageDataList.List.Where(x => !x.BrokenImage && !x.NoImage)
					.ToList<ImageData>();

			}
			return imageDataList;
		}

		/// <summary>
		/// レイアウト可能かどうかの判断を行う。
		/// </summary>
		private void CheckLayoutPossibility()
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
			try
			{
				// The layout check uses the layout data and the current analysis mode. Its
				// completion arrives on a worker thread and is handled in
				// CheckLayoutPossibilityCompleted.
				_threadCheckLayoutController = new ThreadCheckLayoutController(GetImageData(true), isFaceDetectedImageOnly);
				_threadCheckLayoutController.ThreadCompleted += new ThreadCompleteEventHandler<CheckLayoutThreadCompleteEventArgs>(this.CheckLayoutPossibilityCompleted);
				this._threadCheckLayoutController.StartProcess();
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception e)
			{
				// A failure other than ServiceAppException becomes a fatal
				// INVALID_EXCEPTION_CAUGHT error carrying only the message, with null as the inner
				// exception.
				throw new ServiceAppException(Errorlevel.FatalError,
					ErrorCode.INVALID_EXCEPTION_CAUGHT,
					e.Message,
					null);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// レイアウト可能かどうかの確認完了の通知
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckLayoutPossibilityCompleted(object sender, CheckLayoutThreadCompleteEventArgs e)
		{
			try
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
				if (this.InvokeRequired == true)
				{
					this.BeginInvoke(new ThreadCompleteEventHandler<CheckLayoutThreadCompleteEventArgs>(this.CheckLayoutPossibilityCompleted), sender, e);
					return;
				}
				if (this.HasThreadException(e.OccuredException))
				{
					return;
				}
				// The same continuation as after analysis: book creation starts only when
				// CheckImageCount reports that layout is possible.
				if (CheckImageCount(e.LayoutPossibility))
				{
		            _threadNewCreateBookController.StartProcess(isFaceDetectedImageOnly);
				}
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception e2)
			{
				throw new ServiceAppException(Errorlevel.FatalError,
					ErrorCode.INVALID_EXCEPTION_CAUGHT,
					e2.Message,
					null);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// スレッドの例外オブジェクトを確認して内容に応じた処理を行う。
		/// </summary>
		/// <param name="exception">例外オブジェクト</param>
		/// <returns>例外オブジェクトあり = true/なし = false</returns>
		private bool HasThreadException(ServiceAppException exception)
		{
			bool ret = false;
			// A null exception means the thread succeeded, and false is returned.
			if (exception != null)
			{
				ret = true;

				bool isShowErrorPopup = false;
				PopupE001.ErrorMessageType errorMessageType = PopupE001.ErrorMessageType.Error001;

				// Only PREVIEWSPOOL_DRIVE_NOT_FOUND_ERROR is shown to the user, as Error018. Any
				// other code is rethrown, so true is returned only for that code.
				switch (exception.ErrorCode)
				{
					case ErrorCode.PREVIEWSPOOL_DRIVE_NOT_FOUND_ERROR:		// 統合記録フォルダが見つからない。
						isShowErrorPopup = true;
						errorMessageType = PopupE001.ErrorMessageType.Error018;
						break;
				}
				if (isShowErrorPopup)
				{
					using (var popup = new Popup("E001"))
					{
						PopupE001 popupScreen = popup.CurrentScreen as PopupE001;
						popupScreen.ErrorMessage = errorMessageType;
						popupScreen.Button = PopupE001.ButtonType.Ok;

						popup.ShowDialog(this.ParentForm);

						// エラーメッセージのボタンを押されたら遷移中止
						if (ParentForm != null && (!ParentForm.IsDisposed))
						{
							// After the popup closes, the whole container is closed with
							// AbortSystem unless the parent form is missing or already disposed.
							MainForm.GetInstance().CloseContainer(ServiceFormBase.ExitCode.AbortSystem);
						}
					}
				}
				else
				{
					// Each caller reaches this only after moving to the UI thread, so the rethrow
					// happens on the UI thread.
					throw exception;
				}
			}
			return ret;
		}

		/// <summary>
		/// 新規作成完了時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NewCreateBookThreadCompleted(object sender, ThreadCompleteEventArgs e)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.START);
			try
			{
				if (this.InvokeRequired == true)
				{
					this.BeginInvoke(new ThreadCompleteEventHandler<ThreadCompleteEventArgs>(this.NewCreateBookThreadCompleted), sender, e);
					return;
				}
				if (this.HasThreadException(e.OccuredException))
				{
					return;
				}

				// When book creation finishes, the bar is completed at 100 before the mode and
				// this screen's ID are stored for the next screen.
				this.ioAnalysisIndicator.Percent = 100;
				this.ioAnalysisIndicator.UpdateNecessary();
				
				ServiceData.GetInstance().CommonData.ScreenData.IsFaceDetectedImageOnly = isFaceDetectedImageOnly;
				ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer = ScreenID;
				GotoNext();
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.END);
			}
		}

		/// <summary>
		/// フレームでスレッドを制御しているスレッドがバックグラウンドで走って処理している間に破棄操作が来たらそれの処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PageScreen0401_Disposed(object sender, EventArgs e)
		{
			// Each controller is detached before it is closed or disposed and is then set to null,
			// so a second call skips all of them.
			if (this.analyzeCtrl != null)
			{
				this.analyzeCtrl.AnalyzedTask -= new System.EventHandler(this.AnalyzeTaskComplete);
				this.analyzeCtrl.ThreadComplete -= new System.EventHandler(this.AnalyzeThreadComplete);
				this.analyzeCtrl.CloseProcess();
				this.analyzeCtrl = null;
			}
			if (this._threadNewCreateBookController != null)
			{
				this._threadNewCreateBookController.ThreadCompleted -= new ThreadCompleteEventHandler<ThreadCompleteEventArgs>(this.NewCreateBookThreadCompleted);
				_threadNewCreateBookController.Dispose();
				this._threadNewCreateBookController = null;
			}
			if (this._threadCheckLayoutController != null)
			{
				this._threadCheckLayoutController.ThreadCompleted -= new ThreadCompleteEventHandler<CheckLayoutThreadCompleteEventArgs>(this.CheckLayoutPossibilityCompleted);
				this._threadCheckLayoutController.Dispose();
				this._threadCheckLayoutController = null;
			}

			if (this._threadEvaluateAllImageController != null)
			{
				this._threadEvaluateAllImageController.ThreadCompleted -= new ThreadCompleteEventHandler<CheckLayoutThreadCompleteEventArgs>(this.ThreadEvaluateAllImageController_ThreadCompleted);
				this._threadEvaluateAllImageController.Dispose();
				this._threadEvaluateAllImageController = null;
			}

			// With bRevert 1, GetSystemMenu resets the main form's system menu to its default,
			// bringing back the Close item removed in Activate; the returned handle is not needed.
			GetSystemMenu(MainForm.GetInstance().Handle, 1);
			DrawMenuBar(MainForm.GetInstance().Handle);
		}

		/// <summary>
		/// Minimum usable image count, computed in Load and compared in AnalyzeThreadComplete.
		/// </summary>
		private int minImageCount;
		/// <summary>
		/// Exists from Load until PageScreen0401_Disposed; it raises the progress and completion
		/// events handled above.
		/// </summary>
		private ThreadIOAnalyzeController analyzeCtrl;
		/// <summary>
		/// Runs the separate layout check started by CheckLayoutPossibility.
		/// </summary>
		private ThreadCheckLayoutController _threadCheckLayoutController;
		/// <summary>
		/// Builds the book after the checks pass; it is created in Load and released in
		/// PageScreen0401_Disposed.
		/// </summary>
		private ThreadNewCreateBookController _threadNewCreateBookController;
		/// <summary>
		/// Runs the JFIF evaluation started when the user chooses Yes in CheckImageCount.
		/// </summary>
		private ThreadEvaluateAllImageController _threadEvaluateAllImageController;
		/// <summary>
		/// Analysis mode shared by the analysis, the layout check and book creation, and copied to
		/// ScreenData before GotoNext.
		/// </summary>
		private bool isFaceDetectedImageOnly = true;

		/// <summary>
		/// flash読み込み失敗時の例外スロー用デリゲート
		/// </summary>
		private delegate void FlashLoadErrorDelegate();
	}
}
