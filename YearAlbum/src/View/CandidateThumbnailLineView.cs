/*
 * Shows image candidates as one visible row of thumbnails over a three-part background, with arrow
 * buttons that move between rows, a "more" button, an optional apply-layout button and a floating
 * highlight control placed over the selected item. Callers fill the list with AddRange, usually
 * between BeginUpdate and EndUpdate, so that columns, rows, click area and load window are
 * recomputed once. The control width divided by the frame image width gives the column count, and
 * _currentRow picks which slice of _imageList is painted. A ThreadLoadThumbnailController is given
 * the same list; around the current row it is queued small-thumbnail loads, while thumbnails
 * outside that window are freed, and its LoadTask callback is moved back to the UI thread before
 * repainting. Mouse input on the list and on the highlight drives selection and a drag that is
 * armed on press, started on the first move and ended on release, each stage raised through
 * events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using AlroBex.Core;

namespace YearAlbum.View {
    // 一行サムネ表示一覧形式表示コントロール
    public class CandidateThumbnailLineView : ServiceCommonControlBase {
        /// <summary>
        /// Passed to the string table in InitializeToolTip; if the lookup gives null or empty text,
        /// no tooltip is created at all.
        /// </summary>
        private const int TOOLTIP_STRINGTABLE_KEY = 5201; // 「他の画像を見る」のツールチップテキスト

        /// <summary>
        /// 初期化です。
        /// </summary>
        private void InitializeComponent() {
            this._applyLayout_sBtn = new ServiceApp.Common.CustomUserControl.BlinkButton();
            this.buttonLineUp = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.buttonLineDown = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.buttonMore = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.highlightThumb = new YearAlbum.View.HighlightCandidateThumbnail();
            this.SuspendLayout();
            // 
            // _applyLayout_sBtn
            // 
            if (AllowApplyLayout) {
                this._applyLayout_sBtn.BackColor = System.Drawing.Color.Transparent;
                this._applyLayout_sBtn.DisableBitmap = null;
                this._applyLayout_sBtn.DisableBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_DImagePath;
                this._applyLayout_sBtn.IsRepeat = false;
                this._applyLayout_sBtn.Location = YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_Location;
                this._applyLayout_sBtn.Name = "_applyLayout_sBtn";
                this._applyLayout_sBtn.PushedBitmap = null;
                this._applyLayout_sBtn.PushedBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_CImagePath;
                this._applyLayout_sBtn.RepeatEventHandler = null;
                this._applyLayout_sBtn.RepeatInterval = 0;
                this._applyLayout_sBtn.Size = YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_Size;
                this._applyLayout_sBtn.UseVisualStyleBackColor = true;
                this._applyLayout_sBtn.WaitBitmap = null;
                this._applyLayout_sBtn.WaitBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_NImagePath;
                this._applyLayout_sBtn.BlinkImage = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_BlinkImagePath);
                this._applyLayout_sBtn.BlinkTimerInterval = YearAlbum.View.CandidateThumbnailSetting.Default.btn_ApplyLayout_BlinkInterval;
                this._applyLayout_sBtn.Enabled = false;
                this._applyLayout_sBtn.Click += new System.EventHandler(this._applyLayout_sBtn_Click);
            }
            // 
            // highlightThumb
            // 
            this.highlightThumb.Visible = false;
            this.highlightThumb.ClickAddImage += new System.EventHandler(this.highlightThumb_ClickAddImage);
            this.highlightThumb.ClickZoom += new System.EventHandler(this.highlightThumb_ClickZoom);
            this.highlightThumb.ClickRotation += new System.EventHandler(this.highlightThumb_ClickRotation);
            this.highlightThumb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.highlightThumb_MouseDown);
            this.highlightThumb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.highlightThumb_MouseMove);
            this.highlightThumb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.highlightThumb_MouseUp);
            // 
            // buttonLineUp
            // 
            this.buttonLineUp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.buttonLineUp.DisableBitmap = null;
            this.buttonLineUp.DisableBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_LineUp_GImagePath;
            this.buttonLineUp.IsRepeat = false;
            this.buttonLineUp.Location = new System.Drawing.Point(921, 44);
            this.buttonLineUp.Name = "buttonLineUp";
            this.buttonLineUp.PushedBitmap = null;
            this.buttonLineUp.PushedBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_LineUp_DImagePath;
            this.buttonLineUp.RepeatEventHandler = null;
            this.buttonLineUp.RepeatInterval = 0;
            this.buttonLineUp.Size = new System.Drawing.Size(60, 48);
            this.buttonLineUp.TabIndex = 0;
            this.buttonLineUp.TabStop = false;
            this.buttonLineUp.UseVisualStyleBackColor = true;
            this.buttonLineUp.WaitBitmap = null;
            this.buttonLineUp.WaitBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_LineUp_UImagePath;
            this.buttonLineUp.Click += new System.EventHandler(this.buttonLineUp_Click);
            // 
            // buttonLineDown
            // 
            this.buttonLineDown.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.buttonLineDown.DisableBitmap = null;
            this.buttonLineDown.DisableBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_LineDown_GImagePath;
            this.buttonLineDown.IsRepeat = false;
            this.buttonLineDown.Location = new System.Drawing.Point(921, 92);
            this.buttonLineDown.Name = "buttonLineDown";
            this.buttonLineDown.PushedBitmap = null;
            this.buttonLineDown.PushedBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_LineDown_DImagePath;
            this.buttonLineDown.RepeatEventHandler = null;
            this.buttonLineDown.RepeatInterval = 0;
            this.buttonLineDown.Size = new System.Drawing.Size(60, 48);
            this.buttonLineDown.TabIndex = 1;
            this.buttonLineDown.TabStop = false;
            this.buttonLineDown.UseVisualStyleBackColor = true;
            this.buttonLineDown.WaitBitmap = null;
            this.buttonLineDown.WaitBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_LineDown_UImagePath;
            this.buttonLineDown.Click += new System.EventHandler(this.buttonLineDown_Click);
            // 
            // buttonMore
            // 
            this.buttonMore.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.buttonMore.DisableBitmap = null;
            this.buttonMore.DisableBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_More_GImagePath;
            this.buttonMore.IsRepeat = false;
            this.buttonMore.Location = new System.Drawing.Point(835, 14);
            this.buttonMore.Name = "buttonMore";
            this.buttonMore.PushedBitmap = null;
            this.buttonMore.PushedBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_More_DImagePath;
            this.buttonMore.RepeatEventHandler = null;
            this.buttonMore.RepeatInterval = 0;
            this.buttonMore.Size = new System.Drawing.Size(136, 27);
            this.buttonMore.TabIndex = 2;
            this.buttonMore.TabStop = false;
            this.buttonMore.UseVisualStyleBackColor = true;
            this.buttonMore.WaitBitmap = null;
            this.buttonMore.WaitBitmapFilePath = YearAlbum.View.CandidateThumbnailSetting.Default.btn_More_UImagePath;
            this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
            this.buttonMore.MouseLeave += new System.EventHandler(this.buttonMore_MouseLeave);
            // 
            // CandidateThumbnailLineView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.highlightThumb);
            this.Controls.Add(this.buttonMore);
            this.Controls.Add(this.buttonLineDown);
            this.Controls.Add(this.buttonLineUp);
            if (AllowApplyLayout) {
                this.Controls.Add(this._applyLayout_sBtn);
            }
            this.Margin = new System.Windows.Forms.Padding(29, 42, 87, 0);
            this.Name = "CandidateThumbnailLineView";
            this.Size = new System.Drawing.Size(1008, 152);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CandidateThumbnailLineView_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CandidateThumbnailLineView_MouseDown);
            this.Resize += new System.EventHandler(this.CandidateThumbnailLineView_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CandidateThumbnailLineView_MouseUp);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Press point of an armed drag, in the coordinates of the control that was pressed;
        /// Point.Empty means no drag is armed, so a press exactly at (0,0) does not arm one.
        /// </summary>
        private Point _dragStartPos = Point.Empty;
        /// <summary>
        /// Together with _isDragging this forms the drag state: armed is (true, false), dragging is
        /// (false, true), idle is (false, false).
        /// </summary>
        private bool IsBeginDrag {
            get { return !this._dragStartPos.IsEmpty; }
        }
        /// <summary>
        /// Index into _imageList of the item under the highlight control, or -1 when nothing is
        /// selected; it is written by SetSelectedIndex and reset by RemoveAll.
        /// </summary>
        internal int SelectedIndex { get { return this._selectedIndex; } }
        /// <summary>
        /// The setter stores the value as given, with no clamping, reloading, arrow update or
        /// repaint.
        /// </summary>
        internal int CurrentRow { get { return this._currentRow; } set { this._currentRow = value; } }
        /// <summary>
        /// Read once in the constructor through a virtual call, so a subclass override decides
        /// which right-edge image is loaded.
        /// </summary>
        protected virtual String ImageBackground_R { get { return YearAlbum.View.CandidateThumbnailSetting.Default.bg_ThumbListR_ImagePath; } }
        /// <summary>
        /// When true, the mouse, arrow and highlight handlers that check it return at once; the
        /// more button, apply-layout click and tooltip handlers do not check it.
        /// </summary>
        public virtual bool NotControlActive { protected get; set; }

        internal HighlightCandidateThumbnail HighlightCandidateThumbnail {
            get { return this.highlightThumb; }
        }

        internal BlinkButton ApplyLayoutButton {
            get { return this._applyLayout_sBtn; }
        }

        /// <summary>
        /// The setter does nothing once the button is disposed; the getter reads Enabled without
        /// that check.
        /// </summary>
        internal bool ApplyLayoutEnable {
            get { return this._applyLayout_sBtn.Enabled; }
            set { if (false == this._applyLayout_sBtn.IsDisposed) { this._applyLayout_sBtn.Enabled = value; } }
        }

        /// <summary>
        /// Read inside InitializeComponent; when false the button is created but not configured,
        /// subscribed or added to Controls, though the constructor still calls
        /// InitializeSoundButton and SendToBack on it.
        /// </summary>
        protected virtual bool AllowApplyLayout { get { return true; } }

        //
        // プロパティ / フィールド
        //

        public event AddImageEventHandler ClickAddImage;

        /// <summary>
        /// Raised with the highlight control's ImageData, which SetSelectedIndex set to the
        /// selected list entry.
        /// </summary>
        public event ImageEventHandler ClickRotation;

        /// <summary>
        /// Raised with the highlight control's ImageData when its zoom area is clicked.
        /// </summary>
        public event ImageEventHandler ClickZoom;
 
        /// <summary>
        /// Raised from the more button even while NotControlActive is set.
        /// </summary>
        public event MethodInvoker ClickMoreView;

        /// <summary>
        /// Raised once per drag, on the first left-button move after a press whose position differs
        /// from the press point.
        /// </summary>
        public event ImageEventHandler BeginDrag;

        /// <summary>
        /// Raised on each later left-button move while dragging, with the image captured at press
        /// time and the raw mouse arguments.
        /// </summary>
        public event DraggingImageEventHandler Dragging;

        /// <summary>
        /// Raised on left release only if a drag actually started; the drag state is already
        /// cleared when handlers run.
        /// </summary>
        public event ImageEventHandler EndDrag;

        /// <summary>
        /// The click handler ignores the bool that handlers return.
        /// </summary>
        public event Func<bool> ClickApplyLayout;

        /// <summary>
        /// A false return on a first click vetoes it: pushedIndex, selection and drag preparation
        /// are all skipped. With several subscribers only the last handler's result counts.
        /// </summary>
        public event ClickImageEventHandler ClickImage;

        /// <summary>
        /// InitializeComponent must run first, since every later step touches the child controls it
        /// creates.
        /// </summary>
        public CandidateThumbnailLineView() {
            InitializeComponent();

			// With double buffering, user paint and all painting in WM_PAINT, the background and
			// thumbnails drawn in OnPaintBackground go to one off-screen buffer before reaching
			// the screen.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // ボタン初期化
            ViewController.InitializeSoundButton(buttonLineUp);
            ViewController.InitializeSoundButton(buttonLineDown);
            ViewController.InitializeSoundButton(buttonMore);

            // ハイライト部分を一番上に
            this.highlightThumb.BringToFront();

            // 画像
            this.iamgeBackground_L = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.bg_ThumbListL_ImagePath);
            // Each image comes from Image.FromFile, which throws when a file is missing or
            // unreadable, so a bad configured path makes construction fail; Dispose releases all
            // of them.
            this.iamgeBackground_M = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.bg_ThumbListM_ImagePath);
            this.iamgeBackground_R = Image.FromFile(this.ImageBackground_R);
            // This frame image sets the grid: its width is the column pitch and its height the
            // click area height.
            this.imageThumbnailBase = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.bg_ThumbS_ImagePath);
            this.imageThumbnailBaseAddReserve = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.bg_ThumbS2_ImagePath);
            this.imageSelected = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.icon_Selected_ImagePath);
            this.imageLowResolWarning = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.icon_LowResolWarningLineView_ImagePath);
            this.imageRecommended = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.icon_Recommend_ImagePath);
            this.imageDateBase = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.bg_Date_ImagePath);
            this.imageBroken = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.icon_Broken_ImagePath);
            this._imageAddReserve = Image.FromFile(YearAlbum.View.CandidateThumbnailSetting.Default.icon_AddReserve_ImagePath);

            // 一覧に表示する画像のリスト
            // Register0からRegisterNumPerPageまでの要素が入る
            this._imageList = new List<ImageData>();

            // -1 means no item for these indices; SetSelectedIndex is not called here, so the
            // highlight stays hidden as InitializeComponent left it.
            this._selectedIndex = -1;
            this.targetIndex = -1;
            this.ResetPushedIndex();
            this._currentRow = 0;

            // 画像ボタンのクリック判定領域
            this.validClickRect = new Rectangle(0, 0, 0, 0);

            // 上移動矢印は最初の行では無効にする
            this.buttonLineUp.Enabled = false;

            // サムネイルロード用スレッド開始
            this._thLtc = new YearAlbum.Controller.ThreadLoadThumbnailController(this._imageList);
            // The handler checks InvokeRequired and re-posts itself with BeginInvoke, so this
            // event may be raised from the loader's thread.
            this._thLtc.LoadTask += new EventHandler(this._thLtc_LoadTask);
            // The loader starts with an empty list; nothing is queued until
            // AddThumbnailLoadTaskAsNecessary runs.
            this._thLtc.StartProcess();

            // ツールチップ初期化
            this.InitializeToolTip();

            // レイアウトに画像を適用ボタン初期化
            ViewController.InitializeSoundButton(this._applyLayout_sBtn);

            // ノーマル時のタブキー挙動をハイライト処理させないためにボタンを最背面にもっていく。
            this._applyLayout_sBtn.SendToBack();
        }

        /// <summary>
        /// When no text is found _toolTip4More stays null, which buttonMore_MouseLeave and Dispose
        /// both check.
        /// </summary>
        private void InitializeToolTip() {
            var text = AlroBex.Core.StringTable.GetInstance().GetString(TOOLTIP_STRINGTABLE_KEY);

            if (String.IsNullOrEmpty(text)) {
                return;
            }

            this._toolTip4More = new System.Windows.Forms.ToolTip();
            // Delays are in milliseconds: 1 s before first showing, 0.1 s when moving between
            // tools, 10 s visible; ShowAlways lets it appear even when the form is inactive.
            this._toolTip4More.InitialDelay = 1000;
            this._toolTip4More.ReshowDelay = 100;
            this._toolTip4More.AutoPopDelay = 10000;
            this._toolTip4More.ShowAlways = true;

            // ボタンのマウスホバー時に表示
            this._toolTip4More.SetToolTip(this.buttonMore, text);
        }

				//
				// MouseEvent
				//

        //----------------------------------------------
        // bottun  上下
        //----------------------------------------------
        private void buttonLineUp_Click(object sender, EventArgs e) {
            // Rows are 0-based; decrementing and clamping keeps the first row at 0.
            if (this.NotControlActive) { return; }

            this._currentRow--;
            if (this._currentRow < 0) {
                this._currentRow = 0;
            }
            // スレッドロード
            AddThumbnailLoadTaskAsNecessary();
            // The highlight is positioned for one row, so scrolling hides it and clears the
            // selection.
            this.SetSelectedIndex(-1);

            // With 3 rows, landing on row 0 disables up and enables down.
            this.UpdateLineUpDownEnable(this._rows, this._currentRow);
            this.Invalidate();
        }

        private void buttonLineDown_Click(object sender, EventArgs e) {
            if (this.NotControlActive) { return; }

            // The row is clamped at _rows - 1. If _rows is 0 (an empty list), the row stays at 0.
            this._currentRow++;
            if (this._currentRow > (this._rows - 1)) {
                this._currentRow = Math.Max(0, this._rows - 1);
            }
            // スレッドロード
            AddThumbnailLoadTaskAsNecessary();
            this.SetSelectedIndex(-1);

            this.UpdateLineUpDownEnable(this._rows, this._currentRow);
            this.Invalidate();
        }

        /// <summary>
        /// Unlike the other handlers this does not check NotControlActive.
        /// </summary>
        private void buttonMore_Click(object sender, EventArgs e) {
            if (this.ClickMoreView != null) {
                this.ClickMoreView();
            }
        }

        //
        // サーフェイス
        //

        protected override void OnPaintBackground(PaintEventArgs e) {
            // All drawing happens here rather than in OnPaint: the base background first, then the
            // three-part background, then the visible row's thumbnails on top.
            base.OnPaintBackground(e);

			// 各行をチェックして、現在表示を考慮した塗り替え限定
			this.drawBackground(e.Graphics);

			// With an empty list only the background is drawn.
			if (this._imageList.Count <= 0) { return; }

            // 一覧部分表示の描画
            var startIndex = this._currentRow * _columns;
            // The visible slice is [row*columns, row*columns+columns) cut at the list count; with
            // 8 columns, row 2 and 20 images, indices 16 to 19 are drawn.
            var endIndex = startIndex + _columns;

            for (var i = startIndex; i < Math.Min(endIndex, this._imageList.Count); i++) {
                // 必要な画像データがロードされたかにかかわらず、まずは画像品質を落とした
                // 表示用の画像を表示する
				this.drawThumbnail(e.Graphics, i);
            }
        }

        /// <summary>
        /// The column count depends on the width, so rows, click area and load range are recomputed
        /// on every resize; no load tasks are queued here.
        /// </summary>
        private void CandidateThumbnailLineView_Resize(object sender, System.EventArgs e) {
            this.UpdateRowsColumns();
            // 再描画
            this.Invalidate();
        }

        private void CandidateThumbnailLineView_MouseDown(object sender, MouseEventArgs e) {
            if (this.NotControlActive) { return; }

			// 左クリックのみ
			if (e.Button != MouseButtons.Left) { return; }

            // Hit-tests the press point; targetIndex becomes -1 outside the frame row or past the
            // last image.
            this.updateTargetItemIndex(e.X, e.Y);

			if (this.targetIndex == -1) { return; }
			// updateTargetItemIndex leaves targetIndex unchanged when the computed index is the
			// same, so a value set before the list shrank can still exceed it; this check stops
			// the indexing below.
			if (this.targetIndex > this._imageList.Count - 1) { return; }

			// 初回選択時
			if (this.targetIndex != this.pushedIndex) {
				// A press on the item that is already pushed skips ClickImage and reselection and
				// only re-arms the drag.
				if (this.ClickImage != null) {
					var ret = this.ClickImage(this._imageList[this.targetIndex]);
					if (ret == false) { return; }
				}
				// クリック押されてるものを記憶
				this.pushedIndex = this.targetIndex;

				// 枠表示更新
				this.SetSelectedIndex(this.targetIndex);
			}

			// 選択画像をドラッグするかどうか開始位置チェック
			this.PrepareOnBeginDrag(this._imageList[this.targetIndex], e);
        }

		/// <summary>
		/// Release either ends an active drag, raising EndDrag and leaving pushedIndex set, or
		/// clears pushedIndex; after a drag, a later press on the same item therefore does not
		/// raise ClickImage again.
		/// </summary>
		private void CandidateThumbnailLineView_MouseUp(object sender, MouseEventArgs e) {
            if (this.NotControlActive) { return; }

            if (e.Button != MouseButtons.Left) {
                return;
            }

            if (this._isDragging) {
                this.OnEndDrag(this._dragImageData);
                return;
            }

			// クリック処理してない（ターゲットを見つけてない。画面外）ならリセット
			if (this.targetIndex == -1) {
				this.ResetPushedIndex();
				return;
			}

			// クリック押されてない状態のはス抜け
			if (this.pushedIndex == -1) { return; }

			// 内部でクリックしたときの処理
			this.ResetPushedIndex();
		}

        /// <summary>
        /// Hit-testing runs on every move, button held or not, so targetIndex follows the pointer;
        /// drag handling then uses the image captured at press time.
        /// </summary>
        private void CandidateThumbnailLineView_MouseMove(object sender, MouseEventArgs e) {
            if (this.NotControlActive) { return; }

            // クリック先のボタンを取得
            this.updateTargetItemIndex(e.X, e.Y);

            this.OnDragMoveEvent(this._dragImageData, e);
		}

		/// <summary>
		/// Coordinates here are relative to highlightThumb and are passed on as such; no hit-test
		/// is done.
		/// </summary>
		private void highlightThumb_MouseMove(object sender, MouseEventArgs e) {
            if (this.NotControlActive) { return; }

            this.OnDragMoveEvent(this._dragImageData, e);
		}

		/// <summary>
		/// Drives the drag state on every move: no left button cancels any armed or active drag,
		/// armed plus a moved pointer starts it, and an active drag forwards the move.
		/// </summary>
		private void OnDragMoveEvent(ImageData imageData, MouseEventArgs e) {

			// マウスの左ボタンが押されてない場合
			if (e.Button != MouseButtons.Left) {
				// ドラッグの準備中IsDragStartedの場合、マウスの左ボタンが押されてないのはおかしいので
				// ドラッグを中止する。
				if (this.IsBeginDrag || this._isDragging) {
					// TerminateDrag returns to idle without raising EndDrag.
					this.TerminateDrag();
				}
				return;
			}

			// Idle state: moves with the button held but nothing armed are ignored.
			if (!this.IsBeginDrag && !this._isDragging) {
				return;
			}

			if (this.IsBeginDrag && !this._isDragging) {
				// ドラッグ開始位置と現在位置が等しい場合はドラッグは開始しない。
				if (this._dragStartPos == e.Location) { return; }

				// ドラッグ開始
				this.highlightThumb.Refresh();
				// _dragImageData is the image stored by PrepareOnBeginDrag; every call of this
				// method in the class passes that same field as imageData.
				this.OnBeginDrag(this._dragImageData);
			} else if (!this.IsBeginDrag && this._isDragging) {
				// ドラッグ操作
				this.OnDragging(imageData, e);
			}
		}

		/// <summary>
		/// Arms a drag for the highlight's own image without changing selection or raising
		/// ClickImage; the start point is in highlight coordinates.
		/// </summary>
		private void highlightThumb_MouseDown(object sender, MouseEventArgs e) {
            if (this.NotControlActive) { return; }

            // 左クリックのみ
			if (e.Button != MouseButtons.Left) { return; }

			// 選択画像をドラッグするかどうか開始位置チェック
			this.PrepareOnBeginDrag((sender as HighlightCandidateThumbnail).ImageData, e);
		}

		/// <summary>
		/// Unlike the list's MouseUp, pushedIndex is not reset here, and a release with no active
		/// drag does nothing.
		/// </summary>
		private void highlightThumb_MouseUp(object sender, MouseEventArgs e) {
            if (this.NotControlActive) { return; }

            // 左クリックのみ
			if (e.Button != MouseButtons.Left) { return; }
			
            this.OnEndDrag(this._dragImageData);
		}

		/// <summary>
		/// Only arms a drag: records press point and image and clears the active flag; BeginDrag
		/// waits for a move.
		/// </summary>
		private void PrepareOnBeginDrag(ImageData imageData, MouseEventArgs e) {
			this._dragStartPos = e.Location;
			this._isDragging = false;
			this._dragImageData = imageData;
		}

        //
        // ハイライト表示用のサムネイルの短形クリック
        //

        private void highlightThumb_ClickRotation(object sender, EventArgs e) {
            if (this.NotControlActive) { return; }
            if (this.ClickRotation != null) {
                // The image passed is the highlight's ImageData, that is the list entry selected
                // by SetSelectedIndex.
                this.ClickRotation((sender as HighlightCandidateThumbnail).ImageData);
            }
        }

        private void highlightThumb_ClickZoom(object sender, EventArgs e) {
            if (this.NotControlActive) { return; }
            if (this.ClickZoom != null) {
                this.ClickZoom((sender as HighlightCandidateThumbnail).ImageData);
            }	 
        }

        private void highlightThumb_ClickAddImage(object sender, EventArgs e) {
            if (this.NotControlActive) { return; }
            // 強制無効指定あり
            if (this.ClickAddImage != null) {
                // Passes true as the second argument on every add from the highlight; what it
                // means is up to the handler.
                this.ClickAddImage((sender as HighlightCandidateThumbnail).ImageData, true);
            }
        }

		#region MouseEvent用関数

		/// <summary>
		/// Moves from armed to dragging before raising BeginDrag, so handlers already see
		/// _isDragging true; nothing happens if no drag is armed.
		/// </summary>
		private void OnBeginDrag(ImageData imageData) {
			if (this.IsBeginDrag) {
				this._dragStartPos = Point.Empty;
				this._isDragging = true;

				if (this.BeginDrag != null) {
					this.BeginDrag(imageData);
				}
			}
		}

		/// <summary>
		/// Moves arriving before the drag starts are not forwarded.
		/// </summary>
		private void OnDragging(ImageData imageData, MouseEventArgs e) {
			if (_isDragging == false) {
				return;
			}
			if (this.Dragging != null) {
                this.Dragging(imageData, e);
            }
		}

		/// <summary>
		/// Does nothing unless a drag is active, so a plain click release raises no EndDrag.
		/// </summary>
		private void OnEndDrag(ImageData imageData) {
			if (!this._isDragging) {
                return;
            }
			this.TerminateDrag();
			if (this.EndDrag != null) {
                this.EndDrag(imageData);
            }
		}

		#endregion

        //
        // 便利メソッド
        //

        // サムネイルロード完了
        void _thLtc_LoadTask(object sender, EventArgs e) {
            if (base.InvokeRequired) {
                // BeginInvoke posts the same call to the UI thread and returns at once, so the
                // caller does not wait for the repaint.
                base.BeginInvoke(new EventHandler(_thLtc_LoadTask), sender, e);
                return;
            }

            // The sender carries the loaded ImageData; any other sender is ignored.
            var thumbnailLoadedImage = sender as ImageData;

            if (thumbnailLoadedImage == null) {
                return;
            }

            // ロードされた画像の表示一覧上における位置を特定
            int _index = this._imageList.FindIndex(i => (i.ImageID() == thumbnailLoadedImage.ImageID())); // レイアウトに配置されたindex

            // 可視範囲外なら描画不要
            if (_index < _currentRow * _columns || // 配置index-現在選択表示行index=現在表示開始index
                _index >= Math.Min((this._currentRow + 1) * this._columns, this._imageList.Count)) // 現在表示終了index
            {
                // With 8 columns, row 1 and 20 images, only indices 8 to 15 trigger a repaint; an
                // index of -1, for an image no longer in the list, falls below the start and is
                // ignored too.
                return;
            }

            // Invalidates the whole control; OnPaintBackground then redraws the full visible row.
            this.Invalidate();
        }

        private void buttonMore_MouseLeave(object sender, EventArgs e) {
            if (this._toolTip4More != null) {
                
                // マウスがボタン外に出ても表示させるためにいったんHide->Showさせる
                this._toolTip4More.Hide(this.buttonMore);
                this._toolTip4More.Active = false;
                this._toolTip4More.Active = true;
            }
        }

        private void _applyLayout_sBtn_Click(object sender, EventArgs e) {
            if (this.ClickApplyLayout != null) {
                this.ClickApplyLayout();
            }
        }

				///
				/// 再描画間指定
				/// 
        public void BeginUpdate() {
            // Only sets a flag; while it is set AddRange, RemoveAll and ClearSelected skip their
            // layout and repaint steps. Calls do not nest: one EndUpdate clears it.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                this._isUpdating = true;

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        public void EndUpdate() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                // Without a preceding BeginUpdate this returns at once. Rows and columns are
                // computed first because the load window and arrow state below use _columns, _rows
                // and the ranges set by SetThumbnailLoadRange.
                if (!this._isUpdating) { return; }

                // 一覧の行列数の計算
                this.UpdateRowsColumns();

                // スレッドロード
                this.AddThumbnailLoadTaskAsNecessary();

                // 上下スクロールボタン制御
                this.UpdateLineUpDownEnable(this._rows, this._currentRow);

                // 再描画
                this.Invalidate();

                // The flag is cleared only after every step has run; if a step throws, the control
                // stays in update mode.
                this._isUpdating = false;

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        // 表示する画像を追加
        public void AddRange(List<ImageData> datas) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                // Appends to the list instance given to the loader in the constructor; no load
                // tasks are queued here, that waits for EndUpdate, a scroll or another call of
                // AddThumbnailLoadTaskAsNecessary.
                this._imageList.AddRange(datas);

                // 一覧の行列数の計算
                if (!this._isUpdating) {
                    // Inside BeginUpdate this is left to EndUpdate.
                    this.UpdateRowsColumns();
                }

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 全て消去
        /// </summary>
        public void RemoveAll() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                if (this._thLtc != null) {
                    // The loader is suspended before thumbnails are freed; no new tasks are queued
                    // here, so loading waits for a later AddThumbnailLoadTaskAsNecessary.
                    this._thLtc.SuspendProcess();
                }
                if (this._imageList != null) {
                    for (int i = 0; i < this._imageList.Count; i++) {
                        // Each thumbnail is freed between WaitOne and Set on its own
                        // AutoResetEvent, the same handshake DisposeThumbnailData uses, so
                        // disposal waits for whoever holds that event.
                        this._imageList[i].ThumbnailSmallImageAutoReset.WaitOne();
                        this._imageList[i].DisposeThumbnailSmall();
                        this._imageList[i].ThumbnailSmallImageAutoReset.Set();
                        this._imageList[i].ThumbnailLargeImageAutoReset.WaitOne();
                        this._imageList[i].DisposeThumbnailLarge();
                        this._imageList[i].ThumbnailLargeImageAutoReset.Set();
                    }
                    this._imageList.Clear();
                }

                // Only _selectedIndex and _currentRow are reset; highlight visibility, pushedIndex
                // and targetIndex keep their values.
                this._selectedIndex = -1;
                this._currentRow = 0;
                if (!_isUpdating) {
                    // 一覧の行列数の計算
                    this.UpdateRowsColumns();

                    this.Invalidate();
                }

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 選択状態をクリアする。
        /// </summary>
        public void ClearSelected() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                this.SetSelectedIndex(-1);
                // Inside BeginUpdate the highlight is still hidden by SetSelectedIndex, but its
                // repaint is not forced.
                if (_isUpdating == false) {
                    this.highlightThumb.Invalidate();
                }

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 日付の表示・非表示を切りかえる。
        /// </summary>
        public void ShowDate(bool show) {
            // The flag is read per thumbnail in drawThumbnail during the repaint requested here.
            this.showDate = show;
            this.Invalidate();
        }

        /// <summary>
        /// サムネイルロードを停止する
        /// </summary>
        public void ClearThumbLoadTask() {
            // Only suspends; the loader stays alive and can be queued again.
            if (this._thLtc == null) { return; }
            this._thLtc.SuspendProcess();
        }
        
        /// <summary>
        /// ドラッグ中であれば終了させる。
        /// </summary>
        public void TerminateDrag() {
            // Returns to idle without raising EndDrag; OnEndDrag calls this before raising the
            // event, and OnDragMoveEvent when it finds the button released.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                this._dragStartPos = Point.Empty;
                this._isDragging = false;
                this._dragImageData = null;
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        //
        // ここからPhotobookEditorで使用中のメソッド
        //

        /// <summary>
        /// ハイライト表示のサムネイルの表示位置を指定した要素の位置に合わせて移動させる
        /// </summary>
        /// <param name="index"></param>
        internal void SetSelectedIndex(int index) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                // -1が引数で渡された場合は非表示にする
                if (index < 0) {
                    this.highlightThumb.Visible = false;
                    this._selectedIndex = -1;
                    this.OnSelectedImage(null); // 未選択
                    return;
                }

                // PosIndex is the column within the visible row; with 8 columns, row 1 and index
                // 11 it is 3.
                var PosIndex = index - (this._currentRow * _columns);

                // Centers the highlight on its frame and aligns its bottom with the frame's
                // bottom, so a larger highlight overhangs; with margin 29, frame 100x100,
                // highlight 120 wide and column 3, px = 29 + 300 - 10 = 319.
                var px = this.Margin.Left + (this.imageThumbnailBase.Width * PosIndex) + ((this.imageThumbnailBase.Width - this.highlightThumb.Width) / 2);
                var py = this.imageThumbnailBase.Height + this.Margin.Top - this.highlightThumb.Height;
                var location = new Point(px, py);

                this.BeginControlUpdate();
                this.highlightThumb.SuspendLayout();

                this.highlightThumb.Visible = true;
                this.highlightThumb.Location = location;
                // The highlight holds the same ImageData object as the list entry, which its click
                // handlers later pass on.
                this.highlightThumb.ImageData = this._imageList[index];
                this.highlightThumb.ResumeLayout(false);
                this.EndControlUpdate();

                this._selectedIndex = index;

                this.OnSelectedImage(this._imageList[index]); // 画像選択時の画像リスト
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 画像ロードスレッドを終了させる。
        /// </summary>
        internal void CloseThumbLoadThread() {
            // Dispose also closes the loader after detaching LoadTask.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                if (this._thLtc == null) { return; }
                this._thLtc.CloseProcess();
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 選択状態にある画像を指定の画像にする
        /// </summary>
        /// <param name="selectedImageID"></param>
        internal void SetSelectedImage(UInt64 selectedImageID) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                // Find returns the first item with the matching ID and IndexOf locates that same
                // object.
                var index = this._imageList.IndexOf(this._imageList.Find(i => (i.ImageID() == selectedImageID)));
                // Row is the index divided by the column count, rounded down; with 8 columns,
                // index 19 gives row 2. The row is set before loading and the arrow update so both
                // use it.
                this._currentRow = (int)Math.Floor((decimal)index / _columns);

                // スレッドロード
                AddThumbnailLoadTaskAsNecessary();

                // 上下スクロールボタン制御
                this.UpdateLineUpDownEnable(this._rows, this._currentRow);

                this.SetSelectedIndex(index);
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 選択中の画像の画像データがnullになっていれば再読み込みさせる
        /// 
        /// 現ウィザードはサムネイルのロード方式にスレッド系を採取しているが、
        /// レイアウト画像の表示系の場合、キャッシュが無限に増え続けるといった不具合が生じていたため、修正
        /// （スレッドを使用せずにUIスレッドで直列にロードさせるようにした）
        /// 
        /// その対処のため、ブレ画像として追加された場合、常にロードのやり直しを行うようにすると、
        /// パフォーマンスが大幅に悪化してしまう。
        /// 
        /// よって、ロード済みの画像を削除しなければならない可能性があるタイミングを調べ、それが発生した
        /// 際に、削除されてしまった画像が一覧ないで選択中である場合に限り再度ロードを行うようにする
        /// </summary>
        internal void ReloadThumbIfNull() {
            // Queues the whole load window around the current row again, not only the selected
            // image; returns early when no loader exists.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                if (this._thLtc == null) { return; }
                // スレッドロード
                AddThumbnailLoadTaskAsNecessary();
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// イメージロードスレッドに対して、現在の表示一覧状況に適したタスク投入を依頼
        /// </summary>
        public void AddThumbnailLoadTaskAsNecessary() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                // 新しくロードする画像のタスクをこのリストに格納する。
                List<YearAlbum.Controller.ThreadLoadThumbnailController.TaskItem> _loadTaskItemList = new List<YearAlbum.Controller.ThreadLoadThumbnailController.TaskItem>();

                // 現在の選択行を中心として、タスクを投入することで、一覧使用中にバックグラウンドで必要なデータをロードし
                // ystしののストレスなく一覧を操作することができる
                // ビューに必要なサムネイル画像はビュー行ごとに作成しているため、全画像一括作成する必要がない
                // 余分なリソースを解放することで Out of memory対策。
                var loadBeginThumbnailIndex = Math.Max(0, (this._currentRow * this._columns) - this.thumbnailLoadRangeUp); // ロード開始ロードインデックス。runtimeは常に非負である前提
                // The window is [row*columns - up, row*columns + down), clamped to 0 and the list
                // count; with 8 columns, up 12, down 20 and row 3 it covers indices 12 to 43.
                var loadEndThumbnailIndex = Math.Min((this._currentRow * this._columns) + this.thumbnailLoadRangeDown, this._imageList.Count); // ロード終了ロードインデックス

                // 現在の計算条件下におけるロード対象が決定できたら、対象サムネイルのタスインアイテムを作成しリストに格納
                for (var li = loadBeginThumbnailIndex; li < loadEndThumbnailIndex; li++) {
                    // ※ロード対象サムネイルは、｢現在の選択行を中心とした可視行および可視行前後位置(需要計算変数thumbnailLoadRangeDown+thumbnailLoadRangeUp)｣

                    // 計算結果(ロード対象サムネイルの配置id配列li)を使用して、関係する作業データオブジェクトの参照を取得する
                    var lf = CommonData.GetInstance().ImageDataList.FindFromImageID(this._imageList[li].ImageID());

                    // Tasks reference the CommonData entry found for the ID; an ID missing there
                    // is logged and skipped.
                    if (lf != null) {
                        _loadTaskItemList.Add(new YearAlbum.Controller.ThreadLoadThumbnailController.TaskItem() {
                            size = ServiceApp.Common.Data.ThumbnailSizeEnum.Normal,
                            imageData = lf
                        });
                    } else {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format("Cache target ImageData was not found. ImageID = [{0}].", this._imageList[li].ImageID()));
                    }
                }

                // 新画像ロードタスク投入前にいったんキャンセルさせておく(投入データ消失回避)
                // 中断できなかったロードが途中のロード（というよりスレッドを抜けて再度分岐点に戻る際に起こった中途半端キャンセル）が原因で
                // ImageDataがnullになっているのみならず、下記のRegisterのリストも中途半端なものになっており、一覧の表示領域におかしくなっているようだ
                if (this._thLtc != null) {
                    // Thumbnails outside the window are freed only after this suspend and before
                    // the new tasks are queued.
                    this._thLtc.SuspendProcess();
                }

                // ロード対象外となった想定の作業データを開放する。
                for (int DispImageID = 0; DispImageID < this._imageList.Count; DispImageID++) {
                    // ロード対象サムネイルscaid配置以外であれば　scaidサムネイル破棄
                    if (DispImageID < loadBeginThumbnailIndex || DispImageID >= loadEndThumbnailIndex) {
                        // Every item outside the window is freed on each call, whether or not it
                        // was ever loaded.
                        this.DisposeThumbnailData(this._imageList[DispImageID].ImageID());
                    }
                }

                // 新しいタスクを投入
                if (_thLtc != null) {
                    // The task list can be empty, for example with no images.
                    this._thLtc.AddThumbnailLoadTask(_loadTaskItemList);
                }

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// イメージロードスレッドに対して保存しておくサムネール画像の範囲を設定
        /// </summary>
        private void SetThumbnailLoadRange() {

            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);

            // The total kept equals the configured count when it exceeds the columns: count 32
            // with 8 columns gives loadNum 24, up 12 and down 8 + 12 = 20. A count below the
            // column count makes loadNum 0, so only the visible row is kept; an odd remainder
            // loses one, so 33 gives the same split.
            try
            {
                // 読み込むサムネイル数
                var loadNum = YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.CandidateThumnailCacheNum;

                // 現在表示されている領域の数（カラム数と同じ）
                var frameNum = this._columns;

                // サムネイル読み込む範囲を、読み込むサムネイル数 - 現在表示されている領域の数 として設定
                // この領域を表示されている領域の画像の前後に読み込ませる
                loadNum = Math.Max(0,loadNum-frameNum);

                // 確保する枠の数。現在表示されている領域の上に読み込む枠の数
                this.thumbnailLoadRangeUp = loadNum / 2;

                // 現在表示されている領域の下に読み込む枠の数
                this.thumbnailLoadRangeDown = frameNum + loadNum / 2;

            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// イメージロードスレッドに対して、Disposeすべきサムネイルイメージオブジェクトを通知する
        /// </summary>
        /// <param name="imageID"></param>
        private void DisposeThumbnailData(ulong imageID) {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStart);
            try {
                // Looks the ID up in CommonData rather than _imageList, so the thumbnails freed
                // are those of the shared entry; an unknown ID is only logged.
                var disposeTarget = ServiceApp.Common.Data.CommonData.GetInstance().ImageDataList.FindFromImageID(imageID);
                if (disposeTarget != null) {

                    // ロード中に参照を開放してしまうのを協調的に防ぐためにロックしておく。
                    disposeTarget.ThumbnailSmallImageAutoReset.WaitOne();
                    disposeTarget.DisposeThumbnailSmall();
                    disposeTarget.ThumbnailSmallImageAutoReset.Set();

                    disposeTarget.ThumbnailLargeImageAutoReset.WaitOne();
                    disposeTarget.DisposeThumbnailLarge();
                    disposeTarget.ThumbnailLargeImageAutoReset.Set();
                } else {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, string.Format("Dispose target ImageData was not found. ImageID = [{0}].", imageID));
                }
            } finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// Hook for subclasses, called by SetSelectedIndex after the highlight moves, with the
        /// selected ImageData or null on deselect.
        /// </summary>
        protected virtual void OnSelectedImage(ImageData imageData) {
            // do nothing
        }

        /// <summary>
        /// 一覧の行列数とクリック判定領域を計算する
        /// </summary>
        private void UpdateRowsColumns() {
            // Before the control has a width nothing is computed and the previous values stay.
            if (this.ClientSize.Width <= 0) { return; }

			// Subtracts the horizontal margin 29 + 87; width 1008 with a 100-pixel frame gives
			// (1008 - 116) / 100 = 8 columns.
			int w = this.Width - this.Margin.Horizontal;
            this._columns = w / this.imageThumbnailBase.Width;

            // At least one column, so the divisions here and in painting and hit-testing never
            // divide by zero.
            if (this._columns == 0) { this._columns = 1; }

            // Rows are rounded up: 20 images over 8 columns is 2 remainder 4, so 3 rows; an empty
            // list gives 0 rows.
            this._rows = this._imageList.Count / this._columns;
            if ((this._imageList.Count % this._columns) > 0) {
                this._rows++;
            }

            // Only the one-row case touches an arrow here; other arrow states are left to
            // UpdateLineUpDownEnable.
            if (this._rows == 1) { this.buttonLineDown.Enabled = false; } // 一覧に表示する行数が１行でしかないなら、下ナビゲーションは使用不可

            // 画像ボタンのクリック判定領域
            this.validClickRect.X = this.Margin.Left;
            this.validClickRect.Y = this.Margin.Top;
            // The click area covers one row of frames starting at the top-left margin.
            this.validClickRect.Width = this.imageThumbnailBase.Width * this._columns;
            this.validClickRect.Height = this.imageThumbnailBase.Height;

            // The load range depends on _columns, so it is refreshed after the column count.
            this.SetThumbnailLoadRange();
        }

        /// <summary>
        /// 一覧のサムネイル画像を描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="index"></param>
        private void drawThumbnail(System.Drawing.Graphics g, int index) {

            // Column is the index modulo the column count, which places only indices of the
            // current row correctly; OnPaintBackground passes only those.
            var PosIndex = index % _columns;

            var width = this.imageThumbnailBase.Width;
            var x = (PosIndex * width) + this.Margin.Left;
            var y = this.Margin.Top;

			// 主にS0をとるためのwork用
			ImageData workImageData = CommonData.GetInstance().ImageDataList.FindFromImageID(this._imageList[index].ImageID());
			// Without a CommonData entry only the empty frame is drawn.
			if (workImageData == null) {
				g.DrawImage(this.imageThumbnailBase, x, y);
				return;
			}

			if (workImageData.ReserveType == ImageEditReserveType.AddImage) {
				g.DrawImage(this.imageThumbnailBaseAddReserve, x, y);
			} else {
				g.DrawImage(this.imageThumbnailBase, x, y);
			}

			// 画像なし
			if (workImageData.BrokenImage == true || workImageData.NoImage == true) {
				// Broken or missing images show the broken icon fitted into the 85x85 area inset
				// by 6 pixels and skip all overlays and the date.
				this.drawImageCenter(g, this.imageBroken, x + 6, y + 6, 85, 85);

				return;
			}

			// Until the loader fills ThumbnailSmall only the frame is drawn; the overlays and date
			// also need the thumbnail.
			if (workImageData.ThumbnailSmall != null) {
				// Rotation is applied to a clone, so the cached thumbnail keeps its orientation,
				// and the clone is disposed after drawing.
				using (System.Drawing.Bitmap bitmap = (Bitmap)workImageData.ThumbnailSmall.Clone()) {
						// Rotation反映
						ControllerContainer.Instance().ImageController.Rotate(bitmap, workImageData.IORotationPlusRotate);
						this.drawImageCenter(g, bitmap, x + 6, y + 6, 85, 85);
				}

				// 選択中
				if (workImageData.IsSelected) {
					// The selected mark and the add-reserve icon are exclusive; selection wins.
					g.DrawImage(this.imageSelected, x + 5, y + 5);
				} else if (workImageData.ReserveType == ImageEditReserveType.AddImage) {
					g.DrawImage(this._imageAddReserve, (x + width) - (this._imageAddReserve.Width + 5), y + 5);
				}
				// おすすめ画像
				if (workImageData.RecommendedImage == true) {
					// The recommended icon is offset by the selected icon's width even when that
					// icon is not drawn.
					g.DrawImage(this.imageRecommended, x + this.imageSelected.Width + 5, y + 5);
				}
				// 低解像度警告
				if (workImageData.LowResolWarning == true) {
					// Centered horizontally in the frame: frame 100 and icon 40 give an offset of
					// 30.
					int w = width - this.imageLowResolWarning.Width;
					int ox = w / 2;
					g.DrawImage(this.imageLowResolWarning, x + ox, y + 15);
				}
				// 日付表示
				if (this.showDate == true) {
					// The date is drawn when the image has an original date, or when layout with
					// JFIF images is on. An image without a date then shows an empty date.
					if (workImageData.MetaData.HasDateTimeOriginal == true
							|| CommonData.GetInstance().ScreenData.IsLayoutWithJFIFImage == true
							) {
						// 枠
						g.DrawImage(this.imageDateBase, x + 10, y + 73);
						// 文字
						string dateTimeFormat = StringTable.GetInstance().GetString(101);
						string date = workImageData.MetaData.DateTimeOriginal.HasValue ? workImageData.MetaData.DateTimeOriginal.Value.ToString(dateTimeFormat) : string.Empty;
						Rectangle rect = new Rectangle(x + 10, y + 73, this.imageDateBase.Width, this.imageDateBase.Height);
						// Font, brush and format are created and disposed for every dated
						// thumbnail drawn.
						using (Font font = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 8.0F, FontStyle.Regular))) {
							using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 255, 255))) {
								using (StringFormat sformat = new StringFormat()) {
									sformat.Alignment = StringAlignment.Center;
									// Text is centered horizontally and set against the bottom
									// edge of the date frame.
									sformat.LineAlignment = StringAlignment.Far;
									g.DrawString(date, font, brush, rect, sformat);
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// 画像を指定領域の中央に縦横比を保って描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="image"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        private void drawImageCenter(System.Drawing.Graphics g, Image image, double x, double y, double w, double h) {
			// Scales by the smaller of the two factors and centers; a 200x100 image in 85x85
			// scales by 0.425 to 85x42.5 and moves down 21.25. Images smaller than the box are
			// enlarged the same way.
			if (image == null) { return; }

            float ix = (float)x;	// 代入
            float iy = (float)y;	// 代入
            float dw1 = (float)(w / image.Width);	// 倍率
            float dh1 = (float)(h / image.Height);	// 倍率
            float dr1 = (float)Math.Min(dw1, dh1);	// 等倍採用
            float drw = (float)(image.Width * dr1);	// 等倍
            float drh = (float)(image.Height * dr1);	// 等倍
            float magm = (float)(w - drw) / 2;		// センタ寄せ
            ix += magm;
            magm = (float)(h - drh) / 2;
            iy += magm;

            g.DrawImage(image, ix, iy, drw, drh);
        }

        /// <summary>
        /// 背景描画
        /// </summary>
        /// <param name="g"></param>
        private void drawBackground(Graphics g) {
            // 左
            var x = 0;
            // Edge pieces are drawn at natural size at both ends, and the middle image tiles the
            // gap between them at its own height.
            g.DrawImage(this.iamgeBackground_L, x, 0);

            // 右
            x = base.Width - this.iamgeBackground_R.Width;
            g.DrawImage(this.iamgeBackground_R, x, 0);

            // 中
            using (TextureBrush brush = new TextureBrush(this.iamgeBackground_M)) {
                brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                Rectangle rect = new Rectangle(this.iamgeBackground_L.Width, 0, base.Width - this.iamgeBackground_L.Width - this.iamgeBackground_R.Width, this.iamgeBackground_M.Height);
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// ナビゲーション使用可能状況を判定
        /// </summary>
        /// <param name="maxRow"></param>
        /// <param name="currentRow"></param>
        private void UpdateLineUpDownEnable(int maxRow, int currentRow) {

            // Zero or one row disables both arrows; otherwise up needs row > 0 and down needs row
            // < maxRow - 1, so 3 rows at row 2 enable only up.
            if (maxRow <= 1) { // 行が１行なら、ナビゲーション不能
                this.buttonLineUp.Enabled = false;
                this.buttonLineDown.Enabled = false;
                return;
            }

            // 現在の表示が開始行なら
            if (currentRow > 0) {
                this.buttonLineUp.Enabled = true;
            } else {
                this.buttonLineUp.Enabled = false;
            }

            // 現在の表示が終了行なら
            if (currentRow < (maxRow - 1)) {
                this.buttonLineDown.Enabled = true;
            } else {
                this.buttonLineDown.Enabled = false;
            }
        }

        /// <summary>
        /// メモリ解放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // The constructor's images are released first, then the loader is detached and closed
            // before listed thumbnails are freed.
            if (disposing && (this.iamgeBackground_L != null)) {
                this.iamgeBackground_L.Dispose();
                this.iamgeBackground_L = null;
            }
            if (disposing && (this.iamgeBackground_M != null)) {
                this.iamgeBackground_M.Dispose();
                this.iamgeBackground_M = null;
            }
            if (disposing && (this.iamgeBackground_R != null)) {
                this.iamgeBackground_R.Dispose();
                this.iamgeBackground_R = null;
            }
            if (disposing && (this.imageThumbnailBase != null)) {
                this.imageThumbnailBase.Dispose();
                this.imageThumbnailBase = null;
            }
            if (disposing && (this.imageThumbnailBaseAddReserve != null)) {
                this.imageThumbnailBaseAddReserve.Dispose();
                this.imageThumbnailBaseAddReserve = null;
            }
            if (disposing && (this.imageSelected != null)) {
                this.imageSelected.Dispose();
                this.imageSelected = null;
            }
            if (disposing && (this._imageAddReserve != null)) {
                this._imageAddReserve.Dispose();
                this._imageAddReserve = null;
            }
            if (disposing && (this.imageLowResolWarning != null)) {
                this.imageLowResolWarning.Dispose();
                this.imageLowResolWarning = null;
            }
            if (disposing && (this.imageRecommended != null)) {
                this.imageRecommended.Dispose();
                this.imageRecommended = null;
            }
            if (disposing && (this.imageDateBase != null)) {
                this.imageDateBase.Dispose();
                this.imageDateBase = null;
            }
            if (disposing && (this.imageBroken != null)) {
                this.imageBroken.Dispose();
                this.imageBroken = null;
            }

            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            // バックグラウンドのロードスレッドを停止
            if (disposing && this._thLtc != null) {

                // The handler is removed before CloseProcess, so the loader no longer has it
                // attached while closing.
                this._thLtc.LoadTask -= this._thLtc_LoadTask;
                this._thLtc.CloseProcess();
                this._thLtc = null;
            }

            // サムネイル画像のキャッシュがロード済みなら破棄
            if (disposing && this._imageList != null) {
                for (var i = 0; i < this._imageList.Count; i++) {
                    // Thumbnails are freed through CommonData lookups with the same WaitOne/Set
                    // handshake as elsewhere.
                    this.DisposeThumbnailData(this._imageList[i].ImageID());
                }
                this._imageList.Clear();
                this._imageList = null;
            }

            if (disposing && this._toolTip4More != null) {
                this._toolTip4More.RemoveAll();
                this._toolTip4More.Dispose();
                this._toolTip4More = null;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// 現在マウスカーソルが指している座標から、表示短形のどの項目に該当するかを算出してtargetIndexに設定する
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        private void updateTargetItemIndex(int posX, int posY) {

            // Column from the x offset divided by frame width: margin 29, frame 100 and x 350 give
            // column 3, so index row*columns + 3.
            var posItemIndex = (posX - this.Margin.Left) / this.imageThumbnailBase.Width;
            var currentItemIndex = this._currentRow * this._columns;
            var index = currentItemIndex + posItemIndex;

            // 範囲外ならば非表示に
            if (!this.validClickRect.Contains(new Point(posX, posY))) {
                // Points outside the frame row map to -1, which also hides clicks on the arrow
                // buttons from selection.
                index = -1;
            }

            // Updates only when the index changed; an index past the last image sets -1.
            if (this.targetIndex != index) {
                // 枠の中になくても、index - 1 以上な時はマイナスにする
                if (index > this._imageList.Count - 1) {
                    this.targetIndex = -1;
                    return;
                }

                this.targetIndex = index;
            }
        }

        /// <summary>
        /// クリック押下中のアイテムをリセットする
        /// </summary>
        internal void ResetPushedIndex() {
            // After reset the next press on any item, the same one included, raises ClickImage and
            // reselects.
            this.pushedIndex = -1;
        }

        // 状態（プロパティ / フィールド）
        private Image iamgeBackground_L;
        private Image iamgeBackground_M;
        private Image iamgeBackground_R;
        private Image imageThumbnailBase;
        private Image imageSelected;
        private Image imageThumbnailBaseAddReserve;
        private Image _imageAddReserve;
        private Image imageLowResolWarning;
        private Image imageRecommended;
        private Image imageDateBase;
        private Image imageBroken;
        /// <summary>
        /// Items in display order; index i sits at row i / columns and column i % columns.
        /// </summary>
        private List<ImageData> _imageList;
        protected bool showDate;
        private int _currentRow; // 一覧のどこを表示をするかの基準となる変数
        private int _columns; // 表示列数
        private int _rows; // 表示行数
        private int targetIndex; // 現在のマウスポインタが指すアイテム
        private int pushedIndex; // クリックリストを押さえたもの
        private int _selectedIndex; // 今、画面に選択されているアイテム
        private Rectangle validClickRect; // クリック判定の位置
        /// <summary>
        /// Frames kept loaded before the first visible index, set by SetThumbnailLoadRange.
        /// </summary>
        private int thumbnailLoadRangeUp; // 可視サムネイルに対し、読み込みに使用する実体サムネイル領域(枠数)
        /// <summary>
        /// Frames kept loaded from the first visible index on, the visible row included.
        /// </summary>
        private int thumbnailLoadRangeDown;
        private System.ComponentModel.IContainer components;
        private YearAlbum.Controller.ThreadLoadThumbnailController _thLtc; // 画像をロードするためのスレッド
        private volatile bool _isUpdating = false;
        private volatile bool _isDragging = false;
        /// <summary>
        /// Image captured when a drag is armed; cleared by TerminateDrag.
        /// </summary>
        private ImageData _dragImageData = null;
        private System.Windows.Forms.ToolTip _toolTip4More;
        private ServiceApp.Common.CustomUserControl.BlinkButton _applyLayout_sBtn;
        private ServiceApp.Common.CustomUserControl.SoundButton buttonLineUp;
        private ServiceApp.Common.CustomUserControl.SoundButton buttonLineDown;
        protected ServiceApp.Common.CustomUserControl.SoundButton buttonMore;
        protected YearAlbum.View.HighlightCandidateThumbnail highlightThumb;
    }

}
