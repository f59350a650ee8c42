/*
 * Rebuilds a photobook's preview layout on a worker thread, one group of pages at a time, while
 * holding a mutex taken from the image controller. DoProcess is the override the base thread
 * controller runs. It resets the compose history, outputs the middle pages after the first, lays
 * out the colophon again and then lays out the front and back covers again. Between stages it
 * checks _requireExit, so a stop request returns normal completion args early. Listeners receive
 * BeginComposeFrontPage and EndComposeFrontPage around the front cover step, and the end event is
 * skipped when a stop was requested.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using System;
using System.Linq;
using System.Threading;


namespace YearAlbum.Controller
{
    /// <summary>
    /// プレビュー再レイアウトスレッド制御クラス
    /// </summary>
    public class ThreadPreviewComposeController : ThreadControllerPreviewableBase
    {
        /// <summary>
        /// タイムアウト時間
        /// </summary>
        protected override int ThreadTimeOut { get { return 60000; } }
        
        /// <summary>
        /// 表紙フレームワーク変更中
        /// </summary>
        public event EventHandler BeginComposeFrontPage;

        /// <summary>
        /// 表紙フレームワーク変更中終了
        /// </summary>
        public event EventHandler EndComposeFrontPage;
        
        /// <summary>
        /// ThreadPreviewComposeControllerの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="previewSpoolFolder">プレビュースプールフォルダー</param>
        /// <param name="photobook">フォトブック</param>
        public ThreadPreviewComposeController(string previewSpoolFolder, PhotoBook photobook)
            : base(previewSpoolFolder, photobook)
        { }

        /// <summary>
        /// プレビュー処理を実行します。
        /// </summary>
        /// <returns>完了引数オブジェクト</returns>
        protected override ThreadCompleteEventArgs DoProcess()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_START);

            // Declared outside the try so the outer finally can release it; if the container
            // supplies no mutex it stays null, and no waiting or releasing happens.
            Mutex mutex43DPreview = null;
            try
            {
                mutex43DPreview = ControllerContainer.Instance().ImageController.Mutex43DPreview;

                // When WaitOne throws AbandonedMutexException the calling thread still owns the
                // mutex, so the outer finally releasing it is correct in that case too.
                try
                {
                    if (mutex43DPreview != null)
                    {
                        // Blocks with no timeout until the mutex is free.
                        mutex43DPreview.WaitOne();
                    }
                }
                catch (AbandonedMutexException)
                {
                    // Mutexがリリースされないスレッドが終了した場合に発生する例外です。
                    // メインスレッドが終了したと判断できるので、処理を続行します。
                }

                // 履歴の初期化
                TileAndRandomComposeHistoryHelper.Instance.InitalizeHistory(_photobook);

                // Stop requests are checked only between stages, and each early return still
                // yields normal completion args, not an error.
                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                // 中のレイアウト作成(カラー、モノクロのみ)
                PreviewComposeMiddlePagesWithoutFirst();

                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                // 奥付のレイアウト作成
                PreviewComposeColophonPage();

                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                // The inner try/finally raises the end event after the begin event even if the
                // front cover layout throws, provided no stop was requested.
                try
                {
                    OnBeginComposeFrontPage();

                    // 表紙のレイアウト作成(表)
                    PreviewComposeFrontTitlePage(PageType.Front);
                }
                finally
                {
                    // After a stop request the end event is not raised, so listeners that reacted
                    // to the begin event get no matching end from this run.
                    if (!_requireExit)
                    {
                        OnEndComposeFrontPage();
                    }
                }

                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                // 表紙のレイアウト作成(裏)
                PreviewComposeFrontTitlePage(PageType.Back);

                // Reached only when all five stages finish without a stop request or exception, so
                // an interrupted or failed run leaves this flag unchanged.
                ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.IsRequireFinalCompose = false;

                return CreateNormalArgs();
            }
            finally
            {
                // Released on every exit path, including early returns and exceptions, so another
                // thread waiting on the same mutex can proceed.
                if (mutex43DPreview != null)
                {
                    mutex43DPreview.ReleaseMutex();
                }

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_END);
            }
        }

        /// <summary>
        /// プレビュー用のレイアウトを作成し表示します。
        /// </summary>
        /// <remarks>最初のページ以降の中ページの表示用データを作成し表示します。</remarks>
        void PreviewComposeMiddlePagesWithoutFirst()
        {
            // メソッドの開始をログに出力します。
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_START);

            // PageBase order is kept, and GetRange(1, Count - 1) drops index 0, so with four
            // middle pages the pages at indices 1 to 3 are output. At least one middle page must
            // exist, since an empty list gives GetRange a count of -1, which throws.
            try
            {
                // 中ページを取得
                var middlePages = _photobook.PageBase.FindAll(p => p.Type == PageType.Middle);

                // 最初の見開きを除外する
                var withoutFirstPages = middlePages.GetRange(1, middlePages.Count - 1);

                // 表示データ作成。1pageずつ表示
                foreach (var page in withoutFirstPages)
                {
                    // Checked before each page, so a stop request ends the loop after at most one
                    // more page.
                    if (_requireExit)
                    {
                        return;
                    }

                    // 表示データ作成
                    this.OutputPreviewPage(page);
                }
            }
            finally
            {
                // メソッドの終了をログに出力します。
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_END);
            }

        }

        /// <summary>
        /// フォトブック編集中ページのプレビュー表示します
        /// </summary>
        /// <remarks>奥付ページの表示用画像を作成し表示します。</remarks>
        void PreviewComposeColophonPage()
        {
            // メソッドの開始をログに出力します。
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_START);

            var pcont = ControllerContainer.Instance().PhotoBookController;

            // Declared outside the try so the finally can tell whether a colophon page was found.
            Page colophonPage = null;
            try
            {
                // SingleOrDefault returns null when there is no colophon page and throws if there
                // are several; a null page is passed to SetColophonPage as it is.
                colophonPage = _photobook.PageBase.SingleOrDefault(p => p.Type == PageType.Colophon); 

                // 奥付の再レイアウト
                var ret = pcont.SetColophonPage(_photobook, colophonPage);
                // A false result becomes a ServiceAppException that leaves DoProcess after the
                // finally blocks have run, skipping the cover stages.
                if (!ret)
                {
                    throw new ServiceAppException(
                        Errorlevel.LVL_ERROR,
                        (ErrorCode)(int)ErrorCode.ERR_COPY_VIEW_TO_SPOOL,
                        string.Format("Failed to copy page image to preview spool. [spool: {0}]", _previewSpoolFolder)
                    );
                }
            }
            finally
            {
                // PageImageのコピー前に書き出された
                // プレビュー編集中ページ画像を削除してDB登録されるのを防ぎます。
                if (colophonPage != null)
                {
                    // Runs whether the layout succeeded or threw.
                    pcont.DeletePageImages(colophonPage);
                }

                // メソッドの終了をログに出力します。
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_END);
            }
        }

        /// <summary>
        /// フォトブック編集中ページのプレビュー表示します
        /// </summary>
        /// <param name="pageType">対象フレームワークタイプ</param>
        void PreviewComposeFrontTitlePage(PageType pageType)
        {
            // Comes from a SingleOrDefault lookup, so it is null when the photobook has no page of
            // the requested type, and it is then passed to SetFrontTitleLayout and
            // OutputPreviewPage without a check.
            Page frontPage;
            // メソッドの開始をログに出力します。
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_START);

            try
            {
                // Only the two cover types are accepted, and any other value throws before a page
                // is looked up.
                if (pageType != PageType.Front && pageType != PageType.Back)
                {
                    throw new ServiceAppException(
                        Errorlevel.LVL_ERROR,
                        ErrorCode.ERR_NOT_SET,
                        string.Format("Invalid specified pagetype = {0}", pageType)
                    );
                }

                // 再レイアウトされるページを取得
                frontPage = _photobook.PageBase.SingleOrDefault(p => p.Type == pageType);

                // 再レイアウト
                ServiceApp.Common.Controller.ControllerContainer.Instance().PhotoBookController.SetFrontTitleLayout(_photobook, frontPage, true);


                // 表示データを作成、表示
                this.OutputPreviewPage(frontPage);
            }
            finally
            {
                // メソッドの終了をログに出力します。
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_END);
            }
        }

        /// <summary>
        /// 表紙フレームワーク変更中
        /// </summary>
        public void OnBeginComposeFrontPage()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_START);

            try
            {
                // Raised with null event args, so handlers cannot read anything from the EventArgs
                // parameter.
                if (BeginComposeFrontPage != null)
                {
                    BeginComposeFrontPage(this, null);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_END);
            }
        }

        /// <summary>
        /// 表紙フレームワーク変更中終了
        /// </summary>
        public void OnEndComposeFrontPage()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_START);

            try
            {
                // Same pattern as the begin event, with null event args and nothing raised when no
                // handler is attached.
                if (EndComposeFrontPage != null)
                {
                    EndComposeFrontPage(this, null);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ELL_INFO, NorsaVex.Interfaces.LogMessage.ELM_METHOD_END);
            }
        }
    }
}
