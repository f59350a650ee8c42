/*
 * Implements the shared behaviour of the inner-page editing screens: page navigation with preview
 * output, routing of viewer clicks to screens "0801", "0807" and "0808", adding stamps and
 * comments behind a one-time charge popup and per-page limits, and undo. State passes between
 * screens through the CommonData singleton. StoreCurrentFrame writes a frame instance id before
 * GotoScreen, and RestoreCurrentFrame on the next screen reads it, selects that frame and resets
 * the id. PageSeeker.Instance holds the current page, which almost every method reads. Activate
 * installs the static UndoController._updateUndoBtn callback and Dispose clears it, so the undo
 * button follows the shared photo book's CanUndo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using Errorlevel = ServiceApp.Common.Exception.Errorlevel;

namespace YearAlbum.View
{
    /// <summary>
    /// Base for screens that edit one inner page. Subclasses are told apart by ScreenID, and
    /// several methods compare it with "0801", "0807" or "0808" so they never start a transition to
    /// the screen already shown.
    /// </summary>
    public class EditInnerPageScreenBase : EditPageScreenBase
    {
        private IContainer components;
        /// <summary>
        /// Balloon image that OnPaintBackground draws when dates are shown. It is loaded from file
        /// in the viewer-taking constructor and disposed in Dispose, so it stays null after the
        /// parameterless constructor.
        /// </summary>
        private System.Drawing.Image _dateNoticeImage;

        /// <summary>
        /// Creates the component container that Dispose releases and sets font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        /// <summary>
        /// Parameterless constructor that only sets up components; it loads no date image and
        /// touches no viewer.
        /// </summary>
        public EditInnerPageScreenBase()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the screen around the given viewer. It detaches the viewer's FrameMouseDown
        /// handler, shows both page labels with images from settings and loads the date balloon
        /// image. The start and end log entries bracket all of it, including a file load that
        /// fails.
        /// </summary>
        public EditInnerPageScreenBase(PhotoBookViewer photoBookViewer)
            : base(photoBookViewer)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                this.InitializeComponent();

                // 標準化前は 0801 がビュアーだったが
                // 標準化後は 0705 のビュアー機能 0801 編集機能のような構造になるので
                // 本クラスではビュアー機能を必要としないため、クリックイベントを外す
                this._photoBookViewer.FrameMouseDown -= _photoBookViewer_FrameMouseDown;

                // ページ左テキストを制御します
                this.txt_LeftPage.Visible = true;
                this.txt_LeftPage.ImageLocation = EditPageScreenBaseSetting.Default.txt_PageLeft_ImagePath;

                // ページ右テキストを制御します
                this.txt_RightPage.Visible = true;
                this.txt_RightPage.ImageLocation = EditPageScreenBaseSetting.Default.txt_PageRight_ImagePath;

                // 日付表示を制御します
                this._dateNoticeImage =
                    System.Drawing.Image.FromFile(
                        PageScreen0801Setting.Default.img_NoticeBaloon_ImagePath);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Forces page-number drawing on for the left page on every inner-page screen.
        /// </summary>
        protected override bool IsDrawLeftPageNum
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Forces page-number drawing on for the right page as well.
        /// </summary>
        protected override bool IsDrawRightPageNum
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gives the base a factory that creates ChangeLayout4InnerPageCommand, so layout changes
        /// from these screens use the inner-page variant. A new factory object is built on every
        /// read of the property.
        /// </summary>
        protected override Controller.Command.CreateChangeLayoutCommand CreateChangeLayoutCommand
        {
            get
            {
                return new Controller.Command.CreateChangeLayoutCommand(
                    YearAlbum.Controller.Command.ChangeLayout4InnerPageCommand.Create);
            }
        }

        /// <summary>
        /// Copies the stored show-date flag into the control panel before the base load runs, then
        /// attaches the preview click handler.
        /// </summary>
        protected override void EditPageScreenBase_Load(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                this._photoBookControlPanel.ShowDateChecked =
                    CommonData.GetInstance().ScreenData.IsShowDate;

                base.EditPageScreenBase_Load(sender, e);

                // Removing the handler before adding it keeps exactly one registration, even if
                // Load runs more than once against the same viewer.
                this._photoBookViewer.OnPreviewMouseClick -= _photoBookViewer_OnMouseClick;
                this._photoBookViewer.OnPreviewMouseClick += _photoBookViewer_OnMouseClick;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Moves to the next page. It writes the preview image of the current page, then either
        /// leaves for screen "0705" at the last inner page or, after an optional I043 confirmation,
        /// advances PageSeeker and runs the base handler.
        /// </summary>
        protected override void btnNextPage_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Reservation state on the shared image list is cleared first, so it is cleared
                // even when the preview output below fails.
                CommonData.GetInstance().ImageDataList.ClearReserveState();

                try
                {
                    // Any failure while writing the preview, whether it is already a
                    // ServiceAppException or not, is rethrown as a new ServiceAppException with
                    // ERROR_CODE_CREATE_PREIMAGE and the original as inner exception. When that
                    // happens the page does not change.
                    ControllerContainer.Instance().PhotoBookController
                        .OutputPreviewImageDiff(CommonData.GetInstance().PhotoBook, this._photoBookViewer.CurrentPage);
                }
                catch (ServiceAppException ex)
                {
                    throw new ServiceAppException(Errorlevel.Error,
                        ErrorCode.ERROR_CODE_CREATE_PREIMAGE, ex.Message, ex);
                }
                catch (System.Exception ex)
                {
                    throw new ServiceAppException(Errorlevel.Error,
                        ErrorCode.ERROR_CODE_CREATE_PREIMAGE, ex.Message, ex);
                }

                // At the last inner page no I043 check is made; unused original images are deleted
                // and control goes to screen "0705".
                if (Controller.PageSeeker.Instance.IsInnerLastPage())
                {
                    PhotoBookController.DeleteUnuseOriginalImage();
                    GotoScreen("0705");
                }
                else
                {
                    bool result = true;

                    // The check looks at the destination page. It is true when any image frame
                    // there has NoImage set. Example: a next page with two image frames, one of
                    // them NoImage, gives true and shows I043.
                    bool noimage = this.CheckNoImageInPage(
                        Controller.PageSeeker.Instance.NextPage);
                    if (noimage)
                    {
                        // 画像無しなら確認メッセージを表示し
                        // パーツ未使用のためページを削除するか
                        // 確認する
                        result = this.ConfirmI043IfNeed(false);
                    }

                    // result stays true when no check was needed or the user chose No in I043.
                    // Otherwise the screen stays on the current page and its undo stack is left
                    // intact.
                    if (result)
                    {
                        // The undo stack is cleared before leaving, so undo never reaches back
                        // into the page just left. PageSeeker is advanced before the base handler,
                        // so that handler runs with the new page already current.
                        UndoController.ClearUndoStack(Model.ServiceData.GetInstance().CommonData.PhotoBook, false);
                        PhotoBookController.DeleteUnuseOriginalImage();
                        Controller.PageSeeker.Instance.GotoNextPage();
                        base.btnNextPage_Click(sender, e);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Mirror of btnNextPage_Click for the previous page. It has the same preview output and
        /// error wrapping, goes to screen "0704" at the first inner page, and runs the I043 check
        /// against PreviousPage.
        /// </summary>
        protected override void btnBackPage_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                CommonData.GetInstance().ImageDataList.ClearReserveState();

                try
                {
                    ControllerContainer.Instance().PhotoBookController
                        .OutputPreviewImageDiff(CommonData.GetInstance().PhotoBook, this._photoBookViewer.CurrentPage);
                }
                catch (ServiceAppException ex)
                {
                    throw new ServiceAppException(Errorlevel.Error,
                        ErrorCode.ERROR_CODE_CREATE_PREIMAGE, ex.Message, ex);
                }
                catch (System.Exception ex)
                {
                    throw new ServiceAppException(Errorlevel.Error,
                        ErrorCode.ERROR_CODE_CREATE_PREIMAGE, ex.Message, ex);
                }
                // At the first inner page, unused originals are deleted and control goes to screen
                // "0704" without any I043 check.
                if (Controller.PageSeeker.Instance.IsInnerFirstPage())
                {
                    PhotoBookController.DeleteUnuseOriginalImage();
                    GotoScreen("0704");
                }
                else
                {
                    bool result = true;

                    bool noimage = this.CheckNoImageInPage(
                        Controller.PageSeeker.Instance.PreviousPage);
                    if (noimage)
                    {
                        // 画像無しなら確認メッセージを表示し
                        // パーツ未使用のためページを削除するか
                        // 確認する
                        result = this.ConfirmI043IfNeed(false);
                    }

                    if (result)
                    {
                        // Same order as the next-page path: undo stack cleared, unused originals
                        // deleted, PageSeeker moved back, then the base handler.
                        UndoController.ClearUndoStack(Model.ServiceData.GetInstance().CommonData.PhotoBook, false);
                        PhotoBookController.DeleteUnuseOriginalImage();
                        Controller.PageSeeker.Instance.GotoPreviousPage();
                        base.btnBackPage_Click(sender, e);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Button states are computed from PageSeeker's current page, not from the argument, before
        /// the base reacts to the page change.
        /// </summary>
        protected override internal void OnChangedCurrentPage(Page currentPage)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);
            try
            {
                this.UpdatePhotobookControlPanelEnable(Controller.PageSeeker.Instance.CurrenrtPage);

                base.OnChangedCurrentPage(currentPage);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }


        /// <summary>
        /// Handles preview clicks. sender is the clicked FrameWithDispalyRect, or null when the
        /// click hit no frame. The method returns true only when it started a screen transition.
        /// Comment frames lead to "0807", stamp frames to "0808", and viewer frames or pages
        /// without a usable image lead to "0801". Each route is skipped when its screen is already
        /// shown.
        /// </summary>
        private bool _photoBookViewer_OnMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Computed once up front because both the frame branch and the null branch need it. It
            // is false when every image frame on the page is broken or empty.
            bool hasValidImageInPage = this.HasValidImageInPage(Controller.PageSeeker.Instance.CurrenrtPage);

            // クリックされたフレームが null の時は編集用ファルムがビュファルム以外の場所をクリックした時。
            // 編集用フレームだけど有効な画像が無い時は、ビュアーフレームがクリックされた時
            if (sender != null)
            {
                // Unboxes the struct; a sender of any other type throws InvalidCastException here.
                FrameWithDispalyRect frame = (FrameWithDispalyRect)sender;

                //コメント編集の有効判定と表示制御==>
                if (frame.FrameData.Type == FrameType.EDITTEXT
                    &&
                    frame.FrameData.TextData.Type == TextType.COMMENT
                    &&
                    this.ScreenID != "0807")
                {
                    // An empty comment frame does not open "0807"; the click is reported as
                    // unhandled.
                    if (frame.FrameData.TextData == null
                        || string.IsNullOrEmpty(frame.FrameData.TextData.EditData.Text))
                    {
                        return false;
                    }

                    // indesignで編集した等の理由でページ外にはみ出している場合は
                    // 画面遷移を起こさずに戻る
                    if (!this.CheckStampContaintsPageRect())
                    {
                        return false;
                    }

                    // The comment screen opens only when the selected category's
                    // CommentButtonVisible is exactly 1; any other value leaves the click
                    // unhandled.
                    if (CommonData.GetInstance().SelectedConfigCategory.CommentButtonVisible == 1)
                    {
                        this.StoreCurrentFrame(frame.FrameData);
                        this.GotoScreen("0807");
                    }
                    else
                    {
                        return false;
                    }
                    return true;
                }

                //スタンプ編集の有効判定と表示制御==>
                if (frame.FrameData.Type == FrameType.STAMP
                    &&
                    this.ScreenID != "0808")
                {
                    // A stamp frame with no stamp set is treated as empty and ignored.
                    if (frame.FrameData.StampData == null)
                    {
                        return false;
                    }

                    // indesignで編集した等の理由でページ外にはみ出している場合は
                    // 画面遷移を起こさずに戻る
                    if (!this.CheckCommentContaintsPageRect())
                    {
                        return false;
                    }

                    // As with comments, the category's StampButtonVisible must be exactly 1 for
                    // the stamp screen to open.
                    if (CommonData.GetInstance().SelectedConfigCategory.StampButtonVisible == 1)
                    {
                        this.StoreCurrentFrame(frame.FrameData);
                        this.GotoScreen("0808");
                    }
                    else
                    {
                        return false;
                    }
                    return true;
                }

                // コメントでもスタンプでもない
                // かつ
                // 有効な画像が無い場合か
                // クリックされたフレームがビュアーの時
                if ((frame.FrameData.Type == FrameType.VIEWER
                    || (hasValidImageInPage == false))
                    &&
                    this.ScreenID != "0801")
                {
                    // Example: a click on a comment frame while on "0807" fails both branches
                    // above. If the page has no usable image, it ends up here and goes to "0801".
                    return this.GotoPageSreen0801(hasValidImageInPage, frame);
                }
            }
            else
            {
                if (hasValidImageInPage == false
                    &&
                    this.ScreenID != "0801")
                {
                    // A click outside every frame leaves for "0801" only when the page has no
                    // usable image.
                    return this.GotoPageSreen0801(hasValidImageInPage, null);
                }
            }
            // Reached when no branch applied, for example a viewer click while already on "0801".
            return false;
        }


        /// <summary>
        /// Common exit to screen "0801" for the click handler. Both page-overflow checks run first,
        /// and either one can cancel the move after showing its popup. The clicked frame is stored
        /// only when the page has a usable image and a frame was passed; otherwise no frame id is
        /// written for the next screen.
        /// </summary>
        private bool GotoPageSreen0801(bool hasValidImageInPage, FrameWithDispalyRect? item)
        {
            // indesignで編集した等の理由でページ外にはみ出している場合は
            // 画面遷移を起こさずに戻る
            if (!this.CheckStampContaintsPageRect())
            {
                return false;
            }

            // indesignで編集した等の理由でページ外にはみ出している場合は
            // 画面遷移を起こさずに戻る
            if (!this.CheckCommentContaintsPageRect())
            {
                return false;
            }

            if (hasValidImageInPage == true && item != null)
            {
                this.StoreCurrentFrame(item.Value.FrameData);
            }
            this.GotoScreen("0801");
            return true;
        }

        /// <summary>
        /// Saves the show-date toggle into the shared ScreenData, which Load reads back and
        /// OnPaintBackground checks, then refreshes the viewer.
        /// </summary>
        protected override void photoBookControlPanel_OnShowDateClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                CommonData.GetInstance().ScreenData.IsShowDate =
                    this._photoBookControlPanel.ShowDateChecked;

                this._photoBookViewer.Refresh();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// photoBookControlPanelコントロール、 Enabledになってる場合を対応
        /// スタンプ追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnAddStampClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // AddStamp fills newFrame only when it returns true. In that case the new frame's
                // id is stored so RestoreCurrentFrame can select it after the move to "0808".
                Frame newFrame = null;
                bool result = this.AddStamp(ref newFrame);
                if (result)
                {
                    this.StoreCurrentFrame(newFrame);
                    this.GotoScreen("0808");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// photoBookControlPanelコントロール、 Enabledになってる場合を対応
        /// コメントの追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnAddCommentClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Same contract as the stamp button: the new comment frame is stored only on
                // success, then the screen moves to "0807".
                Frame newFrame = null;
                bool result = this.AddComment(ref newFrame);

                if (result)
                {
                    this.StoreCurrentFrame(newFrame);
                    this.GotoScreen("0807");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// photoBookControlPanelコントロール、 Enabledになってる場合を対応
        /// UNDO、 Enabledになってる場合を対応
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnUndoClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Undoes the last step recorded for the current page only. A null result means
                // there was nothing to undo, and the handler ends with no change.
                UndoInformation undoInfo = UndoController.Undo(
                    Model.ServiceData.GetInstance().CommonData.PhotoBook, Controller.PageSeeker.Instance.CurrenrtPage,
                    UndoType.CurrentOnly, false);

                if (undoInfo == null)
                {
                    return;
                }
                else
                {
                    // The frame id from the undo record is stored so RestoreCurrentFrame can
                    // select that frame once the page or screen is rebuilt.
                    Model.ServiceData.GetInstance().CommonData.ImageDataList.ClearReserveState();
                    Model.ServiceData.GetInstance().CommonData.ScreenData.CurrentFrameInstanceId =
                        undoInfo.FrameInstanceId4Undo;

                    if (this.ScreenID != undoInfo.ScreenID4Undo)
                    {
                        // UndoInformation.ScreenID4Undo を
                        // paintEventArgs.GotoScreen で渡して
                        // ここにある GotoScreen(screenId) を消したいのだが
                        // 渡したあとに画面遷移するのでダメ
                        // PageController が paintEventArgs のイベントを受ける時も
                        // 基底のScreenBaseのGotoScreenを呼ぶのでダメ
                        Model.ServiceData.GetInstance().CommonData.ScreenData.ShowWaitCircleWhilePageLoading = true;
                        // ShowWaitCircleWhilePageLoading is true only while GotoScreen runs; it is
                        // set back to false as soon as the call returns.
                        this.GotoScreen(undoInfo.ScreenID4Undo);
                        Model.ServiceData.GetInstance().CommonData.ScreenData.ShowWaitCircleWhilePageLoading = false;
                    }
                    else
                    {
                        // On the same screen, the undone page is reloaded in place inside a
                        // topmost wait circle. PageScreen0801 takes a path that reloads the page
                        // without updating its candidate thumbnail line.
                        Action goAction = () =>
                        {
                            if (this is PageScreen0801)
                            {
                                (this as PageScreen0801).OnChangedCurrentPageWithoutUpdateCandidateThumbnailLineView(undoInfo.Page4Undo);
                            }
                            else
                            {
                                this.OnChangedCurrentPage(undoInfo.Page4Undo);
                            }
                        };

                        // Runs goAction under a wait circle owned by the parent form.
                        WaitCircle waitCircle = new WaitCircle(goAction) { WaitCircleFormTopMost = true };
                        waitCircle.ExecuteWithoutWaitOne(this.ParentForm);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }


        /// <summary>
        /// Disposes the date image and the components only when called with disposing true. The
        /// static undo callback is cleared on both paths, so UndoController keeps no delegate into
        /// this screen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this._dateNoticeImage != null))
            {
                this._dateNoticeImage.Dispose();
                this._dateNoticeImage = null;
            }
            UndoController._updateUndoBtn = null;

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// スタンプを追加します。
        /// </summary>
        /// <returns>スタンプ追加が成功した場合は true, それ以外は false</returns>
        internal protected bool AddStamp(ref Frame newFrame)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Adds one stamp to the current page. The order is a one-time charge popup, then
                // the per-page count limit, then selection popup "0818". Only after all three pass
                // is the stamp created and returned through newFrame.
                ConfigCategory category = Model.ServiceData.GetInstance().CommonData.SelectedConfigCategory;


                // スタンプの課金ポップアップ表示
                DialogResult result;

                // ユーザー特典使用回数を判断
                if (CommonData.GetInstance().ScreenData.AddStampBtnClickCount == 0)
                {
                    // The click counter is raised before the charge popup, so the popup appears at
                    // most once while AddStampBtnClickCount stays nonzero.
                    var commonData = CommonData.GetInstance();
                    commonData.ScreenData.AddStampBtnClickCount += 1;
                    // ユーザー特典は１回  OR 課金設定ボタンがゼロ以上なら課金ポップアップを表示する
                    // 今回のはユーザー特典に該当する
                    if (category.StampCharge > 0)
                    {
                        // スタンプ課金ポップアップを表示
                        result = this.ShowPopupI036(category.StampCharge);
                        // Ｉ０３６Ｏｋボタンを押した場合は先へ進む
                        if (result == DialogResult.Cancel)
                        {
                            // Cancel on I036 stops here, but the counter has already been raised,
                            // so the next click skips the charge popup and goes straight to the
                            // limit check.
                            return false;
                        }
                    }
                }

                // 入力済みスタンプ数を計算します。
                int enteredStampCount = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage.FrameList.Count(
                    frame => (((frame.Type == FrameType.STAMP) && (frame.StampData != null)) && !frame.IsDefaultStampFrame));

                // Default stamp frames and empty stamp frames do not count toward the limit.
                // Example: with StampMaxCount 3, three user stamps bring up I026 and false, while
                // two continue. A limit of 0 refuses every stamp.
                if (enteredStampCount >= category.StampMaxCount)
                {
                    this.ShowPopupI026();
                    return false;
                }

                // スタンプ選択用ポップアップ(0818)を表示します
                StampData addstamp = new StampData();
                // False when the popup is not closed with OK or returns no stamp data; addstamp
                // then keeps its new empty instance.
                bool selected = this.ShowPopup0818(ref addstamp);
                if (!selected)
                {
                    // スタンプ追加のキャンセル or どのスタンプも設定されていない

                    int enteredFrameCount = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage
                        .FrameList.Count(
                            frame => ((frame.Type == FrameType.STAMP) && (frame.StampData != null)));

                    // このページに入力済みスタンプが無いかつ
                    // 操作対象のパーツは無いので変更加工画面へ移る
                    if (enteredFrameCount == 0)
                    {
                        // This count includes default stamp frames, unlike the limit check above.
                        // With no filled stamp frame at all, the user is sent to "0801" unless
                        // already there.
                        if (this.ScreenID != "0801")
                        {
                            this.GotoScreen("0801");
                        }
                    }
                    else if (this.ScreenID != "0808")
                    {
                        // このページに入力済みスタンプがあるが画面遷移前がスタンプ編集画面で無い場合は編集画面に移る
                        this.StoreCurrentFrame(
                            this.GetOldestStampFrame(YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage));

                        // GetOldestStampFrame uses the same filter as enteredFrameCount, so its
                        // list is nonempty here and the stamp with the lowest Id is stored before
                        // moving to "0808".
                        this.GotoScreen("0808");
                    }

                    // A cancel returns false even when a transition was started, so the caller
                    // neither stores a frame nor navigates a second time.
                    return false;
                }

                // The stamp is added only after every check passes, so a refused or cancelled
                // request never pushes an undo step.
                newFrame = this.AddStampInternal(addstamp);

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// スタンプを追加を実行します。
        /// </summary>
        /// <param name="stampData">スタンプ情報</param>
        private Frame AddStampInternal(StampData stampData)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // UNDOスタックにPUSH
                //Undoの対象がスタンプかどうかはControllerで判定を行うので
                //対象かどうかの判定は行わずにJudgeUndoTypeStampAndPushメソッドを呼ぶ
                this.PushUndoStackInPageScreen(true);

                // スタンプ追加処理
                StampController stampCon = ControllerContainer.Instance().StampController;

                // テンプレートインスタンスを取得します
                Template template = Model.ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate;

                // The undo snapshot above is taken before the stamp is added, so undo returns the
                // page to its state without the stamp. StampController adds it to the current page
                // using the selected template.
                Frame addedFrame =
                    stampCon.AddStamp(
                        Controller.PageSeeker.Instance.CurrenrtPage, stampData, template);

                return addedFrame;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// スタンプ数上限数の約をポップアップで表示します（メッセージ:I026）。
        /// </summary>
        private DialogResult ShowPopupI026()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Shows the shared I001 popup with Info026 and a single OK button. The popup is
                // disposed when the dialog closes, and its result is returned.
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
                    popupScreen.Information = PopupI001.InformationType.Info026;
                    popupScreen.Button = PopupI001.ButtonType.Ok;

                    // ポップアップ（メッセージ：I026）を表示します
                    return popup.ShowDialog(this.ParentForm);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Shows stamp selection popup "0818". The chosen StampData is copied into addstamp only
        /// when the dialog ends with OK and a stamp was chosen. Errors are logged;
        /// ServiceAppException is rethrown as is, and any other exception is wrapped with
        /// ERROR_CODE_SYSTEM_ERROR.
        /// </summary>
        private bool ShowPopup0818(ref StampData addstamp)
        {
            try
            {
                using (Popup popup = new Popup("0818"))
                {
                    Popup0818 p0818 = popup.CurrentScreen as Popup0818;
                    if (popup.ShowDialog(this.ParentForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    if (p0818.AddStampData == null)
                    {
                        return false;
                    }

                    addstamp = p0818.AddStampData;
                    return true;
                }
            }
            catch (ServiceAppException err)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, err.ToString());
                throw;
            }
            catch (System.Exception err)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, err.ToString());
                throw new ServiceAppException(
                    Errorlevel.Error, ErrorCode.ERROR_CODE_SYSTEM_ERROR, err.Message, err);
            }
        }

        // ページからはみ出た編集対象が無い場合は true、
        // それ以外は false を返します。
        protected bool CheckCommentContaintsPageRect()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                Frame invalidFrame;
                ControllerContainer container = ControllerContainer.Instance();
                // TextController reports whether every comment lies inside the page and, if not,
                // returns one offending frame through invalidFrame.
                bool validPage = container.TextController.IsContainsAllComment(
                    YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage, out invalidFrame);

                // ページからはみ出たコメントがある場合
                if (!validPage)
                {
                    // ページからはみ出ているというポップアップ表示
                    using (Popup popup = new Popup("I001"))
                    {
                        PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
                        popupScreen.Information = PopupI001.InformationType.Info023;
                        popupScreen.Button = PopupI001.ButtonType.Ok;

                        // ポップアップ（メッセージ：info023）を表示します
                        popup.ShowDialog(this.ParentForm);
                    }

                    // はみ出たフレームを選択状態にします
                    this._photoBookViewer.CurrentSelectedFrame = invalidFrame;
                    // On "0807", the size control is pointed at the offending frame's text, the
                    // page, the frame and the screen id, with undo enabled, so it matches the
                    // frame just selected in the viewer.
                    if (this.ScreenID == "0807")
                    {
                        (this as PageScreen0807).TextEditControlPanel.SizeNumericUpDown.FontTextData = invalidFrame.TextData;
                        (this as PageScreen0807).TextEditControlPanel.SizeNumericUpDown.CurrentPage = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage;
                        (this as PageScreen0807).TextEditControlPanel.SizeNumericUpDown.CurrentFrame = invalidFrame;
                        (this as PageScreen0807).TextEditControlPanel.SizeNumericUpDown.CurrentScreenID = this.ScreenID;
                        (this as PageScreen0807).TextEditControlPanel.SizeNumericUpDown.IsUndoEnable = true;
                    }
                    // The page is redrawn to show the new selection. Returning false tells callers
                    // to cancel their transition.
                    this._photoBookViewer.RefreshPage();
                }
                return validPage;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        #region コメント追加する

        /// <summary>
        /// コメントを追加します。
        /// </summary>
        /// <returns>コメント追加が成功した場合は true, それ以外は false</returns>
        internal protected bool AddComment(ref Frame newFrame)
        {
            // Overload without a keyboard choice; it always uses popup "1521".
            return this.AddComment(ref newFrame, false);
        }

        /// <summary>
        /// Adds one comment to the current page in the same sequence as AddStamp: one-time charge
        /// popup, comment count limit, text entry, then creation. hasKeyBoard selects popup "1520"
        /// when true and "1521" otherwise. The maximum text length comes from the template's
        /// comment frame.
        /// </summary>
        internal protected bool AddComment(ref Frame newFrame, bool hasKeyBoard)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                ConfigCategory category = Model.ServiceData.GetInstance().CommonData.SelectedConfigCategory;

                // コメントの課金ポップアップ表示
                DialogResult result;

                // 「変更加工」より前の画面で「変更加工」ボタンを
                // 一回目押したか
                if (CommonData.GetInstance().ScreenData.AddCommentBtnClickCount == 0)
                {
                    // AddCommentBtnClickCount is raised before the charge popup, so a cancelled
                    // I036 still counts and later clicks skip the popup.
                    var commonData = CommonData.GetInstance();
                    commonData.ScreenData.AddCommentBtnClickCount += 1;

                    // ユーザー特典は１回  OR 課金設定ボタンがゼロ以上なら課金ポップアップを表示する
                    // 今回のはユーザー特典に該当する
                    if (category.CommentCharge > 0)
                    {
                        // Ｉ０３６ポップアップを表示
                        result = this.ShowPopupI036(category.CommentCharge);
                        // Ｉ０３６Ｏｋボタンを押した場合は先へ進む
                        if (result == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                }
                // 入力済みコメント数を計算します。
                int enteredTextCount =
                    ControllerContainer.Instance().PhotoBookController
                    .CountEnteredText(
                        YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage, TextType.COMMENT);

                // Example: CommentMaxCount 2 with two entered comments shows I022 and returns
                // false before any text popup opens.
                if (enteredTextCount >= category.CommentMaxCount)
                {
                    this.ShowPopupI022();
                    return false;
                }

                string inputText = null;
                bool result1 = false;
                if (hasKeyBoard)
                {
                    // GetCommentMaxLength runs before the popup opens, so a template without a
                    // comment frame fails with ServiceAppException instead of showing the input.
                    result1 = this.ShowPopup1520(string.Empty, this.GetCommentMaxLength(), ref inputText);
                }
                else
                {
                    result1 = this.ShowPopup1521(string.Empty, this.GetCommentMaxLength(), ref inputText);
                }
                // The popup helpers have already turned whitespace-only input into an empty
                // string, so it is handled here the same as a cancel.
                if (!result1 ||
                    string.IsNullOrEmpty(inputText))
                {
                    // コメント追加のキャンセル or なにも入力されていない

                    // このページに入力済みテキストが無いかつ
                    // 操作対象のパーツは無いので変更加工画面へ移る
                    if (enteredTextCount == 0)
                    {
                        // With no entered comment, the user is sent to "0801" unless already
                        // there.
                        if (this.ScreenID != "0801")
                        {
                            this.GotoScreen("0801");
                        }
                    }
                    else if (this.ScreenID != "0807")
                    {
                        // このページに入力済みテキストがあるが画面遷移前がテキスト編集画面で無い場合は編集画面に移る
                        this.StoreCurrentFrame(
                            this.GetOldestCommentFrame(YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage));

                        // The comment frame with the lowest Id is stored before the move to
                        // "0807".
                        this.GotoScreen("0807");
                    }

                    return false;
                }

                newFrame = this.AddCommentInternal(inputText);

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Returns MaxCount from the current page's single comment frame in the selected template.
        /// SingleOrDefault yields null when there is none, which becomes ServiceAppException with
        /// ERROR_CODE_FILE_CONTENTS. It throws InvalidOperationException when more than one frame
        /// matches.
        /// </summary>
        private int GetCommentMaxLength()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                Template template = Model.ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate;

                // ※フレーム情報、フレーム文字情報(編集用)から「フレームID」が一致するレコードを取得する。
                Frame commentFrame =
                    ControllerContainer.Instance().TemplateController
                    .FindTextFrames(template, YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage, TextType.COMMENT)
                    .SingleOrDefault();

                if (commentFrame == null)
                {
                    string msg = "template comment frame not found.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Error, ErrorCode.ERROR_CODE_FILE_CONTENTS, msg);
                }

                return commentFrame.TextData.MaxCount;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }



        /// <summary>
        /// Keyboard text popup "1520". It is initialised and given the starting text and length
        /// limit, and on OK its OutPutString is returned. Any other dialog result returns false and
        /// leaves outputText as it was passed.
        /// </summary>
        private bool ShowPopup1520(string inputText, int maxCount, ref string outputText)
        {
            try
            {
                using (Popup popup = new Popup("1520"))
                {
                    Popup1520 p1520 = popup.CurrentScreen as Popup1520;
                    p1520.Initalize();
                    p1520.InPutString = inputText;
                    p1520.MaxInputTextLength = maxCount;

                    if (popup.ShowDialog(this.ParentForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    outputText = p1520.OutPutString;

                    // Example: "   " becomes "", so callers see no input, while "  a " is returned
                    // as is, untrimmed.
                    if (!string.IsNullOrEmpty(outputText)
                        && outputText.Trim().Length == 0)
                    {
                        outputText = string.Empty;
                    }

                    return true;
                }
            }
            catch (ServiceAppException err)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, err.ToString());
                throw;
            }
            catch (System.Exception err)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, err.ToString());
                throw new ServiceAppException(
                    Errorlevel.Error, ErrorCode.ERROR_CODE_SYSTEM_ERROR, err.Message, err);
            }
        }

        /// <summary>
        /// Same contract as ShowPopup1520, but for popup "1521" in comment mode; the result is read
        /// back from InPutString.
        /// </summary>
        private bool ShowPopup1521(string inputText, int maxCount, ref string outputText)
        {
            try
            {
                using (Popup popup = new Popup("1521"))
                {
                    Popup1521 p1521 = popup.CurrentScreen as Popup1521;
                    p1521.InPutString = inputText;
                    p1521.MaxInputTextLength = maxCount;
                    p1521.Input = Popup1521.InputMode.Comment;

                    if (popup.ShowDialog(this.ParentForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    outputText = p1521.InPutString;

                    if (!string.IsNullOrEmpty(outputText)
                        && outputText.Trim().Length == 0)
                    {
                        outputText = string.Empty;
                    }

                    return true;
                }
            }
            catch (ServiceAppException err)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, err.ToString());
                throw;
            }
            catch (System.Exception err)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, err.ToString());
                throw new ServiceAppException(
                    Errorlevel.Error, ErrorCode.ERROR_CODE_SYSTEM_ERROR, err.Message, err);
            }
        }

        /// <summary>
        /// Shows the I001 popup with Info036, OK and Cancel buttons and the given charge as the
        /// price. AddStamp also calls it, passing the stamp charge.
        /// </summary>
        private DialogResult ShowPopupI036(decimal commentCharge)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 p1521 = popup.CurrentScreen as PopupI001;
                    p1521.Information = PopupI001.InformationType.Info036;
                    p1521.Button = PopupI001.ButtonType.OkCancel;
                    p1521.Info036Price = commentCharge;

                    // ポップアップ（メッセージ：info036）を表示します
                    return popup.ShowDialog(this.ParentForm);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// I001 popup with Info022 and one OK button, shown when the comment limit is reached.
        /// </summary>
        private DialogResult ShowPopupI022()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
                    popupScreen.Information = PopupI001.InformationType.Info022;
                    popupScreen.Button = PopupI001.ButtonType.Ok;

                    // ポップアップ（メッセージ：I022）を表示します
                    return popup.ShowDialog(this.ParentForm);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// コメントを追加する。
        /// </summary>
        /// <param name="outputText">コメント入力データ</param>
        private Frame AddCommentInternal(string outputText)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // undoスタックのPUSH
                // コメント追加前の状態をpush
                this.PushUndoStackInPageScreen(true);

                // テンプレートを取得します
                Template template = Model.ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate;

                PhotoBook book = Model.ServiceData.GetInstance().CommonData.PhotoBook;

                // TextController creates the comment frame on the current page from the book and
                // the selected template. The undo push above comes first, so undo removes the new
                // comment.
                Frame ret = ControllerContainer.Instance().TextController
                    .AddText(book, TextType.COMMENT, YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage, outputText, template);

                // The new frame is sized against a Graphics created from this control's window
                // handle, which is disposed right after. The screen therefore needs a handle at
                // this point.
                using (Graphics graphics = Graphics.FromHwnd(this.Handle))
                {
                    ControllerContainer.Instance().TextController.UpdateFrameSize(ret, graphics);
                }

                return ret;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        #endregion


        // ページからはみ出た編集対象が無い場合は true、
        // それ以外は false を返します。
        protected bool CheckStampContaintsPageRect()
        {
            Frame invalidFrame;
            ControllerContainer container = ControllerContainer.Instance();
            // Same pattern as the comment check, but with Info027 and no text size control
            // handling. Unlike most methods here, it writes no log entries.
            bool validPage = container.StampController.IsContainsAllStamp(
                YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage, out invalidFrame);

            // ページからはみ出たスタンプがある場合
            if (!validPage)
            {
                // ページからはみ出ているというポップアップ表示
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
                    popupScreen.Information = PopupI001.InformationType.Info027;
                    popupScreen.Button = PopupI001.ButtonType.Ok;

                    // ポップアップ（メッセージ：info027）を表示します
                    popup.ShowDialog(this.ParentForm);
                }

                // はみ出たフレームを選択状態にします
                this._photoBookViewer.CurrentSelectedFrame = invalidFrame;
                this._photoBookViewer.RefreshPage();
            }
            return validPage;
        }


        /// <summary>
        /// ０８５０へ遷移するかどうか確認する用のポップアップ
        /// </summary>
        /// <param name="changedPage"></param>
        /// <param name="changedFrame"></param>
        internal protected DialogResult ShowPupup0850(Page currentPage, Frame currentFrame, ref Page changedPage, ref Frame changedFrame)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Shows popup "0850" with the given page and frame. The page and frame the popup
                // holds when it closes are returned through the ref arguments, whatever the dialog
                // result.
                using (Popup popup = new Popup("0850"))
                {
                    Popup0850 popupScreen = popup.CurrentScreen as Popup0850;

                    popupScreen.CurrentPage = currentPage;
                    popupScreen.CurrentFrame = currentFrame;
                    // While the dialog is open, a cancel inside the popup runs
                    // Popup_CancelledPopup, which resets PageSeeker and the viewer to the page the
                    // popup reports.
                    popupScreen.CancelledPopup += new CancelPopupHandler(this.Popup_CancelledPopup);

                    System.Windows.Forms.DialogResult res =
                        popup.ShowDialog(this.ParentForm);

                    changedPage = popupScreen.CurrentPage;
                    changedFrame = popupScreen.CurrentFrame;

                    //ポップアップキャンセルハンドッラ登録解除
                    popupScreen.CancelledPopup -= new CancelPopupHandler(this.Popup_CancelledPopup);
                    // Removing with a fresh delegate works because delegates with the same target
                    // and method compare equal.
                    return res;
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception err)
            {
                throw new ServiceAppException(
                    Errorlevel.Error, ErrorCode.ERROR_CODE_SYSTEM_ERROR, err.Message, err);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }
        /// <summary>
        /// Opens popup "0850" on the first viewer frame of currentPage and stores the returned
        /// frame on OK. It then always goes to screen "0801" and returns true. When called from
        /// "0801" itself it throws ServiceAppException before any popup.
        /// </summary>
        protected bool DoAutoAdjustColorClickWithout0801(Page currentPage)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                if (this.ScreenID == "0801")
                {
                    throw new ServiceAppException(
                        Errorlevel.Error, ErrorCode.ERROR_CODE_VALIDATION_ERROE,
                        string.Format("Invalid operation. ScreenID({0}) shuld be 0801.", this.ScreenID));
                }

                Page changedPage = null;
                Frame changedFrame = null;
                // FirstOrDefault passes null as the frame when the page has no viewer frame.
                DialogResult res = this.ShowPupup0850(
                    currentPage, currentPage.FrameList.FirstOrDefault(
                        f => f.Type == FrameType.VIEWER), ref changedPage, ref changedFrame);
                if (res == DialogResult.OK)
                {
                    this.StoreCurrentFrame(changedFrame);
                }
                // The move to "0801" happens on Cancel too; only storing the frame depends on OK.
                this.GotoScreen("0801");

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception err)
            {
                throw new ServiceAppException(
                    Errorlevel.Error, ErrorCode.ERROR_CODE_SYSTEM_ERROR, err.Message, err);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 画像無しの場合
        /// 確認の為Ｉ０４３を表示する
        /// </summary>
        /// <returns>「いいえ」ボタンを押した場合 TRUE , それ以外は FALSE </returns>
        private bool ConfirmI043IfNeed(bool hasImage)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // With hasImage true, no popup is shown and true is returned. Both call sites pass
                // false, so the popup always appears.
                bool actionResult = true;
                if (hasImage)
                {
                    return actionResult;
                }

                //ポップアップ（メッセージ：I043）を表示します
                Popup popup = new Popup("I001");
                DialogResult result;
                try
                {

                    (popup.CurrentScreen as PopupI001).Information = PopupI001.InformationType.Info043;
                    (popup.CurrentScreen as PopupI001).Button = PopupI001.ButtonType.YesNo;

                    // Yes/No popup I043. No gives true, which lets the caller change page; Yes or
                    // any other result gives false and keeps the current page.
                    result = popup.ShowDialog(this.ParentForm);

                    if (result == DialogResult.No)
                    {
                        actionResult = true;
                    }
                    else
                    {
                        actionResult = false;
                    }
                }
                finally
                {
                    // The popup is disposed in finally, so it is released even when ShowDialog
                    // throws.
                    if (popup != null)
                    {
                        popup.Dispose();
                    }
                }

                return actionResult;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// フォトブックコントロールパネルの状態を初期状態にします。
        /// </summary>
        protected override internal void InitializePhotobookControlPanelVisible()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Everything is shown first, then the comment, stamp and auto-colour buttons are
                // each hidden unless their setting is exactly 1.
                this.SetPhotobookControlPanelVisible(true);

                if (CommonData.GetInstance().SelectedConfigCategory.CommentButtonVisible != 1)
                {
                    this._photoBookControlPanel.Visible_AddCommentButton = false;
                }

                if (CommonData.GetInstance().SelectedConfigCategory.StampButtonVisible != 1)
                {
                    this._photoBookControlPanel.Visible_AddStampButton = false;
                }

                // 設定により自動色補正ボタンを非表示にします
                if (Model.ServiceData.GetInstance().Config.CMYDButtonVisible != 1)
                {
                    this._photoBookControlPanel.Visible_AutoAdjustColorButton = false;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        protected override void StoreCurrentFrame(Frame frame)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // Writes the id to the shared ScreenData, where it survives the screen change
                // until RestoreCurrentFrame consumes it. frame must not be null.
                CommonData.GetInstance().ScreenData.CurrentFrameInstanceId = frame.FrameInstanceId;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Selects in the viewer the frame whose id StoreCurrentFrame saved, as long as that frame
        /// is on the current page and its type suits this screen. That means a viewer frame for
        /// "0801", a comment text frame for "0807", a stamp frame for "0808", and any type on other
        /// screens. Returns whether a frame was selected.
        /// </summary>
        protected override bool RestoreCurrentFrame()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                ScreenData screenData = CommonData.GetInstance().ScreenData;

                try
                {
                    Frame frame =
                        YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage.FrameList.Find(
                            f => (f.FrameInstanceId == screenData.CurrentFrameInstanceId));
                    if (frame == null)
                    {
                        return false;
                    }

                    if (this.ScreenID == "0801")
                    {
                        if (frame.Type != FrameType.VIEWER)
                        {
                            return false;
                        }
                    }
                    else if (this.ScreenID == "0807")
                    {
                        if ((frame.Type != FrameType.EDITTEXT)
                            || (frame.TextData.Type != TextType.COMMENT))
                        {
                            return false;
                        }
                    }
                    else if (this.ScreenID == "0808")
                    {
                        if ((frame.Type != FrameType.STAMP))
                        {
                            return false;
                        }
                    }

                    this._photoBookViewer.CurrentSelectedFrame = frame;
                    return true;
                }
                finally
                {
                    // The stored id is reset on every exit, success or failure, so a stored frame
                    // is restored at most once.
                    screenData.CurrentFrameInstanceId = uint.MaxValue; // PageSeekerだと0始まりだから-1は正しくない
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Returns the comment frame with non-empty text that has the lowest Id on page.
        /// </summary>
        private Frame GetOldestCommentFrame(Page page)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // テキスト編集枠を検査します
                var candidates = page.FrameList.FindAll(f =>
                    (f.Type == FrameType.EDITTEXT));
                // テキスト種別がコメントで、文字データが存在する
                candidates = candidates.FindAll(f =>
                    ((f.TextData.Type == TextType.COMMENT)
                    && ((f.TextData != null) && !string.IsNullOrEmpty(f.TextData.EditData.Text))));

                // Example: Ids 7, 3 and 5 sort to 3, 5, 7, and First returns Id 3. First throws
                // InvalidOperationException when no frame passed the filters.
                candidates.Sort((a, b) => a.Id - b.Id); // Id の若い順で返してほしい。Firstで拾うから。
                return candidates.First();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        private Frame GetOldestStampFrame(Page page)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // スタンプ枠を検査します
                var candidates = page.FrameList.FindAll(f =>
                    (f.Type == FrameType.STAMP)
                    && f.StampData != null);

                // Same ascending sort. The AddStamp caller gets here only when at least one stamp
                // frame with StampData exists, so the list is not empty.
                candidates.Sort((a, b) => a.Id - b.Id); // Id の若い順で返してほしい。Firstで拾うから。
                return candidates.First();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Enables layout, and auto-colour on inner pages, when the page has a usable image,
        /// disables them otherwise, then refreshes the undo button from the shared photo book.
        /// </summary>
        protected void UpdatePhotobookControlPanelEnable(Page currentpage)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                if (this.HasValidImageInPage(currentpage))
                {
                    this.SetPhotobookControlPanelEnable(true, currentpage.Type);
                }
                else
                {
                    this.SetPhotobookControlPanelEnable(false, currentpage.Type);
                }
                this.UpdateUndoBtnEnabled();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        private void SetPhotobookControlPanelEnable(bool enabled, PageType pageType)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // 内面ページの場合のみ自動色補正ボタンを制御します
                if (pageType == PageType.INNERPAGE)
                {
                    this._photoBookControlPanel.Enabled_AutoAdjustColorButton = enabled;
                }
                this._photoBookControlPanel.Enabled_ChangeLayoutButton = enabled;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// True when at least one image frame on page is neither broken nor empty. Example: three
        /// image frames, one BrokenImage and one NoImage, leave one frame and give true. If the
        /// third were NoImage too, the result would be false.
        /// </summary>
        protected bool HasValidImageInPage(Page page)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                List<Frame> imageFrame = PhotoBookController.GetImageFrameListInPage(page);
                if (imageFrame.Count == 0)
                {
                    return false;
                }

                imageFrame.RemoveAll(f => f.ImageData.BrokenImage);
                imageFrame.RemoveAll(f => f.ImageData.NoImage);

                if (imageFrame.Count == 0)
                {
                    return false;
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// True as soon as any image frame on page has NoImage set. Broken images are not checked,
        /// and a page with no image frames gives false.
        /// </summary>
        protected bool CheckNoImageInPage(Page page)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                bool result = false;
                List<Frame> imageFrame = PhotoBookController.GetImageFrameListInPage(page);
                if (imageFrame.Count != 0)
                {
                    foreach (Frame frame in imageFrame)
                    {
                        if (frame.ImageData.NoImage)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues itself with BeginInvoke and
        /// returns at once, so the button updates later on the UI thread. On the UI thread it
        /// copies PhotoBook.CanUndo into the undo button's enabled state.
        /// </summary>
        public void UpdateUndoBtnEnabled()
        {
            MethodInvoker mi = null;

            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = () => { this.UpdateUndoBtnEnabled(); };
                }
                this.BeginInvoke(mi);
                return;
            }
            this._photoBookControlPanel.Enabled_UndoButton =
                Model.ServiceData.GetInstance().CommonData.PhotoBook.CanUndo;
        }

        /// <summary>
        /// Called when popup "0850" is cancelled. It makes page current in PageSeeker and in the
        /// viewer, then reselects the frame with the same instance id on that page. Single throws
        /// unless exactly one frame there has that id.
        /// </summary>
        protected void Popup_CancelledPopup(Page page)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                YearAlbum.Controller.PageSeeker.Instance.SetCurrentPage(page);

                this._photoBookViewer.CurrentPage = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage;

                this._photoBookViewer.CurrentSelectedFrame = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage.FrameList.Single(
                    x => x.FrameInstanceId == this._photoBookViewer.CurrentSelectedFrame.FrameInstanceId);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Going back clears image reservations and the undo stack and deletes unused originals
        /// before the base navigation, as the page buttons do.
        /// </summary>
        public override void GotoBack()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                CommonData.GetInstance().ImageDataList.ClearReserveState();
                UndoController.ClearUndoStack(Model.ServiceData.GetInstance().CommonData.PhotoBook, false);
                PhotoBookController.DeleteUnuseOriginalImage();
                base.GotoBack();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        public override void Activate()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info);

            try
            {
                // The last screen activated owns this static callback until its Dispose clears it,
                // so UndoController refreshes that screen's undo button.
                UndoController._updateUndoBtn = () => { this.UpdateUndoBtnEnabled(); };

                base.Activate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 編集画面の背景を描画します。
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Draws the balloon over the base background, at the location and size from
            // PageScreen0801Setting, whenever the shared show-date flag is on. It needs the image
            // loaded by the viewer-taking constructor.
            if (CommonData.GetInstance().ScreenData.IsShowDate)
            {
                e.Graphics.DrawImage(
                        this._dateNoticeImage,
                        PageScreen0801Setting.Default.img_NoticeBaloon_Location.X,
                        PageScreen0801Setting.Default.img_NoticeBaloon_Location.Y,
                        PageScreen0801Setting.Default.img_NoticeBaloon_Size.Width,
                        PageScreen0801Setting.Default.img_NoticeBaloon_Size.Height);
            }
        }
    }
}
