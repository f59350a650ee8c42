/*
 * Shows the reservation order history as a thumbnail list and lets the user refresh it, open one
 * album, or leave for other screens. The summary list in CommonData.OrderAlbumSummaryList drives
 * everything: each summary becomes one ImageData in the selector in the same order, and
 * SetAlbumBoxProperties and btn_Read_Click look a box's summary up again with its Index minus one.
 * That list and the thumbnails must therefore stay aligned, which is why the update handler
 * replaces the list and refreshes the selector together. When the screen is disposed, a handler
 * stops the selector's threads and releases the images the screen loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ServiceApp.Common;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using YearAlbum.Model;
using System.IO;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    #region Class PageScreen0114
    /// <summary>
    /// 次回予約注文履歴画面クラス。
    /// </summary>
    public partial class PageScreen0114 : PageScreenBase
    {
        #region Constructor / Destructor

        /// <summary>
        /// InitializeComponent must run first because it creates the buttons and the selector that
        /// the following calls configure.
        /// </summary>
        public PageScreen0114()
        {
            this.InitializeComponent();
            ViewController.InitializeSoundButton(btn_GotoTop);
            ViewController.InitializeSoundButton(btn_Update);
            //次回注文カートへボタン追加
            ViewController.InitializeSoundButton(btn_goToCart);
            // Reads the shared summary list and registers the Disposed handler, so the selector
            // has its data before the screen is shown.
            InitializeOrderAlbumSelector();

            // Loaded once per screen instance from a configured path, drawn in OnPaint and
            // disposed in PageScreen0114_Disposed; a missing file makes the Bitmap constructor
            // throw here.
            _orderedBmp = new Bitmap(PageScreen0114Setting.Default.pic_orderLabel);
        }

        #endregion

        #region Private

        /// <summary>
        /// 次回予約注文履歴サムネイル一覧の初期化。
        /// </summary>
        private void InitializeOrderAlbumSelector()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.BeginStaticMethod);

            // Same error pattern as every handler here: a ServiceAppException passes through
            // unchanged, and any other exception is logged as Fatal and wrapped in a FATAL
            // ServiceAppException with E_CODE_ALL.
            try
            {
                //Shadow画像をローカル変数で格納
                this.orderAlbumSelector.UpperShadowImagePath = PageScreen0114Setting.Default.pic_Shadow_Upper;
                this.orderAlbumSelector.LowerShadowImagePath = PageScreen0114Setting.Default.pic_Shadow_Lower;
                //Label画像をローカル変数で格納
                this.orderAlbumSelector.LabelImagePath = PageScreen0114Setting.Default.pic_Album_Label;

                //前回画面にて取得した予約注文一覧をImageDataListに格納
                List<AlbumSummary> summaryList = ServiceData.GetInstance().CommonData.OrderAlbumSummaryList;
                // A null or empty list leaves DataList untouched, so the screen starts with no
                // thumbnails rather than failing.
                if (summaryList != null && summaryList.Count > 0)
                {
                    foreach (AlbumSummary summary in summaryList)
                    {
                        ImageData data = new ImageData();
                        // The summary's ImageURL becomes the path the selector loads the thumbnail
                        // from.
                        data.OriginalFilePath = summary.ImageURL;

                        //MetaDataに作成日時をセットする
                        MetaData metaData = new MetaData();
                        // Carries the album's creation time into the image metadata; the label
                        // text itself is built later from the summary, not from this value.
                        metaData.DateTimeOriginal = summary.CreateDateTime;
                        data.MetaData = metaData;
                        orderAlbumSelector.DataList.Add(data);
                    }
                }

                //--@如果ScreenClass Disposed的时候要放弃w图读取处理，在以下记述。
                this.Disposed += new EventHandler( this.PageScreen0114_Disposed );
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "InitializeOrderAlbumSelector error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndStaticMethod);
            }
        }

        /// <summary>
        /// Screen Disposedイベントハンドラ。
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">EventArgs.Empty</param>
        private void PageScreen0114_Disposed(object sender, EventArgs e)
        {
            //現画面のThread Close、TempPath及びParentPath下のFileを削除
            if (this.orderAlbumSelector != null)
            {
                // The image and thread event handlers are detached before the threads are closed,
                // so that work still finishing does not call back into a screen that is being torn
                // down.
                this.orderAlbumSelector.UnLoadImageEventHandler();
                this.orderAlbumSelector.UnLoadThreadEventHandler();
                this.orderAlbumSelector.CloseAllThread();
                LogWriterCS.Instance.WriteLog(LogLevel.Info, "All thread closed (orderAlbumSelector).");
            }
            // The two size-label images are static fields, so this releases whatever image the
            // most recent SetAlbumBoxProperties call on any instance stored there.
            if (_A4Image != null)
            {
                _A4Image.Dispose();
            }
            if (_A5Image != null)
            {
                _A5Image.Dispose();
            }
            if (_orderedBmp != null)
            {
                _orderedBmp.Dispose();
            }

        }

        /// <summary>
        /// トップへ戻るボタンクリック時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">対象ボタン</param>
        /// <param name="e">EventArgs.Empty</param>
        private void btn_GotoTop_Click(object sender, EventArgs e)
        {
            // Goes back to screen "0112" through GotoScreen from the base class.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.BeginStaticMethod);

            try
            {
                // 画面遷移
                this.GotoScreen("0112");
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "btn_GotoTop_Click error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndStaticMethod);
            }
        }
        /// <summary>
        /// [更新]ボタンクリック時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">対象ボタン</param>
        /// <param name="e">EventArgs.Empty</param>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.BeginStaticMethod);
            // Saved so that the finally block restores the cursor that was active before the wait
            // cursor, even when the refresh fails.
            Cursor currentCursor = Cursor.Current;
            try
            {
                // Locks the thumbnail list while the history is fetched; the finally block unlocks
                // it on every path.
                orderAlbumSelector.CanOperation = false;
                //ログイン確認 なしの場合、エラー通知
                if (ServiceData.GetInstance().CommonData.ScreenData.IsLogin == false)
                {
                    // The screen is only expected to be reachable after login, so a false flag is
                    // treated as a fatal state instead of prompting for login.
                    throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "It is impossible that ScreenData.IsLogin is false where accessing YA-0114 page.");
                }
                //リストの更新
                List<AlbumSummary> albumSummaryList = null;
                Cursor.Current = Cursors.WaitCursor;
                //Contextをログインします。
                if (ControllerContainer.Instance().OrderIFController.IsLogin() == false)
                {
                    // Logs in to the order interface only when it is not already logged in, and
                    // logs out right after the history has been fetched.
                    ControllerContainer.Instance().OrderIFController.Login();
                }
                //予約注文一覧取得
                albumSummaryList = ControllerContainer.Instance().OrderIFController.GetHistory();
                ControllerContainer.Instance().OrderIFController.Logout();
                // A null or empty result becomes an empty list, so CommonData never holds null
                // after a refresh and the conversion loop below runs zero times; otherwise the
                // list is sorted by creation date with the helper on PageScreen0112.
                if (albumSummaryList == null || albumSummaryList.Count == 0)
                {
                    albumSummaryList = new List<AlbumSummary>();
                }
                else
                {
                    PageScreen0112.SortByCreateDate(ref albumSummaryList);
                }
                //前回画面にて取得した予約注文一覧をクリア可能なら、CommonDataにセット
                if (ServiceData.GetInstance().CommonData.OrderAlbumSummaryList != null)
                {
                    // The old list object is emptied before it is replaced, so any other holder of
                    // that same reference also sees it empty.
                    ServiceData.GetInstance().CommonData.OrderAlbumSummaryList.Clear();
                }
                ServiceData.GetInstance().CommonData.OrderAlbumSummaryList = albumSummaryList;
                //画像リストを更新
                List<ImageData> imageDataList = new List<ImageData>();
                // Builds one ImageData per summary in the sorted order, matching
                // InitializeOrderAlbumSelector, so box indexes line up with the new CommonData
                // list.
                foreach (AlbumSummary summary in albumSummaryList)
                {
                    ImageData data = new ImageData();
                    data.OriginalFilePath = summary.ImageURL;

                    //MetaDataに作成日時をセットする
                    MetaData metaData = new MetaData();
                    metaData.DateTimeOriginal = summary.CreateDateTime;
                    data.MetaData = metaData;
                    imageDataList.Add(data);
                }
                //画像リショの更新
                orderAlbumSelector.RefreshOrderAlbumSelector(imageDataList);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "btn_Update_Click error.", ex);
            }
            finally
            {
                // Runs on success and on failure alike: the selector becomes usable again and the
                // cursor is reset.
                orderAlbumSelector.CanOperation = true;
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndStaticMethod);
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// [読込]ボタンクリック時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">対象ボタン</param>
        /// <param name="e">EventArgs.Empty</param>
        private void btn_Read_Click(object sender, EventArgs e)
        {
            // Raised by an OrderAlbumBox through ReadButtonClicked, which SetAlbumBoxProperties
            // subscribes to.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.BeginStaticMethod);

            try
            {
                List<AlbumSummary> albumSummaryList = ServiceData.GetInstance().CommonData.OrderAlbumSummaryList;

                // The as cast gives null for any other sender type, and reading Index then throws
                // an exception that the general catch wraps as E_CODE_ALL.
                OrderAlbumBox orderAlbumBox = sender as OrderAlbumBox;
                int index = orderAlbumBox.Index;

                AlbumSummary albumSummary = null;
                // Box indexes start at 1: with three summaries, Index 3 selects element 2 and
                // Index 4 throws E_SELECTED_INDEX_OUT_OF_RANGE. An Index of 0 passes this check,
                // and the negative list index then fails in the general catch.
                if (albumSummaryList != null && albumSummaryList.Count >= index)
                {
                    albumSummary = albumSummaryList[index - 1];
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_SELECTED_INDEX_OUT_OF_RANGE, "Index out of CommonData.OrderAlbumSummaryList's range error.");
                }
                // 予約注文履歴サムネイル一覧にて、読込ボタンが押下された ALBUM SUMMARY 情報を、
                // CommonData.PhotoBook.CurrentAlbumSummary　に設定します。
                ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary = albumSummary;

                // 画面別データの 前回画面ID に YA-0114 をセットします。
                ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForReOrder = "0114";

                // YA-0114 から YA-0902 へ遷移します。
                this.GotoScreen("0902");
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "btn_Read_Click error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndStaticMethod);
            }
        }


        /// <summary>
        /// Static, so they are shared by every instance of this screen; each SetAlbumBoxProperties
        /// call stores the image it just loaded here.
        /// </summary>
        private static Image _A4Image;
        private static Image _A5Image;
        /// <summary>
        /// Per-instance label bitmap drawn in OnPaint.
        /// </summary>
        private Bitmap _orderedBmp;



        #endregion

        /// <summary>
        /// Strings from the shared string table that act as size tags; SetAlbumBoxProperties
        /// compares them by value to pick the size label image.
        /// </summary>
        private string A5 = AlroBex.Core.StringTable.GetInstance().GetString(8);
        private string A4 = AlroBex.Core.StringTable.GetInstance().GetString(6);
 
        /// <summary>
        /// サムネイル一覧の画像ボックス初期化時のイベントハンドラ。
        /// </summary>
        /// <param name="albumBox">サムネイル1つ</param>
        private void SetAlbumBoxProperties(AlbumBox albumBox)
        {
            // The selector calls this for each thumbnail box it sets up, through the
            // SetAlbumBoxProperties event wired in InitializeComponent.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.BeginStaticMethod);

            try
            {
                // The read handler is removed before it is added again at the end, so a box that
                // is configured repeatedly keeps exactly one subscription; removing a handler that
                // is not attached does nothing.
                OrderAlbumBox orderAlbumBox = albumBox as OrderAlbumBox;

                // 読込ボタンのクリックイベントを削除
                orderAlbumBox.ReadButtonClicked -= this.btn_Read_Click;

                // 各画像パーツの位置・サイズを設定
                orderAlbumBox.LabelOffset = new Point(44, 235);
                // Sizes and offsets are in pixels inside the box and place the thumbnail, the
                // label and the size badge.
                orderAlbumBox.AlbumThumbSize = new Size(149, 210);
                orderAlbumBox.AlbumThumbOffset = new Point(20, 24);
                orderAlbumBox.SizeLabelOffset = new Point(101, 0);

                //label文字の描画設定
                orderAlbumBox.LabelRow1Font = new Font("メイリオ", 8f, FontStyle.Regular, GraphicsUnit.Point);
                orderAlbumBox.LabelRow2Font = new Font("メイリオ", 8f, FontStyle.Regular, GraphicsUnit.Point);

                // The RGB parts come from settings; a value outside 0–255 makes Color.FromArgb
                // throw ArgumentException, which is then wrapped as FATAL.
                int r = PageScreen0114Setting.Default.label_Font_Color_R;
                int g = PageScreen0114Setting.Default.label_Font_Color_G;
                int b = PageScreen0114Setting.Default.label_Font_Color_B;
                orderAlbumBox.LabelBrush = new SolidBrush(Color.FromArgb(r, g, b));

                // 画像パーツの情報を、サムネイルのインデックスで 予約注文履歴一覧 から取得したアルバム概要情報を元に設定します。
                List<AlbumSummary> albumSummaryList = ServiceData.GetInstance().CommonData.OrderAlbumSummaryList;
                int index = albumBox.Index;

                // Same lookup with Index minus one as btn_Read_Click; CreateDateTime is read with
                // .Value, so a summary without a creation time throws here.
                if (albumSummaryList != null && albumSummaryList.Count >= index)
                {
                    // アルバム作成日時
                    DateTime dt = albumSummaryList[index - 1].CreateDateTime.Value;
                    // The first label row shows the date and the second the 24-hour time; in
                    // custom formats "/" and ":" are replaced by the current culture's separators.
                    orderAlbumBox.LableRow1Text = dt.ToString("yyyy/MM/dd");
                    orderAlbumBox.LableRow2Text = dt.ToString("HH:mm");

                    // アルバム判型
                    string productId = albumSummaryList[index - 1].ProductID;
                    string size = "";
                    // A product ID listed in A4poductIDList is tagged A4, and anything else,
                    // including an unknown ID, is tagged A5.
                    if (ServiceData.GetInstance().CommonData.A4poductIDList.Contains(productId))
                    {
                        size = A4;
                    }
                    else
                    {
                        size = A5;
                    }

                    if (size == A5)
                    {
                        // A new image is read from disk for every box and stored in the shared
                        // static field as well as on the box.
                        _A5Image = Image.FromFile(PageScreen0113Setting.Default.pic_Booksize_A5);
                        albumBox.SizeLabelImage = _A5Image;
                    }
                    else if (size == A4)
                    {
                        // The A4 badge is shown only if its image file exists; otherwise the badge
                        // is hidden and no size image is set. The A5 path is loaded without this
                        // check, so a missing A5 file throws.
                        if (File.Exists(PageScreen0113Setting.Default.pic_Booksize_A4))
                        {
                            _A4Image = Image.FromFile(PageScreen0113Setting.Default.pic_Booksize_A4);
                            albumBox.SizeLabelImage = _A4Image;
                            albumBox.A4visible = true;
                        }
                        else
                        {
                            albumBox.A4visible = false;
                        }
                    }
                    else
                    {
                        _A5Image = Image.FromFile(PageScreen0113Setting.Default.pic_Booksize_A5);
                        albumBox.SizeLabelImage = _A5Image;
                    }
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "Index out of CommonData.OrderAlbumSummaryList's range error.");
                }
                //次回予約用注文値設定
                orderAlbumBox.ShadowOffset = new Point(0, 24);
                // Vertical spacing of the two label rows inside the box.
                albumBox.LableRow1Margin = new Point(0, 14);
                albumBox.LableRow2Margin = new Point(0, 26);


                // Images and position for the read button, the only button left visible; the
                // settings below hide delete and edit, and after them the read handler is
                // attached.
                orderAlbumBox.BtnReadPushedBitmapFilePath = PageScreen0114Setting.Default.btn_read_CImagePath;
                orderAlbumBox.BtnReadWaitBitmapFilePath = PageScreen0114Setting.Default.btn_read_NImagePath;
                orderAlbumBox.BtnReadOffset = new Point(29, 169);

                orderAlbumBox.IsHideReadBtn = false;
                orderAlbumBox.IsHideDelBtn = true;
                orderAlbumBox.IsHideEditBtn = true;

                // 読込ボタンのクリックイベントを追加
                orderAlbumBox.ReadButtonClicked += this.btn_Read_Click;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.E_CODE_ALL, "SetAlbumBoxProperties error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.EndStaticMethod);
            }
        }


        #region Const 画面ID 定義 【MenuBar クリック可能】

        /// <summary>
        /// Matches the "0114" that btn_Read_Click stores as the previous screen for a reorder.
        /// </summary>
        public override string ScreenID { get { return "0114"; } }

        #endregion

        /// <summary>
        /// PaintEventハンドラ。
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first so the label bitmap is drawn on top, at x = 5 and y = 0
            // and at its own size.
            base.OnPaint(e);

            // AA-0119文言出力
            if (_orderedBmp != null)
            {
                e.Graphics.DrawImage(_orderedBmp, new Rectangle(5, 0, _orderedBmp.Width, _orderedBmp.Height));
            }
        }

        /// <summary>
        /// Goes to screen "1215" directly, without the logging and exception wrapping that the
        /// other handlers use.
        /// </summary>
        private void btn_goToCart_Click(object sender, EventArgs e)
        {
            //「注文データ画面」へ遷移
            GotoScreen("1215");
        }
    }
    #endregion
}
