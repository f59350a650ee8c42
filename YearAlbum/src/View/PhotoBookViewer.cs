/*
 * Paints one photo-book page as a WinForms control and lets the user select and operate on the
 * frames on it. RefreshPage drives the layout. The controller computes the page rectangle and
 * scale, and the ScaleValue setter rebuilds _frameRect, which pairs frame data with on-screen
 * rectangles and is kept in reversed order. The spine and paper clip rectangles are then
 * recomputed, and the selection is either re-matched or picked automatically. OnPaint stacks
 * layers from the page up to the selection border, all read from those shared fields. Mouse and
 * button handlers route into virtual hooks, most of them empty here, while this class keeps the
 * selection state, button placement, undo pushes and animation flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using NorsaVex.Log;
using ServiceApp.Common.Controller;
using SA = ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using ServiceApp.Common.CustomUserControl;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using YearAlbum.Model;
using YearAlbum.Controller;
using AlroBex.Utility;
using System.Linq;
using System.IO;
using AlroBex.Core;

namespace YearAlbum.View
{
    /// <summary>
    /// フォトブックビュワークラス
    /// </summary>
    public class PhotoBookViewer : ServiceCommonControlBase
    {
        /// <summary>
        /// Chooses which set of border tiles PaintFrameBorder draws. PageImage uses the image-panel
        /// tiles, Other uses the text-panel tiles, and Thumbnail has no case in that switch, so
        /// passing it draws nothing.
        /// </summary>
        [Flags]
        protected enum BorderType
        {
            PageImage = 0x0,
            Thumbnail = 0x1,
            Other = 0x2
        }

        private const int CR_MARGIN_Y = 5;

        #region コントロール
        /// <summary>
        /// Container handed to the radio buttons in InitializeComponent and released at the end of
        /// Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These operation buttons are real child controls, but PaintOperationButton4Image also
        /// paints their bitmaps straight onto the control surface.
        /// PerformOperationBtnClickOnMouseUp tells them apart by their Name.
        /// </summary>
        protected SoundButton btnRotate;
        protected SoundButton btnZoom;
        protected SoundButton btnChange;
        protected SoundButton btnRemove;
        protected SoundButton btnInputAgain;
        /// <summary>
        /// Radio buttons for the cover text kinds. They start hidden and carry their
        /// COVER_EDIT_TYPE in Tag. The SetSelectStatus4 methods check the one that matches the
        /// selected text frame.
        /// </summary>
        protected SoundRadioButton rdBtnInputTitle;
        protected SoundRadioButton rdBtnInputSubTitle;
        protected SoundRadioButton rdBtnInputSpineTitle;
        protected SoundRadioButton rdBtnInputOnePoint;
        #endregion

        #region public変数

        /// <summary>
        /// 各ボタン使用不可時に渡るイベントハンドラ
        /// </summary>
        public event FrameInputAgainEventHandler OnInputAgain;

        /// <summary>
        /// 吹き出し編集後に渡るイベントハンドラ
        /// </summary>
        public event EventHandler OnProcAfterRemovedComment;

        /// <summary>
        /// MouseDownイベント後に渡るイベントハンドラ
        /// </summary>
        public event MouseEventHandler AfterPhotoBookViewerMouseDown;
        /// <summary>
        /// MouseUpイベント後に渡るイベントハンドラ
        /// </summary>
        public event MouseEventHandler AfterPhotoBookViewerMouseUp;

        /// <summary>選択フレーム変更時のイベント</summary>
        public event EventHandler CurrentSelectedFrameChanged;

        /// <summary>カレントページ変更時のイベント</summary>
        public event EventHandler CurrentPageChanged;

        /// <summary>Undoボタン押下時のイベント</summary>
        public event EventHandler OnUndoBtnPushed;

        /// <summary>アニメーション開始時のイベント</summary>
        public event Action AnimationStarted;

        /// <summary>アニメーション終了時のイベント</summary>
        public event Action AnimationEnded;

        /// <summary>フレーム上でのマウスダウンイベント</summary>
        public event Action<FrameWithDispalyRect> FrameMouseDown;

        /// <summary>
        /// プレビューモードプロパティ
        /// </summary>
        public virtual bool IsPreviewMode { get { return _isPreviewMode; } set { _isPreviewMode = value; } }

        /// <summary>
        /// ペイントイベント停止プロパティ
        /// </summary>
        public bool StopOnPaint { set { _stopOnPaint = value; } }

        /// <summary>
        /// 上の余白
        /// </summary>
        public double FixedTopMargin { get { return _fixedTopMargin; } set { _fixedTopMargin = value; } }

        /// <summary>
        /// 上の余白
        /// </summary>
        public double TopMargin { get { return _topMargin; } set { _topMargin = value; } }

        /// <summary>
        /// 下の余白
        /// </summary>
        public double BottomMargin { get { return _bottomMargin; } set { _bottomMargin = value; } }

        /// <summary>
        /// 横の余白
        /// </summary>
        public double WidthMargin { get { return _widthMargin; } set { _widthMargin = value; } }

        /// <summary>
        /// コメントテキストの設定
        /// </summary>
        public Bitmap CommentText { set { _commentText = value; } }

        /// <summary>
        /// コメントテキストのレクト設定
        /// </summary>
        public Rectangle CommentTextRect { set { _commentTextRect = value; } }

        /// <summary>編集可能範囲テキスト取得設定</summary>
        public Bitmap ArrangementRegionText
        {
            // DrawStringParts draws this bitmap stretched into ArrangementRegionTextRect, and
            // DrawEdge also excludes that rectangle from the edge fill.
            get { return _arrangementRegionText; }
            // PhotoBookViewer_Disposed disposes only the bitmap held when the control is disposed.
            // A caller that replaces it keeps responsibility for the one it replaced.
            set { _arrangementRegionText = value; }
        }
        /// <summary>編集可能範囲テキストレクト取得設定</summary>
        public Rectangle ArrangementRegionTextRect
        {
            // Given in control coordinates, because it is passed directly to DrawImage without any
            // offset.
            get { return _arrangementRegionTextRect; }
            set { _arrangementRegionTextRect = value; }
        }

        #region 吹き出しまたはフレームの移動中フラグ
        /// <summary>
        /// 吹き出しまたはフレームの移動中フラグの取得設定
        /// </summary>
        public bool IsCommentOrFrameMoving
        {
            // Read by the CurrentSelectedFrame setter. While it is true, a selection change is
            // reported to listeners with the highlight-page flag set.
            get { return _isCommentOrFrameMoving; }
            set { _isCommentOrFrameMoving = value; }
        } 
        #endregion

        #region 吹き出しの文字サイズ設定フラグ
        /// <summary>
        /// 吹き出しの設定ダイアログで文字サイズのオートを選択したかどうかフラグの取得設定
        /// </summary>
        public bool IsSettingCommentFontSize
        {
            // Works as a one-shot flag. The next CurrentSelectedFrame assignment that reaches a
            // subscriber reports it as a highlight change and then clears it.
            get { return _isSettingCommentFontSize; }
            set { _isSettingCommentFontSize = value; }
        } 
        #endregion

        /// <summary>
        /// Paper area in control coordinates, valid after RefreshPage. DrawPage clips to it,
        /// DrawBorder outlines it and HitTest4Page tests the cursor against it.
        /// </summary>
        internal Rectangle ClipedPaperRect
        {
            get { return _clipedPaperRect; }
        }

        /// <summary>
        /// HighLight用のレクト設定
        /// </summary>
        public SA.Frame HeighLightFrame { get { return _heighLightFrame; } set { _heighLightFrame = value; _currentSelectedFrameRec = value; } }


        /// <summary>
        /// 指定するページをCurrentPageに設定する
        /// </summary>
        public SA.Page CurrentPage
        {
            get { return _currentPage; }
            set
            {
                // Handlers run before the field is assigned. The new page arrives as the sender,
                // while reading CurrentPage inside a handler still returns the previous page.
                if (CurrentPageChanged != null)
                {
                    this.CurrentPageChanged(value, null);
                }
                // Setting the page does not rebuild _frameRect, the view rectangle or the spine.
                // RefreshPage does that work.
                _currentPage = value;
            }
        }
        /// <summary>
        /// 指定するフレームをCurrentFrameRecに設定する
        /// </summary>
        public SA.Frame CurrentSelectedFrame
        {

            set
            {
                // The field is written before the event, so handlers that read
                // CurrentSelectedFrame already see the new frame, including null.
                _currentSelectedFrameRec = value;
                // All of the button enabling below sits inside this check. With no subscriber,
                // assigning a frame only changes the field and leaves the buttons as they were.
                if (CurrentSelectedFrameChanged != null)
                {

                    bool isHighLightPage = false;
                    // A change made while a comment or stamp is being dragged, a frame is moving,
                    // or the font-size dialog has just been used is marked as a highlight change.
                    // The flag is sent as a boxed bool in the sender position, and the event args
                    // are null.
                    if (_commentOrStampDrag || _isCommentOrFrameMoving || _isSettingCommentFontSize)
                    {
                        isHighLightPage = true;
                    }
                    this.CurrentSelectedFrameChanged(isHighLightPage, null);

#region 吹き出しの文字サイズ設定フラグのクリア
                    // The font-size flag is cleared only after listeners have seen it, so it
                    // affects exactly one selection change.
                    if (_isSettingCommentFontSize)
                    {
                        _isSettingCommentFontSize = false;
                    }
#endregion


                    // For a null selection or a non-image frame, the zoom, change and rotate
                    // buttons keep whatever enabled state they had.
                    if ((_currentSelectedFrameRec != null) && (_currentSelectedFrameRec.Type == SA.FrameType.Image))
                    {
                        // Image frames without a picture, and frames reserved for deletion,
                        // disable the picture operations. Returning here skips the re-enable
                        // below. The remove button is not touched in either case.
                        if (_currentSelectedFrameRec.ImageData.NoImage == true)
                        {
                            this.btnZoom.Enabled = false;
                            this.btnChange.Enabled = false;
                            this.btnRotate.Enabled = false;
                            return;
                        }

                        if (_currentSelectedFrameRec.ImageData.ReserveType == SA.ImageEditReserveType.Delete)
                        {
                            this.btnZoom.Enabled = false;
                            this.btnChange.Enabled = false;
                            this.btnRotate.Enabled = false;
                            return;
                        }

                       
                        // Any other image frame turns the three picture buttons back on.
                        // PaintOperationButton4Image then draws their wait bitmaps instead of
                        // their disabled ones.
                        this.btnZoom.Enabled = true;
                        this.btnChange.Enabled = true;
                        this.btnRotate.Enabled = true;
                    }
                }
            }
            get
            {
                return _currentSelectedFrameRec;
            }

        }
        /// <summary>操作を受け付けるかどうか</summary>
        public bool NotControlActive
        {
            // Set to true by PhotoBookViewer_AnimationStarted and cleared when the animation ends.
            // Every mouse handler and button click handler returns early while it is true.
            get { return _notControlActive; }
            set { _notControlActive = value; }
        }

        /// <summary>ページが選択されているかどうか</summary>
        public bool IsSelectedPage
        {
            // The field is volatile, but this class only stores and returns it.
            get { return _isSelectedPage; }
            set { _isSelectedPage = value; }
        }
        #endregion

        #region protected変数
        /// <summary>
        /// スケール計算用変数プロパティ
        /// </summary>
        protected double ScaleValue
        {
            get { return _scaleValue; }
            set
            {
                this._scaleValue = value;
                // A zero scale or a missing page leaves _frameRect exactly as the previous layout
                // left it.
                if ((this._scaleValue != 0) && (CurrentPage != null))
                {
                    // The controller returns rectangles scaled by the new value, each mapped to
                    // the frames that share it. The frames come from the photo book held in
                    // ServiceData together with the current page.
                    Dictionary<Rectangle, List<SA.Frame>> frameDic = ControllerContainer.Instance().PhotoBookController.GetFrameRectWithOutEdge(ServiceData.GetInstance().CommonData.PhotoBook,
                                                                                                                                CurrentPage,
                                                                                                                                this._scaleValue);
                    _frameRect.Clear();
                    foreach (KeyValuePair<Rectangle, List<SA.Frame>> frameRec in frameDic)
                    {
                        Rectangle rec = frameRec.Key;
                        // The rectangles are shifted by the view origin into control coordinates.
                        // For this reason RefreshPage must update _viewRec before it assigns
                        // ScaleValue.
                        rec.Offset(this._viewRec.Location);
                        // Every frame in a shared rectangle gets its own entry with the same Rect.
                        // Several entries can therefore hit-test at the same point.
                        frameRec.Value.ForEach(frame => _frameRect.Add(new FrameWithDispalyRect() { Rect = rec, FrameData = frame }));
                    }
                    // The list is reversed relative to the order it was filled. Hit tests that
                    // take the first match find the entry added last, and FindFirstFrameRect and
                    // MoveToNextFrame walk the list with this order in mind.
                    _frameRect.Reverse();
                }
            }
        }

        /// <summary>
        /// Always false here, so DrawCopyright and InitialCopyrightParts do nothing unless a
        /// subclass overrides this property.
        /// </summary>
        protected virtual bool CopyRightVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Cleared at the start of every MouseUp that is not blocked by a screen change or an
        /// animation.
        /// </summary>
        protected bool _isDropImage;
        /// <summary>
        /// Set when an operation button is pressed through
        /// InitialOperationBtnOnMouseDown(SoundButton). InvokeOperationBtnClickOnMouseUp only
        /// performs a click while this is set and always clears it. ResetOperationBtnOnMouseMove
        /// clears it when the pointer leaves the child controls.
        /// </summary>
        protected bool _isDropButton;
        protected SA.Frame _dropFrame;
        protected Point _mousePtMove;
        protected Point _mousePtDown;
        /// <summary>
        /// While true, the comment/stamp remove and input-again buttons stay hidden, and selection
        /// changes are reported as highlight changes.
        /// </summary>
        protected bool _commentOrStampDrag;
        protected Rectangle _clipedPaperRect;
        /// <summary>
        /// Page drawing area in control coordinates, filled by CalcDrawPageRect in RefreshPage.
        /// Frame rectangles, the spine and the paper clip rectangle are all positioned from its
        /// location.
        /// </summary>
        protected Rectangle _viewRec;
        /// <summary>
        /// Backing field for the selection. Some paths write it directly, which skips the
        /// CurrentSelectedFrame setter, its event and its button updates.
        /// </summary>
        protected SA.Frame _currentSelectedFrameRec;
        /// <summary>
        /// While true, DrawPage passes _exchangeFrameList to the controller so the two frames being
        /// swapped can be drawn during the animation.
        /// </summary>
        protected bool _isAnimationActive;
        /// <summary>
        /// Filled by ExchangeImage with the drag source first and the drop target second. The list
        /// is reused across swaps.
        /// </summary>
        protected List<SA.Frame> _exchangeFrameList;
        protected bool _prepareExchange;
        /// <summary>
        /// Orange pen, 3 pixels wide. DrawSimplePanel also uses its width to push text selection
        /// borders outward.
        /// </summary>
        protected Pen _selectedEdgePen;

        #endregion

        #region private変数
        /// <summary>
        /// Set when OnPreviewMouseClick reports a screen change. After that, MouseUp skips both its
        /// own work and the AfterPhotoBookViewerMouseUp event.
        /// </summary>
        private bool _hasChangedScreen;
        private bool _isPreviewMode;
        /// <summary>
        /// When true, OnPaint returns right after the base paint, so none of the page layers are
        /// drawn.
        /// </summary>
        private bool _stopOnPaint;
        /// <summary>
        /// Spine image. InitialSpineParts disposes it and reloads it on every RefreshPage, and
        /// DrawSpline stretches it into _splineRec.
        /// </summary>
        private Image _spline;
        private Rectangle _splineRec;
        private Image _copyright;
        private Rectangle _copyrightRec;
        private Image imgLT;
        private Image imgT;
        private Image imgRT;
        private Image imgR;
        private Image imgRB;
        private Image imgB;
        private Image imgLB;
        private Image imgL;
        private Image imgtxtLT;
        private Image imgtxtT;
        private Image imgtxtRT;
        private Image imgtxtR;
        private Image imgtxtRB;
        private Image imgtxtB;
        private Image imgtxtLB;
        private Image imgtxtL;
        /// <summary>
        /// Low-resolution warning icon and delete-reservation icon drawn over frames by
        /// DrawWarngingIcon. Both are released in PhotoBookViewer_Disposed.
        /// </summary>
        private Image _iconTooSmall;
        private Image _iconRemoveReserve;
        private double _fixedTopMargin;
        private Bitmap _commentText;
        private Rectangle _commentTextRect;
        private Bitmap _arrangementRegionText;
        private Rectangle _arrangementRegionTextRect;
        private bool _isCommentOrFrameMoving;
        private bool _isSettingCommentFontSize;
        private SA.Frame _heighLightFrame;
        private SA.Page _currentPage;
        private bool _notControlActive;
        private double _scaleValue;
        private Brush _edgeBrush;
        private volatile bool _isSelectedPage;
        /// <summary>
        /// Background image drawn behind each date label in DrawDateIfNeed. It is disposed in
        /// Dispose(bool).
        /// </summary>
        private Image imgYMD;
        private SolidBrush fontBrush;
        private Font font;
        /// <summary>
        /// Image-panel border rectangles. Their sizes come from settings in the constructor. Their
        /// locations, and the lengths of the edge pieces, are set by SetSelectStatus4Image around
        /// the selected frame.
        /// </summary>
        Rectangle recLT;
        Rectangle recT;
        Rectangle recRT;
        Rectangle recR;
        Rectangle recRB;
        Rectangle recB;
        Rectangle recLB;
        Rectangle recL;
        /// <summary>
        /// Text-panel border rectangles. Sizes are fixed in the constructor, and
        /// SetFrameBorderRect4Txt places them around the selected text, stamp or comment frame.
        /// </summary>
        Rectangle rectxtLT;
        Rectangle rectxtT;
        Rectangle rectxtRT;
        Rectangle rectxtR;
        Rectangle rectxtRB;
        Rectangle rectxtB;
        Rectangle rectxtLB;
        Rectangle rectxtL;
        /// <summary>
        /// 上マージンプロパティ
        /// </summary>
        private double _topMargin = PhotoBookViewSetting.Default.topMarginInPageScreen;
        /// <summary>
        /// 下マージンプロパティ
        /// </summary>
        private double _bottomMargin = PhotoBookViewSetting.Default.bottomMarginInPageScreen;
        /// <summary>
        /// 横マージンプロパティ
        /// </summary>
        private double _widthMargin = PhotoBookViewSetting.Default.widthMarginInPageScreen;
        /// <summary>
        /// Replaced from settings in the constructor and used only to build _edgeBrush.
        /// </summary>
        private Color _edgeColor = Color.Black;
        /// <summary>
        /// Pairs each frame with its on-screen rectangle in control coordinates, in reversed order.
        /// Only the ScaleValue setter rebuilds it, and hit testing, drawing and selection all read
        /// it.
        /// </summary>
        protected List<FrameWithDispalyRect> _frameRect = new List<FrameWithDispalyRect>();
        /// <summary>
        /// Only its Size is used, loaded from settings. DrawDateIfNeed builds a new rectangle of
        /// that size for each frame.
        /// </summary>
        Rectangle recYMD;
        #endregion

        #region public関数
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PhotoBookViewer()
        {
            try
            {
                // The BEGIN/END log pair brackets construction. END is written from finally, so it
                // appears even when loading fails.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
                InitializeComponent();
                // Double buffering lets the many layers drawn by OnPaint appear together instead
                // of one after another.
                this.DoubleBuffered = true;

                _edgeColor = PhotoBookViewSetting.Default.edgeColor;

                // Each operation button is wired to both Click and MouseUp. MouseUp goes through
                // BtnMouseUp and the pressed-button path, and both routes check _notControlActive
                // before acting.
                ViewController.InitializeSoundButton(this.btnZoom);
                this.btnZoom.Click += new EventHandler(btnZoom_Click);
                this.btnZoom.MouseUp += BtnMouseUp;

                ViewController.InitializeSoundButton(this.btnChange);
                this.btnChange.Click += new EventHandler(btnChange_Click);
                this.btnChange.MouseUp += BtnMouseUp;

                ViewController.InitializeSoundButton(this.btnRemove);
                this.btnRemove.Click += new EventHandler(btnRemove_Click);
                this.btnRemove.MouseUp += BtnMouseUp;

                ViewController.InitializeSoundButton(this.btnRotate);
                this.btnRotate.Click += new EventHandler(btnRotate_Click);
                this.btnRotate.MouseUp += BtnMouseUp;
                ViewController.InitializeSoundButton(this.btnInputAgain);
                this.btnInputAgain.Click += new EventHandler(btnInputAgain_Click);
                this.btnInputAgain.MouseUp += BtnMouseUp;
                // Shows the picture buttons at first. The rotate button's visibility is overridden
                // again from the configuration at the end of the constructor.
                SetImageButtonVisible(true);

                //写真操作パネル左上
                imgLT = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelLT_Image);
                // Panel tiles are loaded from files named in settings. Image.FromFile keeps each
                // file open until the image is disposed, which is why Dispose(bool) releases every
                // tile.
                this.recLT.Size = PhotoBookViewSetting.Default.panelLT_Size;
                //写真操作パネル左
                imgL = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelL_Image);
                this.recL.Size = PhotoBookViewSetting.Default.panelL_Size;
                //写真操作パネル右上
                imgRT = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelRT_Image);
                this.recRT.Size = PhotoBookViewSetting.Default.panelRT_Size;
                //写真操作パネル右
                imgR = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelR_Image);
                this.recR.Size = PhotoBookViewSetting.Default.panelR_Size;
                //写真操作パネル上
                imgT = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelT_Image);
                this.recT.Size = PhotoBookViewSetting.Default.panelT_Size;
                //写真操作パネル下
                imgB = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelB_Image);
                this.recB.Size = PhotoBookViewSetting.Default.panelB_Size;
                //写真操作パネル右下
                imgRB = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelRB_Image);
                this.recRB.Size = PhotoBookViewSetting.Default.panelRB_Size;
                //写真操作パネル左下
                imgLB = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.panelLB_Image);
                this.recLB.Size = PhotoBookViewSetting.Default.panelLB_Size;

                //文字操作パネル左上
                imgtxtLT = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelTL_Image);
                // The text-panel tiles follow the same pattern as the image-panel tiles.
                // PaintFrameBorder picks between the two sets through BorderType.
                this.rectxtLT.Size = PhotoBookViewSetting.Default.txtPanelTL_Size;
                //文字操作パネル左
                imgtxtL = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelL_Image);
                this.rectxtL.Size = PhotoBookViewSetting.Default.txtPanelL_Size;
                //文字操作パネル右上
                imgtxtRT = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelTR_Image);
                this.rectxtRT.Size = PhotoBookViewSetting.Default.txtPanelTR_Size;
                //文字操作パネル右
                imgtxtR = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelR_Image);
                this.rectxtR.Size = PhotoBookViewSetting.Default.txtPanelR_Size;
                //文字操作パネル上
                imgtxtT = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelT_Image);
                this.rectxtT.Size = PhotoBookViewSetting.Default.txtPanelT_Size;
                //文字操作パネル下
                imgtxtB = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelB_Image);
                this.rectxtB.Size = PhotoBookViewSetting.Default.txtPanelB_Size;
                //文字操作パネル右下
                imgtxtRB = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelBR_Image);
                this.rectxtRB.Size = PhotoBookViewSetting.Default.txtPanelBR_Size;
                //文字操作パネル左下
                imgtxtLB = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.txtPanelBL_Image);
                this.rectxtLB.Size = PhotoBookViewSetting.Default.txtPanelBL_Size;

                // The edge brush and selection pen are released in PhotoBookViewer_Disposed, not
                // in Dispose(bool).
                _edgeBrush = new SolidBrush(_edgeColor);
                _selectedEdgePen = new Pen(Brushes.Orange, 3);

                // The icon paths come from the thumbnail settings rather than the page-view
                // settings.
                _iconTooSmall = Image.FromFile(CandidateThumbnailSetting.Default.icon_LowResolWarningLineView_ImagePath);
                _iconRemoveReserve = Image.FromFile(CandidateThumbnailSetting.Default.icon_RemoveReserve_ImagePath);

                #region 日付表示と回転ボタンの初期化

                // The date background and its size are set up once here. DrawDateIfNeed uses them
                // for every dated frame on each paint.
                imgYMD = System.Drawing.Image.FromFile(PhotoBookViewSetting.Default.bgYMD_ImagePath);
                recYMD.Size = PhotoBookViewSetting.Default.bgYMD_ImageSize;
                // Subscribing here ensures the bitmaps, brush, pen and icons that Dispose(bool)
                // does not release are freed when the control goes away.
                this.Disposed += new EventHandler(PhotoBookViewer_Disposed);

                string strfontUsed = "メイリオ";
                Double dbfontSize = 8;
 
                Color colorFontShadow = Color.FromArgb(128, 0, 0, 0);
                fontBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
                // Built at point size 8 and then converted by TextController into the pixel-based
                // font that DrawDateIfNeed uses with the white fontBrush.
                font = new Font(strfontUsed, (float)dbfontSize);
                font = TextController.ConvertDispFontSizePoint2Pixel(font);
                // Rotation is a configurable feature. The same flag is checked again when the
                // rotate button is shown or painted.
                this.btnRotate.Visible = ServiceData.GetInstance().Config.FrameRotateButtonVisible;
                #endregion

            }
            catch (ServiceAppException)
            {
                // ServiceAppException passes through unchanged. Any other failure, such as a
                // missing image file, is wrapped with ErrorULV and keeps the original as the inner
                // exception.
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }

        }

        /// <summary>
        /// Creates the child buttons with bitmap paths taken from settings, adds them to Controls,
        /// and hooks Load, the mouse handlers and SizeChanged. The fixed locations set here are
        /// replaced later by the SetSelectStatus4 layout methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoBookViewer));
            this.btnZoom = new SoundButton();
            this.btnRotate = new SoundButton();
            this.btnChange = new SoundButton();
            this.btnRemove = new SoundButton();
            this.btnInputAgain = new SoundButton();
            this.rdBtnInputTitle = new SoundRadioButton(this.components);
            this.rdBtnInputSubTitle = new SoundRadioButton(this.components);
            this.rdBtnInputSpineTitle = new SoundRadioButton(this.components);
            this.rdBtnInputOnePoint = new SoundRadioButton(this.components);
            this.SuspendLayout();
            // 
            // btnZoom
            // 
            this.btnZoom.BackColor = Color.Transparent;
            this.btnZoom.DisableBitmap = null;
            this.btnZoom.DisableBitmapFilePath = PhotoBookViewSetting.Default.btn_Zoom_ImageG;
            this.btnZoom.IsRepeat = false;
            this.btnZoom.Location = new Point(200, 127);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.PushedBitmap = null;
            this.btnZoom.PushedBitmapFilePath = PhotoBookViewSetting.Default.btn_Zoom_ImageD;
            this.btnZoom.RepeatEventHandler = null;
            this.btnZoom.RepeatInterval = 0;
            this.btnZoom.Size = PhotoBookViewSetting.Default.btn_Zoom_Image_Size;
            this.btnZoom.TabIndex = 1;
            this.btnZoom.UseVisualStyleBackColor = false;
            this.btnZoom.WaitBitmap = null;
            this.btnZoom.WaitBitmapFilePath = PhotoBookViewSetting.Default.btn_Zoom_ImageU;
            // 
            // btnRotate
            // 
            this.btnRotate.BackColor = Color.Transparent;
            this.btnRotate.DisableBitmap = null;
            this.btnRotate.DisableBitmapFilePath = PhotoBookViewSetting.Default.btn_Rotate_ImageG;
            this.btnRotate.IsRepeat = false;
            this.btnRotate.Location = new Point(0, 127);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.PushedBitmap = null;
            this.btnRotate.PushedBitmapFilePath = PhotoBookViewSetting.Default.btn_Rotate_ImageD;
            this.btnRotate.RepeatEventHandler = null;
            this.btnRotate.RepeatInterval = 0;
            this.btnRotate.Size = PhotoBookViewSetting.Default.btn_Rotate_Image_Size;
            this.btnRotate.TabIndex = 1;
            this.btnRotate.UseVisualStyleBackColor = false;
            this.btnRotate.WaitBitmap = null;
            this.btnRotate.WaitBitmapFilePath = PhotoBookViewSetting.Default.btn_Rotate_ImageU;
            // 
            // btnChange
            // 
            this.btnChange.BackColor = Color.Transparent;
            this.btnChange.DisableBitmap = null;
            this.btnChange.DisableBitmapFilePath = PhotoBookViewSetting.Default.btn_Change_ImageG;
            this.btnChange.IsRepeat = false;
            this.btnChange.Location = new Point(0, 3);
            this.btnChange.Name = "btnChange";
            this.btnChange.PushedBitmap = null;
            this.btnChange.PushedBitmapFilePath = PhotoBookViewSetting.Default.btn_Change_ImageD;
            this.btnChange.RepeatEventHandler = null;
            this.btnChange.RepeatInterval = 0;
            this.btnChange.Size = PhotoBookViewSetting.Default.btn_Change_Image_Size;
            this.btnChange.TabIndex = 2;
            this.btnChange.UseVisualStyleBackColor = false;
            this.btnChange.WaitBitmap = null;
            this.btnChange.WaitBitmapFilePath = PhotoBookViewSetting.Default.btn_Change_ImageU;
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = Color.Transparent;
            this.btnRemove.DisableBitmap = null;
            this.btnRemove.DisableBitmapFilePath = PhotoBookViewSetting.Default.btn_Remove_ImageG;
            this.btnRemove.IsRepeat = false;
            this.btnRemove.Location = new Point(200, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.PushedBitmap = null;
            this.btnRemove.PushedBitmapFilePath = PhotoBookViewSetting.Default.btn_Remove_ImageD;
            this.btnRemove.RepeatEventHandler = null;
            this.btnRemove.RepeatInterval = 0;
            this.btnRemove.Size = PhotoBookViewSetting.Default.btn_Remove_Image_Size;
            this.btnRemove.TabIndex = 3;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.WaitBitmap = null;
            this.btnRemove.WaitBitmapFilePath = PhotoBookViewSetting.Default.btn_Remove_ImageU;
            // 
            // btnInputAgain
            // 
            this.btnInputAgain.Anchor = AnchorStyles.None;
            this.btnInputAgain.BackColor = Color.Transparent;
            this.btnInputAgain.DisableBitmap = null;
            this.btnInputAgain.DisableBitmapFilePath = PhotoBookViewSetting.Default.btn_InputAgain_ImageG;
            this.btnInputAgain.IsRepeat = false;
            this.btnInputAgain.Location = new Point(200, 0);
            this.btnInputAgain.Name = "btnInputAgain";
            this.btnInputAgain.PushedBitmap = null;
            this.btnInputAgain.PushedBitmapFilePath = PhotoBookViewSetting.Default.btn_InputAgain_ImageD;
            this.btnInputAgain.RepeatEventHandler = null;
            this.btnInputAgain.RepeatInterval = 0;
            this.btnInputAgain.Size = PhotoBookViewSetting.Default.btnCoverButton_Size_Rekey;
            this.btnInputAgain.TabIndex = 9;
            this.btnInputAgain.UseVisualStyleBackColor = false;
            this.btnInputAgain.WaitBitmap = null;
            this.btnInputAgain.WaitBitmapFilePath = PhotoBookViewSetting.Default.btn_InputAgain_ImageU;
            // 
            // rdBtnInputTitle
            // 
            this.rdBtnInputTitle.Anchor = AnchorStyles.None;
            this.rdBtnInputTitle.BackColor = Color.Transparent;
            this.rdBtnInputTitle.ButtonState = default(BitmapRadioButton.RADIOBUTTON_STATE);
            this.rdBtnInputTitle.Location = PhotoBookViewSetting.Default.btnInputTitle_Location;
            this.rdBtnInputTitle.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.rdBtnInputTitle.Name = "rdBtnInputTitle";
            this.rdBtnInputTitle.NonSelectiveBitmapFilePath = PhotoBookViewSetting.Default.btnInputTitle_E_Image;
            this.rdBtnInputTitle.NonSelectiveDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputTitle_D_Image;
            this.rdBtnInputTitle.NonSelectivePushBitmapFilePath = PhotoBookViewSetting.Default.btnInputTitle_S_Image;
            this.rdBtnInputTitle.SelectedBitmapFilePath = PhotoBookViewSetting.Default.btnInputTitle_C_Image;
            this.rdBtnInputTitle.SelectedDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputTitle_D_Image;
            this.rdBtnInputTitle.SelectedPushBitmapFilePath = PhotoBookViewSetting.Default.btnInputTitle_S_Image;
            this.rdBtnInputTitle.Size = PhotoBookViewSetting.Default.btnCoverButton_Size_Title;
            this.rdBtnInputTitle.TabIndex = 0;
            this.rdBtnInputTitle.TabStop = false;
            this.rdBtnInputTitle.UseVisualStyleBackColor = false;
            this.rdBtnInputTitle.Tag = COVER_EDIT_TYPE.TITLE;
            this.rdBtnInputTitle.Visible = false;
            // 
            // rdBtnInputSubTitle
            // 
            this.rdBtnInputSubTitle.Anchor = AnchorStyles.None;
            this.rdBtnInputSubTitle.BackColor = Color.Transparent;
            this.rdBtnInputSubTitle.ButtonState = default(BitmapRadioButton.RADIOBUTTON_STATE);
            this.rdBtnInputSubTitle.Location = PhotoBookViewSetting.Default.btnInputSubTitle_Location;
            this.rdBtnInputSubTitle.Name = "rdBtnInputSubTitle";
            this.rdBtnInputSubTitle.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.rdBtnInputSubTitle.NonSelectiveBitmapFilePath = PhotoBookViewSetting.Default.btnInputSubTitle_E_Image;
            this.rdBtnInputSubTitle.NonSelectiveDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputSubTitle_D_Image;
            this.rdBtnInputSubTitle.NonSelectivePushBitmapFilePath = PhotoBookViewSetting.Default.btnInputSubTitle_S_Image;
            this.rdBtnInputSubTitle.SelectedBitmapFilePath = PhotoBookViewSetting.Default.btnInputSubTitle_C_Image;
            this.rdBtnInputSubTitle.SelectedDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputSubTitle_D_Image;
            this.rdBtnInputSubTitle.SelectedPushBitmapFilePath = PhotoBookViewSetting.Default.btnInputSubTitle_S_Image;
            this.rdBtnInputSubTitle.Size = PhotoBookViewSetting.Default.btnCoverButton_Size_Common;
            this.rdBtnInputSubTitle.TabIndex = 0;
            this.rdBtnInputSubTitle.TabStop = false;
            this.rdBtnInputSubTitle.UseVisualStyleBackColor = false;
            this.rdBtnInputSubTitle.Tag = COVER_EDIT_TYPE.SUB_TITLE;
            this.rdBtnInputSubTitle.Visible = false;
            // 
            // rdBtnInputSpineTitle
            // 
            this.rdBtnInputSpineTitle.Anchor = AnchorStyles.Top;
            this.rdBtnInputSpineTitle.BackColor = Color.Transparent;
            this.rdBtnInputSpineTitle.ButtonState = default(BitmapRadioButton.RADIOBUTTON_STATE);
            this.rdBtnInputSpineTitle.Location = PhotoBookViewSetting.Default.btnInputSpineTitle_Location;
            this.rdBtnInputSpineTitle.Name = "rdBtnInputSpineTitle";
            this.rdBtnInputSpineTitle.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.rdBtnInputSpineTitle.NonSelectiveBitmapFilePath = PhotoBookViewSetting.Default.btnInputSpineTitle_E_Image;
            this.rdBtnInputSpineTitle.NonSelectiveDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputSpineTitle_D_Image;
            this.rdBtnInputSpineTitle.NonSelectivePushBitmapFilePath = PhotoBookViewSetting.Default.btnInputSpineTitle_S_Image;
            this.rdBtnInputSpineTitle.SelectedBitmapFilePath = PhotoBookViewSetting.Default.btnInputSpineTitle_C_Image;
            this.rdBtnInputSpineTitle.SelectedDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputSpineTitle_D_Image;
            this.rdBtnInputSpineTitle.SelectedPushBitmapFilePath = PhotoBookViewSetting.Default.btnInputSpineTitle_S_Image;
            this.rdBtnInputSpineTitle.Size = PhotoBookViewSetting.Default.btnCoverButton_Size_Common;
            this.rdBtnInputSpineTitle.TabIndex = 0;
            this.rdBtnInputSpineTitle.TabStop = false;
            this.rdBtnInputSpineTitle.UseVisualStyleBackColor = false;
            this.rdBtnInputSpineTitle.Tag = COVER_EDIT_TYPE.SPINE;
            this.rdBtnInputSpineTitle.Visible = false;
            // 
            // rdBtnInputOnePoint
            // 
            this.rdBtnInputOnePoint.Anchor = AnchorStyles.None;
            this.rdBtnInputOnePoint.BackColor = Color.Transparent;
            this.rdBtnInputOnePoint.ButtonState = default(BitmapRadioButton.RADIOBUTTON_STATE);
            this.rdBtnInputOnePoint.Location = PhotoBookViewSetting.Default.btnInputOnePoint_Location;
            this.rdBtnInputOnePoint.Name = "rdBtnInputOnePoint";
            this.rdBtnInputOnePoint.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.rdBtnInputOnePoint.NonSelectiveBitmapFilePath = PhotoBookViewSetting.Default.btnInputOnePoint_E_Image;
            this.rdBtnInputOnePoint.NonSelectiveDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputOnePoint_D_Image;
            this.rdBtnInputOnePoint.NonSelectivePushBitmapFilePath = PhotoBookViewSetting.Default.btnInputOnePoint_S_Image;
            this.rdBtnInputOnePoint.SelectedBitmapFilePath = PhotoBookViewSetting.Default.btnInputOnePoint_C_Image;
            this.rdBtnInputOnePoint.SelectedDisableBitmapFilePath = PhotoBookViewSetting.Default.btnInputOnePoint_D_Image;
            this.rdBtnInputOnePoint.SelectedPushBitmapFilePath = PhotoBookViewSetting.Default.btnInputOnePoint_S_Image;
            this.rdBtnInputOnePoint.Size = PhotoBookViewSetting.Default.btnCoverButton_Size_Common;
            this.rdBtnInputOnePoint.TabIndex = 0;
            this.rdBtnInputOnePoint.TabStop = false;
            this.rdBtnInputOnePoint.UseVisualStyleBackColor = false;
            this.rdBtnInputOnePoint.Tag = COVER_EDIT_TYPE.ONE_POINT;
            this.rdBtnInputOnePoint.Visible = false;
            // 
            // PhotoBookViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnZoom);
            this.Controls.Add(this.btnRotate);
            this.Controls.Add(this.btnInputAgain);
            this.Controls.Add(this.rdBtnInputTitle);
            this.Controls.Add(this.rdBtnInputSubTitle);
            this.Controls.Add(this.rdBtnInputSpineTitle);
            this.Controls.Add(this.rdBtnInputOnePoint);
            this.Name = "PhotoBookViewer";
            this.Size = new Size(651, 500);
            this.Load += new EventHandler(this.PhotoBookViewer_Load);
            this.MouseMove += new MouseEventHandler(this.PhotoBookViewer_MouseMove);
            this.MouseClick += new MouseEventHandler(this.PhotoBookViewer_MouseClick);
            this.MouseDown += new MouseEventHandler(this.PhotoBookViewer_MouseDown);
            this.MouseUp += new MouseEventHandler(this.PhotoBookViewer_MouseUp);
            this.SizeChanged += new EventHandler(this.PhotoBookViewer_SizeChanged);
            this.ResumeLayout(false);
        }

        #region 破棄時のリソース解放
        /// <summary>
        /// Releases the resources that Dispose(bool) does not cover. Each field is nulled after
        /// disposal, so running this a second time skips it.
        /// </summary>
        private void PhotoBookViewer_Disposed(object sender, EventArgs e)
        {
            if (this._commentText != null)
            {
                this._commentText.Dispose();
                this._commentText = null;
            }
            if (this._edgeBrush != null)
            {
                this._edgeBrush.Dispose();
                this._edgeBrush = null;
            }
            if (this._selectedEdgePen != null)
            {
                this._selectedEdgePen.Dispose();
                this._selectedEdgePen = null;
            }
            if (this._iconTooSmall != null)
            {
                this._iconTooSmall.Dispose();
                this._iconTooSmall = null;
            }
            if (this._iconRemoveReserve != null)
            {
                this._iconRemoveReserve.Dispose();
                this._iconRemoveReserve = null;
            }
            if (this._arrangementRegionText != null)
            {
                this._arrangementRegionText.Dispose();
                this._arrangementRegionText = null;
            }
        } 
        #endregion

        /// <summary>
        /// OnPaint override関数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint always runs. _stopOnPaint suppresses only the layers this class
            // draws.
            base.OnPaint(e);

            if (_stopOnPaint)
            {
                return;
            }

            DrawStringParts(e.Graphics);

            DrawPage(e.Graphics);
            DrawSpline(e.Graphics);
            DrawBorder(e.Graphics);
            DrawWarngingIcon(e.Graphics); 
            DrawCopyright(e.Graphics);
            DrawDateIfNeed(e.Graphics);
            DrawOpeationPanel(e.Graphics);
            DrawSimplePanel(e.Graphics);
            DrawDragImage(e.Graphics);

            DrawDebugInfo(e.Graphics);
        }

        /// <summary>
        /// Draws the comment and arrangement-region text bitmaps, each stretched into its own
        /// rectangle, when they are set.
        /// </summary>
        protected void DrawStringParts(Graphics g)
        {
            if (_commentText != null)
            {
                g.DrawImage(_commentText, this._commentTextRect);
            }
            if (_arrangementRegionText != null)
            {
                g.DrawImage(_arrangementRegionText, this._arrangementRegionTextRect);
            }
        }

        /// <summary>
        /// フレームIDを表示するデバッグ用
        /// </summary>
        /// <param name="g"></param>
        protected void DrawDebugInfo(Graphics g)
        {
            // Shown only outside preview mode and only when the ShowLayoutPageInfo configuration
            // flag is on.
            if (this.IsPreviewMode || (!ServiceData.GetInstance().Config.ShowLayoutPageInfo))
            {
                return;
            }

            foreach (var item in this._frameRect)
            {
                if (item.FrameData.Type == SA.FrameType.Image)
                {
                    using (Brush b = new SolidBrush(Color.Black))
                    {
                        // A black 15 by 15 box at the top-left corner of each image frame serves
                        // as the background for its white Id label.
                        g.FillRectangle(b, new Rectangle(item.Rect.Left, item.Rect.Top, 15, 15));
                    }
                    using (Brush b = new SolidBrush(Color.White))
                    {
                        // The font is created and disposed once for each frame on every paint.
                        using (var _fnt = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 8)))
                        {
                            g.DrawString(item.FrameData.Id.ToString(), _fnt, b, new Point(item.Rect.Left, item.Rect.Top));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ページIDを表示する
        /// </summary>
        /// <param name="e"></param>
        private void DrawDebugPageInfo(Graphics e)
        {
            // Uses the same configuration flag as DrawDebugInfo. It labels the page with the file
            // name of its FilePath at a fixed point near the top-left.
            if (!ServiceData.GetInstance().Config.ShowLayoutPageInfo)
            {
                return;
            }
            var fontID = TextController.ConvertDispFontSizePoint2Pixel(new Font(System.Drawing.FontFamily.GenericMonospace, 10));
            // Without a current page, only the label prefix is drawn.
            string strID = "[Layout] ";
            var displayPoint = new Point(10, 25);
            if (_currentPage != null)
                strID += System.IO.Path.GetFileName(_currentPage.FilePath);

            using (var fontBrushCenter = new SolidBrush(Color.Black))
            {
                e.DrawString(strID, fontID, fontBrushCenter, displayPoint);
            }
        } 



        /// <summary>
        /// Draws the page through the controller, limited to the paper rectangle. canvasOffset
        /// lines up the clipped part of the paper with the view origin.
        /// </summary>
        protected virtual void DrawPage(Graphics g)
        {
            // The excluded region is everything in the client area outside the paper, so the
            // controller cannot draw past the paper. The clip is already updated when the region
            // is disposed.
            using (var excludeRegion = CreateExcludeRegion(this.ClientRectangle, this._clipedPaperRect))
            {
                g.ExcludeClip(excludeRegion);
            }
            try
            {
                // canvasOffset is the view origin minus the scaled location of the clipped paper.
                // For example, a view at (20,30) with the scaled clip location at (10,16) gives
                // (10,14).
                Point _scrollOffset = _viewRec.Location;
                Point canvasOffset = _scrollOffset;
                Point diffDrawPoint = ImageUtility.ScaleRectangle(ControllerContainer.Instance().PhotoBookController.GetClipedPaperRect(ServiceData.GetInstance().CommonData.PhotoBook,
                                            this.CurrentPage,
                                            ServiceData.GetInstance().CommonData.PhotoBook.SizeInfo.PreviewImageScale).Both, this.ScaleValue).Location;
                canvasOffset.Offset(-diffDrawPoint.X, -diffDrawPoint.Y);

                // Without a page or with a zero scale there is nothing laid out, and only the clip
                // is applied and then reset.
                if ((this.CurrentPage != null) && (_scaleValue != 0))
                {
                    // Guide text appears only on a cover outside preview mode. It is also hidden
                    // while a text frame of type ONEPOINT is selected.
                    var isShowGuidText = this._currentPage.Type == SA.PageType.Cover && !this._isPreviewMode;
                    if (isShowGuidText)
                    {
                        isShowGuidText = (this._currentSelectedFrameRec == null) || !(this._currentSelectedFrameRec.Type == SA.FrameType.Text && this._currentSelectedFrameRec.TextData != null && this._currentSelectedFrameRec.TextData.Type == SA.TextType.ONEPOINT);
                    }

                    // The exchange list is passed only during an animation. At other times null is
                    // passed, so a finished swap is drawn from the page data alone.
                    if (_isAnimationActive)
                    {
                        ControllerContainer.Instance().PhotoBookController.DrawPageWithNoEdge(g,
                                                                                              ServiceData.GetInstance().CommonData.PhotoBook,
                                                                                              this.CurrentPage,
                                                                                              _scaleValue,
                                                                                              canvasOffset,
                                                                                              this._exchangeFrameList,
                                                                                              this.IsDrawDefault,
                                                                                              _clipedPaperRect,
                                                                                              this.CurrentSelectedFrame,
                                                                                              isShowGuidText);
                    }
                    else
                    {
                        ControllerContainer.Instance().PhotoBookController.DrawPageWithNoEdge(g,
                                                                                              ServiceData.GetInstance().CommonData.PhotoBook,
                                                                                              this.CurrentPage,
                                                                                              _scaleValue,
                                                                                              canvasOffset,
                                                                                              null,
                                                                                              this.IsDrawDefault,
                                                                                              _clipedPaperRect,
                                                                                              this.CurrentSelectedFrame,
                                                                                              isShowGuidText);
                    }
                }
            }
            finally
            {
                // Resetting in finally lets the later layers draw outside the paper, even if the
                // controller throws.
                g.ResetClip();
            }
        }

        /// <summary>
        /// Builds one path from the strips that surround each excluded rectangle. With a single
        /// rectangle, the result is the frame of area between it and baseRect.
        /// </summary>
        private Region CreateExcludeRegion(Rectangle baseRect, params Rectangle[] execludeRects)
        {
            using (GraphicsPath excludePath = new GraphicsPath())
            {
                excludePath.StartFigure();
                foreach (Rectangle item in execludeRects)
                {
                    excludePath.AddRectangles(this.CreateExcludeRect(baseRect, item
                        )
                            );
                }
                excludePath.CloseFigure();
                return new Region(excludePath);
            }
        }

        /// <summary>
        /// Returns the strips above, below, left of and right of execludeRect. For base
        /// (0,0,651,500) and exclude (50,40,300,200) they are (0,0,651,40), (0,240,651,261),
        /// (0,40,50,200) and (350,40,302,200); the +1 on the bottom and right strips extends each
        /// by one pixel.
        /// </summary>
        private Rectangle[] CreateExcludeRect(Rectangle baseRect, Rectangle execludeRect)
        {
            return new Rectangle[] 
            {
                    new Rectangle(baseRect.X,baseRect.Y,baseRect.Width,execludeRect.Y-baseRect.Y),
                    new Rectangle(baseRect.X,execludeRect.Bottom,baseRect.Width,baseRect.Bottom-execludeRect.Bottom+1),
                    new Rectangle(baseRect.X,execludeRect.Y,execludeRect.X-baseRect.X,execludeRect.Height),
                    new Rectangle(execludeRect.Right,execludeRect.Y,baseRect.Right-execludeRect.Right+1,execludeRect.Height)
            };
        }

        /// <summary>
        /// スプライン描画処理
        /// </summary>
        /// <param name="g"></param>
        protected void DrawSpline(Graphics g)
        {
            SA.ProductData ProductInfo = ServiceData.GetInstance().CommonData.TemplateList.ProductData;
            SA.Binding BindingInfo = ServiceData.GetInstance().CommonData.TemplateList.Binding;
            // The spine is skipped only for single-sided stitch binding; every other combination
            // draws it. Mono may paint before RefreshPage has loaded the spine image: nothing to draw yet.
            if (_spline != null && ((ProductInfo.PrintSide != SA.PrintSide.Simplex) || (BindingInfo.Type != SA.BindingType.Stitch)))
            {
                // The whole spine image is the source and is stretched into _splineRec in pixel
                // units. Aspect ratio was already kept when InitialSpineParts sized that
                // rectangle.
                g.DrawImage(_spline, _splineRec, new Rectangle(0, 0, _spline.Width, _spline.Height), GraphicsUnit.Pixel);
            }
        }
        /// <summary>
        /// 奥付を描画する
        /// </summary>
        /// <param name="g"></param>
        protected void DrawCopyright(Graphics g)
        {
            if (this.CopyRightVisible && _copyright != null)
                g.DrawImage(_copyright, _copyrightRec, new Rectangle(0, 0, _copyright.Width, _copyright.Height), GraphicsUnit.Pixel);
        }

        [Obsolete("YAではデザインの関係上使用しない")]
        protected void DrawEdge(Graphics g)
        {
            //上で、フレーム描画領域はClipされているので
            g.ExcludeClip(_clipedPaperRect);
            // After the paper is excluded, the text bitmaps and the spine are excluded as well.
            // The edge brush then fills whatever clip remains.
            g.ExcludeClip(this._commentTextRect);
            g.ExcludeClip(this._arrangementRegionTextRect);
            g.ExcludeClip(this._splineRec);
            g.FillRectangle(_edgeBrush, g.ClipBounds);
            //あとで画像を描画するためいったんリセット
            g.ResetClip();
        }

        /// <summary>
        /// Outlines the paper rectangle with four lines from a gray pen 2 pixels wide.
        /// </summary>
        protected virtual void DrawBorder(Graphics g)
        {
            using (var pen = new Pen(PhotoBookController.GRAYEDGE, 2))
            {

                // Each line runs along one edge of _clipedPaperRect. The pen is centered on the
                // line, so about half of its width falls outside the paper clip that DrawPage
                // used.
                g.DrawLine(pen, this._clipedPaperRect.Location,
                    new Point(this._clipedPaperRect.Right, this._clipedPaperRect.Top));
                g.DrawLine(pen, new Point(this._clipedPaperRect.Left, this._clipedPaperRect.Bottom),
                    new Point(this._clipedPaperRect.Right, this._clipedPaperRect.Bottom));
                g.DrawLine(pen, this._clipedPaperRect.Location,
                    new Point(this._clipedPaperRect.Left, this._clipedPaperRect.Bottom));
                g.DrawLine(pen, new Point(this._clipedPaperRect.Right, this._clipedPaperRect.Top),
                    new Point(this._clipedPaperRect.Right, this._clipedPaperRect.Bottom));
            }
        }

        /// <summary>
        /// Icons are skipped in preview mode. Each image frame with image data gets at most one
        /// icon: a deletion mark, or a low-resolution warning when the frame is not the selected
        /// one.
        /// </summary>
        protected virtual void DrawWarngingIcon(Graphics g)
        {
            if (this.IsPreviewMode)
            {
                return;
            }
            foreach (var frame in this._frameRect)
            {
                if (frame.FrameData.Type == SA.FrameType.Image && frame.FrameData.ImageData != null)
                {
                    if (frame.FrameData.ImageData.ReserveType == SA.ImageEditReserveType.Delete)
                    {
                        int reserveRemoveIconMargin = 3;
                        // Placed 3 pixels inside the top-right corner. For a frame whose right
                        // edge is 300 and an icon 24 wide, x is 300 - 24 - 3 = 273.
                        g.DrawImage(this._iconRemoveReserve, frame.Rect.Right - this._iconRemoveReserve.Width - reserveRemoveIconMargin, frame.Rect.Top + reserveRemoveIconMargin);
                    }
                    else if (this._currentSelectedFrameRec == null || this._currentSelectedFrameRec.Id != frame.FrameData.Id)
                    {
                        int x = frame.Rect.Right;
                        int y = frame.Rect.Top;
                        uint space = PhotoBookViewSetting.Default.iconSpace;
                        // The image controller decides from the frame rectangle and the image data
                        // whether the picture is too rough. The icon is inset by the configured
                        // iconSpace from the top-right corner.
                        if(ControllerContainer.Instance().ImageController.CheckRoughImage(frame.FrameData.FrameRect, frame.FrameData.ImageData)
                            && this._iconTooSmall != null)
                            g.DrawImage(this._iconTooSmall, x - _iconTooSmall.Width - space, y + space);
                    }
                }
            }
        }

        protected virtual void DrawOpeationPanel(Graphics g)
        {
            //再描画を制御する場合
            if (_currentSelectedFrameRec != null)
            {
                // An image frame without image data gets no panel at all. Every other selected
                // frame falls through to the type checks below.
                if ((_currentSelectedFrameRec.Type != SA.FrameType.Image) || (_currentSelectedFrameRec.ImageData != null))
                {
                    if (_currentSelectedFrameRec.Type == SA.FrameType.Image)
                    {
                        PaintPanel4Image(g);

                        PaintOperationButton4Image(g);
                    }

                    else if (_currentSelectedFrameRec.Type == SA.FrameType.Text && _currentSelectedFrameRec.TextData.Type == SA.TextType.COMMENT
                        && !String.IsNullOrEmpty(_currentSelectedFrameRec.TextData.EditData.Text))
                    {
                        PaintPanel4CommentOrStamp(g);
                    }
                    else if (_currentSelectedFrameRec.Type == SA.FrameType.Text && (_currentSelectedFrameRec.TextData.Type == SA.TextType.TITLE || _currentSelectedFrameRec.TextData.Type == SA.TextType.SUBTITLE))
                    {
                        PaintPanel4Title(g);
                    }
                    else if (_currentSelectedFrameRec.Type == SA.FrameType.Text && _currentSelectedFrameRec.TextData.Type == SA.TextType.SPINE)
                    {
                        PaintPanel4SpineTitle(g);
                    }
                    else if ((_currentSelectedFrameRec.Type == SA.FrameType.Stamp) && _currentSelectedFrameRec.StampData != null)
                    {
                        PaintPanel4CommentOrStamp(g);
                    }
                    else if (_currentSelectedFrameRec.Type == SA.FrameType.Text && _currentSelectedFrameRec.TextData.Type == SA.TextType.ONEPOINT)
                    {
                        PaintPanel4OnePoint(g);
                    }
                }
            }
        }

        /// <summary>
        /// Image frames use the image-panel tile set placed by SetSelectStatus4Image.
        /// </summary>
        protected void PaintPanel4Image(Graphics g)
        {
            this.PaintFrameBorder(g, BorderType.PageImage);
        }

        protected virtual void PaintOperationButton4Image(Graphics g)
        {
            // Rotate is painted only when the configuration shows it. It uses the wait or disabled
            // bitmap to match the button's Enabled state, which the CurrentSelectedFrame setter
            // maintains.
            if (ServiceData.GetInstance().Config.FrameRotateButtonVisible)
            {
                if (this.btnRotate.Enabled)
                {
                    g.DrawImage(this.btnRotate.WaitBitmap, this.btnRotate.Location);
                }
                else
                {
                    g.DrawImage(this.btnRotate.DisableBitmap, this.btnRotate.Location);
                }
            }

            if (this.btnZoom.Enabled)
            {
                g.DrawImage(this.btnZoom.WaitBitmap, this.btnZoom.Location);
            }
            else
            {
                g.DrawImage(this.btnZoom.DisableBitmap, this.btnZoom.Location);
            }

            // Products without a multi-image layout stop here, so only rotate and zoom are
            // painted.
            var config = ServiceData.GetInstance().CommonData.TemplateList.ProductData;
            if (!config.IsMultiImageLayout)
            {
                return;
            }

            if (this.btnChange.Enabled)
            {
                g.DrawImage(this.btnChange.WaitBitmap, this.btnChange.Location);
            }
            else
            {
                g.DrawImage(this.btnChange.DisableBitmap, this.btnChange.Location);
            }
            // The remove button has no disabled look and is always painted with its wait bitmap.
            g.DrawImage(this.btnRemove.WaitBitmap, this.btnRemove.Location);
        }

        /// <summary>
        /// Comments, stamps, titles, spine text and one-point text all share the text-panel tiles
        /// placed by SetFrameBorderRect4Txt.
        /// </summary>
        private void PaintPanel4CommentOrStamp(Graphics g)
        {
            this.PaintFrameBorder(g, BorderType.Other);
        }

        private void PaintPanel4Title(Graphics g)
        {
            this.PaintFrameBorder(g, BorderType.Other);
        }

        private void PaintPanel4SpineTitle(Graphics g)
        {
            this.PaintFrameBorder(g, BorderType.Other);
        }

        private void PaintPanel4OnePoint(Graphics g)
        {
            this.PaintFrameBorder(g, BorderType.Other);
        }

        /// <summary>
        /// Draws the eight border pieces in order. Each corner is drawn once, and each edge is
        /// either drawn once or tiled when its tile is shorter than the edge.
        /// </summary>
        private void PaintFrameBorder(Graphics g, BorderType borderType)
        {
            Image topLeftImage = null;
            Rectangle topLeftRegion;
            Image topImage = null;
            Rectangle topRegion;
            Image topRightImage = null;
            Rectangle topRightRegion;
            Image rightImage = null;
            Rectangle rightRegion;
            Image bottomRightImage = null;
            Rectangle bottomRightRegion;
            Image bottomImage = null;
            Rectangle bottomRegion;
            Image bottomLeftImage = null;
            Rectangle bottomLeftRegion;
            Image leftImage = null;
            Rectangle leftRegion;

            // Only PageImage and Other pick a tile set. Any other value returns before drawing
            // anything.
            switch (borderType)
            {
                case BorderType.PageImage:
                    topLeftImage = this.imgLT; topLeftRegion = this.recLT;
                    topImage = this.imgT; topRegion = this.recT;
                    topRightImage = this.imgRT; topRightRegion = this.recRT;
                    rightImage = this.imgR; rightRegion = this.recR;
                    bottomRightImage = this.imgRB; bottomRightRegion = this.recRB;
                    bottomImage = this.imgB; bottomRegion = this.recB;
                    bottomLeftImage = this.imgLB; bottomLeftRegion = this.recLB;
                    leftImage = this.imgL; leftRegion = this.recL;
                    break;
                case BorderType.Other:
                    topLeftImage = this.imgtxtLT; topLeftRegion = this.rectxtLT;
                    topImage = this.imgtxtT; topRegion = this.rectxtT;
                    topRightImage = this.imgtxtRT; topRightRegion = this.rectxtRT;
                    rightImage = this.imgtxtR; rightRegion = this.rectxtR;
                    bottomRightImage = this.imgtxtRB; bottomRightRegion = this.rectxtRB;
                    bottomImage = this.imgtxtB; bottomRegion = this.rectxtB;
                    bottomLeftImage = this.imgtxtLB; bottomLeftRegion = this.rectxtLB;
                    leftImage = this.imgtxtL; leftRegion = this.rectxtL;
                    break;
                default:
                    return;
            }

            // Corner images are drawn unscaled at the location of their rectangles.
            g.DrawImageUnscaled(topLeftImage, topLeftRegion);
            // Whole tiles are drawn from the left while a whole tile still fits. For a region
            // spanning x 100 to 350 with a 64-pixel tile, tiles start at 100, 164 and 228, and the
            // loop stops because 292 is past 350 - 64.
            if (topImage.Width < topRegion.Width)
            {
                int x = topRegion.X;
                for (; x <= topRegion.Right - topImage.Width; x += topImage.Width)
                {
                    g.DrawImageUnscaled(topImage, new Rectangle(x, topRegion.Y, topImage.Width, topRegion.Height));
                }
                //隙間分
                if (x > topRegion.Right)
                {
                    g.DrawImageUnscaled(topImage, new Rectangle(x - topImage.Width, topRegion.Y, topRegion.Right - (x - topImage.Width), topRegion.Height));
                }

            }
            else
            {
                // A tile at least as long as the edge is drawn once at the region's location.
                g.DrawImageUnscaled(topImage, topRegion);
            }
            g.DrawImageUnscaled(topRightImage, topRightRegion);
            // The right and left edges tile vertically in the same way as the top and bottom edges
            // tile horizontally.
            if (rightImage.Height < rightRegion.Height)
            {
                int y = rightRegion.Y;
                for (; y <= rightRegion.Bottom - rightImage.Height; y += rightImage.Height)
                {
                    g.DrawImageUnscaled(rightImage, new Rectangle(rightRegion.X, y, rightRegion.Width, rightImage.Height));
                }
                if (y > rightRegion.Bottom)
                {
                    g.DrawImageUnscaled(rightImage, new Rectangle(rightRegion.X, y - rightImage.Height, rightRegion.Width, rightRegion.Bottom - (y - rightImage.Height)));
                }

            }
            else
            {
                g.DrawImageUnscaled(rightImage, rightRegion);
            }
            g.DrawImageUnscaled(bottomRightImage, bottomRightRegion);
            if (bottomImage.Width < bottomRegion.Width)
            {
                int x = bottomRegion.X;
                for (; x <= bottomRegion.Right - bottomImage.Width; x += bottomImage.Width)
                {
                    g.DrawImageUnscaled(bottomImage, new Rectangle(x, bottomRegion.Y, bottomImage.Width, bottomRegion.Height));
                }
                if (x > bottomRegion.Right)
                {
                    g.DrawImageUnscaled(bottomImage, new Rectangle(x - bottomImage.Width, bottomRegion.Y, bottomRegion.Right - (x - bottomImage.Width), bottomRegion.Height));
                }
            }
            else
            {
                g.DrawImageUnscaled(bottomImage, bottomRegion);
            }
            g.DrawImageUnscaled(bottomLeftImage, bottomLeftRegion);
            if (leftImage.Height < leftRegion.Height)
            {
                int y = leftRegion.Y;
                for (; y <= leftRegion.Bottom - leftImage.Height; y += leftImage.Height)
                {
                    g.DrawImageUnscaled(leftImage, new Rectangle(leftRegion.X, y, leftRegion.Width, leftImage.Height));
                }
                if (y > leftRegion.Bottom)
                {
                    g.DrawImageUnscaled(leftImage, new Rectangle(leftRegion.X, y - leftImage.Height, leftRegion.Width, leftRegion.Bottom - (y - leftImage.Height)));
                }
            }
            else
            {
                g.DrawImageUnscaled(leftImage, leftRegion);
            }
        }

        /// <summary>
        /// 選択枠描画処理
        /// </summary>
        /// <param name="g"></param>
        protected virtual void DrawSimplePanel(Graphics g)
        {
            Rectangle rec;

            if (_currentSelectedFrameRec != null)
            {
                // The match is by FrameInstanceId, and the first match in the reversed list is
                // used. If the selection is not on the page, nothing is drawn.
                var foundRects = _frameRect.Where(x => x.FrameData.FrameInstanceId == _currentSelectedFrameRec.FrameInstanceId).Select(x => x.Rect).ToList();
                if (foundRects.Count == 0)
                {
                    return;
                }
                if (_currentSelectedFrameRec.Type == SA.FrameType.Text)
                {
                    rec = foundRects[0];

                    int edge = (int)_selectedEdgePen.Width;
                    // Text frames get a border pushed outward by the pen width on the left and top
                    // only. A rectangle (100,50,40,20) with a 3-pixel pen is drawn at
                    // (97,47,43,23), which keeps the right edge at 140 and the bottom at 70.
                    g.DrawRectangle(_selectedEdgePen, rec.X - edge, rec.Y - edge, rec.Width+edge, rec.Height+edge);
                }
                else
                {
                    // Other frames are outlined exactly on their rectangle. The centered pen
                    // therefore overlaps the frame's edge pixels.
                    g.DrawRectangle(_selectedEdgePen, foundRects[0]);
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses. It is drawn above everything except the debug labels.
        /// </summary>
        protected virtual void DrawDragImage(Graphics g)
        {

        }

        protected virtual void DrawDateIfNeed(Graphics g)
        {
            // A global screen flag turns all date labels on or off.
            if (!SA.CommonData.GetInstance().ScreenData.IsShowDate)
            {
                return;
            }
            // The date pattern comes from string table entry 101 and is applied to each frame's
            // DateTimeOriginal.
            string dateFormat = AlroBex.Core.StringTable.GetInstance().GetString(101);
            foreach (var item in this._frameRect)
            {
                if (item.FrameData.Type != SA.FrameType.Image)
                    continue;
                if (item.FrameData.ImageData == null)
                    continue;
                if (item.FrameData.ImageData.MetaData == null)
                    continue;
                // A frame whose metadata lacks an original capture time is skipped unless the
                // screen allows layouts with JFIF images. Even then, a null DateTimeOriginal is
                // skipped.
                if (!item.FrameData.ImageData.MetaData.HasDateTimeOriginal
                    && !SA.CommonData.GetInstance().ScreenData.IsLayoutWithJFIFImage)
                    continue;
                if (item.FrameData.ImageData.MetaData.DateTimeOriginal == null)
                    continue;
                var date = item.FrameData.ImageData.MetaData.DateTimeOriginal.Value;

                string strDate = date.ToString(dateFormat);

                // The label is centered horizontally and sits on the frame's bottom edge. A frame
                // at x 100, width 200, with an 80 by 20 label and a bottom of 400, gets the label
                // at (160,380).
                var displayPoint = new Point(item.Rect.X + item.Rect.Width / 2 - recYMD.Width / 2, item.Rect.Bottom - recYMD.Height);
                var bgrdRec = new Rectangle(displayPoint.X, displayPoint.Y, recYMD.Width, recYMD.Height);
                //背景画像
                g.DrawImage(imgYMD, bgrdRec);
                using (var stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    // The text is centered and aligned to the bottom of the background rectangle.
                    g.DrawString(strDate, font, fontBrush, bgrdRec, stringFormat);
                }
            }
        }

        /// <summary>
        /// ページ画面の初期化と左右列の座標計算処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void PhotoBookViewer_Load(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);

                var repeatButtonInterval = ServiceData.GetInstance().CommonData.Config.RepeatButtonInterval;

                // Removing before adding keeps exactly one subscription, even if Load is raised
                // more than once.
                this.AnimationStarted -= this.PhotoBookViewer_AnimationStarted;
                this.AnimationStarted += new Action(this.PhotoBookViewer_AnimationStarted);

                this.AnimationEnded -= this.PhotoBookViewer_AnimationEnded;
                this.AnimationEnded += new Action(this.PhotoBookViewer_AnimationEnded);


            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures during load are wrapped in ServiceAppException with ErrorULV, the same
                // way the constructor handles them.
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
            return;

        }

        #region コピーライト部品の初期化
        private void InitialCopyrightParts()
        {
            if (!this.CopyRightVisible)
            {
                return;
            }

            if (_copyright != null)
            {
                _copyright.Dispose();
                _copyright = null;
            }
        } 
        #endregion

        /// <summary>
        /// スプライン設定処理
        /// </summary>
        private void InitialSpineParts()
        {
            // Loads the spine preview image for the current page type and places _splineRec inside
            // _viewRec according to the binding direction, print side and ring binding.
            SA.CommonData commonData = ServiceData.GetInstance().CommonData;
            SA.PhotoBook photobook = ServiceData.GetInstance().CommonData.PhotoBook;
            {
                int spineWidth = 0;
                if (commonData.SpineWidthList != null && commonData.SpineWidthList.Count != 0)
                {
                    // OrderInfo.PageNumber is used as the index into the spine width list. A null
                    // or empty list leaves the width at 0.
                    spineWidth = commonData.SpineWidthList[commonData.OrderInfo.PageNumber];
                }

                // The previous spine image is disposed before the new one replaces it, which
                // releases its file.
                if (_spline != null)
                {
                    _spline.Dispose();
                    _spline = null;
                }

                if (this.CurrentPage.Type == SA.PageType.Cover)
                {
                    // Single throws unless exactly one binding preview has this spine width.
                    // Covers use the cover-center image and inner pages use the middle-center
                    // image.
                    this._spline = Image.FromFile(commonData.TemplateList.Binding.BindingPreviewList.Single(x => x.SpineWidth == spineWidth).CoverCenterFilePath);
                }
                else
                {
                    this._spline = Image.FromFile(commonData.TemplateList.Binding.BindingPreviewList.Single(x =>  x.SpineWidth == spineWidth).MiddleCenterFilePath);
                }
            }

            SA.BindingDirection BindingDirection = commonData.TemplateList.Binding.Direction;
            SA.PrintSide PrintSide = photobook.Design.Side;
            if (BindingDirection == SA.BindingDirection.Horizontal)
            {
                // A horizontal binding stretches the spine across the full view width while
                // keeping its aspect ratio. A 300 by 40 image in a 600-wide view is drawn 80 high.
                double drawingHeight = (double)this._viewRec.Width / (double)this._spline.Width * this._spline.Height;
                this._splineRec = new Rectangle(this._viewRec.Left, this._viewRec.Top, this._viewRec.Width, (int)drawingHeight);
                // For ring binding, the spine moves up by ringOffset, which is given in image
                // pixels and scaled to the drawn size. With 40 drawn as 80 and an offset of 5, it
                // moves up 10.
                if (commonData.TemplateList.Binding.Type == SA.BindingType.Ring)
                    this._splineRec.Offset(0, (int)-((drawingHeight / this._spline.Height) * PhotoBookViewSetting.Default.ringOffset));
            }
            else
            {
                // A vertical binding spans the full view height, and the width is scaled by the
                // same ratio.
                double drawingWidth = (double)this._viewRec.Height / (double)this._spline.Height * this._spline.Width;
                // Single-sided books place the spine at the left edge of the view. Ring binding
                // then pulls it left by the scaled ringOffset.
                if (PrintSide == SA.PrintSide.Simplex)
                {
                    this._splineRec = new Rectangle(this._viewRec.Left, this._viewRec.Top, (int)drawingWidth, this._viewRec.Height);
                    if (commonData.TemplateList.Binding.Type == SA.BindingType.Ring)
                        this._splineRec.Offset((int)-((drawingWidth / this._spline.Width) * PhotoBookViewSetting.Default.ringOffset), 0);
                }
                else
                {
                    // Double-sided books center the spine. With the view's left at 10, a width of
                    // 600 and a drawn width of 30, the left edge is 10 + 300 - 15 = 295.
                    int sp_Left = this._viewRec.Left + (int)(this._viewRec.Width / 2) - (int)(drawingWidth / 2);
                    this._splineRec = new Rectangle(sp_Left, this._viewRec.Top, (int)drawingWidth, this._viewRec.Height);
                }
            }

        }

        /// <summary>
        /// The end of an animation re-enables input and stops DrawPage from passing the exchange
        /// list.
        /// </summary>
        private void PhotoBookViewer_AnimationEnded()
        {
            this._isAnimationActive = false;

            this._notControlActive = false;
        }

        /// <summary>
        /// The start of an animation blocks all mouse and button handlers until AnimationEnded is
        /// raised.
        /// </summary>
        private void PhotoBookViewer_AnimationStarted()
        {
            this._isAnimationActive = true;

            this._notControlActive = true;
        }

        #region Mouse Event

        /// <summary>
        /// マウスダウンイベントハンドラー
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e"></param>
        private void PhotoBookViewer_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Returning inside try still runs finally, so AfterPhotoBookViewerMouseDown is
                // raised even while input is blocked.
                if (_notControlActive)
                {
                    return;
                }
                // The drag branches in MouseMove and MouseUp run only while Capture is true. A
                // handler further down must set it again to start a drag.
                Capture = false;

                #region 選択フレーム最前面移動
                // The buttons for the selected kind are raised to the top, so GetChildAtPoint in
                // InitialOperationBtnOnMouseDown finds them ahead of other child controls.
                if (this._currentSelectedFrameRec != null)
                {
                    if (this._currentSelectedFrameRec.Type == SA.FrameType.Image)
                    {
                        this.btnRotate.BringToFront();
                        this.btnZoom.BringToFront();
                        this.btnChange.BringToFront();
                        this.btnRemove.BringToFront();
                    }
                    else if (this._currentSelectedFrameRec.Type == SA.FrameType.Text)
                    {
                        if (this._currentSelectedFrameRec.TextData.Type == SA.TextType.TITLE ||
                            this._currentSelectedFrameRec.TextData.Type == SA.TextType.SUBTITLE)
                        {
                            this.btnInputAgain.BringToFront();
                        }
                    }
                } 
                #endregion

                // A true result means a subclass treated the press as an operation-button press.
                // Selection and drag handling are then skipped.
                bool isInitial = InitialOperationBtnOnMouseDown(e);
                if (isInitial)
                    return;

                // The hooks run in a fixed order: selection first, then image exchange, then
                // comment drag, then stamp drag. A later hook sees any selection change made by
                // the earlier ones.
                SetFrameSelectedOnMouseDown(e);
                ExchangeImageOnMouseDown(e);

                DragCommentOnMouseDown(e);
                DragStampOnMouseDown(e);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (this.AfterPhotoBookViewerMouseDown != null)
                {
                    this.AfterPhotoBookViewerMouseDown(sender, e);
                }
            }

        }
        /// <summary>
        /// Button MouseUp events come here from the child buttons. The click is performed only if
        /// the same button was armed on mouse down.
        /// </summary>
        private void BtnMouseUp(object sender, MouseEventArgs e)
        {
            if (_notControlActive)
            {
                return;
            }
            InvokeOperationBtnClickOnMouseUp(sender, e);
        }
        /// <summary>
        /// マウスアップイベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhotoBookViewer_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // In WinForms, MouseClick is raised before MouseUp. When the click just changed
                // the screen, this release is ignored completely.
                if (this._hasChangedScreen)
                {
                    return;
                }
                if (_notControlActive)
                {
                    return;
                }
                this._isDropImage = false;
                this._isDropButton = false;
                // Drop handling runs only while the mouse is captured, which means only after a
                // drag was started.
                if (Capture)
                {
                    // The drop pushes an undo entry but does not animate, as shown by the
                    // arguments passed.
                    ExchangeImageOnMouseUp(e,true,false);

                    DragCommentOnMouseUp(e);
                    DragStampOnMouseUp(e);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // The after-event is suppressed in the same case that skipped the work above, and
                // is raised in every other case.
                if (this.AfterPhotoBookViewerMouseUp != null)
                {
                    if (!this._hasChangedScreen)
                    {
                        this.AfterPhotoBookViewerMouseUp(sender, e);
                    }
                }

            }
        }

        /// <summary>
        /// マウスムーブイベントハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PhotoBookViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (_notControlActive)
            {
                return;
            }
            // Nothing happens on a plain hover. Button tracking and drag start-up need a pressed
            // mouse button.
            if (e.Button != MouseButtons.None)
            {
                // While an operation button is armed, the subclass may track whether the pointer
                // is still over it.
                if (_isDropButton)
                {
                    InitialOperationBtnOnMouseMove(e);
                }

                if (Capture)
                {
                    StartDragImageAnimationOnMouseMove(e);
                    StartDragCommentAnimationOnMouseMove(e);

                    StartDragStampAnimationOnMouseMove(e);
                }
            }
        }

        private void PhotoBookViewer_MouseClick(object sender, MouseEventArgs e)
        {
            // The preview click handler runs before the input-blocked check, so it is consulted
            // even during an animation.
            if (SelectedFrameOnClick(sender, e))
            {
                // A true result means the handler changed the screen. This flag then makes the
                // following MouseUp do nothing.
                _hasChangedScreen = true;
                return;
            }

            if (_notControlActive)
            {
                return;
            }
            ExchangeImageOnMouseClick(e);
        }

        /// <summary>
        /// Returns true when the handler changed the screen because of the click.
        /// </summary>
        public delegate bool OnMouseClickHandler(object sender, MouseEventArgs e);
        public event OnMouseClickHandler OnPreviewMouseClick;
        /// <summary>
        /// Finds the first frame rectangle under the click and passes it to OnPreviewMouseClick. A
        /// click outside every frame passes null instead, so edge clicks are reported too. With no
        /// subscriber the result is false.
        /// </summary>
        private bool SelectedFrameOnClick(object sender, MouseEventArgs e)
        {
            bool isCpSelected = false;

            if (OnPreviewMouseClick != null && _frameRect != null)
            {
                bool isSelected = false;
                foreach (FrameWithDispalyRect frameRWDR in _frameRect)
                {
                    //prevent mono bug, can't tell text frame precisely
                    if (frameRWDR.FrameData.Type == SA.FrameType.Stamp && frameRWDR.FrameData.StampData == null)
                        continue;
                    // Because the list is reversed, the first rectangle containing the point is
                    // the one the controller added last.
                    if (frameRWDR.Rect.Contains(e.Location))
                    {
                        isSelected = true;
                        // Clicking the frame that is already selected calls no handler and returns
                        // false.
                        if (this.CurrentSelectedFrame != null && frameRWDR.FrameData.FrameInstanceId == this.CurrentSelectedFrame.FrameInstanceId)
                        {
                        }
                        else
                        {
                            isCpSelected = OnPreviewMouseClick(frameRWDR, e);
                        }
                        break;
                    }
                }
                //EDGEなどその他処理のために外の領域も送る
                if (!isSelected)
                {
                    isCpSelected = OnPreviewMouseClick(null, e);
                }
            }
            return isCpSelected;
        }

        /// <summary>
        /// Returns the first image entry whose rectangle contains the pointer. Otherwise it returns
        /// a newly constructed FrameWithDispalyRect, so callers must check its FrameData.
        /// </summary>
        protected FrameWithDispalyRect GetImageFrameWithDispalyRectByMouseLocation(MouseEventArgs e)
        {
            FrameWithDispalyRect frameWithDispalyRect = new FrameWithDispalyRect();
            if (this._frameRect != null)
            {
                foreach (var item in _frameRect)
                {
                    //単一フレームの子画像枠
                    if (item.Rect.Contains(e.Location) && item.FrameData.Type == SA.FrameType.Image)
                    {
                        frameWithDispalyRect = item;
                        return frameWithDispalyRect;
                    }
                }
            }
            return frameWithDispalyRect;
        }

        #endregion

        /// <summary>
        /// サイズ変更時にページを再描画するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void PhotoBookViewer_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);

                // A resize recomputes the whole layout, because every rectangle depends on the
                // control's size.
                RefreshPage();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
            return;
        }

        #region Image Button events

        /// <summary>
        /// 回転ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRotate_Click(object sender, EventArgs e)
        {
            // Each button handler returns early during an animation. The click and MouseUp routes
            // can both reach the same handler.
            if (_notControlActive)
            {
                return;
            }
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);

                this.ImageRotateButtonClicked();


            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 削除ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (_notControlActive)
            {
                return;
            }
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
                // A comment is removed only after the user confirms with OK in the popup. Any
                // other result leaves the page unchanged.
                if (_currentSelectedFrameRec.Type == SA.FrameType.Text && _currentSelectedFrameRec.TextData.Type == SA.TextType.COMMENT)
                {
                    using (Popup popup = new Popup("I001"))
                    {
                        (popup.CurrentScreen as PopupI001).Information = PopupI001.InformationType.Info025;
                        (popup.CurrentScreen as PopupI001).Button = PopupI001.ButtonType.OkCancel;
                        // The popup is modal over the parent form and disposed after it closes.
                        DialogResult result = popup.ShowDialog(this.ParentForm);
                        if (result != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    this.RemoveComment();
                }
                else if (_currentSelectedFrameRec.Type == SA.FrameType.Stamp && _currentSelectedFrameRec.StampData != null)
                {
                    using (Popup popup = new Popup("I001"))
                    {
                        (popup.CurrentScreen as PopupI001).Information = PopupI001.InformationType.Info028;
                        (popup.CurrentScreen as PopupI001).Button = PopupI001.ButtonType.OkCancel;
                        DialogResult result = popup.ShowDialog(this.ParentForm);
                        if (result != DialogResult.OK)
                        {
                            return;
                        }
                    }
                    // The undo entry is pushed before the stamp is deleted, so undo can restore
                    // the page as it was.
                    this.PushUndoStackInPhotoBookViewer("0808", true);
                    ControllerContainer.Instance().PhotoBookController.DeleteStamp(this.CurrentPage, this._currentSelectedFrameRec);
                    // RefreshPage rebuilds _frameRect without the deleted stamp before a new
                    // selection is made from it.
                    this.RefreshPage();
                    if (!this.IsPreviewMode)
                    {
                        if (this._frameRect != null)
                        {
                            // The controller-first usable frame becomes the new selection. When
                            // none exists, the selection is cleared and the remove button hidden.
                            var firstRect = this.FindFirstFrameRect(this._frameRect);
                            if (firstRect.FrameData != null)
                                this.SetSelectStatus(firstRect.Rect, firstRect.FrameData);
                            else
                            {
                                this.CurrentSelectedFrame = null;
                                this.btnRemove.Visible = false;
                            }
                            this.Invalidate();
                        }
                    }
                    // When the current page has no non-default stamp frame with stamp data left,
                    // the screen flow moves on by page type: cover pages use one flow and content
                    // pages the other.
                    if ((PageSeeker.Instance.CurrenrtPage.FrameList.Count(frame => (frame.Type == SA.FrameType.Stamp) && (frame.StampData != null) && !frame.IsDefaultStampFrame) == 0))
                    {
                        if (this.CurrentPage.Type == SA.PageType.Cover)
                        {
                            (this.ParentForm as MainFormBase).ControlScreenFlow("0701");
                        }
                        else if (this.CurrentPage.Type == SA.PageType.PAGE)
                        {
                            (this.ParentForm as MainFormBase).ControlScreenFlow("0801");
                        }
                    }
                }
                else if (_currentSelectedFrameRec.Type == SA.FrameType.Image)
                {
                    // Image removal is left to the subclass hook. After it, listeners are told
                    // through OnUndoBtnPushed with null sender and args.
                    this.ImageRemoveButtonClicked();
                    if (this.OnUndoBtnPushed != null)
                    {
                        this.OnUndoBtnPushed(null, null);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }

        }

        private void btnInputAgain_Click(object sender, EventArgs e)
        {
            if (_notControlActive)
            {
                return;
            }
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
                this.InputAgainButtonClicked();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 差し替えボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (_notControlActive)
            {
                return;
            }
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
                
                this.ImageChangeButtonClicked();

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
        }


        /// <summary>
        /// 拡大縮小ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            if (_notControlActive)
            {
                return;
            }
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);

               
                this.ImageZoomButtonClicked();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }

        }

        #endregion
        /// <summary>写真切り替え時のフレーム移動処理
        /// </summary>
        /// <param name="index">移動量</param>
        /// <returns>True:移動処理あり、False:通常遷移</returns>
        /// <remarks></remarks>
        public bool MoveToNextFrame(int index)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
                if (!IsPreviewMode)
                {
                    if (this._frameRect != null)
                    {
                        // The current position is found by FrameInstanceId. If the selection is
                        // not in the list, FindIndex gives -1.
                        int currentFrameIndex = this._frameRect.FindIndex(x=>x.FrameData.FrameInstanceId == this._currentSelectedFrameRec.FrameInstanceId);
                        // The step is subtracted because the list is reversed. In a five-entry
                        // list with the current entry at 3 and a step of 1, the next entry is at
                        // 2, which is the following frame in the controller's order.
                        int nextFrameIndex = currentFrameIndex - index;

                        // Out-of-range targets return false so the caller can fall back to normal
                        // navigation. Preview mode always returns false.
                        if (this._frameRect.Count > nextFrameIndex && nextFrameIndex >= 0)
                        {
                            //ひとつ後ろのFrame
                            SetSelectStatus(this._frameRect[nextFrameIndex].Rect, this._frameRect[nextFrameIndex].FrameData);
                            this.Invalidate();

                            return true;
                        }
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // The failure is logged as a warning and replaced by a ServiceAppException with a
                // fixed message and no inner exception.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.WARN, ex.Message);
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, "Failed to MoveFrame");
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }

        }

        /// <summary>コントロールを再描画</summary>
        public void RefreshPage()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);

                // Without a current page, nothing is recalculated and no repaint is requested.
                if (this.CurrentPage == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.WARN, "current page is null");
                    return;
                }

                //再描画を行うのに必要なデータを取得
                var imageDataList = ServiceData.GetInstance().CommonData.ImageDataList.List;
                double scaleValue = 0;

                SA.PhotoBook pbook = ServiceData.GetInstance().CommonData.PhotoBook;

                // The controller fills _viewRec and the scale from the whole client area and the
                // four margins.
                ControllerContainer.Instance().PhotoBookController.CalcDrawPageRect(new Rectangle(0, 0, this.Width, this.Height), this.FixedTopMargin, this.TopMargin, this.BottomMargin, this.WidthMargin, ref this._viewRec, ref scaleValue, pbook, this.CurrentPage);

                // Assigning the scale through the property rebuilds _frameRect, using the _viewRec
                // computed just above.
                this.ScaleValue = scaleValue;

                // The clipped paper rectangle is taken at preview scale and scaled to the view.
                // Its origin is zeroed here and moved to the view origin below.
                this._clipedPaperRect = ImageUtility.ScaleRectangle(ControllerContainer.Instance().PhotoBookController.GetClipedPaperRect(pbook,
                    this.CurrentPage,
                    pbook.SizeInfo.PreviewImageScale).Both, scaleValue);
                this._clipedPaperRect.X = 0;
                this._clipedPaperRect.Y = 0;

                if (this.CurrentPage != null)
                {
                    // The spine layout depends only on _viewRec, so it can run before the paper
                    // rectangle is offset.
                    this.InitialSpineParts();
                    this.InitialCopyrightParts();
                }

                this._clipedPaperRect.Offset(this._viewRec.Location);

                // An image frame that has lost its image data is deselected and its buttons
                // hidden, so the auto-select below can choose again.
                if ((this._currentSelectedFrameRec != null) && (this._currentSelectedFrameRec.Type == SA.FrameType.Image) && (this._currentSelectedFrameRec.ImageData == null))
                {
                    this.CurrentSelectedFrame = null;
                    this.SetImageButtonVisible(false);
                }
                if (this._currentSelectedFrameRec == null)
                {
                    this.AutoSelectFrameWhenRefresh();
                }
                else
                {
                    // The selection is matched against the new layout. The first entry that
                    // matches gets its buttons and panel placed at the new rectangle.
                    foreach (FrameWithDispalyRect frameRect in this._frameRect)
                    {
                        if (frameRect.FrameData.Type == this._currentSelectedFrameRec.Type)
                        {
                            if (frameRect.FrameData.Type == SA.FrameType.Text)
                            {
                                // Text frames match by text type. Comments must also match by Id,
                                // because a page can hold several of them.
                                if (frameRect.FrameData.TextData.Type != this._currentSelectedFrameRec.TextData.Type)
                                    continue;
                                if (frameRect.FrameData.TextData.Type == SA.TextType.COMMENT && frameRect.FrameData.Id != this._currentSelectedFrameRec.Id)
                                    continue;
                            }
                            else
                            {
                                // Every other frame kind matches by Id.
                                if (frameRect.FrameData.Id != this._currentSelectedFrameRec.Id)
                                    continue;
                            }
                            SetSelectStatus(frameRect.Rect, frameRect.FrameData);
                            break;
                        }
                    }
                    // A selection no frame on the page matches any more (a removed comment or
                    // stamp) is dropped as above, and the auto-select picks a new frame.
                    if (!this._frameRect.Any(x => x.FrameData.FrameInstanceId == this._currentSelectedFrameRec.FrameInstanceId))
                    {
                        this.CurrentSelectedFrame = null;
                        this.AutoSelectFrameWhenRefresh();
                    }
                }

                // Refresh repaints at once, so the new layout is visible before this method
                // returns.
                this.Refresh();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>コントロールを再描画</summary>
        /// <param name="frame">処理対象のフレーム</param>
        /// <remarks>差し替え処理時で使用</remarks>
        public void RefreshPage(SA.Frame frame)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
            try
            {
                // A null frame raises NullReferenceException, which the catch below wraps in
                // ServiceAppException.
                if (frame == null)
                {
                    throw new System.NullReferenceException("frame");
                }
                // The field is written directly. The CurrentSelectedFrame setter runs later, when
                // RefreshPage re-matches this frame through SetSelectStatus.
                _currentSelectedFrameRec = frame;
                this.RefreshPage();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }

        }

        #region BitmapButton

        /// <summary>
        /// 操作ボタンのマウスダウン時の初期化処理
        /// </summary>
        /// <param name="btn">操作対象ボタン</param>
        private bool InitialOperationBtnOnMouseDown(MouseEventArgs e)
        {
            // Acts only when something is selected and the child under the pointer is a
            // SoundButton. Otherwise it returns false and MouseDown carries on with selection and
            // drag.
            if (_currentSelectedFrameRec != null && this.GetChildAtPoint(e.Location) != null && this.GetChildAtPoint(e.Location) is SoundButton)
            {
                SoundButton btn = this.GetChildAtPoint(e.Location) as SoundButton;

                if (_currentSelectedFrameRec.Type == SA.FrameType.Image)
                {
                    return InitialOperationBtnOnMouseDownImage(btn);
                }
                else if (_currentSelectedFrameRec.Type == SA.FrameType.Text)
                {
                    // Comments have their own hook. Every other text type goes to the cover-text
                    // hook.
                    if (_currentSelectedFrameRec.TextData.Type == SA.TextType.COMMENT)
                    {
                        return InitialOperationBtnOnMouseDownComment(btn);
                    }
                    else
                    {
                        return InitialOperationBtnOnMouseDownCoverText(btn);
                    }
                }
                else if (_currentSelectedFrameRec.Type == SA.FrameType.Stamp)
                {
                    return InitialOperationBtnOnMouseDownStamp(btn);
                }
            }
            return false;
        }

        /// <summary>
        /// The default hooks return false, so without an override a press on a button never stops
        /// the MouseDown handling.
        /// </summary>
        protected virtual bool InitialOperationBtnOnMouseDownImage(SoundButton btn)
        {
            return false;
        }

        protected virtual bool InitialOperationBtnOnMouseDownComment(SoundButton btn)
        {
            return false;
        }

        protected virtual bool InitialOperationBtnOnMouseDownStamp(SoundButton btn)
        {
            return false;
        }

        protected virtual bool InitialOperationBtnOnMouseDownCoverText(SoundButton btn)
        {
            return false;
        }

        /// <summary>
        /// 操作ボタンのマウスダウン時の初期化共通処理
        /// </summary>
        /// <param name="btn">操作対象ボタン</param>
        protected void InitialOperationBtnOnMouseDown(SoundButton btn)
        {
            //通常色はボタンが縁取り
            btn.Visible = true;
            // The button is shown in its pressed state and repainted at once. Arming _isDropButton
            // lets the matching MouseUp perform the click.
            btn.InitializeBitmapButton(BitmapButton.BUTTON_STATE.BUTTON_DOWN);
            this.Refresh();

            _isDropButton = true;
        }

        /// <summary>
        /// Empty hook for subclasses. It runs after the operation-button check on every MouseDown
        /// that was not consumed by it.
        /// </summary>
        protected virtual void SetFrameSelectedOnMouseDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Raises FrameMouseDown for a subclass that has resolved which frame was pressed.
        /// </summary>
        protected void InvokeFrameMouseDown(FrameWithDispalyRect rwdr)
        {
            if (this.FrameMouseDown != null)
            {
                this.FrameMouseDown(rwdr);
            }
        }


        protected virtual void ExchangeImageOnMouseDown(MouseEventArgs e)
        {

        }


        protected virtual void DragCommentOnMouseDown(MouseEventArgs e)
        {

        }


        protected virtual void DragStampOnMouseDown(MouseEventArgs e)
        {

        }

        protected virtual void DragCommentOnMouseUp(MouseEventArgs e)
        {

        }

        protected virtual void DragStampOnMouseUp(MouseEventArgs e)
        {

        }

        private void InvokeOperationBtnClickOnMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The check compares the exact type, so a class derived from SoundButton does not
                // qualify.
                if (_isDropButton
                    && sender != null
                    && sender.GetType() == typeof(SoundButton))
                {
                    SoundButton btn = sender as SoundButton;

                    // Image selections hand the release to a subclass hook. Comment and stamp
                    // selections dispatch the click here.
                    if (_currentSelectedFrameRec.Type == SA.FrameType.Image)
                    {
                        InitialOperationBtnOnMouseUpImage(btn);
                    }
                    else if ((_currentSelectedFrameRec.Type == SA.FrameType.Text && _currentSelectedFrameRec.TextData.Type == SA.TextType.COMMENT) || _currentSelectedFrameRec.Type == SA.FrameType.Stamp)
                    {
                        if (btn.Name == this.btnRemove.Name)
                        {

                            PerformOperationBtnClickOnMouseUp(btn);
                        }
                        else if (btn.Name == this.btnInputAgain.Name)
                        {
                            // The input-again button acts only for comments, never for stamps.
                            if (_currentSelectedFrameRec.TextData.Type == SA.TextType.COMMENT)
                            {
                                PerformOperationBtnClickOnMouseUp(btn);
                            }
                        }
                    }
                }
            }
            finally
            {
                // The armed state is cleared on every release, whether or not a click was
                // performed.
                _isDropButton = false;
            }
        }

        protected virtual void InitialOperationBtnOnMouseUpImage(SoundButton btn)
        {

        }

        protected virtual void InitialOperationBtnOnMouseUpComment(SoundButton btn)
        {

        }

        protected virtual void InitialOperationBtnOnMouseUpCoverText(SoundButton btn)
        {

        }

        /// <summary>
        /// 操作ボタンのマウスアップ共通処理
        /// </summary>
        /// <param name="btn">操作対象ボタン</param>
        protected void PerformOperationBtnClickOnMouseUp(SoundButton btn)
        {
            // The button is returned to its normal look before its click handler runs.
            btn.InitializeBitmapButton(BitmapButton.BUTTON_STATE.BUTTON_NORMAL);
            this.Invalidate();

            // Dispatch is by control Name. The handlers are called with null arguments, which they
            // do not use.
            if (btn.Name == this.btnRotate.Name)
            {
                this.btnRotate_Click(null, null);
            }
            else if (btn.Name == this.btnRemove.Name)
            {
                this.btnRemove_Click(null, null);
            }
            else if (btn.Name == this.btnInputAgain.Name)
            {
                this.btnInputAgain_Click(null, null);
            }
            else if (btn.Name == this.btnZoom.Name)
            {
                this.btnZoom_Click(null, null);
            }
            else if (btn.Name == this.btnChange.Name)
            {
                this.btnChange_Click(null, null);
            }

        }

        /// <summary>
        /// Empty hook for subclasses. MouseUp calls it during a captured drag.
        /// </summary>
        protected virtual void ExchangeImageOnMouseUp(MouseEventArgs e , bool needPushPage , bool needAnimation)
        {

        }

        /// <summary>
        /// Swaps the selected image with the image frame under the pointer, pushing undo and
        /// logging the action. needAnimation plays the controller's swap animation first, and
        /// ScreenIdentify selects which action code is logged.
        /// </summary>
        protected void ExchangeImage(MouseEventArgs e, bool needPushPage, bool needAnimation, bool ScreenIdentify)
        {
            if (_frameRect != null && _currentSelectedFrameRec != null)
            {
                foreach (FrameWithDispalyRect frameRWDR in _frameRect)
                {
                    // Only image frames can be drop targets. The first one in the reversed list
                    // that contains the point is used.
                    if (frameRWDR.Rect.Contains(e.Location) && frameRWDR.FrameData.Type == SA.FrameType.Image)
                    {
                        // Dropping onto the dragged frame itself, or onto a frame reserved for
                        // deletion, ends the search without swapping.
                        if (frameRWDR.FrameData.FrameInstanceId == _currentSelectedFrameRec.FrameInstanceId
                            || (frameRWDR.FrameData.ImageData != null && frameRWDR.FrameData.ImageData.ReserveType == SA.ImageEditReserveType.Delete))
                        {
                            //選択中自身の上で差し替え操作した場合
                            break;
                        }

                        //Undo登録されるためここでリストの初期化等しておく
                        if (this._exchangeFrameList == null)
                        {
                            // The list is reused so that DrawPage can read the same pair while the
                            // animation is running.
                            this._exchangeFrameList = new List<SA.Frame>();
                        }
                        else
                        {
                            this._exchangeFrameList.Clear();
                        }
                        //ドラッグ開始側のフレームをリスト先頭に突っ込んでおく
                        this._exchangeFrameList.Add(_currentSelectedFrameRec);
                        //ドラッグで参照したフレームは後ろに
                        this._exchangeFrameList.Add(frameRWDR.FrameData);
                        if (needAnimation)
                        {
                            // Starting the animation blocks input and makes DrawPage draw the pair
                            // from _exchangeFrameList.
                            this.InvokeAnimationStarted();

                            // The controller calls back for each animation step. Each callback
                            // repaints synchronously and returns false.
                            ControllerContainer.Instance().PhotoBookController.AnimationExchangeImage((x, y) =>
                            {
                                this.Refresh();
                                return false;
                            }, _currentSelectedFrameRec, frameRWDR.FrameData);

                            // DoEvents lets pending window messages run before input is released
                            // again.
                            System.Windows.Forms.Application.DoEvents();

                            this.InvokeAnimationEnded();
                        }

                        // The undo entry is pushed before ExchangeImageOfPage, so it records the
                        // page before the swap.
                        if (needPushPage)
                        {
                            this.PushUndoStackInPhotoBookViewer("0801", true);
                        }

                        // The action code logged depends on ScreenIdentify: 803 when it is true,
                        // 801 otherwise.
                        SA.MarketLogExtension marketLog = SA.CommonData.GetInstance().MarketLog;
                        if (!ScreenIdentify)
                            marketLog.IncrementActionList("801", "ImageChange1", "");
                        else
                            marketLog.IncrementActionList("803", "ImageChange1", "");
                        // The loop stops after a swap, so another image rectangle that also
                        // contains the point is not swapped again.
                        ControllerContainer.Instance().PhotoBookController.ExchangeImageOfPage(ServiceData.GetInstance().CommonData.PhotoBook, this.CurrentPage, this._currentSelectedFrameRec, frameRWDR.FrameData);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raised only when a listener is attached. PhotoBookViewer_Load attaches the handler that
        /// sets the animation and input flags.
        /// </summary>
        protected void InvokeAnimationStarted()
        {
            if (this.AnimationStarted != null)
            {
                this.AnimationStarted();
            }
        }
        protected void InvokeAnimationEnded()
        {
            if (this.AnimationEnded != null)
            {
                this.AnimationEnded();
            }
        }

        protected virtual void InitialOperationBtnOnMouseMove(MouseEventArgs e)
        {
        }

        /// <summary>
        /// When the pointer is over no child control, every pressed-looking SoundButton is reset to
        /// normal and the press is disarmed. A release outside the button then performs nothing.
        /// </summary>
        protected void ResetOperationBtnOnMouseMove(MouseEventArgs e)
        {
            //マウスがコントロール領域にあるかをチェック
            if (this.GetChildAtPoint(e.Location) == null)
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is SoundButton)
                    {
                        if ((ctrl as SoundButton).ButtonState != BitmapButton.BUTTON_STATE.BUTTON_NORMAL)
                        {
                            (ctrl as SoundButton).InitializeBitmapButton(BitmapButton.BUTTON_STATE.BUTTON_NORMAL);
                            this.Invalidate();
                        }
                    }
                }
                _isDropButton = false;
            }
        }

        protected virtual void StartDragImageAnimationOnMouseMove(MouseEventArgs e)
        {

        }

        protected virtual void StartDragCommentAnimationOnMouseMove(MouseEventArgs e)
        {

        }

        protected virtual void StartDragStampAnimationOnMouseMove(MouseEventArgs e)
        {

        }

        /// <summary>
        /// Unlike the image-removal path in btnRemove_Click, this raises the event with this
        /// control as sender and EventArgs.Empty.
        /// </summary>
        protected void InvokeOnUndoBtnPushed()
        {
            if (this.OnUndoBtnPushed != null)
            {
                this.OnUndoBtnPushed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Empty hook for subclasses. It is called from MouseClick when no screen change happened
        /// and input is not blocked.
        /// </summary>
        protected virtual void ExchangeImageOnMouseClick(MouseEventArgs e)
        {

        }

        /// <summary>
        /// Empty hooks for the picture buttons. btnRemove_Click, btnRotate_Click, btnChange_Click
        /// and btnZoom_Click route to them.
        /// </summary>
        protected virtual void ImageRemoveButtonClicked()
        {

        }

        protected virtual void ImageRotateButtonClicked()
        {

        }

        protected virtual void ImageChangeButtonClicked()
        {

        }

        protected virtual void ImageZoomButtonClicked()
        {

        }

        /// <summary>
        /// Preview mode ignores the request. Otherwise, listeners receive the selected frame, which
        /// may be null.
        /// </summary>
        protected virtual void InputAgainButtonClicked()
        {
            if (this.IsPreviewMode)
            {
                return;
            }
            if (this.OnInputAgain != null)
            {
                this.OnInputAgain(_currentSelectedFrameRec);
            }
        }

        protected virtual void AutoSelectFrameWhenRefresh()
        {
            // Only image frames that have image data are candidates. The checks below for text,
            // background, ad plate and stamp types therefore never reject one of them.
            List<SA.Frame> imageFrameList = CurrentPage.FrameList.Where(x => x.Type == SA.FrameType.Image && x.ImageData != null).ToList();
            var imageFrameListForSort = new List<SA.Frame>(imageFrameList);
            // The candidates are sorted ascending by Id, so ids 7, 3 and 5 are tried in the order
            // 3, 5, 7. The first one that IsSkipAutoSelectFrame does not reject is selected.
            imageFrameListForSort.Sort((x, y) => x.Id - y.Id);

            for (int i = 0; i < imageFrameListForSort.Count; i++)
            {
                var frame = imageFrameListForSort[i];
                if (frame.Type != SA.FrameType.Image || frame.ImageData != null)
                {   // 写真フレームの場合は、画像が存在する場合にのみセレクトする
                    if (frame.Type != SA.FrameType.Text || !String.IsNullOrEmpty(frame.TextData.EditData.Text))
                    {  // テキストフレームの場合は、テキストが存在する場合にのみセレクトする
                        if (frame.Type != SA.FrameType.BACKGROUND && frame.Type != SA.FrameType.AdPlate && frame.Type != SA.FrameType.Stamp && !IsSkipAutoSelectFrame(frame))
                        {
                            // The field is written directly, without the setter's event. In
                            // preview mode the loop stops here and no buttons are laid out.
                            _currentSelectedFrameRec = imageFrameListForSort[i];

                            if (IsPreviewMode)
                            {
                                break;
                            }

                            // The chosen frame is laid out through SetSelectStatus at the first
                            // image entry with the same Id. SetSelectStatus also runs the setter.
                            var rects = _frameRect.Where(x => x.FrameData.Id == this._currentSelectedFrameRec.Id && x.FrameData.Type == SA.FrameType.Image);
                            if (rects.Count() != 0)
                            {
                                SetSelectStatus(rects.First().Rect, this._currentSelectedFrameRec);
                            }
                            else
                            {
                                // The text fallback compares text types. If no entry matches, the
                                // loop stops and the field stays set without any layout.
                                var rects2 = _frameRect.Where(x => x.FrameData.Type == SA.FrameType.Text && x.FrameData.Type == this._currentSelectedFrameRec.Type &&
                                    x.FrameData.TextData.Type == this._currentSelectedFrameRec.TextData.Type);
                                if (rects2.Count() == 0)
                                {
                                    break;
                                }
                                SetSelectStatus(rects2.First().Rect, this._currentSelectedFrameRec);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Default hook: every candidate is allowed.
        /// </summary>
        protected virtual bool IsSkipAutoSelectFrame(SA.Frame frame)
        {
            return false;
        }

        /// <summary>
        /// Passed unchanged to the controller's page drawing on every paint.
        /// </summary>
        protected virtual bool IsDrawDefault
        {
            get
            {
                //ExtendedProductIdClassが初期化されない状況(プレビューなど)用フラグはココで。
                return true;
            }
        }

        /// <summary>Undo処理後等で選択フレームをなくす</summary>
        /// <remarks>MainFormの方からしか読まないので初期化思いきり消すの無しにしました</remarks>
        public virtual void InitialSelectedFrame()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
                // Clears the selection through the setter, so listeners are told. Buttons that are
                // already visible are not hidden here.
                CurrentSelectedFrame = null;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }

            return;
        }

        /// <summary>
        /// Returns the first frame in the controller's order that is not an image or stamp frame
        /// without data, because the list is stored reversed. An empty result has a null FrameData
        /// and an empty rectangle, and callers test FrameData for null.
        /// </summary>
        protected virtual FrameWithDispalyRect FindFirstFrameRect(List<FrameWithDispalyRect> frameRectList)
        {
            for (int i = frameRectList.Count - 1; i >= 0; i--)
            {
                var item = frameRectList[i].FrameData;
                // Frames other than image or stamp always qualify. Image and stamp frames qualify
                // only when their data is present.
                if ((item.Type != SA.FrameType.Image || item.ImageData != null) && (item.Type != SA.FrameType.Stamp || item.StampData != null))
                {
                    return frameRectList[i];
                }
            }
            var rwdr = new FrameWithDispalyRect();
            rwdr.FrameData = null;
            rwdr.Rect = Rectangle.Empty;
            return rwdr;
        }

        protected virtual void SetSelectStatus(Rectangle rec, SA.Frame frame)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);

                // All buttons are hidden first. Each branch then shows only what its frame kind
                // needs.
                SetImageButtonVisible(false);
                SetTextButtonVisible(false);
                //ボタンの移動　リサイズ時にも使う

                if (frame.Type == SA.FrameType.Image)
                {
                    SetSelectStatus4Image(rec, frame);
                }
                else if (frame.Type == SA.FrameType.Text && frame.TextData.Type == SA.TextType.COMMENT
                            && !String.IsNullOrEmpty(frame.TextData.EditData.Text))
                {
                    // A comment with empty text matches none of the branches. It still becomes the
                    // selection below, just without buttons or panel placement.
                    SetSelectStatus4CommentOrStamp(rec, frame);
                }
                else if (frame.Type == SA.FrameType.Text && (frame.TextData.Type == SA.TextType.TITLE || frame.TextData.Type == SA.TextType.SUBTITLE))
                {
                    this.SetSelectStatus4TitleSubTitle(rec, frame);
                }
                else if (frame.Type == SA.FrameType.Text && frame.TextData.Type == SA.TextType.SPINE)
                {
                    SetSelectStatus4Spine(rec, frame);
                }
                else if (frame.Type == SA.FrameType.Stamp)
                {
                    SetSelectStatus4CommentOrStamp(rec, frame);
                }
                else if (frame.Type == SA.FrameType.Text && frame.TextData.Type == SA.TextType.ONEPOINT)
                {
                    this.SetSelectStatus4OnePoint(rec, frame);
                }
                // The setter runs last, so listeners and the enable logic see buttons that are
                // already positioned.
                CurrentSelectedFrame = frame;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, ex.Message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        //操作パネルの画像 
        private void SetSelectStatus4Image(Rectangle rec, SA.Frame frame)
        {
            // The change button sits above the frame, centered on its left edge. It is never
            // placed above the control's top.
            this.btnChange.Top = rec.Top - this.btnChange.Height;
            int btnTop = this.btnChange.Top;
            if (this.btnChange.Top < 0)
            {
                this.btnChange.Top = 0;
            }

            // For a frame at (100,50,200,150) and a 40 by 30 button, the button's top is 20 and
            // its left is 80. The left is never allowed below -4.
            this.btnChange.Left = rec.Left - this.btnChange.Width / 2;
            int btnLeft = this.btnChange.Left;
            if (this.btnChange.Left < -4)
            {
                this.btnChange.Left = -4;
            }

            // 削除
            this.btnRemove.Top = this.btnChange.Top;
            // The remove button takes the unclamped left plus the frame width, so in that example
            // its left is 280.
            this.btnRemove.Left = btnLeft + rec.Width;
            // For narrow frames the two buttons are spread apart around the gap. With a 30-wide
            // frame and a margin of 20: 110 - 120 = -10 is within the margin, so remove moves to
            // 130 and change moves to 70.
            if (this.btnRemove.Left - (this.btnChange.Left + this.btnChange.Width) <= PhotoBookViewSetting.Default.button_Minimum_Margin)
            {
                this.btnRemove.Left = this.btnChange.Left + this.btnChange.Width + PhotoBookViewSetting.Default.button_Minimum_Margin / 2;
                this.btnChange.Left = this.btnChange.Left - PhotoBookViewSetting.Default.button_Minimum_Margin / 2;
                if (this.btnChange.Left < -4)
                {
                    this.btnChange.Left = -4;
                    this.btnRemove.Left = this.btnChange.Left + this.btnChange.Width + PhotoBookViewSetting.Default.button_Minimum_Margin;
                }
            }
            // A remove button that runs past the control's right edge is pulled back by the
            // overflow. The change button then moves left if the two would come too close.
            if(this.btnRemove.Left + this.btnRemove.Width > this.Width)
            {
                int space = this.btnRemove.Left + this.btnRemove.Width - this.Width;
                this.btnRemove.Left = this.btnRemove.Left - space;
                if (this.btnRemove.Left - (btnLeft + this.btnChange.Width) <= PhotoBookViewSetting.Default.button_Minimum_Margin)
                {
                    this.btnChange.Left = this.btnRemove.Left - PhotoBookViewSetting.Default.button_Minimum_Margin - this.btnChange.Width;
                }
            }

            // With equal button heights, this puts the rotate button's top on the frame's bottom
            // edge. In the example that is 20 + 150 + 30 = 200.
            this.btnRotate.Top = btnTop + rec.Height + this.btnRotate.Height;
            // Rotate is kept close to the view's bottom edge, using a fixed pixel adjustment.
            if (this.btnRotate.Top + this.btnRotate.Height > this._viewRec.Bottom)
            {
                this.btnRotate.Top = _viewRec.Bottom + 13 - this.btnRotate.Height;
            }
            // Rotate and zoom form a lower row lined up under change and remove.
            this.btnRotate.Left = this.btnChange.Left;

            this.btnZoom.Top = this.btnRotate.Top;
            this.btnZoom.Left = this.btnRemove.Left;

            // 操作パネル左上
            recLT.Location = new Point(rec.Left - recLT.Width, rec.Top - recLT.Height);
            // 操作パネル左
            recL.Location = new Point(recLT.Left, recLT.Top + recLT.Height);
            // Corners keep their size from settings, while the edge pieces take the frame's height
            // or width. With 10-pixel pieces around (100,50,200,150), LT lands at (90,40), LB at
            // (90,200), RB at (300,200) and RT at (300,40).
            recL.Height = rec.Height;
            // 操作パネル左下
            recLB.Location = new Point(recL.Left, recL.Top + recL.Height);
            // 操作パネル下
            recB.Location = new Point(recLB.Left + recLB.Width, recLB.Top);
            recB.Width = rec.Width;
            // 操作パネル右下
            recRB.Location = new Point(recB.Left + recB.Width, recB.Top);
            // 操作パネル右
            recR.Location = new Point(recRB.Left, recL.Top);
            recR.Height = rec.Height;
            // 操作パネル右上
            recRT.Location = new Point(recR.Left, recLT.Top);
            // 操作パネル上
            recT.Location = new Point(rec.Left, recLT.Top);
            recT.Width = rec.Width;
        }

        private void SetSelectStatus4CommentOrStamp(Rectangle rec, SA.Frame frame)
        {
            // Remove is placed above the top-right of the frame and input-again below it, using
            // fixed pixel offsets.
            this.btnRemove.Top = rec.Top - 38;
            this.btnRemove.Left = rec.Left + rec.Width - 47;

            this.btnInputAgain.Top = rec.Top + rec.Height + 1;
            this.btnInputAgain.Left = rec.Left + rec.Width - 47;
            SetFrameBorderRect4Txt(rec);

            // During a comment or stamp drag, both buttons stay hidden until a later layout runs
            // with the drag flag cleared.
            if (!_commentOrStampDrag)
            {
                this.btnRemove.Visible = true;
                this.btnRemove.BringToFront();
                //吹き出しのみUndoボタン
                if (frame.Type == SA.FrameType.Text && frame.TextData.Type == SA.TextType.COMMENT)
                {
                    this.btnInputAgain.Visible = true;
                    this.btnInputAgain.BringToFront();
                }
            }
            else
            {
                //吹き出しを移動中は吹き出しの削除ボタンを表示しない
                this.btnRemove.Visible = false;
                this.btnInputAgain.Visible = false;
            }
        }

        private void SetSelectStatus4TitleSubTitle(Rectangle rec, SA.Frame frame)
        {

            // 選択したテキストの種類によって表示されているラジオボタンを変更する
            if (frame.TextData.Type == SA.TextType.TITLE)
            {
                // Checked is set while AutoCheck is off and then AutoCheck is restored, so the
                // selection decides which cover radio button is checked.
                this.rdBtnInputTitle.AutoCheck = false;
                this.rdBtnInputTitle.Checked = true;
                this.rdBtnInputTitle.AutoCheck = true;

                //Undoボタンを中心位置に設定
                this.btnInputAgain.Top = this.rdBtnInputTitle.Top;
            }
            else if (frame.TextData.Type == SA.TextType.SUBTITLE)
            {
                this.rdBtnInputSubTitle.AutoCheck = false;
                this.rdBtnInputSubTitle.Checked = true;
                this.rdBtnInputSubTitle.AutoCheck = true;

                //Undoボタンを中心位置に設定
                this.btnInputAgain.Top = this.rdBtnInputSubTitle.Top + 2;
            }

            // Titles and subtitles get the text border and the input-again button. Spine and
            // one-point text get only the border.
            SetFrameBorderRect4Txt(rec);

            SetTextButtonVisible(true);
        }

        /// <summary>
        /// スパインテキスト操作枠描画処理
        /// </summary>
        /// <param name="rec"></param>
        private void SetSelectStatus4Spine(Rectangle rec, SA.Frame frame)
        {

            // The spine radio button is checked programmatically in the same way as the title
            // buttons.
            this.rdBtnInputSpineTitle.AutoCheck = false;
            this.rdBtnInputSpineTitle.Checked = true;
            this.rdBtnInputSpineTitle.AutoCheck = true;

            SetFrameBorderRect4Txt(rec);
        }

        /// <summary>ワンポイントテキスト操作枠描画処理</summary>
        /// <param name="rec">描画する領域</param>
        /// <remarks>コメントと同じ大きさになるためボタン関係はなし</remarks>
        private void SetSelectStatus4OnePoint(Rectangle rec, SA.Frame frame)
        {
            // Selecting one-point text checks its radio button and places the border. No operation
            // buttons are shown.
            this.rdBtnInputOnePoint.AutoCheck = false;
            this.rdBtnInputOnePoint.Checked = true;
            this.rdBtnInputOnePoint.AutoCheck = true;

            SetFrameBorderRect4Txt(rec);
        }

        private void SetFrameBorderRect4Txt(Rectangle rec)
        {
            // 操作パネル左上
            rectxtLT.Location = new Point(rec.Left - rectxtLT.Width, rec.Top - rectxtLT.Height);
            // 操作パネル左
            rectxtL.Location = new Point(rectxtLT.Left, rectxtLT.Top + rectxtLT.Height);
            // Places the text panel tiles as a ring around rec, in the same chain as the image
            // panel layout, using the text tile sizes.
            rectxtL.Height = rec.Height;
            // 操作パネル左下
            rectxtLB.Location = new Point(rectxtL.Left, rectxtL.Top + rectxtL.Height);
            // 操作パネル下
            rectxtB.Location = new Point(rectxtLB.Left + rectxtLB.Width, rectxtLB.Top);
            rectxtB.Width = rec.Width;
            // 操作パネル右下
            rectxtRB.Location = new Point(rectxtB.Left + rectxtB.Width, rectxtB.Top);
            // 操作パネル右
            rectxtR.Location = new Point(rectxtRB.Left, rectxtL.Top);
            rectxtR.Height = rec.Height;
            // 操作パネル右上
            rectxtRT.Location = new Point(rectxtR.Left, rectxtLT.Top);
            // 操作パネル上
            rectxtT.Location = new Point(rec.Left, rectxtLT.Top);
            rectxtT.Width = rec.Width;
        }

        public virtual void InitialOperationBtn()
        {
            // Hides every operation button without changing the selection.
            SetImageButtonVisible(false);
            SetTextButtonVisible(false);
        }

        protected void InitialOperationBtnCommon()
        {
            // Hides the buttons that belong to the selected kind. Outside preview mode, an image
            // selection is then laid out again at its current rectangle.
            if (_currentSelectedFrameRec != null)
            {
                if (_currentSelectedFrameRec.Type == SA.FrameType.Image)
                {
                    if (this.IsPreviewMode)
                    {
                        SetImageButtonVisible(false);
                    }
                }
                else if (_currentSelectedFrameRec.Type == SA.FrameType.Text && _currentSelectedFrameRec.TextData.Type == SA.TextType.COMMENT)
                {
                    this.btnRemove.Visible = false;
                    this.btnInputAgain.Visible = false;
                }
                else if (_currentSelectedFrameRec.Type == SA.FrameType.Stamp)
                {
                    this.btnRemove.Visible = false;
                    this.btnInputAgain.Visible = false;
                }
                else
                {
                    SetTextButtonVisible(false);
                }

                //プレビューモードの時は画像枠は選択動作を行わない
                if (!this.IsPreviewMode)
                {


                    // Matching is by Id and the image type only, so text, comment and stamp
                    // selections are not laid out again here.
                    var foundFrameRects = this._frameRect.Where(x => x.FrameData.Id == this._currentSelectedFrameRec.Id && x.FrameData.Type == SA.FrameType.Image);
                    if (foundFrameRects.Count() != 0)
                    {
                        SetSelectStatus(foundFrameRects.First().Rect, this._currentSelectedFrameRec);
                    }
                }
            }
            else
            {
                SetImageButtonVisible(false);
                SetTextButtonVisible(false);
            }

            this.Invalidate();
        }


        protected void SetImageButtonVisible(bool isVisible)
        {
            // Rotate follows the visibility request only when the configuration enables it.
            if (ServiceData.GetInstance().Config.FrameRotateButtonVisible)
            {
                this.btnRotate.Visible = isVisible;
            }

            this.btnZoom.Visible = isVisible;
            if (isVisible) // アルバム中身制作後
            {
              var config =  ServiceData.GetInstance().CommonData.TemplateList.ProductData;
              // When showing the picture buttons on a single-image-layout product, change and
              // remove stay hidden. Hiding always hides all four.
              if (!config.IsMultiImageLayout)
              {
                  this.btnChange.Visible = false;
                  this.btnRemove.Visible = false;
                  return;
              }
            }
            this.btnChange.Visible = isVisible;
            this.btnRemove.Visible = isVisible;
        }

        protected void SetTextButtonVisible(bool isVisible)
        {
            // Only the input-again button is handled here. The cover radio buttons keep their
            // visibility.
            this.btnInputAgain.Visible = isVisible;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the fonts, the date background and all panel tiles. The remaining bitmaps,
            // brushes and icons are released by PhotoBookViewer_Disposed.
            if (disposing)
            {

                if (this.fontBrush != null)
                {
                    this.fontBrush.Dispose();
                    this.fontBrush = null;
                }
                if (this.font != null)
                {
                    this.font.Dispose();
                    this.font = null;
                }
                if (this.imgYMD != null)
                {
                    this.imgYMD.Dispose();
                    this.imgYMD = null;
                }

                if (this.imgLT != null)
                {
                    this.imgLT.Dispose();
                    this.imgLT = null;
                }
                if (this.imgT != null)
                {
                    this.imgT.Dispose();
                    this.imgT = null;
                }
                if (this.imgRT != null)
                {
                    this.imgRT.Dispose();
                    this.imgRT = null;
                }
                if (this.imgR != null)
                {
                    this.imgR.Dispose();
                    this.imgR = null;
                }
                if (this.imgL != null)
                {
                    this.imgL.Dispose();
                    this.imgL = null;
                }
                if (this.imgLB != null)
                {
                    this.imgLB.Dispose();
                    this.imgLB = null;
                }
                if (this.imgB != null)
                {
                    this.imgB.Dispose();
                    this.imgB = null;
                }
                if (this.imgRB != null)
                {
                    this.imgRB.Dispose();
                    this.imgRB = null;
                }

                if (this.imgtxtLT != null)
                {
                    this.imgtxtLT.Dispose();
                    this.imgtxtLT = null;
                }
                if (this.imgtxtT != null)
                {
                    this.imgtxtT.Dispose();
                    this.imgtxtT = null;
                }
                if (this.imgtxtRT != null)
                {
                    this.imgtxtRT.Dispose();
                    this.imgtxtRT = null;
                }
                if (this.imgtxtR != null)
                {
                    this.imgtxtR.Dispose();
                    this.imgtxtR = null;
                }
                if (this.imgtxtL != null)
                {
                    this.imgtxtL.Dispose();
                    this.imgtxtL = null;
                }
                if (this.imgtxtLB != null)
                {
                    this.imgtxtLB.Dispose();
                    this.imgtxtLB = null;
                }
                if (this.imgtxtB != null)
                {
                    this.imgtxtB.Dispose();
                    this.imgtxtB = null;
                }
                if (this.imgtxtRB != null)
                {
                    this.imgtxtRB.Dispose();
                    this.imgtxtRB = null;
                }

            }
            // The container holds the radio buttons created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ページがヒットしたかどうか
        /// </summary>
        /// <returns></returns>
        /// <remarks>YAにおいてはページビュアー上に描画されている場合だけにすれば良いため、引数なくしました。</remarks>
        internal bool HitTest4Page()
        {
            // The cursor is converted to client coordinates and treated as a 1 by 1 rectangle, so
            // the test is whether the pointer lies on the paper.
            Rectangle mouseRect = new Rectangle(this.PointToClient(Cursor.Position), new Size(1, 1));
            //ペーパーにヒット
            return _clipedPaperRect.IntersectsWith(mouseRect);

        }

        /// <summary>
        /// コメントの削除処理
        /// </summary>
        internal void RemoveComment()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN);
            try
            {
                // The undo entry is pushed before deletion, so the comment can be restored.
                this.PushUndoStackInPhotoBookViewer("0807", true);
                ControllerContainer.Instance().PhotoBookController.DeleteComment(this.CurrentPage, this._currentSelectedFrameRec);
                this.RefreshPage();
                //プレビューモードの時は画像枠は選択動作を行わない
                if (!this.IsPreviewMode)
                {
                    if (this._frameRect != null)
                    {
                        // As with stamp removal, the controller-first usable frame becomes the new
                        // selection, or all comment buttons are hidden when none exists.
                        var firstRect = this.FindFirstFrameRect(this._frameRect);
                        if (firstRect.FrameData != null)
                            this.SetSelectStatus(firstRect.Rect, firstRect.FrameData);
                        else
                        {
                            this.CurrentSelectedFrame = null;
                            this.btnRemove.Visible = false;
                            this.btnInputAgain.Visible = false;
                        }
                        this.Invalidate();
                        // The event fires only outside preview mode, after the new selection and
                        // the repaint request.
                        if (this.OnProcAfterRemovedComment != null)
                        {
                            this.OnProcAfterRemovedComment(null, null);
                        }
                    }
                }
            }
            catch (ServiceAppException e)
            {
                // Failures are logged as warnings. Other exceptions are wrapped with ErrorULV,
                // keeping the original as the inner exception.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.WARN, e.ToString());
                throw;
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.WARN, e.ToString());
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ErrorULV, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 可変な値を渡しシリアルな値を返却する
        /// </summary>
        protected ulong CreateFrameInstanceId4Undo()
        {
            // UInt64.MaxValue stands for "nothing selected" in the undo entry.
            if (this._currentSelectedFrameRec == null)
            {
                return UInt64.MaxValue;
            } 
            else
            {
                return this._currentSelectedFrameRec.FrameInstanceId;
            }
        }

        protected void PushUndoStackInPhotoBookViewer(string screenID, bool clearUndoStack)
        {
            ulong frameInstanceID = this.CreateFrameInstanceId4Undo();
            // Records the photo book, the current page, the selected frame's instance id and the
            // screen id. The clear flag is passed through to the undo controller.
            UndoController.PushUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, this.CurrentPage, frameInstanceID, screenID, clearUndoStack);
        }




        #endregion
    }
}
