/*
 * Wraps one image storage service behind a session-based API whose methods report StorageCommError
 * codes: a caller logs in, lists albums and images, downloads or uploads files, and queries
 * capacity, metadata and connectivity. Session-based requests go through the one helper held in
 * _conn, and its integer result codes are mapped by Utility.ConvertResultCode2StorageReceiveError.
 * Login records the session ID, storage and user info in fields that later calls read. Several
 * calls send the session ID and write a refreshed one back into the same field, so a login has to
 * come first, and Logout clears the session. Downloads land in a uniquely named temp file and are
 * then moved into the destination folder under a name kept free by numeric suffixes. Most methods
 * log their start and end in finally blocks and turn unexpected exceptions into UnKnown.
 */
using NorsaVex.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// Webストレージ通信クラス
    /// </summary>
    public class StorageCommService
    {
        /// <summary>
        /// The single connection helper behind every session-based request. It is built once in the
        /// constructor and shares _configData.
        /// </summary>
        private NorsaVex.MpbStorage.WIPE.WipeConnectionHelper _conn;
        /// <summary>
        /// User info recorded by either Login overload. UploadImage hands it to the helper.
        /// </summary>
        private NorsaVex.MpbStorage.WIPE.WipeUserInfo _currentUserInfo;
        /// <summary>
        /// An empty value means no session: both Login overloads refuse with AlreadyLogin while it
        /// is non-empty. GetAlbumList, CreateAlbum, GetStorageCapacity and GetMetaData overwrite it
        /// with the session ID the helper returns.
        /// </summary>
        private string _currentSessionID = string.Empty;
        /// <summary>
        /// Storage chosen at login. DownloadInternal reads its proxy settings and UploadImage
        /// passes it on. Logout sets it to null.
        /// </summary>
        private StorageInfo _currentStorageInfo;
        /// <summary>
        /// A rough per-file size in megabytes, kept as text. DownloadInternal parses it with
        /// int.Parse, so "10" gives 10 * 1024 * 1024 = 10485760 bytes as the disk-full threshold,
        /// and a non-numeric value makes that parse throw.
        /// </summary>
        private string _roughImageFileSizePerFile = "10";
        private Model.ConfigData _configData;

        /// <summary>
        /// Read only when a download fails with an inner IOException, to decide between DiskFull
        /// and DownloadFailed.
        /// </summary>
        public string RoughImageFileSizePerFile
        {
            get { return _roughImageFileSizePerFile; }
            set { _roughImageFileSizePerFile = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StorageCommService()
        {
            // Logging is set up before the configuration read and before anything else here can
            // write a log entry.
            NorsaVex.Log.LogWriterCS.Instance.Initialize();
            // Configuration is read once. StorageType, ExtensionCheck, DownloadImageExtension,
            // ThumbnailPostfix, IgnoreCertification and ConnectionCheckURLs are all taken from
            // this object.
            Controller.ConfigController.Read(out _configData);
            _conn = new NorsaVex.MpbStorage.WIPE.WipeConnectionHelper();
            // The helper gets the same configuration object, and both Login overloads later set
            // RetailorCode through it.
            _conn.ConfigData = _configData;
        }

        /// <summary>
        /// 利用可能ストレージリスト取得
        /// </summary>
        /// <param name="storageInfos"></param>
        /// <returns></returns>
        public StorageCommError GetAvailableStorageList(out List<StorageInfo> storageInfos)
        {
            // Each public method logs MethodStart first and MethodEnd in its finally block, so the
            // end entry is written on early returns and caught exceptions alike.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            storageInfos = new List<StorageInfo>();

            try
            {
                // No server request is made. The list holds exactly one entry, and only its Name,
                // the configured StorageName, is set here.
                StorageInfo info = new StorageInfo();
                info.Name = _configData.StorageName;
                storageInfos.Add(info);
                return result;
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
            return result;
        }

        /// <summary>
        /// ストレージにログインする
        /// </summary>
        /// <param name="userInfo">ユーザー情報</param>
        /// <param name="loginStorage">ログイン対象ストレージ情報</param>
        /// <returns>処理結果</returns>
        public StorageCommError Login(UserInfo userInfo, StorageInfo loginStorage)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                // A non-empty session ID means a login is still active, so Logout must clear it
                // before another login can succeed.
                if (!string.IsNullOrEmpty(_currentSessionID))
                {
                    return StorageCommError.AlreadyLogin;
                }

                // SessionID取得
                string sessionId = string.Empty;
                string proxyAddress = "";
                int proxyPort = 0;
                string proxyAccount = "";
                string proxyPassword = "";
                // Without ProxyInfo the defaults above are passed: an empty address, port 0 and
                // empty credentials.
                if (loginStorage.ProxyInfo != null)
                {
                    // A null or empty address becomes "", so the helper never receives null for
                    // the address. Port, account and password are passed as they are.
                    proxyAddress = string.IsNullOrEmpty(loginStorage.ProxyInfo.Address) ? "" : loginStorage.ProxyInfo.Address;
                    proxyPort = loginStorage.ProxyInfo.Port;
                    proxyAccount = loginStorage.ProxyInfo.Account;
                    proxyPassword = loginStorage.ProxyInfo.Password;
                }

                // The operator ID is written into the shared configuration before the connection
                // is started.
                _conn.ConfigData.RetailorCode = userInfo.OperatorId;
                // This is the first of two steps. StartWipeConnection yields a session ID, and the
                // second step (_conn.Login) takes it as input.
                int resultCode = _conn.StartWipeConnection(userInfo.Account, userInfo.Password, proxyAddress, proxyPort, proxyAccount, proxyPassword, out sessionId);
                // The session and storage are recorded before the result code is checked. This
                // lets the failure branch below end the connection if the login step fails.
                _currentSessionID = sessionId;
                _currentStorageInfo = loginStorage;
                // The session ID itself is never logged. The entry shows "****" when an ID exists
                // and empty brackets otherwise.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Information, "SID[" + (string.IsNullOrEmpty(_currentSessionID) ? string.Empty : "****") + "]");

                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    // When the first step fails, the second step is skipped and the mapped code is
                    // returned.
                    return result;
                }
                // Passed by ref for the helper to fill. Its credential fields are overwritten from
                // the caller's UserInfo after a successful login.
                WIPE.WipeUserInfo resultUserInfo = null;
                // sessionId is both sent and received, so the ID from the first step is replaced
                // by the one the login step returns.
                resultCode = _conn.Login(userInfo.Account, userInfo.Password, sessionId, ref resultUserInfo, out sessionId);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    // On a failed login, the connection opened by the first step is ended and the
                    // ID is cleared, so a retry is not refused with AlreadyLogin.
                    if (!string.IsNullOrEmpty(_currentSessionID))
                    {
                        _conn.EndWipeConnection(_currentSessionID);
                        _currentSessionID = string.Empty;
                    }
                    return result;
                }
                // Only now does the session ID from the login step become current.
                _currentSessionID = sessionId;
                _currentUserInfo = resultUserInfo; 
                // Password, account and operator ID come from the caller, replacing whatever the
                // helper put into these fields.
                _currentUserInfo.Password = userInfo.Password;
                _currentUserInfo.UserID = userInfo.Account;
                _currentUserInfo.OperatorId = userInfo.OperatorId;
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                // This finally block also runs for the AlreadyLogin return and the failure returns
                // above.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// ストレージにログインする
        /// </summary>
        /// <param name="userInfo">ユーザー情報</param>
        /// <param name="loginStorage">ログイン対象ストレージ情報</param>
        /// <returns>処理結果</returns>
        public StorageCommError Login(UserInfo userInfo, StorageInfo loginStorage, string sessionId)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                if (!string.IsNullOrEmpty(_currentSessionID))
                {
                    return StorageCommError.AlreadyLogin;
                }

                _conn.ConfigData.RetailorCode = userInfo.OperatorId;

                // Attaches to an existing session. Only a connection instance is created with the
                // caller's credentials and proxy, and no server login is made. ProxyInfo is read
                // without a null check, so a null ProxyInfo throws and the method returns UnKnown.
                int resultCode = _conn.CreateWipeConnectionInstance(userInfo.Account, userInfo.Password, string.IsNullOrEmpty(loginStorage.ProxyInfo.Address) ? "" : loginStorage.ProxyInfo.Address, loginStorage.ProxyInfo.Port, loginStorage.ProxyInfo.Account, loginStorage.ProxyInfo.Password);
                // A non-zero code is logged and mapped. The session fields stay unset, so a later
                // Login is not blocked.
                if(resultCode != 0)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "Login(ErrorCode:" + resultCode + ")");
                    result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                    return result;
                }
                // The caller's sessionId is adopted as the current session as it is, with no check
                // against the server.
                _currentSessionID = (string)sessionId.Clone();
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Information, "SID[" + (string.IsNullOrEmpty(_currentSessionID) ? string.Empty : "****") + "]");

                _currentStorageInfo = loginStorage;

                // No server login returns user info on this path, so a WipeUserInfo is built from
                // the caller's data alone.
                WIPE.WipeUserInfo userInfoWipe = new WIPE.WipeUserInfo();
                userInfoWipe.OperatorId = userInfo.OperatorId;
                userInfoWipe.UserID = userInfo.Account;
                userInfoWipe.Password = userInfo.Password;
                _currentUserInfo = userInfoWipe;
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// ストレージからログアウトする
        /// </summary>
        /// <returns>処理結果</returns>
        public StorageCommError Logout()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                // EndWipeConnection is called even when no session is recorded. The ID and storage
                // info are cleared whatever code comes back, unless the call throws, in which case
                // both stay set.
                int resultCode = _conn.EndWipeConnection(_currentSessionID);
                _currentSessionID = string.Empty;
                _currentStorageInfo = null;
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// アルバムリストを取得する
        /// </summary>
        /// <param name="albumList">アルバムリスト</param>
        /// <returns>処理結果</returns>
        public StorageCommError GetAlbumList(out List<AlbumInfo> albumList)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            // albumList is a new empty list on every path, so callers never get null, even on
            // failure.
            albumList = new List<AlbumInfo>();

            try
            {
                //ユーザーのアルバム一覧を取得する
                WIPE.AlbumListContainer[] container = null;
                // Albums are requested for the configured storage type only. The helper writes a
                // refreshed session ID back into _currentSessionID.
                int resultCode = _conn.GetAlbumList(new string[] { _configData.StorageType }, out container, _currentSessionID, out _currentSessionID);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    return result;
                }

                // A null container after a successful code throws here, and the method returns
                // UnKnown.
                foreach (WIPE.AlbumListContainer albumListContainer in container)
                {
                    //アルバム情報の中に、アルバムサムネール用のURLがなしの場合は、nullを設定；その以外の場合は該当する値を格納する
                    string thumbnailTxt = null;
                    // An album without a top image gets a null AlbumTopImageUrl. A URL ending in
                    // "ss" has those two characters replaced by "vga", so "top_ss" becomes
                    // "top_vga". Any other URL is kept as is.
                    if (!string.IsNullOrEmpty(albumListContainer.AlbumTopImage))
                    {
                        thumbnailTxt = albumListContainer.AlbumTopImage;
                        if (thumbnailTxt.EndsWith("ss"))
                        {
                            thumbnailTxt = thumbnailTxt.Substring(0, thumbnailTxt.Length - 2) + "vga";
                        }
                    }

                    // Entries are StorageCommAlbumInfo objects stored as AlbumInfo;
                    // DisposeAlbumList later disposes them.
                    albumList.Add(new StorageCommAlbumInfo()
                    {
                        Id = albumListContainer.AlbumId,
                        Name = albumListContainer.AlbumName,
                        SortIndex = albumListContainer.AlbumSortIndex,
                        CreationDate = albumListContainer.CreateDateTime,
                        AlbumTopImageUrl = thumbnailTxt
                    });
                }
                // Sorts ascending by SortIndex. The comparer subtracts, so indexes 1 and 3 give 1
                // - 3 = -2 and the album with index 1 comes first.
                albumList.Sort((x, y) => x.SortIndex - y.SortIndex);
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// 画像リストを取得する
        /// </summary>
        /// <param name="albumInfo">アルバム情報</param>
        /// <param name="imageInfoList">画像リスト</param>
        /// <returns>処理結果</returns>
        public StorageCommError GetImageList(AlbumInfo albumInfo, out List<ImageInfo> imageInfoList)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            // imageInfoList is a new empty list on every path, including the Argument return.
            imageInfoList = new List<ImageInfo>();

            try
            {
                if (albumInfo == null)
                {
                    result = StorageCommError.Argument;
                    return result;
                }

                WIPE.AlbumImageListContainer[] container = null;
                // Unlike the album and capacity calls, this request neither returns nor stores a
                // new session ID.
                int resultCode = _conn.GetAlbumImageList(_currentSessionID, albumInfo.Id, out container);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    return result;
                }

                // A successful call with no container yields Success and an empty list.
                if (container == null)
                {
                    return result;
                }

                foreach (WIPE.AlbumImageListContainer imageListContainer in container)
                {
                    StorageCommImageInfo imageInfo = new StorageCommImageInfo();
                    imageInfo.Id = imageListContainer.ImageId;
                    imageInfo.Name = imageListContainer.Name;
                    // If the extension matches none of the ExtensionCheck entries (compared
                    // case-insensitively), DownloadImageExtension is appended. With ".jpg" listed,
                    // "a.JPG" stays as it is, while "a" (extension "") and "a.bmp" are both
                    // extended.
                    var extension = Path.GetExtension(imageInfo.Name);
                    var checkList = _configData.ExtensionCheck.Where(x => x.ToLower() == extension.ToLower()).ToList();
                    if (checkList == null || checkList.Count == 0)
                    {
                        imageInfo.Name += _configData.DownloadImageExtension;
                    }

                    imageInfo.SortIndex = imageListContainer.ImageSortIndex;
                    // Exactly three thumbnails are added in the fixed order small, middle, large,
                    // so index 0, 1 or 2 selects a size. All three share the image Id and one name
                    // derived from the possibly extended image name: "a.jpg" with a
                    // ThumbnailPostfix of "_t" becomes "a_t.jpg".
                    imageInfo.ThumbnailList = new List<StorageCommImageInfo>();
                    imageInfo.ThumbnailList.Add(new StorageCommImageInfo() { Id = imageInfo.Id, 
                        Name = Path.GetFileNameWithoutExtension(imageInfo.Name) + _configData.ThumbnailPostfix + Path.GetExtension(imageInfo.Name),
                        URL = imageListContainer.SmallThumbnailUrl,
                        Width = imageListContainer.SmallWidth,
                        Height = imageListContainer.SmallHeight });
                    imageInfo.ThumbnailList.Add(new StorageCommImageInfo() { Id = imageInfo.Id,
                        Name = Path.GetFileNameWithoutExtension(imageInfo.Name) + _configData.ThumbnailPostfix + Path.GetExtension(imageInfo.Name), 
                        URL = imageListContainer.MiddleThumbnailUrl,
                        Width = imageListContainer.MiddleWidth,
                        Height = imageListContainer.MiddleHeight
                    });
                    imageInfo.ThumbnailList.Add(new StorageCommImageInfo() { Id = imageInfo.Id, 
                        Name = Path.GetFileNameWithoutExtension(imageInfo.Name) + _configData.ThumbnailPostfix + Path.GetExtension(imageInfo.Name), 
                        URL = imageListContainer.LargeThumbnailUrl,
                        Width = imageListContainer.LargeWidth,
                        Height = imageListContainer.LargeHeight });
                    // Every container entry yields one image. None is filtered out.
                    imageInfoList.Add(imageInfo);
                }
                // The images are sorted by SortIndex before the URL lookup, so the helper receives
                // them in that order.
                imageInfoList.Sort((x, y) => x.SortIndex - y.SortIndex);
                // The list goes to the helper by ref, and the mapped code of this call becomes the
                // method result. A failure here still returns the list the helper leaves in
                // imageInfoList.
                resultCode = _conn.GetRealImageURL(ref imageInfoList, _currentSessionID);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// サムネイルリストを取得する
        /// </summary>
        /// <param name="albumInfo">アルバム情報</param>
        /// <param name="imageInfo">画像情報</param>
        /// <param name="thumbnailInfoList">画像リスト</param>
        /// <returns>処理結果</returns>
        public StorageCommError GetThumbnailList(AlbumInfo albumInfo, ImageInfo imageInfo, out List<ImageInfo> thumbnailInfoList)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            thumbnailInfoList = new List<ImageInfo>();

            try
            {
                // A null image gives Argument. albumInfo is not checked here, but GetImageList
                // rejects a null album when the fallback below is used.
                if (imageInfo == null)
                {
                    result = StorageCommError.Argument;
                    return result;
                }
                // The as-cast yields null for any other ImageInfo type. The next line then throws,
                // and the method returns UnKnown.
                StorageCommImageInfo storageCommImageInfo = imageInfo as StorageCommImageInfo;
                // When the image carries no thumbnails, the whole album is fetched again and the
                // thumbnails of the image with the same Id are copied. If no image matches, the
                // result is Success with an empty list.
                if (storageCommImageInfo.ThumbnailList == null || storageCommImageInfo.ThumbnailList.Count == 0)
                {
                    List<ImageInfo> albumImages = null;
                    result = GetImageList(albumInfo, out albumImages);
                    if (result == StorageCommError.Success)
                    {
                        // SingleOrDefault throws when two images share the Id, which ends in
                        // UnKnown.
                        var image = albumImages.SingleOrDefault(x => x.Id == imageInfo.Id) as StorageCommImageInfo;
                        if (image != null)
                        {
                            foreach (StorageCommImageInfo thumbnailInfo in image.ThumbnailList)
                            {
                                thumbnailInfoList.Add(thumbnailInfo);
                            }
                        }
                    }
                    return result;
                }

                // Otherwise the cached entries are copied into the new list, and no server request
                // is made.
                foreach (StorageCommImageInfo thumbnailInfo in storageCommImageInfo.ThumbnailList)
                {
                    thumbnailInfoList.Add(thumbnailInfo);
                }
                result = StorageCommError.Success;
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// 画像ファイルをダウンロードする
        /// </summary>
        /// <param name="albumInfo">アルバム情報</param>
        /// <param name="imageInfo">画像情報</param>
        /// <param name="downloadDst">ダウンロード先</param>
        /// <returns>処理結果</returns>
        public StorageCommError Download(AlbumInfo albumInfo, ImageInfo imageInfo, string downloadDst, out string reNamePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            // reNamePath stays empty on every Argument or lookup failure.
            reNamePath = string.Empty;

            try
            {
                if (albumInfo == null)
                {
                    result = StorageCommError.Argument;
                    return result;
                }

                if (imageInfo == null)
                {
                    result = StorageCommError.Argument;
                    return result;
                }


                // Without a URL, a one-item list holding this same object is sent to
                // GetRealImageURL. imageInfo.URL is then read again from that object when the
                // download starts.
                if (string.IsNullOrEmpty(imageInfo.URL))
                {
                    List<ImageInfo> imageInfoList = new List<ImageInfo>();
                    imageInfoList.Add(imageInfo);
                    int resultCode = _conn.GetRealImageURL(ref imageInfoList, _currentSessionID);
                    result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                    if (result != StorageCommError.Success)
                    {
                        return result;
                    }
                }

                // downloadDst相対パスに対応させたいのでここで・・
                var combinePath = CreateDownloadFilePath(downloadDst, albumInfo.Name, imageInfo.Name);

                // The target is the destination folder plus the file-name part of imageInfo.Name.
                // DownloadInternal may change it to avoid overwriting an existing file, and
                // reNamePath reports the final path.
                result = DownloadInternal(imageInfo.URL, combinePath, out reNamePath);
                return result;
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
                result = StorageCommError.UnKnown;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// ダウンロードファイルパスを作成する
        /// </summary>
        /// <param name="downloadDst">ダウンロード先のpath</param>
        /// <param name="albumName"></param>
        /// <param name="imageName"></param>
        /// <returns></returns>
        private string CreateDownloadFilePath(string downloadDst, string albumName, string imageName)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            string path = downloadDst;
            try
            {
                // A missing destination folder is created together with any missing parent
                // folders. A relative path resolves against the current directory.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            // Only the file-name part of imageName is kept, so "dl" and "sub\a.jpg" give
            // "dl\a.jpg".
            return System.IO.Path.Combine(path, System.IO.Path.GetFileName(imageName));
        }

        /// <summary>
        /// ダウンロードを行う
        /// </summary>
        /// <param name="imageURL">イメージURL</param>
        /// <param name="filePath">ダウンロードファイルパス</param>
        /// <returns>処理結果</returns>
        private StorageCommError DownloadInternal(string imageURL, string filePath, out string renameFilePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            // renameFilePath is set to the final path only at the end. Every early return leaves
            // it empty.
            renameFilePath = string.Empty;
            // The temp file goes into the user's temp folder, under a name built from the current
            // time down to milliseconds.
            string tempFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SR_Temp_" + DateTime.Now.ToString("yyyyMMddhhmmssfff"));
            int suffix = 1;
            string checkTempFileWithSuffix = tempFilePath;
            // If the name is taken, digits are appended from 1 upward, giving name, name1, name2
            // and so on, until a free name is found.
            while (File.Exists(checkTempFileWithSuffix))
            {
                checkTempFileWithSuffix = tempFilePath + suffix.ToString();
                suffix++;
            }
            tempFilePath = checkTempFileWithSuffix;
            StorageCommError result = StorageCommError.Success;

            try
            {
                using (WebClient client = new WebClient())
                {
                    // A proxy is set only when the logged-in storage has one with an address.
                    // Without a prior login _currentStorageInfo is null, this line throws, and the
                    // calling method returns UnKnown.
                    if (_currentStorageInfo.ProxyInfo != null && !string.IsNullOrEmpty(_currentStorageInfo.ProxyInfo.Address))
                    {
                        WebProxy proxy = new WebProxy(_currentStorageInfo.ProxyInfo.Address, _currentStorageInfo.ProxyInfo.Port);
                        proxy.Credentials = new NetworkCredential(_currentStorageInfo.ProxyInfo.Account, _currentStorageInfo.ProxyInfo.Password);
                        client.Proxy = proxy;
                    }
                    try
                    {
                        client.DownloadFile(imageURL, tempFilePath);
                    }
                    catch (WebException webEx)
                    {
                        renameFilePath = string.Empty;
                        // Web errors are mapped here. ProtocolError (the server answered with an
                        // error status) gives DownloadFailed, UnknownError is examined further,
                        // and every other status gives Connect. Each branch returns at once.
                        if (webEx.Status == WebExceptionStatus.ProtocolError)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "Protocol error.");
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, webEx.ToString());
                            result = StorageCommError.DownloadFailed;
                            return result;
                        }
                        else if (webEx.Status == WebExceptionStatus.UnknownError)
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("UnKnownError. [WebExceptionStatus:{0}]", webEx.Status));
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, webEx.ToString());
                            // Only an inner exception whose exact type is System.IO.IOException
                            // counts here. A subclass has a different type name and falls to
                            // UnKnown.
                            if (webEx.InnerException != null && webEx.InnerException.GetType().ToString() == "System.IO.IOException")
                            {
                                long freebyte = 0;
                                // Free space is measured on drive C. If that drive is not ready,
                                // freebyte stays 0.
                                System.IO.DriveInfo drv = new System.IO.DriveInfo("C");
                                if (drv.IsReady)
                                {
                                    freebyte = drv.TotalFreeSpace;
                                }
                                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "DriveFreeByte:" + freebyte);
                                // With the default "10", less than 10485760 free bytes gives
                                // DiskFull, and anything else gives DownloadFailed.
                                if (freebyte < int.Parse(RoughImageFileSizePerFile) * 1024 * 1024)
                                {
                                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "DiskFull");
                                    result = StorageCommError.DiskFull;
                                }
                                else
                                {
                                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "DownloadFailed");
                                    result = StorageCommError.DownloadFailed;
                                }
                                return result;
                            }
                            else
                            {
                                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "UnKnown");
                                result = StorageCommError.UnKnown;
                                return result;
                            }
                        }
                        else
                        {
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("Connection error. [WebExceptionStatus:{0}]", webEx.Status));
                            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, webEx.ToString());
                            result = StorageCommError.Connect;
                            return result;
                        }
                    }
                }

                // renameCount numbers the suffix, and reNamePat records whether a suffix has
                // already been added to filePath.
                int renameCount = 1;
                bool reNamePat = false;

                // Finds a free target name. If "a.jpg" exists, the first pass tries "a-1.jpg". If
                // that is taken too, the next pass strips the part after the last "-" and rebuilds
                // "a-1.jpg" before raising the counter, so "a-2.jpg" is tried next. A name like
                // "x-y.jpg" goes to "x-y-1.jpg", then "x-y-2.jpg".
                while (File.Exists(filePath))
                {
                    if (reNamePat)
                    {
                        var splitPath = System.IO.Path.GetFileNameWithoutExtension(filePath).Split('-');
                        filePath = System.IO.Path.Combine(Path.GetDirectoryName(filePath),
                            string.Join("-", splitPath, 0, splitPath.Length - 1) + "-" + renameCount + System.IO.Path.GetExtension(filePath));
                        renameCount++;
                    }
                    else
                    {
                        filePath = System.IO.Path.Combine(Path.GetDirectoryName(filePath),
                            System.IO.Path.GetFileNameWithoutExtension(filePath) + "-" + renameCount + System.IO.Path.GetExtension(filePath));
                        reNamePat = true;
                    }
                }


                try
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("FileMove From:{0},To:{1}", tempFilePath, filePath));
                    // The temp file is moved onto the free name. File.Delete does not throw for a
                    // missing file, so the call after a successful move has nothing to remove.
                    System.IO.File.Move(tempFilePath, filePath);
                    File.Delete(tempFilePath);
                }
                catch (FileNotFoundException fnfEx)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "File not found. ExceptionMessage:" + fnfEx.ToString() + ")");
                    result = StorageCommError.FileNotFound;
                }
                catch (DirectoryNotFoundException dnfEx)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "File move error. ExceptionMessage:" + dnfEx.ToString() + ")");
                    result = StorageCommError.DirectoryNotFound;
                }
                catch (IOException ioEx)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "Disk full. ExceptionMessage:" + ioEx.ToString() + ")");
                    result = StorageCommError.DiskFull;
                }
            }

            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
            // Reached after a successful move and after any caught move error. In the error case
            // renameFilePath still holds the chosen target path, even though the result is an
            // error.
            renameFilePath = (string)filePath.Clone();
            return result;
        }

        /// <summary>
        /// サムネイルをダウンロードする
        /// </summary>
        /// <param name="imageInfo">厳選イメージの情報</param>
        /// <param name="downloadDst">ダウンロード先</param>
        /// <returns>処理結果</returns>
        public StorageCommError DownloadThumbnail(AlbumInfo albumInfo, ImageInfo imageInfo, string downloadDst, out string reNamePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            reNamePath = string.Empty;

            try
            {
                // Both arguments are checked before any folder is created.
                if (albumInfo == null)
                {
                    result = StorageCommError.Argument;
                    return result;
                }

                if (imageInfo == null)
                {
                    result = StorageCommError.Argument;
                    return result;
                }

                var filePath = CreateDownloadFilePath(downloadDst, albumInfo.Name, imageInfo.Name);
                // Unlike Download, no URL lookup is made. imageInfo.URL is used as it is, such as
                // an entry from a thumbnail list built by GetImageList.
                result = DownloadInternal(imageInfo.URL, filePath, out reNamePath);
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
                result = StorageCommError.UnKnown;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// Disposes each album and empties the list. A null list throws inside the try and is only
        /// logged. An exception from one Dispose stops the loop, and the list is then not cleared.
        /// </summary>
        public void DisposeAlbumList(List<AlbumInfo> albumInfoList)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            try
            {
                albumInfoList.ForEach(x => x.Dispose());
                albumInfoList.Clear();
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// Same as DisposeAlbumList, for images: each entry is disposed and the list is cleared,
        /// and failures are only logged.
        /// </summary>
        public void DisposeImageList(List<ImageInfo> imageInfoList)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            try
            {
                imageInfoList.ForEach(x => x.Dispose());
                imageInfoList.Clear();
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// アルバムを作成する
        /// </summary>
        /// <param name="newAlbumName"></param>
        /// <param name="newAlbum"></param>
        /// <returns></returns>
        public StorageCommError CreateAlbum(string newAlbumName, out AlbumInfo newAlbum)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);
            StorageCommError result = StorageCommError.Success;
            newAlbum = null;

            try
            {
                // A null or empty name gives Argument without any server request, and newAlbum
                // stays null.
                if (string.IsNullOrEmpty(newAlbumName))
                {
                    result = StorageCommError.Argument;
                    return result;
                }

                int resultCode = 0;

                //ユーザールートアルバムのIDを取得する
                string rootAlbumID;
                string[] storageType = { _configData.StorageType };
                // The album is created in two requests: first the root album ID for the configured
                // storage type, then the new album under that root. Each request writes a
                // refreshed session ID back.
                resultCode = _conn.GetUserStorageRootId(storageType, out rootAlbumID, _currentSessionID, out _currentSessionID);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    return result;
                }

                //アルバムを作成す
                string albumID;
                resultCode = _conn.CreateAlbum(_currentSessionID, newAlbumName, rootAlbumID, out albumID, out _currentSessionID);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    return result;
                }

                // Only Id and Name are set on the returned album. It is created only after both
                // requests succeed.
                newAlbum = new StorageCommAlbumInfo();
                newAlbum.Id = albumID;
                newAlbum.Name = newAlbumName;
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
                result = StorageCommError.UnKnown;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
            return result;
        }

        /// <summary>
        /// 画像をアップロードする
        /// </summary>
        /// <param name="targetAlbum"></param>
        /// <param name="uploadFilePath"></param>
        /// <param name="uploadImage"></param>
        /// <returns></returns>
        public StorageCommError UploadImage(AlbumInfo targetAlbum, string uploadFilePath, out ImageInfo uploadImage)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            uploadImage = null;

            try
            {
                // The argument checks throw ArgumentNullException, which the matching catch below
                // turns into Argument. A null path and an empty path both count.
                if (targetAlbum == null)
                {
                    throw new ArgumentNullException("targetAlbum");
                }

                if (string.IsNullOrEmpty(uploadFilePath))
                {
                    throw new ArgumentNullException("uploadFilePath");
                }

                // The album is confirmed on the server first, through a full album-list fetch. The
                // local file is then probed, and only then uploaded. The first failing step
                // decides the result.
                result = ExistsAlbum(targetAlbum);
                if (result != StorageCommError.Success)
                {
                    return result;
                }

                result = CheckUploadFile(uploadFilePath);
                if (result != StorageCommError.Success)
                {
                    return result;
                }

                // uploadImage is created before the upload, so a failed upload still returns it
                // with Name set to the file name.
                uploadImage = new ImageInfo();
                uploadImage.Name = Path.GetFileName(uploadFilePath);

                // UploadFile already returns a StorageCommError, so no code conversion is made.
                result = _conn.UploadFile(_currentUserInfo, targetAlbum.Id, _currentSessionID, uploadFilePath, uploadImage.Name, _currentStorageInfo);
                if (result != StorageCommError.Success)
                {
                    return result;
                }
            }
            catch (ArgumentNullException argEx)
            {
                // The catch for ArgumentNullException comes before the general one, so only these
                // argument failures map to Argument.
                result = StorageCommError.Argument;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, argEx.ToString());
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
            return result;
        }

        /// <summary>
        /// アルバムが存在するいるかどうかを確認する
        /// </summary>
        /// <param name="targetAlbum"></param>
        /// <returns></returns>
        private StorageCommError ExistsAlbum(AlbumInfo targetAlbum)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;
            // The list is kept outside the try, so the finally block can dispose it on every path.
            List<AlbumInfo> albumInfoList = null;
            try
            {
                // Fetching the list also refreshes _currentSessionID through GetAlbumList.
                result = GetAlbumList(out albumInfoList);
                if (result != StorageCommError.Success)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "Failed to get album list.");
                    return result;
                }

                // Membership is decided by Id alone. Names are not compared.
                if (albumInfoList.FindIndex(x => x.Id == targetAlbum.Id) == -1)
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "Album not found.");
                    result = StorageCommError.NotFound;
                    return result;
                }
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                // The fetched list is disposed on every path, including success, because only the
                // yes-or-no answer is kept.
                if (albumInfoList != null)
                {
                    DisposeAlbumList(albumInfoList);
                    albumInfoList = null;
                }

                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }
            return result;
        }

        #region "アップロードファイルチェック関連処理"

        /// <summary>
        /// アップロード対象ファイルのチェックを行う
        /// </summary>
        /// <param name="uploadFilePath">アップロードファイルパス</param>
        /// <returns>処理結果</returns>
        private StorageCommError CheckUploadFile(string uploadFilePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                // A missing file gives FileNotFound before any open is tried.
                if (!File.Exists(uploadFilePath))
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("File not found. [{0}]", uploadFilePath));
                    result = StorageCommError.FileNotFound;
                    return result;
                }
                // The file is opened for reading and closed at once, to probe that it can be read.
                // A sharing or read error surfaces as IOException and gives FileReadFailed.
                // Missing permission raises UnauthorizedAccessException, which is no IOException,
                // and gives UnKnown.
                using (FileStream fs = new FileStream(uploadFilePath, FileMode.Open, FileAccess.Read))
                {
                    
                }
            }
            catch (IOException ioEx)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("File open error. [{0}]", uploadFilePath));
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, ioEx.ToString());
                result = StorageCommError.FileReadFailed;
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }
        #endregion

        #region "GetStorageCapacity"

        /// <summary>
        /// ストレージ容量を取得する
        /// </summary>
        /// <param name="storage">ストレージ情報</param>
        /// <returns>処理結果</returns>
        public StorageCommError GetStorageCapacity(ref StorageInfo storage)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                int resultCode = 0;

                //ユーザーが利用できるストレージ容量値は取得する
                string[] storageType = { _configData.StorageType };
                WIPE.UserCapacityContainer capacityContainer = new WIPE.UserCapacityContainer();
                // Capacity is requested for the configured storage type, and the session ID is
                // refreshed as in GetAlbumList.
                resultCode = _conn.GetUserCapacity(storageType, out capacityContainer, _currentSessionID, out _currentSessionID);
                result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                if (result != StorageCommError.Success)
                {
                    return result;
                }
                // Only on success are the used and total values written into the caller's object.
                // A failure leaves them untouched, and a null storage throws and gives UnKnown.
                storage.StorageUtilization = capacityContainer.StorageUsed;
                storage.StorageCapacity = capacityContainer.StorageCapacity;
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
                result = StorageCommError.UnKnown;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }
        #endregion

        #region "GetMetaData"

        /// <summary>
        /// メタデータを取得する
        /// </summary>
        /// <param name="imageInfoList">画像情報(メタデータ格納済み)</param>
        /// <returns>処理結果</returns>
        public StorageCommError GetMetaData(ref List<ImageInfo> imageInfoList)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                // A null or empty list is rejected by throwing ArgumentNullException, which the
                // catch below maps to Argument.
                if (imageInfoList == null || imageInfoList.Count == 0)
                {
                    throw new ArgumentNullException();
                }

                ArrayList imageIDList = new ArrayList();
                foreach (ImageInfo imageInfo in imageInfoList)
                {
                    imageIDList.Add(imageInfo.Id);
                }

                {
                    // The helper receives the list by ref together with the session ID and writes
                    // a refreshed ID back. Its mapped code is the method result.
                    int resultCode = _conn.GetMetaData(_currentSessionID, ref imageInfoList, out _currentSessionID);
                    result = Utility.ConvertResultCode2StorageReceiveError(resultCode);
                }


            }
            catch (ArgumentNullException argEx)
            {
                result = StorageCommError.Argument;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, argEx.ToString());
            }
            catch (Exception originalException)
            {
                result = StorageCommError.UnKnown;
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }
        #endregion

        #region "CheckConnection"

        /// <summary>
        /// 接続確認を行う
        /// </summary>
        /// <returns>処理結果</returns>
        public StorageCommError CheckConnection(ProxyInfo proxyInfo)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodStart);

            StorageCommError result = StorageCommError.Success;

            try
            {
                //ServicePointManagerの証明書検証コールバックを設定する
                if (_configData.IgnoreCertification)
                {
                    // The callback is set on ServicePointManager, so it stays in force for the
                    // whole process after this method returns. When IgnoreCertification is false,
                    // whatever callback was set before is left alone.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                }

                List<string> checkUrls = _configData.ConnectionCheckURLs;
                // The URLs are checked in order, and the first non-OK answer ends the loop. An
                // empty list gives Success without any request.
                foreach (string url in checkUrls)
                {
                    // A new request is built for each URL, and the proxy choice below is applied
                    // to it alone.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                    //プロキシの設定を行う
                    if (proxyInfo != null && !string.IsNullOrEmpty(proxyInfo.Address))
                    {
                        WebProxy proxy = new WebProxy();
                        // The proxy URI always uses the http scheme, with the configured address
                        // and port joined by ":".
                        string tmpUri = "http://" + proxyInfo.Address + ":" + proxyInfo.Port;
                        Uri wkUri = new Uri(tmpUri);
                        proxy = new WebProxy();
                        proxy.Address = wkUri;
                        request.Proxy = proxy;
                        request.Proxy.Credentials = new NetworkCredential(proxyInfo.Account, proxyInfo.Password);
                    }
                    else
                    {
                        // A null Proxy sends the request directly and skips any default proxy.
                        request.Proxy = null;
                    }
                    //指定されたURLにHTTPでアクセスする
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        //応答結果を判定する
                        result = ToStorageCommError(response.StatusCode);
                    }
                    // Returning here skips the remaining URLs. The result is the code of the first
                    // URL that did not answer OK.
                    if (result != StorageCommError.Success)
                    {
                        return result;
                    }
                }
            }
            catch (WebException webEx)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, webEx.ToString());
                // UnknownError with an inner exception of exact type System.IO.IOException is
                // reported as DiskFull, as in DownloadInternal but without a free-space check. Any
                // other status, including ProtocolError from an HTTP error status, gives Connect.
                if (webEx.Status == WebExceptionStatus.UnknownError)
                {
                    if (webEx.InnerException != null && webEx.InnerException.GetType().ToString() == "System.IO.IOException")
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "DiskFull");
                        result = StorageCommError.DiskFull;
                        return result;
                    }
                    else
                    {
                        NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "UnKnown");
                        result = StorageCommError.UnKnown;
                        return result;
                    }
                }
                else
                {
                    NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, "Connection");
                    result = StorageCommError.Connect;
                }
            }
            catch (ProtocolViolationException protEx)
            {
                // A protocol violation raised while sending the request is treated as a connection
                // failure.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error,protEx.ToString());
                result = StorageCommError.Connect;
            }
            catch (Exception originalException)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Error, originalException.ToString());
                result = StorageCommError.UnKnown;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodEnd);
            }

            return result;
        }

        /// <summary>
        /// Http -> StorageCommError変換
        /// </summary>
        /// <param name="statusCode">Httpステータスコード</param>
        /// <returns>ストレージコミュニケーションエラー</returns>
        private StorageCommError ToStorageCommError(HttpStatusCode statusCode)
        {
            // Only 200 OK maps to Success. Any other code that reaches here, such as 204
            // NoContent, maps to Connect. HTTP error statuses arrive as a WebException from
            // GetResponse instead.
            StorageCommError result = StorageCommError.Success;
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                    break;
                default:
                    result = StorageCommError.Connect;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Matches the RemoteCertificateValidationCallback signature that CheckConnection installs.
        /// The decision rests on sslPolicyErrors alone.
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(object sender,
                                                        X509Certificate certificate,
                                                        X509Chain chain,
                                                        SslPolicyErrors sslPolicyErrors)
        {
            // 証明書の検証エラーがない場合のみ受け入れる
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion
    }
}
