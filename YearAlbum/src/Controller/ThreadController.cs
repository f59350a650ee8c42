/*
 * Runs a layout-feasibility check for a list of images and reports the outcome through completion
 * event arguments. ThreadCompleteEventArgs carries an exception, which is null when none is
 * recorded, and CheckLayoutThreadCompleteEventArgs adds a boolean result that defaults to false.
 * ThreadCheckLayoutController sorts the images by timestamp once, when it is constructed. Its
 * DoProcess override then reads the template list, order info and photo book from the shared
 * ServiceData instance. It asks PriceController for the auto-layout page count and passes
 * everything to PhotoBookController.CheckLayoutPossibility, returning that boolean wrapped in the
 * generic argument type its base class is parameterised with.
 */
using System;
using System.Collections.Generic;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using YearAlbum.Model;

namespace YearAlbum.Controller
{
    /// <summary>
    /// スレッド終了イベントArgsデフォルトクラス。
    /// </summary>
    public class ThreadCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// スレッド内で発生した例外。
        /// </summary>
        public ServiceAppException OccuredException { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThreadCompleteEventArgs()
        {
            //デフォルト状態では、Occuredは未設定
            this.OccuredException = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="occuredException">処理で発生した例外</param>
        public ThreadCompleteEventArgs(ServiceAppException occuredException)
        {
            // A null argument is allowed and means the process finished without a recorded
            // exception.
            this.OccuredException = occuredException;
        }
    }

    /// <summary>
    /// レイアウト可能チェックスレッド終了イベントArgsクラス。
    /// </summary>
    public class CheckLayoutThreadCompleteEventArgs : ThreadCompleteEventArgs
    {
        /// <summary>
        /// レイアウトが可能かどうか。レイアウトが不能の場合はFALSEとなる。
        /// </summary>
        public bool LayoutPossibility { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckLayoutThreadCompleteEventArgs()
            : base()
        {
            // A default-constructed argument reports the layout as not possible, so a consumer
            // that receives it without an explicit result treats the check as failed.
            this.LayoutPossibility = false;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="occuredException">処理で発生した例外</param>
        /// <param name="layoutPossibility">レイアウトが可能かどうか</param>
        public CheckLayoutThreadCompleteEventArgs(ServiceAppException occuredException, bool layoutPossibility)
            : base(occuredException)
        {
            // Both values are stored as given; a non-null exception and a true result can coexist,
            // since nothing here checks one against the other.
            this.LayoutPossibility = layoutPossibility;
        }
    }


    /// <summary>
    /// 0800:写真選択画面用のレイアウト可能チェックスレッドコントローラ。
    /// マルチスレッドによる処理を行う。
    /// </summary>
    public class ThreadCheckLayoutController : ThreadControllerBase<CheckLayoutThreadCompleteEventArgs>
    {
        /// <summary>画像データ</summary>
        private List<ImageData> _imageList;
        /// <summary>YAモードかどうか</summary>
        private bool _isYaMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="imageList">構成物中のフレームに使用されているユニーク画像配列</param>
        /// <param name="isYaMode">YAモードかどうか</param>
        public ThreadCheckLayoutController(List<ImageData> imageList, bool isYaMode)
        {
            // Start and End are logged around the constructor body; the finally block writes End
            // even if sorting throws.
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            try
            {
                this._imageList = imageList;
                this._isYaMode = isYaMode;

                ImageController imgCtrl = ControllerContainer.Instance().ImageController;
                // The sort's result is not assigned, so the timestamp order DoProcess later
                // depends on relies on SortImageData reordering the list it is given.
                imgCtrl.SortImageData(this._imageList, SortType.Timestamp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// レイアウトが可能かチェックを行う
        /// </summary>
        /// <returns>完了イベント時のパラメータ</returns>
        protected override CheckLayoutThreadCompleteEventArgs DoProcess()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            try
            {
                //スレッドで処理を行う
                TemplateList templateList = ServiceData.GetInstance().CommonData.TemplateList;

                PriceController priceController = ControllerContainer.Instance().PriceController;
                // The page count comes from the selected product data and the order's page number;
                // it bounds how many pages the layout check may fill.
                int autoLayoutPageCount = priceController.GetAutoLayoutPageCount(
                    templateList.ProductData, ServiceData.GetInstance().CommonData.OrderInfo.PageNumber);

                PhotoBookController photoBookController = ControllerContainer.Instance().PhotoBookController;

                // The YA-mode flag captured at construction is forwarded unchanged, so the same
                // image list can be checked under either mode.
                bool result = photoBookController.CheckLayoutPossibility(
                    this._imageList,
                    ServiceData.GetInstance().CommonData.PhotoBook,
                    templateList.SelectedTemplate,
                    autoLayoutPageCount,
                    ServiceData.GetInstance().CommonData.OrderInfo,
                    this._isYaMode);

                // The exception slot is always null here; any exception thrown above is not caught
                // and leaves DoProcess after the finally block logs End.
                return new CheckLayoutThreadCompleteEventArgs(null, result);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }
    }
}
