/*
 * Reads the material softness value for a photo book's cover or middle pages from the design
 * definitions, renders a page's preview images into a spool folder, checks whether those preview
 * files exist, and edits or clears frame content (image, comment, stamp, cached bitmaps). Preview
 * output decides between one spread file and separate left/right/spine files from the page's
 * PreviewInfo entries. It then deletes stale files, optionally rebuilds the layout with NewLayout,
 * and renders through SaveSeparatePage or SaveDoubleSpreadPage into "_"-prefixed temporary files.
 * Those are renamed to their final names, and only then is the page's NeedCompose flag cleared.
 * Most methods log DEBUG start/end and wrap failures as ServiceAppException, keeping the level and
 * code of an inner ServiceAppException and turning any other exception into a Fatal System error.
 */
using NorsaVex.Log;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// フォトブック関連クラス
    /// </summary>
    public partial class PhotoBookController
    {

        /// <summary>
        /// 表紙の素材設定.
        /// </summary>
        /// <param name="photoBook">フォトブック情報</param>
        /// <param name="productData">商品情報</param>
        /// <returns>素材情報</returns>
        /// <remarks>
        /// YAで使用している内容
        /// </remarks>
        public int GetCoverMaterialSetting(PhotoBook photoBook, ProductData productData)
        {
            // The result is the Softness of one design: the cover design when the product prints
            // on the cover, otherwise the front page design whose FrontSpineWidth matches the
            // front page's TypeOption.
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);
                // 使用しているデザインの定義取得
                if (PrintSide.Cover == productData.PrintSide)
                {
                    // A null CoverDesign makes the next line throw a NullReferenceException, which
                    // the general catch below turns into a Fatal System ServiceAppException.
                    CoverDesign coverDesignInfo = photoBook.CoverDesign;
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, string.Format("Get from Cover[{0}].", coverDesignInfo.Softness));
                    return coverDesignInfo.Softness;
                }
                else
                {
                    // Single requires exactly one front page in PageBase; zero or several throw
                    // InvalidOperationException and end up as a Fatal System error. The candidate
                    // designs come from the CommonData singleton, not from the photo book passed
                    // in.
                    Page frontPage = photoBook.PageBase.Single(x => x.Type == PageType.Front);
                    List<PageDesign> frontDesign = CommonData.GetInstance().PhotoBook.Design.PageDesignList.Where(x => x.Type == PageType.Front).ToList();
                    // TypeOption is compared with FrontSpineWidth, so a front page with TypeOption
                    // 12 picks the front design whose FrontSpineWidth is 12; no match or two
                    // designs with width 12 make Single throw.
                    PageDesign frontDesignInfo = frontDesign.Single(x => x.FrontSpineWidth == frontPage.TypeOption);

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, string.Format("Get from Front[{0}].", frontDesignInfo.Softness));
                    return frontDesignInfo.Softness;
                }
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                // The level and error code of the inner exception are kept; only the message is
                // replaced, and the original stays attached as the inner exception.
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to get IsHardCover setting.", exp);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // This catch sits before the general one so a thread abort is logged at INFO and
                // rethrown unchanged instead of being wrapped as a Fatal error.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, " ** abort thread ** ");
                throw;
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                // Runs on every exit path, including returns and rethrows, so each start log has a
                // matching end log.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }
        }


        /// <summary>
        /// 中ページの素材設定.
        /// </summary>
        /// <param name="photoBook">フォトブック情報</param>
        /// <param name="productData">商品情報</param>
        /// <returns>素材情報</returns>
        /// <remarks>
        /// YAでは使用しない
        /// </remarks>
        public int GetPageMaterialSetting(PhotoBook photoBook, ProductData productData)
        {
            // The design is resolved in two steps: the selected middle page design supplies a
            // RepeatPageDesignList, and GetMiddlePageDesignOrder supplies the Order used to pick
            // one entry from it. Only the first middle page is passed to that call; First throws
            // when the book has no middle page.
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);
                // 中ページのデータ取得
                Page middlePage = photoBook.PageBase.First(x => x.Type == PageType.Middle);

                // 使用しているデザインの定義取得
                PageDesign designInfo = photoBook.MiddleDesign.SelectedMiddlePageDesign;
                // 排他後のページデザイン情報取得
                int order = GetMiddlePageDesignOrder(photoBook, middlePage, designInfo);
                // Exactly one Middle entry with the computed order must exist; a missing or
                // duplicated order throws and surfaces as a Fatal System error.
                PageDesign middleDesignInfo = designInfo.RepeatPageDesignList.Single(x => x.Type == PageType.Middle && x.Order == order);

                int esh = middleDesignInfo.Softness;
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, string.Format("Get from PageDesign[{0}].", esh));
                return esh;
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to get IsHardPage setting.", exp);
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, " ** abort thread ** ");
                throw;
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }
        }


        /// <summary>
        /// プレビューイメージの出力を行います。
        /// </summary>
        /// <param name="photobook">フォトブック情報</param>
        /// <param name="page">出力を行うページ</param>
        /// <param name="previewSpoolFolder">画像出力先フォルダ名</param>
        /// <param name="overwrite">上書き指定フラグ false 出力先にファイルが存在した場合出力を行わない</param>
        /// <param name="needLayout">レイアウト情報更新の要否</param>
        /// <returns>true 出力成功</returns>
        /// <remarks>
        /// YAとFYで使用する為、一部IF使用しない箇所が存在する
        /// YAでは、出力先が見開き、FYは片面出力
        /// </remarks>
        public bool OutputPreviewImage(PhotoBook photobook, Page page, string previewSpoolFolder, bool overwrite, bool needLayout)
        {
            // The start log is written before the try block, so it appears even when argument
            // checking fails.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);

            try
            {   // 引数チェック
                // Bad arguments return false instead of throwing, and the page's NeedCompose flag
                // is left as it was.
                if (photobook == null || page == null || string.IsNullOrEmpty(previewSpoolFolder))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Invalid argument.");
                    return false;
                }

				//出力先フォルダが存在しなかった場合は作成する
                if (!Directory.Exists(previewSpoolFolder))
                {
                    // Directory.CreateDirectory also creates any missing parent folders of the
                    // spool path.
                    Directory.CreateDirectory(previewSpoolFolder);
                }

				//背表紙あり判定
                bool hasSpine = false;
                // Only front pages can have a spine file. hasSpine becomes true when any Front
                // entry in the page's selected design list has a positive FrontSpineWidth,
                // whichever entry the page actually uses.
                if (PageType.Front == page.Type)
                {
                    int count = page.SelectDesign.PageDesignList.Count(x => PageType.Front == x.Type && 0 < x.FrontSpineWidth);
                    if (0 < count)
                    {
                        hasSpine = true;
                    }
                }

                // 出力先ファイル名取得
                string filena = null;
                string filenb = null;
                string filenc = null;
                // SingleOrDefault yields null when no Both entry exists, which selects split mode;
                // two Both entries throw. From here on, a null bothInfo means separate left/right
                // (and possibly spine) files.
                PreviewInfo bothInfo = page.PreviewInfo.SingleOrDefault(x => x.OutputRegion == OutputRegion.Both);
                if (null != bothInfo)
                {
                    filena = bothInfo.FileName;
                }
                else
                {
                    // In split mode the right-side file name goes into filena and the left-side
                    // name into filenb, so savePathA is always the right page or the whole spread.
                    // Each side must have exactly one PreviewInfo entry or Single throws.
                    PreviewInfo leftInfo = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.LeftSide);
                    filenb = leftInfo.FileName;
                    PreviewInfo rightInfo = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.RightSide);
                    filena = rightInfo.FileName;
                    if (hasSpine)
                    {
                        // A Spine entry is required only when hasSpine is true; without a spine,
                        // savePathC and savePathF stay null.
                        PreviewInfo spineInfo = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.Spine);
                        filenc = spineInfo.FileName;
                    }
                }

                // 出力先パス (見開きの右側(ファイル名変更なしは見開き全体))
                string savePathA = Path.Combine(previewSpoolFolder, filena);
                // 出力先パス (見開きの左側)
                string savePathB = null;
                // 出力先パス (背表紙)
                string savePathC = null;
                if (null == bothInfo)
                {
                    // The final paths A/B/C are paired with temporary paths D/E/F built below,
                    // which carry the same names prefixed with "_" in the same folder, for example
                    // "p01R.jpg" and "_p01R.jpg".
                    savePathB = Path.Combine(previewSpoolFolder, filenb);
                    if (hasSpine)
                    {
                        savePathC = Path.Combine(previewSpoolFolder, filenc);
                    }
                }
                // 一時変換パス(見開きの右側)
                string savePathD = Path.Combine(previewSpoolFolder, "_" + filena);
                // 一時出力先パス (見開きの左側)
                string savePathE = null;
                // 一時出力先パス(背表紙)
                string savePathF = null;
                if (null == bothInfo)
                {
                    savePathE = Path.Combine(previewSpoolFolder, "_" + filenb);
                    if (hasSpine)
                    {
                        savePathF = Path.Combine(previewSpoolFolder, "_" + filenc);
                    }
                }

                // YAでは見開きファイル、FYでは右ページファイルが存在すれば出力しない
                if (!overwrite && File.Exists(savePathA))
                {
                    // Only savePathA decides the skip. When overwrite is false and that file
                    // exists, the method returns true without looking at the left or spine files,
                    // and NeedCompose is not cleared.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO,
                        string.Format("Save cancel. [file: {0}, orverwrite flag: {1}]", savePathA, overwrite));
                    if(null == bothInfo)
                    {
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO,
                            string.Format("Save cancel. [file: {0}, orverwrite flag: {1}]", savePathB, overwrite));
                    }
                    return true;
                }

                // 一時変換ファイルが存在した場合、削除する
                if (File.Exists(savePathD))
                {
                    // Leftover temporary files from an earlier run are removed so the renderers
                    // below start from an empty target.
                    File.Delete(savePathD);
                }
                if (null == bothInfo)
                {
                    if (File.Exists(savePathE))
                    {
                        File.Delete(savePathE);
                    }
                    if (hasSpine && File.Exists(savePathF))
                    {
                        File.Delete(savePathF);
                    }
                }

                // 出力先ファイルが存在する場合削除する
                if (File.Exists(savePathA))
                {
                    // Final files are deleted because File.Move(string, string) throws when the
                    // destination already exists, which would make the rename step fail.
                    File.Delete(savePathA);
                }
                if (null == bothInfo)
                {
                    if (File.Exists(savePathB))
                    {
                        File.Delete(savePathB);
                    }
                    if (hasSpine && File.Exists(savePathC))
                    {
                        File.Delete(savePathC);
                    }
                }

                // wkLayoutPath is used only in the front page branch below.
                string wkLayoutPath;
                if (PageType.Front == page.Type)
                {   // フォトブック表紙の場合
                    // For a front page, a full-spread working image named by _frontPagePreview is
                    // kept in the spool folder. It is rebuilt with a fresh layout when the file is
                    // missing or a new layout was requested.
                    wkLayoutPath = Path.Combine(previewSpoolFolder, _frontPagePreview);
                    if (!File.Exists(Path.Combine(previewSpoolFolder, _frontPagePreview)) || needLayout)
                    {
                        NewLayout(photobook, page);
                        // Resetting the flag stops the check below from running NewLayout a second
                        // time for the same front page.
                        needLayout = false;
                        SaveDoubleSpreadPage(photobook, page, wkLayoutPath);
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO,
                            string.Format("create complete. [file: {0}]", _frontPagePreview));
                    }
                }
                // Non-front pages, and front pages whose working image already existed, rebuild
                // the layout only when the caller asked for it.
                if (needLayout)
                {
                    NewLayout(photobook, page);
                }

                if (null == bothInfo)
                {
                    // Split mode renders into the temporary paths in the order left, right, spine;
                    // the spine path is null when there is no spine.
                    SaveSeparatePage(photobook, page, savePathE, savePathD, savePathF);
                }
                else
                {
                    SaveDoubleSpreadPage(photobook, page, savePathD);
                }

                // ファイルパスの変更
                try
                {
                    // Temporary files are moved onto their final names only after rendering has
                    // finished. A rename failure is logged with its stack trace and reported as
                    // false instead of being thrown.
                    File.Move(savePathD, savePathA);
                    if (null == bothInfo)
                    {
                        File.Move(savePathE, savePathB);
                        if (hasSpine)
                        {
                            File.Move(savePathF, savePathC);
                        }
                    }
                }
                catch (System.Exception exp)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.StackTrace);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Failed to rename file path.");
                    return false;
                }

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO,
                    string.Format("Saving completed. [file: {0}, orverwrite flag: {1}]", savePathA, overwrite));
                if (null == bothInfo)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO,
                        string.Format("Saving completed. [file: {0}, orverwrite flag: {1}]", savePathB, overwrite));
                }

                // NeedCompose is cleared only on this path, after every rename has succeeded; the
                // early true return and all false returns leave it unchanged.
                page.NeedCompose = false;   // ファイルが出力済みであることが確定した時、フラグを下ろす
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to output preview image.", exp);
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, " ** abort thread ** ");
                throw;
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }

            // Reached only when the try block completed without returning, meaning all preview
            // files were written and renamed.
            return true;
        }


        /// <summary>
        /// 指定されたページのプレビューファイルが存在するかチェックする
        /// </summary>
        /// <param name="photobook">フォトブック情報</param>
        /// <param name="page">対象ページ</param>
        /// <param name="previewSpoolFolder">画像出力先フォルダ名</param>
        /// <returns>true:ファイル存在、false:いずれかのファイルが存在しない</returns>
        public bool IsExistedPreviewImageFile(PhotoBook photobook, Page page, string previewSpoolFolder)
        {
            // The file names are resolved the same way as in OutputPreviewImage, but nothing is
            // created: invalid arguments or a missing spool folder give false.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);

            try
            {
                if (photobook == null || page == null || string.IsNullOrEmpty(previewSpoolFolder))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Invalid argument.");
                    return false;
                }

                if (!Directory.Exists(previewSpoolFolder))
                {
                    return false;
                }

                // hasSpine is computed as in OutputPreviewImage. It only decides whether a Spine
                // PreviewInfo entry must exist, because the result below depends on savePathA and
                // savePathB alone.
                bool hasSpine = false;
                if (PageType.Front == page.Type)
                {
                    List<PageDesign> frontDesign = page.SelectDesign.PageDesignList.Where(x => x.Type == PageType.Front).ToList();
                    int count = frontDesign.Count(x => x.FrontSpineWidth > 0);
                    if (0 < count)
                    {
                        hasSpine = true;
                    }
                }

                string filena = null;   // 出力先ファイル名取得
                string filenb = null;
                string filenc = null;
                // bothInfo chooses the mode; when it is set, the Both entry is looked up again
                // with Single in the else branch and gives the same file name.
                PreviewInfo bothInfo = page.PreviewInfo.SingleOrDefault(x => x.OutputRegion == OutputRegion.Both);

                if (null == bothInfo)
                {   // 見開きイメージファイルが無かった場合
                    // Here filenb holds the right-side name and filena the left-side name. Both
                    // files must exist for a true result, so the order does not change the
                    // outcome.
                    PreviewInfo rightInfo = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.RightSide);
                    filenb = rightInfo.FileName;
                    PreviewInfo leftInfo = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.LeftSide);
                    filena = leftInfo.FileName;
                    if (hasSpine)
                    {   // 背表紙
                        PreviewInfo spineInfo = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.Spine);
                        filenc = spineInfo.FileName;
                    }
                }
                else
                {
                    PreviewInfo info = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.Both);
                    filena = info.FileName;
                }

                string savePathA = Path.Combine(previewSpoolFolder, filena);    // 両面プレビューファイル名
                string savePathB = null;                                        // 奇数プレビューファイル名

                if (null == bothInfo)
                {
                    savePathB = Path.Combine(previewSpoolFolder, filenb);

                    // Split mode reports true only when both the left and right files exist.
                    return (File.Exists(savePathA) && File.Exists(savePathB));
                }
                else
                {
                    return File.Exists(savePathA);
                }
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                // A ServiceAppException passes through unchanged here, without the rewrapping used
                // by the other methods.
                throw;
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }
        }

        /// <summary>
        /// 画像を削除します。
        /// </summary>
        /// <param name="photobook">削除対象のフォトブック</param>
        /// <param name="page">削除対象のページ</param>
        /// <param name="frame">削除対象のフレーム</param>
        /// <returns>true 削除成功 false 削除失敗</returns>
        [Obsolete("YAでは使用しません。使用する場合はPI038-419への対応を検討してください。")]
        public bool DeleteImage(PhotoBook photobook, Page page, Frame frame)
        {
            // The photo book is not checked for null here; it is handed on to CreateMaskImage and
            // CreateEditImage as given.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);

            try
            {   // 引数チェック
                if (page == null || frame == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Invalid argument.");
                    return false;
                }

                // PageにFrameがあるかチェック
                if (page.FrameList.IndexOf(frame) == -1)
                {
                    // The frame must be an element of this page's FrameList; a frame taken from
                    // another page is rejected with false.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "No frame on the page.");
                    return false;
                }

                // 画像フレームであるかチェック
                if (FrameType.Image != frame.Type)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Frame type is not image.");
                    return false;
                }

                // The image reference is dropped without being disposed. The mask and edit images
                // are then regenerated for the now empty frame, mask first.
                frame.ImageData = null;
                CreateMaskImage(photobook, page, frame);
                CreateEditImage(photobook, page, frame);
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to delete image.", exp);
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }

            return true;
        }

        /// <summary>
        /// コメントを削除します。
        /// </summary>
        /// <param name="page">削除対象_ページ</param>
        /// <param name="frame">削除対象_フレーム</param>
        /// <returns>true:削除成功 false:削除失敗</returns>
        public bool DeleteComment(Page page, Frame frame)
        {
            // A comment is a Text frame whose TextData.Type is Comment. TextData is read only
            // after the frame type check passes, because the || operator short-circuits.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);

            try
            {   // 引数チェック
                if (page == null || frame == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Invalid argument.");
                    return false;
                }

                // PageにFrameがあるかチェック
                if (page.FrameList.IndexOf(frame) == -1)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "No frame on the page.");
                    return false;
                }

                // コメントであるかチェック
                if (FrameType.Text != frame.Type || TextType.Comment != frame.TextData.Type)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Frame type is not comment.");
                    return false;
                }

                // The frame is taken out of the page entirely, not just cleared; List.Remove
                // removes the first matching element.
                page.FrameList.Remove(frame);
                // Assigning null affects only the local parameter; the caller's reference to the
                // frame stays valid.
                frame = null;
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to delete comment.", exp);
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }

            return true;
        }

        /// <summary>
        /// スタンプを削除します。
        /// </summary>
        /// <param name="page">削除対象_ページ</param>
        /// <param name="frame">削除対象_フレーム</param>
        /// <returns>true:削除成功 false:削除失敗</returns>
        public bool DeleteStamp(Page page, Frame frame)
        {
            // Same checks as DeleteComment except for the type test. The stamp's resources are
            // released before the frame leaves the page.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);

            try
            {   // 引数チェック
                if (page == null || frame == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Invalid argument.");
                    return false;
                }

                // PageにFrameがあるかチェック
                if (page.FrameList.IndexOf(frame) == -1)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "No frame on the page.");
                    return false;
                }

                // スタンプであるかチェック
                if (FrameType.Stamp != frame.Type)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Frame type is not stamp.");
                    return false;
                }
                if (null != frame.StampData)
                {
                    // StampData is disposed and then detached, so a caller still holding the frame
                    // sees a null StampData.
                    frame.StampData.Dispose();
                }
                frame.StampData = null;
                page.FrameList.Remove(frame);
                frame = null;
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to delete stamp.", exp);
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }

            return true;
        }

        /// <summary>
        /// YA専用の関数 使用しないように注意
        /// 画像を設定します。引数で指定された画像、スタンプフレームに既存画像が上書きされる
        /// </summary>
        /// <param name="photobook">処理対象のフォトブック</param>
        /// <param name="page">処理対象のページ</param>
        /// <param name="frame">処理対象のフレーム YAでは画像のみ対象(スタンプは使われない)</param>
        /// <param name="image">設定用の画像</param>
        /// <returns>true 設定成功 false 設定失敗</returns>
        [Obsolete("YAでは使用しません。使用する場合はPI038-419への対応を検討してください。")]
        public bool AddImage(PhotoBook photobook, Page page, Frame frame, ImageData image)
        {
            // Unlike DeleteImage, this method does not check that the frame belongs to
            // page.FrameList. The image argument is not checked either, and a null image is
            // assigned as given.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_START);

            try
            {   // 引数チェック
                if (page == null || frame == null || frame == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Invalid argument.");
                    return false;
                }

                if (frame == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "No frame on the page.");
                    return false;
                }

                // 画像フレームであるかチェック
                if (FrameType.Image != frame.Type)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, "Frame type is not image.");
                    return false;
                }

                // The previous ImageData is replaced without being disposed, then the mask and
                // edit images are rebuilt from the new image in that order.
                frame.ImageData = image;
                CreateMaskImage(photobook, page, frame);
                CreateEditImage(photobook, page, frame);
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to add image.", exp);
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }

            return true;
        }

        /// <summary>
        /// ページに紐づくフレームごとの画像データを削除する。
        /// </summary>
        /// <param name="page">削除を行うページ</param>
        /// <returns>true:成功 false:失敗</returns>
        /// <remarks>
        /// YAでは使用しない
        /// </remarks>
        public bool DeletePageImages(Page page)
        {
            // Releases cached bitmaps and data of every frame on the page but keeps the frames
            // themselves in FrameList. A null page gives false and an empty FrameList gives true.
            try
            {
                // ページなし
                if (page == null)
                {
                    return false;
                }

                foreach (Frame frame in page.FrameList)
                {
                    if (null != frame.CompImage)
                    {
                        // CompImage, MaskImage and EditImage are disposed and set to null, so
                        // later null checks see them as absent.
                        frame.CompImage.Dispose();
                        frame.CompImage = null;
                    }
                    if (null != frame.MaskImage)
                    {
                        frame.MaskImage.Dispose();
                        frame.MaskImage = null;
                    }
                    if (null != frame.ImageData)
                    {
                        if (null != frame.ImageData.EditImage)
                        {
                            frame.ImageData.EditImage.Dispose();
                            frame.ImageData.EditImage = null;
                        }
                        if (null != frame.ImageData.AnalyzeImage)
                        {
                            // The analyze image is released through DisposeAnalyzeImage rather
                            // than a direct Dispose call, and no reference is cleared here.
                            frame.ImageData.DisposeAnalyzeImage();
                        }
                    }
                    if (null != frame.CalendarData)
                    {
                        // CalendarData, the stamp's ImageData and DesignPartsData are disposed but
                        // their references stay on the frame.
                        frame.CalendarData.Dispose();
                    }
                    if (frame.StampData != null && frame.StampData.ImageData != null)
                    {
                        frame.StampData.ImageData.Dispose();
                    }
                    if (frame.DesignPartsData != null)
                    {
                        frame.DesignPartsData.Dispose();
                    }
                }
            }
            catch (ServiceAppException exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(exp.ErrorLevel, exp.ErrorCode, "Failed to delete image.", exp);
            }
            catch (System.Exception exp)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.FUNCTION_END);
            }

            // Reached after every frame has been processed; any exception in the loop leaves the
            // remaining frames untouched and is rethrown as a ServiceAppException.
            return true;
        }
    }
}
