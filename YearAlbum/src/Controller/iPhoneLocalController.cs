/*
 * Implements the file-list controller for an iPhone reached through the WIA acquire wrapper.
 * GetFileList initializes the wrapper and opens a single device. It enumerates that device's items
 * and keeps those that pass the extension filter and the screen's start/end date filter. Each kept
 * item is copied into a WIASpool subfolder of the configured temp folder, and an ImageData entry
 * is added to the caller's list. The extensions and the date range are stored in fields when
 * GetFileList starts, and the helper filters read them during enumeration. A volatile cancel flag
 * is polled by both loops; when set, it also makes GetFileList delete the files copied so far.
 * HasMedia runs its own initialize/finalize cycle through GetDeviceCount, and TemporaryCleanup
 * removes the spool folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Wrapper;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary>
    /// iPhone接続専用のコントローラクラスです。
    /// </summary>
    class iPhoneLocalController : IFileListControllerTemplate
    {
        /// <summary>
        /// 扱うことができるデバイスの最大数
        /// </summary>
        private const int MAX_DEVICE_COUNT = 1;

        /// <summary>
        /// テンポラリフォルダ名
        /// </summary>
        private const string TEMP_FOLDER_NAME = "WIASpool";

        /// <summary>
        /// 選択済み読み込み状態かどうか
        /// </summary>
        public bool IsSelectRead
        {
            get
            {
                return _isSelectRead;
            }

            set
            {
                _isSelectRead = value;
            }
        }

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }

            // The backing field is volatile, so a value set here while GetFileList runs is seen by
            // its loops at their next check. Setting it to true also makes GetFileList delete the
            // files it has copied so far.
            set
            {
                _isCancel = value;
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="controllerInitializeData">初期化情報</param>
        public void Initialize(CommonData controllerInitializeData)
        {
            // Both flags are reset so that a cancel left over from an earlier run does not stop
            // the next GetFileList. The initialization data is not read.
            _isSelectRead = false;      // 選択済み読み込み状態かどうか
            _isCancel = false;          // キャンセルフラグ
        }

        /// <summary>
        /// 取り出しを行います。
        /// </summary>
        public void EjectMedia()
        {
        }

        /// <summary>
        /// メディア接続の有無を確認します。
        /// </summary>
        /// <returns>true:有り, false:無し</returns>
        public bool HasMedia()
        {
            // Media counts as present when GetDeviceCount finds at least one device.
            // GetDeviceCount initializes and finalizes the wrapper itself, so this needs no setup
            // from GetFileList. A wrapper error code gives false, while an exception is logged and
            // rethrown as a ServiceAppException.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER_METHOD);

            bool result = false;

            try
            {
                if (GetDeviceCount() > 0)
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, e.Message, e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT_METHOD);
            }

            return result;
        }

        /// <summary>
        /// メディアが外されたかどうかを確認する
        /// </summary>
        /// <returns>true:外された, flase:外されていない, 接続されていない</returns>
        public bool IsMediaRemoved()
        {
            return true;
        }

        /// <summary>
        /// コントローラ内部より、イメージファイルの一覧を取得します。
        /// </summary>
        /// <param name="imageList">検索対象のイメージリスト</param>
        /// <param name="searchExtentions">検索対象の拡張子</param>
        /// <exception cref="ServiceAppException">なし</exception>
        public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER_METHOD);

            // Both handles start at IntPtr.Zero so that the finally block only releases handles
            // that were actually obtained.
            IntPtr deviceHandle = IntPtr.Zero;
            IntPtr itemHandle = IntPtr.Zero;
            WIAAcquireWrapper.WIADeviceInfo deviceInfo = new WIAAcquireWrapper.WIADeviceInfo();

            // These fields must be set before CreateImageDataList runs, because IsEnabledExtention
            // and IsEnabledDate read them for every item.
            _searchExtentions = searchExtentions;

            _startDate = ServiceData.GetInstance().CommonData.ScreenData.StartYMD;
            _endDate = ServiceData.GetInstance().CommonData.ScreenData.EndYMD;

            // New entries are collected here, apart from imageList. On an error or a cancel,
            // ClearWorkFile can then delete only the files copied in this run before anything
            // reaches the caller's list.
            ImageDataList workImageDataList = new ImageDataList();

            try
            {
                int ret = WIAAcquireWrapper.WIAAcquire_Initialize();
                if (ret != 0)
                {
                    throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.INITIALIZE_DLL_FAILED, "Failed to dll initialize. return code = " + ret.ToString());
                }

                int deviceCount = 0;
                ret = WIAAcquireWrapper.WIAAcquire_IsWIADeviceConnect(ref deviceCount);
                // Finding no device is an error here. HasMedia treats the same case as a plain
                // false.
                if ((ret != 0) || (deviceCount < 1))
                {
                    throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, "Failed to get device count. return code = " + ret.ToString());
                }

                // With the cap at one, the loop below runs at most once, for device index 1.
                if (deviceCount > MAX_DEVICE_COUNT)
                {
                    deviceCount = 1;    // 複数人iPhoneを検知しても、MAX_DEVICE_COUNTまで
                }

                // Device indices passed to the wrapper start at 1.
                for (int index = 1; index <= deviceCount; index++)
                {
                    // Cancel is checked before a device handle is taken, so a cancel set before
                    // this point opens no device.
                    if (_isCancel)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Cancel.");
                        break;
                    }

                    // The previous device handle is released before a new one is fetched, so at
                    // most one device handle is open at a time.
                    if (deviceHandle != IntPtr.Zero)
                    {
                        WIAAcquireWrapper.WIAAcquire_ReleaseWIADevice(deviceHandle);
                    }

                    deviceHandle = WIAAcquireWrapper.WIAAcquire_GetWIADevice(index);
                    if (deviceHandle == IntPtr.Zero)
                    {
                        throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, "Failed to get device handle.");
                    }

                    ret = WIAAcquireWrapper.WIAAcquire_GetWIADeviceProperty(deviceHandle, ref deviceInfo);
                    if (ret != 0)
                    {
                        throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, "Failed to get device info. return code = " + ret.ToString());
                    }

                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "********** iPhone Device Information[Start] **********");
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Device name = " + deviceInfo.deviceName);
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Device description = " + deviceInfo.deviceDescription);
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Firmware version = " + deviceInfo.firmwareVersion);
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "Pictures taken = " + deviceInfo.picturesTaken.ToString());
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, "********** iPhone Device Information[End] **********");

                    // picturesTaken sets how many times CreateImageDataList asks the device for
                    // its next item.
                    CreateImageDataList(deviceInfo.picturesTaken, deviceHandle, itemHandle, workImageDataList, imageList);
                }
            }
            catch (ServiceAppException)
            {
                // A ServiceAppException is rethrown unchanged after the copied files are deleted.
                // Any other exception is logged, cleaned up and wrapped below.
                ClearWorkFile(workImageDataList);
                throw;
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                ClearWorkFile(workImageDataList);
                throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, e.Message, e);
            }
            finally
            {
                // The item handle is released first, then the device handle, and the wrapper is
                // finalized last. Finalization runs even when initialization failed.
                if (itemHandle != IntPtr.Zero)
                {
                    WIAAcquireWrapper.WIAAcquire_ReleaseWIADeviceItem(itemHandle);
                }

                if (deviceHandle != IntPtr.Zero)
                {
                    WIAAcquireWrapper.WIAAcquire_ReleaseWIADevice(deviceHandle);
                }

                WIAAcquireWrapper.WIAAcquire_Finalize();

                // キャンセルされた場合はクリーンアップ
                if (_isCancel == true)
                {
                    // Files copied before the cancel are deleted, and the work list is emptied.
                    ClearWorkFile(workImageDataList);
                }

                // After an error or a cancel, ClearWorkFile has already emptied the work list.
                // Entries therefore reach imageList only from a run that was neither cancelled nor
                // failed.
                imageList.List.AddRange(workImageDataList.List);
                workImageDataList.Dispose();

                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT_METHOD);
            }
        }

        /// <summary>
        /// PBAssistサーバから、イメージファイルの一覧を取得します。
        /// <para>
        /// 必要に応じて、キャッシュ作成を行います。
        /// </para>
        /// </summary>
        /// <param name="searchExtentions">検索対象の拡張子</param>
        /// <returns>イメージアサイン状態毎のImageDataListオブジェクト</returns>
        public List<ImageDataList> GetPBAssist(params string[] searchExtentions)
        {
            return null;
        }

        /// <summary>
        /// 一時ファイルを削除します。
        /// </summary>
        public void TemporaryCleanup()
        {
            // The spool folder and everything in it are deleted recursively. Errors are only
            // logged and never thrown, so a locked file leaves the folder in place without failing
            // the caller.
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER_METHOD);

            try
            {
                string tempPath = Path.Combine(ServiceData.GetInstance().Config.TempFoldr, TEMP_FOLDER_NAME);
                if (System.IO.Directory.Exists(tempPath))
                {
                    System.IO.Directory.Delete(tempPath, true);
                }
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
            }

            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT_METHOD);
        }

        #region プロパティ

        /// <summary>
        /// 排出用コールバック関数を取得・設定します。
        /// <para>
        /// 排出に対し非同期処理を行うコントローラが処理終了時にコールするコールバック関数を取得・設定します。<br />
        /// 取出し後処理を行うかどうかはコントローラ毎の特性に依存するため、
        /// 戻り値としての戻し値を返すのではなく、コールバック関数を利用します。<br />
        /// <br />
        /// Callbackメソッドの引数は成功フラグです。<br />
        /// 回収・排出状態でない場合、falseを戻します。<br />
        /// </para>
        /// </summary>
        public EjectMediaCompletedDelegate EjectMediaCompleted
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        #endregion
        
        #region その他の補助メソッド

        /// <summary>
        /// システム時刻をC#形式に変換
        /// </summary>
        /// <param name="srcTime">変換元のシステム日時</param>
        /// <returns>変換した日付日時。変換できない場合はnullを戻す。</returns>
        private DateTime? ConvertDateTime(WIAAcquireWrapper.SYSTEMTIME srcTime)
        {
            // If the device reports fields the DateTime constructor rejects, such as month 0 or
            // day 31 in a 30-day month, the constructor throws and null is returned. When a date
            // range is set, IsEnabledDate then rejects the item.
            DateTime? ret = null;

            try
            {
                ret = new DateTime(srcTime.wYear, srcTime.wMonth, srcTime.wDay, 
                                   srcTime.wHour, srcTime.wMinute, srcTime.wSecond, 
                                   srcTime.wMilliseconds);              
            }
            catch (Exception)
            {
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// 拡張子を確認する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>true:存在する, false:存在しない</returns>
        private bool IsEnabledExtention(string fileName)
        {
            // An entry of "*" accepts every name. Otherwise each entry is compared, ignoring case,
            // with the extension including its leading dot, so entries must look like ".jpg". For
            // example, IMG_0001.JPG matches ".jpg". An empty extension array accepts nothing.
            bool result = false;

            foreach (string ext in _searchExtentions)
            {
                if (string.Equals(ext, "*"))
                {
                    result = true;
                    break;
                }

                if (string.Equals(Path.GetExtension(fileName),
                                  ext,
                                  StringComparison.OrdinalIgnoreCase))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 撮影日時が表示範囲内かどうか
        /// </summary>
        /// <param name="shootingDate">撮影日時</param>
        /// <returns>true:表示範囲内, false:表示範囲外</returns>
        private bool IsEnabledDate(DateTime? shootingDate)
        {
            // If either bound is missing, every item passes, even one with no shooting date. With
            // both bounds set, a date is required and both ends are inclusive. The comparison
            // includes the time of day, so an end value at midnight excludes shots taken later
            // that same day.
            bool ret = false;

            if (!_startDate.HasValue || !_endDate.HasValue)
            {
                ret = true;
            }
            else
            {
                if (shootingDate.HasValue)
                {
                    if (_startDate <= shootingDate)
                    {
                        if (shootingDate <= _endDate)
                        {
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 現在のドライブインデックスを取得する
        /// </summary>
        /// <param name="imageList">取り込んできたイメージリスト</param>
        /// <returns>ドライブインデックス</returns>
        private int GetCurrentDriveIndex(ImageDataList imageList)
        {
            // Returns the highest DriveIndex in the list, or 0 for a null or empty list. For
            // example, existing indexes 1 and 3 give 3, and the caller adds 1 so that this run's
            // items get 4.
            int ret = 0;

            if ((imageList != null) && (imageList.Size() > 0))
            {
                ret = imageList.List.Max(img => img.DriveIndex);
            }

            return ret;
        }

        /// <summary>
        /// デバイス数を取得する
        /// </summary>
        /// <returns>デバイス数</returns>
        private int GetDeviceCount()
        {
            // A non-zero wrapper return code is logged and gives a count of 0 instead of an
            // exception. Only exceptions are rethrown. The finally block finalizes the wrapper
            // whether or not initialization succeeded.
            int deviceCount = 0;

            try
            {
                int ret = WIAAcquireWrapper.WIAAcquire_Initialize();
                if (ret == 0)
                {
                    ret = WIAAcquireWrapper.WIAAcquire_IsWIADeviceConnect(ref deviceCount);
                    if (ret == 0)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Get device count = " + deviceCount.ToString());
                    }
                    else
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Failed to get device count. return code = " + ret.ToString());
                        deviceCount = 0;
                    }
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Failed to dll initialize. return code = " + ret.ToString());
                }
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, e.Message, e);
            }
            finally
            {
                WIAAcquireWrapper.WIAAcquire_Finalize();
            }

            return deviceCount;
        }

        /// <summary>
        /// ワークファイルの削除を行う
        /// </summary>
        /// <param name="workImageDataList">ワークイメージの一覧</param>
        private void ClearWorkFile(ImageDataList workImageDataList)
        {
            try
            {
                // The first deletion that throws ends the loop, and the remaining files stay on
                // disk. Exceptions are swallowed so that cleanup never replaces the error that
                // triggered it.
                foreach (ImageData img in workImageDataList.List)
                {
                    if (File.Exists(img.OriginalFilePath))
                    {
                        File.Delete(img.OriginalFilePath);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The list is always emptied, even after a failed deletion, so its entries are
                // never added to the caller's list.
                workImageDataList.List.Clear();
            }
        }

        /// <summary>
        /// iPhoneから取り込んできたデータよりイメージデータ一覧を作成する
        /// </summary>
        /// <param name="picturesTaken">iPhone内の写真件数</param>
        /// <param name="deviceHandle">iPhoneのデバイスハンドル</param>
        /// <param name="itemHandle">iPhoneのアイテムハンドル</param>
        /// <param name="workImageDataList">ワークイメージの一覧</param>
        /// <param name="imageList">共通イメージの一覧</param>
        private void CreateImageDataList(int picturesTaken, IntPtr deviceHandle, IntPtr itemHandle, ImageDataList workImageDataList, ImageDataList imageList)
        {
            // One itemInfo structure is reused and overwritten for each enumerated item.
            WIAAcquireWrapper.WIAItemInfo itemInfo = new WIAAcquireWrapper.WIAItemInfo();
            string workFolder = Path.Combine(ServiceData.GetInstance().Config.TempFoldr, TEMP_FOLDER_NAME);
            // The drive index comes from the shared CommonData image list, not from the imageList
            // argument. Every item in this run gets the same index.
            int currentDriveIndex = GetCurrentDriveIndex(CommonData.GetInstance().ImageDataList) + 1;

            if (!System.IO.Directory.Exists(workFolder))
            {
                System.IO.Directory.CreateDirectory(workFolder);
            }

            // Each pass asks the device for its next item. The loop ends early when the wrapper
            // reports no more items.
            for (int count = 0; count < picturesTaken; count++)
            {
                if (_isCancel)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Cancel.");
                    return;             // キャンセルされた場合は取得中断
                }

                string workFileName = string.Empty;

                // EnumWIADeviceItem advances itemHandle to the next item on the device.
                int ret = WIAAcquireWrapper.WIAAcquire_EnumWIADeviceItem(deviceHandle, ref itemHandle);
                if (ret != 0)
                {
                    // -1012 together with a zero handle is treated as the end of the items. The
                    // method returns normally and keeps the entries collected so far. Any other
                    // non-zero code aborts the whole run.
                    if ((ret == -1012) &&
                        (itemHandle == IntPtr.Zero))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Item empty!!");
                        return;
                    }

                    throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, "Failed to get item handle. return code = " + ret.ToString());
                }

                ret = WIAAcquireWrapper.WIAAcquire_GetWIADeviceItemProperty(itemHandle, ref itemInfo);
                if (ret != 0)
                {
                    throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, "Failed to get item info. return code = " + ret.ToString());
                }

                // The result is null when the device's date fields cannot form a DateTime.
                DateTime? shootDate = ConvertDateTime(itemInfo.itemShootDate);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "********** Item Information[Start] **********");
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Item Type = " + itemInfo.itemType);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Item FullName = " + itemInfo.itemFullName);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Item Name = " + itemInfo.itemName);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Item Height = " + itemInfo.itemHeight);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Item Width = " + itemInfo.itemWidth);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Item Size = " + itemInfo.itemSize);
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Shooting Date = " + shootDate.ToString());
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "********** Item Information[End] **********");

                // Items rejected by either filter are skipped before any transfer, so no file is
                // written for them.
                if (!this.IsEnabledExtention(itemInfo.itemName))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Invalid extention file.");
                    continue;           // 対象外の拡張子
                }

                if (!this.IsEnabledDate(shootDate))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "Invalid date file.");
                    continue;           // 対象外の日付
                }

                workFileName = itemInfo.itemName;
                string filePath = Path.Combine(workFolder, workFileName);
                // If the item's name is already taken in the spool folder, _1 to _999 is tried
                // before the extension. For example, IMG_0001.JPG becomes IMG_0001_1.JPG. After
                // 999 attempts, the last name built is used.
                for (int i = 1; i < 1000; i++)
                {
                    if (!File.Exists(filePath))
                    {
                        break;
                    }
                    workFileName = Path.GetFileNameWithoutExtension(itemInfo.itemName) + "_" + i.ToString() + Path.GetExtension(itemInfo.itemName);
                    filePath = Path.Combine(workFolder, workFileName);
                }

                // The item is copied into the spool folder under the name chosen above, and
                // filePath points at that copy.
                ret = WIAAcquireWrapper.WIAAcquire_TransferWIADeviceItem(itemHandle, workFolder, workFileName);
                switch (ret)
                {
                    case 0:
                        break;

                    // These two codes are only logged. The loop carries on, and the entry below is
                    // still added for this item.
                    case -1006:
                    case -1005:
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed to transfer item. item name=" + itemInfo.itemName);
                        break;

                    // This code stops the whole run and is reported with the
                    // ADD_IMAGE_CACHE_LOW_MEMORY_ERROR code. Any other unlisted code stops the run
                    // as well.
                    case -1003:
                        throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.ADD_IMAGE_CACHE_LOW_MEMORY_ERROR, "Failed to transfer item.");

                    default:
                        throw new ServiceAppException(Errorlevel.UNDEFINED, ErrorCode.UNDEFINED, "Failed to transfer item. return code = " + ret.ToString());
                }

                // ファイルがない場合のみ追加する
                if (!imageList.List.Any(ImageData => ImageData.OriginalFilePath == filePath))
                {
                    // An entry is created only when the caller's list does not already hold this
                    // exact path. The duplicate check does not look at the work list.
                    ImageData imageData = new ImageData();
                    imageData.OriginalFilePath = filePath;
                    imageData.DriveIndex = currentDriveIndex;
                    imageData.FileDiskSize = Convert.ToUInt64(itemInfo.itemSize);
                    imageData.IsCurrentMedia = true;
                    imageData.MediaData = new MediaData();
                    imageData.MediaData.Type = MediaType.IPHONE;

                    workImageDataList.Add(imageData);
                }
            }
        }
        #endregion

        #region プライベートメンバ変数

        /// <summary>
        /// 選択済み読み込み状態かどうか
        /// </summary>
        private volatile bool _isSelectRead;

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        private volatile bool _isCancel;

        /// <summary>
        /// 検索拡張子1
        /// </summary>
        private string[] _searchExtentions;

        /// <summary>
        /// 表示対象範囲(開始日時)
        /// </summary>
        private DateTime? _startDate;

        /// <summary>
        /// 表示対象範囲(終了日時)
        /// </summary>
        private DateTime? _endDate;

        #endregion
    }
}
