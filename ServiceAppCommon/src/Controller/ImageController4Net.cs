/*
 * Analyzes one image file through ImageHelper4Net, reusing an analysis file from a set of export
 * directories when one exists. AnalyzeImageFromFile checks the image and builds a .dat file name
 * from the image's bare name, last write time and size. It looks for that name from the last
 * directory back to the first, and always puts the output in the last directory. Both paths go to
 * ImageHelper4Net.AnalyzeImage, and a false result becomes a logged false. ServiceAppException
 * passes through unchanged, other exceptions are wrapped as Fatal System errors, and each method
 * logs Start and End even when it throws.
 */
using System;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Helper;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using System.IO;

namespace ServiceApp.Common.Controller
{
    using Exception = System.Exception;
    /// <summary>
    /// 画像制御クラス（.NET専用）
    /// </summary>
    public class ImageController4Net : ImageController
    {
        /// <summary>
        /// 画像ファイルを解析します
        /// </summary>
        /// <param name="image">画像データ</param>
        /// <param name="isFaceDetectedImageOnly">顔検出可能画像のみ対象とするならtrue</param>
        /// <param name="exportDirs">解析ファイルのディレクトリ</param>
        /// <returns>解析に成功したらtrue</returns>
        public bool AnalyzeImageFromFile(ImageData image, bool isFaceDetectedImageOnly, string[] exportDirs)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            try
            {
                // The null check throws inside the try, so the Fatal Argument error passes through
                // the ServiceAppException catch unchanged, and End is still logged by the finally
                // block.
                if (image == null)
                {
                    // 引数がnull
                    string message = "Input image is null.";
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                    throw new ServiceAppException(
                    Errorlevel.Fatal,
                    ErrorCode.Argument,
                    message);
                }

                // IO解析ファイル名を作成
                string exportFileName = CreateExportFileName(image);

                // 既存の解析ファイルのパスを取得
                string inSevScanFilePath = CreateInputExportFilePath(exportDirs, exportFileName);

                // 出力先は最後のディレクトリ
                string outSevScanFilePath = CreateOutputExportFilePath(exportDirs, exportFileName);

                // 画像解析
                bool analyzeResult
                        = ImageHelper4Net.AnalyzeImage(image, isFaceDetectedImageOnly, inSevScanFilePath, outSevScanFilePath);

                // A failed analysis is not an error here: it is logged at Info level with the
                // image path, and the caller gets false instead of an exception.
                if (!analyzeResult)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, string.Format("Failed to analyze image. (file path:{0})", image.CurFilePath));
                    return false;
                }

                return true;
            }
            catch (ServiceAppException)
            {
                // Rethrowing keeps the argument error, and any ServiceAppException raised by the
                // helpers, as it is instead of wrapping it a second time.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure becomes a Fatal System error with the original as inner
                // exception. For example, FileInfo.Length throws FileNotFoundException when
                // CurFilePath does not exist.
                string message = "Failed to analyze image.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(
                Errorlevel.Fatal,
                ErrorCode.System,
                message,
                e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// 解析対象画像をクリアする
        /// </summary>
        public void ClearTargetImage()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            try
            {
                // Delegates all work to the helper; errors are logged and wrapped with the same
                // rules as AnalyzeImageFromFile.
                ImageHelper4Net.ClearTargetImages();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception e)
            {
                string message = "Failed to analyze image.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.Message);
                throw new ServiceAppException(
                Errorlevel.Fatal,
                ErrorCode.System,
                message,
                e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// IO解析ディレクトリに作成するファイル名を作成
        /// </summary>
        /// <param name="image">画像</param>
        /// <returns>ファイル名</returns>
        private string CreateExportFileName(ImageData image)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            string exportFileName = "";
            try
            {
                // Path.GetFileName drops the directory, so only the bare file name, its last write
                // time and its byte length are passed to the helper, and ".dat" is appended to the
                // result.
                FileInfo fileInfo = new FileInfo(image.CurFilePath);
                DateTime lastUpdateTime = fileInfo.LastWriteTime;
                long fileLength = fileInfo.Length;
                exportFileName = ImageHelper.CreateIOAnalyzeFileName(Path.GetFileName(image.CurFilePath), lastUpdateTime, fileLength);
                exportFileName = exportFileName + ".dat";
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception)
            {
                // Both catch blocks rethrow unchanged, leaving the wrapping to the calling method.
                throw;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
            return exportFileName;
        }

        /// <summary>
        /// 入力ファイル名を作成する
        /// </summary>
        /// <param name="exportDirs">エクスポートディレクトリ</param>
        /// <param name="exportFileName">エクスポートファイル名</param>
        /// <returns>入力ファイルパス</returns>
        public string CreateInputExportFilePath(string[] exportDirs, string exportFileName)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            try
            {
                // Searches from the last directory to the first, so a later directory wins. For
                // example, with dirs [A, B] and the file in both, the result is B combined with
                // the name. A null array throws on Length.
                for (int i = exportDirs.Length - 1; i >= 0; i--)
                {
                    string path = Path.Combine(exportDirs[i], exportFileName);
                    bool result = File.Exists(path);
                    if (result)
                    {
                        return path;
                    }
                }
                // An empty string, not null, means no directory holds the file; this is also the
                // result for an empty array.
                return string.Empty;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// 出力ファイル名を作成する
        /// </summary>
        /// <param name="exportDirs">エクスポートディレクトリ</param>
        /// <param name="exportFileName">エクスポートファイル名</param>
        /// <returns>出力ファイルパス</returns>
        public string CreateOutputExportFilePath(string[] exportDirs, string exportFileName)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

            try
            {
                // The output always goes to the last directory, whether or not the input was found
                // there. An empty array throws IndexOutOfRangeException, which
                // AnalyzeImageFromFile wraps as a System error.
                string outSevScanFilePath = Path.Combine(exportDirs[exportDirs.Length - 1], exportFileName);
                return outSevScanFilePath;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }
    }
}
