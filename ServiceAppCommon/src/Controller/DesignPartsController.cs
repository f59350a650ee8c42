/*
 * Rebuilds the preview image of one design part through the shared crypted-image controller, in
 * the order delete old preview, load image data, save new preview.
 */
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Data;

namespace ServiceApp.Common.Controller
{
    public class DesignPartsController
    {
        public void LoadDesignPartsImage(UnmodifiableImageData unmodifiableImageData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_START);

            try
            {
                // Exceptions from any of the three steps are not caught here; they reach the
                // caller after the finally block has written the end log.
                ControllerContainer.Instance().CryptedImageController.Delete(unmodifiableImageData, CryptedImageController.OutputType.Preview);

                ControllerContainer.Instance().CryptedImageController.Load(unmodifiableImageData);

                ControllerContainer.Instance().CryptedImageController.Save(unmodifiableImageData, CryptedImageController.OutputType.Preview);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.METHOD_END);
            }
        }
    }
}
