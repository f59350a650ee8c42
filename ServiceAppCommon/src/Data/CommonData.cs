using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ServiceApplication.SchemaClasses.General;
using ServiceApp.Common.Controller;

namespace ServiceApp.Common.Data
{
	/// <summary>
	///     CommonDataアクセスクラス
	/// </summary>
	[Serializable()]
	public class CommonData
	{
		/// <summary>
		///     排他用オブジェクト
		/// </summary>
		private static object _lockThis = new object();

		/// <summary>
		///     CommonDataインスタンス
		/// </summary>
		private static volatile CommonData _commonData = null;

		/// <summary>
		///     注文情報
		/// </summary>
		private OrderInfo _orderInfo;

		/// <summary>
		///     入力画面情報
		/// </summary>
		private ScreenData _screenData;

		/// <summary>
		///     画像情報リスト
		/// </summary>
		private ImageDataList _imageDataList;

		/// <summary>
		///     フォトブックアシスト情報リスト
		/// </summary>
		private List<PBAssist> _pbAssistData;

		/// <summary>
		///     フォトブック情報
		/// </summary>
		private PhotoBook _photoBook;

		/// <summary>
		///     起動時データ
		/// </summary>
		private BootData _bootData;

		/// <summary>
		///     テンプレート情報
		/// </summary>
		private TemplateList _templateList;

		/// <summary>
		///     テンプレート情報リスト
		/// </summary>
		private List<TemplateList> _templateListList;

		/// <summary>
		/// 通販用商品情報
		/// </summary>
		private List<ConfigCategory> configCategoryList;

		private Config _config;

		/// <summary>
		/// 通販チェック用アルバム情報(注文時)
		/// </summary>
		private List<AlbumSummary> _orderAlbumSummaryList;

		/// <summary>
		/// 通販チェック用アルバム情報(プレビュー時)
		/// </summary>
		private List<AlbumSummary> _editAlbumSummaryList;

		/// <summary>
		/// マイフォトボックス情報
		/// </summary>
		private MyPhotoBox _myPhotoBox;

		/// <summary>
		/// ストレージ情報
		/// </summary>
		private Storage _storage;

		/// <summary>
		/// システム情報
		/// </summary>
		private ServiceApplication.SystemInformation.SystemInformation _systemInformation
				= new ServiceApplication.SystemInformation.SystemInformation();

		/// <summary>
		/// アピール情報が保存されたフォルダのパスのリスト
		/// </summary>
		private string[] _failedMarketLogPathList;

		/// <summary>
		/// お客様情報
		/// </summary>
		private PersonSummary _personSummary;

		/// <summary>
		/// 12.9 アピールログ拡張情報
		/// </summary>
		private MarketLogExtension _marketLog;
		
        /// <summary>
		///     注文情報
		/// </summary>
		public OrderInfo OrderInfo
		{
			get { return _orderInfo; }
			set { _orderInfo = value; }
		}

		/// <summary>
		///     入力画面情報
		/// </summary>
		public ScreenData ScreenData
		{
			get { return _screenData; }
			set { _screenData = value; }
		}

		/// <summary>
		///     画像情報リスト
		/// </summary>
		[XmlIgnore]
		public ImageDataList ImageDataList
		{
			get { return _imageDataList; }
			set { _imageDataList = value; }
		}

		/// <summary>
		///     フォトブックアシスト情報
		/// </summary>
		[XmlIgnore]
		public List<PBAssist> PBAssistData
		{
			get { return _pbAssistData; }
			set { _pbAssistData = value; }
		}

		/// <summary>
		///     フォトブック情報
		/// </summary>
		public PhotoBook PhotoBook
		{
			get { return _photoBook; }
			set { _photoBook = value; }
		}

		/// <summary>
		///     起動時データ
		/// </summary>
		[XmlIgnore]
		public BootData BootData
		{
			get { return _bootData; }
			set { _bootData = value; }
		}

		/// <summary>
		///     テンプレート情報
		/// </summary>
		public TemplateList TemplateList
		{
			get { return _templateList; }
			set { _templateList = value; }
		}

		/// <summary>
		/// テンプレート情報
		/// </summary>
		public List<TemplateList> TemplateListList
		{
			get { return _templateListList; }
			set { _templateListList = value; }
		}

		/// <summary>
		/// カバー対応お客様情報の表示可否
		/// </summary>
		[XmlIgnore]
		public int CustomerInfoVisible { get; set; }

		/// <summary>
		/// スパイン幅リストの格納先
		/// </summary>
		[XmlIgnore]
		public Dictionary<int, int> SpineWidthList { get; set; }

		/// <summary>
		/// 枠線表示色
		/// </summary>
		[XmlIgnore]
		public Color FrameBorderColor { get; set; }

		/// <summary>
		/// 枠線付き背景色
		/// </summary>
		[XmlIgnore]
		public Color FrameBackgroundColor { get; set; }

		/// <summary>
		/// 枠線内未入力時フォント名
		/// </summary>
		[XmlIgnore]
		public string FrameFontName { get; set; }

		/// <summary>
		/// 枠線内未入力時フォントサイズ
		/// </summary>
		[XmlIgnore]
		public uint FrameFontSize { get; set; }

		/// <summary>
		/// コメント用余白
		/// </summary>
		[XmlIgnore]
		public int CommentMargin { get; set; }

		/// <summary>
		/// サムネイル（小）画像の読み込み上限（枚）
		/// </summary>
		[XmlIgnore]
		public int SmallThumbImageReadLimit { get; set; }

		/// <summary>
		/// サムネイル（大）画像の読み込み上限（枚）
		/// </summary>
		[XmlIgnore]
		public int LargeThumbImageReadLimit { get; set; }

		/// <summary>
		/// ヘルパーID
		/// </summary>
		[XmlIgnore]
		public int HelperId { get; set; }

		/// <summary>
		/// 受注締め印刷に表示するサービス名
		/// </summary>
		[XmlIgnore]
		public string ServiceNameForReceipt { get; set; }

		/// <summary>
		/// 個別セットアップ情報
		/// </summary>
		[XmlIgnore]
		public IndividualSetupParam IndividualSetupParam { get; set; }

		/// <summary>
		/// 低解像度警告解像度
		/// </summary>
		[XmlIgnore]
		public Size LowResolWarning { get; set; }

		/// <summary>
		/// (収穫)品質否Printの目盛
		/// </summary>
		[XmlIgnore]
		public int PrintScale { get; set; }

		/// <summary>
		/// XmlIgnore keeps this out of XML serialization, unlike ConfigCategoryList just below,
		/// which is written.
		/// </summary>
		[XmlIgnore]
		public ConfigCategory SelectedConfigCategory { get; set; }

		public List<ConfigCategory> ConfigCategoryList
		{
			get { return configCategoryList; }
			set { configCategoryList = value; }
		}

		/// <summary>
		/// 通販施設コード
		/// </summary>
		[XmlIgnore]
		public String VenderCode { get; set; }

		/// <summary>
		/// アスペクト警告サイズ(ミリ)
		/// </summary>
		[XmlIgnore]
		public Size AspectWarningSize { get; set; }

		/// <summary>
		/// リーダー種類
		/// </summary>
		[XmlIgnore]
		public MediaReaderType MediaReaderType { get; set; }

		/// <summary>
		/// 一時領域の場所
		/// </summary>
		[XmlIgnore]
		public string CacheFolder { get; set; }

		/// <summary>
		/// Excluded from XML serialization, although the constructor always creates a Config.
		/// </summary>
		[XmlIgnore]
		public Config Config
		{
			get { return _config; }
			set { _config = value; }
		}

		/// <summary>
		/// 通販チェック用アルバム情報(注文時)
		/// </summary>
		public List<AlbumSummary> OrderAlbumSummaryList
		{
			get { return _orderAlbumSummaryList; }
			set { _orderAlbumSummaryList = value; }
		}

		/// <summary>
		/// 通販チェック用アルバム情報(プレビュー時)
		/// </summary>
		public List<AlbumSummary> EditAlbumSummaryList
		{
			get { return _editAlbumSummaryList; }
			set { _editAlbumSummaryList = value; }
		}

		/// <summary>
		/// マイフォトボックス情報
		/// </summary>
		public MyPhotoBox MyPhotoBox
		{
			get { return _myPhotoBox; }
			set { _myPhotoBox = value; }
		}

		/// <summary>
		/// ProxySetting
		/// </summary>
		public ProxyInfo Proxy { get; set; }

		/// <summary>
		///     ストレージ情報
		/// </summary>
		public Storage Storage
		{
			get { return _storage; }
			set { _storage = value; }
		}

		/// <summary>
		/// ストレージ画像データリスト
		/// </summary>
		public Dictionary<string, string> StorageImageDataList { get; set; }

        /// <summary>
        ///     システム情報
        /// </summary>
        public ServiceApplication.SystemInformation.SystemInformation SystemInformation
        {
            get { return _systemInformation; }
            set { _systemInformation = value; }
        }

		/// <summary>
		/// アピール情報が保存されたフォルダのパスのリスト
		/// </summary>
		public string[] FailedMarketLogPathList
		{
			get { return _failedMarketLogPathList; }
			set { _failedMarketLogPathList = value; }
		}

		/// <summary>
		/// お客様情報
		/// </summary>
		public PersonSummary PersonSummary
		{
			get { return _personSummary; }
			set { _personSummary = value; }
		}

		/// <summary>
		/// 12.9 アピールログ拡張情報
		/// </summary>
		public MarketLogExtension MarketLog
		{
			get { return _marketLog; }
			set { _marketLog = value; }
		}

		/// <summary>
		///     コンストラクタ
		/// </summary>
		private CommonData()
		{
			// Every field that later code reads without a null check is created here, so a fresh
			// instance never hands out a null order, screen, image list, photo book, boot data,
			// template list or market log.
			_config = new Config();
			_orderInfo = new OrderInfo();
			_screenData = new ScreenData();
			_imageDataList = new ImageDataList();
			_photoBook = new PhotoBook();
			_bootData = new BootData();
			_templateList = new TemplateList();
			_marketLog = new MarketLogExtension();
			// The selected category starts as an empty object rather than null, while
			// ConfigCategoryList itself stays null until assigned.
			SelectedConfigCategory = new ConfigCategory();
		}

		/// <summary>
		///     インスタンス作成
		/// </summary>
		/// <remarks>
		///     排他制御をOFFにしてほしい時はDeleteInstance()をして下さい。
		/// </remarks>
		/// <returns>CommonDataインスタンス</returns>
		public static CommonData GetInstance()
		{
			// Double-checked locking: the first test skips the lock once the instance exists, and
			// the field is volatile so another thread never sees a half-built object.
			if (_commonData == null)
			{
				lock (_lockThis)
				{
					// Checked again inside the lock because a second thread may have created the
					// instance while this one waited.
					if (_commonData == null)
					{
						_commonData = new CommonData();
					}
				}
			}

			return _commonData;
		}

		/// <summary>
		///     シングルトン削除→排他制御OFF
		/// </summary>
		public static void DeleteInstance()
		{
			// Clearing the field only drops this class's reference; holders of an earlier
			// GetInstance result keep using the old object, and the next GetInstance builds a new
			// one with all defaults.
			if (_commonData != null)
			{
				_commonData = null;
			}
		}

		/// <summary>
		/// 当該画面で選択した使用編集スタイル情報群
		/// </summary>
		private Dictionary<ServiceApp.Common.Data.PageType, EditStyleInfo> _latestOrderCondition;

		/// <summary>
		/// Starts as null, because the constructor does not create it; callers must assign a
		/// dictionary before adding entries.
		/// </summary>
		public Dictionary<ServiceApp.Common.Data.PageType, ServiceApp.Common.Controller.EditStyleInfo> LatestOrderCondition
		{
			get { return _latestOrderCondition; }
			set { _latestOrderCondition = value; }
		}

		/// <summary>
		/// 直近の注文情報(中間持ち情報)
		/// </summary>
		public ServiceApplication.SchemaClasses.General.IntermediateInformation LatestOrderInformation
		{
			get;
			set;
		}

		/// <summary>
		/// Not set in the constructor, so this stays null until assigned.
		/// </summary>
		private List<string> _a4poductIDList;
		public List<string> A4poductIDList
		{
			get { return _a4poductIDList; }
			set { _a4poductIDList = value; }
		}

		private List<string> _a5poductIDList;
		public List<string> A5poductIDList
		{
			get { return _a5poductIDList; }
			set { _a5poductIDList = value; }
		}

		/// <summary>
		/// Not set in the constructor, so this stays null until assigned.
		/// </summary>
		private OrderConditionInfo _orderConditionInfo;

		/// <summary>
		/// 受注情報保存
		/// </summary>
		public OrderConditionInfo OrderConditionInfo
		{
			get { return _orderConditionInfo; }
			set { _orderConditionInfo = value; }
		}
	}
}
