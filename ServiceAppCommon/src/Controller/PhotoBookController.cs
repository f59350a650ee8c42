/*
 * Holds the constants, temporary-folder handling and page-navigation helpers for the photobook
 * preview controller. The preview spool folder path and the timestamped compose-image folder are
 * kept as fields, so CleanUp and both DeletePreviewSpoolFile overloads work on the same spool
 * location. The compose-image folder is built lazily under the system temp folder. The navigation
 * methods read the photobook's PageBase list to map a page to its printed left-page number or to
 * step forward to another page. Print side and title-page settings come from the shared CommonData
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

using ServiceApp.Common;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Log;

using AlroBex.Utility;
using NorsaVex.Interfaces;
using System.Drawing.Drawing2D;
using ServiceApplication.Layout;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// フォトブックプレビュー制御を行うクラス
    /// </summary>
    public partial class PhotoBookController
    {
        #region メンバ

        /// <summary> 画像ドラッグ時の不透明度 </summary>
        private const float DRAG_OPCITY = 0.5f;
        /// <summary>出力サイズ一覧（XML）のフォルダ</summary>
        private const string _sizeDir = "PhotoBookLayout\\NorsaVexPhotoBook\\";
        /// <summary>自動レイアウトテンプレートファイルのフォルダパス</summary>
        private const string _autoLayoutTemplateDir = "AutoLayout\\Template";
        /// <summary>結果xmlファイル名</summary>
        private const string _layoutResultsFileName = "layout.xml";
        /// <summary>画像なしの場合のフレームキー </summary>
        private const int KEY_DEFAULT_IMAGE = 4;
        /// <summary>見開き１ページ分の画像がある場合</summary>
        private const int PAGE_COUNT_PER_SPREAD_BOTH = 2;
        /// <summary>見開き１ページ分の画像がある場合</summary>
        private const int PAGE_COUNT_PER_SPREAD_ONE = 1;
        /// <summary>レコメンド機能　月切り替えモード　月/ページ</summary>
        public const int RECOMMEND_MODE_SWITCHING_MONTH = 1;
        /// <summary>型紙プレビューファイルのパス</summary>
        private string _previewSpoolPath;
        /// <summary>フロントページプレビューファイル名</summary>
        private const string _frontPagePreview = "frontpage_preview.yaim";
        /// <summary>
        /// iBase のインストールパス
        /// </summary>
        private string _iBaseInstallPath;
        /// <summary>
        /// プレビューのモード
        /// </summary>
        private PreviewMode _previewMode;
        /// <summary>
        /// 背景イメージの補間モード
        /// </summary>
        private InterpolationMode _interpolationMode;
        /// <summary>
        /// 1年あたりの月数[月]
        /// </summary>
        private const int MONTH_PER_YEAR = 12;
        /// <summary>枠・背幅ガイド線の色（ビューアの edgeColor と同じ灰色）</summary>
        public static readonly Color GRAYEDGE = Color.Gray;
        /// <summary>削除予約画像に重ねる半透明の塗り色</summary>
        private static readonly Color REMOVE_RESERVE_FILLCOLOR = Color.FromArgb(128, Color.White);
        /// <summary>背幅1mmが見開き幅（A4見開き約430mm）に占める割合</summary>
        private const double SpineWidthRate = 1.0 / 430.0;
        /// <summary>デザインテキストの年の置換文字列（正規表現）</summary>
        private const string DateFormatYearString = "YYYY";
        /// <summary>デザインテキストの月の置換文字列（正規表現）</summary>
        private const string DateFormatMonthString = "MM";
        /// <summary>長期とみなす期間[月]（4ヶ月以上）</summary>
        private const int LONG_TERM_MONTHS = 4;
        /// <summary>日時フォーマット(yyyyMMddHHmm)</summary>
        private const string DTIME_FMT_YMDHM = "yyyyMMddHHmm";
        /// <summary>合成前画像保存ルートフォルダ名</summary>
        private const string TEMP_COMPOSE_FOLDER_DRAVONOR = "DRAVONOR";
        /// <summary>合成前画像保存ルートフォルダ名</summary>
        private const string TEMP_COMPOSE_FOLDER = "DRAVONOR\\YearAlbum";
        /// <summary>合成前画像保存ルートフォルダ </summary>
        private string _composeImageFolderPath = string.Empty;
        /// <summary>モンタージュ素材再配置用画像フォルダ </summary>
        private string _montageImageFolderPath = string.Empty;
        /// <summary>画像なしページのID</summary>
        private const int NO_IMAGE_PAGEID = 999;
        /// <summary>脊幅キャッシュ</summary>
        private Dictionary<int, int> _spineWidthList;
        /// <summary>テンプレートリスト</summary>
        private TemplateList _templateList;
        /// <summary>背景色</summary>
        private Color _backGroundColor;
        /// <summary>枠色</summary>
        private Color _borderColor;
        /// <summary>フォント名</summary>
        private string _fontName;
        /// <summary>フォントサイズ</summary>
        public uint _fontSize;
        /// <summary>hepler.exe PID</summary>
        private int _helperId;
        /// <summary>カレンダー用保存フォルダ名</summary>
        public const string CalendarFolderName = "Calendar";
        /// <summary>カレンダー画像ファイル名ベース</summary>
        private const string CalendarFileNamePrefix = "Calendar";
        /// <summary>カレンダー画像ファイル名用の月番号文字列</summary>
        private const string CalendarFileNameSuffixOdd = "0";
        /// <summary>カレンダー画像ファイル名用の月番号文字列</summary>
        private const string CalendarFileNameSuffixEven = "1";
        /// <summary>拡張子</summary>
        private const string CalendarFileNameExtension = ".png";
        /// <summary>ランダム配置スタートフレームインデックス</summary>
        int RandomStartIndex = 0;
        /// <summary>表紙のプレビューができているファイル数</summary>
        private const int PREVIEW_FILECOUNT_FRONT = 3;
        
        /// <summary>
        /// Preview file names, one per page kind; the middle-page name is a composite format string
        /// whose {0} must be filled with string.Format.
        /// </summary>
        public const string PREVIEW_FMT_TITLE = "Title.yaim";
        public const string PREVIEW_FMT_MIDDLE = "Middle{0}.yaim";
        public const string PREVIEW_FMT_FRONT = "Front.yaim";
        public const string PREVIEW_FMT_BACKFRONT = "BackFront.yaim";
        public const string PREVIEW_FMT_COLOPHON = "Colophon.yaim";
        public const string PREVIEW_FMT_SPINE = "Spine.yaim";

        /// <summary>
        /// Japanese labels for the three front-title photo modes: tile, random and no photo.
        /// </summary>
        private const string FrontTitleMode_Tile = "タイル";
        private const string FrontTitleMode_Random = "ランダム";
        private const string FrontTitleMode_None = "写真なし";
        /// <summary>
        /// レイアウト作成クラス
        /// </summary>
        private LayoutCreator layoutCreater = null;
        /// <summary>合成クラス</summary>
        private ServiceApplication.ComposeProcess.ComposeEngine composeEng = null;
        /// <summary>画像読込スレッドで使用する画像情報リスト </summary>
        private List<ImageData> targetImageListNew = null;
        /// <summary>ページの画像がないかどうか</summary>
        private bool isNoImageData = false;
        /// <summary>最新の注文条件情報を持っているかどうか</summary>
        private bool hasLatestOrderCondition = false;
        /// <summary>デバッグ用の画面</summary>
        private Form _mainForm = null;
        /// <summary> 欠損画像プレビュー用の代替画像ファイルパス </summary>
        private string _strMissingImagePath;
        /// <summary>ページ描画の排他用オブジェクト</summary>
        private object _syncDrawPageObject = new object();
        #endregion メンバ

        #region プロパティ

        /// <summary> フロントページプレビューファイル名 </summary>
        public string FrontPagePreview { get { return _frontPagePreview; } }

        /// <summary>
        /// helper.exe PID 設定、参照用
        /// </summary>
        public int HelperId
        {
            get { return _helperId; }
            set { _helperId = value; }
        }

        ///  <summary>
        ///  合成前画像保存ルートフォルダ取得、設定
        /// </summary>
        public string ComposeImageFolderPath
        {
            // On the first read, or after the field has been set back to string.Empty, a new path
            // is built as temp folder + DRAVONOR\YearAlbum + a yyyyMMddHHmm stamp, so folders
            // created in different minutes get different names.
            get
            {
                // キャッシュがない場合は生成
                if (_composeImageFolderPath == string.Empty)
                {
                    DateTime day = DateTime.Now;
                    _composeImageFolderPath = Path.Combine(Path.Combine(Path.GetTempPath(),TEMP_COMPOSE_FOLDER),day.ToString(DTIME_FMT_YMDHM));
                }
                // Existence is checked on every read, not only when the path is built. CleanUp
                // deletes the whole YearAlbum parent but keeps the cached path, so the next read
                // recreates that same stamped folder.
                if (!Directory.Exists(_composeImageFolderPath))
                {
                    Directory.CreateDirectory(_composeImageFolderPath);
                }
                return _composeImageFolderPath;
            }
            // The value is stored as given; only string.Empty triggers regeneration in the getter,
            // so a null value is not replaced by a generated path.
            set { _composeImageFolderPath = value; }
        }

        /// <summary>年齢ページ年代表示 開始年</summary>
        public int StartYear { get; set; }

        /// <summary>
        /// 実行しているメインフォーム設定、取得
        /// </summary>
        public Form MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// 欠損画像プレビュー用の代替画像ファイルパス取得、設定
        /// </summary>
        public string MissingImagePath
        {
            get { return _strMissingImagePath; }
            set { _strMissingImagePath = value; }
        }
        #endregion プロパティ

        /// <summary>コンストラクタ</summary>
        public PhotoBookController()
        {
        }

        #region メソッド

        /// <summary>
        /// リソースの開放を行う
        /// </summary>
        public void CleanUp()
        {
            // Each method here logs entry first and logs exit in finally, even on early return or
            // exception. ServiceAppException is rethrown unchanged so its level and code survive,
            // and any other exception is logged and wrapped as a fatal ErrorCode.System
            // ServiceAppException.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.InMethod);
            try
            {
                // The && short-circuits, so deletion is attempted only when the spool folder
                // exists. A false result from DeleteFolder is only logged as a warning and does
                // not throw.
                if (Directory.Exists(_previewSpoolPath) &&
                    !IOController.DeleteFolder(_previewSpoolPath))
                {
                    string msg = string.Format(@"delete failed. [{0}]", _previewSpoolPath);
                    LogWriterCS.Instance.WriteLog(LogLevel.Warning, msg);
                }
                
                //合成用画像ファイル一時保存フォルダを削除
                string sDir = System.IO.Path.Combine(Path.GetTempPath(), TEMP_COMPOSE_FOLDER);
                // Removes the YearAlbum parent, which covers every stamped compose folder under
                // it, not just the current one; the result of the delete is not checked.
                AlroBex.Utility.IOController.DeleteFolder(sDir);
                
                // Cleared so that the latest order condition must be obtained again after cleanup.
                hasLatestOrderCondition = false;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Warning, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "failed to clean up.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.OutMethod);
            }
        }

        /// <summary>
        /// 型紙プレビューファイルを削除する
        /// </summary>
        public void DeletePreviewSpoolFile()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.InMethod);
            try
            {
                // Unlike CleanUp, this empties the spool folder but leaves the folder itself in
                // place for further previews.
                if (Directory.Exists(_previewSpoolPath) &&
                    !IOController.DeleteAllFilesInFolder(_previewSpoolPath))
                {
                    string msg = string.Format(@"delete failed. [{0}]", _previewSpoolPath);
                    LogWriterCS.Instance.WriteLog(LogLevel.Warning, msg);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Warning, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "failed to clean up.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.OutMethod);
            }
        }

        /// <summary>
        /// 不要プレビューファイルを削除する
        /// </summary>
        /// <param name="pageList">対象のフォトブックデータ</param>
        public void DeletePreviewSpoolFile(List<Page> pageList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.InMethod);
            try
            {
                // A null or empty list is a no-op; the exit log is still written by finally.
                if (pageList == null || pageList.Count == 0)
                {
                    return;
                }
                // 削除対象
                pageList.ForEach(x =>
                {
                    //EditPage
                    if (x.Type == PageType.Top)
                    {
                        // A Top page also owns the front-page preview file, which is deleted in
                        // addition to the files listed in its PreviewInfo.
                        string path = System.IO.Path.Combine(_previewSpoolPath, FrontPagePreview);
                        AlroBex.Utility.IOController.DeleteFile(path);
                    }

                    // Each preview file name is resolved relative to the spool folder, and
                    // DeleteFile's result is not checked.
                    foreach (PreviewInfo y in x.PreviewInfo)
                    {
                        string fileName = System.IO.Path.Combine(_previewSpoolPath, y.FileName);
                        AlroBex.Utility.IOController.DeleteFile(fileName);
                    }
                });


            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Warning, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "failed to clean up.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.OutMethod);
            }
        }

        /// <summary>
        /// 指定したページの左側のページ情報を取得する。
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="page">対象のページ情報。</param>
        /// <returns>左側のページ番号</returns>
        public int GetLeftPageNumber(PhotoBook photobook, Page page)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.InMethod);

            try
            {
                // A null photobook, PageBase or page returns -1, the same value as a page that is
                // not found, so callers cannot tell these cases apart.
                if (photobook == null)
                {
                    return -1;
                }

                if (photobook.PageBase == null)
                {
                    return -1;
                }

                if (page == null)
                {
                    return -1;
                }

                //表紙を含めるかどうか（タイトルページ有無 かつ 表紙含む装丁ならば true, それ以外は false）
                bool isIncludeTopPageInPageCount = false;
                // This uses the shared CommonData photobook and template list, not the photobook
                // argument. The flag is true only when the design has at least one Title page and
                // the product supports a title page.
                if ((CommonData.GetInstance().PhotoBook.Design.PageDesignList.Count(x => x.Type == PageType.Title) > 0)
                   && CommonData.GetInstance().TemplateList.ProductData.HasTitlePage)
                {
                    isIncludeTopPageInPageCount = true;
                }

                // Returns the number for the first PageBase entry that matches page.
                for (int idx = 0; idx < photobook.PageBase.Count; idx++)
                {
                    if (photobook.PageBase[idx] == page)
                    {
                        // The print side also comes from CommonData, not from the photobook
                        // argument.
                        PrintSide side = CommonData.GetInstance().PhotoBook.Design.Side;
                        if (side == PrintSide.Both)
                        {
                            if (isIncludeTopPageInPageCount)
                            {
                                // In double-sided printing each PageBase entry after index 0
                                // counts as a two-page spread. With a title page, index 1 gives 0
                                // and index 3 gives (3-1)*2 = 4; without one, the +1 shifts these
                                // to 1 and 5.
                                return (idx - 1) * PAGE_COUNT_PER_SPREAD_BOTH;
                            }
                            else
                            {
                                return (idx - 1) * PAGE_COUNT_PER_SPREAD_BOTH + 1;
                            }
                        }
                        else
                        {
                            // In single-sided printing the left-page number is simply the list
                            // index.
                            return idx;
                        }
                    }
                }
                // Reached when page is not an entry of PageBase.
                return -1;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                // The page and photobook state is not written to the log, only ex.Message, and it
                // is wrapped as fatal.
                string msg = "failed to count page number.";
                LogWriterCS.Instance.WriteLog(LogLevel.Warning, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.OutMethod);
            }

        }


        /// <summary>
        /// 指定したページ以降にある、次の中ページ情報を取得する。
        /// </summary>
        /// <param name="offset">取得する中ページ位置の指定 0... currentPageで指定したページを取得、1... currentPageで指定したページの次にある中ページページ情報を取得</param>
        /// <param name="book">編集しているフォトブックの情報</param>
        /// <param name="currentPage">対象のページ情報。</param>
        /// <returns>指定した情報以降にある次の中ページページ情報</returns>
        public Page GetNextMiddlePage(int offset, PhotoBook book, Page currentPage)
        {
            List<Page> pageList = book.PageBase;

            // Records list positions of Middle pages only; other page kinds stay in PageBase but
            // can never be returned.
            List<int> middlePageIndexList = new List<int>();
            for (int i = 0; i <= pageList.Count - 1; i++)
            {
                if (pageList[i].Type == PageType.Middle)
                {
                    middlePageIndexList.Add(i);
                }
            }

            int currentIndex = 0;
            if (currentPage != null)
            {
                // IndexOf gives -1 when currentPage is not in the list, and the offset is then
                // added to -1.
                currentIndex = pageList.IndexOf(currentPage);
            }
            else
            {
                // With no current page the search starts at the first middle page; if the book has
                // no middle pages, indexing the empty list throws ArgumentOutOfRangeException.
                currentIndex = middlePageIndexList[0];
            }

            // The offset counts raw list positions, not middle pages, and the target must itself
            // be a middle page. With middle pages at 2, 3 and 5, current index 3 and offset 1 give
            // 4, which is not middle, so null is returned even though 5 exists.
            if (middlePageIndexList.Contains(currentIndex + offset))
            {
                return pageList[currentIndex + offset];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 指定したページの次にある、左右ページを含むページ情報リストを返す。
        /// </summary>
        /// <param name="offset">取得するページ位置の指定 0... currentPageで指定したページを取得、1... currentPageで指定したページの次のページ </param>
        /// <param name="book">対象の編集中のフォトブックの情報。</param>
        /// <param name="currentPage">対象のページ情報。未指定の場合 目次ページを返す</param>
        /// <returns>指定したページを含む左右する対象のページ情報リスト。</returns>
        public Page GetNextPage(int offset, PhotoBook book, Page currentPage)
        {
            List<Page> pageList = book.PageBase;

            // A null currentPage starts from index 0, the first entry of PageBase, whatever its
            // type.
            int currentIndex = 0;
            if (currentPage != null)
            {
                // If currentPage is not in the list, IndexOf returns -1 before the offset is
                // applied.
                currentIndex = pageList.IndexOf(currentPage);
            }
            else
            {
                currentIndex = 0;
            }
            // The offset is a plain step through PageBase, so pages of every type are counted.
            currentIndex += offset;

            // Only the upper bound is checked. With 6 pages, current index 4 and offset 1 return
            // index 5, while offset 2 gives 6 and returns null; a negative result would make the
            // indexer throw.
            if (currentIndex < pageList.Count())
            {
                return pageList[currentIndex];
            }
            else
            {
                // Null signals that the offset stepped past the last page.
                return null;
            }
        }

        #endregion メソッド
    }
}
