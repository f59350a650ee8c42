/*
 * Manages stamp frames on a page: adding a stamp by copying the template's free default stamp
 * frame, resizing it by zoom steps, moving it inside the page's stamp region, and checking that
 * every stamp lies inside the allowed regions. The stamp region is the page's StampRegion shrunk
 * on each side by the margin stored in Initialize, converted from millimetres to pixels at the
 * product resolution, so Initialize must run before any region-based call. The resize and move
 * methods have a check-only mode that reports whether a change would happen without making it.
 * They also take an optional callback that runs just before a real change. Stamp images are
 * refreshed through the crypted-image controller by deleting the preview, loading the data and
 * saving the preview again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AlroBex.Utility;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace ServiceApp.Common.Controller
{
    public class StampController
    {
        /// <summary>
        /// Millimetres, converted to pixels in GetStampMargin; stays 0 until Initialize runs.
        /// </summary>
        private int _stampMargin;

        /// <summary>
        /// コントローラ初期化
        /// </summary>
        /// <param name="controllerInitializeData">コントローラ初期化用データ</param>
        public void Initialize(CommonData controllerInitializeData)
        {
            // Taken from CommentMargin as stored, with no unit conversion here.
            _stampMargin = controllerInitializeData.CommentMargin;
        }

        /// <summary>
        /// 指定したページに、スタンプデータをもとにスタンプフレームを追加する
        /// </summary>
        /// <param name="page">ページデータ</param>
        /// <param name="stampData">スタンプデータ</param>
        /// <param name="template">テンプレートデータ</param>
        /// <returns>追加したスタンプのフレーム</returns>
        public Data.Frame AddStamp(Data.Page page, Data.StampData stampData, Data.Template template)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);
            try
            {
                // テンプレートデータからスタンプ領域のフレームを取り出す
                IEnumerable<Data.Frame> stampFrames = ControllerContainer.Instance().TemplateController.FindStampFrames(template, page);

                // スタンプ領域フレームがない場合は例外
                if (stampFrames == null)
                {
                    // Thrown inside the try, so the general catch rewraps it as a
                    // ServiceAppException with ErrorCode.Argument. An empty, non-null result is
                    // handled by the next check instead.
                    throw new ArgumentException("Stamp frame not found in template.");
                }

                // スタンプ領域フレームからスタンプデータを持たないフレームを取り出す
                Data.Frame originalFrame = stampFrames.FirstOrDefault(x => x.StampData == null);

                // Only a frame without StampData can serve as the base. Added stamps always carry
                // StampData, so they are never picked here.
                if (originalFrame == null)
                {
                    throw new ArgumentException("Default Stamp frame not found in template.");
                }

                // 元のフレームをコピー
                Data.Frame stampFrame = (Data.Frame)originalFrame.Clone();

                // スタンプデータ設定
                stampFrame.StampData = (Data.StampData)stampData.Clone();

                // 埋め込みスタンプではなくなる
                stampFrame.IsDefaultStampFrame = false;

                // スタンプのフレームIDをデフォルトのスタンプフレームIDよりも大きくなるように再設定する
                int nextId = 1;
                // Only stamp frames already on the page count toward the next id.
                var usingIds = page.FrameList.Where(frm => frm.Type == FrameType.Stamp).Select(frm => frm.Id);
                if (usingIds.Any())
                {
                    // Example: existing stamp ids 3 and 10005 give nextId 10006.
                    nextId = usingIds.Max() + 1;
                }
                // With no stamps on the page, Math.Max(10000, 1) gives 10000, so added stamps
                // always get an id of at least 10000.
                stampFrame.Id = Math.Max(10000, nextId);

                // スタンプイメージデータ取込み
                ControllerContainer.Instance().StampController.LoadStampImage(stampFrame.StampData);

                // フレームデフォルトサイズセット
                stampFrame.StampData.ImageSize = stampFrame.StampData.ImageData.Size;

                // スタンプフレーム適用ツールステップ値からスタンプ倍率設定
                UpdateStampSize(stampFrame, stampFrame.StampData.ZoomValue);

                // ページ内にあるコメント文があるか
                Data.Frame commentFrame = page.FrameList.FirstOrDefault(
                    frm => frm.Type == FrameType.Text && frm.TextData != null && frm.TextData.Type == TextType.Comment && frm.TextData.EditData != null && !string.IsNullOrEmpty(frm.TextData.EditData.Text));
                // Only a comment-type text frame with non-empty text counts as a comment.
                if (commentFrame != null)
                {
                    // コメント文の直下にスタンプを追加する
                    int indexOfComment = page.FrameList.IndexOf(commentFrame);
                    // Inserting at the comment's index puts the stamp ahead of the comment in
                    // FrameList and moves the comment one position later.
                    page.FrameList.Insert(indexOfComment, stampFrame);
                }
                else
                {
                    // ページ内にコメント文がない場合は最後に追加する
                    page.FrameList.Add(stampFrame);
                }

                // The returned frame is the same object now held in page.FrameList.
                return stampFrame;
            }
            catch (ServiceAppException ex)
            {
                // ServiceAppExceptions are logged and rethrown without wrapping.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Every other failure, including the ArgumentExceptions above, is wrapped with
                // ErrorCode.Argument.
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "AddStamp error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }

                /// <summary>
        /// 指定したフレームのスタンプサイズを変更する
        /// </summary>
        /// <param name="stampFrame">動きのあるスタンプのフレーム</param>
        /// <param name="chgValue">拡大/縮小で、＋指定で拡大方向、−指定で縮小方向</param>
        /// <param name="beforeSizeChangeAction">移動前の処理（null指定可）</param>
        /// <param name="scalableCheckOnly">拡大縮小可能かチェックのみか？</param>
        /// <returns>スタンプサイズ変更したか？</returns>
        public bool ChangeStampSize(Data.Frame stampFrame, int chgValue, System.Action beforeSizeChangeAction, bool scalableCheckOnly)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                // Like the null check below, this is caught by the general handler and rethrown as
                // an Argument ServiceAppException.
                if (stampFrame.Type != FrameType.Stamp)
                {
                    throw new ArgumentException("frame is not stamp.");
                }

                Data.StampData stampData = stampFrame.StampData;

                if (stampData == null)
                {
                    throw new NullReferenceException("stampData");
                }

                // Example: ZoomValue 1.0, ZoomStep 0.1 and chgValue -3 give 0.7; with ZoomMin 0.8
                // it is clamped to 0.8.
                double curZoomValue = stampData.ZoomValue + chgValue * stampData.ZoomStep;

                // 倍率を最小値と最大値の範囲内に収める
                if (curZoomValue < stampData.ZoomMin)
                {
                    curZoomValue = stampData.ZoomMin;
                }
                else if (curZoomValue > stampData.ZoomMax)
                {
                    curZoomValue = stampData.ZoomMax;
                }

                // 前と同じならなにもしない
                if (curZoomValue == stampData.ZoomValue)
                {
                    // A stamp already at a limit and pushed further clamps back to its current
                    // value, so the method returns false and the callback never runs.
                    return false;
                }

                // Check-only mode reports that a change is possible without running the callback
                // or touching the frame.
                if (scalableCheckOnly)
                {
                    return true;
                }

                // スタンプサイズ変更前処理実行
                if (beforeSizeChangeAction != null)
                {
                    // Runs only when a real change follows, before ZoomValue and FrameRect are
                    // updated.
                    beforeSizeChangeAction();
                }

                // 倍率を反映
                UpdateStampSize(stampFrame, curZoomValue);

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Change stamp size error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, message);
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }

        // フレームサイズ更新
        private void UpdateStampSize(Data.Frame stampFrame, double zoomValue)
        {
            // Stored first, and the new size is scaled from the base ImageSize rather than from
            // the current rectangle, so repeated changes do not compound.
            stampFrame.StampData.ZoomValue = zoomValue;

            // フレームサイズの更新
            Size newSize = ImageUtility.ScaleSize(stampFrame.StampData.ImageSize, zoomValue);
            // The top-left corner is kept, so resizing grows or shrinks the frame toward the right
            // and bottom.
            stampFrame.FrameRect = new Rectangle(stampFrame.FrameRect.Location, newSize);
        }

        /// <summary>
        /// スタンプフレームを指定した量動かす
        /// </summary>
        /// <param name="frame">動きのあるスタンプのフレーム</param>
        /// <param name="page">動きのあるスタンプのページデータ</param>
        /// <param name="offsetX">移動量(X,mm)</param>
        /// <param name="offsetY">移動量(Y,mm)</param>
        /// <param name="resolution">解像度</param>
        /// <param name="movableCheckOnly">移動可能かチェックのみか？</param>
        /// <param name="beforeMoveAction">移動前の処理（null指定可）</param>
        /// <returns>スタンプ移動したか？</returns>
        public bool MoveStampFrameMM(Data.Frame frame, Data.Page page, double offsetX, double offsetY, int resolution, bool movableCheckOnly, Action beforeMoveAction)
        {
            // This check is outside any try, so the caller receives a plain ArgumentException
            // here.
            if ((offsetX == 0) && (offsetY == 0))
            {
                throw new ArgumentException("offsetX and offsetY are zero.");
            }

            // Each converted offset is rounded half away from zero, so 2.5 pixels becomes 3 and
            // -2.5 becomes -3.
            int baseOffsetX = Convert.ToInt32(Math.Round(UnitConverter.MM2Pixel(offsetX, resolution), MidpointRounding.AwayFromZero));
            int baseOffsetY = Convert.ToInt32(Math.Round(UnitConverter.MM2Pixel(offsetY, resolution), MidpointRounding.AwayFromZero));

            // Small nonzero millimetre offsets can round to 0 pixels on both axes, which
            // MoveStampFrame then rejects with a wrapped exception.
            return this.MoveStampFrame(frame, page, baseOffsetX, baseOffsetY, resolution, movableCheckOnly, beforeMoveAction);
        }

        /// <summary>
        /// スタンプフレームを指定した量動かす
        /// </summary>
        /// <param name="frame">動きのあるスタンプのフレーム</param>
        /// <param name="page">動きのあるスタンプのページデータ</param>
        /// <param name="offsetX">移動量(X,pixel)</param>
        /// <param name="offsetY">移動量(Y,pixel)</param>
        /// <param name="resolution">解像度</param>
        /// <param name="movableCheckOnly">移動可能かチェックのみか？</param>
        /// <param name="beforeMoveAction">移動前の処理（null指定可）</param>
        /// <returns>スタンプ移動したか？</returns>
        public bool MoveStampFrame(Data.Frame frame, Data.Page page, int offsetX, int offsetY, int resolution, bool movableCheckOnly, Action beforeMoveAction)
        {
            try
            {
                //移動量がない場合は例外
                if ((offsetX == 0) && (offsetY == 0))
                {
                    // Unlike the same check in MoveStampFrameMM, this one is inside the try, so it
                    // arrives as a ServiceAppException with ErrorCode.Argument.
                    throw new ArgumentException("offsetX and offsetY are zero.");
                }

                if ((frame == null) || (frame.Type != FrameType.Stamp))
                {
                    // A null frame or a non-stamp frame returns false instead of throwing.
                    return false;
                }

                //スタンプ領域を取得
                Rectangle stampRegion = GetStampRegion(page);

                //以下補正
                int curOffsetX = frame.FrameRect.Left + offsetX;

                if (offsetX > 0)
                {
                    // A frame already past the region's right edge does not move right: check-only
                    // returns false, and a real move keeps the current X.
                    if (frame.FrameRect.Right > stampRegion.Right)
                    {
                        if (movableCheckOnly)
                        {
                            return false;
                        }

                        curOffsetX = frame.FrameRect.Left;
                    }
                    else if (curOffsetX + frame.FrameRect.Width > stampRegion.Right)
                    {
                        // Example: region right 500, frame left 400, width 80, offset 50 gives 450
                        // + 80 = 530 > 500, so the left edge is clamped to 420.
                        curOffsetX = stampRegion.Right - frame.FrameRect.Width;
                    }
                }
                else if (offsetX < 0)
                {   
                    // 移動可能かチェックのみで、既に領域の左側にはみ出している場合は移動不可
                    if (movableCheckOnly)
                    {
                        // Check-only refuses a frame already left of the region. A real move
                        // instead snaps such a frame to the region's left edge, even when that
                        // edge lies to its right.
                        if (frame.FrameRect.Left < stampRegion.Left)
                        {
                            return false;
                        }
                    }
                    if (curOffsetX < stampRegion.Left)
                    {
                        curOffsetX = stampRegion.Left;
                    }
                }

                // The vertical axis follows the same rules as the horizontal one, with Top and
                // Bottom in place of Left and Right.
                int curOffsetY = frame.FrameRect.Top + offsetY;
                if (offsetY > 0)
                {
                    if (frame.FrameRect.Bottom > stampRegion.Bottom && offsetY > 0)
                    {
                        if (movableCheckOnly)
                        {
                            return false;
                        }
                        curOffsetY = frame.FrameRect.Top;
                    }
                    else if (curOffsetY + frame.FrameRect.Height > stampRegion.Bottom)
                    {
                        // Clamped so the bottom edge lands exactly on the region's bottom.
                        curOffsetY = stampRegion.Bottom - frame.FrameRect.Height;
                    }
                }
                else if (offsetY < 0)
                {
                    // 移動可能かチェックのみで、既に領域の上側にはみ出している場合は移動不可
                    if (movableCheckOnly)
                    {
                        if (frame.FrameRect.Top < stampRegion.Top)
                        {
                            return false;
                        }
                    }
                    if (curOffsetY < stampRegion.Top)
                    {
                        curOffsetY = stampRegion.Top;
                    }
                }

                //変わっていなかったら、無視
                if (frame.FrameRect.X == curOffsetX)
                {
                    // An unchanged position returns false in both modes, and the callback does not
                    // run.
                    if (frame.FrameRect.Y == curOffsetY)
                    {
                        return false;
                    }
                }

                if (movableCheckOnly)
                {
                    // Check-only returns true only when the position would actually change.
                    return true;
                }

                // スタンプ移動前処理実行
                if (beforeMoveAction != null)
                {
                    beforeMoveAction();
                }
                // Only the location changes; the size is kept.
                frame.FrameRect = new Rectangle(new Point(curOffsetX, curOffsetY), frame.FrameRect.Size);

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string errorMessage = "Stamp fame move error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, errorMessage, ex);
            }
        }

        /// <summary>
        /// スタンプ領域を最優先として全てのスタンプが配置されている場合にtrueを返します。
        /// 配置されていない場合はfalseを返します。
        /// </summary>
        /// <param name="page">スタンプ有無チェック対象のページ</param>
        /// <param name="errorFrame">配置されていないスタンプのフレーム（配置されていない場合のみ値が格納されます）</param>
        /// <returns>全てのスタンプが配置されている場合にtrue、配置されていない場合はfalse</returns>
        /// <exception cref="ServiceAppException">スタンプ配置状態取得が失敗した場合に発生</exception>
        public bool IsContainsAllStamp(Data.Page page, out Data.Frame errorFrame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                // A null page is wrapped by the general catch as an Argument ServiceAppException.
                if (page == null)
                {
                    throw new NullReferenceException("page");
                }

                // Set before the checks so the out parameter is null whenever the method returns
                // true.
                errorFrame = null;

                List<Rectangle> stampRegionList;

                // ストレートアライメント上のレイアウト位置が設定されている場合（後続のスタンプなどの場合）は、
                // マージンを使用せずに、指定された矩形内に配置されているかをチェックを行います
                if (page.StampLayoutRegionList != null &&
                    0 < page.StampLayoutRegionList.Count)
                {
                    // Layout regions are used as given, without any margin applied.
                    stampRegionList = page.StampLayoutRegionList;
                }
                else
                {
                    int stampMargin = GetStampMargin();

                    stampRegionList = new List<Rectangle>();
                    // Otherwise the single allowed region is the page's stamp region shrunk by the
                    // margin.
                    stampRegionList.Add(GetStampRegion(page));
                }

                foreach (Data.Frame frame in page.FrameList)
                {
                    // Stamp frames without StampData, such as the template's default frame, are
                    // skipped.
                    if (frame.Type == FrameType.Stamp &&
                        frame.StampData != null)
                    {
                        // Rectangle.Contains requires the whole frame to fit inside one region;
                        // touching an edge still counts as inside.
                        if (!stampRegionList.Any(rect => rect.Contains(frame.FrameRect)))
                        {
                            errorFrame = frame;
                            // Stops at the first offending frame, so at most one error frame is
                            // reported.
                            break;
                        }
                    }
                }

                // Also true for a page that has no stamps at all.
                return errorFrame == null;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "IsContainsAllStamp error.";
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }

        private int GetStampMargin()
        {
            // Resolution comes from the shared CommonData product data, not from the page.
            int resolution = Data.CommonData.GetInstance().TemplateList.ProductData.Resolution;
            int margin = _stampMargin;
            // Example: a converted value of 11.5 pixels rounds away from zero to 12.
            int resultMargin = Convert.ToInt32(Math.Round(UnitConverter.MM2Pixel(margin, resolution), MidpointRounding.AwayFromZero));
            return resultMargin;
        }

        private Rectangle GetStampRegion(Data.Page page, int margin)
        {
            // Rectangle is a struct, so this copy is shrunk below without changing
            // page.StampRegion.
            Rectangle stampRegion = page.StampRegion;
            // Negative inflation shrinks each side by the margin: (100,100,400x300) with margin 10
            // becomes (110,110,380x280).
            stampRegion.Inflate(-margin, -margin);
            return stampRegion;
        }

        /// <summary>
        /// スタンプ領域ファイルから、更にマージンをとった矩形領域を取得する
        /// </summary>
        /// <returns>矩形領域</returns>
        public Rectangle GetStampRegion(Data.Page page)
        {
            // The margin is recomputed on every call from the current resolution.
            return GetStampRegion(page, GetStampMargin());
        }

        /// <summary>
        /// AddStamp reads StampData.ImageData.Size right after calling this method, so the load
        /// step must fill in the image data.
        /// </summary>
        public void LoadStampImage(Data.StampData stampData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                // Same delete, load, save order as for design parts; an exception from any step
                // propagates after the end log.
                ControllerContainer.Instance().CryptedImageController.Delete(stampData, CryptedImageController.OutputType.Preview);

                ControllerContainer.Instance().CryptedImageController.Load(stampData);

                ControllerContainer.Instance().CryptedImageController.Save(stampData, CryptedImageController.OutputType.Preview);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }
    }
}
