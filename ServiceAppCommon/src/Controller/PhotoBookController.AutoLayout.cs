/*
 * Lays out a photobook's pages automatically from a list of photos. AutoLayout has ImageHelper
 * write a layout results file into the preview spool folder. It then clears or strips the existing
 * pages and turns that file into middle pages through Xml2MiddlePage. After that it pads the book
 * with no-image pages, fills in preview info, rebuilds or restores the cover, title and colophon
 * pages, and applies designs. ChangeLayoutAuto redoes a single middle page through
 * LayoutImageOfPage, which uses the same results file path: it builds one page onto the end of
 * PageBase and takes it back off. In both paths the results file must be written before
 * Xml2MiddlePage reads it, and it is deleted before and after use. The instance fields
 * _previewSpoolPath, _layoutResultsFileName, _templateList, isNoImageData and
 * hasLatestOrderCondition, and the CommonData singleton, are shared state here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Helper;

using System.ServiceModel.Web;

using NorsaVex.Log;



namespace ServiceApp.Common.Controller
{
    using Template = ServiceApp.Common.Data.Template;
    /// <summary>
    /// フォトブック編集用コントローラークラス
    /// </summary>
    public partial class PhotoBookController
    {
        #region パブリックメソッド
        /// <summary>
        /// 自動割り当て処理を実施します。
        /// </summary>
        /// <param name="imageList">写真リスト</param>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="selectedTemplate">選択テンプレート</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="relayout">自動割り当て種別</param>
        /// <param name="orderInfo">発注情報</param>
        /// <param name="isYamode">やまアルバムモードフラグ</param>
        /// <returns>成功失敗</returns>
        /// <remarks>デザインを順番に当てていく</remarks>
        public bool AutoLayout(List<ImageData> imageList, PhotoBook photobook, Template selectedTemplate
            , int pageCount, bool relayout, OrderInfo orderInfo, bool isYamode)
        {
            #region ログ出力
            // The matching end-of-method entry is written in the finally block, so it is logged on
            // every exit path, including thrown exceptions.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.StartOfMethod);
            #endregion
            try
            {
                #region パラメータチェック
                // The ArgumentException thrown here is not a ServiceAppException, so the general
                // catch below wraps it as a Fatal ServiceAppException with the System code;
                // callers never see the raw ArgumentException.
                if (photobook == null)
                {
                    string strMsg = "Param is null. [photobook]";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    throw new System.ArgumentException(strMsg);
                }

                if (imageList == null)
                {
                    string strMsg = "Param is null. [imageList]";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    throw new System.ArgumentException(strMsg);
                }
                #endregion

                // Stored in an instance field, so the value outlives this call. An empty list
                // sends the method down the no-photo path, which skips both the layout engine and
                // Xml2MiddlePage.
                isNoImageData = (imageList.Count == 0);

                //オートレイアウトフォルダ置き場一覧から、選択テンプレートのパスのみ指定
                String pathAutoLayoutFolder = selectedTemplate.AutoLayoutFolderPath;

                //割り当てデータ出力用ファイルパス生成
                String autoLayouttxtOutputFilePath = Path.Combine(this._previewSpoolPath, _layoutResultsFileName);

                //既に割当データファイルが存在する場合は、削除しておく
                if (File.Exists(autoLayouttxtOutputFilePath))
                    File.Delete(autoLayouttxtOutputFilePath);

                //解像度取得関連
                UInt32 resolutionvalue = (UInt32)this._templateList.ProductData.Resolution;

                //noimageの場合常に1
                UInt32 totalPageCountNoZero = 0;   //0ページ防止

                //noimageでない場合は画像を使ったオートレイアウト実行
                if (!isNoImageData)
                {
                    // Only here does totalPageCountNoZero take the requested count. In the
                    // no-photo case it stays 0, so the padding loop below adds every requested
                    // page as a no-image page: with pageCount 10 and no photos, 10 copies are
                    // added; with photos and pageCount 10, none are added.
                    totalPageCountNoZero = (UInt32)pageCount;   //0ページ防止

                    //1ページあたりの写真最少枚数/最大枚数取得
                    ConfigCategory selectedConfigCategory = CommonData.GetInstance().SelectedConfigCategory;
                    // The per-page minimum and maximum photo counts come from the selected config
                    // category and go straight to the layout engine.
                    UInt32 imageCountPerPageMin = (UInt32)selectedConfigCategory.MinAutoLayoutImageCountPerPage;
                    UInt32 maxAutoLayoutImageCountPerPage = (UInt32)selectedConfigCategory.MaxAutoLayoutImageCountPerPage;


                    // 長期入院の場合、最小数を1にする。
                    DateTime? startYMD = CommonData.GetInstance().ScreenData.StartYMD;
                    // Both dates are nullable and are passed to IsLongTerm as they are; its result
                    // is the last argument to the layout engine.
                    DateTime? endYMD = CommonData.GetInstance().ScreenData.EndYMD;
                    bool isLongTerm = IsLongTerm( startYMD, endYMD);

                    //オートレイアウト実行
                    if (!ImageHelper.AutoLayout(imageList, totalPageCountNoZero, resolutionvalue, autoLayouttxtOutputFilePath, pathAutoLayoutFolder
                                                , isYamode, imageCountPerPageMin, maxAutoLayoutImageCountPerPage, CommonData.GetInstance().ScreenData.EnablePersonalizedLayout, isLongTerm  ))
                    {
                        // Returning here happens before any page is deleted, so the photobook
                        // keeps its current pages when the engine fails.
                        string strMsg = "Failed to auto layout.";
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                        return false;
                    }
                }

                // These keep the pages lifted out in the relayout branch so they can be put back
                // around the new middle pages. firstPageClone takes the Front page and
                // frontPageClone takes the Title page. In the non-relayout path all three stay
                // null.
                Page firstPageClone = null;
                Page frontPageClone = null;
                Page colophonPageClone = null;

                // Relayout keeps the existing cover, title and colophon pages and only drops
                // middle pages; a full layout deletes everything.
                if (relayout)
                {
                    //ダイアログからチェックを入れたページを削除していないので中身がインサートされなかった切れ目が生じてしまってる
                    for (int PageCount = 0; PageCount < photobook.PageBase.Count; PageCount++) 
                    {
                        // Middle pages go through DeletePage; the other page types are simply
                        // taken out of the list and kept.
                        if (photobook.PageBase[PageCount].Type == PageType.Middle)
                        {
                            // A page that DeletePage fails to remove is logged and stays in the
                            // list, and the index moves on past it.
                            if(!this.DeletePage(photobook, photobook.PageBase[PageCount]))
                            {
                                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, 
                                    string.Format("Failed to delete middle page. [page id: {0}]", photobook.PageBase[PageCount].PageId));
                            }
                            else
                            {
                                // A successful delete shifts the later pages down by one, so the
                                // index steps back to look at the same slot again. For [Front,
                                // Middle, Middle, Colophon], each removal brings the index back to
                                // 0 until the list is empty.
                                PageCount--;
                            }
                        }
                        else if (photobook.PageBase[PageCount].Type == PageType.Front)
                        {
                            // 入れ替え元（フロント）に中身がないときも中面が作成されるので念のためチェック
                            firstPageClone = photobook.PageBase[PageCount];
                            // The same step-back applies after Remove, because the list shrinks by
                            // one here too.
                            photobook.PageBase.Remove(photobook.PageBase[PageCount]);
                            PageCount--;
                        }
                        else if (photobook.PageBase[PageCount].Type == PageType.Colophon)
                        {
                            colophonPageClone = photobook.PageBase[PageCount];
                            photobook.PageBase.Remove(photobook.PageBase[PageCount]);
                            PageCount--;
                        }
                        else if (photobook.PageBase[PageCount].Type == PageType.Title)
                        {
                            // The Title page is held in frontPageClone, not firstPageClone.
                            frontPageClone = photobook.PageBase[PageCount];
                            photobook.PageBase.Remove(photobook.PageBase[PageCount]);
                            PageCount--;
                        }
                    }
                }
                else
                {
                    //全ページ削除
                    bool result = DeleteAllPage(photobook);
                    // DeleteAllPage failure is not logged here; the method just reports false.
                    if (!result)
                    {
                        return false;
                    }
                }

                #region 写真エリアページ作成

                // Xml2MiddlePage reads the results file the engine wrote. Its failure is only
                // logged, so the method goes on with whatever pages exist and can still return
                // true.
                if (!isNoImageData && !Xml2MiddlePage(photobook, imageList, selectedTemplate, autoLayouttxtOutputFilePath))
                {
                    string strMsg = "Failed to set layout results to page data.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                }

                // After all pages are deleted with no photos, PageBase may be null. A fresh list
                // is created so the padding loop can add to it.
                if (isNoImageData && photobook.PageBase == null)
                {
                    photobook.PageBase = new PageList<Page>();
                }

                //足りないページをコピーして増せ
                if (pageCount > totalPageCountNoZero)
                {
                    // Padding reads the template from CommonData, not the selectedTemplate
                    // parameter. Single throws unless exactly one page carries NO_IMAGE_PAGEID,
                    // and that exception ends in the general catch below.
                    Template template = CommonData.GetInstance().TemplateList.SelectedTemplate;
                    // Runs pageCount minus the engine's page count times; the int and UInt32
                    // operands are compared as long.
                    for (int i = 0; i < pageCount - totalPageCountNoZero; i++)
                    { 
                        // Each added page is a separate duplicate of the template page rather than
                        // a shared reference.
                        Page AddPage = DuplicatePageData(template.PageList.Where(x => x.PageId == NO_IMAGE_PAGEID).Single()); ;
                        photobook.PageBase.Add(AddPage);
                    }
                }


                //中面にプレビュー情報を設定
                int middlePageCnt = 0;
                // At this point PageBase holds only middle pages, because covers, title and
                // colophon are added afterwards. Numbering therefore starts at the first middle
                // page.
                foreach (Page pPage in photobook.PageBase)
                {
                    // Any earlier preview entries are dropped and each page gets one fresh entry.
                    pPage.PreviewInfo = new List<PreviewInfo>();
                    PreviewInfo prevInfo = new PreviewInfo();

                    prevInfo.OutputRegion = OutputRegion.Both;
                    // The counter fills PREVIEW_FMT_MIDDLE with 0, 1, 2 and so on, one value per
                    // page in list order.
                    prevInfo.FileName = string.Format(PREVIEW_FMT_MIDDLE, middlePageCnt.ToString());
                    pPage.PreviewInfo.Add(prevInfo);
                    middlePageCnt++;
                }
                #endregion


                #region 表紙・背表紙・裏表紙の設定変更
                // A full layout builds the cover and title from template defaults; relayout puts
                // the saved pages back instead.
                if (!relayout)
                {
                    // The stored order condition is used only when the user is logged in and both
                    // a Front and a Middle entry exist.
                    Dictionary<PageType, EditStyleInfo> latestOrderCondition = CommonData.GetInstance().LatestOrderCondition;
                    // 「次回用仕様」処理
                    if (CommonData.GetInstance().ScreenData.IsLogin && latestOrderCondition != null
                        && latestOrderCondition.ContainsKey(PageType.Front) && latestOrderCondition.ContainsKey(PageType.Middle))
                    {
                        // Setting this field makes the later region restore the edit state of the
                        // cover page.
                        this.hasLatestOrderCondition = true;

                        //デザイン一覧を取得
                        string frontDesignPath = latestOrderCondition[PageType.Front].Design;
                        // The stored design paths are matched against each Design's FilePath
                        // below.
                        string middleDesignPath = latestOrderCondition[PageType.Middle].Design;

                        List<Design> frontDesignList = new List<Design>();
                        List<Design> middleDesignList = new List<Design>();

                        // Only designs that define at least one page design of the requested type
                        // are returned.
                        frontDesignList = this.GetDesignList(PageType.Front);

                        // This ServiceAppException passes through the first catch unchanged,
                        // keeping its Fatal level and Template code.
                        if (frontDesignList.Count == 0)
                        {
                            string strMsg = "Not exist front design.";
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "Not exist front design.");
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, strMsg);
                        }

                        // Fetched only after the front list has been checked, so an empty front
                        // list stops the method before this call.
                        middleDesignList = this.GetDesignList(PageType.Middle);

                        if (middleDesignList.Count == 0)
                        {
                            string strMsg = "Not exist middle design.";
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "Not exist middle design.");
                            // Thrown for the same reason as the front case, with the same error
                            // level and code.
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, strMsg);
                        }

                        //用いるデザインをデザイン一覧から参照(無ければ先頭のデザインを用いる)
                        Design foundFrontDesign = frontDesignList.Find(x => x.FilePath == frontDesignPath);
                        // Find returns null when no design has a matching FilePath, which leads to
                        // the first-entry fallback below.
                        Design foundMiddleDesign = middleDesignList.Find(x => x.FilePath == middleDesignPath);

                        if (foundFrontDesign != null)
                        {
                            photobook.Design = foundFrontDesign;
                        }
                        else
                        {
                            // Index 0 is always present here because the empty case has already
                            // thrown.
                            photobook.Design = frontDesignList[0];
                        }

                        if (foundMiddleDesign != null)
                        {
                            photobook.MiddleDesign = foundMiddleDesign;
                        }
                        else
                        {
                            // The middle design follows the same fallback rule as the cover
                            // design.
                            photobook.MiddleDesign = middleDesignList[0];
                        }
                    }

                    //デフォルトのページに差し替え
                    List<Page> templatePage = new List<Page>();
                    // GetFrontList fills templatePage through the ref parameter; the list is
                    // created empty just before the call.
                    ControllerContainer.Instance().TemplateController.GetFrontList(selectedTemplate, ref templatePage);
                    // The cover is built from the template front pages and the order info; failing
                    // here returns false before the title page is touched.
                    if (!this.SetFrontPageDefault(photobook, templatePage, orderInfo, true))
                    {
                        string strMsg = "Failed to add cover page.";
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                        return false;
                    }

                    //タイトルページ追加処理
                    if (CommonData.GetInstance().TemplateList.ProductData.HasTitlePage && !this.SetTitlePageDefault(photobook, selectedTemplate.PageList))
                    {
                        // This message reports the title page step; the wording is the code's own.
                        string strMsg = "Failed to add front page.";
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                        return false;
                    }
                }
                else
                {
                    //奥付
                    if (CommonData.GetInstance().TemplateList.ProductData.HasColophonPage)
                    {
                        // The colophon is appended after the middle pages, including any padding
                        // pages.
                        photobook.PageBase.Add(colophonPageClone);
                    }

                    // タイトル
                    if (CommonData.GetInstance().TemplateList.ProductData.HasTitlePage)
                    {
                        // Title goes to index 0 first, then the cover goes in front of it, giving
                        // the order Cover, Title, middle pages, Colophon.
                        photobook.PageBase.Insert(0, frontPageClone);
                    }

                    // 表紙
                    photobook.PageBase.Insert(0, firstPageClone);
                }
                #endregion

                #region デザイン変更
                // 表紙のデザイン設定変更処理
                if (!this.ChangeDesign(photobook, photobook.Design, PageType.Front))
                {
                    // A failed design change is only logged; layout still goes on with the pages
                    // as they are.
                    string strMsg = string.Format("Failed to change design. [change design name: {0}]", photobook.Design.Name);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                }

                // 中表紙のデザイン設定変更処理
                if (!this.ChangeDesign(photobook, photobook.MiddleDesign, PageType.Middle))
                {
                    // The middle design is applied separately, using the design chosen above or
                    // whatever the book already had.
                    string strMsg = string.Format("Failed to change middle page design. [change design name: {0}]", photobook.MiddleDesign.Name);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                }
                #endregion
                #region 「次回用仕様」の表紙・中面に対して(存在すれば)、編集状態を復元

                // 現状、「次回用仕様」処理は中面の先頭ページが表紙ページになっている状態を想定している
                if (hasLatestOrderCondition)
                {
                    // FirstOrDefault returns null when the book has no Front page, and that null
                    // is what UseLatestOrderForEdit receives.
                    Page frontPage = photobook.PageBase.FirstOrDefault(page => page.Type == PageType.Front); //表紙のみ
                    // Reached only when the stored order condition was applied in this call's
                    // full-layout branch or an earlier call set the field.
                    this.UseLatestOrderForEdit(frontPage);
                }

                #endregion

                #region 背景画像読込み
                //プレビューイメージの背景色描画用となる画像読み込み
                ReadBackGroundPreviewImage(photobook);
                #endregion


                //自動割当データ出力ファイルは消す
                if (File.Exists(autoLayouttxtOutputFilePath))
                    File.Delete(autoLayouttxtOutputFilePath);

                // 奥付ページの編集情報を設定
                if (!this.SetColophonPage(photobook, null))
                {
                    // At this point the results file is already deleted, so returning false leaves
                    // no temporary file behind.
                    string strMsg = "Failed to add colophon page.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    return false;
                }

                // Success here means the engine ran (or was skipped for no photos), the cover step
                // succeeded and the colophon step succeeded. Xml2MiddlePage and ChangeDesign
                // failures do not change this result.
                return true;
            }
            catch (ServiceAppException ex)
            {
                // ServiceAppExceptions are rethrown as they are, so their level and code reach the
                // caller unchanged.
                throw;
            }
            catch (System.Exception ex)
            {
                // Any other exception is logged by its message and wrapped as a Fatal System
                // error, with the original kept as the inner exception.
                string userMsg = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                // The wrapped exception carries this fixed user message, while the log line
                // carries the original exception text.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, userMsg, ex);
            }
            finally
            {
                #region ログ出力
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndOfMethod);
                #endregion
            }
        }

        /// <summary>
        /// テンプレートのデザイン一覧を取得します
        /// </summary>
        /// <param name="type">表紙or裏表紙</param>
        /// <returns>デザイン一覧</returns>
        private List<Design> GetDesignList(PageType type)
        {
            #region ログ出力
            // Logged at entry; the finally block writes the matching end entry.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.StartOfMethod);
            #endregion
            // Created outside the try so the return after the finally block can reach it; if
            // nothing matches, the caller gets an empty list.
            List<Design> findedDesignList = new List<Design>();
            try
            {
                // 設定カテゴリを取得
                ConfigCategory selectedConfigCategory = CommonData.GetInstance().SelectedConfigCategory;

                // テンプレート一覧を取得
                Template template = CommonData.GetInstance().TemplateList.SelectedTemplate;

                // 設定カテゴリに一致したデザイン一覧を取得
                List<Design> designList = ControllerContainer.Instance().TemplateController.SelectDesignsBySetting(template, selectedConfigCategory);

                // A design is kept if at least one of its page designs has the requested type. A
                // design with both Front and Middle page designs appears in both lists.
                foreach (Design design in designList)
                {
                    // Only the count of matches matters; the filtered list itself is not kept.
                    List<PageDesign> pageDesignList = design.PageDesignList.Where(pageDesgin => pageDesgin.Type == type).ToList();

                    if (pageDesignList.Count != 0)
                    {
                        findedDesignList.Add(design);
                    }
                }
            }
            catch (ServiceAppException ex)
            {
                // ServiceAppExceptions from the template controller pass through unchanged.
                throw;
            }
            catch (System.Exception ex)
            {
                // Other exceptions become Fatal ServiceAppExceptions with the Template code; the
                // full ToString is logged, including the stack trace.
                string userMsg = "GetDesignList error.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, userMsg, ex);
            }
            finally
            {
                #region ログ出力
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndOfMethod);
                #endregion
            }
            // Reached only when no exception was thrown, since both catch blocks rethrow.
            return findedDesignList;
        }

        /// <summary>
        /// フォトブックデータを元にプレビューインフォメーションを作成します。
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        public void CreatePreviewInfo(PhotoBook photobook)
        {
            #region ログ出力
            // This method has no catch block, so any exception reaches the caller unwrapped,
            // unlike the other public methods here.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.StartOfMethod);
            #endregion

            Size resizeSize = new Size(0, 0);
            Size InvalidSize = new Size(9999 * 10, 9999 * 10);    //直感的に最大値
            int middlePageCnt = 0;

            try
            {
                string displayDir = Path.Combine(Path.GetDirectoryName(photobook.CurrentAlbumSummary.IntermediateSavePath), "Preview");

                MetaData customMetaData;

                // フォトブックのメインシーケンス、ページ情報を読込む
                foreach (Page page in photobook.PageBase)
                {
                    // Thin back and thin top pages are skipped entirely and keep whatever
                    // PreviewInfo they already had.
                    if (page.Type == PageType.ThinBack || page.Type == PageType.ThinTop) { continue; }
                    // A new MetaData is made for each page, and its Width and Height are copied
                    // into every preview entry for that page.
                    customMetaData = new MetaData();

                    //初期化
                    page.PreviewInfo = new List<PreviewInfo>();

                    //以下、本来はテンプレートごとの設定だが
                    //現時点では処理を共用するためメソッドにはせず

                    if (page.Type == PageType.Middle)
                    {
                        // Middle pages are numbered in list order, counting only middle pages, so
                        // the cover and title do not use up an index.
                        PreviewInfo prevInfo = new PreviewInfo();

                        prevInfo.OutputRegion = OutputRegion.Both;
                        // The same format and counter scheme as in AutoLayout, so the file names
                        // agree between the two methods.
                        prevInfo.FileName = string.Format(PREVIEW_FMT_MIDDLE, middlePageCnt.ToString());
                        prevInfo.Width = customMetaData.Width;
                        prevInfo.Height = customMetaData.Height;
                        page.PreviewInfo.Add(prevInfo);
                        middlePageCnt++;
                    }
                    else if (page.Type == PageType.Front)
                    {
                        #region 表紙のプレビュー情報取得

                        // A cover page yields a front image on the right side and a back image on
                        // the left side.
                        PreviewInfo prevInfoFront = new PreviewInfo();

                        prevInfoFront.OutputRegion = OutputRegion.RightSide;
                        prevInfoFront.FileName = PREVIEW_FMT_FRONT;
                        prevInfoFront.Width = customMetaData.Width;
                        prevInfoFront.Height = customMetaData.Height;
                        page.PreviewInfo.Add(prevInfoFront);

                        PreviewInfo prevInfoBack = new PreviewInfo();

                        prevInfoBack.OutputRegion = OutputRegion.LeftSide;
                        prevInfoBack.FileName = PREVIEW_FMT_BACKFRONT;
                        prevInfoBack.Width = customMetaData.Width;
                        prevInfoBack.Height = customMetaData.Height;
                        page.PreviewInfo.Add(prevInfoBack);

                        // A spine entry is added only when TypeOption is positive, giving three
                        // entries instead of two.
                        if (page.TypeOption > 0)
                        {

                            PreviewInfo prevInfoSpine = new PreviewInfo();

                            prevInfoSpine.OutputRegion = OutputRegion.Spine;
                            prevInfoSpine.FileName = PREVIEW_FMT_SPINE;
                            prevInfoSpine.Width = customMetaData.Width;
                            prevInfoSpine.Height = customMetaData.Height;
                            page.PreviewInfo.Add(prevInfoSpine);
                        }
                        #endregion
                    }
                    else if (page.Type == PageType.Colophon)
                    {
                        // The colophon uses a fixed file name and covers both sides.
                        PreviewInfo prevInfo = new PreviewInfo();

                        prevInfo.OutputRegion = OutputRegion.Both;
                        prevInfo.FileName = PREVIEW_FMT_COLOPHON;
                        prevInfo.Width = customMetaData.Width;
                        prevInfo.Height = customMetaData.Height;
                        page.PreviewInfo.Add(prevInfo);
                    }
                    else if (page.Type == PageType.Title)
                    {
                        #region タイトルプレビュー情報取得

                        // The title page likewise uses one fixed name for both sides.
                        PreviewInfo prevInfo = new PreviewInfo();

                        prevInfo.OutputRegion = OutputRegion.Both;
                        prevInfo.FileName = PREVIEW_FMT_TITLE;
                        prevInfo.Width = customMetaData.Width;
                        prevInfo.Height = customMetaData.Height;
                        page.PreviewInfo.Add(prevInfo);
                        #endregion
                    }

                }

            }
            finally
            {
                #region ログ出力
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndOfMethod);
                #endregion
            }
        }

        /// <summary>
        ///テンプレートページの選択写真情報を作成します
        /// </summary>
        /// <param name="imageList">フォト画像一覧</param>
        /// <param name="pageCount">ページ数</param>
        /// <returns></returns>
        public bool SetAutoLayoutInfo(List<ImageData> imageList, int pageCount)
        {
            #region ログ出力
            // Logged at entry; the finally block writes the end entry on every exit path.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.StartOfMethod);
            #endregion
            try
            {
                #region パラメータチェック
                // As in AutoLayout, this ArgumentException is wrapped by the general catch into a
                // Fatal System ServiceAppException.
                if (imageList == null)
                {
                    string strMsg = "Param is null. [imageList]";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    // Thrown before ImageHelper is called, so no layout info is set when the list
                    // is null.
                    throw new System.ArgumentException(strMsg);
                }
                #endregion

                //autolayout処理を実施する
                if (!ImageHelper.SetAutoLayoutInfo(imageList, (UInt32)pageCount))
                {
                    // The page count is passed to ImageHelper as UInt32. A false result is logged
                    // and returned rather than thrown.
                    string strMsg = "Failed to set autolayout info.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    return false;
                }

                // True means only that ImageHelper reported success.
                return true;
            }
            catch (ServiceAppException ex)
            {
                // ServiceAppExceptions from ImageHelper keep their own level and code.
                throw;
            }
            catch (System.Exception ex)
            {
                string userMsg = "Failed to set autolayout info.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                // The original exception is kept as the inner exception of the wrapper.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, userMsg, ex);
            }
            finally
            {
                #region ログ出力
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndOfMethod);
                #endregion
            }
        }

        /// <summary>
        /// レイアウトを自動的に変更します。
        /// </summary>
        /// <param name="photobook">PhotoBook</param>
        /// <param name="curPage">現在のページデータ</param>
        /// <param name="newPage">テンプレートのページデータ</param>
        /// <param name="imageList">画像データリスト</param>
        /// <param name="imageDirectionDictionary">画像の向き情報ディクショナリ</param>
        /// <returns>自動的に変更したページ情報</returns>
        public Page ChangeLayoutAuto(PhotoBook photobook, Page curPage, Page newPage, List<ImageData> imageList, Dictionary<ulong, double> imageDirectionDictionary)
        {
            #region ログ出力
            // Logged at entry; the finally block writes the end entry.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.StartOfMethod);
            #endregion
            try
            {
                #region/* パラメータチェック */
                // This check throws a ServiceAppException with the Argument code, which the first
                // catch passes through unchanged.
                if (curPage == null)
                {
                    string strMsg = "Input arguments is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, strMsg);
                }

                // Only middle pages can be re-laid out here; covers, titles and colophons are
                // rejected.
                if (curPage.Type != PageType.Middle)
                {
                    string strMsg = "Different page types.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, strMsg);
                }
                #endregion

                // The template comes from CommonData; it supplies the no-image page and the auto
                // layout folder.
                Template template = CommonData.GetInstance().TemplateList.SelectedTemplate;

                // This placeholder is replaced in both branches below.
                Page newTargetPage = new Page();

                //写真無しの場合デフォルトページと入れ替え
                if (imageList == null || imageList.Count == 0)
                {
                    // With no photos, the page becomes a copy of the template's no-image page, and
                    // the layout engine is not called. With photos, LayoutImageOfPage runs the
                    // engine for this one page.
                    newTargetPage = DuplicatePageData(template.PageList.Where(x => x.PageId == NO_IMAGE_PAGEID).Single());    

                }
                else
                {
                    //テンプレートのオートレイアウト用設定取得
                    string autoLayoutFolderPath = template.AutoLayoutFolderPath;

                    //1ページに対して自動割り当てを実行する
                    newTargetPage = LayoutImageOfPage(imageList, imageDirectionDictionary, photobook, autoLayoutFolderPath, curPage,newPage);
                }

                //つぶし先のコメントやスタンプを継承するロジック追加
                InheritCommentAndStamp(photobook,curPage,newTargetPage);

                // Each frame is first laid out again and then gets its fixed image data, in that
                // order.
                foreach (Frame frame in newTargetPage.FrameList)
                {
                    //フレーム単位でオートレイアウト割りつけをするのでここでフレームを調整する
                    NewFrameLayout(photobook, newTargetPage, frame);
                    CreateUnmodifiableImageData(photobook, newTargetPage, frame);
                }

                // The new page takes over the replaced page's instance id and preview entries, so
                // it keeps the same identity and preview file names.
                newTargetPage.PageInstanceId = curPage.PageInstanceId;
                newTargetPage.PreviewInfo = curPage.PreviewInfo;

                //入れ替える
                int targetIndex = photobook.PageBase.IndexOf(curPage);
                // The new page takes the old page's slot, so page order and page count are
                // unchanged.
                photobook.PageBase[targetIndex] = newTargetPage;


                //つぶれたページのデザイン情報を割り当てなおす
                newTargetPage.SelectDesign = photobook.MiddleDesign;
                newTargetPage.SelectDesign = curPage.SelectDesign;
                //背景画像読込み
                ReadBackGroundPreviewImage(photobook);
                // Disposed only after its id, preview info and design have been copied, because
                // those values are read from curPage above.
                curPage.Dispose();

                // The returned object is the one now stored in PageBase.
                return newTargetPage;
            }
            catch (ServiceAppException ex)
            {
                // ServiceAppExceptions keep their level and code.
                throw;
            }
            catch (System.Exception ex)
            {
                string userMsg = "Failed to ChangeLayoutAuto.";
                // Only the fixed message is logged; the caught exception goes along as the inner
                // exception.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, userMsg);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, userMsg, ex);
            }
            finally
            {
                #region ログ出力
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndOfMethod);
                #endregion
            }
        }

        /// <summary>
        /// 引数（写真:max 4）でEditの写真を取得する
        /// </summary>
        /// <param name="targetImage">割当写真リスト(上限4枚以下)</param>
        /// <param name="autoLayoutFolderPath">自動割当データ</param>
        /// <returns>本割り当てのページ情報</returns>
        private Page LayoutImageOfPage(List<ImageData> targetImage, Dictionary<ulong, double> imageDirectionDictionary,
                                      PhotoBook photobook, String autoLayoutFolderPath, Page currentPage, Page templetePage)
        {
            #region ログ出力
            // Logged at entry; the finally block writes the end entry.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.StartOfMethod);
            #endregion
            try
            {
                #region パラメータチェック
                // Any one of the three null arguments gives the same message, which names
                // imageList.
                if (targetImage == null || photobook == null || autoLayoutFolderPath == null)
                {
                    string strMsg = "Param is null. [imageList]";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    throw new System.ArgumentException(strMsg);
                }
                #endregion

                // The same results file path as AutoLayout, so a stale file from either method is
                // removed before the engine writes a new one.
                String autoLayouttxtOutputFilePath = Path.Combine(this._previewSpoolPath, _layoutResultsFileName);
                if (File.Exists(autoLayouttxtOutputFilePath))
                    File.Delete(autoLayouttxtOutputFilePath);

                // Resolution comes from the product data of the instance's template list.
                UInt32 resolutionvalue = (UInt32)this._templateList.ProductData.Resolution;

                // The personalization flag and the person list are both handed to the engine.
                bool enablePersonalizedLayout = CommonData.GetInstance().ScreenData.EnablePersonalizedLayout;
                // 人物情報一覧
                List<Person> personList = CommonData.GetInstance().PersonSummary.PersonList;

                // With a template page, the engine is told that page's auto layout file; otherwise
                // it works from the layout folder alone.
                if (templetePage != null)
                {
                    if (!ImageHelper.ChangeLayoutWithTemplete(targetImage, imageDirectionDictionary, resolutionvalue, autoLayouttxtOutputFilePath
                                                                , autoLayoutFolderPath, templetePage.AutoLayoutFilePath, enablePersonalizedLayout, personList))
                    {
                        // Returning null here leaves the photobook's pages unchanged.
                        string strMsg = "Failed to ChangeLayoutWithTemplete.";
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                        return null;
                    }
                }
                else if (!ImageHelper.ChangeLayout(targetImage, imageDirectionDictionary, resolutionvalue, autoLayouttxtOutputFilePath, autoLayoutFolderPath, enablePersonalizedLayout, personList))
                {
                    // Same null result as the template branch when the free layout fails.
                    string strMsg = "Failed to ChangeLayout.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                    return null;
                }                

                // Failure is only logged, and the code still takes the last page of PageBase.
                if (!Xml2MiddlePage(photobook, targetImage, CommonData.GetInstance().TemplateList.SelectedTemplate, autoLayouttxtOutputFilePath))
                {
                    string strMsg = "Failed to set layout results to page data.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, strMsg);
                }

                // The generated page is expected at the end of PageBase. A clone is kept and the
                // page is then removed, so the book keeps its earlier page count and the caller
                // puts the clone in place.
                Page tmpPage = (Page)photobook.PageBase.Last().Clone();
                photobook.PageBase.Remove(photobook.PageBase.Last());

                // The results file is removed so the next layout call starts without it.
                if (File.Exists(autoLayouttxtOutputFilePath))
                    File.Delete(autoLayouttxtOutputFilePath);
                

                // The clone is not yet part of PageBase; ChangeLayoutAuto places it.
                return tmpPage;
            }
            catch (ServiceAppException ex)
            {
                // ServiceAppExceptions keep their level and code.
                throw;
            }
            catch (System.Exception ex)
            {
                // Other exceptions are wrapped as Fatal System errors, with the original message
                // logged.
                string userMsg = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, userMsg, ex);
            }
            finally
            {
                #region ログ出力
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndOfMethod);
                #endregion
            }
        }

        #endregion
    }
}
