/*
 * Lets the image SDK reuse a saved analysis file instead of analysing the image again, runs the
 * base-class analysis, and saves the result to an output file. It also clears the SDK's target
 * images and copies each image's evaluation results onto its ImageData. Every SDK call goes
 * through the shared handle inherited from ImageHelper. An image must be registered with the SDK,
 * giving it a non-zero AnalysisId, before results can be imported, exported or read back.
 */
using System.Collections.Generic;
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApplication.Wrapper.ImageLib;
using NorsaVex.Interfaces;
using NorsaVex.Log;

namespace ServiceApp.Common.Helper
{
    /// <summary>
    /// 画像ヘルパー（.NET専用）: ImageHelper の SDK ハンドルを使う解析・評価処理
    /// </summary>
    public class ImageHelper4Net : ImageHelper
    {
        /// <summary>
        /// 画像解析（既存の解析ファイルがあれば画像SDKに読み込ませて解析を省き、解析結果を出力先の解析ファイルに書き出す）
        /// </summary>
        public static bool AnalyzeImage(ImageData image, bool isFaceDetectedImageOnly, string inSevScanFilePath, string outSevScanFilePath)
        {
            if (File.Exists(inSevScanFilePath) && CheckCommon(image, true))
            {
                // An AnalysisId of 0 means the image is not yet registered. RegisterImage fills
                // analyzeId through the ref argument.
                uint analyzeId = image.AnalysisId;
                if (analyzeId == 0)
                {
                    AIP_EXIF aipExif = image.MetaData.AipExif;
                    _SDKCImgOrg.RegisterImage(handle, image.CurFilePath, ref aipExif, ref analyzeId);
                }
                // A failed import is only logged. AnalysisId is left unchanged, so the analysis
                // below runs as if there were no input file.
                int result = _SDKCImgOrg.ImportAnalysisResult(handle, analyzeId, inSevScanFilePath);
                if (result == SDKCResultCode.NO_ERROR)
                {
                    image.AnalysisId = analyzeId;
                }
                else
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, string.Format("Failed to read analysis file {0}. [error code: {1}]", inSevScanFilePath, result));
                }
            }

            // Runs whether or not the import worked. After a successful import the SDK already
            // holds the result for this id, so it can skip the work.
            if (!AnalyzeImage(image, false, isFaceDetectedImageOnly))
            {
                return false;
            }

            // An existing output file is never overwritten. A failed export is logged, but the
            // method still reports success.
            if (!File.Exists(outSevScanFilePath))
            {
                int result = _SDKCImgOrg.ExportAnalysisResult(handle, image.AnalysisId, outSevScanFilePath);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, string.Format("Failed to write analysis file {0}. [error code: {1}]", outSevScanFilePath, result));
                }
            }
            return true;
        }

        /// <summary>
        /// 解析対象画像をクリアする
        /// </summary>
        public static void ClearTargetImages()
        {
            // Unlike the warnings above, a failure here is fatal. The SDK code is turned into an
            // ErrorCode by ToErrorCode.
            int result = _SDKCImgOrg.ClearTargetImages(handle);
            if (result != SDKCResultCode.NO_ERROR)
            {
                string message = string.Format("Failed to clear target images. [error code: {0}]", result);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, message);
                throw new ServiceAppException(Errorlevel.Fatal, ToErrorCode(result), message);
            }
        }

        /// <summary>
        /// 評価結果（順位・スコア・類似グループ）を画像に設定する
        /// </summary>
        public static bool setEvaluationResult(List<ImageData> imageList)
        {
            foreach (ImageData image in imageList)
            {
                AIPIO_EvaluationResult evaluateResult = new AIPIO_EvaluationResult();
                int result = _SDKCImgOrg.GetEvaluationResult(handle, image.AnalysisId, ref evaluateResult);
                if (result != SDKCResultCode.NO_ERROR)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Error, string.Format("Failed to get evaluate result. [error code: {0}]", result));
                    // Stops at the first failure. Images earlier in the list keep their new
                    // values, and later ones are left untouched.
                    return false;
                }
                image.EvaluationOrder = evaluateResult.order;
                image.Score = evaluateResult.score;
                image.SimilarGroupId = evaluateResult.similarGroupId;
                // Images with a low-resolution warning keep their previous RecommendedImage value.
                if (!image.LowResolWarning)
                {
                    // The comparison is strict, so a score exactly equal to the threshold is not
                    // recommended.
                    image.RecommendedImage = image.Score > _recommendedThreshold;
                }
                CommonData.GetInstance().MarketLog.SetEvalutionResultInfo(image.AnalysisId, evaluateResult);
            }
            return true;
        }
    }
}
