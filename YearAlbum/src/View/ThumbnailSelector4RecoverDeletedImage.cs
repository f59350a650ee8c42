/*
 * Shows deleted images as a grid of ThumbnailBoxRecoverDeleted boxes for recovery. Each small box
 * gets a pre-select handler when it is created, and the handler is removed before the box is
 * deleted. The left, middle or right base type of each box comes only from its column. Titles and
 * file names are left blank. The rest of the page is padded with boxes that cannot be selected and
 * that use the same grid arithmetic. On load, the layout is computed from the image count, and
 * then image loading and analysis start before the base load runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common.Data;
using ServiceApp.Common;

namespace YearAlbum.View
{
    public partial class ThumbnailSelector4RecoverDeletedImage : ThumbnailSelector
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailSelector4RecoverDeletedImage()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// サムネイルボックスを削除するメソッド。 [イベント削除用]
        /// </summary>
        /// <param name="currentPanel">サムネイルが配置されているパネル</param>
        /// <param name="currentIndex">削除対象のサムネイルボックスが格納されているパネル配下のインデックス</param>
        protected override void RemoveEachThumbnailBoxInCurrentPanel(Panel currentPanel , int currentIndex)
        {
            // The handler is detached before the base class removes the box, mirroring the
            // attachment in CreateThumbnailBoxInstanceSmall, so removed boxes keep no
            // subscription.
            RemovePbBeforeThumbnailSelectHandler((currentPanel.Controls[currentIndex] as ThumbnailBox));
            base.RemoveEachThumbnailBoxInCurrentPanel(currentPanel, currentIndex);
        }

        /// <summary>
        /// サムネイルボックスを作成するメソッド(小サイズ)
        /// </summary>
        /// <param name="index">サムネイルボックス作成後に格納する位置</param>
        /// <returns>作成したサムネイルのインスタンス</returns>
        protected override ThumbnailBox CreateThumbnailBoxInstanceSmall(int index)
        {
            ThumbnailBox tempThumbnail = new ThumbnailBoxRecoverDeleted();
            AddPbBeforeThumbnailSelectHandler(tempThumbnail);
            return tempThumbnail;
        }

        /// <summary>
        /// 現在表示する画像が配置されている位置を判定するメソッド
        /// </summary>
        /// <param name="currentImageData">現在表示する画像情報</param>
        /// <param name="isFirstItemInPage">ページ先頭画像かどうか</param>
        /// <param name="currentImageIndex">現在表示する画像の配置Index</param>
        /// <returns>現在表示する画像が配置されている位置情報</returns>
        protected override ThumbailBaseType GetCurrentImageType(ImageData currentImageData , bool isFirstItemInPage , int currentImageIndex)
        {
            // The type depends only on the column, whatever the image or page position; with 4
            // columns, index 0 gives Left, 3 gives Right and 5 gives Middle, and with 1 column
            // every index gives Left.
            if ((currentImageIndex % this._columnPerPage) == 0)
            {
                return ThumbailBaseType.Left;
            }
            else if (((currentImageIndex + 1) % this._columnPerPage) == 0)
            {
                return ThumbailBaseType.Right;
            }
            else
            {
                return ThumbailBaseType.Middle;
            }
        }

        /// <summary>
        /// 現在表示する画像に対応する画像タイトルを取得するメソッド
        /// </summary>
        /// <param name="currentImageData">現在表示する画像情報</param>
        /// <param name="isFirstItemInPage">ページ先頭画像かどうか</param>
        /// <returns>現在表示する画像に対応する画像タイトル</returns>
        protected override string GetCurrentImageTitle(ImageData currentImageData, bool isFirstItemInPage)
        {
            // Thumbnails in this view carry no title.
            return string.Empty;
        }

        /// <summary>
        /// ファイル名を取得するメソッド
        /// </summary>
        /// <param name="index">対象のサムネイルボックスに設定されている画像情報のインデックス</param>
        /// <returns>対象のサムネイルボックスに設定されている画像情報のファイル名</returns>
        protected override string GetCurrentFileName(int index)
        {
            return string.Empty;
        }

        /// <summary>
        /// 空白のサムネイルを表示するメソッド
        /// </summary>
        /// <param name="thumbBoxCountInCurrentPage">現ページに表示中のサムネイルボックス数</param>
        /// <param name="thumbnailBoxList">サムネイルボックスリスト</param>
        protected override void ShowNoImgThumbBoxBackGround(int thumbBoxCountInCurrentPage , List<ThumbnailBox> thumbnailBoxList)
        {
            int noImgThumbBoxCount = 0;
            int index = thumbBoxCountInCurrentPage;

            // An empty image list pads a full page; for example, 4 columns and 3 rows give 12
            // filler boxes.
            if (this._imageList.Count == 0)
            {
                noImgThumbBoxCount = this._columnPerPage * this._rowPerPage;
            }
            else
            {
                // With 4×3 and 10 boxes shown, 2 fillers are added; if more boxes are shown than
                // fit, the count is negative and no filler is made.
                noImgThumbBoxCount = this._columnPerPage * this._rowPerPage - thumbBoxCountInCurrentPage;
            }

            if (noImgThumbBoxCount > 0)
            {
                for (int i = 0; i < noImgThumbBoxCount; i++)
                {
                    ThumbnailBoxRecoverDeleted noImgThumbnailBox = new ThumbnailBoxRecoverDeleted();
                    // The first filler is LeftNoImg only when the filler count equals exactly one
                    // row's width; the last filler is RightNoImg and all others are MiddleNoImg.
                    if ((noImgThumbBoxCount == this._columnPerPage) && (i == 0))
                    {
                        noImgThumbnailBox.ThumbBaseType = ThumbailBaseType.LeftNoImg;
                    }
                    else if (i == (noImgThumbBoxCount - 1))
                    {
                        noImgThumbnailBox.ThumbBaseType = ThumbailBaseType.RightNoImg;
                    }
                    else
                    {
                        noImgThumbnailBox.ThumbBaseType = ThumbailBaseType.MiddleNoImg;
                    }

                    // Fillers continue the grid from the first free slot: x = column × (width +
                    // horizontal gap), y = row × (height + vertical gap); with 4 columns, index 10
                    // lands at column 2, row 2.
                    noImgThumbnailBox.Location = new Point(
                        ((index % this._columnPerPage) * this._thumbnailBoxSize.Width) + ((index % this._columnPerPage) * ImgHorizontallyBlank),
                        ((index / this._columnPerPage) * this._thumbnailBoxSize.Height) + ((index / this._columnPerPage) * ImgVerticallyBlank));

                    noImgThumbnailBox.Size = new Size(this._thumbnailBoxSize.Width, this._thumbnailBoxSize.Height);
                    // Fillers are padding only and cannot be selected.
                    noImgThumbnailBox.IsDisableSelect = true;

                    thumbnailBoxList.Add(noImgThumbnailBox);
                    index++;
                }
            }
        }

        /// <summary>
        /// コントロールのLoadを実施するメソッド
        /// </summary>
        protected override void InitialThumbnailSelectorOnLoad()
        {
            //サムネイル選択部のレイアウト情報を事前に算出
            this.CalculateThumbnailLayout(this._imageList.Count);

            //LoadImageイベント
            this.LoadImageEventHandler();

            //画像ファイル全体の解析を開始する
            this.StartAnalyzeImageThread();

            //表示パネルはPageNavigatorの後ろに回す
            this.panel1.BringToFront();

            // The base load runs last, after the layout is computed, image loading and analysis
            // are started and the panel is brought forward.
            base.InitialThumbnailSelectorOnLoad();
        }
    }
}
