/*
 * Builds photo book page previews. It carries text and stamp frames from one page to the next,
 * loads page-design background images and copies them, and draws text frames onto a Graphics
 * surface. AddTextFrameList and AddStampFrameList fill the next page's frame list from the current
 * page's frames. The ReadBackGroundPreviewImage overloads step down from the whole book to a
 * single page design and load a background only when none is cached yet. DrawText picks a drawing
 * path by text type, takes its anchor point from CalcDrawFrameLocation, and gets design text from
 * GetReplacedDesignText, which uses FindAndReplaceDateFormatString. Several steps read the shared
 * ControllerContainer and CommonData instances rather than parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NorsaVex.Log;

using AlroBex.Core;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;


namespace ServiceApp.Common.Controller
{
    using Exception = System.Exception;
    /// <summary>
    /// フォトブックを操作する
    /// </summary>
    public partial class PhotoBookController
    {
        #region メソッド

        #region 7.1.12.2 次ページへ追加する必要があるテキストのフレームをフレームリストに追加する
        /// <summary>
        /// 次ページへ追加する必要があるテキストのフレームをフレームリストに追加する
        /// </summary>
        /// <param name="nextTextFrameList">次ページのテキストのフレームリスト</param>
        /// <param name="currentTextFrameList">現在のページのテキストのフレームリスト</param>
        /// <param name="currentCommentList">現在のページのコメントフレームキュー</param>
        /// <param name="book">フォトブックのデータ</param>
        /// <param name="page">ページのデータ</param>
        private static void AddTextFrameList(ref List<Frame> nextTextFrameList
            , Queue<Frame> currentTextFrameList, Queue<Frame> currentCommentList
            , PhotoBook book, Page page)
        {
            // The Start and End log entries form a pair, and the try/finally makes sure the End
            // entry is written even when a lookup or the unsupported-type check throws.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                var dates     = currentTextFrameList.Where(frame => frame.TextData.Type == TextType.Date    ).ToList();
                var filenames = currentTextFrameList.Where(frame => frame.TextData.Type == TextType.FileName).ToList();
                var designs   = currentTextFrameList.Where(frame => frame.TextData.Type == TextType.DesignText).ToList();

                // The page design and the three font designs are looked up once, before the loop,
                // so every Date, FileName and DesignText frame on the next page gets the same
                // design chosen for this page and book design.
                var pageDesign = ControllerContainer.Instance().PhotoBookController.GetPageDesign(book, page);
                var textController = ControllerContainer.Instance().TextController;
                var templateController = ControllerContainer.Instance().TemplateController;
                var dateDesign = templateController.FindFontDesign(page, TextType.Date, book.Design, pageDesign);
                var filenameDesign = templateController.FindFontDesign(page, TextType.FileName, book.Design, pageDesign);
                var designDesign = templateController.FindFontDesign(page, TextType.DesignText, book.Design, pageDesign);
                String keyboardImg = String.Empty;

                // テキスト系フレームを元にフレームリストを作成する
                foreach (var frame in nextTextFrameList)
                {
                    // Each frame already on the next page is updated in place according to its
                    // text type. Comment frames are left alone because the current page's comments
                    // are appended after the loop, and any type not listed makes the whole call
                    // fail as a fatal parameter error.
                    switch (frame.TextData.Type)
                    {
                        case TextType.Title:
                            // The next frame keeps its own KeyboardImg value, which is saved here
                            // and written back after its TextData is replaced by the current
                            // page's title data. Single throws unless the current page holds
                            // exactly one Title frame.
                            keyboardImg = frame.TextData.KeyboardImg;

                            frame.TextData = currentTextFrameList.Single(x => x.TextData.Type == TextType.Title).TextData;

                            frame.TextData.KeyboardImg = keyboardImg;

                            break;
                        case TextType.SubTitle:
                            keyboardImg = frame.TextData.KeyboardImg;

                            // Same pattern as Title: the subtitle text data is taken from the
                            // current page, and the next frame's own KeyboardImg is restored on
                            // it. Single throws if the current page has zero or several SubTitle
                            // frames.
                            frame.TextData = currentTextFrameList.Single(x => x.TextData.Type == TextType.SubTitle).TextData;

                            frame.TextData.KeyboardImg = keyboardImg;

                            break;
                        case TextType.Spine:
                            keyboardImg = frame.TextData.KeyboardImg;

                            // Same pattern for the spine text. Exactly one Spine frame must exist
                            // on the current page, or Single throws.
                            frame.TextData = currentTextFrameList.Single(x => x.TextData.Type == TextType.Spine).TextData;

                            frame.TextData.KeyboardImg = keyboardImg;

                            break;
                        case TextType.Date:
                            // Date, FileName and DesignText frames keep their own text data and
                            // only receive the font design found for this page before the loop.
                            textController.ChangeFontDesign(frame, dateDesign);

                            break;
                        case TextType.FileName:
                            textController.ChangeFontDesign(frame, filenameDesign);

                            break;
                        case TextType.DesignText:
                            textController.ChangeFontDesign(frame, designDesign);

                            break;
                        case TextType.Comment:
                            break;
                        default:
                            // Reaching this line means the next page holds a text frame whose type
                            // this carry-over does not handle. Nothing after the failing frame is
                            // processed.
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Parameter, "Not supported param.");
                    }
                }

                // コメントを追加する
                while (currentCommentList.Count > 0)
                {
                    // The queue is drained completely. Empty comments are discarded, and non-empty
                    // ones are appended to the end of the next page's list in queue order, so the
                    // queue is empty when the method returns.
                    if (string.IsNullOrEmpty(currentCommentList.Peek().TextData.EditData.Text))
                    {
                        // 空のコメントはインポートしない
                        currentCommentList.Dequeue();
                        continue;
                    }

                    nextTextFrameList.Add(currentCommentList.Dequeue());
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        #region 7.1.13.3.1 前回と同じスタンプを次のページへ追加する
        /// <summary>
        /// 前回と同じスタンプを次のページへ追加する
        /// </summary>
        /// <param name="newFrameList">フレームリスト</param>
        /// <param name="currentStampFrameList">前回のフレームのスタンプリスト</param>
        private static void AddStampFrameList(List<Frame> newFrameList
            , List<Frame> currentStampFrameList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                // Only frames that actually carry stamp data are carried over. Stamp frames with
                // no StampData are ignored, and if none remain the list is left untouched.
                var stamps = currentStampFrameList.Where(stamp => stamp.StampData != null).ToList();
                if (stamps.Count == 0)
                {
                    // 追加するものがなければ帰る
                    return;
                }


                // Reversing before the loop keeps the original order, because every stamp is
                // inserted at the same index. For example, stamps A, B, C become C, B, A;
                // inserting C, then B, then A at index i leaves A, B, C at positions i, i+1 and
                // i+2.
                stamps.Reverse();

                // Carried stamps go right after the last default stamp frame. If there is no
                // default stamp frame, they go at the end of the list.
                int insertIndex = newFrameList.FindLastIndex(frame => frame.Type == FrameType.Stamp
                                                                   && frame.IsDefaultStampFrame);
                if (insertIndex < 0)
                {
                    // デフォルトフレームがない場合はリストの最終行に追加する
                    insertIndex = newFrameList.Count;
                }
                else
                {
                    insertIndex++;
                }

                foreach (var stamp in stamps)
                {
                    // Contains uses the frame's equality, so a stamp already present in the new
                    // list is skipped rather than added a second time.
                    if (newFrameList.Contains(stamp))
                    {
                        // スタンプフレームは同じオブジェクトをコレクションに追加できないのでスキップする
                        continue;
                    }

                    newFrameList.Insert(insertIndex, stamp);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.End);
            }
        }
        #endregion 7.1.13.3.1 前回と同じスタンプを次のページへ追加する
        #endregion 7.1.12.2 次ページへ追加する必要があるテキストのフレームをフレームリストに追加する

        #region 7.1.12.4 プレビューのページのデータからプレビュー画像を作成する

        #region 7.1.12.4.1 透過用の背景画像を作成する
        /// <summary>
        /// ページデザインからプレビュー画像に利用する背景を取得する
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="page">ページ</param>
        /// <returns>プレビュー画像に利用する背景</returns>
        private Bitmap BackGroundPreviewImage(PhotoBook photobook
            , Page page)
        {
            // Returns null when the page has no page design. Otherwise it returns a new bitmap of
            // the same size as the cached background.
            PageDesign pageDesign = GetPageDesign(photobook, page);

            if (pageDesign != null)
            {
                // プレビュー画像またはデザインから作成した背景画像はpageDesign.BackgroundPreviewImageに格納している。
                if (pageDesign.BackgroundPreviewImage == null)
                {
                    // The background is loaded at most once per page design; after that, the
                    // cached BackgroundPreviewImage is reused.
                    ReadBackGroundPreviewImage(pageDesign);
                }

                // The source and destination rectangles both cover the whole image at 1:1 pixels,
                // so the result is a full-size copy with no scaling.
                Rectangle bgRect = new Rectangle(new Point(0, 0), pageDesign.BackgroundPreviewImage.Size);

                // Drawing onto this copy leaves the cached image on the page design unchanged. The
                // caller owns the returned bitmap and is responsible for disposing it.
                Bitmap result = new Bitmap(bgRect.Width, bgRect.Height);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    graphics.DrawImage(pageDesign.BackgroundPreviewImage
                        , bgRect
                        , bgRect
                        , GraphicsUnit.Pixel);
                }

                return result;
            }

            return null;
        }
        #endregion 7.1.12.4.1 透過用の背景画像を作成する

        #region 7.1.12.4.1 プレビュー画像またはデザインから背景画像をファイルから読み込む
        /// <summary>
        /// プレビュー画像またはデザインから背景画像をファイルから読み込む
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        public void ReadBackGroundPreviewImage(PhotoBook photobook)
        {
            try
            {
                // Loads backgrounds for the front cover, the middle (content) pages, the title
                // spread and the colophon page, in that order. Each overload call skips designs
                // whose background is already loaded.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.Start);
                // 表紙のプレビュー画像またはデザインから背景画像をファイルから読み込む
                // 収録画像のプレビュー画像またはデザインから背景画像をファイルから読み込む
                // 見開きタイトル画像のプレビュー画像またはデザインから背景画像をファイルから読み込む
                // 撮影スポット紹介ページのプレビュー画像またはデザインから背景画像をファイルから読み込む
                ReadBackGroundPreviewImage(photobook, PageType.Front);
                ReadBackGroundPreviewImage(photobook, PageType.Middle);
                ReadBackGroundPreviewImage(photobook, PageType.Title);
                ReadBackGroundPreviewImage(photobook, PageType.Colophon);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// プレビュー画像またはデザインから背景画像をファイルから読み込む
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="type">ページの種類</param>
        private void ReadBackGroundPreviewImage(PhotoBook photobook
            , PageType type)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.Start);

                PageDesign pageDesign = null;

                if (type == PageType.Front)
                {
                    // SingleOrDefault means a book with no front page is skipped silently, while a
                    // book with more than one front page throws.
                    Page frontPage = photobook.PageBase.SingleOrDefault(x => x.Type == PageType.Front);

                    if (frontPage != null)
                    {
                        pageDesign = GetPageDesign(photobook, frontPage);
                        ReadBackGroundPreviewImage(pageDesign);
                    }
                }
                else if (type == PageType.Middle)
                {
                    PageDesign middlePageDesign = null;
                    // The middle design is optional. When it is missing, or has no selected page
                    // design, nothing is loaded for middle pages.
                    if (photobook.MiddleDesign != null)
                    {
                        middlePageDesign = photobook.MiddleDesign.SelectedMiddlePageDesign;
                    }

                    if (middlePageDesign != null)
                    {
                        // A repeating middle design has one page design per repeated page, and
                        // each of them gets its own background. A non-repeating design has only
                        // the selected one.
                        if (middlePageDesign.IsRepeatDesign)
                        {
                            foreach (var repeatPageDesign in middlePageDesign.RepeatPageDesignList)
                            {
                                ReadBackGroundPreviewImage(repeatPageDesign);
                            }
                        }
                        else
                        {
                            ReadBackGroundPreviewImage(middlePageDesign);
                        }
                    }
                }
                else
                {
                    // Title and colophon designs are looked up by type in the book design's page
                    // design list. A missing one becomes null and is skipped by the single-design
                    // overload, while duplicates make SingleOrDefault throw.
                    pageDesign = photobook.Design.PageDesignList.SingleOrDefault(pd => pd.Type == type);

                    ReadBackGroundPreviewImage(pageDesign);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// The innermost step that every other load path reaches: it does nothing for a null design
        /// or one that already has a background, and otherwise asks the design parts controller to
        /// load from the design's background image data.
        /// </summary>
        private void ReadBackGroundPreviewImage(PageDesign pageDesign)
        {
            if (pageDesign == null)
            {
                return;
            }

            // BackgroundPreviewImageがnullならばロードしていない証拠
            Bitmap bg = pageDesign.BackgroundPreviewImage;
            if (bg != null)
            {
                return;
            }
            // プレビュー画像またはデザインから背景画像をファイルから読み込む
            ControllerContainer.Instance().DesignPartsController.LoadDesignPartsImage(pageDesign.BackGroundImageData);
        }
        #endregion 7.1.12.4.1 プレビュー画像またはデザインから背景画像をファイルから読み込む

        #region 7.1.12.4.2 テキストを描画する
        /// <summary>
        /// テキストを描画する
        /// </summary>
        /// <param name="graphics">テキストを描画するグラフィックス</param>
        /// <param name="frame">テキストを実際に描画するフレーム</param>
        /// <param name="offset">テキストを移動するイメージ</param>
        /// <param name="drawDefault">テキストが空だった場合に描画用テキストをレイアウト済テキストにするのか</param>
        /// <param name="page">描画するページ</param>
        /// <param name="drawTransparentBack">透かし背景を描くか</param>
        /// <param name="isDrawOnePointBorderLine">一言デザインの枠を描くか</param>
        private void DrawText(Graphics graphics
            , Frame frame
            , Point offset
            , bool drawDefault
            , Page page
            , bool drawTransparentBack
            , bool isDrawOnePointBorderLine)
        {
            // The brush is created early and disposed in the finally block. This covers every
            // early return as well as the point where the colophon date path replaces it.
            Brush textBrush = null;
            try
            {
                // テキストのフレーム以外は何もしない
                if (frame.Type != ServiceApp.Common.Data.FrameType.Text)
                {
                    return;
                }

                TextData textData = frame.TextData;

                textBrush = new SolidBrush(textData.EditData.Color);
                graphics.TextRenderingHint = textData.RenderingHint;

                // An empty comment draws nothing at all, not even a placeholder outline.
                if (textData.Type == ServiceApp.Common.Data.TextType.Comment
                    && String.IsNullOrEmpty(textData.EditData.Text))
                {
                    // コメント枠かつレイアウト済テキスト、変更後テキストが空欄の場合は描画しない
                    return;
                }
                else if ((textData.Type == ServiceApp.Common.Data.TextType.Title
                        || textData.Type == ServiceApp.Common.Data.TextType.SubTitle
                        || textData.Type == ServiceApp.Common.Data.TextType.Spine)
                    && String.IsNullOrEmpty(textData.EditData.Text) && drawDefault
                    || textData.Type == ServiceApp.Common.Data.TextType.OnePointDesign && isDrawOnePointBorderLine)
                {
                    // タイトル、リード、帯の変更後テキストが空欄の場合、
                    // または一言デザインの枠を描く場合はドットの枠を表示する
                    using (Bitmap noTextFrame = new Bitmap(frame.FrameRect.Width, frame.FrameRect.Height))
                    {
                        using (Graphics emptyGraphics = Graphics.FromImage(noTextFrame))
                        {
                            emptyGraphics.Clear(_backGroundColor);

                            using (Pen dashLine = new Pen(Color.Black, 2))
                            {
                                dashLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                emptyGraphics.DrawRectangle(dashLine, 0, 0, frame.FrameRect.Width, frame.FrameRect.Height);
                            }

                            // The outline bitmap is drawn at the frame position shifted by offset,
                            // the same shift later applied to the text rectangle.
                            graphics.DrawImage(noTextFrame, frame.FrameRect.X + offset.X, frame.FrameRect.Y + offset.Y);
                        }
                    }
                }

                // A one-point design frame whose edit data is not one-point data, or whose type is
                // InitialState or None, stops here. At most the dotted outline above has been
                // drawn.
                if (textData.Type == ServiceApp.Common.Data.TextType.OnePointDesign
                    && (!(textData.EditData is EditOnePointData)
                        || (textData.EditData as EditOnePointData).OnePointType == OnePointType.InitialState
                        || (textData.EditData as EditOnePointData).OnePointType == OnePointType.None))
                {
                    // 一言デザイン用の枠でフレームのエディットデータが空の場合はフレームを描かない
                    return;
                }

                if (textData.Type == ServiceApp.Common.Data.TextType.Date
                    || textData.Type == ServiceApp.Common.Data.TextType.FileName)
                {
                    // The date and file name overlays depend on the screen-level switches. When
                    // the matching switch is off, the frame draws nothing.
                    bool isDrawDate     = CommonData.GetInstance().ScreenData.CanDrawDate;
                    bool isDrawFileName = CommonData.GetInstance().ScreenData.CanDrawFileName;

                    if ((textData.Type == ServiceApp.Common.Data.TextType.Date && isDrawDate)
                        || (textData.Type == ServiceApp.Common.Data.TextType.FileName && isDrawFileName))
                    {
                        var drawFrameRect = frame.FrameRect;
                        drawFrameRect.Offset(offset);

                        // 日付テキストか、ファイル名テキスト
                        // 対応する画像を取得するためにフレームリストからフレームを検索
                        var linkedFrame = page.FrameList.SingleOrDefault(x => x.Id == textData.LinkedImageFrameId
                                                                           && x.Type == FrameType.Image);

                        if (linkedFrame == null)
                        {
                            // 画像が取得できなかった場合はエラー
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, "can not find frame by LinkedImageFrameId");
                        }

                        string drawText = string.Empty;
                        // format refers to the frame's own StringFormat object (a reference type),
                        // so the NoWrap and trimming flags set below stay on the frame after this
                        // call.
                        var    format   = textData.EditData.Format;

                        var pageDesign = ControllerContainer.Instance().PhotoBookController.GetPageDesign(CommonData.GetInstance().PhotoBook, page);

                        FontDesign daidesign = null;

                        if (textData.Type == TextType.Date)
                        {
                            // On non-colophon pages, the date is formatted from the linked photo's
                            // original capture date, with a pattern taken from the string table,
                            // and uses the middle page date design. Value throws if the photo has
                            // no capture date.
                            if (page.Type != PageType.Colophon)
                            {
                                var DateFormatYear = StringTable.GetInstance().GetString(2020);
                                drawText = linkedFrame.ImageData.MetaData.DateTimeOriginal.Value.Date.ToString(DateFormatYear);

                                daidesign = pageDesign.FontDesignList.Single(x => x.PageType == PageType.Middle && x.TextType == TextType.Date);
                            }
                            else
                            {
                                // The colophon date draws the edited text instead, and copies the
                                // colophon date design's font name, colour and style into the
                                // frame's edit data. The brush is then rebuilt because the colour
                                // may have changed.
                                drawText = textData.EditData.Text;

                                daidesign = pageDesign.FontDesignList.Single(x => x.PageType == PageType.Colophon && x.TextType == TextType.Date);

                                format.FormatFlags = format.FormatFlags | StringFormatFlags.NoWrap; 

                                textData.EditData.FontName = daidesign.FontName;
                                textData.EditData.Color = daidesign.TextColor;
                                textData.EditData.FontStyle = daidesign.FontStyle;

                                textBrush.Dispose();
                                textBrush = new SolidBrush(textData.EditData.Color);
                            }
                        }
                        else
                        {
                            // Long file names are shortened with an ellipsis in the middle of the
                            // path, on one line, instead of wrapping.
                            drawText = Path.GetFileName(linkedFrame.ImageData.OriginalFilePath);

                            // ファイル名は長すぎたら途中を省略する
                            format.Trimming = StringTrimming.EllipsisPath;
                            format.FormatFlags = format.FormatFlags | StringFormatFlags.NoWrap;

                            daidesign = pageDesign.FontDesignList.Single(x => x.PageType == PageType.Middle && x.TextType == TextType.FileName);
                        }

                        CalcDrawFrameLocation(graphics, textData, drawFrameRect);

                        // 背景を描くためクリッピング範囲を変更
                        Region originalClip = graphics.Clip;
                        try
                        {
                            // The clip is narrowed to the shifted frame, so ClipBounds is the
                            // visible part of the frame. The design's background colour fills
                            // exactly that area before the text is drawn into it. The original
                            // clip is restored in the finally block.
                            graphics.IntersectClip(drawFrameRect);

                            using (var backgroundBrush = new SolidBrush(daidesign.BgColor))
                            {
                                graphics.FillRectangle(backgroundBrush, graphics.ClipBounds);
                            }

                            graphics.DrawString(drawText, textData.EditData.Font, textBrush, graphics.ClipBounds, format);
                        }
                        finally
                        {
                            graphics.Clip = originalClip;
                        }
                    }
                }
                else if (textData.Type == ServiceApp.Common.Data.TextType.DesignText)
                {
                    // デザインテキストは入力がない場合、描かない
                    if (string.IsNullOrEmpty(textData.EditData.Text))
                    {
                        return;
                    }

                    // デザインテキスト
                    var drawText = GetReplacedDesignText(textData.EditData.Text);

                    var drawFrameRect = frame.FrameRect;
                    drawFrameRect.Offset(offset);

                    // Design text is drawn at the alignment-adjusted point, not at the frame
                    // corner, and is clipped to the shifted frame.
                    var drawPoint = CalcDrawFrameLocation(graphics, textData, drawFrameRect);

                    // クリッピング設定
                    Region originalClip = graphics.Clip;
                    try
                    {
                        graphics.IntersectClip(drawFrameRect);
                        graphics.DrawString(drawText, textData.EditData.Font, textBrush, drawPoint, textData.EditData.Format);
                    }
                    finally
                    {
                        graphics.Clip = originalClip;
                    }
                }
                else
                {
                    string drawText;
                    // With drawDefault set, an empty edit text falls back to the layout's default
                    // text. Otherwise the edit text is drawn as it is, even when empty.
                    if (String.IsNullOrEmpty(textData.EditData.Text) && drawDefault == true)
                    {
                        drawText = textData.DefaultText;
                    }
                    else
                    {
                        drawText = textData.EditData.Text;
                    }

                    var drawFrameRect = frame.FrameRect;
                    drawFrameRect.Offset(offset);

                    if (textData.Type == ServiceApp.Common.Data.TextType.Comment)
                    {
                        // コメントはクリッピングを行わない
                        if (drawTransparentBack)
                        {
                            DrawTransparentBack(graphics, drawFrameRect);
                        }

                        graphics.DrawString(drawText, textData.EditData.Font, textBrush, drawFrameRect.Location, textData.EditData.Format);
                    }
                    else
                    {
                        var drawPoint = CalcDrawFrameLocation(graphics, textData, drawFrameRect);

                        // クリッピング設定
                        Region originalClip = graphics.Clip;
                        try
                        {
                            graphics.IntersectClip(drawFrameRect);

                            // Trailing spaces must be measured so that the padding space added for
                            // italic titles below actually takes up width. This flag is set on the
                            // frame's shared format.
                            textData.EditData.Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                            // タイトルとリード
                            if ((textData.Type == ServiceApp.Common.Data.TextType.Title
                                || textData.Type == ServiceApp.Common.Data.TextType.SubTitle)
                                && textData.EditData.FontStyle == FontStyle.Italic)
                            {
                                // イタリック体は右側が描かれない(コロン「：」は除く)のでスペースを増やして、枠内が右詰めになるのを防ぐ
                                drawText += " ";
                                graphics.DrawString(drawText, textData.EditData.Font, textBrush, drawPoint, textData.EditData.Format);
                            }
                            else
                            {
                                // The other cases draw with a copy of the format, so the alignment
                                // swap and the NoWrap flag below do not change the frame's stored
                                // format.
                                StringFormat tempFormat = new StringFormat(textData.EditData.Format);

                                // A horizontally laid-out spine is rotated 90 degrees around
                                // drawPoint: translate to the point, rotate, then translate back.
                                // Alignment and line alignment are swapped so the original
                                // alignments still apply along the rotated axes.
                                if (textData.Type == ServiceApp.Common.Data.TextType.Spine
                                    && (textData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) == 0)
                                {
                                    // 帯の場合は90度回転して描画する
                                    graphics.TranslateTransform(drawPoint.X, drawPoint.Y);
                                    graphics.RotateTransform(90);
                                    // 回転したので位置を戻す
                                    graphics.TranslateTransform(drawPoint.X * -1, drawPoint.Y * -1);

                                    tempFormat.LineAlignment = tempFormat.Alignment;
                                    tempFormat.Alignment = StringAlignment.Near;
                                }
                                else if (textData.Type == ServiceApp.Common.Data.TextType.OnePointDesign
                                    && (textData.EditData as ServiceApp.Common.Data.EditOnePointData).OnePointType == OnePointType.Period_YY2YY)
                                {
                                    // デザインが表記「2015年04月→08月」の場合は2行にしない
                                    tempFormat.FormatFlags |= StringFormatFlags.NoWrap;
                                }

                                graphics.DrawString(drawText, textData.EditData.Font, textBrush, drawPoint, tempFormat);
                                // Resets the transform to identity after every draw in this
                                // branch, which removes the spine rotation before the next frame
                                // is drawn.
                                graphics.ResetTransform();
                            }
                        }
                        finally
                        {
                            graphics.Clip = originalClip;
                        }
                    }
                }
            }
            catch (ServiceAppException)
            {
                // Errors already raised as ServiceAppException pass through unchanged. Any other
                // failure is wrapped as a fatal system error with the original as the inner
                // exception.
                throw;
            }
            catch(Exception e)
            {
                throw new ServiceAppException(Errorlevel.Fatal,ErrorCode.System,"Failed to draw text.",e);
            }
            finally
            {
                if (textBrush != null)
                {
                    textBrush.Dispose();
                    textBrush = null;
                }
            }
        }

        #region 7.1.12.4.2.2 日付の文言を置き換える
        /// <summary>
        /// 日付の文言を置き換える
        /// </summary>
        /// <param name="formatString">日付のフォーマット文字列が入れられた正規表現</param>
        /// <param name="intputString">日付のフォーマット文字列が入っている文字列</param>
        /// <param name="startValue">置き換える最初の文字列</param>
        /// <param name="endValue">置き換える最初以外の文字列</param>
        /// <returns>置き換えた文字列</returns>
        private string FindAndReplaceDateFormatString(
            string formatString,
            string intputString,
            string startValue,
            string endValue)
        {
            // 正規表現の作成
            Regex regex = new Regex(formatString);

            // Only the first match gets startValue; every later match gets endValue. For example,
            // with two matches and values 2015 and 2016, the first becomes 2015 and the second
            // 2016.
            var isFirstMatch = true;

            // 置き換える文字列があるか判定
            if (regex.IsMatch(intputString))
            {
                // The number of passes equals the number of matches in the input as it was before
                // the loop. Each pass replaces only the first remaining match in the current
                // string, so replacements run left to right.
                foreach (Match eacheMatch in regex.Matches(intputString))
                {
                    // 最初に出てきた文字列は、指定された文字に置き換え
                    if (isFirstMatch)
                    {
                        intputString = regex.Replace(intputString,
                            startValue.ToString(),
                            1);

                        isFirstMatch = false;
                    }
                    else
                    {
                        intputString = regex.Replace(intputString,
                            endValue.ToString(),
                            1);
                    }
                }
            }

            // Input with no match is returned unchanged.
            return intputString;
        }

        #endregion 7.1.12.4.2.2 日付の文言を置き換える

        #region 7.1.12.4.3 置き換えられるテキストを取得する
        /// <summary>
        /// 置き換えられるテキストを取得する
        /// </summary>
        /// <param name="editText">編集テキスト</param>
        /// <returns>置き換えられるテキスト</returns>
        public string GetReplacedDesignText(string editText)
        {
            // ページ番号の年
            int startYear = CommonData.GetInstance().ScreenData.StartDate.Value.Year;
            // ページ番号の月
            int startMonth = CommonData.GetInstance().ScreenData.StartDate.Value.Month;

            // 年号置換用の終了年
            // ページ番号にかかわらず1月に一年プラスする。
            var endYear = startMonth == 1 ? startYear : startYear + 1;

            // 月号置換用の終了月
            // ページ番号にかかわらず、12月に戻す。
            var endMonth = startMonth == 1 ? MONTH_PER_YEAR : startMonth - 1;

            var drawText = editText;
            // Years are replaced first, then months, each with the start value for the first
            // placeholder and the end value for the rest.
            drawText = this.FindAndReplaceDateFormatString(DateFormatYearString, drawText, startYear.ToString(), endYear.ToString());
            drawText = this.FindAndReplaceDateFormatString(DateFormatMonthString, drawText, startMonth.ToString(), endMonth.ToString());

            // When the range stays within one year, which happens only for a January start, the
            // result is cut to its first four characters. Substring throws if the replaced text is
            // shorter than four characters.
            if(startYear == endYear)
            {
                drawText = drawText.Substring(0, 4);
            }

            return drawText;
        }
        #endregion 7.1.12.4.3 置き換えられるテキストを取得する

        #region 7.1.12.4.4 テキストの描画位置を計算する
        /// <summary>
        /// テキストの描画位置を計算する
        /// </summary>
        /// <param name="graphics">グラフィック</param>
        /// <param name="textData">テキストのデータ</param>
        /// <param name="drawFrameRect">描画する範囲の四角</param>
        /// <returns>テキストの描画位置</returns>
        private Point CalcDrawFrameLocation(Graphics graphics, ServiceApp.Common.Data.TextData textData, Rectangle drawFrameRect)
        {
            // Returns the frame-relative anchor point implied by the format's alignments, shifted
            // by the frame's location. For a horizontal 200x100 frame, Center/Center gives (+100,
            // +50) and Far/Far gives (+200, +100).
            var hAlignment = textData.EditData.Format.Alignment;
            var vAlignment = textData.EditData.Format.LineAlignment;

            if (textData.Type == ServiceApp.Common.Data.TextType.Spine)
            {
                // A horizontally laid-out spine is drawn rotated, so its two alignments are
                // swapped to match the rotated axes, the same swap DrawText applies to its format
                // copy.
                if((textData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) == 0)
                {
                    // 帯の場合は90度回転して描画するため、アライメント調整を行う
                    hAlignment = textData.EditData.Format.LineAlignment;
                    vAlignment = textData.EditData.Format.Alignment;
                }
            }

            var size = drawFrameRect.Size;

            var rotateOffset = new Point(0, 0);
            // In vertical text, horizontal alignment moves the point along Y and line alignment
            // moves it along X, which is why each branch below swaps axes when isVertical is set.
            bool isVertical = ((int)textData.EditData.Format.FormatFlags & (int)StringFormatFlags.DirectionVertical) > 0;

            // 一言デザイン用の調整
            bool isCenterPos = textData.Type == ServiceApp.Common.Data.TextType.OnePointDesign
                                && (int)(textData.EditData as EditOnePointData).OnePointType >= (int)OnePointType.Music
                                && (int)(textData.EditData as EditOnePointData).OnePointType <= (int)OnePointType.Book;

            if (hAlignment == StringAlignment.Center || isCenterPos == true)
            {
                if (isVertical)
                {
                    // Halves are rounded away from zero, so an odd size of 101 gives an offset of
                    // 51.
                    rotateOffset.Y = (int)Math.Round((double)size.Height / 2,MidpointRounding.AwayFromZero);
                }
                else
                {
                    rotateOffset.X = (int)Math.Round((double)size.Width / 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (hAlignment == StringAlignment.Far)
            {
                if (isVertical)
                {
                    rotateOffset.Y = size.Height;
                }
                else
                {
                    rotateOffset.X = size.Width;
                }
            }

            if (vAlignment == StringAlignment.Center || isCenterPos == true)
            {
                if (isVertical)
                {
                    rotateOffset.X = (int)Math.Round((double)size.Width / 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    rotateOffset.Y = (int)Math.Round((double)size.Height / 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (vAlignment == StringAlignment.Far)
            {
                if (isVertical)
                {
                    rotateOffset.X = size.Width;
                }
                else
                {
                    rotateOffset.Y = size.Height;
                }
            }

            if (isCenterPos == true)
            {
                // 一言デザイン用の調整
                // 描くテキストの高さを取得し、半分の長さだけDrawStringでの描画位置を上にずらす
                // これによりDrawStringは上下中央揃えになる
                var dicisionSize = graphics.MeasureString(textData.EditData.Text, textData.EditData.Font, drawFrameRect.Location, textData.EditData.Format);
                rotateOffset.Y -= (int)Math.Round(dicisionSize.Height / 2, MidpointRounding.AwayFromZero);
            }

            var drawPoint = drawFrameRect.Location;
            drawPoint.Offset(rotateOffset);

            if (textData.Type == ServiceApp.Common.Data.TextType.Spine
                && (textData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) == 0)
            {
                // 帯を回転させるが、それでは描画位置が上にずれていってしまう
                // 描いた結果が描くべき場所にあるように移動する

                // 描くテキストの高さを取得し、その高さだけ描画位置を右にずらす
                // 回転させて描いた文字列は高さが描いた高さになるので、こうすると調度よい位置になる
                string spineText = string.IsNullOrEmpty(textData.EditData.Text) ? textData.DefaultText : textData.EditData.Text;
                var spineSize = graphics.MeasureString(spineText, textData.EditData.Font, drawFrameRect.Location, textData.EditData.Format);
                // After the 90-degree rotation, text extends to the left of the anchor by its
                // height. The anchor is therefore moved right by the full height for Near and by
                // half the height for Center; Far is left unchanged.
                if (hAlignment == StringAlignment.Near)
                {
                    drawPoint.Offset((int)Math.Floor(spineSize.Height), 0);
                }
                else if (hAlignment == StringAlignment.Center)
                {
                    drawPoint.Offset((int)Math.Floor(spineSize.Height / 2), 0);
                }
            }
            return drawPoint;
        }
        #endregion 7.1.12.4.4 テキストの描画位置を計算する

        #endregion 7.1.12.4.2 テキストを描画する

        #endregion 7.1.12.4 プレビューのページのデータからプレビュー画像を作成する
        #endregion メソッド
     }
}
