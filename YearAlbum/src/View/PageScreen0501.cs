/*
 * Drives the album preview screen. It shows the composed photobook in a page-flipping preview
 * control and, depending on the previous screen and whether the album is being rebuilt, composes
 * page images in the background before or while the preview runs. Load checks for missing images
 * and opens a please-wait popup. Activate then does one of three things: starts a BackgroundWorker
 * that renders pages into the spool folder and reveals the preview after the first page, starts a
 * ThreadPreviewComposeController, or just builds the page list and sets up the preview. Background
 * threads report front cover composition through BeginComposeFrontPage and EndComposeFrontPage,
 * which marshal to the UI thread and toggle a waiting animation. OnDisposed is the shared teardown
 * run before leaving the screen, and AutoFlipStop and AutoFlipReStart bracket modal popups so
 * flipping resumes only if it was running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Exception;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;
using YearAlbum.Model;
using System.IO;
using YearAlbum.Controller;
using YearAlbum.Utility;
using AlroBex.Utility;
using System.ComponentModel;
using System.Drawing;
using BindingDirection = ServiceApp.Common.Data.BindingDirection;

namespace YearAlbum.View
{
	/// <summary>
	/// Some fields here are touched off the UI thread. _outputImageWorkerCompleteSignal and
	/// _previewSpoolPath are written from the worker's DoWork handler, and
	/// PreviewComposeThreadCompleted sets bookPreviewControl1.Abort before marshaling to the UI
	/// thread.
	/// </summary>
	public class PageScreen0501 : PageScreenBase
	{
		private IContainer components;
		/// <summary>
		/// OnDisposed disposes this control and sets it to null, which is why SetupPreview,
		/// AutoFlipStop, AutoFlipReStart, OnFlashExternalInterfaceCall and
		/// PreviewComposeThreadCompleted check for null before using it.
		/// </summary>
		private NorsaVex.Control.YAPreviewControl bookPreviewControl1;

		private CustomPictureBox CopyrightImage;

		private CustomPictureBox ExpositoryImage;

		private AnimationPictureBox WaitingImage;

		private MainPersonControlPanel mainPersonControlPanel;

		/// <summary>
		/// Page descriptions handed to the preview control as PageFileList.
		/// CreatePreviewPageInfoList fills it through ref, and PreapreBookPreviewControl replaces
		/// it with a fresh list first.
		/// </summary>
		private List<NorsaVex.Control.PageInfo> list = new List<NorsaVex.Control.PageInfo>();

		/// <summary>
		/// Folder that receives rendered page images. It is read from config in Load and again in
		/// OutputPreviewImage, the worker deletes and recreates it, and the preview control reads
		/// from it as SpoolPath.
		/// </summary>
		private string _previewSpoolPath;

		/// <summary>
		/// Created with the instance and recreated in Activate if a previous run nulled it.
		/// CompletedOutputPreviewImage and DisposeOutputImageWorker each dispose it and set it to
		/// null.
		/// </summary>
		private BackgroundWorker _outputImageWorker = new BackgroundWorker();

		/// <summary>
		/// Opened in Load when pages need composing. It is closed by ShowPreviewEvent, by
		/// OnRequiredImageReadied, or by Activate's failure path.
		/// </summary>
		private ServiceApp.Common.Screen.ServiceScreenBase _waitPopUp;

		/// <summary>
		/// Created at the start of OutputPreviewImage and set in its outer finally block, after the
		/// preview mutex is released. This lets DisposeOutputImageWorker wait until DoWork has
		/// fully exited. DisposeOutputImageWorker then closes it and sets it to null.
		/// </summary>
		private ManualResetEvent _outputImageWorkerCompleteSignal;

		/// <summary>
		/// Used only when arriving from 0401 without a restart. OnDisposed unsubscribes from it,
		/// stops it and disposes it.
		/// </summary>
		private ThreadPreviewComposeController _threadPreviewComposeController;
		/// <summary>
		/// Backing field for IsComposingFrontPage. Writes go through the property so the waiting
		/// animation follows the flag.
		/// </summary>
		private bool _isComposingFrontPage;

		/// <summary>
		/// Records whether auto flipping should be resumed. SetupPreview sets it from the previous
		/// screen, AutoFlipStop overwrites it with the live state, and AutoFlipReStart reads it.
		/// </summary>
		private bool isAuto = true;

		/// <summary>
		/// Disposes designer components, if any, before the base control. The preview control,
		/// person panel, image and background work are released by OnDisposed, which the navigation
		/// methods call themselves.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.bookPreviewControl1 = new NorsaVex.Control.YAPreviewControl();
			this.CopyrightImage = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			this.ExpositoryImage = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			this.WaitingImage = new ServiceApp.Common.CustomUserControl.AnimationPictureBox();
			this.mainPersonControlPanel = new YearAlbum.View.MainPersonControlPanel();
			((System.ComponentModel.ISupportInitialize)(this.CopyrightImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExpositoryImage)).BeginInit();
			this.SuspendLayout();
			// 
			// bookPreviewControl1
			// 
			this.bookPreviewControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.bookPreviewControl1.BackColor = System.Drawing.Color.Transparent;
			this.bookPreviewControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.bookPreviewControl1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.bookPreviewControl1.Location = PageScreen0501Setting.Default.bookPreviewControl_Location;
			this.bookPreviewControl1.Name = "bookPreviewControl1";
			this.bookPreviewControl1.Size = PageScreen0501Setting.Default.bookPreviewControl_Size;
			this.bookPreviewControl1.TabIndex = 2;
			// 
			// CopyrightImage
			// 
			this.CopyrightImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CopyrightImage.DataBindings.Add(new System.Windows.Forms.Binding("Location", PageScreen0501Setting.Default, "img_Copyright_Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.CopyrightImage.Location = PageScreen0501Setting.Default.img_Copyright_Location;
			this.CopyrightImage.Name = "CopyrightImage";
			this.CopyrightImage.TabIndex = 3;
			this.CopyrightImage.TabStop = false;
			// 
			// ExpositoryImage
			// 
			this.ExpositoryImage.BackgroundImage = Image.FromFile(PageScreen0501Setting.Default.expositoryImage_ImagePath);
			this.ExpositoryImage.BackgroundImageLayout = ImageLayout.Stretch;
			this.ExpositoryImage.Anchor = PageScreen0501Setting.Default.expositoryImage_Anchor;
			this.ExpositoryImage.Location = PageScreen0501Setting.Default.expositoryImage_Location;
			this.ExpositoryImage.Size = PageScreen0501Setting.Default.expositoryImage_Size;
			this.ExpositoryImage.Name = "ExpositoryImage";
			this.ExpositoryImage.TabIndex = 4;
			this.ExpositoryImage.TabStop = false;
			// 
			// WaitingImage
			// 
			this.WaitingImage.Anchor = PageScreen0501Setting.Default.waitAnim_Anchor;
			this.WaitingImage.Location = PageScreen0501Setting.Default.waitAnim_Location;
			this.WaitingImage.Size = PageScreen0501Setting.Default.waitAnim_Size;
			this.WaitingImage.BackColor = System.Drawing.Color.Transparent;
			this.WaitingImage.Name = "WaitingImage";
			this.WaitingImage.TabIndex = 6;
			this.WaitingImage.TabStop = false;
			// 
			// mainPersonControlPanel
			// 
			this.mainPersonControlPanel.Anchor = PageScreen0501Setting.Default.mainPersonControl_Anchor;
			this.mainPersonControlPanel.Location = PageScreen0501Setting.Default.mainPersonControl_Location;
			this.mainPersonControlPanel.Size = PageScreen0501Setting.Default.mainPersonControl_Size;
			this.mainPersonControlPanel.Name = "mainPersonControlPanel";
			this.mainPersonControlPanel.TabIndex = 5;
			this.mainPersonControlPanel.TabStop = false;
			// 
			// PageScreen0501
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.ExpositoryImage);
			this.Controls.Add(this.mainPersonControlPanel);
			this.Controls.Add(this.CopyrightImage);
			this.Controls.Add(this.WaitingImage);
			this.Controls.Add(this.bookPreviewControl1);
			this.Name = "PageScreen0501";
			this.Size = new System.Drawing.Size(1008, 628);
			this.Load += new System.EventHandler(this.PageScreen0501_Load);
			((System.ComponentModel.ISupportInitialize)(this.CopyrightImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ExpositoryImage)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Activate adds ShowPreviewEvent here just before starting the worker. ShowPreviewEvent
		/// removes itself in its finally block.
		/// </summary>
		private event EventHandler showPreview;

		/// <summary>
		/// The setter shows or hides the waiting animation only when the value actually changes, so
		/// assigning the current value does nothing. OnSetMainPersonButtonClick calls
		/// UpdateWaitingImage directly to hide the animation while leaving this flag set.
		/// </summary>
		private bool IsComposingFrontPage
		{
			get { return _isComposingFrontPage; }
			set
			{
				if (_isComposingFrontPage != value)
				{
					_isComposingFrontPage = value;
					UpdateWaitingImage(value);
				}
			}
		}

		/// <summary>
		/// The preview stays hidden until SetupPreview or ShowButtonControl makes it visible.
		/// OnDisposed removes both event subscriptions before it disposes the control.
		/// </summary>
		public PageScreen0501()
		{
			this.InitializeComponent();
			this.bookPreviewControl1.Visible = false;
			this.bookPreviewControl1.Log = NorsaVex.Log.LogWriterCS.Instance;
			this.bookPreviewControl1.RequiredImageReadied += OnRequiredImageReadied;
			this.bookPreviewControl1.FlashExternalInterfaceCall += this.OnFlashExternalInterfaceCall;
		}

		/// <summary>
		/// OnSetMainPersonButtonClick navigates to this same ID to reload the screen.
		/// </summary>
		public override string ScreenID
		{
			get
			{
				return "0501";
			}
		}

		/// <summary>
		/// Override the GotoBack method to store the personalized page layout flag.
		/// </summary>
		public override void GotoBack()
		{
			// Flipping is paused while the modal confirmation is open.
			AutoFlipStop();
			Popup popup = new Popup("I001");
			PopupI001 pop001 = popup.CurrentScreen as PopupI001;
			pop001.Button = PopupI001.ButtonType.YesNo;
			pop001.Information = PopupI001.InformationType.Info002;

			DialogResult result = popup.ShowDialog(this.ParentForm);
			if (result == DialogResult.Yes)
			{
				// Stops the compose thread and waits for it before the edit data is cleared and
				// the preview torn down.
				if (this._threadPreviewComposeController != null)
				{
					this._threadPreviewComposeController.RequestStopProcessAndWait();
				}
				ServiceData.GetInstance().CommonData.ImageDataList.ClearEditIoData();

				// Delete temporary files.
				this.OnDisposed(null, null);

				if (ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum)
				{
					this.ClearData();
				}

				base.GotoBack();
			}
			// This runs on both answers. After Yes, OnDisposed has already nulled the preview
			// control, so the call does nothing. After No, it resumes flipping only if
			// AutoFlipStop stopped it.
			AutoFlipReStart();
		}

		/// <summary>
		/// Override the GotoNext method to store the personalized page layout flag.
		/// </summary>
		public override void GotoNext()
		{
			// Waits for the compose thread to stop before page info is logged and the album saved,
			// so those steps do not run alongside composition.
			if (this._threadPreviewComposeController != null)
			{
				this._threadPreviewComposeController.RequestStopProcessAndWait();
			}

			MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
			marketLog.SetPageInfo();

			// Display the IntermediateSavePopup.
			bool isCancel = false;
			PhotoBook photoBook = CommonData.GetInstance().PhotoBook;
			// The save prompt appears only when the album has no intermediate save path yet. The
			// screen stays put if the dialog does not return OK, or if it returns OK without a
			// selected folder.
			if (photoBook.CurrentAlbumSummary.IntermediateSavePath == null)
			{
				using (Popup popup = new Popup("I001"))
				{
					PopupI001 pop001 = popup.CurrentScreen as PopupI001;
					pop001.Information = PopupI001.InformationType.Info038;
					pop001.Button = PopupI001.ButtonType.End;
					pop001.Info038isLocked = false;

					if (popup.ShowDialog(this.ParentForm) != DialogResult.OK)
					{
						isCancel = true;
					}
					else
					{
						if (pop001.IsFolderSelected)
						{
							this.IntermediateSave(pop001.SavePath, pop001.IsSaveAs, true, false, false, true);
						}
						else
						{
							isCancel = true;
						}
					}
				}
			}

			// Teardown comes before base.GotoNext, so the preview control and background work are
			// released before the next screen is shown.
			if (!isCancel)
			{
				// Delete temporary files.
				this.OnDisposed(null, null);

				base.GotoNext();
			}
		}

		/// <summary>
		/// Process releasing unmanaged resources.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDisposed(object sender, EventArgs e)
		{
			// Callers in this class invoke this directly with null arguments. Each resource is
			// released only if it is still present and then set to null, so a later call skips
			// whatever is already gone. Failures other than ServiceAppException are logged and
			// wrapped as FATAL.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (this.bookPreviewControl1 != null)
				{
					// Abort is set and both handlers detached before Dispose, so preview callbacks
					// stop reaching this screen once teardown begins.
					this.bookPreviewControl1.Abort = true;
					this.bookPreviewControl1.RequiredImageReadied -= OnRequiredImageReadied;
					this.bookPreviewControl1.FlashExternalInterfaceCall -= OnFlashExternalInterfaceCall;
					this.bookPreviewControl1.Dispose();
					this.bookPreviewControl1 = null;
				}

				if (this.mainPersonControlPanel != null)
				{
					this.mainPersonControlPanel.Dispose();
					this.mainPersonControlPanel = null;
				}

				// Disposing the background image releases the file that Image.FromFile opened in
				// InitializeComponent.
				if (this.ExpositoryImage.BackgroundImage != null)
				{
					this.ExpositoryImage.BackgroundImage.Dispose();
					this.ExpositoryImage.BackgroundImage = null;
				}

				// Handlers are removed before stopping, so a completion or cover event raised
				// during the stop does not call back into a screen being torn down.
				if (this._threadPreviewComposeController != null)
				{
					this._threadPreviewComposeController.ThreadCompleted -= PreviewComposeThreadCompleted;
					this._threadPreviewComposeController.BeginComposeFrontPage -= this.BeginComposeFrontPage;
					this._threadPreviewComposeController.EndComposeFrontPage -= this.EndComposeFrontPage;
					this._threadPreviewComposeController.RequestStopProcessAndWait();
					this._threadPreviewComposeController.Dispose();
					this._threadPreviewComposeController = null;
				}

				// False means the wait for the worker signal uses a plain WaitOne rather than
				// pumping messages.
				this.DisposeOutputImageWorker(false);
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (System.Exception e1)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e1.Message);
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
											, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
											, "Failed to dispose."
											, e1);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Dispose output image worker.
		/// </summary>
		/// <param name="isDoEvents">isDoEvents</param>
		private void DisposeOutputImageWorker(bool isDoEvents)
		{
			// Stops a running preview-image worker, waits until its DoWork has exited, then
			// disposes it. If the worker is not busy nothing happens, and the worker is left for
			// CompletedOutputPreviewImage to dispose or for Activate to reuse. isDoEvents selects
			// a message-pumping wait, used when the worker may be blocked in Invoke on this
			// thread.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (this._outputImageWorker != null && this._outputImageWorker.IsBusy)
				{
					// Detaching the completion handler first stops CompletedOutputPreviewImage
					// from showing buttons or rethrowing for a worker that is being cancelled on
					// purpose.
					this._outputImageWorker.RunWorkerCompleted -= this.CompletedOutputPreviewImage;

					// Takes the same lock the worker holds while it checks CancellationPending
					// before calling BeginComposeFrontPage or EndComposeFrontPage. Those handlers
					// use the blocking Invoke, and the UI thread is about to wait on the signal.
					// Once this block exits, the worker can no longer queue a cover event that the
					// waiting UI thread would never run. Messages are pumped while the lock is
					// awaited, so a worker blocked in that Invoke can finish and release it.
					while (!Monitor.TryEnter(this._outputImageWorker, 10))
					{
						Application.DoEvents();
					}
					try
					{
						this._outputImageWorker.CancelAsync();
					}
					finally
					{
						Monitor.Exit(this._outputImageWorker);
					}

					// The signal is null when DoWork has not created it yet, or when it was
					// already closed. In that case no wait happens and the worker is disposed at
					// once.
					if (this._outputImageWorkerCompleteSignal != null)
					{
						try
						{
							// 60 * 1000 = 60000 ms, one minute. On timeout the finally block still
							// closes the signal, and the FATAL exception leaves the worker neither
							// disposed nor nulled.
							int timeout = 60 * 1000;
							bool isCompleted = false;
							if (isDoEvents)
							{
								// This branch is taken when isDoEvents is true, as from
								// OnSetMainPersonButtonClick. The other branch blocks the UI
								// thread in WaitOne until the signal is set or the time runs out.
								isCompleted = YearAlbum.Utility.ThreadUtility.WaitSignalWithDoEvents(this._outputImageWorkerCompleteSignal, timeout);
							}
							else
							{
								isCompleted = this._outputImageWorkerCompleteSignal.WaitOne(timeout);
							}
							if (!isCompleted)
							{
								NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "_outputImageWorkerCompleteSignal.WaitOne(" + timeout + ") is timeout.");
								throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
															, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
															, "Timeout to wait _outputImageWorker.");
							}
						}
						finally
						{
							this._outputImageWorkerCompleteSignal.Close();
							this._outputImageWorkerCompleteSignal = null;
						}
					}

					this._outputImageWorker.Dispose();
					this._outputImageWorker = null;
				}
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (System.Exception e1)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e1.Message);
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
											, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
											, "Failed to dispose."
											, e1);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		private void PageScreen0501_Load(object sender, EventArgs e)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				this.StopAutoSaveTimer();

				// Setting of Preview process.
				this._previewSpoolPath = ServiceData.GetInstance().CommonData.Config.PreviewSpoolPath;
				PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;

				// Display the copyright.
				this.CopyrightImage.Visible = false;

				// Set main person info.
				this.SetMainPersonInfo();

				MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
				marketLog.SetPersonsInfo();
				marketLog.SetFaceImageNumInfo();

				// Setting the appearance of the form.
				this.Visible = true;

				// If operation before the preview, flag check of the IsRestartAlbum.
				// Case that enter from the best picture selection screen.
				if ("0401" == ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer &&
					ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum)
				{
					// The check repeats after each Yes answer. The loop exits when no content
					// frame is flagged NoImage, or when the user answers anything other than Yes.
					// Example: a missing image and Yes leads to another check; a missing image and
					// No continues with the image still missing.
					bool loop = true;
					while (loop)
					{
						loop = false;
						// Process check the image data does not exist.
						bool isExistNoImage = this.CheckNoImage(photoBook);

						// Trying confirmation of the image data does not exist
						// When the image data does not exist.
						if (isExistNoImage)
						{
							loop = this.ConfirmNoImage();
						}
					}

					// Show "Please Wait" popup.
					int pageComposeCount = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Count(x => x.NeedCompose);
					// The popup is opened only if some page needs composing. This matches
					// Activate, which starts the worker only in that case.
					if (pageComposeCount > 0)
					{
						this._waitPopUp = this.ShowPleaseWaitPopupControl(true);
					}
				}

				// Initailize of Tabasuru animation.
				this.WaitingImage.Initialize(AnimationPictureBox.AnimationConditionCreator.Create(PageScreen0501Setting.Default.waitAnim_Interval,
																								  PageScreen0501Setting.Default.waitAnim_ImagePaths));
				// The flag starts false, so this assignment changes nothing and the setter skips
				// UpdateWaitingImage. The explicit call on the next line is what hides the
				// animation after Initialize.
				this.IsComposingFrontPage = false;
				this.UpdateWaitingImage(false);
			}
			catch (ServiceAppException)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "failed to load");
				throw;
			}
			catch (System.Exception e1)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e1.Message);
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
											, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
											, "failed to load"
											, e1);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Show the next button and the auto preview button.
		/// </summary>
		private void ShowButtonControl()
		{
			// The parent must be a MainForm whose current footer is a FooterScreen0501, or the
			// cast throws InvalidCastException. This enables Next and reveals the preview once
			// composition has finished or, coming from 0601, once the first images are ready.
			FooterScreen0501 curFooter = (FooterScreen0501)((MainForm)this.ParentForm).CurFooterScreen;
			curFooter.SetEnableNextButton(true);
			this.bookPreviewControl1.Visible = true;
		}

		/// <summary>
		/// Output to preview image files.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">RunWorkerCompletedEventArgs instance.</param>
		private void OutputPreviewImage(object sender, DoWorkEventArgs e)
		{
			// DoWork handler, run on a thread-pool thread. It renders each page that needs
			// composing into the spool folder, then sets image evaluation results and initialises
			// the compose history. Any exception leaves through BackgroundWorker and arrives as
			// e.Error in CompletedOutputPreviewImage.
			Mutex imageMutex = null;
			BackgroundWorker worker = sender as BackgroundWorker;

			try
			{
				// Created here on the worker thread and set in the outer finally block however
				// DoWork ends: normal return, cancellation return or exception.
				this._outputImageWorkerCompleteSignal = new ManualResetEvent(false);

				imageMutex = ControllerContainer.Instance().ImageController.Mutex43DPreview;
				// WaitOne waits without a timeout, and the mutex is held for the whole run. An
				// AbandonedMutexException still gives this thread ownership, so it is swallowed
				// and the ReleaseMutex in the finally block stays balanced.
				try
				{
					if (imageMutex != null)
					{
						imageMutex.WaitOne();
					}
				}
				catch (AbandonedMutexException)
				{
				}

				// Deleting and recreating the folder removes images from an earlier run before
				// rendering starts.
				this._previewSpoolPath = ServiceData.GetInstance().CommonData.Config.PreviewSpoolPath;
				if (Directory.Exists(this._previewSpoolPath))
				{
					IOController.DeleteFolder(this._previewSpoolPath);
				}
				Directory.CreateDirectory(this._previewSpoolPath);

				PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;
				// The order is every Content page first, then Colophon, FrontCover and
				// MiddleTitle. The first content page is therefore rendered earliest, and the
				// preview can open after it.
				List<Page> sortedPageList = this.GetPreviewSortedPageList(photoBook);

				try
				{
					for (int pageIndex = 0; pageIndex < sortedPageList.Count; pageIndex++)
					{
						// Checked once per page. A cancelled run returns here and skips evaluation
						// and history setup, but the outer finally still releases the mutex and
						// sets the signal.
						if (worker.CancellationPending)
						{
							return;
						}

						if (sortedPageList[pageIndex].Type == PageType.FrontCover)
						{
							// This is the same lock DisposeOutputImageWorker takes around
							// CancelAsync. Checking CancellationPending inside it means the
							// blocking Invoke to the UI starts only while no cancel has been
							// requested.
							lock (worker)
							{
								if (!worker.CancellationPending)
								{
									this.BeginComposeFrontPage(null, null);
								}
							}
						}

						try
						{
							// Each FrontCover and MiddleTitle page is marked for composing and
							// re-laid out here. A failed layout is only logged, and composition
							// continues.
							if ((sortedPageList[pageIndex].Type == PageType.FrontCover)
								|| (sortedPageList[pageIndex].Type == PageType.MiddleTitle))
							{
								sortedPageList[pageIndex].NeedCompose = true;
								if (!ControllerContainer.Instance().PhotoBookController.SetFrontTitleLayout(photoBook, sortedPageList[pageIndex], true))
								{
									NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "NewLayout-SetFrontTitleLayout error");
								}
							}
							else if (sortedPageList[pageIndex].Type == PageType.Colophon)
							{
								// NeedCompose is raised only for the SetColophonPage call and then
								// lowered, so the check below outputs no preview image for the
								// colophon in this loop.
								sortedPageList[pageIndex].NeedCompose = true;
								if (!ControllerContainer.Instance().PhotoBookController.SetColophonPage(photoBook, sortedPageList[pageIndex]))
								{
									NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "NewLayout-SetColophonLayout error");
								}
								sortedPageList[pageIndex].NeedCompose = false;
							}

							// preview output.
							if (sortedPageList[pageIndex].NeedCompose)
							{
								// A failed output is logged, not thrown, so the remaining pages
								// are still rendered.
								if (!ControllerContainer.Instance().PhotoBookController.OutputPreviewImage(photoBook, sortedPageList[pageIndex], this._previewSpoolPath, true, true))
								{
									NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "failed to output preview image.");
								}
							}

							// Delete page image.
							ControllerContainer.Instance().PhotoBookController.DeletePageImages(sortedPageList[pageIndex]);
						}
						finally
						{
							// Runs even if composing the cover threw, so the animation started by
							// BeginComposeFrontPage is hidden again unless cancellation was
							// requested meanwhile.
							if (sortedPageList[pageIndex].Type == PageType.FrontCover)
							{
								lock (worker)
								{
									if (!worker.CancellationPending)
									{
										this.EndComposeFrontPage(null, null);
									}
								}
							}
						}

						// Index 0 is the first entry of the sorted list, which is the first
						// Content page when one exists. Example: for [C1, C2, Colophon,
						// FrontCover, MiddleTitle], the preview opens after C1 while C2 and the
						// rest are still being rendered.
						if (pageIndex == 0)
						{
							this.ShowPreviewEvent(null, null); // 最初の1ページ処理が出来次第プレビュー表示
						}
					}
				}
				catch (ServiceAppException)
				{
					throw;
				}
				catch (System.Exception e1)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e1.Message);
					throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.ERROR
												, ServiceApp.Common.Exception.ErrorCode.BS_ERROR_51
												, "failed to Create PreviewImage"
												, e1);
				}

				// Set the evaluation result for images.
				List<ImageData> targetImageDatas = ServiceData.GetInstance().CommonData.ImageDataList.List.Where(x => !x.BrokenImage && x.MetaData.HasDateTimeOriginal && x.AnalysisId > 0 && x.GroupIndex != 999).ToList();
				// Only images that are not broken, carry an original timestamp, have an AnalysisId
				// above zero and a GroupIndex other than 999 are passed here. A false result
				// aborts the run with an exception.
				if (!ControllerContainer.Instance().ImageController.setEvaluationResult(targetImageDatas))
				{
					string message = "Failed to setEvaluationResult";
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
					throw new ServiceAppException(Errorlevel.ERROR
												, ErrorCode.UNDEFINED
												, message);
				}

				// Setup the history helper.
				TileAndRandomComposeHistoryHelper.Instance.InitalizeHistory(ServiceData.GetInstance().CommonData.PhotoBook);
			}
			catch (ServiceAppException appEx)
			{
				// Logs the message, inner message and stack trace, then throws a new
				// ServiceAppException at ERROR level with the same code and message but no inner
				// exception.
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, appEx.Message);
				if (appEx.InnerException != null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, appEx.InnerException.Message);
				}
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, appEx.StackTrace);
				throw new ServiceAppException(Errorlevel.ERROR, appEx.ErrorCode, appEx.Message);
			}
			finally
			{
				if (imageMutex != null)
				{
					imageMutex.ReleaseMutex();
				}

				// Set even after an exception or cancellation, so a waiting
				// DisposeOutputImageWorker is always released.
				if (this._outputImageWorkerCompleteSignal != null)
				{
					this._outputImageWorkerCompleteSignal.Set();
				}
			}
		}

		/// <summary>
		/// Display preview event.
		/// </summary>
		private void ShowPreviewEvent(object sender, EventArgs e)
		{
			// The worker calls this after its first page. BeginInvoke queues the UI-thread call
			// and returns at once, so the worker moves on to the next page without waiting for
			// SetupPreview. On the UI pass it configures and starts the preview, then closes the
			// please-wait popup.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new EventHandler(ShowPreviewEvent), this, EventArgs.Empty);
					return;
				}

				this.SetupPreview();
				this.ClosePleaseWaitPopupControl(this._waitPopUp, false);
			}
			finally
			{
				// Runs on both the marshaling pass and the UI pass. Removing a handler that is no
				// longer attached leaves the event unchanged.
				this.showPreview -= new EventHandler(ShowPreviewEvent);
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Output to preview image files done.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">RunWorkerCompletedEventArgs instance.</param>
		private void CompletedOutputPreviewImage(object sender, RunWorkerCompletedEventArgs e)
		{
			// BackgroundWorker raises this after DoWork ends, on the thread that started it,
			// unless DisposeOutputImageWorker detached it first. The worker is disposed before the
			// error checks, so Activate creates a new one next time. On error the screen is torn
			// down and the exception rethrown. A preview control error also throws. Only a clean
			// run enables the Next button.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			if (this._outputImageWorker != null)
			{
				this._outputImageWorker.Dispose();
				this._outputImageWorker = null;
			}

			if (e != null && e.Error != null)
			{
				this.OnDisposed(this, null);
				throw e.Error;
			}
			if (this.bookPreviewControl1.IsError)
			{
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
											, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
											, "Failed to YAPreviewControl.");
			}

			this.ShowButtonControl();

			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
		}

		/// <summary>
		/// Called when required image were readied.
		/// </summary>
		/// <param name="sender">From sender object.</param>
		/// <param name="e">Referenced EventArgs instance.</param>
		private void OnRequiredImageReadied(object sender, EventArgs e)
		{
			// The preview control raises this once the images it needs are ready. The popup is
			// closed here as well as in ShowPreviewEvent. Buttons are shown immediately only when
			// arriving from 0601; for 0401 arrivals the completion handlers show them instead.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (this._waitPopUp != null)
				{
					this.ClosePleaseWaitPopupControl(this._waitPopUp, false);
				}

				if (ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer == "0601")
				{
					this.ShowButtonControl();
				}
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}	
		}

		/// <summary>
		/// Handles the FlashExternalInterfaceCall event of the bookPreviewControl1 controller.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event data.</param>
		private void OnFlashExternalInterfaceCall(object sender, EventArgs e)
		{
			// Acts only when the preview reports an error. It detaches itself so later calls do
			// nothing, aborts the preview, and stops the compose thread. Any other call only
			// writes log lines.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			if (this.bookPreviewControl1 != null && this.bookPreviewControl1.IsError)
			{
				this.bookPreviewControl1.FlashExternalInterfaceCall -= this.OnFlashExternalInterfaceCall;
				this.bookPreviewControl1.Abort = true;
				if (this._threadPreviewComposeController != null)
				{
					this._threadPreviewComposeController.RequestStopProcessAndWait();
				}
			}

			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
		}

		/// <summary>
		/// book preview control setup.
		/// </summary>
		private void SetupPreview()
		{
			// Configures the preview control from the photobook, product and binding data, then
			// starts it. It returns early once OnDisposed has nulled the control. Callers are
			// Activate, PreapreBookPreviewControl and ShowPreviewEvent.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (this.bookPreviewControl1 == null)
				{
					return;
				}

				NorsaVex.Control.PreviewMode mode = NorsaVex.Control.PreviewMode.None;
				mode = NorsaVex.Control.PreviewMode.DoublePage;

				string myDirectory = Path.GetDirectoryName(Application.ExecutablePath);
				// Resources are looked up under <executable folder>\YearAlbum\<LanguageID>, so
				// each language uses its own subfolder.
				this.bookPreviewControl1.ResourcePath = Path.Combine(myDirectory, @"YearAlbum\" + ServiceData.GetInstance().CommonData.BootData.LanguageID);
				this.bookPreviewControl1.PageFileList = this.list;
				this.bookPreviewControl1.Mode = mode;
				this.bookPreviewControl1.SpoolPath = this._previewSpoolPath;
				this.bookPreviewControl1.EnableSound = ServiceData.GetInstance().Config.GetIsPlaySound(SoundType.Preview);

				PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;
				ProductData productData = ServiceData.GetInstance().CommonData.TemplateList.ProductData;
				ServiceApp.Common.Data.Binding binding = ServiceData.GetInstance().CommonData.TemplateList.Binding;

				// 背景無し化対応
				if (photoBook.CoverDesign != null && photoBook.CoverDesign.Transparent == 1)
				{
					// An empty CoverColor is set only when the cover design's Transparent value is
					// 1. Other covers leave CoverColor unchanged.
					this.bookPreviewControl1.CoverColor = "";
				}

				// [4305]背表紙対策
				NorsaVex.Control.PageInfo spinePage = new NorsaVex.Control.PageInfo();
				// SpinePage is assigned only when the controller reports success; otherwise the
				// control keeps its existing value.
				if (ControllerContainer.Instance().PhotoBookController.CreatePreviewSpinePageInfoList(photoBook, ref spinePage, productData))
				{
					this.bookPreviewControl1.SpinePage = spinePage;
				}

				int coverTheme = ControllerContainer.Instance().PhotoBookController.GetCoverMaterialSetting(photoBook, productData);
				this.bookPreviewControl1.CoverMaterial = coverTheme;
				int pageTheme = ControllerContainer.Instance().PhotoBookController.GetPageMaterialSetting(photoBook, productData);
				this.bookPreviewControl1.PageMaterial = pageTheme;

				// Any binding direction other than Left maps to Right.
				if (binding.Direction == BindingDirection.Left)
				{
					this.bookPreviewControl1.Binding = NorsaVex.Control.BindDirection.Left;
				}
				else
				{
					this.bookPreviewControl1.Binding = NorsaVex.Control.BindDirection.Right;
				}

				this.bookPreviewControl1.IsMultiImageLayout = productData.IsMultiImageLayout;
				// Applies only to two-sided printing. The foreground image comes from the first
				// binding preview entry and is set only if its path is non-empty.
				if (productData.PrintSide == PrintSide.Both)
				{
					BindingPreview hinZokuBinding = binding.BindingPreviewList.FirstOrDefault();
					if (hinZokuBinding != null && !string.IsNullOrEmpty(hinZokuBinding.MiddleCenterFilePath))
					{
						this.bookPreviewControl1.ForegroundImage = hinZokuBinding.MiddleCenterFilePath;
					}
				}

				// Msg break予防
				List<NorsaVex.Control.PageInfo> pageInfoList = new List<NorsaVex.Control.PageInfo>();
				// SingleOrDefault gives null when a page type is absent, and throws
				// InvalidOperationException if two pages share a type. The catch below wraps that
				// as FATAL.
				if (ControllerContainer.Instance().PhotoBookController.CreatePreviewBackPageInfoList(photoBook, ref pageInfoList, productData))
				{
					this.bookPreviewControl1.FrontCoverBackPage = pageInfoList.SingleOrDefault(x => x.Type == NorsaVex.Control.PageType.FrontCover);
					this.bookPreviewControl1.MiddleBackPage = pageInfoList.SingleOrDefault(x => x.Type == NorsaVex.Control.PageType.MiddleTitle);
					this.bookPreviewControl1.BackCoverBackPage = pageInfoList.SingleOrDefault(x => x.Type == NorsaVex.Control.PageType.BackCover);
				}

				// Initialize the preview control.
				this.bookPreviewControl1.Initialize(photoBook.PageBase.FindIndex(p => p.Type == PageType.Content));

				// Arriving from 0401 starts auto flipping with the timeout timer off; any other
				// screen starts in manual mode with the timer running. The toggle handler keeps
				// the two opposite: flipping stops the timer, and manual mode starts it.
				string prevScreenId = ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer;
				switch (prevScreenId)
				{
					case "0401":
						this.isAuto = true;
						this.bookPreviewControl1.InitialAutoFlipping = true;
						break;
					default:
						this.isAuto = false;
						this.bookPreviewControl1.InitialAutoFlipping = false;
						break;
				}

				this.InitailizeTimeoutTimer(prevScreenId != "0401");

				this.bookPreviewControl1.AutoPreviewButtonCheckChanged += (sender2, e2) =>
				{
					if (this.bookPreviewControl1.IsAutoFlipping)
					{
						((MainForm)this.ParentForm).StopTimeOutTimer();
					}
					else
					{
						((MainForm)this.ParentForm).StartTimeOutTimer();
					}
				};
				this.bookPreviewControl1.Visible = true;
				this.bookPreviewControl1.Start();
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (System.Exception e1)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e1.Message);
				throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
											, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
											, "failed to layout"
											, e1);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Initailize the timeout timer.
		/// </summary>
		/// <param name="isStartTimer">Flag that indicated wether or not to start the timer.</param>
		private void InitailizeTimeoutTimer(bool isStartTimer)
		{
			// Turns DoTimeout on for every call but starts the timer only when asked. A false flag
			// leaves the timer's running state unchanged.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				((MainForm)this.ParentForm).DoTimeout = true;

				if (isStartTimer)
				{
					((MainForm)this.ParentForm).StartTimeOutTimer();
				}
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		public override void StopOrderStart()
		{
			// Tears down the preview and background work before the base class handles the stop.
			this.OnDisposed(null, null);

			base.StopOrderStart();
		}

		public override void StopOrder()
		{
			// Flipping is paused for the base call and resumed afterwards only if it had been
			// running.
			AutoFlipStop();

			base.StopOrder();

			AutoFlipReStart();
		}

		private void AutoFlipStop()
		{
			// _autoFlipButton_Click toggles the mode, so it is clicked only when flipping is on,
			// and isAuto records that for AutoFlipReStart. Example: with flipping on, isAuto
			// becomes true and flipping is toggled off. With flipping off, isAuto becomes false
			// and nothing is clicked.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();
			if (this.bookPreviewControl1 != null)
			{
				this.isAuto = this.bookPreviewControl1.IsAutoFlipping;
				if (this.isAuto)
				{
					this.bookPreviewControl1._autoFlipButton_Click(null, null);
				}
			}
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
		}
		private void AutoFlipReStart()
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();
			// Toggles again only if isAuto is set. Called without a preceding AutoFlipStop, it
			// uses the value SetupPreview chose.
			if (this.bookPreviewControl1 != null && this.isAuto)
			{
				this.bookPreviewControl1._autoFlipButton_Click(null, null);
			}
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
		}

		public override void Activate()
		{
			// Chooses the preview path from the previous screen and the restart flag. From 0401
			// with a restart, it builds page info and renders the pages that need composing on
			// _outputImageWorker. From 0401 without a restart, it sets up the preview and composes
			// through ThreadPreviewComposeController. From any other screen, it builds page info
			// and sets up the preview at once.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				base.Activate();

				PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;

				if ("0401" == ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer)
				{
					PageSeeker.Instance.ResetPageIndex();

					try
					{
						if (ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum)
						{
							// Generate PreviewInfo.
							ControllerContainer.Instance().PhotoBookController.CreatePreviewInfo(ServiceData.GetInstance().CommonData.PhotoBook);

							// A failed digest lookup or page list build aborts with IOE_ERROR_10.
							// The catch below closes the please-wait popup before rethrowing.
							if (!ControllerContainer.Instance().PhotoBookController.GetDigestFrameIdList(
								ServiceData.GetInstance().CommonData.PhotoBook))
							{
								string message = "Failed to get digest frame id list.";
								NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
								throw new ServiceAppException(Errorlevel.ERROR
															, ErrorCode.IOE_ERROR_10
															, message
															, null);
							}

							ProductData productData = ServiceData.GetInstance().CommonData.TemplateList.ProductData;
							bool loadColorThemaInfo = true;
							if (!ControllerContainer.Instance().PhotoBookController.CreatePreviewPageInfoList(photoBook
																				, this._previewSpoolPath
																				, ref this.list
																				, loadColorThemaInfo
																				, productData))
							{
								string message = "Failed to create preview page info list. "
											+ "[list.count: " + this.list.Count
											+ ", page count: " + photoBook.PageBase.Count + "]";
								NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
								throw new ServiceAppException(Errorlevel.ERROR
															, ErrorCode.IOE_ERROR_10
															, message
															, null);
							}

							int pageComposeCount = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Count(x => x.NeedCompose);
							// When no page needs composing, no worker is started here.
							if (pageComposeCount > 0)
							{
								if (this._outputImageWorker == null)
								{
									this._outputImageWorker = new BackgroundWorker();
								}
								// Each handler is removed before it is added, so repeat
								// activations never attach it twice to a reused worker.
								this._outputImageWorker.DoWork -= new DoWorkEventHandler(this.OutputPreviewImage);
								this._outputImageWorker.DoWork += new DoWorkEventHandler(this.OutputPreviewImage);
								this._outputImageWorker.RunWorkerCompleted -= this.CompletedOutputPreviewImage;
								this._outputImageWorker.RunWorkerCompleted += this.CompletedOutputPreviewImage;
								this.showPreview += new EventHandler(ShowPreviewEvent);
								// Must be true before RunWorkerAsync, because
								// DisposeOutputImageWorker calls CancelAsync, which throws
								// InvalidOperationException when cancellation is not supported.
								this._outputImageWorker.WorkerSupportsCancellation = true;
								this._outputImageWorker.RunWorkerAsync();
							}
						}
						else
						{
							this.PreapreBookPreviewControl();

							// All three subscriptions are made before StartProcess, and OnDisposed
							// removes them again.
							this._threadPreviewComposeController = new ThreadPreviewComposeController(this._previewSpoolPath, photoBook);
							this._threadPreviewComposeController.ThreadCompleted += PreviewComposeThreadCompleted;
							this._threadPreviewComposeController.BeginComposeFrontPage += this.BeginComposeFrontPage;
							this._threadPreviewComposeController.EndComposeFrontPage += this.EndComposeFrontPage;
							this._threadPreviewComposeController.StartProcess();
						}
					}
					catch
					{
						// Any failure in the 0401 path closes the please-wait popup opened in Load
						// before the exception propagates.
						this.ClosePleaseWaitPopupControl(this._waitPopUp, false);
						throw;
					}
				}
				else
				{
					// Unlike the 0401 paths, a failed page list is only logged here, and the
					// preview is still set up.
					ProductData productData = ServiceData.GetInstance().CommonData.TemplateList.ProductData;
					bool loadColorThemaInfo = true;

					if (!ControllerContainer.Instance().PhotoBookController.CreatePreviewPageInfoList(photoBook
						, this._previewSpoolPath
						, ref this.list
						, loadColorThemaInfo
						, productData))
					{
						string message = "Failed to create preview page info list. "
									+ "[list.count: " + this.list.Count
									+ ", page count: " + photoBook.PageBase.Count + "]";
						NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
					}

					this.SetupPreview();
				}
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (System.Exception e)
			{
				string outMessage = "PageScreen0501 activate error.";
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, outMessage);
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
				throw new ServiceAppException(Errorlevel.ERROR
											, ErrorCode.IOE_ERROR_10
											, outMessage
											, e);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Check the image data does not exist.
		/// </summary>
		/// <returns>Image data that does not exist.</returns>
		private bool CheckNoImage(PhotoBook photoBook)
		{
			// A step of 0 fetches the starting page, then PageBase.Count - 1 steps of 1 visit the
			// following pages; only those visited pages are inspected. Example: with 5 pages the
			// loop runs 4 times. Only Content pages are checked, and the first frame flagged
			// NoImage ends the search with true.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();
			try
			{
				bool isExistNoImage = false;

				// Get the first page.
				ServiceApp.Common.Data.Page nowPage = null;
				nowPage = ControllerContainer.Instance().PhotoBookController.GetNextPage(0, photoBook, nowPage);
				for (int index = 0; index < photoBook.PageBase.Count - 1; index++)
				{
					nowPage = ControllerContainer.Instance().PhotoBookController.GetNextPage(1, photoBook, nowPage);
					if (nowPage.Type == PageType.Content)
					{
						List<Frame> imageFrameList = PhotoBookController.GetImageFrameListInPage(nowPage);
						foreach (Frame frame in imageFrameList)
						{
							if (frame.ImageData.NoImage)
							{
								isExistNoImage = true;
								break;
							}
						}
					}
					if (isExistNoImage)
					{
						break;
					}
				}

				return isExistNoImage;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Confirm the image data does not exist.
		/// It returns true if shooting under "Continue".
		/// </summary>
		/// <returns>True is
		/// false other than it.</returns>
		private bool ConfirmNoImage()
		{
			// Shows the Info043 Yes/No popup and disposes it through the using block. Only Yes
			// returns true, which makes Load check again.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				bool isReturn = false;
				using (Popup popup = new Popup("I001"))
				{
					(popup.CurrentScreen as PopupI001).Information = PopupI001.InformationType.Info043;
					(popup.CurrentScreen as PopupI001).Button = PopupI001.ButtonType.YesNo;
					
						DialogResult result = popup.ShowDialog(this.ParentForm);
						if (result == DialogResult.Yes)
						{
							isReturn = true;
						}
				}

				return isReturn;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Preapre the album book preview control.
		/// </summary>
		private void PreapreBookPreviewControl()
		{
			// Starts from an empty list so no stale entries remain. Unlike Activate's other-screen
			// path, it throws when the list cannot be built; on success it sets up the preview.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
                this.list = new List<NorsaVex.Control.PageInfo>();
				bool loadColorThemaInfo = true;
				bool isCreated = ControllerContainer.Instance().PhotoBookController.CreatePreviewPageInfoList(
					ServiceData.GetInstance().CommonData.PhotoBook
					, this._previewSpoolPath
					, ref this.list
					, loadColorThemaInfo
					, ServiceData.GetInstance().CommonData.TemplateList.ProductData);

				if (!isCreated)
				{
					string message = "Failed to create preview page info list. "
						+ "[list.count: " + this.list.Count
						+ ", page count: " + ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Count + "]";
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
					throw new ServiceAppException(Errorlevel.ERROR
												, ErrorCode.IOE_ERROR_10
												, message);
				}

				this.SetupPreview();
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Album book preview control setup completed event.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		private void PreviewComposeThreadCompleted(object sender, YearAlbum.Controller.ThreadCompleteEventArgs e)
		{
			// Completion handler for ThreadPreviewComposeController. On the background thread, it
			// sets Abort at once when an exception occurred, so the preview stops before the UI
			// pass runs, then re-enters through BeginInvoke. On the UI thread, it rethrows the
			// thread's exception, throws on a preview error, skips a torn-down preview, and
			// otherwise shows the buttons unless the screen is disposed.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (this.InvokeRequired)
				{
					if (e.OccuredException != null)
					{
						this.bookPreviewControl1.Abort = true;
					}
					this.BeginInvoke(new ThreadCompleteEventHandler<YearAlbum.Controller.ThreadCompleteEventArgs>(this.PreviewComposeThreadCompleted), new object[] { sender, e });
					return;
				}
				if (e.OccuredException != null)
				{
					throw e.OccuredException;
				}
				if (this.bookPreviewControl1 != null && this.bookPreviewControl1.IsError)
				{
					throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FATAL
												, ServiceApp.Common.Exception.ErrorCode.UNDEFINED
												, "YAPreviewControl");
				}
				if (this.bookPreviewControl1 == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "Skip ShowButtonControl, bookPreviewControl1 is null.");
					return;
				}
				if (!IsDisposed)
				{
					this.ShowButtonControl();
				}

			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Get the sorted page list.
		/// </summary>
		/// <returns></returns>
		private List<Page> GetPreviewSortedPageList(PhotoBook photoBook)
		{
			// Content pages keep their PageBase order. Example: PageBase [FrontCover, C1, C2,
			// MiddleTitle, Colophon] gives [C1, C2, Colophon, FrontCover, MiddleTitle].
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();
			try
			{
				List<Page> pages = new List<Page>(photoBook.PageBase.Count);

				// プレビュー用に再描画対象のものを先頭に集める *コンテンツページ限定
				pages.AddRange(photoBook.PageBase.FindAll(p => p.Type == PageType.Content));

				// 残りを後ろにつなげる
				pages.Add(photoBook.PageBase.SingleOrDefault(p => p.Type == PageType.Colophon));
				pages.Add(photoBook.PageBase.SingleOrDefault(p => p.Type == PageType.FrontCover));
				pages.Add(photoBook.PageBase.SingleOrDefault(p => p.Type == PageType.MiddleTitle));

				return pages;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Set main person info.
		/// </summary>
		private void SetMainPersonInfo()
		{
			// When personalized layout is not allowed, the panel receives null rather than an
			// empty list. Otherwise it gets the Main-class persons in the order
			// GetDisplayPersonList returns.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				List<Person> showMainPersonList = null;
				if (CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout)
				{
					showMainPersonList = new List<Person>();
					List<Person> personSortedList = ControllerContainer.Instance().PersonController.GetDisplayPersonList(CommonData.GetInstance().PersonSummary);
					foreach (Person person in personSortedList)
					{
						if (person.Class == PersonClass.Main)
						{
							showMainPersonList.Add(person);
						}
					}
				}
				this.mainPersonControlPanel.SetMainPersonFaceInfo(showMainPersonList);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Button SetMainPerson click event handler.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The event arguments.</param>
		public void OnSetMainPersonButtonClick(object sender, EventArgs e)
		{
			// Lets the user change main persons through popup 0502. On OK it stops background work
			// while pumping messages, tears down the screen, applies the new person classes, and
			// rebuilds the book synchronously. It then reloads this screen as if arriving from
			// 0401, with the restart flag cleared, so the next Activate composes through
			// ThreadPreviewComposeController. On cancel it resumes flipping and the animation.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				this.AutoFlipStop();
				// Hides the animation without clearing the flag, so the cancel branch can show it
				// again if composing is still running.
				if (this.IsComposingFrontPage)
				{
					this.UpdateWaitingImage(false);
				}
				
					using (Popup popupForm = new Popup("0502"))
					{
						Popup0502 page0502 = (Popup0502)popupForm.CurrentScreen;
						DialogResult result = popupForm.ShowDialog(this.ParentForm);
						if (result == DialogResult.OK)
						{
							using (ServiceScreenBase waitPopup = page0502.WaitPopup)
							{
								if (this._threadPreviewComposeController != null)
								{
									this._threadPreviewComposeController.ThreadCompleted -= PreviewComposeThreadCompleted;
									// Completion is detached first, so the stopped thread does not
									// show buttons on a screen about to be reloaded. The DoEvents
									// variants keep the UI thread pumping, so cover Invoke calls
									// from either background thread can finish.
									this._threadPreviewComposeController.RequestStopProcessAndWaitWithDoEvents();
								}
								this.DisposeOutputImageWorker(true);
								this.OnDisposed(null, null);

								// A checked priority box turns personalized layout off.
								ServiceData.GetInstance().CommonData.ScreenData.EnablePersonalizedLayout = !page0502.ckbSetPriority.Checked;
								List<Person> targetPersonList = new List<Person>();
								// Each popup item copies its Class onto the first PersonList entry
								// with the same clusterId. Items with no match are skipped and not
								// added to targetPersonList.
								for (int pIndex = 0; pIndex < page0502.personStatusControlViewPanel.GetItemCount(); pIndex++)
								{
									PersonStatusControlItem item = page0502.personStatusControlViewPanel.GetPersonStatusItem(pIndex);
									for (int cIndex = 0; cIndex < CommonData.GetInstance().PersonSummary.PersonList.Count(); cIndex++)
									{
										if (CommonData.GetInstance().PersonSummary.PersonList[cIndex].PersonCluster.clusterId == item.PersonData.PersonCluster.clusterId)
										{
											CommonData.GetInstance().PersonSummary.PersonList[cIndex].Class = item.PersonData.Class;
											targetPersonList.Add(CommonData.GetInstance().PersonSummary.PersonList[cIndex]);
											break;
										}
									}
								}
								ControllerContainer.Instance().PersonController.UpdateImageData(targetPersonList, CommonData.GetInstance().ImageDataList.List);

								ThreadChangePersonCreateBookController.DoSyncProcess(this._previewSpoolPath
									, ServiceData.GetInstance().CommonData.ImageDataList.List.Where(x => x.IsTargetImage).ToList()
									, ServiceData.GetInstance().CommonData.PhotoBook
									, ServiceData.GetInstance().CommonData.ScreenData.IsFaceDetectedImageOnly);

								ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum = false;
								this.ClosePleaseWaitPopupControl(waitPopup, false);
							}
							ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer = "0401";
							this.GotoScreen("0501");
						}
						else
						{
							this.AutoFlipReStart();
							if (this.IsComposingFrontPage)
							{
								this.UpdateWaitingImage(true);
							}
						}
					}
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// 表紙作成開始イベントハンドラです
		/// </summary>
		/// <param name="sender">このイベントへ移送を実行したオブジェクト</param>
		/// <param name="e">このイベントに関する情報</param>
		private void BeginComposeFrontPage(object sender, EventArgs e)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				// Invoke, not BeginInvoke, blocks the background thread until the UI has set the
				// flag. For this reason, code that waits on those threads from the UI pumps
				// messages.
				if (this.InvokeRequired)
				{
					this.Invoke(new EventHandler(this.BeginComposeFrontPage), sender, e);
					return;
				}

				this.IsComposingFrontPage = true;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// 表紙作成終了イベントハンドラです
		/// </summary>
		/// <param name="sender">このイベントへ移送を実行したオブジェクト</param>
		/// <param name="e">このイベントに関する情報</param>
		private void EndComposeFrontPage(object sender, EventArgs e)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				// Uses the same blocking marshal as BeginComposeFrontPage; clearing the flag hides
				// the animation.
				if (this.InvokeRequired)
				{
					this.Invoke(new EventHandler(this.EndComposeFrontPage), sender, e);
					return;
				}

				this.IsComposingFrontPage = false;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}

		/// <summary>
		/// Update waiting image.
		/// </summary>
		/// <param name="isWait"></param>
		private void UpdateWaitingImage(bool isWait)
		{
			// Shows and starts the animation for true, and stops and hides it for false. It never
			// changes IsComposingFrontPage.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog();

			try
			{
				if (isWait)
				{
					this.WaitingImage.Visible = true;
					this.WaitingImage.Start();
				}
				else
				{
					this.WaitingImage.Stop();
					this.WaitingImage.Visible = false;
				}
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.F002);
			}
		}
	}
}
