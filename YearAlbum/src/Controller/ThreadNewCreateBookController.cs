/*
 * Builds a photo book from a sorted image list on a background thread and prepares a preview of
 * its first middle page. Callers set the images with SetAndSortImageList, then start the thread
 * with StartProcess(bool); the parameterless StartProcess always throws. DoProcess then runs four
 * steps in order: it creates clipped face images, auto-lays out the pages, stores auto-layout
 * info, and builds the preview folders and image. The layout mode, the image list and the book
 * passed to the constructor are shared by these steps. Between steps, a pending exit request ends
 * the work early with the normal completion result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using AlroBex.Utility;
using ServiceApp.Common.Data;
using System.IO;
using ServiceApp.Common.Controller;

namespace YearAlbum.Controller
{
    /// <summary>
    /// 年賀状フォトブック作成スレッド制御クラス
    /// </summary>
    public class ThreadNewCreateBookController : ThreadControllerPreviewableBase
    {
        /// <summary>
        /// 画像リスト
        /// </summary>
        protected List<ImageData> _imageList;
        /// <summary>
        /// 年賀状利用モード
        /// </summary>
        protected bool _isYaMode;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="previewSpoolFolder">プレビュー保存先</param>
        public ThreadNewCreateBookController(string previewSpoolFolder, PhotoBook photobook)
            : base(previewSpoolFolder, photobook)
        {
            // The constructor does nothing beyond the base call and trace logging; the preview
            // folder and book are kept by the base class.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// スレッドを開始します。
        /// </summary>
        public void StartProcess(bool isYaMode)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // The mode must be stored before the thread starts, because LayoutPage reads it on
                // the worker thread.
                _isYaMode = isYaMode;
                // This calls the base implementation directly, so it bypasses this class's
                // throwing override of the parameterless StartProcess.
                base.StartProcess();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// スレッドを開始しようとします。
        /// </summary>
        override public void StartProcess()
        {
            // Always throws, which forces callers to use the overload that supplies the layout
            // mode.
            throw new ServiceAppException(Errorlevel.NoticeToRoot, ErrorCode.NoticeCode, "StartProcess() call is prohibit.");
        }

        /// <summary>
        /// 画像データをセットします。
        /// </summary>
        /// <param name="imageList">画像リスト</param>
        public void SetAndSortImageList(List<ImageData> imageList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // The field keeps the caller's list object, and DoProcess reads it later, so this
                // must be called before the thread starts.
                _imageList = imageList;
                ControllerContainer.Instance().ImageController.SortImageData(_imageList, SortType.CreateDate);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// 処理
        /// </summary>
        /// <returns>スレッド完了イベント引数</returns>
        override protected ThreadCompleteEventArgs DoProcess()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // Face clipping uses the person summary and the image list held in CommonData, not
                // the list stored in _imageList.
                ControllerContainer.Instance().PersonController.CreateClippedFaceImageFiles(CommonData.GetInstance().PersonSummary, CommonData.GetInstance().ImageDataList.List);

                // An exit request returns the same normal completion result as a full run, so the
                // result alone does not show whether the work finished.
                if (_requireExit == true)
                {
                    return this.CreateNormalArgs();
                }

                //レイアウトする
                LayoutPage();
                if (_requireExit == true)
                {
                    return this.CreateNormalArgs();
                }

                // This runs after layout, so it sees the pages LayoutPage just filled.
                SetAutoLayoutInfo();
                if (_requireExit == true)
                {
                    return this.CreateNormalArgs();
                }

                //プレビュー用データを作成する
                PreparePreview();

                return this.CreateNormalArgs();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// レイアウト
        /// </summary>
        private void LayoutPage()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // The page count comes from the product and ordered page number, not from the
                // number of images.
                int pageCount = GetPageCount();
                // Auto-layout gets the sorted images, the book, the selected template, the page
                // count, a fixed false flag, the order info and the layout mode.
                if (ControllerContainer.Instance().PhotoBookController.AutoLayout(_imageList, _photobook,
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate, 
                    pageCount, false, YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo, this._isYaMode) == false)
                {
                    // A false result becomes an exception, which skips the later steps and the
                    // preview.
                    throw new ServiceAppException(Errorlevel.NoticeToRoot, ErrorCode.YearAlbumCreateAutoLayoutPics_ErrorDoLayout, "Failed to autolayout.");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// 自動レイアウトのページ数を取得します。
        /// </summary>
        /// <returns>自動レイアウトの対象ページ数</returns>
        protected int GetPageCount()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // Both LayoutPage and SetAutoLayoutInfo call this, so each step asks the price
                // controller again for the count.
                int pageCount = ControllerContainer.Instance().PriceController.GetAutoLayoutPageCount(
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList.ProductData,
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo.PageNumber);

                return pageCount;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// Records auto-layout information for the images across the auto-layout page count, and
        /// throws if the photo book controller reports failure.
        /// </summary>
        protected void SetAutoLayoutInfo()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                //画像がない場合
                if (_imageList.Count == 0)
                {
                    // With no images, no layout info is set and no error is raised; the preview is
                    // still built afterwards.
                    return;
                }

                //自動割り当てページ数
                int pageCount = GetPageCount(); ;
                if (ControllerContainer.Instance().PhotoBookController.SetAutoLayoutInfo(_imageList, pageCount) == false)
                {
                    throw new ServiceAppException(Errorlevel.NoticeToRoot, ErrorCode.YearAlbumCreateAutoLayoutPics_ErrorSetAutoLayoutInfo, "Failed to SetAutoLayoutInfo.");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// プレビュー用ビットマップ作成
        /// </summary>
        protected void PreparePreview()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // Order matters here: compose images are cleared first, then the spool folder is
                // recreated, and only then is the preview page written.
                PrepareComposeImageDir();
                PreparePreviewSpoolDir();
                OutputPreviewFirstMiddlePage();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// プレビューフォルダを準備します。
        /// </summary>
        private void PreparePreviewSpoolDir()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // Any existing spool folder is removed in full, so files from an earlier preview
                // cannot mix with the new one.
                bool isExist = Directory.Exists(_previewSpoolFolder);
                if (isExist == true)
                {
                    //あったら削除する

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, string.Format("_previewSpoolFolder({0}) is exists.", _previewSpoolFolder));
                    IOController.DeleteFolder(_previewSpoolFolder);
                }
                // The folder is created after any deletion, so it exists whether or not it was
                // there before.
                Directory.CreateDirectory(_previewSpoolFolder);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// Empties the compose image folder if it exists, keeping the folder itself and leaving it
        /// uncreated if it is missing.
        /// </summary>
        private void PrepareComposeImageDir()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                string composeImageFolderPath = ControllerContainer.Instance().PhotoBookController.ComposeImageFolderPath;
                bool isDirExist = Directory.Exists(composeImageFolderPath);
                if (isDirExist == true)
                {
                    //あったら削除する
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, string.Format("composeImageFolderPath({0}) is exists.", composeImageFolderPath));
                    // Only files are deleted here, unlike the spool folder, which is removed and
                    // recreated.
                    IOController.DeleteAllFilesInFolder(composeImageFolderPath);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }

        /// <summary>
        /// プレビュー画像を出力します。
        /// </summary>
        private void OutputPreviewFirstMiddlePage()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.EnterCs);
            try
            {
                // First throws InvalidOperationException when the book has no page of type Middle,
                // so the preview needs at least one middle page.
                Page page = _photobook.PageBase.First(p => (p.Type == PageType.Middle));
                OutputPreviewPage(page);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.LeaveCs);
            }
        }
    }
}
