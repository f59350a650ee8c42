/*
 * Drives the photo book preview screen. On Load it fills a thumbnail matrix with one item per
 * preview file under the spool path, in the order cover, title, body pages, colophon, and then
 * routes a click on an item to another screen by its position in that list. The cover and inner
 * buttons open a design popup, apply the chosen design through the photo book controller, copy
 * fonts from the cover to two body page types, regenerate the preview images behind a wait
 * indicator and rebuild the list. ShowPageList sets the colophon index that the click handler
 * reads, so the list must be built before a click is routed. Each handler also writes an action
 * and an end time to the market log operation "601" while that operation has no actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

using YearAlbum.Model;
using YearAlbum.Controller;
using YearAlbum.Utility;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 「プレビュー」画面情報が含まれるクラスです。
    /// </summary>
    public partial class PageScreen0601 : PageScreenBase
    {
        /// <summary>
        /// サーバから受領したプレビューのプレフィックス文字列
        /// </summary>
        private string _previewSpoolPath = String.Empty;
        /// <summary>
        /// プレビュー画面（一覧）中に含まれる「表紙」のインデックス
        /// </summary>
        private int PREVIEW_FRONT_PAGE_INDEX = 0;

        /// <summary>
        /// プレビュー画面用ページのファイル名
        /// </summary>
        private const string PAGE_FILE_MIDDLE = "\\Middle{0}.yaim";
        /// <summary>
        /// Each name starts with a backslash because it is appended directly to the spool path
        /// prefix; PAGE_FILE_MIDDLE above takes the body page number through String.Format.
        /// </summary>
        private const string PAGE_FILE_TITLE = "\\Title.yaim";
        private const string PAGE_FILE_FRONT = "\\frontpage_preview.yaim";
        private const string PAGE_FILE_COLOPHON = "\\Colophon.yaim";

        /// <summary>
        /// プレビュー画面（一覧）中に含まれる「見返し」のインデックス
        /// </summary>
        private int PREVIEW_INNER_COVER_PAGE_INDEX = 1;
        /// <summary>
        /// プレビュー画面（一覧）中に含まれる「本文開始」のインデックス
        /// </summary>
        private int PREVIEW_MIDDLE_PAGE_START_INDEX = 2; // '= middle[0]
        /// <summary>
        /// プレビュー画面（一覧）中に含まれる「奥付」のインデックス
        /// </summary>
        private int PREVIEW_COLOPHON_PAGE_INDEX = 0;
        
        /// <summary>
        /// The market log operations in this class are looked up under the key "601", not under
        /// this value.
        /// </summary>
        public override string ScreenID { get { return "0601"; } }

        /// <summary>
        /// プレビュー画面クラスを初期化します。
        /// </summary>
        public PageScreen0601()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);
            try
            {
                // InitializeComponent must run first because it creates the buttons passed to
                // InitializeSoundButton below.
                InitializeComponent();

                ViewController.InitializeSoundButton(this.btnCover);
                ViewController.InitializeSoundButton(this.btnInner);
                ViewController.InitializeSoundButton(this.btnColophon);
                ViewController.InitializeSoundButton(this.btnHelp);

                // キーパーソン設定がサポートされていない場合はキーパーソン設定を画面上から消す
                if (CommonData.GetInstance().PersonSummary.AllowPersonalizedLayout == false)
                {
                    // When personalized layout is not allowed, the button is hidden and
                    // InitializeSoundButton is skipped for it, so only the other four buttons are
                    // initialized.
                    this.btnSetMainPerson.Visible = false;
                }
                else
                {
                    // 設定ボタン
                    ViewController.InitializeSoundButton(this.btnSetMainPerson);
                }
            }
            catch (Exception e)
            {
                // Any failure during construction is wrapped with S_SYSTEM_ERROR, and the finally
                // block still writes the leave log.
                throw new ServiceAppException(
                    Errorlevel.System,
                    ErrorCode.S_SYSTEM_ERROR,
                    e.Message,
                    e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        /// <summary>
        /// 「次画面に進む」処理を実行します。
        /// </summary>
        public override void GotoNext()
        {
            // 編集ページ系が作成中かチェック
            bool isEditing = EditPageScreenExtension.CheckGoto0901(
                this, 
                ControllerContainer.Instance().PhotoBookController,
                ControllerContainer.Instance().StampController,
                CommonData.GetInstance().PhotoBook);

            // The screen stays where it is when CheckGoto0901 returns false; the market log update
            // and the base navigation run only when it returns true.
            if (!isEditing)
            {
                return;
            }

            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            // The action and the end time are written only while operation "601" has no recorded
            // actions; the same guard is repeated in every handler below.
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ButtonPush", "GotoNext");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }

            // PageScreenBase performs the actual transition.
            base.GotoNext();
        }

        #region プレビュー画面用の初期化処理
        /// <summary>
        /// プレビュー画面に「フォトブックのサムネイル画像」を表示する。
        /// </summary>
        private void ShowPageList()
        {
            // Rebuilds the thumbnail list from the spool path in a fixed order: index 0 is the
            // cover, 1 the title, body pages start at 2 and the colophon is last. This matches the
            // PREVIEW_* index fields that pageListView_ItemClick compares against.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);
            // Existing items are removed first, so calling this again after a design change
            // replaces the list instead of appending to it.
            try
            {
                // 事前に情報をヌルにする。
                if (pageListView.GetItemCount() > 0) pageListView.RemoveAllItems();

                // サーバから受領したプレビューのプレフィックス文字列
                _previewSpoolPath = ServiceData.GetInstance().CommonData.Config.PreviewSpoolPath;

                // The prefix read just above is kept in _previewSpoolPath because
                // btnSetMainPerson_Click later passes it to the rebuild controller, so that
                // handler depends on this method having run.
                string filePath;

                // 追加するページ数
                int middleCount = ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Count; // since v2.1.56.0

                // 一覧に「表紙」を追加する。
                PageListMatrixItem itemInfoCover = new PageListMatrixItem();
                // The cover item is always added first, at PREVIEW_FRONT_PAGE_INDEX 0, and uses
                // the front page preview file.
                filePath = _previewSpoolPath + PAGE_FILE_FRONT;
                itemInfoCover.pageImagePath = filePath;
                pageListView.AddItem(itemInfoCover);

                // 一覧に「見返し」を追加する。
                PageListMatrixItem itemInfoTitle = new PageListMatrixItem();
                // The item at index 1 uses the Title file; it is the item
                // PREVIEW_INNER_COVER_PAGE_INDEX routes to screen "0704".
                filePath = _previewSpoolPath + PAGE_FILE_TITLE;
                itemInfoTitle.pageImagePath = filePath;
                pageListView.AddItem(itemInfoTitle);

                // 一覧に「本文」を追加する。
                for (int i = 0; i < middleCount-3; i++)
                {
                    // The loop adds PageBase.Count - 3 body items, so for a Count of at least 3
                    // the list ends with Count items. For a Count of 10 it adds Middle0 to Middle6
                    // at indexes 2 to 8, and the colophon lands at 9. For a Count of 3 or less, no
                    // body item is added.
                    PageListMatrixItem itemInfo = new PageListMatrixItem();
                    // With i = 3, the format yields "\Middle3.yaim", which is appended to the
                    // spool prefix.
                    filePath = _previewSpoolPath + String.Format(PAGE_FILE_MIDDLE, i);
                    itemInfo.pageImagePath = filePath;
                    pageListView.AddItem(itemInfo);
                }

                // 一覧に「奥付」を追加する。
                PageListMatrixItem itemInfoColophon = new PageListMatrixItem();
                filePath = _previewSpoolPath + PAGE_FILE_COLOPHON;
                itemInfoColophon.pageImagePath = filePath;
                pageListView.AddItem(itemInfoColophon);
                // The colophon index comes from the final item count instead of being fixed,
                // because it moves with the number of body pages; until this line runs it keeps
                // its initial value of 0.
                PREVIEW_COLOPHON_PAGE_INDEX = pageListView.GetItemCount() - 1;
            }
            catch (ServiceAppException se)
            {
                // A ServiceAppException is logged and rethrown unchanged; any other exception is
                // logged and wrapped with S_SYSTEM_ERROR.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, se.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.System, ErrorCode.S_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }
        #endregion

        #region デザイン編集画面への遷移処理
        /// <summary>
        /// 「デザイン変更」のポップアップ画面を表示する。
        /// </summary>
        private void ShowChgDesignPopup(int pageIndex, bool isMiddle)
        {
            // Opens popup "0806" preset with the current cover design when isMiddle is false, or
            // with the body design when it is true. On OK it applies the chosen design, reloads
            // the background previews, copies fonts, regenerates the preview images and only then
            // rebuilds and refreshes the list.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);
            try
            {
                Design selectedDesign = null;
                using (Popup popup = new Popup("0806")) // (s0806)ChangePageDesign.
                {
                    Popup0806 po806 = popup.CurrentScreen as Popup0806;

                    // 表紙であるか本文であるかを判定する
                    if (isMiddle == false) // updated for v2.1.56.0
                    {
                        // デザイン編集画面で「表紙」を選択した場合、
                        // デザインは「表紙」のものを選択する。
                        po806.SelectedDesign = ServiceData.GetInstance().CommonData.PhotoBook.Design;
                    }
                    else
                    {
                        // デザイン編集画面で「本文」を選択した場合、
                        // デザインは「本文」のものを選択する。
                        po806.SelectedDesign = ServiceData.GetInstance().CommonData.PhotoBook.MiddleDesign;
                    }

                    // 「デザイン変更」
                    if (popup.ShowDialog(this.ParentForm) != DialogResult.OK)
                        return;

                    // This point is reached only when the dialog returned OK; cancelling leaves
                    // the method before the list is reset or any design is changed.
                    pageListView.ResetTopRow();

                    // 選択したデザインを取得
                    selectedDesign = po806.SelectedDesign;
                }

                // A null selection after OK is logged as an error and then treated like a cancel,
                // so no design is changed.
                if (selectedDesign == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Selected Design is null.");
                    return;
                }

                // デザインを変更する

                PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;  // use ServiceData because it doesn't nullable
                // 選択したデザインが元のデザインと同じであれば、何も変更しない
                if (string.Equals(selectedDesign.Name, (isMiddle ? photoBook.MiddleDesign : photoBook.Design).Name)) return;

                // 選択したデザインに変更する
                // Main、Sub共に切り替える
                if (pageIndex == PREVIEW_FRONT_PAGE_INDEX)
                {
                    // pageIndex, not isMiddle, selects the page type: only
                    // PREVIEW_FRONT_PAGE_INDEX 0 changes the cover, and any other index, such as 2
                    // from btnInner_Click, changes the body. The name check above compares against
                    // the design chosen by isMiddle, so a selection with the current name returns
                    // before this point.
                    ControllerContainer.Instance().PhotoBookController.ChangeDesign(
                        photoBook,
                        selectedDesign,
                        PageType.Cover);
                }
                else
                {
                    ControllerContainer.Instance().PhotoBookController.ChangeDesign(
                        photoBook,
                        selectedDesign,
                        PageType.Middle);
                }

                // Background Images

                ControllerContainer.Instance().PhotoBookController.ReadBackGroundPreviewImage(photoBook);
                // Text font settings

                ApplyFontSettingsToOtherPages();

                // プレビュー画像を作成する
                CreatePreviewImageAndWait();

                // ページ一覧画像を更新する
                ShowPageList();

                // 画面を更新する
                pageListView.Refresh();
            }
            catch (ServiceAppException se)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, se.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.System, ErrorCode.S_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        /// <summary>
        /// プレビュー画像を作成して、完了を待つ。
        /// </summary>
        private void CreatePreviewImageAndWait()
        {
            // The preview output runs as an action handed to WaitCircle and executed against the
            // parent form. Inside that action, a false result from OutputPreviewImageDiff is
            // turned into a ServiceAppException with S_UNKNOWN_ERR.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);
            // プレビュー画像を作成する
            try
            {
                Action action = () =>
                {
                    bool ret = ControllerContainer.Instance().PhotoBookController.OutputPreviewImageDiff(
                        CommonData.GetInstance().PhotoBook);
                    if (ret == false)
                    {
                        throw new ServiceAppException(
                            Errorlevel.System,
                            ErrorCode.S_UNKNOWN_ERR,
                            "Failed OutputPreviewImageDiff.");
                    }
                };
                // There is no catch here, so whatever Execute lets out reaches ShowChgDesignPopup,
                // which logs it and then rethrows or wraps it.
                WaitCircle w = new WaitCircle(action);
                w.Execute(this.ParentForm);
            }
            finally
            {

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        /// <summary>
        /// Apply font setting.
        /// </summary>
        private void ApplyFontSettingsToOtherPages()
        {
            // Copies font settings from the Cover page to the Middle2 and Middle3 pages for the
            // Super and Balloon text frames. Single requires exactly one Cover page, one page of
            // each target type and one text frame of each text type per page; no match or several
            // matches throw, and that exception is wrapped.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);
            try
            {
                Page mainPage =
                        CommonData.GetInstance().PhotoBook.PageBase.Single(
                            x => x.Type == PageType.Cover);

                List<PageType> targets = new List<PageType>
                {
                    PageType.Middle2, PageType.Middle3,
                };
                foreach (PageType pageType in targets)
                {
                    Page subPage =
                        ServiceData.GetInstance().CommonData.PhotoBook.PageBase.Single(
                            x => x.Type == pageType);

                    List<TextType> types = new List<TextType>
                    {
                        TextType.Super,
                        TextType.Balloon
                    };
                    foreach (TextType type in types)
                    {
                        Frame mainTextFrame = mainPage.FrameList.Single(
                            x => (x.Type == FrameType.Text && x.TextData.Type == type));
                        Frame subTextFrame = subPage.FrameList.Single(
                            x => (x.Type == FrameType.Text && x.TextData.Type == type));


                        // Font size is copied to every frame on Middle2 but only to the Super
                        // frame on Middle3: Middle2/Super, Middle2/Balloon and Middle3/Super take
                        // the cover's size, while Middle3/Balloon keeps its own. The font name is
                        // copied in all four cases.
                        if (pageType == PageType.Middle2 || type == TextType.Super)
                        {
                            // 「大見出し」、「フキダシ」の表示タイミングは社内テストで要検討
                            subTextFrame.TextData.EditData.FontSize = mainTextFrame.TextData.EditData.FontSize;
                        }

                        subTextFrame.TextData.EditData.FontName = mainTextFrame.TextData.EditData.FontName;
                    }

                    // Called once per target page, after both of its text frames have been
                    // updated.
                    subPage.RequiredCompose();
                }
            }
            catch (ServiceAppException sae)
            {
                // A ServiceAppException keeps its error level and code but gets a new message; any
                // other exception becomes S_SYSTEM_ERROR.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, sae.Message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, sae.ToString());
                throw new ServiceAppException(
                    sae.ErrorLevel,
                    sae.ErrorCode,
                    "Failed to apply font settings.",
                    sae);
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(
                    Errorlevel.System,
                    ErrorCode.S_SYSTEM_ERROR,
                    "Failed to font settings.",
                    e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }
        #endregion

        #region イベントの定義
        /// <summary>
        /// 該当画面へ遷移します。
        /// </summary>
        private void PageScreen0601_Load(object sender, EventArgs e)
        {
            // Selects the overview view and subscribes the view and item handlers, then builds the
            // list. By the time a click can be routed, ShowPageList has set the colophon index.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);
            try
            {
                ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum = false;

                pageViewCtrl.SelectPageView(PageViewItem.Overview);
                pageViewCtrl.OnPageViewChanged += new EventHandler(pageViewCtrl_OnPageViewChanged);

                pageListView.ItemClick += new MatrixViewPanel.ClickItemEventHandler(pageListView_ItemClick);

                ShowPageList();

                // Autosave starts only after the list has been built; if ShowPageList throws, the
                // timer is never started.
                StartAutoSaveTimer();


                // MarketLog対応
                MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
                OperationExtension oe = mli.GetOperation("601");
                // Unlike the handlers, Load sets only the start time, and only while no action is
                // recorded for "601".
                if (oe.ActionList.Count == 0) // Only if it's the first one. 
                {
                    oe.startTime = DateTime.Now;
                    oe.startTimeSpecified = true;
                }

                // The help button is hidden when the how-to URL is null or empty, so btHelp_Click
                // is not offered with no address to open.
                if (String.IsNullOrEmpty(ServiceData.GetInstance().Config.UrlHowTo))
                {
                    btnHelp.Visible = false;
                }
            }
            catch (ServiceAppException se)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, se.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.System, ErrorCode.S_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        /// <summary>
        /// 「１ページ目」、「本文」、「奥付」の「ボタン」がクリックされた時の処理を定義します。
        /// </summary>
        private void pageListView_ItemClick(int index)
        {
            // Stores the clicked index in PageSeeker, then picks the target screen by position: 0
            // goes to "0701", 1 to "0704", the colophon index to "0705", and any other index,
            // meaning a body page, to "0801". With 10 items, clicking 9 goes to "0705" and
            // clicking 5 goes to "0801".
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);

            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ViewItemClick", "PhotobookPage");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }

            try
            {
                PageSeeker.Instance.SetPageIndex(index);

                if (index == PREVIEW_FRONT_PAGE_INDEX)
                {
                    // BeginInvoke queues the transition on the UI message loop, so it runs after
                    // this click handler has returned.
                    BeginInvoke((MethodInvoker)(() => GotoScreen("0701")));
                }
                else if (index == PREVIEW_INNER_COVER_PAGE_INDEX)
                {
                    BeginInvoke((MethodInvoker)(() => GotoScreen("0704")));
                }
                else if (index == PREVIEW_COLOPHON_PAGE_INDEX)
                {
                    BeginInvoke((MethodInvoker)(() => GotoScreen("0705")));
                }
                else
                {
                    BeginInvoke((MethodInvoker)(() => GotoScreen("0801")));
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        private void btnCover_Click(object sender, EventArgs e)
        {
            // Uses index 0 for both PageSeeker and ShowChgDesignPopup, so the chosen design is
            // applied to the cover; passing false for isMiddle presets the popup with the cover
            // design.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);

            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ButtonPush", "CoverBgColorChange");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }

            try
            {
                // ページインデックスを「ここからの表紙デザイン変更」用の
                // PREVIEW_FRONT_PAGE_INDEXに設定する
                PageSeeker.Instance.SetPageIndex(PREVIEW_FRONT_PAGE_INDEX);

                // 「デザイン変更」のポップアップ画面を表示する
                ShowChgDesignPopup(PREVIEW_FRONT_PAGE_INDEX, false);
            }
            catch (ServiceAppException se)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, se.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.System, ErrorCode.S_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        private void btnInner_Click(object sender, EventArgs e)
        {
            // Index 2 is the first body item. Passing it makes ShowChgDesignPopup change the body
            // design, and passing true for isMiddle presets and compares against the body design.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);

            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ButtonPush", "MiddleBgColorChange");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }


            try
            {
                // ページインデックスを「ここからの本文デザイン変更」用の
                // PREVIEW_MIDDLE_PAGE_START_INDEXに設定する
                PageSeeker.Instance.SetPageIndex(PREVIEW_MIDDLE_PAGE_START_INDEX);

                // 「デザイン変更」のポップアップ画面を表示する
                ShowChgDesignPopup(PREVIEW_MIDDLE_PAGE_START_INDEX, true); // v2.1.56.0
            }
            catch (ServiceAppException se)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, se.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.System, ErrorCode.S_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        private void btnColophon_Click(object sender, EventArgs e)
        {
            // Asks for confirmation in an OK/Cancel popup; any result other than OK leaves all
            // data as it is.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);

            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ButtonPush", "PageNumberChange");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }
            try
            {
                // ポップアップ画面を表示する。
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 po = popup.CurrentScreen as PopupI001;
                    po.Information = PopupI001.InformationType.Info033; // Changes of Cover, inner cover, colophon will be deleted.
                    po.Button = PopupI001.ButtonType.OkCancel;

                    // 「選択した変更点がリセットされます。」
                    DialogResult ret = popup.ShowDialog(this.ParentForm);
                    if (ret != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The edit data is cleared synchronously, before the queued move to screen "0303"
                // runs.
                ServiceData.GetInstance().CommonData.ImageDataList.ClearEditIoData();
                BeginInvoke((MethodInvoker)(() => GotoScreen("0303")));
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, every exception here, including a
                // ServiceAppException, is wrapped again with S_SYSTEM_ERROR.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.System, ErrorCode.S_SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        /// <summary>
        ///「キーパーソンを設定する」が押下されたとき
        /// </summary>
        private void btnSetMainPerson_Click(object sender, EventArgs e)
        {
            // Shows popup "0502". On OK it stores the layout choice, copies each person's Class
            // from the popup into PersonSummary, updates the image data and rebuilds the book
            // synchronously with the spool path saved by ShowPageList, then moves to screen
            // "0501". There is no catch block, so exceptions reach the caller unwrapped.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_ENTER);

            // MarketLog対応
            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ButtonPush", "KeyPersonSetting");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }

            try
            {
                // ポップアップを表示する。
                using (Popup popup = new Popup("0502")) // 0502	「キーパーソンを設定する」
                {
                    Popup0502 po0502 = (Popup0502)popup.CurrentScreen;
                    //標準レイアウトにするを変更した状態でポップアップを開き
                    //OKを押した場合も処理実行

                    DialogResult ret = popup.ShowDialog(this.ParentForm);
                    if (ret != DialogResult.OK)
                    {
                        return;
                    }

                    // The popup's wait screen is disposed when this block ends, after
                    // ClosePleaseWaitPopupControl has been called on it.
                    using (ServiceScreenBase waitScreen = po0502.WaitPopup)
                    {

                        // 表紙アレンジ機能を利用するか取得して保持
                        CommonData.GetInstance().ScreenData.EnablePersonalizedLayout = !po0502.ckbSetPriority.Checked;


                        // The layout flag stored just above is the inverse of the checkbox: when
                        // the box is checked, EnablePersonalizedLayout is false.
                        List<Person> personList = new List<Person>();
                        // リストからキーパーソン判断
                        for (int i = 0; i < po0502.personStatusControlViewPanel.GetItemCount(); ++i)
                        {
                            PersonStatusControlItem personStatusItem = po0502.personStatusControlViewPanel.GetPersonStatusItem(i);


                            // For each popup item, the first PersonSummary entry with the same
                            // clusterId gets the item's Class and is added to personList. Items
                            // with no matching cluster are skipped, so personList can be shorter
                            // than the panel.
                            for (int j = 0; j < CommonData.GetInstance().PersonSummary.PersonList.Count(); ++j)
                            {
                                if (CommonData.GetInstance().PersonSummary.PersonList[j].PersonCluster.clusterId == personStatusItem.PersonData.PersonCluster.clusterId)
                                {
                                    CommonData.GetInstance().PersonSummary.PersonList[j].Class = personStatusItem.PersonData.Class;
                                    personList.Add(CommonData.GetInstance().PersonSummary.PersonList[j]);
                                    break;
                                }
                            }
                        }

                        // キーパーソン再設定
                        ControllerContainer.Instance().PersonController.UpdateImageData(personList, CommonData.GetInstance().ImageDataList.List);

                        // Only images with IsTargetImage set are passed to the synchronous
                        // rebuild.
                        ThreadChangePersonCreateBookController.DoSyncProcess(
                            _previewSpoolPath,
                            ServiceData.GetInstance().CommonData.ImageDataList.List.Where(x => x.IsTargetImage).ToList<ImageData>(),
                            ServiceData.GetInstance().CommonData.PhotoBook,
                            ServiceData.GetInstance().CommonData.ScreenData.IsFaceDetectedImageOnly);

                        ClosePleaseWaitPopupControl(waitScreen, false);
                    }


                    // PrevScreenIDForPreviewer is set before the transition. This GotoScreen is
                    // called directly, not through BeginInvoke, while still inside the popup's
                    // using block.
                    ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer = "0401";
                    GotoScreen("0501");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.M_METHOD_LEAVE);
            }
        }

        /// <summary>
        /// ヘルプ画面へのリンクボタンが押下されたとき
        /// </summary>
        private void btHelp_Click(object sender, EventArgs e)
        {
            // HowtoのページをWebブラウザで開く。
            WebUtility.OpenURL(ServiceData.GetInstance().Config.UrlHowTo);
        }

        /// <summary>
        /// 画面ビュー切り替え
        /// </summary>
        private void pageViewCtrl_OnPageViewChanged(object sender, EventArgs e)
        {
            // The "Edit" action is logged under the same first-action guard whatever view was
            // selected; only PageViewItem.Edit then moves to screen "0701", the same target as the
            // cover item.
            MarketLogExtension mli = ServiceData.GetInstance().CommonData.MarketLog;
            OperationExtension oe = mli.GetOperation("601");
            if (oe.ActionList.Count == 0) // Only if it's the first one. 
            {
                mli.IncrementActionList("601", "ButtonPush", "Edit");
                oe.endTime = DateTime.Now;
                oe.endTimeSpecified = true;
            }

            PageViewItem item = pageViewCtrl.GetSelectedPageView();
            if (item == PageViewItem.Edit)
            {
                BeginInvoke((MethodInvoker)(() => GotoScreen("0701")));
            }
        }
        #endregion
    }
}
