/*
 * A thumbnail selector for full-screen display that shows one large box sized to the control minus
 * OffsetSize. Each box gets a full-screen image read at fit size, or a single lazily created
 * "unable" bitmap shared by items that have no image. StartIndex is copied into CurrentStartIndex
 * just before the base load runs. Sorting is switched off, and in single-select mode the load,
 * copy and analyze threads are not started. Paging goes through the scroll bar, and the current
 * image is read from the most recently created box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using AlroBex.Utility;
using ServiceApp.Common.CustomUserControl;

namespace YearAlbum.View
{
    /// <summary>
    /// 全画面表示で使用するサムネイルセレクター
    /// </summary>
    public class ThumbnailSelector4FullScreen : ThumbnailSelector4ThumbnailSelect
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read only in InitialThumbnailSelectorOnLoad, so a value set after loading has no effect
        /// in this class.
        /// </summary>
        private int _startIndex = 0;
        private bool _singleSelectMode = false;
        /// <summary>
        /// Overwritten by each call to CreateThumbnailBoxInstanceLarge. GetCurrentImageData reads
        /// the image source from it.
        /// </summary>
        private ThumbnailBoxFullScreen _tb = null;
        /// <summary>
        /// Shared by every no-image box. It is disposed only in Dispose, which is why
        /// InitialThumbnailBoxProperty never disposes this bitmap.
        /// </summary>
        private Bitmap _unableImage = null;
        /// <summary>
        /// Copied to each box when the box is created. Changing BtnRotateVisible later affects only
        /// boxes created after the change.
        /// </summary>
        private bool _btnRotateVisible = true;

        /// <summary>
        /// 初期化時の実行するoffsetサイズ
        /// </summary>
        private Size _offsetSize = new Size(0, 0);



        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ThumbnailSelector4FullScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ThumbnailSelector4FullScreen";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailSelector4FullScreen()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();

            this.panel1.Width = 0;
            this.panel1.Visible = true;

            // The panel takes the control's size at construction. Later resizes are handled by
            // re-creating the page in ThumbnailSelector_SizeChanged.
            this.panelBase.Size = this.Size;

            // This makes the parent's InitialThumbnailSelectorOnLoad skip its Sort call, so items
            // keep the DataList order.
            base._isNeedSort = false;
        }


        #region public プロパティ
        /// <summary>
        /// 起動インデックス
        /// </summary>
        public int StartIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }

        /// <summary>
        /// 単一選択モード
        /// </summary>
        public bool SingleSelectMode
        {
            // Write-only; the value is read through IsSingleSelectMode.
            set { _singleSelectMode = value; }
        }

        /// <summary>
        /// 単一選択モードかどうか
        /// </summary>
        protected override bool IsSingleSelectMode
        {
            get
            {
                return this._singleSelectMode;
            }
        }

        /// <summary>
        /// 回転ボタンを表示するかどうかを取得、設定します。
        /// </summary>
        public  bool BtnRotateVisible { set { _btnRotateVisible = value; } }

        /// <summary>
        /// 初期化時のoffsetサイズを取得、設定します。
        /// </summary>
        public Size OffsetSize
        {
            get { return this._offsetSize; }
            set { this._offsetSize = value; }
        }
        #endregion


        #region オーバーライドメソッド

        /// <summary>
        /// 大サムネイルBoxの作成
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>サムネイルボックス</returns>
        protected override ThumbnailBox CreateThumbnailBoxInstanceLarge(int index)
        {
            // The parent's version is not called, so the pre-select handler is attached here
            // directly.
            this._tb = new ThumbnailBoxFullScreen();
            this.AddPbBeforeThumbnailSelectHandler(_tb);

            _tb.ImageDataList = this.DataList;
            // For example, a control of 1024x768 with an OffsetSize of 0x40 gives a thumbnail and
            // box size of 1024x728.
            this.ThumbnailSize = new System.Drawing.Size(this.Width - OffsetSize.Width, this.Height - OffsetSize.Height);
            _tb.Size = new Size(ThumbnailSize.Width, ThumbnailSize.Height);
            _tb.ThumbnailLargeSize = new Size(_tb.Width, _tb.Height);
            _tb.CanShowRotateBtn = this._btnRotateVisible;
            return _tb;
        }

        /// <summary>
        /// サイズ変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">バラメータ</param>
        public override void ThumbnailSelector_SizeChanged(object sender, EventArgs e)
        {
            // The layout is rebuilt only when there is data. The base handler runs after it in
            // every case, even with an empty or null list.
            if (this.DataList != null && this.DataList.Count > 0)
            {
                this.CalculateThumbnailLayout(this.DataList.Count);
                this.ReCreatePage();
            }

            base.ThumbnailSelector_SizeChanged(sender, e);

        }
        protected override void InitialThumbnailSelectorOnLoad()
        {
            // This must be assigned before the base load runs so that loading begins at the
            // requested index.
            this.CurrentStartIndex = this._startIndex;

            base.InitialThumbnailSelectorOnLoad();
        }

        /// <summary>
        /// クリーンアップのためについて使われているリソースの解決
        /// </summary>
        /// <param name="disposing">マネージされているリソースならtrue、マネージされていないリソースなら false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The shared "unable" bitmap is released once here, and the field is cleared so it
            // cannot be disposed twice.
            if (disposing && (this._unableImage != null))
            {
                this._unableImage.Dispose();
                this._unableImage = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// サムネイルBoxのプロパティを初期化する
        /// </summary>
        /// <param name="tb">サムネイルBox</param>
        /// <param name="index">サムネイルBoxのインデックスコード</param>
        protected override void InitialThumbnailBoxProperty(ThumbnailBox tb, int index)
        {
            base.InitialThumbnailBoxProperty(tb, index);

            // The box background is built from the RGB values in Popup0802Setting.
            int r = Popup0802Setting.Default.backColorR;
	        int g = Popup0802Setting.Default.backColorG;
	        int b = Popup0802Setting.Default.backColorB;
          
            tb.BackColor  =System.Drawing.Color.FromArgb(r, g, b); 

            // Expects tb to be a ThumbnailBoxFullScreen. The previous image is disposed unless it
            // is the shared "unable" bitmap, which other boxes may still be showing.
            if ((tb as ThumbnailBoxFullScreen).FullScreenImage != null
                && (tb as ThumbnailBoxFullScreen).FullScreenImage != _unableImage)
            {
                (tb as ThumbnailBoxFullScreen).FullScreenImage.Dispose();
                (tb as ThumbnailBoxFullScreen).FullScreenImage = null;
            }
            // An item with no image gets the shared bitmap, which is created on first use, and the
            // method returns without reading a file.
            if (tb.ImageSource.NoImage)
            {
                if (this._unableImage == null)
                {
                    this._unableImage = new Bitmap(ThumbnailBox.UNABLE_IMAGE_L);
                }
                (tb as ThumbnailBoxFullScreen).FullScreenImage = this._unableImage;
                return;
            }

            Bitmap imageData = null;
            // For a broken image the read is skipped entirely, which leaves FullScreenImage null.
            if (!tb.ImageSource.BrokenImage)
            {
                // フィットするサイズを計算する
                Size sizeFit = (((Control)tb).Size);
                double dScale = 0;
                // The box size and the image's metadata width and height go into CalcFitSize. For
                // example, a 1000x700 box with a 4000x3000 image would fit to 933x700 if the
                // aspect ratio is kept.
                sizeFit = ImageUtility.CalcFitSize(sizeFit, new Size(tb.ImageSource.MetaData.Width, tb.ImageSource.MetaData.Height), true, ref dScale);
                ControllerContainer.Instance().ImageController.ReadMiddleImage(ref imageData, tb.ImageSource.CurFilePath, sizeFit);
                // A failed read marks the source as broken, so later calls skip the read, and
                // FullScreenImage stays null.
                if (imageData == null)
                {
                    tb.ImageSource.BrokenImage = true;
                    return;
                }
                (tb as ThumbnailBoxFullScreen).FullScreenImage = imageData;
            }
        }
        #endregion


        #region サムネイルのスクロールバーを上下する

        /// <summary>
        /// 次ページを表示する
        /// </summary>
        public void GoToNextPage()
        {
            // Paging moves the scroll bar, and the base selector reacts to the scroll.
            this.scrollBar.DownScrollWithThumbTrack();
        }

        /// <summary>
        /// 前ページを表示する
        /// </summary>
        public void GoToPreviousPage()
        {
            this.scrollBar.UpScrollWithThumbTrack();
        }

        protected override bool NeedScrollPanelByCreateNextPage
        {
            get
            {
                // Always false for this selector; paging is driven by the scroll bar calls above.
                return false;
            }
        }
        #endregion

        public ImageData GetCurrentImageData()
        {
            // Returns null until the first large box has been created.
            if (this._tb != null)
            {
                return this._tb.ImageSource;
            }
            return null;
        } 


        #region thread method

        /// <summary>
        /// 单选模式下不需要执行此线程
        /// </summary>
        public override void StartLoadThumbnailThread()
        {
            // In single-select mode this thread and the copy and analyze threads below are all
            // skipped. That includes the calls made from the parent's
            // InitialThumbnailSelectorOnLoad.
            if (!IsSingleSelectMode)
            {
                base.StartLoadThumbnailThread();
            }
        }

        /// <summary>
        /// 单选模式下不需要执行此线程
        /// </summary>
        protected override void StartCopyImageThread()
        {
            if (!IsSingleSelectMode)
            {
                base.StartCopyImageThread();
            }
        }

        /// <summary>
        /// 单选模式下不需要执行此线程
        /// </summary>
        protected override void StartAnalyzeImageThread()
        {
            if (!IsSingleSelectMode)
            {
                base.StartAnalyzeImageThread();
            }
        }
        #endregion


        #region 获取当前数据关联的ThumbailBaseType类别
        /// <summary>
        /// 获取当前数据关联的ThumbailBaseType类别
        /// </summary>
        /// <param name="currentImageData">素材数据</param>
        /// <param name="isFirstItemInPage">是否首个素材</param>
        /// <param name="currentImageIndex">页内位置</param>
        /// <returns>ThumbailBaseType类别</returns>
        protected override ThumbailBaseType GetCurrentImageType(ImageData currentImageData, bool isFirstItemInPage, int currentImageIndex)
        {
            // Every item is treated as Middle, whatever its position on the page.
            return ThumbailBaseType.Middle;
        }

        /// <summary>
        /// 素材数据名称
        /// </summary>
        /// <param name="currentImageData">素材数据</param>
        /// <param name="isFirstItemInPage">是否首个素材</param>
        /// <returns>素材数据名称</returns>
        protected override string GetCurrentImageTitle(ImageData currentImageData, bool isFirstItemInPage)
        {
            // No title is shown for any item.
            return string.Empty;
        }
        #endregion
    }
}
