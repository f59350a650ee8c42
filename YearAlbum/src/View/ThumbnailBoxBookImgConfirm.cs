/*
 * Shows a thumbnail box for confirming book images that hides the enlarge and rotate buttons,
 * always uses the simple background part, and paints the thumbnail itself. picBoxBackGround_Paint
 * copies the current thumbnail while holding the wait handle for that size on _imageSource. It
 * then applies any overall rotation to the copy and fits and centres it in the small or large
 * display rectangle. The small rectangle sits 7 pixels from the left and is centred vertically on
 * the background height from the settings.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using AlroBex.Utility;


namespace YearAlbum.View
{
    /// <summary>
    /// The base ThumbnailBox supplies _imageSource, _thumbnailSize, the large display rectangle and
    /// the background picture box used here.
    /// </summary>
    public class ThumbnailBoxBookImgConfirm : ThumbnailBox
    {
        private System.ComponentModel.IContainer components;

        #region 不要な機能を削除するため、プロパティを再定義

        /// <summary>
        /// サムネイル小表示時のサムネイルの表示エリア取得
        /// </summary>
        protected override Rectangle RectDrawThumbnal { get { return _rectThumbSmall; } }

        /// <summary>
        /// 拡大ボタン表示フラグ
        /// </summary>
        public override bool IsHideEnlargeBtn { get { return true; } }

        /// <summary>
        /// 回転ボタン表示フラグ
        /// </summary>
        public override bool IsHideRotateBtn { get { return true; } }

        #endregion

        /// <summary>
        /// サムネイル小表示時のサムネイルの表示エリア
        /// </summary>
        private Rectangle _rectThumbSmall = new Rectangle(
            7,
            (ThumbnailBoxBookImgConfirmSetting.Default.bg_thumbBoxSize.Height - _sizeThumbSmall.Height) / 2,
            _sizeThumbSmall.Width,
            _sizeThumbSmall.Height);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailBoxBookImgConfirm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// サムネイルボックスの背景設定
        /// </summary>
        protected override void SetThumbnailBackGroupImageByThumbnailType()
        {

            // 常にシンプル画面
            this.picBoxBackGround.BackgroundImage = (Image)ThumbnailBoxParts
                [(int)ThumbnailBoxBookImgConfirmPartsEnum.ThumbnailBoxParts];
        }
        

        /// <summary>
        /// Paints nothing until _imageSource is set. tmpWork is the private copy that gets drawn,
        /// and the outer finally disposes it on every path, including early return and exceptions.
        /// </summary>
        public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
        {
            Bitmap tmpWork = null;
            try
            {
                //  適切なイメージが設定されていない場合は、何もしない
                if (_imageSource == null)
                {
                    return;
                }
                Graphics g = e.Graphics;

                // Waits only on the handle for the current size, so the small and large thumbnails
                // are guarded separately.
                if (GetThumbnail() != null)
                {
                    try
                    {
                        if (_thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            // WaitOne blocks until the handle is signalled, which gives this paint
                            // exclusive access while the thumbnail is copied into tmpWork. The
                            // finally block below signals the handle again.
                            _imageSource.ThumbnailSmallImageAutoReset.WaitOne();
                        }
                        else
                        {
                            _imageSource.ThumbnailLargeImageAutoReset.WaitOne();
                        }

                        // スレッドでサムネイル作成する場合に備え、
                        // ここを通る場合は作成中の可能性がある。
                        tmpWork = new Bitmap(GetThumbnail());

                    }
                    catch
                    {
                        // 別スレッド処理のとき、Dispose待ちの状態で、 this.thumbnailをアクセスするとExceptionがスローされる可能性がある。
                        // thumbnailへのアクセスは、サムネイル作成時にロックを取得するため、
                        // tmpWorkを作成している間は、別処理は進まない。
                        // tmpWorkへのコピー中や、完了後に、サムネイルデータの再読み込み処理が行われても、進捗状況と、後に処理されるのはロックを取得している処理から、
                        // thumbnailのclone後に　ロックを解放した処理を行っても、Exceptionはスローされない。
                        // このため、別スレッド処理のときにDisposeされたことはcatchされない。
                        throw;
                    }
                    finally
                    {
                        // Signals the same handle that was waited on even when the copy throws;
                        // without this, the next waiter for this thumbnail would block.
                        if (_thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            _imageSource.ThumbnailSmallImageAutoReset.Set();
                        }
                        else
                        {
                            _imageSource.ThumbnailLargeImageAutoReset.Set();
                        }
                    }

                    // 回転指定を確認
                    if (_imageSource.AllRotation > 0.0)
                    {
                        // The rotation goes to a second copy, which then replaces tmpWork. The
                        // unrotated copy is disposed at once, so only one bitmap is left for the
                        // outer finally.
                        Bitmap tmpWorkClone = new Bitmap(tmpWork);
                        ControllerContainer.Instance().ImageController.Rotate(tmpWorkClone, _imageSource.AllRotation);
                        Bitmap tmpWorkOld = tmpWork;
                        tmpWork = tmpWorkClone;
                        tmpWorkOld.Dispose();
                    }

                    // サムネイルのBoundsを取得
                    Rectangle boundsDiagram = Rectangle.FromLTRB(0, 0, 0, 0);
                    // The fitted size is centred in the chosen rectangle using integer division.
                    // For example, a width of 80 in a 100-wide rectangle at X 7 starts at 17.
                    if (_thumbnailSize == ThumbnailSizeEnum.Small)
                    {
                        // 縮小表示の場合
                        #region 原寸の場合のBounds取得処理

                        // 未定義領域を初期化
                        double diagramScaleRate = 0.0;

                        // 縮小画像の表示倍率と、倍率を求める
                        Size smallDiagramSize = ImageUtility.CalcFitSize(
                            _sizeThumbSmall, tmpWork.Size, true, ref diagramScaleRate);

                        // 縮小表示時のBoundsを更新
                        boundsDiagram = new Rectangle(
                            _rectThumbSmall.X + (_rectThumbSmall.Width - smallDiagramSize.Width) / 2,
                            _rectThumbSmall.Y + (_rectThumbSmall.Height - smallDiagramSize.Height) / 2,
                            smallDiagramSize.Width, smallDiagramSize.Height);

                        #endregion
                    }
                    else
                    {
                        // 拡大表示の場合
                        #region 拡大の場合のBounds取得処理

                        // 未定義領域を初期化
                        double diagramScaleRate = 0.0;

                        // 縮小画像の表示倍率と、倍率を求める
                        Size smallDiagramSize = ImageUtility.CalcFitSize(
                            _sizeThumbLarge, tmpWork.Size, true, ref diagramScaleRate);

                        // 通常表示時のBoundsを更新
                        boundsDiagram = new Rectangle(
                            _rectThumbLarge.X + (_rectThumbLarge.Width - smallDiagramSize.Width) / 2,
                            _rectThumbLarge.Y + (_rectThumbLarge.Height - smallDiagramSize.Height) / 2,
                            smallDiagramSize.Width, smallDiagramSize.Height);

                        #endregion
                    }

                    // Scales the whole copy, measured in pixels, into the fitted bounds.
                    g.DrawImage(
                        tmpWork,
                        boundsDiagram,
                        0, 0, tmpWork.Width, tmpWork.Height,
                        GraphicsUnit.Pixel);
                }
            }
            finally
            {
                if (tmpWork != null)
                {
                    tmpWork.Dispose();
                    tmpWork = null;
                }
            }
        }

        #region コンポーネントデザイナ生成コード
        /// <summary>
        /// Disposes the components container when there is one, then the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the background picture box and the control itself to the simple box size from
        /// ThumbnailBoxRecoverDeletedSetting.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).BeginInit();
            this.picBoxBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxBackGround
            // 
            this.picBoxBackGround.Size = ThumbnailBoxRecoverDeletedSetting.Default.bg_thumbBoxSimpleSize;
            // 
            // ThumbnailBoxBookImgConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ThumbnailBoxBookImgConfirm";
            this.Size = ThumbnailBoxRecoverDeletedSetting.Default.bg_thumbBoxSimpleSize;
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).EndInit();
            this.picBoxBackGround.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }

}
