/*
 * Subclasses the WinForms WebBrowser to route its traffic through the configured proxy, answer
 * proxy login prompts, surface navigation errors and clear WinINet data on teardown. When the
 * shared ServiceData settings turn proxy use on, the constructor sets the proxy for the whole
 * process through InternetSetOption, navigates to about:blank, then registers this object as the
 * browser's OLE client site. Through that site, URLMON can reach QueryService, which hands out
 * this object's IAuthenticate so Authenticate can supply the user name and password. CreateSink
 * attaches a nested EventSink to DWebBrowserEvents2, and it forwards NavigateError into the
 * managed NavigateError event as a Uri and an int status. OnHandleDestroyed calls ClearSession,
 * which stops loading, deletes WinINet cache groups and entries, and ends the browser session, but
 * only while _existsWebBrowsingCacheData is set.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using static YearAlbum.CustomControl.Com;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.CustomControl
{
    /// <summary>
    /// Web Browser用カスタムクラス
    /// </summary>
    public class CustomWebBrowser4Net : System.Windows.Forms.WebBrowser, IAuthenticate, IOleClientSite, IServiceProvider, IDocHostUIHandler
    {
        #region 定数

        /// <summary>
        /// キャッシュ対象の変更を含むすべてのキャッシュを列挙
        /// </summary>
        private const int CACHEGROUP_SEARCH_ALL = 0;
        /// <summary>
        /// URLがグループのキャッシュから削除された時に、関連付けられたストレージを削除
        /// </summary>
        private const int CACHEGROUP_FLAG_FLUSHURL_ONDELETE = 0x2;
        /// <summary>
        /// 対象が見つからない場合のエラーコード
        /// </summary>
        private const int ERROR_FILE_NOT_FOUND = 2;
        /// <summary>
        /// これ以上のデータがない場合のエラーコード
        /// </summary>
        private const int ERROR_NO_MORE_ITEMS = 259;

        #endregion

        #region 列挙型

        /// <summary>
        /// ドキュメントの作成状態
        /// </summary>
        private enum ConfigureState
        {
            /// <summary>
            /// 何もされていないか、キャンセルされた状態
            /// </summary>
            Nothing = 0,
            /// <summary>
            /// 設定中
            /// </summary>
            Configuring = 1,
            /// <summary>
            /// 設定が完了した状態（ドキュメントの作成をした状態）
            /// </summary>
            Completed = 2,
        }

        /// <summary>
        /// インターネットアクセスの種類
        /// </summary>
        private enum InternetAccessType
        {
            /// <summary>
            /// 事前定義 / レジストリ設定に従う
            /// </summary>
            INTERNET_OPEN_TYPE_PRECONFIG = 0,
            /// <summary>
            /// 常に直接接続
            /// </summary>
            INTERNET_OPEN_TYPE_DIRECT = 1,
            /// <summary>
            /// 常にプロキシ
            /// </summary>
            INTERNET_OPEN_TYPE_PROXY = 3,
            /// <summary>
            /// 事前構成、ただし自動プロキシ検出を使用しない
            /// </summary>
            INTERNET_OPEN_TYPE_PRECONFIG_WITH_NO_AUTOPROXY = 4,
        }

        /// <summary>
        /// インターネットオプションタイプ
        /// </summary>
        private enum InternetOptionType
        {
            /// <summary>
            /// プロキシ情報変更
            /// </summary>
            INTERNET_OPTION_PROXY = 38,
            /// <summary>
            /// オンメモリキャッシュを含むWinInet全体のグローバルセッションの解放。
            /// URLmonから用いるので、ドメイン情報を破棄する為に利用。
            /// </summary>
            INTERNET_OPTION_END_BROWSER_SESSION = 42
        }
        #endregion

        #region 構造体
        /// <summary>
        /// キャッシュエントリ情報
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 80)] private struct INTERNET_CACHE_ENTRY_INFOA
        {
            /// <summary>
            /// 構造体のサイズ
            /// </summary>
            [FieldOffset(0)]
            public uint dwStructSize;
            /// <summary>
            /// キャッシュされたデータへのソースインターネットURL名への
            /// ポインタ値
            /// </summary>
            [FieldOffset(4)]
            public IntPtr lpszSourceUrlName;
            /// <summary>
            /// キャッシュされたデータへのローカルファイル名への
            /// ポインタ値
            /// </summary>
            [FieldOffset(8)]
            public IntPtr lpszLocalFileName;
            /// <summary>
            /// キャッシュエントリの種類
            /// </summary>
            [FieldOffset(12)]
            public uint CacheEntryType;
            /// <summary>
            /// キャッシュエントリが検索された回数
            /// </summary>
            [FieldOffset(16)]
            public uint dwUseCount;
            /// <summary>
            /// ヒットの数。キャッシュ案ユーザーのヒットを測定
            /// </summary>
            [FieldOffset(20)]
            public uint dwHitRate;
            /// <summary>
            /// キャッシュエントリのファイルサイズの下位32ビット
            /// </summary>
            [FieldOffset(24)]
            public uint dwSizeLow;
            /// <summary>
            /// キャッシュエントリのファイルサイズの上位32ビット
            /// </summary>
            [FieldOffset(28)]
            public uint dwSizeHigh;
            /// <summary>
            /// エントリが最後に変更されたときを記録したFILETIME構造体
            /// </summary>
            [FieldOffset(32)]
            public System.Runtime.InteropServices.ComTypes.FILETIME LastModifiedTime;
            /// <summary>
            /// キャッシュデータの有効期限を記録したFILETIME構造体
            /// </summary>
            [FieldOffset(40)]
            public System.Runtime.InteropServices.ComTypes.FILETIME ExpireTime;
            /// <summary>
            /// 最後にリソースにアクセスされたとき記録したFILETIME構造体
            /// </summary>
            [FieldOffset(48)]
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            /// <summary>
            /// ユーザーがリソースを同期した時を記録したFILETIME構造体
            /// </summary>
            [FieldOffset(56)]
            public System.Runtime.InteropServices.ComTypes.FILETIME LastSyncTime;
            /// <summary>
            /// キャッシュ機スエントリのヘッダー情報へのポインタ値
            /// </summary>
            [FieldOffset(64)]
            public IntPtr lpHeaderInfo;
            /// <summary>
            /// ヘッダー情報のサイズ
            /// </summary>
            [FieldOffset(68)]
            public uint dwHeaderInfoSize;
            /// <summary>
            /// リソースの元ファイル名拡張子へのポインタ値
            /// </summary>
            [FieldOffset(72)]
            public IntPtr lpszFileExtension;
            /// <summary>
            /// 例外となるデルタ/予約ユニオン
            /// </summary>
            [FieldOffset(76)]
            public uint dwReserved;
            /// <summary>
            /// キャッシュがどれほど有効期限を超えていてもパージから免除されることを
            /// 指定する秒数
            /// </summary>
            [FieldOffset(76)]
            public uint dwExemptDelta;
        }

        /// <summary>
        /// プロキシーを使用する際の設定情報
        /// </summary>
        private struct INTERNET_PROXY_INFO
        {
            /// <summary>
            /// アクセスのタイプ
            /// </summary>
            public InternetAccessType dwAccessType;
            /// <summary>
            /// プロキシアドレス
            /// </summary>
            public IntPtr proxy;
            /// <summary>
            /// プロキシ例外
            /// </summary>
            public IntPtr proxyBypass;
        }
        #endregion

        #region インターフェース呼び出し
        /// <summary>
        /// キャッシュグループのエントリを列挙する関数
        /// </summary>
        /// <param name="dwFlags">フィルタオプション</param>
        /// <param name="dwFilter">キャッシュグループフィルタ</param>
        /// <param name="lpSearchCondition">キャッシュグループ検索条件：未定義</param>
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static IntPtr FindFirstUrlCacheGroup(int dwFlags, int dwFilter, IntPtr lpSearchCondition, int dwSearchCondition, ref long lpGroupId, IntPtr lpReserved);

        /// <summary>
        /// キャッシュグループに対して反復検索する
        /// </summary>
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static bool FindNextUrlCacheGroup(IntPtr hFind, ref long lpGroupId, IntPtr lpReserved);

        /// <summary>
        /// キャッシュグループの削除
        /// </summary>
        [DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static bool DeleteUrlCacheGroup(long GroupId, int dwFlags, IntPtr lpReserved);

        /// <summary>
        /// キャッシュエントリーの列挙の初期化
        /// 
        /// URLキャッシュの列挙の初期化を行い、引数で指定された検索パターンに基づい
        /// て、最初にマッチするキャッシュエントリの情報を取得する。
        /// </summary>
        /// <param name="lpszUrlSearchPattern">文字列で指定された検索パターン</param>
        /// <param name="lpFirstCacheEntryInfo">
        /// INTERNET_CACHE_ENTRY_INFO型のポインター。
        /// </param>
        /// <param name="lpdwFirstCacheEntryInfoBufferSize">キャッシュエントリ情報が必要とするバッファのサイズ</param>
        /// <returns>コールの結果に応じて、不透明な列挙キーハンドルまたはヌル値</returns>
        [DllImport("wininet", EntryPoint = "FindFirstUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static IntPtr FindFirstUrlCacheEntry([MarshalAs(UnmanagedType.LPTStr)]string lpszUrlSearchPattern, IntPtr lpFirstCacheEntryInfo, ref int lpdwFirstCacheEntryInfoBufferSize);

        /// <summary>
        /// キャッシュエントリの列挙を続ける
        /// </summary>
        [DllImport("wininet", EntryPoint = "FindNextUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static bool FindNextUrlCacheEntry(IntPtr hFind, IntPtr lpNextCacheEntryInfo, ref int lpdwNextCacheEntryInfoBufferSize);

        /// <summary>
        /// キャッシュ・エントリの削除
        /// </summary>
        [DllImport("wininet", EntryPoint = "DeleteUrlCacheEntryA", SetLastError = true, CharSet = CharSet.Auto)]
        private extern static bool DeleteUrlCacheEntry(IntPtr lpszUrlName);

        /// <summary>
        /// URLセッションの破棄	WinInet全体のグローバルセッションの解放
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        private static extern int InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);
        #endregion

        #region フィールド
        /// <summary>
        /// ネットワークエラー発生時のイベント
        /// </summary>
        private Action<Uri, int> _navigateError;
        /// <summary>
        /// ドキュメント作成状態
        /// </summary>
        private ConfigureState _configureState;
        /// <summary>
        /// NavigateErrorイベント登録情報
        /// </summary>
        private AxHost.ConnectionPointCookie _cookie;
        /// <summary>
        /// WebBrowserイベント
        /// </summary>
        private EventSink _webBrowserEventSink;
        /// <summary>
        /// 削除すべきキャッシュデータの有無
        /// </summary>
        private bool _existsWebBrowsingCacheData;
        #endregion

        #region プロパティ
        /// <summary>
        /// Host of the proxy, copied from the shared settings only when proxy use is on; otherwise
        /// it stays null, and SetProxy treats null or empty as a direct connection.
        /// </summary>
        public string ProxyFqdn { get; set; }
        /// <summary>
        /// Joined to the host after a colon, so host "proxy" with port 8080 yields the WinINet
        /// proxy string "proxy:8080".
        /// </summary>
        public int ProxyPort { get; set; }
        /// <summary>
        /// Returned to WinINet by Authenticate as the proxy user name; the constructor calls
        /// Authenticate up front only when both this and the password are non-empty.
        /// </summary>
        public string ProxyUsername { get; set; }
        /// <summary>
        /// Returned by Authenticate as the proxy password, copied into task-allocator memory on
        /// each call.
        /// </summary>
        public string ProxyPassword { get; set; }
        #endregion

        #region イベント
        /// <summary>
        /// ネットワークエラー発生イベント
        /// </summary>
        public event System.Action<Uri, int> NavigateError
        {
            // Synchronized locks the instance during add and remove, so two threads subscribing at
            // once cannot lose one of the combined delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._navigateError += value;
            }
            // Uses the same instance lock as add, so a removal cannot interleave with a concurrent
            // subscription.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._navigateError -= value;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomWebBrowser4Net()
        {
            // Proxy settings come from the ServiceData singleton; when Use is false the try block
            // does nothing, and the control works as a plain WebBrowser apart from the overrides
            // below.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            var proxyInfo = ServiceData.GetInstance().CommonData.Proxy;
            IntPtr phwnd = IntPtr.Zero;
            IntPtr pszUsername = IntPtr.Zero;
            IntPtr pszPassword = IntPtr.Zero;
            try
            {
                if (proxyInfo.Use)
                {
                    //  プロキシーの設定
                    this.ProxyFqdn = proxyInfo.Address;
                    this.ProxyPort = proxyInfo.Port;
                    this.ProxyUsername = proxyInfo.Account;
                    this.ProxyPassword = proxyInfo.Password;
                    // The proxy option is applied before the first Navigate, so the about:blank
                    // load already starts under it; the returned success flag is not inspected
                    // here.
                    this.SetProxy(ProxyFqdn, ProxyPort);
                    //  about:bankページへのナビゲート
                    this.Navigate("about:blank");
                    // The cast follows the about:blank navigation; if ActiveXInstance does not
                    // yield an IOleObject, the constructor logs and throws a fatal GUI
                    // ServiceAppException, which the handler below rethrows unchanged.
                    IOleObject oleObject = this.ActiveXInstance as IOleObject;
                    if (null == oleObject)
                    {
                        string message = "CustomWebBrowser4Net Set Proxy error";
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, message);
                        throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.GUI, message);
                    }
                    // Setting this object as the client site lets the browser reach its
                    // IServiceProvider and IDocHostUIHandler implementations, which is how
                    // QueryService gets asked for IAuthenticate.
                    oleObject.SetClientSite(this);
                    //  IAuthenticatesの設定
                    if ((proxyInfo.Use)
                        && (false == string.IsNullOrEmpty(proxyInfo.Account))
                        && (false == string.IsNullOrEmpty(proxyInfo.Password)))
                    {
                        // Authenticate is called directly with the three local pointers, filling
                        // the user name and password pointers with task-allocator copies of the
                        // configured credentials.
                        this.Authenticate(ref phwnd, ref pszUsername, ref pszPassword);
                    }
                }
            }
            catch (ServiceAppException)
            {
                // ServiceAppException, such as the missing IOleObject error, passes through as is,
                // so only other exception types get wrapped by the next handler.
                throw;
            }
            catch (Exception exception)
            {
                string message = "CustomWebBrowser4Net error";
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
                // Any other failure is logged with its full text and rethrown as a fatal GUI
                // ServiceAppException that keeps the original as its inner exception.
                throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.GUI, message, exception);
            }
            finally
            {
                // The finally block only resets the three local pointer variables to zero and
                // writes the exit log.
                phwnd = IntPtr.Zero;
                pszUsername = IntPtr.Zero;
                pszPassword = IntPtr.Zero;
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }

        #region NavigateErrorイベント送出
        /// <summary>
        /// ネットワークエラーイベント送出
        /// </summary>
        protected virtual void OnNavigateError(object pDisp, ref object Url, ref object targetFrameName, ref object statusCode, ref bool cancel)
        {
            // Called from EventSink when the browser reports a failed navigation; the COM
            // arguments arrive boxed.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                // Url is cast to string and parsed into a Uri, and statusCode is unboxed to int,
                // before the combined delegate runs with the pair; pDisp, targetFrameName and
                // cancel are not passed on.
                this._navigateError(new Uri((string)Url), (int)statusCode);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }
        #endregion

        #region ナビゲーション
        /// <summary>
        /// POSTデータ付きナビゲーション（Mono の WebBrowser は POST データを捨てるため、送る項目をクエリ文字列で渡す）
        /// </summary>
        public new void Navigate(string urlString, string targetFrameName, byte[] postData, string additionalHeaders)
        {
            base.Navigate(postData == null ? urlString : urlString + "?" + Encoding.ASCII.GetString(postData), targetFrameName, postData, additionalHeaders);
        }
        #endregion

        #region WebBrowsingキャッシュのクリア
        /// <summary>
        /// WebBrowsingキャッシュのクリア
        /// </summary>
        public void ClearSession()
        {
            // The flag is cleared before any clean-up step, so a later call, for example from
            // OnHandleDestroyed after a manual call, does nothing until the flag is set again.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                // The order matters: Stop halts pending downloads before cache entries are
                // deleted, and ending the session afterwards drops WinINet's in-memory session
                // data.
                if (this._existsWebBrowsingCacheData)
                {
                    //  既存の全WebBrowsingキャッシュデータを削除（すでに存在しない場合は削除しない）
                    this._existsWebBrowsingCacheData = false;
                    //  リクエスト中のページ情報（WebBrowsing記録中のダウンロードが必要なデータ）を閉じる
                    this.Stop();
                    // WebBrowsingキャッシュファイルの削除
                    this.DeleteCache();
                    //  WebBrowsing操作履歴のすべてをクリア
                    this.DestroySession();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// WebBrowsingキャッシュファイルの削除
        /// </summary>
        private void DeleteCache()
        {
            // Works in two phases: first it deletes cache groups one group id at a time, then it
            // walks the individual cache entries and deletes each by its source URL.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                // Receives each group id from the Find*UrlCacheGroup calls; the group loop also
                // ends when it reads zero.
                long groupId = 0;
                // Capacity of the unmanaged entry buffer in bytes, while
                // firstCacheEntryInfoBufferSize is the in/out size WinINet reads and overwrites on
                // every call.
                int cacheEntryInfoSize = 0;
                int firstCacheEntryInfoBufferSize = 0;
                IntPtr firstCacheEntryInfo = IntPtr.Zero;
                INTERNET_CACHE_ENTRY_INFOA internetCacheEntry;
                IntPtr find = IntPtr.Zero;
                bool couldContinue = false;
                int lastError = 0;
                // LEVEL-I ->[
                //  URLメモリキャッシュのキャッシュグループを検索
                //  ->キャッシュグループ検索の列挙子を初期化
                {
                    // CACHEGROUP_SEARCH_ALL with a zero filter enumerates every cache group and
                    // writes the first id into groupId. The last error is read right away because
                    // the import sets SetLastError and later calls overwrite it.
                    find = FindFirstUrlCacheGroup(CACHEGROUP_SEARCH_ALL, 0, IntPtr.Zero, 0, ref groupId, IntPtr.Zero);
                    lastError = Marshal.GetLastWin32Error();
                    if ((find != IntPtr.Zero)
                        && (ERROR_NO_MORE_ITEMS == lastError))
                    {
                        //  最初のグループがないときはURLメモリキャッシュは初期状態にある
                        return;
                    }
                }
                //  ->%TEMP%/Internet Filesフォルダのキャッシュトメタコンテンツを削除
                do{
                    //  ->下位キャッシュエントリを一括削除
                    {
                        // CACHEGROUP_FLAG_FLUSHURL_ONDELETE also removes the storage of the URLs
                        // held by the group; success leaves couldContinue true, so the next-group
                        // search below is skipped on that pass.
                        couldContinue = DeleteUrlCacheGroup(groupId, CACHEGROUP_FLAG_FLUSHURL_ONDELETE, IntPtr.Zero);
                        lastError = Marshal.GetLastWin32Error();
                    }
                    //  ->ファイルシステムキャッシュグループ→メモリキャッシュグループ
                    if (false == couldContinue)
                    {
                        //  ->次グループの検索
                        {
                            // When the delete fails, the loop moves on to the next group id and
                            // keeps going.
                            couldContinue = FindNextUrlCacheGroup(find, ref groupId, IntPtr.Zero);
                            // If FindNext fails with ERROR_NO_MORE_ITEMS (259) or
                            // ERROR_FILE_NOT_FOUND (2), the check below ends the loop; any other
                            // error falls through to the while test on groupId.
                            lastError = Marshal.GetLastWin32Error();
                        }
                    }
                    //  ->グループキャッシュエントリの状態を確認
                    if ((false == couldContinue)
                        && ((ERROR_NO_MORE_ITEMS == lastError) || (ERROR_FILE_NOT_FOUND == lastError)))
                    {
                        // Both ways out of this loop, this break or a zero groupId, lead on to the
                        // entry phase.
                        break;
                    }
                    //  ->次グループが無くなるまで反復
                } while (groupId != 0);
                // LEVEL-I ]<-
                // LEVEL-II ->[
                //  URLメモリキャッシュのキャッシュエントリを検索
                {
                    // LEVEL-III ->[
                    //  ->キャッシュエントリ検索の列挙子を初期化
                    {
                        // The first call passes no buffer and a size of 0 only to learn the size
                        // needed; WinINet writes the required byte count into
                        // firstCacheEntryInfoBufferSize. On an empty cache the error is
                        // ERROR_NO_MORE_ITEMS and the method returns before allocating.
                        find = FindFirstUrlCacheEntry(null, IntPtr.Zero, ref firstCacheEntryInfoBufferSize);
                        lastError = Marshal.GetLastWin32Error();
                        if ((find == IntPtr.Zero)
                            && (ERROR_NO_MORE_ITEMS == lastError))
                        {
                            //  最初のエントリがないときはURLメモリキャッシュは初期状態にある
                            return;
                        }
                    }
                    //  ->次キャッシュエントリが無くなるまで反復
                    cacheEntryInfoSize = firstCacheEntryInfoBufferSize;
                    // The buffer gets exactly the reported size, for example 600 bytes when 600
                    // were requested. The second FindFirst call fills it with the first entry and
                    // returns the handle that FindNext uses.
                    firstCacheEntryInfo = Marshal.AllocHGlobal(cacheEntryInfoSize);
                    find = FindFirstUrlCacheEntry(null, firstCacheEntryInfo, ref firstCacheEntryInfoBufferSize);
                    do
                    {
                        // LEVEL-IV ->[
                        //  ->キャッシュエントリトラッキング情報の読み出し
                        internetCacheEntry = (INTERNET_CACHE_ENTRY_INFOA)Marshal.PtrToStructure(firstCacheEntryInfo, typeof(INTERNET_CACHE_ENTRY_INFOA));
                        // ->キャッシュエントリ情報の構築
                        firstCacheEntryInfoBufferSize = cacheEntryInfoSize;
                        // ->キャッシュエントリの削除
                        {
                            // Deletion uses the ANSI URL pointer read from the buffer, matching
                            // the A entry points imported for the whole entry walk.
                            couldContinue = DeleteUrlCacheEntry(internetCacheEntry.lpszSourceUrlName);
                            lastError = Marshal.GetLastWin32Error();
                        }
                        //  ->次エントリの検索
                        if (false == couldContinue)
                        {
                            // FindNext refills the same buffer with the next entry; it runs only
                            // when the delete returned false.
                            couldContinue = FindNextUrlCacheEntry(find, firstCacheEntryInfo, ref firstCacheEntryInfoBufferSize);
                            lastError = Marshal.GetLastWin32Error();
                        }
                        //  ->キャッシュエントリの終了判定
                        if (false == couldContinue)
                        {
                            // On failure, 259 ends the walk. Otherwise, if WinINet wrote a
                            // required size larger than the capacity, say 900 against 600, the
                            // buffer is reallocated to 900 and FindNext is retried, and the loop
                            // goes on only if that retry succeeds. Any other failure ends the loop
                            // through the while test.
                            if (ERROR_NO_MORE_ITEMS == lastError)
                            {
                                //  ->すべてのキャッシュエントリがなくなったら終了
                                break;
                            }
                            //  ->バッファサイズが少ない場合に拡張
                            if (firstCacheEntryInfoBufferSize > cacheEntryInfoSize)
                            {
                                //  ->バッファを構築
                                cacheEntryInfoSize = firstCacheEntryInfoBufferSize;
                                //  ->バッファに対してメモリを再確保
                                firstCacheEntryInfo = Marshal.ReAllocHGlobal(firstCacheEntryInfo, (IntPtr)cacheEntryInfoSize);
                                //  ->確保したバッファのキャッシュエントリを検索
                                couldContinue = FindNextUrlCacheEntry(find, firstCacheEntryInfo,ref firstCacheEntryInfoBufferSize);
                                // The retry's error lands in lastError, but the loop condition
                                // reads only couldContinue.
                                lastError = Marshal.GetLastWin32Error();
                            }
                        }
                        // LEVEL-IV ]<-
                    //  ->次のキャッシュエントリが無くなるまで反復
                    } while (couldContinue);
                    // LEVEL-III ]<-
                    //  ->確保したメモリを解放
                    Marshal.FreeHGlobal(firstCacheEntryInfo);
                    // LEVEL-II ]<-
                }
            }
            finally
            {
                // Writes the exit log even when an early return leaves a phase.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// WebBrowsing操作履歴のすべてをクリア
        /// </summary>
        private void DestroySession()
        {
            // INTERNET_OPTION_END_BROWSER_SESSION with a null handle, no buffer and length 0 acts
            // on the whole process. The return value and last error are only logged, so a failure
            // here never throws.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                //  グローバルセッションの解放（ドメイン情報の破棄）
                int ret = InternetSetOption(IntPtr.Zero, (int)InternetOptionType.INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
                int lastError = Marshal.GetLastWin32Error();
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG
                    , string.Format("InternetSetOption({0}): {1}, win32error: {2}"
                        , ((InternetOptionType.INTERNET_OPTION_END_BROWSER_SESSION).ToString())
                        , ret
                        , lastError));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }
        #endregion

        #region WNenDocumentCompletedイベント関係

        /// <summary>
        /// イベントシンク作成
        /// </summary>
        protected override void CreateSink()
        {
            // The base sink is created first, then a second connection point on DWebBrowserEvents2
            // is opened with EventSink, because the WinForms WebBrowser exposes no managed
            // NavigateError event.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                //  親ドキュメントのイベントシンクを作成
                base.CreateSink();
                //  NavigateErrorイベント発生時にEventSink.NavigateErrorの実行
                this._webBrowserEventSink = new EventSink(this);
                // The cookie advises EventSink on the ActiveX instance and is kept so DetachSink
                // can disconnect exactly this connection.
                this._cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, this._webBrowserEventSink, typeof(DWebBrowserEvents2));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// イベントシンク消去
        /// </summary>
        protected override void DetachSink()
        {
            // Disconnects its own connection before base.DetachSink, the reverse of the order in
            // CreateSink.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                //  NavigateErrorイベントのイベント消去
                if (null != this._cookie)
                {
                    this._cookie.Disconnect();
                    // Nulling the cookie makes a repeated DetachSink skip the disconnect.
                    this._cookie = null;
                }
                //  親ドキュメントのイベントシンクを消去
                base.DetachSink();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// Navigateイベント発生時にドキュメント作成が完了（Completed）していないときは
        /// Navigatingイベントを発生させない
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            // Only in the Completed state does base.OnNavigating run and raise the public
            // Navigating event. In Nothing and Configuring, subscribers never see Navigating and
            // so cannot cancel it; e.Cancel is not touched here, so the navigation itself still
            // proceeds.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                switch (this._configureState)
                {
                    case ConfigureState.Completed:
                        //  ナビゲート可能状態で親のOnNavigatingメソッドをコールする。
                        base.OnNavigating(e);
                        break;
                    case ConfigureState.Nothing:
                        //  キャンセルで承認されるまでは一切のナビゲートseイベントを止める
                        break;
                    case ConfigureState.Configuring:
                        //  設定中のときも一切のナビゲートeイベントを止める
                        break;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// NavigateErrorイベントを受け取り、WebBrowserへ送出するイベントシンククラス
        /// </summary>
        public class EventSink : StandardOleMarshalObject, DWebBrowserEvents2 
        {
            #region フィールド
            /// <summary>
            /// イベント送出用WebBrowserクラス
            /// </summary>
            private CustomWebBrowser4Net _customWebBrowser;
            #endregion

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public EventSink(CustomWebBrowser4Net customWebBrowser)
            {
                // Keeps the owning browser; as a nested type, EventSink can call the owner's
                // protected OnNavigateError.
                this._customWebBrowser = customWebBrowser;
            }

            /// <summary>
            /// ネットワークエラー発生時のイベント
            /// </summary>
            public void NavigateError(object pDisp, ref object Url, ref object targetFrameName, ref object statusCode, ref bool cancel)
            {
                // The browser calls this through the DWebBrowserEvents2 connection opened in
                // CreateSink.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
                try
                {
                    // All five arguments pass by ref unchanged, so any value OnNavigateError
                    // writes back reaches the COM caller.
                    this._customWebBrowser.OnNavigateError(pDisp, ref Url, ref targetFrameName, ref statusCode, ref cancel);
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
                }
            }
        }
        #endregion

        #region WebBrowserのクリア

        /// <summary>
        /// コントロール・ハンドルが破棄されるときの処理
        /// Formがクローズされるときに呼ばれる。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Base handling runs first, then ClearSession; because ClearSession checks and resets
            // its flag, destroying the handle more than once clears the data once per time the
            // flag is set.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                //  親クラスのOnHandleDestroyedメソッドを呼び出す
                base.OnHandleDestroyed(e);
                //  WebBrowserのクリア
                this.ClearSession();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }
        #endregion

        #region プロキシ
        /// <summary>
        /// プロキシセットする処理
        /// プロキシを利用する処理はこちらの通信以外にinetcpl.cpl(グローバル)には影響を及ぼさないはず
        /// </summary>
        /// <param name="proxyFqdn">プロキシのフルパス名</param>
        /// <param name="proxyPort">プロキシのポート番号</param>
        /// <returns>成否</returns>
        private bool SetProxy(string proxyFqdn, int proxyPort)
        {
            // A non-empty host selects INTERNET_OPEN_TYPE_PROXY with "host:port", for example
            // "proxy:8080". An empty host selects INTERNET_OPEN_TYPE_DIRECT with an empty string.
            // The "<local>" bypass is always handed over but is only copied to unmanaged memory in
            // the proxy case.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            bool result = false;
            try
            {
                InternetAccessType accessType;
                string stringProxy;
                //  プロキシ未使用時の処理を追加
                if (false == string.IsNullOrEmpty(proxyFqdn))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "use the proxy");
                    accessType = InternetAccessType.INTERNET_OPEN_TYPE_PROXY;
                    stringProxy = string.Format("{0}:{1}", proxyFqdn, proxyPort.ToString());
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "not use the proxy");
                    accessType = InternetAccessType.INTERNET_OPEN_TYPE_DIRECT;
                    stringProxy = string.Empty;
                }
                INTERNET_PROXY_INFO stProxyInfo;
                IntPtr pstProxyInfo;
                // CreateProxySetting returns false only after catching OutOfMemoryException or
                // ArgumentOutOfRangeException; InternetSetOption is then skipped and SetProxy
                // returns false.
                bool retCreateProxySetting = this.CreateProxySetting(accessType, stringProxy, "<local>", out stProxyInfo, out pstProxyInfo);
                if (true == retCreateProxySetting)
                {
                    try
                    {
                        // A null handle applies the option to the whole process. The length is the
                        // marshalled size of INTERNET_PROXY_INFO, an enum value plus two pointers.
                        // A nonzero return becomes true.
                        int ret = InternetSetOption(IntPtr.Zero, (int)InternetOptionType.INTERNET_OPTION_PROXY, pstProxyInfo, Marshal.SizeOf(stProxyInfo));
                        int lastError = Marshal.GetLastWin32Error();
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG
                            , string.Format("InternetSetOption({0}): {1}, win32error: {2}"
                                , ((InternetOptionType.INTERNET_OPTION_PROXY).ToString())
                                , ret
                                , lastError));
                        result = Convert.ToBoolean(ret);
                    }
                    finally
                    {
                        // Frees both ANSI strings and the struct block, even when
                        // InternetSetOption throws.
                        this.DestroyProxySetting(ref stProxyInfo, ref pstProxyInfo);
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
            return result;
        }

        /// <summary>
        /// プロキシ構造体作成する処理
        /// </summary>
        /// <param name="accessType">アクセスの種類</param>
        /// <param name="proxyBypass">プロキシ例外</param>
        /// <param name="stProxyInfo">プロキシ構造体</param>
        /// <param name="pStProxyInfo">プロキシ構造体のポインタ</param>
        /// <returns>成否</returns>
        private bool CreateProxySetting(InternetAccessType accessType, string proxyFqdnPort, string proxyBypass, out INTERNET_PROXY_INFO stProxyInfo, out IntPtr pstProxyInfo)
        {
            // All outputs are zeroed first so DestroyProxySetting can run on any result; for
            // direct access both string pointers stay zero.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            bool result = false;
            //  proxyの設定
            stProxyInfo.dwAccessType = accessType;
            stProxyInfo.proxy = IntPtr.Zero;
            stProxyInfo.proxyBypass = IntPtr.Zero;
            //  pstProxyInfoは、stProxyInfoをポインタで指し示すという意味で使用する
            pstProxyInfo = IntPtr.Zero;
            try
            {
                if (accessType == InternetAccessType.INTERNET_OPEN_TYPE_PROXY)
                {
                    // The strings are ANSI copies in HGlobal memory, matched by FreeHGlobal in
                    // DestroyProxySetting, while the struct block uses CoTaskMem and
                    // FreeCoTaskMem.
                    stProxyInfo.proxy = Marshal.StringToHGlobalAnsi(proxyFqdnPort); // HGlobalが一番自由度が高い
                    stProxyInfo.proxyBypass = Marshal.StringToHGlobalAnsi(proxyBypass);
                }
                // stProxyInfoの情報からpstProxyInfoの領域を確保
                pstProxyInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(stProxyInfo));
                // pstProxyInfoにstProxyInfoの情報を格納する
                Marshal.StructureToPtr(stProxyInfo, pstProxyInfo, true);
                // Reached only after the struct block is allocated and filled, so true always
                // means pstProxyInfo is a valid block.
                result = true;
            }
            catch (OutOfMemoryException exception)
            {
                // The exception is logged and swallowed, so the method returns false.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
            }
            catch (ArgumentOutOfRangeException exception)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
            return result;
        }

        /// <summary>
        /// プロキシ構造体破棄する処理
        /// </summary>
        /// <param name="stProxyInfo">プロキシ構造体</param>
        /// <param name="pStProxyInfo">プロキシ構造体のポインタ</param>
        private void DestroyProxySetting(ref INTERNET_PROXY_INFO stProxyInfo, ref IntPtr pstProxyInfo)
        {
            // Each pointer is freed only when non-zero and then zeroed through ref, so a second
            // call frees nothing.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            try
            {
                if (IntPtr.Zero != stProxyInfo.proxy)
                {
                    Marshal.FreeHGlobal(stProxyInfo.proxy);
                    stProxyInfo.proxy = IntPtr.Zero;
                }
                if (IntPtr.Zero != stProxyInfo.proxyBypass)
                {
                    Marshal.FreeHGlobal(stProxyInfo.proxyBypass);
                    stProxyInfo.proxyBypass = IntPtr.Zero;
                }
                if (IntPtr.Zero != pstProxyInfo)
                {
                    Marshal.FreeCoTaskMem(pstProxyInfo);
                    pstProxyInfo = IntPtr.Zero;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
        }
        #endregion

        #region プロキシ認証

        #region IAuthenticate メンバ

        /// <summary>
        /// 認証値取得処理。
        /// URLMONがリソースを受け取るとき、WWW-Authenticateプロトコルを使用して
        /// 認証情報を要求していたらImAuthenticator型のインスタンスであるこの
        /// クラスをConnectionAuthenticationコネクションに登録する。
        /// </summary>
        /// <param name="phwnd">親ウインドウまたは親ウインドウへのハンドル</param>
        /// <param name="pszUserName">プロキシサーバーユーザー名のポインタ</param>
        /// <param name="pszPassWord">プロキシサーバーパスワードのポインタ</param>
        /// <returns>Hresult結果</returns>
        public int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword)
        {
            // Sets phwnd to zero and returns task-allocator copies of ProxyUsername and
            // ProxyPassword with S_OK; a null name or password gives a zero pointer. Allocation
            // failures are logged and return E_UNEXPECTED.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodIn);
            Hresult result = Hresult.E_UNEXPECTED;
            try
            {
                //  WinINETプロキシ認証情報出力処理
                string username = this.ProxyUsername;
                string password = this.ProxyPassword;
                phwnd = IntPtr.Zero;
                pszUsername = Marshal.StringToCoTaskMemAuto(username);
                pszPassword = Marshal.StringToCoTaskMemAuto(password);
                result = Hresult.S_OK;
            }
            catch (OutOfMemoryException exception)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
            }
            catch (ArgumentOutOfRangeException exception)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodOut);
            }
            // E_UNEXPECTED stays the result only when one of the catches ran; otherwise S_OK is
            // returned as an int.
            return result.ToInt();
        }
        #endregion

        #region IServiceProvider メンバ

        /// <summary>
        /// WinInetHttpプロトコルが実行されたスレッドのIAuthenticateの
        /// QueryServiceスレッドクラスハンドラテーブルから認証プロトコル情報を
        /// 引き出す。
        /// </summary>
        /// <param name="service">取得サービスID</param>
        /// <param name="iid">取得IID</param>
        /// <param name="ppvobject">取得オブジェクトポインタ</param>
        /// <returns>HRESULT 結果</returns>
        public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            // Any other request returns INET_E_DEFAULT_ACTION with a zero pointer. Only when both
            // guidService and riid equal the GUID in iidAuthenticate does it return a COM pointer
            // to this object's IAuthenticate, reference-counted by GetComInterfaceForObject.
            ppvObject = IntPtr.Zero;
            Hresult resut = Hresult.INET_E_DEFAULT_ACTION;
            try
            {
                Guid iidAuthenticate = new Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b");
                if ((guidService.CompareTo(iidAuthenticate) == 0)
                    && (riid.CompareTo(iidAuthenticate) == 0))
                {
                    ppvObject = Marshal.GetComInterfaceForObject(this,typeof(IAuthenticate));
                    resut = Hresult.S_OK;
                }
            }
            catch (ArgumentNullException exception)
            {
                // A null argument maps to E_UNEXPECTED; ppvObject stays zero because the
                // assignment never completed.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
                resut = Hresult.E_UNEXPECTED;
            }
            catch (ArgumentException exception)
            {
                // An argument rejected by GetComInterfaceForObject maps to E_UNEXPECTED, with
                // ppvObject still zero.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
                resut = Hresult.E_UNEXPECTED;
            }
            catch (InvalidCastException exception)
            {
                // A failed interface cast maps to E_UNEXPECTED as well; callers cannot tell the
                // three failures apart except through the log.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, exception.ToString());
                resut = Hresult.E_UNEXPECTED;
            }
            return resut.ToInt();
        }
        #endregion

        #region IDocHostUIHandler メンバ

        /// <summary>
        /// S_OK tells MSHTML that the host has shown the context menu, so the default menu never
        /// appears.
        /// </summary>
        public int ShowContextMenu(uint dwID, ref POINT ppt, object pcmdtReserved, object pdispReserved)
        {
            return Hresult.S_OK.ToInt();
        }

        public void GetHostInfo(ref DOCHOSTUIINFO pInfo)
        {
            //  3D境界線を非表示にする
            pInfo.dwFlags |= DocHostUiFlag.NO3DBORDER.ToUInt();
        }
        /// <summary>
        /// S_OK reports that the host shows its own UI, so MSHTML does not add its menus or
        /// toolbars.
        /// </summary>
        public int ShowUI(uint dwID, object pActiveObject, object pCommandTarget, object pFrame, object pDoc)
        {
            return Hresult.S_OK.ToInt();
        }

        /// <summary>
        /// This member and the following UI notifications through ResizeBorder are deliberate
        /// no-ops that report no error.
        /// </summary>
        public void HideUI()
        {
        }

        public void UpdateUI()
        {
        }

        public void EnableModeless(int fEnable)
        {
        }

        public void OnDocWindowActivate(int fActivate)
        {
        }

        public void OnFrameWindowActivate(int fActivate)
        {
        }

        public void ResizeBorder(ref RECTANGLE prcBorder, int pUIWindow, int fFrameWindow)
        {
        }

        /// <summary>
        /// TranslateAccelerator
        /// </summary>
        /// <param name="lpMsg">MESSAGAE構造体</param>
        /// <param name="pguidCmdGroup">GUID構造体</param>
        /// <param name="nCmdID">nCmdID</param>
        /// <returns>HRESULT結果</returns>
        public int TranslateAccelerator(ref MESSAGAE lpMsg, ref Guid pguidCmdGroup, uint nCmdID)
        {
            // S_FALSE reports the keystroke as unhandled, so MSHTML processes accelerators itself.
            return Hresult.S_FALSE.ToInt();
        }

        public void GetOptionKeyPath(ref string pchKey, uint dw)
        {
        }

        /// <summary>
        /// Offers no replacement drop target: the out value is null and the result is S_OK.
        /// </summary>
        public int GetDropTarget(System.Windows.Forms.IDropTarget pDropTarget, out System.Windows.Forms.IDropTarget ppDropTarget)
        {
            ppDropTarget = null;
            return Hresult.S_OK.ToInt();
        }

        public void GetExternal(out object ppDispatch)
        {
            // No external dispatch object is provided.
            ppDispatch = null;
        }

        public int TranslateUrl(uint dwTranslate, string pchURLIn, ref string ppchURLOut)
        {
            // Returns S_OK without writing ppchURLOut, so the URL is left as MSHTML passed it.
            return Hresult.S_OK.ToInt();
        }

        public int FilterDataObject(System.Windows.Forms.IDataObject pDO, out System.Windows.Forms.IDataObject ppDORet)
        {
            ppDORet = null;
            // S_FALSE with a null object means no replacement data object is supplied.
            return Hresult.S_FALSE.ToInt();
        }

        public void GetContainer(object ppContainer)
        {
            ppContainer = this;
        }
        #endregion

        #region IOleClientSite メンバー

        /// <summary>
        /// All five IOleClientSite members do nothing and return without error.
        /// </summary>
        public void SaveObject()
        {
        }

        public void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk)
        {
        }

        public void ShowObject()
        {
        }

        public void OnShowWindow(bool fShow)
        {
        }

        public void RequestNewObjectLayout()
        {
        }
        #endregion
        #endregion
    }
}
