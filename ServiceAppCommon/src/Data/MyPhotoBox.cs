/*
 * Holds account and connection settings as plain get/set properties: user credentials and login
 * options, client identity, endpoint addresses and binding names for several services, and the
 * timeout, retry and split-upload numbers that go with them. No property validates or converts its
 * value, so whatever a caller assigns is returned unchanged, including null or negative numbers.
 */
using NorsaVex.Log;
using NorsaVex.Interfaces;

using System.Xml.Serialization;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// Implements IStorageInfo; every public member is a read/write property.
    /// </summary>
    public class MyPhotoBox : IStorageInfo
    {
        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        /// <summary>
        /// The first four properties keep explicit backing fields while the rest are
        /// auto-properties; both forms store and return the value exactly as given.
        /// </summary>
        string _userId;

        /// <summary>
        /// パスワード
        /// </summary>
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }
        string _passWord;

        /// <summary>
        /// 自動ログイン
        /// </summary>
        public bool IsAutoLogin
        {
            get { return _isAutoLogin; }
            set { _isAutoLogin = value; }
        }
        bool _isAutoLogin;

        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        string _userName;

        /// <summary>
        /// アプリケーション名
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Wipeバージョン
        /// </summary>
        public string WipeVersion { get; set; }

        /// <summary>
        /// クライアントアプリケーション名
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// クライアントアプリケーションバージョン
        /// </summary>
        public string ClientVersion { get; set; }

        /// <summary>
        /// Kiosk/Terminal端末一意
        /// </summary>
        public string ClientID { get; set; }

        /// <summary>
        /// オペレータID
        /// </summary>
        public string OperatorID { get; set; }

        /// <summary>
        /// 現在作業言語
        /// </summary>
        public string LocaleID { get; set; }

        /// <summary>
        /// Guestで利用するか
        /// </summary>
        public string GuestFlag { get; set; }
        /// <summary>
        /// リトライ
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// リトライ間隔
        /// </summary>
        public int RetryInterval { get; set; }

        /// <summary>
        /// タイムアウト
        /// </summary>
        public int TimeoutTime { get; set; }

        /// <summary>
        /// Wipe通信用URL
        /// </summary>
        public string WipeEndpointAddress { get; set; }

        /// <summary>
        /// Like every address here, this is a plain string with no format check.
        /// </summary>
        public string OrderIFEndpointAddress { get; set; }
        /// <summary>
        /// 共通URL
        /// </summary>
        public string BasicAddress { get; set; }
        /// <summary>
        /// Wipe通信用名前
        /// </summary>
        public string WipeBasicHttpBindingName { get; set; }

        public string OrderIFBasicHttpBindingName { get; set; }

        /// <summary>
        /// 共通更新URL
        /// </summary>
        public string SpwebEndpointAddress { get; set; }

        public string OrderIFUploadAddress { get; set; }

        public string OrderIFUploadThumbnailAddress { get; set; }

        /// <summary>
        /// Kept as a string rather than a bool, so how its text is interpreted is left to the code
        /// that reads it.
        /// </summary>
        public string IgnoreCertification { get; set; }

        public string SpwebPreviewEndpointAddress { get; set; }

        /// <summary>
        /// A bare int with no unit attached; the same holds for every Timeout, Retry and size
        /// number in this class.
        /// </summary>
        public int UploadTimeoutTime { get; set; }

        public string APIKey { get; set; }

        /// <summary>
        /// GOP用URL
        /// </summary>
        public string EndpointAddressZaltabex { get; set; }

        /// <summary>
        /// GPboh用URL
        /// </summary>
        public string EndpointAddressGPboh { get; set; }
        /// <summary>
        /// GSpweb用URL
        /// </summary>
        public string EndpointAddressGSpweb { get; set; }

        /// <summary>
        /// 注文連携用URL
        /// </summary>
        public string OrderUploadAddress { get; set; }

        /// <summary>
        /// No defaults are set, so an unassigned int here reads as 0 and an unassigned address
        /// reads as null.
        /// </summary>
        public int TimeoutZaltabex { get; set; }

        public int TimeoutOrderUpload { get; set; }
        /// <summary>
        /// GPbohタイムアウト
        /// </summary>
        public int TimeoutGPboh { get; set; }
        /// <summary>
        /// GSpwebタイムアウト
        /// </summary>
        public int TimeoutGSpweb { get; set; }

        public int TimeoutThumbnailUpload { get; set; }

        /// <summary>
        /// Stored as one string; nothing in this class splits or parses it.
        /// </summary>
        public string ZALTABEX_Regions { get; set; }
        /// <summary>
        /// SSO利用有無
        /// </summary>
        public bool IsSSO { get; set; }

        /// <summary>
        /// This and the split-upload retry, interval and timeout settings below accept zero and
        /// negative values without complaint.
        /// </summary>
        public int SplitUploadSizeKB { get; set; }
        public int RetryCountSplitUpload { get; set; }

        public int RetryIntervalSplitUpload { get; set; }

        public int TimeoutOrderSplitUpload { get; set; }
        public string OrderSplitUploadAddress { get; set; }

        public string OrderSplitUploadCompletionAddress { get; set; }
    }

    /// <summary>
    /// サイズクラス
    /// </summary>
    public class ConfigSize
    {
    }
}
