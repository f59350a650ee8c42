/*
 * Supports photo book layout: it counts landscape and portrait images and filled-in text frames on
 * a page, deletes pages, counts the images used in a book, and moves a front image to the head of
 * an image list. It also works out which page design applies to a page. For repeating middle
 * designs, GetPageDesign calls GetMiddlePageDesignOrder, which hands calendars to
 * GetMiddlePageDesignOrder4Calendar to pick a spread variant by month.
 * DeleteBackGroundPreviewImage(Design) runs the PageDesign overload over each page design, and
 * that overload recurses into repeat children. AddImageFrameList moves images from old frames onto
 * a new frame list, matching orientation where it can. Most methods log entry and return, pass
 * ServiceAppException through, and wrap any other exception as a Fatal System ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Utility;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using NorsaVex.Control;
using PageType = ServiceApp.Common.Data.PageType;

namespace ServiceApp.Common.Controller
{
    public partial class PhotoBookController
    {
        #region Method
        /// <summary>
        /// 指定したページに配置されている画像の内、横・縦ともに配置している数を求める
        /// </summary>
        /// <param name="page">検査対象のページ</param>
        /// <param name="horizonNum">横を優先とした画像の数</param>
        /// <param name="verticalNum">縦を優先とした画像の数</param>
        /// <returns>成功の可否</returns>
        public bool CountImageDirection(Page page, ref int horizonNum, ref int verticalNum)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);

            try
            {
                // Both outputs are zeroed before any early return, so a caller that gets false
                // still sees 0/0 rather than earlier values.
                horizonNum = 0;
                verticalNum = 0;

                if (page == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Data, "page is null.");
                    return false;
                }

                List<Frame> frameList = page.FrameList;

                // An empty frame list counts as failure (false), not as a success with zero
                // counts.
                if (frameList == null || frameList.Count == 0)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Data, "FrameList is null/FrameList.Count is zero.");
                    return false;
                }

                for (int i = 0; i < frameList.Count; i++)
                {
                   // Only image frames take part; text frames and other frame types add to neither
                   // count.
                   if (frameList[i].Type == FrameType.Image)
                    {
                        ImageData imageData = frameList[i].ImageData;

                        // Frames with no image data, or flagged as broken or as having no image,
                        // are left out of both counts.
                        if (imageData != null && !imageData.BrokenImage && !imageData.NoImage)
                        {
                            int width;
                            int height;
                            // Non-square frames take their size from FrameRect; frames flagged
                            // IsSquareFrame take it from the image's LatestFrameSize instead.
                            if(!frameList[i].IsSquareFrame){
                                width = frameList[i].FrameRect.Width;
                                height = frameList[i].FrameRect.Height;
                            }else{
                                width = imageData.LatestFrameSize.Width;
                                height = imageData.LatestFrameSize.Height;
                            }

                            // Ties go to landscape: a 300x300 size adds to horizonNum, while
                            // 200x300 adds to verticalNum.
                            if (width >= height)
                            {
                                // 写真は横向き
                                horizonNum += 1;
                            }
                            else
                            {
                                // 写真は縦向き
                                verticalNum += 1;
                            }
                        }
                    }
                }

                return true;
            }
            catch (ServiceAppException)
            {
                // The original ServiceAppException is rethrown unchanged, so its level and code
                // reach the caller.
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                // Any other exception is logged and wrapped as Fatal/System, keeping the original
                // as the inner exception.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        /// <summary>
        /// 指定したページに入力されている文字テキスト数を求める
        /// </summary>
        /// <param name="page">検査対象のページ</param>
        /// <param name="type">入力されているかを数えるテキスト要素の種類</param>
        /// <returns>見つけた入力されているテキスト数</returns>
        public int CountEnteredText(Page page, TextType type)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);

            try
            {
                // -1 is the error result, so callers can tell a failed check apart from a page
                // with zero entered texts.
                if (page == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "page is null.");
                    return -1;
                }

                if (page.FrameList == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "page.FrameList is null.");
                    return -1;
                }

                // This switch only logs the target and screens the type; any TextType other than
                // these four returns -1 before counting.
                switch (type)
                {
                    case TextType.Title:
                        LogWriterCS.Instance.WriteLog(LogLevel.Data, "target type is Title");
                        break;
                    case TextType.SubTitle:
                        LogWriterCS.Instance.WriteLog(LogLevel.Data, "target type is SubTitle");
                        break;
                    case TextType.Comment:
                        LogWriterCS.Instance.WriteLog(LogLevel.Data, "target type is Comment.");
                        break;
                    case TextType.Spine:
                        LogWriterCS.Instance.WriteLog(LogLevel.Data, "target type is SpineTitle.");
                        break;
                    default:
                        LogWriterCS.Instance.WriteLog(LogLevel.Data, "Not suported type.");
                        return -1;
                }

                int enteredCount = 0;

                // Selects only text frames whose text element type matches the requested type, in
                // frame-list order.
                List<Frame> textFrameList =
                    page.FrameList
                    .Where(x => x.Type == FrameType.Text && x.TextData.Type == type).
                    ToList();

                if (textFrameList == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Data, "target text frames are not found.");
                    return 0;
                }

                foreach (Frame tgtFrame in textFrameList)
                {
                    if (tgtFrame.TextData == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, "Frame.TextData is null.");
                        continue;
                    }

                    if (tgtFrame.TextData.EditData == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, "Frame.TextData.EditData is null.");
                        continue;
                    }

                    // Null or empty text is not counted, but whitespace-only text is, because
                    // string.IsNullOrEmpty does not trim.
                    if (string.IsNullOrEmpty(tgtFrame.TextData.EditData.Text))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Data, "null/empty.");
                        continue;
                    }

                    enteredCount++;
                    // The entered text itself is written to the Data log for each counted frame.
                    LogWriterCS.Instance.WriteLog(LogLevel.Data, string.Format("entering text. [text: {0}]", tgtFrame.TextData.EditData.Text));
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Data, string.Format("entering text. [count: {0}]", enteredCount));

                return enteredCount;
            }
            catch (ServiceAppException e)
            {
                // Unlike the other methods here, an incoming ServiceAppException is also rewrapped
                // as Fatal/System with a generic message.
                string msg = "Failed to check text.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, e);
            }
            catch (System.Exception e)
            {
                string msg = "Failed to check text.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        /// <summary>
        /// フォトブックが保持している全ページを削除する。
        /// </summary>
        /// <param name="photobook">対象となるフォトブックのインスタンス</param>
        /// <returns>成功・失敗</returns>
        public bool DeleteAllPage(PhotoBook photobook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);

            try
            {
                if (photobook == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "Argument is null");
                    return false;
                }

                // One failed page makes the result false but does not stop the loop; the remaining
                // pages are still tried.
                bool isSuccess = true;

                // Count is read again on every pass because a successful DeletePage shrinks
                // PageBase (per the comment below). Stepping the index back after a success
                // examines the page that slid into the freed slot. Example: pages A, B, C where B
                // fails. A is deleted (index back to 0), B fails (index moves to 1), C is deleted
                // (index stays 1), and the loop ends with only B left, returning false.
                for (int index = 0; index < photobook.PageBase.Count; index++ )
                {
                    if (DeletePage(photobook, photobook.PageBase[index]) == false)
                    {
                        //失敗したページは残しておき、残りのページを削除する
                        isSuccess = false;
                    }
                    else
                    {
                        //削除に成功したら、詰められた分インデックスを戻す
                        index--;
                    }
                }

                return isSuccess;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to delete page.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        /// <summary>
        /// Counts frames whose ImageData has a non-empty OriginalFilePath, across all pages except
        /// Colophon, Front and Title. Each frame is counted on its own, so two frames showing the
        /// same file add 2.
        /// </summary>
        public int GetTotalUsedImageCount(PhotoBook photobook)
        {
            List<Page> pages = photobook.PageBase;

            int cnt = 0;

            foreach (var item in pages)
            {
                // Colophon, Front and Title pages are skipped, so their images never add to the
                // total.
                if (item.Type == PageType.Colophon ||
                    item.Type == PageType.Front ||
                    item.Type == PageType.Title)
                    continue;

                foreach (var frame in item.FrameList)
                {
                    if(frame.ImageData != null &&
                       !string.IsNullOrEmpty(frame.ImageData.OriginalFilePath))
                       
                    {
                        cnt++;
                    }

                }
            }

            return cnt;
        }

        /// <summary>
        /// フォトブック作成に必要な構成要素を初期化する
        /// </summary>
        /// <param name="commonData">フォトブック作成管理クラス</param>
        public void Initialize(CommonData commonData)
        {
            // Copies configuration into instance fields: install and preview spool paths and
            // preview and interpolation modes from Config, then spine widths, frame background and
            // border colours, font name and size, and the template list from commonData.
            _iBaseInstallPath = commonData.Config.InstallPath;
            _previewSpoolPath = commonData.Config.PreviewSpoolPath;
            _previewMode = commonData.Config.PreviewMode;
            _interpolationMode = commonData.Config.InterpolationMode;

            _spineWidthList = commonData.SelectedConfigCategory.SpineWidth;
            _backGroundColor = commonData.FrameBackgroundColor;
            _borderColor = commonData.FrameBorderColor;
            _fontName = commonData.FrameFontName;
            _fontSize = commonData.FrameFontSize;
            _templateList = commonData.TemplateList;
        }

        /// <summary>
        /// 先頭の（フロント用）対象画像を画像リストの先頭に設定する
        /// </summary>
        /// <param name="imageList">画像リスト</param>
        /// <param name="selectFrontImage">ユーザが指定した画像（フロントページ用）</param>
        /// <param name="duplicate">先頭のフロント画像を重複して利用するかどうか</param>
        private void SetFrontImageToList(List<ImageData> imageList, ImageData selectFrontImage, bool duplicate, bool relayout)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);

                // minImagePageCount is the image total that PriceController gives for the minimum
                // page count; it and maxPageCnt decide whether an auto-picked front image is
                // duplicated.
                int minPageCnt = ControllerContainer.Instance().PriceController.GetMinPageCount();
                int minImagePageCount = ControllerContainer.Instance().PriceController.GetMinImageCountTotalByPageCount(minPageCnt);
                int maxPageCnt = ControllerContainer.Instance().PriceController.GetMaxPageCount();
                bool bDupli = false; // フロント画像を重複利用するかどうか

                ImageData frontImage = null;

                // With a user-chosen image, the caller's duplicate flag decides whether the image
                // also stays at its old position.
                if (selectFrontImage != null)
                {
                    // ユーザ指定画像の場合、そのまま先頭に設定する
                    frontImage = selectFrontImage;
                    bDupli = duplicate;
                }
                else
                {
                    // 自動選択画像の場合、最もおすすめ画像を使用する
                    frontImage = ControllerContainer.Instance().ImageController.MostRecommendedImage(imageList);

                    ProductData product = CommonData.GetInstance().TemplateList.ProductData;
                    // Calendars duplicate only when the image count equals minImagePageCount and
                    // differs from maxPageCnt. Other products duplicate only when the list holds
                    // exactly one image and maxPageCnt is not 1. Example: one image, maxPageCnt 24
                    // gives bDupli true, and the list becomes [img, img].
                    if (product.IsCalendar)
                    {
                        if (imageList.Count == minImagePageCount && imageList.Count != maxPageCnt)
                        {
                            bDupli = true;
                        }
                    }
                    else if (imageList.Count == 1 && imageList.Count != maxPageCnt)
                    {
                        bDupli = true;
                    }
                }

                // Without duplication, Remove takes out the first occurrence, so the image moves
                // to the front instead of being copied. If the image was not in the list, Remove
                // changes nothing and the list grows by one.
                if (bDupli == false)
                {
                    // 重複で追加しない場合、画像リストから対象画像を削除する
                    imageList.Remove(frontImage);
                }

                // リストの先頭に設定する
                imageList.Insert(0, frontImage);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        /// <summary>
        /// 中ページの見開き種類番号を返す
        /// </summary>
        /// <param name="photoBook">フォトブック</param>
        /// <param name="page">ページ</param>
        /// <param name="pageDesign">ページ設計</param>
        /// <returns>見開き種類番号</returns>
        public int GetMiddlePageDesignOrder(PhotoBook photoBook, Page page, PageDesign pageDesign)
        {
            // 0 is returned on early exit; the non-calendar formula below never yields 0, since
            // its results start at 1.
            int order = 0;
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);

                // 中ページリストを取得する
                List<Page> middlePageList = photoBook.PageBase.Where(x => x.Type == PageType.Middle).ToList();
                if (middlePageList == null)
                {
                    return order;
                }
                // A design with no repeat list gives order 0.
                if (pageDesign.RepeatPageDesignList == null)
                {
                    return order;
                }

                // 対象ページが中ページリスト中の何番目に位置しているかを求める
                int index = 0;
                // Pages are matched by PageInstanceId; if the page is not found, index stays 0 and
                // it is treated as the first middle page.
                for (int i = 0; i <= middlePageList.Count - 1; i++)
                {
                    if (middlePageList[i].PageInstanceId == page.PageInstanceId)
                    {
                        index = i;
                        break;
                    }
                }

                // Calendars use month-based offsets; other products cycle through the repeat
                // designs. Example: index 6 with 4 repeat designs gives 6 % 4 + 1 = 3.
                if (CommonData.GetInstance().TemplateList.ProductData.IsCalendar)
                {
                    int offset = GetMiddlePageDesignOrder4Calendar(pageDesign, index);
                    order = offset;

                }
                else
                {
                    // 見開きページ番号　＝　（対象の中ページリスト中の位置 % 見開きページ設計数） ＋ １
                    order = index % pageDesign.RepeatPageDesignList.Count + 1;
                }
                return order;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to calc PageDesign index.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        /// <summary>
        /// 見開きを月数と開始月によって変える処理。
        /// </summary>
        /// <param name="pageDesign">ページ設計</param>
        /// <param name="pageIndex">中ページリスト中の位置</param>
        /// <returns>見開き種類番号</returns>
        public int GetMiddlePageDesignOrder4Calendar(PageDesign pageDesign, int pageIndex)
        {
            int offset;
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);
                
                offset = 0;
                // maxOrder is the largest Order value among the repeat designs, and it decides how
                // many variants the month cycle runs over.
                int maxOrder = 0;
                foreach (var item in pageDesign.RepeatPageDesignList)
                {
                    if (maxOrder < item.Order) maxOrder = item.Order; 
                }
                
                // Only 1, 6 or 12 variants are accepted; any other maximum throws a Template
                // error.
                switch (maxOrder)
                {
                    case 1:
                    case 6:
                    case 12:
                        // A single variant always gives order 1, whatever the month.
                        if(maxOrder == 1) return 1;
                        int calType = CommonData.GetInstance().TemplateList.SelectedTemplate.CalnedarMonthType;
                        // StartDate is nullable; if it has no value, .Value throws
                        // InvalidOperationException, which is wrapped below as Fatal/System.
                        int calStartMonth  = CommonData.GetInstance().ScreenData.StartDate.Value.Month;
                        int offsetOrder = 0;
                        switch (calType)
                        {
                            // Month type 1 uses one spread per month: (start month − 1 +
                            // pageIndex) mod maxOrder, plus 1. Example: start month 4, pageIndex
                            // 2, maxOrder 12 gives (3 + 2) % 12 + 1 = 6; with maxOrder 6,
                            // pageIndex 4 gives (3 + 4) % 6 + 1 = 2.
                            case 1:
                                int tmpOffsetOrder = calStartMonth - 1;
                                tmpOffsetOrder += pageIndex;

                                offsetOrder = (tmpOffsetOrder % maxOrder) + 1;
                                break;
                            
                            // Month type 2 uses two months per spread. An odd start month m gives
                            // offset (m − 1) / 2, so 5 gives 2. An even m gives (m / 2) % 6, so 4
                            // gives 2 and 12 gives 0. The order is then (pageIndex + offset) % 6 +
                            // 1. Example: start month 5, pageIndex 3 gives (3 + 2) % 6 + 1 = 6.
                            case 2:
                                //開始月から見開きのオフセットを求める
                                if (calStartMonth % 2 != 0)
                                {
                                    // 奇数月
                                    offset = (calStartMonth - 1)/ 2;
                                }
                                else
                                {
                                    // 偶数月
                                    offset = (calStartMonth / 2) % 6;
                                }

                                // ページ位置とオフセットから見開き種類番号を求める
                                offsetOrder = (pageIndex + offset) % 6 + 1;

                                // 12種類の見開きで開始月が偶数月の場合、後半の見開き種類番号（＋６）を使用する
                                if (maxOrder == MONTH_PER_YEAR && calStartMonth % 2 == 0 )
                                {
                                    // This moves even-start results into the upper half, 7 to 12.
                                    // Example: start month 4, pageIndex 0 gives offset 2, then (0
                                    // + 2) % 6 + 1 = 3, then 3 + 6 = 9.
                                    offsetOrder = offsetOrder + 6;
                                }
                                break;
                            default:
                                // Any month type other than 1 or 2 is a template error.
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, string.Format("Invalid calendar month type [{0}]", calType));
                        }

                        return offsetOrder;

                    default :
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, string.Format("Invalid max order {0}. (valid max order is 1/6/12 only)", maxOrder));
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                // Other failures are wrapped too, including a null RepeatPageDesignList in the
                // loop above.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to calc offset.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        
        /// <summary>
        /// 指定したページに対応するページ設計情報を取得する
        /// </summary>
        /// <param name="photoBook">対象のフォトブック</param>
        /// <param name="page">対象のページ</param>
        /// <returns>引数を元にして取得したページ設計情報</returns>
        public PageDesign GetPageDesign(PhotoBook photoBook, Page page)
        {
            PageDesign pageDesign = null;

            if (photoBook == null)
            {
                // Argument checks throw straight away; this method has no try/catch, so nothing
                // here is wrapped or logged as an error.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "photoBook is null");
            }

            if (page == null)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "page is null");
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Data, string.Format("[Type]{0}", page.Type));
            switch (page.Type)
            {
                case PageType.Front:
                    // The front design is the one whose FrontSpineWidth equals the page's
                    // TypeOption. Single throws if no design matches or if more than one does.
                    pageDesign = photoBook.Design.PageDesignList.Single(x => x.Type == PageType.Front && x.FrontSpineWidth == page.TypeOption);
                    break;
                case PageType.Middle:

                    // 中ページの場合、見開きか否かで対象となるページ設計情報の種類が変わる．
                    pageDesign = photoBook.MiddleDesign.SelectedMiddlePageDesign;    
                    // With no selected middle design, the first Middle design in the list is used,
                    // and First throws if none exists. If the chosen design repeats, it is
                    // replaced by the child whose Order equals the value from
                    // GetMiddlePageDesignOrder; Single throws when no child matches, for example
                    // when that order comes back as 0.
                    if (pageDesign == null)
                    {
                        pageDesign = photoBook.MiddleDesign.PageDesignList.First(x => x.Type == PageType.Middle);
                    }

                    // 見開きの場合、見開き用の設計情報を取得する
                    if (pageDesign.IsRepeatDesign == true)
                    {
                        // 配置するページインデックスからオフセットを求める
                        int order = this.GetMiddlePageDesignOrder(photoBook, page, pageDesign);
                        // 求めたオフセット番号を使用し、対象の見開きページ用の設計情報を取得する
                        pageDesign = pageDesign.RepeatPageDesignList.Single(x => x.Type == PageType.Middle && x.Order == order);
                    }

   
                    break;
                case PageType.Title:
                case PageType.Colophon:
                    // Title and Colophon designs are searched only in the first template's
                    // DesignList, and the first design holding exactly one page design of that
                    // type wins. SingleOrDefault throws if a design holds two of them.
                    List<Design> designList = CommonData.GetInstance().TemplateList.TemplateDataList[0].DesignList;
                    foreach (Design design in designList)
                    {
                        pageDesign = design.PageDesignList.SingleOrDefault(x => x.Type == page.Type);
                        if (pageDesign != null)
                        {
                            break;
                        }
                    }

                    break;
            }
            // Page types other than those handled above, or a Title/Colophon search with no match,
            // return null.
            return pageDesign;
        }

        /// <summary>
        /// 指定したDesignに対応するページ設計のBACKGROUND表示用プレビュー画像のみ削除する
        /// </summary>
        /// <param name="design">BACKGROUND表示用プレビュー画像削除対象のDesign</param>
        public void DeleteBackGroundPreviewImage(Design design)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);
                if (design == null)
                {
                    // A null design is a no-op, not an error.
                    return;
                }

                if (design.PageDesignList != null && design.PageDesignList != null)
                {
                    // Each page design is handed to the PageDesign overload, which also clears its
                    // repeat children.
                    foreach (PageDesign pageDesign in design.PageDesignList)
                    {
                        this.DeleteBackGroundPreviewImage(pageDesign);
                    }
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to DeleteBackGroundPreviewImage.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }

        /// <summary>
        /// 指定したページ設計のBACKGROUND表示用プレビュー画像のみ削除する
        /// </summary>
        /// <param name="pageDesign">BACKGROUND表示用プレビュー画像削除対象のページ設計</param>
        public void DeleteBackGroundPreviewImage(PageDesign pageDesign)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);

                if (pageDesign != null)
                {
                    if (pageDesign.BackgroundPreviewImage != null)
                    {
                        // Each image is disposed and then set to null, so a second call skips it
                        // and nothing keeps a reference to a disposed image.
                        pageDesign.BackgroundPreviewImage.Dispose();
                        pageDesign.BackgroundPreviewImage = null;
                    }

                    if (pageDesign.RepeatPageDesignList != null)
                    {
                        foreach (PageDesign childpageDesign in pageDesign.RepeatPageDesignList)
                        {
                            // The recursion covers repeat children at any depth, so every spread
                            // variant's background preview is released too.
                            this.DeleteBackGroundPreviewImage(childpageDesign);
                        }
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to DeleteBackGroundPreviewImage.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }
        
        /// <summary>
        /// 新しい画像フレームリストに古い画像フレーム（横優先と縦優先）の画像情報を設定する
        /// </summary>
        /// <param name="newFrameList">画像を設定する新しい画像フレームリスト</param>
        /// <param name="oldHorizonFrameList">古い横優先画像フレームリスト</param>
        /// <param name="oldVerticalFrameList">古い縦優先画像フレームリスト</param>
        private void AddImageFrameList(ref List<Frame> newFrameList, Queue<Frame> oldHorizonFrameList, Queue<Frame> oldVerticalFrameList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Enter);
            try
            {
                int newFrameCount = newFrameList.Count();
                int horizonCount = oldHorizonFrameList.Count();
                int verticalCount = oldVerticalFrameList.Count();

                // The list is copied so that sorting does not reorder the caller's list; the
                // frames themselves are shared, so ImageData is assigned on the caller's frame
                // objects.
                List<Frame> tmpNewFrameList = new List<Frame>(newFrameList);
                Queue<Frame> tmpOldHorizonFrameList = new Queue<Frame>();
                Queue<Frame> tmpOldVerticalFrameList = new Queue<Frame>();

                // New frames and both old queues are ordered by ascending Id, so images are handed
                // out in Id order within each orientation.
                tmpNewFrameList.Sort(delegate(Frame x, Frame y) { return x.Id - y.Id; });
                foreach (Frame frame in oldHorizonFrameList.OrderBy(x => x.Id))
                {
                    tmpOldHorizonFrameList.Enqueue(frame);
                }
                
                foreach (Frame frame in oldVerticalFrameList.OrderBy(x => x.Id))
                {
                    tmpOldVerticalFrameList.Enqueue(frame);
                }

                // The totals must match. Because exactly one old frame is dequeued per new frame,
                // an old frame is always available below, and both queues end up empty. The
                // ArgumentException is not caught here and reaches the caller as it is.
                if (newFrameCount != horizonCount + verticalCount)
                {
                    string msg = "Unequal frame count.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                    throw new ArgumentException(msg);
                }

                foreach (Frame frame in tmpNewFrameList)
                {
                    // Horizontal frames take from the old horizontal queue first and fall back to
                    // the vertical one; other frames do the reverse. Example: new frames 1(H),
                    // 2(H), 3(V) with old horizontal [a] and old vertical [b, c]: frame 1 gets a,
                    // frame 2 falls back to b, and frame 3 gets c.
                    if (frame.RectType == RectType.Horizon)
                    {
                        //横優先のフレームには横優先の古いフレームから画像を取り、無ければ縦優先の古いフレームから取る
                        Frame oldHorizonFrame = null;

                        if (tmpOldHorizonFrameList.Count != 0)
                        {
                            oldHorizonFrame = tmpOldHorizonFrameList.Dequeue();
                        }

                        if (oldHorizonFrame == null && tmpOldVerticalFrameList.Count != 0)
                        {
                            oldHorizonFrame = tmpOldVerticalFrameList.Dequeue();
                        }

                        frame.ImageData = oldHorizonFrame.ImageData;
                    }
                    else
                    {
                        Frame oldVerticalFrame = null;

                        if (tmpOldVerticalFrameList.Count != 0)
                        {
                            oldVerticalFrame = tmpOldVerticalFrameList.Dequeue();
                        }

                        if (oldVerticalFrame == null && tmpOldHorizonFrameList.Count != 0)
                        {
                            oldVerticalFrame = tmpOldHorizonFrameList.Dequeue();
                        }

                        // After assignment, any frame that now has image data gets its initial
                        // scale recalculated by CalcInitScale, passing whether its layout is Fit,
                        // because the frame's size is only known at this point.
                        frame.ImageData = oldVerticalFrame.ImageData;
                    }

                    // 画像が設定されている場合
                    if ( frame.ImageData != null )
                    {
                        // フレーム情報が決まってから初期スケールを再計算する
                        CalcInitScale( frame, frame.ImageLayout == ImageLayoutMode.Fit );
                    }
                }

                //すべての画像フレーム取得済みであればキューは空になる
                if (tmpOldVerticalFrameList.Count != 0)
                {
                    // Given the count check above, a leftover in either queue means images were
                    // not placed; this is reported as a Fatal System error.
                    string msg = "The remaining vertical images in the queue.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg);
                }

                //すべての画像フレーム取得済みであればキューは空になる
                if (tmpOldHorizonFrameList.Count != 0)
                {
                    string msg = "The remaining horizon images in the queue.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg);
                }



            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.Return);
            }
        }
        #endregion
    }
}
