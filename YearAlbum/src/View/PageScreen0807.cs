/*
 * Screen "0807" lets the user edit comment text frames on the current photobook page through a
 * text edit control panel docked at the bottom. The constructor builds the panel, and `Initialize`
 * fills its colour and font lists from configuration and wires its move, colour, font, bold,
 * italic and size events to this screen. When the viewer's selection changes,
 * `OnChangeCurrentFrame` enables or disables the panel controls and copies the selected comment's
 * size, colour, font and style into the panel. Each move button is enabled by probing
 * `MoveCommentFrameMM` one step in its direction. Re-editing a comment goes through popup "1521":
 * the screen pushes an undo entry, stores the new text, resizes the frame and lays out the page
 * again. Most navigation and page actions first call `CheckCommentContaintsPageRect` and stop if
 * it returns false; several of them end by returning to screen "0801".
 */
namespace YearAlbum.View
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using AlroBex.Core;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using YearAlbum.Controller;
    using YearAlbum.Model;

    /// <summary>
    /// Comment-editing page screen. It extends the inner-page edit base with a viewer built for
    /// comment editing, and it adds the text edit control panel on top of the base layout.
    /// </summary>
    public class PageScreen0807 : EditInnerPageScreenBase
    {
        private IContainer components;

        /// <summary>
        /// Created in `InitializeComponent`, so it exists before `Initialize` sets it up. The Load
        /// override brings it to the front again after the base Load has run.
        /// </summary>
        private TextEditControlPanel textEditControlPanel;

        /// <summary>
        ///     文本を編集した場合に出現するコントロールパネルを取得します。
        /// </summary>
        public TextEditControlPanel TextEditControlPanel
        {
            get { return textEditControlPanel; }
        }

        /// <summary>
        /// Maps each selectable comment colour to a string that is parsed as an int and used as a
        /// `StringTable` key for the colour's display name. `Initialize` replaces it with a copy of
        /// `Config.FontColorEdit`. `OnChangeCurrentFrame` indexes it directly with the selected
        /// comment's colour, so every comment colour that reaches the panel must be a key here.
        /// </summary>
        private Dictionary<Color, string> colorNameMap = new Dictionary<Color, string>();

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        public PageScreen0807() : base(new PhotoBookViewer4CommentEdit())
        {
            // START and END are logged around the construction; the END entry is in `finally`, so
            // it is written even if initialisation throws.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Must run before `Initialize`, because `Initialize` configures
                // `textEditControlPanel`, which is only created here.
                InitializeComponent();

                // 初期化する。
                Initialize();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 識別する値を返却する。
        /// </summary>
        public override string ScreenID
        {
            // The same identifier is handed to the size control as `CurrentScreenID` when a
            // comment is selected.
            get { return "0807"; }
        }

        /// <summary>
        /// コメントの移動量を返却する
        /// </summary>
        private double MoveOffset
        {
            // Read from configuration on every access, so the step always reflects the current
            // config. The move handlers apply a sign to it to choose the direction;
            // `UpdateMoveBtnEnabled` reads the same config value directly for its probes.
            get { return ServiceData.GetInstance().Config.CommentMoveStep; }
        }

        /// <summary>
        ///     画面読込時の処理。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void EditPageScreenBase_Load(object sender, EventArgs e)
        {
            // 基本クラスの処理
            base.EditPageScreenBase_Load(sender, e);

            // 最前面に表示する
            textEditControlPanel.BringToFront();
        }

        /// <summary>
        /// コメント追加イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void photoBookControlPanel_OnAddCommentClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Starts as null and is passed by ref, so `AddComment` can hand back the frame
                // that the page is later refreshed with.
                Frame frame = null;
                bool isReturn = this.AddComment(ref frame, false);

                // Only a successful add leads to a new layout. Otherwise the page is left as it
                // was.
                if (isReturn == true)
                {
                    PhotoBook photoBook = CommonData.GetInstance().PhotoBook;
                    // The layout is recomputed before the viewer is pointed at the current page
                    // and refreshed, so that the refresh draws the new layout around the returned
                    // frame.
                    ControllerContainer.Instance().PhotoBookController.NewLayout(photoBook, PageSeeker.Instance.CurrenrtPage);
                    _photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;
                    _photoBookViewer.RefreshPage(frame);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// フレームが再入力状態前処理
        /// </summary>
        /// <param name="frame">現在操作中のフレーム</param>
        protected override void _photoBookViewer_OnInputAgain(Frame frame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                ControllerContainer cont = ControllerContainer.Instance();
                // Re-editing applies only to text frames. Any other frame, or none, is ignored.
                if (frame == null || frame.Type != FrameType.Text)
                {
                    return;
                }

                TextData text = frame.TextData;
                // Text frames that are not comments (other `TextType` values) are also left to
                // other handling.
                if (text == null || text.Type != TextType.Comment)
                {
                    return;
                }

                EditTextData editTextData = text.EditData;
                // Without edit data there is no text to show or to write back, so nothing happens.
                if (editTextData == null)
                {
                    return;
                }

                // A null text is normalised to an empty string. This way the popup always receives
                // a string, and the equality check below compares two real strings.
                string currentString = string.IsNullOrEmpty(editTextData.Text)
                                           ? string.Empty
                                           :  editTextData.Text;

                // 再編集ポップアップを表示
                string outPutString = null;
                // Cancelling the popup leaves the comment, the undo stack and the layout
                // untouched.
                if (this.ShowPopup1521Again(currentString, text.MaxCount, ref outPutString) == false)
                {
                    return;
                }

                // An empty result removes the comment instead of saving it. Whitespace-only input
                // counts as empty, because `ShowPopup1521Again` has already trimmed it to an empty
                // string.
                if (string.IsNullOrEmpty(outPutString))
                {
                    this._photoBookViewer.RemoveComment();
                    return;
                }

                // Unchanged text ends here, so no undo entry is pushed and no re-layout is done.
                // For example, "Hello" edited back to "Hello" changes nothing.
                if (string.Equals(currentString, outPutString))
                {
                    return;
                }

                // The undo entry is pushed before `editTextData.Text` is overwritten, so undoing
                // restores the previous text.
                this.PushUndoStackInPageScreen(true);

                // 編集ポップアップで編集された文字をコメントデータに反映する
                // コメントデータを編集する
                editTextData.Text = outPutString;

                // フレームサイズの再設定
                using (Graphics graphics = Graphics.FromHwnd(this.Handle))
                {
                    // The frame size is recomputed from the new text, using a `Graphics` object
                    // for this window's handle. The `using` block disposes the `Graphics` object
                    // right after the call.
                    cont.TextController.UpdateFrameSize(frame, graphics);
                }

                // 新しいレイアウトを行う
                {
                    // The same relayout sequence as after adding a comment: build a new layout for
                    // the current page, set it on the viewer, then refresh.
                    PhotoBook photoBook = ServiceData.GetInstance().CommonData.PhotoBook;
                    ControllerContainer.Instance().PhotoBookController.NewLayout(photoBook, PageSeeker.Instance.CurrenrtPage);
                    _photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;
                    _photoBookViewer.RefreshPage();
                }
            }
            catch (ServiceAppException ex)
            {
                // Application exceptions are logged and rethrown unchanged, keeping their own
                // error level and code.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                // Any other exception is logged and then wrapped as a `SYSTEM_ERROR`
                // `ServiceAppException`, keeping the original as the inner exception.
                throw new ServiceAppException(Errorlevel.ERROR, global::ServiceApp.Common.Exception.ErrorCode.SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コメント削除後の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnProcAfterRemovedComment(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Counts the comment texts that have been entered on the current page once a
                // comment has been removed. If the page has one comment and it is deleted, the
                // count is 0 and the screen returns to "0801"; with comments left, the user stays
                // here.
                int inputCommentNum = ControllerContainer.Instance().PhotoBookController.CountEnteredText(PageSeeker.Instance.CurrenrtPage, TextType.Comment);
                if (inputCommentNum == 0)
                {
                    this.GotoScreen("0801");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 選択オブジェクト変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元(選択中のオブジェクトがある場合、trueを渡す)</param>
        /// <param name="e">イベント引数</param>
        protected override void OnChangeCurrentFrame(object sender, EventArgs e)
        {
            //選択中のオブジェクトがある場合はTrue
            bool isSelected = (bool)sender;

            // `sender` is passed as `isForbidToUpdate`. When it is true, only the move buttons are
            // refreshed and the style controls keep their current enabled state.
            this.UpdateControlEnabled(isSelected);

            Frame currentFrame = _photoBookViewer.CurrentSelectedFrame;
            // Nothing more is done unless the selected frame is a comment text frame.
            if (currentFrame == null
                || currentFrame.Type != FrameType.Text
                || currentFrame.TextData.Type != TextType.Comment)
            {
                return;
            }

            // The panel is synced from the selected comment only when `sender` is false. With
            // true, the panel values stay as they are.
            if (isSelected == false)
            {
                // Gives the size control the text data, page, frame and screen ID of the selected
                // comment, and turns undo on for it.
                textEditControlPanel.SizeNumericUpDown.FontTextData = currentFrame.TextData;
                this.TextEditControlPanel.SizeNumericUpDown.CurrentPage = PageSeeker.Instance.CurrenrtPage;
                this.TextEditControlPanel.SizeNumericUpDown.CurrentFrame = currentFrame;
                this.TextEditControlPanel.SizeNumericUpDown.CurrentScreenID = this.ScreenID;
                this.TextEditControlPanel.SizeNumericUpDown.IsUndoEnable = true;

                // 選択されたコメントからフォントサイズを表示
                int minizeSize = (int)currentFrame.TextData.EditData.FontSize;
                // The maximum and minimum come from this comment's own font limits and are set
                // before the current value. The current value is `FontSize` cast to int, which
                // truncates (12.7 becomes 12).
                textEditControlPanel.SizeMaxValue = currentFrame.TextData.FontLimitLargeSize;
                textEditControlPanel.SizeMinValue = currentFrame.TextData.FontLimitSmallSize;
                textEditControlPanel.SizeCurrentValue = minizeSize;

                //選択されたコメントから色を表示
                Color color = currentFrame.TextData.EditData.Color;
                // Colours are compared by ARGB value, so two `Color` values with the same channels
                // count as equal even if one is a named colour. The panel is only updated when the
                // colour really differs.
                if (textEditControlPanel.DefaultColor.ToArgb() != color.ToArgb())
                {
                    textEditControlPanel.DefaultColor = color;
                    // Resolves the colour's display name with the same `int.Parse` and
                    // `StringTable` lookup used when the list is built in `Initialize`.
                    textEditControlPanel.DefaultColorText = StringTable.GetInstance().GetString(int.Parse(colorNameMap[color]));   
                }

                //選択したコメントからフォントを表示
                string font = ServiceData.GetInstance().Config.GetDisplayFontName(currentFrame.TextData.EditData.FontName);
                // Font names are compared in their display form, because the panel holds display
                // names (the `ItemName` values built in `Initialize`).
                if (textEditControlPanel.DefaultFontValue != font)
                {
                    textEditControlPanel.DefaultFontValue = font;
                }

                //図形に適応されているスタイルを表示
                FontStyle fontStyle = currentFrame.TextData.EditData.FontStyle;
                // Bold and italic are tested as separate bit flags. A style of `Bold | Italic`
                // checks both boxes, and `Regular` clears both.
                if ((fontStyle & FontStyle.Bold) != 0)
                {
                    textEditControlPanel.BoldChecked = true;
                }
                else
                {
                    textEditControlPanel.BoldChecked = false;
                }

                if ((fontStyle & FontStyle.Italic) != 0)
                {
                    textEditControlPanel.ItalicChecked = true;
                }
                else
                {
                    textEditControlPanel.ItalicChecked = false;
                }

                // Redraws the panel once, after all its values have been set.
                textEditControlPanel.DisplayRefresh();
            }
        }

        /// <summary>
        /// 上に小ボタンを押下する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnUpClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The vertical axis grows downward, so up is a negative Y step.
                // `UpdateMoveBtnEnabled` probes "up" with the same sign.
                this.MoveCommentFrame(0, -MoveOffset);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 下に小ボタンを押下する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnDownClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // A positive Y step of one config unit moves the comment down.
                this.MoveCommentFrame(0, MoveOffset);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 左に小ボタンを押下する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnLeftClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // A negative X step moves the comment left.
                this.MoveCommentFrame(-MoveOffset, 0);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 右に小ボタンを押下する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnRightClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // A positive X step moves the comment right.
                this.MoveCommentFrame(MoveOffset, 0);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     ページ戻りボタン押下時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void btnBackPage_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // If the comment check fails, the user stays on this page and the base page turn
                // never runs.
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.btnBackPage_Click(sender, e);

                // Paging back onto the cover leaves this screen for "0801".
                if (PageSeeker.Instance.CurrenrtPage.Type == PageType.Cover)
                {
                    this.GotoScreen("0801");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     ページ送りボタン押下時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void btnNextPage_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Uses the same guard as paging back. Paging forward only happens when the check
                // passes.
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.btnNextPage_Click(sender, e);

                // Reaching the cover leaves this screen for "0801", as it does when paging back.
                if (PageSeeker.Instance.CurrenrtPage.Type == PageType.Cover)
                {
                    this.GotoScreen("0801");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// ズームイン要求
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void pageViewControlPanel_OnZoominClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Zooming in is blocked by the same comment check.
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.pageViewControlPanel_OnZoominClick(sender, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     スタンプ追加
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void photoBookControlPanel_OnAddStampClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // The comment check runs before the base stamp handling.
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.photoBookControlPanel_OnAddStampClick(sender, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     自動色補正
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void photoBookControlPanel_OnAutoAdjustColorClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                // Calls `DoAutoAdjustColorClickWithout0801` for the current page instead of the
                // base handler.
                this.DoAutoAdjustColorClickWithout0801(PageSeeker.Instance.CurrenrtPage);
            }
            catch (ServiceAppException)
            {
                // Unlike the other handlers in this screen, the two catch blocks here rethrow or
                // wrap without writing an ERROR log entry first.
                throw;
            }
            catch (Exception ex)
            {
                // Non-application exceptions become a `SYSTEM_ERROR` `ServiceAppException` with
                // the original as the inner exception.
                throw new ServiceAppException(Errorlevel.ERROR, global::ServiceApp.Common.Exception.ErrorCode.SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     背景色追加ボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void photoBookControlPanel_OnChangeBgcolorClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.photoBookControlPanel_OnChangeBgcolorClick(sender, e);

                // After the base background-colour handling, the screen always returns to "0801",
                // whatever the base handler did.
                this.GotoScreen("0801");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     レイアウト変更ボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void photoBookControlPanel_OnChangeLayoutClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.photoBookControlPanel_OnChangeLayoutClick(sender, e);

                // After a layout change, the screen likewise always returns to "0801".
                this.GotoScreen("0801");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     日付追加ボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        protected override void photoBookControlPanel_OnShowDateClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // No comment check is made before the date is shown.
                base.photoBookControlPanel_OnShowDateClick(sender, e);

                // Repaints the panel after the base date handling.
                textEditControlPanel.Refresh();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 全体ボタンが押下されたら
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnOverViewClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Only acts while the Edit view is selected. In any other view, clicking Overview
                // does nothing here.
                PageViewItem selectedItem = _pageViewControlPanel.GetSelectedPageView();
                if (selectedItem == PageViewItem.Edit)
                {
                    if (this.CheckCommentContaintsPageRect() == false)
                    {
                        return;
                    }

                    // The Overview item is selected explicitly, after the check passes.
                    // `Initialize` turned off the panel's automatic view-item checking.
                    _pageViewControlPanel.SelectPageView(PageViewItem.Overview);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 初期化する
        /// </summary>
        private void Initialize()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Leaves the screen when the page's last comment is removed (see
                // `OnProcAfterRemovedComment`).
                _photoBookViewer.OnProcAfterRemovedComment += this.OnProcAfterRemovedComment;
                _pageViewControlPanel.SetViewItemAutoCheck(false);
                _pageViewControlPanel.OnOverViewClick += this.OnOverViewClick;

                // `config` is used below for the font list, while the colour map reads `Config`
                // through `ServiceData` again.
                var config = ServiceData.GetInstance().Config;

                //色のリストを生成、TextEditPanelへ登録する
                colorNameMap = new Dictionary<Color, string>(ServiceData.GetInstance().Config.FontColorEdit);
                // One `SelectItem` per colour key, carrying the colour and its display name.
                var colorList = new List<SelectItem>();
                int index = 0;

                // The first key enumerated becomes the panel's default colour and default colour
                // text.
                foreach (var colorItem in colorNameMap.Keys)
                {
                    SelectItem item = new SelectItem();
                    item.ItemColor = colorItem;
                    // Each map value is parsed with `int.Parse`, so every value in `FontColorEdit`
                    // must be a numeric string usable as a `StringTable` key.
                    item.ItemName = StringTable.GetInstance().GetString(int.Parse(colorNameMap[colorItem]));
                    colorList.Add(item);

                    // `index` only serves to detect the first item. An empty map leaves the
                    // default colour unset.
                    if (index == 0)
                    {
                        //初期値はリストの一番上にする
                        textEditControlPanel.DefaultColor = colorItem;
                        textEditControlPanel.DefaultColorText = StringTable.GetInstance().GetString(int.Parse(colorNameMap[colorItem])); 
                    }
                    ++index;
                }

                textEditControlPanel.SelectColorItemList = colorList;
                // Subscribed after the list is assigned.
                textEditControlPanel.SelectedColorChanged += UpdateSelectedColor; 

                //フォントのリストを生成、TextEditPanelへ登録する
                string[] fonts = config.FontNameEditFont;
                // Each entry keeps both the configured family name (`FontFamilyName`) and its
                // display name (`ItemName`).
                var fontFamilyNameList = new List<string>(fonts);
                var fontList = new List<SelectItem>();

                index = 0;
                foreach (var font in fontFamilyNameList)
                {
                    SelectItem item = new SelectItem();
                    // The panel shows display names. Comparisons against the panel, as in
                    // `OnChangeCurrentFrame`, therefore use the display name.
                    item.ItemName = ServiceData.GetInstance().Config.GetDisplayFontName(font);
                    item.FontFamilyName = font;
                    fontList.Add(item);

                    // The first configured font becomes the default. An empty font list leaves
                    // `DefaultFontValue` unchanged.
                    if (index == 0)
                    {
                        //初期値はリストの一番上にする
                        textEditControlPanel.DefaultFontValue = item.ItemName;
                    }
                    ++index;
                }

                textEditControlPanel.FontList = fontList;
                textEditControlPanel.SelectedFontChanged += UpdateSelectedFont;
                textEditControlPanel.FontBoldChange += btnBold_CheckedChanged;
                textEditControlPanel.FontItalicChange += btnItalic_CheckedChanged;
                // Size changes from the panel go to `ChangeFontSize`, and bold, italic, font and
                // colour changes go to their own handlers.
                textEditControlPanel.OnSizeValueChange += this.ChangeFontSize;

                // These controls start disabled. `UpdateControlEnabled` turns size, up and down on
                // once a comment is selected, but nothing shown here re-enables the horizontal
                // style control.
                textEditControlPanel.SizeEnable = false;
                textEditControlPanel.UpButtonEnable = false;
                textEditControlPanel.DownButtonEnable = false;
                textEditControlPanel.HorizenStyleEnable = false;

                {
                    // The repeat interval comes from configuration. With `IsRepeat` on, holding a
                    // move button repeats its click, and each repeat moves the comment by one
                    // `MoveOffset` step.
                    int repeatInterval = ServiceData.GetInstance().CommonData.Config.RepeatButtonInterval;

                    textEditControlPanel.IsRepeat = true;
                    textEditControlPanel.RepeatInterval = repeatInterval;
                    textEditControlPanel.OnUpClick += OnUpClick;
                    textEditControlPanel.OnDownClick += OnDownClick;
                    textEditControlPanel.OnLeftClick += OnLeftClick;
                    textEditControlPanel.OnRightClick += OnRightClick;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 現在選択中のコメントを移動する 但し、移動チェックに失敗した場合は移動を行わない
        /// </summary>
        /// <param name="offsetX">移動オフセットX値</param>
        /// <param name="offsetY">移動オフセットY値</param>
        private void MoveCommentFrame(double offsetX, double offsetY)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            
            try
            {
                // With no viewer or no selected frame, the click is ignored.
                Frame frame = (_photoBookViewer != null) ? _photoBookViewer.CurrentSelectedFrame : null;
                if (frame == null)
                {
                    return;
                }

                ControllerContainer cont = ControllerContainer.Instance();
                // A real move passes `isRightOffset` false and an undo callback. The probes in
                // `UpdateMoveBtnEnabled` pass true and no callback.
                bool isRightOffset = false;
                // The product resolution is passed through to the move calculation together with
                // the step offsets.
                int resolution = ServiceData.GetInstance().CommonData.TemplateList.ProductData.Resolution;

                //フレームを移動する
                bool canMove = cont.TextController.MoveCommentFrameMM(frame, PageSeeker.Instance.CurrenrtPage, offsetX, offsetY, resolution, isRightOffset, () =>
                {
                    //戻る戻るストレージに登録
                    PushUndoStackInPageScreen(true);
                });

                // The page is only redrawn when the move succeeded. `IsCommentOrFrameMoving` is
                // true only for the duration of this refresh.
                if (canMove == true)
                {
                    _photoBookViewer.IsCommentOrFrameMoving = true;
                    _photoBookViewer.RefreshPage();
                    _photoBookViewer.IsCommentOrFrameMoving = false;
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw new ServiceAppException(Errorlevel.ERROR, global::ServiceApp.Common.Exception.ErrorCode.SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// コントロールの活性制御を行う
        /// </summary>
        /// <param name="isForbidToUpdate">移動ボタン以外のコントロールの制御を行うかどうか</param>
        private void UpdateControlEnabled(bool isForbidToUpdate)
        {
            // The selection counts only when the frame is a comment text frame. Any other
            // selection disables the style controls and all the move buttons.
            Frame frame = _photoBookViewer.CurrentSelectedFrame;
            bool isSelected = frame != null && frame.Type == FrameType.Text && frame.TextData.Type == TextType.Comment;
            // The bold, italic, size, up, down, font and colour controls are only updated when the
            // caller passes false.
            if (isForbidToUpdate == false)
            {
                textEditControlPanel.BoldEnable = isSelected;
                textEditControlPanel.ItalicEnable = isSelected;
                textEditControlPanel.SizeEnable = isSelected;
                textEditControlPanel.UpButtonEnable = isSelected;
                textEditControlPanel.DownButtonEnable = isSelected;
                textEditControlPanel.FontEnable = isSelected;
                textEditControlPanel.ColorEnable = isSelected;
            }

            if (isSelected)
            {
                // With a comment selected, each move direction is enabled or disabled separately
                // by probing whether it can move.
                this.UpdateMoveBtnEnabled();
            }
            else
            {
                textEditControlPanel.MoveDirectionAllDisable();
            }
        }

        /// <summary>
        /// 移動ボタンの制御を行う
        /// </summary>
        private void UpdateMoveBtnEnabled()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // With no viewer or no selection, the move buttons keep their current state.
                Frame frame = (_photoBookViewer != null) ? _photoBookViewer.CurrentSelectedFrame : null;
                if (frame == null)
                {
                    return;
                }

                ControllerContainer cont = ControllerContainer.Instance();
                // The probes pass `isRightOffset` true and a null callback, unlike the real move,
                // so no undo entry is given for them.
                bool isRightOffset = true;
                // The same step as `MoveOffset`, read directly from config.
                double offset = ServiceData.GetInstance().Config.CommentMoveStep;
                int resolution = ServiceData.GetInstance().CommonData.TemplateList.ProductData.Resolution;

                //上移動が可能かどうかで制御する
                bool canMove = cont.TextController.MoveCommentFrameMM(frame, PageSeeker.Instance.CurrenrtPage, 0, -offset, resolution, isRightOffset, null);
                if (canMove == true)
                {
                    textEditControlPanel.MoveUpEnable();
                }
                else
                {
                    textEditControlPanel.MoveUpDisable();
                }

                //右移動が可能かどうかで制御する
                canMove = cont.TextController.MoveCommentFrameMM(frame, PageSeeker.Instance.CurrenrtPage, offset, 0, resolution, isRightOffset, null);
                if (canMove == true)
                {
                    textEditControlPanel.MoveRightEnable();
                }
                else
                {
                    textEditControlPanel.MoveRightDisable();
                }

                //下移動が可能かどうかで制御する
                canMove = cont.TextController.MoveCommentFrameMM(frame, PageSeeker.Instance.CurrenrtPage, 0, offset, resolution, isRightOffset, null);
                if (canMove == true)
                {
                    textEditControlPanel.MoveDownEnable();
                }
                else
                {
                    textEditControlPanel.MoveDownDisable();
                }

                //左移動が可能かどうかで制御する
                canMove = cont.TextController.MoveCommentFrameMM(frame, PageSeeker.Instance.CurrenrtPage, -offset, 0, resolution, isRightOffset, null);
                if (canMove == true)
                {
                    textEditControlPanel.MoveLeftEnable();
                }
                else
                {
                    textEditControlPanel.MoveLeftDisable();
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw new ServiceAppException(Errorlevel.ERROR, global::ServiceApp.Common.Exception.ErrorCode.SYSTEM_ERROR, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        /// 編集ポップアップ 1521の再編集表示状態でポップアップを表示する
        /// </summary>
        /// <param name="inputText">現在のコメント</param>
        /// <param name="maxCount">編集可能文字数</param>
        /// <param name="outputText">編集後の文字</param>
        /// <returns>ポップアップの結果(OK = true)</returns>
        private bool ShowPopup1521Again(string inputText, int maxCount, ref string outputText)
        {
            try
            {
                // `using` disposes the popup on every path, including the early return on cancel.
                using (Popup popup = new Popup("1521"))
                {
                    // The popup's screen is read as `Popup1521` and filled with the current text,
                    // the character limit and comment input mode before it is shown.
                    var screen = popup.CurrentScreen as Popup1521;

                    screen.InPutString = inputText;
                    screen.MaxInputTextLength = maxCount;
                    screen.Input = Popup1521.InputMode.Comment;

                    // Any result other than OK returns false and leaves `outputText` as the caller
                    // passed it.
                    if ((popup.ShowDialog(ParentForm) != DialogResult.OK))
                    {
                        return false;
                    }

                    outputText = screen.InPutString;

                    //スペースのみの場合はトリムして空にする
                    if (!string.IsNullOrEmpty(outputText) && outputText.Trim().Length == 0)
                    {
                        // Text made only of spaces, for example "   ", becomes empty, and the
                        // caller then removes the comment.
                        outputText = string.Empty;
                    }

                    return true;
                }
            }
            catch (ServiceAppException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw new ServiceAppException(Errorlevel.ERROR, global::ServiceApp.Common.Exception.ErrorCode.SYSTEM_ERROR, ex.Message, ex);
            }
        }

        /// <summary>
        ///     前へボタン押下時の処理
        /// </summary>
        public override void GotoBack()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // Going back is blocked when the comment check fails.
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.GotoBack();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }

        }

        /// <summary>
        ///     次へボタン押下時の処理
        /// </summary>
        public override void GotoNext()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);

            try
            {
                // Going to the next screen is blocked the same way.
                if (this.CheckCommentContaintsPageRect() == false)
                {
                    return;
                }

                base.GotoNext();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.END);
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // `components` is disposed only when disposing and when it has been set. The base
            // class then disposes the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.textEditControlPanel = new YearAlbum.View.TextEditControlPanel();
            this.SuspendLayout();
            // 
            // textEditControlPanel
            // 
            this.textEditControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditControlPanel.Name = "textEditControlPanel";
            this.textEditControlPanel.Location = new System.Drawing.Point(0, 486);
            this.textEditControlPanel.Size = new System.Drawing.Size(1024, 142);
            this.textEditControlPanel.BringToFront();
            // 
            // PageScreen0807
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "PageScreen0807";
            this.Controls.Add(this.textEditControlPanel);
            this.ResumeLayout(false);
        }
    }
}
