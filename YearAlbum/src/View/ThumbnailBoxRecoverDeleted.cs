/*
 * A thumbnail box for the screen that selects deleted items to recover. Its paint handler waits on
 * the image source's small or large thumbnail signal, copies the shared thumbnail bitmap and
 * releases the signal at once, rotates the copy if needed, and centres it at fit size inside the
 * thumbnail area. It then draws the four mark icons over it. Mark positions come from static
 * rectangles built from ThumbnailBoxRecoverDeletedSetting and exposed through the overridden
 * rectangle properties. The enlarge and rotate buttons are reported as hidden.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Data;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    /// <summary>
    /// 個別削除対象選択画面で使用するサムネイル
    /// </summary>
    public class ThumbnailBoxRecoverDeleted : ThumbnailBox
    {
        /// <summary>
        /// Taken from ControllerContainer in the constructor. It is used only to rotate the copied
        /// thumbnail while painting.
        /// </summary>
        ImageController imageController;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The area that small thumbnails are fitted and centred into. Large thumbnails use the
        /// base class's _rectThumbLarge instead.
        /// </summary>
        protected override Rectangle RectDrawThumbnal
        {
            get
            {
                return this._rectThumbSmall;
            }
        }
        /// <summary>
        /// Each mark rectangle property returns one of the static, settings-based rectangles below,
        /// so every instance places its marks at the same spots.
        /// </summary>
        protected override Rectangle RectDstSelectMark
        {
            get
            {
                return DES_RS_CH ;
            }
        }
        protected override Rectangle RectDstRecmmendedMark
        {
            get
            {
                return DES_RS_RE;
            }
        }
        protected override Rectangle RectDstSmallWarnMark
        {
            get
            {
                return DES_RS_LR; 
            }
        }
        protected override Rectangle RectDstHVWarnMark
        {
            get
            {
                return DES_RS_HV; 
            }
        }
        /// <summary>
        /// Always true, so this box asks its base class to hide the enlarge button whatever its
        /// state.
        /// </summary>
        public override bool IsHideEnlargeBtn
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Always true, so the rotate button is reported as hidden as well.
        /// </summary>
        public override bool IsHideRotateBtn
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The left edge is fixed at 12 and the area is centred vertically in the box. For example,
        /// a box height of 101 and a thumbnail height of 80 give Y = 21/2 = 10, because integer
        /// division drops the half pixel.
        /// </summary>
        private Rectangle _rectThumbSmall = new Rectangle(12, 
                ((int)ThumbnailBoxRecoverDeletedSetting.Default.bg_thumbBoxSimpleSize.Height-ThumbnailBox._sizeThumbSmall.Height)/2 ,
                ThumbnailBox._sizeThumbSmall.Width , ThumbnailBox._sizeThumbSmall.Height );
       
        /// <summary>
        /// 初期化時の各ボックスのサイズ
        /// </summary>
        private static Rectangle DES_RS_CH = 
            new Rectangle(ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallImgCheck_Location,ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallImgCheck_Size);
        /// <summary>
        /// These static rectangles are built once from the settings when the class is first used.
        /// They are shared by every instance, so a settings change after that point is not picked
        /// up.
        /// </summary>
        private static Rectangle DES_RS_RE = 
            new Rectangle(ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallRecomm_Location, ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallRecomm_Size);
        private static Rectangle DES_RS_LR =
            new Rectangle(ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallLowRes_Location, ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallLowRes_Size);
        private static Rectangle DES_RS_HV =
           new Rectangle(ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallHv_Location, ThumbnailBoxRecoverDeletedSetting.Default.bg_SmallHv_Size);
       /// <summary>
        /// コンストラクタ
       /// </summary>
        public ThumbnailBoxRecoverDeleted():base()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();

            // The mark indexes 6 to 9 follow directly after the indexes 0 to 5 that the background
            // switch below reads from ThumbnailBoxParts.
            imageController = ControllerContainer.Instance().ImageController;
           
            MARK_SELECT_INDEX=6;
            MARK_RECOMMENDED_INDEX = 7;
            MARK_SMALL_INDEX= 8;
            MARK_HV_INDEX = 9; 
        }
        /// <summary>
        /// 表示される背景画面をテーマによって表示
        /// </summary>
        protected override void SetThumbnailBackGroupImageByThumbnailType()
        {
            // Six base types map to ThumbnailBoxParts entries 0 to 5. The tab variants and any
            // other value leave the current background image unchanged.
            switch (this._thumbBaseType)
            {
                case ThumbailBaseType.Left:
                    this.picBoxBackGround.BackgroundImage = ThumbnailBoxParts[0];
                    break;
                case ThumbailBaseType.Middle:
                    this.picBoxBackGround.BackgroundImage = ThumbnailBoxParts[1];
                    break;
                case ThumbailBaseType.Right:
                    this.picBoxBackGround.BackgroundImage = ThumbnailBoxParts[2];
                    break;
                case ThumbailBaseType.LeftNoImg:
                    this.picBoxBackGround.BackgroundImage = ThumbnailBoxParts[3];
                    break;
                case ThumbailBaseType.MiddleNoImg:
                    this.picBoxBackGround.BackgroundImage = ThumbnailBoxParts[4];
                    break;
                case ThumbailBaseType.RightNoImg:
                    this.picBoxBackGround.BackgroundImage = ThumbnailBoxParts[5];
                    break;
                case ThumbailBaseType.MiddleWithTab:
                case ThumbailBaseType.RightWithTab:
                case ThumbailBaseType.SingleWithTab:
                default:
                    break;
            }
        }
        
        /// <summary>
        /// BackGroundに描く
        /// </summary>
        /// <param name="sender">BackGround</param>
        /// <param name="e">イベント引数</param>
        public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
        {
            // Declared outside the try so that the outer finally disposes whichever bitmap ends up
            // here, whether that is the copy or the rotated copy.
            Bitmap curFileImage = null;

            try
            {
                // Without an image source, nothing is drawn, not even the marks.
                if (this._imageSource == null)
                {
                    return;
                }

                Graphics drawGraphics = e.Graphics;
                
                if (this.GetThumbnail() != null)
                {
                    try
                    {
                        //==============
                        //サムネイルを取得
                        //==============

                        if (ThumbnailBox._thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            // The wait is on the signal matching the current static thumbnail
                            // size, so the shared thumbnail is not read while another thread holds
                            // it. A copy is taken so that the signal can be released before the
                            // slower rotate and draw steps.
                            this._imageSource.ThumbnailSmallImageAutoReset.WaitOne();
                        }
                        else
                        {
                            this._imageSource.ThumbnailLargeImageAutoReset.WaitOne();
                        }
                        curFileImage = new Bitmap(this.GetThumbnail());
                    }
                    catch
                    {
                        // The exception is passed on unchanged, but the finally below still
                        // releases the signal first.
                        throw;
                    }
                    finally
                    {
                        // This uses the same size test as the wait and runs whether or not the
                        // copy succeeded, so the next waiter is not left blocked.
                        if (ThumbnailBox._thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            this._imageSource.ThumbnailSmallImageAutoReset.Set();
                        }
                        else
                        {
                            this._imageSource.ThumbnailLargeImageAutoReset.Set();
                        }
                    }

                    //---------------- 回転角度 ------------------
                    if (this._imageSource.AllRotation > 0)
                    {
                        // Only a positive AllRotation triggers rotation. A second copy is rotated
                        // and the first copy is disposed, and the rotated copy takes its place so
                        // the outer finally disposes it.
                        Bitmap tImage = new Bitmap(curFileImage);
                        // Any return value of Rotate is not used; only tImage is drawn afterwards.
                        imageController.Rotate(tImage, this._imageSource.AllRotation);
                        Bitmap fimg = curFileImage;
                        curFileImage = tImage;
                        if (fimg != null)
                        {
                            fimg.Dispose();
                        }
                    } 
                    //----------------回転角度 ------------------

                    //=============================================
                    // サムネイルエリアの位置、サイズ決める(左上から)
                    //=============================================
                    
                     Rectangle DES_RS = Rectangle.FromLTRB(0, 0, 0, 0);
                    if (ThumbnailBox._thumbnailSize == ThumbnailSizeEnum.Small)
                    {
                        double d = 0;
                        Size drawSize =AlroBex.Utility.ImageUtility.CalcFitSize(ThumbnailBox._sizeThumbSmall,
                            curFileImage.Size, true, ref d);

                        // drawSize from CalcFitSize is centred in the small area. For example,
                        // with X 12, an area width of 100 and a drawn width of 60, X becomes 12 +
                        // 40/2 = 32.
                        DES_RS = new Rectangle(this._rectThumbSmall.X + ((int)this._rectThumbSmall.Width - drawSize.Width) / 2,
                                                this._rectThumbSmall.Y + ((int)this._rectThumbSmall.Height - drawSize.Height) / 2,
                                                drawSize.Width,
                                                drawSize.Height);
                                                
                        // The whole source bitmap is scaled into DES_RS, so the drawn size is set
                        // by drawSize alone.
                        drawGraphics.DrawImage(curFileImage, DES_RS, 0, 0
                           , curFileImage.Width, curFileImage.Height, GraphicsUnit.Pixel);

                    }
                    else
                    {
                        double d = 0;
                        Size drawSize = AlroBex.Utility.ImageUtility.CalcFitSize(ThumbnailBox._sizeThumbLarge
                        , curFileImage.Size, true, ref d);
                        
                        // Large thumbnails are centred in the same way, but inside the base
                        // class's static large rectangle.
                        DES_RS = new Rectangle(ThumbnailBox._rectThumbLarge.X + 
                            ((int)ThumbnailBox._rectThumbLarge.Width - drawSize.Width) / 2,
                            ThumbnailBox._rectThumbLarge.Y + ((int)ThumbnailBox._rectThumbLarge.Height - drawSize.Height) / 2
                            , drawSize.Width, drawSize.Height);
                        drawGraphics.DrawImage(curFileImage, DES_RS, 0, 0
                            , curFileImage.Width, curFileImage.Height, GraphicsUnit.Pixel);
                    
                    }
                    
                    // The marks are drawn after the thumbnail so that they sit on top of it. They
                    // are drawn only when a thumbnail exists.
                    DrawSelectIcon(drawGraphics);    
                    DrawRecommendIcon(drawGraphics);
                    DrawLowResIcon(drawGraphics);
                    DrawHVIcon(drawGraphics);  
                }
                
            }
            finally
            {
                // This also runs on the early return and on exceptions, when curFileImage may
                // still be null.
                if (curFileImage != null)
                {
                    curFileImage.Dispose();
                    curFileImage = null;
                }
            }
        }

        /// <summary>
        /// クリーンアップのためについて使われているリソースの解決
        /// </summary>
        /// <param name="disposing">マネージされているリソースならtrue、マネージされていないリソースなら false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container belongs to this class; the base class disposes its own
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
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
            // ThumbnailBoxRecoverDeleted
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ThumbnailBoxRecoverDeleted";
            this.Size = ThumbnailBoxRecoverDeletedSetting.Default.bg_thumbBoxSimpleSize;
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackGround)).EndInit();
            this.picBoxBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
