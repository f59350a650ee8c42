/*
 * Wraps three native imaging libraries behind static methods: one reads, resizes, rotates, edits
 * and saves images; one analyses an image into a signature and enhances it with colour parameters;
 * one registers, analyses, evaluates and lays out images on pages. Initialize loads and starts the
 * libraries and opens one shared handle. Every layout, evaluation and person call then works on
 * that handle, so target images, template conditions and per-image settings left by one call are
 * seen by the next. AutoLayout adds no targets itself, so it depends on earlier calls such as
 * EvaluateImages and SetTemplateCondition or CheckLayoutPossibility. Native result codes become
 * ErrorCode values through ToErrorCode; out-of-memory results are raised as ServiceAppException,
 * and most other failures return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApplication.Wrapper.ImageLib;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using NorsaVex.Utility;
using ServiceApplication.SchemaClasses.General;
using PersonClass = ServiceApp.Common.Data.PersonClass;

namespace ServiceApp.Common.Helper
{
    /// <summary>
    /// 画像関連の処理クラス
    /// </summary>
    public class ImageHelper
    {
        #region Constants

        /// <summary>定数：MAX_PATH</summary>
        public const int MAX_PATH = 260;

        /// <summary>SDKディレクトリ名C：SDK-C</summary>
        public const string _SDKCDirName = "SDK-C";

        /// <summary>SDKCの基本処理DLLファイル名</summary>
        public const string _SDKCBaseProcDllFileName = "ffaipbp.dll";

        /// <summary>SDKCのイメージインテリジェンスファイル名</summary>
        public const string _SDKCImgIntelDllFileName = "ffaipii.dll";

        /// <summary>SDKCのイメージオーガナイズドファイル名</summary>
        public const string _SDKCImgOrgDllFileName = "ffaipio.dll";

        #endregion Constants

        #region Instance Variables

        /// <summary>SDKCの基本DLLラッパー</summary>
        private static BaseProcWrapper _SDKCBaseProc = null;

        /// <summary>SDKCのインテリジェンスラッパー</summary>
        private static ImgIntelWrapper _SDKCImgIntel = null;

        /// <summary>SDKCの整理済みラッパー</summary>
        protected static ImgOrgWrapper _SDKCImgOrg = null;

        /// <summary>オートレイアウトのハンドル</summary>
        protected static IntPtr handle = IntPtr.Zero;

        /// <summary>自動レイアウトのテンプレート設定名称</summary>
        private const string _autoLayoutName = "AutoLayout";

        /// <summary>おすすめ画像とみなす最小評価値</summary>
        protected static double _recommendedThreshold;

        #endregion Instance Variables

        /// <summary>
        /// SDKCの初期化
        /// </summary>
        /// <param name="installPath">インストールフォルダ</param>
        /// <param name="recommendedThreshold">おすすめ画像とみなす最小評価値</param>
        /// <param name="licenseeID">ライセンスID</param>
        /// <returns>true: 成功 false: 失敗</returns>
        public static bool Initialize(string installPath, double recommendedThreshold, string licenseeID)
        {
            // Loads the three libraries from the SDK-C folder under installPath and stops at the
            // first failure. Only a null or empty installPath throws. Every failure inside the
            // try, including the ServiceAppException thrown for a non-zero init or handle result,
            // is caught below, logged and turned into false. Wrappers created before the failure
            // stay in the static fields, and Uninitialize checks each one for null before
            // releasing it.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            if (string.IsNullOrEmpty(installPath))
            {
                throw new ArgumentException("installPath is null or empty.");
            }

            // Stored before any library is loaded, so the threshold is set even when the method
            // later returns false; SetAutoLayoutInfo compares every image's score against it.
            _recommendedThreshold = recommendedThreshold;

            // string.Format with a single placeholder yields _SDKCDirName unchanged; each DLL file
            // name below is joined to this folder.
            string filder = Path.Combine(installPath, string.Format("{0}", _SDKCDirName));
            try
            {
                int result = 0;
                string filePath = Path.Combine(filder, _SDKCImgIntelDllFileName);
                // The image-intelligence library is started first with the licensee ID. The
                // base-processing wrapper created below is only constructed and gets no init call
                // of its own.
                _SDKCImgIntel = new ImgIntelWrapper(filePath);
                result = _SDKCImgIntel.InitImgIntelligenceLib(licenseeID);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = "Failed to initialize ffaipii.dll. Error code : " + result;

                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ToErrorCode(result), message);
                }

                filePath = Path.Combine(filder, _SDKCBaseProcDllFileName);
                _SDKCBaseProc = new BaseProcWrapper(filePath);

                filePath = Path.Combine(filder, _SDKCImgOrgDllFileName);
                _SDKCImgOrg = new ImgOrgWrapper(filePath);

                // The organising library needs its own init with the same licensee ID before
                // OpenHandle can supply the shared handle used by every layout, evaluation and
                // person method.
                result = _SDKCImgOrg.InitImgOrgLib(licenseeID);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = "Failed to initialize ffaipio.dll. Error code : " + result;
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ToErrorCode(result), message);
                }

                // handle is an out argument, so this call overwrites it whatever the result is.
                result = _SDKCImgOrg.OpenHandle(out handle);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to open  handle. (SDKC_ERR: {0})", result);
                    throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ToErrorCode(result), message);
                }

                // Reached only when all three libraries are up and the handle is open.
                return true;
            }
            catch (System.Exception ex)
            {
                // Catches both exceptions from the wrappers and the ServiceAppException thrown
                // above. Callers therefore only see true or false and must read the log to learn
                // the cause.
                string message = "Failed to load SDKC dll.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                return false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// SDKCの解放
        /// </summary>
          public static void Uninitialize()
        {
            // Releases in this order: the intelligence wrapper, the base-processing wrapper, the
            // shared handle, the organising library's finalisation, then its wrapper. Non-zero
            // results from closing and finalising are only logged, so the remaining steps still
            // run. Only an exception stops the sequence, and it is rethrown as a fatal
            // ServiceAppException with ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            try
            {
                if (_SDKCImgIntel != null)
                {
                    _SDKCImgIntel.Dispose();
                    _SDKCImgIntel = null;
                }

                if (_SDKCBaseProc != null)
                {
                    _SDKCBaseProc.Dispose();
                    _SDKCBaseProc = null;
                }

                // The handle is closed through the organising wrapper, so this step has to come
                // before that wrapper is finalised and disposed below.
                if (handle != System.IntPtr.Zero && _SDKCImgOrg != null)
                {
                    int result = _SDKCImgOrg.CloseHandle(handle);
                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to close autolayout handle. (SDKC_ERR: {0})", result);
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    }
                }

                // 終了処理
                int ret = _SDKCImgOrg != null ? _SDKCImgOrg.Uninitalize() : SDKCResultCode.NO_ERROR;
                // When _SDKCImgOrg is already null the result falls back to NO_ERROR. A second
                // call, or a call after an Initialize that never created this wrapper, therefore
                // logs nothing here.
                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to finalize. (SDKC_ERR: {0})", ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                }

                if (_SDKCImgOrg != null)
                {
                    // Disposed only after finalisation, because finalisation is a call on this
                    // wrapper. Setting the field to null lets a later Initialize build it again.
                    _SDKCImgOrg.Dispose();
                    _SDKCImgOrg = null;
                }
            }
            catch (System.Exception ex)
            {
                string message = "Failed to dispose SDKC dll.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像ファイルからExif情報を取得する
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <param name="metadata">Exif情報</param>
        /// <param name="minSize">最小サイズ(Width/Height共にこの数値以上である事)</param>
        /// <param name="maxSize">最大サイズ(Width/Height共にこの数値以内である事)</param>
        /// <returns>true: 成功 false: 失敗(画像フォーマット・サイズ等異常含む)</returns>
        public static bool GetMetaData(string filePath, ref MetaData metadata, Size minSize, Size maxSize)
        {
            // Fills metadata from the header information the base library reports. Returns true
            // only when GetImageInfo succeeds and the resulting Width and Height are both above
            // zero. A null path or a missing file throws a fatal ServiceAppException (Argument or
            // IO), and an IOException is rewrapped with ErrorCode.IO. Any other exception is
            // logged and returns false, for example a FormatException from ParseDateTime, or a
            // NullReferenceException when Initialize has not run.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("GetMetaData file:{0}", filePath));

            try
            {
                if (filePath == null)
                {
                    string message = "Invalid argument.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                if (!File.Exists(filePath))
                {
                    string message = "File does not exist.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, message);
                }

                // metadata is replaced before the library call. On every path past the two
                // argument checks the caller's previous instance is discarded, even when false is
                // returned.
                metadata = new MetaData();

                AIP_ImageInfo info = new AIP_ImageInfo();
                int result = _SDKCBaseProc.GetImageInfo(filePath, ref info);

                if (result == SDKCResultCode.NO_ERROR)
                {
                    // JPEGか判定
                    if (info.fileFormat == AIP_FileFormat.FORMAT_JFIF ||
                        info.fileFormat == AIP_FileFormat.FORMAT_JFIF2)
                    {
                        // IsJPEGImage is only ever set to true here; for other formats it keeps
                        // whatever a new MetaData starts with.
                        metadata.IsJPEGImage = true;
                    }

                    // Exif判定
                    metadata.IsExifImage = info.hasExif;

                    // Exif情報が無い場合は、ファイルの更新日時を設定。
                    if (metadata.IsExifImage)
                    {
                        // Exif情報を保持。
                        metadata.AipExif = info.exif;

                        // 撮影日時。無い場合はファイルの更新日時。
                        if (!info.exif.dateTime.isValid)
                        {
                            metadata.DateTime = File.GetLastWriteTime(filePath);
                        }
                        else
                        {
                            // A string that is flagged valid but is malformed makes ParseDateTime
                            // throw. The general catch below then turns the whole call into false.
                            metadata.DateTime = ParseDateTime(info.exif.dateTime.value);
                        }

                        // 登録用の撮影日時。無い場合は無しとして記録。
                        if (!info.exif.dateTimeOriginal.isValid)
                        {
                            metadata.HasDateTimeOriginal = false;
                        }
                        else
                        {
                            // HasDateTimeOriginal tells callers whether DateTimeOriginal came from
                            // Exif. When it is false, DateTimeOriginal is left as the new MetaData
                            // had it.
                            metadata.HasDateTimeOriginal = true;
                            metadata.DateTimeOriginal = ParseDateTime(info.exif.dateTimeOriginal.value);
                        }

                        // Exif情報と画像情報の画像サイズが異なっていたら、それを使用して書き換え。
                        if (info.exif.imageWidth.value != info.width || info.exif.imageLength.value != info.height)
                        {
                            // SetImageSize is called only when the Exif dimensions disagree with
                            // the decoded ones, for example Exif 4000x3000 against a decoded
                            // 3000x4000. When they match, nothing on this branch sets the size.
                            metadata.SetImageSize(info.width, info.height);
                        }
                    }
                    else
                    {
                        // Without Exif, both dates come from the file's last write time and the
                        // size always comes from the decoded width and height. HasDateTimeOriginal
                        // is not touched on this branch.
                        metadata.DateTime = File.GetLastWriteTime(filePath);
                        metadata.DateTimeOriginal = File.GetLastWriteTime(filePath);
                        metadata.SetImageSize(info.width, info.height);
                    }

                    // Set on both branches; AnalyzeImage later passes this name to the market-log
                    // cache.
                    metadata.OriginalFileName = Path.GetFileName(filePath);

                    // A zero width or height counts as failure even though metadata has already
                    // been filled in.
                    if (metadata.Width > 0 && metadata.Height > 0)
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    string message = string.Format("Failed to get image info. [error code: {0}]", result);

                    // A non-zero GetImageInfo result is logged only at Debug and returns false, so
                    // an unreadable or unsupported image is treated as an ordinary rejection.
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, message);
                    return false;
                }
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // The Argument and IO exceptions thrown above pass through unchanged, so the
                // IOException and general handlers below never rewrap them.
                throw;
            }
            catch (IOException ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.StackTrace);

                return false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }


        /// <summary>
        /// 画像解析
        /// </summary>
        /// <param name="image">解析対象の画像データ</param>
        /// <param name="isDeleteAnalyzeImage">解析画像を削除するか</param>
        /// <param name="isFaceDetectedImageOnly">人物写真のみを画像かどうか</param>
        /// <returns>true: 成功 false: 失敗</returns>
        public static bool AnalyzeImage(ImageData image, bool isDeleteAnalyzeImage, bool isFaceDetectedImageOnly)
        {
            // Registers the image with the organising library when needed, runs the analysis, and
            // copies the face data, the analysis ID and an orientation angle onto image. Returns
            // false when CheckCommon rejects the state or any library call fails. Exceptions other
            // than ServiceAppException are rewrapped with ErrorCode.System. The analysis ID set
            // here is the key that EvaluateImages, LayoutCommon, SetAutoLayoutInfo and the person
            // methods later pass back to the library.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            try
            {
                // CheckCommon throws when the organising library was never created, but only
                // returns false for a closed handle or a null image. This method can therefore
                // both throw and return false for setup problems.
                if (!CheckCommon(image, true))
                {
                    return false;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("Analyze file:{0}", image.CurFilePath));

                // Zero means the image is not yet registered. A non-zero ID is reused, so the same
                // image is not registered twice.
                uint analyzeId = image.AnalysisId;

                if (analyzeId == 0)
                {
                    // 解析IDが割り振られていない場合は、画像を登録して解析IDを作成する。
                    MetaData metadata = image.MetaData;
                    AIP_EXIF aipExif = metadata.AipExif;

                    // RegisterImage fills analyzeId by ref, but image.AnalysisId is written only
                    // after analysis and result fetch both succeed. A failure further down leaves
                    // image.AnalysisId at zero, and a retry registers the image again.
                    int result = _SDKCImgOrg.RegisterImage(handle, image.CurFilePath, ref aipExif, ref analyzeId);

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to register image. [error code: {0}]", result);
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                }

                // The analysis reads the file itself: the image is described by path with type
                // FILE, not passed as pixel memory.
                AIP_Image inImage = new AIP_Image();
                inImage.type = AIP_ImageType.FILE;
                inImage.file = image.CurFilePath;

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AnalyzeImage START");
                // The analysis is addressed by ID on the shared handle, so the same ID must be
                // used for the result fetch below.
                int ret = _SDKCImgOrg.AnalyzeImage(handle, analyzeId, ref inImage);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AnalyzeImage END");

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    String message = string.Format("Failed to analyze image. [error code: {0}]", ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                AIPIO_SingleAnalysisResult analysisResult = new AIPIO_SingleAnalysisResult();

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetAnalysisResult START");
                ret = _SDKCImgOrg.GetAnalysisResult(handle, analyzeId, ref analysisResult);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetAnalysisResult END");

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to get analyze result. [error code: {0}]", ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                // Face data and the ID are written only after both calls succeed, so on any false
                // return image keeps its earlier values.
                image.FaceCount = analysisResult.faceCount;
                image.DetectedFaces = analysisResult.faces;

                image.AnalysisId = analyzeId;

                // ログ用に解析結果をキャッシュに保持する
                MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
                marketLog.SetAnalysisResultInfo(analyzeId, analysisResult, image.MetaData.OriginalFileName);

				double ioRotation = 0;
                // Converts the detected orientation to an angle in the opposite direction:
                // ROTATE_90 becomes 270, ROTATE_270 becomes 90 and ROTATE_180 stays 180. ORIGINAL,
                // BACKSIDE, AUTO and any unlisted value give 0.
                switch (analysisResult.orientation)
                {
                    case AIPIO_RotationType.ORIGINAL:
                        ioRotation = 0;
                        break;
                    case AIPIO_RotationType.BACKSIDE:
                        ioRotation = 0;
                        break;
                    case AIPIO_RotationType.AUTO:
                        ioRotation = 0;
                        break;
                    case AIPIO_RotationType.ROTATE_90:
                        ioRotation = 270;
                        break;
                    case AIPIO_RotationType.ROTATE_180:
                        ioRotation = 180;
                        break;
                    case AIPIO_RotationType.ROTATE_270:
                        ioRotation = 90;
                        break;
                }
                // SetImgRotation reads IORotationPlusAllImageRotation and applies (360 - angle) %
                // 360 when sending rotations back. When that property is 270, it becomes 90 and
                // ROTATE_90 again.
                image.IORotation = ioRotation;

                // image.Score is logged here but not set by this method; it holds whatever
                // SetAutoLayoutInfo or another caller last wrote.
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, string.Format("AnalysisId: {0}, CurFilePath: {1}, Score: {2}, FaceCount: {3}", 
                    image.AnalysisId,
                    image.CurFilePath,
                    image.Score,
                    image.FaceCount));

                return true;
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // 処理済みのため、ログ不要
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to analyze image.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 自動レイアウト
        /// </summary>
        /// <param name="imageList">画像ファイルパスを保持しているイメージクラスのリスト</param>
        /// <param name="pageCount">ページ数</param>
        /// <param name="resolution">解像度(dpi)</param>
        /// <param name="outputFile">出力ファイルパス</param>
        /// <param name="templateDir">テンプレートパス＋ファイル名</param>
        /// <param name="isFaceDetectedImageOnly">人物写真のみを画像かどうか</param>
        /// <param name="minFrame">最小枚数</param>
        /// <param name="maxFrame">最大枚数</param>
        /// <param name="enablePersonalizedLayout">レイアウト最適化設定</param>
        /// <param name="isLongTerm">4ヶ月以上のCD-R／長期保存</param>
        /// <returns>true: 成功 false: 失敗</returns>
        public static bool AutoLayout(List<ImageData> imageList, uint pageCount, uint resolution, string outputFile, string templateDir, bool isFaceDetectedImageOnly, uint minFrame, uint maxFrame, bool enablePersonalizedLayout, bool isLongTerm)
        {
            // Lays out the target images and template condition already on the shared handle and
            // exports the result to outputFile. No targets are added here, so this depends on
            // earlier calls having prepared the handle. Returns false when layout or export fails,
            // except that a layout code mapping to ErrorCode.OutOfMemory throws. Other exceptions
            // are rewrapped with ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                AIPIO_LayoutOption option = new AIPIO_LayoutOption();
                #region AIPIO_LayoutOptionの設定
                // CheckLayoutPossibility builds an identical option set from the same arguments,
                // so the feasibility check and this layout use the same selection, positioning and
                // key-person settings.
                option.selectionMode = GetSelectionMode(isLongTerm);

                // 配置方法
                option.positioningMode = AIPIO_PositioningMode.PPC;

                // Sheetの数
                option.sheetCount = pageCount;
                // 解像度
                option.resolution = resolution;

                option.random = false;
                option.allowCenter = true;
                option.autoTagging = false;
                option.useKeyPerson = enablePersonalizedLayout;
                #endregion

                // 自動レイアウトを実行
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>LayoutImages START");
                // pageCount is passed by ref and may be changed by the library, but it is a local
                // copy and the updated value is not returned to the caller.
                int result = _SDKCImgOrg.LayoutImages(handle, ref option, ref pageCount);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>LayoutImages END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to layout images. (SDKC_ERR: {0})", result);

                    // Only out-of-memory escalates to an exception. Every other layout code is
                    // logged and reported as false, so the log is the only place a caller can see
                    // which error occurred.
                    ErrorCode errorCode = ToErrorCode(result);

                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                    }

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                // レイアウトしたデータをXMLファイルに書き出す
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ExportLayoutData START");
                // Runs only after a successful layout and writes out the layout the handle now
                // holds.
                result = _SDKCImgOrg.ExportLayoutData(handle, outputFile);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ExportLayoutData END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to export layout data. (SDKC_ERR: {0})", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                return true;
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // 処理済みのため、ログ不要
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 自動レイアウトの情報を設定
        /// </summary>
        /// <param name="imageList">画像ファイルパスを保持しているイメージクラスのリスト</param>
        /// <param name="pageCount">ページ数</param>
        /// <returns>true: 成功 false: 失敗</returns>
        public static bool SetAutoLayoutInfo(List<ImageData> imageList, uint pageCount)
        {
            // Copies layout and evaluation results held by the shared handle onto the ImageData
            // objects: first the sheet each image was placed on, then order, score, similar-group
            // ID and the recommended flag. Sheet contents are read from the handle, so they
            // reflect the most recent layout call. Any failing library call returns false at once,
            // and images already processed keep their new values.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;
                // Only images with SELECTED status are queried, so images the layout left out get
                // no GroupIndex here.
                AIPIO_ImageLayoutStatus status = AIPIO_ImageLayoutStatus.SELECTED;
                uint groupIndex;

                // Every index from 0 to pageCount - 1 is queried as a sheet; pageCount 3 queries
                // sheets 0, 1 and 2. A failing query for any index returns false.
                for (uint i = 0; i < pageCount; ++i)
                {
                    // セットする情報は、単ページだが、情報を取得する
                    groupIndex = i;

                    // レイアウトされている画像枚数を求める
                    uint imageCount = 0;
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetSheetImages START");
                    // First half of a two-call pattern: this call has no buffer and only reports
                    // how many IDs the sheet holds.
                    result = _SDKCImgOrg.GetSheetImagesWithNULL(handle, groupIndex, status, ref imageCount);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetSheetImages END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to get image count. (SDKC_ERR: {0})", result);
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }

                    // The array is sized exactly from that count, and the second call gets the
                    // count by ref again. A count of zero gives an empty array and no image on
                    // that sheet.
                    uint[] imageIds = new uint[imageCount];
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetSheetImages START");
                    result = _SDKCImgOrg.GetSheetImages(handle, groupIndex, status, imageIds, ref imageCount);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetSheetImages END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to get imageId list. (SDKC_ERR: {0})", result);
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }

                    // The IDs are copied into an ArrayList so Contains can be used. Boxed uint
                    // values compare by value, so an image matches when its AnalysisId equals any
                    // ID on the sheet.
                    ArrayList oIamgeIds = new ArrayList();
                    oIamgeIds.AddRange(imageIds);

                    // All images are scanned for every sheet. An image found on no sheet keeps its
                    // previous GroupIndex; one listed on several sheets ends with the highest
                    // index.
                    foreach (ImageData image in imageList)
                    {
                        if (oIamgeIds.Contains(image.AnalysisId))
                        {
                            image.GroupIndex = groupIndex;
                        }
                    }
                }

                // Evaluation results are fetched for every image in the list, including images not
                // placed on any sheet.
                foreach (ImageData image in imageList)
                {
                    AIPIO_EvaluationResult evaluateResult = new AIPIO_EvaluationResult();
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetEvaluationResult START");
                    // Looked up by AnalysisId, so every image in the list must have been evaluated
                    // on the current handle. The first failure returns false with earlier images
                    // already updated.
                    result = _SDKCImgOrg.GetEvaluationResult(handle, image.AnalysisId, ref evaluateResult);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>GetEvaluationResult END");
                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to get evaluate result. [error code: {0}]", result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }

                    // Order, score and similar-group ID are copied as returned; RecommendedImage
                    // below depends on the new score.
                    image.EvaluationOrder = evaluateResult.order;
                    image.Score = evaluateResult.score;
                    image.SimilarGroupId = evaluateResult.similarGroupId;
                    // Images with a low-resolution warning keep whatever RecommendedImage they
                    // had. Otherwise the score must be strictly above the threshold: with a
                    // threshold of 60, a score of 60 gives false and 61 gives true.
                    if (!image.LowResolWarning)
                    {
                        image.RecommendedImage = image.Score > _recommendedThreshold;
                    }

                    // アクセスログに記録するため、評価結果をキャッシュしておく
                    MarketLogExtension marketLog = CommonData.GetInstance().MarketLog;
                    marketLog.SetEvalutionResultInfo(image.AnalysisId, evaluateResult);
                }

                return true;
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // 処理済みのため、ログ不要
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像の取得・変化を行うか
        /// </summary>
        /// <returns>結果</returns>
        public static bool ChangeLayout(List<ImageData> imageList, Dictionary<ulong, double> imageDirectionDictionary, uint resolution, string outputFile,
            string templateDir, bool enablePersonalizedLayout, List<Person> personList)
        {
            // Re-lays out the given images onto one page, using templates whose frame count equals
            // the number of images. It then exports the layout to outputFile and resets the
            // per-image rotation, orientation and rating that LayoutCommon set on the handle.
            // Because minFrame and maxFrame are both imageList.Count, five images only match
            // five-frame templates. Returns false on library failures, throws for out-of-memory
            // during layout and rewraps other exceptions with ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                // 自動レイアウトのプロセスを再編成
                uint pageCount = 1;

                // レイアウトモード実行処理共通
                if (!LayoutCommon(imageList, imageDirectionDictionary, pageCount, resolution, templateDir, "ChangeLayout",
                    false, (uint)imageList.Count, (uint)imageList.Count, enablePersonalizedLayout, personList))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "Failed to layout common proc.");
                    return false;
                }

                #region AIPIO_LayoutOptionの設定
                // The option matches AutoLayout's except that no selection mode is applied and a
                // single sheet is requested.
                AIPIO_LayoutOption option = new AIPIO_LayoutOption();

                // 選択方法
                option.selectionMode = AIPIO_SelectionMode.NONE;

                // 配置方法
                option.positioningMode = AIPIO_PositioningMode.PPC;

                // Sheetの数
                option.sheetCount = 1;

                // 解像度
                option.resolution = resolution;

                option.random = false;
                option.allowCenter = true;
                option.autoTagging = false;
                option.useKeyPerson = enablePersonalizedLayout;
                #endregion

                int result;

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>LayoutImages START");
                // Uses the targets, template condition, rotations and evaluation that LayoutCommon
                // just set on the handle; pageCount goes in as 1.
                result = _SDKCImgOrg.LayoutImages(handle, ref option, ref pageCount);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>LayoutImages END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string messageLayout = string.Format("Failed to layout images. (SDKC_ERR: {0})", result);

                    ErrorCode errorCode = ToErrorCode(result);

                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, messageLayout);
                    }

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, messageLayout);

                    return false;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ExportLayoutData START");
                result = _SDKCImgOrg.ExportLayoutData(handle, outputFile);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ExportLayoutData END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to export layout data. (SDKC_ERR: {0})", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                // The reset runs only after a successful export. On the earlier false returns, the
                // per-image settings from LayoutCommon remain on the handle.
                bool isSuccess = ResetImg4LayoutCommon(imageList);

                if (!isSuccess)
                {
                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// テンプレート指定で自動レイアウトを行う
        /// </summary>
        /// <param name="imageList">画像情報リスト</param>
        /// <param name="imageDirectionDictionary">画像の向きの情報ディクショナリー</param>
        /// <param name="resolution">バージョン情報</param>
        /// <param name="outputFile">出力先ファイル</param>
        /// <param name="templateDir">テンプレート格納先ディレクトリパス</param>
        /// <param name="templateFilePath">テンプレートファイル</param>
        /// <param name="enablePersonalizedLayout">最適化フラグ</param>
        /// <param name="personList">人物クラスターリスト</param>
        /// <returns>結果</returns>
        public static bool ChangeLayoutWithTemplete(List<ImageData> imageList, Dictionary<ulong, double> imageDirectionDictionary, uint resolution, string outputFile,
                                                          string templateDir, string templateFilePath, bool enablePersonalizedLayout, List<Person> personList)
        {
            // Works like ChangeLayout, but lays the images onto one page with the single template
            // file templateFilePath through LayoutImagesWithTemplate, and sets no template
            // condition. LayoutCommon compares the name argument with the literal
            // "ChangeLayoutWithTemplate", so that string must stay exactly as written even though
            // this method's own name is spelled differently.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                // 自動レイアウトのプロセスを再編成
                const uint PageCount = 1;

                // レイアウトモード実行処理共通
                if (!LayoutCommon(imageList, imageDirectionDictionary, PageCount, resolution, templateDir, "ChangeLayoutWithTemplate",
                    false, (uint)imageList.Count, (uint)imageList.Count, enablePersonalizedLayout, personList))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, "Failed to layout common proc.");
                    return false;
                }

                #region AIPIO_LayoutOptionの設定
                AIPIO_LayoutOption option = new AIPIO_LayoutOption();

                // 選択方法
                option.selectionMode = AIPIO_SelectionMode.NONE;

                // 配置方法
                option.positioningMode = AIPIO_PositioningMode.PPC;

                // Sheetの数
                option.sheetCount = PageCount;

                // 解像度
                option.resolution = resolution;

                option.random = false;
                option.allowCenter = true;
                option.autoTagging = false;
                option.useKeyPerson = enablePersonalizedLayout;
                #endregion

                int result;

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>LayoutImages START");
                // Unlike LayoutImages, this call takes only the template path and the option; no
                // sheet count is passed or returned.
                result = _SDKCImgOrg.LayoutImagesWithTemplate(handle, templateFilePath, ref option);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>LayoutImages END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string messageLayout = string.Format("Failed to layout images. (SDKC_ERR: {0})", result);

                    ErrorCode errorCode = ToErrorCode(result);

                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, messageLayout);
                    }

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, messageLayout);

                    return false;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ExportLayoutData START");
                result = _SDKCImgOrg.ExportLayoutData(handle, outputFile);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ExportLayoutData END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to export layout data. (SDKC_ERR: {0})", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                // As in ChangeLayout, the reset runs only after a successful export.
                bool isSuccess = ResetImg4LayoutCommon(imageList);

                if (!isSuccess)
                {
                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像取得(RGB)
        /// </summary>
        /// <param name="image">[OUT]画像情報</param>
        /// <param name="filePath">対象のファイルパス</param>
        /// <returns>処理結果</returns>
        public static bool ReadImage(ref Bitmap image, string filePath)
        {
            // Loads the whole file as 24-bit RGB; ReadImageInternal does the work, and its
            // handling of image applies here.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                return ReadImageInternal(ref image, filePath, PixelFormat.Format24bppRgb, AIP_MemFormat.RGB);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像取得(ARGB)
        /// </summary>
        /// <param name="image">[OUT]画像情報</param>
        /// <param name="filePath">対象のファイルパス</param>
        /// <returns>処理結果</returns>
        public static bool ReadAlphaImage(ref Bitmap image, string filePath)
        {
            // Same as ReadImage, but asks for 32-bit ARGB bitmap memory paired with the library's
            // RGBA memory format.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                return ReadImageInternal(ref image, filePath, PixelFormat.Format32bppArgb, AIP_MemFormat.RGBA);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像読込処理（フォーマット差分対応用）
        /// </summary>
        /// <param name="image">[OUT]画像情報</param>
        /// <param name="filePath">対象のファイルパス</param>
        /// <param name="srcPixelFormat">画像要求のGDIピクセルフォーマット</param>
        /// <param name="srcAIPFormat">画像要求のAIPピクセルフォーマット</param>
        /// <returns>処理結果</returns>
        private static bool ReadImageInternal(ref Bitmap image, string filePath, PixelFormat srcPixelFormat, AIP_MemFormat srcAIPFormat)
        {
            // Creates a bitmap of the file's full size in the requested GDI+ format, locks it, and
            // lets the base library decode straight into the locked memory. srcPixelFormat and
            // srcAIPFormat must describe the same layout; the two public callers pair 24bpp RGB
            // with RGB and 32bpp ARGB with RGBA. On any non-zero library result the finally block
            // disposes image and sets it to null. When GetImageSize fails, that disposed bitmap is
            // the caller's original one.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, String.Format("ReadImageInternal file:{0}", filePath));

            BitmapData imageData = null;
            int result = 0;

            try
            {
                if (filePath == null)
                {
                    string message = "Invalid argument.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                uint width = 0;
                uint height = 0;
                // Only width and height are read first, so the bitmap can be allocated at full
                // size before decoding.
                result = _SDKCBaseProc.GetImageSize(filePath, ref width, ref height);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to get image size. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                // A bitmap passed in is disposed before the new one is created, so callers must
                // not keep using it after this call.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }

                image = new Bitmap((int)width, (int)height, srcPixelFormat);
                // Scan0 of the locked data stays valid only until UnlockBits in the finally block,
                // which is why LoadImage must finish inside this try.
                imageData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, srcPixelFormat);
                AIP_Image inImage = new AIP_Image();
                inImage.type = AIP_ImageType.MEMORY;
                inImage.memFormat = srcAIPFormat;
                inImage.buf = imageData.Scan0;
                inImage.width = (uint)imageData.Width;
                inImage.height = (uint)imageData.Height;

                // The buffer sizes come from the locked data, which match the size GetImageSize
                // reported because the bitmap was created from it.
                result = _SDKCBaseProc.LoadImage(filePath, ref inImage);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Image loading failed. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ArgumentException ex)
            {
                // ArgumentException comes from the Bitmap constructor or LockBits, for example a
                // zero or too large size or an unsupported format, and is reported as an Argument
                // error.
                string message = "Invalid PixelFormat.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            catch (System.Exception ex)
            {
                string message = "Image reading failed.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                // UnlockBits has to run before Dispose, so both happen here in that order however
                // the try ended.
                if (imageData != null)
                {
                    image.UnlockBits(imageData);
                }

                if (result != SDKCResultCode.NO_ERROR && image != null)
                {
                    image.Dispose();
                    image = null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像からExifに含まれているサムネイルを取得する
        /// </summary>
        /// <param name="image">[OUT]サムネイル画像情報</param>
        /// <param name="filePath">対象のファイルパス</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public static bool GetExifThumbnail(ref Bitmap image, string filePath)
        {
            // Extracts the thumbnail embedded in the file's Exif data into a new 24bpp RGB bitmap.
            // Returns false when the size query fails, when either dimension is zero or when
            // extraction fails. The open-failure code checked below throws instead, so a missing
            // file is not confused with a missing thumbnail. A bitmap passed in is disposed only
            // once a non-zero thumbnail size is known.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, String.Format("GetExifThumbnail file:{0}", filePath));

            BitmapData imageData = null;
            int result = 0;

            try
            {
                if (filePath == null)
                {
                    string message = "Invalid argument.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                uint width = 0;
                uint height = 0;
                result = _SDKCBaseProc.GetExifThumbnailImageSize(filePath, true, ref width, ref height);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    // ファイルが開けない
                    if (result == 12002)
                    {
                        // Thrown directly with ErrorCode.IO rather than through ToErrorCode, which
                        // would map this code to FileNotFound.
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, string.Format("File missing. {0}", filePath));
                    }

                    string message = string.Format("Failed to get image size. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, message);

                    return false;
                }

                // A zero size returns false while result is still NO_ERROR, so the finally block
                // leaves the caller's bitmap untouched.
                if (width == 0 || height == 0)
                {
                    return false;
                }

                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }

                // Thumbnails are always read as 24bpp RGB, matching the RGB memFormat set below.
                image = new Bitmap((int)width, (int)height, PixelFormat.Format24bppRgb);
                imageData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

                AIP_Image inImage = new AIP_Image();
                inImage.type = AIP_ImageType.MEMORY;
                inImage.memFormat = AIP_MemFormat.RGB;
                inImage.buf = imageData.Scan0;
                inImage.width = width;
                inImage.height = height;

                // The width and height passed come from the size query; they match the bitmap
                // because it was created from them.
                result = _SDKCBaseProc.GetExifThumbnailImage(filePath, ref inImage, true);

                // Exifサムネイルなし
                if (result == 13003)
                {
                    string message = string.Format("Failed to get the thumbnail. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, message);

                    ErrorCode errorCode = ToErrorCode(result);

                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                    }

                    return false;
                }
                else if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to get the thumbnail. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, message);

                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ArgumentException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Invalid PixelFormat.", ex);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to get the thumbnail.", ex);
            }
            finally
            {
                // When extraction fails, result is non-zero here, so the new bitmap is disposed
                // and image becomes null; callers never receive a half-filled thumbnail.
                if (imageData != null)
                {
                    image.UnlockBits(imageData);
                }

                // 処理失敗時にnullにする。
                if (result != SDKCResultCode.NO_ERROR && image != null)
                {
                    image.Dispose();
                    image = null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }


        }

        /// <summary>
        /// 縮小画像ファイル読込
        /// </summary>
        /// <param name="image">[OUT]画像情報</param>
        /// <param name="filePath">対象のファイルパス</param>
        /// <param name="size">縮小後の画像サイズ</param>
        /// <returns>処理結果</returns>
        public static bool ReadMiddleImage(ref Bitmap image, string filePath, Size size)
        {
            // Produces a reduced copy of the file with the library's fast resize, decoded into a
            // 24bpp RGB bitmap whose size GetResizedImageSize derives from the requested width and
            // height. The size is validated before the path, so a bad size is reported even when
            // the path is also null. Failures of the size query or the resize return false, except
            // the open-failure code, which throws an IO ServiceAppException. On those failures the
            // finally block disposes image and sets it to null.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, String.Format("ReadMiddleImage file:{0}", filePath));

            BitmapData imageData = null;
            int result = 0;

            try
            {
                if (size.Height <= 0 || size.Width <= 0)
                {
                    string message = "Wrong size.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                if (filePath == null)
                {
                    string message = "Invalid argument.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                AIP_Resize resize = new AIP_Resize();
                resize.type = AIP_ResizeType.VERTICAL_HORIZONTAL;
                resize.width = (uint)size.Width;
                resize.height = (uint)size.Height;

                uint width = 0;
                uint height = 0;
                // Only computes the output size for this resize request; nothing is decoded yet.
                result = _SDKCBaseProc.GetResizedImageSize(filePath, ref resize, ref width, ref height);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to get image size. [error code: {0}, file {1}]", result, filePath);

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, message);
                    return false;
                }

                // The request is overwritten with the reported size so the resize target, the
                // bitmap and the buffer description all agree. If 640x480 is reported for a
                // 640x640 request, all three use 640x480.
                resize.width = width;
                resize.height = height;

                image = new Bitmap((int)width, (int)height, PixelFormat.Format24bppRgb);
                imageData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

                AIP_Image inImage = new AIP_Image();
                inImage.type = AIP_ImageType.MEMORY;
                inImage.memFormat = AIP_MemFormat.RGB;
                inImage.buf = imageData.Scan0;
                inImage.width = width;
                inImage.height = height;

                // Decodes and scales the file in this one call straight into the locked bitmap
                // memory.
                result = _SDKCBaseProc.ResizeImageFast(filePath, ref inImage, ref resize);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    // ファイルが開けない
                    if (result == 12002)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, string.Format("File missing.{0}", filePath));
                    }

                    string message = string.Format("Failed to load image. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, message);

                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ArgumentException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Invalid PixelFormat.", ex);
            }
            catch (IOException ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, "Failed to load image.", ex);
            }
            catch (ThreadAbortException)
            {
                // Thread aborts are logged at Debug and rethrown unchanged, so they are not turned
                // into a ServiceAppException.
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to load image.", ex);
            }
            finally
            {
                // Unlocking happens before the failure check, so a bitmap is never disposed while
                // still locked.
                if (imageData != null)
                {
                    image.UnlockBits(imageData);
                }

                // 処理失敗時にnullにする。
                if (result != SDKCResultCode.NO_ERROR && image != null)
                {
                    image.Dispose();
                    image = null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// CMYD編集(シャープネス設定あり)
        /// </summary>
        /// <param name="signature">Ｉ２解析シグネイチャ</param>
        /// <param name="filepath">シグネイチャ作成対象画像ファイルパス名（相対/絶対）</param>
        /// <param name="inImage">編集対象入力画像（３チャンネル画像）</param>
        /// <param name="outImage">編集後出力画像（３チャンネル画像）</param>
        /// <param name="dcmy">設定CMYD値</param>
        /// <param name="shrpnessPower">シャープネス程度</param>
        /// <param name="autoSetup">補正設定（true：補正有効、false：補正無効）</param>
        /// <returns>true : 成功, false : 失敗</returns>
        public static bool EditCMYD(string signature, string filepath, ref Bitmap inImage, ref Bitmap outImage,
            AIPII_DcmyKey dcmy, int shrpnessPower, bool autoSetup)
        {
            // Applies density and CMY adjustments, and optionally sharpness, to inImage and writes
            // the result into a new outImage of the same size. The enhancer needs an analysis
            // signature: a non-empty signature passed in is reused, otherwise the file at filepath
            // is analysed first. Library failures return false, except codes that map to
            // OutOfMemory, which throw. The input bitmap is only locked for reading and is never
            // replaced.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            BitmapData imageInData = null;
            BitmapData imageOutData = null;
            int result = 0;

            try
            {
                if (inImage == null)
                {
                    string message = "Input image is null.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                // Locking as Format24bppRgb gives the library a 24-bit RGB view even when inImage
                // is stored in another format, since LockBits converts to the requested format.
                imageInData = inImage.LockBits(new Rectangle(0, 0, inImage.Width, inImage.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                AIP_Image imageIn = new AIP_Image();
                imageIn.type = AIP_ImageType.MEMORY;
                imageIn.memFormat = AIP_MemFormat.RGB;
                imageIn.buf = imageInData.Scan0;
                imageIn.width = (uint)imageInData.Width;
                imageIn.height = (uint)imageInData.Height;
                if (outImage != null)
                {
                    outImage.Dispose();
                    outImage = null;
                }

                // The output always has the same width and height as the input. Any bitmap already
                // in outImage is disposed first.
                // 32bpp ARGB (locked as 24bpp below): libgdiplus frees twice when a drawn 24bpp bitmap is rotated (Popup0804)
                outImage = new Bitmap(inImage.Width, inImage.Height, PixelFormat.Format32bppArgb);
                // The 32bpp bitmap is locked as 24bpp write-only. GDI+ converts the written 24-bit
                // data into the bitmap's own format on UnlockBits, so the library still writes
                // plain RGB.
                imageOutData = outImage.LockBits(new Rectangle(0, 0, outImage.Width, outImage.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

                AIP_Image imageOut = new AIP_Image();
                imageOut.type = AIP_ImageType.MEMORY;
                imageOut.memFormat = AIP_MemFormat.RGB;
                imageOut.width = (uint)imageOutData.Width;
                imageOut.height = (uint)imageOutData.Height;
                imageOut.buf = imageOutData.Scan0;


                // The zeroed parameters from InitializeData are registered first. dcmy and the
                // sharpness settings are changed afterwards on this local copy and reach the
                // library through EnhanceImage.
                AIPII_EnhanceParam enhanceParam = new AIPII_EnhanceParam();
                InitializeData(ref enhanceParam);
                result = _SDKCImgIntel.SetEnhanceParam(AIPII_OutputType.CORRECTION_PARAM, ref enhanceParam);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to set parameter.[error code: {0}]", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                enhanceParam.dcmy = dcmy;
                AIPII_AnalysisData analysisData = new AIPII_AnalysisData();
                // A signature such as the one I2Analyze stores in ImageData.I2AnalysisData can be
                // passed in, so the file is not analysed again.
                if (string.IsNullOrEmpty(signature))
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AnalyzeImage START");
                    // The signature is computed from the file at filepath, not from inImage's
                    // pixels.
                    result = _SDKCImgIntel.AnalyzeImage(filepath, AIPII_OutputType.CORRECTION_PARAM, ref analysisData);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AnalyzeImage END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to analyze image. [error code: {0}]", result);
                        ErrorCode errorCode = ToErrorCode(result);
                        if (errorCode == ErrorCode.OutOfMemory)
                        {
                            throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                        }

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                        return false;
                    }
                }
                else
                {
                    analysisData.signature = signature;
                }

                // With autoSetup false, the automatic colour and sharpness flags are forced off.
                // Otherwise only sharpnessPower is taken from the argument, and the flags keep the
                // values InitializeData gave them.
                if (!autoSetup)
                {
                    enhanceParam.autoColor = false;
                    enhanceParam.sharpness = false;
                }
                else
                {
                    enhanceParam.sharpnessPower = shrpnessPower;
                }

                result = _SDKCImgIntel.EnhanceImage(ref imageIn, ref imageOut, ref analysisData, ref enhanceParam, (string)null);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to enhance. [error code: {0}]", result);
                    ErrorCode errorCode = ToErrorCode(result);
                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                    }

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (ArgumentException ex)
            {
                string message = "Invalid PixelFormat.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message, ex);
            }
            catch (ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to edit CMYD.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                // Both bitmaps are unlocked first. On failure outImage is then disposed and
                // nulled, so the caller never keeps a half-written output, while inImage is only
                // unlocked.
                if (imageInData != null)
                {
                    inImage.UnlockBits(imageInData);
                }

                if (imageOutData != null)
                {
                    outImage.UnlockBits(imageOutData);
                }

                // 処理失敗時にnullにする。
                if (result != SDKCResultCode.NO_ERROR && outImage != null)
                {
                    outImage.Dispose();
                    outImage = null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像の解析を行う
        /// Ｉ２解析
        /// </summary>
        /// <param name="image">対象画像</param>
        public static void I2Analyze(ImageData image)
        {
            // Computes the analysis signature for image's current file and stores it in
            // I2AnalysisData, and does nothing when a signature is already stored. Unlike
            // EditCMYD, a failed analysis throws a ServiceAppException with the mapped error code
            // instead of returning false. A null image or a null file path also throws.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            try
            {
                if (image == null)
                {
                    string message = "Invalid argument.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, message);
                }

                // Ｉ２解析データが既に格納されていれば解析実行は不要。
                if (image.I2AnalysisData != null)
                {
                    return;
                }

                string curFilePath = image.CurFilePath;
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, String.Format("I2Analyze file:{0}", curFilePath));

                if (curFilePath == null)
                {
                    string message = "File path is null.";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, message);
                }

                AIPII_AnalysisData analysisData = new AIPII_AnalysisData();
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AnalyzeImage START");
                // The file on disk is analysed, not any bitmap in memory.
                int result = _SDKCImgIntel.AnalyzeImage(curFilePath, AIPII_OutputType.CORRECTION_PARAM, ref analysisData);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AnalyzeImage END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to analyze image. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(result), message);
                }

                // Only the signature string is kept; the rest of the analysis data is discarded.
                image.I2AnalysisData = analysisData.signature;
            }
            catch (ServiceAppException)
            {
                // 処理済みのため、ログ不要
                throw;
            }
            catch (ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "** Abort thread **");
            }
            catch (System.Exception ex)
            {
                string message = "Failed to analyze image.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// ファイルがサポート画像形式かをチェックする。
        /// </summary>
        /// <param name="image">対象画像</param>
        /// <returns>true : サポート画像, false : サポート対象外</returns>
        public static bool CheckFileSupport(ImageData image)
        {
            // Asks the base library whether the file is in a supported format and returns false
            // for any non-zero result. A null or empty path, and a null image, raise
            // NullReferenceException. That exception, like every other one here including a
            // ServiceAppException, is wrapped as a fatal ServiceAppException with
            // ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            try
            {
                String curFilePath = image.CurFilePath;
                if (String.IsNullOrEmpty(curFilePath))
                {
                    throw new NullReferenceException();
                }

                // 画像のサニタイズチェックを実施する。
                int result = _SDKCBaseProc.CheckFileSupport(curFilePath);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to check file.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// ホットフォルダの左右画像レイアウト変更パターンファイルパスを取得
        /// </summary>
        /// <param name="pageType">画像を貼り付けるページ種別</param>
        /// <param name="horizonNum">横向き画像の枚数</param>
        /// <param name="verticalNum">縦向き画像の枚数</param>
        /// <param name="templateDir">SDKC テンプレートディレクトリ</param>
        /// <returns>パターンファイルパス配列</returns>
        public static string[] CreateLayoutChangeList(PageType pageType, int horizonNum, int verticalNum, string templateDir)
        {
            // Lists template files for a page of the given type with exactly horizonNum horizontal
            // and verticalNum vertical frames. It first sets a template condition on the shared
            // handle, where it stays for later layout calls, then enumerates matching files in two
            // calls, count then fill, and returns their paths. ThinTop, ThinBack, unknown page
            // types and a failed condition return null. All exceptions, including the
            // out-of-memory ServiceAppException thrown below, reach the single handler and are
            // rewrapped with ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("horizonNum: {0}", horizonNum));
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("verticalNum: {0}", verticalNum));

                if (horizonNum < 0 && verticalNum < 0)
                {
                    var ErrorMsg = "Invalid horizon/vertical number.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, ErrorMsg);

                    return null;
                }

                string[] retArray;

                // SDKCに設定する条件を決める。
                AIPIO_TemplateCondition cond = new AIPIO_TemplateCondition();
                cond.type = 4;					// テンプレートインポート
                // Total frame count: 2 horizontal and 1 vertical give minFrame = maxFrame = 3, so
                // only three-frame templates are considered.
                cond.minFrame = (uint)(horizonNum + verticalNum);					// 最小枚数
                cond.maxFrame = cond.minFrame;					// 最大枚数
                SetTemplateConditionLoadXmlMode(ref cond);

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition START");
                // Written to the shared handle, where later layout calls on the same handle will
                // find it.
                int result = _SDKCImgOrg.SetTemplateCondition(handle, templateDir, ref cond);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    var ErrorMsg = string.Format("Failed to set template condition. (SDKC_ERR: {0})", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, ErrorMsg);

                    return null;
                }

                AIPIO_TemplateCriteria criteria = new AIPIO_TemplateCriteria();

                // フレームの枚数
                criteria.horizontalFrame = (uint)horizonNum;
                criteria.verticalFrame = (uint)verticalNum;

                // テンプレートの分野
                criteria.category = AIPIO_TemplateCategory.PICTURE;

                // テンプレートの種類
                switch (pageType)
                {
                    // PageType names and template types do not line up one to one: Front maps to
                    // COVER and Title maps to FRONT, while Middle and Colophon keep their names.
                    case PageType.Front:
                        criteria.type = AIPIO_TemplateType.COVER;
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, "pageType is Cover");
                        break;

                    case PageType.Title:
                        criteria.type = AIPIO_TemplateType.FRONT;
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, "pageType is Front");
                        break;

                    case PageType.Middle:
                        criteria.type = AIPIO_TemplateType.MIDDLE;
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, "pageType is Middle");
                        break;

                    case PageType.Colophon:
                        criteria.type = AIPIO_TemplateType.COLOPHON;
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, "pageType is Colophon");
                        break;

                    case PageType.ThinTop:
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, "pageType is thin top");
                        return null;

                    case PageType.ThinBack:
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, "pageType is ThinBack");
                        return null;

                    default:
                        return null;
                }

                uint fileCount = 0;
                // Reports only how many files match. A non-zero result is logged and, unless it
                // maps to OutOfMemory, execution continues with whatever count was returned.
                result = _SDKCImgOrg.EnumTemplateFilesWithNULL(handle, ref criteria, ref fileCount);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("EnumTemplateFiles <fileCount> Error code [{0}]", result));

                    ErrorCode errorCode = ToErrorCode(result);

                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, "Out ouf memory.");
                    }
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("fileCount is [{0}]", fileCount));
                // fileCount sizes the array; a count of 0 ends with an empty result array.
                AIPIO_TemplateFile[] templateFiles = new AIPIO_TemplateFile[fileCount];
                for (int i = 0; i < templateFiles.Length; i++)
                {
                    // Each entry gets a placeholder of exactly MAX_PATH characters: capacity 260,
                    // one NUL, then 259 '*' characters, giving length 260 before the second call
                    // fills in the real paths.
                    StringBuilder filePath = new StringBuilder(MAX_PATH);
                    filePath.Append('\0');
                    filePath.Append('*', filePath.Capacity - 1);
                    templateFiles[i].file = filePath.ToString();
                }

                // fileCount is passed by ref, but the result below is sized from
                // templateFiles.Length, which is the count from the first call.
                result = _SDKCImgOrg.EnumTemplateFiles(handle, ref criteria, templateFiles, ref fileCount);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("EnumTemplateFiles <get files> Error code [{0}]", result));

                    ErrorCode errorCode = ToErrorCode(result);

                    if (errorCode == ErrorCode.OutOfMemory)
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, errorCode, "Out ouf memory.");
                    }
                }

                //　テンプレート名を返す

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "Copy the file paths begin.");
                // Paths are copied out one by one, so the caller receives plain strings rather
                // than library structs.
                retArray = new string[templateFiles.Length];
                for (int i = 0; i < retArray.Length; i++)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("file [{0}]", templateFiles[i].file));
                    retArray[i] = templateFiles[i].file;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "Copy the file paths end.");

                return retArray;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to create layout file list.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        ///  SDKCの戻り値をエラーコードに変換
        /// </summary>
        /// <param name="errorCode">処理結果コード</param>
        /// <returns>エラーコード</returns>
        public static ErrorCode ToErrorCode(int errorCode)
        {
            // Maps a native result code to ErrorCode by its ten-thousands band. 0 is Success;
            // 10000-19999, 20000-29999 and 30000-39999 go to the helpers below; anything else,
            // such as a negative value or 40000, stays Unknown. Several callers compare the result
            // with ErrorCode.OutOfMemory to decide whether to throw instead of returning false.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            ErrorCode result = ErrorCode.Unknown;

            if (errorCode == 0)
            {
                result = ErrorCode.Success;
            }
            else if (errorCode >= 10000 && errorCode <= 19999)
            {
                // 10000系は予期せぬ状態
                result = ToErrorCode1xxxx(errorCode);
            }
            else if (errorCode >= 20000 && errorCode <= 29999)
            {
                // 20000系は画像解析、レイアウト、テンプレート
                result = ToErrorCode2xxxx(errorCode);
            }
            else if (errorCode >= 30000 && errorCode <= 39999)
            {
                // 30000系はライセンス
                result = ToErrorCode3xxxx(errorCode);
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            return result;
        }

        /// <summary>
        /// SDKCの戻り値をエラーコードに変換 (20000)
        /// </summary>
        /// <param name="errorCode">処理結果コード</param>
        /// <returns>エラーコード</returns>
        private static ErrorCode ToErrorCode2xxxx(int errorCode)
        {
            // Maps 20000 to 20002 to FileNotFound, 20003 to IO, 21001-21010 to Codec, 22001 to
            // InvalidFormat, 23001 to Initialize, 23002 to NoData, 23003-23005 to Parameter and
            // 23006-23008 to AutoLayout. Every other code in the band, for example 24000, gives
            // Unknown.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            ErrorCode result = ErrorCode.Unknown;

            if (errorCode == 20001)
            {
                result = ErrorCode.FileNotFound;
            }
            else if (errorCode <= 20002)
            {
                result = ErrorCode.FileNotFound;
            }
            else if (errorCode == 20003)
            {
                result = ErrorCode.IO;
            }
            else if (errorCode >= 21001 && errorCode <= 21010)
            {
                result = ErrorCode.Codec;
            }
            else if (errorCode == 22001)
            {
                result = ErrorCode.InvalidFormat;
            }
            else if (errorCode == 23001)
            {
                result = ErrorCode.Initialize;
            }
            else if (errorCode == 23002)
            {
                result = ErrorCode.NoData;
            }
            else if (errorCode >= 23003 && errorCode <= 23005)
            {
                result = ErrorCode.Parameter;
            }
            else if (errorCode >= 23006 && errorCode <= 23008)
            {
                // auto layout
                result = ErrorCode.AutoLayout;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            return result;
        }

        /// <summary>
        /// SDKCの戻り値をエラーコードに変換 (10000)
        /// </summary>
        /// <param name="errorCode">処理結果コード</param>
        /// <returns>エラーコード</returns>
        private static ErrorCode ToErrorCode1xxxx(int errorCode)
        {
            // Maps 10001 and 10002 to Initialize; 10003, 11002 and 11003 to Parameter; 11001 to
            // OutOfMemory; 12001-12003 to FileNotFound; 12004-12007 to IO; and 13001-13002 to
            // UnavailableImage. Other codes in the band give Unknown. 11001 is the only code in
            // all of ToErrorCode that yields OutOfMemory.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            ErrorCode result = ErrorCode.Unknown;

            if (errorCode == 10001)
            {
                result = ErrorCode.Initialize;
            }
            else if (errorCode == 10002)
            {
                result = ErrorCode.Initialize;
            }
            else if (errorCode == 10003)
            {
                result = ErrorCode.Parameter;
            }
            else if (errorCode == 11001)
            {
                result = ErrorCode.OutOfMemory;
            }
            else if (errorCode == 11002)
            {
                result = ErrorCode.Parameter;
            }
            else if (errorCode == 11003)
            {
                result = ErrorCode.Parameter;
            }
            else if (errorCode >= 12001 && errorCode <= 12003)
            {
                // 12001～12003は読み込み系
                result = ErrorCode.FileNotFound;
            }
            else if (errorCode >= 12004 && errorCode <= 12007)
            {
                // 12004～12007は出力系
                result = ErrorCode.IO;
            }
            else if (errorCode >= 13001 && errorCode <= 13002)
            {
                // 13000はExif系
                result = ErrorCode.UnavailableImage;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            return result;
        }

        /// <summary>
        /// SDKCの戻り値をエラーコードに変換 (30000)
        /// </summary>
        /// <param name="errorCode">処理結果コード</param>
        /// <returns>エラーコード</returns>
        private static ErrorCode ToErrorCode3xxxx(int errorCode)
        {
            // Only 30001-30006 map to Licence; any other code from 30000 to 39999 stays Unknown.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            ErrorCode result = ErrorCode.Unknown;

            if (errorCode >= 30001 &&
                errorCode <= 30006)
            {
                result = ErrorCode.Licence;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            return result;
        }

        /// <summary>
        /// DateTimeインスタンスに変換
        /// </summary>
        /// <param name="str">DateTime</param>
        /// <returns>DateTimeインスタンス</returns>
        static private Nullable<DateTime> ParseDateTime(string str)
        {
            // Reads fixed positions of an Exif-style "YYYY:MM:DD HH:MM:SS" string: characters 0-3
            // year, 5-6 month, 8-9 day, 11-12 hour, 14-15 minute and 17-18 second. The separator
            // characters are never checked. Null or empty returns a null DateTime?. A string
            // shorter than 19 characters throws ArgumentOutOfRangeException, non-digits throw
            // FormatException, and out-of-range parts such as month 13 throw from the DateTime
            // constructor.
            int year = 0, month = 0, date = 0, hour = 0, minute = 0, second = 0;

            if (String.IsNullOrEmpty(str))
            {
                return default(Nullable<DateTime>);
            }

            year = int.Parse(str.Substring(0, 4));
            month = int.Parse(str.Substring((5), 2));
            date = int.Parse(str.Substring(8, 2));
            hour = int.Parse(str.Substring(11, 2));
            minute = int.Parse(str.Substring(14, 2));
            second = int.Parse(str.Substring(17, 2));

            return new DateTime(year, month, date, hour, minute, second);
        }

        /// <summary>
        /// EnhanceParamの初期化
        /// </summary>
        /// <param name="enhanceParam">[Out] 初期化対象パラメータ</param>
        private static void InitializeData(ref AIPII_EnhanceParam enhanceParam)
        {
            // Sets every enhancement to off or zero, including all nine density, CMY and balance
            // channels, so the caller turns on only what it needs. outputType is CORRECTION_PARAM,
            // the same type EditCMYD and I2Analyze pass when analysing.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                enhanceParam.autoColor = false;
                enhanceParam.autoRedEye = false;
                enhanceParam.beautifulSkin = false;
                enhanceParam.beautifulSkinPower = 0;

                AIPII_DcmyKey dcmyKey = new AIPII_DcmyKey();
                dcmyKey.balance = new AIPII_CmyKey();
                dcmyKey.balance.c = 0;
                dcmyKey.balance.m = 0;
                dcmyKey.balance.y = 0;
                dcmyKey.cmy = new AIPII_CmyKey();
                dcmyKey.cmy.c = 0;
                dcmyKey.cmy.m = 0;
                dcmyKey.cmy.y = 0;
                dcmyKey.density = new AIPII_CmyKey();
                dcmyKey.density.c = 0;
                dcmyKey.density.m = 0;
                dcmyKey.density.y = 0;
                enhanceParam.dcmy = dcmyKey;

                enhanceParam.monotoneLevel = AIPII_Monotone.OFF;

                enhanceParam.noiseReduction = false;
                enhanceParam.noiseReductionPower = 0;
                enhanceParam.outputType = AIPII_OutputType.CORRECTION_PARAM;
                enhanceParam.sharpness = false;
                enhanceParam.sharpnessPower = 0;
                enhanceParam.textureEnhance = AIPII_TextureEnhanceMode.OFF;
                enhanceParam.textureEnhancePower = 0;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 異常をチェックする。
        /// </summary>
        /// <param name="image">画像情報</param>
        /// <param name="needCheckAnalyzeImage">分析画像の有無をチェック True : する。</param>
        /// <returns>チェック結果 true : 異常なし。</returns>
        protected static bool CheckCommon(ImageData image, Boolean needCheckAnalyzeImage)
        {
            // Guards calls to the organising library. A library that was never created throws a
            // fatal System error, while a zero handle or a null image only logs and returns false.
            if (_SDKCImgOrg == null)
            {
                string message = "Null object. (param: _SDKCImgOrg)";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message);
            }

            if (handle == IntPtr.Zero)
            {
                string message = "Failed to open autolayout handle.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                return false;
            }

            if (image == null)
            {
                string message = "Image data is null. (param: image)";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// レイアウト実行共通処理
        /// </summary>
        /// <param name="imageList">対象の画像一覧</param>
        /// <param name="imageDirectionDictionary">画像の向きの情報ディクショナリー</param>
        /// <param name="pageCount">ページ数</param>
        /// <param name="resolution">バージョン情報</param>
        /// <param name="templateDir">テンプレート格納先ディレクトリパス</param>
        /// <param name="methodName">呼び出している自機のメソッド名</param>
        /// <param name="isFaceDetectedImageOnly">人物写真の画像か</param>
        /// <param name="minFrame">テンプレートのコマ数下限</param>
        /// <param name="maxFrame">テンプレートのコマ数上限</param>
        /// <param name="enablePersonalizedLayout">最適化フラグ</param>
        /// <param name="personList">人物クラスターリスト</param>
        /// <returns>結果</returns>
        private static bool LayoutCommon(List<ImageData> imageList, Dictionary<ulong, double> imageDirectionDictionary, uint pageCount, uint resolution, string templateDir,
            string methodName, bool isFaceDetectedImageOnly, uint minFrame, uint maxFrame, bool enablePersonalizedLayout, List<Person> personList)
        {
            // Prepares the shared handle for ChangeLayout and ChangeLayoutWithTemplete. It clears
            // and re-adds the targets, sets the template condition unless a fixed template file
            // will be used, sends each image's rotation, layout orientation and user rating,
            // optionally registers person data, and runs the evaluation. It returns false at the
            // first failing call. OutOfMemoryException becomes a ServiceAppException with
            // ErrorCode.OutOfMemory. Behaviour is chosen by comparing methodName with literal
            // caller names, so those strings must match exactly.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;

                if (_SDKCImgOrg == null)
                {
                    string message = "Null object. (param: _SDKCImgOrg)";

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message);
                }

                // Null and empty lists are both rejected with false before the handle is checked.
                if (imageList == null)
                {
                    string message = "Image list is null. (param: imageList)";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                if (imageList.Count == 0)
                {
                    string message = "Image count is zero. (param: imageList)";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }


                //　handle は存在するのか
                if (handle == IntPtr.Zero)
                {
                    string message = "Failed to open autolayout handle.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                //　人物の顔画像がない場合は、ここで対象の画像をクリアする
                if (!isFaceDetectedImageOnly)
                {
                    // 対象の画像をクリアします。
                    result = _SDKCImgOrg.ClearTargetImages(handle);

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to clear target images. [error code: {0}]", result);
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                }

                // レイアウトを変更するだけなら下記の処理を行わない
                if (methodName != "ChangeLayoutWithTemplate")
                {
                    // テンプレートの条件を設定する
                    AIPIO_TemplateCondition cond = new AIPIO_TemplateCondition();
                    // Frame limits come straight from the caller. Both callers pass
                    // imageList.Count for both, so only templates with exactly one frame per image
                    // qualify.
                    cond.type = 4;					// テンプレートインポート
                    cond.minFrame = minFrame;					// 最小枚数
                    cond.maxFrame = maxFrame;					// 最大枚数
                    SetTemplateConditionLoadXmlMode(ref cond);

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition START");
                    //IO log
                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** TemplateCondition: minFrame={0}, maxFrame={1}, TemplateDir={2}", cond.minFrame, cond.maxFrame, templateDir));
                    // templateDir is handed to the library together with the frame range in the
                    // same call.
                    result = _SDKCImgOrg.SetTemplateCondition(handle, templateDir, ref cond);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to set template condition. (SDKC_ERR: {0})", result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                }

                // レイアウトの対象画像を設定する
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>[ROOP]AddTargetImage START");
                // Each image is added by AnalysisId, so it must already have been registered
                // through AnalyzeImage. The loop stops at the first image the library rejects.
                foreach (ImageData image in imageList)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Trace, string.Format("analyze id: {0}, file path: {1}", image.AnalysisId, image.CurFilePath));

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AddTargetImage START");
                    result = _SDKCImgOrg.AddTargetImage(handle, image.AnalysisId);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AddTargetImage END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to add target image. [file: {0}, error code: {1}]",
                            image.CurFilePath, result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>[ROOP]AddTargetImage END");

                // レイアウトを変更する場合は回転情報をSDKCに渡す。
                // 重要：保存して戻すのではなくレイアウト変更実行中だけの設定。
                if (methodName == "ChangeLayout" || methodName == "ChangeLayoutWithTemplate")
                {
                    // Both callers pass a name that enables this block, so every image gets its
                    // rotation, layout orientation and user rating sent before the evaluation.
                    // ResetImg4LayoutCommon later sets these back to neutral values.
                    foreach (ImageData image in imageList)
                    {
                        if (!SetImgRotation(image))
                        {
                            return false;
                        }

                        double tmpDirection;

                        // The dictionary is keyed by ImageID(), not AnalysisId.
                        if (!imageDirectionDictionary.TryGetValue(image.ImageID(), out tmpDirection))
                        {
                            // 向き情報が無い場合は指定なし扱い
                            tmpDirection = 0;
                        }

                        // 1 or more gives HORIZONTAL; exactly 0 gives NON_RESET; anything else,
                        // including negatives and fractions such as 0.5, gives VERTICAL. So 1.0 is
                        // horizontal, -1.0 vertical and 0.0 unchanged.
                        AIPIO_LayoutOrientationType layoutOrientationType =
                            tmpDirection >= 1 ? AIPIO_LayoutOrientationType.HORIZONTAL :
                            (tmpDirection == 0 ? AIPIO_LayoutOrientationType.NON_RESET : AIPIO_LayoutOrientationType.VERTICAL);

                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** SetImageLayoutOrientation: orientationType={0}", layoutOrientationType));
                        // Sent by AnalysisId right after the image's rotation. A failure returns
                        // false and leaves earlier images already changed on the handle.
                        result = _SDKCImgOrg.SetImageLayoutOrientation(handle, image.AnalysisId, layoutOrientationType);
                        if (result != SDKCResultCode.NO_ERROR)
                        {
                            string message = string.Format("Failed to set image layoutorientation. [error code: {0}]", result);

                            LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                            return false;
                        }

                        LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** SetImageUserRating: UserRating={0}", image.UserRating));
                        result = _SDKCImgOrg.SetImageUserRating(handle, image.AnalysisId, image.UserRating);
                        if (result != SDKCResultCode.NO_ERROR)
                        {
                            string message = string.Format("Failed to set image userrating. [error code: {0}]", result);

                            LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                            return false;
                        }
                    }
                }

                // 評価の条件を設定する
                AIPIO_EvaluationCondition evalCondition = new AIPIO_EvaluationCondition();
                evalCondition.evaluationMode = AIPIO_EvaluationMode.SMART_PHOTO;    // スマートフォトモード
                evalCondition.theme = AIPIO_ThemeType.NONE;
                // User ratings are enabled for this evaluation, right after each image's
                // UserRating was sent above.
                evalCondition.userRating = true;
                evalCondition.similarityMode = AIPIO_SimilarityMode.MODE_1;         // 画像類似判定モード1

                // person.xmlを使った最適化自動レイアウト
                if (methodName == "ChangeLayout" || methodName == "ChangeLayoutWithTemplate")
                {
                    AIPIO_SelectionCondition selection = new AIPIO_SelectionCondition();
                    selection.selectionMode = AIPIO_SelectionMode.NONE;
                    selection.sheetCount = pageCount;
                    if (enablePersonalizedLayout)
                    {
                        // Person classes and face clusters are registered before EvaluateImages,
                        // so they are on the handle when the evaluation runs.
                        SetPersons(personList, imageList);
                    }

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** EvaluateImages: sheetCount={0}", selection.sheetCount));
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>EvaluateImages START");
                    // The selection uses NONE with sheetCount equal to pageCount, which both
                    // callers set to 1.
                    result = _SDKCImgOrg.EvaluateImages(handle, ref evalCondition, ref selection);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>EvaluateImages END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to evaluate images. (SDKC_ERR: {0})", result);
                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (OutOfMemoryException oem)
            {
                // Caught separately so the error keeps the OutOfMemory code that callers check
                // for, instead of falling to the System handler.
                string message = "Failed to autolayout.";
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, oem.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, message, oem);
            }
            catch (System.Exception ex)
            {
                string message = "Failed to autolayout.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像の向き情報を設定
        /// </summary>
        /// <param name="image">画像情報</param>
        private static bool SetImgRotation(ImageData image)
        {
            // Sends one image's combined rotation to the library as an enumerated angle, and
            // returns false for an angle that is not a right angle or for a failed call. The angle
            // is truncated to an integer and inverted with (360 - a % 360) % 360. For example, 90
            // gives 270 and ROTATE_270, 450 gives the same, 0 stays 0, -90 gives 90 and ROTATE_90,
            // and 45 gives 315, which is rejected.
            AIPIO_RotationType rotation;

            // 回転角度算定する
            int aipRotation = (360 - ((int)image.IORotationPlusAllImageRotation % 360)) % 360;

            // 回転角度→列挙型変換
            if (aipRotation == 0)
            {
                rotation = AIPIO_RotationType.ORIGINAL;
            }
            else if (aipRotation == 90)
            {
                rotation = AIPIO_RotationType.ROTATE_90;
            }
            else if (aipRotation == 180)
            {
                rotation = AIPIO_RotationType.ROTATE_180;
            }
            else if (aipRotation == 270)
            {
                rotation = AIPIO_RotationType.ROTATE_270;
            }
            else
            {
                var message =  String.Format("Invalid rotate angle. [file: {0}, angle: {1}]", image.CurFilePath, aipRotation);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                return false;
            }

            // Set per analysis ID on the shared handle; ResetImgRotation later overwrites it with
            // NON_RESET.
            int result = _SDKCImgOrg.SetImageRotation(handle, image.AnalysisId, rotation);

            if (result != SDKCResultCode.NO_ERROR)
            {
                string message = string.Format("Failed to set image rotation. [error code: {0}]", result);

                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                return false;
            }
            //IO log
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** SetImageRotation: filepath={0}, rotationType={1}", image.CurFilePath, rotation));

            return true;
        }

        /// <summary>
        /// 画像配列に順番をつける
        /// </summary>
        /// <param name="imageList">画像リスト</param>
        /// <param name="pageCount">ページ数</param>
        /// <param name="isFaceDetectedImageOnly">人物写真が検出されている画像に限る</param>
        /// <param name="isLongTerm">4ヶ月以上のCD-R／長期保存</param>
        /// <returns>結果</returns>
        public static bool EvaluateImages(List<ImageData> imageList, uint pageCount, bool isFaceDetectedImageOnly, bool isLongTerm)
        {
            // Replaces the handle's target set with imageList and evaluates it. With
            // isFaceDetectedImageOnly, a selection of pageCount sheets is also made in the
            // long-term or dummy mode; otherwise the evaluation runs without a selection
            // condition. The three codes tested below return false. Any other non-zero result
            // throws a fatal ServiceAppException carrying the mapped ErrorCode. The targets stay
            // on the handle for a following AutoLayout.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;

                // 対象の画像をクリアします。
                result = _SDKCImgOrg.ClearTargetImages(handle);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to ClearTargetImages. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                // これのみをオーガナイズの対象とする情報群を設定する
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>[ROOP]AddTargetImage START");
                // Images are added by AnalysisId in list order. The first rejection returns false
                // with the earlier images already added.
                foreach (ImageData image in imageList)
                {
                    //IO log
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AddTargetImage START");
                    result = _SDKCImgOrg.AddTargetImage(handle, image.AnalysisId);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>AddTargetImage END");

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to add image. [error code: {0}]", result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>[ROOP]AddTargetImage END");

                AIPIO_EvaluationCondition condition = new AIPIO_EvaluationCondition();
                condition.evaluationMode = AIPIO_EvaluationMode.SMART_PHOTO;    // スマートフォトモード
                condition.theme = AIPIO_ThemeType.NONE;
                // User ratings are disabled here, unlike the evaluation in LayoutCommon.
                condition.userRating = false;
                condition.similarityMode = AIPIO_SimilarityMode.MODE_1;         // 画像類似判定モード1

                // 人物画像だけで、オートレイアウトをする場合は、ここで対象の画像を作成する。
                if (isFaceDetectedImageOnly)
                {
                    AIPIO_SelectionCondition selection = new AIPIO_SelectionCondition();
                    // Selection mode follows isLongTerm exactly as in AutoLayout, and sheetCount
                    // is the requested page count.
                    selection.selectionMode = GetSelectionMode(isLongTerm);
                    selection.sheetCount = pageCount;

                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>EvaluateImages START");
                    result = _SDKCImgOrg.EvaluateImages(handle, ref condition, ref selection);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>EvaluateImages END");
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>EvaluateImages START");
                    // The WithNULL variant is used when no selection condition is wanted.
                    result = _SDKCImgOrg.EvaluateImagesWithNULL(handle, ref condition);
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>EvaluateImages END");
                }

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to evaluate image. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    // person.xmlの読み込みに失敗(23261, 23262, 23268)した場合はfalseを返す
                    if (result == 23261 ||
                        result == 23262 ||
                        result == 23268)
                    {
                        return false;
                    }

                    ErrorCode errorCode = ToErrorCode(result);

                    throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to evaluate image.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 回転した画像を取得
        /// </summary>
        /// <param name="image">[OUT]画像情報</param>
        /// <param name="file">対象のファイルパス</param>
        /// <param name="rotation">角度</param>
        /// <param name="red">赤</param>
        /// <param name="green">緑</param>
        /// <param name="blue">青</param>
        /// <returns>処理結果</returns>
        public static bool RotateImage(ref Bitmap image, string file, Double rotation,
            Byte red, Byte green, Byte blue)
        {
            // Reads file through the base library and rotates it by rotation degrees into a new
            // 24bpp RGB bitmap. Returns false when the size query or the rotation fails. On
            // failure the finally block disposes image and sets it to null; when the size query is
            // what failed, that is the caller's bitmap. Other exceptions are rewrapped with
            // ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            BitmapData imageData = null;
            int result = 0;

            try
            {
                AIP_Image inImage = new AIP_Image();
                inImage.type = AIP_ImageType.FILE;
                inImage.file = file;

                uint width = 0;
                uint height = 0;
                // The output size is taken from the library for this angle, so the bitmap below
                // matches the rotated extent rather than the source size.
                result = _SDKCBaseProc.GetRotatedImageSize(ref inImage, rotation, ref width, ref height);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to get rotatedimage size. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    return false;
                }

                if (image != null)
                {
                    image.Dispose();
                }

                image = new Bitmap((int)width, (int)height, PixelFormat.Format24bppRgb);
                imageData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                AIP_Image outImage = new AIP_Image();
                outImage.type = AIP_ImageType.MEMORY;
                outImage.memFormat = AIP_MemFormat.RGB;
                outImage.width = (uint)image.Width;
                outImage.height = (uint)image.Height;
                outImage.buf = imageData.Scan0;

                // The three colour bytes are passed to the library together with the angle and
                // both image descriptions.
                result = _SDKCBaseProc.RotateImage(ref inImage, ref outImage, rotation, red, green, blue);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to rotate image. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to get rotate image.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                if (imageData != null)
                {
                    image.UnlockBits(imageData);
                }

                // 処理失敗時にnullにする。
                if (result != SDKCResultCode.NO_ERROR && image != null)
                {
                    image.Dispose();
                    image = null;
                }

                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// レイアウト可能かどうかチェック
        /// </summary>
        /// <param name="imageList">対象の画像一覧</param>
        /// <param name="pageCount">ページ数</param>
        /// <param name="resolution">バージョン情報</param>
        /// <param name="templateDir">テンプレート格納先ディレクトリパス</param>
        /// <param name="isFaceDetectedImageOnly">人物写真の画像か</param>
        /// <param name="minFrame">テンプレートのコマ数下限</param>
        /// <param name="maxFrame">テンプレートのコマ数上限</param>
        /// <param name="enablePersonalizedLayout">最適化フラグ</param>
        /// <param name="isLongTerm">4ヶ月以上のCD-R／長期保存</param>
        /// <returns>処理結果</returns>
        public static bool CheckLayoutPossibility(List<ImageData> imageList, uint pageCount, uint resolution, string templateDir, 
            bool isFaceDetectedImageOnly, uint minFrame, uint maxFrame, bool enablePersonalizedLayout, bool isLongTerm)
        {
            // Sets the template condition on the shared handle, then asks the library whether the
            // current targets can be laid out with the option set AutoLayout uses. For the
            // feasibility check, the three codes tested below return false, and any other non-zero
            // result throws a fatal ServiceAppException with the mapped code. The template
            // condition remains on the handle afterwards.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;

                // テンプレートの条件を設定する
                AIPIO_TemplateCondition cond = new AIPIO_TemplateCondition();
                cond.type = 4;					// テンプレートインポート
                cond.minFrame = minFrame;					// 最小枚数
                cond.maxFrame = maxFrame;					// 最大枚数
                SetTemplateConditionLoadXmlMode(ref cond);

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition START");
                // Unlike LayoutCommon, a failure here throws with the mapped code instead of
                // returning false.
                result = _SDKCImgOrg.SetTemplateCondition(handle, templateDir, ref cond);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to set template condition. (SDKC_ERR: {0})", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    ErrorCode errorCode = ToErrorCode(result);

                    throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                }

                AIPIO_LayoutOption option = new AIPIO_LayoutOption();
                #region AIPIO_LayoutOptionの設定
                // 選択方法
                option.selectionMode = GetSelectionMode(isLongTerm);

                // 配置方法
                option.positioningMode = AIPIO_PositioningMode.PPC;

                // Sheetの数
                option.sheetCount = pageCount;

                // 解像度
                option.resolution = resolution;

                option.random = false;
                option.allowCenter = true;
                option.autoTagging = false;
                option.useKeyPerson = enablePersonalizedLayout;
                #endregion

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>CheckLayoutPossibility START");
                // Only checks feasibility; nothing is laid out or exported, so AutoLayout still
                // has to be called.
                result = _SDKCImgOrg.CheckLayoutPossibility(handle, ref option);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>CheckLayoutPossibility END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to check layout possibility. (SDKC_ERR: {0})", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    // person.xmlの読み込みに失敗(23261, 23262, 23268)した場合はfalseを返す
                    if (result == 23261 ||
                        result == 23262 ||
                        result == 23268)
                    {
                        return false;
                    }

                    ErrorCode errorCode = ToErrorCode(result);

                    throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to check layout possibility.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 解析に関するオプションを設定する
        /// </summary>
        /// <param name="isFaceDetectedImageOnly">人物写真が検出されている画像に限る</param>
        /// <returns>true : 成功, false : 失敗</returns>
        public static bool SetAnalysisOption(bool isFaceDetectedImageOnly)
        {
            // Passes the single-image analysis options to the library on the current handle. Blur
            // and saturation analysis are off, exposure is centre-based, and face detection,
            // preImageComparison, preFaceRecognition and judgeOrientation are on. preAutoTagging
            // and pet detection are off. Only execFaceDetectedImageOnly follows the argument. A
            // non-zero result returns false.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;
                AIPIO_SingleAnalysisOption option = new AIPIO_SingleAnalysisOption();
                option.blurMode = AIPIO_BlurAnalysisMode.WITHOUT_BLUR;
                option.exposureMode = AIPIO_ExposureAnalysisMode.CENTER;
                option.saturationMode = AIPIO_SaturationAnalysisMode.WITHOUT_SATURATION;
                option.faceDetectionMode = AIPIO_FaceDetectionMode.WITH_FACE;
                option.preImageComparison = true;
                option.preFaceRecognition = true;
                option.preAutoTagging = false;
                option.judgeOrientation = true;
                option.execFaceDetectedImageOnly = isFaceDetectedImageOnly;
                option.petDetectionMode = AIPIO_PetDetectionMode.NONE;

                result = _SDKCImgOrg.SetAnalysisOption(handle, ref option);

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to set analysis option. [error code: {0}]", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to set analysis option.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 整理済みモードのハンドル取得
        /// </summary>
        public static void InitializeIOHandle()
        {
            // Replaces the shared handle. An open handle is closed first, and a failed close is
            // only logged. Then a new handle is opened, and a failed open throws a fatal
            // ServiceAppException with the mapped code. _SDKCImgOrg is used without a null check,
            // so Initialize must have succeeded. Nothing set on the old handle, such as targets,
            // template conditions or analysis options, is re-applied by this method.
            if (handle != IntPtr.Zero)
            {
                int result = _SDKCImgOrg.CloseHandle(handle);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to close autolayout handle. (SDKC_ERR: {0})", result);
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                }
            }

            int ret = _SDKCImgOrg.OpenHandle(out handle);
            if (ret != SDKCResultCode.NO_ERROR)
            {
                string message = string.Format("Failed to open  handle. (SDKC_ERR: {0})", ret);
                throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
            }
        }

        /// <summary>
        /// ImageProcessing（SDKC）モジュールへ顔認識データをセットする
        /// </summary>
        /// <param name="personList">人物クラスターリスト</param>
        /// <param name="imageList">画像情報リスト</param>
        public static void SetPersons(List<Person> personList, List<ImageData> imageList)
        {
            // Registers each person's class and the faces in their cluster with the shared handle.
            // A failed SetPersonClass is logged as a warning, and that person's faces are skipped.
            // A failed SetPersonCluster is logged and the loop continues. Registration can
            // therefore be partial while the method still completes normally. IO, access and
            // memory exceptions are rewrapped with matching codes, and anything else with
            // ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int ret = SDKCResultCode.NO_ERROR;

                foreach (var person in personList)
                {
                    // 顔認識データ（クラスターID単位）をセットする
                    ret = _SDKCImgOrg.SetPersonClass(handle, person.PersonCluster.clusterId, person.Class);

                    if (ret != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed SetPersonClass({0}, {1}). [SDKC_ERR: {2}]", person.PersonCluster.clusterId, person.Class, ret);

                        LogWriterCS.Instance.WriteLog(LogLevel.Warn, message);
                        continue;
                    }

                    // 背景・人物・背景人物を解析するが顔の情報が無い人物の顔認識データ（顔を特定するためのデータ）をセットする
                    uint analysisId;

                    foreach (var face in person.PersonCluster.PersonClusterFace)
                    {
                        // Find returns the first ImageData whose ImageID() equals the face's
                        // mediaId. With no match it returns null, reading AnalysisId throws
                        // NullReferenceException, and the general handler rewraps it with
                        // ErrorCode.System.
                        analysisId = imageList.Find(i => i.ImageID() == face.mediaId).AnalysisId;
                        ret = _SDKCImgOrg.SetPersonCluster(handle
                            , analysisId
                            , face.serialNumber
                            , face.importanceRank
                            , person.PersonCluster.clusterId);

                        if (ret != SDKCResultCode.NO_ERROR)
                        {
                            string message = string.Format("Failed SetPersonCluster({0}, {1}, {2}). [SDKC_ERR: {3}]", analysisId, face.serialNumber, person.PersonCluster.clusterId, ret);

                            LogWriterCS.Instance.WriteLog(LogLevel.Warn, message);
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO,  ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);

            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed SetPersons.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }


        /// <summary>
        /// ImageProcessing（SDKC）モジュールからクラスターの情報を取得する
        /// </summary>
        /// <param name="personClass">人物区分</param>
        /// <param name="imageList">画像情報リスト</param>
        public static Person[] GetPersons(int personClass, List<ImageData> imageList)
        {
            // Builds one Person per cluster ID the library holds for personClass. For each ID it
            // fetches the cluster's faces, converts them using imageList, then converts the
            // cluster using the same integer cast to PersonClass. An empty cluster list gives an
            // empty array. Library failures in the helpers throw ServiceAppException, which passes
            // through; IO, access and memory exceptions are rewrapped with matching codes.
            Person[] personArray = null;

            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                // 人物名単位でのクラスターIDを取得する
                uint[] clusterIDs = GetPersonClusterIDs(personClass);

                // One entry per cluster ID, in the order the library returned the IDs.
                personArray = new Person[clusterIDs.Length];

                for (int i = 0; i < clusterIDs.Length; i++)
                {
                    // クラスター単位でこれに含まれている顔の情報を取得する
                    PersonCluster person = new PersonCluster();
                    person.clusterId = clusterIDs[i];
                    // Every cluster built here starts with displayOrder -1.
                    person.displayOrder = -1;

                    AIPIO_PersonClusterFace[] faces = null;
                    faces = GetPersonClusterFaces(clusterIDs[i]);

                    // Each library face struct is converted together with imageList, which the
                    // converter receives for every face.
                    person.PersonClusterFace = Array.ConvertAll<AIPIO_PersonClusterFace, PersonClusterFace>(faces,
                        p => AIPIO_PersonClusterFaceExtention.Convert2Schema(p, imageList));

                    personArray[i] = PersonClusterExtention.Convert2Person(person, (PersonClass)personClass);
                }
            }
            catch (IOException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);

            }
            catch (OutOfMemoryException ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, ex.Message, ex);

            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed GetPersons.";

                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
            return personArray;
        }

        /// <summary>
        /// 人物名単位のクラスターIDを取得する
        /// </summary>
        /// <param name="personClass">人物区分</param>
        private static uint[] GetPersonClusterIDs(int personClass)
        {
            // Two-call pattern: the first call only reports how many cluster IDs exist for the
            // class, and the second fills an array of that size. Either failure throws a fatal
            // ServiceAppException with the mapped code. There is no catch, so other exceptions
            // reach the caller unchanged.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            uint[] clusterIDs = null;

            try
            {
                int ret = SDKCResultCode.NO_ERROR;
                uint clusterIDNum = 0;

                ret = _SDKCImgOrg.GetPersonClusterIDsWithNULL(handle, (AIPIO_PersonClass)personClass, ref clusterIDNum);

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed GetPersonClusterIDsWithNULL({0}). [SDKC_ERR: {1}]", personClass, ret);

                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }

                // The first call's count sizes the array exactly; a count of 0 gives an empty
                // array, and the second call is still made.
                clusterIDs = new uint[clusterIDNum];
                ret = _SDKCImgOrg.GetPersonClusterIDs(handle, (AIPIO_PersonClass)personClass, clusterIDs, ref clusterIDNum);

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed GetPersonClusterIDs({0}). [SDKC_ERR: {1}]", personClass, ret);

                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
            return clusterIDs;
        }

        /// <summary>
        /// クラスター単位で顔の情報を取得する。
        /// </summary>
        /// <param name="clusterId">クラスターID</param>
        private static AIPIO_PersonClusterFace[] GetPersonClusterFaces(uint clusterId)
        {
            // Same two-call pattern as GetPersonClusterIDs, for the faces of one cluster. A count
            // of zero yields an empty array after the second call.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            AIPIO_PersonClusterFace[] faces = null;

            try
            {
                int ret = SDKCResultCode.NO_ERROR;
                uint faceNum = 0;
                ret = _SDKCImgOrg.GetPersonClusterFacesWithNULL(handle, clusterId, ref faceNum);

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed GetPersonClusterFacesWithNULL({0}). [SDKC_ERR: {1}]", clusterId, ret);

                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }

                faces = new AIPIO_PersonClusterFace[faceNum];
                ret = _SDKCImgOrg.GetPersonClusterFaces(handle, clusterId, faces, ref faceNum);

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed GetPersonClusterFaces({0}). [SDKC_ERR: {1}]", clusterId, ret);

                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
            return faces;
        }

        /// <summary>
        /// クリップ画像をファイル出力します.
        /// </summary>
        /// <param name="srcImagePath">原画像パス</param>
        /// <param name="clipRect">クリップ範囲.</param>
        /// <param name="rotation">補正角度(0, 90, 180, 270)</param>
        /// <param name="distImagePath">出力先パス</param>
        public static void SaveClippedImageFile(string srcImagePath, Rectangle clipRect, double rotation, string distImagePath)
        {
            // Loads the whole source image into memory, cuts out clipRect, rotates it to the
            // requested angle and writes it to distImagePath as JPEG. Each failing library call
            // throws a fatal ServiceAppException with the mapped code. There is no catch, so other
            // exceptions, such as an ArgumentException from a zero-sized clipRect, reach the
            // caller unwrapped.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodIn);

            Bitmap srcBmp = null;
            BitmapData srcBmpData = null;
            Bitmap distBmp = null;
            BitmapData distBmpData = null;
            try
            {
                int ret = SDKCResultCode.NO_ERROR;
                uint srcWidth = 0;
                uint srcHeight = 0;

                // 元画像の画像サイズを取得する.
                ret = _SDKCBaseProc.GetImageSize(srcImagePath, ref srcWidth, ref srcHeight);
                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed AIP BaseProcess GetImageSize({0}). [SDKC_ERR: {1}]", srcImagePath, ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }

                // 原画像を取得する.
                srcBmp = new Bitmap((int)srcWidth, (int)srcHeight, PixelFormat.Format24bppRgb);
                // The source is decoded in full at its original size before any trimming.
                srcBmpData = srcBmp.LockBits(new Rectangle(0, 0, (int)srcWidth, (int)srcHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

                AIP_Image srcAipImage = new AIP_Image();
                srcAipImage.type = AIP_ImageType.MEMORY;
                srcAipImage.memFormat = AIP_MemFormat.RGB;
                srcAipImage.buf = srcBmpData.Scan0;
                srcAipImage.width = srcWidth;
                srcAipImage.height = srcHeight;

                // 原画像を読み込む.
                ret = _SDKCBaseProc.LoadImage(srcImagePath, ref srcAipImage);

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed AIP BaseProcess LoadImage({0}). [SDKC_ERR: {1}]", srcImagePath, ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }

                // 切り取った画像を作る。
                distBmp = new Bitmap(clipRect.Width, clipRect.Height, PixelFormat.Format24bppRgb);
                // The destination buffer has the clip's width and height, and the resize below
                // targets the same size.
                distBmpData = distBmp.LockBits(new Rectangle(0, 0, clipRect.Width, clipRect.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                AIP_Image distAipImage = new AIP_Image();
                distAipImage.type = AIP_ImageType.MEMORY;
                distAipImage.memFormat = AIP_MemFormat.RGB;
                distAipImage.buf = distBmpData.Scan0;
                distAipImage.width = (uint)clipRect.Width;
                distAipImage.height = (uint)clipRect.Height;

                // 指定のアングル画像へ回転させる
                AIP_RotationType aipRotation = AIP_RotationType.ORIGINAL;
                // Same inversion as SetImgRotation: 90 gives 270 and ROTATE_270, 270 gives 90 and
                // ROTATE_90, and 180 stays 180. Unlike SetImgRotation, an angle that is not a
                // right angle falls back to ORIGINAL instead of failing; 45 gives 315 and no
                // rotation.
                int tmpRotation = (360 - ((int)rotation % 360)) % 360;
                switch (tmpRotation)
                {
                    case 180:
                        aipRotation = AIP_RotationType.ROTATE_180;
                        break;

                    case 270:
                        aipRotation = AIP_RotationType.ROTATE_270;
                        break;

                    case 90:
                        aipRotation = AIP_RotationType.ROTATE_90;
                        break;

                    default:
                        aipRotation = AIP_RotationType.ORIGINAL;
                        break;
                }

                AIP_EditParam editParam = new AIP_EditParam();

                editParam.trim.width = (uint)clipRect.Width;
                editParam.trim.height = (uint)clipRect.Height;
                // clipRect X and Y are coordinates in the full source image loaded above.
                editParam.trim.x = (uint)clipRect.X;
                editParam.trim.y = (uint)clipRect.Y;
                editParam.rotate = aipRotation;
                editParam.resize.type = AIP_ResizeType.VERTICAL_HORIZONTAL;
                editParam.resize.width = (uint)clipRect.Width;
                editParam.resize.height = (uint)clipRect.Height;

                // Fills the clip buffer from the source buffer using trim, rotate and resize
                // together. The filled buffer is then saved as FORMAT_JFIF with IntPtr.Zero as the
                // last argument.
                ret = _SDKCBaseProc.EditImage(ref srcAipImage, ref distAipImage, ref editParam);

                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed AIP BaseProcess EditImage({0}). [SDKC_ERR: {1}]", srcImagePath, ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }

                // 画像をファイル保存する。
                ret = _SDKCBaseProc.SaveImage(ref distAipImage, distImagePath, AIP_FileFormat.FORMAT_JFIF, IntPtr.Zero);
                if (ret != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed AIP BaseProcess SaveImage({0}, {1}). [SDKC_ERR: {2}]", srcImagePath, distImagePath, ret);
                    LogWriterCS.Instance.WriteLog(LogLevel.Fatal, message);
                    throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(ret), message);
                }
            }
            finally
            {
                // Each bitmap is unlocked only if its LockBits succeeded, and disposed whether or
                // not it was locked.
                if (srcBmp != null)
                {
                    if(srcBmpData != null)
                    {
                        srcBmp.UnlockBits(srcBmpData);
                    }
                    srcBmp.Dispose();
                }
                if (distBmp != null)
                {
                    if (distBmpData != null)
                    {
                        distBmp.UnlockBits(distBmpData);
                    }

                    distBmp.Dispose();
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.MethodOut);
            }

        }

        /// <summary>
        /// テンプレートの条件を変更するメソッド
        /// </summary>
        /// <param name="templateDir">テンプレートがあるフォルダ</param>
        /// <param name="minFrame">テンプレートのコマ数下限</param>
        /// <param name="maxFrame">テンプレートのコマ数上限</param>
        public static void SetTemplateCondition(string templateDir, uint minFrame, uint maxFrame)
        {
            // Public form of the condition setup that LayoutCommon and CheckLayoutPossibility also
            // perform. It sets the frame range and load mode on the shared handle, where they stay
            // for later layout calls. A non-zero result throws a fatal ServiceAppException with
            // the mapped code; other exceptions are rewrapped with ErrorCode.System.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;

                // テンプレートの条件を設定する
                AIPIO_TemplateCondition cond = new AIPIO_TemplateCondition();
                cond.type = 4;					// テンプレートインポート
                cond.minFrame = minFrame;					// 最小枚数
                cond.maxFrame = maxFrame;					// 最大枚数
                SetTemplateConditionLoadXmlMode(ref cond);

                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition START");
                result = _SDKCImgOrg.SetTemplateCondition(handle, templateDir, ref cond);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>SetTemplateCondition END");

                if (result != SDKCResultCode.NO_ERROR)
                {
                    string message = string.Format("Failed to set template condition. (SDKC_ERR: {0})", result);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    ErrorCode errorCode = ToErrorCode(result);

                    throw new ServiceAppException(Errorlevel.Fatal, errorCode, message);
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to set template condition.";
                LogWriterCS.Instance.WriteLog(LogLevel.Fatal, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 選択方法を取得します
        /// </summary>
        /// <param name="isLongTerm">4ヶ月以上のCD-R／長期保存</param>
        /// <returns>選択方法</returns>
        private static AIPIO_SelectionMode GetSelectionMode(bool isLongTerm)
        {
            // AutoLayout, EvaluateImages and CheckLayoutPossibility all choose their selection
            // mode here, so all three use the same mode for the same flag.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);
            try
            {
                // 選択方法
                if (isLongTerm)
                {
                    // 選択方法　4ヶ月以上のCD-R／長期保存
                    return AIPIO_SelectionMode.LONG_TERM;
                }
                else
                {
                    //--------------------3:ダミー選択を行う
                    // 選択方法　通常4ヶ月以内のCD-R／短期保存
                    return AIPIO_SelectionMode.DUMMY;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像のファイル名を作成します。
        /// </summary>
        /// <param name="filename">作成対象ファイルのフルパス</param>
        /// <param name="lastUpdateTime">作成対象ファイルの最終更新日時</param>
        /// <param name="sizeBytes">作成対象ファイルのサイズ（Bytes）</param>
        /// <returns>作成したファイル名</returns>
        public static string CreateIOAnalyzeFileName(string filename, DateTime lastUpdateTime, long sizeBytes)
        {
            // Concatenates the full path, the last update time as a 14-digit yyyyMMddHHmmss string
            // and the size in decimal bytes, with no separators, and passes the result to
            // KEMUtility.GetSha256. For a 2048-byte file, the input ends with the 14 time digits
            // followed by "2048". Any change in path, time to the second, or size changes the
            // input string.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                string encResult = "";
                string srcStr = "";

                srcStr = filename;
                srcStr += lastUpdateTime.ToString("yyyyMMddHHmmss");
                srcStr += sizeBytes.ToString();

                KEMUtility kemUtility = new KEMUtility();

                // A false return is logged with the input string, and the caller receives an empty
                // name rather than an exception.
                if (!kemUtility.GetSha256(srcStr, out encResult))
                {
                    string message = string.Format("Failed to GetSha256 FileName{0}", srcStr);

                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                    encResult = "";
                }

                return encResult;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to CreateIOAnalyzeFileName.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.Message);

                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像情報をリセットします。
        /// </summary>
        /// <param name="imageList">画像リスト</param>
        /// <returns>処理結果 true：成功、 false：失敗</returns>
        private static bool ResetImg4LayoutCommon(List<ImageData> imageList)
        {
            // Undoes the temporary per-image settings that LayoutCommon sent for a layout change,
            // in the order rotation, layout orientation, user rating, and stops at the first step
            // that fails. There is no catch here, so exceptions reach the calling ChangeLayout
            // method's handlers.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ResetImgRotation START");
                bool result = ResetImgRotation(imageList);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ResetImgRotation END");

                if (!result)
                {
                    return false;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ResetImgLayoutOrientation START");
                result = ResetImgLayoutOrientation(imageList);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ResetImgLayoutOrientation END");

                if (!result)
                {
                    return false;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ResetImgUserRating START");
                result = ResetImgUserRating(imageList);
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, "<MEASURE>ResetImgUserRating END");

                if (!result)
                {
                    return false;
                }
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像情報に保持している画像の向きをリセットします。
        /// </summary>
        /// <param name="images">画像リスト</param>
        /// <returns>処理結果 true：成功、 false：失敗</returns>
        private static bool ResetImgRotation(List<ImageData> images)
        {
            // Sets NON_RESET for every image. A failure returns false with the images before it
            // already reset.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                AIPIO_RotationType aipRotation = AIPIO_RotationType.NON_RESET;

                foreach (ImageData image in images)
                {
                    int result = _SDKCImgOrg.SetImageRotation(handle, image.AnalysisId, aipRotation);

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to set image({0}) rotation. [error code: {1}]", image.CurFilePath, result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                    //IO log
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** SetImageRotation: filepath={0}, rotationType={1}", image.CurFilePath, aipRotation));
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像情報に保持している画像のレイアウト向きをリセットします。
        /// </summary>
        /// <param name="images">画像リスト</param>
        /// <returns>処理結果 true：成功、 false：失敗</returns>
        private static bool ResetImgLayoutOrientation(List<ImageData> images)
        {
            // Sends NON_RESET, the same value LayoutCommon uses for a direction of 0, to every
            // image, and stops at the first failure.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                //resetImgLayoutOrientation引数　(SDKC_I/F仕様書を参照)
                //0：横配置固定、1：縦配置固定、-1：ユーザー指定しない
                AIPIO_LayoutOrientationType layoutOrientationType = AIPIO_LayoutOrientationType.NON_RESET;

                foreach (ImageData image in images)
                {
                    int result = _SDKCImgOrg.SetImageLayoutOrientation(handle, image.AnalysisId, layoutOrientationType);

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to set image({0}) layout orientation. [error code: {1}]", image.CurFilePath, result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                    //IO log
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** SetImageLayoutOrientation: filepath={0}, layoutOrientationType={1}", image.CurFilePath, layoutOrientationType));
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像情報に保持している画像のユーザー評価をリセットします。
        /// </summary>
        /// <param name="images">画像リスト</param>
        /// <returns>処理結果　true：成功、　false：失敗</returns>
        private static bool ResetImgUserRating(List<ImageData> images)
        {
            // Sets each image's rating to 0 on the handle only. ImageData.UserRating is not
            // changed, so the next layout change sends the stored rating again.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                //setImageUserRating引数　(SDKC_I/F仕様書を参照)
                //ユーザー評価値（0～99）
                uint userRating = 0;

                foreach (ImageData image in images)
                {
                    int result = _SDKCImgOrg.SetImageUserRating(handle, image.AnalysisId, userRating);

                    if (result != SDKCResultCode.NO_ERROR)
                    {
                        string message = string.Format("Failed to set image({0}) user rating. [error code: {1}]", image.CurFilePath, result);

                        LogWriterCS.Instance.WriteLog(LogLevel.Error, message);

                        return false;
                    }
                    //IO log
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, string.Format("***IO API call*** SetImageUserRating: filepath={0}, userRating={1}", image.CurFilePath, userRating));
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// 画像サイズ取得
        /// </summary>
        /// <param name="filepath">対象ファイルパス</param>
        /// <param name="size">画像サイズ</param>
        /// <returns>true : 成功, false : 失敗</returns>
        public static bool GetImageSize(string filepath, ref Size size)
        {
            // Returns the pixel size the base library reports for the file. A null path is logged
            // and returns false; a failed library call returns false without logging. There is no
            // try block, so exceptions, such as a NullReferenceException before Initialize, reach
            // the caller.
            if (filepath == null)
            {
                string message = "Failed to GetImageSize";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                return false;
            }

            uint width = 0;
            uint height = 0;
            // size is written only after a successful call, so on false the caller's Size keeps
            // its previous value.
            int ret = _SDKCBaseProc.GetImageSize(filepath, ref width, ref height);
            if (ret != SDKCResultCode.NO_ERROR)
            {
                return false;
            }
            size.Width = (int)width;
            size.Height = (int)height;
            return true;
        }

        /// <summary>
        /// 画像合成
        /// </summary>
        /// <param name="x">合成位置(x)</param>
        /// <param name="y">合成位置(y)</param>
        /// <param name="imageFilePath">合成ターゲット画像パス</param>
        /// <param name="barcodeFilePath">バーコード(合成物)画像パス</param>
        /// <returns>true: 成功　false: 失敗</returns>
        public static bool ComposeImage(int x, int y, string imageFilePath, string barcodeFilePath)
        {
            // Overlays the image at barcodeFilePath onto the image at imageFilePath at position x,
            // y with premultiplied alpha. Both are described by path only through SetAIPImage.
            // Returns false when either size lookup or the composition fails; exceptions are not
            // caught.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                int result = 0;
                AIP_Image image = new AIP_Image();
                AIP_Image overlayImage = new AIP_Image();

                // 画像情報を取得
                if (!SetAIPImage(imageFilePath, ref image))
                {
                    return false;
                }

                // 合成対象画像情報を取得
                if (!SetAIPImage(barcodeFilePath, ref overlayImage))
                {
                    return false;
                }

                // The base image struct is passed as both first and third argument, so source and
                // destination are the same description.
                result = _SDKCBaseProc.ComposeImages(ref image, ref overlayImage, ref image, x, y, AIP_CompositionType.PREMULTIPLIED_ALPHA);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    return false;
                }
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// AIPで使用する画像の構造体を作る
        /// </summary>
        /// <param name="filePath">画像情報</param>
        /// <param name="image">画像データが入る構造体</param>
        private static bool SetAIPImage(string filePath, ref AIP_Image image)
        {
            // Describes a file for the base library: type FILE, the path, the size from
            // GetImageSize, and fileFormat always FORMAT_JFIF whatever the file's real format.
            // When the size cannot be read it returns false and leaves image untouched.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                Size size = new Size();
                if (!GetImageSize(filePath, ref size))
                {
                    return false;
                }
                image.type = AIP_ImageType.FILE;
                image.file = filePath;
                image.fileFormat = AIP_FileFormat.FORMAT_JFIF;
                image.width = (uint)size.Width;
                image.height = (uint)size.Height;

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }

        /// <summary>
        /// テンプレートの条件を変更するメソッド
        /// </summary>
        /// <param name="cond">[Out]テンプレートの条件</param>
        private static void SetTemplateConditionLoadXmlMode(ref AIPIO_TemplateCondition cond)
        {
            // Completes a template condition after the caller has set type and frame range: it
            // adds mode 0 and an auto-generate option whose five values are all NaN. Every
            // template condition built in this class passes through here, so all of them use the
            // same load mode.
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodIn);

            try
            {
                // XMLファイル名を指定したロードモード
                cond.mode = 0;

                AIPIO_TemplateGenerateOption autoGenerateOption = new AIPIO_TemplateGenerateOption();
                autoGenerateOption.templateWidth = double.NaN;
                autoGenerateOption.templateHeight = double.NaN;
                autoGenerateOption.minFrameRate = double.NaN;
                autoGenerateOption.margin = double.NaN;
                autoGenerateOption.faceProhibitionWidth = double.NaN;
                cond.autoGenerateOption = autoGenerateOption;

            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodOut);
            }
        }
    }
}
