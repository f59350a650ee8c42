 /*
  * Rebuilds a photobook's automatic layout from the beginning for the current image and person
  * data, then prepares its preview, on a worker thread that the caller waits for. DoSyncProcess
  * creates the controller, starts it, blocks until it finishes and disposes it. It turns most
  * exceptions into ServiceAppException with an error code. DoProcess runs its steps in a fixed
  * order: deselect images, re-run auto layout, flag pages for composition, overwrite group
  * indexes, fetch layout info and prepare the preview. It checks _requireExit between steps so
  * that a stop request skips the remaining work.
  */
 using System.Collections.Generic;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using CommonLogMessage = NorsaVex.Interfaces.LogMessage;
using ThreadWaitMillisecond = System.Threading.Timeout;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    public class ThreadChangePersonCreateBookController : ThreadNewCreateBookController
    {
        /// <summary>
        /// Returning Timeout.Infinite means the wait for this thread has no time limit, however
        /// long the re-layout takes.
        /// </summary>
        protected override int ThreadTimeOut
        {
            get { return ThreadWaitMillisecond.Infinite; }
        }

        // ========================================
        // 01.静的メソッド (public)
        // ========================================
        #region public

        /// <summary>コンストラクタ</summary>
        /// <param name="previewSpoolFolder">プレビュー画像保存用ディレクトリのパス</param>
        /// <param name="imageList">画像リスト</param>
        /// <param name="photobook">フォトブック</param>
        /// <param name="isYaMode">D&D-Ya濃淡モードである</param>
        public ThreadChangePersonCreateBookController(string previewSpoolFolder, List<ImageData> imageList, PhotoBook photobook, bool isYaMode)
            : base(previewSpoolFolder, photobook)
        {
            // The mode is kept in a field so that DoProcess can pass it to ReAutoLayout on the
            // worker thread.
            _isYaMode = isYaMode;

            // The image list is stored through the inherited helper, and DoProcess later reads it
            // as _imageList for the re-layout and the group index reset.
            SetAndSortImageList(imageList);
        }

        /// <summary>画像配置スレッドの同期実行</summary>
        /// <param name="previewSpoolFolder">プレビュー画像保存用ディレクトリのパス</param>
        /// <param name="imageList">画像リスト</param>
        /// <param name="photobook">フォトブック</param>
        /// <param name="isYaMode">D&D-Ya濃淡モードである</param>
        public static void DoSyncProcess(string previewSpoolFolder, List<ImageData> imageList, PhotoBook photobook, bool isYaMode)
        {
            LogWriter.Log(CommonLogMessage.BeginMethod);
            try
            {
                // The using block disposes the controller only after
                // WaitCompleteProcessWithDoEvents returns, so the thread's resources outlive the
                // whole run.
                using (var thread = new ThreadChangePersonCreateBookController(previewSpoolFolder, imageList, photobook, isYaMode))
                {
                    //スレッド実行開始
                    thread.StartProcess(isYaMode);

                    //スレッド終了を待つ
                    thread.WaitCompleteProcessWithDoEvents();
                }
            }
            catch (System.IO.IOException e)
            {
                // IOException and UnauthorizedAccessException both map to E9_IOFailure, so callers
                // see a single code for file access problems.
                LogWriter.Log(LogLevel.Error, e.ToString());

                throw new ServiceAppException(
                    Errorlevel.Alert,
                    ErrorCode.E9_IOFailure,
                    e.Message,
                    e);

            }
            catch (System.UnauthorizedAccessException e)
            {
                LogWriter.Log(LogLevel.Error, e.ToString());

                throw new ServiceAppException(
                    Errorlevel.Alert,
                    ErrorCode.E9_IOFailure,
                    e.Message,
                    e);

            }
            catch (System.OutOfMemoryException e)
            {
                LogWriter.Log(LogLevel.Error, e.ToString());

                // OutOfMemoryException gets its own internal failure code instead of falling
                // through to the Unknown case.
                throw new ServiceAppException(
                    Errorlevel.Alert,
                    ErrorCode.E1_InternalFailure,
                    e.Message,
                    e);
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException reaching this point is rethrown unchanged, which keeps its
                // level and code instead of letting the general catch below wrap it as Unknown.
                throw;
            }
            catch (System.Exception e)
            {
                LogWriter.Log(LogLevel.Error, e.ToString());

                throw new ServiceAppException(
                    Errorlevel.Alert,
                    ErrorCode.Unknown,
                    e.Message,
                    e);
            }
            finally
            {
                // The end marker is logged on every path, including after a rethrow.
                LogWriter.Log(CommonLogMessage.EndMethod);
            }
        }

        #endregion public

        // ========================================
        // 02.インスタンスメソッド (protected)
        // ========================================
        #region protected

        /// <summary>画像配置処理</summary>
        /// <returns>スレッド終了イベント</returns>
        protected override ThreadCompleteEventArgs DoProcess()
        {
            LogWriter.Log(CommonLogMessage.BeginMethod);
            try
            {
                //選択状態を外す
                foreach (ImageData image in ServiceData.GetInstance().CommonData.ImageDataList.List)
                {
                    // Every image in the shared common image list is deselected, not only the
                    // images handed to this controller.
                    PhotoBookController.DeselectImageData(image);
                }

                CreateNewBook4ChangePerson();
                // A stop request ends the work early but still returns the normal completion
                // arguments, so a cancelled run finishes the same way as a successful one.
                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                //仮組み状態に変更
                SetPageNeedCompose(_photobook);
                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                //プレビュー画面で画像をおしながすと個別配置に変更され、
                //アルバムのグループ化が解除されてしまう。
                //アルバムのグループ化がそのままになるように、
                //アルバムのGroupIndexをもとに帰しておく
                ResetImageGroupIndex(_imageList);
                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                //画像配置情報を取得する
                SetAutoLayoutInfo();
                if (_requireExit)
                {
                    return CreateNormalArgs();
                }

                // The preview is prepared only when all earlier steps ran without a stop request.
                PreparePreview();

                return CreateNormalArgs();
            }
            finally
            {
                LogWriter.Log(CommonLogMessage.EndMethod);
            }
        }

        #endregion protected

        // ========================================
        // 03.インスタンスメソッド (private)
        // ========================================
        #region private

        /// <summary>再配置でのはじめからつくりなおし処理</summary>
        private void CreateNewBook4ChangePerson()
        {
            LogWriter.Log(CommonLogMessage.BeginMethod);
            try
            {
                // The page count is read before the re-layout so that ReAutoLayout receives the
                // number of pages the book has now.
                int currentPageCount = GetPageCount();

                // The template, the personalized-layout switch and the person list come from
                // shared singletons at call time, so they reflect whatever is current when the
                // thread runs.
                if (!ControllerContainer.Instance().PhotoBookController.ReAutoLayout(
                    _photobook, _imageList, currentPageCount,
                    ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate,
                    _isYaMode,
                    ServiceData.GetInstance().CommonData.ScreenData.EnablePersonalizedLayout,
                    CommonData.GetInstance().PersonSummary.PersonList))
                {
                    // 失敗
                    throw new ServiceAppException(
                    Errorlevel.Alert,
                    ErrorCode.E43_NewCreateBookFailure,
                    "Failed to ReAutoLayout.");
                }
            }
            finally
            {
                LogWriter.Log(CommonLogMessage.EndMethod);
            }
        }

        /// <summary>仮組み状態に変更</summary>
        /// <param name="photobook">フォトブック</param>
        private void SetPageNeedCompose(PhotoBook photobook)
        {
            LogWriter.Log(CommonLogMessage.BeginMethod);
            try
            {
                // Each page in PageBase is flagged NeedCompose, and an empty page list is simply
                // left as it is.
                photobook.PageBase.ForEach(p => { p.NeedCompose = true; });
            }
            finally
            {
                LogWriter.Log(CommonLogMessage.EndMethod);
            }
        }

        /// <summary>プレビュー画面で画像をおしながすと個別配置に変更され、
        /// アルバムのグループ化が解除されてしまう。
        /// アルバムのグループ化がそのままになるように、
        /// アルバムのGroupIndexをもとに帰しておく</summary>
        /// <param name="imageList">画像一覧</param>
        private void ResetImageGroupIndex(List<ImageData> imageList)
        {
            LogWriter.Log(CommonLogMessage.BeginMethod);
            try
            {
                imageList.ForEach(
                    i =>
                    {
                        // Each image in the list gets uint.MaxValue, which replaces any group
                        // index it had before.
                        i.GroupIndex = uint.MaxValue;
                    });
            }
            finally
            {
                LogWriter.Log(CommonLogMessage.EndMethod);
            }
        }

        #endregion private

        /// <summary>LogWriterCS への書き出し</summary>
        private static class LogWriter
        {
            /// <summary>
            /// Both overloads forward to the LogWriterCS singleton, so the calls in this class all
            /// go to that one writer.
            /// </summary>
            internal static void Log(LogMessage message) { LogWriterCS.Instance.WriteLog(message); }
            /// <summary>
            /// This overload carries an explicit level and is what the catch blocks use to log full
            /// exception text at Error.
            /// </summary>
            internal static void Log(LogLevel level, string message) { LogWriterCS.Instance.WriteLog(level, message); }
        }
    }
}
