/*
 * Shows the albums still being edited as thumbnails and lets the user reopen, delete or import
 * one. The constructor fills the AlbumSelector's DataList from ServiceData's EditAlbumSummaryList;
 * the selector then calls back into SetAlbumBoxProperties for each box, btnEdit_Click and
 * btnDel_Click for its buttons, and editAlbumSelector_NextPageCreated when it builds a page. Each
 * of these handlers reads the summary list at the box's Index - 1, so boxes and list entries have
 * to be in the same order; deletes and imports re-sort the list by edit date, and imports rebuild
 * DataList from it. Editing loads the album's intermediate data and moves to screen 0401. Most
 * methods log entry and exit, pass ServiceAppException through unchanged and wrap any other
 * exception as a fatal ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Helper;
using YearAlbum.Controller;
using YearAlbum.Model;
using YearAlbum.Utility;
using AlroBex.Core;

namespace YearAlbum.View
{
    /// <summary>
    /// 編集選択画面クラス
    /// 
    /// </summary>
    public partial class PageScreen0113 : PageScreenBase
    {
        #region 定数

        /// <summary>フォルダーの指定</summary>
        const int SERVICE_NAME = 0;
        /// <summary>ファイル選択ダイアログ用のタイトルのキー</summary>
        const int OFD_KEY_NUMBER = 5006;
        /// <summary>ファイル選択ダイアログ用のフィルターのキー</summary>
        const int ONE_EXTENSION_KEY_NUMBER = 5009;
        /// <summary>読み込み成功時のメッセージ</summary>
        const int IMPORT_MESSAGE_FORMAT = 9004;
        /// <summary>利用拡張子</summary>
        const string EXTENSION_KEYT = "album.yad";
        /// <summary>同一アルバムが存在していた時の通知メッセージ</summary>
        const int IMPORT_SAMEALBUM_MESSAGE_FORMAT = 9101;

        #endregion

        #region フィールド変数

        /// <summary> ScreenIDの定義 </summary>
        public override string ScreenID
        {
            // Screen ID "0113"; btnEdit_Click also stores this value as PrevScreenIDForIOAnalyze
            // before switching to screen 0401.
            get { return "0113"; }
        }
        /// <summary>
        /// Static, so one reference is shared by every instance of this screen;
        /// SetAlbumBoxProperties loads the A4 size label into it for A4 boxes, and the Disposed
        /// handler disposes whatever it holds at that point.
        /// </summary>
        private static System.Drawing.Image _A4Image;
        /// <summary>
        /// Static A5 counterpart of _A4Image, filled by SetAlbumBoxProperties for A5 boxes and
        /// disposed by the Disposed handler.
        /// </summary>
        private static System.Drawing.Image _A5Image;
        /// <summary>
        /// String-table entry 8, matched as a substring of ProductName, ConfigCategory names and
        /// template product IDs to recognise A5 albums. It is tested before A4 everywhere, so a
        /// name containing both texts counts as A5.
        /// </summary>
        string A5 = StringTable.GetInstance()
                       .GetString(8);
        /// <summary>
        /// String-table entry 6, the A4 text; it is only tested when the A5 text is not found.
        /// </summary>
        string A4 = StringTable.GetInstance()
                       .GetString(6);

        //「修正完了」ラベルのイメージ
        private System.Drawing.Image _finishEditMark;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// PageScreen0113のコンストラクタ
        /// 
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Standard pattern by code generator, no problem.")]
        public PageScreen0113()
        {
            // Creates the designer controls first; every later step works on editAlbumSelector and
            // the sound buttons it creates.
            InitializeComponent();

            // ボタンの初期化
            ViewController.InitializeSoundButton(btn_GotoTop);
            ViewController.InitializeSoundButton(btn_goToCart);
            ViewController.InitializeSoundButton(btn_import);

            // 編集選択画面の初期化
            InitializeEditAlbumSelector();
            // ClearData runs only when an album summary is still set as current; with none set,
            // the constructor leaves that state as it is.
            if (ServiceData.GetInstance().CommonData.PhotoBook.CurrentAlbumSummary != null)
            {
                ClearData();
            }
        }
        #endregion

        #region 初期化メソッド

        /// <summary>
        /// 編集選択画面初期化
        /// 
        /// 編集中アルバム概略情報リストから編集選択画面に表示するための情報を作成する。
        /// </summary>
        /// <exception cref="T:ServiceApp.Common.Exception.ServiceAppException">処理中に発生したエラーを通知する例外です。</exception>
        private void InitializeEditAlbumSelector()
        {
            // Entry and exit logging bracket the method; the finally block writes the exit line on
            // both success and failure.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                /***************************** EditAlbumSelector設定 ******************************/

                // 上下のシャドーのパス
                editAlbumSelector.UpperShadowImagePath = PageScreen0113Setting.Default.pic_Shadow_Upper;
                // The upper and lower shadow images and the label image are set before DataList is
                // filled below.
                editAlbumSelector.LowerShadowImagePath = PageScreen0113Setting.Default.pic_Shadow_Lower;

                // ラベル画像パス
                editAlbumSelector.LabelImagePath = PageScreen0113Setting.Default.pic_Album_Label;

                // 編集中アルバム概略情報リストから編集選択画面に表示するアルバムの情報を取得する。
                List<AlbumSummary> albums = ServiceData.GetInstance().CommonData.EditAlbumSummaryList;
                // Summaries are added in list order, the same order the handlers rely on when they
                // read the list at Index - 1. A null list makes this foreach throw, and the
                // general catch turns that into a fatal ServiceAppException.
                foreach (AlbumSummary album in albums)
                {
                    // 編集選択画面の表示情報を登録
                    ImageData thumbData = new ImageData();

                    //20150718編集選択画面の開く際、並べる配置はおかしい
                    if (!File.Exists(album.ImageFilePath))
                    {
                        // A missing thumbnail file falls back to the configured placeholder image,
                        // so the album still gets an entry and DataList keeps the same length as
                        // the summary list.
                        thumbData.OriginalFilePath = PageScreen0113Setting.Default.pic_unableAlbumImageFile;
                    }
                    else
                    {
                        thumbData.OriginalFilePath = album.ImageFilePath;
                    }
                    MetaData metaData = new MetaData();
                    System.Drawing.Size metaSize = new System.Drawing.Size(0, 0);
                    // Reads image metadata with both size arguments set to 0 x 0; the date it
                    // returns is replaced on the next line.
                    ImageHelper.GetMetaData(thumbData.OriginalFilePath, ref metaData, metaSize, metaSize);
                    // The album's edit date overrides the photo's original date, so each selector
                    // entry carries when the album was last edited.
                    metaData.DateTimeOriginal = album.EditDateTime;
                    thumbData.MetaData = metaData;
                    editAlbumSelector.DataList.Add(thumbData);
                }

                // 編集選択画面のDispose
                this.Disposed += new EventHandler(PageScreen0113_Disposed);

                //ログイン実績があるなら
                if (CommonData.GetInstance().ScreenData.IsLogin)
                {
                    // The cart button is shown only once a login has been recorded in the screen
                    // data; otherwise it is hidden, overriding the designer's Visible = true.
                    btn_goToCart.Visible = true;
                }
                else
                {
                    btn_goToCart.Visible = false;
                }
            }
            catch (ServiceAppException)
            {
                // ServiceAppException is rethrown untouched so its error level and code reach the
                // caller; only other exceptions are logged and wrapped below.
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                // Wraps with Errorlevel.Fatal and ErrorCode.NONE and keeps the original as the
                // inner exception.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "InitializeEditAlbumSelector error.",
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }

        /// <summary>
        /// 編集選択画面がディスポーズされた場合の処理
        /// 
        /// 編集選択画面がディスポーズされた場合、編集選択画面で起動中のスレッドを終了する。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        private void PageScreen0113_Disposed(object sender, EventArgs e)
        {
            // スレッドの破棄を行う
            if (editAlbumSelector != null)
            {
                // 非同期で実行しているスレッドのイベント定義を削除
                editAlbumSelector.UnLoadImageEventHandler();
                // Both event handler removals come before CloseAllThread, so the selector's
                // handlers are detached before its threads are closed.
                editAlbumSelector.UnLoadThreadEventHandler();

                // 編集選択画面が終了時に編集選択画面の子クラスが保持しているすべてのスレッドを終了する。
                editAlbumSelector.CloseAllThread();
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info,
                    "All thread closed (editAlbumSelector).");
            }

            // ページ内で生成したイメージデータの破棄
            if (_A4Image != null)
            {
                _A4Image.Dispose();
            }
            if (_A5Image != null)
            {
                _A5Image.Dispose();
            }

            // The finish-edit mark is loaded at most once per instance and shared by all boxes, so
            // one Dispose here releases it for the whole screen.
            if (_finishEditMark != null)
            {
                _finishEditMark.Dispose();
            }
        }
        #endregion

        #region ■イベントハンドラ
        #region ▲ページイベント

        /// <summary>
        /// 画面ロード時の処理<BR></BR>
        /// <BR></BR>
        /// 処理概要　：　特になし<BR></BR>
        /// パラメータ：　sender      ：  呼出し元<BR></BR>
        /// 　　　　　　　e           ：  イベントパラメータ<BR></BR>
        /// </summary>
        private void PageScreen0113_Load(object sender, EventArgs e)
        {
            // 戻るボタンの背景画像を非表示に設定
            btn_GotoTop.BackgroundImageLayout = ImageLayout.None;
        }
        #endregion

        #region ▲テンプレート選択画面に戻る

        /// <summary>
        /// テンプレート選択画面に戻る
        /// 
        /// 検索方法選択画面に遷移する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        private void btn_GotoTop_Click(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            // Leaves for screen 0141 without changing the album list or the current summary.
            try
            {
                // 次画面へ遷移する
                // TOP画面へ遷移
                this.GotoScreen("0141");
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "btn_GotoTop_Click error.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }
        #endregion

        #region ▲編集選択画面の×ボタンプレス時の処理

        /// <summary>
        /// 編集選択画面の×ボタンプレス時の処理
        /// 
        /// 編集選択画面の×ボタンプレス時の処理
        /// ポップアップの実行
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        /// <exception cref="ServiceAppException">処理中に発生したエラーを通知する例外</exception>
        private void btnDel_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                // INFO040を表示して、OKならば処理を実行
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 screen = popup.CurrentScreen as PopupI001;
                    screen.Information = PopupI001.InformationType.Info040;
                    // Information 040 with OK and Cancel makes this a confirmation; any result
                    // other than OK cancels the delete.
                    screen.Button = PopupI001.ButtonType.OkCancel;

                    // The popup is modal over the parent form, so the delete only continues once
                    // the user has answered.
                    if (popup.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // The wait cursor set here is put back by
                        // editAlbumSelector_AfterDelButtonClicked when the selector reports the
                        // delete as done.
                        Cursor.Current = Cursors.WaitCursor;

                        // The selector passes the clicked AlbumBox as sender. Index is one-based:
                        // Index 3 reads albumSummaryList[2] and needs Count >= 3.
                        AlbumBox albumBoxControl = sender as AlbumBox;
                        int albumBoxIndex = albumBoxControl.Index;
                        List<AlbumSummary> albumSummaryList = ServiceData.GetInstance().CommonData.EditAlbumSummaryList;

                        if (albumSummaryList != null && albumSummaryList.Count >= albumBoxIndex)
                        {
                            AlbumSummary albumSummary = albumSummaryList[albumBoxIndex - 1];

                            // 編集中アルバム概略情報リストからの情報削除およびディスクからのデータ削除
                            UpdateEditAlbumSummaryList(albumSummary);

                            // Cancel = false lets the selector go on and remove the box; by now
                            // the album's data has been deleted and the summary list re-read from
                            // disk.
                            e.Cancel = false;
                        }
                        else
                        {
                            // An index past the end of the list is reported as fatal, and no album
                            // is deleted.
                            throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE,
                                "Index out of CommonData.EditAlbumSummaryList's range error.");
                        }
                    }
                    else
                    {
                        // Cancel = true keeps the album and its box; nothing is deleted.
                        e.Cancel = true;
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "btnDel_Click error.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }

        /// <summary>
        /// 編集選択画面の×ボタンの処理成功後の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        private void editAlbumSelector_AfterDelButtonClicked(object sender, EventArgs e)
        {
            // Pairs with the WaitCursor set in btnDel_Click after the user confirms.
            Cursor.Current = Cursors.Default; // カーソルを元に戻す
        }

        /// <summary>
        /// 編集選択画面の×ボタンの処理失敗時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        private void editAlbumSelector_DelButtonErrorHandler(object sender, EventArgs e)
        {
            // Runs when the selector reports a failed delete; it only shows error 016 over the
            // parent form.
            using (Popup popup = new Popup("E001"))
            {
                ((PopupE001)popup.CurrentScreen).ErrorMessage = PopupE001.ErrorMessageType.Error016;
                popup.ShowDialog(this.ParentForm);
            }
        }

        #endregion

        #region ▲編集選択画面の次ページ作成時の処理

        /// <summary>
        /// 編集選択画面の次ページ作成時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        private void editAlbumSelector_NextPageCreated(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                // The selector passes the new page's thumbnail boxes as sender; the direct cast
                // means any other sender type throws InvalidCastException, which is wrapped below.
                List<ThumbnailBox> thumbBoxes = (List<ThumbnailBox>)sender;

                // Five or fewer boxes select the no-shadow bitmaps; six or more, or a null list,
                // select the shadowed set. For example, a page with 4 boxes gets the _NoShadow
                // paths.
                if (thumbBoxes != null && thumbBoxes.Count <= 5)
                {
                    // In the no-shadow set, the disabled state uses the same normal image as the
                    // waiting state.
                    btn_GotoTop.DisableBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_NImagePath_NoShadow;
                    btn_GotoTop.PushedBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_CImagePath_NoShadow;
                    btn_GotoTop.WaitBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_NImagePath_NoShadow;

                    // ボタンの初期化
                    ViewController.InitializeSoundButton(btn_GotoTop);
                }
                else
                {
                    btn_GotoTop.DisableBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_DImagePath;
                    btn_GotoTop.PushedBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_CImagePath;
                    btn_GotoTop.WaitBitmapFilePath = PageScreen0113Setting.Default.btn_goToTop_NImagePath;

                    // ボタンの初期化
                    ViewController.InitializeSoundButton(btn_GotoTop);
                }

                // 戻るボタンの背景画像を非表示に設定
                btn_GotoTop.BackgroundImageLayout = ImageLayout.None;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "editAlbumSelector_NextPageCreated error.",
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }
        #endregion

        #region ▲編集選択画面の編集ボタンプレス時の処理

        /// <summary>
        /// 編集選択画面の編集ボタンプレス時の処理
        /// 
        /// 編集選択画面の編集ボタンプレス時の処理
        /// 編集画面へ遷移する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時アタッチイベント</param>
        /// <exception cref="ServiceAppException">処理中に発生したエラーを通知する例外</exception>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);

            try
            {
                // Index is one-based as in btnDel_Click; the size checks below read
                // albumSummaryList[Index - 1] directly.
                AlbumBox albumBoxControl = sender as AlbumBox;
                int albumBoxIndex = albumBoxControl.Index;
                List<AlbumSummary> albumSummaryList = ServiceData.GetInstance().CommonData.EditAlbumSummaryList;
                // ServiceData carries the product ID, category and template choices that this
                // method sets before leaving the screen.
                ServiceData serviceData = ServiceData.GetInstance();

                //加入予約情報サイズ判別用
                if (albumSummaryList[albumBoxIndex - 1].ProductName.Contains(A5))
                {
                    //作りたいフォトブックはA5の場合
                    //フォトブックサイズ情報セットA5
                    serviceData.ProductID = StringTable.GetInstance()
                        .GetString(11);
                    //ConfigDataのConfigCategoryListから判別用情報取得
                    try
                    {
                        // Single throws when no category name contains the A5 text, or when more
                        // than one does; either case is reported as Err044.
                        serviceData.CommonData.SelectedConfigCategory =
                            serviceData.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(A5));
                    }
                    catch (System.Exception ex)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Err044, "A5 data is not found.", ex);
                    }

                    // A category that matches but is not visible is treated the same as a missing
                    // one.
                    if (serviceData.CommonData.SelectedConfigCategory.Visible)
                    {
                        //ConfigDataのTemplateListListから判別用のTemplateListList情報セット
                        serviceData.CommonData.TemplateList =
                            serviceData.CommonData.TemplateListList.Single(x => x.ProductData.Id.Contains(A5));
                        // UpdateController runs only after TemplateList is set, so the controllers
                        // receive the A5 choice. The TemplateList Single above is outside the
                        // inner try, so a failed match ends in the outer catch with
                        // ErrorCode.NONE.
                        ControllerContainer.Instance().UpdateController(serviceData.CommonData);
                    }
                    else
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Err044, "A5 data is not found.");
                    }
                }
                else if (albumSummaryList[albumBoxIndex - 1].ProductName.Contains(A4))
                {
                    //作りたいフォトブックはA4の場合
                    //フォトブックサイズ情報セットA4
                    serviceData.ProductID = StringTable.GetInstance()
                        .GetString(10);
                    //ConfigDataのConfigCategoryListから判別用情報取得
                    try
                    {
                        // Same steps as the A5 branch, using the A4 text and string-table entry 10
                        // for the product ID.
                        serviceData.CommonData.SelectedConfigCategory =
                            serviceData.CommonData.ConfigCategoryList.Single(x => x.CategoryName.Contains(A4));
                    }
                    catch (System.Exception ex)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Err044, "A4 data is not found.", ex);
                    }

                    if (serviceData.CommonData.SelectedConfigCategory.Visible)
                    {
                        //ConfigDataのTemplateListListから判別用のTemplateListList情報セット
                        serviceData.CommonData.TemplateList =
                            serviceData.CommonData.TemplateListList.Single(x => x.ProductData.Id.Contains(A4));
                        ControllerContainer.Instance().UpdateController(serviceData.CommonData);
                    }
                    else
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Err044, "A4 data is not found.");
                    }
                }

                // When the product name contains neither size text, neither branch runs and the
                // ProductID, category and TemplateList already in ServiceData are used unchanged.
                // Default designs are set for the cover first, then for inner pages, and SizeInfo
                // is then taken from whichever TemplateList is current.
                ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook,
                    PageType.Cover);
                ControllerContainer.Instance().PhotoBookController.SetDefaultDesign(ServiceData.GetInstance().CommonData.PhotoBook,
                    PageType.Inner);

                //フォトブック情報にパーツサイズ情報セット
                serviceData.CommonData.PhotoBook.SizeInfo = serviceData.CommonData.TemplateList.ProductData.SizeInfo;

                // Checks for null and range again before loading; an index past the end throws
                // Err044.
                if (albumSummaryList != null && albumSummaryList.Count >= albumBoxIndex)
                {
                    AlbumSummary albumSummary = albumSummaryList[albumBoxIndex - 1];

                    // 中間データ格納場所のパスを指定して、指定場所の中間データをメモリ上に展開します。
                    try
                    {
                        // Loads this album's stored intermediate data into memory; any failure
                        // here or in the key-person load below becomes Err044 "Failed to load
                        // album data".
                        ControllerContainer.Instance().IntermediateController.Load(albumSummary);
                        // ログ情報を読み込む
                        CommonData.GetInstance().PhotoBook.CurrentAlbumSummary = albumSummary;
                        // CurrentAlbumSummary is set just above because the key-person load below
                        // reads the save directory through it. Market log loading only runs when
                        // MarketlogValid is set, and its failure is logged but not rethrown, so
                        // the album still opens.
                        try
                        {
                            if (CommonData.GetInstance().Config.MarketlogValid)
                            {
                                // The log folder is a Log subfolder beside the intermediate file:
                                // an IntermediateSavePath of D:\Save\Album1\data.xml gives
                                // D:\Save\Album1\Log.
                                ControllerContainer.Instance().MarketLogController.Load(Path.GetDirectoryName(albumSummary.IntermediateSavePath) + "\\Log");
                            }
                        }
                        catch (System.Exception marex)
                        {
                            string strerr = "MarketLog Load error.";
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, strerr);
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, marex.ToString());
                        }

                        //個別での処理
                        //人物情報を読み込む
                        ControllerContainer.Instance().PersonController.LoadKeyPerson(
                            Path.GetDirectoryName(CommonData.GetInstance().PhotoBook.CurrentAlbumSummary.
                                IntermediateSavePath),
                            CommonData.GetInstance().PersonSummary,
                            CommonData.GetInstance().ScreenData,
                            CommonData.GetInstance().ImageDataList.List);
                    }
                    catch (System.Exception ex)
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                        // The cause is kept as the inner exception, under ErrorCode.Err044.
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Err044, "Failed to load album data.",
                            ex);
                    }
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Err044,
                        "Index out of CommonData.EditAlbumSummaryList's range error.");
                }

                // 環境情報へ表示画面ＩＤ保存
                serviceData.CommonData.ScreenData.PrevScreenIDForIOAnalyze = "0113";

                // フラグを初期化
                serviceData.CommonData.ScreenData.IsRestartAlbum = true;

                // 次画面へ遷移する
                // ページ編集画面へ遷移
                this.GotoScreen("0401");
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "btnEdit_Click error.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }


        #endregion

        /// <summary>
        /// 中間データーの削除に伴って編集中という情報を削除
        /// </summary>
        /// <param name="albumSummary">編集中の概略情報</param>
        private void UpdateEditAlbumSummaryList(AlbumSummary albumSummary)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                // Deleting the album and re-reading the list both use the same save-folder key,
                // path and name from YAConfig.
                YAConfig config = ServiceData.GetInstance().Config;
                IntermediateController intermediateController = ControllerContainer.Instance().IntermediateController;

                // 編集完了時に編集中アルバムのリストから中間データ格納場所フォルダを削除するメソッドをコール
                intermediateController.Delete(albumSummary, config.SaveFolderKey, config.SaveFolderPath,
                    config.SaveFolderName);

                // 編集中アルバム概略情報リストの取得
                List<AlbumSummary> albumSummaryList = intermediateController.GetEditAlbums(config.SaveFolderKey,
                    config.SaveFolderPath, config.SaveFolderName);
                // The list is re-read from disk after the delete instead of dropping one entry, so
                // it holds what remains in the save folder. An empty or null result is stored
                // without sorting.
                if (albumSummaryList != null && albumSummaryList.Count > 0)
                {
                    PageScreen0112.SortByEditDate(ref albumSummaryList);
                }
                // SortByEditDate takes the list by ref, and that local reference is what is stored
                // back into ServiceData.
                ServiceData.GetInstance().CommonData.EditAlbumSummaryList = albumSummaryList;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "UpdateEditAlbumSummaryList error.",
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }

        /// <summary>
        /// 編集選択画面の各アイテム表示時の処理
        /// 
        /// 編集選択画面上にアイテムを表示する時に各アイテムの表示項目を設定する。
        /// </summary>
        /// <param name="albumBox">編集選択画面の各アイテム</param>
        private void SetAlbumBoxProperties(AlbumBox albumBox)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                // ラベルのオフセット
                albumBox.LabelOffset = new System.Drawing.Point(44, 236);

                // サムネイルの大きさ
                albumBox.AlbumThumbSize = new System.Drawing.Size(149, 210);

                // サムネイルのオフセット
                albumBox.AlbumThumbOffset = new System.Drawing.Point(20, 24);

                // サイズラベルのオフセット（Ａ５）
                albumBox.SizeLabelOffset = new System.Drawing.Point(100, 0);

                // ラベルフォント
                albumBox.LabelRow1Font =
                    new System.Drawing.Font("メイリオ", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                albumBox.LabelRow2Font =
                    new System.Drawing.Font("メイリオ", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

                // ラベルのフォント色
                int r = PageScreen0113Setting.Default.label_Font_Color_R;
                int g = PageScreen0113Setting.Default.label_Font_Color_G;
                int b = PageScreen0113Setting.Default.label_Font_Color_B;

                // The label colour channels come from settings; Color.FromArgb throws
                // ArgumentException for a value outside 0 to 255, which ends up as a fatal
                // ServiceAppException.
                albumBox.LabelBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(r, g, b));

                // 編集中アルバム概略情報の中から基本項目の一部を編集選択画面の各アイテムに設定
                List<AlbumSummary> albumSummaryList = ServiceData.GetInstance().CommonData.EditAlbumSummaryList;
                // Index is one-based: box 1 reads albumSummaryList[0], and a box past the end of
                // the list throws.
                int albumBoxIndex = albumBox.Index;

                if (albumSummaryList != null && albumSummaryList.Count >= albumBoxIndex)
                {

                    //サイズチェック
                    //A5
                    if (albumSummaryList[albumBoxIndex - 1].ProductName.Contains(A5))
                    {
                        // A5 albums load the A5 size label from file for each box and keep the
                        // latest one in the shared static field.
                        _A5Image = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_Booksize_A5);
                        albumBox.SizeLabelImage = _A5Image;
                    }
                    //A4
                    //ファイルが存在している
                    else if (File.Exists(PageScreen0113Setting.Default.pic_Booksize_A4))
                    {
                        // Any album without the A5 text gets the A4 label, but only when that
                        // image file exists; otherwise A4visible is false and no size label image
                        // is set.
                        _A4Image = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_Booksize_A4);
                        albumBox.SizeLabelImage = _A4Image;
                        albumBox.A4visible = true;
                    }
                    else
                    {
                        albumBox.A4visible = false;
                    }
                    // String-table entry 201 is the date format; EditDateTime.Value throws
                    // InvalidOperationException if the album has no edit date.
                    string editDateFormat = StringTable.GetInstance().GetString(201);
                    // 日付
                    albumBox.LableRow1Text = albumSummaryList[albumBoxIndex - 1].EditDateTime.Value.ToString(editDateFormat);

                    // アルバム名
                    string albumName = TextUtility.Left(albumSummaryList[albumBoxIndex - 1].AlbumName, 10);
                    // The second label row holds the album name after TextUtility.Left with 10,
                    // the same call used for the import success message.
                    albumBox.LableRow2Text = albumName;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE,
                        "Index out of CommonData.EditAlbumSummaryList's range error.");
                }

                // サムネイルの影のオフセット
                albumBox.ShadowOffset = new System.Drawing.Point(0, 24);

                // ラベル１行目のオフセット
                albumBox.LableRow1Margin = new System.Drawing.Point(0, 14);

                // ラベル２行目のオフセット
                albumBox.LableRow2Margin = new System.Drawing.Point(0, 26);

                // ボタン編集のオフセット
                albumBox.BtnEditOffset = new System.Drawing.Point(29, 169);

                // ボタン削除のオフセット
                albumBox.BtnDelOffset = new System.Drawing.Point(20, 24);

                // ボタンのビットマップパス
                albumBox.BtnEditPushedBitmapFilePath = PageScreen0113Setting.Default.btn_Album_Edit_C;
                albumBox.BtnEditWaitBitmapFilePath = PageScreen0113Setting.Default.btn_Album_Edit_N;
                albumBox.BtnDelPushedBitmapFilePath = PageScreen0113Setting.Default.btn_Album_Delete_C;
                albumBox.BtnDelWaitBitmapFilePath = PageScreen0113Setting.Default.btn_Album_Delete_N;

                // ボタンを表示する
                albumBox.IsHideEditBtn = false;
                albumBox.IsHideDelBtn = false;

                // Cleared first, so only completed albums end up with a mark image.
                albumBox.FinishEditMarkImage = null;

                if (albumSummaryList[albumBoxIndex - 1].IsCompleteEdit)
                {
                    // The mark image is loaded once per screen instance and shared by every
                    // completed album's box; the Disposed handler releases it.
                    if (_finishEditMark == null)
                    {
                        _finishEditMark = System.Drawing.Image.FromFile(PageScreen0113Setting.Default.pic_FinishEditMark);
                    }
                    //Offset
                    albumBox.FinishEditMarkImage = _finishEditMark;
                    albumBox.FinishEditMarkOffset = PageScreen0113Setting.Default.pic_FinishEditMarkLocale;
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "SetAlbumBoxProperties error.",
                    ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }

        /// <summary>
        /// Goes straight to screen 1215 without the logging and exception wrapping the other
        /// handlers use; the button is only visible after a login.
        /// </summary>
        private void btn_goToCart_Click(object sender, EventArgs e)
        {
            this.GotoScreen("1215");
        }

        //インポート                          
        private void btn_import_Click(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                var myDataPath = (string) null;

                // The using block disposes the dialog after the selection is handled, including
                // after AlbumImport returns.
                using (var ofd = new OpenFileDialog())
                {
                    // 入力ファイルを選択するダイアログ生成
                    // ファイル選択ダイアログ用のフィルターの取得
                    ofd.Filter = string.Format(StringTable.GetInstance().GetString(ONE_EXTENSION_KEY_NUMBER),
                        EXTENSION_KEYT);
                    // Opens in the user's Documents folder (SpecialFolder.Personal) and allows one
                    // file, with a filter built from string-table entry 5009 formatted with
                    // album.yad.
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    ofd.RestoreDirectory = false;
                    ofd.Title = StringTable.GetInstance().GetString(OFD_KEY_NUMBER);
                    ofd.Multiselect = false;

                    // With RestoreDirectory false, the dialog can change the process working
                    // directory, so the directory is saved before ShowDialog and restored after
                    // it, and relative paths keep resolving as before.
                    var currentPath = Directory.GetCurrentDirectory();
                    var result = ofd.ShowDialog();
                    Directory.SetCurrentDirectory(currentPath);

                    // Cancel or closing the dialog does nothing; only OK passes the chosen path to
                    // AlbumImport.
                    if (result == DialogResult.OK)
                    {
                        myDataPath = ofd.FileName;
                        AlbumImport(myDataPath);
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "btn_import_Click error.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }

        /// <summary>
        /// アルバムのインポート処理
        /// </summary>
        /// <param name="dataPath">アルバムのファイルパス</param>
        private void AlbumImport(string dataPath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.InFunc);
            try
            {
                // An album whose IntermediateSavePath equals the chosen path, ignoring case, is
                // already listed; the user is told and nothing is imported.
                foreach (AlbumSummary album in ServiceData.GetInstance().CommonData.EditAlbumSummaryList)
                {
                    // 読み込むアルバムを発見した時は処理終了
                    if (string.Equals(album.IntermediateSavePath, dataPath, StringComparison.OrdinalIgnoreCase))
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn,
                            string.Format("The album:{0} already exists.", dataPath));

                        string strskey = StringTable.GetInstance().GetString(IMPORT_SAMEALBUM_MESSAGE_FORMAT);
                        // Message 9101 is formatted with the existing album's edit date and name.
                        string renewmessage = string.Format(strskey, album.EditDateTime, album.AlbumName);
                        MessageBox.Show(renewmessage, "",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // 読み込むアルバムの概要情報取得
                AlbumSummary summary =
                    ControllerContainer.Instance().IntermediateController.CreateAlbumSummary(dataPath);

                // 読み込んだアルバムの保存先を記録
                if (summary == null ||
                    !(ControllerContainer.Instance().ConfigController as YAConfigController).WriteSaveDataPath(dataPath))
                {
                    // Import stops when no summary can be built from the file or the save path
                    // cannot be recorded. WriteSaveDataPath is never called for a null summary,
                    // because || stops at the first true test.
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn,
                        string.Format("Failed to import the album:{0}.", dataPath));

                    // Error 034 with a single OK button is shown modally over the parent form
                    // before returning.
                    using (Popup popup = new Popup("E001"))
                    {
                        PopupE001 screen = popup.CurrentScreen as PopupE001;
                        screen.ErrorMessage = PopupE001.ErrorMessageType.Error034;
                        screen.Button = PopupE001.ButtonType.Ok;
                        popup.ShowDialog(this.ParentForm);
                    }

                    return;
                }


                // Adding to the list, sorting and rebuilding the thumbnails run as one action
                // handed to WaitCircle, which is set to be top-most over the parent form.
                Action action = () =>
                {
                    // 一覧画面にアルバムを表示させるリストに追加する
                    ServiceData.GetInstance().CommonData.EditAlbumSummaryList.Add(summary);

                    // 編集中アルバム概略情報リストに編集開始日の降順でソートする。
                    List<AlbumSummary> albumSummaryList = ServiceData.GetInstance().CommonData.EditAlbumSummaryList;
                    // Sorting after the add places the imported album among the others by its edit
                    // date instead of leaving it at the end.
                    if (albumSummaryList != null && albumSummaryList.Count > 0)
                    {
                        PageScreen0112.SortByEditDate(ref albumSummaryList);
                    }

                    // 一覧画面にアルバムを表示させるリストを更新する。
                    editAlbumSelector.DataList.Clear();

                    // 編集選択画面の表示情報を登録
                    foreach (AlbumSummary album in albumSummaryList)
                    {
                        // DataList is cleared and refilled from the whole sorted list with the
                        // same steps as InitializeEditAlbumSelector, so entry order matches list
                        // order again after the sort.
                        ImageData thumbData = new ImageData();

                        //20150718編集選択画面の開く際、並べる配置はおかしい
                        if (!File.Exists(album.ImageFilePath))
                        {
                            thumbData.OriginalFilePath = PageScreen0113Setting.Default.pic_unableAlbumImageFile;
                        }
                        else
                        {
                            thumbData.OriginalFilePath = album.ImageFilePath;
                        }
                        MetaData metaData = new MetaData();
                        System.Drawing.Size metaSize = new System.Drawing.Size(0, 0);
                        ImageHelper.GetMetaData(thumbData.OriginalFilePath, ref metaData, metaSize, metaSize);
                        //変更日表示
                        metaData.DateTimeOriginal = album.EditDateTime;
                        thumbData.MetaData = metaData;
                        editAlbumSelector.DataList.Add(thumbData);
                    }

                    // 編集中アルバム概略情報リストを更新
                    editAlbumSelector.UpdateThumbnailSelector();
                };

                WaitCircle w = new WaitCircle(action);
                w.WaitCircleFormTopMost = true;
                w.ExecuteWithoutWaitOne(ParentForm);

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info,
                    string.Format("The album:{0} has been successfully imported .", dataPath));

                // Message 9004 gets the imported album's short edit date and its name after
                // TextUtility.Left with 10; EditDateTime.Value throws if the date is missing.
                string skey = StringTable.GetInstance().GetString(IMPORT_MESSAGE_FORMAT);
                string message =
                    string.Format(skey, summary.EditDateTime.Value.ToShortDateString(), TextUtility.Left(summary.AlbumName, 10));
                // SERVICE_NAME is 0, so 0 + "0" is the string "00", and Int32.Parse gives key 0
                // for the caption.
                MessageBox.Show(message, StringTable.GetInstance().GetString(Int32.Parse(PageScreen0113.SERVICE_NAME + "0")),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());
                // Any failure during import, including a null config controller cast, is logged
                // and wrapped as "Album import error." with ErrorCode.NONE.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NONE, "Album import error.", ex);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.OutFunc);
            }
        }

        #endregion
    }
}
