/*
 * Holds the application's service data as a single shared instance that is created lazily.
 * GetInstance creates it once under a lock. The constructor creates a fresh YAConfig and sets
 * InitializeError to OK. Initialize must then be called to load both service names from the string
 * table. DeleteInstance drops the shared reference so the next GetInstance builds a new object,
 * but the static virus-check timestamps are kept.
 */
using System;
using System.Xml.Serialization;

using TalraLix.Controller;
using ServiceApp.Common;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using AlroBex.Core;

// アプリケーションに対応したデータ保持クラス
namespace YearAlbum.Model
{
	[Serializable]
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class ServiceData
	{
		// 実行ファイルサービスID (MPB)
		public int LauncherHelperID
		{
			get { return 16627; }
		}
		// 実行ファイルサービスID
		public string LauncherServiceID
		{
			get { return "f3"; }
		}
		// サービス名
		public string ServiceName
		{
			get { return this._serviceName; }
		}
		// サービス名(領収書印刷エリア用)
		public string ServiceNameForReceipt
		{
			get { return this._serviceNameForReceipt; }
		}
		// ベンダーコード
		public string VenderCode
		{
			get { return this._venderCode; }
		}
		// 商品ID
		public string ProductID
		{
			get;
			set;
		}
		// カテゴリーID
		public string CategoryID
		{
			get;
			set;
		}
		// アプリコンフィグ情報取得用
		private YAConfig _config = null;
		/// <summary>
		/// Excluded from XML serialization, so the configuration object is not written out with the
		/// rest of the data.
		/// </summary>
		[XmlIgnore]
		public YAConfig Config
		{
			get { return this._config; }
			set { this._config = value; }
		}
		// スタート＋ソフトの枚数制限タイプ
		private AccountingController.LimitType _litmitType;
		public AccountingController.LimitType LitmitType
		{
			get { return this._litmitType; }
			set { this._litmitType = value; }
		}
		// スタート＋ソフトのアカウントタイプ
		private AccountingController.AccountType _accountType = AccountingController.AccountType.TYPE3;
		public AccountingController.AccountType AccountType
		{
			get { return this._accountType; }
			set { this._accountType = value; }
		}
		// ConfigVirusCheck.dllウイルスチェック日時取得用(コピー前)
		public static string VirusCheckDateTimeBeforeCopy
		{
			// Static, unlike the other data, so the value is shared and survives DeleteInstance.
			get;
			set;
		}
		// ConfigVirusCheck.dllウイルスチェック日時取得用(コピー後)
		public static string VirusCheckDateTimeAfterCopy
		{
			get;
			set;
		}
		// サービス情報
		private CommonData _commonData;
		public CommonData CommonData
		{
			get { return this._commonData; }
			set { this._commonData = value; }
		}

		//以下、Singleton

		private static volatile ServiceData _serviceData = null;
		private static object _lockThis = new object();

		private ServiceData()
		{
			this._config = new YAConfig();
			this.InitializeError = ErrorCode.OK;
		}

		public static ServiceData GetInstance()
		{
			// Double-checked locking: the outer check skips the lock once the instance exists, and
			// the inner check stops two threads that both saw null from creating two instances.
			if (_serviceData == null)
			{
				lock (_lockThis)
				{
					if (_serviceData == null)
					{
						_serviceData = new ServiceData();
					}
				}
			}

			return _serviceData;

		}

		/// <summary>
		/// Only clears the shared reference; callers that still hold the old object keep using it.
		/// </summary>
		public static void DeleteInstance()
		{
			if (_serviceData != null)
			{
				_serviceData = null;
			}
		}

		/// <summary>
		/// Call after GetInstance; until it runs, ServiceName and ServiceNameForReceipt return
		/// empty strings.
		/// </summary>
		public void Initialize()
		{
			this._serviceName = AlroBex.Core.StringTable.GetInstance().GetString((int)StringTable.STRING_TABLE.SERVICE_NAME);
			this._serviceNameForReceipt = AlroBex.Core.StringTable.GetInstance().GetString((int)StringTable.STRING_TABLE.SERVICE_NAME_RECEIPT);
		}

		public ErrorCode InitializeError
		{
			get;
			set;
		}
		private string _serviceName = string.Empty;
		private string _serviceNameForReceipt = string.Empty;
		/// <summary>
		/// Has no setter; VenderCode returns this stored string unchanged.
		/// </summary>
		private string _venderCode = "dbmymBTInV6zKk+tppS3UL9IRukObIQFXipbq3ReGuX1tMq6PKVTAQUtRtoT1ZNCIXnBfPNTQCpJYncxfoq6lvDt8XGmkcrP4hMMcXPBz4xKpEjMh0Cc0u82d3AczLzmi/Z/hKqM0pcma9lOaDMYKb6Mlmk95K2M/e5CpiHEhTw3H9htUqYP7/oR+bCIBwIdshs/0ABVw8UCsCYx62K/Wy9jToJnVFKSismm1QEgUqBwGmLCfd+A9sHAXrpewF0+Tkhd4ySNbavzdKmVel+1mijIWq6lCQDLXFSbLLXmb+170GPu0TTpbIFUIUYbWCXmWVOZyhy9TGyzXZ/MLaOq3Fl4OhuRfEGiH43s/eKnIOdJeJjOd/yP2PZ3rcvxPSq4sxvoBWOMHd+MQB/9LypXBVlHHE+4t98hDu+5H7rWIC+icMJx3n0w6mk5vKN+I6k9fQVdxO416996r3KTniQaeSKGd+NgRwloO3C5RN+dWXZYSOkoWEGTVVdqgWmkWyE1tSUME57jP4oYouS5h15twnlT+QPMkFIBJhrEzadBvx88WUa1fdjNlvhcP31bk4N64jeITTVv3FgiAHblDgCdVUTSJKCVCB1EAYpr/v8PG2JXdW59OmpddjMRo15AJcHdJGiYZIKQSZ1WB9lXM+ZcFblcP+83YyemXTrCQm7+Ee5PiM7SoD7b/NUDT9hntVd/VKfTLAPwI/Ntu/al/4w8NS6B4Bg4ew==";
	}
}
