/*
 * Saves and restores an album that is still being edited. Each album gets a folder holding
 * album.yad, which is XML, plus hidden Image, MetaData, Preview and ComposeImage subfolders. The
 * full paths of those yad files are kept in a registry multi-string value, newest first. To save,
 * GetInformation turns the shared CommonData state (PhotoBook pages and frames, ImageDataList,
 * OrderInfo, ScreenData) into an IntermediateInformation. CopyAndRename, SaveMetaData or
 * SaveComposeImage then copy files and rewrite paths in that object to album-relative form before
 * it is serialized. To load, Load deserializes the yad, SetPhotoBookData rebuilds pages by
 * matching saved layers against template frames, and the saved media become the new ImageDataList.
 * Every writer takes one named mutex without waiting, and the fields _isForReoder and
 * albumDirectry must be set before GetInformation runs because they change how image paths are
 * recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Net;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using AlroBex.Utility;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Helper;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.General;

namespace ServiceApp.Common.Controller
{
    using Template = ServiceApp.Common.Data.Template;
    /// <summary>
    /// 中断データ管理クラス
    /// </summary>
    public class IntermediateController
    {
        /// <summary>
        /// When true, GetMetaData refreshes metadata for an image that changed on disk in memory
        /// only and never writes the refreshed object back to its .dat file; no other method in
        /// this class reads it.
        /// </summary>
        public bool IsKiosk { private get; set; }

        /// <summary>中断データファイル名。</summary>
        public const string intermediateFileName = "album.yad";

        /// <summary>保存排他名。</summary>
        private const string _saveMutex = @"Global\{08EACAEE-F88B-4211-B76C-BCC0778F62D7}";

        /// <summary>画像ファイルの拡張子。</summary>
        private const string YAImageExtension = ".yaim";

        ///<summary>　yad – 編集完了フラグ属性名</summary>
        private const string YAD_PROPERITYNAME_ISCOMPLETEEDIT = "IsCompleteEdit";

        ///<summary>　yad – product – media – IO回転属性名</summary>
        private const string YAD_PROPERITYNAME_IOROTATION = "IOrotation";

        ///<summary>　yad – product – media – 前回のフレームサイズ属性名</summary>
        private const string YAD_PROPERITYNAME_LATESTFRAMESIZE = "LatestFrameSize";

        /// <summary>再注文ファイル作成設定</summary>
        private bool _isForReoder = false;

        /// <summary>アプリケーションの基準パス。</summary>
        private string appBasePath;

        /// <summary>アルバムフォルダパスを格納する。</summary>
        private string albumDirectry;

        /// <summary>
        /// Size bounds passed with maxSize to ImageHelper.GetMetaData whenever GetMetaData re-reads
        /// metadata from an image file; together they span 0 to 99999 in each dimension and are
        /// never changed after construction.
        /// </summary>
        private System.Drawing.Size minSize = new System.Drawing.Size(0, 0);
        private System.Drawing.Size maxSize = new System.Drawing.Size(99999, 99999);


        /// <summary>コンフィグを設定する。</summary>
        /// <param name="controllerInitializeData">共通データ。</param>
        public void Initialize(CommonData controllerInitializeData)
        {
            // Initialize is the only place appBasePath is set, so it must run before
            // GetInformation, Load or GetEditStyleInfo. Those methods store or resolve template,
            // design, mask and stamp paths against it. The install path is trimmed and given
            // exactly one trailing backslash, so "C:\App\\" becomes "C:\App\". GetRelativePath
            // treats its base as a folder only when the base ends in a separator.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            //保存領域/導線ディレクトリパス
            appBasePath = controllerInitializeData.Config.InstallPath.TrimEnd('\\') + "\\";

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>中断データの保存。</summary>
        /// <param name="outputDir">出力先のフォルダ。</param>
        /// <param name="ioDir">解析結果の保存先のフォルダ。</param>
        /// <param name="hkey">レジストリのハイブ</param>
        /// <param name="path">レジストリのパス</param>
        /// <param name="name">レジストリのキー名</param>
        /// <exception cref="ServiceAppException">アルバムデータの保存に失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        public void Save(
            string outputDir,
            string ioDir,
            AlroBex.Core.RegHKEY hkey,
            string path,
            string name)
        {
            // Save runs four steps in order. It copies images into the album's Image folder,
            // rewrites metadata, updates the registry list, and then serializes the yad. Images
            // that get renamed are deleted from their old place only after all four steps succeed.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:\"{0}\", \"{1}\"", outputDir, ioDir));

            // WaitOne(0) does not block. If another thread or process holds the mutex, the save is
            // rejected at once with SuspendError rather than queued. The mutex is taken before the
            // try, so the finally below only releases a mutex this call really owns.
            Mutex saveMutex = new Mutex(false, _saveMutex);
            if (!saveMutex.WaitOne(0, false))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Save process collision.");
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, "Save process collision.");
            }

            try
            {
                // The per-album folder is named after CurrentAlbumSummary.AlbumName, so two albums
                // with the same name and output folder share one folder and one yad.
                PhotoBook photoBook = CommonData.GetInstance().PhotoBook;

                //アルバムごとのフォルダを作り、その中に yad ファイルを作成する
                //また、アルバムデータはアルバムフォルダ以下に保存する
                //例） outputDirに、C:\PBOX\Temp が渡され、アルバムフォルダ名が 20081225103045 の場合、
                //保存ファイルパスは、C:\PBOX\Temp\20081225103045\album.yad となる
                // The system's separator (Mono: "/"), so the album's image folder matches its images' folder and their URIs are saved relative.
                string outPathTemp = Path.Combine(outputDir, photoBook.CurrentAlbumSummary.AlbumName) + Path.DirectorySeparatorChar;
                // This full path is the string stored in the registry list and in
                // AlbumSummary.IntermediateSavePath, so Delete and Load later find the album by
                // it.
                string filePath = Path.Combine(outPathTemp, intermediateFileName);

                //中断データファイルが既存か確認し、新規作成か上書きか判断する。
                FileMode _isCreate = FileMode.CreateNew;
                // Whether the yad exists only chooses between CreateNew and Append. Neither mode
                // opens a file here: the value goes to CopyAndRename, which accepts only these
                // two, and decides below whether CreatedDate is reset.
                if (File.Exists(filePath))
                {
                    _isCreate = FileMode.Append;
                }

                LogWriterCS.Instance.WriteLog(
                    LogLevel.INFO,
                    string.Format("FileMode:{0}, Path:\"{1}\"", _isCreate.ToString(), filePath)
                    );

                //現時点の情報
                IntermediateInformation info = GetInformation();

                //現時点の情報を新規作成する場合は、作成日時を最終更新日時に合わせる
                if (FileMode.CreateNew == _isCreate)
                {
                    // GetInformation copied CreatedDate from the album summary. On a first save it
                    // is replaced with LastUpdate, so a new yad's creation and update times are
                    // the same instant.
                    info.CreatedDate = info.LastUpdate;
                }

                //画像ファイルは特殊フォルダにコピー＆リネームする。
                Dictionary<ImageData, string[]> renImageList = new Dictionary<ImageData, string[]>();
                // CopyAndRename rewrites media URIs and image layer paths in info to
                // album-relative form. It also fills renImageList with images that already sat in
                // the Image folder without the .yaim suffix, each stored as {old path, new path}.
                CopyAndRename(outPathTemp, ioDir, _isCreate, ref info, ref renImageList);

                //メタデータの保存。
                ImageDataList imageDataList = CommonData.GetInstance().ImageDataList;
                // SaveMetaData writes one .dat per ImageDataList entry. It records each path as
                // the MetaData property of the media at the same index, which works only because
                // GetInformation built info.Medias from this same list in the same order.
                SaveMetaData(outPathTemp, imageDataList, ref info);

                //レジストリの編集中アルバム一覧を更新する
                List<string> editList = new List<string>();

                object regValue = null;
                // A missing registry value is not an error here. ReadData returning false simply
                // leaves the list empty, so the first save creates the value.
                if (RegistryController.ReadData(hkey, path, name, RegistryValueKind.MultiString, ref regValue))
                {
                    editList.AddRange(regValue as string[]);
                }

                // The list is kept newest first without duplicates. Saving "B" when it holds
                // ["A","B","C"] removes B and reinserts it, giving ["B","A","C"].
                if (editList.Contains(filePath))
                {
                    editList.Remove(filePath);
                }
                editList.Insert(0, filePath);

                //現時点の情報を中断データとしてレジストリに登録
                if (!RegistryController.WriteData(hkey, path, name, RegistryValueKind.MultiString, editList.ToArray()))
                {
                    // Failing here stops the save before the yad is serialized. Images copied and
                    // metadata written by the steps above stay where they are.
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Failed to write registry.");
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, "Failed to write registry.");
                }

                //ファイルの書き込み
                SchemaClassesSerializers.Serialize(info, filePath, typeof(IntermediateInformation));

                //正常終了時に画像などの後始末
                foreach (ImageData data in renImageList.Keys)
                {
                    // Each entry is {file in Image folder under its old name, its renamed .yaim
                    // copy}. The shared ImageData is pointed at the copy, and the old file is
                    // removed only after the yad was written.
                    string srcPath = renImageList[data][0];
                    string dstPath = renImageList[data][1];

                    data.FilePath = dstPath;                //ImageDataのパスも揃える

                    IOController.DeleteFile(srcPath);

                }
            }
            finally
            {
                // Released in finally so an exception from any step still frees the mutex for the
                // next save. A mutex must be released on the thread that acquired it, so this
                // method must not hand off work to other threads between acquire and release.
                saveMutex.ReleaseMutex();
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>再注文中断ファイルの保存。</summary>
        /// <param name="outputDir">出力先のフォルダ。</param>
        /// <exception cref="ServiceAppException">保存に失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        public void SaveReOrderFile(string outputDir)
        {
            // Writes a reorder yad straight into outputDir, with no per-album subfolder, together
            // with previews, metadata and compose images. Unlike Save it copies no photos and does
            // not touch the registry.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:\"{0}\"", outputDir));

            Mutex saveMutex = new Mutex(false, _saveMutex);

            // Same non-blocking collision rule as Save: a concurrent save makes this throw
            // SuspendError before anything is written.
            if (!saveMutex.WaitOne(0, false))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Save process collision.");
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, "Save process collision.");
            }

            try
            {
                PhotoBook photoBook = CommonData.GetInstance().PhotoBook;

                //アルバムフォルダ
                albumDirectry = outputDir + @"\";

                //アルバムデータファイル
                string filePath = Path.Combine(albumDirectry, intermediateFileName);

                LogWriterCS.Instance.WriteLog(
                    LogLevel.INFO,
                    string.Format("Path:\"{0}\"", filePath)
                    );

                //現時点の情報
                _isForReoder = true;
                // With _isForReoder set, GetInformation stores copied and grouped images relative
                // to albumDirectry, which was just set to outputDir plus a backslash. The flag is
                // cleared straight after so later Save calls record plain paths.
                IntermediateInformation info = GetInformation();
                _isForReoder = false;

                //プレビューフォルダ
                CopyPreviewData(albumDirectry);

                //metaファイル保存
                ImageDataList imageDataList = CommonData.GetInstance().ImageDataList;
                // Must run before Serialize because it fills the MetaData property of every media.
                // Load's CheckIntermediateFiles rejects a yad where any media lacks that property.
                SaveMetaData(albumDirectry, imageDataList, ref info);

                //composeImage保存
                SaveComposeImage(albumDirectry, ref info);

                //ファイルの書き込み
                SchemaClassesSerializers.Serialize(info, filePath, typeof(IntermediateInformation));

            }
            finally
            {
                // Released in finally as in Save, so an exception from preview, metadata or
                // compose image copying still frees the mutex.
                saveMutex.ReleaseMutex();
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>中断データの読み込み。</summary>
        /// <param name="summary">中断アルバム情報。</param>
        /// <returns>処理状態。</returns>
        /// <overloads>Load(AlbumSummary summary)</overloads>
        public IMCErrorCode Load(AlbumSummary summary)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            // This overload passes isNoImageCheck as false, so media whose ImageData reports
            // NoImage still enter the image list.
            IMCErrorCode result = Load(summary, false);

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Returns {0}", result.ToString()));
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return result;
        }

        /// <summary>中断データの読み込み。</summary>
        /// <param name="summary">中断アルバム情報。</param>
        /// <param name="isNoImageCheck">画像なしのデータを画像リストに追加しないか否かのフラグ。</param>
        /// <returns>処理状態。</returns>
        /// <overloads>Load(AlbumSummary summary)</overloads>
        public IMCErrorCode Load(AlbumSummary summary, bool isNoImageCheck)
        {
            // Rebuilds the whole editing state from a yad and replaces CommonData.PhotoBook,
            // ImageDataList, the screen start and end dates and the order page numbers. The
            // returned code starts as SetPhotoBookData's result and may be reassigned while media
            // are merged below.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            // currentBook and book are the same CommonData instance. Its SizeInfo is read before
            // SetPhotoBookData replaces it, because the new SizeInfo keeps FcsName and
            // PreviewImageScale from the old one.
            PhotoBook currentBook = CommonData.GetInstance().PhotoBook;

            //ファイルの読み込み
            string intetmediatePath = summary.IntermediateSavePath;
            // Deserialization errors are not caught here and reach the caller. A result that is
            // not an IntermediateInformation becomes null and is rejected by
            // CheckIntermediateFiles.
            IntermediateInformation info = SchemaClassesSerializers.Deserialize(intetmediatePath, typeof(IntermediateInformation)) as IntermediateInformation;

            // The yad's folder plus a backslash is the base for every relative URI and MetaData
            // path stored in the file.
            string albumDir = Path.GetDirectoryName(intetmediatePath) + @"\";
            PhotoBook book = CommonData.GetInstance().PhotoBook;

            //必要なファイルが揃っているかチェック
            CheckIntermediateFiles(info, albumDir);

            //フォトブック情報の設定
            ImageDataList newImageDataList;

            //DispatchMedia取得
            Dictionary<uint, uint> mediaDic = new Dictionary<uint, uint>();
            // Maps each MediaID to the EventID that lists it. GetInformation writes one event per
            // GroupIndex, so this restores each image's group. A media listed under two events
            // makes Dictionary.Add throw ArgumentException.
            foreach (ServiceApplication.SchemaClasses.Core.Event e in info.Events)
            {
                foreach (int mediaId in e.Medias)
                {
                    uint imageId = (uint)mediaId;
                    mediaDic.Add(imageId, (uint)e.EventID);
                }
            }

            // SetPhotoBookData rebuilds every page from the template list. It returns in
            // newImageDataList the ImageData objects that image frames linked to a saved media,
            // one per such frame.
            IMCErrorCode result = SetPhotoBookData(book, out newImageDataList, info, mediaDic, appBasePath, albumDir, summary, currentBook.SizeInfo);
            // Resume keeps the loaded schema version. SetIORotationFromYAD below, and
            // Update4Schema11 on the next save, compare it with "0.0" and "1.0".
            book.Resume = info.SchemaVersion;
            CommonData.GetInstance().PhotoBook = book;

            //画像リストの設定
            ImageDataList data = new ImageDataList();

            // Merges the yad's media into a fresh image list in three cases. Media no frame uses
            // get a new ImageData built from their metadata. Media used by exactly one frame reuse
            // that frame's ImageData, so frame and list share one object. A MediaID matched by
            // several frame images is logged and left out of the list.
            foreach (ServiceApplication.SchemaClasses.Core.Media media in info.Medias)
            {
                IEnumerable<ImageData> exist = newImageDataList.List.Where(im => (int)im.MediaID == media.MediaID);
                if (exist.Count() == 0)
                {
                    //メタデータ読み込み
                    MetaData metaData = GetMetaData(albumDir, info, media);

                    uint groupIndex = uint.MaxValue;
                    if (!mediaDic.TryGetValue((uint)media.MediaID, out groupIndex))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("MediaID:{0} not in medias.", media.MediaID));

                        //値が無い場合は、処理失敗
                        result = IMCErrorCode.IMC_ERR_SUCCESS;
                    }

                    // New entries get OriginalFilePath from the saved URI, metadata, group, saved
                    // byte size and MediaID; edit settings stay at their defaults since no frame
                    // holds this image.
                    ImageData imageData = new ImageData()
                    {
                        OriginalFilePath = media.URI,
                        MetaData = metaData,
                        GroupIndex = groupIndex,
                        FileDiskSize = media.SizeByte,
                        MediaID = (uint)media.MediaID
                    };


                    // Relative URIs, as CopyAndRename writes them (for example
                    // "Image\U.jpg.yaim"), are resolved against the album folder; rooted ones are
                    // used as stored.
                    if (!Path.IsPathRooted(imageData.OriginalFilePath))
                    {
                        imageData.OriginalFilePath = GetAbsolutePath(imageData.OriginalFilePath, albumDir);
                    }

                    // GetMediaData reads the drive's name and capacity, and returns empty defaults
                    // when the drive is gone or the path is a network share.
                    imageData.MediaData = GetMediaData(imageData.OriginalFilePath);

                    // 中断データの画像情報をロード。
                    // isNoImageCheck が true のとき、画像なしのデータは追加しない。
                    if (isNoImageCheck)
                    {
                        // With isNoImageCheck set, entries whose NoImage is true are not added, so
                        // the list holds only images with image data.
                        if (!imageData.NoImage)
                        {
                            data.Add(imageData);
                        }
                    }
                    else
                    {
                        data.Add(imageData);
                    }

                }
                else if (exist.Count() == 1)
                {
                    ImageData imageData = exist.First();

                    uint groupIndex = uint.MaxValue;
                    if (!mediaDic.TryGetValue((uint)media.MediaID, out groupIndex))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("MediaID:{0} not in medias.", media.MediaID));

                        //値が無い場合は、処理失敗
                        result = IMCErrorCode.IMC_ERR_SUCCESS;
                    }

                    // The shared ImageData only receives the saved group, byte size and media data
                    // here. Its paths and edit settings were already set by SetImageData when the
                    // frame was rebuilt.
                    imageData.GroupIndex = groupIndex;
                    imageData.FileDiskSize = media.SizeByte;
                    imageData.MediaData = GetMediaData(imageData.OriginalFilePath);
                    data.Add(imageData);
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, string.Format("MediaID:{0} is duplicated.", media.MediaID));

                    //重複している場合は、処理失敗
                    result = IMCErrorCode.IMC_ERR_SUCCESS;
                }
            }

            // The new list fully replaces the previous ImageDataList. SetIORotationFromYAD and
            // SetLatestFrameSizeFromYAD below look images up in it by MediaID.
            CommonData.GetInstance().ImageDataList = data;

            // 開始日時と終了日時
            string startDateString = info.GetPropertyValue(info.IntermediateProperties, "StartDate");
            // The text must match the "yyyy-MM-ddTHH:mm:sszzz" format GetInformation writes with,
            // read with invariant culture. A missing or differently formatted value makes
            // ParseExact throw and aborts the load after pages and images were already replaced.
            CommonData.GetInstance().ScreenData.StartYMD = DateTime.ParseExact(startDateString, "yyyy-MM-ddTHH:mm:sszzz", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
            string endDateString = info.GetPropertyValue(info.IntermediateProperties, "EndDate");
            CommonData.GetInstance().ScreenData.EndYMD = DateTime.ParseExact(endDateString, "yyyy-MM-ddTHH:mm:sszzz", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);

            //保存時に記録したページ数を注文情報に更新。
            string pageNumberString = info.GetPropertyValue(info.IntermediateProperties, "PageNumber");
            // int.Parse throws if PageNumber is absent or not numeric. The saved count becomes
            // both the order's PageNumber and its StartedPageNumber.
            CommonData.GetInstance().OrderInfo.PageNumber = int.Parse(pageNumberString);

            //リピートページ開始ページ数を設定。
            CommonData.GetInstance().OrderInfo.StartedPageNumber = int.Parse(pageNumberString);


            //yazの時には存在しないプロパティのため、Resoumeプロパティの値によって分岐
            SetIORotationFromYAD(info, book, data);

            //(スキーマ3.0対応)FLA前回のフレームサイズを設定
            SetLatestFrameSizeFromYAD(info, book, data);

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Returns {0}", result.ToString()));
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return result;
        }

        /// <summary> 現時点の情報を取得します。</summary>
        /// <returns>現時点の中断情報。</returns>
        public IntermediateInformation GetInformation()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            // GetInformation only reads shared state and writes no files. Save, SaveReOrderFile
            // and the backup methods each post-process the result before serializing it.
            PhotoBook book = CommonData.GetInstance().PhotoBook;
            ImageDataList imageDataList = CommonData.GetInstance().ImageDataList;
            OrderInfo orderInfo = CommonData.GetInstance().OrderInfo;
            ScreenData screenData = CommonData.GetInstance().ScreenData;
            ConfigCategory configCategory = CommonData.GetInstance().SelectedConfigCategory;
            IndividualSetupParam individualSetupParam = CommonData.GetInstance().IndividualSetupParam;

            // One timestamp serves LastUpdate and the product's LastModifiedDate, so both carry
            // exactly the same value.
            DateTime now = DateTime.Now;

            IntermediateInformation info = new IntermediateInformation();
            // CreateDateTime.Value throws InvalidOperationException when the summary has no
            // creation time. GetIntermediateInformation4Backup sets one on a temporary summary
            // before calling this method.
            info.CreatedDate = book.CurrentAlbumSummary.CreateDateTime.Value;
            info.LastUpdate = now;
            info.ID = book.CurrentAlbumSummary.BookID;
            info.Status = IntermediateInformationStatus.Valid;

            // A yad always holds exactly one product; Load, CreateAlbumSummary, GetEditStyleInfo
            // and CopyAndRename read only Products[0].
            info.Products = new Product[1] { new Product { ProductName = book.SizeInfo.Name, LastModifiedDate = now } };

            // 使われている画像の取得
            List<PageInfo> pageList = new List<PageInfo>();
            List<ServiceApplication.SchemaClasses.Core.Event> eventList = new List<ServiceApplication.SchemaClasses.Core.Event>();
            List<ServiceApplication.SchemaClasses.Core.Media> mediaList = new List<ServiceApplication.SchemaClasses.Core.Media>();
            Dictionary<uint, List<int>> groupMediaDic = new Dictionary<uint, List<int>>();

            // One Media is written per ImageDataList entry, in list order. SaveMetaData relies on
            // that order to pair info.Medias[i] with image i.
            foreach (ImageData data in imageDataList.List)
            {
                string curFilePath = string.Empty;

                // With _isForReoder set, images flagged IsCopied are stored relative to
                // albumDirectry. For example, a file in albumDirectry's Image folder becomes
                // "Image\name.yaim". Every other image keeps its absolute CurFilePath.
                if (_isForReoder)
                {
                    if (data.IsCopied)
                    {
                        curFilePath = GetRelativePath(data.CurFilePath, albumDirectry);
                    }
                    else
                    {
                        curFilePath = data.CurFilePath;
                    }
                }
                else
                {
                    curFilePath = data.CurFilePath;
                }

                // Byte size and write time come from the current file, or 0 and DateTime.MinValue
                // when it is missing. GetMetaData compares exactly these two values on load to
                // spot images changed on disk since the save.
                FileInfo fileInfo = new FileInfo(data.CurFilePath);
                ulong sizeByte = 0;
                DateTime lastUpdate = DateTime.MinValue;
                if (fileInfo.Exists)
                {
                    sizeByte = Convert.ToUInt64(fileInfo.Length);
                    lastUpdate = fileInfo.LastWriteTime;
                }

                ServiceApplication.SchemaClasses.Core.Media media = new ServiceApplication.SchemaClasses.Core.Media()
                {
                    MediaID = (int)data.ImageID(),
                    Name = Path.GetFileName(data.CurFilePath),
                    URI = curFilePath,
                    SizeByte = sizeByte,
                    LastUpdate = lastUpdate,
                    Type = ServiceApplication.SchemaClasses.Core.MediaType.RemovableMedia
                };

                // Rotations are stored in the opposite direction. An edit rotation of 90 is
                // written as 270, and SetImageData applies InverseRotation again on load to get 90
                // back.
                double rotate = InverseRotation((int)data.EditData.Rotate);
                Property[] proeprties = null;
                info.SetProperty(ref proeprties, "Rotate", "", rotate.ToString());
                if (!data.LatestFrameSize.IsEmpty)
                {
                    // Written as "width,height", so a 320 by 240 size becomes "320,240".
                    // SetLatestFrameSizeFromYAD expects exactly two comma-separated integers; an
                    // empty size writes no property.
                    info.SetProperty(ref proeprties, YAD_PROPERITYNAME_LATESTFRAMESIZE, "", string.Format("{0},{1}", data.LatestFrameSize.Width, data.LatestFrameSize.Height));
                }

                media.MediaProperties = proeprties;
                mediaList.Add(media);

                // Groups MediaIDs by GroupIndex. Each group becomes one Event whose EventID is the
                // index, and Load turns that back into each image's GroupIndex.
                List<int> groupMedia = null;
                if (!groupMediaDic.TryGetValue(data.GroupIndex, out groupMedia))
                {
                    groupMediaDic[data.GroupIndex] = new List<int>();
                }
                groupMediaDic[data.GroupIndex].Add(media.MediaID);
            }

            //dispatchMediaの設定
            foreach (uint o in groupMediaDic.Keys)
            {
                eventList.Add(new ServiceApplication.SchemaClasses.Core.Event { EventID = (int)o, Medias = groupMediaDic[o].ToArray() });
            }

            // commonProperties collects album-wide values across all pages. These include
            // OnePointDesign settings from text frames, then dates, album name, page count and the
            // completion flag. It becomes IntermediateProperties once all pages are done.
            Property[] commonProperties = null;
            for (int i = 0; i < book.PageBase.Count; i++)
            {
                Page bookPage = book.PageBase[i];

                PageInfo pageInfo = new PageInfo();
                pageInfo.Number = i;
                pageInfo.Type = (int)bookPage.Type;
                // Design and layout files are stored relative to the install path.
                // FindPageFromTemplateList and FindDesignFromTemplate match these strings against
                // the ends of template file paths on load.
                pageInfo.DesignID = GetRelativePath(bookPage.SelectDesign.FilePath, appBasePath);
                pageInfo.LayoutID = GetRelativePath(bookPage.FilePath, appBasePath);

                // DispatchごとのLayout
                List<int> DispatchedEvents = new List<int>();
                List<ServiceApplication.SchemaClasses.General.LayerInfo> layerInfos = new List<ServiceApplication.SchemaClasses.General.LayerInfo>();

                // Every frame becomes one LayerInfo with Type equal to the frame type plus 1.
                // Loaders undo this with Type - 1, and layer filters elsewhere test the stored
                // numbers 1 and 2.
                for (int j = 0; j < bookPage.FrameList.Count(); j++)
                {
                    Frame f = bookPage.FrameList[j];

                    ServiceApplication.SchemaClasses.General.LayerInfo layer = new ServiceApplication.SchemaClasses.General.LayerInfo();
                    layer.Rotation = InverseRotation(f.Rotateangle);
                    // The frame rectangle is stored as doubles, but GetTemplateFrames and
                    // SetCommonData cast it back to int, so only whole-pixel values survive the
                    // round trip.
                    layer.Left = (double)f.FrameRect.Left;
                    layer.Top = (double)f.FrameRect.Top;
                    layer.Width = (double)f.FrameRect.Width;
                    layer.Height = (double)f.FrameRect.Height;

                    layer.ID = (uint)f.Id;
                    layer.InitialRotation = (uint)InverseRotation(f.Rotateangle);
                    // InitialRotation carries the same inverted frame rotation as Rotation; only
                    // Rotation is read back by SetCommonData.
                    layer.Type = (int)f.Type + 1;

                    // ContentsID records the source file: the stamp file for stamps (null when
                    // none is set) and the print file for design parts. SetDesignPartsData
                    // resolves it against the install path, and FindStampDataFromDesign matches
                    // stamps by it.
                    switch (f.Type)
                    {
                        case FrameType.Stamp:
                            layer.ContentsID = (null != f.StampData) ? GetRelativePath(f.StampData.FilePath, appBasePath) : null;
                            break;
                        case FrameType.DesignParts:
                            layer.ContentsID = GetRelativePath(f.DesignPartsData.FilePath4Print, appBasePath);
                            break;
                    }

                    // Locked is stored inverted; SetCommonData restores Modifiable as !Locked.
                    layer.Locked = !f.Modifiable;

                    switch (f.Type)
                    {
                        case FrameType.Image:
                            if (f.ImageData != null)
                            {
                                //再注文時には、アルバムフォルダからの相対パスを保存する。
                                string filePath = string.Empty;
                                filePath = f.ImageData.CurFilePath;
                                // For reorder saves, the stored image path depends on the image's
                                // group. Images in a group (GroupIndex other than UInt32.MaxValue)
                                // become relative to albumDirectry. Ungrouped images become
                                // relative only when IsRandomLayoutImageFrame confirms a random
                                // front or title layout. All other images keep their absolute
                                // path, as do all images on ordinary saves.
                                if (_isForReoder)
                                {
                                    if (UInt32.MaxValue != f.ImageData.GroupIndex)
                                    {
                                        if (albumDirectry != null)
                                        {
                                            filePath = GetRelativePath(f.ImageData.CurFilePath, albumDirectry);
                                        }
                                    }
                                    else
                                    {
                                        if ((IsRandomLayoutImageFrame(bookPage, f, imageDataList)) && (albumDirectry != null))
                                        {
                                            filePath = GetRelativePath(f.ImageData.CurFilePath, albumDirectry);
                                        }
                                    }

                                }

                                // MaskImage is stored relative to the install path. EnhanceParam
                                // holds mostly fixed values, plus the output type, sharpness and
                                // the density, CMY and balance triplets from the individual setup.
                                // Each triplet is joined with spaces, so C=5, M=-3, Y=0 becomes "5
                                // -3 0", which SetImageData splits back on spaces.
                                layer.ImageProperties = new ServiceApplication.SchemaClasses.General.ImagePropertiesInfo()
                                {
                                    Image = filePath,
                                    MaskImage = GetRelativePath(f.MaskFilePath, appBasePath),
                                    Rotation = InverseRotation((int)f.ImageData.EditData.ImageRotation),
                                    EnhanceParam = new EnhanceParam()
                                    {
                                        AutoColor = f.ImageData.EditData.AutoSetup,
                                        AutoRedeye = false,
                                        BeautifulSkin = false,
                                        BeautifulSkinPower = 0,
                                        MonotoneLevel = 0,
                                        NoiseReduction = false,
                                        NoiseReductionPower = 0,
                                        OutputType = configCategory.OutputType,

                                        Sharpness = (configCategory.IndivisualSetupValue != 2),
                                        SharpnessPower = individualSetupParam.SharpnessPower,
                                        TextureEnhance = false,
                                        TextureEnhancePower = 0,
                                        AnalysisData = new AnalysisData()
                                        {
                                            Signature = ""
                                        },
                                        Dcmy = new Dcmy()
                                        {
                                            Dentisy = individualSetupParam.Dc + " " + individualSetupParam.Dm + " " + individualSetupParam.Dy,
                                            Cmy = individualSetupParam.C + " " + individualSetupParam.M + " " + individualSetupParam.Y,
                                            Balance = individualSetupParam.BlnC + " " + individualSetupParam.BlnM + " " + individualSetupParam.BlnY
                                        }
                                    },

                                    MediaID = (uint)f.ImageData.ImageID(),
                                    ZoomRate = (float)f.ImageData.EditData.Scale,
                                    Crop = new ClipArea()
                                    {
                                        Left = (float)f.ImageData.EditData.TrimArea.Left,
                                        Top = (float)f.ImageData.EditData.TrimArea.Top,
                                        Width = (float)f.ImageData.EditData.TrimArea.Width,
                                        Height = (float)f.ImageData.EditData.TrimArea.Height
                                    }
                                };

                                Property[] layerProperties = null;
                                // ImageRotationInTrim is stored inverted as a layer property.
                                // SetImageData reads it back with int.Parse, so every saved image
                                // layer must carry it.
                                info.SetProperty(ref layerProperties, "ImageRotationInTrim", "", InverseRotation((int)f.ImageData.EditData.ImageRotationInTrim).ToString());

                                layer.LayerInfoProperties = layerProperties;

                                // DispatchedEvents collects each distinct group index of the
                                // grouped images on this page. It is only written to the page when
                                // the page has an auto layout file.
                                if (UInt32.MaxValue != f.ImageData.GroupIndex)
                                {
                                    int index = (int)f.ImageData.GroupIndex;

                                    if (!DispatchedEvents.Contains(index))
                                    {
                                        DispatchedEvents.Add(index);
                                    }
                                }
                            }
                            else
                            {
                                // An image frame without ImageData aborts the whole GetInformation
                                // with SuspendError, naming page and frame index, so no partial
                                // yad is produced.
                                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Invalid image data[page:{0}, id:{1}].", i, j));
                            }
                            break;

                        case FrameType.Stamp:
                            if (f.StampData == null)
                            {
                                // continue skips layerInfos.Add, so stamp frames without a stamp
                                // are not saved. On load GetInitialFrames re-adds them from the
                                // template.
                                continue;
                            }

                            // A stamp's crop always starts at 0,0 and spans the stamp image.
                            // SetStampData restores ImageSize from Crop width and height and
                            // ZoomValue from ZoomRate.
                            layer.ImageProperties = new ServiceApplication.SchemaClasses.General.ImagePropertiesInfo
                            {
                                Image = GetRelativePath(f.StampData.FilePath, appBasePath),

                                Crop = new ClipArea()
                                {
                                    Left = 0.0f,
                                    Top = 0.0f,
                                    Width = (float)f.StampData.ImageSize.Width,
                                    Height = (float)f.StampData.ImageSize.Height
                                },

                                ZoomRate = (float)f.StampData.ZoomValue
                            };

                            break;

                        case FrameType.DesignParts:
                            // Design parts store their display file in Image and their print file
                            // in ContentsID; SetDesignPartsData uses the two as preview and
                            // unmodifiable image paths.
                            if (f.DesignPartsData != null)
                            {
                                layer.ImageProperties = new ServiceApplication.SchemaClasses.General.ImagePropertiesInfo
                                {
                                    Image = GetRelativePath(f.DesignPartsData.FilePath, appBasePath),

                                    Crop = new ClipArea()
                                    {
                                        Left = 0.0f,
                                        Top = 0.0f,
                                        Width = (float)f.DesignPartsData.ImageSize.Width,
                                        Height = (float)f.DesignPartsData.ImageSize.Height
                                    }
                                };
                            }
                            else
                            {
                                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Invalid design data[page:{0}, id:{1}, path:\"{2}\"].", i, j, layer.ContentsID));
                            }
                            break;

                        case FrameType.Text:
                            if (f.TextData != null)
                            {
                                int al = 0;
                                // Alignment is stored as Center 0, Near 1, Far 2, and vertical
                                // alignment uses the same numbers. ConvertIntToStringAlignment
                                // maps them back.
                                switch (f.TextData.EditData.Format.Alignment)
                                {
                                    case StringAlignment.Center:
                                        al = 0;
                                        break;
                                    case StringAlignment.Near:
                                        al = 1;
                                        break;
                                    case StringAlignment.Far:
                                        al = 2;
                                        break;
                                }

                                int vert = 0;
                                switch (f.TextData.EditData.Format.LineAlignment)
                                {
                                    case StringAlignment.Center:
                                        vert = 0;
                                        break;
                                    case StringAlignment.Near:
                                        vert = 1;
                                        break;
                                    case StringAlignment.Far:
                                        vert = 2;
                                        break;
                                }

                                //コメント用のIDは０を除外
                                if ((ServiceApp.Common.Data.TextType.Comment == f.TextData.Type) && (0 == layer.ID))
                                {
                                    // Comment text with frame ID 0 is dropped from the saved
                                    // layers. GetInitialFrames recreates it from the template when
                                    // the yad is loaded.
                                    continue;
                                }

                                // AntiAlias is true for TextRenderingHint values 3 and above
                                // (AntiAliasGridFit, AntiAlias, ClearTypeGridFit). On load it maps
                                // back only to AntiAlias or SystemDefault. Type is stored as the
                                // enum name, which loaders turn back with Enum.Parse.
                                layer.TextProperties = new ServiceApplication.SchemaClasses.General.TextPropertiesInfo()
                                {
                                    Alignment = al,
                                    AntiAlias = (int)f.TextData.RenderingHint >= 3,
                                    Bold = (0 != (f.TextData.EditData.FontStyle & FontStyle.Bold)),
                                    Color = f.TextData.EditData.ColorsString,
                                    Direction = f.TextData.Direction,
                                    Face = f.TextData.EditData.FontName,
                                    Italic = (0 != (f.TextData.EditData.FontStyle & FontStyle.Italic)),
                                    Size = (float)f.TextData.EditData.FontSize,
                                    StringTrimming = ServiceApp.Common.Data.TextType.FileName == f.TextData.Type ? 5 : 0,
                                    Text = f.TextData.EditData.Text,
                                    Type = f.TextData.Type.ToString(),
                                    VerticalAlignment = vert
                                };

                                // OnePointDesign settings go into the album-wide properties, not
                                // the layer. SetTextDataDefault and RegisterTextStyleDic read
                                // Volume, OnePointStyle, YearFrom and YearTo back from there for
                                // any OnePointDesign frame.
                                if (ServiceApp.Common.Data.TextType.OnePointDesign == f.TextData.Type)
                                {
                                    ServiceApp.Common.Data.EditOnePointData data = f.TextData.EditData as ServiceApp.Common.Data.EditOnePointData;
                                    info.SetProperty(ref commonProperties, "OnePointStyle", "", data.OnePointType.ToString());
                                    info.SetProperty(ref commonProperties, "Volume", "", data.Number.ToString());
                                    info.SetProperty(ref commonProperties, "YearFrom", "", data.YearFrom.ToString());
                                    info.SetProperty(ref commonProperties, "YearTo", "", data.YearTo.ToString());
                                }
                            }
                            else
                            {
                                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Invalid text data[page:{0}, id:{1}, path:\"{2}\"].", i, j, layer.ContentsID));
                            }
                            break;
                    }

                    layerInfos.Add(layer);
                }
                pageInfo.Layers = layerInfos.ToArray();
                // Pages without an auto layout file leave DispatchedEvents unset even when they
                // show grouped images.
                if (!string.IsNullOrEmpty(bookPage.AutoLayoutFilePath))
                {
                    pageInfo.DispatchedEvents = DispatchedEvents.ToArray();
                }

                Property[] pageProperties = null;
                // For middle pages, each image frame's UserRating becomes a page property named
                // after its image ID. SetFavoriteRatingProperties reads it back on load.
                GetFavoriteRatingProperties(info, bookPage, ref pageProperties);
                pageInfo.PageInfoProperties = pageProperties;

                pageList.Add(pageInfo);
            }

            info.Products[0].Pages = pageList.ToArray();

            info.Events = eventList.ToArray();
            info.Medias = mediaList.ToArray();

            // StartYMD and EndYMD must both be set; .Value throws InvalidOperationException when
            // either is null. The format matches the ParseExact pattern in Load.
            DateTime? drivingStartDay = screenData.StartYMD;
            string startDate = drivingStartDay.Value.ToString("yyyy-MM-ddTHH:mm:sszzz");
            info.SetProperty(ref commonProperties, "StartDate", "", startDate);

            DateTime? drivingEndDay = screenData.EndYMD;
            string endDate = drivingEndDay.Value.ToString("yyyy-MM-ddTHH:mm:sszzz");
            info.SetProperty(ref commonProperties, "EndDate", "", endDate);

            string albumName = book.CurrentAlbumSummary.AlbumName;
            info.SetProperty(ref commonProperties, "AlbumName", "", albumName);

            //注文情報の保存
            int pageNumber = orderInfo.PageNumber;
            // The page count is stored as decimal text, and Load parses it with int.Parse into
            // both page number fields.
            info.SetProperty(ref commonProperties, "PageNumber", "", pageNumber.ToString());

            //編集完了フラグ。
            info.SetProperty(ref commonProperties, YAD_PROPERITYNAME_ISCOMPLETEEDIT, "", book.CurrentAlbumSummary.IsCompleteEdit.ToString());

            // Assigned only after every page was processed, because text frames added
            // OnePointDesign values to commonProperties while pages were walked.
            info.IntermediateProperties = commonProperties;

            //スキーマバージョンに合わせてデータ更新。
            Update4Schema11(info, book, imageDataList);

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            return info;
        }

        /// <summary> スキーマ1.1からスキーマ3.0読み込みを考慮してスキーマバージョンに合わせてデータ更新する。</summary>
        /// <param name="intermediateInfo">中断情報。</param>
        /// <param name="book">PhotoBook。</param>
        /// <param name="imageDataList">ImageDataListのインスタンス。</param>
        private void Update4Schema11(IntermediateInformation intermediateInfo, PhotoBook book, ImageDataList imageDataList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            try
            {
                // "0.0" in Resume means the book was not loaded from a yad. Such books are stamped
                // schema "1.1" and take IORotation from ImageData.IORotation. Any other version
                // except "1.0" is kept and takes IORotationFromYAD. For "1.0" neither
                // SchemaVersion nor IORotation is assigned here.
                if (book.Resume == "0.0")
                {
                    //新規作成の場合は1.1とする
                    intermediateInfo.SchemaVersion = "1.1";

                    // IORotationプロパティ 設定
                    UpdateIORotationProperity(intermediateInfo, imageDataList, false);
                }
                else if (book.Resume != "1.0")     //1.0の時は何もしない。
                {
                    //yadを入力してるので、読み込んだバージョンにする
                    intermediateInfo.SchemaVersion = book.Resume;

                    // IORotationプロパティ 設定
                    UpdateIORotationProperity(intermediateInfo, imageDataList, true);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary> yad(スキーマバージョン 1.1)よりIORotationプロパティを設定する。</summary>
        /// <param name="intermediateInfo">Media要素を含むIntermediateInformationクラスのオブジェクト。</param>
        /// <param name="imageDataList">ImageDataListのインスタンス。</param>
        private void UpdateIORotationProperity(IntermediateInformation intermediateInfo, ImageDataList imageDataList, bool isUseYADIO)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            try
            {
                // Media are matched to images by ImageID, the value GetInformation wrote as
                // MediaID. Media without a match are logged and get no IORotation property.
                foreach (Media media in intermediateInfo.Medias)
                {
                    ImageData imageData = imageDataList.FindFromImageID((ulong)media.MediaID);

                    if (imageData == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetIORotationProperity Failed. imageData(" + media.MediaID.ToString() + ") is not found.");
                        continue;
                    }

                    // MediaのMediaPropertiesを取得する。
                    Property[] mediaProperties = media.MediaProperties;

                    // 取得したプロパティにIORotationを設定する。
                    string ioRotationString;
                    // The flag picks the source: a fresh book uses the rotation held in
                    // ImageData.IORotation, a loaded one uses the value restored from its yad.
                    if (!isUseYADIO)
                    {
                        double dio = imageData.IORotation;
                        ioRotationString = dio.ToString();
                    }
                    else
                    {
                        ioRotationString = imageData.IORotationFromYAD.ToString();
                    }

                    // SetProperty receives the array by ref and may replace it, so the result is
                    // assigned back to media.MediaProperties. A false return leaves that media's
                    // properties unchanged.
                    bool ret = intermediateInfo.SetProperty(ref mediaProperties, YAD_PROPERITYNAME_IOROTATION, "", ioRotationString);

                    if (!ret)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetIORotationProperity Failed. SetProperty(" + ioRotationString + ") return false.");
                        continue;
                    }

                    // プロパティを戻す。
                    media.MediaProperties = mediaProperties;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary> yad(スキーマバージョン1.1)よりIORotationを設定する。</summary>
        /// <param name="intermediateInfo">Media要素を含むIntermediateInformationクラスのオブジェクト。</param>
        /// <param name="book">PhotoBookクラスのオブジェクト。</param>
        /// <param name="imageDataList">ImageDataListのインスタンス。</param>
        private void SetIORotationFromYAD(IntermediateInformation intermediateInfo, PhotoBook book, ImageDataList imageDataList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            try
            {
                // Only versions other than "1.0" are read. For each media, the IORotation property
                // must parse as a non-negative double to overwrite the image's IORotationFromYAD.
                // For example "90" sets 90.0, while "-90", "abc" or an empty value are logged and
                // skipped.
                if (book.Resume != "1.0")     //schemaバージョン1.0の時は何もしない。
                {
                    foreach (Media media in intermediateInfo.Medias)
                    {
                        // Looked up by MediaID, which Load assigned from the yad, rather than by
                        // ImageID as UpdateIORotationProperity does when saving.
                        ImageData imageData = imageDataList.FindFromMediaID((ulong)media.MediaID);

                        if (imageData == null)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetIORotationFromYAD Skip. imageData(" + media.MediaID.ToString() + ") is not found.");
                            continue;
                        }

                        //　yad – product – media – IO回転属性名を取得
                        string ioRotationIntermediateString = intermediateInfo.GetPropertyValue(media.MediaProperties, YAD_PROPERITYNAME_IOROTATION);

                        if (String.IsNullOrEmpty(ioRotationIntermediateString))
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetIORotationFromYAD Skip. Property(" + YAD_PROPERITYNAME_IOROTATION + ") is null or empty.");
                            continue;
                        }

                        double ioRotationDouble;
                        bool ret = double.TryParse(ioRotationIntermediateString, out ioRotationDouble);

                        if (!ret)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetIORotationFromYAD Skip. Property(" + ioRotationIntermediateString + ") is not double number.");
                            continue;
                        }

                        if (ioRotationDouble < 0)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetIORotationFromYAD Skip. ioRotationDouble(" + ioRotationDouble.ToString() + ") is 0 under.");
                            continue;
                        }

                        imageData.IORotationFromYAD = ioRotationDouble;
                    }
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Skip SetIORotationFromYAD. SchemaVersion is ({0}).", book.Resume));
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>中断データの削除。</summary>
        /// <param name="summary">削除したい中断アルバム情報。</param>
        /// <param name="hkey">レジストリのハイブ</param>
        /// <param name="path">レジストリのパス</param>
        /// <param name="name">レジストリのキー名</param>
        /// <exception cref="ServiceAppException">削除に失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        public void Delete(AlbumSummary summary, AlroBex.Core.RegHKEY hkey, string path, string name)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            // The stored path is compared with the album's own path, "\" and "/" alike, so that an
            // imported album of the same name is not hit instead.
            string findPath = summary.IntermediateSavePath.Replace('\\', '/');

            object regValue = null;
            // Unlike GetEditAlbums and Save, a missing registry value is an error here and throws
            // SuspendError.
            if (!RegistryController.ReadData(hkey, path, name, RegistryValueKind.MultiString, ref regValue))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Registry key not found.");
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, "Registry key not found.");
            }

            //まず、中断データを選択したアルバム情報と合致するかを確認して、合致する場合は削除
            //string[] -> List<string>
            List<string> editList = new List<string>(regValue as string[]);

            // Only the first matching entry is removed. After a successful deletion the loop
            // breaks, so duplicate entries of the same path would stay.
            for (int i = 0; i < editList.Count; i++)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("[{0}/{1}]:{2}", i + 1, editList.Count, editList[i]));

                // Both sides are compared with "/" as separator, so "C:\X\album.yad" and
                // "C:/X/album.yad" count as the same album.
                if (editList[i].Replace('\\', '/') == findPath)
                {
                    //アルバムフォルダのパス
                    string backPath = Path.GetDirectoryName(editList[i]) + @"\";
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.INFO,
                        string.Format("Delete:{0}[{1}/{2}]", editList[i], i + 1, editList.Count)
                        );

                    try
                    {
                        //アルバムフォルダ内の「ComposeImage」，「Image」，「MetaData」，「Preview」のフォルダは削除

                        //一回データをおろしてから整合させる。
                        string deletePath = editList[i];
                        // The entry leaves the list before any file is touched. The finally writes
                        // the list back even when deletion throws, so the registry loses the entry
                        // whether or not the files could be removed.
                        editList.RemoveAt(i);

                        // Only the known subfolders, the key person files and the yad are deleted;
                        // any other file in the album folder is left in place.
                        if (Directory.Exists(backPath))
                        {
                            string composeImageDir = Path.Combine(backPath, "ComposeImage");
                            if (Directory.Exists(composeImageDir))
                            {
                                Directory.Delete(composeImageDir, true);
                            }

                            string imageFolderPath = Path.Combine(backPath, "Image");
                            if (Directory.Exists(imageFolderPath))
                            {
                                Directory.Delete(imageFolderPath, true);
                            }

                            string metaDataFolderPath = Path.Combine(backPath, "MetaData");
                            if (Directory.Exists(metaDataFolderPath))
                            {
                                Directory.Delete(metaDataFolderPath, true);
                            }

                            string previewFolderPath = Path.Combine(backPath, "Preview");
                            if (Directory.Exists(previewFolderPath))
                            {
                                Directory.Delete(previewFolderPath, true);
                            }

                            // 学校行事セット追加分
                            KeyPersonController kc = new KeyPersonController();
                            // KeyPersonController supplies where face clips and the key person XML
                            // live inside this album folder.
                            string faceListPath = kc.GetFaceClippedDirPath(backPath);
                            if (Directory.Exists(faceListPath))
                            {
                                Directory.Delete(faceListPath, true);
                            }

                            string keyPersonXMLFilePath = kc.GetKeyPersonXMLFilePath(backPath);
                            if (File.Exists(keyPersonXMLFilePath))
                            {
                                File.Delete(keyPersonXMLFilePath);
                            }

                            //中断データファイルの削除
                            if (File.Exists(deletePath))
                            {
                                File.Delete(deletePath);
                            }

                            //アルバムフォルダに何も無くなれば、綺麗さっぱり削除する。
                            if (Directory.GetFiles(backPath).Length == 0)
                            {
                                // Directory.GetFiles counts only files. If subfolders remain, the
                                // non-recursive Directory.Delete throws IOException, which the
                                // catch below logs.
                                Directory.Delete(backPath);
                            }
                        }

                        break;
                    }
                    catch (System.Exception e)
                    {
                        // ログだけ残してスキップするしかなさそう。
                        LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                    }
                    finally
                    {
                        //どうやっても正常処理をさせるため。
                        RegistryController.WriteData(hkey, path, name, RegistryValueKind.MultiString, editList.ToArray());
                    }
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>編集中アルバム情報一覧を取得する。</summary>
        /// <param name="hkey">レジストリのハイブ</param>
        /// <param name="path">レジストリのパス</param>
        /// <param name="name">レジストリのキー名</param>
        public List<AlbumSummary> GetEditAlbums(AlroBex.Core.RegHKEY hkey, string path, string name)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            object regValue = null;
            // Returns null when the registry value is missing, which callers can tell apart from
            // an empty list for a value with no entries.
            if (!RegistryController.ReadData(hkey, path, name, RegistryValueKind.MultiString, ref regValue))
            {
                return null;
            }

            List<string> editList = new List<string>(regValue as string[]);

            List<AlbumSummary> albumList = new List<AlbumSummary>();
            foreach (string str in editList)
            {
                // Entries whose yad cannot be read make CreateAlbumSummary return null and are
                // skipped. The result keeps the registry order, newest save first, but may be
                // shorter than the list.
                AlbumSummary a = CreateAlbumSummary(str);
                if (null != a)
                {
                    albumList.Add(a);
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return albumList;
        }

        /// <summary>アルバム情報を作成する。</summary>
        /// <param name="yadFilePath">yad ファイルパス</param>
        /// <returns>アルバム情報(yad ファイルが壊れている場合は、作成できないので、null を返す)</returns>
        public AlbumSummary CreateAlbumSummary(string yadFilePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:\"{0}\"", yadFilePath));

            AlbumSummary summary = null;

            try
            {
                //yadファイルの読み込み
                IntermediateInformation info = SchemaClassesSerializers.Deserialize(yadFilePath, typeof(IntermediateInformation)) as IntermediateInformation;
                // Uses the system separator, matching the IntermediateSavePath rebuilt below from
                // the same folder.
                string albumDir = Path.GetDirectoryName(yadFilePath) + Path.DirectorySeparatorChar;

                //新 and 旧保存プレビューファイル群の確認と取得。
                string imageFilePath = Path.Combine(albumDir, @"Preview\Front.yaim");
                // Front.yaim is preferred. Front.jpg is used only when the yaim is missing and the
                // jpg exists. When neither exists, the yaim path is still returned.
                if (CheckPreviewPath(imageFilePath) == 1)
                {
                    //プレビューフォルダ配下に yaim のプレビューがない場合。
                    imageFilePath = Path.Combine(albumDir, @"Preview\Front.jpg");//拡張子差し替えだけ。
                }

                // IntermediateSavePath is rebuilt from the yad's folder plus intermediateFileName
                // rather than copied from the argument, and product name and dates come from
                // Products[0].
                summary = new AlbumSummary()
                {
                    AlbumName = info.GetPropertyValue(info.IntermediateProperties, "AlbumName"),
                    BookID = info.ID,
                    CreateDateTime = info.Products[0].ProductionDate,
                    EditDateTime = info.Products[0].LastModifiedDate,
                    ImageFilePath = imageFilePath,
                    IntermediateSavePath = Path.Combine(albumDir, intermediateFileName),
                    ProductName = info.Products[0].ProductName,
                };


                string isCompleteEditValue = info.GetPropertyValue(info.IntermediateProperties, YAD_PROPERITYNAME_ISCOMPLETEEDIT);
                bool isCompleteEdit = false;
                // A missing or unparsable flag leaves IsCompleteEdit false; TryParse accepts
                // "True" and "False" as GetInformation writes them.
                bool parseResult = Boolean.TryParse(isCompleteEditValue, out isCompleteEdit);
                if (parseResult)
                {
                    summary.IsCompleteEdit = isCompleteEdit;
                }
                else
                {
                    summary.IsCompleteEdit = false;
                }
            }
            #region Catch文
            catch (System.Exception e)
            {
                // Any exception, such as a missing file, malformed XML or an empty product list,
                // is logged as a warning. Callers then receive null and treat the album as
                // unreadable.
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, e.Message);
            }
            #endregion

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return summary;
        }

        /// <summary>デザインの情報を取得する。</summary>
        /// <param name="filePath">yad ファイルパス</param>
        /// <returns>デザイン情報</returns>
        public Dictionary<PageType, EditStyleInfo> GetEditStyleInfo(string filePath)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:\"{0}\"", filePath));

            // Deserialization and path errors are not caught here and reach the caller.
            IntermediateInformation info = SchemaClassesSerializers.Deserialize(filePath, typeof(IntermediateInformation)) as IntermediateInformation;

            Dictionary<PageType, EditStyleInfo> dic = new Dictionary<PageType, EditStyleInfo>();
            // One EditStyleInfo is kept per page type. Layout and design come from the first page
            // of that type. Text styles are updated by every later page of the same type, so for
            // each text type the style from the last page that has one wins.
            foreach (ServiceApplication.SchemaClasses.Core.PageBase page in info.Products[0].Pages)
            {
                ServiceApplication.SchemaClasses.General.PageInfo info1 = (ServiceApplication.SchemaClasses.General.PageInfo)page;

                //ページ種類
                PageType type = (PageType)page.Type;

                //レイアウトファイル名を取得
                string filePath1 = GetAbsolutePath(info1.LayoutID, appBasePath);

                //デザインファイル名を取得
                string designFilePath = GetAbsolutePath(info1.DesignID, appBasePath);

                // textStyleDic is either the dictionary already stored for this page type or a new
                // one; RegisterTextStyleDic updates it in place, so later pages change the stored
                // entry without re-adding it.
                Dictionary<ServiceApp.Common.Data.TextType, TextStyle> textStyleDic = null;
                EditStyleInfo styleInfo = null;
                bool isContinued = false;
                if (dic.TryGetValue(type, out styleInfo))
                {
                    textStyleDic = styleInfo.TextStyleDic;
                    isContinued = true;
                }
                else
                {
                    textStyleDic = new Dictionary<ServiceApp.Common.Data.TextType, TextStyle>();
                }

                // Every TextType value is tried. Types with no matching text layer on this page
                // leave any earlier entry untouched.
                foreach (ServiceApp.Common.Data.TextType tt in Enum.GetValues(typeof(ServiceApp.Common.Data.TextType)))
                {
                    RegisterTextStyleDic(info1, tt, textStyleDic, info);
                }

                if (!isContinued)
                {
                    dic.Add(type, new EditStyleInfo { Layout = filePath1, Design = designFilePath, TextStyleDic = textStyleDic });
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return dic;
        }

        /// <summary>編集中アルバムファイルをダウンロードする。</summary>
        /// <param name="url">編集中アルバムファイルダウンロードURL。</param>
        /// <returns>ダウンロードデータ。</returns>
        public Stream DownloadIntermediateXML(string url)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            try
            {
                // リクエストオブジェクト作成
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // WebRequest.Create returns the request class for the URL scheme. A non-HTTP
                // scheme fails the cast with InvalidCastException, which the last catch turns into
                // ErrorCode.System.
                if (null == request)
                {
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Network);
                }

                // レスポンスオブジェクト作成
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (null == response)
                {
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Network);
                }

                // The caller owns the returned stream and must close it; closing it also releases
                // the underlying response.
                return response.GetResponseStream();
            }
            #region Catch文
            catch (ArgumentException)
            {
                // Errors become ServiceAppException by kind. Malformed URLs and bad arguments map
                // to Argument, transport and protocol errors to Network, disposed or invalid state
                // to Unknown, and anything else to System. A ServiceAppException thrown above
                // passes through unchanged.
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Argument);
            }
            catch (System.Security.SecurityException)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Network);
            }
            catch (UriFormatException)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Argument);
            }
            catch (ProtocolViolationException)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Network);
            }
            catch (WebException)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Network);
            }
            catch (ObjectDisposedException)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Unknown);
            }
            catch (InvalidOperationException)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.Unknown);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception)
            {
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.System);
            }
            #endregion
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>編集中アルバムファイルの一時保存。
        /// <para>キオスク プルダウンメニュー選択時 呼び出し。</para>
        /// </summary>
        /// <param name="albumDirPath">アルバムフォルダパス。</param>
        /// <param name="metaDataPathDictionary">metaData退避ファイルパスのDictionary。</param>
        public void SaveBackup4MetaData(string albumDirPath, out Dictionary<int, string> metaDataPathDictionary)
        {
            // First kiosk step. It writes metadata into the album folder and returns, per MediaID,
            // the relative MetaData path it recorded. SaveBackup4YADPreview or SaveYADFile then
            // write those paths into their yad, so the image list must not change between the
            // calls.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            Mutex saveMutex = null;

            try
            {
                //アルバムフォルダ
                if (string.IsNullOrEmpty(albumDirectry))
                {
                    // albumDirectry is set only when empty. An earlier SaveReOrderFile or backup
                    // call on this instance therefore keeps deciding the base for relative image
                    // paths.
                    albumDirectry = albumDirPath + @"\";
                }

                // The out variable is written before the mutex is taken, so on a save collision
                // the caller's variable is already null when the exception arrives.
                metaDataPathDictionary = null;

                saveMutex = AcquireOwnershipSaveMutex();

                //現時点の情報
                IntermediateInformation info = GetIntermediateInformation4Backup(CommonData.GetInstance().PhotoBook);

                // The trailing backslash makes GetRelativePath treat the folder as a base
                // directory when SaveMetaData records "MetaData\n.dat".
                string outPathTemp = albumDirPath + @"\";

                //metaファイル保存
                SaveMetaData(outPathTemp, CommonData.GetInstance().ImageDataList, ref info);

                metaDataPathDictionary = new Dictionary<int, string>();
                foreach (ServiceApplication.SchemaClasses.Core.Media media in info.Medias)
                {
                    // One entry per media, keyed by MediaID; a repeated MediaID makes
                    // Dictionary.Add throw ArgumentException.
                    metaDataPathDictionary.Add(media.MediaID, info.GetPropertyValue(media.MediaProperties, "MetaData"));
                }
            }
            finally
            {
                if (saveMutex != null)
                {
                    saveMutex.ReleaseMutex();
                }

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }

        }

        /// <summary>編集中アルバムファイルの一時保存。
        /// <para>キオスク プルダウンメニュー選択時 呼び出し。</para>
        /// </summary>
        /// <param name="albumDirPath">アルバムフォルダパス。</param>
        /// <param name="metaDataPathDictionary">metaData退避ファイルパスのDictionary。</param>
        public void SaveBackup4YADPreview(string albumDirPath, Dictionary<int, string> metaDataPathDictionary)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            Mutex saveMutex = null;

            try
            {
                //アルバムフォルダ
                if (string.IsNullOrEmpty(albumDirectry))
                {
                    albumDirectry = albumDirPath + @"\";
                }

                // Taken after albumDirectry is set but before any file is copied, so a collision
                // leaves the album folder untouched.
                saveMutex = AcquireOwnershipSaveMutex();

                //プレビューフォルダ
                CopyPreviewData(albumDirPath);

                //現時点の情報
                IntermediateInformation info = GetIntermediateInformation4Backup(CommonData.GetInstance().PhotoBook);

                // GetIntermediateInformation4Backup builds media without MetaData properties, so
                // each gets the path saved by SaveBackup4MetaData. A MediaID missing from the
                // dictionary throws KeyNotFoundException before the yad is written.
                foreach (ServiceApplication.SchemaClasses.Core.Media media in info.Medias)
                {
                    Property[] mediaProperties = media.MediaProperties;
                    info.SetProperty(ref mediaProperties, "MetaData", "", metaDataPathDictionary[media.MediaID]);        // metaDataパスを退避パスに変更する。
                    media.MediaProperties = mediaProperties;
                }


                //アルバムデータファイル
                string filePath = Path.Combine(albumDirPath, intermediateFileName);

                //ファイルの書き込み
                SchemaClassesSerializers.Serialize(info, filePath, typeof(IntermediateInformation));
            }
            finally
            {
                if (saveMutex != null)
                {
                    saveMutex.ReleaseMutex();
                }

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }

        }

        /// <summary>編集中アルバムファイルの作成。
        /// <para>キオスク プルダウンメニュー選択時(アルバムダウンロード時) 呼び出し。</para>
        /// <para>yadファイルの作成のみ行う。</para>
        /// </summary>
        /// <param name="yadFilePath">yadファイルパス。</param>
        /// <param name="metaDataPathDictionary">metaData退避ファイルパスのDictionary。</param>
        public void SaveYADFile(string yadFilePath, Dictionary<int, string> metaDataPathDictionary)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            Mutex saveMutex = null;

            try
            {
                //アルバムフォルダ
                if (string.IsNullOrEmpty(albumDirectry))
                {
                    // The album folder is derived from the yad path here, since this method gets
                    // no folder argument.
                    albumDirectry = Path.GetDirectoryName(yadFilePath) + @"\";
                }

                // Unlike SaveBackup4YADPreview, no preview is copied; only the yad at yadFilePath
                // is written.
                saveMutex = AcquireOwnershipSaveMutex();

                //現時点の情報
                IntermediateInformation info = GetIntermediateInformation4Backup(CommonData.GetInstance().PhotoBook);

                foreach (ServiceApplication.SchemaClasses.Core.Media media in info.Medias)
                {
                    Property[] mediaProperties = media.MediaProperties;
                    // Same precondition as SaveBackup4YADPreview: every media needs an entry in
                    // metaDataPathDictionary, or the indexer throws before anything is written.
                    info.SetProperty(ref mediaProperties, "MetaData", "", metaDataPathDictionary[media.MediaID]);        // metaDataパスを退避パスに変更する。
                    media.MediaProperties = mediaProperties;
                }



                //ファイルの書き込み
                SchemaClassesSerializers.Serialize(info, yadFilePath, typeof(IntermediateInformation));
            }
            finally
            {
                if (saveMutex != null)
                {
                    saveMutex.ReleaseMutex();
                }

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }

        }

        /// <summary>yadに編集完了フラグプロパティを設定する。
        /// <para>GetInformation用。</para></summary>
        /// <param name="intermediateInfo">Product要素を含むIntermediateInformationクラスのオブジェクト。</param>
        /// <param name="isCompleteEdit">編集完了フラグ。</param>
        public void UpdateIsCompleteEditProperity(IntermediateInformation intermediateInfo, bool isCompleteEdit)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            try
            {
                Property[] intermediateProperties = intermediateInfo.IntermediateProperties;
                // The flag is stored as "True" or "False", the text CreateAlbumSummary parses back
                // with Boolean.TryParse.
                intermediateInfo.SetProperty(ref intermediateProperties, YAD_PROPERITYNAME_ISCOMPLETEEDIT, "", isCompleteEdit.ToString());
                intermediateInfo.IntermediateProperties = intermediateProperties;
            }

            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>yadに編集完了フラグプロパティを設定する。
        /// <para>ポーリング使用部。</para></summary>
        /// <param name="albumSummary">AlbumSummary。</param>
        /// <param name="isCompleteEdit">編集完了フラグ。</param>
        public void SaveIsCompleteEdit(AlbumSummary albumSummary, bool isCompleteEdit)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            Mutex saveMutex = null;

            try
            {
                string intermediateSavePath = albumSummary.IntermediateSavePath;
                // The mutex is taken before the yad is read, so no other save in this class can
                // rewrite the file between this read and the write below.
                saveMutex = AcquireOwnershipSaveMutex();

                //ファイルの読み込み
                IntermediateInformation info = SchemaClassesSerializers.Deserialize(intermediateSavePath, typeof(IntermediateInformation)) as IntermediateInformation;

                UpdateIsCompleteEditProperity(info, isCompleteEdit);

                //ファイルの書き込み
                SchemaClassesSerializers.Serialize(info, intermediateSavePath, typeof(IntermediateInformation));
            }
            #region Catch文

            catch (System.Exception e)
            {
                // Every exception is logged and swallowed, including a save collision from
                // AcquireOwnershipSaveMutex and a missing or broken yad. Callers cannot tell
                // whether the flag was stored.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Failed SaveIsCompleteEdit(albumSummary," + isCompleteEdit.ToString() + "), Exception : " + e.ToString());
            }
            #endregion
            finally
            {
                if (saveMutex != null)
                {
                    saveMutex.ReleaseMutex();
                }

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>中断ファイル群の存在を確認する。</summary>
        /// <param name="info">中断情報。</param>
        /// <param name="albumDir">解析結果フォルダパス。</param>
        /// <exception cref="ArgumentException">パラメータが壊れている。</exception>
        /// <exception cref="ServiceAppException">中断データが確認できなかった(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        private void CheckIntermediateFiles(IntermediateInformation info, string albumDir)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            // The yad must deserialize, hold at least one product and a media array, and come with
            // a non-empty album folder; otherwise ArgumentException is thrown.
            if ((null == info) || ((null == info.Products) || (0 == info.Products.Length)) || ((null == info.Medias)) || (string.IsNullOrEmpty(albumDir)))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Bad parameter.");
                throw new ArgumentException("Bad parameter.");
            }

            //メタファイルの存在確認
            string metaDataPath1;
            string metaDataPath2;
            MetaData metaData;
            // Every media needs a non-empty MetaData property naming a file under the album folder
            // that deserializes as MetaData. The first failure throws SuspendError; the loaded
            // objects are only checked and then dropped.
            foreach (Media media in info.Medias)
            {
                metaDataPath1 = info.GetPropertyValue(media.MediaProperties, "MetaData");

                if (String.IsNullOrEmpty(metaDataPath1))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Empty metadata path.", metaDataPath1));
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Empty metadata path."));
                }

                metaDataPath2 = GetAbsolutePath(metaDataPath1, albumDir);
                metaData = LoadMetaDataFromBinaryFile(metaDataPath2);
                if (null == metaData)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Metadata not found or broken(\"{0}\").", metaDataPath2));
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Metadata not found or broken(\"{0}\").", metaDataPath2));
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>プレビューファイルの存在を確認する。</summary>
        /// <param name="previewPath">プレビューファイルパス(preview.yaim)。</param>
        /// <exception cref="ArgumentException">Argument error.</exception>
        /// <exception cref="ServiceAppException">プレビューファイルが見つからなかった</exception>
        private void CheckPreviewFile(string previewPath)
        {
            if (CheckPreviewPath(previewPath) == -1)     //0:.yaim存在 1:.jpg存在
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.ERROR,
                    string.Format("\"{0}\" not found.", previewPath)
                    );
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("\"{0}\" not found.", previewPath));
            }
        }

        /// <summary>プレビューファイルの存在を確認する。</summary>
        /// <param name="previewPath">プレビューファイルパス(preview.yaim)。</param>
        /// <returns>結果値。
        /// <para>0  : .yaim存在</para>
        /// <para>1  : .jpg存在</para>
        /// <para>-1 : .yaim, .jpg が存在しない。</para>
        /// </returns>
        /// <exception cref="ArgumentException">Argument error.</exception>
        private int CheckPreviewPath(string previewPath)
        {
            // Only the extension is swapped: ".\Preview\Front.yaim" is checked first, then
            // ".\Preview\Front.jpg".
            string previewJpgPath = Path.ChangeExtension(previewPath, ".jpg");

            if (!File.Exists(previewPath))     //previewPath:Front.yaim
            {
                if (!File.Exists(previewJpgPath))
                {
                    return -1;                 //.yaim,.jpg 存在しない。
                }
                else
                {
                    return 1;                  //.jpg存在
                }
            }

            return 0;                          //.yaim存在
        }

        /// <summary>TextStyle登録辞書にテキストスタイルを登録する。</summary>
        /// <param name="page">中断データのページ情報。</param>
        /// <param name="type">テキストのタイプ。</param>
        /// <param name="dic">TextStyle登録辞書。</param>
        /// <param name="info">中断情報。</param>
        private void RegisterTextStyleDic(PageInfo page, TextType type, Dictionary<TextType, TextStyle> dic, IntermediateInformation info)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:\"{0}\"", type.ToString()));

            // Text layers (stored Type 2) that carry text properties of the requested type. When a
            // page has several, the last one in layer order sets the style.
            IEnumerable<LayerBase> tTextProperties = page.Layers.Where(
              l => l.Type == 2 && l.TextProperties != null && l.TextProperties.Type == type.ToString()
              );

            if (tTextProperties.Any())
            {
                ServiceApplication.SchemaClasses.General.TextPropertiesInfo tPropInfo = tTextProperties.Last().TextProperties as ServiceApplication.SchemaClasses.General.TextPropertiesInfo;

                // FromHtml accepts "#RRGGBB" text or color names. Rebuilding the color from ToArgb
                // drops any known-color name and keeps only the ARGB value.
                TextStyle sv = new TextStyle()
                {
                    Name = tPropInfo.Face,
                    Color = System.Drawing.Color.FromArgb(System.Drawing.ColorTranslator.FromHtml(tPropInfo.Color).ToArgb()),
                    Style = ((tPropInfo.Bold ? FontStyle.Bold : 0) | (tPropInfo.Italic ? FontStyle.Italic : 0)),
                    Direction = tPropInfo.Direction,
                    Alignment = ConvertIntToStringAlignment(tPropInfo.Alignment),
                    LineAlignment = ConvertIntToStringAlignment(tPropInfo.VerticalAlignment)
                };

                if (ServiceApp.Common.Data.TextType.OnePointDesign == type)
                {
                    // int.Parse throws if Volume is missing or not numeric, so a OnePointDesign
                    // layer needs that album property.
                    int number = int.Parse(info.GetPropertyValue(info.IntermediateProperties, "Volume"));
                    OnePointType onePointType = OnePointType.Period_YYYY;
                    try
                    {
                        // Type.GetType with a name that has no assembly part looks only in the
                        // calling assembly and the core library, so the enum must live in this
                        // assembly.
                        onePointType = (OnePointType)Enum.Parse(Type.GetType("ServiceApp.Common.Data.OnePointType"), info.GetPropertyValue(info.IntermediateProperties, "OnePointStyle"));
                    }
                    catch (ArgumentException)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Not exist OnePointStyle.");
                        Property[] commonProperties = null;
                        // The fallback uses the configured default style, written into a throwaway
                        // property array; the yad's own properties are left as loaded.
                        info.SetProperty(ref commonProperties, "OnePointStyle", "", CommonData.GetInstance().SelectedConfigCategory.DefaultOnePointType);
                        onePointType = (OnePointType)Enum.Parse(Type.GetType("ServiceApp.Common.Data.OnePointType"), info.GetPropertyValue(commonProperties, "OnePointStyle"));
                    }
                    finally
                    {
                        // Runs even when the fallback parse throws, and the exception still
                        // propagates afterwards. When it completes, the style becomes an
                        // OnePointStyle carrying volume and one-point type.
                        sv = new OnePointStyle(sv) { Volume = number, OnePointType = onePointType };
                    }
                }

                LogWriterCS.Instance.WriteLog(
                    LogLevel.TRACE,
                    string.Format("Register TextStyle(Name:{0} Color:{1} Style{2}).", sv.Name, sv.Color.ToString(), sv.Style.ToString())
                    );



                TextStyle _styleValue = null;
                // Replaces an existing entry or adds a new one, so the same dictionary can be fed
                // page after page.
                if (dic.TryGetValue(type, out _styleValue))
                {
                    dic[type] = sv;
                }
                else
                {
                    dic.Add(type, sv);
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>画像ファイルのコピー、リネームを行い、必要な情報を作成する。</summary>
        /// <param name="albumDir">アルバムフォルダ。</param>
        /// <param name="datDir">解析フォルダ。</param>
        /// <param name="mode">中断ファイル読み込みモード。</param>
        /// <param name="info">中断情報。</param>
        /// <param name="renImageList">中断情報の画像フォルダからの画像リスト。</param>
        /// <exception cref="ArgumentException">ファイル読み込みモードが仕様外。</exception>
        /// <exception cref="ServiceAppException">バックアップ作成または画像リネーム中に失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        private void CopyAndRename(string albumDir, string datDir, FileMode mode, ref IntermediateInformation info, ref Dictionary<ImageData, string[]> renImageList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\", \"{1}\", {2}", albumDir, datDir, mode)
                );

            // Only CreateNew and Append are accepted; the mode is checked and logged but changes
            // nothing else in this method.
            if ((FileMode.CreateNew != mode) && (FileMode.Append != mode))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Unsupported FileMode{0}.", mode));
                throw new ArgumentException(string.Format("Unsupported FileMode{0}.", mode));
            }

            //画像フォルダ
            string imageDir = Path.Combine(albumDir, "Image");

            //Preview
            string previewDir = Path.Combine(albumDir, "Preview");

            //元ファイルパスと、コピー先画像パス・メタファイルパス(変更前/変更後)の対応。
            Dictionary<string, string[]> tempFilePaths = new Dictionary<string, string[]>();

            PhotoBook book = CommonData.GetInstance().PhotoBook;
            ImageDataList imageDataList = CommonData.GetInstance().ImageDataList;

            // 「PhotoBookで使われてる画像」と「MyPhotoBoxの未選択画像」を加算する
            List<ServiceApp.Common.Data.ImageData> usedImages = GetUsedImageList(book, imageDataList);
            // Unselected images of the YAPCSelectMediaType value tested here are added to the used
            // list, so they are copied and saved although no frame shows them.
            foreach (ServiceApp.Common.Data.ImageData imageData in imageDataList.List)
            {
                if (imageData.YaPcSelectMediaType == ServiceApp.Common.Data.YAPCSelectMediaType.MyPhotoBox
                     && imageData.IsSelected == false)
                {
                    usedImages.Add(imageData);
                }
            }

            foreach (ImageData curFrameImage in usedImages)
            {

                string path = curFrameImage.CurFilePath;        //例えば「アルバムフォルダ＼Image＼20120711181918-Cool.jpg.yaim」

                string dirPath = Path.GetDirectoryName(path);

                string ext = Path.GetExtension(path);

                // Files already in the album's Image folder with the .yaim extension come from an
                // earlier save. They get no new copy, no metadata rename and no renImageList
                // entry.
                if (dirPath == imageDir && YAImageExtension.Equals(ext))
                {
                    continue;                                   //画像フォルダ内のyaimファイルはスキップする
                }

                //未登録の場合のみ処理する
                if (!tempFilePaths.ContainsKey(path))
                {
                    //Fileの情報取得。
                    FileInfo FI = new FileInfo(path);
                    // Reading Length throws if the source file is gone. This happens before any
                    // backup or copy, so Save aborts with nothing yet changed on disk.
                    DateTime lastWriteTime = FI.LastWriteTime;
                    long sizeBytes = FI.Length;

                    // The unique name depends only on file name, write time and size. Two files
                    // with the same three values in different folders get the same name and end up
                    // sharing one copy.
                    string uName = CreateUName(path, lastWriteTime, sizeBytes);

                    string metaFileName = uName + @".dat";
                    string newMetaPath = Path.Combine(datDir, metaFileName);

                    bool isYaim = false;
                    // For a .yaim source outside the Image folder, the .yaim suffix is stripped to
                    // find the original extension. "x.jpg.yaim" gives ".jpg", so the copy becomes
                    // uName + ".jpg.yaim". The suffix is added back below so the key still equals
                    // CurFilePath.
                    if (path.Contains(YAImageExtension))
                    {
                        isYaim = true;
                        path = Path.GetDirectoryName(path) + @"\" + Path.GetFileNameWithoutExtension(path);
                    }

                    string ext1 = Path.GetExtension(path);

                    string extTemp = uName + ext1 + YAImageExtension;
                    string newPath = Path.Combine(imageDir, extTemp);

                    // The renamed metadata file is named from the copy's file name, with the same
                    // time and size, so after this save the .dat matches the copied image rather
                    // than its source.
                    string metaFileNameTemp = CreateUName(newPath, lastWriteTime, sizeBytes) + @".dat";
                    string newMetaPathTemp = Path.Combine(datDir, metaFileNameTemp);

                    if (isYaim)
                    {
                        path = path + YAImageExtension;
                    }

                    // Keys are source paths as they appear in media URIs and image layers; values
                    // are {copy path, current .dat path, renamed .dat path}.
                    tempFilePaths.Add(path, new string[] { newPath, newMetaPath, newMetaPathTemp });


                    // Files sitting directly in the Image folder without the .yaim extension go
                    // into renImageList. Save later points their ImageData at the .yaim copy and
                    // deletes the original.
                    if (imageDir.Equals(dirPath))
                    {
                        renImageList.Add(curFrameImage, new string[] { path, newPath });
                    }
                }
            }

            // tempDir lives in the system temp folder and holds .dat backups. previewBackupDir is
            // a random-named folder inside the album folder that takes the old Preview folder.
            string tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string previewBackupDir = Path.Combine(albumDir, Path.GetRandomFileName());
            try
            {
                Directory.CreateDirectory(tempDir);

                //メタデータファイルのバックアップ実行
                foreach (string[] pathArray in tempFilePaths.Values)
                {
                    // Only .dat files that exist are backed up, under their current names, so a
                    // failed rename can be undone by copying them back into datDir.
                    string copyPath = pathArray[1];
                    string newPath = Path.Combine(tempDir, Path.GetFileName(copyPath));
                    if (File.Exists(copyPath))
                    {
                        File.Copy(copyPath, newPath, true);
                    }
                }

                //プレビューフォルダのバックアップ
                if (Directory.Exists(previewDir))
                {
                    // The old Preview folder is moved aside whole, so a failure below can put it
                    // back unchanged.
                    Directory.Move(previewDir, previewBackupDir);
                }

            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to create backup on: {0}, error: {1}", tempDir, e.Message));

                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to create backup on: {0}", e.ToString()));

                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Failed to create backup on \"{0}\".", albumDir), e);
            }

            // These flags record which folders this call created, so rollback deletes only those
            // and never a folder that held an earlier save.
            bool isImageDirCreated = false;             //アルバムフォルダを作成したか。

            //画像リネーム、ファイル書き込み
            bool isImageDirCreated2 = false;            //画像フォルダを作成したか。
            try
            {
                //metaファイルを新しい名称に変更する。
                foreach (string key in tempFilePaths.Keys)
                {
                    // Each .dat is renamed from the source-based name to the copy-based name,
                    // unless the target already exists. In that case the existing renamed file is
                    // kept and the old one stays.
                    string prePath = tempFilePaths[key][1];
                    string fpath = tempFilePaths[key][2];
                    if (File.Exists(prePath) && !File.Exists(fpath))
                    {
                        File.Move(prePath, fpath);
                    }
                }

                if (!Directory.Exists(albumDir))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Create album directory:\"{0}\"", albumDir));
                    Directory.CreateDirectory(albumDir);
                    isImageDirCreated = true;
                }

                if (!Directory.Exists(imageDir))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Create image directory:\"{0}\"", imageDir));
                    Directory.CreateDirectory(imageDir);
                    isImageDirCreated2 = true;
                    FileAttributes attr = File.GetAttributes(imageDir);
                    // The Image folder is hidden on creation only; an existing folder keeps its
                    // attributes.
                    File.SetAttributes(imageDir, (attr | FileAttributes.Hidden));
                }

                //プレビューフォルダを作成し非表示に設定する
                Directory.CreateDirectory(previewDir);
                FileAttributes attr2 = File.GetAttributes(previewDir);
                File.SetAttributes(previewDir, (attr2 | FileAttributes.Hidden));

                //表紙プレビュー画像のコピー
                string previewSpoolDir = CommonData.GetInstance().Config.PreviewSpoolPath;
                string previewSrcPath = Path.Combine(previewSpoolDir, "Front.yaim");
                string previewDstPath = Path.Combine(previewDir, "Front.yaim");
                // Front.yaim must exist in the preview spool folder; if it does not, the copy
                // throws and the rollback below runs.
                File.Copy(previewSrcPath, previewDstPath, true);

                //// ◎画像コピー先＝$albumDirectory/Image/$uName + $orgFileExtension + ".yaim"
                //// ◎画像コピー先にファイルが存在する場合は、上書きしない
                foreach (string key in tempFilePaths.Keys)
                {
                    string curPath = tempFilePaths[key][0];
                    {
                        // Copies never overwrite. An existing copy with the same unique name is
                        // taken to be the same image, since the name encodes file name, time and
                        // size.
                        if (File.Exists(key) && !File.Exists(curPath))
                        {
                            LogWriterCS.Instance.WriteLog(
                                LogLevel.TRACE,
                                string.Format("Copy:\"{0}\"\t->\t\"{1}\"", key, curPath)
                                );
                            File.Copy(key, curPath, true);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to copy and rename({0}).", e.Message));

                // Rollback copies the backed-up .dat files back into datDir under their old names,
                // overwriting. It removes the new Preview and moves the backup back. It deletes
                // the Image and album folders only when this call created them.
                string[] FPArray = Directory.GetFiles(tempDir);

                foreach (string FP in FPArray)
                {
                    File.Copy(FP, Path.Combine(datDir, Path.GetFileName(FP)), true);
                }

                Directory.Delete(tempDir, true);
                if (Directory.Exists(previewDir))
                {
                    Directory.Delete(previewDir, true);
                }
                if (Directory.Exists(previewBackupDir))
                {
                    Directory.Move(previewBackupDir, previewDir);
                }

                if (isImageDirCreated2 && Directory.Exists(imageDir))
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.TRACE,
                        string.Format("Delete image directory:\"{0}\"", imageDir)
                        );
                    Directory.Delete(imageDir, true);
                }

                if (isImageDirCreated && Directory.Exists(albumDir))
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.TRACE,
                        string.Format("Delete album directory:\"{0}\"", albumDir)
                        );
                    Directory.Delete(albumDir, true);
                }

                throw new ServiceAppException(
                    Errorlevel.Warning,
                    ErrorCode.SuspendError,
                    string.Format("Failed to copy and rename on \"{0}\".", albumDir),
                    e
                    );
            }

            // On success both backups are discarded, so from here on the old Preview and the
            // old-named .dat files are gone.
            Directory.Delete(tempDir, true);

            if (Directory.Exists(previewBackupDir))
            {
                Directory.Delete(previewBackupDir, true);
            }

            //中断データの「MediaのURI」に反映
            foreach (Media media in info.Medias)
            {
                // media.URI still holds the CurFilePath GetInformation wrote, so it matches a
                // tempFilePaths key for newly copied images. Those get the copy's name and an
                // album-relative URI.
                string key = media.URI;
                string[] FPArray = null;

                if (tempFilePaths.TryGetValue(key, out FPArray))
                {
                    string tmp = FPArray[0];

                    media.Name = Path.GetFileName(tmp);
                    media.URI = GetRelativePath(tmp, albumDir);
                }
                else
                {
                    //画像フォルダ内の画像の場合URIはフルパスになっているので相対パスに変更。
                    if (IsFolderContains(key, imageDir))
                    {
                        // Images already inside the Image folder have absolute URIs and are
                        // rewritten relative to the album folder; URIs anywhere else stay
                        // absolute.
                        media.URI = GetRelativePath(key, albumDir);
                    }
                }

            }

            //中断データの画像フレームのImageに反映
            foreach (ServiceApplication.SchemaClasses.Core.PageBase page in info.Products[0].Pages)
            {
                //　中断データの画像フレーム(Type == 1)を取得
                IEnumerable<LayerBase> tPhotoImage = page.Layers.Where(
                    layer => (layer.Type == 1)
                    );

                foreach (ServiceApplication.SchemaClasses.General.LayerInfo layer in tPhotoImage)
                {
                    // Image layers (stored Type 1) get the same rewrite as media: copied sources
                    // point at their copy, and files directly inside the Image folder become
                    // album-relative.
                    string key = layer.ImageProperties.Image;

                    string[] FPArray = null;
                    if (tempFilePaths.TryGetValue(key, out FPArray))
                    {
                        string tmp = FPArray[0];

                        //ImagePropertiesInfo.Imageのパスを相対パスに変更
                        layer.ImageProperties.Image = GetRelativePath(tmp, albumDir);
                    }
                    else
                    {
                        //画像フォルダ内の画像の場合Imageはフルパスになっているので相対パスに変更。
                        if (IsFolderContains(key, imageDir))
                        {
                            layer.ImageProperties.Image = GetRelativePath(key, albumDir);
                        }
                    }
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>プレビュー画像のコピーを行う。</summary>
        /// <param name="albumDir">アルバムフォルダ。</param>
        /// <exception cref="ServiceAppException">ファイルのコピー中に失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        private void CopyPreviewData(string albumDir)
        {
            // Copies every top-level file from the preview spool into a hidden Preview folder,
            // overwriting same-named files. Unlike CopyAndRename, nothing is backed up or rolled
            // back.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:\"{0}\"", albumDir));

            //プレビューフォルダ
            string previewDir = Path.Combine(albumDir, "Preview");

            try
            {
                //アルバムデータファイルを格納するためのフォルダがない場合は作成
                if (!Directory.Exists(albumDir))
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.TRACE,
                        string.Format("Create album directory:\"{0}\"", albumDir)
                        );
                    Directory.CreateDirectory(albumDir);
                }

                //プレビューフォルダを作成し非表示に設定する
                Directory.CreateDirectory(previewDir);
                FileAttributes attr2 = File.GetAttributes(previewDir);
                File.SetAttributes(previewDir, (attr2 | FileAttributes.Hidden));

                //プレビュー画像の保存
                string previewSpoolDir = CommonData.GetInstance().Config.PreviewSpoolPath;
                // Only top-level files are copied; subfolders of the spool folder are ignored, and
                // stale files already in Preview remain.
                foreach (string path in Directory.GetFiles(previewSpoolDir))
                {
                    string destPath = Path.Combine(previewDir, Path.GetFileName(path));
                    File.Copy(path, destPath, true);
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(
                LogLevel.ERROR,
                string.Format("Failed to copy and rename({0}).", e.Message)
                );


                throw new ServiceAppException(
                Errorlevel.Warning,
                ErrorCode.SuspendError,
                string.Format("Failed to copy on \"{0}\".", albumDir),
                e
                );
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>メタデータを保存し、中間情報にも記録を行う。</summary>
        /// <param name="albumDir">アルバムフォルダ。</param>
        /// <param name="imageDataList">ImageDataListのインスタンス。</param>
        /// <param name="info">中断情報。</param>
        /// <exception cref="ServiceAppException">メタファイルの書き込みに失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        private void SaveMetaData(string albumDir, ImageDataList imageDataList, ref IntermediateInformation info)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", albumDir)
                );

            string metaDataDir = System.IO.Path.Combine(albumDir, @"MetaData");
            // The backup folder has a random name inside the album folder, so it sits on the same
            // volume and Directory.Move is a rename.
            string backupDir = System.IO.Path.Combine(albumDir, System.IO.Path.GetRandomFileName());

            try
            {
                if (Directory.Exists(metaDataDir))
                {
                    // The existing MetaData folder is moved aside whole and rebuilt from scratch,
                    // so .dat files for images no longer in the list disappear after a successful
                    // save.
                    Directory.Move(metaDataDir, backupDir);
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to create metadata backup directory: {0}, error: {1}", backupDir, e.Message));

                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to create metadata backup directory: {0}", e.ToString()));

                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Failed to create metadata backup directory \"{0}\".", backupDir), e);
            }

            try
            {
                Directory.CreateDirectory(metaDataDir);
                FileAttributes attr = File.GetAttributes(metaDataDir);
                File.SetAttributes(metaDataDir, (attr | FileAttributes.Hidden));
                // Files are named by list index: the third image writes "MetaData\2.dat" and its
                // media records "MetaData\2.dat" relative to the album folder. info.Medias must
                // have at least as many entries as the list, in the same order.
                for (int i = 0; i < imageDataList.List.Count; i++)
                {
                    ImageData imageData = imageDataList.List[i];
                    Media media = info.Medias[i];
                    string metaPath = Path.Combine(metaDataDir, string.Format(@"{0}.dat", i));
                    SaveMetaDataToBinaryFile(imageData.MetaData, metaPath);
                    Property[] mediaProperties = media.MediaProperties;
                    info.SetProperty(ref mediaProperties, "MetaData", "", GetRelativePath(metaPath, albumDir));
                    media.MediaProperties = mediaProperties;
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.ERROR,
                    string.Format("Failed to save metadatas({0}).", e.Message)
                    );
                // On any write failure the half-written folder is removed and the backup moved
                // back, so the previous metadata set returns intact.
                if (Directory.Exists(metaDataDir))
                {
                    Directory.Delete(metaDataDir, true);
                }
                if (Directory.Exists(backupDir))
                {
                    Directory.Move(backupDir, metaDataDir);
                }
                throw new ServiceAppException(
                    Errorlevel.Warning,
                    ErrorCode.SuspendError,
                    string.Format("Failed to save metadata file on \"{0}\".", metaDataDir),
                    e
                    );
            }

            // The backup is deleted only after every file was written and recorded.
            if (Directory.Exists(backupDir))
            {
                Directory.Delete(backupDir, true);
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>合成画像を保存し、中間情報にも記録を行う。</summary>
        /// <param name="albumDir">アルバムフォルダ。</param>
        /// <param name="info">中断情報。</param>
        /// <exception cref="ServiceAppException">合成画像の書き込みに失敗した(Errorlevel.Warning/ErrorCode.SuspendError)</exception>
        private void SaveComposeImage(string albumDir, ref IntermediateInformation info)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", albumDir)
                );

            string composeDataDir = Path.Combine(albumDir, "ComposeImage");
            string tempDir = Path.Combine(albumDir, Path.GetRandomFileName());
            // Compose images are read from the folder PhotoBookController reports; image layers
            // pointing into that exact folder are rewritten below.
            string sourceDir = ControllerContainer.Instance().PhotoBookController.ComposeImageFolderPath;

            try
            {
                //合成画像フォルダがある場合は退避する
                if (Directory.Exists(composeDataDir))
                {
                    // Only IOException is wrapped into SuspendError here; other exceptions from
                    // the move, such as UnauthorizedAccessException, propagate unwrapped.
                    Directory.Move(composeDataDir, tempDir);
                }
            }
            catch (System.IO.IOException e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to create compose image backup directory: {0}, error: {1}", tempDir, e.Message));

                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, string.Format("Failed to create compose image backup directory: {0}", e.ToString()));

                throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Failed to create compose image backup directory \"{0}\".", tempDir), e);
            }

            try
            {
                // FileSystem.CopyDirectory copies the whole tree and overwrites existing files
                // because the last argument is true.
                FileSystem.CopyDirectory(sourceDir, composeDataDir, true);
                LogWriterCS.Instance.WriteLog(LogLevel.INFO, " ComposeData Copy is successful: composeDataDir = " + composeDataDir);
                FileAttributes attr = File.GetAttributes(composeDataDir);
                File.SetAttributes(composeDataDir, (attr | FileAttributes.Hidden));
                foreach (ServiceApplication.SchemaClasses.Core.PageBase page in info.Products[0].Pages)
                {
                    PageInfo pageInfo = (PageInfo)page;
                    // 中断データの画像フレーム(Type == 1)を取得
                    IEnumerable<LayerBase> tPhotoImage = pageInfo.Layers.Where(
                        layer => (layer.Type == 1)
                        );

                    foreach (ServiceApplication.SchemaClasses.General.LayerInfo layer in tPhotoImage)
                    {
                        // Only layers whose image folder equals the source folder exactly are
                        // rewritten, for example to "ComposeImage\p1.png" relative to the album
                        // folder; all other image paths are left as they are.
                        if (sourceDir == Path.GetDirectoryName(layer.ImageProperties.Image))
                        {
                            string key = layer.ImageProperties.Image;

                            string newPath = Path.Combine(composeDataDir, Path.GetFileName(key));
                            //ImagePropertiesInfo.Imageのパスを相対パスに変更
                            layer.ImageProperties.Image = GetRelativePath(newPath, albumDir);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(
                    LogLevel.ERROR,
                    string.Format("Failed to save compose images({0}).", e.Message)
                    );
                // Rollback removes the partial ComposeImage folder and moves the previous one back
                // before rethrowing.
                if (Directory.Exists(composeDataDir))
                {
                    Directory.Delete(composeDataDir, true);
                }
                if (Directory.Exists(tempDir))
                {
                    Directory.Move(tempDir, composeDataDir);
                }

                throw new ServiceAppException(
                    Errorlevel.Warning,
                    ErrorCode.SuspendError,
                    string.Format("Failed to save compose images to \"{0}\".", composeDataDir),
                    e
                    );
            }

            if (Directory.Exists(tempDir))
            {
                Directory.Delete(tempDir, true);
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>Uniqueネームを作成する。</summary>
        /// <param name="filePath">作成元ファイルパス。</param>
        /// <param name="lastWriteTime">画像ファイルの最終更新日時。</param>
        /// <param name="sizeBytes">画像ファイルサイズ。</param>
        /// <returns>Uniqueネーム</returns>
        private string CreateUName(string filePath, DateTime lastWriteTime, long sizeBytes)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", filePath)
                );

            string uName = null;
            // Only the file name, not its folder, goes into the generated name, together with
            // write time and byte size.
            uName = ImageHelper.CreateIOAnalyzeFileName(Path.GetFileName(filePath), lastWriteTime, sizeBytes);

            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Returns \"{0}\".", uName)
                );

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return uName;
        }

        /// <summary>中断情報よりフォトブック情報を作成する。</summary>
        /// <param name="book">フォトブック情報。</param>
        /// <param name="usedImageDataList">使われている画像リストの作成。</param>
        /// <param name="info">中断情報。</param>
        /// <param name="eventDic">DispatchMedia情報。</param>
        /// <param name="appBaseDir">アプリケーションの基準パス。</param>
        /// <param name="albumDir">アルバムフォルダパス。</param>
        /// <param name="summary">中断アルバム情報。</param>
        /// <param name="size">アルバムサイズ情報。</param>
        /// <returns>結果値。</returns>
        private IMCErrorCode SetPhotoBookData(
            PhotoBook book,
            out ImageDataList usedImageDataList,
            IntermediateInformation info,
            Dictionary<uint, uint> eventDic,
            string appBaseDir,
            string albumDir,
            AlbumSummary summary,
            SizeInfo size
            )
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", albumDir)
                );

            // The result stays IMC_NOERR unless a layer cannot be placed; page, layout or design
            // lookup failures throw instead.
            IMCErrorCode result = IMCErrorCode.IMC_NOERR;

            //MediaIDとMediaの対応
            Dictionary<int, ServiceApplication.SchemaClasses.Core.Media> mediaDic = new Dictionary<int, ServiceApplication.SchemaClasses.Core.Media>();
            // Maps MediaID to its Media. A duplicate MediaID in the yad makes Dictionary.Add throw
            // ArgumentException before any page is built.
            foreach (ServiceApplication.SchemaClasses.Core.Media media in info.Medias)
            {
                mediaDic.Add(media.MediaID, media);
            }

            //中断データで使われている画像リスト
            usedImageDataList = new ImageDataList();

            //ページの構築
            book.PageBase = new PageList<Page>();
            // Only the first product is used, matching GetInformation, which always writes exactly
            // one.
            ServiceApplication.SchemaClasses.General.Product product = info.Products[0];
            for (int i = 0; i < product.Pages.Length; i++)
            {
                ServiceApplication.SchemaClasses.General.PageInfo pageInfo = product.Pages[i] as ServiceApplication.SchemaClasses.General.PageInfo;

                Template template = null;
                Page newPage = null;
                Design design = null;
                // Layout and design are found by path ending. A page whose layout or design is no
                // longer among the templates aborts the whole load with SuspendError.
                string pageFilePath = pageInfo.LayoutID;
                string designFilePath = pageInfo.DesignID;

                //ページの検索
                if (!FindPageFromTemplateList(pageFilePath, ref newPage, ref template))
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.ERROR,
                        string.Format("Page[ID=\"{0}\"]) not found.", pageFilePath)
                        );
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Page[ID=\"{0}\"]) not found.", pageFilePath));
                }
                //デザインの検索
                if (!FindDesignFromTemplate(designFilePath, template, ref design))
                {
                    LogWriterCS.Instance.WriteLog(
                        LogLevel.ERROR,
                        string.Format("Page[ID=\"{0}\"]) not found.", designFilePath)
                        );
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, string.Format("Design[ID=\"{0}\"]) not found.", designFilePath));
                }

                //ページ情報の作成。
                Page page = newPage.Clone() as Page;
                // The page is a clone of the template page, so the template stays unchanged.
                // newPage remains the reference that saved layers are matched against.
                page.Type = (PageType)pageInfo.Type;
                if (PageType.Front == page.Type)
                {
                    book.Design = design;
                }
                // Middle pages set the book's inner design and tell PhotoBookController to select
                // it; with several middle pages, the last one processed sets it.
                if (page.Type == PageType.Middle)
                {
                    book.MiddleDesign = design;
                    PhotoBookController.SelectInnerPageDesign(design);
                }
                page.SelectDesign = design;


                List<ServiceApplication.SchemaClasses.General.LayerInfo> backLayers = new List<ServiceApplication.SchemaClasses.General.LayerInfo>();
                List<ServiceApplication.SchemaClasses.General.LayerInfo> frontLayers = new List<ServiceApplication.SchemaClasses.General.LayerInfo>();

                // 中断データのレイヤをTemplateのフレームと照合して振り分ける
                foreach (ServiceApplication.SchemaClasses.General.LayerInfo layer in pageInfo.Layers)
                {
                    // Saved layers are sorted by how many template frames match them. Exactly one
                    // match means the layer goes to backLayers and is rebuilt from a clone of that
                    // frame. No match means it goes to frontLayers and is added through the frame
                    // controllers. Several matches are logged and the layer is dropped.
                    List<Frame> templateFrames = GetTemplateFrames(layer, newPage.FrameList);

                    if (1 == templateFrames.Count())    // Template内に一意に存在する
                    {
                        backLayers.Add(layer);
                    }
                    else if (0 == templateFrames.Count())     // Template内に存在しない
                    {
                        frontLayers.Add(layer);
                    }
                    else
                    {
                        LogWriterCS.Instance.WriteLog(
                              LogLevel.WARN,
                              string.Format("Unknown frame[Page:{0} Type:{1}, ID:{2}].", i, templateFrames.First().Type.ToString(), templateFrames.First().Id)
                            );
                        result = IMCErrorCode.IMC_ERR_SUCCESS;
                    }
                }

                // レイヤ生成
                page.FrameList = new FrameList<Frame>();

                // Templateに存在するフレームの再構築
                LogWriterCS.Instance.WriteLog(
                    LogLevel.TRACE,
                    string.Format("Reconstructing basic frames on page({0}).", i)
                    );
                foreach (ServiceApplication.SchemaClasses.General.LayerInfo layer in backLayers)
                {
                    // layer クローン
                    Frame templateFrame = GetTemplateFrames(layer, newPage.FrameList).First<Frame>();
                    Frame frame = templateFrame.Clone() as Frame;

                    // The stored type is one more than the frame type, so subtracting one gives
                    // the FrameType.
                    FrameType type = (FrameType)(layer.Type - 1);
                    switch (type)
                    {
                        case FrameType.Image:
                            {
                                // ここで各項目のコピー
                                bool isSetImage = SetImageData(
                                    frame,
                                    layer,
                                    mediaDic,
                                    info,
                                    albumDir,
                                    appBaseDir
                                    );
                                // Only images whose MediaID exists in the yad are added to the
                                // used list that Load merges with the saved media.
                                if (isSetImage)
                                {
                                    // 中断データで使われている画像リストを追加
                                    usedImageDataList.Add(frame.ImageData);
                                }
                                break;
                            }
                        case FrameType.Stamp:
                            {
                                // ここで各項目のコピー
                                frame.StampData = templateFrame.StampData.Clone() as StampData;
                                // The template's StampData was cloned just before, so SetStampData
                                // changes only this frame's copy.
                                SetStampData(frame, layer);
                                break;
                            }
                        case FrameType.DesignParts:
                            {
                                // ここで各項目のコピー
                                SetDesignPartsData(
                                    frame,
                                    layer,
                                    appBaseDir,
                                    newPage,
                                    book);
                                break;
                            }

                        case FrameType.Text:
                            {
                                // ここで各項目のコピー
                                frame.TextData = templateFrame.TextData.Clone() as TextData;
                                // TextData, EditData and StringFormat are each cloned.
                                // SetTextDataDefault edits alignment and FormatFlags in place, and
                                // the template's objects are reused for every page built from it.
                                frame.TextData.EditData = templateFrame.TextData.EditData.Clone() as EditTextData;
                                frame.TextData.EditData.Format = templateFrame.TextData.EditData.Format.Clone() as System.Drawing.StringFormat;
                                SetTextData(frame, layer, info);
                                break;
                            }
                        default:
                            {
                                LogWriterCS.Instance.WriteLog(
                                    LogLevel.WARN,
                                    string.Format("Unknown basic frame[Page:{0} Type:{1}, ID:{2}].", i, frame.Type.ToString(), frame.Id)
                                    );
                                result = IMCErrorCode.IMC_ERR_SUCCESS;
                                // continue skips page.FrameList.Add, so a layer of an unhandled
                                // type is not added to the page.
                                continue;
                            }
                    }
                    page.FrameList.Add(frame);
                }

                // Templateの初期フレーム(未設定スタンプ、ID0のコメント)の再構築
                LogWriterCS.Instance.WriteLog(
                    LogLevel.TRACE,
                    string.Format("Reconstructing initial frames on page({0}).", i)
                    );
                // Restores frames GetInformation never writes: stamp frames without a stamp and
                // the comment text frame with ID 0.
                IEnumerable<Frame> initialFrames = GetInitialFrames(newPage.FrameList);
                foreach (Frame initialFrame in initialFrames)
                {
                    Frame addFrame = initialFrame.Clone() as Frame;
                    // Only comment text frames get deep copies of TextData, EditData and
                    // StringFormat; stamp initial frames are added as plain clones.
                    if (initialFrame.Type == FrameType.Text && initialFrame.TextData.Type == TextType.Comment)
                    {
                        addFrame.TextData = initialFrame.TextData.Clone() as TextData;
                        addFrame.TextData.EditData = initialFrame.TextData.EditData.Clone() as EditTextData;
                        addFrame.TextData.EditData.Format = initialFrame.TextData.EditData.Format.Clone() as System.Drawing.StringFormat;
                    }

                    page.FrameList.Add(addFrame);
                }

                // 追加フレームの生成
                LogWriterCS.Instance.WriteLog(
                    LogLevel.TRACE,
                    string.Format("Reconstructing additional frames on page({0}).", i)
                    );
                // ワンポイントデザインのレイヤを先頭に移動
                int index = frontLayers.FindIndex(l => l.Type == 2 && l.TextProperties != null && l.TextProperties.Type == TextType.OnePointDesign.ToString());
                // A OnePointDesign text layer, if present, is moved to the front of the additional
                // layers so it is created first.
                if (-1 != index)
                {
                    ServiceApplication.SchemaClasses.General.LayerInfo layer = frontLayers[index];
                    frontLayers.RemoveAt(index);
                    frontLayers.Insert(0, layer);
                }

                StampData tStampData = null;
                foreach (ServiceApplication.SchemaClasses.General.LayerInfo layer in frontLayers)
                {
                    FrameType type = (FrameType)(layer.Type - 1);

                    switch (type)
                    {
                        case FrameType.Stamp:
                            {
                                tStampData = null;
                                // The stamp must exist in the page's design under a file path
                                // ending with ContentsID. Otherwise the layer is logged and
                                // dropped.
                                if (!FindStampDataFromDesign(layer.ContentsID, design, ref tStampData))
                                {
                                    LogWriterCS.Instance.WriteLog(
                                        LogLevel.TRACE,
                                        string.Format("Unknown Stamp Frame[Page:{0}, Id:{1}, FilePath:\"{2}\"].", i, layer.ID, layer.ContentsID)
                                        );
                                    result = IMCErrorCode.IMC_ERR_SUCCESS;
                                }
                                else
                                {
                                    Frame tFrame;
                                    // The frame AddStamp returns then gets the saved rotation,
                                    // rectangle, type, lock state, size and zoom from the layer.
                                    tFrame = ControllerContainer.Instance().StampController.AddStamp(page, tStampData, template);
                                    SetStampData(tFrame, layer);
                                }

                                break;
                            }

                        case FrameType.Text:
                            {
                                // The saved text type name must be a TextType name; otherwise
                                // Enum.Parse throws and the whole load fails.
                                TextType textType = (TextType)Enum.Parse(Type.GetType("ServiceApp.Common.Data.TextType"), layer.TextProperties.Type);
                                Frame frame = ControllerContainer.Instance().TextController.AddText(book, textType, page, "", template);
                                SetTextData(frame, layer, info);
                                break;
                            }
                        case FrameType.DesignParts:
                            {
                                // Additional design parts are rebuilt through
                                // AddOnePointDesignFrame and then filled from the layer like
                                // template ones.
                                Frame tFrame = ControllerContainer.Instance().PhotoBookController.AddOnePointDesignFrame(page);
                                SetDesignPartsData(
                                    tFrame,
                                    layer,
                                    appBaseDir,
                                    newPage,
                                    book
                                    );
                                break;
                            }
                        default:
                            {
                                LogWriterCS.Instance.WriteLog(
                                    LogLevel.TRACE,
                                    string.Format("Unknown additional frame[Page:{0}, Id:{1}, FilePath:\"{2}\"].", i, layer.ID, layer.ContentsID)
                                    );
                                result = IMCErrorCode.IMC_ERR_SUCCESS;
                                break;
                            }
                    }
                }

                // Runs after all frames exist, since ratings are applied to the page's image
                // frames by MediaID.
                SetFavoriteRatingProperties(info, pageInfo, page);
                book.PageBase.Add(page);

            }
            book.CurrentAlbumSummary = summary;
            // The size keeps FcsName and PreviewImageScale from the current size setting but takes
            // its name from the yad's product.
            book.SizeInfo = new SizeInfo()
            {
                FcsName = size.FcsName,
                Name = info.Products[0].ProductName,
                PreviewImageScale = size.PreviewImageScale
            };

            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Returns {0}.", result.ToString())
                );
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return result;
        }

        /// <summary>編集済フレームレイヤ情報に一致するテンプレートのフレームを取得する。</summary>
        /// <param name="layer">編集済フレームレイヤ情報。</param>
        /// <param name="frameList">テンプレートのフレーム情報。</param>
        /// <returns>一致したフレーム情報。</returns>
        private List<Frame> GetTemplateFrames(ServiceApplication.SchemaClasses.General.LayerInfo layer, FrameList<Frame> frameList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            int frameID = (int)layer.ID;
            // The stored type minus one gives the frame type, mirroring the +1 applied in
            // GetInformation.
            FrameType frameType = (FrameType)(layer.Type - 1);

            //　テンプレートから同じ種類・IDのフレームを取得
            IEnumerable<Frame> tmplateFrame = frameList.Where(
               f => f.Type == frameType && (int)f.Id == frameID
               );

            // Stamp layers match only template stamps that have a stamp; stamp frames without one
            // are restored separately by GetInitialFrames.
            if (FrameType.Stamp == frameType)
            {
                tmplateFrame = tmplateFrame.Where(
                   f => f.StampData != null
                   );
            }

            if (FrameType.Text == frameType)
            {
                // タイトルのかぶり対策。
                TextType layerTextType = (TextType)Enum.Parse(Type.GetType("ServiceApp.Common.Data.TextType"), layer.TextProperties.Type);

                // Text layers must also match text type and rectangle to the pixel. For example, a
                // layer at Left 10.0, Top 20.0, Width 300.0, Height 40.0 matches only a frame of
                // the same type at exactly (10, 20, 300, 40). A text frame moved since saving
                // therefore matches nothing and is recreated through TextController.AddText.
                tmplateFrame = tmplateFrame.Where(
                    f => ((f.TextData.Type == layerTextType)
                        && (f.FrameRect.Top == (int)layer.Top)
                        && (f.FrameRect.Left == (int)layer.Left)
                        && (f.FrameRect.Width == (int)layer.Width)
                        && (f.FrameRect.Height == (int)layer.Height))
                   );
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return tmplateFrame.ToList();
        }

        /// <summary>テンプレートの初期フレーム(未設定スタンプ、ID0のコメント)を取得する。</summary>
        /// <param name="frameList">テンプレートのフレーム情報リスト。</param>
        /// <returns>初期フレーム情報リスト。</returns>
        private List<Frame> GetInitialFrames(FrameList<Frame> frameList)
        {

            // Selects template stamp frames with no stamp and the comment text frame with ID 0,
            // the frames GetInformation leaves out of the yad.
            IEnumerable<Frame> exFrame = frameList.Where(
                f => ((f.Type == FrameType.Stamp && null == f.StampData)
                    || (f.Type == FrameType.Text && f.TextData != null && TextType.Comment == f.TextData.Type && 0 == f.Id))
                );

            return exFrame.ToList();
        }

        /// <summary>画像フレームに中断データの画像情報を設定する。</summary>
        /// <param name="frame">画像フレーム情報。</param>
        /// <param name="layer">編集済フレームレイヤ情報。</param>
        /// <param name="mediaDic">MediaIDとMediaの辞書。</param>
        /// <param name="info">中断データ情報。</param>
        /// <param name="albumDir">アルバムフォルダパス。</param>
        /// <param name="appBaseDir">アプリケーションの基準パス。</param>
        /// <returns>画像が中断データのMediaに存在したか。</returns>
        private bool SetImageData(
            Frame frame, ServiceApplication.SchemaClasses.General.LayerInfo layer,
            Dictionary<int, ServiceApplication.SchemaClasses.Core.Media> mediaDic,
            IntermediateInformation info,
            string albumDir,
            string appBaseDir
           )
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            // Rectangle, rotation, type and lock state come first from the layer; image-specific
            // data follows.
            SetCommonData(frame, layer);

            //　imagePropertiesInfoのプロパティ取得
            ServiceApplication.SchemaClasses.General.ImagePropertiesInfo imageInfo = layer.ImageProperties as ServiceApplication.SchemaClasses.General.ImagePropertiesInfo;

            //　中断データの「ImageProperties.Mask」を取得
            frame.MaskFilePath = GetAbsolutePath(imageInfo.MaskImage, appBaseDir);

            //　中断データの「ImageProperties.Rotation」を取得
            frame.ImageRotation = InverseRotation(imageInfo.Rotation);

            //　中断データの「EnhanceParam」を取得
            string[] cmyStrArray = imageInfo.EnhanceParam.Dcmy.Cmy.Split(' ');
            // CMY is stored as three space-separated integers: "5 -3 0" gives c=5, m=-3, y=0.
            // Fewer parts or non-numeric text throw.
            int c = int.Parse(cmyStrArray[0]);
            int m = int.Parse(cmyStrArray[1]);
            int y = int.Parse(cmyStrArray[2]);
            string[] dcStrArray = imageInfo.EnhanceParam.Dcmy.Dentisy.Split(' ');
            // Density holds three values but only the first becomes D; the other two are not read
            // back.
            int d = int.Parse(dcStrArray[0]);
            MetaData metaData = null;
            double rotate = 0.0f;

            string imagePath = imageInfo.Image;
            bool exist = false;
            string prePath = string.Empty;

            Media media = null;

            //　Mediaが存在する場合
            if (mediaDic.TryGetValue((int)imageInfo.MediaID, out media))
            {
                //　メタデータを取得
                metaData = GetMetaData(albumDir, info, media);

                //　「Media」の「Rotate」を取得し、imagePathを絶対パスに変更
                rotate = InverseRotation((int)double.Parse(info.GetPropertyValue(media.MediaProperties, "Rotate")));
                // Image paths are resolved against the album folder, and rooted paths stay
                // unchanged. The Rotate property is parsed as a double, truncated and inverted
                // first, so a stored "270" gives 90.
                imagePath = GetAbsolutePath(imagePath, albumDir);


                exist = true;

                prePath = imagePath;
            }
            else
            {
                // Without a saved media, the frame gets empty metadata sized to the frame
                // rectangle and exist stays false. The image is then neither marked selected nor
                // added to the used list.
                metaData = new MetaData();
                metaData.SetImageSize(frame.FrameRect.Width, frame.FrameRect.Height);
                imagePath = GetAbsolutePath(imagePath, albumDir);
                prePath = imagePath;
            }

            //　中断データの「ImageProperties.MediaID」を取得
            UInt32 imageId = imageInfo.MediaID;
            //　トリミング内の画像回転を取得
            double refIoRotation = InverseRotation(int.Parse(info.GetPropertyValue(layer.LayerInfoProperties, "ImageRotationInTrim")));

            //　画像情報をセット
            if (CommonData.GetInstance().BootData.ServiceBootMode == BootData.BootMode.Reorder)
            {
                // In reorder boot mode FilePath is also set to the resolved path. In other modes
                // only OriginalFilePath is set here.
                frame.ImageData = new ImageData()
                {
                    OriginalFilePath = imagePath,
                    FilePath = prePath,
                    AnalysisId = 0,
                    MediaID = imageId,
                    IsSelected = exist,
                    MetaData = metaData,
                    EditData = new EditImageData
                    {
                        AutoSetup = imageInfo.EnhanceParam.AutoColor,
                        D = d,
                        C = c,
                        M = m,
                        Y = y,
                        ImageRotation = InverseRotation(imageInfo.Rotation),
                        Rotate = rotate,
                        Scale = imageInfo.ZoomRate,
                        TrimArea = new Rectangle((int)imageInfo.Crop.Left, (int)imageInfo.Crop.Top, (int)imageInfo.Crop.Width, (int)imageInfo.Crop.Height),
                        ImageRotationInTrim = refIoRotation
                    }
                };
            }
            else
            {
                frame.ImageData = new ImageData()
                {
                    OriginalFilePath = imagePath,
                    AnalysisId = 0,
                    MediaID = imageId,
                    IsSelected = exist,
                    MetaData = metaData,
                    EditData = new EditImageData
                    {
                        AutoSetup = imageInfo.EnhanceParam.AutoColor,
                        D = d,
                        C = c,
                        M = m,
                        Y = y,
                        ImageRotation = InverseRotation(imageInfo.Rotation),
                        Rotate = rotate,
                        Scale = imageInfo.ZoomRate,
                        TrimArea = new Rectangle((int)imageInfo.Crop.Left, (int)imageInfo.Crop.Top, (int)imageInfo.Crop.Width, (int)imageInfo.Crop.Height),
                        ImageRotationInTrim = refIoRotation
                    }
                };
            }
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Returns {0}.", exist));
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return exist;
        }

        /// <summary>スタンプフレームに中断データの情報を設定する。</summary>
        /// <param name="frame">スタンプフレーム情報。</param>
        /// <param name="layer">編集済フレームレイヤ情報。</param>
        private void SetStampData(Frame frame, ServiceApplication.SchemaClasses.General.LayerInfo layer)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            SetCommonData(frame, layer);

            ServiceApplication.SchemaClasses.General.ImagePropertiesInfo imageInfo = layer.ImageProperties as ServiceApplication.SchemaClasses.General.ImagePropertiesInfo;

            // frame.StampData must already be set; both callers supply it, either cloned from the
            // template or from AddStamp.
            frame.StampData.ImageSize = new Size((int)imageInfo.Crop.Width, (int)imageInfo.Crop.Height);
            frame.StampData.ZoomValue = imageInfo.ZoomRate;

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>デザインパーツフレームに中断データの情報を設定する。</summary>
        /// <param name="frame">デザインパーツフレーム情報。</param>
        /// <param name="layer">編集済フレームレイヤ情報。</param>
        /// <param name="appBaseDir">アプリケーションの基準パス。</param>
        /// <param name="page">ページ情報。</param>
        /// <param name="book">フォトブック情報。</param>
        private void SetDesignPartsData(Frame frame, ServiceApplication.SchemaClasses.General.LayerInfo layer, string appBaseDir, ServiceApp.Common.Data.Page page, ServiceApp.Common.Data.PhotoBook book)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            //　imagePropertiesInfoのプロパティ取得
            ServiceApplication.SchemaClasses.General.ImagePropertiesInfo imageInfo = layer.ImageProperties as ServiceApplication.SchemaClasses.General.ImagePropertiesInfo;

            //　中断データの「ContentsID」「ImageProperties.Image」を取得
            frame.UnmodifiableImageFilePath = GetAbsolutePath(layer.ContentsID, appBaseDir);
            // ContentsID becomes the unmodifiable image file and the layer image its preview file,
            // both resolved against the install path.
            frame.UnmodifiablePreviewImageFilePath = GetAbsolutePath(imageInfo.Image, appBaseDir);

            ControllerContainer.Instance().PhotoBookController.CreateUnmodifiableImageData(book, page, frame);

            // SetCommonData runs after CreateUnmodifiableImageData, so the layer's rectangle,
            // rotation and lock state are the last values written to the frame.
            SetCommonData(frame, layer);

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>テキストフレームに中断データの情報を設定する。</summary>
        /// <param name="frame">テキストフレーム情報。</param>
        /// <param name="layer">編集済フレームレイヤ情報。</param>
        /// <param name="info">中断データ情報。</param>
        private void SetTextData(Frame frame, ServiceApplication.SchemaClasses.General.LayerInfo layer, IntermediateInformation info)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            SetCommonData(frame, layer);

            // TextData must already exist on the frame; template frames get a deep copy before
            // this call, and AddText returns frames that already have one.
            SetTextDataDefault(frame.TextData, layer.TextProperties, info);

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>フレームクラス共通部データを編集済フレームレイヤ情報から設定する。</summary>
        /// <param name="frame">フレーム情報。</param>
        /// <param name="layer">編集済フレームレイヤ情報。</param>
        private void SetCommonData(Frame frame, ServiceApplication.SchemaClasses.General.LayerInfo layer)
        {
            // Rotation is inverted back and the rectangle truncated to int; the type is the stored
            // number minus one, and Modifiable is the negated Locked flag.
            frame.Rotateangle = InverseRotation(layer.Rotation);
            frame.FrameRect = new Rectangle((int)layer.Left, (int)layer.Top, (int)layer.Width, (int)layer.Height);
            frame.Type = (FrameType)(layer.Type - 1);
            frame.Modifiable = !layer.Locked;
        }

        /// <summary>テキストフレームのデータを編集済み情報のテキスト情報から設定する。</summary>
        /// <param name="textData">テキストフレームクラスのデータ。</param>
        /// <param name="properties">編集済み情報のテキストフォント情報。</param>
        /// <param name="info">中断データ情報。</param>
        private void SetTextDataDefault(TextData textData, TextPropertiesBase properties, IntermediateInformation info)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("Param:{0}", properties.Type));

            StringAlignment al = ConvertIntToStringAlignment(properties.Alignment);
            // FontStyle is rebuilt from the two flags, so styles other than bold and italic are
            // not restored.
            FontStyle style = ((properties.Bold ? FontStyle.Bold : 0) | (properties.Italic ? FontStyle.Italic : 0));
            StringAlignment vert = ConvertIntToStringAlignment(properties.VerticalAlignment);



            textData.Direction = properties.Direction;
            // Only AntiAlias or SystemDefault can come back, whatever hint was set when saving.
            textData.RenderingHint = properties.AntiAlias ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
            textData.Type = (ServiceApp.Common.Data.TextType)Enum.Parse(Type.GetType("ServiceApp.Common.Data.TextType"), properties.Type);
            textData.EditData.ColorsString = properties.Color;
            textData.EditData.FontName = properties.Face;
            textData.EditData.FontStyle = style;
            textData.EditData.Format.Alignment = al;
            textData.EditData.Format.LineAlignment = vert;
            textData.EditData.FontSize = properties.Size;
            textData.EditData.Text = properties.Text;

            // 縦書きの再現
            if (2 == properties.Direction)
            {
                // Direction 2 sets the vertical text flag; any other direction clears it, because
                // the cloned template format may already carry it.
                textData.EditData.Format.FormatFlags |= StringFormatFlags.DirectionVertical;
            }
            else
            {
                textData.EditData.Format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
            }

            if (ServiceApp.Common.Data.TextType.OnePointDesign == textData.Type)
            {
                // Volume, OnePointStyle, YearFrom and YearTo must all be present and valid, or the
                // parse throws. EditData is then replaced by an EditOnePointData built from the
                // current values.
                int number = int.Parse(info.GetPropertyValue(info.IntermediateProperties, "Volume"));
                OnePointType onePointType = (OnePointType)Enum.Parse(Type.GetType("ServiceApp.Common.Data.OnePointType"), info.GetPropertyValue(info.IntermediateProperties, "OnePointStyle"));
                int yearFrom = int.Parse(info.GetPropertyValue(info.IntermediateProperties, "YearFrom"));
                int yearTo = int.Parse(info.GetPropertyValue(info.IntermediateProperties, "YearTo"));
                textData.EditData = new EditOnePointData(textData.EditData) { Number = number, OnePointType = onePointType, YearFrom = yearFrom, YearTo = yearTo };
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }

        /// <summary>テンプレートリストからファイルパスが一致するページを探す。</summary>
        /// <param name="pageXML">中断データに記録されたレイアウトファイルパス。</param>
        /// <param name="page">見つかったページ情報。</param>
        /// <param name="template">見つかったページを含むテンプレート情報。</param>
        /// <returns>ページが見つかったか。</returns>
        private bool FindPageFromTemplateList(string pageXML, ref Page page, ref Template template)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", pageXML)
                );

            page = null;
            template = null;

            // A null layout ID means no page can match; page and template were already reset to
            // null above.
            if (null == pageXML)
            {
                return false;
            }
            // Mono: the saved ID keeps Windows separators, the template list holds this system's.
            pageXML = pageXML.Replace('\\', Path.DirectorySeparatorChar);

            TemplateList templateList = CommonData.GetInstance().TemplateList;
            // Templates and their pages are searched in list order and the first match wins.
            foreach (Template t in templateList.TemplateDataList)
            {
                foreach (Page p in t.PageList)
                {
                    //pathの終端を検証
                    string rightStr = p.FilePath.Substring(p.FilePath.Length - pageXML.Length, pageXML.Length);
                    if (rightStr == pageXML)
                    {
                        page = p;
                        template = t;
                        LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Returns true.");
                        LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
                        return true;
                    }
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Returns false.");
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            return false;
        }

        /// <summary>テンプレートのデザイン情報リストからファイルパスが一致するデザインを探す。</summary>
        /// <param name="designXML">中断データに記録されたデザインファイルパス。</param>
        /// <param name="template">比較対象のテンプレート情報。</param>
        /// <param name="design">見つかったデザイン情報。</param>
        /// <returns>デザインが見つかったか。</returns>
        private bool FindDesignFromTemplate(string designXML, Template template, ref Design design)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", designXML)
                );

            design = null;

            // Returns false, not an exception, for a null path or template; SetPhotoBookData turns
            // that into SuspendError.
            if (null == designXML || null == template)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Argument error.");
                return false;
            }
            // Mono: as in FindPageFromTemplateList.
            designXML = designXML.Replace('\\', Path.DirectorySeparatorChar);

            TemplateList templateList = CommonData.GetInstance().TemplateList;
            // Only designs of the template that held the matched page are searched, and the first
            // design whose path ends with designXML wins.
            foreach (Design d in template.DesignList)
            {
                //pathの終端を検証
                string rightStr = d.FilePath.Substring(d.FilePath.Length - designXML.Length, designXML.Length);
                if (rightStr == designXML)
                {
                    design = d;
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Returns true.");
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
                    return true;
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Returns false.");
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return false;
        }

        /// <summary>デザインのスタンプデータリストからファイルパスが一致するスタンプデータを探す。</summary>
        /// <param name="filePath">編集済フレームレイヤ情報に含まれたスタンプファイルパス。</param>
        /// <param name="design">比較対象のデザイン情報。</param>
        /// <param name="stampData">見つかったスタンプデータ情報。</param>
        /// <returns>スタンプデータが見つかったか。</returns>
        private bool FindStampDataFromDesign(string filePath, Design design, ref StampData stampData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("Param:\"{0}\"", filePath)
                );

            stampData = null;
            // A null ContentsID, as saved for stamp frames without a stamp, never matches any
            // stamp.
            if (null == filePath || null == design)
            {
                return false;
            }
            // Mono: as in FindPageFromTemplateList.
            filePath = filePath.Replace('\\', Path.DirectorySeparatorChar);

            foreach (StampCategory category in design.StampCategoryList)
            {
                foreach (StampData data in category.StampDataList)
                {
                    //pathの終端を検証
                    string rightStr = data.FilePath.Substring(data.FilePath.Length - filePath.Length, filePath.Length);
                    // Stamps are searched category by category in design order; the first path
                    // ending with filePath wins.
                    if (rightStr == filePath)
                    {
                        stampData = data;
                        LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Returns true.");
                        LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
                        return true;
                    }
                }
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, "Returns false.");
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return false;
        }

        /// <summary>フレームリストから使われている画像を選出する。</summary>
        /// <param name="book">フォトブック情報。</param>
        /// <param name="imageList">写真画像リスト。</param>
        /// <returns>使われている画像からなるリスト。</returns>
        private List<ImageData> GetUsedImageList(PhotoBook book, ImageDataList imageList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            List<ImageData> usedImageList = new List<ImageData>();
            List<Page> pages = book.PageBase;
            List<ImageData> tImageList = imageList.List;

            foreach (Page page in pages)
            {
                foreach (Frame subItem in page.FrameList)
                {
                    // Only image frames whose ImageData has an ID present in the image list count
                    // as used.
                    if (FrameType.Image == subItem.Type)
                    {
                        //画像リストに同じ写真データがあるかを探す。
                        if ((null != subItem.ImageData)
                         && (tImageList.Where(x => x.ImageID() == subItem.ImageData.ImageID()).Count() > 0))
                        {
                            // Images are de-duplicated by CurFilePath, so one photo placed in
                            // several frames is copied once.
                            if (usedImageList.Where(x => x.CurFilePath == subItem.ImageData.CurFilePath).Count() == 0)
                            {
                                LogWriterCS.Instance.WriteLog(
                                    LogLevel.TRACE,
                                    string.Format("ID:{0},\tFile:\"{1}\" is used.", subItem.ImageData.ImageID(), subItem.ImageData.CurFilePath)
                                    );
                                usedImageList.Add(subItem.ImageData);
                            }
                        }
                    }
                }
            }

            LogWriterCS.Instance.WriteLog(
                LogLevel.TRACE,
                string.Format("{0} photos are used.", usedImageList.Count)
                );
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);

            return usedImageList;
        }

        /// <summary>絶対パスから相対パスに変換する。</summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <param name="baseDirPath">ベースDirパス。</param>
        /// <returns>相対パス。</returns>
        private string GetRelativePath(string filePath, string baseDirPath)
        {
            string relPath = null;

            // An empty or null path or base yields null rather than throwing.
            if (!string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(baseDirPath))
            {
                //baseDirPathをベースとした相対パスを取得する
                Uri filePathUri = new Uri(filePath);
                Uri basePathUri = new Uri(baseDirPath);
                // Both paths must be absolute, or the Uri constructor throws UriFormatException.
                // The base must end with a separator to count as a folder. For example, file
                // "C:\A\Album\Image\x.yaim" and base "C:\A\Album\" give "Image\x.yaim". Unescaping
                // turns "%20" back into spaces before "/" becomes "\".
                relPath = Uri.UnescapeDataString(basePathUri.MakeRelativeUri(filePathUri).ToString()).Replace('/', '\\');
            }

            return relPath;
        }

        /// <summary>相対パスから絶対パスに変換する。</summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <param name="baseDirPath">ベースDirパス。</param>
        /// <returns>絶対パス。</returns>
        private string GetAbsolutePath(string filePath, string baseDirPath)
        {
            string abosolutePath = null;

            if (!string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(baseDirPath))
            {
                // A rooted filePath makes Path.Combine return it unchanged, so stored absolute
                // paths pass through.
                abosolutePath = Path.Combine(baseDirPath, filePath);

                //パスを正規化する
                FileInfo f = new FileInfo(abosolutePath);
                // FullName normalizes "." and ".." segments: "..\x.png" with base "C:\A\B\" gives
                // "C:\A\x.png".
                abosolutePath = f.FullName;
            }

            return abosolutePath;
        }

        /// <summary>ファイルが指定フォルダ直下にあるかを判断する。</summary>
        /// <param name="filePath">ファイルパス。</param>
        /// <param name="folderPath">フォルダパス。</param>
        /// <returns>判断の結果(含んでいたら真)。</returns>
        private bool IsFolderContains(string filePath, string folderPath)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            string fileDir = Path.GetDirectoryName(filePath);
            // Only direct children count, compared as exact strings with the folder's trailing
            // backslash trimmed. "C:\Al\Image\a.yaim" is inside "C:\Al\Image\", but
            // "C:\Al\Image\sub\a.yaim" is not.
            if (fileDir != folderPath.TrimEnd('\\'))
            {
                return false;
            }

            return true;
        }

        /// <summary>右回りから左回りへ変換する。</summary>
        /// <param name="rotation">回転値。</param>
        /// <returns>左回りの回転値。</returns>
        private int InverseRotation(int rotation)
        {
            // Negates and wraps into 0 to 359: 90 gives 270, 270 gives 90 and 0 stays 0. Applying
            // it twice returns the input for 0 to 359, which is why save and load both call it.
            int result = -rotation;
            if (result < 0)
            {
                result += 360;
            }
            result %= 360;

            return result;
        }

        /// <summary>Sha256 ハッシュを作成する。</summary>
        /// <param name="src">解析対象文字列。</param>
        /// <param name="dst">解析を実行して作成した文字列。</param>
        /// <returns>処理が成功したか。</returns>
        private bool GetSha256(string src, out string dst)
        {
            System.Text.StringBuilder szMemo = new System.Text.StringBuilder();

            byte[] byData = null;
            dst = "";
            try
            {
                byData = System.Text.Encoding.UTF8.GetBytes(src);

                System.Security.Cryptography.SHA256 sha256 =
                  new System.Security.Cryptography.SHA256Managed();
                byte[] result = null;
                // The text is hashed as UTF-8 bytes, so the same string always gives the same
                // hash.
                result = sha256.ComputeHash(byData);

                for (int i = 0; i < result.Length; i++)
                {
                    // Each byte becomes two uppercase hex digits, so dst is always 64 characters
                    // on success; on failure it stays empty and false is returned.
                    szMemo.AppendFormat("{0:X2}", result[i]);
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                return false;
            }
            finally
            {
                if (null != byData)
                {
                    byData = null;
                }
            }

            dst = szMemo.ToString();
            return true;
        }

        /// <summary>メタデータファイルの読み込みを行う。</summary>
        /// <param name="path">メタデータファイルパス。</param>
        /// <returns>メタデータ情報。読み込みに失敗した場合はnullを返す。</returns>
        private MetaData LoadMetaDataFromBinaryFile(string path)
        {
            object aoiPointer = null;
            try
            {
                using (FileStream s = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    // Any failure, such as a missing file or an unreadable stream, is logged and
                    // leaves the result null.
                    aoiPointer = bformatter.Deserialize(s);
                }
            }
            catch (System.Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
            }

            MetaData metaData = null;
            if (aoiPointer != null)
            {
                // An object of another type also yields null, so callers only need a null check.
                metaData = aoiPointer as MetaData;
            }
            return metaData;
        }

        /// <summary>メタデータをファイルに書きこむ。</summary>
        /// <param name="obj">メタデータ情報。</param>
        /// <param name="path">メタデータファイルパス。</param>
        /// <exception cref="System.Exception">書き込みに失敗した。</exception>
        private void SaveMetaDataToBinaryFile(object obj, string path)
        {
            // FileMode.Create truncates an existing file. The catch logs and rethrows, so
            // SaveMetaData can roll back its folder.
            using (FileStream s = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    bformatter.Serialize(s, obj);
                }
                catch (System.Exception e)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                    throw;
                }
            }
        }

        /// <summary>テキスト配置情報から文字配置情報を取得する。</summary>
        /// <param name="alignmentValue">テキスト配置情報。</param>
        /// <returns>文字配置情報の結果値。</returns>
        private StringAlignment ConvertIntToStringAlignment(int alignmentValue)
        {
            StringAlignment al = StringAlignment.Center;

            // 0 is Center, 1 Near, 2 Far. Any other value falls back to Center.
            switch (alignmentValue)
            {
                case 0:
                    al = StringAlignment.Center;
                    break;

                case 1:
                    al = StringAlignment.Near;
                    break;

                case 2:
                    al = StringAlignment.Far;
                    break;
            }

            return al;
        }

        /// <summary>画像ファイルのデータを取得する。</summary>
        /// <param name="filePath">画像ファイルパス</param>
        /// <returns>画像が格納されているメディアのデータ</returns>
        private MediaData GetMediaData(string filePath)
        {
            // Defaults are returned whenever the drive cannot be read, and network shares keep
            // capacity 0 and an empty name.
            MediaData data = new MediaData { MediaCapacity = 0, MediaName = "", Type = ServiceApp.Common.Data.MediaType.RemovableMedia };

            try
            {
                //ネットワーク共有かどうか
                Uri path = new Uri(filePath);
                // A UNC path such as "\\server\share\a.jpg" has no local drive, so only local
                // paths query DriveInfo.
                bool IsUNCPath = path.IsUnc;

                if (!IsUNCPath)
                {
                    DriveInfo e = new DriveInfo(Path.GetPathRoot(filePath));
                    data.MediaCapacity = Convert.ToUInt64(e.TotalSize);
                    // The drive root loses its backslash: "E:\" becomes "E:". TotalSize throws for
                    // a drive that is not ready, which the empty catch turns into the defaults.
                    data.MediaName = e.Name.Replace("\\", null);
                }

                data.Type = ServiceApp.Common.Data.MediaType.RemovableMedia;
            }
            catch (System.Exception)
            {
                // すでに取り外しているときは、例外が発生する
            }

            return data;
        }

        /// <summary>
        /// 中ページの画像フレームのお気に入り評価をページプロパティに設定する。
        /// </summary>
        /// <param name="info">YAD情報</param>
        /// <param name="page">ページ</param>
        /// <param name="pageProperties">ページプロパティ</param>
        private void GetFavoriteRatingProperties(IntermediateInformation info, Page page, ref Property[] pageProperties)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            try
            {
                // Only middle pages carry ratings, one property per image frame, keyed by the
                // image's ID.
                if (page.Type == PageType.Middle)
                {
                    string faviName;
                    foreach (Frame frame in page.FrameList)
                    {
                        if (frame.Type == FrameType.Image)
                        {
                            faviName = GetFavoriteRatingPropertyName(frame.ImageData.ImageID());
                            info.SetProperty(ref pageProperties, faviName, "", frame.ImageData.UserRating.ToString());
                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>
        /// ページプロパティから中ページの画像フレームのお気に入り評価を設定する。
        /// </summary>
        /// <param name="info">YAD情報</param>
        /// <param name="srcPageInfo">お気に入り評価を記録したページ情報</param>
        /// <param name="distPage">設定先のページ</param>
        private void SetFavoriteRatingProperties(IntermediateInformation info, PageInfo srcPageInfo, Page distPage)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);


            try
            {
                if (distPage.Type == PageType.Middle)
                {
                    string faviName;
                    string faviStr;
                    uint faviValue;
                    foreach (Frame frame in distPage.FrameList)
                    {
                        if (frame.Type == FrameType.Image)
                        {
                            // Ratings are looked up by MediaID, which Load restored from the
                            // MediaID GetInformation wrote from the same ImageID.
                            faviName = GetFavoriteRatingPropertyName(frame.ImageData.MediaID);
                            faviStr = info.GetPropertyValue(srcPageInfo.PageInfoProperties, faviName);
                            faviValue = 0;
                            // A missing or non-numeric rating gives 0.
                            if (uint.TryParse(faviStr, out faviValue))
                            {
                                frame.ImageData.UserRating = faviValue;
                            }
                            else
                            {
                                frame.ImageData.UserRating = 0;
                            }

                        }
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        private string GetFavoriteRatingPropertyName(UInt64 id)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            try
            {
                // For image ID 12 the property name is "FavoriteRating_12".
                return "FavoriteRating_" + id.ToString();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        private Mutex AcquireOwnershipSaveMutex()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            try
            {
                // Same non-blocking acquire as Save. The mutex is returned only when owned, and
                // the caller must release it on the same thread.
                Mutex saveMutex = new Mutex(false, _saveMutex);
                if (!saveMutex.WaitOne(0, false))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.WARN, "Save process collision.");
                    throw new ServiceAppException(Errorlevel.Warning, ErrorCode.SuspendError, "Save process collision.");
                }
                return saveMutex;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>現在のPhotoBook情報から退避用のIntermediateInformationを作成する。</summary>
        /// <param name="photoBook">アルバム情報。</param>
        /// <returns>退避用のIntermediateInformation。</returns>
        private IntermediateInformation GetIntermediateInformation4Backup(PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            // 退避用のIntermediateInformation作成
            AlbumSummary save = photoBook.CurrentAlbumSummary;
            try
            {
                // GetInformation needs a summary with a creation time. A blank temporary one is
                // used, so the backup yad carries default ID and album name values.
                photoBook.CurrentAlbumSummary = new AlbumSummary();
                photoBook.CurrentAlbumSummary.CreateDateTime = DateTime.Now;

                // The reorder flag makes image paths relative to albumDirectry, which each backup
                // method sets before calling here.
                _isForReoder = true;    // フラグを立てる
                IntermediateInformation info = GetInformation();
                _isForReoder = false;   // フラグを下ろす

                return info;
            }
            finally
            {
                // The real summary is restored in finally, so a failing GetInformation cannot
                // leave the temporary one in the book.
                photoBook.CurrentAlbumSummary = save;

                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>ランダムレイアウトページの画像フレームか否かを判定。</summary>
        /// <param name="page">ページ。</param>
        /// <param name="frame">アイテム。</param>
        /// <param name="imageDataList">画像リスト。</param>
        /// <returns>ページがランダムレイアウトページで、アイテムが画像リストに存在する imageData なら true を返す。</returns>
        private bool IsRandomLayoutImageFrame(
            Page page,
            Frame frame,
            ImageDataList imageDataList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);
            try
            {
                // Only front and title pages can use random layout; all other page types return
                // false without asking PhotoBookController.
                if ((page.Type != PageType.Front) && (page.Type != PageType.Title))
                {
                    return false;
                }

                FrontTitleMode mode = ControllerContainer.Instance().PhotoBookController.GetLayoutModeTileOrRandom(page);

                if (FrontTitleMode.Random != mode)
                {
                    return false;
                }

                // The frame's ImageData.FilePath is matched against CurFilePath of the list
                // entries, so it counts only while the list holds that file.
                bool ret = imageDataList.List.Exists(i => (i.CurFilePath == frame.ImageData.FilePath));

                return ret;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }

        /// <summary>MetaDataの取得。</summary>
        /// <param name="albumDir">アルバムフォルダパス。</param>
        /// <param name="info">中断情報。</param>
        /// <param name="media">Media。</param>
        /// <returns>MetaData。</returns>
        private MetaData GetMetaData(
            string albumDir,
            IntermediateInformation info,
            Media media)
        {

            MetaData metaData = null;
            // Image and metadata paths are resolved against the album folder; absolute values pass
            // through unchanged.
            string imagePath = GetAbsolutePath(media.URI, albumDir);
            string metaDataPath = GetAbsolutePath(info.GetPropertyValue(media.MediaProperties, "MetaData"), albumDir);

            if (File.Exists(imagePath))
            {
                FileInfo fromIfno = new FileInfo(imagePath);
                UInt64 imageByte = Convert.ToUInt64(fromIfno.Length);
                DateTime imageTime = fromIfno.LastWriteTime;

                // A size or write time that differs from the yad's record means the image changed
                // since the save. Its metadata is then re-read from the image itself.
                if (imageByte != media.SizeByte || !imageTime.Equals(media.LastUpdate))
                {
                    string str = "This image is Edited by some Software";
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, str);
                    str = "imagePath = " + imagePath + ", metaDataPath = " + metaDataPath;
                    LogWriterCS.Instance.WriteLog(LogLevel.INFO, str);
                    metaData = new MetaData();
                    metaData = LoadMetaDataFromBinaryFile(metaDataPath);

                    MetaData metaData2 = new MetaData();
                    // When the image can be read, its fresh metadata replaces the stored one;
                    // otherwise the stored .dat result is kept and only logged.
                    if (ImageHelper.GetMetaData(imagePath, ref metaData2, this.minSize, this.maxSize))
                    {
                        str = "NewMetaData Width = " + metaData2.Width + " Height = " + metaData2.Height + " ,OldMetaData Width = " + metaData.Width + " Height = " + metaData.Height;
                        LogWriterCS.Instance.WriteLog(LogLevel.INFO, str);
                        metaData = metaData2;
                        // Outside kiosk mode the refreshed metadata is written back over the .dat
                        // file so the next load reads it directly.
                        if (!this.IsKiosk)
                        {
                            SaveMetaDataToBinaryFile(metaData2, metaDataPath);
                        }
                    }
                    else
                    {
                        str = "This image is wrong format.";
                        LogWriterCS.Instance.WriteLog(LogLevel.INFO, str);
                        str = "OldMetaData Width = " + metaData.Width + " Height = " + metaData.Height;
                        LogWriterCS.Instance.WriteLog(LogLevel.INFO, str);
                    }
                }
                else
                {
                    metaData = LoadMetaDataFromBinaryFile(metaDataPath);
                }
            }
            else
            {
                // Without the image file, only the stored .dat is used and the image is not
                // consulted.
                metaData = LoadMetaDataFromBinaryFile(metaDataPath);
            }

            // A missing or unreadable .dat yields an empty MetaData, so the method never returns
            // null.
            if (metaData == null)
            {
                metaData = new MetaData();
            }
            else
            {
                if (System.IO.File.Exists(imagePath))
                {
                    // Metadata without valid width and length is treated as an old format and
                    // refreshed in place from the image when the image exists; a failed refresh
                    // keeps the old values.
                    if (!metaData.AipExif.imageWidth.isValid || !metaData.AipExif.imageLength.isValid)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.INFO,
                            String.Format("MetaFile({0}) is old format. Renew metaData from image({1})...",
                            metaDataPath, imagePath));

                        bool ret = ImageHelper.GetMetaData(imagePath, ref metaData, this.minSize, this.maxSize);
                        if (!ret)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.WARN,
                            String.Format("Failed renew metaData from image({0}).", imagePath));
                        }
                    }
                }
            }
            return metaData;
        }

        /// <summary>(スキーマ3.0対応)FLA前回のフレームサイズを設定する。</summary>
        /// <param name="intermediateInfo">Media要素を含むIntermediateInformationクラスのオブジェクト。</param>
        /// <param name="book">PhotoBookクラスのオブジェクト。</param>
        /// <param name="imageDataList">ImageDataListのインスタンス。</param>
        private void SetLatestFrameSizeFromYAD(IntermediateInformation intermediateInfo, PhotoBook book, ImageDataList imageDataList)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.BEGIN);

            try
            {
                // Mediaのlatestframesizeプロパティを登録
                foreach (Media media in intermediateInfo.Medias)
                {
                    //　yad – product – media – 前回のフレームサイズ属性を取得
                    string latestFrameSizeStr = intermediateInfo.GetPropertyValue(media.MediaProperties, YAD_PROPERITYNAME_LATESTFRAMESIZE);
                    // Media without the property are skipped quietly; the second loop below fills
                    // in their size from the frame.
                    if (String.IsNullOrEmpty(latestFrameSizeStr))
                    {
                        continue;
                    }
                    ImageData imageData = imageDataList.FindFromMediaID((ulong)media.MediaID);

                    if (imageData == null)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetLatestFrameSizeFromYAD Skip. imageData(" + media.MediaID.ToString() + ") is not found.");
                        continue;
                    }
                    // The value must be exactly two comma-separated integers, for example
                    // "320,240" gives Size(320, 240); anything else is logged and skipped.
                    string[] values = latestFrameSizeStr.Split(',');
                    if (values.Length != 2)
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetLatestFrameSizeFromYAD Skip. latestFrameSizeStr(" + latestFrameSizeStr + ") is invalid format.");
                        continue;
                    }

                    int width;
                    int height;
                    if (!Int32.TryParse(values[0], out width) || !Int32.TryParse(values[1], out height))
                    {
                        LogWriterCS.Instance.WriteLog(LogLevel.WARN, "SetLatestFrameSizeFromYAD Skip. latestFrameSizeStr(" + latestFrameSizeStr + ") is invalid format.");
                        continue;
                    }
                    imageData.LatestFrameSize = new Size(width, height);
                }

                // yadに前回のフレームサイズがない場合はフレームサイズから算出したサイズをセットする
                foreach (ImageData imageData in imageDataList.List)
                {
                    // Only selected images still without a size take one from the frame showing
                    // them; pages are searched in order and the first page with such a frame wins.
                    if (!imageData.IsSelected)
                    {
                        continue;
                    }

                    if (!imageData.LatestFrameSize.IsEmpty)
                    {
                        continue;
                    }

                    Frame frame = null;
                    foreach (Page page in book.PageBase)
                    {
                        var frameList = page.FrameList;
                        // SingleOrDefault allows at most one image frame per page showing this
                        // image; two on the same page make it throw InvalidOperationException.
                        frame = frameList.SingleOrDefault(f =>
                            f.Type == FrameType.Image && f.ImageData != null && f.ImageData.ImageID() == imageData.ImageID());
                        if (frame != null)
                        {
                            break;
                        }
                    }
                    if (frame != null)
                    {
                        imageData.LatestFrameSize = frame.FrameRect.Size;
                    }
                }


            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
            }
        }
    }
}
