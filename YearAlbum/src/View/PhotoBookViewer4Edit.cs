/*
 * These classes decide which frame a mouse press selects on each edit screen, and each class adds
 * the actions that screen needs. The shared base walks the displayed frame rectangles and selects
 * the first one that holds the point, is Modifiable, and passes the subclass's IsEditTarget
 * filter. Cover edit accepts filled image frames and four cover text kinds, and it manages four
 * radio buttons. Middle-page edit raises its operation-button clicks as events that carry the
 * selected frame, and it outlines drop targets. Stamp edit moves the selected stamp while dragging
 * and pushes undo once per drag, and color edit hides the operation buttons after selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using SA = ServiceApp.Common.Data;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// 編集画面用ビューワ：クリックした位置の編集対象フレームを選択する
    /// </summary>
    public abstract class PhotoBookViewer4Edit : PhotoBookViewer
    {
        /// <summary>
        /// この画面で選択できるフレームか
        /// </summary>
        protected abstract bool IsEditTarget(SA.Frame frame);

        /// <summary>
        /// _frameRect は手前のフレームから並ぶので、最初に当たった対象フレームを選択する
        /// </summary>
        protected override void SetFrameSelectedOnMouseDown(MouseEventArgs e)
        {
            // With no laid-out rectangles there is nothing to hit, so the current selection is
            // left unchanged.
            if (_frameRect == null)
            {
                return;
            }
            // A frame that fails any test does not block the frames under it: the loop goes on to
            // the next rectangle, so a selectable frame under an unselectable one can still be
            // picked.
            foreach (FrameWithDispalyRect rec in _frameRect)
            {
                if (rec.Rect.Contains(e.Location) && rec.FrameData.Modifiable && IsEditTarget(rec.FrameData))
                {
                    // The notification is raised, then the selection is recorded, then the control
                    // is repainted; the return ends the loop so one press selects at most one
                    // frame.
                    this.InvokeFrameMouseDown(rec);
                    this.SetSelectStatus(rec.Rect, rec.FrameData);
                    this.Invalidate();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 表紙編集（0701）：画像とタイトル・サブタイトル・背表紙・ワンポイントのテキスト
    /// </summary>
    public class PhotoBookViewer4CoverEdit : PhotoBookViewer4Edit
    {
        public PhotoBookViewer4CoverEdit()
        {
            ViewController.InitializeSoundRadioButton(this.rdBtnInputTitle);
            ViewController.InitializeSoundRadioButton(this.rdBtnInputSubTitle);
            ViewController.InitializeSoundRadioButton(this.rdBtnInputSpineTitle);
            ViewController.InitializeSoundRadioButton(this.rdBtnInputOnePoint);
        }

        protected override bool IsEditTarget(SA.Frame frame)
        {
            // Empty image slots (no ImageData) are not selectable on the cover.
            if (frame.Type == SA.FrameType.Image)
            {
                return frame.ImageData != null;
            }
            // Only the four cover text kinds qualify; other text types and every other frame type
            // return false.
            return frame.Type == SA.FrameType.Text &&
                (frame.TextData.Type == SA.TextType.TITLE || frame.TextData.Type == SA.TextType.SUBTITLE ||
                 frame.TextData.Type == SA.TextType.SPINE || frame.TextData.Type == SA.TextType.ONEPOINT);
        }

        /// <summary>
        /// 表紙テキスト入力ボタンの表示切替
        /// </summary>
        public void SetCoverButtonVisible(bool visible)
        {
            this.rdBtnInputTitle.Visible = visible;
            this.rdBtnInputSubTitle.Visible = visible;
            this.rdBtnInputSpineTitle.Visible = visible;
            this.rdBtnInputOnePoint.Visible = visible;
        }

        /// <summary>
        /// 表紙テキスト入力ボタンのチェック変更イベントを登録する
        /// </summary>
        public void RegisterCoverRadioBtnCheckedChangedHandler(EventHandler handler)
        {
            // One handler serves all four buttons, so it must tell them apart by sender; calling
            // this twice attaches the handler twice.
            this.rdBtnInputTitle.CheckedChanged += handler;
            this.rdBtnInputSubTitle.CheckedChanged += handler;
            this.rdBtnInputSpineTitle.CheckedChanged += handler;
            this.rdBtnInputOnePoint.CheckedChanged += handler;
        }

        /// <summary>
        /// 表紙テキスト入力ボタンを未選択に戻す（ハンドラは AutoCheck=false の間の変更を無視する）
        /// </summary>
        public void ResetCoverButtons()
        {
            foreach (SoundRadioButton radio in new[] { this.rdBtnInputTitle, this.rdBtnInputSubTitle, this.rdBtnInputSpineTitle, this.rdBtnInputOnePoint })
            {
                // After Checked is cleared, AutoCheck must be turned back on, or later user clicks
                // would no longer check the button.
                radio.AutoCheck = false;
                radio.Checked = false;
                radio.AutoCheck = true;
            }
        }
    }

    /// <summary>
    /// 本文ページ編集（0801）：画像フレームの操作ボタンをイベントで画面へ渡し、ドロップ先を強調する
    /// </summary>
    public class PhotoBookViewer4MiddlePageEdit : PhotoBookViewer4Edit
    {
        /// <summary>
        /// Each event receives _currentSelectedFrameRec and is raised only when it has a
        /// subscriber.
        /// </summary>
        public event FrameRemoveEventHandler FrameRemove;
        public event FrameRotateEventHandler FrameRotate;
        public event FrameExchangeEventHandler FrameExhange;
        public event FrameTrimEventHandler FrameTrim;

        /// <summary>
        /// ドラッグ中にドロップ先として枠を描くフレーム（null なら描かない）
        /// </summary>
        public SA.Frame DropDrawFrame { get; set; }

        protected override bool IsEditTarget(SA.Frame frame)
        {
            return frame.Type == SA.FrameType.Image && frame.ImageData != null;
        }

        /// <summary>
        /// 操作ボタン（非表示、絵はビューワが描く）上の押下はボタン操作として受け、離した時に実行する
        /// </summary>
        protected override bool InitialOperationBtnOnMouseDownImage(SoundButton btn)
        {
            // Windows の当たり判定は窓を持つ子だけを返す（Mono は一度も表示していない回転ボタンも返す）
            if (!btn.IsHandleCreated)
            {
                // A button whose window handle was never created is not treated as pressed.
                return false;
            }
            this.InitialOperationBtnOnMouseDown(btn);
            // Mono は離した位置のボタンでなく押したビューワへ MouseUp を送るので、ボタンに取らせる
            btn.Capture = true;
            return true;
        }

        protected override void InitialOperationBtnOnMouseUpImage(SoundButton btn)
        {
            this.PerformOperationBtnClickOnMouseUp(btn);
        }

        /// <summary>
        /// カーソル位置の最前面のフレーム（なければ null）
        /// </summary>
        public SA.Frame HitTest4Frame()
        {
            // Cursor.Position is in screen coordinates, so it is converted before it is compared
            // with the client-space rectangles; this lets callers hit-test without a mouse event.
            Point pt = this.PointToClient(Cursor.Position);
            if (_frameRect != null)
            {
                // The first rectangle that contains the point is the frontmost one; any frame type
                // matches, and Modifiable is not checked.
                foreach (FrameWithDispalyRect rec in _frameRect)
                {
                    if (rec.Rect.Contains(pt))
                    {
                        return rec.FrameData;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// カーソル位置の画像フレーム（なければ null）
        /// </summary>
        public SA.Frame HitTest4ImageFrame()
        {
            Point pt = this.PointToClient(Cursor.Position);
            // A MouseEventArgs with no button and zero clicks is built only to carry the location.
            return this.GetImageFrameWithDispalyRectByMouseLocation(new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0)).FrameData;
        }

        protected override void ImageRemoveButtonClicked()
        {
            // With no subscriber the button click does nothing.
            if (this.FrameRemove != null)
            {
                this.FrameRemove(_currentSelectedFrameRec);
            }
        }

        protected override void ImageRotateButtonClicked()
        {
            if (this.FrameRotate != null)
            {
                this.FrameRotate(_currentSelectedFrameRec);
            }
        }

        protected override void ImageChangeButtonClicked()
        {
            if (this.FrameExhange != null)
            {
                this.FrameExhange(_currentSelectedFrameRec);
            }
        }

        protected override void ImageZoomButtonClicked()
        {
            if (this.FrameTrim != null)
            {
                this.FrameTrim(_currentSelectedFrameRec);
            }
        }

        /// <summary>
        /// ページ全体へのドロップ時は用紙を、フレームへのドロップ時はそのフレームを枠で囲む
        /// </summary>
        protected override void DrawDragImage(Graphics g)
        {
            // Page-level and frame-level outlines are independent, so both can be drawn at once.
            if (this.IsSelectedPage)
            {
                g.DrawRectangle(_selectedEdgePen, _clipedPaperRect);
            }
            if (this.DropDrawFrame != null && _frameRect != null)
            {
                foreach (FrameWithDispalyRect rec in _frameRect)
                {
                    // Frames are matched by reference, and the loop does not stop, so every
                    // rectangle showing that frame is outlined.
                    if (rec.FrameData == this.DropDrawFrame)
                    {
                        g.DrawRectangle(_selectedEdgePen, rec.Rect);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 吹き出し編集（0807）：文字のある吹き出しを選択する
    /// </summary>
    public class PhotoBookViewer4CommentEdit : PhotoBookViewer4Edit
    {
        protected override bool IsEditTarget(SA.Frame frame)
        {
            // Comment frames whose text is null or empty are skipped, so a press there falls
            // through to the frame beneath.
            return frame.Type == SA.FrameType.Text && frame.TextData.Type == SA.TextType.COMMENT &&
                !string.IsNullOrEmpty(frame.TextData.EditData.Text);
        }
    }

    /// <summary>
    /// スタンプ編集（0808）：配置済みのスタンプを選択し、ドラッグで動かす
    /// </summary>
    public class PhotoBookViewer4StampEdit : PhotoBookViewer4Edit
    {
        protected override bool IsEditTarget(SA.Frame frame)
        {
            return frame.Type == SA.FrameType.Stamp && frame.StampData != null;
        }

        /// <summary>
        /// 選択したスタンプの上で押したらキャプチャを取り、ドラッグを待つ
        /// </summary>
        protected override void DragStampOnMouseDown(MouseEventArgs e)
        {
            // A drag starts only when the press is inside the rectangle of the stamp that is
            // already selected; pressing another stamp does not start one.
            if (_currentSelectedFrameRec != null && IsEditTarget(_currentSelectedFrameRec) &&
                _frameRect.Exists(rec => rec.FrameData == _currentSelectedFrameRec && rec.Rect.Contains(e.Location)))
            {
                _mousePtMove = e.Location;
                // Capture keeps mouse moves arriving even when the cursor leaves the viewer.
                this.Capture = true;
            }
        }

        /// <summary>
        /// スタンプをカーソルと一緒に動かす（離す位置がスタンプの上になり、下の写真のクリックにならない）。Undo はドラッグの最初の移動の前に一度だけ積む
        /// </summary>
        protected override void StartDragStampAnimationOnMouseMove(MouseEventArgs e)
        {
            // The combined scale turns screen pixels into page units: at preview scale 0.5 and
            // ScaleValue 1, a 3 px move becomes round(3/0.5) = 6.
            double scale = ServiceData.GetInstance().CommonData.PhotoBook.SizeInfo.PreviewImageScale * this.ScaleValue;
            int offsetX = (int)Math.Round((e.X - _mousePtMove.X) / scale);
            int offsetY = (int)Math.Round((e.Y - _mousePtMove.Y) / scale);
            // At scale 4 a 1 px move rounds to 0; the start point is not advanced, so small moves
            // add up until they round to a non-zero offset.
            if (offsetX == 0 && offsetY == 0)
            {
                return;
            }
            // Any rounding remainder is dropped here: at scale 2 a 5 px move gives round(2.5) = 2
            // (banker's rounding), and the leftover pixel is lost.
            _mousePtMove = e.Location;
            int resolution = ServiceData.GetInstance().CommonData.TemplateList.ProductData.Resolution;
            Action pushUndo = () => this.PushUndoStackInPhotoBookViewer("0808", true);
            // pushUndo is passed only until the first successful move of this drag; after that,
            // null is passed.
            if (ControllerContainer.Instance().StampController.MoveStampFrame(_currentSelectedFrameRec, this.CurrentPage, offsetX, offsetY, resolution, false, _commentOrStampDrag ? null : pushUndo))
            {
                // The flag is set only when the move succeeds, so a rejected first move still
                // carries pushUndo on the next attempt.
                _commentOrStampDrag = true;
                this.RefreshPage();
            }
        }

        /// <summary>
        /// ドラッグを終え、削除ボタンを戻す
        /// </summary>
        protected override void DragStampOnMouseUp(MouseEventArgs e)
        {
            // A press without any successful move leaves the flag false, and no refresh happens.
            if (_commentOrStampDrag)
            {
                _commentOrStampDrag = false;
                this.RefreshPage();
            }
        }
    }

    /// <summary>
    /// 自動補正（0850）：画像フレームを選択するだけで、操作ボタンは出さない
    /// </summary>
    public class PhotoBookViewer4ColorEdit : PhotoBookViewer4Edit
    {
        protected override bool IsEditTarget(SA.Frame frame)
        {
            return frame.Type == SA.FrameType.Image && frame.ImageData != null;
        }

        protected override void SetSelectStatus(Rectangle rec, SA.Frame frame)
        {
            base.SetSelectStatus(rec, frame);
            // The buttons are hidden after the base call, so they end up hidden whatever the base
            // set.
            this.SetImageButtonVisible(false);
        }
    }
}
