/*
 * Reads the launcher's settings from the Windows registry into shared service data during
 * initialization, and offers public helpers that read or write single values later. Every registry
 * path is built from GetRegistryRoot, the retailer ID held in _retailerInfo and a fixed product
 * key, with subkey names such as Proxy, URL, Language, Storage and ProductIDs added at the end.
 * Initialize sets the folder paths and then calls Read, which fills Config and CommonData in a
 * fixed order: control, proxy, a fresh MyPhotoBox with login and server settings, URLs, root
 * values, and last the GSpweb zip password. Most values are optional and are simply left unset
 * when absent. The split-upload settings and the zip password are required, and a missing one
 * raises ServiceAppException. Proxy settings and stored credentials come from HKEY_CURRENT_USER,
 * and the shared settings come from HKEY_LOCAL_MACHINE.
 */
using System;
using System.Collections.Generic;
using AlroBex.Core;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;
using System.Security.Cryptography.X509Certificates;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using TorneBex.Model;

namespace TorneBex.Controller
{
    /// <summary>
    /// 各サービス情報編集管理クラス
    /// </summary>
    public class YAConfigController : ServiceApp.YAHomePC.Controller.ConfigController4Net
    {
        #region "定数"
        /// <summary>
        /// ルートより下層のレジストリ値
        /// </summary>
        private const string ROOT_TITLE = "Title";                          // タイトル
        /// <summary>
        /// ReadRoot reads the three Web_Installer values from the YearAlbum key, not from the
        /// launcher key where Title is read.
        /// </summary>
        private const string ROOT_WEB_INSTALLER_SOFTWAREID = "Web_Installer_SoftwareId";// インストーラ用ソフトウェアID
        private const string ROOT_WEB_INSTALLER_VERSION = "Web_Installer_Version";      // インストーラ用バージョン
        private const string ROOT_WEB_INSTALLER_CLIENTID = "Web_Installer_ClientId";    // インストーラ用クライアントID
        /// <summary>
        /// ReadRoot copies this value from the YearAlbum key into config.BridgeAppPath when it
        /// exists.
        /// </summary>
        private const string ROOT_BRIDGE_APP_PATH = "BridgeAppPath";        // 名あり！年賀で使用しない
        /// <summary>
        /// ReadYAInstallPath reads this from the YearAlbum key. A missing value makes that method
        /// return false.
        /// </summary>
        private const string ROOT_INSTALL_PATH = "InstallPath";            // 名あり！年賀で使用しない

        /// <summary>
        /// ReadControlData reads this DWORD from the Control subkey. When it is absent, 500 is used
        /// instead.
        /// </summary>
        private const string POPUP_FADE_SPEED = "PopupFadeSpeed"; // ポップアップフェード速度

        // Proxy関連のレジストリ値
        private const string PROXY_USE = "Use";                             // Proxy利用フラグ
        /// <summary>
        /// The proxy values live under the Proxy subkey of HKEY_CURRENT_USER, so each Windows user
        /// keeps separate proxy settings.
        /// </summary>
        private const string PROXY_PORT = "Port";                           // Proxyポート
        /// <summary>
        /// A missing Address becomes an empty string in ProxyInfo, not null.
        /// </summary>
        private const string PROXY_ADDRESS = "Address";                     // Proxyアドレス
        /// <summary>
        /// This has the same text as IPS_ACCOUNT. The two are told apart only by the subkey they
        /// are read from (Proxy or Storage\IPS).
        /// </summary>
        private const string PROXY_ACCOUNT = "Account";                     // Proxyアカウント
        /// <summary>
        /// This has the same text as IPS_PASSWORD. It is read as plain text from the Proxy subkey
        /// and is not passed through CryptCodeController.
        /// </summary>
        private const string PROXY_PASSWORD = "Password";                   // Proxyパスワード

        /// <summary>
        /// 配信データ復号化情報
        /// </summary>
        private const string ZipPassword = "7Dff2zWl84";   // zipパスワードのレジストリ値名

        /// <summary>
        /// ユニークキー
        /// </summary>
        private const string UNIQUE_KEY = "inU4hGik4d";    // ユニークキー

        /// <summary>
        /// IPS認証情報関連のレジストリ値
        /// </summary>
        private const string IPS_AUTOLOGIN = "AutoLogin";                   // 自動ログイン
        /// <summary>
        /// The account is stored encrypted by SaveIPSInfo and decrypted again by ReadIPSInfo.
        /// </summary>
        private const string IPS_ACCOUNT = "Account";                       // アカウント
        /// <summary>
        /// Like the account, the password is stored encrypted, and an empty string is stored
        /// without being encrypted.
        /// </summary>
        private const string IPS_PASSWORD = "Password";                     // パスワード
        /// <summary>
        /// The application name and the two client values that follow are read from Storage in
        /// HKEY_LOCAL_MACHINE, not from the per-user IPS subkey.
        /// </summary>
        private const string IPS_APP_NAME = "ApplicationName";              // アプリケーション名
        private const string IPS_CLIENT_NAME = "ClientName";                // クライアント名
        /// <summary>
        /// This is read as a string value, so a DWORD stored under this name is not picked up.
        /// </summary>
        private const string IPS_CLIENT_VERSION = "ClientVersion";          // クライアントバージョン

        /// <summary>
        /// 共通情報関連のレジストリ値
        /// </summary>
        private const string RETRY_COUNT = "RetryCount";                    // 再送回数
        /// <summary>
        /// This is a DWORD copied into MyPhotoBox.RetryInterval only when present. Otherwise the
        /// property keeps its prior value.
        /// </summary>
        private const string RETRY_INTERVAL = "RetryInterval";              // 再送間隔
        /// <summary>
        /// This is read as a string, not a DWORD, and copied unchanged into
        /// MyPhotoBox.IgnoreCertification.
        /// </summary>
        private const string IGNORE_CERTIFICATION = "IgnoreCertification";  // 証明書チェックをしない
        /// <summary>
        /// The API key is an optional string in Storage.
        /// </summary>
        private const string APIKEY = "ApiKey";                             // APIキー
        /// <summary>
        /// The three endpoint values are optional strings in Storage. Each one is copied only when
        /// the registry holds it.
        /// </summary>
        private const string ENDPOINTADDRESS_ZALTABEX = "EndpointAddressZaltabex";    // GOPサーバのエンドポイントアドレス
        private const string ENDPOINTADDRESS_GPBOH = "EndpointAddressGPboh";    // GPbohサーバのエンドポイントアドレス
        private const string ENDPOINTADDRESS_GSPWEB = "EndpointAddressGSpweb";    // GSpwebサーバのエンドポイントアドレス
        /// <summary>
        /// This is an optional string. By contrast, the split-upload address further down is
        /// required.
        /// </summary>
        private const string ORDERUPLOADADDRESS = "OrderUploadAddress";     // 注文送信データアップロード先アドレス(GPbohサーバ連携時使用)
        /// <summary>
        /// The timeout values are optional DWORDs in Storage, unboxed straight to int.
        /// </summary>
        private const string TIMEOUT_ZALTABEX = "TimeoutZaltabex";                    // Gopタイムアウト値
        private const string TIMEOUT_GPBOH = "TimeoutGPboh";                // GPbohタイムアウト値
        private const string TIMEOUT_GSPWEB = "TimeoutGSpweb";              // GSpwebタイムアウト値
        private const string TIMEOUT_ORDERUPLOAD = "TimeoutOrderUpload";        // 注文送信データアップロードサーバのタイムアウト値(秒)
        private const string TIMEOUT_THUMBUPLOAD = "TimeoutThumbnailUpload";    // サムネイル画像送信の事故対応アップローダのタイムアウト値(秒)
        /// <summary>
        /// This name is declared here, but ReadIPSInfo does not read it.
        /// </summary>
        private const string LANGUAGECODE = "LanguageCode";                 // 言語コード
        private const string ORDERCURRENCY = "OrderCurrency";               // 注文通貨
        /// <summary>
        /// This is read from the Storage\Zaltabex subkey rather than from Storage itself.
        /// </summary>
        private const string REGIONS = "Regions";                           // リージョン(エンドユーザーの利用地域)
        /// <summary>
        /// This is a DWORD in Storage. Only the value 1 turns SSO on, and when SSO is on the stored
        /// credentials are not loaded.
        /// </summary>
        private const string IS_SSO = "IsSSO";                              // SSOログインを利用する
        /// <summary>
        /// This and the five names after it are required. ReadIPSInfo throws SERVICE_ERR_9002 as
        /// soon as one of them cannot be read.
        /// </summary>
        private const string SPLIT_UPLOAD_SIZE_KB = "SplitUploadSizeKB";    // 分割アップロードサイズ(KB)
        /// <summary>
        /// This is a DWORD unboxed to int and placed in MyPhotoBox.RetryCountSplitUpload.
        /// </summary>
        private const string RETRY_COUNT_SPLIT_UPLOAD = "RetryCountSplitUpload";     // 分割アップロードリトライ回数
        /// <summary>
        /// This is a DWORD unboxed to int and placed in MyPhotoBox.RetryIntervalSplitUpload.
        /// </summary>
        private const string RETRY_INTERVAL_SPLIT_UPLOAD = "RetryIntervalSplitUpload";   // 分割アップロードリトライ間隔
        /// <summary>
        /// This is a DWORD holding the split-upload timeout, unboxed to int.
        /// </summary>
        private const string TIMEOUT_ORDER_SPLIT_UPLOAD = "TimeoutOrderSplitUpload";    // 分割アップロードタイムアウト時間(秒)
        /// <summary>
        /// This is a required string holding the address that split parts are sent to.
        /// </summary>
        private const string ORDER_SPLIT_UPLOAD_ADDRESS = "OrderSplitUploadAddress";    // アップロード先アドレス
        /// <summary>
        /// This is a required string holding the address that the completion notice is sent to.
        /// </summary>
        private const string ORDER_SPLIT_UPLOAD_COMPLETION_ADDRESS = "OrderSplitUploadCompletionAddress";   // 完了通知送信先アドレス

        /// <summary>
        /// URL関連のレジストリ値
        /// </summary>
        private const string URL_ABOUT = "About";                           // アバウトURL
        /// <summary>
        /// All URL values are optional strings under the URL subkey of HKEY_LOCAL_MACHINE.
        /// </summary>
        private const string URL_ANNOUNCEMENT = "Announcement";             // アナウンスURL
        /// <summary>
        /// ReadURL copies this into config.UrlIPSForgetPassword when present.
        /// </summary>
        private const string URL_IPS_FORGETPASS = "ips_forgetPassword";     // IPSパスワード忘れURL
        /// <summary>
        /// ReadURL copies this into config.UrlIPSRegistorUser when present.
        /// </summary>
        private const string URL_IPS_REG = "ips_registorUser";              // ユーザ登録誘導URL
        private const string URL_FLASH = "FlashPlayerDownload";             // Flashダウンロードページ

        /// <summary>
        /// 対象商品情報関連のレジストリ値
        /// </summary>
        private const string ID = "Id";                                     // 言語ID
        /// <summary>
        /// This is a DWORD under ProductIDs\&lt;productId&gt;. ReadProductId treats any non-zero
        /// value as enabled.
        /// </summary>
        private const string ProductIDS_ENABLE = "Enable";                           // 商品設定フラグ
        /// <summary>
        /// This is a DWORD read first by both ReadProductId and ReadProductCode. If it is missing,
        /// both return false before reading anything else.
        /// </summary>
        private const string ProductIDS_PAGENUM = "PageNum";                         // ページ数
        /// <summary>
        /// This is a string read by ReadProductCode after the page count has been read.
        /// </summary>
        private const string ProductIDS_PRODUCTCODE = "ProductCode";                 // 商品コード

        // 一時フォルダ名
        private const string TEMP_FOLDERNAME = "DRAVONOR\\YearAlbumLauncher";
        #endregion

        /// <summary>
        /// Every path property below reads this field. ReadLanguageID replaces it on each call, so
        /// a later call can point all paths at another retailer's key.
        /// </summary>
        private ServiceApp.YAHomePC.Data.RetailerInfo _retailerInfo;

        /// <summary>
        /// ルート
        /// </summary>
        private string YearAlbumLauncher
        {
            get
            {
                // _retailerInfo is assigned only in ReadLanguageID, so that method must run before
                // this or any other registry path is built; until then this line throws
                // NullReferenceException. With the fallback retailer the result is "<registry
                // root>\DRAVONOR\YearAlbumLauncher\". The trailing separator lets the subkey
                // properties below append a bare name such as "Proxy".
                var retailerId = _retailerInfo.RetailerID;
                return String.Format("{0}\\{1}\\{2}\\",
                    GetRegistryRoot, retailerId, "YearAlbumLauncher");
            }
        }

        /// <summary>
        /// アドレス
        /// </summary>
        private string YearAlbum
        {
            get
            {
                var retailerId = _retailerInfo.RetailerID;
                // This builds the sibling of YearAlbumLauncher under the same retailer key. For a
                // retailer ID R the result is "<root>\R\YearAlbum\", and ReadYAInstallPath and
                // ReadRoot read installer-related values here.
                return String.Format("{0}\\{1}\\{2}\\",
                    GetRegistryRoot, retailerId, "YearAlbum");
            }
        }

        /// <summary>
        /// アプリ
        /// </summary>
        private string AppControl
        {
            // This resolves to "<root>\<retailer>\YearAlbumLauncher\Control". ReadControlData
            // reads the popup fade speed from this key.
            get { return YearAlbumLauncher + "Control"; }
        }

        /// <summary>
        /// コントロール
        /// </summary>
        private string Control
        {
            // This gives exactly the same path as AppControl.
            get { return YearAlbumLauncher + "Control"; }
        }

        /// <summary>
        /// プロキシ
        /// </summary>
        private string Proxy
        {
            // This is read from HKEY_CURRENT_USER by ReadProxyData, so the same relative path
            // holds settings for each user separately.
            get { return YearAlbumLauncher + "Proxy"; }
        }

        /// <summary>
        /// URL
        /// </summary>
        private string URL
        {
            // This is the key that ReadURL reads its optional URL strings from, under
            // HKEY_LOCAL_MACHINE.
            get { return YearAlbumLauncher + "URL"; }
        }

        /// <summary>
        /// 言語
        /// </summary>
        private string Language
        {
            // ReadLanguageID reads the Id value here. Because the path uses _retailerInfo, that
            // method assigns the retailer before it builds this path.
            get { return YearAlbumLauncher + "Language"; }
        }

        /// <summary>
        /// IPS認証
        /// </summary>
        private string IPS
        {
            // This nests under Storage. It is used with HKEY_CURRENT_USER for the saved auto-login
            // flag, account and password, while Storage itself is read from HKEY_LOCAL_MACHINE.
            get { return YearAlbumLauncher + "Storage\\IPS"; }
        }

        /// <summary>
        /// ストレージ
        /// </summary>
        private string STORAGE
        {
            // This is the main settings key in HKEY_LOCAL_MACHINE for SSO, server addresses,
            // timeouts, retries and the required split-upload values.
            get { return YearAlbumLauncher + "Storage"; }
        }

        /// <summary>
        /// GOPサーバ
        /// </summary>
        private string ZALTABEX
        {
            // This is read only for the Regions value.
            get { return YearAlbumLauncher + "Storage\\Zaltabex"; }
        }

        /// <summary>
        /// GSpwebサーバ
        /// </summary>
        private string Spweb
        {
            // This holds the encrypted zip password read by ReadSpwebInfo and the unique key read
            // and written by ReadUniqueKey and WriteUniqueKey.
            get { return YearAlbumLauncher + "Storage\\Spweb"; }
        }

        // RegistryFormat: YearAlbumLauncher\[RetailerID]\ProductIDs\[単品商品のProductID]
        /// <summary>
        /// 対象商品情報
        /// </summary>
        private string ProductIDs
        {
            // No trailing separator is added here. Callers join a product ID with Path.Combine, so
            // "P1" gives "<root>\<retailer>\YearAlbumLauncher\ProductIDs\P1".
            get { return YearAlbumLauncher + "ProductIDs"; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="controllerInitializeData">共通データ</param>
        /// <returns>なし</returns>
        public override void Initialize(ServiceApp.Common.Data.CommonData controllerInitializeData)
        {
            // The base initializer runs first. GetPath then sets the install and temp folders and
            // Read fills the ServiceData singleton. Last, the preview spool path is placed in a
            // PreviewSpool folder under the same temp folder, replacing any earlier value. An
            // exception from Read leaves the preview spool path unchanged.
            base.Initialize(controllerInitializeData);
            // 設定ファイルのパスを格納
            GetPath(controllerInitializeData, ServiceData.GetInstance().Config);

            // 情報読込
            Read(ServiceData.GetInstance());

            // プレビューの出力先の作成場所を変更する。
            controllerInitializeData.Config.PreviewSpoolPath
                = System.IO.Path.Combine(System.IO.Path.GetTempPath(), TEMP_FOLDERNAME + "\\PreviewSpool");
        }

        /// <summary>
        /// IPS情報をレジストリに保存する
        /// </summary>
        /// <param name="myPhotoBox">MyPhotoBox情報</param>
        /// <returns>なし</returns>
        public void SaveIPSInfo(MyPhotoBox myPhotoBox)
        {
            // Writes auto-login, account and password to the IPS subkey of HKEY_CURRENT_USER in
            // that order. Each write that fails stops the method, so values written before the
            // failure stay in the registry.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            // One CryptCodeController instance encrypts both the account and the password.
            var cryptCodeController = new ServiceApp.Common.Controller.CryptCodeController();
            try
            {
                // 自動ログインを保存
                if (!RegistryController.WriteData(RegHKEY.CurrentUser, this.IPS, IPS_AUTOLOGIN,
                    Microsoft.Win32.RegistryValueKind.DWord, myPhotoBox.IsAutoLogin))
                {
                    // The log names the whole IPS path. The thrown SERVICE_ERR_9002 goes straight
                    // out through the ServiceAppException catch below.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, String.Format("Failed to save {0}", this.IPS));
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002, "Failed to save");
                }

                // アカウントを保存
                var encodedUserId = string.Empty;
                // A null or empty user ID is not encrypted and is stored as an empty string.
                // ReadIPSInfo returns such a value as an empty string without trying to decrypt
                // it.
                if (!string.IsNullOrEmpty(myPhotoBox.UserId))
                {
                    cryptCodeController.Encrypt(myPhotoBox.UserId, out encodedUserId);
                }
                // The account is stored as a string value, either encrypted text or empty.
                if (!RegistryController.WriteData(RegHKEY.CurrentUser, this.IPS, IPS_ACCOUNT,
                    Microsoft.Win32.RegistryValueKind.String, encodedUserId))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, String.Format("Failed to save {0}", this.IPS));
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002, "Failed to save");
                }

                // パスワードを保存
                var encodedPassword = string.Empty;
                // This mirrors the account handling: an empty password is written as an empty
                // string and is not encrypted.
                if (!string.IsNullOrEmpty(myPhotoBox.PassWord))
                {
                    cryptCodeController.Encrypt(myPhotoBox.PassWord, out encodedPassword);
                }
                // The password is written last, so a failure here leaves the auto-login flag and
                // account already updated.
                if (!RegistryController.WriteData(RegHKEY.CurrentUser, this.IPS, IPS_PASSWORD,
                    Microsoft.Win32.RegistryValueKind.String, encodedPassword))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, String.Format("Failed to save {0}", this.IPS));
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002, "Failed to save");
                }
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException is rethrown unchanged so its error code reaches the
                // caller. Any other exception is wrapped as SERVICE_ERR_UNDEFINED below.
                throw;
            }
            catch (Exception ex)
            {
                string str = "SaveIPSInfo error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // The original exception is kept as the inner exception, and its text has already
                // been logged above.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// レジストリから言語IDを読み込み
        /// </summary>
        /// <param name="languageID">言語ID</param>
        /// <returns>真：読込成功、偽：読込失敗</returns>
        public bool ReadLanguageID(out string languageID)
        {
            // レジストリ読込用値初期化
            object regVal = null;
            // languageID stays null when the Id value cannot be read.
            languageID = null;

            // 店舗所属情報を読み込む
            var c = new ServiceApp.YAHomePC.Controller.RetailerInfoController();
            // The result may be null or have an empty RetailerID. Both cases are handled just
            // below.
            var retailerInfo = c.ReadRetailer();
            // A missing retailer or an empty RetailerID does not fail here. The fixed ID
            // "DRAVONOR" is used instead so that every later path resolves. This runs even when
            // the language value below is missing, so the retailer is set whether this method
            // returns true or false.
            if (retailerInfo == null || string.IsNullOrEmpty(retailerInfo.RetailerID))
            {
                // 読み込みに失敗した場合は、RetailerIDをDRAVONORにして、呼び出し先の処理を継続させる。
                _retailerInfo = new ServiceApp.YAHomePC.Data.RetailerInfo()
                {
                    RetailerID = "DRAVONOR"
                };
            }
            else
            {
                // The retailer that was read is kept as is, so every later path uses its
                // RetailerID.
                _retailerInfo = retailerInfo;
            }

            // This must follow the retailer assignment, because this.Language builds its path from
            // _retailerInfo.
            if (!RegistryController.ReadData(RegHKEY.LocalMachine, this.Language, ID,
                Microsoft.Win32.RegistryValueKind.String, out regVal))
            {
                // A missing Id makes the method return false, with languageID null, but the
                // retailer has already been set.
                return false;
            }

            // 読込結果取得
            languageID = (string)regVal;

            // For example, an Id string "ja" gives languageID "ja" and true. The cast expects a
            // string object.
            return true;
        }

        /// <summary>
        /// レジストリから商品IDの設定を読み込む。(設定フラグ、ページ数)
        /// </summary>
        /// <param name="productId">商品ID</param>
        /// <param name="pageNum">ページ数</param>
        /// <param name="enable">商品設定フラグ</param>
        /// <returns>読込成功、偽：読込失敗</returns>
        public bool ReadProductId(string productId, out int pageNum, out bool enable)
        {
            // Reads PageNum and then Enable from ProductIDs\<productId> in HKEY_LOCAL_MACHINE. The
            // first value that is missing ends the method with false.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            // The outputs start as false and 0, so a caller that gets false still sees these
            // defaults.
            enable = false;
            pageNum = 0;
            // レジストリ読込用値初期化
            object regVal = null;

            try
            {
                // Path.Combine inserts the separator between the ProductIDs path and the ID.
                var registryPath = System.IO.Path.Combine(this.ProductIDs, productId);

                if (RegistryController.ReadData(RegHKEY.LocalMachine, registryPath, ProductIDS_PAGENUM,
                        Microsoft.Win32.RegistryValueKind.DWord, out regVal))
                {
                    // The DWORD is turned into a number through its text form. For example, a
                    // stored 24 gives pageNum 24.
                    uint uintPageNum = uint.Parse(regVal.ToString());
                    pageNum = (int)uintPageNum;
                }
                else
                {
                    // 失敗した場合
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, String.Format("failed RegistryController.ReadData({0},{1})", registryPath, ProductIDS_PAGENUM));
                    // Enable is not read after this point, so enable stays false.
                    return false;
                }

                if (RegistryController.ReadData(RegHKEY.LocalMachine, registryPath, ProductIDS_ENABLE,
                    Microsoft.Win32.RegistryValueKind.DWord, out regVal))
                {
                    uint uintenable = uint.Parse(regVal.ToString());

                    // Only 0 disables the product. For example, 1 or 2 both give enable true.
                    if (uintenable == (uint)0)
                    {
                        enable = false;
                    }
                    else
                    {
                        enable = true;
                    }

                }
                else
                {
                    // 失敗した場合
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, String.Format("failed RegistryController.ReadData({0},{1})", registryPath, ProductIDS_ENABLE));
                    // pageNum already holds the value that was read, even though the method
                    // reports failure.
                    return false;
                }

                // true means both values were present.
                return true;
            }
            finally
            {
                // The exit log runs on every return. Exceptions from parsing are not caught here.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// 年賀システムのインストールパスをレジストリから読み込む
        /// </summary>
        /// <param name="installPath">インストールパス</param>
        /// <returns>真：読込成功、偽：読込失敗</returns>
        public bool ReadYAInstallPath(out string installPath)
        {
            // Reads InstallPath from the YearAlbum key, not from the launcher key.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            // レジストリ読込用値初期化
            object regVal = null;
            // installPath stays null unless the value is found.
            installPath = null;
            try
            {
                // The path comes from this.YearAlbum, so _retailerInfo must already be set.
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.YearAlbum, ROOT_INSTALL_PATH, Microsoft.Win32.RegistryValueKind.String, out regVal))
                {
                    installPath = (string)regVal;
                }
                else
                {
                    // 失敗した場合
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, String.Format("failed RegistryController.ReadData({0},{1})", this.YearAlbum, ROOT_INSTALL_PATH));

                    // The warning names the key and the value that were missing.
                    return false;
                }

                // A stored empty string still counts as success.
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// 商品コードを読み込む
        /// </summary>
        /// <param name="productId">商品ID</param>
        /// <param name="productCode">商品コード</param>
        /// <param name="pageNum">ページ数</param>
        /// <returns>真：読込成功, 偽：読込失敗</returns>
        public bool ReadProductCode(string productId, out string productCode, out int pageNum)
        {
            // Reads PageNum first and ProductCode second. It stops with false at the first missing
            // value.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            // The outputs default to null and 0 for every false return.
            productCode = null;
            pageNum = 0;

            // レジストリ読込用値初期化
            object regVal = null;
            try
            {
                // This uses the same product key layout as ReadProductId.
                var registryPath = System.IO.Path.Combine(this.ProductIDs, productId);
                if (RegistryController.ReadData(RegHKEY.LocalMachine, registryPath, ProductIDS_PAGENUM,
                            Microsoft.Win32.RegistryValueKind.DWord, out regVal))
                {
                    // This uses the same text-based conversion as ReadProductId. A stored 12 gives
                    // pageNum 12.
                    var uintPageNum = uint.Parse(regVal.ToString());
                    pageNum = (int)uintPageNum;
                }
                else
                {
                    // 失敗した場合
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, String.Format("failed RegistryController.ReadData({0},{1})", registryPath, ProductIDS_PAGENUM));

                    // Without a page count the product code is never read, so productCode stays
                    // null.
                    return false;
                }

                if (RegistryController.ReadData(RegHKEY.LocalMachine, registryPath, ProductIDS_PRODUCTCODE, Microsoft.Win32.RegistryValueKind.String, out regVal))
                {
                    // The code is copied as stored, for example "ABC123".
                    productCode = (string)regVal;
                }
                else
                {
                    // 失敗した場合
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, String.Format("failed RegistryController.ReadData({0},{1})", registryPath, ProductIDS_PRODUCTCODE));

                    // pageNum keeps the value already read, even though the method returns false.
                    return false;
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// 各種サービス情報をレジストリから読み込む
        /// </summary>
        /// <param name="serviceData">サービスデータ</param>
        /// <returns>真：読込成功、偽：読込失敗(偽は例外吐く)</returns>
        private bool Read(ServiceData serviceData)
        {
            // Fills Config and CommonData step by step. Any step that throws ends the sequence, so
            // later steps leave their fields untouched.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            try
            {
                // Checked first, because every later step reads serviceData.Config or
                // serviceData.CommonData.
                if (serviceData == null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "config == null.");
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9005, "config == null");
                }

                // Control情報読込
                ReadControlData(serviceData.Config);

                // Proxy情報読込
                ReadProxyData(serviceData.CommonData);

                // MyPhotoBox情報
                serviceData.CommonData.MyPhotoBox = new MyPhotoBox();

                // IPS情報読込
                ReadIPSInfo(serviceData.CommonData.MyPhotoBox, serviceData.CommonData.ConfigCategoryList);

                // URL読込
                ReadURL(serviceData.Config);

                // ROOT情報読込
                ReadRoot(serviceData.Config);

                // GSpweb関連情報読込
                ReadSpwebInfo(serviceData.Config);

                // Any path that gets this far returns true. Failures are reported only as
                // exceptions.
                return true;
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException from any step, such as a missing split-upload value or zip
                // password, passes through with its own code.
                throw;
            }
            catch (Exception ex)
            {
                string str = "Read error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Any other exception is logged and wrapped as SERVICE_ERR_UNDEFINED, keeping the
                // original as the inner exception.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// 指定フォルダのサブキーを取得する
        /// </summary>
        /// <param name="registryPath">レジストリパス</param>
        /// <returns>サブキー</returns>
        private string[] GetSubKeys(string registryPath)
        {
            // Returns the names of the subkeys under the given path in HKEY_LOCAL_MACHINE.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            try
            {
                // A ServiceAppException from the call is rethrown as is. Other exceptions are
                // wrapped below.
                return RegistryController.ReadSubKey(RegHKEY.LocalMachine, registryPath);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string str = "GetSubKeys error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// Control情報を読込
        /// </summary>
        /// <param name="config">Config情報</param>
        private void ReadControlData(YAConfig config)
        {
            // Sets the popup fade speed on the CommonData singleton's Config. The config argument
            // is not touched.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            try
            {
                // 値取得用
                object val = null;

                // フェード速度取得
                bool bRet = false;
                // The value is read as a DWORD from the Control subkey.
                bRet = RegistryController.ReadData(RegHKEY.LocalMachine, this.AppControl, POPUP_FADE_SPEED, Microsoft.Win32.RegistryValueKind.DWord, out val);


                if (!bRet)
                {
                    // 既定値
                    ServiceApp.Common.Data.CommonData.GetInstance().Config.PopupFadeSpeed = 500;
                }
                else
                {
                    // The boxed DWORD is converted through its text form. For example, a stored
                    // 300 gives a fade speed of 300.
                    var uVal = uint.Parse(val.ToString());

                    // 結果代入
                    ServiceApp.Common.Data.CommonData.GetInstance().Config.PopupFadeSpeed = (uint)uVal;
                }
            }
            finally
            {
                // There is no catch here, so parsing errors reach Read, which wraps them.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// 各ファイルパスを取得
        /// </summary>
        /// <param name="commonData">共通データ</param>
        /// <param name="config">Config情報</param>
        private void GetPath(CommonData commonData, YAConfig config)
        {
            // Sets the install folder on commonData.Config and the temp folder on the config
            // argument. Initialize passes two different objects as these.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            try
            {
                // This takes the folder that holds the running executable. For example,
                // "C:\App\Launcher.exe" gives "C:\App".
                commonData.Config.InstallPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                // This relies on GetTempPath ending with a separator. For example, "%TEMP%\" gives
                // "%TEMP%\DRAVONOR\YearAlbumLauncher". Initialize later puts PreviewSpool beneath
                // the same folder.
                config.TempFoldr = System.IO.Path.GetTempPath() + TEMP_FOLDERNAME;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// プロキシ情報を読む
        /// </summary>
        /// <param name="commonData">共通データ</param>
        private void ReadProxyData(CommonData commonData)
        {
            // Builds a complete ProxyInfo from HKEY_CURRENT_USER and assigns it at the end, so an
            // exception part way through leaves commonData.Proxy unchanged.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            // 値取得用
            object val = null;

            try
            {
                // A fresh object means values from an earlier read never carry over.
                ProxyInfo info = new ProxyInfo();

                // プロキシ利用有無
                if (RegistryController.ReadData(RegHKEY.CurrentUser, this.Proxy, PROXY_USE,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // 1ならtrue, 他ならfalse
                    if ((int)val == 1)
                    {
                        // Only the exact value 1 enables the proxy. For example, 0 or 2 both
                        // disable it.
                        info.Use = true;
                    }
                    else
                    {
                        info.Use = false;
                    }
                }
                else
                {
                    // A missing Use value leaves the proxy off.
                    info.Use = false;
                }

                // プロキシアドレス
                if (RegistryController.ReadData(RegHKEY.CurrentUser, this.Proxy, PROXY_ADDRESS,
                       Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The string is copied unchanged, with no check that it is a valid host.
                    info.Address = (string)val;
                }
                else
                {
                    // When values are missing, the strings become empty and the port becomes 0,
                    // not null.
                    info.Address = string.Empty;
                }

                // プロキシポート
                if (RegistryController.ReadData(RegHKEY.CurrentUser, this.Proxy, PROXY_PORT,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // The boxed DWORD is unboxed straight to int. For example, 8080 gives Port
                    // 8080.
                    info.Port = (int)val;
                }
                else
                {
                    // Port 0 marks that no port was configured.
                    info.Port = 0;
                }

                // プロキシアカウント
                if (RegistryController.ReadData(RegHKEY.CurrentUser, this.Proxy, PROXY_ACCOUNT,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    info.Account = (string)val;
                }
                else
                {
                    info.Account = string.Empty;
                }

                // プロキシパスワード
                if (RegistryController.ReadData(RegHKEY.CurrentUser, this.Proxy, PROXY_PASSWORD,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The proxy password is read as plain text.
                    info.Password = (string)val;
                }
                else
                {
                    info.Password = string.Empty;
                }

                // プロキシ情報をセット
                commonData.Proxy = info;

            }
            catch (Exception ex)
            {
                // 引数設定エラー
                string str = "ReadProxyData error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Every exception is wrapped as SERVICE_ERR_UNDEFINED here, because no separate
                // ServiceAppException catch exists.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// IPS情報を読込
        /// </summary>
        /// <param name="myPhotoBox">MyPhotoBox情報</param>
        /// <param name="ConfigCategoryList">設定カテゴリ</param>
        public void ReadIPSInfo(MyPhotoBox myPhotoBox, List<ConfigCategory> ConfigCategoryList)
        {
            // Fills the given MyPhotoBox from HKEY_LOCAL_MACHINE Storage, plus the per-user
            // credentials unless SSO is on. The ConfigCategoryList parameter is not read.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            // 値取得用
            object val = null;

            try
            {
                // シングルサインオンかどうか読み込む
                bool bRetVal = RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, IS_SSO, Microsoft.Win32.RegistryValueKind.DWord, out val);
                // A missing IsSSO value means SSO is off.
                if (bRetVal)
                {
                    // 読み込み成功
                    int isSSO = (int)val;
                    // リターン値(1 = SSOログインを利用する)
                    if (isSSO == 1)
                    {
                        // Only 1 turns SSO on.
                        myPhotoBox.IsSSO = true;
                    }
                    else
                    {
                        myPhotoBox.IsSSO = false;
                    }
                }
                else
                {
                    myPhotoBox.IsSSO = false;
                }

                // The stored credentials are loaded only when SSO is off. With SSO on,
                // IsAutoLogin, UserId and PassWord keep whatever values the MyPhotoBox already
                // had.
                if (myPhotoBox.IsSSO == false)
                {
                    // Created only when credentials are actually read.
                    var cryptCodeController = new ServiceApp.Common.Controller.CryptCodeController();

                    // 自動ログイン
                    if (RegistryController.ReadData(RegHKEY.CurrentUser, this.IPS, IPS_AUTOLOGIN, Microsoft.Win32.RegistryValueKind.DWord, out val))
                    {
                        // Only 1 means auto-login. Any other stored number turns it off.
                        myPhotoBox.IsAutoLogin = ((int)val == 1) ? true : false;
                    }
                    else
                    {
                        myPhotoBox.IsAutoLogin = false;
                    }

                    // アカウント
                    if (RegistryController.ReadData(RegHKEY.CurrentUser, this.IPS, IPS_ACCOUNT, Microsoft.Win32.RegistryValueKind.String, out val))
                    {
                        string decodedUserId = string.Empty;
                        // An empty stored account skips decryption and yields an empty UserId.
                        if (!string.IsNullOrEmpty((string)val))
                        {
                            try
                            {
                                // The value was written encrypted by SaveIPSInfo, so it is
                                // decrypted before use.
                                cryptCodeController.Decrypt((string)val, out decodedUserId);
                            }
                            catch (Exception ex)
                            {
                                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Failed to decrypt user account.");
                                LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.Message);
                                LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.StackTrace.ToString());
                                // A decryption failure is logged as a warning and yields an empty
                                // account, so loading goes on.
                                decodedUserId = string.Empty;
                            }
                        }
                        // UserId is always assigned in this branch, either decrypted text or
                        // empty.
                        myPhotoBox.UserId = decodedUserId;
                    }
                    else
                    {
                        // A missing account value also yields an empty UserId.
                        myPhotoBox.UserId = string.Empty;
                    }

                    // パスワード
                    if (RegistryController.ReadData(RegHKEY.CurrentUser, this.IPS, IPS_PASSWORD, Microsoft.Win32.RegistryValueKind.String, out val))
                    {
                        string decodedPassword = string.Empty;
                        // This is handled the same way as the account: empty means no decryption.
                        if (!string.IsNullOrEmpty((string)val))
                        {
                            try
                            {
                                cryptCodeController.Decrypt((string)val, out decodedPassword);
                            }
                            catch (Exception ex)
                            {
                                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Failed to decrypt user password.");
                                LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.Message);
                                LogWriterCS.Instance.WriteLog(LogLevel.WARN, ex.StackTrace.ToString());
                                // An unreadable password becomes empty instead of stopping the
                                // read.
                                decodedPassword = string.Empty;
                            }
                        }
                        myPhotoBox.PassWord = decodedPassword;
                    }
                    else
                    {
                        // A missing password value yields an empty PassWord.
                        myPhotoBox.PassWord = string.Empty;
                    }
                }

                // アプリケーション名
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, IPS_APP_NAME, Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // From here on, optional values are assigned only when present, so absent ones
                    // keep the MyPhotoBox's existing values.
                    myPhotoBox.ApplicationName = (string)val;
                }
                // クライアント名
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, IPS_CLIENT_NAME, Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    myPhotoBox.ClientName = (string)val;
                }
                // クライアントバージョン
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, IPS_CLIENT_VERSION, Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    myPhotoBox.ClientVersion = (string)val;
                }

                // APIキー
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, APIKEY, Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    myPhotoBox.APIKey = (string)val;
                }

                // GOPサーバのエンドポイントアドレス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, ENDPOINTADDRESS_ZALTABEX,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // This and the following two addresses are copied as strings without
                    // validation.
                    myPhotoBox.EndpointAddressZaltabex = (string)val;
                }

                // GPbohサーバのエンドポイントアドレス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, ENDPOINTADDRESS_GPBOH,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    myPhotoBox.EndpointAddressGPboh = (string)val;
                }

                // GSpwebサーバのエンドポイントアドレス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, ENDPOINTADDRESS_GSPWEB,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    myPhotoBox.EndpointAddressGSpweb = (string)val;
                }

                // 注文送信データのアップロード先アドレス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, ORDERUPLOADADDRESS,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // This optional upload address is separate from the required split-upload
                    // address read later.
                    myPhotoBox.OrderUploadAddress = (string)val;
                }

                // GOPサーバのRegions
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.ZALTABEX, REGIONS,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // Regions is read from the Storage\Zaltabex subkey, not from Storage itself.
                    myPhotoBox.ZALTABEX_Regions = (string)val;
                }


                // 再送回数
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, RETRY_COUNT, Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // The DWORD is unboxed directly to int. For example, 3 gives RetryCount 3.
                    myPhotoBox.RetryCount = (int)val;
                }

                // 再送間隔
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, RETRY_INTERVAL, Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // This is the pause between resends, unboxed to int.
                    myPhotoBox.RetryInterval = (int)val;
                }

                // GOPサーバへの各接続URLのタイムアウト時間(秒)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, TIMEOUT_ZALTABEX,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // This is the timeout in seconds for the Zaltabex server.
                    myPhotoBox.TimeoutZaltabex = (int)val;
                }

                // GPbohサーバへの各接続URLのタイムアウト時間(秒)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, TIMEOUT_GPBOH,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // This is the timeout in seconds for the GPboh server.
                    myPhotoBox.TimeoutGPboh = (int)val;
                }

                // GSpwebサーバへの各接続URLのタイムアウト時間(秒)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, TIMEOUT_GSPWEB,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // This is the timeout in seconds for the GSpweb server.
                    myPhotoBox.TimeoutGSpweb = (int)val;
                }

                // 通常は、MyPhotoBoxTimeoutと同じ。GPbohサーバへの注文送信データアップロードAPIのタイムアウト時間(秒)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, TIMEOUT_ORDERUPLOAD,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // This is the timeout in seconds for the order upload.
                    myPhotoBox.TimeoutOrderUpload = (int)val;
                }

                // GSpwebサーバへの事故用サムネイルアップロードのタイムアウト時間(秒)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, TIMEOUT_THUMBUPLOAD,
                        Microsoft.Win32.RegistryValueKind.DWord, out val))
                {
                    // This is the timeout in seconds for the thumbnail upload.
                    myPhotoBox.TimeoutThumbnailUpload = (int)val;
                }

                // 証明書チェックをしない場合は1(lclより)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, IGNORE_CERTIFICATION, Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The value stays a string in MyPhotoBox, for example "1".
                    myPhotoBox.IgnoreCertification = (string)val;
                }

                // 分割アップロードサイズ(KB)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, SPLIT_UPLOAD_SIZE_KB,
                    Microsoft.Win32.RegistryValueKind.DWord, out val) == true)
                {
                    // The split-upload values are required. For example, a missing
                    // SplitUploadSizeKB throws SERVICE_ERR_9002 with the message "<Storage
                    // path>/SplitUploadSizeKB can not read.", and the values set above remain on
                    // myPhotoBox.
                    myPhotoBox.SplitUploadSizeKB = (int)val;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002,
                        String.Format("{0}/{1} can not read.", this.STORAGE, SPLIT_UPLOAD_SIZE_KB));
                }

                // 分割アップロードリトライ回数
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, RETRY_COUNT_SPLIT_UPLOAD,
                    Microsoft.Win32.RegistryValueKind.DWord, out val) == true)
                {
                    // Required, and read only after the split size has been read.
                    myPhotoBox.RetryCountSplitUpload = (int)val;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002,
                        String.Format("{0}/{1} can not read.", this.STORAGE, RETRY_COUNT_SPLIT_UPLOAD));
                }

                // 分割アップロードリトライ間隔
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, RETRY_INTERVAL_SPLIT_UPLOAD,
                    Microsoft.Win32.RegistryValueKind.DWord, out val) == true)
                {
                    // Required. A failure here leaves the size and count already assigned.
                    myPhotoBox.RetryIntervalSplitUpload = (int)val;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002,
                        String.Format("{0}/{1} can not read.", this.STORAGE, RETRY_INTERVAL_SPLIT_UPLOAD));
                }

                // 分割アップロードタイムアウト時間(秒)
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, TIMEOUT_ORDER_SPLIT_UPLOAD,
                    Microsoft.Win32.RegistryValueKind.DWord, out val) == true)
                {
                    // The required timeout in seconds.
                    myPhotoBox.TimeoutOrderSplitUpload = (int)val;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002,
                        String.Format("{0}/{1} can not read.", this.STORAGE, TIMEOUT_ORDER_SPLIT_UPLOAD));
                }

                // アップロード先アドレス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, ORDER_SPLIT_UPLOAD_ADDRESS,
                    Microsoft.Win32.RegistryValueKind.String, out val) == true)
                {
                    // The required string address. The cast takes the stored text as is.
                    myPhotoBox.OrderSplitUploadAddress = (string)val;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002,
                        String.Format("{0}/{1} can not read.", this.STORAGE, ORDER_SPLIT_UPLOAD_ADDRESS));
                }

                // 完了通知送信先アドレス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.STORAGE, ORDER_SPLIT_UPLOAD_COMPLETION_ADDRESS,
                    Microsoft.Win32.RegistryValueKind.String, out val) == true)
                {
                    // The last required value. Only when it is read does the method return
                    // normally.
                    myPhotoBox.OrderSplitUploadCompletionAddress = (string)val;
                }
                else
                {
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002,
                        String.Format("{0}/{1} can not read.", this.STORAGE, ORDER_SPLIT_UPLOAD_COMPLETION_ADDRESS));
                }

            }
            catch (ServiceAppException)
            {
                // The SERVICE_ERR_9002 errors above pass through with their messages intact.
                throw;
            }
            catch (Exception ex)
            {
                string str = "ReadIPSInfo error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Other failures, such as an unboxing cast that does not match the stored type,
                // become SERVICE_ERR_UNDEFINED.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// GSpweb関連のレジストリ情報を読込
        /// </summary>
        /// <param name="config">Config情報</param>
        private void ReadSpwebInfo(YAConfig config)
        {
            // Requires a non-empty encrypted zip password under the Spweb key and stores its
            // decrypted form in config. Every failure throws SERVICE_ERR_9002.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            // 値取得用
            object val = null;

            try
            {
                // Both conditions must hold: the value is present and not empty. An empty stored
                // string goes to the else branch and fails.
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.Spweb, ZipPassword,
                    Microsoft.Win32.RegistryValueKind.String, out val) == true && string.IsNullOrEmpty((string)val) == false)
                {
                    // 暗号化された値を復号化する
                    string decryptionZipPassword = null;
                    try
                    {
                        // The decryption exception is kept as the inner exception of the thrown
                        // error.
                        decryptionZipPassword = BlowfishDecrypt.BlowfishDecrypt.Decrypt((string)val);
                    }
                    catch (Exception ex)
                    {
                        string error = "Failed to decrypt ZipPassword.";
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, error);
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                        throw new ServiceAppException(Errorlevel.ERROR
                            , ErrorCode.SERVICE_ERR_9002, error, ex);
                    }

                    // 復号化した値が取得できた時だけ、Configへ値を設定する
                    if (string.IsNullOrEmpty(decryptionZipPassword) == false)
                    {
                        // config.DecryptionZipPassword is assigned only here, so a normal return
                        // always leaves it non-empty.
                        config.DecryptionZipPassword = decryptionZipPassword;
                    }
                    else
                    {
                        // An empty decryption result is treated as a failure, the same as a
                        // decryption error.
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to VerifyLicnseeIDKey");
                        throw new ServiceAppException(Errorlevel.ERROR
                                , ErrorCode.SERVICE_ERR_9002);
                    }
                }
                else
                {
                    // A missing value and an empty value both reach this branch.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to Read Registry/Spweb");
                    throw new ServiceAppException(Errorlevel.ERROR
                            , ErrorCode.SERVICE_ERR_9002);
                }
            }
            finally
            {
                // There is no catch block, so the ServiceAppException thrown here passes through
                // Read unchanged.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// URL情報を読込
        /// </summary>
        /// <param name="config">Config情報</param>
        private void ReadURL(YAConfig config)
        {
            // Copies up to four optional URL strings. Missing ones leave the config fields as they
            // were.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            // 値取得用
            object val = null;

            try
            {
                // アバウトURL
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.URL, URL_ABOUT,
                       Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The string is copied as stored, with no check of its format.
                    config.UrlAbout = (string)val;
                }

                // アナウンスURL
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.URL, URL_ANNOUNCEMENT,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The announcement URL is copied only when the value exists.
                    config.UrlAnnouncement = (string)val;
                }

                // IPSパスワード忘れURL
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.URL, URL_IPS_FORGETPASS,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The password-reset URL is copied only when the value exists.
                    config.UrlIPSForgetPassword = (string)val;
                }
                //ユーザ登録誘導URL
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.URL, URL_IPS_REG,
                        Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The registration URL is copied only when the value exists.
                    config.UrlIPSRegistorUser = (string)val;
                }
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException is passed on as is. Any other exception is wrapped as
                // SERVICE_ERR_UNDEFINED.
                throw;
            }
            catch (Exception ex)
            {
                string str = "ReadURL error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// Root情報を読込
        /// </summary>
        /// <param name="config">Config情報</param>
        private void ReadRoot(YAConfig config)
        {
            // Reads Title from the launcher key and the installer and bridge values from the
            // YearAlbum key. All are optional.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);

            // 値取得用
            object val = null;

            try
            {
                // タイトル
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.YearAlbumLauncher, ROOT_TITLE,
                               Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The window title is copied only when Title exists.
                    config.WindowTitle = (string)val;
                }

                // インストーラ用ソフトウェアID
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.YearAlbum, ROOT_WEB_INSTALLER_SOFTWAREID,
                               Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // Unlike Title, this comes from the YearAlbum key.
                    config.Web_Installer_SoftwareId = (string)val;
                }

                // インストーラ用バージョン
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.YearAlbum, ROOT_WEB_INSTALLER_VERSION,
                               Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    config.Web_Installer_Version = (string)val;
                }

                // インストーラ用クライアントID
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.YearAlbum, ROOT_WEB_INSTALLER_CLIENTID,
                               Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The installer client ID, from the YearAlbum key.
                    config.Web_Installer_ClientId = (string)val;
                }

                // ブリッジアプリパス
                if (RegistryController.ReadData(RegHKEY.LocalMachine, this.YearAlbum, ROOT_BRIDGE_APP_PATH,
                               Microsoft.Win32.RegistryValueKind.String, out val))
                {
                    // The bridge application path, copied as stored.
                    config.BridgeAppPath = (string)val;
                }
            }
            catch (Exception ex)
            {
                string str = "ReadRoot error.";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, str);
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Any exception, including a ServiceAppException, is wrapped here as
                // SERVICE_ERR_UNDEFINED.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_UNDEFINED, str, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// レジストリからユニークキーを取得する。
        /// </summary>
        /// <param name="uniqueKey">ユニークキー</param>
        /// <returns>読み込みの成否</returns>
        public bool ReadUniqueKey(out string uniqueKey)
        {
            // Returns true only when the unique key exists under Spweb in HKEY_LOCAL_MACHINE and
            // is not empty.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            // レジストリ読込用値初期化
            object regVal = null;
            // uniqueKey stays null when the value is missing.
            uniqueKey = null;

            try
            {
                // 読み込みを試みる
                var b = RegistryController.ReadData(RegHKEY.LocalMachine, this.Spweb, UNIQUE_KEY, Microsoft.Win32.RegistryValueKind.String, out regVal);
                // The result of the read decides both whether a copy happens and what is returned.
                if (b == true)
                {
                    // 読み込む値があったときは、OUTパラメータにユニークキー値を格納する。
                    uniqueKey = regVal.ToString();

                    // レジストリに UNIQUE_KEY が書き込まれていても、値が空の場合は下位の処理で
                    // 正しく動かないので、その場合は成功=falseを返却する
                    if (string.IsNullOrEmpty(uniqueKey) == true)
                    {
                        // uniqueKey has already been set to the empty string here, while the
                        // result is false.
                        return false;
                    }
                }
                // [注]レジストリに値がない場合は、成功=falseを返却する。
                return b;
            }
            finally
            {
                // Exceptions from the read are not caught here.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }

        /// <summary>
        /// レジストリへユニークキーを書き込む
        /// </summary>
        /// <param name="uniqueKey"></param>
        public void WriteUniqueKey(string uniqueKey)
        {
            // Writes the given key under Spweb in HKEY_LOCAL_MACHINE, replacing any existing
            // value.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionin);
            try
            {
                // This pairs with ReadUniqueKey. A null or empty argument is passed to WriteData
                // unchanged, and ReadUniqueKey reports an empty value as false.
                if (!RegistryController.WriteData(RegHKEY.LocalMachine, this.Spweb, UNIQUE_KEY, Microsoft.Win32.RegistryValueKind.String, uniqueKey))
                {
                    // Only a false return from WriteData becomes SERVICE_ERR_9002. Exceptions from
                    // the call pass through unwrapped.
                    throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.SERVICE_ERR_9002, "Failed to WriteUniqueKey");
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Functionout);
            }
        }
    }
}
