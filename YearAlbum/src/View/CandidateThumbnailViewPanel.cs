/*
 * Wraps a CandidateThumbnailView in a scrollable panel and keeps one HighlightCandidateThumbnail
 * overlay on top of the selected thumbnail. A tap on a thumbnail arrives through the view's
 * ItemTouch event and is first offered to ClickImage subscribers. Only when they accept does the
 * overlay move to that item. The overlay's own Rotate, Zoom and AddImage buttons are re-raised as
 * this panel's events, carrying the overlay's ImageData. The overlay and _currentImage hold the
 * selection, and scrolling or clearing the list hides the overlay so it is not left over the wrong
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    /// <summary>
    /// Every member reaches the view by casting the inherited matrixView back to
    /// CandidateThumbnailView, the instance handed to the base constructor.
    /// </summary>
    public class CandidateThumbnailViewPanel : MatrixViewPanel
    {
        /// <summary>
        /// ClickAddImageイベントを送出するデリゲート変数
        /// </summary>
        private event ImageEventHandler ClickAddImageInner;
        /// <summary>
        /// ClickRotationイベントを送出するデリゲート変数
        /// </summary>
        private event ImageEventHandler ClickRotationInner;
        /// <summary>
        /// ClickZoomイベントを送出するデリゲート変数
        /// </summary>
        private event ImageEventHandler ClickZoomInner;
        /// <summary>
        /// ClickImageイベントを送出するデリゲート変数
        /// </summary>
        private event ClickImageEventHandler ClickImageInner;

        /// <summary>
        /// Set by an accepted tap or through CurrentImage; SetSelectedItemByImg moves the overlay
        /// without changing this field.
        /// </summary>
        private ImageData _currentImage = null;

        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// CandidateThumbnailViewPanel new
        /// </summary>
        public CandidateThumbnailViewPanel()
            : base(new CandidateThumbnailView())
        {
            InitializeComponent();
            // Image.FromFile reads the background from the path held in settings and throws if the
            // file is missing or not a valid image, so construction fails in that case.
            this.BackgroundImage = Image.FromFile(CandidateThumbnailSetting.Default.bg_ThumbnailView);

            // Together these three styles make the control paint only in WM_PAINT into an
            // off-screen buffer, which avoids flicker when the overlay moves over the thumbnails.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Panelロード時に行う処理
        /// ThumbnailViewのPropの設定
        /// matrixViewのイベントハンドラ設定
        /// </summary>
        private void CandidateThumbnailViewPanel_Load(object sender, EventArgs e)
        {
            // ハイライト用のサムネイルを最前面に表示
            highlightThumb.BringToFront();

            // ThumbnailViewのPropの設定
            this.matrixView.SuspendLayout();
            // Layout is suspended around the anchor, location and size changes so the view is not
            // laid out again after each one.
            this.matrixView.Anchor = CandidateThumbnailSetting.Default.ThumbnailView_Anchor;

            // matrixViewのイベントハンドラ設定
            this.matrixView.ItemTouch += new MatrixViewPanel.ClickItemEventHandler(CandidateThumbnailViewPanel_ItemTouch);
            this.matrixView.Location = CandidateThumbnailSetting.Default.ThumbnailView_Location;
            this.matrixView.Size = CandidateThumbnailSetting.Default.ThumbnailView_Size;
            // Passing false resumes layout logic without forcing the pending layout to run at this
            // moment.
            this.matrixView.ResumeLayout(false);
        }

        /// <summary>
        /// スクロールバースクロール時
        /// ハイライトを非表示にし、必要に応じてサムネイルの読込タスクを追加する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void scorllBar_Scroll(object sender, ScrollEventArgs e)
        {
            // The overlay sits at the pixel position of a cell, so once the content scrolls it
            // would cover the wrong thumbnail; it stays hidden until the next selection shows it
            // again.
            highlightThumb.Visible = false;
            // The base scroll handling runs first, so the load check below works with the updated
            // position.
            base.scorllBar_Scroll(sender, e);
            (this.matrixView as CandidateThumbnailView).AddThumbnailLoadTaskAsNecessary();
        }

        /// <summary>
        /// Rotateボタンクリック時
        /// </summary>
        private void highlightThumb_ClickRotation(object sender, EventArgs e)
        {
            // Each overlay button is forwarded only when something has subscribed through the
            // matching public event; otherwise the click has no effect.
            if (ClickRotationInner != null)
            {
                // sender is the overlay that raised the click, so the image passed on is the one
                // currently highlighted.
                ClickRotationInner((sender as HighlightCandidateThumbnail).ImageData);
            }
        }

        /// <summary>
        /// Zoomボタンクリック時
        /// </summary>
        private void highlightThumb_ClickZoom(object sender, EventArgs e)
        {
            if (ClickZoomInner != null)
            {
                ClickZoomInner((sender as HighlightCandidateThumbnail).ImageData);
            }
        }

        /// <summary>
        /// AddImageボタンクリック時
        /// </summary>
        private void highlightThumb_ClickAddImage(object sender, EventArgs e)
        {
            if (ClickAddImageInner != null)
            {
                ClickAddImageInner((sender as HighlightCandidateThumbnail).ImageData);
            }
        }

        /// <summary>
        /// サムネイルViewクリック時
        /// </summary>
        /// <param name="index">クリックインデックス</param>
        private void CandidateThumbnailViewPanel_ItemTouch(int index)
        {
            // The image is fetched before asking subscribers so the ClickImage handler can inspect
            // the tapped image and decide whether it may be selected.
            ImageData imageData = (matrixView as CandidateThumbnailView).GetThumbnailImage(index);
            if (ClickImageInner != null)
            {
                // With several subscribers only the last handler's return value is kept, as for
                // any multicast delegate with a return type; false leaves the overlay and
                // CurrentImage unchanged.
                bool result = ClickImageInner(imageData);
                if (!result)
                {
                    return;
                }
            }
            // Reached when a subscriber accepted the image or when there is no subscriber at all,
            // so without a ClickImage handler every tap selects.
            _currentImage = imageData;
            SetSelectedItemByIndex(index);
        }

        /// <summary>
        /// プロパティに日付追加フラグ
        /// True：日付表示、False：日付非表示
        /// </summary>
        public bool IsShowDate
        {
            // Pure pass-through: the panel keeps no copy of the flag, so the view's value is the
            // only one.
            get { return (this.matrixView as CandidateThumbnailView).IsShowDate; }
            set { (this.matrixView as CandidateThumbnailView).IsShowDate = value; }
        }

        /// <summary>
        /// 選択中の画像情報
        /// </summary>
        public ImageData CurrentImage
        {
            get
            {
                return _currentImage;
            }
            set
            {
                _currentImage = value;
            }
        }

        /// <summary>
        /// matrixView にサムネイル画像を表示する
        /// </summary>
        /// <param name="imageDataList">画像情報</param>
        public void AddRange(List<ImageData> imageDataList)
        {
            (this.matrixView as CandidateThumbnailView).AddRange(imageDataList);
            // The scroll bar is updated after each change to the item list, here and in RemoveAll.
            this.updateScrollBar();
        }

        /// <summary>
        /// matrixView にサムネイル画像をクリアする
        /// </summary>
        public void RemoveAll()
        {
            // 背景のハイライト状態を解除
            ReleaseSelectedItemByImg(highlightThumb.ImageData);
            (this.matrixView as CandidateThumbnailView).RemoveAll();
            // The highlight was released before the view was cleared, while the highlighted image
            // was still in the list that GetThumbnailIndex searches.
            this.updateScrollBar();
        }

        /// <summary>
        /// 選択状態を設定
        /// </summary>
        /// <param name="imgData">画像情報</param>
        public void SetSelectedItemByImg(ImageData imgData)
        {
            // An index of -1 means the image is not in the view, and then neither the scroll bar
            // nor the overlay changes.
            int index = (matrixView as CandidateThumbnailView).GetThumbnailIndex(imgData);
            if (index != -1)
            {
                int shiftVal = (matrixView as CandidateThumbnailView).CalScrollBarValue(index, scrollBar.SmallChange);
                // The offset is added to Value as is; for example Value 5 with an offset of -2
                // becomes 3, while an offset of 0 skips both the scroll and the extra thumbnail
                // loading.
                if (shiftVal != 0)
                {
                    scrollBar.Value += shiftVal;
                    scrollBar.Refresh();
                    (matrixView as CandidateThumbnailView).AddThumbnailLoadTaskAsNecessary();
                }
                SetSelectedItemByIndex(index);
            }
        }

        /// <summary>
        /// 選択解除
        /// </summary>
        /// <param name="imgData"></param>
        public void ReleaseSelectedItemByImg(ImageData imgData)
        {
            int index = (matrixView as CandidateThumbnailView).GetThumbnailIndex(imgData);
            if (index != -1)
            {
                ReleaseSelectedItemByIndex(index);
            }
        }

        /// <summary>
        /// 描画処理を停止する
        /// </summary>
        public void BeginUpdate()
        {
            (this.matrixView as CandidateThumbnailView).BeginUpdate();
        }

        /// <summary>
        /// 停止している描画処理を再開する
        /// </summary>
        public void EndUpdate()
        {
            (this.matrixView as CandidateThumbnailView).EndUpdate();
        }

        /// <summary>
        /// 選択状態を設定
        /// </summary>
        /// <param name="index">index値</param>
        private void SetSelectedItemByIndex(int index)
        {
            // 選択表示位置を取得
            Point point = (this.matrixView as CandidateThumbnailView).GetThumbnailLocation(index);

            // 再描画禁止
            this.BeginControlUpdate();

            // 選択をセット
            highlightThumb.Visible = true;
            // The overlay is a child of matrixView, so the location returned by the view is used
            // directly in matrixView coordinates.
            highlightThumb.Location = point;

            // 選択中の画像をセット
            highlightThumb.ImageData = (matrixView as CandidateThumbnailView).GetThumbnailImage(index);

            // 再描画禁止解除
            this.EndControlUpdate();
        }

        /// <summary>
        /// 選択解除
        /// </summary>
        /// <param name="index"></param>
        private void ReleaseSelectedItemByIndex(int index)
        {
            // 選択表示位置を取得
            Point point = (this.matrixView as CandidateThumbnailView).GetThumbnailLocation(index);

            // 再描画禁止
            this.BeginControlUpdate();

            // 選択を解除
            highlightThumb.Visible = false;
            // The overlay is hidden but still moved and given the released item's image, so it
            // keeps referring to that cell while invisible.
            highlightThumb.Location = point;

            // 選択中の画像をセット
            highlightThumb.ImageData = (matrixView as CandidateThumbnailView).GetThumbnailImage(index);

            // 再描画禁止解除
            this.EndControlUpdate();
        }

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, meaning a call from Dispose
            // rather than from a finalizer; base.Dispose always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナでサポートされている方法を使用してコンストラクタを生成する
        /// </summary>
        private void InitializeComponent()
        {
            this.highlightThumb = new HighlightCandidateThumbnail();
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.Anchor = CandidateThumbnailSetting.Default.Scrollbar_Anchor;
            this.scrollBar.IsSimpleMode = false;
            this.scrollBar.LargeChange = 10;
            this.scrollBar.Location = CandidateThumbnailSetting.Default.Scrollbar_Location;
            this.scrollBar.Maximum = 100;
            this.scrollBar.Minimum = 0;
            this.scrollBar.MinimumSize = new Size(44, 286);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = CandidateThumbnailSetting.Default.Scrollbar_Size;
            this.scrollBar.SmallChange = 1;
            this.scrollBar.Scroll = new CustomScrollbar.ScrollDelegate(this.scorllBar_Scroll);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Value = 0;
            this.scrollBar.BackColor = Color.Transparent;
            
            // 
            // highlightThumb
            // 
            this.highlightThumb.Visible = false;
            this.highlightThumb.ClickAddImage += new EventHandler(this.highlightThumb_ClickAddImage);
            this.highlightThumb.ClickZoom += new EventHandler(this.highlightThumb_ClickZoom);
            this.highlightThumb.ClickRotation += new EventHandler(this.highlightThumb_ClickRotation);

            // 
            // CandidateThumbnailViewPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.BackgroundImageLayout = ImageLayout.Stretch; 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.matrixView.Controls.Add(this.highlightThumb);
            this.Load += new EventHandler(this.CandidateThumbnailViewPanel_Load);
            this.Margin = new Padding(0);
            this.Name = "CandidateThumbnailViewPanel";
            this.Size = CandidateThumbnailSetting.Default.Panel_Size;
            this.Location = CandidateThumbnailSetting.Default.Panel_Location;
            this.Anchor = CandidateThumbnailSetting.Default.Panel_Anchor;
            this.BackColor = Color.Transparent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ClickAddImageイベントを定義
        /// </summary>
        public event ImageEventHandler ClickAddImage
        {
            // Each public event adds and removes handlers on its private backing event under
            // lock(this), so concurrent subscriptions are serialized.
            add
            {
                lock (this)
                {
                    ClickAddImageInner += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ClickAddImageInner -= value;
                }
            }
        }

        /// <summary>
        /// ClickRotationイベントを定義
        /// </summary>
        public event ImageEventHandler ClickRotation
        {
            add
            {
                lock (this)
                {
                    ClickRotationInner += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ClickRotationInner -= value;
                }
            }
        }

        /// <summary>
        /// ClickZoomイベントを定義
        /// </summary>
        public event ImageEventHandler ClickZoom
        {
            add
            {
                lock (this)
                {
                    ClickZoomInner += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ClickZoomInner -= value;
                }
            }
        }

        /// <summary>
        /// ClickImageイベントを定義
        /// </summary>
        public event ClickImageEventHandler ClickImage
        {
            add
            {
                lock (this)
                {
                    ClickImageInner += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ClickImageInner -= value;
                }
            }
        }

        /// <summary>
        /// 選択中のハイライトサムネイル
        /// </summary>
        private HighlightCandidateThumbnail highlightThumb;
    }
}
