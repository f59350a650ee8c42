/*
 * Holds the settings of one album category as plain get/set properties, each backed by a private
 * field with no validation or cross-checks, so any value a caller sets is stored as given. Fields
 * with initializers supply defaults for settings never assigned, such as page limits of 16 to 48
 * and five comments or stamps; the rest start at 0, false or null. Arrays, lists, dictionaries and
 * free-text objects are handed out and taken in by reference, so changes made through a returned
 * instance alter this object. The two nested enums name the compensation type keys and the price
 * display value.
 */
using System.Collections.Generic;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// アプリカテゴリ設定ファイル(ConfigCategory.xml)
    /// </summary>
    public class ConfigCategory
    {
        /// <summary>
        /// 補償種別
        /// </summary>
        public enum IndivisualType
        {
            /// <summary>
            /// DSC
            /// </summary>
            DSC = 1,
            /// <summary>
            /// モニターのみ
            /// </summary>
            Monitor
        }

        /// <summary>
        /// 価格表示切替（PriceShowValue）の値
        /// </summary>
        public enum PriceShowEnum
        {
            /// <summary>
            /// This is the only member, with value 1; PriceShowValue starts at 0, which matches no
            /// member until a caller sets it.
            /// </summary>
            ShowPrice = 1
        }

        #region リソース定義
        /// <summary>
        /// Null until set, like every reference field here that has no initializer.
        /// </summary>
        private string _categoryName;                   // カテゴリ名称
        private bool _visible;                          // 表示フラグ
        private int _basePageNum;                       // 基本頁数
        private decimal _basePrice;                     // 基本料金
        /// <summary>
        /// Defaults to 2 pages when AddonPage is never assigned.
        /// </summary>
        private int _addonPage = 2;                     // 基本頁数に追加する単位
        private decimal _addonCharge;                   // 単位追加料金
        private decimal _commentCharge;                 // コメント料金
        private decimal _stampCharge;                   // スタンプ料金
        /// <summary>
        /// The default of 5 applies to comments, and the stamp count two fields down defaults to 5
        /// as well.
        /// </summary>
        private int _commentMaxCount = 5;               // 登録可能コメント数
        private int _stampMaxCount = 5;                 // 登録可能スタンプ数
        private int _displayOrder;                      // 表示順
        private int _categoryVisible;                   // 表示設定
        private string[] _designVisible;                // 表示テーマ
        private string[] _designHide;                   // 非表示テーマ
        private string[] _coverVisible;                 // 表示カバー
        private string[] _coverHide;                    // 非表示カバー
        private int _imageOrder;                        // 画像順
        /// <summary>
        /// Instance initializer, so each object gets its own six-entry array, and a change to one
        /// object's array doesn't reach another's.
        /// </summary>
        private string[] _visibleMiddlePageDesigns = new string[] { "ホワイト", "ブラック", "ピンク", "ブルー", "グリーン", "アイボリー" };
                                                        // 表示中間紙テーマ
        private string[] _hiddenMiddlePageDesigns = new string[] { "" };
                                                        // 非表示中間紙テーマ
        private List<ConfigCover> _coverList;           // カバー情報
        private int _useStorage;                        // 取扱ストレージ
        /// <summary>
        /// Starts at 1 rather than the int default of 0.
        /// </summary>
        private int _outputType = 1;                    // 出力タイプ
        /// <summary>
        /// All ten product-ID strings start empty rather than null, so string calls on an
        /// unassigned one don't hit a null reference.
        /// </summary>
        private string _productId1 = "";                // 図宴プロダクトID(コース1:WeekLie)
        private string _productId2 = "";                // 図宴プロダクトID(コース2:マンスリー)
        private string _productId3 = "";                // 図宴プロダクトID(コース3:イヤリー)
        private string _productId4 = "";                // 図宴プロダクトID(A4:WeekLie)
        private string _productId5 = "";                // 図宴プロダクトID(A4:イヤリー)
        private string _A4productId1 = "";              // 図宴A4プロダクトID(コース1:WeekLie)
        private string _A4productId2 = "";              // 図宴A4プロダクトID(コース2:マンスリー)
        private string _A4productId3 = "";              // 図宴A4プロダクトID(コース3:イヤリー)
        private string _A4productId4 = "";              // 図宴A4プロダクトID(A4:WeekLie)
        private string _A4productId5 = "";              // 図宴A4プロダクトID(A4:イヤリー)
        private string _printerName;                    // プリント名称
        private int _priceShowValue;                    // 価格表示切替
        private string _usePrinterName;                 // 使用プリンタ名
        private int _indivisualSetupValue;              // 個別補償設定
        private Dictionary<IndivisualType, IndividualSetupParam> _individualSetupParam;
                                                        // 作品個別補償設定情報
        private int _pageNumCourse1;                    // コース1頁数
        private int _pageNumCourse2;                    // コース2頁数
        private int _pageNumCourse3;                    // コース3頁数
        private int _pageNumCourse4;                    // コース4頁数
        private int _pageNumCourse5;                    // コース5頁数
        private decimal _priceCourse1;                    // コース1頁数料金
        private decimal _priceCourse2;                    // コース2頁数料金
        private decimal _priceCourse3;                    // コース3頁数料金
        private decimal _priceCourse4;                    // コース4頁数料金
        private decimal _priceCourse5;                    // コース5頁数料金
        /// <summary>
        /// The four Savedata page and copy bounds have no initializer and start at 0.
        /// </summary>
        private int _pageNumMax;                        // Savedataの指定可能な最大頁数
        private int _pageNumMin;                        // Savedataの指定可能な最小頁数
        private int _copyNumMax;                        // Savedataの指定可能な最大部数
        private int _copyNumMin;                        // Savedataの指定可能な最小部数
        /// <summary>
        /// The upper limit of 48 and the lower limit of 16 on the next line give a default range of
        /// 33 page counts, from 16 through 48.
        /// </summary>
        private int _pageNumUpperLimit = 48;            // アルバム最大頁数
        private int _pageNumLowerLimit = 16;            // アルバム最小頁数
        private int _pageNumMutablePages;               // アルバム頁数可変幅
        /// <summary>
        /// With no initializer, this holds the enum value 0, whichever member that is.
        /// </summary>
        private ReceiptReceiveType _receiptCount;           // レセプト発券時のお客様控え枚数
        /// <summary>
        /// The comment and CMYD button flags here, and the decoration flag further down, all start
        /// at 1.
        /// </summary>
        private int _commentButtonVisible = 1;          // コメント入力ボタン表示フラグ
        private int _CMYDButtonVisible = 1;             // CMYD入力ボタン表示フラグ
        /// <summary>
        /// Starts true, unlike the bool Visible, which starts false.
        /// </summary>
        private bool _isReceiptPrint = true;            // レセプト印刷判定フラグ
        /// <summary>
        /// The receipt printer name and type, the shop name and the three phone-number strings all
        /// start as string.Empty, not null.
        /// </summary>
        private string _receiptPrinterName = string.Empty;
        // レセプト出印刷プリンタ名
        private string _receiptPrinterType = string.Empty;
        // レセプト出印刷プリンタの機器種別
        private string _shopName = string.Empty;
        // お店名
        private string _shopTelNo1 = string.Empty;
        // お店電話番号
        private string _shopTelNo2 = string.Empty;
        // お店電話番号
        private string _shopTelNo3 = string.Empty;
        // お店電話番号
        private uint _orderCancelTimeout = 30000U;
        // オーダーキャンセル時制御命令送信間隔(msec)
        private int _decorationButtonVisible = 1;       // 飾り付けボタン表示フラグ
        /// <summary>
        /// No initializer, so null until set.
        /// </summary>
        private string _sizeName;                       // サイズ名称
        /// <summary>
        /// By default, auto layout spans 2 to 6 images per page, and manual layout allows up to 8.
        /// </summary>
        private int _minAutoLayoutImageCountPerPage = 2; // 1ページあたりの自動レイアウト画像の最小枚数
        private int _maxAutoLayoutImageCountPerPage = 6; // 1ページあたりの自動レイアウト画像の最大枚数
        private int _maxImageCountPerPage = 8;           // 1ぺージあたりの最大枚数(手動レイアウト時)
        private int _autolayoutRoughImageNum = 10;       // 画像間引き閾値(画像選択画面)
        private Dictionary<int, int> _spineWidth;       // 背幅情報
        private string _localLogoPrintFile = "";        // 事前印刷ロゴファイル
        /// <summary>
        /// Initial text for this setting; any other string is stored as given.
        /// </summary>
        private string _defaultOnePointType = "Number_DOT"; // ONEポイント有効期限表示初期値

        // ローカルプリント用
        /// <summary>
        /// 音量状態(最小)
        /// </summary>
        public int MinVolume { get; set; }
        /// <summary>
        /// 音量状態(最大)
        /// </summary>
        public int MaxVolume { get; set; }
        // Pageサイズ単位種別
        public int PageUnit { get; set; }

        // カウンター印刷用
        private ConfigFreeText _localFreeText;          // フリーテキスト(店内用レシート印刷)
        /// <summary>
        /// Null until set, like the in-store free text.
        /// </summary>
        private ConfigFreeText _counterFreeText;        // フリーテキスト(カウンター用レシート印刷)
        /// <summary>
        /// These three int receipt settings start at 0.
        /// </summary>
        private int _localLogoPrint;                    // ロゴプリント(店内用レシート印刷)
        private int _localPrintReceiptTitle;            // レシートタイトル(店内用レシート印刷)
        private int _localReceiptNecessitType;          // ご用向き区分(店内用レシート印刷)
        #endregion

        #region Properties
        /// <summary>
        /// カテゴリ名称
        /// </summary>
        public string CategoryName
        {
            // Returns whatever was last set, including null; nothing is trimmed or checked.
            get { return _categoryName; }
            set { _categoryName = value; }
        }

        /// <summary>
        /// アルバム種別の表示制御
        /// </summary>
        public bool Visible
        {
            // Stored apart from CategoryVisible; setting one never changes the other.
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// 基本頁数
        /// </summary>
        public int BasePageNum
        {
            // Not checked against PageNumLowerLimit or PageNumUpperLimit.
            get { return _basePageNum; }
            set { _basePageNum = value; }
        }

        /// <summary>
        /// 基本料金
        /// </summary>
        public decimal BasePrice
        {
            // Money values are decimal, so sums of charges carry no binary floating-point
            // rounding.
            get { return _basePrice; }
            set { _basePrice = value; }
        }

        /// <summary>
        /// 基本頁数に追加する単位
        /// </summary>
        public int AddonPage
        {
            // Any int, including 0 or a negative value, is stored unchanged.
            get { return _addonPage; }
            set { _addonPage = value; }
        }

        /// <summary>
        /// 単位追加料金
        /// </summary>
        public decimal AddonCharge
        {
            // Starts at 0, like the comment and stamp charges.
            get { return _addonCharge; }
            set { _addonCharge = value; }
        }

        /// <summary>
        /// コメント料金
        /// </summary>
        public decimal CommentCharge
        {
            get { return _commentCharge; }
            set { _commentCharge = value; }
        }

        /// <summary>
        /// スタンプ料金
        /// </summary>
        public decimal StampCharge
        {
            get { return _stampCharge; }
            set { _stampCharge = value; }
        }

        /// <summary>
        /// 登録可能コメント数
        /// </summary>
        public int CommentMaxCount
        {
            // No lower or upper bound is enforced on the count.
            get { return _commentMaxCount; }
            set { _commentMaxCount = value; }
        }

        /// <summary>
        /// 登録可能スタンプ数
        /// </summary>
        public int StampMaxCount
        {
            get { return _stampMaxCount; }
            set { _stampMaxCount = value; }
        }

        /// <summary>
        /// プログラムの表示順
        /// </summary>
        public int DisplayOrder
        {
            // No uniqueness check, so two categories can hold the same value.
            get { return _displayOrder; }
            set { _displayOrder = value; }
        }

        /// <summary>
        /// 表示設定
        /// </summary>
        public int CategoryVisible
        {
            // An int where Visible is a bool; it starts at 0.
            get { return _categoryVisible; }
            set { _categoryVisible = value; }
        }

        /// <summary>
        /// 表示テーマ
        /// </summary>
        public string[] DesignVisible
        {
            // Returns the stored array itself, so element changes made by a caller alter this
            // object; null until set, as are the other theme and cover arrays.
            get { return _designVisible; }
            set { _designVisible = value; }
        }

        /// <summary>
        /// 非表示テーマ
        /// </summary>
        public string[] DesignHide
        {
            get { return _designHide; }
            set { _designHide = value; }
        }

        /// <summary>
        /// 表示中間紙テーマ
        /// </summary>
        public string[] VisibleMiddlePageDesigns
        {
            // Without a set call, this returns the default six-entry array.
            get { return _visibleMiddlePageDesigns; }
            set { _visibleMiddlePageDesigns = value; }
        }

        /// <summary>
        /// 非表示中間紙テーマ
        /// </summary>
        public string[] HiddenMiddlePageDesigns
        {
            // The default is a one-element array holding an empty string, so its Length is 1, not
            // 0.
            get { return _hiddenMiddlePageDesigns; }
            set { _hiddenMiddlePageDesigns = value; }
        }

        /// <summary>
        /// 表示カバー
        /// </summary>
        public string[] CoverVisible
        {
            get { return _coverVisible; }
            set { _coverVisible = value; }
        }

        /// <summary>
        /// 非表示カバー
        /// </summary>
        public string[] CoverHide
        {
            get { return _coverHide; }
            set { _coverHide = value; }
        }

        /// <summary>
        /// 構成画像順
        /// </summary>
        public int ImageOrder
        {
            get { return _imageOrder; }
            set { _imageOrder = value; }
        }

        /// <summary>
        /// カバー情報
        /// </summary>
        public List<ConfigCover> CoverList
        {
            // Null until set; the list instance is shared with the caller, so adding or removing
            // covers through it changes this object.
            get { return _coverList; }
            set { _coverList = value; }
        }

        /// <summary>
        /// 取扱ストレージ
        /// </summary>
        public int UseStorage
        {
            // Starts at 0.
            get { return _useStorage; }
            set { _useStorage = value; }
        }

        /// <summary>
        /// プリント名称
        /// </summary>
        public string PrinterName
        {
            // Separate from UsePrinterName and ReceiptPrinterName; each keeps its own value.
            get { return _printerName; }
            set { _printerName = value; }
        }

        /// <summary>
        /// 出力タイプ
        /// </summary>
        public int OutputType
        {
            get { return _outputType; }
            set { _outputType = value; }
        }

        /// <summary>
        /// 図宴プロダクトID(コース1:WeekLie,A4)
        /// </summary>
        public string Cource1ProductID
        {
            // Setting null is accepted and replaces the empty default.
            get { return _productId1; }
            set { _productId1 = value; }
        }

        /// <summary>
        /// 図宴プロダクトID(コース2:マンスリー,A4)
        /// </summary>
        public string Cource2ProductID
        {
            get { return _productId2; }
            set { _productId2 = value; }
        }

        /// <summary>
        /// 図宴プロダクトID(コース3:イヤリー,A4)
        /// </summary>
        public string Cource3ProductID
        {
            get { return _productId3; }
            set { _productId3 = value; }
        }

        /// <summary>
        /// 図宴プロダクトID(コース4:WeekLie)
        /// </summary>
        public string Cource4ProductID
        {
            // Backed by _productId4, the fourth of the five non-A4 IDs.
            get { return _productId4; }
            set { _productId4 = value; }
        }

        /// <summary>
        /// 図宴プロダクトID(A4:イヤリー)
        /// </summary>
        public string Cource5ProductID
        {
            get { return _productId5; }
            set { _productId5 = value; }
        }

        /// <summary>
        /// 図宴A4プロダクトID(コース1:WeekLie)
        /// </summary>
        public string Cource1A4ProductID
        {
            // The A4 IDs use their own five fields, independent of Cource1ProductID through
            // Cource5ProductID.
            get { return _A4productId1; }
            set { _A4productId1 = value; }
        }

        /// <summary>
        /// 図宴A4プロダクトID(コース2:マンスリー)
        /// </summary>
        public string Cource2A4ProductID
        {
            get { return _A4productId2; }
            set { _A4productId2 = value; }
        }

        /// <summary>
        /// 図宴A4プロダクトID(コース3:イヤリー)
        /// </summary>
        public string Cource3A4ProductID
        {
            get { return _A4productId3; }
            set { _A4productId3 = value; }
        }

        /// <summary>
        /// 図宴A4プロダクトID(A4:WeekLie)
        /// </summary>
        public string Cource4A4ProductID
        {
            get { return _A4productId4; }
            set { _A4productId4 = value; }
        }

        /// <summary>
        /// 図宴プロダクトID(A4:イヤリー)
        /// </summary>
        public string Cource5A4ProductID
        {
            get { return _A4productId5; }
            set { _A4productId5 = value; }
        }

        /// <summary>
        /// 価格表示切替
        /// </summary>
        public int PriceShowValue
        {
            // Stored as an int; (int)PriceShowEnum.ShowPrice is 1.
            get { return _priceShowValue; }
            set { _priceShowValue = value; }
        }

        /// <summary>
        /// 使用プリンタ名
        /// </summary>
        public string UsePrinterName
        {
            get { return _usePrinterName; }
            set { _usePrinterName = value; }
        }

        /// <summary>
        /// 個別補償設定
        /// </summary>
        public int IndivisualSetupValue
        {
            // A plain int, kept separately from the IndividualSetupParam dictionary.
            get { return _indivisualSetupValue; }
            set { _indivisualSetupValue = value; }
        }

        /// <summary>
        /// 作品個別補償設定情報
        /// </summary>
        public Dictionary<IndivisualType, IndividualSetupParam> IndividualSetupParam
        {
            // Keys are the IndivisualType values DSC (1) and Monitor (2, the implicit next value);
            // null until set, and reading a missing key through the indexer throws
            // KeyNotFoundException.
            get { return _individualSetupParam; }
            set { _individualSetupParam = value; }
        }

        /// <summary>
        ///  コース1頁数
        /// </summary>
        public int PageNumCourse1
        {
            // Each course has a page count and a price in separate fields; nothing here keeps the
            // two consistent.
            get { return _pageNumCourse1; }
            set { _pageNumCourse1 = value; }
        }

        /// <summary>
        /// コース2頁数
        /// </summary>
        public int PageNumCourse2
        {
            get { return _pageNumCourse2; }
            set { _pageNumCourse2 = value; }
        }

        /// <summary>
        /// コース3頁数
        /// </summary>
        public int PageNumCourse3
        {
            get { return _pageNumCourse3; }
            set { _pageNumCourse3 = value; }
        }

        /// <summary>
        /// コース4頁数
        /// </summary>
        public int PageNumCourse4
        {
            get { return _pageNumCourse4; }
            set { _pageNumCourse4 = value; }
        }

        /// <summary>
        /// コース5頁数
        /// </summary>
        public int PageNumCourse5
        {
            get { return _pageNumCourse5; }
            set { _pageNumCourse5 = value; }
        }

        /// <summary>
        ///  コース1頁数料金
        /// </summary>
        public decimal PriceCourse1
        {
            // Decimal, 0 until set.
            get { return _priceCourse1; }
            set { _priceCourse1 = value; }
        }

        /// <summary>
        /// コース2頁数料金
        /// </summary>
        public decimal PriceCourse2
        {
            get { return _priceCourse2; }
            set { _priceCourse2 = value; }
        }

        /// <summary>
        /// コース3頁数料金
        /// </summary>
        public decimal PriceCourse3
        {
            get { return _priceCourse3; }
            set { _priceCourse3 = value; }
        }

        /// <summary>
        /// コース4頁数料金
        /// </summary>
        public decimal PriceCourse4
        {
            get { return _priceCourse4; }
            set { _priceCourse4 = value; }
        }

        /// <summary>
        /// コース5頁数料金
        /// </summary>
        public decimal PriceCourse5
        {
            get { return _priceCourse5; }
            set { _priceCourse5 = value; }
        }

        /// <summary>
        /// Savedataの指定可能な最大頁数
        /// </summary>
        public int PageNumMax
        {
            // Nothing checks that PageNumMin does not exceed PageNumMax.
            get { return _pageNumMax; }
            set { _pageNumMax = value; }
        }

        /// <summary>
        /// Savedataの指定可能な最小頁数
        /// </summary>
        public int PageNumMin
        {
            get { return _pageNumMin; }
            set { _pageNumMin = value; }
        }

        /// <summary>
        /// Savedataの指定可能な最大部数
        /// </summary>
        public int CopyNumMax
        {
            // As with pages, the minimum and maximum copy counts are not checked against each
            // other.
            get { return _copyNumMax; }
            set { _copyNumMax = value; }
        }

        /// <summary>
        /// Savedataの指定可能な最小部数
        /// </summary>
        public int CopyNumMin
        {
            get { return _copyNumMin; }
            set { _copyNumMin = value; }
        }

        /// <summary>
        /// アルバム最大頁数
        /// </summary>
        public int PageNumUpperLimit
        {
            // Default 48; any int can be set.
            get { return _pageNumUpperLimit; }
            set { _pageNumUpperLimit = value; }
        }

        /// <summary>
        /// アルバム最小頁数
        /// </summary>
        public int PageNumLowerLimit
        {
            // Default 16.
            get { return _pageNumLowerLimit; }
            set { _pageNumLowerLimit = value; }
        }

        /// <summary>
        /// アルバム頁数可変幅
        /// </summary>
        public int PageNumMutablePages
        {
            // Starts at 0.
            get { return _pageNumMutablePages; }
            set { _pageNumMutablePages = value; }
        }

        /// <summary>
        /// コメント入力ボタン表示フラグ
        /// </summary>
        public int CommentButtonVisible
        {
            // An int flag, not a bool: the default is 1, and any other int is stored as well.
            get { return _commentButtonVisible; }
            set { _commentButtonVisible = value; }
        }

        /// <summary>
        /// CMYD入力ボタン表示フラグ
        /// </summary>
        public int CMYDButtonVisible
        {
            get { return _CMYDButtonVisible; }
            set { _CMYDButtonVisible = value; }
        }

        /// <summary>
        /// レセプト発券時のお客様控え枚数
        /// </summary>
        public ReceiptReceiveType ReceiptCount
        {
            // Defaults to the enum value 0.
            get { return _receiptCount; }
            set { _receiptCount = value; }
        }

        /// <summary>
        /// レセプト印刷
        /// </summary>
        public bool IsReceiptPrint
        {
            // Default true until a caller sets false.
            get { return _isReceiptPrint; }
            set { _isReceiptPrint = value; }
        }

        /// <summary>
        /// レセプト出力プリンタ
        /// </summary>
        public string ReceiptPrinterName
        {
            // Starts as string.Empty, not null, until set.
            get { return _receiptPrinterName; }
            set { _receiptPrinterName = value; }
        }

        /// <summary>
        /// レセプト機器種別
        /// </summary>
        public string ReceiptPrinterType
        {
            get { return _receiptPrinterType; }
            set { _receiptPrinterType = value; }
        }

        /// <summary>
        /// お店名
        /// </summary>
        public string ShopName
        {
            get { return _shopName; }
            set { _shopName = value; }
        }

        /// <summary>
        /// お店電話番号1
        /// </summary>
        public string ShopTelNo1
        {
            // The phone number is kept as three separate strings, each starting empty.
            get { return _shopTelNo1; }
            set { _shopTelNo1 = value; }
        }

        /// <summary>
        /// お店電話番号2
        /// </summary>
        public string ShopTelNo2
        {
            get { return _shopTelNo2; }
            set { _shopTelNo2 = value; }
        }

        /// <summary>
        /// お店電話番号3
        /// </summary>
        public string ShopTelNo3
        {
            get { return _shopTelNo3; }
            set { _shopTelNo3 = value; }
        }

        /// <summary>
        /// オーダーキャンセル時制御命令送信間隔(msec)
        /// </summary>
        public uint OrderCancelTimeout
        {
            // Unsigned, so negative values can't be stored; the default of 30000 ms is 30 seconds.
            get { return _orderCancelTimeout; }
            set { _orderCancelTimeout = value; }
        }

        /// <summary>
        /// 飾り付けボタン表示フラグ
        /// </summary>
        public int StampButtonVisible
        {
            // Reads and writes the field _decorationButtonVisible, which starts at 1; there is no
            // separate stamp-button field.
            get { return _decorationButtonVisible; }
            set { _decorationButtonVisible = value; }
        }

        /// <summary>
        /// サイズ名称
        /// </summary>
        public string SizeName
        {
            get { return _sizeName; }
            set { _sizeName = value; }
        }

        /// <summary>
        /// 1ページあたりの自動レイアウト画像の最小枚数
        /// </summary>
        public int MinAutoLayoutImageCountPerPage
        {
            // Default 2; not checked against MaxAutoLayoutImageCountPerPage, whose default is 6.
            get { return _minAutoLayoutImageCountPerPage; }
            set { _minAutoLayoutImageCountPerPage = value; }
        }

        /// <summary>
        /// 1ページあたりの自動レイアウト画像の最大枚数
        /// </summary>
        public int MaxAutoLayoutImageCountPerPage
        {
            get { return _maxAutoLayoutImageCountPerPage; }
            set { _maxAutoLayoutImageCountPerPage = value; }
        }
        
        /// <summary>
        /// 1ぺージあたりの最大枚数(手動レイアウト時)
        /// </summary>
        public int MaxImageCountPerPage
        {
            // The manual layout limit, default 8, is above the auto layout maximum of 6.
            get { return _maxImageCountPerPage; }
            set { _maxImageCountPerPage = value; }
        }

        /// <summary>
        /// 画像間引き閾値(画像選択画面)
        /// </summary>
        public int AutolayoutRoughImageNum
        {
            // Default 10.
            get { return _autolayoutRoughImageNum; }
            set { _autolayoutRoughImageNum = value; }
        }

        /// <summary>
        /// 背幅情報
        /// </summary>
        public Dictionary<int, int> SpineWidth
        {
            // Maps int keys to int widths; null until set and returned by reference.
            get { return _spineWidth; }
            set { _spineWidth = value; }
        }

        /// <summary>
        /// フリーテキスト（店内用レシート印刷）
        /// </summary>
        public ConfigFreeText LocalFreeText
        {
            // Null until set; every caller gets the same ConfigFreeText instance.
            get { return _localFreeText; }
            set { _localFreeText = value; }
        }

        /// <summary>
        /// フリーテキスト（カウンター用レシート印刷）
        /// </summary>
        public ConfigFreeText CounterFreeText
        {
            // Kept apart from LocalFreeText; null until set.
            get { return _counterFreeText; }
            set { _counterFreeText = value; }
        }

        /// <summary>
        /// ロゴプリント（店内用レシート印刷）
        /// </summary>
        public int LocalLogoPrint
        {
            // An int, 0 until set.
            get { return _localLogoPrint; }
            set { _localLogoPrint = value; }
        }

        /// <summary>
        /// 事前印刷ロゴファイル
        /// </summary>
        public string LocalLogoPrintFile
        {
            // Starts as an empty string, not null.
            get { return _localLogoPrintFile; }
            set { _localLogoPrintFile = value; }
        }

        /// <summary>
        /// レシートタイトル（店内用レシート印刷）
        /// </summary>
        public int LocalPrintReceiptTitle
        {
            get { return _localPrintReceiptTitle; }
            set { _localPrintReceiptTitle = value; }
        }

        /// <summary>
        /// ご用向き区分（店内用レシート印刷）
        /// </summary>
        public int LocalReceiptNecessitType
        {
            get { return _localReceiptNecessitType; }
            set { _localReceiptNecessitType = value; }
        }
        /// <summary>
        /// ONEポイント有効期限表示初期値
        /// </summary>
        public string DefaultOnePointType
        {
            get { return _defaultOnePointType; }
            set { _defaultOnePointType = value; }
        }
        #endregion
    }
}
