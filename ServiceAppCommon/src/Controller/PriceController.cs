/*
 * Works out photo-count limits, page counts and prices for a photo book by combining the category
 * settings held in _cfgCategory with product flags read from the shared CommonData singleton's
 * ProductData. Initialize must run first: until a category is set, every method that reads it
 * returns 0. Prices are built in layers: CalcTotalOrderPrice multiplies CalcTotalBookPrice, which
 * adds flat comment and stamp charges to CalcUnitPrice, which delegates to the virtual
 * CalcPagePrice. GetPageCountByImageCount scans page counts between the configured minimum and
 * maximum, using the per-page-count image totals to find one that fits. Each method logs entry and
 * exit at DEBUG level inside try/finally, so the leave message is written even when an exception
 * escapes.
 */
using System;
using System.Linq;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

using NorsaVex.Interfaces;
using NorsaVex.Log;

/// <summary>
/// PriceController は,カテゴリーと価格の対応を記した
/// カテゴリーマスタを保持します.
/// </summary>
namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// Holds no state besides the selected category; the product flags are re-read from the
    /// CommonData singleton on every call, so results follow whatever product is current at call
    /// time.
    /// </summary>
    public class PriceController
    {
        /// <summary>
        /// Stays null until Initialize runs; every reader treats null as "no configuration" and
        /// returns 0 rather than throwing.
        /// </summary>
        private ConfigCategory _cfgCategory = null;

        /// <summary>
        /// controllerの初期化を行います
        /// 継承先のcontrollerで拡張した場合は独自のControllerInitializeDataから初期化してください
        /// </summary>
        /// <param name="controllerInitializeData"></param>
        public virtual void Initialize(CommonData controllerInitializeData)
        {
            // Replaces any previously selected category; because every method reads this field on
            // each call, the new values take effect on the next call.
            _cfgCategory = controllerInitializeData.SelectedConfigCategory;
        }

        /// <summary>
        /// 自動組みページの最小枚数
        /// </summary>
        /// <returns></returns>
        private int MinImageCountPerPage()
        {
            // Used only by GetMinImageCountTotalByPageCount as the per-page minimum multiplier;
            // with no category the minimum total collapses to the single cover photo.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                if (_cfgCategory == null)
                {
                    return 0;
                }

                return _cfgCategory.MinAutoLayoutImageCountPerPage;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        //許容されている1ページごとの写真枚数の最大値.
        private int MaxAutoLayoutImageCountPerPage()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                if (_cfgCategory == null)
                {
                    return 0;
                }

                // Used only by GetMaxImageCountTotalByPageCount for every page count except the
                // configured maximum.
                return _cfgCategory.MaxAutoLayoutImageCountPerPage;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        
        //自動組みではない時に級1ページ毎のフォト最大数
        public int MaxImageCountPerPage()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                if (_cfgCategory == null)
                {
                    return 0;
                }

                // Applied in GetMaxImageCountTotalByPageCount only when the page count equals
                // PageNumMax; every other page count uses the auto-layout maximum.
                return _cfgCategory.MaxImageCountPerPage;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// ページ数から算出できる写真の最小枚数合計
        /// </summary>
        /// <param name="pageCount">ページ数</param>
        /// <returns>写真の最小枚数合計</returns>
        public int GetMinImageCountTotalByPageCount(int pageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                ProductData productData = CommonData.GetInstance().TemplateList.ProductData;
                // Without a multi-image layout, pageCount is ignored and the result is the
                // configured minimum page count.
                if (!productData.IsMultiImageLayout)
                {
                    if (!productData.IsCalendar)
                    {
                        return GetMinPageCount();
                    }

                    // Calendars subtract one from the minimum page count, e.g. PageNumMin 13 gives
                    // 12.
                    return GetMinPageCount() - 1;
                }
                
                // Converts pages into image-bearing units: title and colophon pages are removed,
                // then both-sided printing halves the count with integer division. Example: 24
                // pages with title and colophon, both sides: 24-2=22, 22/2=11; 23 pages would give
                // 21/2=10.
                int imageCount = pageCount;
                if (productData.HasTitlePage)
                {
                    imageCount--;
                }
                if (productData.HasColophonPage)
                {
                    imageCount--;
                }
                if (productData.PrintSide == PrintSide.Both)
                {
                    imageCount /= 2;
                }
                int minPhotoCount = 0;
                if (!productData.IsTreatFrontForMiddle)
                {
                    // Example: 11 units at a minimum of 2 per page gives 22, plus 1 for the cover,
                    // so 23.
                    minPhotoCount = imageCount * MinImageCountPerPage();
                    minPhotoCount++;// 表紙
                }
                else
                {
                    // グリーティングカードでは故意に先頭ページ（通常は表紙）を真ん中ページとして扱うのでルールをここだけ特殊にしている
                    minPhotoCount = (imageCount - 1) * MinImageCountPerPage();
                    minPhotoCount++;// 見開き表紙
                }
                return minPhotoCount;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// ページ数から算出できる写真の最大枚数合計
        /// </summary>
        /// <param name="pageCount">ページ数</param>
        /// <returns>写真の最大枚数合計</returns>
        public int GetMaxImageCountTotalByPageCount(int pageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                ProductData productData = CommonData.GetInstance().TemplateList.ProductData;
                if (!productData.IsMultiImageLayout)
                {
                    // Without a multi-image layout the maximum is the configured maximum page
                    // count, independent of pageCount.
                    return GetMaxPageCount();
                }

                int imageCount = pageCount;
                if (productData.HasTitlePage)
                {
                    imageCount--;
                }
                if (productData.HasColophonPage)
                {
                    imageCount--;
                }
                // Unlike the minimum calculation, the front unit is removed before halving here.
                if (productData.IsTreatFrontForMiddle)
                {
                    imageCount--;// 先頭ページ（通常は表紙）を真ん中ページとして扱う商品の場合は１ページ分写真の枚数が違うので先にデクリメントしておく
                }
                if (productData.PrintSide == PrintSide.Both)
                {
                    imageCount /= 2;
                }
                // Only the exact configured maximum page count uses the non-auto-layout per-page
                // limit. Example: PageNumMax 40 with pageCount 40 uses MaxImageCountPerPage;
                // pageCount 38 uses MaxAutoLayoutImageCountPerPage. With no category the per-page
                // value is 0, so the total is 0.
                var maxCount = (null != _cfgCategory && pageCount == _cfgCategory.PageNumMax) ? MaxImageCountPerPage() : MaxAutoLayoutImageCountPerPage();
                // No cover photo is added on top, unlike the minimum total. Example: 11 units at a
                // maximum of 4 gives 44.
                return imageCount * maxCount;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        
        /// <summary>
        /// ページ数から算出できる単価
        /// </summary>
        /// <param name="pageCount">ページ数</param>
        /// <returns>単価</returns>
        public virtual decimal CalcPagePrice(int pageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // No category means no price, so every total built on this method is 0 except the
                // comment and stamp charges, which are 0 as well.
                if (_cfgCategory == null)
                {
                    return 0;
                }

                ProductData productData = 
                    CommonData.GetInstance().TemplateList.ProductData;

                // Calendars cost the base price whatever their page count.
                if (productData.IsCalendar)
                {
                    return _cfgCategory.BasePrice;
                }

                int page = 0;

                // Only pages beyond BasePageNum are charged. Example: BasePageNum 20, pageCount
                // 26, both sides: 6/2=3, so BasePrice + 3*AddonCharge; 27 pages also give 7/2=3.
                // pageCount 18 gives -2, clamped to 0, so BasePrice alone.
                page = pageCount - _cfgCategory.BasePageNum;

                if (page > 0)
                {
                    if (productData.PrintSide == PrintSide.Both)
                    {
                        //カレンダー以外では片面.両面でのページ数の数え方が違うので,
                        //ページ数は2で割って求める
                        page /= 2;
                    }
                }
                else if (page < 0)
                {
                    page = 0;
                }

                return _cfgCategory.BasePrice + page * (_cfgCategory.AddonCharge);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// 入力されたイメージカウント数(画像の数)から算出できるページ数を取得します。
        /// 算出できない場合は、int.MaxValue、int.MinValueの２つに一致します。if(retVal == int.MaxValue)などで判定してください。
        /// </summary>
        /// <param name="imageCount"></param>
        /// <returns>該当ページ数</returns>
        public int GetPageCountByImageCount(int imageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // These bounds define the only range searched below; both come back as 0 when no
                // category is set.
                int pagenumMin = GetMinPageCount();   //ページ数最小値.
                int pagenumMax = GetMaxPageCount();     //ページ数最大値.

                //１ページもしくは表紙のみ、の時に画像数が足りていない場合
                if (imageCount < GetMinImageCountTotalByPageCount(pagenumMin))
                {
                    return int.MinValue; ;
                }

                //写真の枚数が、有り得ないレベルで増えている場合
                if (imageCount > GetMaxImageCountTotalByPageCount(pagenumMax))
                {
                    return int.MaxValue;
                }

                //たとえ冊数が0だとしても、　写真の数が足りているのにゼロを返すことはない。
                ProductData productData =
                        CommonData.GetInstance().TemplateList.ProductData;

                //自動組にページによる範囲外は無い。
                if (!productData.IsMultiImageLayout)
                {
                    // Without a multi-image layout, each image maps to one page, so the image
                    // count itself is returned as the page count.
                    return imageCount;
                }

                //ページ数を変えながら、含まれいている写真の数　->　写真の数が足りるであろう、ページ数を探す。
                for ( int pageCount = pagenumMin; pageCount <= pagenumMax; pageCount++)
                {
                    //現在のページ数で、今回の写真の数が入るなら
                    if ((GetMinImageCountTotalByPageCount(pageCount) <= imageCount)
                        && (imageCount <= GetMaxImageCountTotalByPageCount(pageCount)))
                    {
                        //その時のページを戻して終了
                        return pageCount;
                    }

                }

                // ここに来ることはあってはならない
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, string.Format("cannot find fitable page.imageCount={0}", imageCount));
            }
            catch (ServiceAppException)
            {
                // Rethrows with the original stack trace; other exception types also propagate,
                // since this catch matches only ServiceAppException.
                throw;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// 総ページ数を取得します
        /// </summary>
      
        public int GetPageCountByPhotoBook(PhotoBook book)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                ProductData productData = CommonData.GetInstance().TemplateList.ProductData;

                // An empty or missing page list returns 0 before title or colophon pages are
                // added.
                if (book.PageBase == null || book.PageBase.Count == 0)
                {
                    return 0;
                }

                // Only Middle pages are counted here; front, back and colophon entries are
                // accounted for by the product flags below.
                int pageCount = book.PageBase.Count(page => page.Type == PageType.Middle);

                // 先頭ページ（通常は表紙）を真ん中ページとして扱う商品の場合はページ数に足しておく
                // ProductDataの値をそのまま使用しないのは見開きカレンダーの場合TypeFront、TypeBack、TypeColophonが付いていないため。
                if (productData.IsTreatFrontForMiddle)
                {
                    // One is added only if a Front page is actually present in the list.
                    if (book.PageBase.Any(page => page.Type == PageType.Front))
                    {
                        ++pageCount;
                    }
                }

                if (productData.PrintSide == PrintSide.Both)
                {
                    // Doubling happens after the front adjustment and before the title and
                    // colophon pages, which count singly. Example: 10 middle pages plus a front
                    // page, both sides, title and colophon: (10+1)*2+1+1 = 24.
                    pageCount *= 2;
                }
                
                if (productData.HasTitlePage)
                {
                    pageCount++;
                }

                if (productData.HasColophonPage)
                {
                    pageCount++;
                }

                return pageCount;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックの最小ページ数を取得します
        /// </summary>
        /// <returns></returns>
        public int GetMinPageCount()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                if (_cfgCategory == null)
                {
                    return 0;
                }
                
                // PageNumMin is the lower bound for the search in GetPageCountByImageCount and the
                // minimum returned for non-multi-image layouts.
                return _cfgCategory != null ? _cfgCategory.PageNumMin : 0;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックの最大ページ数を取得します
        /// </summary>
        /// <returns></returns>
        public int GetMaxPageCount()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // PageNumMax is the upper bound for the search in GetPageCountByImageCount and the
                // page count that switches the maximum image total to MaxImageCountPerPage.
                return _cfgCategory != null ? _cfgCategory.PageNumMax : 0;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        
        /// <summary>
        /// フォトブックのコメント加算価格を取得します
        /// </summary>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <returns></returns>
        public decimal CalcCommentCharge(PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                decimal charge = 0;
                // The charge is flat: one non-empty comment or many add CommentCharge exactly
                // once; zero comments add nothing.
                int commentNum = GetCommentNum(pages);
                
                if (commentNum > 0)
                {
                    if (_cfgCategory != null)
                    {
                        charge = _cfgCategory.CommentCharge;
                    }
                }

                return charge;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックのスタンプ加算価格を取得します
        /// </summary>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <returns></returns>
        public decimal CalcStampCharge(PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                decimal charge = 0;
                // Default stamp frames are excluded, so a book containing only default stamps
                // incurs no stamp charge; otherwise StampCharge is added once, however many stamps
                // there are.
                int stampNum = GetStampNumWithoutDefaultStamp(pages);

                if (stampNum > 0)
                {
                    if (_cfgCategory != null)
                    {
                        charge = _cfgCategory.StampCharge;
                    }
                }

                return charge;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックのページ中のコメントの合計枚数を取得します
        /// </summary>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <returns></returns>
        public int GetCommentNum(PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                int commentNum = 0;
                // Counts text frames of comment type whose text is non-empty; blank comment frames
                // do not count toward the charge.
                pages.ForEach(page => commentNum += page.FrameList.Count(frame => (frame.Type == FrameType.Text && frame.TextData.Type == TextType.Comment && !string.IsNullOrEmpty(frame.TextData.EditData.Text))));

                return commentNum;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        /// <summary>
        /// フォトブックのページ中のスタンプの合計枚数を取得します
        /// </summary>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <returns></returns>
        public int GetStampNum(PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                int stampNum = 0;

                // Counts every stamp frame with stamp data, default ones included; the stamp
                // charge uses GetStampNumWithoutDefaultStamp instead.
                pages.ForEach(page => stampNum += page.FrameList.Count(frame => (frame.Type == FrameType.Stamp && frame.StampData != null)));

                return stampNum;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックのページ中のスタンプの合計枚数を取得します
        /// デフォルトスタンプ以外
        /// </summary>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <returns></returns>
        public int GetStampNumWithoutDefaultStamp(PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                int stampNum = 0;

                // Same count as GetStampNum but skipping frames marked as default stamps.
                pages.ForEach(page => stampNum += page.FrameList.Count(frame => (frame.Type == FrameType.Stamp && frame.StampData != null && frame.IsDefaultStampFrame == false)));
                
                return stampNum;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックの単価を取得します
        /// </summary>
        /// <param name="pageCount">フォトブックのページ数</param>
        /// <param name="cover">フォトブックの表紙デザインパターン情報</param>
        /// <returns></returns>
        public decimal CalcUnitPrice(int pageCount, CoverDesign cover)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // The cover argument does not affect the price; this overload gives the same
                // result as CalcUnitPrice(pageCount).
                return CalcUnitPrice(pageCount);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        
        public decimal CalcUnitPrice(int pageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // CalcPagePrice is virtual, so a subclass override changes the unit price and
                // every total built on it.
                decimal unitPrice = CalcPagePrice(pageCount);
                return unitPrice;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// フォトブックの総額を取得します
        /// </summary>
        /// <param name="pageCount">フォトブックのページ数</param>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <returns></returns>
        public decimal CalcTotalBookPrice(int pageCount, PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);
                
                decimal unitPrice = CalcUnitPrice(pageCount);
                decimal commentCharge = CalcCommentCharge(pages);
                decimal stampCharge = CalcStampCharge(pages);
                
                // Example: unit price 1500, comment charge 100, stamp charge 0 gives 1600 per
                // book.
                return unitPrice + commentCharge + stampCharge;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        
        /// <summary>
        /// フォトブックの総額を取得します
        /// </summary>
        /// <param name="pageCount">フォトブックのページ数</param>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <param name="cover">フォトブックの表紙デザインパターン情報</param>
        /// <returns></returns>
        public decimal CalcTotalBookPrice(int pageCount, PageList<Page> pages, CoverDesign cover)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // The cover argument is ignored; the total is the same as the two-argument
                // overload.
                return CalcTotalBookPrice(pageCount, pages);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
        
        /// <summary>
        /// フォトブックの合計金額を取得します
        /// </summary>
        /// <param name="printCount">刷部数</param>
        /// <param name="pageCount">フォトブックのページ数</param>
        /// <param name="pages">フォトブックのページリスト</param>
        /// <param name="cover">フォトブックの表紙デザインパターン情報</param>
        /// <returns></returns>
        public decimal CalcTotalOrderPrice(int printCount, int pageCount, PageList<Page> pages, CoverDesign cover)
        {
            // カバーデザインパターンは廃止された。この関数は廃止されないので残しておく。
            return CalcTotalOrderPrice(printCount, pageCount, pages);
        }

        public decimal CalcTotalOrderPrice(int printCount, int pageCount, PageList<Page> pages)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                decimal totalOrderPrice = 0;
                // Example: a book total of 1600 with printCount 3 gives 4800; printCount 0 gives
                // 0.
                totalOrderPrice = CalcTotalBookPrice(pageCount, pages) * printCount;
                return totalOrderPrice;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }

        /// <summary>
        /// 自動組みページ数(見開きは２ページ分)を取得します
        /// </summary>
        /// <param name="productData">商品情報</param>
        /// <param name="selectCount">自動組みページ数</param>
        /// <returns></returns>
        public int GetAutoLayoutPageCount(ProductData productData, int selectCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_ENTER);

                // Takes the product data as a parameter instead of reading the singleton. Example:
                // selectCount 24 with title and colophon, both sides, front treated as middle:
                // 24-2=22, 22/2=11, 11-1=10.
                int alPageCount = selectCount;
                if (productData.HasTitlePage)
                {
                    alPageCount--;
                }

                if (productData.HasColophonPage)
                {
                    alPageCount--;
                }

                if (productData.PrintSide == PrintSide.Both)
                {
                    alPageCount /= 2;
                }

                // 先頭ページ（通常は表紙）を真ん中ページとして扱う商品の場合はページ数から１ページ削る（枚数加算されないため）
                if (productData.IsTreatFrontForMiddle)
                {
                    // The front unit is removed after halving, matching the order used in
                    // GetMinImageCountTotalByPageCount.
                    --alPageCount;
                }

                return alPageCount;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MN_LEAVE);
            }
        }
    }
}
