/*
 * Supplies the work for ThreadControllerBase through DoProcess: evaluate every available image,
 * then report whether an album layout is possible as a CheckLayoutThreadCompleteEventArgs. The
 * constructor takes the available images from the shared service data and sorts them by upload
 * order before any processing. DoProcess stops early on an empty list or a failed evaluation.
 * Otherwise it initializes the person summary unless the album is being restarted, then runs the
 * layout check. Both the evaluation and the layout check compute the auto-layout page count the
 * same way from the product data and the ordered page number.
 */
using System.Collections.Generic;

using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Helper;

namespace YearAlbum.Controller {

    public class ThreadEvaluateAllImageController : ThreadControllerBase<CheckLayoutThreadCompleteEventArgs> {

        /// <summary>
        /// Filled and sorted once in the constructor; DoProcess and its helpers only read it.
        /// </summary>
        private List<ImageData> _imageList;
        /// <summary>
        /// Set to false in the constructor and never changed here; passed to both
        /// ImageHelper.EvaluateImages and the layout check.
        /// </summary>
        private bool _isYaMode;

        public ThreadEvaluateAllImageController() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogStart);

            try {
                _imageList = YearAlbum.Model.ServiceData.GetInstance().CommonData.ImageDataList.GetAvailableImages();
                _isYaMode = false;

                // Sorting happens here, before DoProcess, so evaluation and the layout check see
                // the images in upload order.
                ControllerContainer.Instance().ImageController.SortImageData(_imageList, SortType.Uploaded);
            }
            finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }

        protected override CheckLayoutThreadCompleteEventArgs DoProcess() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogStart);

            try {
                // 画像が無い場合はエラー
                if (_imageList.Count == 0) {
                    // An empty list gives the same result as a failed evaluation, false with no
                    // exception, so these args alone cannot tell the two cases apart.
                    return new CheckLayoutThreadCompleteEventArgs((ServiceAppException)null, false);
                }

                bool result = EvaluateImages();
                if (!result) {
                    // A failed evaluation returns before the person summary is touched or the
                    // layout is checked.
                    return new CheckLayoutThreadCompleteEventArgs((ServiceAppException)null, false);
                }

                // Declared outside the block so it can be passed by ref; on a restart it is left
                // unassigned and never read.
                PersonSummary personSummary;
                {
                    // リスタート時には行わない
                    if (!CommonData.GetInstance().ScreenData.IsRestartAlbum) {
                        personSummary = CommonData.GetInstance().PersonSummary;
                        // Passed by ref, so InitializePersonSummary may replace the object; the
                        // local is not written back to CommonData in this method.
                        ControllerContainer.Instance().PersonController.InitializePersonSummary(ref personSummary, _imageList);
                    }
                }

                // レイアウト可否判定
                result = CheckLayoutPossibility();

                // The layout check's outcome becomes the completion flag; exceptions are not
                // caught here and leave DoProcess after the end log is written.
                return new CheckLayoutThreadCompleteEventArgs((ServiceAppException)null, result);
            }
            finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }

        private bool EvaluateImages() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogStart);

            try {
                var config = YearAlbum.Model.ServiceData.GetInstance().Config;
                var templateList = YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList;

                // ページ数
                int autoLayoutPageCount = ControllerContainer.Instance().PriceController.GetAutoLayoutPageCount(templateList.ProductData, YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo.PageNumber);

                var startYmd = CommonData.GetInstance().ScreenData.StartYMD;
                var endYmd = CommonData.GetInstance().ScreenData.EndYMD;
                // Whether the range from StartYMD to EndYMD counts as long term is handed to the
                // image evaluation along with the page count.
                var isLongTerm = PhotoBookController.IsLongTerm(startYmd, endYmd);
                // The page count is cast to uint for the helper, which returns whether evaluation
                // succeeded.
                var result = ImageHelper.EvaluateImages(_imageList, (uint)autoLayoutPageCount, _isYaMode, isLongTerm);
                return result;
            }
            finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }

        private bool CheckLayoutPossibility() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogStart);

            try {
                var templateList = YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList;

                // ページ数
                int autoLayoutPageCount = ControllerContainer.Instance().PriceController.GetAutoLayoutPageCount(templateList.ProductData, YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo.PageNumber);

                // Checks the sorted images against the current photo book, the selected template,
                // the page count and the order info.
                var result = ControllerContainer.Instance().PhotoBookController.CheckLayoutPossibility(
                    _imageList,
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook,
                    templateList.SelectedTemplate,
                    autoLayoutPageCount,
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo,
                    _isYaMode);
                return result;
            }
            finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }
    }
}
