/*
 * Holds the application's shared settings as one mutable object, plus ColorTable, which pairs an
 * id string with a Color. Nearly every member is a plain get/set over a backing field, with no
 * validation and no change notification, so whatever a caller assigns is exactly what later
 * readers get. A few members compute instead: AspectWarning derives a ratio from AspectWarningSize
 * on every read, StartYear falls back to the current year, GetDisplayFontName maps through two
 * position-matched arrays, and the IOCache getters read the ends of an array. The sound flags live
 * in a dictionary behind a getter/setter pair. Nothing here loads or saves values; they stay in
 * memory until someone sets them.
 */
using TalraLix.Controller;
using AlroBex.Core;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace YearAlbum.Model
{
    /// <summary>フチ時背景パターンの設定</summary>
    public class ColorTable
    {
        /// <summary>フチ時背景パターンID</summary>
        public string Id { get; set; }

        /// <summary>フチ時背景パターンの色</summary>
        public Color Color { get; set; }
    }

    /// <summary>
    /// 年賀状の共通情報
    /// </summary>
    public class YAConfig
    {
        /// <summary>空き容量が足りない場合にエラーが発生するサイズ[Byte]</summary>
        public long ComposeMinFreeSpace { get; set; }

        /// <summary>既定の保存先フォルダ</summary>
        public string DefaultSaveFolder { get; set; }

        /// <summary>
        /// サービス省略名
        /// </summary>
        private string _serviceShortName = "YA1";

        /// <summary>
        /// タイトルヘッダー
        /// </summary>
        public string WindowTitle { get; set; }

        /// <summary>
        /// サービス省略名
        /// </summary>
        public string ServiceShortName
        {
            // Returns "YA1" until a caller assigns something else.
            get { return _serviceShortName; }
            // Stored as given; null or an empty string is accepted and returned unchanged by the
            // getter.
            set { _serviceShortName = value; }
        }

        /// <summary>
        /// PNSの確認(未登録・利用期間前は false)日付
        /// </summary>
        private string _PNSCheckDate = string.Empty;

        /// <summary>
        /// PNSの確認(未登録・利用期間前は false)日付
        /// </summary>
        public string PNSCheckDate
        {
            // Kept as a raw string that starts empty; no date parsing or format check happens
            // here, so any comparison against a real date is the caller's job.
            get { return _PNSCheckDate; }
            set { _PNSCheckDate = value; }
        }

        /// <summary>
        /// PNS利用条件
        /// </summary>
        private AccountingController.LimitType _pNSLitmitType;

        /// <summary>
        /// PNS利用条件
        /// </summary>
        public AccountingController.LimitType PNSLitmitType
        {
            // The backing field has no initializer, so until set this returns the LimitType member
            // whose underlying value is zero.
            get { return _pNSLitmitType; }
            set { _pNSLitmitType = value; }
        }

        /// <summary>
        /// PNS利用回数のカウント
        /// </summary>
        private AccountingController.AccountType _pNSAccountType = AccountingController.AccountType.NoAccount;

        /// <summary>
        /// PNS利用回数のカウント
        /// </summary>
        public AccountingController.AccountType PNSAccountType
        {
            // Unlike the limit type, this starts explicitly at NoAccount rather than at the enum's
            // zero value.
            get { return _pNSAccountType; }
            set { _pNSAccountType = value; }
        }

        /// <summary>
        /// CustomerInfoの表示設定
        /// </summary>
        private int _customerInfoVisibleValue;

        /// <summary>
        /// CustomerInfoの表示設定
        /// </summary>
        public int CustomerInfoVisibleValue
        {
            // An int rather than a bool, and starts at 0; this class gives no meaning to
            // particular values, it only stores them.
            get { return _customerInfoVisibleValue; }
            set { _customerInfoVisibleValue = value; }
        }

        /// <summary>
        /// 追加注文画面の表示設定
        /// </summary>
        private int _addOrderScreenVisible;

        /// <summary>
        /// 追加注文画面の表示設定
        /// </summary>
        public int AddOrderScreenVisible
        {
            // Starts at 0; any meaning for nonzero values is defined by the code that reads it.
            get { return _addOrderScreenVisible; }
            set { _addOrderScreenVisible = value; }
        }

        /// <summary>
        /// 追加注文画面のボタンタイムアウト設定
        /// </summary>
        private int _addOrderScreenTimeout;

        /// <summary>
        /// 追加注文画面のボタンタイムアウト設定
        /// </summary>
        public int AddOrderScreenTimeout
        {
            // Starts at 0, and no unit is fixed by this class; callers must agree on one.
            get { return _addOrderScreenTimeout; }
            set { _addOrderScreenTimeout = value; }
        }

        /// <summary>
        /// 低解像度警告サイズ
        /// </summary>
        private Size _lowResolWarning;

        /// <summary>
        /// 低解像度警告サイズ
        /// </summary>
        public Size LowResolWarning
        {
            // Size is a struct, so the getter hands back a copy; changing Width on the returned
            // value does not change the stored setting, and the whole Size must be assigned back.
            get { return _lowResolWarning; }
            set { _lowResolWarning = value; }
        }

        /// <summary>
        /// アスペクト比警告サイズ
        /// </summary>
        public Double AspectWarning
        {
            get 
            {
                // Recomputed on every read from _aspectWarningSize; nothing is cached, so a new
                // AspectWarningSize takes effect on the next read.
                double max = 0.0;
                double min = 0.0;

                // Picks the longer side as the numerator so the ratio does not depend on
                // orientation; a square size takes this branch and yields exactly 1.0.
                if (_aspectWarningSize.Width >= _aspectWarningSize.Height)
                {
                    // Landscape case, e.g. 1920x1080 gives max 1920 and min 1080.
                    max = (double)_aspectWarningSize.Width;
                    min = (double)_aspectWarningSize.Height;
                }
                else
                {
                    // Portrait case, e.g. 1080x1920 gives the same max 1920 and min 1080 as the
                    // landscape example above.
                    max = (double)_aspectWarningSize.Height;
                    min = (double)_aspectWarningSize.Width;
                }
                    
                // Both examples give 1920/1080 ≈ 1.78, so for positive sides the result is always
                // at least 1. The division is floating point, so it never throws: an unset 0x0
                // size gives 0/0 = NaN, and a size such as 100x0 gives positive infinity.
                return max / min;
            }
        }


        /// <summary>アスペクト比の警告対象とする解像度（ピクセル）</summary>
        private Size _aspectWarningSize;

        /// <summary>アスペクト比の警告対象とする解像度（ピクセル）</summary>
        public Size AspectWarningSize
        {
            get {
                // Returns a copy of the struct, as with LowResolWarning.
                return _aspectWarningSize;
            }
            set {
                // No check that either side is positive; the value only matters through
                // AspectWarning, which divides by the shorter side.
                _aspectWarningSize = value;
            }
        }     

        /// <summary>
        /// 印刷倍率
        /// </summary>
        private int _printScale;

        /// <summary>
        /// 印刷倍率
        /// </summary>
        public int PrintScale
        {
            // Starts at 0 because the field has no initializer.
            get { return _printScale; }
            set { _printScale = value; }
        }

        /// <summary>
        /// ファイル名ボタン表示可否
        /// </summary>
        private int _fileNameBtnVisible;

        /// <summary>
        /// ファイル名ボタン表示可否
        /// </summary>
        public int FileNameBtnVisible
        {
            // Int-valued visibility flag starting at 0, stored without interpretation.
            get { return _fileNameBtnVisible; }
            set { _fileNameBtnVisible = value; }
        }

        /// <summary>
        /// 画像情報表示
        /// </summary>
        private int _fileNameVisible;

        /// <summary>
        /// 画像情報表示
        /// </summary>
        public int FileNameVisible
        {
            // Starts at 0 and is kept separate from FileNameBtnVisible; setting one does not touch
            // the other.
            get { return _fileNameVisible; }
            set { _fileNameVisible = value; }
        }

        /// <summary>
        /// 日付印字ボタン表示可否
        /// </summary>
        private int _datePrintButtonVisible;

        /// <summary>
        /// 日付印字ボタン表示可否
        /// </summary>
        public int DatePrintButtonVisible
        {
            // Starts at 0, like the other button-visibility flags apart from CMYDButtonVisible.
            get { return _datePrintButtonVisible; }
            set { _datePrintButtonVisible = value; }
        }

        /// <summary>日付印字設定(非表示段階版)</summary>
        private int _datePrint = 1;
        /// <summary>
        /// 日付印字設定(非表示段階版)
        /// </summary>
        public int DatePrint
        {
            // Starts at 1, unlike the button-visibility ints above, which start at 0.
            get { return _datePrint; }
            set { _datePrint = value; }
        }


        /// <summary>
        /// 画質印字ボタン表示可否
        /// </summary>
        private int _fileNamePrintButtonVisible;

        /// <summary>
        /// 画質印字ボタン表示可否
        /// </summary>
        public int FileNamePrintButtonVisible
        {
            // Starts at 0; independent of FileNamePrint below.
            get { return _fileNamePrintButtonVisible; }
            set { _fileNamePrintButtonVisible = value; }
        }

        /// <summary>
        /// 画質印字設定(非表示段階版)
        /// </summary>
        private int _fileNamePrint = 1;

        /// <summary>
        /// 画質印字設定(非表示段階版)
        /// </summary>
        public int FileNamePrint
        {
            // Starts at 1, matching DatePrint's default.
            get { return _fileNamePrint; }
            set { _fileNamePrint = value; }
        }

        /// <summary>
        /// C・M・Y・Dボタン表示可否
        /// </summary>
        private int _CMYDButtonVisible = 1;

        /// <summary>
        /// C・M・Y・Dボタン表示可否
        /// </summary>
        public int CMYDButtonVisible
        {
            // The one button-visibility flag in this class that starts at 1 instead of 0.
            get { return _CMYDButtonVisible; }
            set { _CMYDButtonVisible = value; }
        }

        /// <summary>テンプレートサイズ</summary>
        private string[] _templateSizeInfo;

        /// <summary>テンプレートサイズ</summary>
        public string[] TemplateSizeInfo
        {
            // Returns the stored array itself, not a copy, so writing an element through this
            // getter changes the setting for every other reader; the field is null until assigned.
            get { return _templateSizeInfo; }
            set { _templateSizeInfo = value; }
        }

        /// <summary>
        /// サムネ取得上限枚数(300ppi用)
        /// </summary>
        private int _smallThumbImageReadLimitNum = 500;

        /// <summary>
        /// サムネ取得上限枚数(300ppi用)
        /// </summary>
        public int SmallThumbImageReadLimitNum
        {
            // Starts at 500, a larger limit than the 300 used for the other thumbnail resolution.
            get { return _smallThumbImageReadLimitNum; }
            set { _smallThumbImageReadLimitNum = value; }
        }

        /// <summary>
        /// サムネ取得上限枚数(350ppi用)
        /// </summary>
        private int _largeThumbImageReadLimitNum = 300;

        /// <summary>
        /// サムネ取得上限枚数(350ppi用)
        /// </summary>
        public int LargeThumbImageReadLimitNum
        {
            // Starts at 300; no relation to SmallThumbImageReadLimitNum is enforced here.
            get { return _largeThumbImageReadLimitNum; }
            set { _largeThumbImageReadLimitNum = value; }
        }

        /// <summary>
        /// 自動保存時間リスト
        /// </summary>
        private List<string> _autoSaveTimeList = new List<string>();

        /// <summary>
        /// 自動保存時間リスト
        /// </summary>
        public List<string> AutoSaveTimeList
        {
            // Starts as an empty list rather than null, so reading Count is possible before any
            // setup; the setter can still replace it with null or with a list that is shared
            // elsewhere.
            get { return _autoSaveTimeList; }
            set { _autoSaveTimeList = value; }
        }

        /// <summary>
        /// 選択した自動保存時間リスト
        /// </summary>
        private int _selectAutoSaveTime;

        /// <summary>
        /// 選択した自動保存時間リスト
        /// </summary>
        public int SelectAutoSaveTime
        {
            // A plain int with no bounds check against AutoSaveTimeList.Count or any other range.
            get { return _selectAutoSaveTime; }
            set { _selectAutoSaveTime = value; }
        }

        /// <summary>
        /// OSSライセンスファイル名称
        /// </summary>
        private string _ossLicenseFile = string.Empty;

        /// <summary>
        /// OSSライセンスファイル名称
        /// </summary>
        public string OSSLicenseFile
        {
            // Starts as an empty string, so callers can test it for empty instead of null.
            get { return _ossLicenseFile; }
            set { _ossLicenseFile = value; }
        }

        /// <summary>
        /// ファイル名印字情報取得
        /// </summary>
        private string _fontNameFileName;
        /// <summary>
        /// ファイル名関連(フォント)
        /// </summary>
        public string FontNameFileName
        {
            // No initializer, so null until set; a caller that builds a Font from it must set it
            // first.
            get { return _fontNameFileName; }
            set { _fontNameFileName = value; }
        }

        /// <summary>
        /// ファイル名印字情報取得
        /// </summary>
        private Color _bgColorFileName = Color.Empty;
        /// <summary>
        /// ファイル名関連(印字背景色)
        /// </summary>
        public Color BgColorFileName
        {
            // Starts as Color.Empty, whose IsEmpty is true, so an unassigned value can be told
            // apart from a real color, including transparent black.
            get { return _bgColorFileName; }
            set { _bgColorFileName = value; }
        }

        /// <summary>
        /// ファイル名印字情報取得
        /// </summary>
        private uint _fontSizeFileName;
        /// <summary>
        /// ファイル名関連(フォントサイズ)
        /// </summary>
        public uint FontSizeFileName
        {
            // Unsigned and starting at 0, so a negative size cannot be stored.
            get { return _fontSizeFileName; }
            set { _fontSizeFileName = value; }
        }

        /// <summary>小サイズ写真ファイル名印字領域情報</summary>
        private Rectangle _rectSmallFileName;

        /// <summary>小サイズ写真ファイル名印字領域情報</summary>
        public Rectangle RectSmallFileName
        {
            // Rectangle is a struct returned by copy; the default is all zeros at the origin until
            // set.
            get { return _rectSmallFileName; }
            set { _rectSmallFileName = value; }
        }

        /// <summary>大サイズ写真ファイル名印字領域情報</summary>
        private Rectangle _rectLargeFileName;

        /// <summary>大サイズ写真ファイル名印字領域情報</summary>
        public Rectangle RectLargeFileName
        {
            // Same copy semantics and all-zero default as RectSmallFileName.
            get { return _rectLargeFileName; }
            set { _rectLargeFileName = value; }
        }

        /// <summary>ページファイル名印字領域情報</summary>
        private Rectangle _rectPageFileName;

        /// <summary>ページファイル名印字領域情報</summary>
        public Rectangle RectPageFileName
        {
            // Same copy semantics and all-zero default as the other two name-print rectangles.
            get { return _rectPageFileName; }
            set { _rectPageFileName = value; }
        }



        /// <summary>
        /// フチ加工文字情報
        /// フォント名表示文字列
        /// </summary>
        private string _fontNameEditFrameImage;
        /// <summary>
        /// フチ加工文字情報
        /// フォント
        /// </summary>
        public string FontNameEditFrameImage
        {
            // Null until set; no initializer.
            get { return _fontNameEditFrameImage; }
            set { _fontNameEditFrameImage = value; }
        }

        /// <summary>
        /// フチ加工文字情報
        /// 背景色
        /// </summary>
        private Color _bgColorEditFrameImage = Color.Empty;
        /// <summary>
        /// フチ加工文字情報
        /// 背景色
        /// </summary>
        public Color BgColorEditFrameImage
        {
            // Color.Empty until set, as with BgColorFileName.
            get { return _bgColorEditFrameImage; }
            set { _bgColorEditFrameImage = value; }
        }

        /// <summary>
        /// フチ加工文字情報
        /// フチ色
        /// </summary>
        private Color _frameColorEditFrameImage = Color.Empty;
        /// <summary>
        /// フチ加工文字情報
        /// フチ色
        /// </summary>
        public Color FrameColorEditFrameImage
        {
            // Also starts as Color.Empty, independent of the background color above.
            get { return _frameColorEditFrameImage; }
            set { _frameColorEditFrameImage = value; }
        }

        /// <summary>
        /// フチ加工文字情報
        /// フォントサイズ
        /// </summary>
        private uint _fontSizeEditFrameImage;
        /// <summary>
        /// フチ加工文字情報
        /// フォントサイズ
        /// </summary>
        public uint FontSizeEditFrameImage
        {
            // Unsigned, starts at 0.
            get { return _fontSizeEditFrameImage; }
            set { _fontSizeEditFrameImage = value; }
        }

        /// <summary>
        /// 文字編集情報
        /// フォントサイズ
        /// </summary>
        private uint _fontSizeEditFont;
        /// <summary>
        /// 文字編集情報
        /// フォントサイズ
        /// </summary>
        public uint FontSizeEditFont
        {
            // Unsigned, starts at 0, and separate from FontSizeEditFrameImage.
            get { return _fontSizeEditFont; }
            set { _fontSizeEditFont = value; }
        }

        /// <summary>
        /// 文字編集情報
        /// フォント名
        /// </summary>
        private string[] _fontNameEditFont;
        /// <summary>
        /// 文字編集情報
        /// フォント名
        /// </summary>
        public string[] FontNameEditFont
        {
            // Position-matched with DisplayFontNameEditFont: GetDisplayFontName finds a name's
            // index here and reads the same index there. Null until set.
            get { return _fontNameEditFont; }
            set { _fontNameEditFont = value; }
        }

        /// <summary>
        /// 文字編集情報のフォント名表示文字列
        /// </summary>
        private string[] _displayFontNameEditFont;
        /// <summary>
        /// 文字編集情報のフォント名表示文字列
        /// </summary>
        public string[] DisplayFontNameEditFont
        {
            // Must follow FontNameEditFont's order; a shorter array simply makes the later names
            // fall back to their own font name in GetDisplayFontName.
            get { return _displayFontNameEditFont; }
            set { _displayFontNameEditFont = value; }
        }

        /// <summary>
        /// フォント表示名取得(文字編集情報)
        /// </summary>
        /// <param name="fontFamiryName">フォント名</param>
        /// <returns>フォント表示名</returns>
        public string GetDisplayFontName(string fontFamiryName)
        {
            // Array.IndexOf uses default string equality, which is ordinal and case-sensitive, so
            // "Arial" and "arial" do not match; it returns -1 when absent and throws
            // ArgumentNullException if FontNameEditFont was never set.
            int index = Array.IndexOf(FontNameEditFont, fontFamiryName);
            // The second test covers arrays of different lengths. For example, with
            // FontNameEditFont {"A","B"} and DisplayFontNameEditFont {"a"}, "B" is found at index
            // 1, which is not below length 1, so "B" is returned unchanged.
            if ((index < 0) || (index >= DisplayFontNameEditFont.Length))
                return fontFamiryName;  // リストになければフォント名をそのまま返す
            // Found within both arrays: for "A" in the example above, index 0 gives "a".
            return DisplayFontNameEditFont[index];
        }

        /// <summary>
        /// 文字編集情報
        /// 文字色
        /// </summary>
        private Dictionary<Color, string> _fontColorEdit;
        /// <summary>
        /// 文字編集情報
        /// 文字色
        /// </summary>
        public Dictionary<Color, string> FontColorEdit
        {
            // Keyed by Color, whose equality compares name and known-color state as well as ARGB,
            // so Color.Red and Color.FromArgb(255, 255, 0, 0) are different keys. Null until set.
            get { return _fontColorEdit; }
            set { _fontColorEdit = value; }
        }

        /// <summary>
        /// 文字編集情報
        /// 初期表示文字列
        /// </summary>
        private string _defaultStringEdit;

        /// <summary>
        /// 文字編集情報
        /// 初期表示文字列
        /// </summary>
        public string DefaultStringEdit
        {
            // Null until set.
            get { return _defaultStringEdit; }
            set { _defaultStringEdit = value; }
        }

        /// <summary>
        /// おすすめ写真の配置しきい値
        /// </summary>
        private double _recommendedThreshold = 0.58d;

        /// <summary>
        /// おすすめ写真の配置しきい値
        /// </summary>
        public double RecommendedThreshold
        {
            // A double starting at 0.58, with no range check on assignment.
            get { return _recommendedThreshold; }
            set { _recommendedThreshold = value; }
        }


        /// <summary>Flashの画質設定値</summary>
        private int _flashQuality = 1;

        /// <summary>
        /// Flashの画質設定値
        /// </summary>
        public int FlashQuality
        {
            // Starts at 1.
            get { return _flashQuality; }
            set { _flashQuality = value; }
        }

        /// <summary>媒体IDリストの値</summary>
        private MediaReaderType _mediaReaderType;
        /// <summary>媒体IDリストの値</summary>
        public MediaReaderType MediaReaderType
        {
            // No initializer, so it holds the enum's zero-valued member until set.
            get { return _mediaReaderType; }
            set { _mediaReaderType = value; }
        }

        /// <summary>メディア種別画像名リスト</summary>
        private string[] _mediaReaderImageName = new string[3];

        /// <summary>メディア種別画像名リスト</summary>
        public string[] MediaReaderImageName
        {
            // Starts as a three-element array of nulls, and the getter exposes that same array, so
            // element writes through it are shared.
            get { return _mediaReaderImageName; }
            set { _mediaReaderImageName = value; }
        }

        /// <summary>サムネール読み込みスレッド優先度</summary>
        private ThreadPriority _thumbReadThreadPriority;

        /// <summary>サムネール読み込みスレッド優先度</summary>
        public ThreadPriority ThumbReadThreadPriority
        {
            // No initializer, so this starts at ThreadPriority's zero value, which is Lowest, not
            // Normal; the same holds for the other two priority settings.
            get { return _thumbReadThreadPriority; }
            set { _thumbReadThreadPriority = value; }
        }

        /// <summary>ファイルコピー読み込みスレッド優先度</summary>
        private ThreadPriority _fileCopyThreadPriority;

        /// <summary>ファイルコピー読み込みスレッド優先度</summary>
        public ThreadPriority FileCopyThreadPriority
        {
            // Also starts at Lowest until set.
            get { return _fileCopyThreadPriority; }
            set { _fileCopyThreadPriority = value; }
        }

        /// <summary>画像解析スレッド優先度</summary>
        public ThreadPriority AnalyizeImageThreadPriority
        {
            // The backing field is declared after this property, which makes no difference in C#;
            // it also starts at Lowest.
            get { return _analyizeImageThreadPriority; }
            set { _analyizeImageThreadPriority = value; }
        }

        /// <summary>画像解析スレッド優先度</summary>
        private ThreadPriority _analyizeImageThreadPriority;

        /// <summary>
        /// タイムアウト(ミリ秒)
        /// </summary>
        private uint _timeout = 300000u;
        
        /// <summary>
        /// Defaults to 300000 ms, i.e. 300 seconds or 5 minutes. It is a uint, so values up to
        /// about 4.29 billion ms can be stored.
        /// </summary>
        public uint Timeout
        {
            // Returns the stored milliseconds with no conversion.
            get { return _timeout; }
            // Stored as given; 0 is accepted.
            set { _timeout = value; }
        }

        /// <summary>キャンセル時のダイアログを表示するタイムアウト(ミリ秒)</summary>
        private uint _orderCancelTimeout = 30000u;

        /// <summary>キャンセル時のダイアログを表示するタイムアウト(ミリ秒)</summary>
        public uint OrderCancelTimeout
        {
            // Defaults to 30000 ms, i.e. 30 seconds, a tenth of the general Timeout.
            get { return _orderCancelTimeout; }
            set { _orderCancelTimeout = value; }
        }

        /// <summary>
        /// ボタンダウン押下時のWAVファイル
        /// </summary>
        public static string ButtonDownSEFile { 
            // Static, so it can be read without a YAConfig instance; the path is rebuilt on every
            // read.
            get 
            {
                // Uses the folder of the running executable rather than the current working
                // directory, so the result does not change if the working directory does.
                string dir = Path.GetDirectoryName(Application.ExecutablePath);
                // Joins the executable folder with a fixed relative path that uses backslashes,
                // giving <exe folder>\YearAlbum\Common\Sound\GTK_click.WAV; whether the file
                // exists is not checked here.
                return Path.Combine(dir, "YearAlbum\\Common\\Sound\\GTK_click.WAV");                         
            }
        }

        /// <summary>選択中のカテゴリ</summary>
        private ConfigCategory _selectedConfigCateogory;
        /// <summary>選択中のカテゴリ</summary>
        public ConfigCategory SelectedConfigCateogory
        {
            // No initializer, so null until set.
            get { return _selectedConfigCateogory; }
            set { _selectedConfigCateogory = value; }
        }

        /// <summary>編集画面のズームスケール (1秒間の操作)</summary>
        private double _zoomStep = 0.2d;
        /// <summary>編集画面のズームスケール (1秒間の操作)</summary>
        public double ZoomStep
        {
            // Starts at 0.2; as a double it allows fractional steps, unlike the int steps that
            // follow.
            get { return _zoomStep; }
            set { _zoomStep = value; }
        }

        /// <summary>編集画面の文字ズームスケール (1秒間の操作)</summary>
        private int _textZoomStep = 1;
        /// <summary>編集画面の文字ズームスケール (1秒間の操作)</summary>
        public int TextZoomStep
        {
            // An int step starting at 1.
            get { return _textZoomStep; }
            set { _textZoomStep = value; }
        }

        /// <summary>編集画面のスタンプズームスケール (1秒間の操作)</summary>
        private int _stampZoomStep = 1;
        /// <summary>編集画面のスタンプズームスケール (1秒間の操作)</summary>
        public int StampZoomStep
        {
            // Also starts at 1, independent of TextZoomStep.
            get { return _stampZoomStep; }
            set { _stampZoomStep = value; }
        }

        /// <summary>編集画面のトリミング移動量 (1秒間の操作)</summary>
        private int _trimmingMoveStep = 20;
        /// <summary>編集画面のトリミング移動量 (1秒間の操作)</summary>
        public int TrimmingMoveStep
        {
            // Starts at 20, four times the comment and stamp move steps.
            get { return _trimmingMoveStep; }
            set { _trimmingMoveStep = value; }
        }

        /// <summary>編集画面のコメント移動量 (1秒間の操作)</summary>
        private int _commentMoveStep = 5;
        /// <summary>編集画面のコメント移動量 (1秒間の操作)</summary>
        public int CommentMoveStep
        {
            // Starts at 5.
            get { return _commentMoveStep; }
            set { _commentMoveStep = value; }
        }

        /// <summary>編集画面のコメント枠との余白サイズ (ピクセル)</summary>
        private int _commentMargin = 2;
        /// <summary>編集画面のコメント枠との余白サイズ (ピクセル)</summary>
        public int CommentMargin
        {
            // Starts at 2 pixels.
            get { return _commentMargin; }
            set { _commentMargin = value; }
        }

        /// <summary>編集画面のスタンプ移動量 (1秒間の操作)</summary>
        private int _stampMoveStep = 5;
        /// <summary>編集画面のスタンプ移動量 (1秒間の操作)</summary>
        public int StampMoveStep
        {
            // Starts at 5, the same as CommentMoveStep.
            get { return _stampMoveStep; }
            set { _stampMoveStep = value; }
        }

        /// <summary>編集画面のスタンプ枠との余白サイズ (ピクセル)</summary>
        private int _stampMargin = 2;
        /// <summary>編集画面のスタンプ枠との余白サイズ (ピクセル)</summary>
        public int StampMargin
        {
            // Starts at 2 pixels, the same as CommentMargin.
            get { return _stampMargin; }
            set { _stampMargin = value; }
        }

        /// <summary>データサイズの上限 (バイト)</summary>
        private ulong _maxOrderTotalSize = 10737418240ul;
        /// <summary>データサイズの上限 (バイト)</summary>
        public ulong MaxOrderTotalSize
        {
            // Defaults to 10737418240 bytes = 10 × 1024³, i.e. 10 GiB. That is beyond the uint
            // range (about 4.29 × 10⁹), hence ulong.
            get { return _maxOrderTotalSize; }
            set { _maxOrderTotalSize = value; }
        }

        /// <summary>PCサービスを中断する最大冊数</summary>
        private int _pbAssistMaxBookNum = 20;
        /// <summary>PCサービスを中断する最大冊数</summary>
        public int PbAssistMaxBookNum
        {
            // Starts at 20.
            get { return _pbAssistMaxBookNum; }
            set { _pbAssistMaxBookNum = value; }
        }

        /// <summary>PCサービスを中断する最大ファイル数</summary>
        private int _pbAssistMaxFileNum = 999;
        /// <summary>PCサービスを中断する最大ファイル数</summary>
        public int PbAssistMaxFileNum
        {
            // Starts at 999.
            get { return _pbAssistMaxFileNum; }
            set { _pbAssistMaxFileNum = value; }
        }

        /// <summary> おすすめ写真の表示設定</summary>
        private int _recommendMarkVisible = 1;

        /// <summary> おすすめ写真の表示設定</summary>
        public int RecommendMarkVisible
        {
            // Starts at 1, while IsShowRecommendScore starts false; the two are separate settings.
            get { return _recommendMarkVisible; }
            set { _recommendMarkVisible = value; }
        }

        /// <summary>  USB表示対応</summary>
        private int _usb;

        /// <summary>  USB表示対応</summary>
        public int Usb
        {
            // Starts at 0.
            get { return _usb; }
            set { _usb = value; }
        }

        /// <summary>非表示設定ボタン表示対応</summary>
        private int _userSelfHidePrint;

        /// <summary>非表示設定ボタン表示対応</summary>
        public int UserSelfHidePrint
        {
            // Starts at 0.
            get { return _userSelfHidePrint; }
            set { _userSelfHidePrint = value; }
        }

        /// <summary>年度選択可能の初期値</summary>
        private int _startYear;

        /// <summary>年度選択可能の初期値</summary>
        public int StartYear
        {
            // 0 is treated as unset. Any other value, including a negative one, is returned as
            // stored.
            get {
                if (_startYear != 0)
                    return _startYear;
                // Unset means the local clock's current year, read on every call, so an unset
                // value changes by itself when the year rolls over.
                return DateTime.Now.Year;
            }
            // Assigning 0 restores the current-year fallback.
            set { _startYear = value; }
        }
        
        /// <summary>
        /// ボタン類の展開位置
        /// ・左展開：0
        /// ・右展開：1
        /// </summary>
        private int _indexPrint;
        /// <summary>
        /// ボタン類の展開位置
        /// ・左展開：0
        /// ・右展開：1
        /// </summary>
        public int IndexPrint
        {
            // Starts at 0; the setter does not limit values to the two listed in the summary.
            get { return _indexPrint; }
            set { _indexPrint = value; }
        }

        /// <summary> 1:左、-1:右展開 </summary>
        private int _printDirection = -1;
        /// <summary> 1:左、-1:右展開 </summary>
        public int PrintDirection
        {
            // Starts at -1; no check keeps it at 1 or -1.
            get { return _printDirection; }
            set { _printDirection = value; }
        }

        /// <summary> 1：上、-1：下展開 </summary>
        private int _isCompareImage = 1;
        /// <summary> 1：上、-1：下展開</summary>
        public int IsCompareImage
        {
            // Starts at 1; despite the Is prefix it is an int and not a bool.
            get { return _isCompareImage; }
            set { _isCompareImage = value; }
        }

        /// <summary> サウンド再生の設定情報 </summary>
        private Dictionary<SoundType, bool> _isPlaySound = new Dictionary<SoundType, bool>() { { SoundType.Button, false } };

        /// <summary>
        /// 指定したサウンド再生の設定情報を取得します
        /// </summary>
        /// <param name="soundType">サウンドタイプ</param>
        /// <returns>再生対象：true / 非対象：false</returns>
        public bool GetIsPlaySound(SoundType soundType)
        {
            // Only SoundType.Button is present from the start, so reading any other SoundType
            // before SetIsPlaySound has stored it throws KeyNotFoundException.
            return _isPlaySound[soundType];
        }

        /// <summary>
        /// 指定したサウンド再生の設定情報を設定します
        /// </summary>
        /// <param name="soundType">サウンドタイプ</param>
        /// <param name="isSound">再生対象：true / 非対象：false</param>
        public void SetIsPlaySound(SoundType soundType, bool isSound)
        {
            // The indexer assignment both adds and overwrites, so calling this once for a new
            // SoundType makes it readable by GetIsPlaySound afterwards.
            _isPlaySound[soundType] = isSound;
        }

        /// <summary> ヘルプボタンの有無 </summary>
        public bool IsShowHelpButton { get; set; }

        /// <summary> PNSUSB出力設定 </summary>
        private bool _isPNSUSBCheck = true;
        /// <summary> PNSUSB出力設定 </summary>
        public bool IsPNSUSBCheck
        {
            // Starts true.
            get { return _isPNSUSBCheck; }
            set { _isPNSUSBCheck = value; }
        }

        /// <summary> インストールチェック </summary>
        private bool _isLaboSystemInstallCheck = true;
        /// <summary> インストールチェック </summary>
        public bool IsLaboSystemInstallCheck
        {
            // Starts true.
            get { return _isLaboSystemInstallCheck; }
            set { _isLaboSystemInstallCheck = value; }
        }

        /// <summary> キャプション設定 </summary>
        private bool _hasCaption;
        /// <summary> キャプション設定 </summary>
        public bool HasCaption
        {
            // Starts false.
            get { return _hasCaption; }
            set { _hasCaption = value; }
        }

        /// <summary> おすすめ度表示有無 </summary>
        private bool _isShowRecommendScore;
        /// <summary> おすすめ度表示有無 </summary>
        public bool IsShowRecommendScore
        {
            // Starts false.
            get { return _isShowRecommendScore; }
            set { _isShowRecommendScore = value; }
        }

        /// <summary> ローカルフォルダ読込の可否 </summary>
        private bool _readableLocalFolder;
        /// <summary> ローカルフォルダ読込の可否 </summary>
        public bool ReadableLocalFolder
        {
            // Starts false, so reading local folders is off until enabled.
            get { return _readableLocalFolder; }
            set { _readableLocalFolder = value; }
        }

        /// <summary> 画面下部のページ・残り枚数表示の可否 </summary>
        private bool _showLayoutPageInfo;
        /// <summary> 画面下部のページ・残り枚数表示の可否 </summary>
        public bool ShowLayoutPageInfo
        {
            // Starts false.
            get { return _showLayoutPageInfo; }
            set { _showLayoutPageInfo = value; }
        }

        /// <summary> コメントの詳細警告の可否 </summary>
        private bool _detailedCommentWarning;
        /// <summary> コメントの詳細警告の可否 </summary>
        public bool DetailedCommentWarning
        {
            // Starts false.
            get { return _detailedCommentWarning; }
            set { _detailedCommentWarning = value; }
        }

        /// <summary> スタンプの詳細警告の可否 </summary>
        private bool _detailedStampWarning;
        /// <summary> スタンプの詳細警告の可否 </summary>
        public bool DetailedStampWarning
        {
            // Starts false.
            get { return _detailedStampWarning; }
            set { _detailedStampWarning = value; }
        }

        /// <summary>利用可能な期間の最小値</summary>
        private DateTime? _availabilityPeriodMinDate = new DateTime(1900, 1, 1);
        /// <summary>利用可能な期間の最小値</summary>
        public DateTime? AvailabilityPeriodMinDate
        {
            // Nullable, with a default of 1 January 1900; it can be set to null, and nothing
            // checks it against the maximum.
            get { return _availabilityPeriodMinDate; }
            set { _availabilityPeriodMinDate = value; }
        }

        /// <summary>利用可能な期間の最大値</summary>
        private DateTime? _availabilityPeriodMaxDate = new DateTime(2100, 12, 31);
        /// <summary>利用可能な期間の最大値</summary>
        public DateTime? AvailabilityPeriodMaxDate
        {
            // Defaults to 31 December 2100. Nothing enforces that it is later than
            // AvailabilityPeriodMinDate, so a reversed pair is stored as given.
            get { return _availabilityPeriodMaxDate; }
            set { _availabilityPeriodMaxDate = value; }
        }

        /// <summary> ver.情報の画面URL </summary>
        private string _urlAbout = string.Empty;
        /// <summary> ver.情報の画面URL </summary>
        public string UrlAbout
        {
            // Like the other URL settings below, it starts empty rather than null and is not
            // checked for format.
            get { return _urlAbout; }
            set { _urlAbout = value; }
        }

        /// <summary> お知らせの画面URL </summary>
        private string _urlAnnouncement = string.Empty;
        /// <summary> お知らせの画面URL </summary>
        public string UrlAnnouncement
        {
            // Empty until set.
            get { return _urlAnnouncement; }
            set { _urlAnnouncement = value; }
        }

        /// <summary> PNS_ログインがわからない方URL </summary>
        private string _urlIPSForgetPassword = string.Empty;
        /// <summary> PNS_ログインがわからない方URL </summary>
        public string UrlIPSForgetPassword
        {
            // Empty until set.
            get { return _urlIPSForgetPassword; }
            set { _urlIPSForgetPassword = value; }
        }

        /// <summary> PNS_会員登録されていない方向けURL </summary>
        private string _urlIPSRegistorUser = string.Empty;
        /// <summary> PNS_会員登録されていない方向けURL </summary>
        public string UrlIPSRegistorUser
        {
            // Empty until set.
            get { return _urlIPSRegistorUser; }
            set { _urlIPSRegistorUser = value; }
        }

        /// <summary> マイフォトボックスURL </summary>
        private string _urlMyPhotoBox = string.Empty;
        /// <summary> マイフォトボックスURL </summary>
        public string UrlMyPhotoBox
        {
            // Empty until set.
            get { return _urlMyPhotoBox; }
            set { _urlMyPhotoBox = value; }
        }

        /// <summary> 「Adobe Flash Player 」ダウンロード画面URL </summary>
        private string _urlFlashPlayerDownload = string.Empty;
        /// <summary> 「Adobe Flash Player 」ダウンロード画面URL </summary>
        public string UrlFlashPlayerDownload
        {
            // Empty until set.
            get { return _urlFlashPlayerDownload; }
            set { _urlFlashPlayerDownload = value; }
        }

        /// <summary> App説明URL </summary>
        private string _urlHowTo = string.Empty;
        /// <summary> App説明URL </summary>
        public string UrlHowTo
        {
            // Empty until set.
            get { return _urlHowTo; }
            set { _urlHowTo = value; }
        }

        /// <summary> ワンポイントアドバイス_写真選び画面URL </summary>
        private string _urlAdvicePicSelect = string.Empty;
        /// <summary> ワンポイントアドバイス_写真選び画面URL </summary>
        public string UrlAdvicePicSelect
        {
            // Empty until set.
            get { return _urlAdvicePicSelect; }
            set { _urlAdvicePicSelect = value; }
        }

        /// <summary> ワンポイントアドバイス_ページ編集画面URL </summary>
        private string _urlAdvicePageEdit = string.Empty;
        /// <summary> ワンポイントアドバイス_ページ編集画面URL </summary>
        public string UrlAdvicePageEdit
        {
            // Empty until set.
            get { return _urlAdvicePageEdit; }
            set { _urlAdvicePageEdit = value; }
        }

        /// <summary> お子様情報機能_お子様情報リアルタイム取得画面URL </summary>
        private string _urlMainPerson = string.Empty;
        /// <summary> お子様情報機能_お子様情報リアルタイム取得画面URL </summary>
        public string UrlMainPerson
        {
            // Empty until set.
            get { return _urlMainPerson; }
            set { _urlMainPerson = value; }
        }

        /// <summary>無視するファイルの属性</summary>
        private List<FileAttributes> _ignoreAttributes = new List<FileAttributes>();
        /// <summary>無視するファイルの属性</summary>
        public List<FileAttributes> IgnoreAttributes
        {
            // Starts as an empty list; each entry is a separate FileAttributes value, and the list
            // itself does not combine flags.
            get { return _ignoreAttributes; }
            set { _ignoreAttributes = value; }
        }

        /// <summary>無視するフォルダ名</summary>
        private List<string> _ignoreFolders = new List<string>();
        /// <summary>無視するフォルダ名</summary>
        public List<string> IgnoreFolders
        {
            // Starts empty; entries are plain strings with no normalization of case or separators.
            get { return _ignoreFolders; }
            set { _ignoreFolders = value; }
        }

        /// <summary>画像解析の進捗表示の時間 (ミリ秒)</summary>
        private int _analyzeProcessTime = 200;
        /// <summary>画像解析の進捗表示の時間 (ミリ秒)</summary>
        public int AnalyzeProcessTime
        {
            // Starts at 200 ms.
            get { return _analyzeProcessTime; }
            set { _analyzeProcessTime = value; }
        }
        
        /// <summary>ファイルコピーと画像解析の進捗表示の時間 (ミリ秒)</summary>
        private int _analyzeProcessTimeWithFileCopy = 300;
        /// <summary>ファイルコピーと画像解析の進捗表示の時間 (ミリ秒)</summary>
        public int AnalyzeProcessTimeWithFileCopy
        {
            // Starts at 300 ms, 100 ms longer than AnalyzeProcessTime.
            get { return _analyzeProcessTimeWithFileCopy; }
            set { _analyzeProcessTimeWithFileCopy = value; }
        }

        /// <summary>文字の背景色（日付）</summary>
        private Color _fontBgColorDateTime = Color.FromArgb(217, 26, 26, 26);
        /// <summary>文字の背景色（日付）</summary>
        public Color FontBgColorDateTime
        {
            // Defaults to alpha 217 of 255, about 85% opaque, over the dark gray RGB 26,26,26.
            get { return _fontBgColorDateTime; }
            set { _fontBgColorDateTime = value; }
        }

        /// <summary>フォント名（日付）</summary>
        private string _fontNameDateTime = "メイリオ";
        /// <summary>フォント名（日付）</summary>
        public string FontNameDateTime
        {
            // The default is a font family name, not a path; it is not checked against the
            // installed fonts here.
            get { return _fontNameDateTime; }
            set { _fontNameDateTime = value; }
        }

        /// <summary>文字の色（日付）</summary>
        private Color _fontColorDateTime = Color.FromArgb(255, 255, 255, 255);
        /// <summary>文字の色（日付）</summary>
        public Color FontColorDateTime
        {
            // All four channels are 255, giving fully opaque white.
            get { return _fontColorDateTime; }
            set { _fontColorDateTime = value; }
        }

        /// <summary>文字の大きさ（日付）</summary>
        private uint _fontSizeDateTime = 11;
        /// <summary>文字の大きさ（日付）</summary>
        public uint FontSizeDateTime
        {
            // Starts at 11, unsigned; no unit is fixed by this class.
            get { return _fontSizeDateTime; }
            set { _fontSizeDateTime = value; }
        }

        /// <summary>ランチャー解像度</summary>
        private string _launcherResolution = "1024x768";
        /// <summary>ランチャー解像度</summary>
        public string LauncherResolution
        {
            // Kept as a string in the form "1024x768"; nothing here splits it into width and
            // height.
            get { return _launcherResolution; }
            set { _launcherResolution = value; }
        }

        /// <summary>ランチャー商品別表示数</summary>
        private int _launcherProductCount = 1;
        /// <summary>ランチャー商品別表示数</summary>
        public int LauncherProductCount
        {
            // Starts at 1.
            get { return _launcherProductCount; }
            set { _launcherProductCount = value; }
        }

        /// <summary>ランチャー種別表示数</summary>
        private int _launcherTypeCount = 1;
        /// <summary>ランチャー種別表示数</summary>
        public int LauncherTypeCount
        {
            // Starts at 1.
            get { return _launcherTypeCount; }
            set { _launcherTypeCount = value; }
        }

        /// <summary>起動する年賀状作成の実行ファイル名</summary>
        private string _launchYAExeFileName = "YAKiosk.exe";
        /// <summary>起動する年賀状作成の実行ファイル名</summary>
        public string LaunchYAExeFileName
        {
            // A bare file name with no folder, so resolving it to a full path is up to the code
            // that launches it.
            get { return _launchYAExeFileName; }
            set { _launchYAExeFileName = value; }
        }

        /// <summary>通信時のプロクシ設定情報</summary>
        private ProxyInfo _commonProxyInfo;
        /// <summary>通信時のプロクシ設定情報</summary>
        public ProxyInfo CommonProxyInfo
        {
            // Null until set, since there is no initializer.
            get { return _commonProxyInfo; }
            set { _commonProxyInfo = value; }
        }

        /// <summary>ランチャーに登録されている商品の一覧</summary>
        private List<ConfigProduct> _launcherProductList = new List<ConfigProduct>();
        /// <summary>ランチャーに登録されている商品の一覧</summary>
        public List<ConfigProduct> LauncherProductList
        {
            // Starts as an empty list, not null.
            get { return _launcherProductList; }
            set { _launcherProductList = value; }
        }

        /// <summary>インプット参照のメディア</summary>
        private Dictionary<int, string> _inputMedia;
        /// <summary>インプット参照のメディア</summary>
        public Dictionary<int, string> InputMedia
        {
            // Unlike the lists above, this dictionary has no initializer and is null until set.
            get { return _inputMedia; }
            set { _inputMedia = value; }
        }

        /// <summary> 保存先フォルダキー </summary>
        public RegHKEY SaveFolderKey
        {
            get
            {
                // Always the current user's hive, so the saved folder is stored per Windows user.
                return RegHKEY.HKEY_CURRENT_USER;
            }
        }

        /// <summary>
        /// 保存先フォルダ
        /// </summary>
        public string SaveFolderPath { get; set; }

        /// <summary> 保存先キー名 </summary>
        public string SaveFolderName
        {
            get
            {
                // A fixed value name; together with SaveFolderKey it names where the save folder
                // is stored, but SaveFolderPath below is not read from or written to that location
                // here.
                return "DataPath";
            }
        }

        /// <summary> SDKCインストールフォルダ </summary>
        public string SDKCInstallFoldr { get; set; }

        /// <summary> テンポラリフォルダ </summary>
        public string TempFoldr { get; set; }     

        /// <summary>
        /// Auto-property, null until set.
        /// </summary>
        public string Web_Installer_SoftwareId { get; set; }

        /// <summary>
        /// Auto-property, null until set.
        /// </summary>
        public string Web_Installer_Version { get; set; }

        /// <summary>
        /// Auto-property, null until set.
        /// </summary>
        public string Web_Installer_ClientId { get; set; }

        /// <summary>
        /// Auto-property, null until set.
        /// </summary>
        public string BridgeAppPath { get; set; }

        /// <summary>保存先フォルダの変更判定</summary>
        private bool _isSaveFolderChanged = false;
        /// <summary>保存先フォルダの変更判定</summary>
        public bool IsSaveFolderChanged
        {
            // Starts false and is not set by assigning SaveFolderPath, so whoever changes the
            // folder must also set this flag.
            get { return _isSaveFolderChanged; }
            set { _isSaveFolderChanged = value; }
        }

        /// <summary>年賀状2016のインストールパス</summary>
        public string YA_Install_Path { get; set; }

        /// <summary>小売ID</summary>
        public string RetailerID { get; set; }

        /// <summary>IOキャッシュフォルダパス格納配列</summary>
        private string[] _ioCacheFolderPaths = new string[2];

        /// <summary>IOキャッシュフォルダパス格納配列</summary>
        public string[] IOCacheFolderPaths
        {
            // Starts as a two-element array of nulls; the getter returns that same array, so
            // element writes are shared.
            get { return _ioCacheFolderPaths; }
            set { _ioCacheFolderPaths = value; }
        }

        /// <summary>IOキャッシュフォルダパス格納配列のrootのパス</summary>
        public string IOCacheFolderPathBase
        {
            // Element 0 of the array, which is null until assigned; throws
            // IndexOutOfRangeException if the array was replaced with an empty one.
            get { return _ioCacheFolderPaths[0]; }
        }

        /// <summary>IOキャッシュフォルダパス格納配列の最新のパス</summary>
        public string IOCacheFolderPathLatest
        {
            // The last element. With the default length 2 this is index 1; if the array is
            // replaced with a one-element array, Base and Latest return the same path, and an
            // empty array makes this index -1 and throws.
            get { return _ioCacheFolderPaths[_ioCacheFolderPaths.Length - 1]; }
        }

        /// <summary>メインのお子さん情報表示件数</summary>
        private int _mainPersonDispNum;

        /// <summary>メインのお子さん情報表示件数</summary>
        public int MainPersonDispNum
        {
            // Starts at 0.
            get { return _mainPersonDispNum; }
            set { _mainPersonDispNum = value; }
        }

        /// <summary>メインのお子さん情報のセット可能件数</summary>
        private int _mainPersonCanBeSetNum;

        /// <summary>メインのお子さん情報のセット可能件数</summary>
        public int MainPersonCanBeSetNum
        {
            // Starts at 0, with no check against MainPersonDispNum.
            get { return _mainPersonCanBeSetNum; }
            set { _mainPersonCanBeSetNum = value; }
        }

        /// <summary> 余白調整時のしきい値 </summary>
        private int _frameMarginAllowableValue = 5;

        /// <summary> 余白調整時のしきい値 </summary>
        public int FrameMarginAllowableValue
        {
            // Starts at 5.
            get { return _frameMarginAllowableValue; }
            set { _frameMarginAllowableValue = value; }
        }

        /// <summary>メディア選択タイプ</summary>
        private int _mediaSelectionType;

        /// <summary>メディア選択タイプ</summary>
        public int MediaSelectionType
        {
            // Starts at 0.
            get { return _mediaSelectionType; }
            set { _mediaSelectionType = value; }
        }

        /// <summary>iPhone画像吸い取り設定</summary>
        private int _iPhoneReadEnabled;

        /// <summary>iPhone画像吸い取り設定</summary>
        public int iPhoneReadEnabled
        {
            // An int flag starting at 0.
            get { return _iPhoneReadEnabled; }
            set { _iPhoneReadEnabled = value; }
        }

        /// <summary> 90度回転ボタンの表示 </summary>
        private Boolean _frameRotateButtonVisible;

        /// <summary> 90度回転ボタンの表示 </summary>
        public Boolean FrameRotateButtonVisible
        {
            // Starts false.
            get { return _frameRotateButtonVisible; }
            set { _frameRotateButtonVisible = value; }
        }

    }
}
