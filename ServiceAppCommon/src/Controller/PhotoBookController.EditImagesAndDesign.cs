/*
 * Builds the images and design state for a photo-book editing view: a half-transparent copy of a
 * frame's picture that follows the mouse during a drag, a per-frame composite bitmap cut to a mask
 * shape, and the lookup of the frame under a point. For a mask frame, CreateMaskImage loads the
 * mask and allocates the composite. CreateEditImage then paints the page background and the
 * frame's picture, or a placeholder, into that composite and passes it with the mask to
 * ImageController.AlphaBlend; both bitmaps stay on the frame between the two calls. The design
 * methods swap the design objects held by the book and its pages, delete old background preview
 * files through DeleteBackGroundPreviewImage, and have TemplateController refresh unmodifiable
 * images and fonts page by page. Most public methods log begin and finish marks, rethrow
 * ServiceAppException unchanged and wrap other failures in a fatal ServiceAppException.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;

using AlroBex.Core;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Controller
{
    public partial class PhotoBookController
    {
        /// <summary>
        /// DrawDragImage
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="dragFrame"></param>
        /// <param name="dropFrame"></param>
        /// <param name="mousePt"></param>
        public void DrawDragImage(Graphics graphics, Frame dragFrame, Frame dropFrame, Point mousePt)
        {
            // bmp only borrows the drag frame's Anim bitmap, so the finally block disposes img
            // alone and the frame's bitmap stays usable for the next mouse move.
            Bitmap bmp = null;
            ImageAttributes img = null;

            try
            {
                // The begin mark is written before the null check, and the finally block writes
                // the matching finish mark on every path, including the early return.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

                // A null drag frame draws nothing; no exception is raised for it.
                if (dragFrame == null)
                {
                    return;
                }

                // A new ColorMatrix starts as the identity, so the diagonal keeps red, green and
                // blue unchanged and Matrix33 scales alpha: an opaque pixel (alpha 255) is drawn
                // at about 128 and the page beneath shows through.
                ColorMatrix cmat = new ColorMatrix();

                cmat.Matrix00 = 1;
                cmat.Matrix11 = 1;
                cmat.Matrix22 = 1;
                cmat.Matrix33 = 0.5f;    // 半透明
                cmat.Matrix44 = 1;

                // DrawImage applies the matrix only through these attributes; they are created on
                // each call and disposed in finally.
                img = new ImageAttributes();
                img.SetColorMatrix(cmat);

                // Drag Image Size
                Size dragSize = new Size
                (
                    dragFrame.ImageData.EditImage.Anim.Width,
                    dragFrame.ImageData.EditImage.Anim.Height
                );

                // Mouse Pointの位置を中心に描画する場合
                Point dragPoint = new Point
                (
                    mousePt.X - dragSize.Width / 2,
                    mousePt.Y - dragSize.Height / 2
                );

                // Centering example: the mouse at (100, 80) with a 40x30 image gives a top-left of
                // (80, 65), so the image covers 80..120 horizontally and 65..95 vertically.
                bmp = dragFrame.ImageData.EditImage.Anim;

                // The source rectangle is the whole image and the destination has the same size,
                // so the picture is drawn unscaled and only faded.
                graphics.DrawImage(
                        bmp,
                        new Rectangle(dragPoint.X, dragPoint.Y, dragSize.Width, dragSize.Height),
                        0, 0, dragSize.Width, dragSize.Height,
                        GraphicsUnit.Pixel,
                        img
                    );

            }
            catch (ServiceAppException)
            {
                // Errors already in application form pass through untouched, so their level and
                // code reach the caller as raised.
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);

                // Any other failure, such as a drag frame with no ImageData or EditImage, is
                // logged by its message and rethrown as a fatal system error with the original as
                // inner exception.
                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to draw drag image.",
                    ex
                );
            }
            finally
            {
                // Only the attributes are released here; the drawn bitmap belongs to the frame.
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }
        //==========================================================================================
        /// <summary>
        /// ドラッグなどで使用するイメージを作成します。
        /// </summary>
        /// <param name="originalImage"></param>
        /// <param name="dragImageSize"></param>
        public void CreateDragImage(Image originalImage, Size dragImageSize)
        {
            // Unlike the other methods, this one has no catch block, so a drawing error reaches
            // the caller unwrapped after finally has run.
            ImageAttributes img = null;

            ColorMatrix cmat = new ColorMatrix();

            try
            {
                cmat.Matrix00 = 1;
                cmat.Matrix11 = 1;
                cmat.Matrix22 = 1;
                cmat.Matrix33 = 0.5f;    // 半透明
                cmat.Matrix44 = 1;

                img = new ImageAttributes();
                img.SetColorMatrix(cmat);

                // Graphics.FromImage needs an image with a non-indexed pixel format; originalImage
                // is both the target of this Graphics and, through the copy below, the source of
                // its own pixels.
                var graph = Graphics.FromImage(originalImage);
                // A copy of the image replaces its own pixels through the half-alpha attributes,
                // so originalImage is changed in place and nothing is returned.
                using (Bitmap source = new Bitmap(originalImage))
                {
                    // SourceCopy writes the faded pixels as they are; with the default SourceOver,
                    // a half-alpha copy drawn over opaque pixels would come out opaque again (0.5
                    // + 1 × 0.5 = 1).
                    graph.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    // Only the dragImageSize block from the top-left corner is rewritten, at the
                    // same scale: a 200x150 image with a 100x100 drag size fades its top-left
                    // 100x100 block and keeps the rest opaque.
                    graph.DrawImage
                        (
                            source,
                            new Rectangle(0, 0, dragImageSize.Width, dragImageSize.Height),
                            0, 0, dragImageSize.Width, dragImageSize.Height,
                            GraphicsUnit.Pixel,
                            img
                        );
                }
            }
            finally
            {
                // The finish mark is written even though this method writes no begin mark.
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }


        //==========================================================================================
        /// <summary>
        /// マスク画像作成
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="frame"></param>
        public void CreateMaskImage(PhotoBook photobook, Page page, Frame frame)
        {
            // The background preview is owned by this call and disposed in finally, unlike
            // MaskImage and CompImage, which stay on the frame for CreateEditImage.
            Bitmap previewImage = null;

            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            try
            {
                // マスクの図形があるものだけ
                if (frame.Type != FrameType.Mask) return;

                // マスク画像、コンポジット画像の破棄
                if (frame.MaskImage != null)
                {
                    // Earlier bitmaps are disposed before being replaced, so calling this again
                    // for the same frame does not keep the previous GDI+ images alive.
                    frame.MaskImage.Dispose();
                    frame.MaskImage = null;
                }
                if (frame.CompImage != null)
                {
                    frame.CompImage.Dispose();
                    frame.CompImage = null;
                }

                // マスク画像(プレビューファイル)から、マスク画像生成
                frame.MaskImage = new Bitmap(frame.MaskPreviewFilePath);

                // マスク画像からコンポジット画像を生成する
                frame.CompImage = new Bitmap(frame.MaskImage.Width, frame.MaskImage.Height, PixelFormat.Format32bppArgb);

                // マスク位置＝画像配置位置
                previewImage = BackGroundPreviewImage4CreateMaskAndEditImage(photobook, page, frame.Order);

                // frame2 is a scratch Frame that only holds the frame rectangle scaled by
                // PreviewImageScale; frame itself keeps its unscaled rectangle. Drawing the
                // background at the negated scaled position moves the frame's area to the
                // composite's origin: if the scaled rectangle starts at (100, 75), background
                // pixel (100, 75) lands at (0, 0), and the composite, sized like the mask, keeps
                // just the part under the mask.
                Frame frame2 = new Frame();
                frame2.FrameRect = AlroBex.Utility.ImageUtility.ScaleRectangle(frame.FrameRect, photobook.SizeInfo.PreviewImageScale);
                // This assignment shares the frame's composite bitmap with the scratch frame
                // rather than copying it.
                frame2.CompImage = frame.CompImage;

                // 背景の色、図形の描画
                using (Graphics g = Graphics.FromImage(frame.CompImage))
                {
                    // マスクをくり抜く位置を画像エリアの+位置(フレームスクロール量の調整)から-位置へ補正
                    g.DrawImage(previewImage, -(frame2.FrameRect.X), -(frame2.FrameRect.Y), previewImage.Width, previewImage.Height);
                }

                // マスク画像と背景をアルファブレンドしてコンポジット画像を作る
                ControllerContainer.Instance().ImageController.AddImage(frame.MaskImage, frame.CompImage);
            }
            catch (ServiceAppException)
            {
                // The ServiceAppException rethrown here may come from
                // BackGroundPreviewImage4CreateMaskAndEditImage or ImageController and keeps its
                // own level and code.
                throw;
            }
            catch (ThreadAbortException)
            {
                // A thread abort is logged at Info and rethrown as is instead of being wrapped, so
                // the abort keeps its own exception type.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, @"*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                // The mask preview path is logged as well, since a missing or unreadable file at
                // that path makes the Bitmap constructor throw.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, frame.MaskPreviewFilePath);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to create mask image.",
                    ex
                );
            }
            finally
            {
                // Only the preview is disposed; a failure after MaskImage or CompImage was
                // assigned leaves those new bitmaps on the frame.
                if (previewImage != null)
                {
                    previewImage.Dispose();
                    previewImage = null;
                }
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }

        //==========================================================================================
        /// <summary>
        /// 画像表示ファイルを作成します。
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="frame"></param>
        public void CreateEditImage(PhotoBook photobook, Page page , Frame frame)
        {
            // Both bitmaps belong to this call and are disposed in finally; CompImage and
            // MaskImage stay on the frame as the displayed result.
            Bitmap editImage = null;
            Bitmap backGround = null;

            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

                // 画像のフレームだけ
                if (frame.Type  != FrameType.Mask) return;

                // 一番下の背景（プレビューイメージの画像をそのまま使う）
                // ※プレビューイメージのコピーに差し込み画像をコピーした物
                backGround = BackGroundPreviewImage4CreateMaskAndEditImage(photobook, page, frame.Order);


                // frame.CompImage must already exist, as CreateMaskImage creates it; if it is
                // null, Graphics.FromImage throws and the failure surfaces as a fatal
                // ServiceAppException. The background is drawn first, so the picture below lands
                // on top of it.
                using (Graphics g = Graphics.FromImage(frame.CompImage))
                {
                    // The same scaled scratch frame as in CreateMaskImage; ImageData is shared
                    // too, so the branches below read the frame's own picture data.
                    Frame frame2 = new Frame();
                    frame2.FrameRect = AlroBex.Utility.ImageUtility.ScaleRectangle(frame.FrameRect, photobook.SizeInfo.PreviewImageScale);
                    frame2.CompImage = frame.CompImage;
                    frame2.ImageData = frame.ImageData;

                    // マスクをくり抜く位置を画像エリアの+位置(フレームスクロール量の調整)から-位置へ補正
                    g.DrawImage(backGround, -(frame2.FrameRect.X), -(frame2.FrameRect.Y), backGround.Width, backGround.Height);

                    // ベースの画像とマージするイメージ
                    if (frame2.ImageData != null && frame2.ImageData.CurFilePath != null && !frame2.ImageData.NoImage)
                    {
                        // The scale passed is the edit scale times the preview scale, e.g. an edit
                        // scale of 2 with a preview scale of 0.25 passes 0.5; a null result falls
                        // back to the missing-image file.
                        editImage = ControllerContainer.Instance().ImageController.TrimmingAndResizeGDIplus(frame2.ImageData, frame2.ImageData.EditData.Scale * photobook.SizeInfo.PreviewImageScale);

                        if (editImage == null)
                        {
                            // 画像が無い場合、画像なしの画像を表示する
                            editImage = (Bitmap)Bitmap.FromFile(MissingImagePath);
                        }
                    }
                    else if (frame2.ImageData != null && frame2.ImageData.NoImage)
                    {
                        // A frame marked NoImage shows the same missing-image file, read from disk
                        // on each call.
                        editImage = (Bitmap)Bitmap.FromFile(MissingImagePath);
                    }
                    else
                    {
                        // With no ImageData or no file path, a placeholder the size of the scaled
                        // frame is drawn instead of a picture.
                        editImage = new Bitmap(frame2.FrameRect.Width, frame2.FrameRect.Height);
                        using (Graphics gg = Graphics.FromImage(editImage))
                        {
                            Pen p = null;
                            Brush brush = null;
                            Font myFont = null;
                            try
                            {
                                gg.Clear(_backGroundColor);

                                p = new Pen(Color.Green, 5);
                                p = new Pen(_borderColor, 5);
                                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                // DrawRectangle draws through x + width inclusive, so Width-1 and
                                // Height-1 keep the right and bottom edges on the bitmap.
                                gg.DrawRectangle(p, 0, 0, editImage.Size.Width-1, editImage.Size.Height-1);

                                brush = new SolidBrush(Color.Black);

                                // 「画像なし」
                                String mes = AlroBex.Core.StringTable.GetInstance().GetString(4);

                                string font_nm = _fontName;
                                uint fnt_sz = _fontSize;
                                // The point size is converted to pixels at the product's
                                // resolution and then multiplied by the preview scale, so the text
                                // keeps its printed proportion in the preview: a 40-pixel result
                                // at scale 0.25 gives a 10-pixel font.
                                float pi = AlroBex.Utility.UnitConverter.Point2Pixel4Font(fnt_sz, (double)_templateList.ProductData.Resolution);
                                pi = (float)(pi * photobook.SizeInfo.PreviewImageScale);
                                myFont = new Font(font_nm, pi, GraphicsUnit.Pixel);

                                // The measured text size is truncated to whole pixels and handed
                                // with the scaled frame rectangle to CalcDrawRectCenterImage; the
                                // returned corner is where the string starts.
                                SizeF m = gg.MeasureString(mes, myFont);
                                Rectangle rect = AlroBex.Utility.ImageUtility.CalcDrawRectCenterImage(frame2.FrameRect, new Size((int)m.Width, (int)m.Height));
                                gg.DrawString(mes, myFont, brush, rect.X, rect.Y);
                            }
                            finally
                            {
                                // Pen, brush and font are disposed here even if measuring or
                                // drawing throws; the Graphics is released by its using block.
                                if (p != null)
                                {
                                    p.Dispose();
                                    p = null;
                                }
                                if (brush != null)
                                {
                                    brush.Dispose();
                                    brush = null;
                                }
                                if (myFont != null)
                                {
                                    myFont.Dispose();
                                    myFont = null;
                                }
                            }
                        }
                    }

                    // CalcFitSize fits the picture's size into the scaled frame size, and the
                    // result is centred in the frame below.
                    double scale = 1;
                    Size frameSize = new Size(frame2.FrameRect.Width, frame2.FrameRect.Height); 
                    Size imageSize = new Size(editImage.Width, editImage.Height);
                    Size realSize = AlroBex.Utility.ImageUtility.CalcFitSize(frameSize, imageSize, true, ref scale);

                    // Both differences are ints, so the division by 2 truncates before the
                    // conversion to double: a 101-pixel-wide frame with a 50-pixel picture gives x
                    // = 25. A fitted size larger than the frame gives a negative offset, so the
                    // picture overhangs on both sides.
                    double x = (frame2.FrameRect.Width - realSize.Width) / 2;
                    double y = (frame2.FrameRect.Height - realSize.Height) / 2;

                    g.DrawImage(editImage, (int)x, (int)y, realSize.Width, realSize.Height);

                    // Clickイベント判別用
                    realSize.Height = (int)(realSize.Height / photobook.SizeInfo.PreviewImageScale);
                    realSize.Width = (int)(realSize.Width / photobook.SizeInfo.PreviewImageScale);

                    // ImageSize receives the drawn size converted back out of preview scale,
                    // truncated by the int casts: 50 drawn pixels at scale 0.25 become 200, while
                    // the composite itself stays in preview pixels.
                    frame.ImageSize = realSize;
                }

                // マスク画像とイメージ(コンポジット画像)をアルファブレンドして、イメージ(コンポジット画像)を作る
                ControllerContainer.Instance().ImageController.AlphaBlend(frame.CompImage, frame.MaskImage);
            }
            catch (ServiceAppException)
            {
                // Errors from the image controller calls already carry their level and code and
                // pass through.
                throw;
            }
            catch (ThreadAbortException)
            {
                // Thread aborts are logged at Info and rethrown unwrapped, as in CreateMaskImage.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, @"*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                // Only the message is logged here, without the frame's file path.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to create edit image.",
                    ex
                );
            }
            finally
            {
                // AlphaBlend runs after the using block has released the Graphics on CompImage;
                // only the two local bitmaps are disposed here.
                if (backGround != null)
                {
                    backGround.Dispose();
                    backGround = null;
                }
                if (editImage != null)
                {
                    editImage.Dispose();
                    editImage = null;
                }
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }

        //==========================================================================================
        /// <summary>
        /// HitTest
        /// </summary>
        /// <param name="page"></param>
        /// <param name="point"></param>
        /// <param name="isReverse"></param>
        /// <returns></returns>
        public Frame HitTest(Page page, Point point, bool isReverse)
        {
            // Returns the frame whose rectangle contains the point, or null when none does.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);
            Frame hitFrame = null;

            try
            {
                // An empty frame list skips both loops and returns null; a null page or frame list
                // raises NullReferenceException, which the InvalidOperationException handler below
                // does not catch.
                int maxFrameCnt = page.FrameList.Count;

                // The forward search returns the earliest frame in list order that contains the
                // point and the reverse search the latest, so where frames overlap the flag
                // decides which one wins.
                if (!isReverse)
                {
                    for (int i = 0; i < maxFrameCnt; i++)
                    {
                        var frame = page.FrameList[i];

                        // Both edges are inclusive: a frame at X = 10 with Width = 100 matches X
                        // from 10 through 110, so a point on a shared edge matches two adjacent
                        // frames and list order decides.
                        if (frame.FrameRect.X <= point.X && point.X <= (frame.FrameRect.X + frame.FrameRect.Width) &&
                            frame.FrameRect.Y <= point.Y && point.Y <= (frame.FrameRect.Y + frame.FrameRect.Height))
                        {
                            hitFrame = frame;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = (maxFrameCnt - 1); i >= 0; i--)
                    {
                        var frame = page.FrameList[i];

                        if (frame.FrameRect.X <= point.X && point.X <= (frame.FrameRect.X + frame.FrameRect.Width) &&
                            frame.FrameRect.Y <= point.Y && point.Y <= (frame.FrameRect.Y + frame.FrameRect.Height))
                        {
                            hitFrame = frame;
                            break;
                        }
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (InvalidOperationException ex)
            {
                // The failure is logged and rethrown as a fatal system error with the original as
                // inner exception.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to test hit.",
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }

            return hitFrame;
        }        

        #region デザイン切り替え
        //==========================================================================================
        /// <summary>
        /// デザイン切り替え
        /// </summary>
        /// <param name="book"></param>
        /// <param name="design"></param>
        /// <param name="changeDefaultFont"></param>
        public bool ChangeDesign(PhotoBook book, Design design, bool changeDefaultFont)
        {
            // Applies one design to the whole book and every page, with an optional reset of
            // default fonts.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            string message;
            try
            {
                // A null book or design returns false before anything is logged or changed.
                if (book == null || design == null)
                {
                    return false;
                }

                if (book.Design == null)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"new design [{0}]", design.FilePath));
                }
                else
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"change design [{0}] -> [{1}]", book.Design.FilePath, design.FilePath));
                }

                // 背景画像（編集エリアに描画するための背景画像）を削除
                Design oldDesign = book.Design;
                // The previous design's background previews are deleted while book.Design still
                // points at it, before the new design replaces it.
                if (oldDesign != null)
                {
                    DeleteBackGroundPreviewImage(oldDesign);
                }

                // 新しいデザインをセットする
                book.Design = design;

                // 表裏中綴じ
                if (ServiceApp.Common.Data.CommonData.GetInstance().TemplateList.ConnectedFrontMiddle)
                {
                    // With connected front/middle enabled, the first Middle page design becomes
                    // the selection; a design without one makes the [0] index throw, which ends as
                    // a fatal ServiceAppException after book.Design has already been replaced.
                    design.SelectedMiddlePageDesign =
                        design.PageDesignList.Where(x => x.Type == ServiceApp.Common.Data.PageType.Middle).ToArray()[0];
                }

                // ページリストに新しいデザインを適用する
                foreach (Page page in book.PageBase)
                {
                    // Every page receives the design regardless of its type, unlike the PageType
                    // overload, which touches only matching pages.
                    page.SelectDesign = design;
                    // 変更不可画像を削除
                    ControllerContainer.Instance().TemplateController.UpdateUnmodifiableImageFilePath(book, page, design);

                    // When fonts are reset, a page design is looked up only for Middle pages while
                    // the design has a selected middle page design; other pages pass null.
                    if (changeDefaultFont)
                    {
                        // 見開きマップのみページデザインを取得する
                        PageDesign middlepage = null;
                        if (page.Type == PageType.Middle && design.SelectedMiddlePageDesign != null)
                        {
                            middlepage = GetPageDesign(book, page);
                        }
                        ControllerContainer.Instance().TemplateController.ChangeFontDesign(page, design, middlepage);
                    }
                }

                // 表裏中綴じ
                if (changeDefaultFont)
                {
                    // Title and colophon text sizes are recomputed after all pages have their new
                    // fonts; off the UI thread this is posted and runs later.
                    UpdateFrontColophonFont(book);
                }
                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                // The log gets only this fixed message; the cause travels as the inner exception.
                message = "Failed to change design.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    message,
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }
        #endregion

        //==========================================================================================
        /// <summary>
        /// 初期値デザインをセットする
        /// </summary>
        /// <param name="book"></param>
        /// <param name="pageType"></param>
        public bool SetDefaultDesign(PhotoBook book, PageType pageType)
        {
            // Picks and applies the first suitable design of the current template for one page
            // type, returning false when none fits.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            try
            {

                ServiceApp.Common.Data.Design defaultDesign = null;

                TemplateList templateList = ServiceApp.Common.Data.CommonData.GetInstance().TemplateList;

                ServiceApp.Common.Data.Template temp = null;
                // With no selected template the first entry of TemplateDataList is taken and also
                // stored as the selection, so later calls use the same template.
                if (templateList.SelectedTemplate != null)
                {
                    temp = templateList.SelectedTemplate;
                }
                else
                {
                    temp = templateList.TemplateDataList[0];
                    templateList.SelectedTemplate = temp;
                }



                // Each branch takes the first design in template order that has a page design of
                // the wanted type and applies it through the PageType overload of ChangeDesign,
                // whose return value is not checked.
                if (pageType == PageType.Front)
                {
                    // 表紙があるデザインのみ(中綴じは、2ページで同じデザインを入れると
                    // デザインの切り替えで、デザイン選択ダイアログを開くので、初期化は行わない)
                    foreach (var design in temp.DesignList)
                    {
                        if (design.PageDesignList.Where(pageDesgin => pageDesgin.Type == PageType.Front).FirstOrDefault() != null)

                        {
                            // book.Design is already this design when ChangeDesign runs, so
                            // ChangeDesign logs a change from this design to itself and deletes
                            // this same design's Front background previews.
                            book.Design = design;
                            defaultDesign = design;
                            ChangeDesign(book, design, pageType);
                            break;
                        }
                    }

                }
                else if (pageType == PageType.Middle)
                {
                    foreach (var design in temp.DesignList)
                    {
                        var pages = design.PageDesignList;
                        if (pages != null)
                        {

                            bool isMiddlePagedesign = false;
                            foreach (var page in pages)
                            {
                                if (page.Type == PageType.Middle)
                                {
                                    // MiddleDesign and its first Middle page design are set here;
                                    // SelectInnerPageDesign inside ChangeDesign then keeps this
                                    // selection because it is already a Middle one.
                                    book.MiddleDesign = design;
                                    book.MiddleDesign.SelectedMiddlePageDesign = page;
                                    isMiddlePagedesign = true;
                                    break;
                                }
                            }
                            if (isMiddlePagedesign)
                            {
                                defaultDesign = design;
                                ChangeDesign(book, design, pageType);
                                break;
                            }
                        }

                    }
                }
                else if (pageType == PageType.Title || pageType == PageType.Colophon)
                {
                    // 表表紙・カバ裏
                    foreach (var design in temp.DesignList)
                    {
                        var pagedesigns = design.PageDesignList;
                        if (pagedesigns != null)
                        {
                            // For Title and Colophon, ChangeDesign updates only pages of that type
                            // and sets neither book.Design nor book.MiddleDesign.
                            var pagedesign = pagedesigns.ToArray().FirstOrDefault(wk => wk.Type == pageType);
                            if (pagedesign != null)
                            {
                                defaultDesign = design;
                                ChangeDesign(book, design, pageType);
                                break;
                            }
                        }
                    }
                }

                // A page type outside the four handled ones, or a template without a matching
                // design, leaves defaultDesign null and returns false.
                if (defaultDesign != null)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"default design [{0}]", defaultDesign.FilePath));
                }
                else
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"Failed to set default design"));
                    return false;
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to set default design.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    message,
                    ex
                );
            }

            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
            // True is returned only after a design was found and applied.
            return true;
        }
        //==========================================================================================
        /// <summary>
        /// Makes the design's selected page design an inner-page one (its first) when it is not: the template
        /// loader leaves the selection on the last page design it read, the colophon.
        /// </summary>
        /// <param name="design">the design that becomes the inner pages' design</param>
        internal static void SelectInnerPageDesign(Design design)
        {
            // First throws InvalidOperationException when the design has no Middle page design;
            // inside ChangeDesign that surfaces as a fatal ServiceAppException.
            if (design.SelectedMiddlePageDesign == null || design.SelectedMiddlePageDesign.Type != PageType.Middle)
            {
                design.SelectedMiddlePageDesign = design.PageDesignList.First(x => x.Type == PageType.Middle);
            }
        }

        //==========================================================================================
        /// <summary>
        /// 表側中綴じ／裏側中綴じ
        /// </summary>
        /// <param name="book"></param>
        /// <param name="design"></param>
        /// <param name="pageType"></param>
        public bool ChangeDesign(PhotoBook book, Design design, PageType pageType)
        {
            // Applies a design only to the pages of one type and, for Front and Middle, to the
            // matching book reference.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            string message;
            try
            {
                // A null book or design returns false before any change.
                if (book == null || design == null)
                {
                    return false;
                }

                if (book.Design == null)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"new design [{0}]", design.FilePath));
                }
                else
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"change design [{0}] -> [{1}]", book.Design.FilePath, design.FilePath));
                }

                // 背景画像（編集エリアに描画するための背景画像）を削除
                Design oldDesign = book.Design;
                // The previews deleted are those of the old book.Design's page designs of this
                // type, also when pageType is Middle and the new design goes to book.MiddleDesign.
                if (oldDesign != null)
                {
                    DeleteBackGroundPreviewImage(oldDesign, pageType);
                }

                // 新しいデザインをセットする
                if (pageType == PageType.Front)
                {
                    // Front replaces book.Design and Middle replaces book.MiddleDesign; Title,
                    // Colophon and other types change neither, and only the matching pages below
                    // get the design.
                    book.Design = design;
                }
                else if (pageType == PageType.Middle)
                {
                    book.MiddleDesign = design;
                    SelectInnerPageDesign(design);
                }

                foreach (Page page in book.PageBase)
                {
                    if (page.Type == pageType)
                    {
                        page.SelectDesign = design;
                        // NeedCompose is raised only on pages whose design is changed by this
                        // loop.
                        page.NeedCompose = true;
                        // 変更不可画像を削除
                        ControllerContainer.Instance().TemplateController.UpdateUnmodifiableImageFilePath(book, page, design);

                        // GetPageDesign resolves the page design for this page; for Middle pages
                        // it also becomes MiddleDesign's selection, so after the loop the
                        // selection is whatever the last Middle page resolved to.
                        var p = GetPageDesign(book, page);
                        if (page.Type == PageType.Middle)
                        {
                            book.MiddleDesign.SelectedMiddlePageDesign = p;
                        }
                        // 背景を再表示
                        ControllerContainer.Instance().TemplateController.ChangeFontDesign(page, design, p);
                    }
                }

                // Reaching here returns true even when no page had the given type.
                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                message = "Failed to change design.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    message,
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }

        //==========================================================================================
        /// <summary>
        /// 編集エリアに表示する画像の格納フォルダから
        /// マスク画像とページの順序に対応した背景画像(プレビューファイル)を削除する
        /// </summary>
        /// <param name="design"></param>
        /// <param name="pageType"></param>
        public void DeleteBackGroundPreviewImage(Design design, PageType pageType)
        {
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

                // A null design is a no-op, which lets callers pass book.Design without checking
                // it.
                if (design == null)
                {
                    return;
                }

                if (design.PageDesignList != null &&
                    design.PageDesignList != null)
                {
                    // Only page designs of the given type go to the single-page overload; page
                    // designs of other types keep their preview files.
                    foreach (var pageDesign in design.PageDesignList)
                    {
                        if (pageDesign.Type == pageType)
                        {
                            DeleteBackGroundPreviewImage(pageDesign);
                        }
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to DeleteBackGroundPreviewImage.",
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }

        /// <summary>
        /// 見開きマップのデザインを変更
        /// </summary>
        /// <param name="book"></param>
        /// <param name="design"></param>
        public bool ChangeMiddlePageDesign(PhotoBook book, PageDesign design)
        {
            // Replaces the selected middle page design of book.Design and refreshes fonts on
            // Middle pages.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            string message;
            try
            {
                if (book == null || design == null)
                {
                    return false;
                }

                // The "new middle design" line is logged whenever there is no current selection,
                // including the case that returns false just below.
                if (book.Design == null || book.Design.SelectedMiddlePageDesign == null)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format(@"new middle design [{0}]", design.LayoutID));
                }
                // Without a book design there is nothing to attach the page design to, so nothing
                // changes and false is returned.
                if (book.Design == null)
                {
                    return false;
                }

                // 背景画像（編集エリアに描画するための背景画像）を削除
                PageDesign oldDesign = book.Design.SelectedMiddlePageDesign;
                // The outgoing selection's background previews are deleted before it is replaced.
                if (oldDesign != null)
                {
                    DeleteBackGroundPreviewImage(oldDesign);
                }


                book.Design.SelectedMiddlePageDesign = design;

                // ページリストに新しいデザインを適用する
                foreach (Page page in book.PageBase)
                {
                    // Only Middle pages get their fonts refreshed; their SelectDesign stays as it
                    // was and NeedCompose is not raised here.
                    if (page.Type == PageType.Middle)
                    {
                        ControllerContainer.Instance().TemplateController.ChangeFontDesign(page, book.Design, design);
                    }
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                message = "Failed to change middle page design.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    message,
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }


        /// <summary>
        /// 見開きマップのデザインをクリアする
        /// </summary>
        /// <param name="book"></param>
        public void ClearMiddlePageDesign(PhotoBook book)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            try
            {
                // A book without a design is left as is; a null book throws and is wrapped as a
                // fatal error. The current selection, which may be null, is passed to
                // DeleteBackGroundPreviewImage before being cleared.
                if (book.Design != null)
                {
                    DeleteBackGroundPreviewImage(book.Design.SelectedMiddlePageDesign);
                    book.Design.SelectedMiddlePageDesign = null;
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to ClearMiddlePageDesign.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    message,
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }

        /// <summary>
        /// デザインをクリアする
        /// </summary>
        /// <param name="book"></param>
        public void ClearDesign(PhotoBook book)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.BeginProcess);

            try
            {

                // The design's previews are deleted first, then the book and every page drop their
                // design reference; book.MiddleDesign is left unchanged.
                DeleteBackGroundPreviewImage(book.Design);
                book.Design = null;

                foreach (Page page in book.PageBase)
                {
                    page.SelectDesign = null;
                }

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                // The logged message matches the one used by ChangeDesign.
                string message = "Failed to change design.";
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);

                throw new ServiceAppException
                (
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    message,
                    ex
                );
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Mark, NorsaVex.Interfaces.LogMessage.FinishProcess);
            }
        }








        /// <summary>
        /// 表紙・裏表紙のテキストはデザイン依存でテンプレートに持っているため
        /// フォント切り替えのタイミングで別スレッドで表示を行う可能性がある
        /// （メインスレッド化で表紙・裏表紙へ切り替えた時のタイミングではない）
        /// ために、メインスレッド化で動作させる必要がある
        /// </summary>
        /// <param name="book"></param>
        private void UpdateFrontColophonFont(PhotoBook book)
        {
            //表裏中綴じ
            if (_mainForm == null)
            {
                // Without a main form there is no window to measure text against or thread to post
                // to, so nothing is updated.
                return;
            }

            var cont = ControllerContainer.Instance();
            if (this._mainForm.InvokeRequired)
            {
                // Off the UI thread, the method posts itself with the same book through
                // BeginInvoke and returns at once, so callers such as ChangeDesign finish before
                // the sizes are updated.
                this._mainForm.BeginInvoke(new Action<PhotoBook>(UpdateFrontColophonFont), new object[] { book });
                return;
            }
            else
            {
                // A Graphics for the main window supplies the device context used to measure text;
                // it is disposed when the block ends.
                using (System.Drawing.Graphics gra = System.Drawing.Graphics.FromHwnd(this._mainForm.Handle))
                {
                    foreach (Page page in book.PageBase)
                    {
                        // Only Title and Colophon pages are scanned; other page types keep their
                        // text sizes.
                        if (page.Type == PageType.Title || page.Type == PageType.Colophon)
                        {
                            foreach (Frame frame in page.FrameList)
                            {
                                // Only text frames with text data of type MainTitle or SubTitle
                                // are resized; other text types keep their current size.
                                if (frame.Type == FrameType.Text && frame.TextData != null)
                                {
                                    if (frame.TextData.Type == TextType.MainTitle || frame.TextData.Type == TextType.SubTitle)
                                    {
                                        cont.TextController.UpdateTextSize(frame, gra);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
