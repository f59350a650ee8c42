using System.Collections.Generic;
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
        /// 画像解析（解析ファイルの入出力先を受け取る。画像SDKに解析結果の入出力がないため、毎回解析する）
        /// </summary>
        public static bool AnalyzeImage(ImageData image, bool isFaceDetectedImageOnly, string inSevScanFilePath, string outSevScanFilePath)
        {
            return AnalyzeImage(image, false, isFaceDetectedImageOnly);
        }

        /// <summary>
        /// 解析対象画像をクリアする
        /// </summary>
        public static void ClearTargetImages()
        {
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
                    return false;
                }
                image.EvaluationOrder = evaluateResult.order;
                image.Score = evaluateResult.score;
                image.SimilarGroupId = evaluateResult.similarGroupId;
                if (!image.LowResolWarning)
                {
                    image.RecommendedImage = image.Score > _recommendedThreshold;
                }
                CommonData.GetInstance().MarketLog.SetEvalutionResultInfo(image.AnalysisId, evaluateResult);
            }
            return true;
        }
    }
}
