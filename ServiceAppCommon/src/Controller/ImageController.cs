/*
 * Loads, checks, edits and renders photos held in ImageData objects. Initialize copies limits and
 * thresholds from CommonData and recreates three named mutexes; the read paths hold one of them
 * while they read, and UnInitialize closes all three. MetaData must be filled by ReadMetaData
 * before the checks and reads that use it. Editing keeps the trim area, scale and rotation in
 * EditData in full-size, unrotated pixels, and Zoom, Trimming and the Can* checks map between that
 * and the rotated frame. Most methods wrap unexpected errors in ServiceAppException, and IO errors
 * while reading become NoMedia when the media or file is gone.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using NorsaVex.Log;

using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// サーバーで使用する自作コンポーネント
    /// </summary>
    public class ImageController
    {
        #region "------------------------Private Constant -----------------------"
        /// <summary>
        /// A full turn in degrees. Rotation sums are reduced with % against it, so 270 plus 180 is
        /// stored as 90. Zoom and CanZoom use 360 minus an angle as the inverse turn that brings a
        /// rectangle back from the rotated frame; for a zero angle that is 360, which the extra %
        /// turns back into 0.
        /// </summary>
        private const int CIRCLE_ANGLE      = 360;
        /// <summary>
        /// Side of the square box the small thumbnail is fitted into. ReadThumbnail scales the
        /// large thumbnail down to the fitted size, so a 4000x3000 photo gives roughly 160x120 and
        /// a 3000x4000 one roughly 120x160. The 16-pixel floor is applied afterwards.
        /// </summary>
        private const int SMALL_THUMB_SIZE  = 160;
        /// <summary>
        /// Side of the square box for the large thumbnail, which ReadLargeThumbnail reads through
        /// ReadMiddleImage. The small thumbnail is drawn from this bitmap rather than from the
        /// file, so changing this size also changes how much detail the small one has.
        /// </summary>
        private const int LARGE_THUMB_SIZE  = 320;
        private const int ANALYZE_THUMB_SIZE= 480;
        /// <summary>
        /// Floor in pixels for each side of a small thumbnail. It is also the smallest trim side
        /// CanZoom lets a zoom step produce. Raising it stretches thin images more in thumbnails
        /// and stops zooming in earlier.
        /// </summary>
        private const int SKKII_MIN_IMAGE_SIZE = 16;

        #endregion

        #region "------------------------Public Constants -----------------------"
        /// <summary>
        /// Names of the three shared mutexes. The Global\ prefix puts them in the machine-wide
        /// kernel namespace, so every process and session using the same string opens the same
        /// object. While any process holds one, the methods here that wait on it stay blocked. The
        /// verbatim and escaped spellings of the backslash produce the same string.
        /// </summary>
        public const string MutexName_SuspendOutput_LoadImage = @"Global\{3A6DE7B4-8705-4379-A7C1-91111FE093ED}";
        public const string MutexName_SuspendOutput_AnalyzeImage = "Global\\{8858C1BB-9273-467e-B910-F87281CF1FF3}";
        public const string MutexName_SuspendOutput_3DPreview = "Global\\{EA152485-B43F-44f8-932A-265B5D41CF64}";


        #endregion

        #region "------------------------Private Static Field--------------------"
        /// <summary>
        /// Colour written into the blue, green and red bytes of every pixel with any opacity in
        /// ColorAdjust4MaskImage. It is a static field without readonly, so an assignment anywhere
        /// changes it for every ImageController at once.
        /// </summary>
        private static Color  MASKIMAGE_COLOR = Color.Orange;
        #endregion


        #region "------------------------Private Field--------------------------"

        /// <summary>
        /// Interpolation mode applied to every Graphics object this class draws with: Resize,
        /// TrimmingAndResizeGDIplus and Trimming(ImageData). Initialize sets it together with the
        /// other limits. The draws read it on each call, so a second Initialize with a new
        /// configuration takes effect at the next draw.
        /// </summary>
        private System.Drawing.Drawing2D.InterpolationMode _interpolationMode;
        /// <summary>
        /// Gives access to FileListController. When an IO error comes back, ReadExifThumbnail,
        /// ReadMetaData and ReadMiddleImage ask it whether media is still present, to choose
        /// between rethrowing the IO error and throwing NoMedia. It is read only on those error
        /// paths.
        /// </summary>
        private ScreenData          _screenData;
        /// <summary>
        /// Lower bound per side in pixels. IsAvailable and IsAvailableAddImage compare width and
        /// height against it separately. ReadMetaData passes it to ImageHelper.GetMetaData, which
        /// decides there whether the file is accepted at all.
        /// </summary>
        private Size                _minImageSize;
        /// <summary>
        /// Upper bound per side, used in the same three places as _minImageSize. Example: a maximum
        /// of 8000x8000 rejects a 9000x2000 image on its width, even though its area is small.
        /// </summary>
        private Size                _maxImageSize;
        /// <summary>
        /// Zoom-in ceiling, as a percentage of the fit-to-frame ratio, read only by CanZoom. Zoom
        /// never checks it itself.
        /// </summary>
        private int                 _maxScaleValue;
        // ダウンロード用サムネイル/大サムネイルの読み込み上限
        private int     _smallThumbImageReadLimit;
        private int     _largeThumbImageReadLimit;
        /// <summary>
        /// Colour setup handed to CalcDCMY by EditCMYD: default C, M and Y, per-channel density
        /// values, balance offsets and key steps. EditCMYD also reads its sharpness power for the
        /// image library. Only Initialize sets it.
        /// </summary>
        private IndividualSetupParam    _individualSetupParam;
        // サムネイルの読み込みをSuspend指示する同期オブジェクト
        private System.Threading.Mutex  _mutex4LoadImage;
        // 解析用の読込をSuspend指示する同期オブジェクト
        private System.Threading.Mutex  _mutex4AnalyzeImage;
        // 3Dプレビュー用の読込をSuspend指示する同期オブジェクト
        private System.Threading.Mutex  _mutex43DPreview;

        #endregion

        #region "------------------------Protected Field--------------------------"
        // ファイルパスのバイト数上限
        protected int _filePathByteCount;

        #endregion


        #region "------------------------Private Property--------------------"
        /// <summary>
        /// 3DプレビューのMutex
        /// </summary>
        public System.Threading.Mutex Mutex43DPreview
        {
            // Returns the 3D preview mutex that CreateMutex stored. The setter stores any mutex,
            // or null, without closing the one it replaces. Whatever is stored at that point is
            // what DisposeMutex closes on the next Initialize or UnInitialize.
            get
            {
                return this._mutex43DPreview;
            }
            set
            {
                this._mutex43DPreview = value;
            }
        }

        /// <summary>
        /// Maximum accepted ratio of long side to short side. The comparison is strict, so an image
        /// exactly at the limit passes: with 2.5, 5000x2000 is accepted and 5001x2000 is rejected.
        /// </summary>
        private double     _aspectImage;
        /// <summary>
        /// Threshold read only by SetImageWarningFlag. An image that falls short on either side
        /// gets LowResolWarning but is still accepted, unlike with the min and max size limits.
        /// </summary>
        private Size        _lowResolWarning;
        /// <summary>
        /// Percentage that CheckRoughImage compares with EditData.Scale times 100. It is a public
        /// field, so it can be changed directly as well as through Initialize.
        /// </summary>
        public int          _printScale;
        /// <summary>
        /// Size whose long-over-short ratio becomes the warning threshold returned by
        /// AspectWarning. Only the ratio matters, so 1600x1200 and 4x3 give the same warning.
        /// </summary>
        private Size        _aspectWarningSize;
        public Size AspectWarningSize
        {
            get
            {
                return this._aspectWarningSize;
            }
            set
            {
                this._aspectWarningSize = value;
            }
        }
        public double AspectWarning
        {
            get
            {
                // The aspect ratio of the configured warning size, long side over short side, so
                // it does not depend on the orientation of the setting. Example: 4x3 or 3x4 both
                // give 1.333. A zero side divides to infinity.
                double max = 0.0;
                double min = 0.0;
                // When both sides are equal this branch gives 1.0, so every image that is not
                // exactly square exceeds it and gets AspectWarning.
                if (this._aspectWarningSize.Width >= this._aspectWarningSize.Height)
                {
                    max = this._aspectWarningSize.Width;
                    min = this._aspectWarningSize.Height;
                }
                else
                {
                    max = this._aspectWarningSize.Height;
                    min = this._aspectWarningSize.Width;
                }
                return max / min;
            }
        }
        #endregion
        
        #region "------------------------Public Method----------------------"
        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(CommonData commonData)
        {
            // The sizes, thresholds and numbers are copied into fields here, so a later change to
            // commonData is not seen until Initialize runs again. ScreenData and
            // IndividualSetupParam are stored as the objects CommonData returns. Every method that
            // reads these fields assumes Initialize has already run.
            this._interpolationMode     = commonData.Config.InterpolationMode;
            this._screenData            = commonData.ScreenData;
            this._minImageSize          = commonData.Config.MinImageSize;
            this._maxImageSize          = commonData.Config.MaxImageSize;
            this._maxScaleValue         = commonData.Config.MaxScaleValue;
            this._smallThumbImageReadLimit = commonData.SmallThumbImageReadLimit;
            this._largeThumbImageReadLimit = commonData.LargeThumbImageReadLimit;
            this._individualSetupParam  = commonData.IndividualSetupParam;
            // This is the acceptance limit used by IsAvailable. AspectWarningSize, set below, only
            // raises a warning.
            this._aspectImage           = commonData.Config.AspectImage;
            this._lowResolWarning       = commonData.LowResolWarning;
            this._filePathByteCount     = commonData.Config.FilePathByteCount;
            this._printScale            = commonData.PrintScale;
            this._aspectWarningSize       = commonData.AspectWarningSize;
        
            DisposeMutex();
            // Disposing first makes Initialize safe to repeat without leaking handles. The named
            // Global mutexes are shared with other processes and are created here without being
            // owned.
            CreateMutex();
        }

        
        /// <summary>
        /// Closes the three mutexes and sets them to null. After that, the read paths that
        /// null-check _mutex4LoadImage run without waiting, and Initialize can create the mutexes
        /// again.
        /// </summary>
        public void UnInitialize()
        {
            DisposeMutex();
        }

        /// <summary>
        /// Mutexのリソースを破棄する
        /// </summary>
        private void DisposeMutex()
        {
            // サムネイルの読込suspend用Mutexを解放する
            if (_mutex4LoadImage != null)
            {
                // Close releases only this process's handle; the named object stays in the kernel
                // while another process still has it open. Setting the field to null lets
                // DisposeMutex run twice without touching a closed handle.
                _mutex4LoadImage.Close();
                _mutex4LoadImage = null;
            }

            // 解析用の読込suspend用Mutexを解放する
            if (_mutex4AnalyzeImage != null)
            {
                _mutex4AnalyzeImage.Close();
                _mutex4AnalyzeImage = null;
            }

            // Mutexを解放する
            if (_mutex43DPreview != null)
            {
                _mutex43DPreview.Close();
                _mutex43DPreview = null;
            }
        }
        /// <summary>
        /// Mutexを生成する
        /// </summary>
        private void CreateMutex()
        {
            // サムネイルの読込suspend用Mutexを生成する
            _mutex4LoadImage = new System.Threading.Mutex(false, MutexName_SuspendOutput_LoadImage);

            // 解析用の読込suspend用Mutexを生成する
            _mutex4AnalyzeImage = new System.Threading.Mutex(false, MutexName_SuspendOutput_AnalyzeImage);

            // Mutexを生成する
            _mutex43DPreview = new System.Threading.Mutex(false, MutexName_SuspendOutput_3DPreview);
        }


        /// <summary>
        /// 指定されたイメージを追加可能かどうか
        /// </summary>
        /// <param name="image">追加するイメージ</param>
        /// <returns>追加可能の場合だけ、true。</returns>
        public virtual bool IsAvailableAddImage(ImageData image)
        {
            // Runs the same checks as IsAvailable except the hidden-file test. Missing metadata,
            // an unsupported file, a side outside the min and max, or an aspect ratio above the
            // limit each give false. Only an image that passes all of them has its warning flags
            // updated.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                // A null image throws instead of returning false. The ServiceAppException catch
                // below rethrows it unchanged, so it keeps ErrorCode.Argument rather than being
                // rewrapped as System by the general catch. The same pattern runs through the
                // other methods here.
                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                // Without metadata no size is known, so the image is reported as unavailable
                // without a log line. ReadMetaData has to fill MetaData first.
                if (image.MetaData == null) { return false; }

                if (false == ServiceApp.Common.Helper.ImageHelper.CheckFileSupport(image))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Not supported image file. [{0}]", image.OriginalFilePath));
                    return false;
                }
                // Both bounds are inclusive. Example: with a minimum width of 640 and a maximum of
                // 8000, widths 640 and 8000 pass while 639 and 8001 are rejected. Height is
                // checked separately below with the same rule.
                if (image.MetaData.Width < this._minImageSize.Width || image.MetaData.Width > this._maxImageSize.Width)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Size not available. [Width: {0}pixel]", image.MetaData.Width));
                    return false;
                }

                if (image.MetaData.Height < this._minImageSize.Height || image.MetaData.Height > this._maxImageSize.Height)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Size not available. [Height: {0}pixel]", image.MetaData.Height));
                    return false;
                }

                // Long side over short side, so portrait and landscape are treated the same.
                // Example: 6000x2000 gives 3.0, rejected when the limit is 2.5.
                double dMax = Math.Max(image.MetaData.Width, image.MetaData.Height);
                double dMin = Math.Min(image.MetaData.Width, image.MetaData.Height);
                double aspectImage = dMax / dMin;
                // The comparison is strict, so a ratio equal to the limit is accepted.
                if (aspectImage > this._aspectImage)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Aspect ratio is not available. [1 : {0}]", aspectImage));
                    return false;
                }

                // This is reached only when every check passed, so a rejected image never gets new
                // warning flags. Flags already set on it earlier are left as they are.
                SetImageWarningFlag(image);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to check if image is available.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }

            return true;
        }

        /// <summary>
        /// 指定されたファイルから、イメージを読み込む
        /// </summary>
        /// <param name="image">ファイルから読み込んだイメージ</param>
        /// <param name="filePath">読み込み可能なイメージファイル</param>
        public void ReadImage(ref Bitmap image, string filePath)
        {
            // Wraps ImageHelper.ReadImage and turns each failure type into a ServiceAppException
            // code. The bitmap comes back through the ref argument and belongs to the caller.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                #region "--------------------Arguments Exception--------------------"

                // A null path throws ArgumentException, which the ArgumentException handler below
                // turns into ErrorCode.IO with this message.
                if (filePath == null)
                {
                    throw new ArgumentException("filePath is null.");
                }

                #endregion

                // イメージ読み込み
                ServiceApp.Common.Helper.ImageHelper.ReadImage(ref image, filePath);
            }
            catch (ServiceAppException) { throw; }
            catch (System.IO.FileNotFoundException ex)
            {
                // FileNotFoundException derives from IOException, so this handler must stay above
                // the IOException one. Moved below it, a missing file would be reported as IO
                // instead of FileNotFound.
                string errMsg = "File not found.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, errMsg, ex);
            }
            catch (System.IO.IOException ex)
            {
                string errMsg = "I/O Error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, errMsg, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                // Out of memory is wrapped without a log line. GDI+ also raises
                // OutOfMemoryException for image data it cannot decode, so this code can mean a
                // bad file as well as real memory pressure.
                string errMsg = "OutOfMemory Error.";
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, errMsg, ex);
            }
            catch (System.ArgumentException ex)
            {
                // Argument errors, including the null path above, are reported as IO with the
                // original message, not as Argument.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "Catch ArgumentException.");
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, ex.Message, ex);
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to read image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 指定されたファイルから、縦横の小さい方が指定サイズを満たす最小サイズのイメージを読み込む
        /// </summary>
        /// <param name="image">ファイルから読み込んだイメージ</param>
        public bool ReadImage4Edit(ImageData image, double scale)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            
            try
            {
                #region "--------------------Arguments Exception--------------------"
                // The wait comes before the argument checks, so even a call with a null image
                // waits for the load mutex. Every exit after that point, including the argument
                // exceptions and the early false return, passes through the finally that releases
                // it.
                try
                {
                    // 読込完了までsuspend targetにする
                    if (_mutex4LoadImage != null)
                    {
                        // Holding the shared named load mutex keeps other holders of it paused
                        // while this read runs; an abandoned mutex still counts as acquired, so
                        // the exception is ignored.
                        _mutex4LoadImage.WaitOne();
                    }
                }
                catch (System.Threading.AbandonedMutexException) { }

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                // EditImage is created on demand so the Original check below has an object to
                // read. This happens before MetaData is checked, so a call that then throws still
                // leaves an empty EditImage behind.
                if (image.EditImage == null)
                {
                    image.EditImage = new ImageBmp();
                }

                // When an edit original is already loaded, nothing is read and false is returned;
                // the mutex is still released in finally.
                if (image.EditImage.Original != null)
                {
                    return false;
                }

                string filePath = image.CurFilePath;
                MetaData metaData = image.MetaData;
                if (metaData == null)
                {
                    string msg = "MetaData is null. Please run ReadMetaData() at first.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }
                #endregion


                // The target starts as the full metadata size, and ScaleSize then multiplies it.
                // Example: 4000x3000 at scale 0.25 asks for roughly 1000x750; ScaleSize decides
                // the exact rounding.
                Size size;
                size = new Size();
                size.Width = metaData.Width;
                size.Height = metaData.Height;
                // Reads the image at metadata size times scale. ReadMiddleImage may return an
                // image larger than this size.
                size = AlroBex.Utility.ImageUtility.ScaleSize(size, scale);
                Bitmap imgMiddle = null;

                // A false result is turned into UnavailableImage, with the path in the message. IO
                // failures inside ReadMiddleImage have already become NoMedia when the media or
                // file was gone, and they reach the ServiceAppException catch unchanged.
                if (!this.ReadMiddleImage(ref imgMiddle, filePath, size))
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.UnavailableImage, "file: " + filePath + " Read Image Error.");
                }

                if (image.EditImage == null)
                {
                    image.EditImage = new ImageBmp();
                }
                // From here the bitmap belongs to EditImage.Original. EditCMYD uses it as the
                // source for every Disp it builds, and CalcDisplayTrimArea uses its size to scale
                // the trim area.
                image.EditImage.Original = imgMiddle;

                // EditData is created if missing so the trim check below has an object to read.
                if (image.EditData == null)
                {
                    image.EditData = new EditImageData();
                }

                // A new edit session starts with the trim area covering the whole image in
                // full-size pixel coordinates.
                if (image.EditData.TrimArea.IsEmpty)
                {
                    image.EditData.TrimArea = new Rectangle(0, 0, image.MetaData.Width, image.MetaData.Height);
                }

                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.IO.FileNotFoundException ex)
            {
                string errMsg = "File not found.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, errMsg, ex);
            }
            catch (System.IO.IOException ex)
            {
                string errMsg = "I/O Error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, errMsg, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                string errMsg = "OutOfMemory Error.";
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory , errMsg, ex);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // The abort is logged and passed on as it is, so the general handler further down
                // does not wrap it into a ServiceAppException.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to read image";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally
            {
                // 読込完了
                if (_mutex4LoadImage != null)
                {
                    // Released on every path once the wait above has run, including the false
                    // return for an Original that is already loaded. A read that returns early
                    // therefore does not keep other processes paused.
                    _mutex4LoadImage.ReleaseMutex();
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 指定されたファイルから、エクスジフサムネイルを読み込む
        /// </summary>
        /// <param name="image">ファイルから読み込んだイメージ</param>
        public bool ReadExifThumbnail(ImageData image)
        {
            // Fills ThumbnailSmall from the thumbnail embedded in the file's EXIF data instead of
            // decoding the full image. Unlike ReadThumbnail, it takes no load mutex and does not
            // mark the image broken on failure; it only logs a warning and returns false.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                // An existing small thumbnail counts as success, and EXIF is not read again.
                if (image.ThumbnailSmall != null) { return true; }
                string filePath = image.CurFilePath;

                // サムネイル読込
                Bitmap image_exifThumb = null;
                // Two failures are kept apart in the log: the helper reporting failure, and the
                // helper succeeding without returning a bitmap.
                if (!ServiceApp.Common.Helper.ImageHelper.GetExifThumbnail(ref image_exifThumb, filePath))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, String.Format("Failed to get exif thumbnail. (file path:{0})", image.CurFilePath));
                    return false;
                }

                if (image_exifThumb == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, String.Format("Exif thumbnail is null. (file path:{0})", image.CurFilePath));
                    return false;
                }

                try
                {
                    // The log lines before and after the wait show in a trace whether a thread
                    // blocked on this image's small-thumbnail event.
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("ReadExifThumbnail ThumbnailSmallImageAutoReset WaitOne S file:{0}",image.OriginalFilePath));
                    // The per-image AutoResetEvent makes setting the thumbnail exclusive with
                    // other readers and disposers; Set in finally hands the turn on even if the
                    // assignment fails.
                    image.ThumbnailSmallImageAutoReset.WaitOne();
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("ReadExifThumbnail ThumbnailSmallImageAutoReset WaitOne E file:{0}",image.OriginalFilePath));
                    image.ThumbnailSmall = image_exifThumb;
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("ReadExifThumbnail ThumbnailSmallImageAutoReset Set S file:{0}",image.OriginalFilePath));
                    image.ThumbnailSmallImageAutoReset.Set();
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("ReadExifThumbnail ThumbnailSmallImageAutoReset Set E file:{0}",image.OriginalFilePath));
                }
                return true;
            }
            catch (ServiceAppException e)
            {
                // An IO error while the media is gone or the file has disappeared is reported as
                // NoMedia, so callers can tell a removed card from a bad file.
                if (e.ErrorCode == ErrorCode.IO)
                {
                    // HasMedia is asked first, and File.Exists only when media is present. When
                    // both hold, the original IO exception is rethrown unchanged. The new NoMedia
                    // exception does not carry the IO one as its inner exception, unlike the same
                    // handling in ReadMetaData.
                    if (!_screenData.FileListController.HasMedia() || !System.IO.File.Exists(image.CurFilePath))
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoMedia, "No media when get exifthumbnail.");
                    }
                }
                throw;
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "***** ThreadAbortException *****");
                throw;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                string errMsg = "File not found.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, errMsg, ex);
            }
            catch (System.IO.IOException ex)
            {
                string errMsg = "I/O Error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, errMsg, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, "OutOfMemory Error.", ex);
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to read exif thumbnail.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 指定されたファイルから、小サムネイルを読み込む
        /// </summary>
        /// <param name="image">ファイルから読み込んだイメージ</param>
        public bool ReadThumbnail(ImageData image)
        {
            // Makes sure ThumbnailSmall exists by scaling ThumbnailLarge, reading the large one
            // first if it is missing, so a successful call leaves both thumbnails loaded. A broken
            // image returns false without touching the file. Exceptions from ReadLargeThumbnail,
            // such as NoMedia, pass straight out through the ServiceAppException handler, and in
            // that case the image is not marked broken.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                // A broken image is not retried, so repeated list drawing does not keep reading a
                // file that failed.
                if (image.BrokenImage) { return false; }
                // An existing small thumbnail ends the call with true before any event is waited
                // on or any file is read.
                if (image.ThumbnailSmall != null) { return true; }

                string filePath = image.CurFilePath;

                // The small thumbnail is scaled down from the large one, so the large one is
                // loaded first; when that fails, the image is marked broken.
                if (image.ThumbnailLarge == null)
                {
                    // 大サムネイルの作成
                    this.ReadLargeThumbnail(image);

                    if (image.ThumbnailLarge == null)
                    {
                        image.BrokenImage = true;
                        return false;
                    }
                }
                // Fits the image's proportions into 160x160. Example: 4000x3000 gives about
                // 160x120, and 3000x4000 about 120x160; a 10000x100 panorama gives about 160x1,
                // which the floor below raises to 160x16.
                Size scaledThubnailSize = new Size(SMALL_THUMB_SIZE, SMALL_THUMB_SIZE);
                Size imgSize = new Size(image.MetaData.Width, image.MetaData.Height);
                // EditData is created here only so its Scale can be read. As a side effect, images
                // that were never edited also end up with an EditData.
                if (image.EditData == null)
                {
                    image.EditData = new EditImageData();
                }
                // scale is a local copy passed by ref, so whatever CalcFitSize writes into it
                // never reaches EditData.Scale.
                double scale = image.EditData.Scale;
                Size scaledImgSize = AlroBex.Utility.ImageUtility.CalcFitSize(scaledThubnailSize, imgSize, true, ref scale);
                // Very thin images would scale to 0 or 1 pixel on the short side; a 16-pixel floor
                // keeps the Bitmap size valid.
                if (scaledImgSize.Width < SKKII_MIN_IMAGE_SIZE)
                {
                    scaledImgSize.Width = SKKII_MIN_IMAGE_SIZE;
                }
                if (scaledImgSize.Height < SKKII_MIN_IMAGE_SIZE)
                {
                    scaledImgSize.Height = SKKII_MIN_IMAGE_SIZE;
                }

                try
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadThumbnail ThumbnailLargeImageAutoReset WaitOne S");
                    // Both events are taken in large-then-small order. Other code that takes both
                    // needs the same order to avoid deadlock.
                    image.ThumbnailLargeImageAutoReset.WaitOne();
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadThumbnail ThumbnailSmallImageAutoReset WaitOne S");
                    image.ThumbnailSmallImageAutoReset.WaitOne();
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadThumbnail WaitOne E");
                    // new Bitmap(Image, Size) draws the large thumbnail scaled to exactly
                    // scaledImgSize. The 16-pixel floor therefore stretches very thin images
                    // rather than cropping them.
                    Bitmap imgSmallThumbnail = new Bitmap(image.ThumbnailLarge, scaledImgSize);
                    image.ThumbnailSmall = imgSmallThumbnail;
                }
                catch 
                { 
                    throw; 
                }
                finally 
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadThumbnail WaitOne S");
                    // Both events are set in finally, even when scaling throws, so the next waiter
                    // on each is let through.
                    image.ThumbnailLargeImageAutoReset.Set();
                    image.ThumbnailSmallImageAutoReset.Set();
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadThumbnail WaitOne E");
                }
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "***** ThreadAbortException *****");
                throw;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                string errMsg = "File not found.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, errMsg, ex);
            }
            catch (System.IO.IOException ex)
            {
                string errMsg = "I/O Error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, errMsg, ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, "OutOfMemory Error.", ex);
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to read image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 大サムネイルを読込んで、AutoResetEventもコントロールする
        /// </summary>
        public bool ReadLargeThumbnail(ImageData image)
        {
            // Reads the image fitted into a 320-pixel box and stores it as ThumbnailLarge while
            // holding the load mutex. An existing large thumbnail returns true without reading. An
            // unreadable file marks BrokenImage and returns false, which stops ReadThumbnail from
            // trying that file again.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            bool largeAcquired = false;
            try
            {
                // 読込完了までsuspend targetにする
                try
                {
                    if (_mutex4LoadImage != null)
                    {
                        _mutex4LoadImage.WaitOne();
                    }
                }
                catch (System.Threading.AbandonedMutexException) { }

                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, msg);
                }

                #endregion

                if (image.ThumbnailLarge != null) { return true; }
                // The same CurFilePath is what ReadMiddleImage checks for existence when it
                // decides on NoMedia.
                string filePath = image.CurFilePath;
                Bitmap imgMiddle = null;

                Size size;
                size = new Size();
                size.Width = LARGE_THUMB_SIZE;
                size.Height = LARGE_THUMB_SIZE;
                double scale = 0d;
                // Fits the long side to 320 pixels; a portrait 3000x4000 image gives about
                // 240x320.
                size = AlroBex.Utility.ImageUtility.CalcFitSize(size, new Size(image.MetaData.Width, image.MetaData.Height), true, ref scale);
                // Failure is judged by imgMiddle being null after the call. Exceptions from the
                // call, including NoMedia, skip the BrokenImage marking and propagate.
                ReadMiddleImage(ref imgMiddle, filePath, size);

                if (imgMiddle == null)
                {
                    image.BrokenImage = true;
                    return false;
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadLargeThumbnail WaitOne S");
                // The large event is waited on only on the success path, and the finally Sets it
                // only when it was waited on.
                image.ThumbnailLargeImageAutoReset.WaitOne();
                largeAcquired = true;
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadLargeThumbnail WaitOne E");
                // The new bitmap now belongs to the image; nothing in this method disposes it on
                // success.
                image.ThumbnailLarge = imgMiddle;

                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "***** ThreadAbortException *****");
                throw;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, "File not found.", ex);
            }
            catch (System.IO.IOException ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.IO, "I/O Error.", ex);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to read image.", ex);
            }
            finally 
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadLargeThumbnail Set S");
                // image is null-checked because the argument check throws before the event could
                // be used.
                if (image != null && largeAcquired)
                {
                    image.ThumbnailLargeImageAutoReset.Set();
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "ReadLargeThumbnail Set E");
                // 読込完了
                if (_mutex4LoadImage != null)
                {
                    // The mutex is released after the event, the reverse of the order they were
                    // taken. This happens on every exit, including the early true return for an
                    // existing thumbnail.
                    _mutex4LoadImage.ReleaseMutex();
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }
        /// <summary>
        /// Reads metadata through ImageHelper.GetMetaData with the configured size limits. On
        /// success the new object replaces MetaData whole, so nothing from an earlier read is
        /// merged in. IO errors become NoMedia when the media or file is gone, with the IO
        /// exception kept as the inner exception.
        /// </summary>
        public bool ReadMetaData(ImageData image)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                MetaData metaData = new MetaData();
                // The path read here is the same one the catch below tests with File.Exists.
                string filePath = image.CurFilePath;

                // Returns false without changing MetaData when the helper rejects the file against
                // the size limits.
                if (ServiceApp.Common.Helper.ImageHelper.GetMetaData(filePath, ref metaData, this._minImageSize, this._maxImageSize))
                {
                    // LoggingMetaData swallows its own exceptions, so a logging problem cannot
                    // turn a successful read into a failure.
                    LoggingMetaData(filePath, metaData);
                    image.MetaData = metaData;
                    return true;
                }
                return false;
            }
            catch (ServiceAppException e)
            {
                // Only IO errors are reconsidered. Other ServiceAppException codes, including
                // Argument for a null image, are rethrown as they are.
                if (e.ErrorCode == ErrorCode.IO)
                {
                    if (!_screenData.FileListController.HasMedia() || !System.IO.File.Exists(image.CurFilePath))
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoMedia, "No media when ReadMetaData.", e);
                    }
                }
                throw;
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "Abort thread.");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to read meta data.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 写真を解析する
        /// </summary>
        public bool AnalyzeImageFromFile(ImageData image, bool isDeleteAnalyzeImage)
        {
            // Runs ImageHelper.AnalyzeImage, passing isDeleteAnalyzeImage through and true as the
            // third argument. A false result is logged only at Trace level and returned, so
            // callers learn of failure only through the bool.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"
                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                bool b = ServiceApp.Common.Helper.ImageHelper.AnalyzeImage(image, isDeleteAnalyzeImage, true);
                if (!b)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("Failed to analyze image. (file path:{0})", image.CurFilePath));
                    return false;
                }
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg1 = "Failed to analyze image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg1);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg1, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// The full availability check: the same tests as IsAvailableAddImage plus rejection of
        /// hidden files. The warning flags are set before the hidden test, so a hidden image can
        /// have its flags updated and still be rejected.
        /// </summary>
        public virtual bool IsAvailable(ImageData image)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                #region "--------------------------Code-----------------------------"

                if (image.MetaData == null)
                {
                    return false;
                }

                if (false == ServiceApp.Common.Helper.ImageHelper.CheckFileSupport(image))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Not supported image file. [{0}]", image.OriginalFilePath));
                    return false;
                }
                if (image.MetaData.Width < this._minImageSize.Width || image.MetaData.Width > this._maxImageSize.Width)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Size not available. [Width: {0}pixel]", image.MetaData.Width));
                    return false;
                }

                if (image.MetaData.Height < this._minImageSize.Height || image.MetaData.Height > this._maxImageSize.Height)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Size not available. [Height: {0}pixel]", image.MetaData.Height));
                    return false;
                }

                double dMax = Math.Max(image.MetaData.Width, image.MetaData.Height);
                double dMin = Math.Min(image.MetaData.Width, image.MetaData.Height);
                double aspectImage = dMax / dMin;
                if (aspectImage > this._aspectImage)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Aspect ratio is not available. [1 : {0}]", aspectImage));
                    return false;
                }
                SetImageWarningFlag(image);

                // hidden属性ファイル対応
                if (AlroBex.Utility.IOController.IsHidden(image.OriginalFilePath))
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, System.String.Format("Hidden image file. [{0}]", image.OriginalFilePath));
                    return false;
                }
                #endregion

            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to check if image is available.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }

            return true;
        }

        /// <summary>
        /// Sets LowResolWarning and AspectWarning from the metadata and the thresholds stored by
        /// Initialize. Missing metadata returns without touching either flag. Apart from the null
        /// check nothing is wrapped, so other exceptions pass out after the End log.
        /// </summary>
        public void SetImageWarningFlag(ImageData image)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"
                if (image == null)
                {
                    string msg = "Target image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }
                #endregion

                if (image.MetaData == null)
                {
                    return;
                }

                // Example: 6000x4000 has dMax 6000 and dMin 4000, a ratio of 1.5. With an
                // AspectWarningSize of 4x3 the threshold is 1.333, so AspectWarning is set.
                double dMax = Math.Max(image.MetaData.Width, image.MetaData.Height);
                double dMin = Math.Min(image.MetaData.Width, image.MetaData.Height);
                double aspectImage = dMax / dMin;

                // Low resolution compares the long side with Width and the short side with Height.
                // Example: a warning of 1600x1200 flags a 1500x1400 image.
                if (dMax < this._lowResolWarning.Width || dMin < this._lowResolWarning.Height)
                {
                    image.LowResolWarning = true;
                }
                // Warning flags are only ever set here, never cleared.
                if (aspectImage > this.AspectWarning)
                {
                    image.AspectWarning = true;
                }
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 画像の一覧を指定された並び順でソートする
        /// </summary>
        public void SortImageData(List<ImageData> imageList, SortType sort)
        {
            // Sorts in place with an ImageDataSortComparator built for the requested order.
            // List.Sort is not stable, so images that compare equal can change places between
            // calls.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (imageList == null)
                {
                    string errMsg = "Input imageList is null";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, errMsg);
                }

                #endregion

                imageList.Sort(new ImageDataSortComparator(sort));
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to sort list of image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 写真を色補正する
        /// </summary>
        /// <param name="image">One Target image</param>
        /// <param name="autoSetup">auto setup</param>
        /// <param name="C">C</param>
        /// <param name="M">M</param>
        /// <param name="Y">Y</param>
        /// <param name="D">D</param>
        public void ColorAdjust(ImageData image, bool autoSetup, int C, int M, int Y, int D)
        {
            // Public entry for colour correction. It rejects a null image, then passes the values
            // to EditCMYD with autoSetup moved to the last position.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                this.EditCMYD(image, C, M, Y, D, autoSetup);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to adjust color.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }
        /// <summary>
        /// Rebuilds EditImage.Disp from EditImage.Original for the given C, M, Y, D values and auto
        /// setup, then stores the values in EditData. It reads EditImage, Original and EditData
        /// without null checks, so ReadImage4Edit has to have prepared them.
        /// </summary>
        public void EditCMYD(ImageData image, int C, int M, int Y, int D, bool autoSetup)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            Bitmap imgOriginalResized = null;
            try
            {
                #region "--------------------Arguments Exception--------------------"

                // Unlike ColorAdjust, a null image here ends as ErrorCode.System, because
                // ArgumentNullException goes through the general handler.
                if (image == null) { throw new ArgumentNullException("image"); }

                #endregion

                // 古いディスプレイ用イメージを削除
                if (image.EditImage.Disp != null)
                {
                    // The old display bitmap is disposed and cleared first. If building the new
                    // one fails, Disp is left null rather than showing stale colours.
                    image.EditImage.Disp.Dispose();
                    image.EditImage.Disp = null;
                }

                // With no correction and auto setup off, the display image is just a copy of
                // Original; otherwise the image library path is used, with analysis data computed
                // first when missing.
                if ((!autoSetup) && (C == 0) && (M == 0) && (Y == 0) && (D == 0))
                {
                    // Resizing to Original's own size produces an independent copy, so Disp can be
                    // disposed later without affecting Original.
                    image.EditImage.Disp = this.Resize(image.EditImage.Original, image.EditImage.Original.Size);
                }
                else
                {
                    // Analysis runs once per image; later edits reuse I2AnalysisData.
                    if (image.I2AnalysisData == null) { ServiceApp.Common.Helper.ImageHelper.I2Analyze(image); }
                    // A copy of Original is handed to the library by ref, so Original itself is
                    // never passed in and stays the clean source for the next edit.
                    imgOriginalResized = this.Resize(image.EditImage.Original, image.EditImage.Original.Size);

                    Bitmap imgCropped = null;

                    // Example: C, M, Y and D all zero with autoSetup true still takes this branch,
                    // and CalcDCMY then substitutes the individual setup defaults.
                    ServiceApplication.Wrapper.ImageLib.AIPII_DcmyKey keyCMYD = CalcDCMY(_individualSetupParam, C, M, Y, D);

                    // Sharpness always comes from the individual setup; the caller cannot change
                    // it.
                    int shaprness = _individualSetupParam.SharpnessPower;
                    ServiceApp.Common.Helper.ImageHelper.EditCMYD(image.I2AnalysisData, image.CurFilePath,
                        ref imgOriginalResized, ref imgCropped, keyCMYD, shaprness, autoSetup);
                    // The library fills imgCropped, and it becomes Disp as it is; this method does
                    // not dispose it.
                    image.EditImage.Disp = imgCropped;
                }

                // Edit values are stored only after the display image is built, so a failure
                // leaves the previous values in place.
                image.EditData.AutoSetup = autoSetup;
                image.EditData.C = C;
                image.EditData.M = M;
                image.EditData.Y = Y;
                image.EditData.D = D;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to edit CMYD.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally
            {
                // The resized copy is a working buffer handed to the library by ref; whatever it
                // refers to afterwards is disposed here, and the result is kept in imgCropped.
                if (imgOriginalResized != null)
                {
                    imgOriginalResized.Dispose();
                    imgOriginalResized = null;
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 写真を回転する
        /// </summary>
        /// <param name="image">One Target image</param>
        /// <param name="rotate">回転角度(90/180/270)</param>
        public bool Rotate(ImageData image, double rotate)
        {
            // The angle is truncated to int before it is added, so 90.7 adds 90. Example: a stored
            // 270 plus 180 gives 450, which is kept as 90.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                // Rotate by whole 90-degree steps; % 360 keeps the sum in range only for
                // non-negative angles, so a negative input can leave a negative value.
                image.EditData.ImageRotationInTrim = image.EditData.ImageRotationInTrim + (int)rotate;
                image.EditData.ImageRotationInTrim = image.EditData.ImageRotationInTrim % CIRCLE_ANGLE;
                // Rotation resets the trim area to the whole image, dropping any earlier crop or
                // zoom position. RotateWithoutResetTrim keeps it.
                image.EditData.TrimArea = new Rectangle(0, 0, image.MetaData.Width, image.MetaData.Height);
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to rotate image.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 写真を回転する
        /// </summary>
        /// <param name="image">One Target image</param>
        /// <param name="rotate">回転角度(90/180/270)</param>
        public bool RotateWithoutResetTrim(ImageData image, double rotate)
        {
            // Accumulates into EditData.Rotate, a different field from the ImageRotationInTrim
            // that Rotate(ImageData) changes, and leaves TrimArea alone. A null image is logged
            // and returns false instead of throwing.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "Argument Check"
                if (image == null)
                {
                    string errMsg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                    return false;
                }
                #endregion
                image.EditData.Rotate = image.EditData.Rotate + (int)rotate;
                image.EditData.Rotate = image.EditData.Rotate % CIRCLE_ANGLE;
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to rotate image.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// Rotates the bitmap itself, in place, with RotateFlip. At 90 and 270 its width and height
        /// swap, so sizes read before the call no longer match.
        /// </summary>
        public void Rotate(Bitmap image, double rotate)
        {
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                // Only multiples of 90 are accepted, after truncating to int and taking % 360; 450
                // behaves as 90, while 45 or a negative angle throws.
                switch ((int)rotate % CIRCLE_ANGLE)
                {
                    case 90:
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    case 180:
                        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;
                    case 270:
                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                    case 0:
                        break;
                    default:
                        string invalidParam = String.Format("Given angle is invalid. [{0}]", rotate);
                        LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, invalidParam);
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, invalidParam);
                }
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to rotate image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
        }

        /// <summary>
        /// 写真をトリミングする
        /// </summary>
        /// <param name="image">One Target image</param>
        /// <param name="deltaX">トリミング領域移動位置の横座標</param>
        /// <param name="deltaY">トリミング領域移動位置の縦座標</param>
        public bool Trimming(ImageData image, int deltaX, int deltaY)
        {
            // Moves EditData.TrimArea by a drag delta given in screen coordinates, clamps it into
            // the image and stores it. If the result still does not fit, the old area stays and
            // false is returned. Example: at rotation 0 with the area at X 100, a drag of deltaX
            // 30 moves it to X 70.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                // Rectangle is a struct, so this is a working copy; EditData changes only at the
                // end, after the containment check.
                Rectangle trimArea = image.EditData.TrimArea;
                int rotate;

                // This is the file orientation plus all user rotation, truncated to int. Any value
                // other than 0, 90, 180 or 270 throws Parameter below, including 360 and negative
                // values.
                rotate = (int)image.IORotationPlusAllImageRotation;

                // The drag delta is in screen orientation and is mapped back to image axes.
                // Example: at 90 degrees a drag to the right (deltaX > 0) moves Y up by deltaX.
                // The sign is inverted because dragging the image moves the window the other way.
                if (rotate == 0)
                {
                    trimArea.X -= deltaX;
                    trimArea.Y -= deltaY;
                }
                else if (rotate == 90)
                {
                    trimArea.X -= deltaY;
                    trimArea.Y += deltaX;
                }
                else if (rotate == 180)
                {
                    // At 180 both axes point the other way, so the deltas are added.
                    trimArea.X += deltaX;
                    trimArea.Y += deltaY;
                }
                else if (rotate == 270)
                {
                    // Example: at 270, deltaX 10 and deltaY 5 move X by +5 and Y by -10.
                    trimArea.X += deltaY;
                    trimArea.Y -= deltaX;
                }
                else
                {
                    string errMsg = string.Format("Invalid parameter. Rotate angle : [{0}]", rotate);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Parameter, errMsg);
                }

                // Clamps the moved area into the image. It assumes the trim area is no larger than
                // the image; a larger one leaves a negative X or Y that fails the Contains check
                // below.
                if (trimArea.X < 0)
                {
                    trimArea.X = 0;
                }
                if (trimArea.Y < 0)
                {
                    trimArea.Y = 0;
                }
                // This uses >=, so an area that already touches the right edge is reset to the
                // same position, which is harmless.
                if (trimArea.X + trimArea.Width >= image.MetaData.Width)
                {
                    // Example: for an image 4000 wide, an area 1000 wide at X 3200 would reach
                    // 4200, so X becomes 3000 and the area ends at the right edge.
                    trimArea.X = image.MetaData.Width - trimArea.Width;
                }
                if (trimArea.Y + trimArea.Height >= image.MetaData.Height)
                {
                    trimArea.Y = image.MetaData.Height - trimArea.Height;
                }

                // Contains is true when the area lies wholly inside, edges included, so an area
                // exactly the size of the image placed at 0,0 passes.
                Rectangle imgRect = new Rectangle(0, 0, image.MetaData.Width, image.MetaData.Height);
                if (!imgRect.Contains(trimArea))
                {
                    string imgRectLog = string.Empty;
                    imgRectLog = string.Format("x={0} y = {1} width = {2} height = {3}",
                        imgRect.X, imgRect.Y, imgRect.Width, imgRect.Height);

                    string trimAreaLog = string.Empty;
                    trimAreaLog = string.Format("x={0} y = {1} width = {2} height = {3}",
                        trimArea.X, trimArea.Y, trimArea.Width, trimArea.Height);

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn,
                        String.Format("Image rect is out of region. [Img: {0}, TrimArea: {1}]", imgRectLog, trimAreaLog));
                    return false;
                }
                image.EditData.TrimArea = trimArea;
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to trim image.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 指定されたコマンドが実行可能かどうか(Trimming)
        /// </summary>
        /// <param name="image">One Target image</param>
        /// <param name="deltaX">トリミング領域移動位置の横座標</param>
        /// <param name="deltaY">トリミング領域移動位置の縦座標</param>
        /// <returns>実行可能の場合だけ、true。</returns>
        public bool CanTrimming(ImageData image, int deltaX, int deltaY)
        {
            // Predicts whether a drag would move the trim area, using the same axis mapping as
            // Trimming, and changes nothing. A null image or an unexpected rotation returns false
            // rather than throwing.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    return false;
                }

                #endregion

                Rectangle trimArea = image.EditData.TrimArea;
                int dX = 0;
                int dY = 0;

                int rotate = (int)image.IORotationPlusAllImageRotation;

                // This mirrors the axis mapping in Trimming so that the check and the move agree
                // about direction.
                if (rotate == 0)
                {
                    dX = -deltaX;
                    dY = -deltaY;
                }
                else if (rotate == 90)
                {
                    dX = -deltaY;
                    dY = deltaX;
                }
                else if (rotate == 180)
                {
                    dX = deltaX;
                    dY = deltaY;
                }
                else if (rotate == 270)
                {
                    dX = deltaY;
                    dY = -deltaX;
                }
                else
                {
                    string invalidParam = string.Format("Invalid parameter. Rotate angle : [{0}]", rotate);
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, invalidParam);
                    return false;
                }


                // Each axis starts as movable. It is cleared when it has no movement, or when the
                // area already touches the edge in the direction of movement.
                bool xCanTrim = true;
                bool yCanTrim = true;
                #region "--------------------値の加減算--------------------"

                // X軸方向
                if (dX > 0)
                {
                    // A move is refused only when the area already touches the edge; partial moves
                    // are clamped later by Trimming.
                    if (trimArea.X + trimArea.Width >= image.MetaData.Width)
                    {
                        xCanTrim = false;
                    }
                }
                else if (dX < 0)
                {
                    // Example: X 0 with dX -5 cannot move left. X 10 with dX -50 still passes
                    // here, and Trimming then clamps X to 0.
                    if (trimArea.X <= 0)
                    {
                        xCanTrim = false;
                    }
                }
                else
                {
                    // No movement on an axis counts as not trimmable there; true is returned when
                    // at least one axis can still move.
                    xCanTrim = false;
                }


                // Y軸方向
                if (dY > 0)
                {
                    if (trimArea.Y + trimArea.Height >= image.MetaData.Height)
                    {
                        yCanTrim = false;
                    }
                }
                else if (dY < 0)
                {
                    if (trimArea.Y <= 0)
                    {
                        yCanTrim = false;
                    }
                }
                else
                {
                    yCanTrim = false;
                }

                // Example: at rotation 0 with X at 0, a drag of deltaX 10 and deltaY 0 gives dX
                // -10 and dY 0. The X axis is blocked and Y has no movement, so the result is
                // false.
                if (!yCanTrim && !xCanTrim) { return false; }

                #endregion

                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to trim image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 写真を拡大/縮小する
        /// </summary>
        /// <param name="image">One Target image</param>
        public bool Zoom(Rectangle rectFrame, ImageData image, double delta)
        {
            // Adds delta to EditData.Scale and recomputes TrimArea so the frame shows the image at
            // the new scale, then stores both. It checks only for a null image and EditData. The
            // percentage ceiling, the zoom-out floor and the 16-pixel minimum are tested by
            // CanZoom, not here.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Argument is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                if (image.EditData == null)
                {
                    string msg = "EditData is null. Please run ReadImage4Edit() at first.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }
                #endregion

                // Full-size sides in file orientation. They are swapped below at 90 and 270, once
                // the forward turn has used them.
                Size imgSize = new Size(image.MetaData.Width, image.MetaData.Height);


                int rotate;

                rotate = (int)image.IORotationPlusAllImageRotation;

                Rectangle trimArea = new Rectangle(image.EditData.TrimArea.X, image.EditData.TrimArea.Y, image.EditData.TrimArea.Width, image.EditData.TrimArea.Height);
                // The scale changes additively: 0.5 with delta 0.1 gives 0.6, not 0.55.
                double ratio = image.EditData.Scale + delta;

                #region "--------------------整形なら通る--------------------"
                // The trim area is kept in unrotated image coordinates; it is turned into the
                // displayed orientation, rescaled, then turned back by 360 minus the angle.
                Rectangle calcTrimArea = AlroBex.Utility.ImageUtility.RotateRect(rotate % CIRCLE_ANGLE, trimArea, imgSize);
                //回転した場合はサイズを逆にしておく
                if (rotate == 90 || rotate == 270)
                {
                    imgSize.Width = image.MetaData.Height;
                    imgSize.Height = image.MetaData.Width;
                }
                calcTrimArea = AlroBex.Utility.ImageUtility.CalcNewDrawImageArea(rectFrame, calcTrimArea, imgSize, ratio);
                // The forward turn above used the unswapped size, and this inverse turn uses the
                // swapped one. Each call therefore gets the size of the frame the rectangle is in
                // before it is turned.
                trimArea = AlroBex.Utility.ImageUtility.RotateRect((CIRCLE_ANGLE - rotate) % CIRCLE_ANGLE, calcTrimArea, imgSize);
                #endregion
                // 仕様変更：拡大時にトリミング行の最小サイズ以下にならないように対策
                trimArea = AlroBex.Utility.ImageUtility.CorrectTrimmingArea(trimArea, rectFrame, ref ratio, rotate, new System.Drawing.Size(image.MetaData.Width, image.MetaData.Height));
                image.EditData.TrimArea = trimArea;
                image.EditData.Scale = ratio;
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to zoom image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 指定されたコマンドが実行可能かどうか(Zoom)
        /// </summary>
        /// <param name="image">One Target image</param>
        /// <returns>実行可能の場合だけ、true。</returns>
        public bool CanZoom(Rectangle rectFrame, ImageData image, double delta)
        {
            // Checks a zoom step without applying it, and returns false instead of throwing for
            // each limit it finds. A zoom-out is tested against the fit-to-frame floor and a
            // zoom-in against the percentage ceiling. Every step is also tested against the
            // 16-pixel trim minimum, after the same rotate, rescale and rotate-back path Zoom
            // uses. A delta of 0 skips both ratio tests and is judged only on the resulting trim
            // size.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Argument is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                if (image.EditData == null)
                {
                    string msg = "EditData is null. Please run ReadImage4Edit() at first.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                int rotate;

                rotate = (int)image.IORotationPlusAllImageRotation;

                Size size = new Size(image.MetaData.Width, image.MetaData.Height);

                if (delta < 0)
                {
                    // 縮小の場合、縮小可能かを確認する
                    double minRatio = 1;
                    Size minImage = new Size(image.MetaData.Width, image.MetaData.Height);

                    // At 90 or 270 the frame shows the image turned, so the fit uses swapped
                    // sides. Example: 4000x3000 at 90 is fitted as 3000x4000.
                    if (rotate == 90 || rotate == 270)
                    {
                        int w = minImage.Width;
                        int h = minImage.Height;
                        minImage = new Size(h, w);
                    }
                    AlroBex.Utility.ImageUtility.CalcFitSize(rectFrame.Size, minImage, true, ref minRatio);
                    // For a zoom-out, the request is refused only when the new scale falls below
                    // the fit-to-frame ratio and the trim area already spans the whole image;
                    // otherwise zooming out is still allowed.
                    if (minRatio > image.EditData.Scale + delta)
                    {
                        // ratio算出時に拡大率は切り捨てられるので、このように判定する
                        if (image.EditData.TrimArea.Width == size.Width && image.EditData.TrimArea.Height == size.Height)
                        {
                            string l0002 = "Minimun zoom ratio.";
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, l0002);

                            return false;
                        }
                    }
                }

                // The same additive scale Zoom would compute, before any correction by
                // CorrectTrimmingArea.
                double newRatio = image.EditData.Scale + delta;
                double maxRatio = 1;
                if (rotate == 90 || rotate == 270)
                {
                    size.Width = image.MetaData.Height;
                    size.Height = image.MetaData.Width;
                }
                // maxRatio is the fit-to-frame ratio for the rotated size, which is the 100
                // percent point for the ceiling below.
                AlroBex.Utility.ImageUtility.CalcFitSize(rectFrame.Size, size, true, ref maxRatio);

                double tmpRatio = newRatio;
                // The limit is a percentage of the fit-to-frame ratio. Example: fit 0.5 and new
                // ratio 1.6 give 320, refused when _maxScaleValue is 300. Only checked for a
                // zoom-in.
                if (delta > 0 && ((tmpRatio / maxRatio) * 100.0f) > _maxScaleValue)
                {
                    string l0002 = "Maximun zoom ratio.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, l0002);
                    return false;
                }

                Rectangle trimArea = new Rectangle(image.EditData.TrimArea.X, image.EditData.TrimArea.Y, image.EditData.TrimArea.Width, image.EditData.TrimArea.Height);
                // As in Zoom, the forward turn uses the unswapped size and the inverse turn uses
                // size, which was swapped above.
                Rectangle calcTrimArea = AlroBex.Utility.ImageUtility.RotateRect(rotate % CIRCLE_ANGLE, trimArea, new Size(image.MetaData.Width, image.MetaData.Height));
                calcTrimArea = AlroBex.Utility.ImageUtility.CalcNewDrawImageArea(rectFrame, calcTrimArea, size, newRatio);
                trimArea = AlroBex.Utility.ImageUtility.RotateRect((CIRCLE_ANGLE - rotate) % CIRCLE_ANGLE, calcTrimArea, size);

                // A trim area under 16 pixels on a side is refused here, matching the minimum size
                // used for small thumbnails.
                if (trimArea.Width < SKKII_MIN_IMAGE_SIZE || trimArea.Height < SKKII_MIN_IMAGE_SIZE)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, string.Format("Too small [trimArea.Width: {0}] [trimArea.Height: {1}]", trimArea.Width, trimArea.Height));
                    return false;
                }
                return true;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to zoom.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 写真をトリミングして、サイズを変更する
        /// </summary>
        public Bitmap TrimmingAndResizeGDIplus(ImageData image, double scale)
        {
            // Crops the trim area out of EditImage.Disp after stretching Disp to the metadata size
            // times scale, and returns a new bitmap the caller owns. A missing EditImage returns
            // null with a Trace log instead of an error. Example: 4000x3000 at scale 0.25 and
            // rotation 0 gives a 1000x750 target, and a 2000x1500 trim area at 400,300 becomes a
            // crop of about 500x375 from 100,75.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            Bitmap imgSrc = null;
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                if (image.EditImage == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, "Skip TrimmingAndResizeGDIplus, image.EditImage is null.");
                    return null;
                }

                int rotate;
                // The target size is the metadata size times scale, truncated; at 90 or 270 the
                // width and height are swapped to match the display image orientation.
                Size resizeSrc = new Size((int)(image.MetaData.Width * scale), (int)(image.MetaData.Height * scale));

                rotate = (int)image.IORotationPlusAllImageRotation;

                if (rotate == 90 || rotate == 270)
                {
                    int iTemp = resizeSrc.Width;
                    resizeSrc.Width = resizeSrc.Height;
                    resizeSrc.Height = iTemp;
                }

                // Disp is stretched to the target size so the trim area, scaled by the same
                // factor, lines up with it. The stretched copy is disposed in finally.
                imgSrc = this.Resize(image.EditImage.Disp, resizeSrc);

                Rectangle trimArea = image.EditData.TrimArea;

                Size imgSize = new Size(image.MetaData.Width, image.MetaData.Height);

                // RotateRect gets the unswapped full size together with the rotation, which turns
                // the full-size area into the orientation Disp is in.
                trimArea = AlroBex.Utility.ImageUtility.RotateRect(rotate, trimArea, imgSize);

                // The trim area is turned into display orientation before scaling, so it lines up
                // with imgSrc, which is already rotated.
                Rectangle imageRect = AlroBex.Utility.ImageUtility.ScaleRectangle(trimArea, scale);

                // A scaled side of 0 makes the Bitmap constructor throw, which ends as a System
                // error.
                Bitmap resizedImage = new Bitmap(imageRect.Width, imageRect.Height);

                using (Graphics graphicImage = Graphics.FromImage(resizedImage))
                {
                    graphicImage.InterpolationMode = this._interpolationMode;
                    // Only the imageRect part of the source is drawn, at the origin of a bitmap of
                    // the same size, which gives the crop.
                    graphicImage.DrawImage(imgSrc, 0, 0, imageRect, GraphicsUnit.Pixel);
                }

                return resizedImage;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "Abort thread.");
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to trim/rotate image.", ex);
            }
            finally
            {
                if (imgSrc != null)
                {
                    imgSrc.Dispose();
                    imgSrc = null;
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }

        }
		

        /// <summary>
        /// Trimming and rotate the image
        /// その他のちょっとした編集が入っている
        /// </summary>
        /// <param name="image">Target image</param>
        /// <returns>Edited image</returns>
        public Bitmap Trimming(ImageData image)
        {
            // Crops the trim area from Disp at Disp's own resolution, without resizing first. The
            // scale is worked out from Disp's width alone.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            Bitmap imgSrc = null;
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (image == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                int rotate;
                // Full-size sides, swapped at 90 and 270. Only the width is used, to find Disp's
                // scale below.
                Size resizeSrc = new Size(image.MetaData.Width, image.MetaData.Height);

                rotate = (int)image.IORotationPlusAllImageRotation;

                if (rotate == 90 || rotate == 270)
                {
                    int iTemp = resizeSrc.Width;
                    resizeSrc.Width = resizeSrc.Height;
                    resizeSrc.Height = iTemp;
                }

                Size size = new Size(image.MetaData.Width, image.MetaData.Height);
                Rectangle trimArea = image.EditData.TrimArea;

                trimArea = AlroBex.Utility.ImageUtility.RotateRect(rotate, trimArea, size);

                // The scale is derived from the display bitmap width against the full-size rotated
                // width. Example: Disp 1000 wide with rotated source 4000 gives 0.25.
                double dScale = (double)image.EditImage.Disp.Width / resizeSrc.Width;
                Rectangle imageRectangle = AlroBex.Utility.ImageUtility.ScaleRectangle(trimArea, dScale);


                Bitmap resizedImage = new Bitmap(imageRectangle.Width, imageRectangle.Height);
                using (Graphics graphicImage = Graphics.FromImage(resizedImage))
                {
                    graphicImage.InterpolationMode = this._interpolationMode;
                    // The source rectangle is given in Disp's pixels, so the crop keeps Disp's
                    // resolution, and the result is exactly as large as imageRectangle.
                    graphicImage.DrawImage(image.EditImage.Disp, 0, 0, imageRectangle, GraphicsUnit.Pixel);
                }

                return resizedImage;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "Abort thread.");
                throw;
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to trim/rotate image.", ex);
            }
            finally
            {
                if (imgSrc != null)
                {
                    imgSrc.Dispose();
                    imgSrc = null;
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 指定されたファイルから、イメージを読み込む
        /// </summary>
        /// <param name="img">ファイルから読み込んだイメージ</param>
        /// <param name="filepath">読み込み可能なイメージファイル</param>
        public void ReadImageGDIplus(ref Bitmap img, string filepath)
        {
            // Loads the file with the Bitmap constructor directly instead of going through
            // ImageHelper. A missing file throws FileNotFound without a message, and data that
            // GDI+ cannot decode usually shows up as OutOfMemory.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (false == System.IO.File.Exists(filepath))
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound);
                }

                #endregion

                // new Bitmap(path) keeps the file locked until the bitmap is disposed.
                img = new Bitmap(filepath);
            }
            catch (ServiceAppException) { throw; }
            catch (System.OutOfMemoryException ex)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, "OutOfMemory Error.", ex);
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to read image.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }


        /// <summary>
        /// リサイズ
        /// </summary>
        public Bitmap Resize(Bitmap bmpSrc, Size imgSize)
        {
            // Stretches bmpSrc onto a new bitmap of exactly imgSize and returns it for the caller
            // to own. Only out-of-memory is wrapped; a null source or a zero size reaches the
            // caller as its own exception.
            try
            {
                Bitmap imageResized = null;

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

                // The result always has exactly imgSize; the aspect ratio is not kept, so callers
                // must pass a proportional size.
                imageResized = new Bitmap(imgSize.Width, imgSize.Height);
                // new Bitmap(width, height) is 32bpp ARGB whatever the source format was, so the
                // copy always has an alpha channel.
                using (Graphics gGraphics = Graphics.FromImage(imageResized))
                {
                    gGraphics.InterpolationMode = this._interpolationMode;
                    gGraphics.DrawImage(bmpSrc, 0, 0, imageResized.Width, imageResized.Height);
                }
                return imageResized;
            }
            catch (System.OutOfMemoryException ex)
            {
                string errMsg = "OutOfMemory Error.";
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.OutOfMemory, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 加色(Add color)
        /// </summary>
        /// <param name="img1">First image</param>
        /// <param name="img2">Second image</param>
        public unsafe void AddImage(Bitmap img1, Bitmap img2)
        {
            // Adds img2's blue, green and red bytes into img1 in place, pixel by pixel over img1's
            // full size; img2 is only read.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            System.Drawing.Imaging.BitmapData bmpd1 = null;
            System.Drawing.Imaging.BitmapData bmpd2 = null;
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (img1 == null || img2 == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                int w = img1.Width;
                int h = img1.Height;
                // Locked ReadWrite as 32bpp ARGB regardless of the bitmap's own format. This fixes
                // the 4-byte pixel layout that the loop relies on.
                bmpd1 = img1.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // img2 is locked with img1's width and height, so img2 must be at least as large
                // as img1; a smaller img2 makes LockBits throw ArgumentException, which is
                // reported as an invalid pixel format.
                bmpd2 = img2.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // img1's stride is used for both buffers, so the offsets line up only when both
                // images lock with the same stride, as they do when they have the same width.
                int Stride = bmpd1.Stride;
                byte* pPict0 = (byte*)(void*)bmpd1.Scan0;
                byte* pPict1 = (byte*)(void*)bmpd2.Scan0;
                for (int Y = 0; Y < h; Y++)
                {
                    for (int X = 0; X < w; X++)
                    {
                        // Byte offset of the pixel's blue component. Example: X 10 and Y 2 with a
                        // stride of 4000 give 40 + 8000 = 8040.
                        int Position = X * (32 / 8) + Stride * Y;
                        // Channels are added with byte wraparound, not saturation: 200 + 100 gives
                        // 44. The alpha byte at offset 3 is left unchanged.
                        pPict0[Position + 0] = (byte)(pPict0[Position + 0] + pPict1[Position + 0]);
                        pPict0[Position + 1] = (byte)(pPict0[Position + 1] + pPict1[Position + 1]);
                        pPict0[Position + 2] = (byte)(pPict0[Position + 2] + pPict1[Position + 2]);
                    }
                }
            }
            catch (ServiceAppException) { throw; }
            catch (System.ArgumentException ex)
            {
                string errMsg = "Invalid PixelFormat.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, errMsg, ex);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // This handler logs the abort without rethrowing; the runtime still re-raises
                // ThreadAbortException at the end of the catch block.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, " ** Abort thread **");
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to add image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally
            {
                // Each buffer is unlocked only if its lock succeeded, so a failure on img2's
                // LockBits still unlocks img1.
                if (bmpd1 != null)
                {
                    img1.UnlockBits(bmpd1);
                }
                if (bmpd2 != null)
                {
                    img2.UnlockBits(bmpd2);
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// アルファブレンド
        /// ファイル１の上にアルファ値が255-yのイメージを載せる(昇順で処理) 
        /// ファイル1はREADWRITE 2はREAD
        /// </summary>
        /// <param name="img1">First image</param>
        /// <param name="img2">Second image</param>
        public unsafe void AlphaBlend(Bitmap img1, Bitmap img2)
        {
            // Writes the blend into img1; img2 is locked ReadWrite but only read. An img2 alpha of
            // 0 leaves img1's colour as it was, and an alpha of 255 copies img2's colour.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            System.Drawing.Imaging.BitmapData bmpd1 = null;
            System.Drawing.Imaging.BitmapData bmpd2 = null;
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (img1 == null || img2 == null)
                {
                    string msg = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                int w = img1.Width;
                int h = img1.Height;
                bmpd1 = img1.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                bmpd2 = img2.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                int Stride = bmpd1.Stride;
                byte* pPict0 = (byte*)(void*)bmpd1.Scan0;
                byte* pPict1 = (byte*)(void*)bmpd2.Scan0;
                for (int Y = 0; Y < h; Y++)
                {
                    for (int X = 0; X < w; X++)
                    {
                        // Each pixel is 4 bytes in Format32bppArgb, so X*4 plus the row stride
                        // gives the offset of its blue byte; the stride of img1 is also used for
                        // img2, so both images must lock with the same width and stride.
                        int Position = X * (32 / 8) + Stride * Y;
                        // もっとも手間が掛かるところ
                        // Alpha値を求める
                        double Alpha = (255 - pPict1[Position + 3]);
                        // Alpha is img1's weight: 1 where img2 is fully transparent, 0 where it is
                        // opaque.
                        Alpha = Alpha / 255;
                        // Example: img2 B=200 and alpha 64 give Alpha of about 0.749; with img1
                        // B=100 the result is 200*0.251 + 100*0.749, about 125, truncated by the
                        // byte cast.
                        pPict0[Position + 0] = (byte)(pPict1[Position + 0] * (1 - Alpha) + pPict0[Position + 0] * Alpha);
                        pPict0[Position + 1] = (byte)(pPict1[Position + 1] * (1 - Alpha) + pPict0[Position + 1] * Alpha);
                        pPict0[Position + 2] = (byte)(pPict1[Position + 2] * (1 - Alpha) + pPict0[Position + 2] * Alpha);
                        // The result alpha becomes the inverse of img2's alpha, so the output is
                        // opaque wherever img2 was fully transparent.
                        pPict0[Position + 3] = (byte)(255 - pPict1[Position + 3]);
                    }
                }
            }
            catch (ServiceAppException) { throw; }
            catch (System.ArgumentException ex)
            {
                string errMsg = "Invalid PixelFormat.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, errMsg, ex);
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "Abort thread.");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to alphablend.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally
            {
                if (bmpd1 != null)
                {
                    img1.UnlockBits(bmpd1);
                }
                if (bmpd2 != null)
                {
                    img2.UnlockBits(bmpd2);
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// DPOF周辺ガボケ対応で、マスクイメージの不透明部分の色を揃えるメソッド
        /// </summary>
        /// <param name="maskImage">マスクイメージ</param>
        public unsafe void ColorAdjust4MaskImage(Bitmap maskImage)
        {
            // Locks the whole mask as 32bpp ARGB. GDI+ converts other pixel formats into that
            // layout for the lock and back again on unlock, so the byte offsets below hold for any
            // format it can convert.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            System.Drawing.Imaging.BitmapData bmpd1 = null;
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (maskImage == null)
                {
                    string msg = "maskImage is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                int w = maskImage.Width;
                int h = maskImage.Height;
                bmpd1 = maskImage.LockBits(new Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                int Stride = bmpd1.Stride;
                byte* pPict0 = (byte*)(void*)bmpd1.Scan0;
                for (int Y = 0; Y < h; Y++)
                {
                    for (int X = 0; X < w; X++)
                    {
                        // Same offset arithmetic as in AddImage: 4 bytes per pixel plus one stride
                        // per row.
                        int Position = X * (32 / 8) + Stride * Y;
                        // もっとも手間が掛かるところ
                        // Alpha値を求める
                        
                        byte alpha = pPict0[Position + 3];
                        // Only pixels with some opacity are recoloured; their alpha is kept, so
                        // soft mask edges keep their gradient and only the colour is made uniform.
                        if (alpha != 0)
                        {
                            // Memory order in Format32bppArgb is B, G, R, A, so offset 0 takes the
                            // blue component.
                            pPict0[Position + 0] = MASKIMAGE_COLOR.B;
                            pPict0[Position + 1] = MASKIMAGE_COLOR.G; 
                            pPict0[Position + 2] = MASKIMAGE_COLOR.R;
                        }
                    }
                }
            }
            catch (ServiceAppException) { throw; }
            catch (System.ArgumentException ex)
            {
                string errMsg = "Invalid PixelFormat.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, errMsg, ex);
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "Abort thread.");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to AddColor4MaskImage.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally
            {
                if (bmpd1 != null)
                {
                    maskImage.UnlockBits(bmpd1);
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }


        /// <summary>
        /// 画像の一覧から指定された画像データを削除する
        /// </summary>
        /// <param name="imageList">Target imagelist</param>
        /// <param name="image">Target image</param>
        public void DeleteImage(ImageDataList imageList, ImageData image)
        {
            // Removes the image from the list without disposing it, so freeing its bitmaps is left
            // to the caller.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                #region "--------------------Arguments Exception--------------------"

                if (imageList == null || image == null)
                {
                    string msg = "Input imagelist/image is null.";
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, msg);
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, msg);
                }

                #endregion

                // If the list is not a List<ImageData>, the cast yields null and Remove throws;
                // that is reported as a System error. Only the first match is removed.
                List<ImageData> imgList = imageList.List as List<ImageData>;
                imgList.Remove(image);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to delete image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 指定されたファイルから、指定されたサイズより大きい画像を読み込む
        /// </summary>
        /// <param name="image">ファイルから読み込んだイメージ</param>
        /// <param name="filePath">読み込み可能なイメージファイル</param>
        /// <param name="size">読み込んだイメージのサイズ</param>
        public bool ReadMiddleImage(ref Bitmap image, string filePath, Size size)
        {
            // Delegates to ImageHelper.ReadMiddleImage and returns its result and bitmap. An IO
            // error becomes NoMedia when the media or file is gone, without the IO exception as
            // inner; otherwise the IO error is rethrown as it is.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                return ServiceApp.Common.Helper.ImageHelper.ReadMiddleImage(ref image, filePath, size);
            }
            catch (ServiceAppException e)
            {
                if (e.ErrorCode == ErrorCode.IO)
                {
                    if (!_screenData.FileListController.HasMedia() || !System.IO.File.Exists(filePath))
                    {
                        throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.NoMedia, "No media when read middleImage.");
                    }
                }
                throw;
            }
            catch (System.Threading.ThreadAbortException)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, "*** Thread abort ***");
                throw;
            }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to read image.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }
        /// <summary>
        /// 指定ファイルからimageを読込みます。
        /// 指定されたiSizeを満たす最小サイズでの読込みになります。
        /// EXIFの情報により画像の縦横情報も補正して読込みます。
        /// </summary>
        public bool ReadFitMiddleImage(ref Bitmap image, string filePath, Size size)
        {
            // Reads the file's metadata with no size limits, fits that size into the given box,
            // and reads the image at the fitted size. Exceptions from GetMetaData and CalcFitSize
            // pass through unwrapped, while ReadMiddleImage applies its own NoMedia handling.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                Size min = Size.Empty;
                ServiceApp.Common.Data.MetaData metaData = new MetaData();
                // Empty min and max sizes are passed so the metadata is read with no size limits.
                ServiceApp.Common.Helper.ImageHelper.GetMetaData(filePath, ref metaData, min, min);

                // Example: a 1000x1000 box and a 4000x3000 image give about 1000x750.
                double dScale = 0.0;
                Size resizeSize = AlroBex.Utility.ImageUtility.CalcFitSize(size, new Size(metaData.Width, metaData.Height), true, ref dScale);


                return this.ReadMiddleImage(ref image, filePath, resizeSize);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// DCMYを計算する
        /// </summary>
        /// <param name="individualSetupParam"></param>
        /// <param name="argC"></param>
        /// <param name="argM"></param>
        /// <param name="argY"></param>
        /// <param name="argD"></param>
        public ServiceApplication.Wrapper.ImageLib.AIPII_DcmyKey CalcDCMY(IndividualSetupParam individualSetupParam, int argC, int argM, int argY, int argD)
        {
            // Builds the image library key from the CMYD inputs and the individual setup; it is
            // pure arithmetic and changes no field. Example: argD 4 with KeyStepDc 2 gives
            // density.c 8, while all four inputs at 0 use the setup's Dc instead.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                ServiceApplication.Wrapper.ImageLib.AIPII_DcmyKey keyCMYD = new ServiceApplication.Wrapper.ImageLib.AIPII_DcmyKey();// 今回のDCMY値

                // 画像の補正値が０で有ればIDから取得して設定する。画像の設定を補正値に足す。
                int editC = argC;
                int editM = argM;
                int editY = argY;
                // A single D value drives all three density channels unless the defaults above
                // replace them.
                int editDc = argD;
                int editDm = argD;
                int editDy = argD;

                // When all four inputs are zero, the individual setup defaults are used in their
                // place, including separate density values per channel.
                if (argC == 0 && argM == 0 && argY == 0 && argD == 0)
                {
                    editC = individualSetupParam.C;
                    editM = individualSetupParam.M;
                    editY = individualSetupParam.Y;
                    editDc = individualSetupParam.Dc;
                    editDm = individualSetupParam.Dm;
                    editDy = individualSetupParam.Dy;
                }

                // Colour keys add the balance offsets before the step multiply; density does not.
                // Example: C=2, BlnC=1 and KeyStepC=3 give 9.
                keyCMYD.cmy.c = (editC + individualSetupParam.BlnC) * individualSetupParam.KeyStepC;
                keyCMYD.cmy.m = (editM + individualSetupParam.BlnM) * individualSetupParam.KeyStepM;
                keyCMYD.cmy.y = (editY + individualSetupParam.BlnY) * individualSetupParam.KeyStepY;
                keyCMYD.density.c = editDc * individualSetupParam.KeyStepDc;
                keyCMYD.density.m = editDm * individualSetupParam.KeyStepDm;
                keyCMYD.density.y = editDy * individualSetupParam.KeyStepDy;
                keyCMYD.balance.c = 0;// Balance要素は必ず0
                keyCMYD.balance.m = 0;
                keyCMYD.balance.y = 0;

                return keyCMYD;
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }


        /// <summary>
        /// 全てのイメージを削除する
        /// </summary>
        public void DeleteAllImageData(ImageDataList imageList)
        {
            // Disposes every image but leaves them in the list; DeleteAndClearImageData also
            // releases the events and empties the list. A null list throws without wrapping.
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

                foreach (ImageData image in imageList.List)
                {
                    image.Dispose();
                }
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 読込み上限を超えたサムネイルを削除する
        /// </summary>
        public void DeleteOverReadLimitThumbImage(List<ImageData> imageList, ThumbnailSizeEnum size, int deleteExclusionImageIndex, int deleteExclusionImageCount)
        {
            // Frees thumbnails beyond the read limit for the given size, farthest from the
            // protected range first, so images around deleteExclusionImageIndex keep theirs.
            // Protected images are never candidates, so the number left loaded can exceed
            // readLimit by up to deleteExclusionImageCount. Example: 20 images with 5 protected,
            // the other 15 holding small thumbnails and a limit of 10, frees the 5 farthest of
            // those 15.
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

                int deleteCount = 0;
                // SMALL uses the small limit, and every other value uses the large one.
                int readLimit = (size == ThumbnailSizeEnum.SMALL) ? _smallThumbImageReadLimit
                                                                  : _largeThumbImageReadLimit;

                // 指定位置から近い順にリストを作成する
                List<ImageData> imageListByDelOrder = GetSortedThumbImages(imageList, deleteExclusionImageIndex, deleteExclusionImageCount);

                // 削除対象のサムネイルのみのListを作成する
                List<ImageData> delTargetImaegList = (size == ThumbnailSizeEnum.SMALL) ? GetDeleteTargetSmallThumbImage(imageListByDelOrder)
                                                                                        : GetDeleteTargetLargeThumbImage(imageListByDelOrder);

                // 削除対象のListからサムネイルを削除する
                for (int i = 0; i < delTargetImaegList.Count; i++)
                {
                    // Disposes from the head of the farthest-first list until what remains equals
                    // readLimit. Example: 12 loaded with a limit of 8 frees the first 4; a count
                    // at or under the limit frees nothing.
                    if (delTargetImaegList.Count - deleteCount > readLimit)
                    {
                        if (size == ThumbnailSizeEnum.SMALL)
                        {
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("DisposeThumbnailSmall:{0} S",delTargetImaegList[i].OriginalFilePath));
                            delTargetImaegList[i].DisposeThumbnailSmall();
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("DisposeThumbnailSmall:{0} E",delTargetImaegList[i].OriginalFilePath));
                        }
                        else
                        {
                            // 旧仕様に準拠。スモールとラージ両方を削除する
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("DisposeThumbnailSmallLarge:{0} S",delTargetImaegList[i].OriginalFilePath));
                            delTargetImaegList[i].DisposeThumbnailSmall();
                            delTargetImaegList[i].DisposeThumbnailLarge();
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, String.Format("DisposeThumbnailSmallLarge:{0} E",delTargetImaegList[i].OriginalFilePath));
                        }
                        // deleteCount makes the condition false once the remaining count reaches
                        // the limit; after that the loop runs on without freeing anything.
                        deleteCount++;
                    }
                }
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// deleteExclusionImageIndexからの近い順に順に並べ替える
        /// </summary>
        private List<ImageData> GetSortedThumbImages(List<ImageData> imageList, int deleteExclusionImageIndex, int deleteExclusionImageCount)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

                int deleteExclusionImageFromIndex = deleteExclusionImageIndex;
                // Inclusive last index of the protected range. Example: index 5 with count 3
                // protects indices 5 to 7.
                int deleteExclusionImageToIndex = deleteExclusionImageIndex + deleteExclusionImageCount - 1;

                // Number of images before the protected range; numFartherFromBackwardsDelEx is the
                // number after it. The loop runs for the larger of the two so both sides are used
                // up.
                int numFartherFromPreviousDelEx = deleteExclusionImageIndex;
                int numFartherFromBackwardsDelEx = imageList.Count - deleteExclusionImageToIndex - 1;

                // Example: 10 images with index 5 and count 3 give 5 images before the range and 2
                // after it, so maxLoopCount is 5.
                int maxLoopCount = numFartherFromPreviousDelEx > numFartherFromBackwardsDelEx ? numFartherFromPreviousDelEx : numFartherFromBackwardsDelEx;

                // Protected images are never added. A count of zero makes ToIndex one less than
                // FromIndex, which leaves no gap between the two sides.
                List<ImageData> listByDelOrder = new List<ImageData>(imageList.Count - deleteExclusionImageCount);

                // i counts down, so the images farthest from the protected range come first and
                // nearest come last; the caller disposes from the head of this list, so distant
                // thumbnails are freed before nearby ones.
                for (int i = maxLoopCount + 1; i > 0; i--)
                {
                    // At each distance the earlier-side image is added before the later-side one.
                    // Example: 10 images with 5..7 protected gives 0, 1, 2, 3, 4 and 8, 9 merged
                    // as 0, 1, 2, 3, 9, 4, 8.
                    int dexreseImgIndex_Minus = deleteExclusionImageFromIndex - i;
                    if (dexreseImgIndex_Minus >= 0 && dexreseImgIndex_Minus < deleteExclusionImageFromIndex)
                    {
                        listByDelOrder.Add(imageList[dexreseImgIndex_Minus]);
                    }

                    int dexreseImgIndex_Plus = deleteExclusionImageToIndex + i;
                    if ((dexreseImgIndex_Plus > deleteExclusionImageToIndex) && (dexreseImgIndex_Plus <= imageList.Count - 1))  //  indexは　deleteExclusionImageToIndexから1つ加算
                    {
                        listByDelOrder.Add(imageList[dexreseImgIndex_Plus]);
                    }

                }
                return listByDelOrder;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to get Sorted Thumb Images.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 小サムネイルのリスト
        /// </summary>
        private List<ImageData> GetDeleteTargetSmallThumbImage(List<ImageData> imageList)
        {
            // Keeps only the images that still hold a small thumbnail, in farthest-first order.
            // The count compared with the read limit is therefore the number actually loaded.
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
                List<ImageData> smallThumbList = imageList.FindAll((ImageData imageData) =>
                            {
                                if (imageData.ThumbnailSmall != null) { return true; }
                                return false;
                            }
                                                      );
                return smallThumbList;
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// 大サムネイルのリスト
        /// </summary>
        public List<ImageData> GetDeleteTargetLargeThumbImage(List<ImageData> imageList)
        {
            // Same filter, applied to ThumbnailLarge; unlike the small variant, it is public.
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
                List<ImageData> largeThumbList = imageList.FindAll((ImageData imageData) =>
                            {
                                if (imageData.ThumbnailLarge != null) { return true; }
                                return false;
                            }
                                                      );
                return largeThumbList;
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// ImageDataの内部データを初期化する
        /// </summary>
        public void ResetAllImageData(ImageDataList imageList)
        {
            // Only clears IsDeleted on every image; bitmaps, metadata and edit data are left as
            // they are.
            try
            {
                #region "--------------------Main Operation-------------------------"

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
                foreach (ImageData image in imageList.List)
                {
                    image.IsDeleted = false;
                }
                #endregion
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to reset image data.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }
        public bool IsLengthwise(ImageData image)
        {
            // Returns true when the image, as shown after all rotation, is taller than wide; a
            // square gives false. It reads AllRotationPlusTempRotate, not the IO rotation the
            // trimming methods use. Example: 4000x3000 at 90 gives true.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                if (image.MetaData == null)
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Parameter, "image.MetaData is null", null);
                }

                int imageWidth = 0;
                int imageHeight = 0;
                // The rotation is rounded to the nearest whole degree before the comparison, so
                // 89.6 counts as 90.
                int rotate = Convert.ToInt32(Math.Round(image.AllRotationPlusTempRotate, MidpointRounding.AwayFromZero));
                // Only 90 and 270 swap the sides; 0, 180 and any other rounded value keep the
                // file's sides.
                if (90 == rotate || 270 == rotate)
                {
                    imageWidth = image.MetaData.Height;
                    imageHeight = image.MetaData.Width;
                }
                else
                {
                    imageWidth = image.MetaData.Width;
                    imageHeight = image.MetaData.Height;
                }
                if (imageHeight > imageWidth)
                {
                    return true;
                }
                return false;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to get image data isLengthwise.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }
        public Rectangle CalcDisplayTrimArea(ImageData image)
        {
            // Maps the stored trim area onto Original's pixels for drawing: it turns the area into
            // display orientation, then scales it by Original's size against the full size. A
            // missing image, EditImage or Original logs an error and returns Rectangle.Empty.
            try
            {

                if (image == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "ImageData is null");
                    return Rectangle.Empty;
                }

                if (image.EditImage == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "EditImage is null");
                    return Rectangle.Empty;
                }

                if (image.EditImage.Original == null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "OriginalImage is null");
                    return Rectangle.Empty;
                }
                 
                Size imageSize = new Size(image.MetaData.Width, image.MetaData.Height);
                Size resizedSize = image.EditImage.Original.Size;
                double dScale = 0;
                // The ratio of the loaded edit bitmap to the full image maps the full-size trim
                // area onto Original. Example: 4000 wide loaded at 1000 gives 0.25.
                AlroBex.Utility.ImageUtility.CalcFitSize(resizedSize, imageSize, true, ref dScale);
                // RotateRect gets the full-size image, so the turned rectangle is still in
                // full-size pixels when it is scaled next.
                Rectangle newRect = AlroBex.Utility.ImageUtility.RotateRect((int)image.IORotationPlusAllImageRotation, image.EditData.TrimArea, imageSize);
                Rectangle scaledRect = AlroBex.Utility.ImageUtility.ScaleRectangle(newRect, dScale);
                return scaledRect;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to calc trimming area for display image.", ex);
            }
        }

        /// <summary>
        /// 全てのイメージを削除する
        /// </summary>
        public void DeleteAndClearImageData(ImageDataList images)
        {
            // Unlike DeleteAllImageData, this also releases each image's events and leaves the
            // list empty. A null list or entry ends as a System error.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                // Goes from the end, disposing each image and releasing its events before the list
                // is cleared.
                for (int i = images.List.Count - 1; i >= 0; i--)
                {
                    images.List[i].Dispose();
                    images.List[i].ClearAutoResetEvent();
                    images.List[i] = null;
                }
                images.List.Clear();
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to delete image data.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// Example: Scale 1.5 is 150 percent, which gives rough output when _printScale is 100;
        /// Scale 1.0 gives exactly 100, which does not.
        /// </summary>
        public bool CheckRoughImage(Rectangle rectFrame, ImageData image)
        {
            // A missing image or EditData throws System directly, outside any handler, and this
            // method writes no trace log.
            if (image == null || image.EditData == null)
            {
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to CheckRoughImage.");
            }

            int rotate;

            rotate = (int)image.IORotationPlusAllImageRotation;

            Size imgSize = new Size(image.MetaData.Width, image.MetaData.Height);
            if (rotate == 90 || rotate == 270)
            {
                imgSize.Width = image.MetaData.Height;
                imgSize.Height = image.MetaData.Width;
            }
            double dScale = 0;
            AlroBex.Utility.ImageUtility.CalcFitSize(rectFrame.Size, imgSize, true, ref dScale);
            // Rough output depends only on the stored scale as a percentage against _printScale;
            // the fit scale computed above does not affect the result.
            if ((image.EditData.Scale * 100.0) > _printScale)
            {
                // 拡大しているのでラフ出力をする
                return true;
            }
            return false;
        }

        /// <summary>
        /// Linear scan for the highest Score. On ties the earliest image wins, since only a
        /// strictly greater score replaces it. An empty or null list throws, which surfaces as a
        /// System ServiceAppException.
        /// </summary>
        public ImageData MostRecommendedImage(List<ImageData> imageList)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
                // 最もおすすめ度の高いものを探し出す
                ImageData targetImage = imageList[0];
                double topScore = imageList[0].Score;

                foreach (ImageData image in imageList)
                {
                    if (image.Score > topScore)
                    {
                        topScore = image.Score;
                        targetImage = image;
                    }
                }

                return targetImage;
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, "Failed to delete image data.", ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }
        }

        /// <summary>
        /// Writes every metadata field on one line at Warn level. Any failure, such as null
        /// metadata, is swallowed, so logging never affects the read that called it.
        /// </summary>
        private void LoggingMetaData(string filename, MetaData metaData)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendFormat("[File]{0}", filename);
                sb.AppendFormat("[Width]{0}", metaData.Width);
                sb.AppendFormat("[Height]{0}", metaData.Height);
                sb.AppendFormat("[Make]{0}", metaData.Make);
                sb.AppendFormat("[Model]{0}", metaData.Model);
                sb.AppendFormat("[DateTimeOriginal]{0}", metaData.DateTimeOriginal);
                sb.AppendFormat("[IsFCD]{0}", metaData.IsFcd);
                sb.AppendFormat("[Orientation]{0}", metaData.Orientation);
                sb.AppendFormat("[FNumber]{0}/{1}", metaData.FnumberNumerator, metaData.FnumberDenominator);
                sb.AppendFormat("[FocalLength]{0}/{1}", metaData.FocalLengthNumerator, metaData.FocalLengthDenominator);
                sb.AppendFormat("[ApertureValue]{0}/{1}", metaData.ApertureValueNumerator, metaData.ApertureValueDenominator);
                sb.AppendFormat("[ExposureTime]{0}/{1}", metaData.ExposureTimeNumerator, metaData.ExposureTimeDenominator);
                sb.AppendFormat("[ShutterSpeedValue]{0}/{1}", metaData.ShutterSpeedValueNumerator, metaData.ShutterSpeedValueDenominator);
                sb.AppendFormat("[BrightnessValue]{0}/{1}", metaData.BrightnessValueNumerator, metaData.BrightnessValueDenominator);
                sb.AppendFormat("[ExposureBiasValue]{0}/{1}", metaData.ExposureBiasValueNumerator, metaData.ExposureBiasValueDenominator);
                sb.AppendFormat("[MaxApertureValue]{0}/{1}", metaData.MaxApertureValueNumerator, metaData.MaxApertureValueDenominator);
                sb.AppendFormat("[SubjectDistance]{0}/{1}", metaData.SubjectDistanceNumerator, metaData.SubjectDistanceDenominator);
                sb.AppendFormat("[MeteringMode]{0}", metaData.MeteringMode);
                sb.AppendFormat("[LightSource]{0}", metaData.LightSource);
                sb.AppendFormat("[Flash]{0}", metaData.Flash);
                sb.AppendFormat("[WhiteBalance]{0}", metaData.WhiteBalance);
                sb.AppendFormat("[DigitalZoomRatio]{0}/{1}", metaData.DigitalZoomRatioNumerator, metaData.DigitalZoomRatioDenominator);
                sb.AppendFormat("[FocalLengthIn35mmFilm]{0}", metaData.FocalLengthIn35mmFilm);
                sb.AppendFormat("[Contrast]{0}", metaData.Contrast);
                sb.AppendFormat("[CustomRendered]{0}", metaData.CustomRendered);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Warn, sb.ToString());
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Passes the whole list to ImageHelper4Net.setEvaluationResult and returns its bool; the
        /// initial true is replaced whenever the call returns.
        /// </summary>
        public bool setEvaluationResult(List<ImageData> imageList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            bool b = true;
            try
            {
                b = ServiceApp.Common.Helper.ImageHelper4Net.setEvaluationResult(imageList);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to setEvaluationResult.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally { LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End); }

            return b;
        }

        /// <summary>
        /// clip image file save.
        /// 入力ファイルをclipRectに切込み、rotation(90単位)にしてdistImagePathに保存する
        /// </summary>
		public void SaveClippedImageFile(String srcImagePath, Rectangle clipRect, double rotation, String distImagePath)
        {
            // Holds the load mutex while ImageHelper writes the clipped and rotated copy, so it
            // pauses other holders the same way the reads do. Exceptions other than
            // ServiceAppException are wrapped as System, and the mutex is released in finally.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                // 画像読込み用Mutex
                try
                {
                    // 読込完了までsuspend targetにする
                    if (_mutex4LoadImage != null)
                    {
                        _mutex4LoadImage.WaitOne();
                    }
                }
                catch (System.Threading.AbandonedMutexException) { }

                // clipRect, rotation and both paths go to ImageHelper unchanged; this method adds
                // only the lock, logging and wrapping.
                ServiceApp.Common.Helper.ImageHelper.SaveClippedImageFile(srcImagePath, clipRect, rotation, distImagePath);
            }
            catch (ServiceAppException) { throw; }
            catch (System.Exception ex)
            {
                string errMsg = "Failed to SaveClippedImageFile.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, errMsg);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errMsg, ex);
            }
            finally
            {
                // 読込完了
                if (_mutex4LoadImage != null)
                {
                    _mutex4LoadImage.ReleaseMutex();
                }
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }
        #endregion
    }
}
