/*
 * Base for background controllers that write preview page images into a spool folder. The
 * constructor stores the folder and the photo book. OutputPreviewPage exports one page through the
 * shared PhotoBookController and then removes that page's temporary images.
 */
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using YearAlbum.Controller;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary>
    /// プレビューが可能な非同期処理を行うコントローラ・クラス
    /// </summary>
    public class ThreadControllerPreviewableBase : ThreadControllerBase<ThreadCompleteEventArgs>
    {
        protected string _previewSpoolFolder;
        protected PhotoBook _photobook;

        protected ThreadControllerPreviewableBase(string previewSpoolFolder, PhotoBook photobook)
        {
            LogWriterCS.Instance.WriteLog();

            try
            {
                _previewSpoolFolder = previewSpoolFolder;
                _photobook = photobook;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        /// <summary>
        /// 作成されたプレビュー画像を指定されたスプールフォルダに出力します。
        /// </summary>
        protected void OutputPreviewPage(Page page)
        {
            LogWriterCS.Instance.WriteLog();

            PhotoBookController pbController = ControllerContainer.Instance().PhotoBookController;
            try
            {
                // 本メソッドを使用するクラスの仕様上、moveOrgPathImage=downSize=false,deleteSpoolFolder=true。
                bool ret = pbController.OutputPreviewImage(_photobook, page, _previewSpoolFolder,
                                                    false, true);

                // A false result becomes a FILE_OUTPUT terminating error. When raised inside a
                // DoProcess override, InvokeDoProcess records it as that run's error.
                if (! ret)
                {
                    throw new ServiceAppException(Errorlevel.TerminatingError, ErrorCode.FILE_OUTPUT, 
                                                    string.Format("Failed to copy page image to preview spool. [spool: {0}]", _previewSpoolFolder));
                }
            }
            finally
            {
                // This runs on success and failure alike, so the page's temporary images are
                // removed even when the copy fails. A null page skips only this cleanup.
                if (page != null)
                {
                    // テンポラリに残ったファイルを削除する。
                    pbController.DeletePageImages(page);
                }

                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }
    }
}
