/*
 * Draws one page-selection thumbnail box from stacked layers: a frame picked by front-page and
 * selected state, an order marker picked by OrderpartsType, the image fitted and centred in a
 * rectangle from settings, a page number and the file name. Later layers are drawn over earlier
 * ones, so the paint order decides what stays visible. Mouse events from the box and its child
 * controls all go through three handlers that hand them to the base class's CallThumbnailBox
 * methods with the box itself as sender. The property overrides give the base class this layout's
 * rectangles and hide the enlarge and rotate buttons.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using YearAlbum.Model;
using AlroBex.Utility;

namespace YearAlbum.View
{
    /// <summary>
    /// Page選択でオーダー可能なPageと既にスキャニング作業でオーダー済みのPageを表示する際に使用するThumnailBox
    /// </summary>
    public partial class ThumbnailBoxPageSelect : ThumbnailBox
    {
        /// <summary>
        /// Static, so every page-select box shares one thumbnail size read from settings.
        /// </summary>
        private static Size _imageSize = PageScreen0880Setting.Default.thumbnailSize;
        /// <summary>
        /// An instance field built from the static size; static initializers run before the first
        /// instance is created, so _imageSize is already set here.
        /// </summary>
        private Rectangle _rectThumbnail = new Rectangle(PageScreen0880Setting.Default.thumbnailLocation, _imageSize);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailBoxPageSelect()
        {
            // Runs after the base constructor, so the loop below sees every control present at
            // this point; a control added to Controls later gets no forwarding.
            InitializeComponent();

            // Double buffering draws the layers off screen first, so the frame, marker and
            // thumbnail appear together without flicker.
            this.DoubleBuffered = true;

            //↓↓↓　ここからイベントのバブリング。

            foreach (Control ctrl in this.Controls)
            {
                // Child controls forward their mouse events so the whole box acts as one control.
                ctrl.MouseMove += new MouseEventHandler(ctrl_MouseMove);
                // MouseDown and MouseUp handlers pass the event on with its coordinates unchanged.
                ctrl.MouseDown += new MouseEventHandler(ctrl_MouseDown);
                ctrl.MouseUp += new MouseEventHandler(ctrl_MouseUp);
            }
            // The box's own events use the same handlers; in those calls sender is this.
            this.MouseMove += new MouseEventHandler(ctrl_MouseMove);
            this.MouseDown += new MouseEventHandler(ctrl_MouseDown);
            this.MouseUp += new MouseEventHandler(ctrl_MouseUp);
        }

        /// <summary>
        /// サムネイルの外枠部品をセットする
        /// </summary>
        protected override void SetThumbnailBackGroupImageByThumbnailType()
        {
            // Index 0 of the shared parts is the front-page frame.
            picBoxBackGround.BackgroundImage = (Image)ThumbnailBox.ThumbnailBoxParts[0];
        }

        /// <summary>
        /// Both has the value 0, so a newly created box has Both as its type until OrderpartsType
        /// is set.
        /// </summary>
        public enum OrderPartsTypeEnum
        {
            Both = 0, //前と後ろのレイアウトを含んだ選択状態
            Left, //レイアウトを含まない前ページの選択状態
            Right, //レイアウトを含まない後ろのページ選択状態
            None //レイアウトを含まない選択状態
        }

        #region プロパティ
        /// <summary>
        /// Gives the base class the settings-based rectangle built at construction, the same one
        /// the paint method centres thumbnails in.
        /// </summary>
        protected override Rectangle RectDrawThumbnal
        {
            get
            {
                return _rectThumbnail;
            }
        }

        /// <summary>
        /// Returns a constant, so every page-select box hides this button whatever its state.
        /// </summary>
        public override bool IsHideEnlargeBtn
        {
            get
            {
                return true;
            }
        }

        public override bool IsHideRotateBtn
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// When true, painting uses only the front-page frame and skips the selection marker and
        /// the page number.
        /// </summary>
        private bool _isFrontPage;
        public bool IsFrontPage
        {
            get
            {
                return _isFrontPage;
            }
            set
            {
                _isFrontPage = value;
            }
        }

        private OrderPartsTypeEnum _orderpartsType;

        /// <summary>
        /// Read only by the paint method, and only for selected, non-front pages; setting it does
        /// not repaint the box by itself.
        /// </summary>
        public OrderPartsTypeEnum OrderpartsType
        {
            get
            {
                return _orderpartsType;
            }
            set
            {
                _orderpartsType = value;
            }
        }

        /// <summary>
        /// ファイル名を描画する矩形。
        /// </summary>
        protected override Rectangle RectDrawFileName
        {
            get
            {
                // Read from the shared config on every access rather than stored, so a change to
                // the config applies at the next paint.
                return ServiceData.GetInstance().Config.RectPageFileName;
            }
        }

        #endregion

        #region 「ctrl_」で始まるメソッド

        // イベントのバブリング用メソッド。

        /// <summary>
        /// MouseUpイベントハンドラ。
        /// ユーザーコントロール内にある、
        /// すべてのコントロールのMouseEventHandlerイベントハンドラが、
        /// このメソッドを呼び出すので、注意。
        /// </summary>
        /// <param name="sender">イベントドライバ。
        /// </param  >
        /// <param name="e">イベントオブジェクト。
        /// e.Capture プロパティに対して false を指定して呼び出すと、
        ///  Capture プロパティがそのコントロールから解放され、
        /// マウスのイベントを受信しなくなります。</param>
        void ctrl_MouseUp(object sender, MouseEventArgs e)
        {
            // Releases capture taken on MouseDown so later moves go to the control under the
            // cursor.
            base.Capture = false; //他のControlがMouseMoveのイベントを受け取ってしまわないように。
            // The box, not the child control, is passed as sender, so listeners always see the
            // ThumbnailBox.
            CallThumbnailBoxMouseUp(this, e);
        }
        /// <summary>
        /// MouseDownイベントハンドラ。
        /// ユーザーコントロール内にある、
        /// すべてのコントロールのMouseEventHandlerイベントハンドラが、
        /// このメソッドを呼び出すので、注意。
        /// </summary>
        /// <param name="sender">イベントドライバ。</param>
        /// <param name="e">イベントオブジェクトのMouseEventArgs。</param>
        void ctrl_MouseDown(object sender, MouseEventArgs e)
        {
            // Capture keeps mouse events going to the box while the button is held, even if the
            // pointer leaves its bounds.
            base.Capture = true;
            CallThumbnailBoxMouseDown(this, e);
        }

        /// <summary>
        /// MouseMoveイベントハンドラ。
        /// ユーザーコントロール内にある、
        /// すべてのコントロールのMouseEventHandlerイベントハンドラが、
        /// このメソッドを呼び出すので、注意。
        /// </summary>
        /// <param name="sender">イベントドライバ。</param>
        /// <param name="e">イベントオブジェクトのMouseEventArgs。</param>
        void ctrl_MouseMove(object sender, MouseEventArgs e)
        {
            MouseEventArgs new_e;
            //ドライバがこれ自身の時はオフセットなし。
            if (sender != this)
            {
                Control c = sender as Control;

                // Child coordinates are shifted by the child's position so the handler always
                // receives box-relative points.
                new_e = new MouseEventArgs(
                    e.Button,
                    e.Clicks,
                    e.X + c.Left,
                    e.Y + c.Top,
                    e.Delta);
            }
            else
            {
                new_e = e;
            }

            // Uses new_e, so listeners always get coordinates relative to the box.
            CallThumbnailBoxMouseMove(this, new_e);
        }
        #endregion

        public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
        {
            // Declared outside the try so the finally block can dispose it on every way out,
            // including the early return and exceptions.
            Bitmap bitmap = null;
            try
            {
                // Nothing is drawn until an image is assigned; the finally block still runs.
                if (_imageSource == null) return;

                // The Graphics object belongs to the paint event and is not disposed here.
                Graphics g = e.Graphics;

                if (IsFrontPage)
                {
                    // Parts map as follows: 0 front page, 1 selected, 2 unselected, 3 to 6 the
                    // selection markers for Both, Right, Left and None.
                    g.DrawImage(ThumbnailBoxParts[0],
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, ThumbnailBoxParts[0].Size.Width, ThumbnailBoxParts[0].Size.Height),
                            GraphicsUnit.Pixel);
                }
                else
                {
                    // Only a selected page gets a selection marker on top of its frame; an
                    // unselected page gets only the unselected frame.
                    if (ImageSource != null && ImageSource.IsSelected)
                    {
                        //選択状態
                        g.DrawImage(ThumbnailBoxParts[1],
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, ThumbnailBoxParts[1].Size.Width, ThumbnailBoxParts[1].Size.Height),
                            GraphicsUnit.Pixel);

                        //選択用の四角
                        Point pnt = PageScreen0880Setting.Default.preNext_Location;
                        // The source rectangle uses this size starting at the origin, so the
                        // marker part is drawn at its own scale and cropped to siz instead of
                        // being stretched.
                        Size siz = PageScreen0880Setting.Default.preNext_Size;

                        // A value outside the four members matches no case, and no marker is
                        // drawn.
                        switch (OrderpartsType)
                        {
                            //上下の選択済み四角。
                            case OrderPartsTypeEnum.Both:
                                g.DrawImage(ThumbnailBoxParts[3],
                                    new Rectangle(pnt, siz),
                                    new Rectangle(0, 0, siz.Width, siz.Height),
                                    GraphicsUnit.Pixel);
                                break;

                            //下だけの選択済み四角
                            case OrderPartsTypeEnum.Left:
                                g.DrawImage(ThumbnailBoxParts[5],
                                    new Rectangle(pnt, siz),
                                    new Rectangle(0, 0, siz.Width, siz.Height),
                                    GraphicsUnit.Pixel);
                                break;

                            //上だけの選択済み四角
                            case OrderPartsTypeEnum.Right:
                                g.DrawImage(ThumbnailBoxParts[4],
                                    new Rectangle(pnt, siz),
                                    new Rectangle(0, 0, siz.Width, siz.Height),
                                    GraphicsUnit.Pixel);
                                break;

                            //選択用レイアウトを含まない
                            case OrderPartsTypeEnum.None:
                                g.DrawImage(ThumbnailBoxParts[6],
                                    new Rectangle(pnt, siz),
                                    new Rectangle(0, 0, siz.Width, siz.Height),
                                    GraphicsUnit.Pixel);
                                break;
                        }
                    }
                    else
                    {
                        //非選択状態
                        g.DrawImage(ThumbnailBoxParts[2],
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, ThumbnailBoxParts[2].Size.Width, ThumbnailBoxParts[2].Size.Height),
                            GraphicsUnit.Pixel);
                    }
                }

                // The frame and text are still drawn when no thumbnail is available; only the
                // image layer is skipped.
                if (GetThumbnail() != null)
                {
                    try
                    {
                        // The same size test is repeated in the finally block, so the event that
                        // was waited on is the one that gets set again.
                        if (_thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            // The S and E trace lines around WaitOne make a blocked wait visible
                            // in the log as an S entry with no E entry.
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,
                                string.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset WaitOne S file:{0}",
                                _imageSource.OriginalFilePath));
                            // Waits for exclusive use of the thumbnail before copying it; the
                            // finally block always sets the event again, even when the copy
                            // throws.
                            _imageSource.ThumbnailSmallImageAutoReset.WaitOne();
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,
                                string.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset WaitOne E file:{0}",
                                _imageSource.OriginalFilePath));
                        }
                        else
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,
                                string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset WaitOne S file:{0}",
                                _imageSource.OriginalFilePath));
                            _imageSource.ThumbnailLargeImageAutoReset.WaitOne();
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace,
                                string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset WaitOne E file:{0}",
                                _imageSource.OriginalFilePath));
                        }

                        // Drawing works on a copy so the shared thumbnail is never rotated or
                        // disposed here.
                        bitmap = new Bitmap(GetThumbnail());

                    }
                    catch
                    {
                        // Rethrows the original exception unchanged, after the finally block has
                        // run.
                        throw;
                    }
                    finally
                    {
                        if (_thumbnailSize == ThumbnailSizeEnum.Small)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, string.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset Set S file:{0}", _imageSource.OriginalFilePath));
                            _imageSource.ThumbnailSmallImageAutoReset.Set();
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, string.Format("picBoxBackGround_Paint ThumbnailSmallImageAutoReset Set E file:{0}", _imageSource.OriginalFilePath));
                        }
                        else
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset Set S file:{0}", _imageSource.OriginalFilePath));
                            _imageSource.ThumbnailLargeImageAutoReset.Set();
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset Set E file:{0}", _imageSource.OriginalFilePath));
                        }
                    }
                    
                    // Only a positive AllRotation causes rotation; zero or a negative value draws
                    // the copy as it is.
                    if (_imageSource.AllRotation > 0)
                    {
                        Bitmap tmpBmp = new Bitmap(bitmap);
                        // Rotates a second copy and disposes the unrotated one, leaving a single
                        // bitmap for the outer finally to release.
                        ControllerContainer.Instance().ImageController.Rotate(tmpBmp, _imageSource.AllRotation);

                        Bitmap preBmp = bitmap;

                        bitmap = tmpBmp;

                        if (preBmp != null)
                        {
                            preBmp.Dispose();
                            preBmp = null;
                        }

                        tmpBmp = null;
                    }


                    //サムネイルサイズ変更系はImageUtility.ResizeBitmap系のメソッドでは遅すぎるので、サムネイルを切り出す

                    Rectangle rectThumbnail = Rectangle.FromLTRB(0, 0, 0, 0);

                    double scale = 0.0;
                    // Aspect-preserving fit, centred in the thumbnail area; for example a 100x60
                    // fit in a 120x80 area gets an offset of (10,10).
                    Size fitSize = ImageUtility.CalcFitSize(_imageSize, bitmap.Size, true, ref scale);
                    // Integer division puts an odd leftover pixel on the right or bottom; a
                    // 101-pixel width in a 120-pixel area gives 19 spare pixels and an X offset of
                    // 9.
                    rectThumbnail = new Rectangle(_rectThumbnail.X + (_rectThumbnail.Width - fitSize.Width) / 2,
                        _rectThumbnail.Y + (_rectThumbnail.Height - fitSize.Height) / 2,
                    fitSize.Width, fitSize.Height);

                    // The whole bitmap is scaled into the fitted rectangle, so its aspect ratio
                    // matches the fit computed above.
                    g.DrawImage(bitmap, rectThumbnail, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                }

                // Front pages get no page number.
                if (!IsFrontPage)
                {
                    //表示ページ番号を描画
                    Font font = PageScreen0880Setting.Default.font11pt.Clone() as Font;
                    // The cloned font is converted to a pixel size; unselected pages use the 9pt
                    // font as it is.
                    font = TextController.ConvertDispFontSizePoint2Pixel(font);

                    // These are the selected-page defaults: the pixel-converted 11pt font, this
                    // colour, location S and centred text; an unselected page replaces all four
                    // below.
                    Color clrFont = PageScreen0880Setting.Default.color255_255_255;

                    Point locFont = PageScreen0880Setting.Default.pageNumber_Location_S;
                    StringFormat sfmt = new StringFormat();
                    sfmt.Alignment = StringAlignment.Center;

                    // With a point as the location, Far alignment makes the number end at the
                    // point, while Center centres it on the point.
                    if (!ImageSource.IsSelected)
                    {
                        font = PageScreen0880Setting.Default.font9pt;

                        clrFont = PageScreen0440Setting.Default.color42_42_42;

                        locFont = PageScreen0880Setting.Default.pageNumber_Locaton_U;
                        sfmt.Alignment = StringAlignment.Far;
                    }

                    // The brush is disposed when the using block ends.
                    using (SolidBrush brsFont = new SolidBrush(clrFont))
                    {
                        // Page number is the 1-based last position of this image in ImageDataList.
                        g.DrawString((ImageDataList.LastIndexOf(_imageSource) + 1).ToString(), font, brsFont, locFont, sfmt);
                    }
                }

                // Drawn after every other layer, so the file name appears on top of the frame and
                // the thumbnail.
                DrawFileName(g);

            }
            finally
            {
                // Holds the copy, or the rotated copy if rotation ran; it is still null after the
                // early return or when there was no thumbnail.
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }
            }
        }
    }
}
