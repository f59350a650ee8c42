/*
 * Enumerations used across the application for media sources, page and text kinds, customer
 * classes, sort orders, settings flags, thumbnail sizes, one-point designs, previews, output
 * regions, storage sources and print sides. Most of them add alias members that reuse an existing
 * member's value, so several names compile to the same number and compare equal. Some members also
 * have explicit values that skip numbers or avoid zero, so default values and unnamed numbers need
 * care.
 */
namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 媒体种类定义
    /// </summary>
    public enum MediaType
    {
        //RemovableMedia　　可移动媒体
        RemovableMedia,　　　
        //InfraredRay　　　　红外线通信
        InfraredRay,      
        //Scanner　　　　　　扫描
        Scanner,　　　　　　　　
        //Storage　　　　　　蓝牙通讯端口(存储卡)
        Storage,
        //MpbBrilanix 　　　　　synmpb
        MpbBrilanix = 10,
        //MpbNorsatix      synmpb
        MpbNorsatix ,
        //MpbOblemex         synmpb
        MpbOblemex,
        
        //iPhone          1P5010
        iPhone = 4,
        //Android
        Android = 5,
        //i-base对应
        iBase = 99,
        /// <summary>
        /// IPHONE is 4 and SINGLE_DISC is 0. iPhone and Android are set to 4 and 5, so they follow
        /// Storage (3) by value even though the Mpb members (10 to 12) are declared before them.
        /// </summary>
        IPHONE = iPhone, SINGLE_DISC = RemovableMedia,
    }
    /// <summary>
    /// 页面种类定义
    /// </summary>
    public enum PageType
    {
        //Front　　　　　　印刷标准页
        Front,　　　　　　　　　
        //Middle　　　　　　印刷中间页
        Middle,           　　
        //Title　　　　　　	印刷封面页
        Title,            　　	
        //Colophon　　　　　印刷封底页
        Colophon,          　　
        //Top              薄前表封面
        ThinTop,                 
        //BackCover        薄表封底
        ThinBack,

        #region 別名・追加（各画面での呼び方）
        /// <summary>
        /// Every alias below resolves to one of the six base values (0 to 5), except SPINE, which
        /// is 11. Because names share values, Enum.ToString may return any alias of a value, and a
        /// switch cannot list two aliases of one value as separate cases, so compare values rather
        /// than names.
        /// </summary>
        Cover = Front, COVER = Front, Top = Front, FrontCover = Front, COVER_FRONT = Title,
        /// <summary>
        /// BackCover and MiddleTitle both equal Title (2), while COVER_BACK equals Colophon (3).
        /// </summary>
        Back = Title, BackCover = Title, COVER_BACK = Colophon, MiddleTitle = Title,
        Inner = Middle, INNER = Middle, InnerPage = Middle, INNERPAGE = Middle, InsidePage = Middle, Internal = Middle,
        Content = Middle, ContentPage = Middle, Normal = Middle, PAGE = Middle, Portrait = Middle, Font = Front,
        ANNUAL_ALBUM = Middle, EDIT = Middle, InnerPage_ImageFrame = Middle,
        End = Colophon, InnerPage_TextFrame = Colophon,
        OneSide = Front, DoubleSide = Middle,
        Photo = Title, Middle2 = Title, Middle3 = Colophon, SPINE = 11
        #endregion
    }

    /// <summary>
    /// 排版客户差分
    /// 1p5061客户差分需求
    /// </summary>
    public enum PersonClass
    {
        /// <summary>
        /// 老客户自身
        /// </summary>
        Main = 1,
        /// <summary>
        /// 优先级高的客户
        /// </summary>
        Priority1 = 11,
        /// <summary>
        /// 优先级中的客户
        /// </summary>
        Priority2 = 12,

        /// <summary>
        /// 优先级低顾客
        /// </summary>
        Other = 21,
        /// <summary>
        /// 未分类客户（可以当做低来用）
        /// </summary>
        Unclustered = 31,
        /// <summary>
        /// The default value 0 matches no member, since the smallest is Main (1). MAIN, PERSON and
        /// MainPerson are 1, and PERSON_KEY1 and PriorityPerson are 11.
        /// </summary>
        MAIN = Main, PERSON = Main, MainPerson = Main, PERSON_KEY1 = Priority1, PriorityPerson = Priority1,
        /// <summary>
        /// IgnorePerson shares 12 with Priority2, and NormalPerson shares 21 with Other.
        /// </summary>
        PERSON_KEY2 = Priority2, IgnorePerson = Priority2, NormalPerson = Other
    };

    /// <summary>
    /// 排序方式定义
    /// </summary>
    public enum SortType
    {
        Sort_DateTime_Asc,      //创建日期正序
        Sort_DateTime_Desc,     //创建日期倒许
        Sort_FileName_Asc,      //文件名正序
        DateTimeOriginal = Sort_DateTime_Asc, CreateDate = Sort_DateTime_Asc, Timestamp = Sort_DateTime_Asc, SORT_TYPE_DEFUALT = Sort_DateTime_Asc,
        DateTimeOriginalReverse = Sort_DateTime_Desc, FROM_LATE = Sort_DateTime_Desc,
        FileName = Sort_FileName_Asc, Uploaded = Sort_FileName_Asc,
    }

    /// <summary>
    /// 設定ファイルのサムネールソート種別（ScreenData.Initialize で SortType に変換する）
    /// </summary>
    public enum ThumbnailSortTypeEnum
    {
        /// <summary>
        /// The values 0, 1 and 2 line up one-to-one with SortType's Sort_DateTime_Asc,
        /// Sort_DateTime_Desc and Sort_FileName_Asc.
        /// </summary>
        SORT_ASC_BY_DATETIME = 0,
        SORT_DESC_BY_DATETIME = 1,
        SORT_ASC_BY_FILENAME = 2
    }

    /// <summary>
    /// 設定ファイルの日付表示可否
    /// </summary>
    public enum CanDrawDateEnum
    {
        /// <summary>
        /// Only YES (1) is named, so the default value 0 has no member here.
        /// </summary>
        YES = 1
    }

    /// <summary>
    /// 設定ファイルのファイル名表示可否
    /// </summary>
    public enum CanDrawFileNameEnum
    {
        YES = 1
    }

    /// <summary>
    /// Both is 3, which is the bitwise OR of Customer (1) and Shop (2), though the enum has no
    /// Flags attribute.
    /// </summary>
    public enum ReceiptReceiveType
    {
        /// <summary>
        /// 受取票多枚出力区分(无印刷)
        /// </summary>
        None,
        /// <summary>
        /// 根据设定印刷顾客枚数
        /// </summary>
        Customer,
        /// <summary>
        /// 根据设定印刷店铺枚数
        /// </summary>
        Shop,
        /// <summary>
        /// 根据设定打印顾客和店铺
        /// </summary>
        Both,
    }

    /// <summary>
    /// 排版方向
    /// </summary>
    public enum RectType
    {
        Horizon,
        Vertical,
        Normal = Horizon
    }
    #region 文字编辑用列举元素定义

    /// <summary>
    /// 排序方向
    /// </summary>
    public enum TextDirection
    {
        //Frow横/Chara横　展望：横　文字：横　0
        FrowHorizontal_CharaHorizontal,
        //Frow纵/Chara纵　展望：同相　文字：同相　1
        FrowVirtical_CharaVirtical,
        //Frow纵/Chara纵_System 展望：纵　文字：同相　2
        FrowVirtical_CharaSystemVirtical,
        //Frow纵/Chara横　展望：纵　文字：横　3 
        FrowVirtical_CharaHorizontal,
        /// <summary>
        /// HolizontalLeftRight is 0 and Vertical is 1. HolizontalRightLeft is 4, one past the last
        /// base member (3).
        /// </summary>
        HolizontalLeftRight = FrowHorizontal_CharaHorizontal, Vertical = FrowVirtical_CharaVirtical,
        HolizontalRightLeft = 4
    }

    /// <summary>
    /// 文字种类定义
    /// </summary>
    public enum TextType
    {
        Title = 0,
        SubTitle,
        Spine,
        Comment,
        FileName,
        Date,
        OrderNumber,
        ReceiptNumber,
        DesignText,
        OnePointDesign,
        TITLE = Title, MainTitle = Title, Hyoushi = Title, SUBTITLE = SubTitle, SUB_TITLE = SubTitle, SPINE = Spine,
        COMMENT = Comment, ONEPOINT = OnePointDesign, ONE_POINT = OnePointDesign,
        MonthPart = Date, YearPart = Date, YearAndMonth = Date,
        /// <summary>
        /// The base members run from 0 (Title) to 9 (OnePointDesign). RUBY, FreeWrite, Face and
        /// Caption are 12, 14, 15 and 16, which leaves 10, 11 and 13 unnamed.
        /// </summary>
        Oomidashi = SubTitle, Super = Title, Balloon = SubTitle, RUBY = 12, Text = Comment, FreeWrite = 14, Face = 15, Caption = 16
    }

    #endregion

    /// <summary>
    /// 缩略图大小定义
    /// </summary>
    public enum ThumbnailSizeEnum
    {
        Small,
        Large,
        /// <summary>
        /// SizeSmall equals Middle (2), not Small (0). The forward reference compiles because enum
        /// members are constants.
        /// </summary>
        SMALL = Small, SizeSmall = Middle, LARGE_SIZE = Large, SizeBig = Large,
        Double = Large, _300_450 = Large,
        Middle = 2, Normal = 3, Single = 4, _400_600 = 7
    }

    /// <summary>
    /// 撤销类型定义
    /// </summary>
    public enum UndoType
    {
        //编辑中的　页变化
        Page = 0,
        //from editpage to order
        PageWithNewEditData,
        ALL_PAGEMODEL = Page, CurrentOnly = Page, PaintAdjust = Page, Undo = Page
    }
    
    public enum OnePointType
    {

        Period_YYYY,
        Period_YYYY2YYYY,
        Period_YY,
        Period_YY2YY,
        Number_DOT,
        Number_BEAR,
        Number_POT,
        /// <summary>
        /// None is 7 and InitialState is 8, so default(OnePointType) is Period_YYYY (0), not None.
        /// </summary>
        None,
        InitialState,
        IN_PERIOD1 = Period_YYYY, IN_PERIOD2 = Period_YYYY2YYYY, IN_PERIOD3 = Period_YY, IN_PERIOD4 = Period_YY2YY,
        DotPeriodRight = Period_YYYY, BearPeriodRight = Period_YYYY2YYYY, PlantPeriodRight = Period_YY, LeafPeriodRight = Period_YY2YY,
        Period_Icon = Period_YYYY, Period_J = Period_YY2YY,
        /// <summary>
        /// Number_DOT through Number_POT (4 to 6) follow the order of NumberType's Dot, Bear and
        /// Pot (0 to 2). IN_NUMBER4 to IN_NUMBER6 equal their suffixes.
        /// </summary>
        IN_NUMBER4 = Number_DOT, IN_NUMBER5 = Number_BEAR, IN_NUMBER6 = Number_POT, Number_Circle = Number_DOT,
        DotNumberRight = Number_DOT, BearNumberRight = Number_BEAR, PlantNumberRight = Number_POT,
        EMPTY = None, Nothing = None, ONE_POINT_STYLE_NON = None, UNDEFINED = InitialState,
        Music = 9, Book = 10
    }
    public enum OnePointDesignType
    {
        YearText,
        Icon,
        NUMBER = Icon
    }
    public enum NumberType
    {
        Dot,
        Bear,
        Pot
    }

    public enum PreviewMode
    {
        Quality = 0,
        Speed = 1,
        Image = Quality,
    }

    public enum OutputRegion
    {
        //both:シロ有
        Both,
        //left:左カバー
        LeftSide,
        //right:右カバー
        RightSide,
        //spineinside:背表紙内側
        Spine,
    }

    public enum StorageVariationType
    {
        /// <summary>
        /// None is -1 and no member is 0, so a default value is neither None nor any storage
        /// source.
        /// </summary>
        None = -1,
        MyPhotoBox = 1,
        FaceBook = 2,
        ABSOLUTE_CONTAIN_EXTENSION = MyPhotoBox,
        OPERATION = MyPhotoBox, THUMBNAIL = MyPhotoBox, UserAlbumInfo = MyPhotoBox,
    }

    public enum YAPCSelectMediaType
    {
        //イメージ取得元
        PC,             //イメージ取得元が「PC」の場合
        MemoryCard,     //イメージ取得元が「メモリーカード」の場合
        Phone,          //イメージ取得元が「ケイタイ」の場合
        CD,             //イメージ取得元が「CD」の場合
        MyPhotoBox,     //イメージ取得元が「MyPhotoBox」の場合
        Facebook,       // イメージ取得元为「Facebook」的场合
        /// <summary>
        /// Phone (2) and Facebook (5) have no aliases, and IMAGE and USABLE_ALBM continue at 6 and
        /// 7.
        /// </summary>
        YAPCSelectMediaType_PC = PC, LocalFixed = PC, YAPCSelectMediaType_MEMCARD = MemoryCard, Removable = MemoryCard,
        YAPCSelectMediaType_CD = CD, CdRom = CD, YAPCSelectMediaType_MYPHOTOBOX = MyPhotoBox, Myphotobox = MyPhotoBox,
        IMAGE = 6, USABLE_ALBM = 7
    }

    public enum PrintSide
    {
        One = 0,
        Both = 1,
        Simplex = One, Front = One,
        /// <summary>
        /// None is -1, so default(PrintSide) is One (0), the same value as Simplex and Front.
        /// </summary>
        None = -1, Cover = 2, D0 = 3
    }

}
