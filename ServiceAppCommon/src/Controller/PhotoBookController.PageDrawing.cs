/*
 * Supports the photo-book page editor and preview. AnimationExchangeImage slides two frames toward
 * each other's centres step by step while a callback redraws them, and ExchangeImageOfPage then
 * swaps their images and rebuilds each frame's display images through NewFrameLayout.
 * CanDeletePage and CanAddingPage allow a page-count change only when the spine width stored for
 * the new count equals the width for the current count. CalcDrawPageRect, DrawPage,
 * DrawPageWithNoEdge and DrawFrame scale page, background and frames into a preview rectangle, and
 * GetFrameRect and GetFrameRectWithOutEdge group frames by their scaled rectangles.
 * NewFrameLayout, DrawPage and DrawPageWithNoEdge all lock _syncDrawPageObject, and the no-edge
 * drawing mode draws the EditImage.Anim thumbnail that NewFrameLayout builds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Drawing.Drawing2D;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Utility;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using System.Security.Cryptography;

namespace ServiceApp.Common.Controller
{
    public partial class PhotoBookController
    {
        /// <summary>アニメーションの進捗通知（true を返すと中断）</summary>
        public delegate bool Progress(int current, int total);

        /// <summary>
        /// アニメーション
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="frame1"></param>
        /// <param name="frame2"></param>
        /// <returns></returns>
        public bool AnimationExchangeImage(Progress progress, Frame frame1, Frame frame2)
        {
            // Logs entry here; the finally block logs exit on every path, including cancellation
            // and exceptions.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);

            //f1の座標
            System.Drawing.Rectangle f1Rect;
            // The original rectangles are kept so the finally block can put both frames back where
            // they started, whether the animation completes, is cancelled, or throws; the moves
            // made during the loop are only temporary.
            System.Drawing.Rectangle f1OrigRect = frame1.FrameRect;

            //f2の座標
            System.Drawing.Rectangle f2Rect;
            System.Drawing.Rectangle f2OrigRect = frame2.FrameRect;

            //ｘ座標が違う距離
            int distanceX;

            //ｙ座標が違う距離
            int distanceY;

            //ｘ座標が違うのは絶対値
            int absDistanceX;

            //ｙ座標が違うのは絶対値
            int absDistanceY;

            // In both branches below this ends up as the per-step Y movement, while rectCenterX
            // ends up as the per-step X movement.
            int distanceOfOneStep;

            try
            {
                //f1の中心座標を取り込む
                System.Drawing.Point f1CenterOrig = new Point(frame1.FrameRect.X + (frame1.FrameRect.Width / 2), frame1.FrameRect.Y + (frame1.FrameRect.Height / 2));
                System.Drawing.Point f2CenterOrig = new Point(frame2.FrameRect.X + (frame2.FrameRect.Width / 2), frame2.FrameRect.Y + (frame2.FrameRect.Height / 2));

                //f1の座標を取り込む
                f1Rect = frame1.FrameRect;

                //f2の座標を取り込む
                f2Rect = frame2.FrameRect;
                
                //ｘ座標が違う距離
                distanceX = f2CenterOrig.X - f1CenterOrig.X;

                //ｙ座標が違う距離
                distanceY = f2CenterOrig.Y - f1CenterOrig.Y;
                
                //ｘ座標が違うのは絶対値
                absDistanceX = System.Math.Abs(distanceX);
                
                //ｙ座標が違うのは絶対値
                absDistanceY = System.Math.Abs(distanceY);

                // distanceOfStep is the loop stride, measured along whichever axis has the larger
                // distance; maxDistance is that larger distance.
                int distanceOfStep = 0;
                int maxDistance = 0;
                double rate = 0;
                int rectCenterX;

                //１移動距離
                distanceOfOneStep = 0;

                // The dominant axis is split into ten steps and the other axis moves in
                // proportion. Example: centres (100,100) and (300,150) give distanceX 200 and
                // distanceY 50, so the X branch runs with rate 0.25, an X step of 20, a Y step of
                // (int)(20*0.25)=5 and a stride of 20.
                if (absDistanceY > absDistanceX)
                {
                    maxDistance = absDistanceY;
                    rate = (double)absDistanceX / (double)absDistanceY;

                    // Integer division: when the dominant distance is under 10, the step and the
                    // stride are 0 and the loop below never runs, so the method goes straight to
                    // the final progress report.
                    distanceOfOneStep = maxDistance / 10;
                    rectCenterX = (int)((distanceOfOneStep) * rate);

                    distanceOfStep = distanceOfOneStep;
                }
                else
                {
                    maxDistance = absDistanceX;
                    rate = (double)absDistanceY / (double)absDistanceX;

                    rectCenterX = maxDistance / 10;
                    distanceOfOneStep = (int)((rectCenterX) * rate);

                    distanceOfStep = rectCenterX;
                }

                //アニメーションする
                for (int i = 0; distanceOfStep > 0 && i < maxDistance - distanceOfStep; i += distanceOfStep)
                {
                    // Each frame moves toward the other's original centre. In the example, i runs
                    // 0,20,…,160 (i < 180), which is nine steps, so f1's centre ends at (280,145)
                    // and f2's at (120,105): close to the target but short of a full swap.
                    if (distanceX >= 0)
                    {
                        f1CenterOrig.X += rectCenterX;
                        f2CenterOrig.X -= rectCenterX;
                    }
                    else
                    {
                        f1CenterOrig.X -= rectCenterX;
                        f2CenterOrig.X += rectCenterX;
                    }

                    if (distanceY >= 0)
                    {
                        f1CenterOrig.Y += distanceOfOneStep;
                        f2CenterOrig.Y -= distanceOfOneStep;
                    }
                    else
                    {
                        f1CenterOrig.Y -= distanceOfOneStep;
                        f2CenterOrig.Y += distanceOfOneStep;
                    }

                    // The rectangle is rebuilt from the moved centre. Width and height are
                    // untouched, so FrameRect's size stays the original size.
                    f1Rect.X = f1CenterOrig.X - (frame1.FrameRect.Width / 2);
                    f1Rect.Y = f1CenterOrig.Y - (frame1.FrameRect.Height / 2);
                    // The moved rectangle is written back into the frame itself, because the
                    // callback receives only numbers and must read positions from the frames to
                    // draw them.
                    frame1.FrameRect = f1Rect;

                    f2Rect.X = f2CenterOrig.X - (frame2.FrameRect.Width / 2);
                    f2Rect.Y = f2CenterOrig.Y - (frame2.FrameRect.Height / 2);
                    frame2.FrameRect = f2Rect;

                    // The total passed is always absDistanceX, whichever axis is dominant. A true
                    // return aborts with false, and the finally block still restores both
                    // rectangles.
                    if (progress(i, absDistanceX))
                    {
                        return false;
                    }
                   
                }

                // Final report with current equal to total; its return value is ignored, so
                // cancelling at this point has no effect and true is returned.
                progress(absDistanceX, absDistanceX);
                return true;
            }
            catch (ServiceAppException)
            {
                // Exceptions already of the application type pass through unchanged; any other
                // exception is logged and wrapped as a fatal system error.
                throw;
            }
            catch (System.Exception e)
            {
                string message = "Failed to animation.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
            }
            finally
            {
                // Restoring here means the caller never sees the intermediate positions; the
                // actual image exchange is left to other code such as ExchangeImageOfPage.
                frame1.FrameRect = f1OrigRect;
                frame2.FrameRect = f2OrigRect;

                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }
        }

        /// <summary>
        /// ページ数が削除可能かを判断
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="minPageCount"></param>
        /// <returns></returns>
        public ErrorCode CanDeletePage(PhotoBook photobook, Page page, int minPageCount)
        {
            // Only a try/finally follows, so exceptions from the lookups below reach the caller
            // unwrapped.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);

            try
            {

                // _spineWidthList maps a page count to a spine width. Indexing a count it does not
                // contain throws KeyNotFoundException.
                Dictionary<int, int> widthList = _spineWidthList;
                // The count comes from the price controller for the whole photobook; the page
                // argument is not read.
                int needPageCount = ControllerContainer.Instance().PriceController.GetPageCountByPhotoBook(photobook);

                // At or below the minimum no deletion is allowed, and PageCountIsZero is the code
                // reported.
                if (needPageCount <= minPageCount)              //印刷ページ数が最小印刷ページ―数より小さい場合
                {
                    return ErrorCode.PageCountIsZero;           //削除不可
                }

                // Compares the spine width now with the width after deletion. Example: 24 pages
                // double-sided compares widthList[24] with widthList[22]; if they differ the
                // result is SpineWidthLimit.
                int before = widthList[needPageCount];
                int after = 0;
                // One-sided products lose one printed page per deletion, others lose two, so the
                // comparison looks back one or two entries.
                if (CommonData.GetInstance().TemplateList.ProductData.PrintSide == PrintSide.One)
                {
                    after = widthList[needPageCount - 1];
                }
                else
                {
                    after = widthList[needPageCount - 2];
                }
                if (before != after)
                {
                    return ErrorCode.SpineWidthLimit;
                }

                return ErrorCode.Success;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }

        }

        /// <summary>
        /// ページ数が追加可能かを判断
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public bool CanAddingPage(PhotoBook photobook, Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);

            try
            {

                Dictionary<int, int> widthList = _spineWidthList;
                // Unlike CanDeletePage, this uses the photobook's PageBase count directly and
                // always looks one entry ahead, whatever the print side.
                int pagecnt = photobook.PageBase.Count;

                // Adding is refused when the spine width would change. A count at the end of the
                // table throws KeyNotFoundException.
                int before = widthList[pagecnt];
                int after = widthList[pagecnt + 1];
                if (before != after)
                {
                    return false;
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }

        }

        /// <summary>
        /// 枠内の画像入れ替え
        /// </summary>
        /// <param name="frame1"></param>
        /// <param name="frame2"></param>
        /// <returns></returns>
        public void ExchangeImageOfPage(PhotoBook photobook,Page page, Frame frame1, Frame frame2)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);

            try
            {
                // Frames that are null or not image frames make this a silent no-op.
                if (frame1 == null || frame2 == null)
                {
                    return;
                }
                if (frame1.Type != FrameType.Image || frame2.Type != FrameType.Image)
                {
                    return;
                }
                ImageData bkImageData = null;
                // Only the ImageData references are swapped; each frame keeps its own rectangle
                // and layout mode. If either frame had null ImageData, the LatestFrameSize reads
                // below throw, and the catch wraps that as a system error.
                bkImageData = frame1.ImageData;
                frame1.ImageData = frame2.ImageData;
                frame2.ImageData = bkImageData;
                //枠情報を入れ替え
                Size frame1LatestFrameSize = frame1.ImageData.LatestFrameSize;
                Size frame2LatestFrameSize = frame2.ImageData.LatestFrameSize;

                // The initial scale is recomputed for the new image, in fit mode when the frame's
                // layout is Fit, before NewFrameLayout rebuilds the display images that depend on
                // it.
                CalcInitScale(frame1, (frame1.ImageLayout == ImageLayoutMode.Fit));
                NewFrameLayout(photobook, page, frame1);
                UpdateUserRating(frame1, frame1.ImageData);
                // A square frame is given the stored size that came with the other frame's
                // incoming image; any other frame records its own current rectangle size.
                if (frame1.IsSquareFrame)
                {
                    frame1.ImageData.LatestFrameSize = frame2LatestFrameSize;

                }
                else
                {
                    frame1.ImageData.LatestFrameSize = frame1.FrameRect.Size;
                }

                // The same scale, layout, rating and size steps as for frame1, applied to frame2
                // using the first captured size.
                CalcInitScale(frame2, (frame2.ImageLayout == ImageLayoutMode.Fit));
                NewFrameLayout(photobook, page, frame2);
                UpdateUserRating(frame2, frame2.ImageData);
                if (frame2.IsSquareFrame)
                {
                    frame2.ImageData.LatestFrameSize = frame1LatestFrameSize;
                }
                else
                {
                    frame2.ImageData.LatestFrameSize = frame2.FrameRect.Size;
                }
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                string message = "Failed to exchange images.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }
        }

        /// <summary>
        /// 映像のレイアウト（表示サイズより小さい場合はサムネイル１０２４で表示）
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="f"></param>
        public void NewFrameLayout(PhotoBook photobook, Page page, Frame f)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);

            try
            {
                // Only image frames have display images to rebuild.
                if (f.Type != FrameType.Image)
                {
                    return;
                }

                // The same lock is held by DrawPage and DrawPageWithNoEdge, so display images are
                // never replaced while a page is being drawn from them.
                lock (_syncDrawPageObject)
                {
                    // Rebuilding requires image data with a current file path and a real image; a
                    // NoImage frame goes to the reset branch further down.
                    if (f.ImageData != null && f.ImageData.CurFilePath != null && !f.ImageData.NoImage)
                    {
                        // Images are read only when no edited image is loaded yet; otherwise the
                        // existing EditImage is re-processed in place.
                        if (f.ImageData.EditImage == null || f.ImageData.EditImage.Original == null)
                        {
                            double Scale = 1.0;
                            // Scale receives the factor that fits the image's metadata size into a
                            // 1024×1024 box.
                            ImageUtility.CalcFitSize(new Size(1024, 1024), new Size(f.ImageData.MetaData.Width, f.ImageData.MetaData.Height), true, ref Scale);
                            // Images wider or taller than 1024 are read at that reduced factor;
                            // smaller ones are read at full size.
                            if ((f.ImageData.MetaData.Width > 1024 || f.ImageData.MetaData.Height > 1024) && f.ImageData.NoImage == false)
                            {
                                ControllerContainer.Instance().ImageController.ReadImage4Edit(f.ImageData, Scale);
                            }
                            else if (f.ImageData.NoImage)
                            {
                                string curFilePath = f.ImageData.CurFilePath;
                                if (f.ImageData.IsCopied)
                                {
                                    f.ImageData.FilePath = _strMissingImagePath;
                                }
                                else
                                {
                                    f.ImageData.OriginalFilePath = _strMissingImagePath;
                                }

                                ControllerContainer.Instance().ImageController.ReadImage4Edit(f.ImageData, 1.0);

                                if (f.ImageData.IsCopied)
                                {
                                    f.ImageData.FilePath = curFilePath;
                                }
                                else
                                {
                                    f.ImageData.OriginalFilePath = curFilePath;
                                }
                            }
                            else
                            {
                                ControllerContainer.Instance().ImageController.ReadImage4Edit(f.ImageData, 1.0);
                            }
                        }

                        // jpegsetting is the automatic-adjust flag passed to ColorAdjust. It can
                        // be true only in image preview mode with a real image.
                        bool jpegsetting = false;
                        if (this._previewMode == PreviewMode.Image && !f.ImageData.NoImage)
                        {
                            // Without a user setup, automatic adjust applies to EXIF images that
                            // are not FCD and have CustomRendered 0, and to JPEGs with no EXIF
                            // data. Once the user has set up the image, their AutoSetup choice is
                            // used instead.
                            if (!f.ImageData.EditData.UserSetup)
                            {
                                if (f.ImageData.MetaData.IsExifImage && !f.ImageData.MetaData.IsFcd)
                                {
                                    if (f.ImageData.MetaData.CustomRendered == 0)
                                    {
                                        jpegsetting = true;
                                    }
                                }
                                else if (!f.ImageData.MetaData.IsExifImage && f.ImageData.MetaData.IsJPEGImage)
                                {
                                    jpegsetting = true;
                                }
                            }
                            else
                            {
                                jpegsetting = f.ImageData.EditData.AutoSetup;
                            }
                        }

                        // 色調整
                        ControllerContainer.Instance().ImageController.ColorAdjust(
                            f.ImageData,
                            jpegsetting,
                            f.ImageData.EditData.C,
                            f.ImageData.EditData.M,
                            f.ImageData.EditData.Y,
                            f.ImageData.EditData.D);
                        

                        // Rotation is applied to Disp after colour adjustment, by the combined IO
                        // and all-image rotation.
                        ControllerContainer.Instance().ImageController.Rotate(f.ImageData.EditImage.Disp, f.ImageData.IORotationPlusAllImageRotation);

                        // The previous thumbnail is disposed before it is replaced, so its bitmap
                        // resources are freed at once rather than left to the garbage collector.
                        if (f.ImageData.EditImage.Anim != null)
                        {
                            f.ImageData.EditImage.Anim.Dispose();
                            f.ImageData.EditImage.Anim = null;
                        }

                        double animScale = 0;

                        // Anim is Disp resized to fit a 124×124 box. It is the image DrawFrame
                        // draws in no-edge mode.
                        Size rtnSize = new Size(f.ImageData.EditImage.Disp.Width, f.ImageData.EditImage.Disp.Height);
                        f.ImageData.EditImage.Anim = ControllerContainer.Instance().ImageController.Resize(f.ImageData.EditImage.Disp, ImageUtility.CalcFitSize(new Size(124, 124), rtnSize, true, ref animScale));

                        // The mask image is created before the edit image, after all colour and
                        // rotation work is finished.
                        CreateMaskImage(photobook, page, f);
                        CreateEditImage(photobook, page, f);

                    }
                    else if (f.ImageData.NoImage == true)
                    {
                        //画像が無い場合
                        f.ImageData.EditData.C = 0;
                        // With no image, every colour offset and rotation is zeroed before the
                        // placeholder mask and edit images are built.
                        f.ImageData.EditData.M = 0;
                        f.ImageData.EditData.Y = 0;
                        f.ImageData.EditData.D = 0;
                        f.ImageData.IORotation = 0;
                        f.ImageData.EditData.Rotate = 0;
                        f.ImageData.EditData.ImageRotation = 0;
                        f.ImageData.EditData.ImageRotationInTrim = 0;

                        CreateMaskImage(photobook, page, f);
                        CreateEditImage(photobook, page, f);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }
        }
        
        /// <summary>
        /// プレビュー表示用枠クリップ領域取得
        /// </summary>
        /// <param name="pageRect"></param>
        /// <returns></returns>
        public void CalcDrawPageRect(Rectangle baseRect, double fixedTopMargin, double topMargin, double bottomMargin, double witdhMargin, ref Rectangle pageRect, ref double scale, PhotoBook pb, Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);

            try
            {
                // 余白
                int Margin = (int)((baseRect.Height - fixedTopMargin) * topMargin) + (int)fixedTopMargin;
                // The top and bottom margins are fractions of the height left after the fixed top
                // margin, and the fixed margin is added to the top. Example: height 800, fixed 40,
                // fractions 0.05 give Margin (int)(760*0.05)+40=78 and BottomMargin 38.
                int BottomMargin = (int)((baseRect.Height - fixedTopMargin) * bottomMargin);
                // The width margin is a fraction of the full width; 1000 wide with 0.1 gives 100.
                int WidthMargin = (int)(baseRect.Width * witdhMargin);

                //ラップ込み
                Size PaperSize = this.GetPaperDisplayRectangle(pb, page).Size;

                // プレビュー画像用サイズ
                Size PreviewSize = ImageUtility.ScaleSize(PaperSize, pb.SizeInfo.PreviewImageScale);

                // Despite their names, scaleWidth is the vertical fit ratio and scaleHeight the
                // horizontal one. Example: a 500×400 preview in the space above gives 684/400=1.71
                // and 900/500=1.8.
                double scaleWidth = (double)(baseRect.Height - Margin - BottomMargin) / (double)PreviewSize.Height;
                double scaleHeight = (double)(baseRect.Width - WidthMargin) / (double)PreviewSize.Width;

                // 縦横の少ない割合に合せる
                scale = Math.Min(scaleWidth, scaleHeight);

                pageRect.Size = ImageUtility.ScaleSize(PreviewSize, scale);
                // Only half the top margin is used as the Y offset (39 in the example); X centres
                // the scaled width inside baseRect.
                pageRect.Y = Margin / 2;
                pageRect.X = (baseRect.Width - pageRect.Width) / 2;
            }
            catch (System.Exception e)
            {
                // Every exception, including the application's own type, is logged at ERROR and
                // rewrapped as a fatal system error.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to calculate rectangle.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }
        }

        /// <summary>
        /// 印刷イメージの生成
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="scale"></param>
        /// <param name="offset4Frame"></param>
        /// <param name="drawDefault"></param>
        /// <param name="dispRect"></param>
        public void DrawPage(Graphics graphics, PhotoBook photobook, Page page, double scale, Point offset4Frame, bool drawDefault, Rectangle dispRect)
        {
            try
            {
                // Pages whose frame data was disposed by undo are skipped with a warning instead
                // of being drawn.
                if (page.IsDisposeWithFrameData)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "DrawPage skipped because Disposed by Undo.");
                    return;
                }
                lock (_syncDrawPageObject)
                {
                    // The controller's interpolation mode is set on the caller's Graphics and left
                    // in place after return.
                    graphics.InterpolationMode = this._interpolationMode;

                    // The background is painted first, then frames in FrameList order, so later
                    // frames cover earlier ones.
                    DrawPageBackGroundImage(graphics, photobook, page, dispRect);

                    foreach (Frame f in page.FrameList)
                    {
                        // Normal mode: full composed images, no transparent back, no one-point
                        // border line and no removal-reservation overlay.
                        DrawFrame(graphics, photobook, page, f, scale, offset4Frame, false, drawDefault, false, false, false);   // ノーマル
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ThreadAbortException)
            {
                // Thread aborts are logged and rethrown before the generic handler, so they are
                // not wrapped as drawing failures.
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Abort thread.");
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to draw page.", e);
            }
        }

        /// <summary>
        /// 印刷イメージの生成で枠の周りに余白なしの処理
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="scale"></param>
        /// <param name="offset4Frame"></param>
        /// <param name="drawDefault"></param>
        /// <param name="dispRect"></param>
        public void DrawPageWithNoEdge(Graphics graphics, PhotoBook photobook, Page page, double scale, Point offset4Frame, List<Frame> noEdgeFrameList, bool drawDefault, Rectangle dispRect, Frame currentFrmae, bool isDrawOnePointBorderLine)
        {
            try
            {
                if (page.IsDisposeWithFrameData)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "DrawPageWithNoEdge skipped because Disposed by Undo.");
                    return;
                }
                // Unlike DrawPage, this does not set the interpolation mode; it uses whatever the
                // Graphics already has.
                lock (_syncDrawPageObject)
                {
                    DrawPageBackGroundImage(graphics, photobook, page, dispRect);

                    foreach (Frame f in page.FrameList)
                    {
                        // Only the frame equal to currentFrmae is passed true for
                        // drawTransparentBack.
                        bool normal = currentFrmae == f;
                        // Frames listed in noEdgeFrameList are drawn as centred thumbnails; a null
                        // list draws every frame normally. Reservation overlays are enabled for
                        // all frames here.
                        if (noEdgeFrameList != null && noEdgeFrameList.Contains(f))
                        {
                            DrawFrame(graphics, photobook, page, f, scale, offset4Frame, true, drawDefault, normal, isDrawOnePointBorderLine, true);        // 余白なし
                        }
                        else
                        {
                            DrawFrame(graphics, photobook, page, f, scale, offset4Frame, false, drawDefault, normal, isDrawOnePointBorderLine, true);       // 通常
                        }
                    }

                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Abort thread.");
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to draw page.", e);
            }
        }

        /// <summary>
        /// 背景画像を描画する。
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="dispRect"></param>
        private void DrawPageBackGroundImage(Graphics graphics, PhotoBook photobook, ServiceApp.Common.Data.Page page, Rectangle dispRect)
        {
            // The bitmap returned by BackGroundPreviewImage belongs to this method and is disposed
            // in the finally block after drawing. A null bitmap draws nothing.
            Bitmap backGroundBitmap = null;

            try
            {
                // 背景表示
                backGroundBitmap = BackGroundPreviewImage(photobook, page);

                if (backGroundBitmap != null)
                {
                    // The source rectangle is the page design's display area at preview scale,
                    // stretched into dispRect. There is no catch here, so errors surface through
                    // the callers' handlers.
                    PageDesign pageDesign = GetPageDesign(photobook, page);
                    Rectangle srcRect = ImageUtility.ScaleRectangle(pageDesign.DisplayRect, photobook.SizeInfo.PreviewImageScale);

                    graphics.DrawImage(
                        backGroundBitmap,
                        dispRect,
                        srcRect,
                        System.Drawing.GraphicsUnit.Pixel
                    );
                }
            }
            finally
            {
                if (backGroundBitmap != null)
                {
                    backGroundBitmap.Dispose();
                    backGroundBitmap = null;
                }
            }
        }

        /// <summary>
        /// 印刷イメージの生成
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="frame"></param>
        /// <param name="scale"></param>
        /// <param name="offset"></param>
        /// <param name="noEdge"></param>
        /// <param name="drawDefault"></param>
        public void DrawFrame(Graphics graphics, PhotoBook photobook, Page page, Frame frame, double scale, Point offset, bool noEdge, bool drawDefault, bool drawTransparentBack, bool isDrawOnePointBorderLine, bool drawReserve)
        {
            // bakFrameRect holds a text frame's real rectangle while FrameRect is temporarily
            // replaced with its scaled version.
            Rectangle bakFrameRect = Rectangle.Empty;
            Rectangle updFrameRect = Rectangle.Empty;
            // Owned here and disposed in the outer finally block.
            Bitmap curCompImage = null;

            try
            {
                if (frame.Type == FrameType.Image)//映像枠
                {
                    // Frame coordinates are scaled by the preview scale times the display scale;
                    // offset is added at each draw call.
                    Rectangle curFrameRect = ImageUtility.ScaleRectangle(frame.FrameRect, photobook.SizeInfo.PreviewImageScale * scale);
                    // A frame without image data or a path is drawn only when drawDefault is set.
                    if (frame.ImageData == null || frame.ImageData.CurFilePath == null)//画像無し
                    {
                        if (!drawDefault)
                        {
                            return;
                        }
                    }

                    if (noEdge)
                    {
                        // The missing-image file or a copy of Anim is loaded only to measure its
                        // size; the image actually drawn below is always EditImage.Anim.
                        if (frame.ImageData.NoImage)
                        {
                            FileStream fsMissingImage = new FileStream(_strMissingImagePath, FileMode.Open, FileAccess.Read);
                            curCompImage = new Bitmap(fsMissingImage);
                            fsMissingImage.Close();
                        }
                        else
                        {
                            curCompImage = new Bitmap(frame.ImageData.EditImage.Anim);
                        }
                        Size animResizeCutSize = new Size(curCompImage.Width, curCompImage.Height);
                        Rectangle animLossLessRect = new Rectangle(curFrameRect.X + offset.X, curFrameRect.Y + offset.Y, animResizeCutSize.Width, animResizeCutSize.Height);
                        // The thumbnail is drawn at its own size, centred in the frame. Example: a
                        // 200×150 frame and a 124×93 bitmap shift it by 38 and 28.
                        animLossLessRect.X += (curFrameRect.Width - animResizeCutSize.Width) / 2;
                        animLossLessRect.Y += (curFrameRect.Height - animResizeCutSize.Height) / 2;
                        graphics.DrawImage(frame.ImageData.EditImage.Anim, animLossLessRect);

                    }
                    else
                    {
                        if (frame.Rotateangle == 0)
                        {
                            // Unrotated frames stretch the composed image into the scaled frame
                            // rectangle.
                            graphics.DrawImage(frame.CompImage, curFrameRect.X + offset.X, curFrameRect.Y + offset.Y, curFrameRect.Width, curFrameRect.Height);

                            // When reservations are drawn, an image marked for removal is covered
                            // with REMOVE_RESERVE_FILLCOLOR.
                            if (drawReserve && frame.ImageData.ReserveType == ImageEditReserveType.Remove)
                            {
                                using (SolidBrush brush = new SolidBrush(REMOVE_RESERVE_FILLCOLOR))
                                {
                                    graphics.FillRectangle(brush, curFrameRect.X + offset.X, curFrameRect.Y + offset.Y, curFrameRect.Width, curFrameRect.Height);
                                }
                            }
                        }
                        else
                        {
                            int cutX = 0;
                            int cutY = 0;

                            // For rotated frames an offset is taken from the frame's unscaled
                            // size. Example: 330° uses sin 30°, so width 300 gives cutY 150; 30°
                            // uses cos 60°, so height 200 gives cutX 100.
                            if (frame.Rotateangle > 180)
                            {
                                double radianAngle = Math.PI * (360 - frame.Rotateangle) / 180;
                                cutY = (int)(frame.FrameRect.Width * Math.Sin(radianAngle));
                            }
                            else
                            {
                                double radianAngle = Math.PI * (90 - frame.Rotateangle) / 180;
                                cutX = (int)(frame.FrameRect.Height * Math.Cos(radianAngle));
                            }

                            // The prepared image is read from the compose folder under the page
                            // type plus the frame id with a .yaim extension; a missing file throws
                            // and is wrapped below.
                            string curMaskImagePathYaim = Path.Combine(this.ComposeImageFolderPath, page.Type + frame.Id.ToString() + ".yaim");
                            Bitmap curMaskImage = null;
                            FileStream jaimStream = null;
                            try
                            {
                                // The stream stays open while the bitmap is in use, as GDI+
                                // requires for bitmaps built from streams; the bitmap is disposed
                                // before the stream is closed.
                                jaimStream = new FileStream(curMaskImagePathYaim, FileMode.Open, FileAccess.Read);
                                curMaskImage = new Bitmap(jaimStream);
                                Rectangle jaimExactRect = new Rectangle(cutX, cutY, curMaskImage.Width, curMaskImage.Height);
                                Rectangle jaumExactRectScaled = ImageUtility.ScaleRectangle(jaimExactRect, photobook.SizeInfo.PreviewImageScale * scale);
                                // The image is drawn at its own scaled size, shifted left by the
                                // scaled cutX or up by the scaled cutY from the frame origin.
                                graphics.DrawImage(curMaskImage, curFrameRect.X + offset.X - jaumExactRectScaled.X, curFrameRect.Y + offset.Y - jaumExactRectScaled.Y, jaumExactRectScaled.Width, jaumExactRectScaled.Height);

                            }
                            finally
                            {
                                if (curMaskImage != null)
                                {
                                    curMaskImage.Dispose();
                                    curMaskImage = null;
                                }
                                if (jaimStream != null)
                                {
                                    jaimStream.Close();
                                    jaimStream = null;
                                }
                            }
                        }
                    }//end of ノーマル描画
                }//end of 映像


                else if (frame.Type == FrameType.Text)//文字枠
                {
                    // DrawText reads the frame's rectangle and PixelFontSize, so both are set to
                    // scaled values for this call and the rectangle is put back afterwards.
                    bakFrameRect = frame.FrameRect;

                    double frameScale = photobook.SizeInfo.PreviewImageScale * scale;
                    frame.FrameRect = ImageUtility.ScaleRectangle(frame.FrameRect, frameScale);
                    // The font size in points is converted to pixels at the product resolution,
                    // then multiplied by the same scale as the rectangle.
                    double pixelFontSizeSrc = UnitConverter.Point2Pixel4Font(frame.TextData.EditData.FontSize, this._templateList.ProductData.Resolution);
                    float pixelFontSizeThisTime = (float)(pixelFontSizeSrc * frameScale);
                    frame.TextData.EditData.PixelFontSize = pixelFontSizeThisTime;

                    // The clip is narrowed to the scaled paper rectangle, shifted by the offset,
                    // so text outside the paper is not drawn; the finally block restores the
                    // caller's clip.
                    Region tmpClip = graphics.Clip;
                    try
                    {
                        ClipRect clipRect = GetClipedPaperRect(photobook, page, frameScale);
                        clipRect.Both.Offset(offset.X, offset.Y);
                        graphics.IntersectClip(clipRect.Both);

                        DrawText(graphics, frame, offset, drawDefault, page, drawTransparentBack, isDrawOnePointBorderLine);
                    }
                    finally
                    {
                        graphics.Clip = tmpClip;
                    }
                    updFrameRect = Rectangle.Empty;

                    frame.FrameRect = bakFrameRect;
                    bakFrameRect = Rectangle.Empty;

                } //end of 文字枠
                else if (frame.Type == FrameType.Calendar)//カレンダー枠
                {
                    Rectangle bakFrameRect2 = ImageUtility.ScaleRectangle(frame.FrameRect, photobook.SizeInfo.PreviewImageScale * scale);
                    // The calendar image is stretched into the scaled rectangle; unlike design
                    // parts it has no null check before drawing.
                    graphics.DrawImage(frame.CalendarData.ImageData, bakFrameRect2.X + offset.X, bakFrameRect2.Y + offset.Y, bakFrameRect2.Width, bakFrameRect2.Height);

                }
                else if (frame.Type == FrameType.DesignParts)
                {
                    // Design parts without an image are skipped.
                    if (frame.DesignPartsData.ImageData != null)
                    {
                        Rectangle bakFrameRect2 = ImageUtility.ScaleRectangle(frame.FrameRect, photobook.SizeInfo.PreviewImageScale * scale);
                        graphics.DrawImage(frame.DesignPartsData.ImageData, bakFrameRect2.X + offset.X, bakFrameRect2.Y + offset.Y, bakFrameRect2.Width, bakFrameRect2.Height);
                    }
                }
                else if (frame.Type == FrameType.Stamp && frame.StampData != null)
                {
                    // Stamp描画
                    Region tmpClip = graphics.Clip;
                    try
                    {
                        // Stamps use the same paper clipping as text. When drawTransparentBack is
                        // set, the transparent backing is painted first, beneath the stamp.
                        double frameScale = photobook.SizeInfo.PreviewImageScale * scale;
                        ClipRect clipRect = GetClipedPaperRect(photobook, page, frameScale);
                        clipRect.Both.Offset(offset.X, offset.Y);
                        graphics.IntersectClip(clipRect.Both);

                        Rectangle bakFrameRect2 = ImageUtility.ScaleRectangle(frame.FrameRect, frameScale);
                        bakFrameRect2.Offset(offset);

                        if (drawTransparentBack)
                        {
                            DrawTransparentBack(graphics, bakFrameRect2);
                        }

                        graphics.DrawImage(frame.StampData.ImageData, bakFrameRect2);
                    }
                    finally
                    {
                        graphics.Clip = tmpClip;
                    }
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Abort thread.");
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to draw page.", e);
            }
            finally
            {
                // Disposes the thumbnail or missing-image bitmap loaded for measuring in no-edge
                // mode.
                if (curCompImage != null)
                {
                    curCompImage.Dispose();
                    curCompImage = null;
                }
            }
        }

        /// <summary>
        /// 枠矩形得
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public Dictionary<Rectangle, List<Frame>> GetFrameRect(PhotoBook photobook, Page page, double scale)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);
                Dictionary<Rectangle, List<Frame>> r = new Dictionary<Rectangle, List<Frame>>();
                // zeroPoint is the paper clip origin at the same scale as the frames. Subtracting
                // it makes every key relative to the paper's top-left corner.
                Point zeroPoint = ImageUtility.ScaleRectangle(ControllerContainer.Instance().PhotoBookController.GetClipedPaperRect(photobook, page, photobook.SizeInfo.PreviewImageScale).Both, scale).Location;

                foreach (Frame f in page.FrameList)
                {
                    // Comment text frames with empty text are left out of the result.
                    if (f.Type == FrameType.Text && f.TextData.Type == TextType.Comment && string.IsNullOrEmpty(f.TextData.EditData.Text))
                    {
                        continue;
                    }
                    Rectangle rect = ImageUtility.ScaleRectangle(f.FrameRect, photobook.SizeInfo.PreviewImageScale * scale);
                    rect.Offset(-zeroPoint.X, -zeroPoint.Y);
                    // Rectangle compares by value, so frames with identical scaled rectangles
                    // share one key; each list is built in FrameList order.
                    if (!r.ContainsKey(rect))
                    {
                        r.Add(rect, new List<Frame>());
                    }
                    r[rect].Add(f);
                }

                foreach (KeyValuePair<Rectangle, List<Frame>> kv in r)
                {
                    // Reversing puts the frame drawn last, which is the topmost one in DrawPage,
                    // first in each list.
                    kv.Value.Reverse();
                }

                return r;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to GetFrameRect.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }

        }

        /// <summary>
        /// 枠矩形得(余白なしで)
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public Dictionary<Rectangle, List<Frame>> GetFrameRectWithOutEdge(PhotoBook photobook, Page page, double scale)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_START);
                //有効なプレビュー枠矩形
                Rectangle clipRect = ImageUtility.ScaleRectangle(GetClipedPaperRect(photobook, page, photobook.SizeInfo.PreviewImageScale).Both, scale);
                clipRect.X = 0;
                clipRect.Y = 0;
                Dictionary<Rectangle, List<Frame>> r = new Dictionary<Rectangle, List<Frame>>();

                //枠とページに重なっている部分
                Dictionary<Rectangle, List<Frame>> orgs = GetFrameRect(photobook, page, scale);
                foreach (KeyValuePair<Rectangle, List<Frame>> kv in orgs)
                {
                    Rectangle rect = kv.Key;

                    //枠がページに跨っている場合有効なプレビュー枠に枠を矯正する
                    if (rect.IntersectsWith(clipRect))
                    {
                        // Frames that overlap the paper are trimmed to it; a rectangle that does
                        // not meet the paper at all is kept unchanged.
                        rect.Intersect(clipRect);
                    }

                    // Only rectangles of zero width or height are dropped.
                    if (rect.IsEmpty)
                    {
                        continue;
                    }
                    
                    // When two trimmed rectangles become identical, their frame lists are merged
                    // under one key: the first group's frames, then the second's.
                    if (!r.ContainsKey(rect))
                    {
                        r.Add(rect, kv.Value);
                    }
                    else
                    {
                        r[rect].AddRange(kv.Value); 
                    }
                }

                return r;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to GetFrameRectWithOutEdge.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.CS_END);
            }

        }

    }
}
