/*
 * Draws one album entry on the inherited background picture box and hosts its "edit" and "delete"
 * buttons. Callers set its write-only properties, which only store values in fields, then call
 * UpdateButtonStatus to push button positions and bitmaps into the two SoundButtons. Each paint of
 * the background reads those fields to draw, in order, the size label, the stretched thumbnail,
 * the two-line page label, the finished-edit mark and the shadow, and then re-applies button
 * visibility. Access to the shared large thumbnail is bracketed by WaitOne and Set on
 * _imageSource.ThumbnailLargeImageAutoReset. Errors other than ServiceAppException are logged as
 * FATAL and rethrown wrapped in ServiceAppException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// アルバムのサムネイル情報を保持するコントロール
    /// </summary>
    public class AlbumBox : ThumbnailBox
    {
        /// <summary>表示位置オフセット（case4-Q-3-2.pdf参照）</summary>
        private Point _sizelabelOffset = new Point(0, 0);

        /// <summary>A4表示有無</summary>
        private bool _a4visible = true;

        /// <summary>ラベル部分表示位置オフセット</summary>
        private Point _labelOffset = new Point(0,0);

        /// <summary>アルバム枠サムネイル表示位置オフセット（アルバムタイプにより左上座標が固定でないため）</summary>
        private Point _albumThumbOffset = new Point(0,0);

        /// <summary>ラベル部分表示オフセットマージン1行目</summary>
        private Point _lableRow1Margin = new Point(0, 0);

        /// <summary>ラベル部分表示オフセットマージン2行目</summary>
        private Point _lableRow2Margin = new Point(0, 0);

        /// <summary>影表示位置オフセット</summary>
        private Point _shadowOffset = new Point(0,0);

        /// <summary>撮影原画を開けなかった場合に表示するファイルへのパス</summary>
        private string _unableAlbumImageFilePath = global::YearAlbum.AlbumBox.Default.pic_unableAlbumImageFile;

        /// <summary>「編集完了」マークの表示位置オフセット</summary>
        private Point _finishEditMarkOffset = new Point(0, 0);

        /// <summary>「編集」ボタン非表示設定</summary>
        private bool _isHideEditBtn;

        /// <summary>「削除」ボタン非表示設定</summary>
        private bool _isHideDelBtn;

        /// <summary>「編集」ボタン表示のオフセット</summary>
        private Point _btnEditOffset;

        /// <summary>「削除」ボタン表示のオフセット</summary>
        private Point _btnDelOffset;

        /// <summary>「編集」ボタンが押された時に表示するファイルへのパス</summary>
        private string _btnEditPushedBitmapFilePath;

        /// <summary>「編集」ボタンが離された時に表示するファイルへのパス</summary>
        private string _btnEditWaitBitmapFilePath;

        /// <summary>「削除」ボタンが押された時に表示するファイルへのパス</summary>
        private string _btnDelPushedBitmapFilePath;

        /// <summary>「削除」ボタンが離された時に表示するファイルへのパス</summary>
        private string _btnDelWaitBitmapFilePath;

        /// <summary>「編集完了」マークの画像</summary>
        private Image _finishEditMarkImage;

        /// <summary>「編集」ボタン</summary>
        private SoundButton btnEdit;

        /// <summary>「削除」ボタン</summary>
        private SoundButton btnDel;

        /// <summary>インデックス</summary>
        public int Index { get; set; }

        /// <summary>「編集」ボタンのクリックイベントハンドラ</summary>
        public event EventHandler EditButtonClicked;

        /// <summary>「削除」ボタンのクリックイベントハンドラ</summary>
        public event EventHandler DelButtonClicked;

        /// <summary>年数，または日数</summary>
        public Image SizeLabelImage
        {
            set
            {
                // Paint draws this image with no null check whenever _a4visible is true, so it
                // must be set before the first paint unless A4visible is set to false.
                _sizelabelImage = value;
            }
        }
        /// <summary>年数，または日数</summary>
        private Image _sizelabelImage;

        /// <summary>アルバム表示位置オフセット（case4-Q-4.pdf参照）</summary>
        public Point SizeLabelOffset
        {
            set
            {
                // Top-left point for the size label image, which is drawn at its own Width and
                // Height, not scaled.
                _sizelabelOffset = value;
            }
        }
        
        /// <summary>A4表示関連（case4-Q-3-2.pdf参照）</summary>
        public bool A4visible
        {
            set
            {
                // Defaults to true; false makes Paint skip the size label entirely.
                _a4visible = value;
            }
        }

        /// <summary>アルバムページラベル（00MMDD用）</summary>
        public Image LabelImage
        {
            set
            {
                // This image is both the label background and the sizing base for the text; while
                // it is null, DrawLabel draws neither the image nor either text row.
                _labelImage = value;
            }
        }
        /// <summary>アルバムページラベル（00MMDD用）</summary>
        private Image _labelImage;

        /// <summary>ラベル部分表示位置オフセット</summary>
        public Point LabelOffset
        {
            set
            {
                // Added to each row margin to place the text boxes, e.g. offset (10,300) plus row
                // 1 margin (0,5) puts row 1's box at (10,305).
                _labelOffset = value;
            }
        }

        /// <summary>アルバムタイプごとのサムネイル表示サイズ</summary>
        public Size AlbumThumbSize
        {
            set
            {
                // The thumbnail bitmap is stretched to exactly this size whatever its own
                // dimensions; left unset it stays 0 by 0 and the thumbnail covers no area.
                _albumThumbSize = value;
            }
        }
        /// <summary>アルバムタイプごとのサムネイル表示サイズ</summary>
        private Size _albumThumbSize;

        /// <summary>アルバムタイプごとのサムネイル表示位置オフセット（アルバムタイプにより左上座標が固定でないため）</summary>
        public Point AlbumThumbOffset
        {
            set
            {
                // Top-left point of the stretched thumbnail inside the background picture box.
                _albumThumbOffset = value;
            }
        }

        // _labelRow1Fontにセットされるフォントサイズの単位がポイントの場合、
        // 縮小表示用のフォントとしてピクセルに変換します。
        /// <summary>アルバムページラベル（ページ数ラベル）に表示されるfont</summary>
        public Font LabelRow1Font
        {
            set
            {
                // DrawLabel uses the converted font returned here, not the value passed in, for
                // row 1.
                _labelRow1Font = TextController.ConvertDispFontSizePoint2Pixel(value);
            }
        }
        /// <summary>アルバムページラベル（ページ数ラベル）に表示されるfont</summary>
        private Font _labelRow1Font;

        /// <summary>アルバムページラベル（ページタイトルラベル）に表示されるfont</summary>
        public Font LabelRow2Font
        {
            set
            {
                _labelRow2Font = TextController.ConvertDispFontSizePoint2Pixel(value);
            }
        }
        /// <summary>アルバムページラベル（ページタイトルラベル）に表示されるfont</summary>
        private Font _labelRow2Font;

        /// <summary>アルバムページラベルに表示される文字列</summary>
        public string LableRow1Text
        {
            set
            {
                // Row 1 is drawn only when this is non-empty and LabelImage is set.
                _lableRow1Text = value;
            }
        }
        /// <summary>アルバムページラベルに表示される文字列</summary>
        private string _lableRow1Text;
        /// <summary>アルバムページラベルに表示される文字列</summary>
        public string LableRow2Text
        {
            set
            {
                // Row 2 follows the same rule as row 1, with its own font and margin but the
                // shared brush.
                _lableRow2Text = value;
            }
        }
        /// <summary>アルバムページラベルに表示される文字列</summary>
        private string _lableRow2Text;

        /// <summary>ラベル部分表示オフセットマージン1行目</summary>
        public Point LableRow1Margin
        {
            set
            {
                // The text box keeps the label image's width, so a non-zero X margin shifts the
                // centre of the text by the same X.
                _lableRow1Margin = value;
            }
        }

        /// <summary>ラベル部分表示オフセットマージン2行目</summary>
        public Point LableRow2Margin
        {
            set
            {
                _lableRow2Margin = value;
            }
        }

        /// <summary>アルバムページラベルに表示される文字列色</summary>
        public SolidBrush LabelBrush
        {
            set
            {
                // One brush colours both rows; it must be set whenever either row has text,
                // because DrawString is given it directly.
                _labelBrush = value;
            }
        }
        /// <summary>アルバムページラベルに表示される文字列色</summary>
        private SolidBrush _labelBrush;

        /// <summary>影画像（影なしアルバムにおいてnullになる場合がある）</summary>
        public Image ShadowImage
        {
            set
            {
                // When null, DrawShadow draws nothing.
                _shadowImage = value;
            }
        }

        /// <summary>影</summary>
        private Image _shadowImage;

        /// <summary>影の表示位置オフセット</summary>
        public Point ShadowOffset
        {
            set
            {
                _shadowOffset = value;
            }
        }

        /// <summary>
        /// アルバムでは拡大ボタンは表示しない仕様とする
        /// </summary>
        public override bool IsHideEnlargeBtn
        {
            get
            {
                // Fixed to true so the base class always treats the enlarge button as hidden for
                // albums.
                return true; // 取得は使用しないため固定で返しておく
            }
        }

        /// <summary>
        /// アルバムでは回転ボタンは表示しない仕様とする
        /// </summary>
        public override bool IsHideRotateBtn
        {
            get
            {
                // Fixed to true in the same way for the rotate button.
                return true;
            }
        }

        /// <summary>
        /// 「編集」ボタン表示設定（Falseの場合Visible = trueとする）
        /// </summary>
        public bool IsHideEditBtn
        {
            set
            {
                // Read by UpdateButtonStatus and again by SetButtonVisible on every paint that
                // draws a thumbnail.
                _isHideEditBtn = value;
            }
        }

        /// <summary>
        /// 「削除」ボタン表示設定（Falseの場合Visible = trueとする）
        /// </summary>
        public bool IsHideDelBtn
        {
            set
            {
                _isHideDelBtn = value;
            }
        }

        /// <summary>「編集」ボタン表示のオフセット</summary>
        public Point BtnEditOffset
        {
            set
            {
                // Applied as btnEdit.Location in UpdateButtonStatus; the button sits inside
                // picBoxBackGround, so this is relative to that box.
                _btnEditOffset = value;
            }
        }

        /// <summary>「削除」ボタン表示のオフセット</summary>
        public Point BtnDelOffset
        {
            set
            {
                _btnDelOffset = value;
            }
        } 
        
        /// <summary>編集」ボタンが押された時に表示するファイルへのパス</summary>
        public string BtnEditPushedBitmapFilePath
        {
            set
            {
                // Handed to btnEdit only in UpdateButtonStatus, so a change made after that call
                // shows only on the next call.
                _btnEditPushedBitmapFilePath = value;
            }
        }
        /// <summary>編集」ボタンが離された時に表示するファイルへのパス</summary>
        public string BtnEditWaitBitmapFilePath
        {
            set
            {
                _btnEditWaitBitmapFilePath = value;
            }
        }

        /// <summary>「削除」ボタンが押された時に表示するファイルへのパス</summary>
        public string BtnDelPushedBitmapFilePath
        {
            set
            {
                // Like the edit bitmaps, this reaches btnDel only through UpdateButtonStatus.
                _btnDelPushedBitmapFilePath = value;
            }
        }
        /// <summary>「削除」ボタンが離された時に表示するファイルへのパス</summary>
        public string BtnDelWaitBitmapFilePath
        {
            set
            {
                _btnDelWaitBitmapFilePath = value;
            }
        }

        /// <summary>撮影原画を開けなかった場合に表示するファイルへのパス</summary>
        public string UnableAlbumImageFilePath
        {
            set
            {
                // Paint opens this file every time it paints an entry whose source image is marked
                // broken; the default comes from the application settings.
                _unableAlbumImageFilePath = value;
            }

        }

        /// <summary>「編集完了」マークの画像</summary>
        public Image FinishEditMarkImage
        {
            set
            {
                // When null, DrawFinishEditMark draws nothing; the image is drawn at its own size.
                _finishEditMarkImage = value;
            }
        }

        /// <summary>「編集完了」マークの表示位置オフセット</summary>
        public Point FinishEditMarkOffset
        {
            set
            {
                _finishEditMarkOffset = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlbumBox()
        {
            // Creates both buttons and attaches their click handlers, so they exist before any
            // property or UpdateButtonStatus call uses them.
            InitializeComponent();
        }

        /// <summary>
        /// ボタン情報を更新する。
        /// </summary>
        public virtual void UpdateButtonStatus()
        {
            // Must run after the button properties are set and after _imageSource is assigned,
            // since it reads _imageSource.ThumbnailLarge at the end.
            try
            {
                // 「編集」ボタン
                if (_isHideEditBtn)
                {
                    // A hidden button also loses its click handler; nothing in this class attaches
                    // it again, so once removed the button raises no event even if later shown.
                    this.btnEdit.Visible = false;
                    // 非表示の場合、「編集」ボタンはクリックイベントを受け付けない
                    this.btnEdit.Click -= new EventHandler(this.btnEdit_Click);
                }
                else 
                { 
                    // Location and bitmaps are applied only to a visible button; a hidden one
                    // keeps whatever it had.
                    this.btnEdit.Location = _btnEditOffset;
                    this.btnEdit.PushedBitmapFilePath = _btnEditPushedBitmapFilePath;
                    this.btnEdit.WaitBitmapFilePath = _btnEditWaitBitmapFilePath;
                }
                // 効果音設定
                ViewController.InitializeSoundButton(this.btnEdit);

                // 「削除」ボタン
                if (_isHideDelBtn)
                {
                    // Same handling for "delete": hide it and detach btnDel_Click; detaching a
                    // handler that is not attached does nothing.
                    this.btnDel.Visible = false;
                    // 非表示の場合、「削除」ボタンはクリックイベントを受け付けない
                    this.btnDel.Click -= new EventHandler(this.btnDel_Click);
                }
                else
                {
                    this.btnDel.Location = _btnDelOffset;
                    this.btnDel.PushedBitmapFilePath = _btnDelPushedBitmapFilePath;
                    this.btnDel.WaitBitmapFilePath = _btnDelWaitBitmapFilePath;
                }
                // 効果音設定
                ViewController.InitializeSoundButton(this.btnDel);
                // With no large thumbnail both buttons are hidden regardless of the flags; a later
                // paint that draws a thumbnail resets visibility from the flags alone through
                // SetButtonVisible.
                if (_imageSource.ThumbnailLarge == null)
                {
                    this.btnEdit.Visible = false;
                    this.btnDel.Visible = false;
                }
            }
            catch (ServiceAppException)
            {
                // An already wrapped ServiceAppException passes through unchanged, so it is not
                // wrapped twice.
                throw;
            }
            catch (Exception tmp_e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmp_e.ToString());
                // Any other exception is logged and wrapped with ERROR_CODE_INTERNAL, keeping it
                // as the inner exception.
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "UpdateButtonStatus error.", tmp_e);
            }
            finally
            {
                // Runs on success and failure alike.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }
        /// <summary>
        /// サムネイルタイプに応じた背景を描画する
        /// </summary>
        protected override void SetThumbnailBackGroupImageByThumbnailType()
        {
          // Replaces the base class's background drawing with nothing; the album picture is drawn
          // in picBoxBackGround_Paint instead.
          return;
        }
        /// <summary>
        /// 「削除」ボタンクリック（デリゲートを呼ぶだけ）
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);
            try
            {
                // The event is null when nobody has subscribed, so it is raised only if there is a
                // handler; sender is this AlbumBox, whose Index tells the entries apart.
                if (this.DelButtonClicked != null)
                {
                    this.DelButtonClicked(this, e);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                // Subscriber exceptions other than ServiceAppException reach the caller wrapped,
                // after a FATAL log.
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "btnDel_Click error.", tmpException);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }
        /// <summary>
        /// 「編集」ボタンクリック（デリゲートを呼ぶだけ）
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);
            try
            {
                // Raises EditButtonClicked the same way, with this AlbumBox as sender.
                if (this.EditButtonClicked != null)
                {
                    this.EditButtonClicked(this, e);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "btnDel_Click error.", tmpException);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }

        /// <summary>
        /// 何もしない
        /// </summary>
        protected override void picBoxBackGround_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 背景ピクチャーボックスのペイントイベント
        /// </summary>
        public override void picBoxBackGround_Paint(object sender, PaintEventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);

            // Declared outside the try so the outer finally can dispose the copy whether drawing
            // succeeds or throws.
            Bitmap albumThumbnail = null; // 撮影写真サムネイルまたは原画にないのか画像

            try
            {
                // 初期化前に呼ばれた場合は何もしない
                if (_imageSource == null)
                {
                    // Paint can run before a source is assigned; returning here still runs the
                    // finally, which logs END.
                    return;
                }

                Graphics graphics = e.Graphics;

                // サムネイルが取得できる場合、または原画が壊れている場合に描画する
                if (this.GetThumbnail() != null || _imageSource.BrokenImage)
                {
                    // Nothing is drawn when there is neither a thumbnail nor a broken source,
                    // which leaves the box and button visibility as they are.
                    try
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset WaitOne S file:{0}", _imageSource.OriginalFilePath));
                        // Blocks until the thumbnail is released elsewhere; the matching Set is in
                        // the finally so other waiters are released even if loading or copying
                        // fails.
                        _imageSource.ThumbnailLargeImageAutoReset.WaitOne();
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset WaitOne E file:{0}", _imageSource.OriginalFilePath));

                        if (_imageSource.BrokenImage)
                        {
                            // The file bitmap is copied and disposed at once, so the drawn copy
                            // does not depend on the file and the file is freed before drawing.
                            using (Bitmap unableAlbumBitmap = new Bitmap(_unableAlbumImageFilePath))
                            {
                                albumThumbnail = new Bitmap(unableAlbumBitmap);
                            }
                        }
                        if (!_imageSource.BrokenImage )
                        {
                            // The shared thumbnail is copied while the event is held, so drawing
                            // uses a private bitmap that the outer finally disposes.
                            albumThumbnail = new Bitmap(this.GetThumbnail());
                        }
                    }
                    catch
                    {
                        // The bare rethrow leaves the exception unchanged; the block exists for
                        // its finally.
                        throw;
                    }
                    finally
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset Set S file:{0}", _imageSource.OriginalFilePath));
                        // Signals the event again so the next waiter on the same thumbnail can
                        // proceed.
                        _imageSource.ThumbnailLargeImageAutoReset.Set();
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("picBoxBackGround_Paint ThumbnailLargeImageAutoReset Set E file:{0}", _imageSource.OriginalFilePath));
                    }

                    // A4であるか否かを画像描画
                    if (_a4visible)
                    {
                        // Items are painted in sequence, each over the earlier ones: size label,
                        // thumbnail, label, finished-edit mark, then the shadow on top of all of
                        // them.
                        graphics.DrawImage(_sizelabelImage,
                                            _sizelabelOffset.X,
                                            _sizelabelOffset.Y,
                                            _sizelabelImage.Width,
                                            _sizelabelImage.Height);
                    }

                    // アルバムの枠とサムネイルを描画
                    graphics.DrawImage(albumThumbnail,
                                        _albumThumbOffset.X,
                                        _albumThumbOffset.Y,
                                        _albumThumbSize.Width,
                                        _albumThumbSize.Height);

                    // アルバムページラベル（ページナンバー・ページタイトル・ページ名称）描画
                    this.DrawLabel(graphics);

                    // 「編集完了」マーク
                    this.DrawFinishEditMark(graphics);

                    // 影を描画
                    this.DrawShadow(graphics);

                    // 「編集」「削除」ボタンの表示設定
                    this.SetButtonVisible();
                }
                
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                // Any failure while painting is logged and rethrown wrapped, so it leaves the
                // paint handler as a ServiceAppException.
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "picBoxBackGround_Paint error.", tmpException);
            }
            finally
            {
                if (albumThumbnail != null)
                {
                    // Disposes the private copy made inside the wait; the shared thumbnail and the
                    // size label image are not touched.
                    albumThumbnail.Dispose();
                    albumThumbnail = null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }

        /// <summary>
        /// アルバムページラベル描画（ページナンバー・ページタイトル・ページ名称）
        /// </summary>
        private void DrawLabel(Graphics graphics)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);

            try
            {
                //　アルバムページラベル（白い部分）
                if (_labelImage != null)
                {
                    // The label background is drawn at its own size at _labelOffset.
                    graphics.DrawImage(_labelImage, 
                                        _labelOffset.X,
                                        _labelOffset.Y,
                                        _labelImage.Width,
                                        _labelImage.Height);
                }

                // アルバムページラベルに表示される文字列：  1行目：ページ番号　2行目：名称
                if (!string.IsNullOrEmpty(_lableRow1Text) && _labelImage != null)
                {
                    StringFormat tmpStringFormat = new StringFormat();

                    // Each row is centred horizontally in its box and starts at the top of it.
                    tmpStringFormat.Alignment = StringAlignment.Center;
                    tmpStringFormat.LineAlignment = StringAlignment.Near;

                    // The box is the label image's width and half its height, moved by offset plus
                    // margin; a 200 by 80 label at (10,300) with margin (0,5) gives
                    // (10,305,200,40). DrawString wraps text within this box and clips what falls
                    // outside.
                    RectangleF r  = new RectangleF( _labelOffset.X + _lableRow1Margin.X,
                                                    _labelOffset.Y + _lableRow1Margin.Y,
                                                    _labelImage.Width,
                                                    _labelImage.Height/2);
                    // _labelRow1Font must be set when row 1 has text, or the call fails and is
                    // reported as a DrawLabel error.
                    graphics.DrawString(_lableRow1Text, _labelRow1Font, _labelBrush, r, tmpStringFormat);
                }

                if (!string.IsNullOrEmpty(_lableRow2Text) && _labelImage != null)
                {
                    StringFormat tmpStringFormat = new StringFormat();

                    tmpStringFormat.Alignment = StringAlignment.Center;
                    tmpStringFormat.LineAlignment = StringAlignment.Near;

                    // A row 2 margin of (0,40) on the same 200 by 80 label gives (10,340,200,40),
                    // the lower half.
                    RectangleF r = new RectangleF(_labelOffset.X + _lableRow2Margin.X,
                                                    _labelOffset.Y + _lableRow2Margin.Y,
                                                    _labelImage.Width,
                                                    _labelImage.Height / 2);
                    // Uses the row 2 font with the same brush as row 1.
                    graphics.DrawString(_lableRow2Text, _labelRow2Font, _labelBrush, r, tmpStringFormat);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "DrawLabel error.", tmpException);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }

        /// <summary>
        /// 影描画
        /// </summary>
        private void DrawShadow(Graphics graphics)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);

            try
            {
                if (_shadowImage != null)
                {
                    // The shadow is drawn at its own size at _shadowOffset, after everything else,
                    // so it overlays the thumbnail and labels.
                    graphics.DrawImage(_shadowImage, 
                                        _shadowOffset.X,
                                        _shadowOffset.Y,
                                        _shadowImage.Width,
                                        _shadowImage.Height);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "DrawShadow error.", tmpException);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }

        /// <summary>
        /// 「編集済み」マーク描画
        /// </summary>
        private void DrawFinishEditMark(Graphics graphics)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);

            try
            {
                if (_finishEditMarkImage != null)
                {
                    // Drawn at its own size; its position is set only by _finishEditMarkOffset.
                    graphics.DrawImage(_finishEditMarkImage, _finishEditMarkOffset.X, _finishEditMarkOffset.Y, _finishEditMarkImage.Width, _finishEditMarkImage.Height);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "DrawShadow error.", tmpException);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }

        /// <summary>
        /// 編集」ボタンと削除ボタンの表示設定
        /// </summary>
        protected virtual void SetButtonVisible()
        {
            // Called on each paint that draws a thumbnail; it sets visibility from the hide flags
            // only and can re-show buttons that UpdateButtonStatus hid for a missing large
            // thumbnail.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_BEGIN);

            try
            {
                // Visibility only; the location, bitmaps and click handler of each button are not
                // changed here.
                this.btnEdit.Visible = !_isHideEditBtn;
                this.btnDel.Visible = !_isHideDelBtn;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception tmpException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FATAL, tmpException.ToString()); // ログ出力
                throw new ServiceAppException(Errorlevel.ERROR_LEVEL_FATAL, ErrorCode.ERROR_CODE_INTERNAL, "SetButtonVisible error.", tmpException);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LOG_MESSAGE_END);
            }
        }

        /// <summary>
        /// このControlで使用しているコンポーネント群
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only when disposing from code, not from a
            // finalizer; base.Dispose handles the rest of the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WindowsFormDesignerがサポートするメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            // 「編集」ボタン
            this.btnEdit = new SoundButton();
            this.btnEdit.DisableBitmap = null;
            this.btnEdit.DisableBitmapFilePath = null;
            this.btnEdit.IsRepeat = false;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.PushedBitmap = null;
            this.btnEdit.RepeatEventHandler = null;
            this.btnEdit.RepeatInterval = 0;
            this.btnEdit.Size = new System.Drawing.Size(132, 39);
            this.btnEdit.TabIndex = 39;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnEdit.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.picBoxBackGround.Controls.Add(this.btnEdit);

            // 「削除」ボタン
            this.btnDel = new SoundButton();
            // Disable状態時のビットマップは存在しません
            this.btnDel.DisableBitmap = null;
            this.btnDel.DisableBitmapFilePath = null;
            this.btnDel.IsRepeat = false;
            this.btnDel.Name = "btnDel";
            this.btnDel.RepeatEventHandler = null;
            this.btnDel.RepeatInterval = 0;
            this.btnDel.Size = new System.Drawing.Size(41, 40);
            this.btnDel.TabIndex = 39;
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnDel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.picBoxBackGround.Controls.Add(this.btnDel);
        }
    }
}
