/*
 * Checks a proposed photo count against the page-count limits from PriceController and the current
 * order's page number, then adjusts that page number to fit. PageCountLowerCheck and
 * PageCountUpperCheck compare the count with the minimum or maximum image totals for the whole
 * book and for the current page count. They show popup I001 through ShowInformationDialog and turn
 * the user's answer into a PageCountCheckResultValue. CheckImageCount reduces the upper check to a
 * yes/no answer and clears the caller's per-page flag once a page change is accepted.
 * UpdatePageCount then writes the new page number into the OrderInfo shared through ServiceData.
 * Every dialog is owned by the parent form of the screen passed to the constructor.
 */
using System;

using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;

namespace YearAlbum.Controller
{
    /// <summary>
    /// サムネイル選択時の写真数チェックコントローラー
    /// </summary>
    public class ThumbnailSelectorCheckController
    {
        #region enum PageCountCheckResultValue
        /// <summary>
        /// ページチェック結果種別
        /// </summary>
        public enum PageCountCheckResultValue
        {
            /// <summary>
            /// 通常状態
            /// </summary>
            NormalValue,
            /// <summary>
            /// ページ数変更キャンセル
            /// </summary>
            PageChangeCancel,
            /// <summary>
            /// ページ変更による、写真追加可能
            /// </summary>
            DoPageChange,
            /// <summary>
            /// ページ変更不可、写真数超過
            /// </summary>
            PageRangeOver
        }
        #endregion

        #region private fields
        /// <summary>
        /// Screen whose ParentForm owns the popups opened here; it has no other use in this class.
        /// </summary>
        private ServiceApp.Common.Screen.ServiceScreenBase _currentScreen;
        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailSelectorCheckController(ServiceApp.Common.Screen.ServiceScreenBase screen)
        {
            _currentScreen = screen;
        }
        #endregion

        #region PageCountLowerCheck
        /// <summary>
        /// 指定された写真数がページ数の下限に必要な写真数以上であるか
        /// </summary>
        /// <param name="imageCount">チェック対象写真数</param>
        /// <returns>チェック結果種別</returns>
        public PageCountCheckResultValue PageCountLowerCheck(int imageCount)
        {
            // The book-wide lower bound is the image total needed for the smallest allowed page
            // count, so a count under it cannot fit any page count.
            int minPageCount = ControllerContainer.Instance().PriceController.GetMinPageCount();
            int imageCountMinTotal = ControllerContainer.Instance().PriceController.GetMinImageCountTotalByPageCount(minPageCount);

            //写真数が全体の最小値未満のとき
            if (imageCount < imageCountMinTotal)
            {
                //写真が足りないよ！
                ShowInformationDialog(YearAlbum.View.PopupI001.InformationType.Info001);
                // Info001 gets only an OK button, so the dialog's answer is ignored and the result
                // is PageRangeOver either way.
                return PageCountCheckResultValue.PageRangeOver;
            }

            OrderInfo orderInfo = Model.ServiceData.GetInstance().CommonData.OrderInfo;
            // Second bound: the images needed for the page count currently set on the order.
            int imageCountMinPage = ControllerContainer.Instance().PriceController.GetMinImageCountTotalByPageCount(orderInfo.PageNumber);

            ProductData productData = Model.ServiceData.GetInstance().CommonData.TemplateList.ProductData;
            if (productData.IsMultiImageLayout == false && productData.IsCalendar == false)
            {
                // Products that are neither multi-image nor calendar take one image per page, so
                // the minimum equals the page count; for example, a 20-page order needs 20 images,
                // and 15 images leads to the question below.
                imageCountMinPage = orderInfo.PageNumber;
            }

            //現在の作業冊子の最小写真数未満の時は、変更確認
            if (imageCount < imageCountMinPage)
            {
                // Info009 has Yes/No buttons; Yes lets the caller change the page count, and No
                // cancels.
                if (ShowInformationDialog(YearAlbum.View.PopupI001.InformationType.Info009))
                {
                    return PageCountCheckResultValue.DoPageChange;
                }
                else
                {
                    return PageCountCheckResultValue.PageChangeCancel;
                }
            }

            // Reached only when the count meets both minimums.
            return PageCountCheckResultValue.NormalValue;
        }
        #endregion

        #region PageCountUpperCheck
        /// <summary>
        /// 指定された写真数がページ数の上限に収まるか
        /// </summary>
        /// <param name="imageCount">チェック対象写真数</param>
        /// <param name="doParBookMaxCheck">冊子全体の最大値チェックを行う</param>
        /// <param name="doCurrentPageMaxCheck">現在のページ数の最大値チェックを行う</param>
        /// <param name="showInformationDialog">ダイアログを表示する</param>
        /// <param name="canEqualsMaxCount">最大値と同数を許可する</param>
        /// <returns>チェック結果種別</returns>
        public PageCountCheckResultValue PageCountUpperCheck(int imageCount, bool doParBookMaxCheck, bool doCurrentPageMaxCheck,
                                                             bool showInformationDialog,bool canEqualsMaxCount)
        {
            int maxPageCount = ControllerContainer.Instance().PriceController.GetMaxPageCount();
            if (doParBookMaxCheck)
            {
                // With canEqualsMaxCount true, only a count above this total is rejected; with it
                // false, a count equal to the total is rejected too. For a total of 100 and a
                // count of 100, the first case passes and the second returns PageRangeOver.
                int imageCountMaxTotal = ControllerContainer.Instance().PriceController.GetMaxImageCountTotalByPageCount(maxPageCount);
                //写真数が全体の最大値を超えるとき
                if ((imageCount > imageCountMaxTotal && canEqualsMaxCount) || (imageCount >= imageCountMaxTotal && !canEqualsMaxCount))
                {
                    //写真が多すぎるよ！
                    if (showInformationDialog) ShowInformationDialog(YearAlbum.View.PopupI001.InformationType.Info008);
                    // Returned whether or not the dialog was shown.
                    return PageCountCheckResultValue.PageRangeOver;
                }
            }

            if (doCurrentPageMaxCheck)
            {
                OrderInfo orderInfo = Model.ServiceData.GetInstance().CommonData.OrderInfo;
                // When the order already has the largest page count, the per-page check is
                // skipped, and only the book-wide check above limits the count.
                if (orderInfo.PageNumber == maxPageCount)
                {
                    return PageCountCheckResultValue.NormalValue;
                }
                // This comparison is always strict; canEqualsMaxCount does not apply to the
                // per-page maximum.
                int imageCountMaxPage = ControllerContainer.Instance().PriceController.GetMaxImageCountTotalByPageCount(orderInfo.PageNumber);
                //現在のページ数の最大写真数より大きい時は、変更確認
                if (imageCount > imageCountMaxPage)
                {
                    //ページ数を変更しますか？
                    if (showInformationDialog)
                    {
                        // Info007 has Yes/No buttons; Yes allows a larger page count, and No
                        // cancels.
                        if (ShowInformationDialog(YearAlbum.View.PopupI001.InformationType.Info007))
                        {
                            return PageCountCheckResultValue.DoPageChange;
                        }
                        else
                        {
                            return PageCountCheckResultValue.PageChangeCancel;
                        }
                    }
                    else
                    {
                        // Without a dialog, the page change is treated as accepted.
                        return PageCountCheckResultValue.DoPageChange;
                    }
                }
            }

            return PageCountCheckResultValue.NormalValue;
        }
        #endregion

        #region PageCountUpperCheck
        /// <summary>
        /// 指定された写真数がページ数の上限に収まるか（ダイアログ表示あり）
        /// </summary>
        /// <param name="imageCount">チェック対象写真数</param>
        /// <param name="doParBookMaxCheck">冊子全体の最大値チェックを行う</param>
        /// <param name="doCurrentPageMaxCheck">現在のページ数の最大値チェックを行う</param>
        /// <param name="canEqualsMaxCount">最大値と同数を許可する</param>
        /// <returns>チェック結果種別</returns>
        public PageCountCheckResultValue PageCountUpperCheck(int imageCount, bool doParBookMaxCheck, bool doCurrentPageMaxCheck, bool canEqualsMaxCount)
        {
            // This overload always shows dialogs.
            bool showInfo = true;
            return PageCountUpperCheck(imageCount, doParBookMaxCheck, doCurrentPageMaxCheck, showInfo,canEqualsMaxCount);
        }
        #endregion

        #region ShowInformationDialog
        /// <summary>
        /// ダイアログを表示
        /// </summary>
        /// <param name="infoType">表示情報種別</param>
        /// <returns>True:Yes</returns>
        public bool ShowInformationDialog(YearAlbum.View.PopupI001.InformationType infoType)
        {
            // Opens popup I001 and expects its current screen to be a PopupI001, which is then set
            // up before showing.
            View.Popup popup = new YearAlbum.View.Popup("I001");
            YearAlbum.View.PopupI001 dialog = popup.CurrentScreen as YearAlbum.View.PopupI001;

            dialog.Information = infoType;
            // Only the two page-change questions, Info007 and Info009, get Yes/No; every other
            // type is a notice with an OK button.
            dialog.Button = infoType == YearAlbum.View.PopupI001.InformationType.Info007 || infoType == YearAlbum.View.PopupI001.InformationType.Info009 ?
                                     YearAlbum.View.PopupI001.ButtonType.YesNo : YearAlbum.View.PopupI001.ButtonType.OK;

            // Modal and owned by the constructor screen's parent form, so the call blocks until
            // the popup closes.
            System.Windows.Forms.DialogResult dr = popup.ShowDialog(_currentScreen.ParentForm);

            // OK also counts as true, so a real choice comes only from the Yes/No types; any other
            // result returns false.
            return dr == System.Windows.Forms.DialogResult.Yes || dr == System.Windows.Forms.DialogResult.OK;
        }
        #endregion


        /// <summary>
        /// イメージ数チェック
        /// </summary>
        /// <param name="imageCount">チェック対象写真数</param>
        /// <param name="doCurrentPageMaxCheck">現在のページ数の最大値チェックを行う（ページ変更時はfalseになる）</param>
        /// <param name="checkBookMaxImageCounts">冊子全体の最大値チェックを行う</param>
        /// <returns>True:写真追加可能</returns>
        public bool CheckImageCount(int imageCount, ref bool doCurrentPageMaxCheck, bool checkBookMaxImageCounts)
        {
            PageCountCheckResultValue prValue;

            if (Model.ServiceData.GetInstance().CommonData.TemplateList.ProductData.IsMultiImageLayout == false)
            {
                //マルチ写真レイアウトでなければ、作業中のページ数に対してマックス値をセットしているので、作業中ページのチェック不要
                prValue = this.PageCountUpperCheck(imageCount, checkBookMaxImageCounts, false ,true);
            }
            else
            {
                // Multi-image products follow the caller's flag. Both branches pass
                // canEqualsMaxCount true, so a count exactly at the maximum is allowed, and
                // dialogs are always shown.
                prValue = this.PageCountUpperCheck(imageCount, checkBookMaxImageCounts, doCurrentPageMaxCheck,true);
            }


            if (prValue == ThumbnailSelectorCheckController.PageCountCheckResultValue.NormalValue)
            {
                return true;
            }
            else if (prValue == ThumbnailSelectorCheckController.PageCountCheckResultValue.DoPageChange)
            {
                // Clearing the ref flag makes later calls that pass the same variable skip the
                // per-page check, so an accepted page change is not asked about again.
                doCurrentPageMaxCheck = false;
                return true;
            }
            else
            {
                // PageChangeCancel and PageRangeOver both mean the photos cannot be added.
                return false;
            }
        }

        /// <summary>
        /// ページ数更新
        /// </summary>
        /// <param name="imageCount">写真数</param>
        /// <param name="changeLower">ページ数を減らすことを許可する</param>
        public void UpdatePageCount(int imageCount, bool changeLower)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStartLog);

            try
            {
                Int32 minPageCount = ControllerContainer.Instance().PriceController.GetMinPageCount();
                Int32 maxPageCount = ControllerContainer.Instance().PriceController.GetMaxPageCount();

                ProductData objProductData = Model.ServiceData.GetInstance().CommonData.TemplateList.ProductData;
                OrderInfo orderInfo = Model.ServiceData.GetInstance().CommonData.OrderInfo;

                if (objProductData.IsMultiImageLayout == true)
                {
                    //写真数に応じたページ数を求める
                    Int32 pageCount = ControllerContainer.Instance().PriceController.GetPageCountByImageCount(imageCount);

                    //下限値チェック
                    if (pageCount < minPageCount)
                    {
                        // The computed page count is clamped into the allowed range; for example,
                        // with limits 10 to 50, a result of 6 becomes 10 and a result of 64
                        // becomes 50.
                        pageCount = minPageCount;
                    }
                    //上限値チェック
                    if (pageCount > maxPageCount)
                    {
                        pageCount = maxPageCount;
                    }

                    //値が変わらなければ中止
                    if (orderInfo.PageNumber == pageCount)
                    {
                        return;
                    }

                    //ページ数を減らさない時
                    if (changeLower == false)
                    {
                        //値が小さくなるなら中止
                        if (pageCount < orderInfo.PageNumber)
                        {
                            // With changeLower false, a multi-image order only grows; a smaller
                            // computed count leaves the page number as it is.
                            return;
                        }
                    }

                    // Writes directly into the shared OrderInfo, so other readers of ServiceData
                    // see the new page count.
                    orderInfo.PageNumber = pageCount;
                }
                else
                {
                    //写真数＝ページ数
                    Int32 pageCount = imageCount;

                    //上限値チェック
                    if (pageCount > maxPageCount)
                    {
                        // Single-image products use one page per image, capped at the maximum.
                        // changeLower is not checked in this branch, so the count can fall: 30
                        // pages and 24 images gives 24.
                        pageCount = maxPageCount;
                    }

                    //値が変わらなければ中止
                    if (orderInfo.PageNumber == pageCount)
                    {
                        // This equality test runs before the minimum is applied; with a minimum of
                        // 10, a current value of 10 and 4 images, the method still assigns 10.
                        return;
                    }

                    //下限値チェック
                    orderInfo.PageNumber = pageCount >= minPageCount ? pageCount : minPageCount;
                }
            }
            catch (ServiceApp.Common.Exception.ServiceAppException) { throw; }
            catch (Exception ex)
            {
                // A ServiceAppException passes through the catch above unchanged; any other
                // exception is wrapped as critical/unknown, keeping its message and the original
                // as the inner exception.
                throw new ServiceApp.Common.Exception.ServiceAppException(
                    ServiceApp.Common.Exception.Errorlevel.X_Critical,
                    ServiceApp.Common.Exception.ErrorCode.X_Unknown,
                    ex.Message,
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEndLog);
            }
        }
    }
}
