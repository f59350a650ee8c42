/*
 * Manages the text frames of a photo book page: it creates text frames from template frames, edits
 * their text, font, font size and alignment, measures their rendered size and keeps comment frames
 * inside the page's comment area. Initialize must run first, because the margin, region and
 * measuring methods read the stored template list and comment margin. AddText clones a template
 * frame, takes font settings from the matching font design, sizes the font from the text length
 * through GetAppropriateFontSize, and appends the frame to the page. The sizing methods measure
 * text through MeasureTextFrameSize with GDI+, which turns the font size into pixels at the
 * product resolution. UpdateTextSize then shrinks the font step by step through ChangeFontSize
 * until the text fits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

using AlroBex.Utility;
using AlroBex.Core;
using System.Windows.Forms;
using NorsaVex.Log;

namespace ServiceApp.Common.Controller
{
    using Template = ServiceApp.Common.Data.Template;
    /// <summary>
    /// Holds one template list and one comment margin, both set by Initialize; every other instance
    /// member reads them or works only on its arguments. Most public methods log a Trace START and
    /// END around their body, and the END entry is written in a finally block, so it appears even
    /// when the method throws.
    /// </summary>
    public class TextController
    {
		/// <summary>
		/// 【STR】選択肢「.J.」 RGB表現
		/// </summary>
		private const int KEY_FONT_COLOR_ONEPOINT_PERIOD = 1006;
		/// <summary>
		/// 【STR】特定テンプレ 選択肢「.J.」「.V.」 RGB表現
		/// </summary>
		private const int KEY_FONT_COLOR_ONEPOINT_NUMBER_DOTPOT = 1007;
		/// <summary>
		/// 【STR】特定テンプレ 選択肢「.クマ.」 RGB表現
		/// </summary>
		private const int KEY_FONT_COLOR_ONEPOINT_NUMBER_BEAR = 1008;

		/// <summary>
		/// RGB色の定義
		/// </summary>
		private enum RGB_COLOR
		{
			/// <summary>
			/// R
			/// </summary>
			R,
			/// <summary>
			/// G
			/// </summary>
			G,
			/// <summary>
			/// B
			/// </summary>
			B
		};

        #region メンバ変数

        /// <summary>
        /// テンプレート情報
        /// </summary>
        private TemplateList _templateList;

        /// <summary>
        /// コメントマージン
        /// </summary>
        private int _commentMargin;
        #endregion

        #region パブリック関数

        /// <summary>
        /// 初期化
        /// </summary>
        public virtual void Initialize(CommonData controllerInitializeData)
        {
            // The margin is kept in millimetres and is only turned into pixels on demand by
            // GetCommentMargin. Until this method has run, _templateList is null, so every margin,
            // region or measuring call would throw.
            this._commentMargin = controllerInitializeData.CommentMargin;
            this._templateList = controllerInitializeData.TemplateList;
        }

        /// <summary>
        /// フォント変更
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <param name="fontName">フォント名</param>
        public void ChangeFont(
            TextData text,
            string fontName)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                // Only the font name is replaced; size, style and colour stay as they were. A null
                // text or EditData surfaces as a plain NullReferenceException, because this method
                // wraps nothing.
                text.EditData.FontName = fontName;
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// フォントサイズを引数で指定された量だけ増加させる
        /// </summary>
        /// <param name="textData">文字列の情報</param>
        /// <param name="chgValue">-1:縮小  1:拡大</param>
        /// <param name="beforeSizeChangeAction">サイズ変更前に実行するアクションを指定。デリゲートを指定して下さい。引数のsscalableCheckOnlyがfalseかつ文字サイズが変更される場合のみ処理が行われます。</param>
        /// <param name="scalableCheckOnly">サイズ拡張可能かをチェックのみ行う場合 チェックのみ行うのであれば、実際のサイズ変更は行わない。trueならチェックのみ</param>
        /// <param name="newFontSize">変更後のフォントサイズ</param>
        /// <returns>伸長可能であればture</returns>
        public bool ChangeFontSize(
            TextData textData,
            int chgValue,
            Action beforeSizeChangeAction,
            bool scalableCheckOnly,
            out double newFontSize)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                // Null arguments throw here, and the general catch below then wraps them in a
                // ServiceAppException with ErrorCode.Argument.
                if (textData == null)
                {
                    throw new NullReferenceException("textData");
                }

                // フォントサイズを変更する
                EditTextData editData = textData.EditData;
                if (editData == null)
                {
                    throw new NullReferenceException("textData.EditData");
                }
                // The out value is first set to the current size, so a caller that gets false
                // still receives a meaningful size.
                newFontSize = editData.FontSize;

                // One step is chgValue times FontChangeSizeRate, clamped to the template limits.
                // For example, size 12, rate 2, chgValue -1 and a lower limit of 11: 12 - 2 = 10,
                // which is clamped up to 11.
                double sizeAfter = editData.FontSize + (chgValue * textData.FontChangeSizeRate);
                if (sizeAfter < textData.FontLimitSmallSize)
                {
                    sizeAfter = textData.FontLimitSmallSize;
                }
                else if (sizeAfter > textData.FontLimitLargeSize)
                {
                    sizeAfter = textData.FontLimitLargeSize;
                }

                // 変更がなければ終了
                if (sizeAfter == editData.FontSize)
                {
                    // This covers a step that lands exactly on the current size and also a clamp
                    // back to it, such as shrinking when the text is already at the lower limit.
                    // UpdateTextSize relies on this false to end its shrink loop.
                    return false;
                }

                // From here on the out value holds the size that would be or will be applied.
                newFontSize = sizeAfter;

                // In check-only mode the caller learns whether a change is possible and what size
                // it would be, while the data and the callback stay untouched.
                if(scalableCheckOnly == true)
                {
                    return true;
                }

                // サイズ変更前のBackup等実施。
                if (beforeSizeChangeAction != null)
                {
                    // The callback runs only when a real change follows, just before the size is
                    // written, so a caller can take a backup of the old state.
                    beforeSizeChangeAction();
                }

                // フォントサイズを変更する
                editData.FontSize = sizeAfter;

                return true;
            }
            catch (ServiceAppException)
            {
                // Exceptions that are already ServiceAppException pass through unchanged, so their
                // level and code are kept.
                throw;
            }
            catch (System.Exception ex)
            {
                // Any other failure is logged twice, once as the message and once as the full
                // exception text, then rethrown as a Fatal ServiceAppException that keeps the
                // original as its inner exception.
                String msg = "Change font size error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }


        /// <summary>
        /// 文字を指定する。
        /// </summary>
        /// <param name="type">文字の種類</param>
        /// <param name="page">文字の載っているページ</param>
        /// <param name="text">文字</param>
        /// <param name="template">テンプレート</param>
        public Frame AddText(
            PhotoBook book,
            TextType type,
            Page page,
            String text,
            Template template)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                //--------------------------
                // 処理
                //--------------------------
                var templateFrames = ControllerContainer.Instance().TemplateController.FindTextFrames(template, page, type);
                // The template must hold at most one text frame of the requested type for this
                // page. None leads to the ArgumentException below, while more than one makes
                // SingleOrDefault throw InvalidOperationException, which this method does not
                // wrap.
                var templateFrame = templateFrames.SingleOrDefault();
                if (templateFrame == null)
                {
                    throw new ArgumentException(string.Format("frame TextType({0}) not found in template.",type));
                }

                // DeepCopy（dllでProtectedのためこんな書き方になっている）
                templateFrame.TextData.Clone();
                templateFrame.TextData.EditData.Clone();
                // The frame, its TextData and its EditData are each cloned and linked together, so
                // the new frame shares none of these objects with the template frame and later
                // edits leave the template intact.
                var newFrame = (Frame)templateFrame.Clone();
                var newText = (TextData)templateFrame.TextData.Clone();
                newFrame.TextData = newText;
                var newEditData = (EditTextData)templateFrame.TextData.EditData.Clone();
                newFrame.TextData.EditData = newEditData;

                // ID設定
                int newId = 1;
                // The new Id is one more than the highest Id among comment text frames already on
                // the page, or 1 when there are none. For example, existing comment Ids 1 and 3
                // give 4.
                var maxOrDefault = page.FrameList.Where(frm => frm.Type == FrameType.Text && frm.TextData.Type == TextType.Comment ).Select(frm => frm.Id);
                if (maxOrDefault.Any())
                {
                    newId = maxOrDefault.Max() + 1;
                }
                newFrame.Id = newId;
                
                // A page without a selected design cannot give a font design, so the method stops
                // before any frame is added.
                if (page.SelectDesign == null)
                {
                    throw new NullReferenceException("page.SelectDesign");
                }

                // StringFormat取得時、Page情報が無いと表裏ページの判定ができないため、ここで取得する。
                FontDesign newTitleFontDesign = null;

                ServiceApp.Common.Data.PageDesign selectMiddlePageDesign = null;
                // 表裏中面であれば中面のデザイン情報から一番近い物を取得する。
                if (page.Type == PageType.Middle)
                {
                    // Only middle pages use the middle page design; for other page types
                    // selectMiddlePageDesign stays null and FindFontDesign receives null for it.
                    var tmpPageDesign = page.SelectDesign.SelectedMiddlePageDesign;
                    if (tmpPageDesign != null)
                    {
                        // 中面が繰り返し設定情報から一番近い物を取得する。
                        if (tmpPageDesign.IsRepeatDesign && (tmpPageDesign.RepeatPageDesignList != null) && (tmpPageDesign.RepeatPageDesignList.Count > 1))
                        {
                            // 現在ページの中面での順番
                            var listMiddlePageList = book.PageBase.Where(pg => pg.Type == PageType.Middle).ToList();
                            // The position counts only middle pages in book order. A page missing
                            // from that list falls back to position 0, which means the first
                            // repeat design.
                            var selectIndexOf = listMiddlePageList.IndexOf(page);
                            if (selectIndexOf < 0)
                            {
                                selectIndexOf = 0;
                            }

                            // 「中面設定数のあまり」で参照するdesignを決定する
                            // 例：選択中の中面が5ページで、中面設定数が２の場合、
                            // 0(1,3,5,7...)なら１つ目（RepeatPageDesignList[0]）か
                            // 1(2,4,6,8...)なら２つ目（RepeatPageDesignList[1]）のデザインを参照する
                            int indexOfRepeatPageDesign = selectIndexOf % tmpPageDesign.RepeatPageDesignList.Count;
                            // For example, with three repeat designs, the fourth middle page has
                            // position 3, and 3 % 3 = 0 selects the first design.
                            selectMiddlePageDesign = tmpPageDesign.RepeatPageDesignList[indexOfRepeatPageDesign];
                        }
                        else
                        {
                            // 中面（繰り返し設定無し）
                            selectMiddlePageDesign = tmpPageDesign;
                        }
                    }
                }

                // FindFontDesign receives both the page's selected design and the resolved middle
                // design; a null result stops the method before the page changes.
                newTitleFontDesign = ControllerContainer.Instance().TemplateController.FindFontDesign(page, type, page.SelectDesign, selectMiddlePageDesign);
                if (newTitleFontDesign == null)
                {
                    var message = "font design not found.";
                    LogWriterCS.Instance.WriteLog(LOG_LEVEL, message);
                    throw new ArgumentException(message);
                }

                // The font design overrides what was cloned from the template: font name, text
                // colour, background, rendering hint and style. The template still supplies size
                // limits, format and position.
                newEditData.FontName = newTitleFontDesign.FontName;
                newEditData.Color = newTitleFontDesign.TextColor;
                newFrame.BgColor = newTitleFontDesign.BgColor;
                newText.RenderingHint = newTitleFontDesign.RenderingHint;
                newEditData.FontStyle = newTitleFontDesign.FontStyle;

                newEditData.Text = text;

                // The initial size comes from the text-length table in FontSizeDefinition. When
                // that table is missing or empty, the cloned template size stays as it was.
                SetAppropriateFontSize(newText);

                // The frame is added to the page only after every lookup has succeeded, so any
                // exception above leaves the page unchanged.
                page.FrameList.Add(newFrame);

                return newFrame;
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }
        /// <summary>
        /// 文字を変更する
        /// </summary>
        /// <param name="frame">文字が書かれているフレーム</param>
        /// <param name="text">文字</param>
        public void ChangeText(Frame frame, String text)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                // Non-text frames are ignored without an error. A null frame or TextData still
                // throws a NullReferenceException.
                if (frame.Type != FrameType.Text)
                {
                    return;
                }

                // Only the text changes; font size and frame size are not recalculated here, so
                // callers must use SetAppropriateFontSize or UpdateFrameSize when they need that.
                frame.TextData.EditData.Text = text;
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// スプレッド画像（完成イメージ）に描画できる画素を「mm」で指定して、コメントを移動する
        /// </summary>
        /// <param name="frame">移動対象のフレーム</param>
        /// <param name="page">移動対象のフレームが配置されているページ</param>
        /// <param name="offsetX">Ｘ座標の移動量。正方向は右。（mm）</param>
        /// <param name="offsetY">Ｙ座標の移動量。正方向は下。（mm）</param>
        /// <param name="resolution">解像度。mmをピクセルに変換するのに使用する。</param>
        /// <param name="movableCheckOnly">移動可能かのチェックのみを行う場合はtrue</param>
        /// <param name="beforeMoveAction">移動直前に実行する処理。引数のmovableCheckOnlyがfalseでかつ移動が行われる場合のみ処理が実行される。</param>
        /// <returns>引数のmovableCheckOnlyがtrueのとき：移動が可能な場合はtrue、移動が不可能な場合はfalse</returns>
        public bool MoveCommentFrameMM(Frame frame, Page page, double offsetX, double offsetY, int resolution, bool movableCheckOnly, Action beforeMoveAction)
        {
            // A zero move is treated as a caller error instead of a no-op. MoveCommentFrame
            // repeats the same check on the rounded pixel values.
            if (offsetX == 0 && offsetY == 0)
            {
                throw new ArgumentException("offsetX and offsetY are zero.");
            }

            // スプレッド画像に描画できるピクセルmmに変換
            int offsetReso_X = Convert.ToInt32(Math.Round(UnitConverter.MM2Pixel(offsetX, resolution), MidpointRounding.AwayFromZero));
            int offsetReso_Y = Convert.ToInt32(Math.Round(UnitConverter.MM2Pixel(offsetY, resolution), MidpointRounding.AwayFromZero));
            // The resolution is passed on, but MoveCommentFrame gets its comment margin from the
            // product resolution in the template list, not from this value.
            return MoveCommentFrame(frame, page, offsetReso_X, offsetReso_Y, resolution, movableCheckOnly, beforeMoveAction);
        }

        /// <summary>
        /// スプレッド画像（完成イメージ）に描画できる画素を指定して、コメントを移動する
        /// </summary>
        /// <param name="frame">移動対象のフレーム</param>
        /// <param name="page">移動対象のフレームが配置されているページ</param>
        /// <param name="offsetX">Ｘ座標の移動量。正方向は右。（ピクセル）</param>
        /// <param name="offsetY">Ｙ座標の移動量。正方向は下。（ピクセル）</param>
        /// <param name="resolution">解像度。mmをピクセルに変換するのに使用する。</param>
        /// <param name="movableCheckOnly">移動可能かのチェックのみを行う場合はtrue</param>
        /// <param name="beforeMoveAction">移動直前に実行する処理。引数のmovableCheckOnlyがfalseでかつ移動が行われる場合のみ処理が実行される。</param>
        /// <returns>引数のmovableCheckOnlyがtrueのとき：移動が可能な場合はtrue、移動が不可能な場合はfalse</returns>
        public bool MoveCommentFrame(Frame frame, Page page, int offsetX, int offsetY, int resolution, bool movableCheckOnly, Action beforeMoveAction)
        {
            try
            {
                // This ArgumentException is caught by the general catch below and rethrown as a
                // Fatal ServiceAppException.
                if (offsetX == 0 && offsetY == 0)
                {
                    throw new ArgumentException("offsetX and offsetY are zero.");
                }

                // Frames that are not comment text frames, or that have no TextData or EditData,
                // make the method return false, with no move and no exception.
                if (frame == null || frame.Type != FrameType.Text)
                {
                    return false;
                }

                var textData = frame.TextData;
                if ((textData == null) || (textData.Type != TextType.Comment))
                {
                    return false;
                }

                var editData = textData.EditData;
                if (editData == null)
                {
                    return false;
                }

                // コメント配置可能範囲
                var commentRegion = GetCommentRegion(page, GetCommentMargin());

                // 対象フレームがコメント配置可能範囲に収まるように、移動量を調整する
                var commentRectX = frame.FrameRect.Left + offsetX;
                // For a rightward move, a frame whose right edge is already past the region is
                // refused in check-only mode. Otherwise it keeps its X position, so the move
                // cannot push it any further out.
                if (offsetX > 0)
                {
                    // Example: region Right 1000 and a frame with Left 900 and Width 80. An offset
                    // of 50 gives Left 950 and Right 1030, which is past 1000, so Left is clamped
                    // to 1000 - 80 = 920.
                    if (frame.FrameRect.Right > commentRegion.Right)
                    {
                        // 移動前から、コメント配置可能範囲に収まっていないなら移動しない
                        if (movableCheckOnly)
                        {
                            return false;
                        }

                        // The frame is out of bounds already, so X stays the same. If Y also stays
                        // the same, the method returns false below.
                        commentRectX = frame.FrameRect.Left;
                    }
                    else if (commentRectX + frame.FrameRect.Width > commentRegion.Right)
                    {
                        // 移動後にコメント配置可能範囲に収まるように、移動量を調整する
                        commentRectX = commentRegion.Right - frame.FrameRect.Width;
                    }
                }
                else if (offsetX < 0)
                {
                    // In check-only mode, a leftward move is refused when the frame already starts
                    // left of the region.
                    if(movableCheckOnly == true)
                    {
                        if (frame.FrameRect.Left < commentRegion.Left)
                        {
                            return false;
                        }
                    }

                    // The left edge is clamped to the region, so an offset that would go past it
                    // stops exactly at the edge. A frame that already lies left of the region is
                    // pulled to the edge even though the offset is negative.
                    if (commentRectX < commentRegion.Left)
                    {
                        // 移動後にコメント配置可能範囲に収まるように、移動量を調整する
                        commentRectX = commentRegion.Left;
                    }
                }

                // The vertical axis follows the same rules as the horizontal one, using Top and
                // Bottom in place of Left and Right.
                var commentRectY = frame.FrameRect.Top + offsetY;
                if (offsetY > 0)
                {
                    if ((frame.FrameRect.Bottom > commentRegion.Bottom) && (offsetY > 0))
                    {
                        // 移動前から、コメント配置可能範囲に収まっていないなら移動しない
                        if (movableCheckOnly)
                        {
                            return false;
                        }

                        // The frame already extends below the region, so Y stays the same.
                        commentRectY = frame.FrameRect.Top;
                    }
                    else if (commentRectY + frame.FrameRect.Height > commentRegion.Bottom)
                    {
                        // 移動後にコメント配置可能範囲に収まるように、移動量を調整する
                        commentRectY = commentRegion.Bottom - frame.FrameRect.Height;
                    }
                }
                else if (offsetY < 0)
                {
                    if (movableCheckOnly == true)
                    {
                        if (frame.FrameRect.Top < commentRegion.Top)
                        {
                            return false;
                        }
                    }

                    if (commentRectY < commentRegion.Top)
                    {
                        // 移動後にコメント配置可能範囲に収まるように、移動量を調整する
                        commentRectY = commentRegion.Top;
                    }
                }

                // After clamping, a frame that ends up where it started counts as not movable. For
                // example, a frame pressed against the right edge with a rightward offset gets
                // false in both modes.
                if ((frame.FrameRect.X == commentRectX) && (frame.FrameRect.Y == commentRectY))
                {
                    return false;
                }

                // In check-only mode a possible move returns true here, before the callback runs
                // and before the frame changes.
                if(movableCheckOnly == true)
                {
                    return true;
                }

                if (beforeMoveAction != null)
                {
                    // The callback runs just before the rectangle is replaced, and only when a
                    // real move follows.
                    beforeMoveAction();
                }

                // 移動させる
                frame.FrameRect = new Rectangle(
                    new Point(
                        commentRectX,
                        commentRectY
                    ),
                    frame.FrameRect.Size
                );

                return true;
            }
            catch (ServiceAppException)
            {
                // ServiceAppException passes through as it is, while other exceptions are wrapped
                // below. This method writes no START or END log.
                throw;
            }
            catch (System.Exception ex)
            {
                // Only the exception text is logged here. The message is stored as the
                // ServiceAppException message.
                String msg = "Comment fame move error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
        }
        #endregion

        #region プライベート関数

        /// <summary>
        /// テキストに最適なフォントサイズを指定する。
        /// </summary>
        /// <param name="textData">文字列の情報</param>
        public bool SetAppropriateFontSize(TextData textData)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                // 最適なフォントサイズを取得する
                var af = GetAppropriateFontSize(textData);

                // A negative value means FontSizeDefinition is missing or empty, and the current
                // size is kept.
                if (af < 0)
                {
                    return false;
                }

                // フォントサイズを変更する
                EditTextData editData = textData.EditData;
                // The method reports true only when the size really changed, so a caller can tell
                // whether the layout needs updating.
                if (editData.FontSize != af)
                {
                    editData.FontSize = af;

                    // Unlike ChangeFontSize, this write ignores FontLimitSmallSize and
                    // FontLimitLargeSize and uses the table value directly.
                    return true;
                }

                return false;
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to set appropriate font size.",
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// テキストに最適なフォントサイズを取得する。
        /// </summary>
        /// <param name="textData">文字列の情報</param>
        public int GetAppropriateFontSize(TextData textData)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                // These null checks are wrapped by the general catch below into
                // ServiceAppException with ErrorCode.System.
                if (textData == null)
                {
                    throw new NullReferenceException("textData");
                }

                EditTextData editData = textData.EditData;
                if (editData == null)
                {
                    throw new NullReferenceException("textData.EditData");
                }
                string text = textData.EditData.Text;

                // The table maps a text length threshold (key) to a font size (value).
                SerializableDictionary<int, int> fontSize2Point = textData.FontSizeDefinition;

                // フォントマスタの定義がなければ何もしない。
                if ((fontSize2Point == null) || (fontSize2Point.Count == 0))
                {
                    // A result of -1 tells the caller that no size could be chosen.
                    return -1;
                }

                // 文字数を取得する
                int textLength = 0;
                // Null or empty text counts as length 0, so the smallest key is chosen. Otherwise
                // the length is counted once when StringController.IsHankaku reports true for the
                // whole string, and doubled when it does not.
                if (!string.IsNullOrEmpty(text))
                {
                    // 半角文字は１、全角文字はそれ以外として計算する。
                    textLength = StringController.IsHankaku(text) ? text.Length : text.Length * 2;
                }
                
                // The smallest key that is at least the text length gives the size. Example: table
                // {10:24, 20:18, 40:12} and five characters counted double give length 10, so key
                // 10 gives 24.
                var setValue = fontSize2Point.Keys.Where((key) => key >= textLength);
                // When the text is longer than every key, the smallest size in the table is used.
                // With the example table, a length of 50 gives 12.
                int afSize = setValue.Any()
                    ? fontSize2Point[setValue.Min()]
                    : (int)fontSize2Point.Values.Min();

                return afSize;
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.System,
                    "Failed to get appropriate font size.",
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }


        /// <summary>
        /// コメントが配置可能範囲内に収まっているか
        /// </summary>
        /// <param name="page">対象ページ</param>
        /// <param name="errorFrame">配置可能範囲に収まっていないコメントのフレーム情報</param>
        /// <returns>配置可能範囲内に収まっているならtrue</returns>
        public bool IsContainsAllComment(Page page, out Frame errorFrame)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                // A null page throws before errorFrame is set, and the throw reaches the caller
                // wrapped as ServiceAppException.
                if (page == null)
                {
                    throw new NullReferenceException("page");
                }

                errorFrame = null;

                // コメント配置可能範囲
                System.Collections.Generic.List<Rectangle> commentRectList = null;

                // Layout regions stored on the page take priority and are used as they are,
                // without a margin. Only when the page has none is a single region built from
                // CommentRegion shrunk by the margin.
                if(page.CommentLayoutRegionList != null && page.CommentLayoutRegionList.Count > 0)
                {
                    commentRectList = page.CommentLayoutRegionList;
                }
                else
                {
                    // The margin is converted to pixels at the product resolution before the
                    // region is shrunk.
                    int commentMargin = GetCommentMargin();
                    commentRectList = new System.Collections.Generic.List<Rectangle>();
                    commentRectList.Add(GetCommentRegion(page, commentMargin));
                }
                
                // フレームからコメントを判定して、配置可能範囲に入っているかを判定
                foreach (Frame frame in page.FrameList)
                {
                    // Only comment text frames with non-empty text are checked; empty comments
                    // never count as out of bounds.
                    if (frame.Type != FrameType.Text)
                    {
                        continue;
                    }

                    TextData textData = frame.TextData;
                    if ((textData == null) || (textData.Type != TextType.Comment))
                    {
                        continue;
                    }

                    EditTextData editData = textData.EditData;
                    if ((editData == null) || (string.IsNullOrEmpty( editData.Text)))
                    {
                        continue;
                    }

                    // A comment passes when it lies fully inside at least one region. A frame that
                    // spans two adjacent regions without fitting inside either one fails.
                    if (commentRectList.Any(rect => rect.Contains(frame.FrameRect)) == false)
                    {
                        errorFrame = frame;
                        break;
                    }
                }

                // The loop stops at the first failing comment, so errorFrame names only that one
                // and later failing frames go unreported.
                return (errorFrame == null);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                String msg = "IsContainsAllComment error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// コメントマージン（ピクセル単位）を取得する
        /// </summary>
        /// <returns></returns>
        private int GetCommentMargin()
        {
            // コメントマージン
            var resolution = _templateList.ProductData.Resolution;
            // The stored margin is in millimetres; it becomes pixels at the template's product
            // resolution and is rounded half away from zero.
            var commentMargin = _commentMargin;
            // For example, if MM2Pixel returns 23.5, the margin becomes 24 pixels.
            var commentMarginPixel = Convert.ToInt32(Math.Round(UnitConverter.MM2Pixel(commentMargin, resolution), MidpointRounding.AwayFromZero));

            return commentMarginPixel;
        }

        /// <summary>
        /// コメント配置可能範囲を取得する
        /// </summary>
        /// <returns></returns>
        private Rectangle GetCommentRegion(Page page, int margin)
        {

            // Rectangle is a value type, so Inflate changes only this local copy and the page's
            // CommentRegion stays as it is.
            var commentRegion = page.CommentRegion;

            // コメント配置可能範囲に対して、マージンを考慮したサイズ
            commentRegion.Inflate(-margin, -margin);

            return commentRegion;
        }

        public Rectangle GetCommentRegion(Page page)
        {
            // This public overload always applies the product-resolution margin. For example, a
            // region at (100,100) of size 800x600 with a 20-pixel margin becomes (120,120) of size
            // 760x560.
            return GetCommentRegion(page, GetCommentMargin());
        }

        /// <summary>
        /// 引数で指定された周辺にマージンを足して、フレームのサイズを変更する。
        /// </summary>
        /// <param name="frame">対象のフレーム</param>
        /// <param name="g">対象となるGDI＋</param>
        public void UpdateFrameSize(Frame frame, Graphics g)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                if (frame == null)
                {
                    throw new NullReferenceException("frame");
                }
                if (g == null)
                {
                    throw new NullReferenceException("g");
                }

                if ((frame.Type != FrameType.Text) ||
                    (frame.TextData == null) ||
                    (frame.TextData.EditData == null))
                {
                    throw new ServiceAppException(
                        Errorlevel.Fatal,
                        ErrorCode.Parameter,
                        "Invalid frame type.");
                }

                EditTextData editData = frame.TextData.EditData;
                // An empty text leaves the frame as it is instead of shrinking it to nothing.
                if (string.IsNullOrEmpty(editData.Text))
                {
                    return;
                }

                // The measured size includes the spine swap done in MeasureTextFrameSize, so for
                // horizontal spine text the frame becomes tall and narrow.
                var size = MeasureTextFrameSize(frame, g);

                // The top-left corner stays where it is, and only the width and height follow the
                // measured text.
                frame.FrameRect = new Rectangle(
                    frame.FrameRect.Location.X,
                    frame.FrameRect.Y,
                    size.Width,
                    size.Height);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                String msg = "UpdateFrameSize error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 指定したテキストのサイズを算出する。
        /// </summary>
        /// <param name="frame">フレーム</param>
        /// <param name="g">対象の面を持つグラフィックス</param>
        /// <returns>測定対象テキストのサイズ</returns>
        private Size MeasureTextFrameSize(Frame frame, Graphics g)
        {
            TextData textData = frame.TextData;
            EditTextData editData = textData.EditData;

            // The text's own format is copied, so the measuring flags set next never reach the
            // stored EditData.Format.
            StringFormat format = new StringFormat(editData.Format);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            format.Trimming = StringTrimming.None;
            // NoWrap measures each line at its full length, NoClip and FitBlackBox keep
            // overhanging glyph parts from being cut off, and MeasureTrailingSpaces counts the
            // space added below for italics.
            format.FormatFlags |= StringFormatFlags.FitBlackBox
                | StringFormatFlags.MeasureTrailingSpaces
                | StringFormatFlags.NoWrap
                | StringFormatFlags.NoClip;

            // Unequal horizontal and vertical DPI only produces a warning, and measuring goes on.
            if (g.DpiX != g.DpiY)
            {
                LogWriterCS.Instance.WriteLog(
                    NorsaVex.Interfaces.LogLevel.Warn,
                    String.Format("Graphics dpi is different.：DpiX={0} DpiY={1}", g.DpiX, g.DpiY));
            }

            var resolution = Convert.ToDouble( _templateList.ProductData.Resolution);
            // The font is built in pixels at the product resolution, not at the screen DPI, so the
            // measured size is in the same units as FrameRect.
            var fontSize_pixel = UnitConverter.Point2Pixel4Font(editData.FontSize, resolution);

            // GetFontFamily creates a new FontFamily for each call, and that object is disposed
            // right after measuring.
            Font fnt = new Font(
                GetFontFamily(editData.FontName),
                fontSize_pixel,
                editData.FontStyle,
                GraphicsUnit.Pixel);

            string drawText = editData.Text;
            // Italic glyphs lean past their advance width, so a trailing space widens the measured
            // box to cover the slant.
            if ((editData.FontStyle & FontStyle.Italic) != 0)
            {
                // イタリック体の場合は右側に空白をつくるように余裕を見る。
                drawText += " ";
            }

            // Measuring from the frame's location gives no layout width, so with NoWrap only the
            // text and its explicit line breaks decide the width.
            SizeF sizeF = g.MeasureString(
                drawText,
                fnt,
                frame.FrameRect.Location,
                format);
            // The font family, the font and the copied format are disposed before the result is
            // built. An exception thrown by MeasureString skips these calls.
            fnt.FontFamily.Dispose();
            fnt.Dispose();
            format.Dispose();

            // MeasureStringで算出されたサイズはマージンが定義されている。
            // そのため、そのマージンを例外的に補正する。
            Size size;
            // A spine text that is not set vertical in its own format is drawn turned by 90
            // degrees, so the width and height are swapped. For example, a measured 300x40 becomes
            // 40x300.
            if (textData.Type == TextType.Spine && (((uint)editData.Format.FormatFlags) & (uint)StringFormatFlags.DirectionVertical) == 0)
            {
                // 背文字の場合は90度回転して表示するため幅と高さを入れ替える。
                // ただし、背文字が縦書きの場合はなにもしない。
                size = new Size(
                    (int)Math.Round(sizeF.Height, MidpointRounding.AwayFromZero),
                    (int)Math.Round(sizeF.Width, MidpointRounding.AwayFromZero));
            }
            else
            {
                // Width and height are each rounded half away from zero, so 120.5 becomes 121.
                size = new Size(
                    (int)Math.Round(sizeF.Width, MidpointRounding.AwayFromZero),
                    (int)Math.Round(sizeF.Height, MidpointRounding.AwayFromZero));
            }

            return size;
        }
        /// <summary>
        /// 文字がフレーム内に収まっているか検査する
        /// </summary>
        /// <param name="frame">検査するフレーム</param>
        /// <returns>フレーム内に文字が収まっていればTrue</returns>
        /// <param name="g">対象となるGDI＋</param>
        public bool IsContaintsText(Frame frame, Graphics g)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                if (frame == null)
                {
                    throw new NullReferenceException("frame");
                }
                if (g == null)
                {
                    throw new NullReferenceException("g");
                }

                if ((frame.Type != FrameType.Text) ||
                    (frame.TextData == null) ||
                    (frame.TextData.EditData == null))
                {
                    throw new ServiceAppException(
                        Errorlevel.Fatal,
                        ErrorCode.Parameter,
                        "Invalid frame type.");
                }

                EditTextData editData = frame.TextData.EditData;
                // An empty text always counts as fitting.
                if (string.IsNullOrEmpty(editData.Text))
                {
                    return true;
                }

                var size = MeasureTextFrameSize(frame, g);

                // Both axes must fit: a text 1 pixel wider than the frame fails even if its height
                // fits easily.
                bool ret = (size.Width <= frame.FrameRect.Width)
                    && (size.Height <= frame.FrameRect.Height);
                return ret;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                String msg = "IsContaintsText error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// フレームにテキストも入るフレームサイズを指定する。
        /// </summary>
        /// <param name="frame">フレーム</param>
        /// <param name="g">対象の面を持つグラフィックス</param>
        public void UpdateTextSize(Frame frame, Graphics g)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                if (frame == null)
                {
                    throw new NullReferenceException("frame");
                }
                if (g == null)
                {
                    throw new NullReferenceException("g");
                }

                if ((frame.Type != FrameType.Text) ||
                    (frame.TextData == null) ||
                    (frame.TextData.EditData == null))
                {
                    throw new ServiceAppException(
                        Errorlevel.Fatal,
                        ErrorCode.Parameter,
                        "Invalid frame type.");
                }

                TextData textData = frame.TextData;
                EditTextData editData = textData.EditData;
                if (string.IsNullOrEmpty(editData.Text))
                {
                    return;
                }

                //項目文字の場合
                int max = textData.FontLimitLargeSize;
                // The search runs from the template's largest allowed size down to its smallest,
                // and an inverted range is reported as a template error.
                int min = textData.FontLimitSmallSize;

                if (min > max)
                {
                    string errMsg = String.Format(
                        "FontLimitSmallSize({0}) is larger than FontLimitLargeSize({1}).",
                        min,
                        max);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                    throw new ServiceAppException(
                        Errorlevel.Fatal,
                        ErrorCode.Template,
                        errMsg);
                }

                // The step rate is forced to at least 1. With a rate of 0 a step would never
                // change the size, so the loop would end at the largest size without ever
                // shrinking.
                if (textData.FontChangeSizeRate < 1)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, String.Format("FontChangeSizeRate(= {0}) is invalid.", textData.FontChangeSizeRate));
                    textData.FontChangeSizeRate = 1;
                }

                // The size is first set to the largest allowed value on every call, so the result
                // does not depend on the size before the call.
                editData.FontSize = max;

                bool ret = true;
                // Each pass measures the text and then shrinks the font by one rate step. Example:
                // a maximum of 20, a minimum of 10 and a rate of 2 try 20, 18, ... 10.
                while (ret)
                {
                    var size = MeasureTextFrameSize(frame, g);

                    // The loop stops as soon as the text fits in both width and height.
                    if(size.Width <= frame.FrameRect.Width)
                    {
                        if (size.Height <= frame.FrameRect.Height)
                        {
                            break;
                        }
                    }

                    double sizeAfter;
                    // ChangeFontSize returns false once the size is clamped at FontLimitSmallSize.
                    // The loop then ends with the smallest size, even if the text still does not
                    // fit.
                    ret = ChangeFontSize(
                        textData,
                        -1 /* 縮小*/,
                        null,
                        false,
                        out sizeAfter);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                String msg = "UpdateFrameSize error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アライメントを引数で指定された値に変更する。
        /// </summary>
        /// <param name="textData">文字列の情報</param>
        /// <param name="alignment">アライメント値</param>
        /// <param name="beforeSizeChangeAction">サイズ変更前に実行するアクションを指定。デリゲートを指定して下さい。引数のsscalableCheckOnlyがfalseかつ文字サイズが変更される場合のみ処理が行われます。</param>
        /// <param name="scalableCheckOnly">サイズ拡張可能かをチェックのみ行う場合 チェックのみ行うのであれば、実際のサイズ変更は行わない。trueならチェックのみ</param>
        /// <returns>アライメント変更可能であればture</returns>
        public bool ChangeAlignment(
            TextData textData,
            StringAlignment alignment,
            Action beforeSizeChangeAction,
            bool scalableCheckOnly)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                if (textData == null)
                {
                    throw new NullReferenceException("textData");
                }

                // フォントサイズを変更する
                EditTextData editData = textData.EditData;
                if (editData == null)
                {
                    throw new NullReferenceException("textData.EditData");
                }

                // 変更がなければ終了
                if (alignment == editData.Format.Alignment)
                {
                    // Only the horizontal Alignment of the format is compared; LineAlignment and
                    // the other format settings are left as they are.
                    return false;
                }

                // In check-only mode true means the alignment would change, and nothing is
                // modified.
                if (scalableCheckOnly == true)
                {
                    return true;
                }

                // サイズ変更前のBackup等実施。
                if (beforeSizeChangeAction != null)
                {
                    beforeSizeChangeAction();
                }

                // A new StringFormat is built from the old one, so any other holder of the
                // previous format object keeps its old alignment.
                StringFormat tmpFormat = new StringFormat(editData.Format);
                tmpFormat.Alignment = alignment;
                // Only the reference in EditData is replaced; the previous StringFormat object is
                // not disposed here.
                editData.Format = tmpFormat;

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                String msg = "ChangeAlignment error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// フォントのデザイン情報を変更する
        /// </summary>
        /// <param name="textFrame">編集されるフレーム</param>
        /// <param name="fontDesign">フォントのデザイン情報</param>
        public void ChangeFontDesign(
            Frame textFrame,
            FontDesign fontDesign)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);
            try
            {
                if (textFrame == null)
                {
                    throw new NullReferenceException("textFrame");
                }
                if (fontDesign == null)
                {
                    throw new NullReferenceException("fontDesign");
                }

                TextData textData = textFrame.TextData;
                if (textData == null)
                {
                    throw new NullReferenceException("textFrame.TextData");
                }

                EditTextData editData = textData.EditData;
                if (editData == null)
                {
                    throw new NullReferenceException("textFrame.TextData.EditData");
                }

                //背景
                textFrame.BgColor = fontDesign.BgColor;
                //フォント名称
                editData.FontName = fontDesign.FontName;
                //文字色
                editData.Color = fontDesign.TextColor;


                // The one-point colour runs after the design's text colour has been set, so for
                // this text type the value from the string table wins whenever it is valid.
                if (textData.Type == TextType.OnePointDesign)
                {
                    // The cast assumes that a OnePointDesign text always carries an
                    // EditOnePointData. Any exception here, ServiceAppException included, goes to
                    // the single catch and is wrapped again.
                    setOnePointEditTextDataColor(editData, ((EditOnePointData)editData).OnePointType);
                }
                //文字形状
                textData.RenderingHint = fontDesign.RenderingHint;
                //文字スタイル
                editData.FontStyle = fontDesign.FontStyle;
            }
            catch (System.Exception ex)
            {
                String msg = "ChangeFontDesign error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    msg,
                    ex);
            }
            finally
            {
                // *****************************
                // ログ出力終了
                // *****************************
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Picks a text colour from the string table by the range that the one-point type falls in.
        /// The range checks rely on the declaration order of OnePointType.
        /// </summary>
        private void setOnePointEditTextDataColor(EditTextData editData, OnePointType onePointType)
        {
            const NorsaVex.Interfaces.LogLevel LOG_LEVEL = NorsaVex.Interfaces.LogLevel.Trace;

            // *****************************
            // ログ出力開始
            // *****************************
            LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                // When no string table instance is available, the colour set by the font design
                // stays.
                StringTable table = StringTable.GetInstance();
                if (table != null)
                {
                    string[] FontColor_OnePoint;
                    string[] FontColor_OnePoint_Number_DOTPOT;
                    string[] FontColor_OnePoint_Number_BEAR;

                    //選択肢4～6か
                    if (onePointType >= OnePointType.Number_Circle &&
                        onePointType <= OnePointType.Number_BEAR)
                    {
                        //選択肢が選択肢「.J.」「..クマ」か
                        switch (onePointType)
                        {
                            // Both types read the same table entry; other types in this range,
                            // such as Number_Circle, keep the design colour.
                            case OnePointType.Number_DOT:
                            case OnePointType.Number_POT:

                                //選択肢文字列の⾊ 選択肢「.J.」「.V.」
                                FontColor_OnePoint_Number_DOTPOT = table.GetString(KEY_FONT_COLOR_ONEPOINT_NUMBER_DOTPOT).Split(',');
                                // The entry is split on commas and used only when it holds exactly
                                // three parts, in the R, G, B order of RGB_COLOR. Any other count
                                // leaves the colour as it was.
                                if (FontColor_OnePoint_Number_DOTPOT.Length == Enum.GetNames(typeof(TextController.RGB_COLOR)).Length)
                                {
                                    //色反映
                                    editData.Color = Color.FromArgb(Convert.ToInt32(FontColor_OnePoint_Number_DOTPOT[(int)TextController.RGB_COLOR.R]),
                                            Convert.ToInt32(FontColor_OnePoint_Number_DOTPOT[(int)TextController.RGB_COLOR.G]),
                                            Convert.ToInt32(FontColor_OnePoint_Number_DOTPOT[(int)TextController.RGB_COLOR.B]));
                                }
                                break;

                            // This type uses its own table entry, with the same three-part rule.
                            case OnePointType.Number_BEAR:
                                //選択肢文字列の⾊ 選択肢「.クマ.」
                                FontColor_OnePoint_Number_BEAR = table.GetString(KEY_FONT_COLOR_ONEPOINT_NUMBER_BEAR).Split(',');
                                if (FontColor_OnePoint_Number_BEAR.Length == Enum.GetNames(typeof(TextController.RGB_COLOR)).Length)
                                {
                                    //色反映
                                    editData.Color = Color.FromArgb(Convert.ToInt32(FontColor_OnePoint_Number_BEAR[(int)TextController.RGB_COLOR.R]),
                                            Convert.ToInt32(FontColor_OnePoint_Number_BEAR[(int)TextController.RGB_COLOR.G]),
                                            Convert.ToInt32(FontColor_OnePoint_Number_BEAR[(int)TextController.RGB_COLOR.B]));
                                }
                                break;
                        }
                    }
                    else if (onePointType >= OnePointType.Period_Icon && onePointType <= OnePointType.Period_J)
                    {
                        // Types in the Period range share one entry, with the same three-part
                        // rule; types outside both ranges keep the design colour.
                        FontColor_OnePoint = table.GetString(KEY_FONT_COLOR_ONEPOINT_PERIOD).Split(',');
                        // Convert.ToInt32 throws on non-numeric parts and Color.FromArgb throws on
                        // values outside 0 to 255; this method only logs its end and lets both
                        // exceptions through.
                        if (FontColor_OnePoint.Length == Enum.GetNames(typeof(TextController.RGB_COLOR)).Length)
                        {
                            //以外は標準色
                            editData.Color = Color.FromArgb(Convert.ToInt32(FontColor_OnePoint[(int)TextController.RGB_COLOR.R]),
                                        Convert.ToInt32(FontColor_OnePoint[(int)TextController.RGB_COLOR.G]),
                                        Convert.ToInt32(FontColor_OnePoint[(int)TextController.RGB_COLOR.B]));
                        }
                    }
                }
            }
            finally
            {
                //**** ログ 出力終了
                LogWriterCS.Instance.WriteLog(LOG_LEVEL, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Takes ownership of the passed font: a font in points is disposed and replaced by a new
        /// font in pixels, so the caller must use only the returned font. A font in any other unit
        /// is returned as it is.
        /// </summary>
        public static Font ConvertDispFontSizePoint2Pixel(Font srcFont)
        {
            if(srcFont == null)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "srcFont is null.");
            }

            // Family, style, GDI character set and vertical flag are copied over, so only the size
            // and its unit change.
            if(srcFont.Unit == GraphicsUnit.Point)
            {
                var fontPixel = new Font(
                    srcFont.FontFamily,
                    ConvertPoint2DispPixel(srcFont.Size),
                    srcFont.Style,
                    GraphicsUnit.Pixel,
                    srcFont.GdiCharSet,
                    srcFont.GdiVerticalFont);

                // The new font gets its family from the source font's FontFamily object, and only
                // the source Font itself is disposed here.
                srcFont.Dispose();

                return fontPixel;
            }
            else
            {
                // Fonts that are already in pixels or in other units are neither converted nor
                // disposed.
                return srcFont;
            }
        }

        /// <summary>
        /// ポイント表記からディスプレイ表示用の単位「ピクセル」に変換する。
        /// </summary>
        /// <param name="pointSize"></param>
        /// <returns></returns>
        private static float ConvertPoint2DispPixel(float pointSize)
        {
            // There are 72 points to an inch, and this converts at 96 pixels per inch. For
            // example, 12 points become 12 / 72 * 96 = 16 pixels.
            return (float)((pointSize / 72d) * 96d) ;
        }
        #endregion
        /// <summary>
        /// Returns a new FontFamily for the given name on each call, and the caller owns it.
        /// MeasureTextFrameSize disposes it after use. Being virtual, the lookup can be replaced in
        /// a subclass.
        /// </summary>
        public virtual System.Drawing.FontFamily GetFontFamily(string fontFamilyName)
        {
            return new System.Drawing.FontFamily(fontFamilyName);
        }
    }
}
