// Stand-in for ImgIntelWrapper, the wrapper of the native image-intelligence library ffaipii.dll
// (image analysis signature and colour correction). Done here with System.Drawing.
using System;
using System.Drawing;
using System.Globalization;

namespace ServiceApplication.Wrapper.ImageLib
{
    public class ImgIntelWrapper : IDisposable
    {
        private AIPII_EnhanceParam _enhanceParam;

        public ImgIntelWrapper(string dllPath) { }

        public void Dispose() { }

        /// <summary>The stand-in has no licensee list to check; it only requires an ID to be given.</summary>
        public int InitImgIntelligenceLib(string licenseeID)
        {
            return string.IsNullOrEmpty(licenseeID) ? SDKCResultCode.LICENCE : SDKCResultCode.NO_ERROR;
        }

        /// <summary>The correction output turns the automatic colour correction on; its caller keeps it when auto setup is chosen.</summary>
        public int SetEnhanceParam(AIPII_OutputType outputType, ref AIPII_EnhanceParam enhanceParam)
        {
            enhanceParam.outputType = outputType;
            enhanceParam.autoColor = outputType == AIPII_OutputType.CORRECTION_PARAM;
            _enhanceParam = enhanceParam;
            return SDKCResultCode.NO_ERROR;
        }

        /// <summary>The signature holds the mean red, green and blue of the image.</summary>
        public int AnalyzeImage(string filePath, AIPII_OutputType outputType, ref AIPII_AnalysisData analysisData)
        {
            string signature = null;
            int ret = Gdi.Run(() => Gdi.Read(filePath, image =>
            {
                var stats = Gdi.Sample(image, 128);
                signature = string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2}", stats.MeanR, stats.MeanG, stats.MeanB);
                return true;
            }));
            analysisData.signature = signature;
            return ret;
        }

        /// <summary>Grey-balances the image when autoColor is set, then shifts red, green and blue down by the C, M and Y keys plus density.</summary>
        public int EnhanceImage(ref AIP_Image inImage, ref AIP_Image outImage, ref AIPII_AnalysisData analysisData, ref AIPII_EnhanceParam enhanceParam, string option)
        {
            var src = inImage;
            var dst = outImage;
            var param = enhanceParam;
            string signature = analysisData.signature;
            return Gdi.Run(() =>
            {
                double[] gain = { 1, 1, 1 };
                if (param.autoColor && !string.IsNullOrEmpty(signature))
                {
                    string[] means = signature.Split(',');
                    double r = double.Parse(means[0], CultureInfo.InvariantCulture);
                    double g = double.Parse(means[1], CultureInfo.InvariantCulture);
                    double b = double.Parse(means[2], CultureInfo.InvariantCulture);
                    double grey = (r + g + b) / 3;
                    gain = new[] { r > 0 ? grey / r : 1, g > 0 ? grey / g : 1, b > 0 ? grey / b : 1 };
                }
                AIPII_DcmyKey key = param.dcmy;
                int[] shift = { key.cmy.c + key.density.c + key.balance.c, key.cmy.m + key.density.m + key.balance.m, key.cmy.y + key.density.y + key.balance.y };
                using (var bmp = Gdi.Load(src))
                {
                    Gdi.MapPixels(bmp, (channel, value) => value * gain[channel] - shift[channel]);
                    Gdi.Store(bmp, dst);
                }
            });
        }
    }
}
