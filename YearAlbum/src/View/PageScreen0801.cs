/*
 * Runs the inner-page edit screen: a page viewer above and, along the bottom, a strip of candidate
 * thumbnails listing the images grouped to the current inner page. Strip clicks, drops on page
 * area, and remove or rotate requests from viewer frames go to the nested AutoLayoutControlFacade.
 * The facade toggles each image's Add or Remove reservation and turns the reservations into
 * undoable commands when the apply button is pressed. Dropping on an image frame instead swaps
 * that frame's image at once. Drag feedback uses the system image-list drag functions, bracketed
 * by BeginDrag and EndDrag and guarded by _isDragging.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using NorsaVex.Log;
using YearAlbum.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using YearAlbum.Model;
using YearAlbum.Controller.Command;
using ServiceApp.Common.Screen;
using AlroBex.Utility;
using NorsaVex.Interfaces;
using YAPreviewControl;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// The screen keeps no reservation list of its own. Every check reads ReserveType on the shared
    /// ImageDataList entries, so reservations made here are seen by the popups that use the same
    /// list.
    /// </summary>
    public class PageScreen0801 : EditInnerPageScreenBase
    {
        /// <summary>
        /// Assigned once, at the end of the constructor, and then used by every add, remove, rotate
        /// and apply path.
        /// </summary>
        private AutoLayoutControlFacade _autoLayoutControlFacade;

        /// <summary>
        /// P/Invoke declarations for the comctl32 image-list drag functions, which draw the drag
        /// image over a locked window themselves rather than through control painting.
        /// </summary>
        class DragHelper
        {
            /// <summary>
            /// Takes the image-list handle, the index of the image to drag, and the hotspot offset
            /// inside that image.
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);
            /// <summary>
            /// Moves the shown drag image to the given point, in the same coordinate space as the
            /// point given to DragEnter.
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern bool ImageList_DragMove(int x, int y);
            /// <summary>
            /// Ends the image-list drag; this screen calls it once per started drag, from its
            /// EndDrag handler.
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern void ImageList_EndDrag();
            /// <summary>
            /// The overload with a window handle locks that window for drawing and shows the drag
            /// image at the given point.
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern bool ImageList_DragEnter(int x, int y);
            /// <summary>
            /// Unlocks the window locked by DragEnter and hides the drag image.
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern bool ImageList_DragLeave(IntPtr hwndLock);
            /// <summary>
            /// Hides or shows the drag image without unlocking the window; it is used around
            /// synchronous repaints.
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            internal static extern bool ImageList_DragShowNolock(bool fShow);
        }

        /// <summary>
        /// Holds the one drag image. It is created empty in the constructor, refilled by
        /// UpdateDraggingBmp for each drag, and freed together with its images in Dispose.
        /// </summary>
        private ImageList _dragImageList;
        /// <summary>
        /// Set true only after BeginDrag has started the image-list drag and cleared in EndDrag;
        /// Dragging, EndDrag and a second BeginDrag check it so that drag-image calls are never
        /// made without a matching ImageList_BeginDrag.
        /// </summary>
        private volatile bool _isDragging; // ※マルチスレッドのイベントから参照するのでvolatile修飾
        /// <summary>
        /// Every drag image is 124 by 124, so the centre hotspot used by BeginDrag is 62, 62.
        /// </summary>
        private static readonly Size _draggingBmpSize = new Size(124, 124);

        /// <summary>
        /// The same object as the base _photoBookViewer, held with its concrete type for the frame
        /// events, HitTest4ImageFrame, HitTest4Frame and DropDrawFrame used here.
        /// </summary>
        private PhotoBookViewer4MiddlePageEdit _photoBookViewer4MiddlePageEdit;

        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent, which also attaches every strip event handler of this
        /// screen.
        /// </summary>
        private CandidateThumbnailLineView _candidateThumbnailLineView;

        /// <summary>
        /// Base construction runs first with a fresh PhotoBookViewer4MiddlePageEdit. The body then
        /// builds the strip, the drag image list and the four frame-event subscriptions, and
        /// creates the facade last.
        /// </summary>
        public PageScreen0801()
            : base( new PhotoBookViewer4MiddlePageEdit() )
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessStart);
            
            try
            {
                // The viewer is created by the base constructor call, so this cast to the concrete
                // type is always available once the base constructor has run.
                this._photoBookViewer4MiddlePageEdit = this._photoBookViewer as PhotoBookViewer4MiddlePageEdit;
                
                InitializeComponent();

                // ドラッグ中のImageListを作成
                this.CreateDraggingBmp();

                // Each subscription here has a matching removal in Dispose. While attached, the
                // viewer's event keeps a reference to this screen, so an event added here also
                // needs its removal there.
                this._photoBookViewer4MiddlePageEdit.FrameRemove += new FrameRemoveEventHandler( this._photoBookViewer_FrameRemove );
                this._photoBookViewer4MiddlePageEdit.FrameRotate += new FrameRotateEventHandler( this._photoBookViewer_FrameRotate );
                this._photoBookViewer4MiddlePageEdit.FrameExhange += new FrameExchangeEventHandler( this._photoBookViewer_FrameExhange );
                this._photoBookViewer4MiddlePageEdit.FrameTrim += new FrameTrimEventHandler( this._photoBookViewer_FrameTrim );

                // Created last, once the candidate strip exists, because the facade reaches into
                // this screen's candidate view and viewer.
                this._autoLayoutControlFacade = new AutoLayoutControlFacade( this );
            }
            catch ( Exception e )
            {
                // Non-service exceptions thrown during construction are wrapped as ProgramError
                // ServiceAppExceptions.
                throw new ServiceAppException( Errorlevel.Fail, ErrorCode.ProgramError, e.Message, e );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessEnd);
            }
        }

        #region ScreenID
        /// <summary>
        /// This ID is passed to the edit commands through SetProperty4Undo and
        /// ChangeUsingImageCommand4Net, so undo entries record this screen.
        /// </summary>
        public override string ScreenID
        {
            get { return "0801"; }
        }
        #endregion
        
        #region Initialize
        /// <summary>
        /// The base load runs before the strip is touched, so the strip adjustments below apply on
        /// top of whatever the base set up.
        /// </summary>
        protected override void EditPageScreenBase_Load( object sender, EventArgs e )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                base.EditPageScreenBase_Load( sender, e );

                // The strip is brought to the front so it stays above the page viewer area, which
                // it overlaps.
                _candidateThumbnailLineView.BringToFront();

                // Reads the screen-wide IsShowDate flag so the strip starts with the same date
                // setting as the rest of the screen.
                _candidateThumbnailLineView.ShowDate(
                    CommonData.GetInstance().ScreenData.IsShowDate
                );

                // The apply button is enabled only while some image holds a pending Add or Remove
                // reservation.
                this.UpdateApplyLayoutButton();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion

        #region Call event handler
        #region photoBookControlPanel_OnAutoAdjustColorClick
        protected override void photoBookControlPanel_OnAutoAdjustColorClick( object sender, EventArgs e )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );
            
            try
            {
                // Paired with ResumePageScreen in finally, so every exit, including a thrown
                // exception, runs both.
                this.SuspendPageScreen();

                Page currentPage = null;
                Frame selectedFrame = null;
                // ShowPupup0850 receives the current page and the selected frame and hands back a
                // page and a frame through the two ref locals; only the returned frame is used
                // afterwards.
                DialogResult dlgResult = this.ShowPupup0850( PageSeeker.Instance.CurrenrtPage, _photoBookViewer.CurrentSelectedFrame, ref currentPage, ref selectedFrame );
                
                // The selected frame is updated only on OK; on cancel only the page is refreshed.
                if ( dlgResult == DialogResult.OK )
                {
                    _photoBookViewer.CurrentSelectedFrame = selectedFrame;
                }

                _photoBookViewer.RefreshPage();

                // The base handler runs last, after the viewer has already been refreshed.
                base.photoBookControlPanel_OnAutoAdjustColorClick( sender, e );
            }
            catch ( ServiceAppException )
            {
                // A ServiceAppException passes through unchanged, keeping its level and code; any
                // other exception becomes a ProgramError with the original as its inner exception.
                throw;
            }
            catch ( Exception ex )
            {
                throw new ServiceAppException( Errorlevel.Fail, ErrorCode.ProgramError, ex.Message, ex );
            }
            finally
            {
                this.ResumePageScreen();
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion

        #region photoBookControlPanel_OnShowDateClick
        protected override void photoBookControlPanel_OnShowDateClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessStart);

            try
            {
                // The base handler runs first, so the strip reads IsShowDate as the base handler
                // leaves it, and Invalidate then repaints this screen.
                base.photoBookControlPanel_OnShowDateClick(sender, e);

                _candidateThumbnailLineView.ShowDate(
                    CommonData.GetInstance().ScreenData.IsShowDate
                );

                Invalidate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessEnd);
            }
        }
        #endregion
        
        #region photoBookControlPanel_OnAddCommentClick
        protected override void photoBookControlPanel_OnAddCommentClick( object sender, EventArgs e )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Starts null and is filled by AddComment through the ref parameter; when
                // AddComment returns false it is neither stored nor used.
                Frame changedFrame = null;
                // Navigates to screen 0807 only when AddComment reports success, after first
                // storing the frame it changed.
                bool moveOk = this.AddComment( ref changedFrame, false );
                if ( moveOk )
                {
                    this.StoreCurrentFrame( changedFrame );
                    base.GotoScreen( "0807" );
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion
        
        #region photoBookControlPanel_OnUndoClick
        protected override void photoBookControlPanel_OnUndoClick( object sender, EventArgs e )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );
            
            try
            {
                base.photoBookControlPanel_OnUndoClick( sender, e );
                
                // Undo can restore or clear reservations, so the apply button state is recomputed
                // afterwards.
                this.UpdateApplyLayoutButton();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion
        #endregion
        #region for candidate line
        /// <summary>
        /// 拡大クリックイベントハンドラ
        /// </summary>
        /// <param name="imageData"></param>
        private void _candidateThumbnailLineView_ClickZoom( ImageData imageData )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                this.SuspendPageScreen();

                // same instance?
                ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID( imageData.ImageID() );

                // data is the shared list's entry for the clicked ID, found again whichever object
                // the strip passed in. Popup 0802 gets it together with the full candidate list,
                // limited to single selection and without its rotate button.
                using ( Popup popup = new Popup("0802") )
                {
                    Popup0802 popupScreen = (Popup0802)popup.CurrentScreen;

                    popupScreen.SetImage( data, this.GetCandidateImageList() );
                    popupScreen.IsSingleSelectMode = true;
                    popupScreen.BtnRotateVisible = false;

                    popup.ShowDialog( base.ParentForm );

                    // The comparison is by reference, so the strip selection moves only when the
                    // popup ends on a different entry; that entry must be non-null for ImageID()
                    // to be called.
                    ImageData imageInPopup = popupScreen.GetCurrentImageData();
                    // If the user browsed to another image in the zoom popup, the strip selection
                    // follows it.
                    if ( imageInPopup != data )
                    {
                        _candidateThumbnailLineView.SetSelectedImage( imageInPopup.ImageID() );
                    }
                }
            }
            finally
            {
                this.ResumePageScreen();
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// 回転クリックイベントハンドラ
        /// </summary>
        /// <param name="imageData"></param>
        private void _candidateThumbnailLineView_ClickRotation( ImageData imageData )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // same instance?
                ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID( imageData.ImageID() );

                // Rotates by 90 degrees; RotateWithoutResetTrim is used so any existing trim is
                // kept.
                ControllerContainer.Instance().ImageController.RotateWithoutResetTrim( data, 90 );

                // The rotation is applied to the shared entry found by ID. Only the strip is
                // repainted, and the true argument makes its child controls repaint too.
                _candidateThumbnailLineView.Invalidate( true );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
       
        /// <summary>
        /// 配置クリックイベントハンドラ
        /// </summary>
        /// <param name="imageData"></param>
        /// <param name="doUndoStackPush"></param>
        private void _candidateThumbnailLineView_ClickAddImage( ImageData imageData, bool doUndoStackPush )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // This handler is called both by the strip and, while it is open, by popup 0809.
                // AddImage toggles the reservation, so a second call for the same image cancels
                // the first.
                ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID( imageData.ImageID() );

                // 自動レイアウトで配置
                _autoLayoutControlFacade.AddImage( data, doUndoStackPush );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// 拡大表示（MoreViewer用）クリックイベントハンドラ
        /// </summary>
        private void _candidateThumbnailLineView_ClickMoreView()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                this.SuspendPageScreen();

                // Popup 0809 reuses this screen's add, click and apply handlers, so reservations
                // made in it follow the same toggle and limit rules as the strip. The handlers are
                // removed again after the dialog closes and before the popup is disposed.
                using ( Popup popup = new Popup("0809") )
                {
                    ((Popup0809)popup.CurrentScreen).IsShowDate = CommonData.GetInstance().ScreenData.IsShowDate;
                    ((Popup0809)popup.CurrentScreen).AddImageHandler += new Popup0809.AddImageEventHandler( this._candidateThumbnailLineView_ClickAddImage );
                    ((Popup0809)popup.CurrentScreen).ClickImage += new ClickImageEventHandler( this._candidateThumbnailLineView_ClickImage );
                    ((Popup0809)popup.CurrentScreen).ClickInsert += new Func<bool>( this._candidateThumbnailLineView_ClickApplyLayout );
                    
                    popup.ShowDialog( base.ParentForm );

                    ((Popup0809)popup.CurrentScreen).AddImageHandler -= new Popup0809.AddImageEventHandler( this._candidateThumbnailLineView_ClickAddImage );
                    ((Popup0809)popup.CurrentScreen).ClickImage -= new ClickImageEventHandler( this._candidateThumbnailLineView_ClickImage );
                    ((Popup0809)popup.CurrentScreen).ClickInsert -= new Func<bool>( this._candidateThumbnailLineView_ClickApplyLayout );

                    // The popup may have added or applied reservations, so the button state is
                    // recomputed.
                    this.UpdateApplyLayoutButton();
                }

                // Reloads any thumbnails the popup may have left empty.
                _candidateThumbnailLineView.ReloadThumbIfNull();
            }
            finally
            {
                this.ResumePageScreen();
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// ドラッグ開始前イベントハンドラ
        /// </summary>
        /// <param name="imageData"></param>
        private void _candidateThumbnailLineView_BeginDrag( ImageData imageData )
        {
            // Ignores a second BeginDrag while one drag is active, so ImageList_BeginDrag is not
            // called twice before EndDrag.
            if ( this._isDragging )
            {
                return;
            }

            // same instance?
            ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID( imageData.ImageID() );
            // Each rejection below calls TerminateDrag so the strip ends its own drag state; none
            // of them set _isDragging, so Dragging and EndDrag see no active drag image.
            if ( data == null )
            {
                _candidateThumbnailLineView.TerminateDrag();
                return;
            }

            // Without a small thumbnail there is nothing to draw as the drag image, so the drag is
            // refused.
            if ( data.ThumbnailSmall == null )
            {
                _candidateThumbnailLineView.TerminateDrag();
                return;
            }

            if ( data.IsSelected )
            {
                _candidateThumbnailLineView.TerminateDrag();
                return;
            }

            if ( data.BrokenImage || data.NoImage )
            {
                _candidateThumbnailLineView.TerminateDrag();
                return;
            }

            //すでに追加予約済みなら処理しない
            if ( data.ReserveType == ImageEditReserveType.Add )
            {
                _candidateThumbnailLineView.TerminateDrag();
                return;
            }

            // 配置ボタンの点滅処理が走っていたらこの時だけ止める
            _candidateThumbnailLineView.ApplyLayoutButton.SuspendBlinkTimer();

            // 右半分をドラッグ前状態にする
            _photoBookViewer.IsPreviewMode = true;
            // The blink timer paused just above is resumed at the start of EndDrag. The rejections
            // above return before pausing it, so they need no resume. The preview mode set just
            // above is turned off again on every path of EndDrag once a drag has started.
            _photoBookViewer.Invalidate();

            // ドラッグ中のImageListを作成
            this.UpdateDraggingBmp( data );

            // ドラッグ開始時のマウス座標取得
            Point screenPos = Cursor.Position;
            // The hotspot offsets passed to ImageList_BeginDrag below, 62 and 62 (half of 124),
            // keep the cursor at the centre of the drag image.
            Point clientPos = this.PointToClient( screenPos );

            // ImageListにドラッグ開始を指示
            DragHelper.ImageList_BeginDrag( this._dragImageList.Handle, 0, _draggingBmpSize.Width / 2, _draggingBmpSize.Height / 2 );

            // ドロップ座標の補正
            Point screenPos2 = base.ParentForm.PointToScreen( base.Location );
            Point clientPos2 = this.PointToClient( screenPos2 );
            // Translates the cursor from screen coordinates into the coordinate space passed to
            // ImageList_DragEnter: the offset between this screen's location mapped to screen and
            // back to client is subtracted from the screen cursor position. The same formula is
            // used in the Dragging handler, so both must change together or the drag image will
            // jump on the first move.
            int hotSpotX = screenPos.X - ( screenPos2.X - clientPos2.X );
            int hotSpotY = screenPos.Y - ( screenPos2.Y - clientPos2.Y );

            // ドラッグ開始を指示
            DragHelper.ImageList_DragEnter( this.Handle, hotSpotX, hotSpotY );

            // DragEnter just above locks this screen's window, and DragLeave in EndDrag unlocks
            // the same handle. The main form's timeout timer, stopped next, is restarted at the
            // start of EndDrag. ParentForm must be a MainFormBase, or the cast yields null and the
            // call throws.
            this._isDragging = true;
            (this.ParentForm as MainFormBase).StopTimeOutTimer();
        }

        /// <summary>
        /// ドラッグ中イベントハンドラ
        /// </summary>
        /// <param name="e"></param>
        private void _candidateThumbnailLineView_Dragging( ImageData imageData, MouseEventArgs e )
        {
            // Runs on each mouse move. It does nothing unless BeginDrag finished, updates the drop
            // highlight only when the target changed, and always moves the drag image.
            if ( !this._isDragging )
            {
                return;
            }

            //カーソルの下に選択可能なフレームか見る
            ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID( imageData.ImageID() );
            // When the dragged image is selected, broken or missing, the highlight is left as it
            // is, but the drag image still follows the cursor.
            if ( this.CanAddImage( data ) )
            {
                // ドロップ可能な画像フレームか？
                Frame dropFrame = this._photoBookViewer4MiddlePageEdit.HitTest4ImageFrame();
                if ( dropFrame != null )
                {
                    Frame dropDrawFrame = this._photoBookViewer4MiddlePageEdit.DropDrawFrame;
                    // ulong.MaxValue stands for "no frame highlighted", so any hit frame compares
                    // unequal and triggers a redraw; the redraw runs only when the highlighted
                    // frame actually changes, which avoids a Refresh on every mouse move.
                    ulong dropDrawFrameID = dropDrawFrame == null ? ulong.MaxValue : (ulong)dropDrawFrame.FrameInstanceId;

                    // Example: moving within frame 5 keeps DropDrawFrame at 5 and skips the
                    // redraw, and entering frame 6 redraws once with 6 highlighted.
                    if ( dropFrame.FrameInstanceId != dropDrawFrameID )
                    {
                        this.UpdatePBViewer4Dragging( false, dropFrame );
                    }
                }
                else
                {
                    // 画像フレーム外ならページ全体にドロップ
                    bool isSelectedPage = this.HitTest4Page() ? true : false;

                    // 状態が変化していたら更新
                    if ( _photoBookViewer.IsSelectedPage != isSelectedPage || this._photoBookViewer4MiddlePageEdit.DropDrawFrame != null )
                    {
                        // Reached when the page highlight flips, or when a frame highlight remains
                        // from the previous move. Leaving a frame for empty page area, for
                        // instance, changes DropDrawFrame from that frame to null and turns the
                        // page highlight on in one redraw.
                        this.UpdatePBViewer4Dragging( isSelectedPage, null );
                    }
                }
            }

            // 現在位置にドラッグ画像を表示
            Point screenPos = Cursor.Position;
            Point screenPos2 = base.ParentForm.PointToScreen( base.Location );
            Point clientPos2 = this.PointToClient( screenPos2 );
            // DragMove runs on every call, even when no highlight changed, so the image keeps
            // following the cursor over any target.
            DragHelper.ImageList_DragMove( screenPos.X - ( screenPos2.X - clientPos2.X ), screenPos.Y - ( screenPos2.Y - clientPos2.Y ) );
        }

        /// <summary>
        /// Both highlight states are set together. Passing false with a frame highlights only that
        /// frame, and passing true with null highlights only the whole page.
        /// </summary>
        private void UpdatePBViewer4Dragging( bool isSelectedPage, Frame dropDrawFrame )
        {
            _photoBookViewer.IsSelectedPage = isSelectedPage;
            this._photoBookViewer4MiddlePageEdit.DropDrawFrame = dropDrawFrame;

            // The drag image is hidden while the viewer repaints synchronously and shown again
            // afterwards, so the repaint does not leave traces of the drag image on the viewer.
            DragHelper.ImageList_DragShowNolock( false );
            base._photoBookViewer.Refresh();
            DragHelper.ImageList_DragShowNolock( true );
        }

        /// <summary>
        /// ドラッグ終了イベントハンドラ
        /// </summary>
        /// <param name="e"></param>
        private void _candidateThumbnailLineView_EndDrag( ImageData imageData )
        {
            // Tears down the image-list drag, restarts the timers, then decides the drop. A hit on
            // a frame whose image is not pending removal swaps images through an undoable command,
            // and a hit on page area outside frames toggles an Add reservation. Every other case
            // falls through to the common reset at the end.
            if ( !this._isDragging )
            {
                return;
            }

            // ドラッグを中止
            DragHelper.ImageList_DragLeave( this.Handle );

            // ドラッグを終了
            DragHelper.ImageList_EndDrag();

            // Cleared right after the image-list drag has ended and before the drop is handled, so
            // an exception below cannot leave the next drag blocked by a stale flag.
            this._isDragging = false;

            // same instance?
            ImageData data = CommonData.GetInstance().ImageDataList.FindFromImageID( imageData.ImageID() );

            // ドラッグ開始前に止めたが終了時に必ず走るように戻す
            (this.ParentForm as MainFormBase).StartTimeOutTimer();
            _candidateThumbnailLineView.ApplyLayoutButton.ResumeBlinkTimer();

            if ( CanAddImage( data ) )
            {
                // The drop target is hit-tested again here instead of being taken from
                // DropDrawFrame, which is cleared just below.
                Frame dropFrame = this._photoBookViewer4MiddlePageEdit.HitTest4ImageFrame();
                
                // 右半分を通常状態にする
                _photoBookViewer.IsSelectedPage = false;
                // A frame with no image, or whose image is reserved for removal, gets no swap;
                // both cases fall through to the common reset.
                this._photoBookViewer4MiddlePageEdit.DropDrawFrame = null;
                
                // ----------------------------------------------------------------
                // 差し替え or 自動レイアウトで新規配置
                // ----------------------------------------------------------------
                if ( dropFrame != null )
                {
                    // ----------------------------------------------------------------
                    // 差し替え
                    // ----------------------------------------------------------------
                    if ( dropFrame.ImageData != null )
                    {
                        // ----------------------------------------------------------------------
                        // 削除予約中の画像は差し替えない
                        // ----------------------------------------------------------------------
                        if ( dropFrame.ImageData.ReserveType == ImageEditReserveType.Remove )
                        {
                            //処理終了
                        }
                        else
                        {
                            // undo用にコマンド登録
                            CommandInvoker command = new CommandInvoker( 1 );
                            // A separate one-slot invoker, not the facade, runs the swap at once
                            // instead of waiting for the apply button. SetProperty4Undo records
                            // the frame that was selected before the swap, together with this
                            // screen ID.
                            ICommand changeImage = ChangeUsingImageCommand4Net.Create( PageSeeker.Instance.CurrenrtPage, dropFrame, data, this.ScreenID );
                            ( changeImage as BaseEditCommand ).SetProperty4Undo( this._photoBookViewer.CurrentSelectedFrame, this.ScreenID );
                            // Store places the single command in the invoker's slot, and Execute
                            // then runs it and reports success.
                            command.Store( changeImage );
                            
                            bool changeOk = command.Execute();
                            if ( changeOk == true )
                            {
                                // Preview mode ends before the refresh, so the page repaints in
                                // its normal state with the swapped frame.
                                _photoBookViewer.IsPreviewMode = false;
                                this._photoBookViewer.RefreshPage( dropFrame );

                                // 候補から選択が外れていたら候補も更新
                                this.UpdateCandidateList4ClearSelected();
                                // Return on success skips the generic reset below; a failed swap
                                // falls through to that reset instead.
                                return;
                            }
                        }
                    }
                }
                // ----------------------------------------------------------------
                // 自動レイアウトで新規配置
                // ----------------------------------------------------------------
                else if ( this.HitTest4Page() )
                {
                    // BeginDrag already refused images reserved for Add, so for an image in state
                    // None the toggle below sets Add. IsSelectedPage and DropDrawFrame were
                    // cleared above, and preview mode is ended here because the return skips the
                    // common reset.
                    _photoBookViewer.IsPreviewMode = false;
                    // 自動レイアウトで配置
                    _autoLayoutControlFacade.AddImage( data, true );
                    return;
                }
            }

            // Common exit for rejected, missed or failed drops: preview and page highlight are
            // cleared and the viewer repaints.
            _photoBookViewer.IsPreviewMode = false;
            _photoBookViewer.IsSelectedPage = false;

            // 右半分を通常状態にする
            _photoBookViewer.Invalidate();
        }
        #endregion

        #region collaboration Edit
        /// <summary>
        /// Removal from a frame is only a reservation. RemoveImage toggles the frame's image
        /// between None and Remove and refreshes the page; the layout is not rebuilt here.
        /// </summary>
        private void _photoBookViewer_FrameRemove(Frame frame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessStart);

            try
            {
                _autoLayoutControlFacade.RemoveImage( frame.ImageData );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessEnd);
            }
        }

        /// <summary>
        /// Rotation is not a reservation: RotateImage asks for the angle in popup 0810 and runs its
        /// command at once.
        /// </summary>
        private void _photoBookViewer_FrameRotate(Frame frame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessStart);

            try
            {
                _autoLayoutControlFacade.RotateImage( frame.ImageData );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessEnd);
            }
        }

        /// <summary>
        /// The trim popup works on the viewer's currently selected frame and the current page. On
        /// OK the layout is recomputed with NewLayout, and the page is refreshed however the popup
        /// closed.
        /// </summary>
        private void _photoBookViewer_FrameTrim(Frame frame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessStart);

            try
            {
                this.SuspendPageScreen();

                using (Popup popup = new Popup("0804"))
                {
                    (popup.CurrentScreen as Popup0804).CurrentFrame = this._photoBookViewer.CurrentSelectedFrame;
                    (popup.CurrentScreen as Popup0804).CurrentPage = PageSeeker.Instance.CurrenrtPage;
                    (popup.CurrentScreen as Popup0804).CancelledPopup += new CancelPopupHandler(this.Popup_CancelledPopup);
                    
                    DialogResult result = popup.ShowDialog(base.ParentForm);

                    if (result == DialogResult.OK)
                    {
                        ControllerContainer.Instance().PhotoBookController.NewLayout(ServiceData.GetInstance().CommonData.PhotoBook, PageSeeker.Instance.CurrenrtPage);
                    }

                    (popup.CurrentScreen as Popup0804).CancelledPopup -= new CancelPopupHandler(this.Popup_CancelledPopup);

                    this._photoBookViewer.RefreshPage();
                }
            }
            finally
            {
                this.ResumePageScreen();
                LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessEnd);
            }

        }

        /// <summary>
        /// Popup 0803 gets the frame argument itself. Afterwards the page is refreshed whatever the
        /// result, and any strip thumbnails left empty are reloaded.
        /// </summary>
        private void _photoBookViewer_FrameExhange(Frame frame)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessStart);

            try
            {
                this.SuspendPageScreen();

                using (Popup popup = new Popup("0803"))
                {
                    Popup0803 exchangePopup = popup.CurrentScreen as Popup0803;
                    exchangePopup.CurrentPage = PageSeeker.Instance.CurrenrtPage;
                    exchangePopup.CurrentFrame = frame;
                    exchangePopup.CancelledPopup += new CancelPopupHandler(this.Popup_CancelledPopup);

                    popup.ShowDialog(base.ParentForm);

                    exchangePopup.CancelledPopup -= new CancelPopupHandler(this.Popup_CancelledPopup);

				    this._photoBookViewer.RefreshPage();
                }

                _candidateThumbnailLineView.ReloadThumbIfNull();
            }
            finally
            {
                this.ResumePageScreen();
                LogWriterCS.Instance.WriteLog(LogLevel.Low, LogMessage.ProcessEnd);
            }
        }
        #endregion

        /// <summary>
        /// 画面表示時処理
        /// </summary>
        public override void Activate()
        {
            // The advice popup appears only while IsFirstPageScreen0801 is true. The flag is
            // cleared after the dialog closes, so the popup shows once for as long as the shared
            // screen data keeps the flag.
            if ( CommonData.GetInstance().ScreenData.ShowPopupFlagHolder.IsFirstPageScreen0801 == true )
            {
                using ( Popup popup = new Popup("I001") )
                {
                    PopupI001 popupScreen = popup.CurrentScreen as PopupI001;
                    popupScreen.Information = PopupI001.InformationType.Info053;
                    popupScreen.Button = PopupI001.ButtonType.Ok;
                    popupScreen.URL = ServiceData.GetInstance().Config.UrlAdvicePageEdit;
                    
                    popup.ShowDialog( base.ParentForm );
                }
                CommonData.GetInstance().ScreenData.ShowPopupFlagHolder.IsFirstPageScreen0801 = false;
            }

            // Queued on every activation, before base.Activate runs, so thumbnails the strip still
            // lacks are requested again.
            _candidateThumbnailLineView.AddThumbnailLoadTaskAsNecessary();
            
            base.Activate();
        }

        #region Private functions
        
        #region 候補サムネイル表示エリアからのイベント
        /// <summary>
        /// Serves both the strip's apply button and popup 0809's insert event. It returns false
        /// when ApplyLayout refuses because the image count would exceed the page maximum, and the
        /// button state is then left unchanged.
        /// </summary>
        private bool _candidateThumbnailLineView_ClickApplyLayout()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );
            
            try
            {
                bool isSucceeded = this._autoLayoutControlFacade.ApplyLayout();
                if ( !isSucceeded )
                {
                    return false;
                }

                this.UpdateApplyLayoutButton();

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// Worked cases: a missing image returns true. An image in state None or Remove returns
        /// true and is left untouched. An image reserved for Add is toggled back to None, the strip
        /// selection is cleared, and false is returned.
        /// </summary>
        private bool _candidateThumbnailLineView_ClickImage( ImageData imageData )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );
            
            try
            {
                // The return value follows the caller's contract: true for a missing image or one
                // not reserved for Add, false once an Add reservation has been toggled off here.
                if ( imageData.NoImage )
                {
                    return true;
                }

                if ( imageData.ReserveType != ImageEditReserveType.Add )
                {
                    return true;
                }

                // AddImage toggles: for an image already reserved for Add, this call sets it back
                // to None.
                this._autoLayoutControlFacade.AddImage( imageData, true );

                this.UpdateCandidateList4ClearSelected();

                return false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        protected override void btnBackPage_Click( object sender, EventArgs e )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // The wait cursor is shown only when the destination is an inner page; the check
                // reads the previous page before the base handler moves to it.
                bool needWaitCursor = PageSeeker.Instance.PreviousPage.Type == PageType.InnerPage;
                // The base handler is passed in as a delegate, so the cursor change wraps exactly
                // its run.
                this.InvokeEventHandlerWithWaitCursor( needWaitCursor, base.btnBackPage_Click, sender, e );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        protected override void btnNextPage_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Same rule as the back button, tested against the page the base handler is about
                // to show.
                bool needWaitCursor = PageSeeker.Instance.NextPage.Type == PageType.InnerPage;
                this.InvokeEventHandlerWithWaitCursor( needWaitCursor, base.btnNextPage_Click, sender, e );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// Sets Cursor.Current only when asked and restores the default cursor only in that case,
        /// so a caller passing false leaves the cursor as it found it.
        /// </summary>
        private void InvokeEventHandlerWithWaitCursor( bool needWaitCursor, EventHandler eventHandler, object sender, EventArgs e )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                if ( needWaitCursor )
                {
                    Cursor.Current = Cursors.WaitCursor;
                }

                eventHandler( sender, e );
            }
            finally
            {
                // The cursor is restored in finally so an exception from the handler still resets
                // it.
                if ( needWaitCursor )
                {
                    Cursor.Current = Cursors.Default;
                }

                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion

        #region イベント解除
        protected override void Dispose( bool disposing )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Only when disposing: the four frame handlers are detached and the drag images
                // freed, both before components and the base are disposed.
                if ( disposing )
                {
                    // 入替のイベントを解除
                    this._photoBookViewer4MiddlePageEdit.FrameRemove -= new FrameRemoveEventHandler( this._photoBookViewer_FrameRemove );
                    this._photoBookViewer4MiddlePageEdit.FrameRotate -= new FrameRotateEventHandler( this._photoBookViewer_FrameRotate );
                    this._photoBookViewer4MiddlePageEdit.FrameExhange -= new FrameExchangeEventHandler( this._photoBookViewer_FrameExhange );
                    this._photoBookViewer4MiddlePageEdit.FrameTrim -= new FrameTrimEventHandler( this._photoBookViewer_FrameTrim );

                    // ドラッグ中のImageListを破棄
                    this.DisposeDraggingBmp();
                }

                if ( disposing && components != null )
                {
                    components.Dispose();
                }

                base.Dispose( disposing );
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion

        /// <summary>
        /// ページのロード・コマンド処理時
        /// フレーム追加や削除したクレジットフレームの復活もここで行います
        /// </summary>
        /// <param name="currentPage">表示するページ</param>
        protected internal override void OnChangedCurrentPage( Page currentPage )
        {
            // Order: rebuild the strip for the new page, run the base page change, then recompute
            // the apply button. The repaint for the page-info text sits in finally, so it runs
            // even if one of these steps throws.
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                this.SuspendPageScreen();

                // The candidate strip is rebuilt before the base page change; the apply button is
                // refreshed afterwards because reservations may differ.
                this.UpdateCandidateList4MoveCurrentPage();

                base.OnChangedCurrentPage( currentPage );
                
                this.UpdateApplyLayoutButton();
            }
            finally
            {
                this.ResumePageScreen();

                // In page-info mode the whole screen repaints so the file names drawn in OnPaint
                // match the new page.
                if ( ServiceData.GetInstance().Config.ShowLayoutPageInfo )
                {
                    this.Refresh();
                }

                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// 候補サムネイル一覧を作り直さずにページ変更時の処理を行います
        /// </summary>
        /// <param name="currentPage"></param>
        internal void OnChangedCurrentPageWithoutUpdateCandidateThumbnailLineView( Page currentPage )
        {
            // Unlike OnChangedCurrentPage, it neither rebuilds the strip nor recomputes the apply
            // button, and it does not repaint for the page-info text.
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                this.SuspendPageScreen();

                // Variant for callers that keep the strip contents: only the selection is cleared.
                this.UpdateCandidateList4ClearSelected();

                base.OnChangedCurrentPage( currentPage );
            }
            finally
            {
                this.ResumePageScreen();
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// 前画面へ遷移
        /// </summary>
        public override void GotoBack()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Stops the thumbnail loader thread before leaving this screen.
                _candidateThumbnailLineView.CloseThumbLoadThread();

                base.GotoBack();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion
        #region Override functions

        /// <summary>
        /// ビューワのマウスダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void _photoBookViewer_AfterPhotoBookViewerMouseDown( object sender, MouseEventArgs e )
        {
            // The base handler runs first. Worked case: clicking the already selected image frame
            // whose image is reserved for Remove calls RemoveImage, whose toggle turns Remove back
            // into None. Non-image frames, other frames and unreserved images are left as the base
            // handler leaves them.
            base._photoBookViewer_AfterPhotoBookViewerMouseDown(sender, e);
            
            Frame f = this._photoBookViewer4MiddlePageEdit.HitTest4Frame();
            if ( f == null )
            {
                return;
            }

            // 画像フレーム以外は処理しない
            if ( f.Type != FrameType.Image )
            {
                return;
            }
            
            // 現在選択中のフレームを再クリック時の再追加対応
            if ( f == this._photoBookViewer4MiddlePageEdit.CurrentSelectedFrame )
            {
                ImageData image = f.ImageData;
                if ( image != null && image.ReserveType == ImageEditReserveType.Remove )
                {
                    this._autoLayoutControlFacade.RemoveImage( image );
                }
            }
        }

        #endregion

        #region Candidate line operations
        /// <summary>
        /// BeginUpdate and EndUpdate bracket the removal, refill and selection clearing as one
        /// batch on the strip.
        /// </summary>
        private void UpdateCandidateList4MoveCurrentPage()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Pending thumbnail loads are cleared first so no load task targets a thumbnail
                // removed by RemoveAll.
                _candidateThumbnailLineView.ClearThumbLoadTask();
                _candidateThumbnailLineView.BeginUpdate();

                _candidateThumbnailLineView.RemoveAll();
                _candidateThumbnailLineView.AddRange( this.GetCandidateImageList() );
                _candidateThumbnailLineView.ClearSelected();

                _candidateThumbnailLineView.EndUpdate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// Needs a current page, and returns a new list on every call, so callers can keep or
        /// change it without touching ImageDataList.
        /// </summary>
        private List<ImageData> GetCandidateImageList()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Only inner pages have candidates; every other page type gets an empty list.
                if ( PageSeeker.Instance.CurrenrtPage.Type != PageType.InnerPage )
                {
                    return new List<ImageData>(0);
                }

                // Candidates are the images whose GroupIndex equals the current inner-page index.
                List<ImageData> cdint = CommonData.GetInstance().ImageDataList.List.FindAll(
                    i => ( i.GroupIndex == PageSeeker.Instance.InnerPageIndex ) 
                );

                // List.Sort is not stable, so images with the same capture time may come out in
                // either order.
                cdint.Sort(
                    delegate( ImageData a, ImageData b )
                    {
                        // Sorts by capture time; images without a capture time come first.
                        return Nullable.Compare( a.MetaData.DateTimeOriginal, b.MetaData.DateTimeOriginal );
                    }
                );

                return cdint;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// Clears only the strip selection and repaints; reservations are not touched.
        /// </summary>
        private void UpdateCandidateList4ClearSelected()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                _candidateThumbnailLineView.ClearSelected();

                _candidateThumbnailLineView.Invalidate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }
        #endregion

        /// <summary>
        /// The list starts empty, and images added later are shown at this 124 by 124 size.
        /// </summary>
        private void CreateDraggingBmp()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                this._dragImageList = new ImageList();
                this._dragImageList.ImageSize = _draggingBmpSize;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        private void DisposeDraggingBmp()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // Images are disposed one by one and then the list; after this the field is null,
                // so no later drag calls may run.
                foreach ( Image img in this._dragImageList.Images )
                {
                    img.Dispose();
                }
                this._dragImageList.Dispose();
                this._dragImageList = null;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// The old images are disposed and cleared before the new bitmap is built. Any exception
        /// while drawing or rotating disposes the half-built bitmap and is rethrown, leaving the
        /// list empty.
        /// </summary>
        private void UpdateDraggingBmp( ImageData imageData )
        {
            Bitmap bmp = null;
            try
            {
                // The previous drag bitmap is disposed and cleared so the list always holds
                // exactly one image at index 0, which BeginDrag uses.
                foreach ( Image img in this._dragImageList.Images )
                {
                    img.Dispose();
                }
                this._dragImageList.Images.Clear();

                // Bitmap(width, height) uses a 32-bit format with alpha, so Clear(Transparent)
                // keeps everything outside the fitted thumbnail see-through; without a thumbnail
                // the whole image stays transparent.
                bmp = new Bitmap( _draggingBmpSize.Width, _draggingBmpSize.Height );
                using ( Graphics g = Graphics.FromImage( bmp ) )
                {
                    g.Clear( Color.Transparent );

                    if ( imageData.ThumbnailSmall != null )
                    {
                        Size imageSize = new Size( imageData.ThumbnailSmall.Width, imageData.ThumbnailSmall.Height );
                        Rectangle imageRect = new Rectangle();
                        double resizeRatio = 0;
                        // The thumbnail is fitted inside 124x124 and centred; e.g. a fitted size
                        // of 124x93 gives X = 0 and Y = (124-93)/2 = 15.
                        imageRect.Size = ImageUtility.CalcFitSize( _draggingBmpSize, imageSize, true, ref resizeRatio );
                        imageRect.X = ( _draggingBmpSize.Width - imageRect.Width ) / 2;
                        imageRect.Y = ( _draggingBmpSize.Height - imageRect.Height ) / 2;

                        // The source rectangle is the whole thumbnail in pixels, scaled into
                        // imageRect.
                        g.DrawImage( imageData.ThumbnailSmall, imageRect, 0, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel );
                    }
                }

                // Rotation is applied to the finished bitmap so the drag image matches how the
                // photo is shown.
                ControllerContainer.Instance().ImageController.Rotate( bmp, imageData.IORotationPlusRotate );

                this._dragImageList.Images.Add( bmp );
            }
            catch
            {
                // The bitmap is disposed only on failure; on success ownership passes to the
                // ImageList and it is freed by the next update or by DisposeDraggingBmp.
                if ( bmp != null )
                {
                    bmp.Dispose();
                    bmp = null;
                }
                throw;
            }
        }

        /// <summary>
        /// 画像を追加できるか
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        private bool CanAddImage( ImageData imageData )
        {
            // すでに選択中の画像?
            if ( imageData.IsSelected )
            {
                return false;
            }

            // 壊れた画像?
            if ( imageData.BrokenImage )
            {
                return false;
            }

            // 存在しない画像?
            if ( imageData.NoImage )
            {
                return false;
            }

            // ReserveType is not checked, so images reserved for Add or Remove pass; BeginDrag
            // tests Add reservations itself. imageData must not be null.
            return true;
        }

        /// <summary>
        /// Delegates to the viewer's own page hit test.
        /// </summary>
        private bool HitTest4Page()
        {
            return _photoBookViewer.HitTest4Page();
        }

        private void SuspendPageScreen()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        private void ResumePageScreen()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );
            
            try
            {
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// The action is counted under "801" in the market log before the base handler runs, so it
        /// is counted even if the base handler fails.
        /// </summary>
        protected override void photoBookControlPanel_OnChangeLayoutClick( object sender, EventArgs e )
        {
            MarketLogExtension marketLogExtension = CommonData.GetInstance().MarketLog;
            marketLogExtension.IncrementActionList( "801", "LayoutChange", "" );

            base.photoBookControlPanel_OnChangeLayoutClick( sender, e );
        }

        private bool ConfirmI043IfNeed( bool hasImage )
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                bool result = true;   // default: 編集可

                if ( hasImage )
                {
                    return result;
                }

                // 画像がのっていないのでI043を表示
                using ( Popup popup = new Popup("I001") )
                {
                    (popup.CurrentScreen as PopupI001).Information = PopupI001.InformationType.Info043;
                    (popup.CurrentScreen as PopupI001).Button = PopupI001.ButtonType.YesNo;

                    DialogResult ret = popup.ShowDialog( base.ParentForm );

                    // Returns true when the user answers No and false otherwise; when the frame
                    // has an image, true is returned without asking.
                    if ( ret == DialogResult.No )
                    {
                        result = true;
                        return result;
                    }
                    else
                    {
                        result = false;
                        return result;
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// Draws only when ShowLayoutPageInfo is set. It shows the current page's file name and its
        /// auto-layout file name, directories stripped, as "name / name" in black at 5, 5.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            if ( ServiceData.GetInstance().Config.ShowLayoutPageInfo )
            {
                using ( var brush = new SolidBrush( Color.Black ) )
                using ( var font = TextController.ConvertDispFontSizePoint2Pixel( new Font( "メイリオ", 12 ) ) )
                {
                    e.Graphics.DrawString(
                        string.Format( "{0} / {1}",
                            Path.GetFileName( PageSeeker.Instance.CurrenrtPage.FilePath ),
                            Path.GetFileName( PageSeeker.Instance.CurrenrtPage.AutoLayoutFilePath )
                        ),
                        font,
                        brush,
                        new Point( 5, 5 )
                    );
                }
            }
        }

        /// <summary>
        /// From another thread the update is queued with BeginInvoke and the method returns at
        /// once, so the button may change only after the caller has moved on.
        /// </summary>
        private void UpdateApplyLayoutButton()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                // May be called from another thread; the call is re-posted to the UI thread
                // because the strip control is touched.
                if ( base.InvokeRequired )
                {
                    base.BeginInvoke( new Action( () =>
                    {
                        this.UpdateApplyLayoutButton();
                    } ) );
                    return;
                }
                
                // Enabled while at least one image in the whole list carries an Add or Remove
                // reservation.
                bool enable = (
                    CommonData.GetInstance().ImageDataList.List.Exists( i => i.ReserveType != ImageEditReserveType.None )
                );
                _candidateThumbnailLineView.ApplyLayoutEnable = enable;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        /// <summary>
        /// Invalidates the strip's highlight thumbnail so a changed reservation shows on its next
        /// paint.
        /// </summary>
        private void InvalidateHighlightCandidateThumbnail()
        {
            LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

            try
            {
                _candidateThumbnailLineView.HighlightCandidateThumbnail.Invalidate();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// The strip covers 0, 473 to 1024, 628. Anchored bottom, left and right, it keeps its
        /// distance to the bottom edge and stretches with the width. All of its event handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this._candidateThumbnailLineView = new CandidateThumbnailLineView();
            this.SuspendLayout();
            // 
            // _candidateThumbnailLineView
            // 
            this._candidateThumbnailLineView.Name = "_candidateThumbnailLineView";
            this._candidateThumbnailLineView.Parent = this;
            this._candidateThumbnailLineView.Location = new Point( 0, 473 );
            this._candidateThumbnailLineView.Size = new Size( 1024, 155 );
            this._candidateThumbnailLineView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._candidateThumbnailLineView.BackColor = Color.Transparent;
            this._candidateThumbnailLineView.ClickAddImage += new AddImageEventHandler( this._candidateThumbnailLineView_ClickAddImage );
            this._candidateThumbnailLineView.ClickRotation += new ImageEventHandler( this._candidateThumbnailLineView_ClickRotation );
            this._candidateThumbnailLineView.ClickZoom += new ImageEventHandler( this._candidateThumbnailLineView_ClickZoom );
            this._candidateThumbnailLineView.ClickMoreView += new MethodInvoker( this._candidateThumbnailLineView_ClickMoreView );
            this._candidateThumbnailLineView.BeginDrag += new ImageEventHandler( this._candidateThumbnailLineView_BeginDrag );
            this._candidateThumbnailLineView.Dragging += new DraggingImageEventHandler( this._candidateThumbnailLineView_Dragging );
            this._candidateThumbnailLineView.EndDrag += new ImageEventHandler( this._candidateThumbnailLineView_EndDrag );
            this._candidateThumbnailLineView.ClickApplyLayout += new Func<bool>( this._candidateThumbnailLineView_ClickApplyLayout );
            this._candidateThumbnailLineView.ClickImage += new ClickImageEventHandler( this._candidateThumbnailLineView_ClickImage );
            // 
            // PageScreen0801
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 12F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Name = "PageScreen0801";
            this.Controls.Add( this._candidateThumbnailLineView );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        #region AutoLayoutControlFacade
        /// <summary>
        /// Holds the pending add, remove and rotate reservations for the current page and turns
        /// them into undoable commands through a one-slot command invoker.
        /// </summary>
        class AutoLayoutControlFacade : CommandInvoker
        {
            /// <summary>
            /// The owning screen. The facade reads its viewer, strip and ParentForm and calls its
            /// private update methods, which a nested class is allowed to do.
            /// </summary>
            private PageScreen0801 _page0801;

            internal AutoLayoutControlFacade( PageScreen0801 page0801 )
                : base( 1 )
            {
                _page0801 = page0801;
            }

            /// <summary>
            /// Wraps the action in a WaitCircle and executes it for the screen's ParentForm;
            /// ApplyLayout and RotateImage run their commands through here.
            /// </summary>
            private void DoActionWithWaitCircle( Action act )
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

                try
                {
                    WaitCircle waitCircle = new WaitCircle( act );

                    waitCircle.Execute( _page0801.ParentForm );
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
                }
            }

            /// <summary>
            /// 「配置」ボタン押下時
            /// </summary>
            /// <returns></returns>
            internal bool ApplyLayout()
            {
                // Flow: check the image limit, run ApplyLayoutCommand behind the wait circle,
                // rebuild the layout, repoint the viewer, pick a selection, then refresh the strip
                // and the control panel. It returns false only when the limit check fails.
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );
                
                try
                {
                    // 「写真をページ内の最大枚数以内に入れて自動レイアウト」の条件を満たしているかチェック
                    if ( !this.IsUnderMaxImageCountPerPage4ApplyLayout() )
                    {
                        // Info018 is shown with an OK button, and nothing on the page changes.
                        this.ShowInfoPopupOK( PopupI001.InformationType.Info018 );
                        return false;
                    }

                    // The command is created inside the action, so it is built from the current
                    // page as it stands when the wait circle runs it.
                    Action act = () =>
                    {
                        ICommand command = ApplyLayoutCommand.Create( PageSeeker.Instance.CurrenrtPage );
                        ( command as BaseEditCommand ).SetProperty4Undo( this._page0801._photoBookViewer.CurrentSelectedFrame, this._page0801.ScreenID );
                        ( command as BaseEditCommand ).DoUndoStackPush = true;

                        // Runs through the facade's own one-slot base invoker.
                        bool execOK = base.InvokeSingleCommand( command );
                        if ( !execOK )
                        {
                            // The command runs inside the wait-circle action, so a failed command
                            // is reported as an exception rather than a return value.
                            throw new ServiceAppException( Errorlevel.Fail, ErrorCode.ProgramError, "Failed ApplyLayoutCommand." );
                        }
                    };

                    // ウェイトカーソル
                    this.DoActionWithWaitCircle( act );

                    // New layout runs after the command, then the viewer is re-pointed at the
                    // current page so it does not keep showing stale frames.
                    ControllerContainer.Instance().PhotoBookController.NewLayout( CommonData.GetInstance().PhotoBook, PageSeeker.Instance.CurrenrtPage );

                    // 選択フレームも更新しなくてはならない
                    _page0801._photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;

                    // Selects the image frame with the lowest Id; a page with no image frames
                    // resets the selection and buttons instead.
                    Frame selectedFrame = PhotoBookController.GetImageFrameListInPage( PageSeeker.Instance.CurrenrtPage ).OrderBy( f => f.Id ).FirstOrDefault();
                    // FirstOrDefault yields null for a page with no image frames. Otherwise the
                    // lowest Id wins; for example, frames with Ids 7, 3 and 5 select frame 3.
                    if( selectedFrame != null )
                    {
                        this._page0801._photoBookViewer.RefreshPage( selectedFrame );
                    }
                    else
                    {
                        _page0801._photoBookViewer.InitialSelectedFrame();
                        _page0801._photoBookViewer.InitialOperationBtn();
                        this._page0801._photoBookViewer.RefreshPage();
                    }

                    // The strip selection and the control panel's enabled state are refreshed
                    // last, after the page has its new frames.
                    _page0801.UpdateCandidateList4ClearSelected();
                    _page0801.UpdatePhotobookControlPanelEnable( PageSeeker.Instance.CurrenrtPage );

                    return true;
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
                }
            }
            #region サポートメソッド
            /// <summary>
            /// Equality passes: with a maximum of 6, a count of 6 is accepted and a count of 7
            /// shows Info018.
            /// </summary>
            private bool IsUnderMaxImageCountPerPage4ApplyLayout()
            {
                ConfigCategory config = CommonData.GetInstance().SelectedConfigCategory;

                // Count = images used on the page, minus those reserved for removal, plus those
                // reserved for adding; e.g. 4 used, 1 removal and 2 additions give 5. The
                // reservation counts span the whole image list, not only the current page.
                int count = PhotoBookController.GetUsingImageListInPage( PageSeeker.Instance.CurrenrtPage ).Count;        // ページ内の使用済の画像数
                count -= CommonData.GetInstance().ImageDataList.List.Count( i => i.ReserveType == ImageEditReserveType.Remove );   // マイナス、削除対象
                count += CommonData.GetInstance().ImageDataList.List.Count( i => i.ReserveType == ImageEditReserveType.Add );       // プラス、追加対象

                if ( count <= config.MaxImageCountPerPage )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            #endregion
            #region CaseAdd
            /// <summary>
            /// The file check comes first, so a missing file throws NoFile before the reservation
            /// changes. The action is counted in the market log on every toggle, including one that
            /// cancels an Add.
            /// </summary>
            internal void AddImage( ImageData imageData, bool doUndoStackPush )
            { 
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

                try
                {
                    // ファイル存在チェック（ファイルが削除される場合があるので）
                    if ( !File.Exists( imageData.CurFilePath ) )
                    {
                        throw new ServiceAppException( Errorlevel.Fail, ErrorCode.NoFile, String.Format( "Image({0}) is not found.", imageData.CurFilePath ) );
                    }
                    
                    MarketLogExtension marketLogExtension = CommonData.GetInstance().MarketLog;
                    marketLogExtension.IncrementActionList( "801", "ImageAdd", "" );

                    // Toggles the reservation: None becomes Add (and the strip selection is
                    // cleared); any other state, including Remove, becomes None.
                    if ( imageData.ReserveType == ImageEditReserveType.None )
                    {
                        imageData.ReserveType = ImageEditReserveType.Add;
                        _page0801._candidateThumbnailLineView.ClearSelected();
                    }
                    else
                    {
                        imageData.ReserveType = ImageEditReserveType.None;
                    }

                    // The apply button, the strip highlight and the viewer are all refreshed, so
                    // each shows the new reservation.
                    _page0801.UpdateApplyLayoutButton();
                    _page0801.InvalidateHighlightCandidateThumbnail();

                    _page0801._photoBookViewer.Invalidate();
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
                }
            }
            /// <summary>
            /// ページ内の最大枚数未満の写真しか配置されていないか？
            /// </summary>
            /// <returns></returns>
            private bool IsUnderMaxImageCountPerPage()
            {
                ConfigCategory config = CommonData.GetInstance().SelectedConfigCategory;

                if ( PhotoBookController.GetUsingImageListInPage( PageSeeker.Instance.CurrenrtPage ).Count < config.MaxImageCountPerPage )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            #endregion
            #region RemoveImage
            /// <summary>
            /// Unlike AddImage there is no file check, and the action is logged on every toggle in
            /// either direction.
            /// </summary>
            internal void RemoveImage( ImageData imageData )
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

                try
                {
                    MarketLogExtension marketLogExtension = CommonData.GetInstance().MarketLog;
                    marketLogExtension.IncrementActionList( "801", "ImageRemove", "" );
                    
                    // Toggles the reservation: None becomes Remove, which moves the selection to
                    // the lowest-Id frame whose image is not pending removal; any other state
                    // becomes None.
                    if ( imageData.ReserveType == ImageEditReserveType.None )
                    {
                        imageData.ReserveType = ImageEditReserveType.Remove;

                        // Worked case: with frames 2, 4 and 6, where the image in frame 2 is now
                        // pending removal, frames 4 and 6 remain and frame 4 becomes selected. If
                        // every framed image is pending removal, the selection is left as it is.
                        var frames = PhotoBookController.GetImageFrameListInPage( PageSeeker.Instance.CurrenrtPage ).FindAll( f => f.ImageData != null && f.ImageData.ReserveType != ImageEditReserveType.Remove );
                        if ( frames.Count > 0 )
                        {
                            _page0801._photoBookViewer.CurrentSelectedFrame = frames.OrderBy( f => f.Id ).First();
                        }
                    }
                    else
                    {
                        imageData.ReserveType = ImageEditReserveType.None;
                    }

                    // The page is refreshed and the apply button recomputed in both directions of
                    // the toggle.
                    _page0801._photoBookViewer.RefreshPage();
                    _page0801.UpdateApplyLayoutButton();
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
                }
            }
            #endregion
            #region RotateImage
            /// <summary>
            /// Flow: file check, then the angle popup 0810, where cancel returns with nothing
            /// changed. The rotation command then runs behind the wait circle, followed by
            /// NewLayout. Whether the image sat in a square frame on the current page, tested
            /// before the command runs, decides whether the selection is moved to the lowest-Id
            /// image frame.
            /// </summary>
            internal void RotateImage( ImageData imageData )
            {
                LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessStart );

                try
                {
                    // ファイル存在チェック（ファイルが削除される場合があるので）
                    if ( !File.Exists( imageData.CurFilePath ) )
                    {
                        throw new ServiceAppException( Errorlevel.Fail, ErrorCode.NoFile, String.Format( "Image({0}) is not found.", imageData.CurFilePath ) );
                    }

                    ClockwiseRotateType rotateType = ClockwiseRotateType.None;

                    using ( Popup popup2 = new Popup("0810") )
                    {
                        DialogResult ret = popup2.ShowDialog( _page0801.ParentForm );
                        if ( DialogResult.Cancel == ret )
                        {
                            return;
                        }

                        MarketLogExtension marketLogExtension = CommonData.GetInstance().MarketLog;
                        marketLogExtension.IncrementActionList( "801", "ImageRotation", "" );

                        double rotate = ( popup2.CurrentScreen as Popup0810 ).rotate;
                        // Only 90 and 270 map to a rotation; any other value from the popup means
                        // no rotation.
                        rotateType = rotate == 90.0 ? ClockwiseRotateType.R90 : rotate == 270.0 ? ClockwiseRotateType.R270 : ClockwiseRotateType.None;
                    }

                    // Keep auto layout? or Reset auto layout
                    bool isKeepAutoLayout = PageSeeker.Instance.CurrenrtPage.FrameList.Exists( f => f.IsSquareFrame && ( f.ImageData != null && f.ImageData.ImageID() == imageData.ImageID() ) );

                    // A false result from the command becomes a ProgramError exception thrown
                    // inside the wait-circle action.
                    Action act = () =>
                    {
                        ICommand command = RotateUsingImageWithAutoLayoutCommand.Create( PageSeeker.Instance.CurrenrtPage, imageData, rotateType );
                        ( command as BaseEditCommand ).SetProperty4Undo( this._page0801._photoBookViewer.CurrentSelectedFrame, this._page0801.ScreenID );

                        bool execOK = base.InvokeSingleCommand( command );
                        if ( !execOK )
                        {
                            throw new ServiceAppException( Errorlevel.Fail, ErrorCode.ProgramError, "Failed RotateUsingImageWithAutoLayoutCommand." );
                        }
                    };

                    // ウェイトカーソル
                    this.DoActionWithWaitCircle( act );

                    // Both branches recompute the layout. Only the branch for an image outside
                    // square frames repoints the viewer at the page and moves the selection.
                    if ( isKeepAutoLayout )
                    {
                        ControllerContainer.Instance().PhotoBookController.NewLayout( CommonData.GetInstance().PhotoBook, PageSeeker.Instance.CurrenrtPage );
                        _page0801._photoBookViewer.RefreshPage();
                    }
                    else
                    {
                        ControllerContainer.Instance().PhotoBookController.NewLayout( CommonData.GetInstance().PhotoBook, PageSeeker.Instance.CurrenrtPage );

                        // 選択フレームも更新しなくてはならない
                        _page0801._photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;
                        // First() throws when the page has no image frames.
                        _page0801._photoBookViewer.CurrentSelectedFrame = PhotoBookController.GetImageFrameListInPage( PageSeeker.Instance.CurrenrtPage ).OrderBy( f => f.Id ).First();

                        _page0801._photoBookViewer.RefreshPage();
                    }
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog( LogLevel.Low, LogMessage.ProcessEnd );
                }
            }

            #endregion
            #region Popup
            private DialogResult ShowInfoPopupYasNo( PopupI001.InformationType infoType )
            {
                return this.ShowInfoPopup( infoType, PopupI001.ButtonType.YesNo );
            }
            /// <summary>
            /// OK-only variant, used by ApplyLayout for Info018.
            /// </summary>
            private DialogResult ShowInfoPopupOK( PopupI001.InformationType infoType )
            {
                return this.ShowInfoPopup( infoType, PopupI001.ButtonType.Ok );
            }
            /// <summary>
            /// The dialog result is read before the using block disposes the popup, so callers
            /// still receive it.
            /// </summary>
            private DialogResult ShowInfoPopup( PopupI001.InformationType infoType, PopupI001.ButtonType buttonType )
            {
                using ( Popup popup = new Popup("I001") )
                {
                    (popup.CurrentScreen as PopupI001).Information = infoType;
                    (popup.CurrentScreen as PopupI001).Button = buttonType;

                    return popup.ShowDialog( _page0801.ParentForm );
                }
            }
            #endregion
        }
        #endregion
    }
}
