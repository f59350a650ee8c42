using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorsaVex.Control;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using BindingDirection = ServiceApp.Common.Data.BindingDirection;
using PreviewMode = NorsaVex.Control.PreviewMode;

namespace YearAlbum.View
{
	/// <summary>
	/// プレビュー画面
	/// </summary>
	/// <remarks></remarks>
	public class PageScreen0901 : PageScreenBase
	{
		#region Classフィールド
		/// <summary>
		/// コンポーネントを格納します。
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// プレビューの表示に使用する
        /// </summary>
		private NorsaVex.Control.YAPreviewControl bookPreviewControl1;

        /// <summary>
        /// プレビュー情報
        /// </summary>
		private List<PageInfo> list = new List<PageInfo>();

        /// <summary>
        /// プレビュー画面の画像出力パス
        /// </summary>
        private string _previewSpoolPath = null;

        /// <summary>
        /// 画像出力ワーカ
        /// </summary>
        private BackgroundWorker _outputImageWorker = new BackgroundWorker();

        /// <summary>
        /// 待機ポップアップ
        /// </summary>
        private ServiceScreenBase _waitPopup;

        /// <summary>
        /// 自動めくり状態
        /// </summary>
        private bool isAuto = true;

        /// <summary>
        /// プレビュー画面表示
        /// </summary>
        private event EventHandler showPreview;

		/// <summary>
		/// コピーライト画像表示
		/// </summary>
		private CustomPictureBox CopyrightImage;
		#endregion

		#region IDispose メンバ

		/// <summary>
		/// Releases the unmanaged resources used by the control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		/// <remarks></remarks>
		protected override void Dispose(bool disposing)
		{
			// Detaches the image-ready handler before the base disposal.
			// FlashExternalInterfaceCall is detached in OnDisposed and
			// OnFlashExternalInterfaceCall instead.
			if (bookPreviewControl1 != null)
			{
				this.bookPreviewControl1.RequiredImageReadied -= this.OnRequiredImageReadied;
			}

			// The components container is disposed only on managed disposal (disposing true), in
			// line with the standard Dispose(bool) pattern.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
        }
        #endregion

        #region Windowsフォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナでサポートされているメソッドです ,このメソッドの内容は
        /// エディタにより変更される恐れがあります。
        /// </summary>
        /// <remarks></remarks>
        private void InitializeComponent()
		{
			this.bookPreviewControl1 = new NorsaVex.Control.YAPreviewControl();
			this.CopyrightImage = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.CopyrightImage)).BeginInit();
			this.SuspendLayout();
            //
			// bookPreviewControl1
			//
			this.bookPreviewControl1.BackColor = Color.Transparent;
			this.bookPreviewControl1.Cursor = Cursors.Arrow;
			this.bookPreviewControl1.Dock = DockStyle.Fill;
			this.bookPreviewControl1.Location = PageScreen0901Setting.Default.bookPreviewControl_Location;
			this.bookPreviewControl1.Name = "bookPreviewControl1";
			this.bookPreviewControl1.Size = PageScreen0901Setting.Default.bookPreviewControl_Size;
			this.bookPreviewControl1.TabIndex = 2;
			// 
			// CopyrightImage
			// 
			this.CopyrightImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CopyrightImage.Location = PageScreen0901Setting.Default.img_Copyright_Location;
			this.CopyrightImage.Name = "CopyrightImage";
            this.CopyrightImage.Size = PageScreen0901Setting.Default.img_Copyright_Size;
			this.CopyrightImage.TabIndex = 3;
			this.CopyrightImage.TabStop = false;
			// 
			// PageScreen0901
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.CopyrightImage);
			this.Controls.Add(this.bookPreviewControl1);
			this.Name = "PageScreen0901";
			this.Size = new System.Drawing.Size(1008, 628);
			this.Load += new System.EventHandler(this.PageScreen0901_Load);
			((System.ComponentModel.ISupportInitialize)(this.CopyrightImage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region メソッド
		/// <summary>
		/// Initializes a new instance of the <see cref="PageScreen0901"/> class.
		/// </summary>
		/// <remarks></remarks>
		public PageScreen0901()
		{
            //初期化処理
            InitializeComponent();

            //イベントを登録
            this.bookPreviewControl1.RequiredImageReadied += new System.EventHandler(this.OnRequiredImageReadied);
            // This handler watches the control's error state and aborts both the preview and the
            // background composition when an error appears.
            this.bookPreviewControl1.FlashExternalInterfaceCall += new System.EventHandler(this.OnFlashExternalInterfaceCall);
        }

        /// <summary>
        /// Dispose呼び出し処理
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        /// <remarks></remarks>
        private void OnDisposed(object sender, EventArgs e)
        {
            //外部イベント感知
            if (sender != null)
            {
                //コントロールを解放
                if (this.bookPreviewControl1 != null)
                {
                    //イベントを解除
                    this.bookPreviewControl1.RequiredImageReadied -= this.OnRequiredImageReadied;
                    // This block runs only for a non-null sender, as from StopOrderStart or a
                    // failed worker in CompletedOutputPreviewImage. OnRequiredImageReadied passes
                    // null, so in that case the control is kept alive and only the wait popup
                    // below is closed.
                    this.bookPreviewControl1.FlashExternalInterfaceCall -= this.OnFlashExternalInterfaceCall;

                    // The control's Abort flag is set before the control is disposed further down.
                    this.bookPreviewControl1.Abort = true;
                }

                //画像出力ワーカを破棄
                if (this._outputImageWorker != null && this._outputImageWorker.IsBusy)
                {
                    // The completion handler is unsubscribed first so CompletedOutputPreviewImage
                    // does not run when this cancelled work ends. That handler would touch the
                    // worker field and the preview control, which are both cleared here.
                    this._outputImageWorker.RunWorkerCompleted -= this.CompletedOutputPreviewImage;
                    // CancelAsync only raises CancellationPending. OutputPreviewImage checks that
                    // flag at the top of each page iteration, so the work stops at the next page
                    // boundary.
                    this._outputImageWorker.CancelAsync();
                    this._outputImageWorker.Dispose();
                    // A null field is what Activate checks before it creates a fresh worker.
                    // OnFlashExternalInterfaceCall and CompletedOutputPreviewImage also test for
                    // null before using it.
                    this._outputImageWorker = null;
                }

                // Any exception from disposing the preview control is caught and ignored, so the
                // wait popup below is still closed.
                try
                {
                    if (this.bookPreviewControl1 != null)
                    {
                        this.bookPreviewControl1.Dispose();
                        // Clearing the field makes SetupPreview, AutoFlipStop and AutoFlipReStart
                        // skip the control from now on.
                        this.bookPreviewControl1 = null;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            //待機ポップアップ
            if (this._waitPopup != null)
                this.ClosePleaseWaitPopupControl(this._waitPopup, false);
        }

        /// <summary>
        /// 画面ＩＤ
        /// </summary>
        /// <value>画面ＩＤ</value>
        /// <remarks></remarks>
        public override string ScreenID
        {
            get { return "0901"; }
        }

        /// <summary>
        /// プレビューのセットアップ処理
        /// </summary>
        /// <remarks></remarks>
        private void SetupPreview()
        {
            // Every value handed to the preview control is read from the ServiceData singleton:
            // the spool path from the config, the photo book, and the template list's product data
            // and binding. Initialize is called only after all properties are set.
            PreviewMode viewMode;   //表示モード
            PhotoBook photoBook;    //フォトブック情報
            ProductData product;    //初期情報
            ServiceApp.Common.Data.Binding binding; //対向情報
            string targetPath;      //JSON配置パス

            //ログ：開始処理
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            try
            {
                // If OnDisposed has already disposed and cleared the control, setup ends here and
                // sets nothing.
                if (this.bookPreviewControl1 == null)
                {
                    return;
                }

                viewMode = PreviewMode.Book;
                // The same configured spool path is used by OutputPreviewImage when it writes page
                // images, so the control reads from the folder the worker fills.
                this._previewSpoolPath = ServiceData.GetInstance().CommonData.Config.PreviewSpoolPath;
                photoBook = ServiceData.GetInstance().CommonData.PhotoBook;
                product = ServiceData.GetInstance().CommonData.TemplateList.ProductData;

                //プレビュー情報作成
                ControllerContainer.Instance().PhotoBookController.CreatePreviewPageInfoList(photoBook, _previewSpoolPath, ref this.list, true, product);
                // The binding supplies both the page direction and the list of binding previews
                // used further down.
                binding = ServiceData.GetInstance().CommonData.TemplateList.Binding;

                //ページ情報
                targetPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                // Resources come from a language subfolder next to the executable: the
                // executable's directory, then "YearAlbum", then the boot data's LanguageID.
                this.bookPreviewControl1.ResourcePath = System.IO.Path.Combine(targetPath, string.Format("YearAlbum\\{0}", ServiceData.GetInstance().CommonData.BootData.LanguageID));
                this.bookPreviewControl1.Log = LogWriterCS.Instance;
                // The list passed in was filled by reference in CreatePreviewPageInfoList just
                // above. It is the same field on every call.
                this.bookPreviewControl1.PageFileList = this.list;
                this.bookPreviewControl1.Mode = viewMode;
                this.bookPreviewControl1.SpoolPath = this._previewSpoolPath;

                //■不透明表紙情報
                if (photoBook.CoverDesign != null && photoBook.CoverDesign.Transparent == 1)
                {
                    // CoverColor is cleared only when the cover design exists and its Transparent
                    // value is exactly 1. For any other value, or with no cover design, the
                    // property keeps its current value.
                    this.bookPreviewControl1.CoverColor = string.Empty;
                }

                //■背表紙情報
                //▽背表紙ページマスターが存在する場合
                PageInfo tmpPageInfo = default(PageInfo);
                //「プレビュー情報作成」メソッドで背表紙を作成する
                if (ControllerContainer.Instance().PhotoBookController.CreatePreviewSpinePageInfoList(photoBook, ref tmpPageInfo, product))
                {
                    // The spine page is assigned only when the controller reports that one was
                    // created. Otherwise SpinePage is left untouched.
                    this.bookPreviewControl1.SpinePage = tmpPageInfo;
                }
                //△背表紙ページマスターが存在する場合

                //■素材情報設定
                //表表紙素材
                int coverMaterial = ControllerContainer.Instance().PhotoBookController.GetCoverMaterialSetting(photoBook, product);
                // The cover and page material numbers come from the controller and are passed on
                // unchanged.
                this.bookPreviewControl1.CoverMaterial = coverMaterial;

                //ページ素材
                int pageMaterial = ControllerContainer.Instance().PhotoBookController.GetPageMaterialSetting(photoBook, product);
                this.bookPreviewControl1.PageMaterial = pageMaterial;

                //対向方向
                if (binding.Direction == BindingDirection.D0)
                {
                    // The mapping is binary: BindingDirection.D0 becomes BindDirection.D0, and
                    // every other direction value becomes D1.
                    this.bookPreviewControl1.Binding = BindDirection.D0;
                }
                else
                {
                    this.bookPreviewControl1.Binding = BindDirection.D1;
                }

                //複数写真フレーム
                this.bookPreviewControl1.IsMultiImageLayout = product.IsMultiImageLayout;

                //◯●表表紙プレビュー（前景）
                if (product.PrintSide == PrintSide.D0)
                {
                    //面付けの選択は行わないため先頭を取得
                    var bindingPreview = binding.BindingPreviewList.FirstOrDefault();
                    // Only print side D0 gets a foreground image. The first binding preview is
                    // used; an empty list gives null from FirstOrDefault, and then no foreground
                    // is set, just as with an empty MiddleCenterFilePath.
                    if (bindingPreview != null && !string.IsNullOrEmpty(bindingPreview.MiddleCenterFilePath))
                    {
                        //◯ページ情報
                        this.bookPreviewControl1.ForegroundImage = bindingPreview.MiddleCenterFilePath;
                    }
                }

                //■表紙裏ページ情報
                List<PageInfo> coverBackPageList = new List<PageInfo>();
                //表紙裏ページ情報を取得
                if (ControllerContainer.Instance().PhotoBookController.CreatePreviewBackPageInfoList(photoBook, ref coverBackPageList, product))
                {
                    //表表紙裏・扉・底表紙裏のインスタンスを作成する。
                    this.bookPreviewControl1.FrontCoverBackPage = coverBackPageList.SingleOrDefault(x => x.Type == NorsaVex.Control.PageType.Front);
                    // SingleOrDefault gives null when no page of a type exists but throws
                    // InvalidOperationException when two do. That exception is caught below and
                    // rethrown as a fatal ServiceAppException, "Failed to setup."
                    this.bookPreviewControl1.MiddleBackPage = coverBackPageList.SingleOrDefault(x => x.Type == NorsaVex.Control.PageType.Middle);
                    this.bookPreviewControl1.BackCoverBackPage = coverBackPageList.SingleOrDefault(x => x.Type == NorsaVex.Control.PageType.Back);
                }

                //サウンド設定
                this.bookPreviewControl1.EnableSound = ServiceData.GetInstance().Config.GetIsPlaySound(SoundType.Flip);

                //プレビュー初期化
                this.bookPreviewControl1.Initialize();
                // The control is made visible only after Initialize, and auto flipping is
                // requested as the starting state.
                this.bookPreviewControl1.Visible = true;
                //自動めくりは初期状態で開始する
                this.bookPreviewControl1.InitialAutoFlipping = true;
                // Ties the main form's inactivity timeout to auto flipping. DoTimeout is switched
                // on first. The timeout timer is then stopped while the book flips by itself and
                // restarted when flipping is turned off.
                this.bookPreviewControl1.AutoPreviewButtonCheckChanged += (sender, e) =>
                {
                    if (!((MainForm)this.ParentForm).DoTimeout)
                    {
                        ((MainForm)this.ParentForm).DoTimeout = true;
                    }
                    if (bookPreviewControl1.IsAutoFlipping)
                    {
                        ((MainForm)this.ParentForm).StopTimeOutTimer();
                    }
                    else
                    {
                        ((MainForm)this.ParentForm).StartTimeOutTimer();
                    }
                };
            }
            catch (ServiceAppException)
            {
                // ServiceAppException passes through unchanged. Any other exception is logged and
                // wrapped as a fatal OtherError.
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, ex.Message);
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL
                        , ErrorCode.OtherError
                        , "Failed to setup.",
                        ex
                        );
            }
            finally
            {
                //ログ：終了処理
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
            }
        }
        #endregion

        #region イベント関連処理
        /// <summary>
        /// Load処理
        /// </summary>
        /// <param name="sender">ソース</param>
        /// <param name="e">イベント引数</param>
        /// <remarks></remarks>
        private void PageScreen0901_Load(object sender, System.EventArgs e)
        {
            //ログ出力
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);

            #region 自動保存タイマーストップ
            // The auto-save timer is stopped as soon as this screen loads.
            this.StopAutoSaveTimer();
            #endregion

            #region データ参照
            PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;
            TemplateList templateList = ServiceData.GetInstance().CommonData.TemplateList;
            #endregion

            #region コピーライト画像取得
            CopyrightImage.Visible = false;
            #endregion

            #region 待機ポップアップ表示
            //待機ポップアップ表示
            this._waitPopup = ShowPleaseWaitPopupControl(ScreenIDConsts.ID_0321);
            #endregion

            //ログ出力
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
        }


        /// <summary>
        /// 画面表示のイベントハンドラです。
        /// </summary>
        /// <remarks></remarks>
        public override void Activate()
        {
            // Activate decides how the preview is shown: with background recomposition when
            // IsRequireFinalCompose is set, and directly otherwise.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            try
            {
                //基底クラスの呼び出し
                base.Activate();

                //プレビュー
                if (CommonData.GetInstance().ScreenData.IsRequireFinalCompose)
                {
                    // The worker is recreated when it is missing, because
                    // CompletedOutputPreviewImage and OnDisposed dispose it and set the field to
                    // null.
                    if (_outputImageWorker == null)
                    {
                        _outputImageWorker = new BackgroundWorker();
                    }
                    // Removing each handler before adding it leaves exactly one subscription, even
                    // when Activate runs again on the same worker instance.
                    _outputImageWorker.DoWork -= OutputPreviewImage;
                    _outputImageWorker.DoWork += OutputPreviewImage;
                    _outputImageWorker.RunWorkerCompleted -= CompletedOutputPreviewImage;
                    _outputImageWorker.RunWorkerCompleted += CompletedOutputPreviewImage;
                    // ShowPreviewEvent removes this subscription again in its finally block.
                    this.showPreview += ShowPreviewEvent;
                    // Cancellation must be enabled before the worker runs.
                    // BackgroundWorker.CancelAsync throws InvalidOperationException when
                    // WorkerSupportsCancellation is false.
                    _outputImageWorker.WorkerSupportsCancellation = true;
                    // RunWorkerAsync throws InvalidOperationException if the worker is already
                    // busy. That exception falls into the generic catch below and becomes a fatal
                    // MakePreview error.
                    _outputImageWorker.RunWorkerAsync();
                }
                else
                {
                    // With nothing to recompose, the preview is set up at once and the completion
                    // handler is called directly. Its null event args skip the worker-error check,
                    // and it then enables the footer buttons.
                    ShowPreviewEvent(null, null);
                    CompletedOutputPreviewImage(null, null);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                // Non-ServiceAppException failures are logged twice, as a fixed message and as the
                // full exception text, then wrapped with ErrorCode.MakePreview.
                string message = "PageScreen0901 activate error.";
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, message);
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, ex.ToString());
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL
                    , ErrorCode.MakePreview
                    , message
                    , ex
                    );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
            }
        }

        ///<summary>プレビュー画像書き出し</summary>
        /// <remarks></remarks>
        private void OutputPreviewImage(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. The mutex is held for the whole composition pass and
            // released in the finally block.
            Mutex mutex = null;
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                //復帰可能なエラー発生時は、合成用Mutexが解放されない場合があるため、最初に合成用Mutexを取得する
                mutex = ControllerContainer.Instance().ImageController.Mutex43DPreview;
                if (mutex != null)
                {
                    //プレビュー用ミューテックスを取得
                    try
                    {
                        // WaitOne has no timeout, so the worker blocks until the mutex is free.
                        mutex.WaitOne();
                    }
                    catch (AbandonedMutexException)
                    {
                        //廃棄されたミューテックスの検出。成功したとみなす
                    }
                }

                //データ取得
                this._previewSpoolPath = ServiceData.GetInstance().CommonData.Config.PreviewSpoolPath;
                // The photo book is the shared instance in ServiceData. The NeedCompose flags
                // changed below are changed on it directly.
                PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;

                //不要画像データ削除
                this.DeletePreviewImage();
                // DeletePreviewImage has just run, while the NeedCompose flags were still set, so
                // photo pages that are about to be recomposed lose their old spool images first.
                try
                {
                    //ページ情報を取得する
                    for (int i = 0; i < photoBook.PageBase.Count; i++)
                    {
                        // On cancellation the method returns without clearing
                        // IsRequireFinalCompose, so the next Activate composes again. The mutex is
                        // still released by the outer finally block.
                        if (worker.CancellationPending) { return; }
                        // Front and middle pages are always marked for composition. A failed title
                        // layout change is only logged, and the page is still output below.
                        if ((photoBook.PageBase[i].Type == ServiceApp.Common.Data.PageType.Front) || (photoBook.PageBase[i].Type == ServiceApp.Common.Data.PageType.Middle)) //表表紙or扉
                        {
                            //表表紙合成
                            photoBook.PageBase[i].NeedCompose = true;
                            //タイトル画像のレイアウト変更
                            if (!ControllerContainer.Instance().PhotoBookController.SetFrontTitleLayout(photoBook, photoBook.PageBase[i], true))
                            {
                                LogWriterCS.Instance.WriteLog(LogLevel.LLV_CONFIRMLOG, "NewLayout-SetFrontTitleLayout error");
                            }
                        }
                        else if (photoBook.PageBase[i].Type == ServiceApp.Common.Data.PageType.Colophon)
                        {
                            // 奥付を設定する
                            photoBook.PageBase[i].NeedCompose = true;
                            // The colophon page is laid out here, but its flag is reset to false
                            // right after, so the output step below does not write a preview image
                            // for it.
                            if (!ControllerContainer.Instance().PhotoBookController.SetColophonPage(photoBook, photoBook.PageBase[i]))
                            {
                                LogWriterCS.Instance.WriteLog(LogLevel.LLV_CONFIRMLOG, "NewLayout-SetColophonLayout error");
                            }
                            photoBook.PageBase[i].NeedCompose = false;
                        }
                        //表表紙or扉or写真1ページのプレビュー画像を出力する
                        if (photoBook.PageBase[i].NeedCompose)
                        {
                            // Output runs for front and middle pages and for any photo page whose
                            // NeedCompose flag was already set. A failed output is logged, and the
                            // flag is cleared either way.
                            if (!ControllerContainer.Instance().PhotoBookController.OutputPreviewImage(photoBook, photoBook.PageBase[i], this._previewSpoolPath, true, true))
                            {
                                LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, "failed to output preview image.");
                            }
                            //表表紙合成 or OutputPageImageで合成を行ったら、合成フラグを初期化
                            photoBook.PageBase[i].NeedCompose = false;
                        }

                        //ページ画像を削除する
                        ControllerContainer.Instance().PhotoBookController.DeletePageImages(photoBook.PageBase[i]);

                        // After the first page, index 0, ShowPreviewEvent is called so the preview
                        // can start while the remaining pages are still composed. If PageBase is
                        // empty, the loop never runs and the preview is not set up from here.
                        if (i == 0)
                            this.ShowPreviewEvent(null, null);
                    }
                }
                catch (ServiceAppException)
                {
                    // ServiceAppExceptions go straight to the outer handler. Any other exception
                    // is first wrapped as a fatal CreatePreview error.
                    throw;
                }
                catch (System.Exception ex)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, ex.Message);
                    throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL
                        , ErrorCode.CreatePreview
                        , "failed to Create PreviewImage"
                        , ex
                        );
                }

                // The shared flag is cleared only after every page has been processed, so a cancel
                // or an exception leaves recomposition pending.
                CommonData.GetInstance().ScreenData.IsRequireFinalCompose = false;
            }
            catch (ServiceAppException ex)
            {
                // The outer handler logs the message, the inner message and the stack trace.
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, ex.Message);
                if (ex.InnerException != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, ex.InnerException.Message);
                }
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_ERROR, ex.StackTrace);
                // It then throws a new fatal exception with the same code and message.
                // BackgroundWorker stores that exception in RunWorkerCompletedEventArgs.Error for
                // CompletedOutputPreviewImage.
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL, ex.ErrorCode, ex.Message);
            }
            finally
            {
                if (mutex != null)
                {
                    // The mutex is released only when one was obtained, which pairs with the
                    // WaitOne above.
                    mutex.ReleaseMutex();
                }
            }
        }

        ///<summary>プレビュー画像削除</summary>
        /// <remarks></remarks>
        private void DeletePreviewImage()
        {
            // This gathers the pages whose preview spool files are removed before recomposition,
            // then removes them in one controller call.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);   //ログ
            try
            {
                PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;                                   //データ取得
                List<Page> pages = new List<Page>();
                foreach (Page page in photoBook.PageBase)
                {
                    // Front, middle and colophon pages are always included, and photo pages only
                    // when flagged for composition. Other page types are ignored. Example: a
                    // front, a middle, three photo pages with one flagged, and a colophon gives
                    // four pages.
                    switch (page.Type)
                    {
                        //表紙画像の場合
                        case ServiceApp.Common.Data.PageType.Front:        //表表紙
                        case ServiceApp.Common.Data.PageType.Middle:       //見返し
                        case ServiceApp.Common.Data.PageType.Colophon:     //奥付
                            pages.Add(page);        //情報リストに格納
                            break;
                        case ServiceApp.Common.Data.PageType.Photo:        //写真
                            if (page.NeedCompose)   //合成ページの場合
                            {
                                pages.Add(page);    //情報リストに格納
                            }
                            break;
                    }
                }
                ControllerContainer.Instance().PhotoBookController.DeletePreviewSpoolFile(pages);       //画像削除
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
            }
        }


        /// <summary>
        /// プレビュー表示
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ShowPreviewEvent(object sender, EventArgs e)
        {
            // ShowPreviewEvent may be called on the worker thread or on the UI thread, and it does
            // its work only on the UI thread.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            try
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues the call to the UI thread and returns at once, so the
                    // worker keeps composing. The finally block still runs on the worker thread
                    // for this early return.
                    this.BeginInvoke(new EventHandler(ShowPreviewEvent), this, EventArgs.Empty);
                    return;
                }

                // The order matters: the control is configured and initialised, then started, and
                // only then is the wait popup from Load closed.
                this.SetupPreview();
                bookPreviewControl1.Start();
                this.ClosePleaseWaitPopupControl(this._waitPopup, false);
            }
            finally
            {
                // Removing the handler from showPreview runs whether or not setup succeeded.
                // Removing a handler that is not subscribed does nothing.
                this.showPreview -= ShowPreviewEvent;
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
            }
        }

        /// <summary>
        /// プレビュー画像書き出し終了
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void CompletedOutputPreviewImage(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised through the synchronization context captured by
            // RunWorkerAsync. Activate also calls this method directly with null arguments.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);

            //ワーカーインスタンスを解放
            if (this._outputImageWorker != null)
            {
                // The worker is single-use here: it is disposed and cleared, and Activate creates
                // a new one next time.
                this._outputImageWorker.Dispose();
                this._outputImageWorker = null;
            }

            //ワーカが致命的なエラー
            if (e != null && e.Error != null)
            {
                // When the worker failed, the screen is torn down through OnDisposed with a
                // non-null sender, which disposes the control and closes the popup. The worker's
                // exception is then rethrown.
                this.OnDisposed(this, null);
                throw e.Error;
            }

            //プレビューコントロールでエラーが発生していた場合
            if (bookPreviewControl1.IsError)
            {
                throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL
                    , ErrorCode.OtherError
                    , "Failed to YAPreviewControl."
                    );
            }

            ((FooterScreen0901)(((MainForm)this.ParentForm).CurFooterScreen)).SetEnableNextAndBackButton(true);
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
        }

        /// <summary>
        /// Flashの描画が完了したら実行
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        /// <remarks></remarks>
        private void OnRequiredImageReadied(object sender, EventArgs e)
        {
            // OnRequiredImageReadied calls OnDisposed with a null sender, which only closes the
            // wait popup if one is open, then repaints the screen.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            try
            {
                this.OnDisposed(null, null);
                this.Refresh();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
            }
        }

        /// <summary>
        /// Flashの描画中に何かイベントが発生
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        /// <remarks></remarks>
        private void OnFlashExternalInterfaceCall(object sender, EventArgs e)
        {
            // Acts only when the control reports an error. It then detaches itself so it handles
            // the error once, aborts the preview and cancels a running worker, which stops at its
            // next page check.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            if (this.bookPreviewControl1 != null
                 && this.bookPreviewControl1.IsError)
            {
                this.bookPreviewControl1.FlashExternalInterfaceCall -= this.OnFlashExternalInterfaceCall;
                this.bookPreviewControl1.Abort = true;    //エラーが発生した場合は中断
                if (this._outputImageWorker != null && this._outputImageWorker.IsBusy)
                {
                    this._outputImageWorker.CancelAsync();
                }
            }
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
        }

        #endregion

        #region コントロールイベントハンドラ
        /// <summary>
        /// 発注ボタン押下時の処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        /// <remarks></remarks>
        public void OrderButton_Click(object sender, System.EventArgs e)
        {
            //スプーリングドライブデータ取得
            DriveInfo di = new DriveInfo(Path.GetTempPath().Substring(0, 1));
            //TempPathのドライブの情報をログ出力
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_CONFIRMLOG, "Temporary folder drive: Name (" + di.Name + ")");
            // The drive is the first character of the temp path; a temp path on drive C gives "C".
            // ComposeMinFreeSpace is multiplied by 1024L twice in long arithmetic, so a setting of
            // 500 means 524,288,000 bytes.
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_CONFIRMLOG, "Temporary folder drive: Available free space (" + di.AvailableFreeSpace + ") byte");
            //スプーリング空き容量チェック
            if (di.AvailableFreeSpace < (ServiceData.GetInstance().Config.ComposeMinFreeSpace * 1024L * 1024L))
            {
                // The click is abandoned only when the low-space error popup returns OK. Any other
                // result lets processing go on to the confirmation.
                using (Popup popup = new Popup(ScreenIDConsts.ID_E001))
                {
                    ((PopupE001)popup.CurrentScreen).ErrorMessage = PopupE001.ErrorMessageType.Error007;    //メッセージ：スプーリング空き容量不足
                    ((PopupE001)popup.CurrentScreen).Button = PopupE001.ButtonType.Ok;    //ボタンタイプ：OKのみ
                    if (popup.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        //子ウインドウ終了により、親ウインドウに制御が戻るためreturn
                        return;
                    }
                }
            }

            #region 確認ポップアップ表示
            // Any result other than OK from the confirmation ends the click with no changes.
            using (Popup popup = new Popup(ScreenIDConsts.ID_I001))
            {
                ((PopupI001)popup.CurrentScreen).Information = PopupI001.InformationType.Info039;
                ((PopupI001)popup.CurrentScreen).Button = PopupI001.ButtonType.OkCancel;
                if (popup.ShowDialog(this.ParentForm) != DialogResult.OK)
                    //キャンセル時は処理中断
                    return;
            }
            #endregion

            #region 中間保存
            // 注文用フォルダー選択画面表示(I001-038)
            using (Popup InfoPopup = new Popup(ScreenIDConsts.ID_I001))
            {
                ((PopupI001)InfoPopup.CurrentScreen).Information = PopupI001.InformationType.Info038;
                ((PopupI001)InfoPopup.CurrentScreen).Button = PopupI001.ButtonType.End;
                ((PopupI001)InfoPopup.CurrentScreen).Info038isLocked = false;
                // The save-folder popup must return OK and report a selected folder. If either is
                // missing, nothing is saved.
                if (InfoPopup.ShowDialog(this.ParentForm) != DialogResult.OK)
                    return;

                if (((PopupI001)InfoPopup.CurrentScreen).IsFolderSelected == false)
                    return;

                // This try block covers the intermediate save and the pricing. Only when neither
                // one returns or throws does the method reach base.GotoNext at the end.
                try
                {
                    #region ################# 中間保存処理 #################
                    // A save failure shows the Error007 popup, the same type as the low-space
                    // check, and returns on OK. Any other dialog result carries on to the pricing
                    // step.
                    try
                    {
                        //中間保存
                        IntermediateSave(((PopupI001)InfoPopup.CurrentScreen).SavePath,
                                         ((PopupI001)InfoPopup.CurrentScreen).IsSaveAs,
                                         false,
                                         false,
                                         false,
                                         false);
                    }
                    catch (ServiceAppException)
                    {
                        using (Popup popup = new Popup(ScreenIDConsts.ID_E001))
                        {
                            ((PopupE001)popup.CurrentScreen).ErrorMessage = PopupE001.ErrorMessageType.Error007;
                            ((PopupE001)popup.CurrentScreen).Button = PopupE001.ButtonType.Ok;
                            if (popup.ShowDialog(this.ParentForm) == DialogResult.OK)
                            {
                                return;
                            }
                        }
                    }
                    #endregion
                    #region プライシングコード設定
                    // プライシング
                    ServiceData serviceData = ServiceData.GetInstance();
                    // The size labels come from the string table, and the product and category
                    // names are matched against them by substring.
                    string A5 = StringTable.GetInstance().GetString((int)StringTable.EntryID.GeneralCommon_A5);
                    string A4 = StringTable.GetInstance().GetString((int)StringTable.EntryID.GeneralCommon_A4);

                    // The photo book's page count is compared with the five course page counts in
                    // order, and the first match wins. Example: a count equal to PageNumCourse2
                    // with the A5 label in ProductID selects Cource2ProductID; without it,
                    // Cource2A4ProductID.
                    int pageCountByPhotoBook = ControllerContainer.Instance().PriceController.GetPageCountByPhotoBook(ServiceData.GetInstance().CommonData.PhotoBook);
                    if (pageCountByPhotoBook == CommonData.GetInstance().SelectedConfigCategory.PageNumCourse1)
                    {
                        if (serviceData.ProductID.Contains(A5))
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource1ProductID;
                        }
                        else
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource1A4ProductID;
                        }
                    }
                    else if (pageCountByPhotoBook == CommonData.GetInstance().SelectedConfigCategory.PageNumCourse2)
                    {
                        if (serviceData.ProductID.Contains(A5))
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource2ProductID;
                        }
                        else
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource2A4ProductID;
                        }
                    }
                    else if (pageCountByPhotoBook == CommonData.GetInstance().SelectedConfigCategory.PageNumCourse3)
                    {
                        if (serviceData.ProductID.Contains(A5))
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource3ProductID;
                        }
                        else
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource3A4ProductID;
                        }
                    }
                    else if (pageCountByPhotoBook == CommonData.GetInstance().SelectedConfigCategory.PageNumCourse4)
                    {
                        if (serviceData.ProductID.Contains(A5))
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource4ProductID;
                        }
                        else
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource4A4ProductID;
                        }
                    }
                    else if (pageCountByPhotoBook == CommonData.GetInstance().SelectedConfigCategory.PageNumCourse5)
                    {
                        if (serviceData.ProductID.Contains(A5))
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource5ProductID;
                        }
                        else
                        {
                            //プライシングのためにアルバム商品ID変更
                            serviceData.CommonData.PhotoBook.CurrentAlbumSummary.ProductID = CommonData.GetInstance().SelectedConfigCategory.Cource5A4ProductID;
                        }
                    }
                    else
                    {
                        // A page count that matches no course throws DataNotFound. The catch below
                        // turns that into the Info042 popup.
                        throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL, ErrorCode.DataNotFound, "Fail to get Product ID from Server.");
                    }

                    //A5番選択時の商品ID取得
                    if (serviceData.ProductID.Contains(A5))
                    {
                        // Single throws if no category name, or more than one, contains the label.
                        // That exception reaches the generic catch and becomes a fatal OtherError.
                        // A matching but hidden category throws DataNotFound.
                        serviceData.CommonData.SelectedConfigCategory = serviceData.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(A5));
                        if (!serviceData.CommonData.SelectedConfigCategory.Visible)
                        {
                            throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL, ErrorCode.DataNotFound, "A5 data is not found.");
                        }
                    }//A4番選択時の商品ID取得
                    else if(serviceData.ProductID.Contains(A4))
                    {
                        // The A4 branch follows the same rules. If ProductID contains neither
                        // label, SelectedConfigCategory is left as it was.
                        serviceData.CommonData.SelectedConfigCategory = serviceData.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(A4));
                        if (!serviceData.CommonData.SelectedConfigCategory.Visible)
                        {
                            throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL, ErrorCode.DataNotFound, "A4 data is not found.");
                        }
                    }
                    #endregion
                }
                catch (ServiceAppException ex)
                {
                    //商品データ存在チェック
                    if (ex.ErrorCode == ErrorCode.DataNotFound)
                    {
                        // For DataNotFound, an information popup is shown and the click ends on
                        // OK. Any other dialog result, and every other ServiceAppException code,
                        // is rethrown.
                        using (Popup popup = new Popup(ScreenIDConsts.ID_I001))
                        {
                            ((PopupI001)popup.CurrentScreen).Information = PopupI001.InformationType.Info042;
                            ((PopupI001)popup.CurrentScreen).Button = PopupI001.ButtonType.Ok;
                            if (popup.ShowDialog(this.ParentForm) == DialogResult.OK)
                            {
                                return;
                            }
                        }
                    }
                    throw;
                }
                catch (System.Exception ex)
                {
                    // Any other exception is wrapped as a fatal OtherError.
                    throw new ServiceAppException(ServiceApp.Common.Exception.Errorlevel.LEV_FATAL,
                                                  ErrorCode.OtherError,
                                                  "Failed to Save Intermediate File.",
                                                  ex);
                }
            }
            #endregion

            // 次画面へ画面遷移
            base.GotoNext();
        }
        #endregion

        /// <summary>
        /// 注文開始前停止処理
        /// </summary>
        public override void StopOrderStart()
        {
            // The preview is torn down with a non-null sender, so the control and the worker are
            // released before the base stop logic runs.
            OnDisposed(this, null);

            base.StopOrderStart();
        }
        /// <summary>
        /// 注文停止処理
        /// オーバーライド用
        /// </summary>
        /// <remarks></remarks>
        public override void StopOrder()
        {
            // Auto flipping is paused around the base stop logic and resumed afterwards only if it
            // was running before.
            this.AutoFlipStop();

            base.StopOrder();

            this.AutoFlipReStart();
        }

        #region 自動めくり表示＆再開

        /// <summary>
        /// 自動めくり停止:
        /// 終了ポップアップ・デモ画面表示要求時 呼び出し
        /// </summary>
        private void AutoFlipStop()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            if (this.bookPreviewControl1 != null)
            {
                // The current flipping state is recorded in isAuto for AutoFlipReStart. Flipping
                // is toggled off by calling the control's button handler, and only when it is
                // running.
                isAuto = this.bookPreviewControl1.IsAutoFlipping;
                if (isAuto)
                {
                    this.bookPreviewControl1._autoFlipButton_Click(null, null);
                }
            }
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
        }

        /// <summary>
        /// 自動めくり再開:
        /// 停止中の自動めくりが動いていた場合、動いている状態から再開する。
        /// </summary>
        private void AutoFlipReStart()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_IN);
            // The same button handler toggles flipping back on, and only when the control still
            // exists and isAuto shows that flipping was running when it was paused.
            if (this.bookPreviewControl1 != null && isAuto == true)
            {
                this.bookPreviewControl1._autoFlipButton_Click(null, null);
            }
            LogWriterCS.Instance.WriteLog(LogLevel.LLV_FUNCTIONLOG, LogMessage.LOGMSG_OUT);
        }
        #endregion
    }
}
