/*
 * Runs the stamp-editing page screen. It lays a stamp edit panel over a stamp-editing viewer and
 * wires the panel's move and zoom buttons to handlers that change the frame the viewer has
 * selected, through the stamp controller. Each of those buttons is enabled only while a dry run of
 * its own action on the selected Comment-type frame succeeds, and real changes pass an undo
 * callback and then redraw the viewer. Adding a stamp, page and screen navigation, layout,
 * background, comment, colour correction and two preview actions first pass a
 * CheckStampContaintsPageRect gate and are dropped when it returns false. Most handlers log entry
 * and exit at Debug level, rethrow ServiceAppException unchanged and wrap any other exception in a
 * Stop-level ServiceAppException with the SystemDefine code.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common;

using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;

using YearAlbum.Model;
using YearAlbum.Controller;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 編集中トップ子画面クラス
    /// </summary>
    public partial class PageScreen0808 : EditInnerPageScreenBase
    {
        /// <summary>
        /// 移動ボタン押下時の移動量
        /// </summary>
        private double MoveOffset
        {
            // The step is read from configuration on every access and never cached. The four move
            // handlers and the dry runs in UpdateMoveBtnEnabled read the same StampMoveStep, so a
            // probe and the real move use the same distance.
            get
            {
                return ServiceData.GetInstance().Config.StampMoveStep;
            }
        }

        /// <summary>
        /// Holds the seeker's current page as it was when this instance was constructed. Nothing
        /// shown in this class assigns it again after that.
        /// </summary>
        private Page _currentPage = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage;

        public Page currentPage
        {
            // Unlike the field above, this asks PageSeeker on every read, so after page navigation
            // it already returns the new page. Both the real move and the move dry runs pass this
            // value to MoveStampFrameMM.
            get
            {
                return YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage;
            }
        }

        /// <summary>
        /// 画面ID取得
        /// </summary>
        public override string ScreenID
        {
            // This is the identifier of this screen. Other screens are reached by IDs of the same
            // form, such as the "0801" passed to GotoScreen below.
            get { return "0808"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageScreen0808() : base(new PhotoBookViewer4StampEdit())
        {
            // The base constructor receives a new stamp-editing viewer built for this screen
            // instance.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                // InitializeComponent must run before the button updates below, because it creates
                // stampEditControlPanel and both updates call into that panel.
                InitializeComponent();
                // Raises the panel to the top of this screen's control z-order, so it is drawn
                // over the controls that the base screen adds.
                this.stampEditControlPanel.BringToFront();

                //各種ボタン非活性化処理
                this.UpdateScaleBtnEnabled();
                // If the viewer has no selected Comment-type frame yet, the zoom update disables
                // both zoom buttons and this call disables all four move buttons. The panel then
                // starts inert until a stamp is selected.
                this.UpdateMoveBtnEnabled();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 画面ロード完了ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void EditPageScreenBase_Load(object sender, EventArgs e)
        {
            // The base load handling runs before any panel or viewer event is wired. Because of
            // this, none of the stamp handlers below can fire during base loading.
            base.EditPageScreenBase_Load(sender, e);
            //スタンプ移動系コールバックの設定
            this.stampEditControlPanel.OnMoveupClick += this.btnMoveUp_Click;
            this.stampEditControlPanel.OnMovedownClick += this.btnMoveDown_Click;
            this.stampEditControlPanel.OnMoveleftClick += this.btnMoveLeft_Click;
            this.stampEditControlPanel.OnMoverightClick += this.btnMoveRight_Click;

            //スタンプ拡大縮小系コールバックの設定
            this.stampEditControlPanel.OnZoominClick += this.btnScaleUpSml_Click;
            this.stampEditControlPanel.OnZoomoutClick += this.btnScaleDownSml_Click;

            //ビューワでフレーム選択が変更された時にスタンプ編集ボタンの表示切替
            _photoBookViewer.CurrentSelectedFrameChanged += this.OnViewerSelectedFrameChanged;

            // The zoom buttons are also set to repeat, using the interval from common config and
            // the same size handlers as their click events. The move buttons get no repeat setup.
            int repeatInterval = CommonData.GetInstance().Config.RepeatButtonInterval;
            this.stampEditControlPanel.ZoomInBtn.IsRepeat = true;
            this.stampEditControlPanel.ZoomInBtn.SetRepeatPreparation(repeatInterval, btnScaleUpSml_Click);
            this.stampEditControlPanel.ZoomOutBtn.IsRepeat = true;
            this.stampEditControlPanel.ZoomOutBtn.SetRepeatPreparation(repeatInterval, btnScaleDownSml_Click);

            // Gives the panel a new Point built from its own current X and Y. Its position
            // therefore stays where the designer settings placed it.
            this.stampEditControlPanel.Location = new Point(this.stampEditControlPanel.Location.X, this.stampEditControlPanel.Location.Y);

            // The fee display is refreshed once on load. UpdateDefaultStamp runs last, after every
            // panel and viewer handler is in place.
            this.UpdatePageCountAndPrice();
            UpdateDefaultStamp();
        }

        /// <summary>
        /// スタンプ追加ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnAddStampClick(object sender, EventArgs e)
        {
            // Adds a stamp to the seeker's current page. After that it lays the page out again,
            // selects the new frame in the viewer and redraws.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                // When CheckStampContaintsPageRect returns false, the click is dropped and no
                // stamp is added. The same gate opens most handlers below.
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                // This is filled in by AddStamp through ref, and it is only read after AddStamp
                // returns true.
                Frame createdStampFrame = null;

                //スタンプを作成する
                bool result = base.AddStamp(ref createdStampFrame);

                // On a false result nothing else runs: there is no layout, no selection change, no
                // redraw and no fee update.
                if (result == true)
                {
                    // Both values come from common data. Only the photobook is used below, where
                    // it goes to NewLayout together with the seeker's current page.
                    Template template = CommonData.GetInstance().TemplateList.SelectedTemplate;
                    PhotoBook photobook = CommonData.GetInstance().PhotoBook;

                    //フレーム配置指定を実行する
                    ControllerContainer.Instance().PhotoBookController.NewLayout(photobook, PageSeeker.Instance.CurrenrtPage);

                    //ビューワにいま追加したフレームを選択させる
                    _photoBookViewer.CurrentSelectedFrame = createdStampFrame;

                    // The viewer's page is reset to the seeker's current page, and only then is
                    // RefreshPage given the newly created frame.
                    _photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;
                    _photoBookViewer.RefreshPage(createdStampFrame);

                    // The page count and price display are refreshed only after a stamp was
                    // actually added.
                    UpdatePageCountAndPrice();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 補正ボタン押下ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnAutoAdjustColorClick(object sender, EventArgs e)
        {
            // Runs colour correction for the current page only, and only after the page-rect gate
            // passes.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);

            try
            {
                // A false result drops the click before any correction is started.
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                //1ページ用の補正処理を実行する
                this.DoAutoAdjustColorClickWithout0801(PageSeeker.Instance.CurrenrtPage);
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException passes through unchanged, so the level and code set where
                // it was thrown are kept.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception becomes a Stop-level ServiceAppException with the
                // SystemDefine code. The original message is kept and the original exception
                // becomes the inner exception.
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 背景色変更ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnChangeBgcolorClick(object sender, EventArgs e)
        {
            // Changes the page background and then leaves this screen.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                // After the base background handling returns, the screen always switches to
                // "0801". The only case where it stays is when the gate above rejected the click.
                base.photoBookControlPanel_OnChangeBgcolorClick(sender, e);
                base.GotoScreen("0801");
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// レイアウト変更ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnChangeLayoutClick(object sender, EventArgs e)
        {
            // Changes the page layout and then leaves this screen.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                // After the base layout handling returns, the screen always switches to "0801",
                // just as the background handler does.
                base.photoBookControlPanel_OnChangeLayoutClick(sender, e);
                base.GotoScreen("0801");
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// コメント入力ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnAddCommentClick(object sender, System.EventArgs e)
        {
            // Adds a comment using the base handling, but only when the page-rect gate passes.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);

            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                //デフォルトの処理
                base.photoBookControlPanel_OnAddCommentClick(sender, e);

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 日付表示切替ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void photoBookControlPanel_OnShowDateClick(object sender, System.EventArgs e)
        {
            // This handler has no page-rect gate and no catch block. Exceptions therefore leave it
            // unwrapped, and only the Debug exit log is guaranteed.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                // The stamp panel is repainted only after the base date toggle has returned.
                base.photoBookControlPanel_OnShowDateClick(sender, e);

                //スタンプ編集パネルを再描画する
                this.stampEditControlPanel.Refresh();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 前へボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnBackPage_Click(object sender, System.EventArgs e)
        {
            // Goes to the previous page. If that page is the front cover, it hands over to screen
            // "0801".
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                // All six stamp buttons are disabled before navigating. Nothing in this method
                // enables them again, so they stay off until a selection change or another update
                // recomputes them.
                stampEditControlPanel.SetZoomoutDisable();
                stampEditControlPanel.SetZoominDisable();
                stampEditControlPanel.SetMovedownDisable();
                stampEditControlPanel.SetMoveupDisable();
                stampEditControlPanel.SetMoveleftDisable();
                stampEditControlPanel.SetMoverightDisable();

                //デフォルトの処理
                base.btnBackPage_Click(sender, e);

                // The seeker's page is read after base navigation. Landing on the front cover
                // sends control to "0801", and any other page stays on this screen.
                if (PageSeeker.Instance.CurrenrtPage.Type == PageType.FrontCover)
                {
                    this.GotoScreen("0801");
                }

                return;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 次へボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnNextPage_Click(object sender, System.EventArgs e)
        {
            // Goes to the next page, with the same gate, button disabling and front-cover check as
            // the back-page handler.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                // The six buttons are disabled before base navigation runs, exactly as in the
                // back-page handler.
                stampEditControlPanel.SetZoomoutDisable();
                stampEditControlPanel.SetZoominDisable();
                stampEditControlPanel.SetMovedownDisable();
                stampEditControlPanel.SetMoveupDisable();
                stampEditControlPanel.SetMoveleftDisable();
                stampEditControlPanel.SetMoverightDisable();

                //デフォルトの処理
                base.btnNextPage_Click(sender, e);

                // The front-cover check uses the page after base navigation, so it only triggers
                // when navigation actually landed on the cover.
                if (PageSeeker.Instance.CurrenrtPage.Type == PageType.FrontCover)
                {
                    this.GotoScreen("0801");
                }

                return;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// プレビューの拡大ボタンの押下ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void pageViewControlPanel_OnZoominClick(object sender, System.EventArgs e)
        {
            // Zooms the preview, but only when the page-rect gate passes.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                base.pageViewControlPanel_OnZoominClick(sender, e);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// プレビューの見開き/単ページ切替ボタン押下ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void pageViewControlPanel_OnPageViewChanged(object sender, System.EventArgs e)
        {
            // Switches between the spread view and the single-page view, behind the gate. There is
            // no catch block, so exceptions propagate exactly as thrown.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }
                base.pageViewControlPanel_OnPageViewChanged(sender, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 写真ブックのフレーム選択が変更された時のハンドラ
        /// </summary>
        private void OnViewerSelectedFrameChanged(object sender, EventArgs e)
        {
            // Responds to a selection change in the viewer by recomputing the stamp buttons and
            // the fee display.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                // Work happens only when the new selection is a non-null Comment-type frame; any
                // other selection leaves every button as it was. For example, selecting a stamp
                // enables exactly the move and zoom directions whose dry runs pass.
                if (_photoBookViewer.CurrentSelectedFrame != null && 
                    _photoBookViewer.CurrentSelectedFrame.Type == FrameType.Comment)
                {

                    //倍率ボタンの非活性化処理
                    this.UpdateScaleBtnEnabled();

                    //移動ボタンの非活性化処理
                    this.UpdateMoveBtnEnabled();

                    //残りページなどの表示を更新する
                    this.UpdatePageCountAndPrice();
                }
            }
            catch (ServiceAppException ex)
            {
                // Both catch branches log the exception at Error level before rethrowing or
                // wrapping it.
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }
        #region スタンプ編集ボタン関連

        /// <summary>
        /// スタンプを移動する
        /// </summary>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        private void MoveStampFrame(double offsetX, double offsetY)
        {
            // If there is no viewer or no selection, the move is a no-op. It returns before
            // UpdateMoveBtnEnabled, so the button states are not recomputed either.
            Frame movingFrame = this._photoBookViewer != null ? this._photoBookViewer.CurrentSelectedFrame : null;
            if (movingFrame == null)
            {
                return;
            }

            ControllerContainer container = ControllerContainer.Instance();

            // isDryRun false commits the move. This is the same call the dry runs make, but with a
            // real undo callback instead of null.
            bool isDryRun = false;
            // The resolution comes from the template list's product data, the same source
            // UpdateMoveBtnEnabled uses, so the probes and the real move agree.
            int resolution = ServiceData.GetInstance().CommonData.TemplateList.ProductData.Resolution;
            // The delegate calls PushUndoStackInPageScreen(true) and is handed to the controller,
            // which decides when to invoke it. For example, a StampMoveStep of 1.5 passes (-1.5,
            // 0) for left and (0, 1.5) for down.
            bool isMoveSuccess = container.StampController.MoveStampFrameMM(movingFrame, this.currentPage, offsetX, offsetY, resolution, isDryRun, delegate {base.PushUndoStackInPageScreen(true); });

            // The viewer redraws only after a successful move. The buttons are recomputed either
            // way, once this check is done.
            if (isMoveSuccess)
            {
                _photoBookViewer.RefreshPage();

            }

            //移動後の値で移動ボタンの状態を上書きする
            this.UpdateMoveBtnEnabled();

        }

        /// <summary>
        /// 選択されているスタンプフレームのサイズを変更する
        /// </summary>
        /// <param name="chgValue"></param>
        private void ChangeStampSize(int chgValue)
        {
            // Without a viewer there is nothing to resize, and the button state is left untouched.
            if (this._photoBookViewer == null)
            {
                return;
            }

            Frame changingFrame = this._photoBookViewer.CurrentSelectedFrame;
            // Besides null and non-Comment frames, a Comment frame without StampData is also
            // ignored, and no controller call is made for it.
            if(changingFrame == null || changingFrame.Type != FrameType.Comment || changingFrame.StampData == null)
            {
                return;
            }

            StampController stampController = ControllerContainer.Instance().StampController;

            bool isDryRun = false;

            // chgValue is +1 from zoom-in and -1 from zoom-out. The same ChangeStampSize call is
            // made as a dry run by UpdateScaleBtnEnabled, with a null callback.
            bool isChanged = stampController.ChangeStampSize(changingFrame, chgValue, delegate { base.PushUndoStackInPageScreen(true); }, isDryRun);
            // On success the zoom buttons are recomputed before the redraw. If a further +1 dry
            // run now fails, zoom-in becomes disabled, and likewise for zoom-out with -1.
            if (isChanged)
            {
                this.UpdateScaleBtnEnabled();

                this._photoBookViewer.RefreshPage();

            }
        }

        /// <summary>
        /// 拡大/縮小ボタン群の活性状態を更新する
        /// </summary>
        private void UpdateScaleBtnEnabled()
        {
            // Enables or disables zoom-in and zoom-out from dry runs of size steps of +1 and -1 on
            // the selected frame.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                // With no viewer, both zoom buttons keep their current state. With no selection,
                // or a frame that is not Comment-type, the next check disables them.
                if (this._photoBookViewer == null)
                {
                    return;
                }

                Frame changingFrame = this._photoBookViewer.CurrentSelectedFrame;
                if (changingFrame == null || changingFrame.Type != FrameType.Comment)
                {
                    this.stampEditControlPanel.SetZoominDisable();
                    this.stampEditControlPanel.SetZoomoutDisable();
                    return;
                }

                StampController stampController = ControllerContainer.Instance().StampController;

                // Dry runs pass isDryRun true and a null callback, so the selected frame is only
                // probed here. Real changes happen in ChangeStampSize.
                bool isDryRun = true;
                //拡大
                bool isZoomIn = stampController.ChangeStampSize(changingFrame, 1, null, isDryRun);
                if (isZoomIn)
                {
                    this.stampEditControlPanel.SetZoominEnable();
                }
                else
                {
                    this.stampEditControlPanel.SetZoominDisable();
                }

                //縮小
                bool isZoomOut = stampController.ChangeStampSize(changingFrame, -1, null, isDryRun);
                if (isZoomOut)
                {
                    this.stampEditControlPanel.SetZoomoutEnable();
                }
                else
                {
                    this.stampEditControlPanel.SetZoomoutDisable();
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// スタンプ編集の移動ボタン群の有効/無効を切り替える.
        /// </summary>
        private void UpdateMoveBtnEnabled()
        {
            // Enables each of the four move buttons only if a dry-run move of one step in that
            // direction succeeds.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                // Unlike UpdateScaleBtnEnabled, a null viewer is treated like having no selection,
                // and all four move buttons are disabled.
                Frame changingFrame = (this._photoBookViewer != null) ? this._photoBookViewer.CurrentSelectedFrame : null;
                if (changingFrame == null || changingFrame.Type != FrameType.Comment)
                {
                    this.stampEditControlPanel.SetMovedownDisable();
                    this.stampEditControlPanel.SetMoveupDisable();
                    this.stampEditControlPanel.SetMoveleftDisable();
                    this.stampEditControlPanel.SetMoverightDisable();
                    return;
                }
                ControllerContainer container = ControllerContainer.Instance();

                bool isDryRun = true;
                // The step comes straight from config, the same value MoveOffset returns to the
                // click handlers.
                double move = ServiceData.GetInstance().Config.StampMoveStep;
                int resolution = ServiceData.GetInstance().CommonData.TemplateList.ProductData.Resolution;

                //上
                bool isMoveUp = container.StampController.MoveStampFrameMM(changingFrame, this.currentPage, 0, -1 * move, resolution, isDryRun, null);
                // Each probe is independent, with Y negated for up and X negated for left. For
                // example, a step of 2 probes up (0,-2), right (2,0), down (0,2) and left (-2,0),
                // and each result sets only its own button.
                if (!isMoveUp)
                {
                    this.stampEditControlPanel.SetMoveupDisable();
                }
                else
                {
                    this.stampEditControlPanel.SetMoveupEnable();
                }

                //右
                bool isMoveRight = container.StampController.MoveStampFrameMM(changingFrame, this.currentPage, move, 0, resolution, isDryRun, null);
                if (!isMoveRight)
                {
                    this.stampEditControlPanel.SetMoverightDisable();
                }
                else
                {
                    this.stampEditControlPanel.SetMoverightEnable();
                }

                //下
                bool isMoveDown = container.StampController.MoveStampFrameMM(changingFrame, this.currentPage, 0, move, resolution, isDryRun, null);
                if (!isMoveDown)
                {
                    this.stampEditControlPanel.SetMovedownDisable();
                }
                else
                {
                    this.stampEditControlPanel.SetMovedownEnable();
                }

                //左
                bool isMoveLeft = container.StampController.MoveStampFrameMM(changingFrame, this.currentPage, -1 * move, 0, resolution, isDryRun, null);
                if (!isMoveLeft)
                {
                    this.stampEditControlPanel.SetMoveleftDisable();
                }
                else
                {
                    this.stampEditControlPanel.SetMoveleftEnable();
                }

            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 利用可能なページ数や合計金額の表示を更新
        /// </summary>
        private void UpdatePageCountAndPrice()
        {
            // Its only work is UpdateFee. Errors are logged at Error level before the usual
            // rethrow or wrap.
            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
                //フィー・注文金額を更新する
                this.UpdateFee();

            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 上ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            // Up moves by a negative Y offset of one step, and down uses the same step with a
            // positive Y.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                this.MoveStampFrame(0, -1 * this.MoveOffset);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 下ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            // Down moves by a positive Y offset of one configured step.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                this.MoveStampFrame(0, 1 * this.MoveOffset);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 左ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveLeft_Click(object sender, System.EventArgs e)
        {
            // Left moves by a negative X offset of one step, and right uses the same step with a
            // positive X.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                this.MoveStampFrame(-1 * this.MoveOffset, 0);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 右ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveRight_Click(object sender, System.EventArgs e)
        {
            // Right moves by a positive X offset of one configured step.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                this.MoveStampFrame(1 * this.MoveOffset, 0);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 拡大ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnScaleUpSml_Click(object sender, System.EventArgs e)
        {
            // Grows the stamp by one size step. This is also registered on load as the zoom-in
            // button's repeat callback.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                this.ChangeStampSize(1);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 縮小ボタンのクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnScaleDownSml_Click(object sender, System.EventArgs e)
        {
            // Shrinks the stamp by one size step. This is also registered on load as the zoom-out
            // button's repeat callback.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                this.ChangeStampSize(-1);
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        #endregion

        /// <summary>
        /// 次の画面へボタン押下時の遷移制御
        /// </summary>
        public override void GotoNext()
        {
            // Moves to the next screen only when the page-rect gate passes; otherwise the request
            // is dropped silently.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);

            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                base.GotoNext();

            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }

        /// <summary>
        /// 前の画面へボタン押下時の遷移制御
        /// </summary>
        public override void GotoBack()
        {
            // Moves to the previous screen only when the page-rect gate passes, mirroring
            // GotoNext.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodstart);
            try
            {
                if (!CheckStampContaintsPageRect())
                {
                    return;
                }

                base.GotoBack();

            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Stop, ErrorCode.SystemDefine, ex.Message, ex);
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Methodend);
            }
        }
    }
}
