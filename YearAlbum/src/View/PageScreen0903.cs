using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using NorsaVex.Log;

using ServiceApp.Common.Controller;
using YearAlbum.Model;
using YearAlbum.Controller;

using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    /// <summary>
    /// プレビュー画面です。
    /// </summary>
    public class PageScreen0903 : PageScreenBase
    {
	/// <summary>
        /// 出力画像生成用ワーカスレッド
        /// </summary>
        private BackgroundWorker _outputImageWorker = new BackgroundWorker();

        /// <summary>
        /// プレビュー展開先パス
        /// </summary>
        private String _previewSpoolPath;

        /// <summary>
        /// プレビュー対象ページ情報リスト
        /// </summary>
        private List<NorsaVex.Control.PageInfo> list = new List<NorsaVex.Control.PageInfo>();

		/// <summary>
        /// 自動再生フラグ
        /// </summary>
        private bool isAuto = true;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PageScreen0903()
        {
            // The preview control is created inside InitializeComponent, so the
            // RequiredImageReadied subscription must come after it; Dispose removes the same
            // handler.
            InitializeComponent();
            this.bookPreviewControl1.RequiredImageReadied += new EventHandler(OnRequiredImageReadied);
        }

        /// <summary>
        /// 表示（activate相当）
        /// </summary>
        public override void Activate()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);
            try
            {
                // Order matters: SetupPreview fills the page list and calls Initialize on the
                // control, and Start is called only once that configuration has completed without
                // throwing.
                base.Activate();
                this.CopyrightImage.Visible = false;
                this.SetupPreview();
                this.bookPreviewControl1.Start();
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                ///何もせずに例外を再伝播する
                throw;
            }
            catch (System.Exception ex)
            {
                // Errors other than ServiceAppException are logged with their full text and
                // wrapped as an InitialError; a ServiceAppException from SetupPreview passes
                // through unchanged via the previous catch.
                string message = "PageScreen0903 activate error.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.InitialError,
                    message,
                    ex);

            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        /// <summary>
        /// 画面ID
        /// </summary>
        public override string ScreenID
        {
            // ID under which the screen framework knows this preview screen.
            get { return "0903"; }
        }

        /// <summary>
        /// プレビュー領域の設定(Sample版)
        /// </summary>
        private void SetupPreview()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);
            try
            {
                // プレビュー対象のSpoolパスを設定する。
                _previewSpoolPath = YearAlbum.View.CommonSetting.Default.sample_edit_path;

                // 合計ページ数を作成する
                int pageNum = 0;
                // pageNum starts at 0 and is only added to by the list builder, which throws when
                // a required image is missing, so PageNumber is assigned only after a complete
                // scan. The casts that follow assume this screen sits in a MainForm whose current
                // footer is a FooterScreen0903; otherwise the InvalidCastException is wrapped
                // below as a setup failure.
                CreatePreviewPageInfoList(ref pageNum);

                // 合計ページ数をServiceDataに記録
                ServiceData.GetInstance().CommonData.OrderInfo.PageNumber = pageNum;
                ((FooterScreen0903)((MainForm)this.ParentForm).CurFooterScreen).UpdateFooter();

                // プレイビューの設定
                String resourcePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                // Resources are read from a per-language subfolder next to the executable, i.e.
                // <executable folder>\YearAlbum\<LanguageID>.
                bookPreviewControl1.ResourcePath = Path.Combine(resourcePath, String.Format(@"YearAlbum\{0}", ServiceData.GetInstance().CommonData.BootData.LanguageID));
                
                // The control writes its own log entries through the application's shared log
                // writer.
                bookPreviewControl1.Log = NorsaVex.Log.LogWriterCS.Instance;

                // プレビューモードの設定
                bookPreviewControl1.Mode = NorsaVex.Control.PreviewMode.Sample;
                // プレイビューの設定
                bookPreviewControl1.SpoolPath = _previewSpoolPath;

                // プレビュー対象の画像リストを設定する。
                bookPreviewControl1.PageFileList = list;

                // スパインページを設定する。
                string spinePath = Path.Combine(_previewSpoolPath, "Spine.yaim");
                // The spine is optional: when Spine.yaim is absent SpinePage is left unassigned
                // and no error is raised, and the spine never adds to pageNum. The image is opened
                // only to read its width and height and is disposed at once, which also releases
                // the file that Image.FromFile keeps open.
                if (File.Exists(spinePath))
                {
                    Image im = Image.FromFile(spinePath);
                    NorsaVex.Control.PageInfo spinpages = new NorsaVex.Control.PageInfo("Spine.yaim", NorsaVex.Control.PageType.Spine, false, im.Width, im.Height);
                    im.Dispose();
                    bookPreviewControl1.SpinePage = spinpages;
                }

                // アルバムの表紙素材(0=プリンス、1=カバー、2=クロス)
                bookPreviewControl1.CoverMaterial = 0;

                // アルバムのページ素材(0=PP、1=遊紙付PP、2=マット、3=光沢)
                bookPreviewControl1.PageMaterial = 0;

                // 綴じ方向(背綴じ=0、左綴じ=1、右綴じ=2)
                bookPreviewControl1.Binding = NorsaVex.Control.BindDirection.Center;

                // マルチ画像表示
                bookPreviewControl1.IsMultiImageLayout = true;

                // ページをめくる時の効果音の有無
                bookPreviewControl1.EnableSound = ServiceData.GetInstance().Config.GetIsPlaySound(SoundType.Menu);

                // 初期化
                bookPreviewControl1.Initialize();
                // プレビューの表示
                bookPreviewControl1.Visible = true;
                // 自動ページめくりで開始する。
                bookPreviewControl1.InitialAutoFlipping = true;

                // 自動再生のオンオフで、タイムアウトを切り替え
                bookPreviewControl1.AutoPreviewButtonCheckChanged +=
                    (sender2, e2) =>
                    {
                        // Runs on every auto-play toggle: DoTimeout is forced on first, then the
                        // timeout timer is stopped while pages flip automatically and restarted
                        // when auto-flipping is off, so the countdown runs only in manual mode.
                        if (!((MainForm)ParentForm).DoTimeout)
                        {
                            ((MainForm)ParentForm).DoTimeout = true;
                        }
                        if (bookPreviewControl1.IsAutoFlipping)
                        {
                            ((MainForm)ParentForm).StopTimeOutTimer();
                        }
                        else
                        {
                            ((MainForm)ParentForm).StartTimeOutTimer();
                        }
                    };
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                ///何もせずに例外を再伝播する
                throw;
            }
            catch (System.Exception ex)
            {
                // Unexpected errors are logged by message only and wrapped with ErrorCode.Unknown,
                // so Activate receives a ServiceAppException and rethrows it unchanged.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceApp.Common.Exception.ServiceAppException(
                    ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.Unknown,
                    "Failed to setup.",
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        /// <summary>
        /// アルバムのページ画像ファイルリストを作成します。
        /// </summary>
        private void CreatePreviewPageInfoList(ref int pageNum)
        {
            // The shared list is cleared and rebuilt on every call in display order: front cover,
            // title, Middle0, Middle1 and so on, colophon, back cover. pageNum is only ever
            // increased, so callers pass it in as 0.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);
            try
            {
                // ファイルパスリストを初期化
                list.Clear();

                // スプールからファイルが入っているファイルリストを作成する
                // 表紙
                
                // 表紙ページを設定する。
                string path = Path.Combine(_previewSpoolPath, "Front.yaim");
                // A missing required file is logged and ends the build with a ServiceAppException,
                // leaving list only partly filled; the front cover itself adds nothing to pageNum.
                if (File.Exists(path))
                {
                    Image im = Image.FromFile(path);
                    // The third PageInfo argument is false for the front cover, back cover and
                    // spine and true for the title, middle and colophon pages.
                    NorsaVex.Control.PageInfo page = new NorsaVex.Control.PageInfo("Front.yaim", NorsaVex.Control.PageType.Front, false, im.Width, im.Height);
                    im.Dispose();
                    list.Add(page);
                }
                else
                {   // 表紙画像ファイルが存在しない場合は処理を中断する
                    String message = String.Format("Not found {0}.", path);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.Unknown);
                }

				/// タイトルページ

                // タイトル
                path=Path.Combine(_previewSpoolPath, "Title.yaim");
                // The title page adds one to the page count.
                if(File.Exists(path))
                {
					Image im = Image.FromFile(path);
                    NorsaVex.Control.PageInfo Titlepages = new NorsaVex.Control.PageInfo("Title.yaim", NorsaVex.Control.PageType.Title, true, im.Width, im.Height);
                    im.Dispose();
                    list.Add(Titlepages);
					// ページ数に入れる
					pageNum++;
                }
                else
                {// タイトルページ画像ファイルが存在しない場合は処理を中断する
                    String message = String.Format("Not found {0}.", path);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.Unknown);
                }

				/// ミドルページ
				int i = 0;
                // Middle pages are read as an unbroken run of indices from 0, each adding two
                // pages. Example: Middle0 to Middle2 present and Middle3 absent gives three list
                // entries and adds 6, so together with title and colophon the total is 8.
                while (true)
                {
                    string sText = string.Format("Middle{0}.yaim",i);
                    
					// ミドルページを設定する。
                    path = Path.Combine(_previewSpoolPath, sText);
                    if (File.Exists(path))
                    {
                        Image im = Image.FromFile(path);
                        NorsaVex.Control.PageInfo Middlepages = new NorsaVex.Control.PageInfo(sText, NorsaVex.Control.PageType.Middle, true, im.Width, im.Height);
                        im.Dispose();
                        list.Add(Middlepages);
						// ページ数に入れる
						pageNum +=2;							
                    }
                    else if (i == 0)
                    {// 中段ページ画像ファイルが存在しない場合は処理を中断する
                        // Only a missing Middle0 is an error; a gap at any later index just ends
                        // the scan, so files after the gap are never read.
                        String message = String.Format("Not found {0}.", path);
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                        throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                        ServiceApp.Common.Exception.ErrorCode.Unknown);
                    }
                    else
                    {   // 中段ページがなくなったら終了
                        break;
                    }
					i++;
                }

				/// コロフォンページ
                
				// コロフォンページを設定する。
                path = Path.Combine(_previewSpoolPath, "Colophon.yaim");
                // The colophon adds one page, like the title.
                if (File.Exists(path))
                {
                    Image im = Image.FromFile(path);
                    NorsaVex.Control.PageInfo Colophonpages = new NorsaVex.Control.PageInfo("Colophon.yaim", NorsaVex.Control.PageType.Colophon, true, im.Width, im.Height);
                    im.Dispose();
                    list.Add(Colophonpages);
					pageNum++;
                }
                else
                {// コロフォン画像ファイルが存在しない場合は処理を中断する
                    String message = String.Format("Not found {0}.", path);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.Unknown);
                }

				/// 裏表紙ページ
				
                // 裏表紙ページを設定する。
                path = Path.Combine(_previewSpoolPath, "BackFront.yaim");
                // The back cover is required, like the front cover, and likewise not counted.
                if (File.Exists(path))
                {
                    Image im = Image.FromFile(path);
                    NorsaVex.Control.PageInfo Backpages = new NorsaVex.Control.PageInfo("BackFront.yaim", NorsaVex.Control.PageType.BackFront, false, im.Width, im.Height);
                    im.Dispose();
                    list.Add(Backpages);
                }
                else
                {// 裏表紙画像ファイルが存在しない場合は処理を中断する
                    String message = String.Format("Not found {0}.", path);
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.Unknown);
                }
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                ///何もせずに例外を再伝播する
                throw;
            }
            catch (System.Exception ex)
            {
                // Other failures, such as an image file that fails to load, are logged at Fatal
                // level and wrapped, so SetupPreview's first catch passes them on unchanged.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.Message);
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Error,
                    ServiceApp.Common.Exception.ErrorCode.Unknown,
                    "Failed to CreatePreviewPageInfoList",
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }
        
        /// <summary>
        /// 参照画像の読込完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRequiredImageReadied(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);
            try
            {
                // Repaints the whole screen whenever the preview control reports that an image it
                // needed has been loaded.
                this.Refresh();
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        /// <summary>
        /// 自動再生をストップ
        /// </summary>
        private void AutoFlipStop()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);

            // 自動再生OFF
            if (bookPreviewControl1 != null)
            {
                // 自動再生中であれば、自動再生OFFボタン押下
                isAuto = bookPreviewControl1.IsAutoFlipping;
                // isAuto records whether auto-flipping was on when stopping; if the control is
                // null it keeps its previous value, initially true. StopOrder calls this method,
                // then the base stop logic, then AutoFlipReStart, which reads the same isAuto.
                if (isAuto)
                {
                    // 自動ページめくり停止
                    this.bookPreviewControl1._autoFlipButton_Click(null, null);
                }
            }

            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
        }

        /// <summary>
        /// 自動再生を再開
        /// </summary>
        private void AutoFlipReStart()
        {
            // Calls the auto-flip button handler again only when AutoFlipStop found flipping on,
            // so a preview the user had paused is left paused.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);

            // 自動再生ON
            if (bookPreviewControl1 != null)
            {
                // 自動再生中であれば
                if (isAuto)
                {
                    // 自動ページめくり開始
                    this.bookPreviewControl1._autoFlipButton_Click(null, null);
                }
            }

            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
        }

        /// <summary>
        /// ポップアップ時に呼ばれる
        /// </summary>
        public override void StopOrder()
        {
            // 自動再生OFF
            AutoFlipStop();

            // 音声を止める
            base.StopOrder();

            // 自動再生再開
            AutoFlipReStart();
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-created preview control docked to fill the screen; all configuration in
        /// SetupPreview targets it.
        /// </summary>
        private NorsaVex.Control.YAPreviewControl bookPreviewControl1;

        /// <summary>
        /// Hidden by Activate each time the screen is shown.
        /// </summary>
        private ServiceApp.Common.CustomUserControl.CustomPictureBox CopyrightImage;

        protected override void Dispose(bool disposing)
        {
            // The handler is detached before disposal so the preview control no longer calls back
            // into this screen.
            if (this.bookPreviewControl1 != null)
            {
                this.bookPreviewControl1.RequiredImageReadied -= OnRequiredImageReadied;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.bookPreviewControl1 = new NorsaVex.Control.YAPreviewControl();
            this.CopyrightImage = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.CopyrightImage)).BeginInit();
            this.SuspendLayout();
            // 
            // bookPreviewControl1
            // 
			this.bookPreviewControl1.BackColor = System.Drawing.Color.Transparent;
            this.bookPreviewControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.bookPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bookPreviewControl1.Location = global::YearAlbum.View.PageScreen0903Setting.Default.bookPreviewControl_Location;
            this.bookPreviewControl1.Name = "bookPreviewControl1";
            this.bookPreviewControl1.Size = global::YearAlbum.View.PageScreen0903Setting.Default.bookPreviewControl_Size;
            this.bookPreviewControl1.TabIndex = 2;
            // 
            // CopyrightImage
            // 
            this.CopyrightImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CopyrightImage.Location = global::YearAlbum.View.PageScreen0903Setting.Default.img_Copyright_Location;
            this.CopyrightImage.Name = "CopyrightImage";
            this.CopyrightImage.Size = global::YearAlbum.View.PageScreen0903Setting.Default.img_Copyright_Size;
            this.CopyrightImage.TabIndex = 3;
            this.CopyrightImage.TabStop = false;
            // 
            // PageScreen0903
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.CopyrightImage);
            this.Controls.Add(this.bookPreviewControl1);
            this.Name = "PageScreen0903";
            this.Size = new System.Drawing.Size(1008, 628);
            ((System.ComponentModel.ISupportInitialize)(this.CopyrightImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
