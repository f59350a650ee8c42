/*
 * Covers the page-level work of the photo book controller. It replaces the image in a page's image
 * frame and fits a frame's image with an initial scale and trim area. It builds the front cover
 * from master pages, carries text styles over from the previous order, and inserts a design-parts
 * layer under the one-point-design text frame. It also deletes pages and saves page previews as
 * JPEG files. SetFrontPageDefault duplicates a master page, passes it through
 * AddOnePointDesignFrame and inserts it at the head of PageBase. Both save methods and the spine
 * geometry rely on GetClipedPaperRect, which splits the page's display rectangle into a left and a
 * right half around the spine, scaled by the preview scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using AlroBex.Utility;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 印刷物処理クラス
    /// </summary>
    public partial class PhotoBookController
    {
        /// <summary>
        /// 引数で指定したフレームIDの画像を差し替える
        /// </summary>
        /// <param name="page">ページ</param>
        /// <param name="imageData">イメージデータ</param>
        /// <param name="frameId">差し替え対象画像のframeId</param>
        /// <exception cref="System.ArgumentException">
        /// 指定したpageが、NULLもしくは画像フレームが一つもない場合
        /// 指定したimageDataが、NULLである場合
        /// 指定したframeIdが範囲外（1未満、あるいは指定したpage内に含まれる画像フレーム数を超える）場合
        /// </exception>
        public void ReplacePageImageData(Page page, ImageData imageData, Int32 frameId)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                //引数指定のチェック
                if (page == null) throw new ArgumentException();
                // A null page or null imageData is rejected before FrameList is touched, so the
                // argument exception is raised instead of a null reference inside the query.
                if (imageData == null) throw new ArgumentException();
                //ページ内の画像フレームを取得
                List<Frame> frames = page.FrameList.Where(x => x.Type == FrameType.Image).ToList();
                // frameId is treated as 1-based and checked against the number of image frames
                // only, so text and design frames on the page do not count. The lookup below then
                // matches by Id, which relies on the image frames carrying Ids 1 through that
                // count. For example, with three image frames, frameId 4 and frameId 0 are both
                // rejected.
                if (frameId > frames.Count || frameId < 1) throw new ArgumentException();

                //画像データを取得して上書き
                Frame frame = frames.Single(x => x.Id == frameId);
                // Only the ImageData reference of the frame that matched frameId is replaced. Its
                // EditData, such as the trim area and scale, is not recomputed here.
                frame.ImageData = imageData;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception e)
            {
                // This catch also receives the ArgumentExceptions thrown above. It also receives
                // the InvalidOperationException from Single when no image frame, or more than one,
                // has the Id. Each is logged and rethrown wrapped as a fatal system
                // ServiceAppException.
                String message = "Failed to replace image data.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, message); 
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
            }
            finally { LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT); }
        }

        /// <summary>
        /// イメージフレーム用初期パラメータセット（イメージ専用）
        /// </summary>
        /// <param name="frame">対象となるイメージフレーム</param>
        /// <param name="inscribed">内接１：外接０</param>
        /// <returns>成否</returns>
        public Boolean CalcInitScale(Frame frame, bool inscribed)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                //対象となるフレームが、イメージフレームでない場合はなにもせずに終わる 
                if (frame.Type != FrameType.Image) { return false; }

                //rotation 方向を考慮した各ベクトルの調整
                if (frame.ImageData == null)
                {
                    // A missing ImageData is reported as an ArgumentNullException, which the
                    // general catch below turns into a fatal ServiceAppException.
                    String message = "frame.ImageData is null";
                    LogWriterCS.Instance.WriteLog(LogLevel.FATAL, message);
                    throw new ArgumentNullException(message);
                }

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, String.Format("file path: {0}", frame.ImageData.CurFilePath));

                //Scale値を計算
                double scale = 1.0;
                //元画像サイズ
                Size imgSize = new Size(frame.ImageData.MetaData.Width, frame.ImageData.MetaData.Height);
                //回転を考慮し、画像全体をトリミングする
                frame.ImageData.EditData.TrimArea = new Rectangle(0, 0, imgSize.Width, imgSize.Height);

                //回転等を加味したサイズを取得する
                Size rotatedSize = new Size(frame.ImageData.MetaData.Width, frame.ImageData.MetaData.Height);
                // The total rotation is the IO rotation plus the whole-image rotation, truncated
                // to int. Only exactly 90 or 270 swap width and height. For example, a 4000x3000
                // image at 90 is fitted as 3000x4000, while 0, 180 and any other value keep the
                // metadata size. The trim area has already been reset to the whole unrotated image
                // at this point, and RotateRect below starts from that reset.
                int rotateAngle = (int)frame.ImageData.IORotationPlusAllImageRotation;
                if (rotateAngle == 90 || rotateAngle == 270)
                {
                    rotatedSize = new Size(rotatedSize.Height, rotatedSize.Width);
                }

               // scale starts at 1.0 and is passed by ref, so the value CalcFitSize leaves in it
               // becomes the frame's scale. inscribed is passed through unchanged and selects the
               // fitting mode, per the parameter description.
               ImageUtility.CalcFitSize(new Size(frame.FrameRect.Width, frame.FrameRect.Height), rotatedSize, inscribed, ref scale);
                //画像サイズが作成領域サイズに合致するように、スケールを算出する
                Rectangle rectTrim = ImageUtility.RotateRect(rotateAngle, frame.ImageData.EditData.TrimArea, imgSize);
                //画像の回転を加味した画像描画エリアサイズを算出する
                rectTrim = ImageUtility.CalcNewDrawImageArea(frame.FrameRect, rectTrim, rotatedSize, scale);
                //回転、Scaleを加味したのTrimArea位置に変換する
                frame.ImageData.EditData.TrimArea = ImageUtility.RotateRect(360 - rotateAngle, rectTrim, rotatedSize);

                //フレームに適用
                frame.ImageData.EditData.Scale = scale;

                // The trim area goes through three steps. It is rotated into the rotated image's
                // coordinates, recomputed for the frame rectangle at the new scale, and rotated
                // back by 360 minus the angle. A copy of the scale is then handed by ref to
                // CorrectTrimmingArea, which may adjust it together with the trim area.
                double initscale = frame.ImageData.EditData.Scale;
                //歯抜け対策
                Rectangle newRect = ImageUtility.CorrectTrimmingArea(frame.ImageData.EditData.TrimArea,
                    frame.FrameRect, ref initscale, rotateAngle, new Size(frame.ImageData.MetaData.Width, frame.ImageData.MetaData.Height));
                
                // The corrected trim area and the possibly adjusted scale are written back as a
                // pair, so EditData holds values computed together.
                frame.ImageData.EditData.TrimArea = newRect;
                frame.ImageData.EditData.Scale = initscale;

                // true means EditData was fully updated. false is returned only for a frame that
                // is not an image frame, and that case leaves EditData unchanged.
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception e)
            {
                String message = "Failed to CalcInitScale.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, message); 
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
            }
            finally { LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT); }
        }

        #region 非公開メソッド

        /// <summary>
        /// ページマスター情報から表２ページを取得する
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="frontList">ページマスター情報一覧</param>
        /// <param name="orderInfo">商品オーダー情報</param>
        /// <param name="isMultiImageLayout">複数のイメージレイアウトの有無</param>
        /// <returns>取得結果</returns>
        private Boolean SetFrontPageDefault(PhotoBook photobook, List<Page> frontList, OrderInfo orderInfo, bool isMultiImageLayout)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                // A null photobook or frontList yields false without touching the book. orderInfo
                // is not checked, so a null there fails inside the try and is wrapped.
                if (photobook == null || frontList == null)
                {
                    return false;
                }

                Page pageObj = null;

                //背幅情報の取得
                Dictionary<Int32, Int32> spineWidthInfo = _spineWidthList;
                //ページ数で検索
                int spineWidth = spineWidthInfo[orderInfo.PageNumber];
                // The spine width above comes from _spineWidthList, keyed by the order's page
                // count. A page count with no entry throws KeyNotFoundException, which is wrapped
                // as a fatal ServiceAppException. Master pages are matched by that width through
                // their TypeOption.
                Page front = null;
                if (hasLatestOrderCondition)
                {
                    String filePath = CommonData.GetInstance().LatestOrderCondition[PageType.Front].Layout;
                    // When a previous order condition exists, its front layout path is tried
                    // first. This match requires the same spine width but does not check the page
                    // type, and Find returns the first match.
                    front = frontList.Find(x => { return x.FilePath == filePath && x.TypeOption == spineWidth; });
                }
                if (front == null)
                {
                    // Fallback when no previous order exists or its layout is not available for
                    // this spine width: the first Front-type master with that width.
                    front = frontList.Find(x => { return x.Type == PageType.Front && x.TypeOption == spineWidth; });
                    if (front == null)
                    {
                        // No master page for the spine width means no cover is created and
                        // PageBase is left unchanged.
                        return false;
                    }
                }

                // Everything below edits the object returned by DuplicatePageData, not the entry
                // found in frontList. AddOnePointDesignFrame requires this page to contain a
                // one-point-design text frame.
                pageObj = DuplicatePageData(front);

                //無地領域を写真の上に配置する
                AddOnePointDesignFrame(pageObj);

                //プレビューファイル名設定
                pageObj.PreviewInfo = new List<PreviewInfo>();

                //表２ページプレビュー情報
                PreviewInfo RightSide = new PreviewInfo();
                // The right side of the spread is the front cover preview.
                RightSide.OutputRegion = OutputRegion.RightSide;
                RightSide.FileName = PREVIEW_FMT_FRONT;
                pageObj.PreviewInfo.Add(RightSide);

                //無地ページは、表-裏の生成のため左右両方が必要になる

                //表-裏２ページプレビュー情報
                PreviewInfo LeftSide = new PreviewInfo();
                // The left side of the spread is the back cover preview.
                LeftSide.OutputRegion = OutputRegion.LeftSide;
                LeftSide.FileName = PREVIEW_FMT_BACKFRONT;
                pageObj.PreviewInfo.Add(LeftSide);

                //背表紙ページプレビュー情報
                if (pageObj.TypeOption > 0)
                {
                    // TypeOption equals the matched spine width, so a spine preview is added only
                    // for a nonzero width. A width of 0 gives two preview entries, and any
                    // positive width gives three.
                    PreviewInfo Center = new PreviewInfo();
                    Center.OutputRegion = OutputRegion.Spine;
                    Center.FileName = PREVIEW_FMT_SPINE;
                    pageObj.PreviewInfo.Add(Center);
                }

                // Index 0 places the cover before every page already in the book.
                photobook.PageBase.Insert(0, pageObj);

                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                // Thread aborts are logged and rethrown as they are, so they are not wrapped into
                // a ServiceAppException like other failures.
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
                throw;
            }
            catch (System.Exception e) { throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, e.Message, e); }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// フォント情報をフロントのデータ加工用情報に適用する。
        /// </summary>
        /// <param name="frontPage">フロントのページ情報</param>
        private void UseLatestOrderForEdit(Page frontPage)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                // The style is looked up with the dictionary indexer, so a LatestOrderCondition
                // without a Front key throws KeyNotFoundException. This method has no catch, so
                // that exception reaches the caller unwrapped.
                bool useDefaultValue = true;

                EditStyleInfo info = null;
                Dictionary<PageType, EditStyleInfo> latestOrderCondition = CommonData.GetInstance().LatestOrderCondition;

                //前回スタイルがなければ、スキップ
                info = latestOrderCondition[PageType.Front];
                // Only a non-null front style leads to any change; a null entry leaves the page as
                // it is.
                if (info != null)
                {
                    useDefaultValue = false;
                }

                //既存注文条件のスタイル情報を１つ以上保持していた場合は、それを引き継ぐことにした場合に適用する。
                //既存注文条件のスタイルが保持されていなかった場合はなにもしない
                if (!useDefaultValue)
                {
                    //スタイル情報取得
                    Dictionary<TextType, TextStyle> styleDic = info.TextStyleDic;

                    //本のタイトルのスタイル情報取得
                    if (styleDic.ContainsKey(TextType.Title))
                    {
                        // The negated condition is true only for a text frame whose TextData type
                        // is Title. Because of short-circuiting, TextData is read only for text
                        // frames. The front page is expected to hold such a frame whenever the
                        // style dictionary has a Title entry.
                        Frame targetFrame = frontPage.FrameList.Find(frame => !(frame.Type != FrameType.Text || frame.TextData.Type != TextType.Title));
                        // The stored value is cast to TextStyle before it is applied to the
                        // frame's text data.
                        TextStyle targetStyle = (TextStyle)styleDic[TextType.Title];
                        //既存注文条件のスタイルで表２のタイトルフレームを上書きする
                        AdaptTextStyle(targetFrame.TextData, targetStyle);
                    }

                    //本のサブタイトルのスタイル情報取得
                    if (styleDic.ContainsKey(TextType.SubTitle))
                    {
                        // Same lookup as for the title, matching the first text frame of type
                        // SubTitle.
                        Frame targetFrame = frontPage.FrameList.Find(frame => !(frame.Type != FrameType.Text || frame.TextData.Type != TextType.SubTitle));
                        TextStyle targetStyle = (TextStyle)styleDic[TextType.SubTitle];
                        //既存注文条件のスタイルで表２のサブタイトルフレームを上書きする
                        AdaptTextStyle(targetFrame.TextData, targetStyle);
                    }

                    //背表紙のスタイル情報取得
                    if (styleDic.ContainsKey(TextType.Spine))
                    {
                        // Same lookup, matching the first text frame of type Spine.
                        Frame targetFrame = frontPage.FrameList.Find(frame => !(frame.Type != FrameType.Text || frame.TextData.Type != TextType.Spine));
                        TextStyle targetStyle = (TextStyle)styleDic[TextType.Spine];
                        //既存注文条件のスタイルで表２の背表紙フレームを上書きする
                        AdaptTextStyle(targetFrame.TextData, targetStyle);
                    }

                    //表２1点デザインのスタイル情報取得
                    if (styleDic.ContainsKey(TextType.OnePointDesign))
                    {
                        // Same lookup for the one-point-design text. AdaptTextStyle then also
                        // applies the one-point-design fields, which requires this style to be a
                        // OnePointStyle.
                        Frame targetFrame = frontPage.FrameList.Find(frame => !(frame.Type != FrameType.Text || frame.TextData.Type != TextType.OnePointDesign));
                        TextStyle targetStyle = (TextStyle)styleDic[TextType.OnePointDesign];
                        //既存注文条件のスタイルで表２の1点デザインフレームを上書きする
                        AdaptTextStyle(targetFrame.TextData, targetStyle);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 既存注文条件のスタイルを適用する。
        /// </summary>
        /// <param name="textData">対象のテキストフレーム</param>
        /// <param name="style">適用するスタイル</param>
        private void AdaptTextStyle(TextData textData, TextStyle style)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                // ed refers to the text data's own edit object, so every assignment through it
                // changes the frame being styled.
                EditTextData ed = textData.EditData; //加工用テキストデータ
                //加工用テキストデータにスタイルを適用
                ed.FontName = style.Name;
                ed.Color = style.Color;
                ed.FontStyle = style.Style;
                // The direction is stored on the text data and also mapped onto the string format
                // flags below, so the two stay in agreement.
                textData.Direction = style.Direction;
                // Vertical text sets DirectionVertical with a bitwise OR, keeping any other flags
                // already on the format.
                switch ((TextDirection)style.Direction)
                {
                    //縦書き
                    case TextDirection.Vertical:
                        ed.Format.FormatFlags = ed.Format.FormatFlags | StringFormatFlags.DirectionVertical;
                        break;
                    //横書き（左から右）
                    case TextDirection.HolizontalLeftRight:
                    //横書き（右から左）
                    case TextDirection.HolizontalRightLeft:
                    // Both horizontal directions and any value outside the enum share this branch.
                    default:
                        // Clearing with AND NOT removes only the vertical flag and leaves every
                        // other format flag untouched.
                        ed.Format.FormatFlags = ed.Format.FormatFlags & ~StringFormatFlags.DirectionVertical;
                        break;
                }

                //1点デザイン用のデータを操作する
                if (textData.Type == TextType.OnePointDesign)
                {
                    //加工用オブジェクトをキャストする
                    EditOnePointData eotd = ed as EditOnePointData;
                    // For one-point-design text, the edit data must be an EditOnePointData and the
                    // style a OnePointStyle. The number is the stored Volume plus one, clamped to
                    // the category's MinVolume..MaxVolume. For example, Volume 4 with a maximum of
                    // 10 gives 5, while Volume 10 gives 11 and is clamped to 10.
                    OnePointStyle style1p = style as OnePointStyle;
                    //1点デザインのデザイン
                    eotd.OnePointType = style1p.OnePointType;
                    //年数or冊数デザインのとき
                    if (eotd.OnePointType == OnePointType.Number_BEAR
                        || eotd.OnePointType == OnePointType.Number_DOT
                        || eotd.OnePointType == OnePointType.Number_POT)
                    {
                        //Noは冊数を記録したVolumeの次の年度
                        eotd.Number = style1p.Volume + 1;
                        //最大冊数
                        if (eotd.Number > CommonData.GetInstance().SelectedConfigCategory.MaxVolume)
                            eotd.Number = CommonData.GetInstance().SelectedConfigCategory.MaxVolume;
                        //最小冊数
                        else if (eotd.Number < CommonData.GetInstance().SelectedConfigCategory.MinVolume)
                            eotd.Number = CommonData.GetInstance().SelectedConfigCategory.MinVolume;
                    }
                    //年号デザインのとき
                    eotd.YearFrom = CommonData.GetInstance().ScreenData.StartYMD.Value.Year;
                    // The year range is set for every one-point type, not only year designs. It
                    // takes the years of the screen's start and end dates, and Value throws if
                    // either date is unset.
                    eotd.YearTo = CommonData.GetInstance().ScreenData.EndYMD.Value.Year;
                }
                //1点デザイン以外のフレーム
                else
                {
                    //文字列パラメータを操作する
                    ed.Format.Alignment = style.Alignment;
                    // Alignment and line alignment are copied only for frames that are not
                    // one-point designs.
                    ed.Format.LineAlignment = style.LineAlignment;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// ページに1点デザインフレームを追加する
        /// </summary>
        /// <param name="page">ページ</param>
        public Frame AddOnePointDesignFrame(Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                //1点デザインフレームを取得する
                Frame onePointDesign = page.FrameList.Find(f =>
                {
                    // Frames without TextData are skipped, so image and design frames never match.
                    return f.TextData == null ? false : f.TextData.Type == TextType.OnePointDesign;
                });

                //1点デザインフレームのIndexを取っておく
                int index = page.FrameList.FindIndex(f =>
                {
                    // FindIndex uses the same predicate as Find above, so both refer to the first
                    // one-point-design frame.
                    return f.TextData == null ? false : f.TextData.Type == TextType.OnePointDesign;
                });

                // Id, Order and LayerIndex are raised by 100 so the new layer can take the value
                // just below each one. For example, a text frame with Id 3 becomes 103 and the
                // layer gets 102. If the page has no one-point-design frame, onePointDesign is
                // null here and the failure is wrapped as a ServiceAppException.
                onePointDesign.Id += 100;
                onePointDesign.Order += 100;
                onePointDesign.LayerIndex += 100;
                Frame pointLayerFrame = new Frame();
                pointLayerFrame.Type = FrameType.DesignParts;
                pointLayerFrame.FrameRect = onePointDesign.FrameRect;
                pointLayerFrame.Rotateangle = 0;
                pointLayerFrame.Id = onePointDesign.Id - 1;
                pointLayerFrame.ImageLayout = ImageLayoutMode.Fit;
                pointLayerFrame.BgColor = Color.Transparent;
                pointLayerFrame.Order = onePointDesign.Order - 1;
                pointLayerFrame.LayerIndex = onePointDesign.LayerIndex - 1;
                // The layer is not user-modifiable, has no image file names and starts with an
                // empty DesignPartsData.
                pointLayerFrame.Modifiable = false;
                pointLayerFrame.UnmodifiableImageFileName = null;
                pointLayerFrame.UnmodifiablePreviewImageFileName = null;
                pointLayerFrame.DesignPartsData = new DesignPartsData();
                // Inserting at the text frame's index puts the layer directly before it in
                // FrameList, and the text frame moves to index + 1.
                page.FrameList.Insert(index, pointLayerFrame);
                pointLayerFrame.IsOnePointDesignFrame = true;
                // The caller receives the new layer frame, not the shifted text frame.
                return pointLayerFrame;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to add OnePointDesignFrame.", e); 
            }
            finally { LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT); }
        }
        #endregion

        /// <summary>
        /// 指定したページを削除する(ユーザーページのみ削除される)
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="page">ページ</param>
        /// <returns>成否</returns>
        public Boolean DeletePage(PhotoBook photobook, Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            try
            {
                // A null book or page is logged and reported as false rather than thrown.
                if (photobook == null || page == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.FATAL, "Argument is null");
                    return false;
                }

                // A page not contained in PageBase is reported as false, and nothing is removed or
                // disposed.
                Int32 index = photobook.PageBase.IndexOf(page);
                if (index == -1)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.FATAL, "Target page is not found");
                    return false;
                }

                // The page is kept in a local before removal so its frame images can still be
                // released afterwards.
                Page delPage = photobook.PageBase[index];
                //ページリストから削除
                photobook.PageBase.Remove(photobook.PageBase[index]);

                //メモリ解放
                foreach (Frame frame in delPage.FrameList)
                {
                    // Each frame's composite and mask images are disposed and nulled. Any other
                    // holder of this page object will see null images afterwards.
                    if (frame.CompImage != null)
                    {
                        frame.CompImage.Dispose();
                        frame.CompImage = null;
                    }
                    if (frame.MaskImage != null)
                    {
                        frame.MaskImage.Dispose();
                        frame.MaskImage = null;
                    }
                }
                delPage = null;

                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Abort thread.");
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to delete page.", e);
            }
            finally { LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT); }
        }

        /// <summary>
        /// 印刷物ページを画像ファイルとして保存する（片面表示）
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="p">対象ページ</param>
        /// <param name="saveFilePathLeft">保存先ファイルパス（左側）</param>
        /// <param name="saveFilePathRight">保存先ファイルパス（右側）</param>
        /// <param name="spineFilePath">保存先ファイルパス（2ページ分の背表紙）</param>
        public void SaveSeparatePage(PhotoBook photobook, Page p, String saveFilePathLeft, String saveFilePathRight, String spineFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            // bmp is declared outside the try so the finally block can dispose it on every path.
            // There is no general catch here, so exceptions other than thread aborts reach the
            // caller unwrapped.
            Bitmap bmp = null;
            try
            {
                // The clip rectangles are already scaled by the preview scale, and the bitmap is
                // sized from them.
                ClipRect clip = GetClipedPaperRect(photobook, p, photobook.SizeInfo.PreviewImageScale);
                Rectangle rectLeftSide = clip.LeftSide;
                Rectangle rectRightSide = clip.RightSide;
                // This is the horizontal midpoint of the full spread. For example, X 10 and Width
                // 1000 give 510; it is passed to DrawBindingImage as the centre position.
                int centerPos = clip.Both.Width / 2 + clip.Both.X;

                //印刷物作成
                bmp = new Bitmap(clip.Both.Width, clip.Both.Height);
                // Drawing is shifted by the negated origin of clip.Both, matching a bitmap sized
                // to that rectangle. The binding image is drawn onto the same bitmap before it is
                // split.
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    //印刷物描画
                    DrawPage(g, photobook, p, 1.0,
                            new Point(-clip.Both.X, -clip.Both.Y), false,
                            new Rectangle(new Point(0, 0), bmp.Size));

                    //のりしろ表示
                    DrawBindingImage(g, photobook, p, rectLeftSide, centerPos);
                }

                //左側を保存
                using (Bitmap bmpLeft = new Bitmap(rectLeftSide.Width, rectLeftSide.Height))
                {
                    // LeftSide starts at the same origin as Both, so drawing the whole spread at
                    // 0,0 into a bitmap only LeftSide wide crops it to the left half.
                    using (Graphics gLeft = Graphics.FromImage(bmpLeft))
                    {
                        gLeft.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                        // A 2-pixel gray border is drawn along all four edges. Lines at x = Width
                        // or y = Height lie on the bitmap boundary, so only part of the pen width
                        // shows there.
                        using (Pen p1 = new Pen(GRAYEDGE, 2.0f))
                        {
                            gLeft.DrawLine(p1, new Point(rectLeftSide.Width, 0),
                                new Point(rectLeftSide.Width, rectLeftSide.Height));
                            gLeft.DrawLine(p1, new Point(0, 0),
                                new Point(rectLeftSide.Width, 0));
                            gLeft.DrawLine(p1, new Point(0, 0),
                                new Point(0, rectLeftSide.Height));
                            gLeft.DrawLine(p1, new Point(0, rectLeftSide.Height),
                                new Point(rectLeftSide.Width, rectLeftSide.Height));
                        }
                    }
                    // The left half is written to its own JPEG file.
                    bmpLeft.Save(saveFilePathLeft, ImageFormat.Jpeg);
                }

                //右側を保存
                using (Bitmap bmpRight = new Bitmap(rectRightSide.Width, rectRightSide.Height))
                {
                    using (Graphics gRight = Graphics.FromImage(bmpRight))
                    {
                        // Shifting by the difference of the two halves' X positions puts the right
                        // half's left edge at x = 0. For example, LeftSide.X 10 and RightSide.X
                        // 530 draw the spread at -520.
                        gRight.DrawImage(bmp, -rectRightSide.X + rectLeftSide.X, 0, bmp.Width, bmp.Height);
                        using (Pen p1 = new Pen(GRAYEDGE, 2.0f))
                        {
                            // Both halves are built from the same display rectangle height, so
                            // using the left half's height here gives the same line as the right
                            // half's.
                            gRight.DrawLine(p1, new Point(rectRightSide.Width, 0),
                                new Point(rectRightSide.Width, rectLeftSide.Height));
                            gRight.DrawLine(p1, new Point(0, 0),
                                new Point(rectRightSide.Width, 0));
                            gRight.DrawLine(p1, new Point(0, 0),
                                new Point(0, rectRightSide.Height));
                            gRight.DrawLine(p1, new Point(0, rectRightSide.Height),
                                new Point(rectRightSide.Width, rectRightSide.Height));
                        }
                    }
                    // The right half is written to its own JPEG file.
                    bmpRight.Save(saveFilePathRight, ImageFormat.Jpeg);
                }

                // A null or empty spine path skips the spine image entirely.
                if (!String.IsNullOrEmpty(spineFilePath))
                {
                    // The spine is the gap between the two halves. For example, with Both.X 10, a
                    // left width of 500 and RightSide.Left 540, the gap is 540 - 500 - 10 = 30
                    // pixels wide. It starts at x 500 in the spread bitmap, so drawing at -500
                    // places it at x = 0.
                    int spinePos = clip.LeftSide.Width;
                    using (Bitmap bmpSpine = new Bitmap(
                            clip.RightSide.Left - spinePos - rectLeftSide.X, clip.LeftSide.Height))
                    {
                        using (Graphics gSpine = Graphics.FromImage(bmpSpine))
                        {
                            gSpine.DrawImage(bmp, -spinePos, 0, bmp.Width, bmp.Height);
                        }
                        // The spine strip is saved as a JPEG only when a path was given.
                        bmpSpine.Save(spineFilePath, ImageFormat.Jpeg);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "*** Thread abort ***");
                throw;
            }
            finally
            {
                // The spread bitmap is released here whether saving succeeded or failed.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 印刷物ページを画像ファイルとして保存する（見開き表示）
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="p">対象ページ</param>
        /// <param name="saveFilePath">保存先ファイルパス</param>
        public void SaveDoubleSpreadPage(PhotoBook photobook, Page p, String saveFilePath)
        {
            // Entry and exit are logged at WARN with a MEASURE prefix, unlike the DEBUG entry logs
            // used elsewhere in this class.
            LogWriterCS.Instance.WriteLog(LogLevel.WARN, "<MEASURE>" + LogMessage.ENTRY);
            Bitmap bmp = null;
            try
            {
                ClipRect clip = GetClipedPaperRect(photobook, p, photobook.SizeInfo.PreviewImageScale);
                Rectangle rect = clip.Both;

                //印刷物作成
                bmp = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    //印刷物描画
                    DrawPage(g, photobook, p, 1.0,
                        new Point(-rect.X, -rect.Y), false,
                        new Rectangle(new Point(0, 0), bmp.Size));

                    // The midpoint of the full spread in clip coordinates is passed to
                    // DrawBindingImage as the binding position.
                    int spinePos = clip.Both.Width / 2 + clip.Both.X;
                    //のりしろ表示
                    DrawBindingImage(g, photobook, p, rect, spinePos);

                    //グレー表示を UI に合わせる & 縁がない印刷物への表示の実装に伴うバグ修正のため、グレー表示を行う
                    if (p.Type == PageType.Front && photobook.Design.Side == PrintSide.Both && p.TypeOption != 0)
                    {
                        // With no spine width list available, the width stays 0 and both lines
                        // fall on the centre of the bitmap.
                        int spineWidth = 0;
                        CommonData cd = CommonData.GetInstance();
                        if (cd.SpineWidthList != null && cd.SpineWidthList.Count != 0)
                        {
                            // This width comes from CommonData's list, keyed by the order's page
                            // count; a missing key throws.
                            spineWidth = cd.SpineWidthList[cd.OrderInfo.PageNumber];
                        }

                        using (Pen pen = new Pen(GRAYEDGE, 4.0f))
                        {
                            // The lines sit symmetrically around the bitmap centre, using bitmap
                            // coordinates that start at 0. For example, if rect.Width is 2000 and
                            // SpineWidthRate times spineWidth is 0.02, the lines fall at (2000 -
                            // 40) / 2 = 980 and (2000 + 40) / 2 = 1020.
                            int SpineOffset = (int)(rect.Width - rect.Width * SpineWidthRate * spineWidth) / 2;
                            int SpineRight = (int)(rect.Width + rect.Width * SpineWidthRate * spineWidth) / 2;
                            g.DrawLine(pen, new Point(SpineOffset, 0), new Point(SpineOffset, rect.Height));
                            g.DrawLine(pen, new Point(SpineRight, 0), new Point(SpineRight, rect.Height));
                        }
                    }
                }

                //指定位置に保存
                bmp.Save(saveFilePath, ImageFormat.Jpeg);
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "*** Thread abort ***");
                throw;
            }
            finally
            {
                // The bitmap is released on every path, including after a thread abort.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "<MEASURE>" + LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 指定したページのプレビュー時のサイズを取得する
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="p">対象ページ</param>
        /// <param name="previewScale">対象ページのプレビュー倍率（GetClientSize());</param>
        /// <returns>用紙サイズ</returns>
        public Size GetPaperSize(PhotoBook photobook, Page p, double previewScale)
        {
            // The base paper size is scaled by previewScale, so a scale of 1.0 returns the base
            // size itself.
            return ImageUtility.ScaleSize(GetBasePaperSize(photobook, p), previewScale);
        }

        /// <summary>
        /// 指定したページのベースのサイズを取得する
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="p">対象ページ</param>
        /// <returns>用紙サイズ</returns>
        public Size GetBasePaperSize(PhotoBook photobook, Page p)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            PageDesign pd = null;
            try
            {
                pd = GetPageDesign(photobook, p);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to get paper size.", e);
            }
            finally { LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT); }
            // The size is read after the finally block, so the EXIT log comes before it. Any
            // failure in GetPageDesign has already been thrown by this point.
            return pd.BasePaperSize;
        }

        /// <summary>
        /// 指定したページの表示矩形を取得する
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="p">対象ページ</param>
        /// <returns>表示矩形</returns>
        public Rectangle GetPaperDisplayRectangle(PhotoBook photobook, Page p)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTRY);
            PageDesign pd = null;
            try
            {
                pd = GetPageDesign(photobook, p);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to GetPaperDisplayRectangle.", e);
            }
            finally { LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT); }
            // As in GetBasePaperSize, the rectangle is returned after logging EXIT.
            return pd.DisplayRect;
        }

        /// <summary>
        /// 指定したページの除外矩形を取得する
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="p">対象ページ</param>
        /// <param name="previewScale">対象ページのプレビュー倍率（GetClientSize());</param>
        /// <returns>対象ページの除外矩形</returns>
        public ClipRect GetClipedPaperRect(PhotoBook photobook, Page p, double previewScale)
        {
            // Nothing here logs or wraps exceptions, so failures from GetPageDesign or the
            // conversion reach the caller as they are.
            ClipRect clr = new ClipRect();
            PageDesign pd = null;
            int spineWidthHalf = 0;

            pd = GetPageDesign(photobook, p);
            // Only front pages reserve room for a spine; for any other page the two halves meet at
            // the centre.
            if (p.Type == PageType.Front)
            {
                // The spine width is halved and truncated before conversion; for example, a width
                // of 5 gives 2.
                spineWidthHalf = (int)(pd.FrontSpineWidth / 2);
            }
            // The half spine width is converted to pixels at the resolution of the template
            // product data.
            int spineWidthPix = (int)(UnitConverter.MM2Pixel(spineWidthHalf, 
                _templateList.ProductData.Resolution));
            // Both covers the whole display rectangle, scaled by previewScale.
            clr.Both = ImageUtility.ScaleRectangle(pd.DisplayRect, previewScale);
            // The halves are computed in unscaled units and then scaled. For example, a display
            // rectangle at X 0 and 2000 wide with a 40-pixel half spine gives a left half from 0
            // to 960 and a right half from 1040 to 2000, leaving an 80-pixel gap for the spine.
            // With an odd width, integer division drops a pixel.
            clr.LeftSide = ImageUtility.ScaleRectangle(new Rectangle(
                pd.DisplayRect.Location,
                new Size(pd.DisplayRect.Width / 2 - spineWidthPix,
                pd.DisplayRect.Height)), previewScale);
            clr.RightSide = ImageUtility.ScaleRectangle(new Rectangle(
                new Point(pd.DisplayRect.Left + pd.DisplayRect.Width / 2 + spineWidthPix,
                pd.DisplayRect.Top),
                new Size(pd.DisplayRect.Width / 2 - spineWidthPix,
                pd.DisplayRect.Height)), previewScale);
            // The caller gets the three rectangles together: the whole spread, the left half and
            // the right half, all at the preview scale.
            return clr;
        }
    }
}
