/*
 * Builds and prepares the pages of a photo book from layout XML and template pages. Xml2MiddlePage
 * streams a layout result file with XmlReader. Each page element becomes a copy of a template
 * page, its image frames are filled from the given image list, and the page is appended to the
 * book's page list. GetDigestFrameIdList reads each middle page's own autolayout file, but only to
 * set its digest frame and frame levels. DeepClonePageData is the copy routine behind template
 * pages and the cover, and NewLayout lays out each frame and then loads calendar, design-part or
 * stamp images for it. Most methods log failures and rethrow them as ServiceAppException, while
 * DeepClonePageData logs and returns null, and CreateCoverPage returns null when its inputs do not
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Threading;
using ServiceApp.Common;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Interfaces;


namespace ServiceApp.Common.Controller
{
    using Template = ServiceApp.Common.Data.Template;
    public partial class PhotoBookController
    {
        /// <summary>
        /// Xml2Page
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="imageList"></param>
        /// <param name="template"></param>
        /// <param name="resultsXml"></param>
        /// <returns></returns>
        private bool Xml2MiddlePage(PhotoBook photobook, List<ImageData> imageList, Template template, string resultsXml)
        {
            // Streams resultsXml once, node by node. A page start tag begins a new page copied
            // from the template page named by templateName, and the page's closing node appends it
            // to photobook.PageBase, so pages are added in file order. Frame start tags set the
            // current frame id, and each picture start tag fills the image frame with that id. The
            // method returns true on success and throws on every failure.
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);

            try
            {
                //ファイル配置を行うXMLファイルを読み込む 
                FileStream fs = null;
                XmlReader xml = null;
                XmlReaderSettings xs = null;

                // PageBase is created empty when missing so the Add below has a list to append to;
                // existing pages are kept and new ones go after them.
                if (photobook.PageBase == null)
                {
                    photobook.PageBase = new PageList<Page>();
                }

                try
                {
                    // FileMode.Open needs an existing file; a missing or locked file raises an IO
                    // exception that the general catch below wraps as "Failed to layout.".
                    fs = new FileStream(resultsXml, FileMode.Open);
                    xs = new XmlReaderSettings();

                    // コメントを無視する
                    xs.IgnoreComments = true;
                    // ホワイトスペースを無視する 
                    xs.IgnoreWhitespace = true;

                    // XmlReader作成 
                    xml = XmlReader.Create(fs, xs);

                    Page page = null;

                    #region 各タグ名で条件分岐してデータ取得 
                    // Id of the frame whose picture elements are being read. It is reset to 0 at
                    // each page and frames start tag, so a picture that comes before any frame
                    // element is looked up under id 0.
                    int frameIdOfAutoLayoutTemplate = 0;

                    while (xml.Read())
                    {
                        // Both the page start tag and its closing node reach this branch: the
                        // Element case builds the page, and any other node type appends it. A
                        // self-closing page element produces no end node, so such a page is not
                        // appended.
                        if (xml.LocalName == "page")
                        {
                            if (xml.NodeType == XmlNodeType.Element)
                            {
                                string templateName = xml.GetAttribute("templateName");

                                // The template page is duplicated so the frames filled below
                                // belong to the copy, and the template list can be used again for
                                // later pages.
                                Page t_autoLayoutPage = ControllerContainer.Instance().TemplateController.GetPageList(template.PageList, templateName); //オートレイアウトテンプレートのPage.
                                page = DuplicatePageData(t_autoLayoutPage);
                                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Using autolayout template file is {0}.", templateName));
                                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Using page template file is {0}.", t_autoLayoutPage.FilePath));
                                frameIdOfAutoLayoutTemplate = 0;
                            }
                            else
                            {
                                photobook.PageBase.Add(page);
                            }
                        }
                        if (xml.LocalName == "frames" && xml.NodeType == XmlNodeType.Element)
                        {
                            frameIdOfAutoLayoutTemplate = 0;
                        }
                        if (xml.LocalName == "frame" && xml.NodeType == XmlNodeType.Element)
                        {
                            // A missing or non-numeric id, level or levelOrder attribute makes
                            // int.Parse throw, which ends the whole read as a ServiceAppException.
                            // Example: id="3" level="1" levelOrder="1" makes frame 3 the digest
                            // frame; if several frames have level 1 and levelOrder 1, the last one
                            // read wins.
                            frameIdOfAutoLayoutTemplate = int.Parse(xml.GetAttribute("id"));
                            //MPC用のダイジェストフレームのIDを設定する。
                            int l_level = int.Parse(xml.GetAttribute("level"));
                            int l_levelOrder = int.Parse(xml.GetAttribute("levelOrder"));
                            if ((l_level == 1) && (l_levelOrder == 1))
                            {
                                page.DigestFrameID = frameIdOfAutoLayoutTemplate;
                            }
                            this.SetFrameLevel(page, frameIdOfAutoLayoutTemplate, l_level);
                        }
                        if (xml.LocalName == "picture" && xml.NodeType == XmlNodeType.Element)
                        {
                            string imageId = xml.GetAttribute("id");
                            int imageID = int.Parse(imageId);
                            LogWriterCS.Instance.WriteLog(LogLevel.Method, string.Format("Get image id from Layout.xml:{0}.", imageID));

                            // Single needs exactly one image frame with the current id, and none
                            // or several throws InvalidOperationException, which is wrapped below.
                            // SingleOrDefault also throws if two images share the AnalysisId, and
                            // it returns null when none does, which is the case handled next.
                            Frame frame = page.FrameList.Where(x => x.Type == FrameType.Image).Single(x => x.Id == frameIdOfAutoLayoutTemplate);
                            frame.ImageData = imageList.SingleOrDefault(x => x.AnalysisId == imageID);
                            if (frame.ImageData == null)
                            {
                                string message = string.Format("ImageData not found.ImageID:{0}.", imageID);
                                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                                // The ServiceAppException catch below rethrows this unchanged, so
                                // callers see "Failed to layout." with no inner exception, and the
                                // missing image id appears only in the log.
                                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to layout.");
                            }
                            // CalcInitScale's second argument is true only when the frame's image
                            // layout mode is Fit.
                            CalcInitScale(frame, (frame.ImageLayout == ServiceApp.Common.Data.ImageLayoutMode.Fit) ? true : false);

                            int top = int.Parse(xml.GetAttribute("topMargin"));
                            int left = int.Parse(xml.GetAttribute("leftMargin"));
                            double ratio = double.Parse(xml.GetAttribute("ratio"));

                            // The margins are negated and, when ratio is positive, divided by it
                            // to give the trim origin. Example: topMargin -30, leftMargin -60 and
                            // ratio 0.5 give originalLeft 60 and originalTop 120; a ratio of 0 or
                            // less leaves 30 and 60. The int casts truncate toward zero.
                            int originalLeft = -top;
                            int originalTop = -left;

                            if (ratio > 0)
                            {
                                originalLeft = (int)(originalLeft / ratio);
                                originalTop = (int)(originalTop / ratio);
                            }

                            // At 90 or 270 degrees originalLeft becomes the trim rectangle's X and
                            // originalTop its Y; otherwise the pair is swapped and originalTop
                            // becomes X. In both branches CorrectTrimArea adjusts the values
                            // first, and only the trim position changes while its width and height
                            // are kept.
                            if ((frame.ImageData.IORotationPlusAllImageRotation == 90) || (frame.ImageData.IORotationPlusAllImageRotation == 270))
                            {
                                this.CorrectTrimArea(frame, ref originalLeft, ref originalTop);
                                frame.ImageData.EditData.TrimArea = new Rectangle(originalLeft, originalTop,
                                                                                     frame.ImageData.EditData.TrimArea.Width, frame.ImageData.EditData.TrimArea.Height);
                            }
                            else
                            {
                                this.CorrectTrimArea(frame, ref originalTop, ref originalLeft);
                                frame.ImageData.EditData.TrimArea = new Rectangle(originalTop, originalLeft,
                                                                                     frame.ImageData.EditData.TrimArea.Width, frame.ImageData.EditData.TrimArea.Height);
                            }

                            // Reached only after the frame and image were found, so an image whose
                            // lookup throws is not marked selected.
                            frame.ImageData.IsSelected = true;
                            // Only non-square frames record their own size here; for square frames
                            // LatestFrameSize is filled from image metadata, and only when it is
                            // still empty, so an earlier value survives.
                            if (!frame.IsSquareFrame)   // 丸角の場合、一部オーバーしている事があるのでここでは算出しない.
                            {
                                frame.ImageData.LatestFrameSize = frame.FrameRect.Size;
                            }
                            else if (frame.ImageData.LatestFrameSize.IsEmpty)
                            {
                                // For a square frame with no recorded size, a 90 or 270 degree
                                // rotation (IORotationPlusRotate here, not the rotation used for
                                // the trim area) swaps the metadata sides, e.g. a 4000x3000 image
                                // gives 3000x4000.
                                if ((frame.ImageData.IORotationPlusRotate == 90) || (frame.ImageData.IORotationPlusRotate == 270))
                                {
                                    frame.ImageData.LatestFrameSize = new Size(frame.ImageData.MetaData.Height, frame.ImageData.MetaData.Width);
                                }
                                else
                                {
                                    frame.ImageData.LatestFrameSize = new Size(frame.ImageData.MetaData.Width, frame.ImageData.MetaData.Height);
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (ServiceAppException)
                {
                    // Rethrown as is so an error raised above, such as missing image data, is not
                    // wrapped a second time by the general handler.
                    throw;
                }
                catch (ThreadAbortException)
                {
                    // スレッドキャンセル時の対応 
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, "Abort thread.");
                    // Caught before System.Exception so a thread abort is logged and propagated as
                    // itself instead of being turned into a layout failure.
                    throw;
                }
                catch (System.Exception e)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to layout.", e);
                }
                finally
                {
                    #region リソースの解放 
                    // The reader is closed before the stream it reads from. Both are null-checked
                    // because the exception may occur before either was created.
                    if (xml != null)
                    {
                        xml.Close();
                        xml = null;
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs = null;
                    }
                    #endregion 
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }

            // Reached only when no exception escaped, so the shown code returns only true.
            return true;
        }

        private void CorrectTrimArea(Frame f, ref int posX, ref int posY)
        {
            // Moves a trim origin so that a rectangle of the image's current trim width and height
            // fits inside the image's metadata size, then raises negative coordinates to 0. The
            // first ref argument is always checked against Width and the second against Height,
            // whatever names the caller passes. Example: trim width 800, posX 500, image width
            // 1000; 1300 exceeds 1000 by 300, so posX becomes 200. A trim wider than the image
            // drives posX negative, and it ends at 0.
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);

            try
            {
                int xRightTemp;
                int yBottomTemp;

                if ((f.ImageData.EditData.TrimArea.Width + posX) > f.ImageData.MetaData.Width)
                {
                    xRightTemp = f.ImageData.EditData.TrimArea.Width + posX - f.ImageData.MetaData.Width;
                    posX = posX - xRightTemp;
                }
                if ((f.ImageData.EditData.TrimArea.Height + posY) > f.ImageData.MetaData.Height)
                {
                    yBottomTemp = f.ImageData.EditData.TrimArea.Height + posY - f.ImageData.MetaData.Height;
                    posY = posY - yBottomTemp;
                }

                if (posX < 0)
                {
                    posX = 0;
                }

                if (posY < 0)
                {
                    posY = 0;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }
        }

        public bool GetDigestFrameIdList(PhotoBook photobook)
        {
            // For each middle page, reads that page's autolayout file only to set DigestFrameID
            // and call SetFrameLevel per frame, with the same level rules Xml2MiddlePage uses;
            // image data is not touched. Pages of other types keep their DigestFrameID, and middle
            // pages with no file get 0. One unreadable file stops the loop with a
            // ServiceAppException, and earlier pages stay updated.
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);

            try
            {
                // With a newly created empty list the loop does nothing and the method returns
                // true.
                if (photobook.PageBase == null)
                {
                    photobook.PageBase = new PageList<Page>();
                }

                foreach (Page p in photobook.PageBase)
                {
                    //Perform processing only when it is an overview page
                    if (p.Type != PageType.Middle) continue;
                    //Skip if autolayout specification file of that page doesn't exist
                    if (string.IsNullOrEmpty(p.AutoLayoutFilePath))
                    {
                        p.DigestFrameID = 0;
                        continue;
                    }
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Using autolayout template file is {0}.", p.AutoLayoutFilePath));
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Using page template file is {0}.", p.FilePath));

                    //ファイル配置を行うXMLファイルを読み込む 
                    FileStream fs = null;
                    XmlReader xml = null;
                    XmlReaderSettings xs = null;

                    try
                    {
                        // Each page opens its own stream and reader inside the loop, and the
                        // finally below closes them before the next page's file is opened.
                        fs = new FileStream(p.AutoLayoutFilePath, FileMode.Open);

                        xs = new XmlReaderSettings();
                        // コメントを無視する 
                        xs.IgnoreComments = true;

                        // ホワイトスペースを無視する 
                        xs.IgnoreWhitespace = true;

                        // XmlReader作成 
                        xml = XmlReader.Create(fs, xs);

                        int frameId = 0;
                        // Reset before reading so a file without a level 1, levelOrder 1 frame
                        // leaves 0 rather than an earlier value; with several matching frames the
                        // last one read wins.
                        p.DigestFrameID = 0;
                        #region 各タグ名で条件分岐してデータ取得 
                        while (xml.Read())
                        {
                            if (xml.LocalName == "pageTemplate" && xml.NodeType == XmlNodeType.Element)
                            {
                                frameId = 0;
                            }

                            if (xml.LocalName == "frames" && xml.NodeType == XmlNodeType.Element)
                            {
                                frameId = 0;
                            }
                            if (xml.LocalName == "frame" && xml.NodeType == XmlNodeType.Element)
                            {
                                frameId = int.Parse(xml.GetAttribute("id"));
                                int l_level = int.Parse(xml.GetAttribute("level"));
                                int l_levelOrder = int.Parse(xml.GetAttribute("levelOrder"));
                                if ((l_level == 1) && (l_levelOrder == 1))
                                {
                                    p.DigestFrameID = frameId;
                                }

                                this.SetFrameLevel(p, frameId, l_level);
                            }
                        }
                        #endregion
                    }
                    catch (ServiceAppException)
                    {
                        throw;
                    }
                    catch (ThreadAbortException)
                    {
                        // スレッドキャンセル時の対応 
                        LogWriterCS.Instance.WriteLog(LogLevel.Info, "Abort thread.");
                        throw;
                    }
                    catch (System.Exception e)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to layout.", e);
                    }
                    finally
                    {
                        #region リソースの解放 
                        if (xml != null)
                        {
                            xml.Close();
                            xml = null;
                        }

                        if (fs != null)
                        {
                            fs.Close();
                            fs = null;
                        }
                        #endregion 
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }

            return true;
        }

        public void CreateNewBook(PhotoBook photoBook,SizeInfo sizeInfo)
        {
            // Fills only what is missing: an existing SizeInfo is kept even when sizeInfo differs,
            // and an existing page list is kept with its pages. A null photoBook throws
            // NullReferenceException, which the general catch wraps as "Failed to create
            // photobook".
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);

            try
            {
                PhotoBook book = photoBook;
                
                if (book.SizeInfo == null)
                {
                    book.SizeInfo = sizeInfo;
                }

                if (book.PageBase == null)
                {
                    book.PageBase = new PageList<Page>();
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to create photobook", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }
        }

        /// <summary>
        /// ページ情報の複製返却
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public Page DuplicatePageData(Page p)
        {
            // Copies with copyEditImage false, so SetEditImage is not called and the clone gets no
            // edit image from the source.
            return DeepClonePageData(p, false);
        }

        /// <summary>
        /// ページ情報を複製して返却する
        /// 現在は、テンプレートから選択したページを元にFrame単位で複製するのに使用する
        /// </summary>
        /// <param name="p">複製元Page情報</param>
        /// <param name="copyEditImage">コピーするか否かのフラグ</param>
        /// <returns></returns>
        public Page DeepClonePageData(Page p,bool copyEditImage)
        {
            // Returns null instead of throwing when p or its FrameList is null or any step throws,
            // so callers must check the result. Each frame and its text, image and stamp data are
            // cloned one by one into a new frame list.
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);

            try
            {
                #region 存在チェック
                if (p == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "Page is null.");
                    return null;
                }
                #endregion 

                Page page = (Page)p.Clone();
                // The copy's frames come only from the loop below, not from whatever list
                // Page.Clone left in place.
                page.FrameList = new FrameList<Frame>();

                #region 詳細化チェック
                if (p.FrameList == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "FrameList is null.");
                    return null;
                }
                #endregion 

                for (int i = 0; i <= p.FrameList.Count - 1; i++)
                {
                    Frame srcFrame = p.FrameList[i];
                    Frame tgtFrame = (Frame)srcFrame.Clone();

                    #region TextData
                    if (srcFrame.TextData != null)
                    {
                        // OnePointDesign text gets an EditOnePointData copy, or a new empty one
                        // when the source has none; other text types get EditTextData the same
                        // way. Either way every cloned text frame ends with non-null EditData. A
                        // OnePointDesign frame holding edit data of another type makes the cast
                        // throw, and the whole copy returns null.
                        tgtFrame.TextData = (TextData)srcFrame.TextData.Clone();
                        //２−１ポイントデザインの場合のみ２−１ポイントデザイン編集データを使用する
                        if (srcFrame.TextData.Type == TextType.OnePointDesign)
                        {
                            if (srcFrame.TextData.EditData != null)
                            {
                                tgtFrame.TextData.EditData = (EditOnePointData)((EditOnePointData)srcFrame.TextData.EditData).Clone();
                            }
                            else
                            {
                                tgtFrame.TextData.EditData = new EditOnePointData();
                            }
                        }
                        else
                        {
                            if (srcFrame.TextData.EditData != null)
                            {
                                tgtFrame.TextData.EditData = (EditTextData)srcFrame.TextData.EditData.Clone();
                            }
                            else
                            {
                                tgtFrame.TextData.EditData = new EditTextData();
                            }
                        }
                    }
                    #endregion

                    #region ImageData
                    if (srcFrame.ImageData != null)
                    {
						// When copyEditImage is true, SetEditImage is called on the source image
						// data with the clone as its argument. EditData is cloned only when the
						// source has one; otherwise the clone keeps what ImageData.Clone set.
						tgtFrame.ImageData = (ImageData)srcFrame.ImageData.Clone();
						if (copyEditImage)
						{
							srcFrame.ImageData.SetEditImage(tgtFrame.ImageData);
						}

						if (srcFrame.ImageData.EditData != null)
                        {
                            tgtFrame.ImageData.EditData = (EditImageData)srcFrame.ImageData.EditData.Clone();
                        }
                    }
                    #endregion

                    #region StampData
                    if (srcFrame.StampData != null)
                    {
                        tgtFrame.StampData = (StampData)srcFrame.StampData.Clone();
                    }
                    #endregion

                    page.FrameList.Add(tgtFrame);
                    // Index i is the frame just added because the list started empty and gets one
                    // frame per iteration. Copying FrameInstanceId keeps the copy's frame identity
                    // equal to the source's.
                    page.FrameList[i].FrameInstanceId = p.FrameList[i].FrameInstanceId;
                }
                return page;
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException from a clone step returns null without being logged,
                // unlike other exceptions.
                return null;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "Failed to duplicate page data.");
                return null;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }
        }


        /// <summary>
        /// エディタ画面初期表示時のレイアウト処理。
        /// 開始ページをレイアウト処理を行う。
        /// ユーザが編集するフレームのインスタンスを作成し、その他のフレームは非編集用の画像ファイルを作成する。
        /// </summary>
        /// <param name="photobook">フォトブック</param>
        /// <param name="page">ページ</param>
        public void NewLayout(PhotoBook photobook, Page page)
        {
            // Start and end are logged at Info level with a MEASURE prefix, not at the Method
            // level used elsewhere.
            LogWriterCS.Instance.WriteLog(LogLevel.Info, "<MEASURE>" + LogMessage.Start);

            try
            {
                if (photobook == null || page == null)
                {
                    String message = "Input arguments is null.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Page template info [file: {0}, id: {1}]", page.FilePath, page.PageId));


                // Frames are handled in list order, each laid out by NewFrameLayout before its
                // image data is loaded. An exception on one frame stops the remaining frames and
                // is rethrown or wrapped as "Failed to layout.".
                foreach (Frame frame in page.FrameList)
                {
                    #region フレームのX・Y座標・サイズに対して縮小倍率を、回転に対して回転角度を適用
                    NewFrameLayout(photobook, page, frame);
                    #endregion

                    #region Frame別レイアウト処理
                    CreateUnmodifiableImageData(photobook, page, frame);
                    #endregion
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ThreadAbortException)
            {
                // スレッドキャンセル時の対応
                LogWriterCS.Instance.WriteLog(LogLevel.Info, "Abort thread.");
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to layout.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, "<MEASURE>" + LogMessage.End);
            }
        }

        /// <summary>
        /// 編集不可のページを作成する。
        /// 編集不可のフレームは画像ファイルを作成する。
        /// </summary>
        /// <param name="photobook"></param>
        /// <param name="page"></param>
        /// <param name="frame"></param>
        public void CreateUnmodifiableImageData(PhotoBook photobook, Page page, Frame frame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);

            try
            {
                #region 存在チェック
                // Only photobook and page are checked; a null frame fails at the switch, and the
                // exception is wrapped as "Failed to CreateUnmodifiableImageData.".
                if (photobook == null || page == null )
                {
                    string message = "Input arguments is null.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }
                #endregion 

                // The switch runs under _syncDrawPageObject, so it does not overlap with other
                // code that locks the same object. Frame types other than calendar, design parts
                // and stamp pass through unchanged.
                lock (this._syncDrawPageObject)
                {
                    #region 画像作成
                    switch (frame.Type)
                    {
                        #region カレンダー
                        case FrameType.Calendar:
                            // Calendar data is rebuilt on each call, replacing any earlier
                            // CalendarData. Display and print use the same file path, and
                            // DateValue is the first day of the month the frame shows.
                            frame.CalendarData = new CalendarData();
                            DateTime dateValue;
                            frame.CalendarData.FilePath = this.GetCurrentPageCalendarPartsPath(
                                photobook, page, frame, out dateValue);
                            frame.CalendarData.FilePath4Print = frame.CalendarData.FilePath;
                            frame.CalendarData.DateValue = dateValue;
                            //ファイル読み込み処理実行
                            ControllerContainer.Instance().DesignPartsController.LoadDesignPartsImage(frame.CalendarData);
                            break;
                        #endregion
                        #region パーツ
                        case FrameType.DesignParts:
                            frame.DesignPartsData = new DesignPartsData();
                            // Design parts take the preview image file for display and the
                            // unmodifiable image file for print, and pass the frame's Encryption
                            // setting to the loader.
                            frame.DesignPartsData.FilePath = frame.UnmodifiablePreviewImageFilePath;
                            frame.DesignPartsData.FilePath4Print = frame.UnmodifiableImageFilePath;
                            frame.DesignPartsData.Encryption = frame.Encryption;
                            //ファイル読み込み処理実行
                            ControllerContainer.Instance().DesignPartsController.LoadDesignPartsImage(frame.DesignPartsData);
                            break;
                        #endregion
                        #region スタンプ
                        case FrameType.Stamp:
                            // A stamp frame without stamp data is left as it is; no StampData is
                            // created for it.
                            if (frame.StampData != null)
                            {
                                //ファイル読み込み処理実行
                                ControllerContainer.Instance().StampController.LoadStampImage(frame.StampData);
                            }
                            break;
                        #endregion
                    }
                    #endregion
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System,
                    "Failed to CreateUnmodifiableImageData.", e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }
        }

        /// <summary>
        /// カレンダー部品ファイルパスを取得する。
        /// </summary>
        /// <returns></returns>
        public string GetCurrentPageCalendarPartsPath(
            PhotoBook photobook, Page page, Frame f, out DateTime dateValue)
        {
            // Returns the Calendar subfolder of the design file's folder joined with a generated
            // file name. The month shown is the start date's month plus an offset from the page's
            // position among middle pages: one month per page when months are merged, otherwise
            // two per page. In the second case the calendar frame with the smallest Id takes the
            // first month and any other takes the second.
            string calendarPartsPath = string.Empty;

            // 対象ページインデックス取得
            int pageIndex = -1;
            // The index counts only middle pages, matched by PageInstanceId, so covers and other
            // page types do not shift the months. A page missing from that list throws NoData.
            List<Page> middlePages = photobook.PageBase
                .Where(x => x.Type == PageType.Middle).ToList();
            for (int i = 0; i <= middlePages.Count - 1; i++)
            {
                if (middlePages[i].PageInstanceId == page.PageInstanceId)
                {
                    pageIndex = i;
                    break;
                }
            }

            if (pageIndex == -1)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoData, "can not find page.");
            }

            // カレンダー月字間隔
            int calendarMonthOffset = 0;

            bool isMergeCalendarMonth = ServiceApp.Common.Data.CommonData.GetInstance().TemplateList.SelectedTemplate.CalnedarMonthType == CalendarMonthType.Merge;

            // 結合する月カレンダーは月間隔のオフセットは使用しない
            if (isMergeCalendarMonth)
            {
                calendarMonthOffset = pageIndex;
            }
            else
            {
                // Example, not merged: page index 2 gives offset 4. The calendar frame with the
                // lowest Id keeps 4, and another calendar frame on the page gets 5.
                // calendarFrameList[0] needs at least one calendar frame on the page.
                calendarMonthOffset = pageIndex * 2;

                // 偶数ページは＋１ヶ月する
                bool isEvenPage = false;
                List<Frame> calendarFrameList = page.FrameList
                    .Where(x => x.Type == FrameType.Calendar).ToList();
                calendarFrameList.Sort((x, y) => x.Id - y.Id); //フレームのIDでソート
                isEvenPage = (calendarFrameList[0].Id == f.Id);
                if (!isEvenPage)
                {
                    calendarMonthOffset += 1;
                }
            }

            string fileName = string.Empty;
            // StartDate is nullable; without it the method throws an Argument error and returns no
            // path.
            if (ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartDate != null)
            {
                // カレンダー部品ファイルパスを作成する
                int nowYear = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartDate.Value.Year;
                int nowMonth = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartDate.Value.Month;
                // Example: start month 11 with offset 3 gives 14, which the year step below turns
                // into month 2 of the following year.
                nowMonth += calendarMonthOffset;

                // The page name is the page template's file name without folder or extension.
                string pageNameHeader = Path.GetFileNameWithoutExtension(page.FilePath);

                // 年月で改年
                if (nowMonth > MONTH_PER_YEAR)
                {
                    nowMonth -= MONTH_PER_YEAR;
                    nowYear++;
                    fileName = this.MakeupCalendarFileName(pageNameHeader, nowYear, nowMonth, "0");
                }

                // 偶数、奇数によって後発文字列を変える
                if (nowMonth % 2 == 0)
                {
                    // Odd months use suffix "0"; even months use "1" unless months are merged.
                    // Continuing the example, month 2 not merged gives suffix "1".
                    string calendarFileNameSuffix =
                        isMergeCalendarMonth ? "0" : "1";
                    fileName = this.MakeupCalendarFileName(
                        pageNameHeader, nowYear, nowMonth, calendarFileNameSuffix);
                }
                else
                {
                    fileName = this.MakeupCalendarFileName(
                        pageNameHeader, nowYear, nowMonth, "0");
                }

                calendarPartsPath =
                    Path.Combine(Path.Combine(Path.GetDirectoryName(photobook.Design.FilePath),
                    "Calendar"),
                    fileName);
                // DateValue is set only on this successful path, to the first day of the computed
                // year and month.
                dateValue = new DateTime(nowYear, nowMonth, 1);
            }
            else
            {
                string message = "ScreenData.StartDate is null";
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
            }

            return calendarPartsPath;
        }

        /// <summary>
        /// カレンダーファイル名を作成して返却する
        /// </summary>
        /// <param name="pageName">ページ名</param>
        /// <param name="startYear">開始年</param>
        /// <param name="startMonth">開始月</param>
        /// <param name="calendarFileNameSuffix"></param>
        /// <returns>カレンダーファイル名</returns>
        private string MakeupCalendarFileName(string pageName, int startYear, int startMonth,
            string calendarFileNameSuffix)
        {
            // Example: page name P01, month 3 and suffix "0" give "Calendar_P01_", then the year
            // as written, "03", "_0" and CalendarFileNameExtension. Months below 10 are padded to
            // two digits.
            string createCalendarFileName = "Calendar_" + pageName + "_" + startYear.ToString()
                + startMonth.ToString().PadLeft(2, '0') + "_" + calendarFileNameSuffix + CalendarFileNameExtension;
            return createCalendarFileName;
        }


        /// <summary>
        /// エディタ画面表カバー生成用情報作成処理
        /// テンプレートのPageから最新のデータをコピーして返却します。
        /// </summary>
        /// <param name="cover">エディタの数友好カバーページのインスタンスを0番目としたリスト</param>
        /// <param name="images">画像情報</param>
        /// <returns>エディタ用のカバーデータ</returns>
        public Page CreateCoverPage(Page cover, List<ImageData> images)
        {
            // Returns a copy of cover whose image frames hold the given images in order, or null
            // when the inputs do not fit. Exceptions, including a null images list failing the
            // count check, are wrapped as ServiceAppException.
            LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.Start);
            Page coverData = null;

            try
            {
                #region 存在チェック
                if (cover == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "cover is null.");
                    return null;
                }
                if (cover.FrameList == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "cover.FileList is null.");
                    return null;
                }

                // The number of image frames must equal the number of images; images are
                // matched to the image frames in order, and other frames are skipped.
                if (cover.FrameList.Where(x => x.Type == FrameType.Image).Count() != images.Count())
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "cover.FrameList.Count() is not equal image count.");
                    return null;
                }
                #endregion 

                // If copying fails, DuplicatePageData returns null and the loop's first access
                // throws, which the catch turns into "Failed to create cover data.".
                coverData = this.DuplicatePageData(cover); // レイアウトがなくなるのをふせぐ
                int imageIndex = 0;

                for (int i = 0; i < coverData.FrameList.Count; i++)
                {
                    #region 存在チェック
                    if (coverData.FrameList[i] == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.Fatal, "frame is null");
                        return null;
                    }
                    #endregion 

                    // imageIndex advances only on image frames, so the n-th image frame gets
                    // images[n]. Example: frames Text, Image, Image take images[0] and images[1]
                    // at positions 1 and 2.
                    if (coverData.FrameList[i].Type != FrameType.Image)
                    {
                        continue;
                    }

                    //イメージが設定されていない場合は、処理終了
                    if (images[imageIndex].CurFilePath == string.Empty)
                    {
                        // Returning here discards the copy, including the frames already filled.
                        return null;
                    }

                    // ImageDataは外部で生成
                    coverData.FrameList[i].ImageData = images[imageIndex];
                    // The image objects are placed in the copy without cloning, so the returned
                    // page shares them with the caller's list.
                    imageIndex++;
                }
            }
            catch (System.Exception e)
            {
                const string message = "Failed to create cover data.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, e.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Method, LogMessage.End);
            }
            // Non-null here only when every image frame received an image.
            return coverData;
        }
    }
}
