/*
 * Swaps photos within one spread. The spread is shown by a PhotoBookViewer4ImageExchange hosted in
 * picPBView, and candidate photos sit in a one-row thumbnail strip; the user picks a frame in one
 * and a photo in the other. Load starts an edit session on the owner's page screen, pushes an undo
 * snapshot, lays the page out again and fills the strip. The picks are kept in _selectedImageFrame
 * and _selectedCandidateImage, and ExchangeCandidateThumbnailIfNeed runs the swap once both are
 * set. The footer's Cancel rolls back by undo and OK keeps the edits; both end the edit session.
 * Dispose and the footer handlers use _pbViewer, which only Load creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// 選択中ページ、インナー対象の見開き(⇔画像差替用ページ)画面
    /// </summary>
    public partial class Popup0803 : AlroBexPopupFullScreenBase
    {

        #region インスタンス変数

        /// <summary>
        /// Declared as the base PhotoBookViewer but assigned a PhotoBookViewer4ImageExchange in
        /// Load, so the exchange-only members are reached through casts.
        /// </summary>
        private PhotoBookViewer _pbViewer;
        /// <summary>
        /// 見開き側の編集有無[true=編集した]
        /// </summary>
        private bool _isPhotobookEdited;
        /// <summary>
        /// Popup0803を開いた際に使用したインナー対象の見開きページ
        /// </summary>
        private Page _currentPage;
        /// <summary>
        /// 見開きViewで選択された年度アプリの差替対象フレーム
        /// </summary>
        private Frame _currentFrame;
        /// <summary>
        /// 年度アプリ用の画像差替の情報を更新する必要がある場合はイベントに通知用の処理を行う
        /// </summary>
        public event CancelPopupHandler CancelledPopup = null;

        /// <summary>
        /// 見開きViewで選択中のフレーム
        /// </summary>
        private Frame _selectedImageFrame;
        /// <summary>
        /// 画像群表示で選択中の画像
        /// </summary>
        private ImageData _selectedCandidateImage;

        #endregion

        #region プロパティ
        /// <summary>
        /// 現在表示中ページ情報を取得する
        /// </summary>
        public Page CurrentPage
        {
            // Must be set before the popup loads. Load hands this page to the viewer and to
            // NewLayout, and Cancel replaces it with the page restored by undo.
            set
            {
                _currentPage = value;
            }
            get
            {
                return _currentPage;
            }
        }

        /// <summary>
        /// Popup0803の見開きViewで選択されたコマ領域を取得または設定する
        /// </summary>
        public Frame CurrentFrame
        {
            set
            {
                _currentFrame = value;
            }
            get
            {
                return _currentFrame;
            }
        }
        #endregion

        #region インスタンスメソッド
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public Popup0803()
        {
            // The designer code adds picPBView and the thumbnail strip and reorders the child
            // controls, so the footer is brought to the front only after it has run.
            InitializeComponent();

            //タイトル文言が表示されている画像のパスをセットする
            PopupTitleNamePicPath = Popup0803Setting.Default.txt_Title_ImagePath;

            //フッダーコントロールが再描画されず、親コントロールに隠されてしまう為、マニュアルで再表示させる
            this.picPopupFooter.BringToFront();

            //ポップアップフッタの「閉じる」ボタンに関する処理を行う
            Button = ButtonType.MODE_SINGLE_LEFT;
        }

        /// <summary>
        /// Besides the designer container, this removes the five viewer handlers that Load
        /// attached, so the viewer keeps no delegates pointing at this popup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                //イベント登録解除
                ((PhotoBookViewer4ImageExchange)_pbViewer).FrameSelectedFirst -= _photoBookViewer_FrameSelectedFirst;
                ((PhotoBookViewer4ImageExchange)_pbViewer).ImageExchanged -= _photoBookViewer_ImageExchanged;
                ((PhotoBookViewer4ImageExchange)_pbViewer).SameFrameSelected -= _photoBookViewer_SameFrameSelected;
                _pbViewer.AnimationStarted -= _photoBookViewer_AnimationStarted;
                _pbViewer.AnimationEnded -= _photoBookViewer_AnimationEnded;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面IDを取得する
        /// </summary>
        public override string ScreenID
        {
            get
            {
                // Also passed as the screen ID to the swap command built in
                // ExchangeCandidateThumbnailIfNeed.
                return "0803";
            }
        }
        
        /// <summary>
        /// Popup0803ロード時の処理を行う
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントのデータ。</param>
        private void Popup0803_Load(object sender, EventArgs e)
        {
            string alertMsg;
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            // The finally block logs method exit on both the normal path and the failure path.
            try
            {
                //リサイズ時に拡大、縮小させ表示する
                picPBView.SizeMode = PictureBoxSizeMode.Zoom;

                //ページビューの初期化を行う
                //見開きViewの生成
                _pbViewer = new PhotoBookViewer4ImageExchange();
                _pbViewer.Name = "pbViewer";
                _pbViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _pbViewer.BackColor = Color.Transparent;
                //24mm＝0.098倍
                _pbViewer.TopMargin = 0.098;
                //20mm＝0.073倍
                _pbViewer.BottomMargin = 0.073;

                //ボタン表示、マウス処理初期化
                _pbViewer.InitialOperationBtn();

                //見開きViewの見開きを設定する
                _pbViewer.CurrentPage = _currentPage;
                // Filling picPBView, which is anchored on all four sides, makes the viewer resize
                // along with the popup.
                _pbViewer.Dock = DockStyle.Fill;
                // Next comes the edit session on the owner's page screen, which needs
                // ParentForm.Owner to be a MainForm. The undo entry pushed here is later undone,
                // popped or reset by exactly one footer button, and every footer path that gets
                // past the NotControlActive guard ends the session.
                picPBView.Controls.Add(_pbViewer);

                //見開きの編集の準備
                (((MainForm)ParentForm.Owner).CurPageScreen as EditPageScreenBase).BeginControlUpdateInPageScreen();
                (((MainForm)ParentForm.Owner).CurPageScreen as EditPageScreenBase).PushUndoStackInPageScreen(false);

                //再度レイアウト実施
                ControllerContainer.Instance().PhotoBookController.NewLayout(ServiceData.GetInstance().CommonData.PhotoBook,
                    CurrentPage);

                //見開きの再描画
                _pbViewer.RefreshPage();

                //画像群取得
                //サムネイル読込タスクをクリアしてから貼り付け
                _candidateThumbnailLineView.ClearThumbLoadTask();
                _candidateThumbnailLineView.BeginUpdate();
                _candidateThumbnailLineView.RemoveAll();
                // The list is empty unless the seeker's current page is an annual-album page; see
                // GetCandidateImageList.
                _candidateThumbnailLineView.AddRange(this.GetCandidateImageList());//情報登録
                //画像群表示(一行表示)の選択枠消去
                _candidateThumbnailLineView.ClearSelected();
                _candidateThumbnailLineView.EndUpdate();

                //見開きViewで最初に画像のあるコマが押された時のイベント登録
                ((PhotoBookViewer4ImageExchange)_pbViewer).FrameSelectedFirst -= _photoBookViewer_FrameSelectedFirst;
                ((PhotoBookViewer4ImageExchange)_pbViewer).FrameSelectedFirst += _photoBookViewer_FrameSelectedFirst;

                //見開きViewでフレームが交換されたイベントに登録
                ((PhotoBookViewer4ImageExchange)_pbViewer).ImageExchanged -= _photoBookViewer_ImageExchanged;
                ((PhotoBookViewer4ImageExchange)_pbViewer).ImageExchanged += _photoBookViewer_ImageExchanged;

                //見開きViewで同じコマを押したイベントに登録
                ((PhotoBookViewer4ImageExchange)_pbViewer).SameFrameSelected -= _photoBookViewer_SameFrameSelected;
                ((PhotoBookViewer4ImageExchange)_pbViewer).SameFrameSelected += _photoBookViewer_SameFrameSelected;

                //見開きViewでアニメーション開始と終了に登録
                _pbViewer.AnimationStarted += _photoBookViewer_AnimationStarted;
                // The three exchange events above are removed before they are added, so a second
                // Load cannot attach them twice; these two animation handlers are only added.
                _pbViewer.AnimationEnded += _photoBookViewer_AnimationEnded;

            }
            catch (Exception ex)
            {
                // Any setup failure is logged with its full exception text, then rethrown as
                // ServiceAppException (FAILED, FAILURE_UNKNOWN) with the original as the inner
                // exception.
                alertMsg = "Popup0803_Load error.";

                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, alertMsg);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                throw new ServiceAppException(Errorlevel.FAILED, ErrorCode.FAILURE_UNKNOWN, alertMsg, ex);
            }
            finally
            {
                //正常
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }

        }


        /// <summary>
        /// ReloadFile等によりサムネイル用タスクがクリアされた時、表示中ならタスク追加を行う
        /// </summary>
        public override void Activate()
        {
            // The strip requeues its thumbnail load tasks before the base activation runs.
            _candidateThumbnailLineView.AddThumbnailLoadTaskAsNecessary();
            base.Activate();
        }

        #region 以下、ポップアップフッタの左端・右端ボタンイベント実装

        /// <summary>
        /// ポップアップフッタの左端ボタンがクリックされた時の動作を実装する(=「キャンセル」ボタン)
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントのデータ。</param>
        protected override void btnDoubleLeft_Click(object sender, EventArgs e)
        {
            // While the viewer reports NotControlActive, the click is ignored completely: there is
            // no undo handling, no end of the edit session and no base handling.
            if (_pbViewer.NotControlActive)
            {
                return;
            }

            // _isPhotobookEdited is set by a successful swap or by the viewer's ImageExchanged
            // event. With edits, an ALL_PAGEMODEL undo restores the page from the snapshot pushed
            // in Load. Without edits, that snapshot is just popped.
            if (_isPhotobookEdited)
            {
                //見開きの場合：UndoStackの情報を変更前に戻す
                //キャンセル(UndoStack.Pushもしない場合)
                UndoInformation pdfInfo = UndoController.Undo(ServiceData.GetInstance().CommonData.PhotoBook,
                    CurrentPage, UndoType.ALL_PAGEMODEL, true);
                // From here CurrentPage is the restored page object, and that object is what
                // CancelledPopup subscribers receive.
                CurrentPage = pdfInfo.Page4Undo;

                //描画中の処理はキャンセル(遷移後は不要なため)
                _pbViewer.StopOnPaint = true;

                //年度アプリ用の画像差替の情報を更新する
                if (this.CancelledPopup != null)
                {
                    this.CancelledPopup(CurrentPage);
                }
            }
            else
            {
                //編集がない場合、UndoStackからの復帰必要なし
                //キャンセル(UndoStack.Pushもしない場合)
                UndoController.PopUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, true);
            }

            //見開きの編集の終了
            (((MainForm)ParentForm.Owner).CurPageScreen as EditPageScreenBase).EndControlUpdateInPageScreen();

            // Base handling runs only after the undo work is done and the page screen's edit
            // session has ended.
            base.btnDoubleLeft_Click(sender, e);
        }

        /// <summary>
        /// ポップアップフッタの右端ボタンがクリックされた時の動作を実装する(=「OK」ボタン)
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントのデータ。</param>
        protected override void btnDoubleRight_Click(object sender, EventArgs e)
        {
            // Uses the same guard as Cancel, so a click during viewer inactivity does nothing.
            if (_pbViewer.NotControlActive)
            {
                return;
            }

            // With edits, the swaps are kept and the undo stack is reset. Without edits, only the
            // snapshot pushed in Load is popped, as in Cancel's no-edit path.
            if (_isPhotobookEdited)
            {
                //見開きの場合：UndoStackの情報をクリア
                UndoController.ResetUndoStack(ServiceData.GetInstance().CommonData.PhotoBook);
            }
            else
            {
                //編集がない場合、UndoStackからの復帰必要なし、PopUndoStack補正のみ行う
                UndoController.PopUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, true);
            }

            //見開きの編集の終了
            (((MainForm)ParentForm.Owner).CurPageScreen as EditPageScreenBase).EndControlUpdateInPageScreen();

            // As with Cancel, base handling comes after the page screen's edit session has ended.
            base.btnDoubleRight_Click(sender, e);
        }
        #endregion

        #region 以下、見開きViewのイベント実装


        /// <summary>
        /// 見開きViewでアニメーション開始されたタイミングの処理
        /// </summary>
        private void _photoBookViewer_AnimationStarted()
        {
            // Paired with AnimationEnded. The strip stays inactive only while the viewer animates.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //画像群も操作不能にする
                _candidateThumbnailLineView.NotControlActive = true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 見開きViewでアニメーション終了したタイミングの処理
        /// </summary>
        private void _photoBookViewer_AnimationEnded()
        {
            // Undoes the lock set by AnimationStarted.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //画像群操作可能にする
                _candidateThumbnailLineView.NotControlActive = false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 見開きViewで画像差替が完了したタイミングの処理
        /// </summary>
        private void _photoBookViewer_ImageExchanged()
        {
            // Raised by the viewer once it has swapped an image itself. It marks the spread as
            // edited, so Cancel will undo and OK will reset, and it drops both pending picks and
            // the strip highlight.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //見開きViewの編集有無を更新
                this._isPhotobookEdited = true;

                //選択フレームと画像群の選択画像を消去
                _selectedImageFrame = null;
                _selectedCandidateImage = null;
                _candidateThumbnailLineView.SetSelectedIndex(-1);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// Skipped means a precondition failed and no command ran. Cancelled means the command ran
        /// and Execute returned false. Done means the swap succeeded and the picks were reset.
        /// </summary>
        private enum ExchangeImageResult
        {
            Skipped,
            Cancelled,
            Done
        }

        /// <summary>
        /// 見開きViewで最初に画像のあるコマがおされたイベントの処理
        /// </summary>
        /// <param name="selectedFrame">新たに選択されたフレーム</param>
        /// <returns>コマを選択状態にするか[true=選択する]</returns>
        private bool _photoBookViewer_FrameSelectedFirst(Frame selectedFrame)
        {
            // The return value tells the viewer whether to keep the clicked frame selected. It is
            // true only on Skipped, when the frame waits for a candidate. For example, with photo
            // A already picked in the strip, clicking frame F runs the swap; Done returns false,
            // so the viewer does not select F, and the picks have already been cleared.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //フレームの交換が必要な時には、交換する前の情報を一時退避しておく
                Frame savedImageFrame = this._selectedImageFrame;
                this._selectedImageFrame = selectedFrame;
                // Uses the reset that leaves the viewer alone, because the viewer is still
                // handling this click and settles its own selection from the return value.
                ExchangeImageResult result = ExchangeCandidateThumbnailIfNeed(ResetExchangeCandidateThumbnailWithoutPBViewr);

                // On a cancelled swap, the previously picked frame is restored. If there was none,
                // the viewer's selection is cleared; otherwise the viewer redraws with that
                // earlier frame.
                if (result == ExchangeImageResult.Cancelled)
                {
                    //フレームの交換がキャンセル時は、交換する前の情報に戻す
                    this._selectedImageFrame = savedImageFrame;

                    //フレームの交換がキャンセル時は、前の選択を維持
                    if (this._selectedImageFrame == null)
                    {
                        ((PhotoBookViewer4ImageExchange)_pbViewer).ResetSelectFrame();
                    }
                    else
                    {
                        _pbViewer.RefreshPage(_selectedImageFrame);
                    }
                }

                //交換が不要だった場合のみ、PBViewerでのフレーム選択を有効にする
                return result == ExchangeImageResult.Skipped;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 見開きViewでおなじコマがおされたイベントの処理
        /// </summary>
        private void _photoBookViewer_SameFrameSelected()
        {
            // Clicking the already selected frame deselects it. The picked candidate stays as it
            // is.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //選択フレームの消去
                _selectedImageFrame = null;
                ((PhotoBookViewer4ImageExchange)_pbViewer).ResetSelectFrame();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }
        #endregion

        #region 以下、画像群ビューのイベント実装

        /// <summary>
        /// 画像群ビューで画像が選択されたイベントの処理
        /// </summary>
        /// <param name="imageData">選択された画像</param>
        private void _candidateThumbnailLineView_SelectedCandidateThumbnail(ImageData imageData)
        {
            // Mirrors the frame handler from the strip's side. The candidate is stored first, then
            // the swap is tried.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //交換候補の消去
                if (imageData == null)
                {
                    // A null from the strip means deselection: only the stored candidate is
                    // cleared and no swap is tried.
                    this._selectedCandidateImage = null;
                    return;
                }

                //画像の交換が必要な時には、交換する前の情報を一時退避しておく
                ImageData savedImageData = this._selectedCandidateImage;
                this._selectedCandidateImage = imageData;
                // Uses the full reset, which also clears the viewer's frame selection after a
                // successful swap, because the viewer is not handling this event itself.
                ExchangeImageResult result = ExchangeCandidateThumbnailIfNeed(ResetExchangeCandidateThumbnail);

                // When the swap is cancelled, the previous candidate and its highlight come back,
                // or no highlight if there was none, and the strip's pushed state is cleared. On
                // Skipped, for example when the picked photo is already used, the new pick stays
                // selected.
                if (result == ExchangeImageResult.Cancelled)
                {
                    //画像の交換がキャンセル時は、情報を交換する前の情報に戻す
                    this._selectedCandidateImage = savedImageData;

                    if (this._selectedCandidateImage == null)
                    {
                        //画像群表示(一行表示)の選択枠消去
                        _candidateThumbnailLineView.SetSelectedIndex(-1);
                    }
                    else
                    {
                        //画像群表示(一行表示)の選択枠を更新
                        _candidateThumbnailLineView.SetSelectedImage(this._selectedCandidateImage.ImageID());
                    }
                    //画像群表示(一行表示)のクリック状態をリセット
                    _candidateThumbnailLineView.ResetPushedIndex();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 画像群ビューで拡大ボタンが押されたイベントの処理
        /// </summary>
        /// <param name="imageData">拡大して表示する画像</param>
        private void _candidateThumbnailLineView_ClickZoom(ImageData imageData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                // Looks up the shared instance with the same image ID, so the zoom popup works on
                // the list's object and not on the event's argument.
                ImageData corrntImageData = CommonData.GetInstance().ImageDataList.FindFromImageID(imageData.ImageID());

                // Hosts Popup0802 under screen ID "0802". The using block disposes it once the
                // modal dialog has closed.
                using (Popup popup = new Popup("0802"))
                {
                    Popup0802 popup0802 = (Popup0802)popup.CurrentScreen;
                    popup0802.SetImage(corrntImageData, this.GetCandidateImageList());

                    //拡大表示画面では、選択の変更不可
                    popup0802.IsSingleSelectMode = true;

                    //拡大表示画面でボタン非表示
                    popup0802.BtnRotateVisible = false;

                    //拡大表示画面を表示する
                    popup.ShowDialog(this.ParentForm);

                    // This is a reference comparison: if the user moved to another image in the
                    // zoom view, that image becomes the strip's selection.
                    ImageData popupCurrentImageData = popup0802.GetCurrentImageData();

                    //拡大表示画面で別の画像になっていれば、その画像を選択中にする
                    if (popupCurrentImageData != corrntImageData)
                    {
                        _candidateThumbnailLineView.SetSelectedImage(popupCurrentImageData.ImageID());
                    }
                }

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 画像群ビューで回転ボタンが押されたイベントの処理
        /// </summary>
        /// <param name="imageData">回転させる画像</param>
        private void _candidateThumbnailLineView_ClickRotation(ImageData imageData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                // The shared instance is rotated, passing 90 and keeping its trimming, so every
                // view of that image sees the change.
                ImageData corrntImageData = CommonData.GetInstance().ImageDataList.FindFromImageID(imageData.ImageID());

                //トリミングをリセットせずに画像の回転
                ControllerContainer.Instance().ImageController.RotateWithoutResetTrim(corrntImageData, 90);

                //画像群を再描画する必要性が無く、差分描画している為、無効化処理を強制的に実施し再描画させる
                _candidateThumbnailLineView.Invalidate(true);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }

        }
        #endregion

        /// <summary>
        /// 画像群の候補を割り出す
        /// </summary>
        /// <returns>画像群</returns>
        private List<ImageData> GetCandidateImageList()
        {
            // Reads PageSeeker's state, not _currentPage. Both Load and ClickZoom call this, and
            // each call builds a new list.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //現在のページは年度アプリでない場合
                if (YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage.Type != PageType.ANNUAL_ALBUM)
                {
                    return new List<ImageData>(0);//画像を表示しない
                }

                // This empty list is replaced at once by the result of FindAll.
                List<ImageData> candidateImageDataList = new List<ImageData>();
                candidateImageDataList = 
                    CommonData.GetInstance().ImageDataList.List.FindAll(
                        delegate(ImageData i) {
                            // 現在のインナーページのグループに属する画像が対象
                            return i.GroupIndex == YearAlbum.Controller.PageSeeker.Instance.InnerPageIndex;
                        }
                    );

                // This sort compares DateTimeOriginal; images without that date are placed before
                // dated ones. The resulting order is oldest shot first.
                candidateImageDataList.Sort((a, b) => Nullable.Compare(a.MetaData.DateTimeOriginal, b.MetaData.DateTimeOriginal));
                // List.Sort is not stable, so images with equal or missing dates may come out in
                // any relative order.
                return candidateImageDataList;


            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }

        }


        /// <summary>
        /// 見開きViewでの選択中画像と画像群ビューでの選択中画像で交換を行っていれば、画像群を再描画する
        /// </summary>
        /// <returns>交換情報　Skipped=交換が必要なく終了、Cancelled=交換をキャンセルした、Done=交換されて終了</returns>
        private ExchangeImageResult ExchangeCandidateThumbnailIfNeed(Action resetFunc)
        {
            // The checks run in this order: a frame is picked, a candidate is picked, the
            // candidate is not IsSelected, and it is not EDIT_RESERVED. A failed check returns
            // Skipped without touching any state. On Cancelled, the caller restores its own
            // earlier pick; resetFunc runs only on Done.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //フレームが未選択の場合は、交換されていない
                if (this._selectedImageFrame == null)
                {
                    return ExchangeImageResult.Skipped;
                }

                //候補画像が未選択の場合は、交換されていない
                if (this._selectedCandidateImage == null)
                {
                    return ExchangeImageResult.Skipped;
                }
                //候補画像が使用済の場合は、交換されない
                if (this._selectedCandidateImage.IsSelected)
                {
                    return ExchangeImageResult.Skipped;
                }

                //画像の差し替えにおいて編集予約となっている場合は、交換しない
                if (this._selectedCandidateImage.ReserveType == ImageEditReserveType.EDIT_RESERVED)
                {
                    return ExchangeImageResult.Skipped;
                }

                //Undo情報の保持は1件のみ
                YearAlbum.Controller.Command.CommandInvoker invoker = new YearAlbum.Controller.Command.CommandInvoker(1);
                // The command gets this popup's page, the picked frame, the picked candidate and
                // the screen ID.
                YearAlbum.Controller.Command.ICommand cmd =
                    YearAlbum.Controller.Command.ChangeUsingImageCommand4Net.Create(this._currentPage, this._selectedImageFrame,
                                                                               this._selectedCandidateImage, this.ScreenID);
                (cmd as YearAlbum.Controller.Command.BaseEditCommand).DoUndoStackPush = false;
                // With DoUndoStackPush off, a swap adds no undo entry of its own on top of the
                // snapshot pushed in Load, so Cancel and OK deal only with that snapshot.
                invoker.Store(cmd);

                //画像交換処理の実施
                if (invoker.Execute())
                {
                    //フレーム交換されたら、見開きでの編集フラグを立てる
                    this._isPhotobookEdited = true;

                    //見開き部分での未交換状態に戻す
                    resetFunc();

                    // By now resetFunc has cleared both picks, so the next swap needs a fresh
                    // frame and a fresh candidate.
                    return ExchangeImageResult.Done;
                }
                else
                {
                    // The picks are left as set by the caller, which restores its earlier value
                    // itself.
                    return ExchangeImageResult.Cancelled;
                }

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 見開きViewと画像群ビューの画像交換情報をリセットする（見開きViewの画像交換判定部分）
        /// </summary>
        private void ResetExchangeCandidateThumbnail()
        {
            // The full reset, used after a swap started from the strip: it clears the strip's side
            // and also the viewer's frame selection.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                ResetExchangeCandidateThumbnailWithoutPBViewr();

                //PhotoBookViewerの交換画像情報のリセット
                ((PhotoBookViewer4ImageExchange)_pbViewer).ResetSelectFrame();

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        /// <summary>
        /// 画像群ビューの画像交換情報をリセットする
        /// </summary>
        private void ResetExchangeCandidateThumbnailWithoutPBViewr()
        {
            // Runs directly after a swap started from a frame click, and inside
            // ResetExchangeCandidateThumbnail. It clears both picks and the strip highlight, then
            // forces both views to repaint.
            LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_IN);

            try
            {
                //選択フレームの消去
                _selectedImageFrame = null;

                //画像群用
                _selectedCandidateImage = null;
                _candidateThumbnailLineView.SetSelectedIndex(-1);

                //画像群(PhotoListView)を再描画する必要性が無く、差分描画している為、無効化処理を強制的に実施し再描画させる
                _candidateThumbnailLineView.Invalidate(true);
                //見開きViewを再描画する必要性が無く、差分描画している為、無効化処理を強制的に実施し再描画させる
                _pbViewer.Invalidate(true);

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.MSG_METHOD_OUT);
            }
        }

        #endregion
    }
}
