/*
 * Rotates an image already placed on a page by adding the chosen turn to its stored rotation,
 * modulo 360. For Left or Right turns it also swaps the image's saved frame size. The image must
 * be in ImageList, and exactly one frame on the target page must hold it. For a frame that is not
 * square, a Left or Right turn also inverts the image's direction ratio, and the base auto-layout
 * step then runs. Create takes the photo book and controller from shared instances, so callers
 * pass only the page, the image and the direction.
 */
namespace YearAlbum.Controller.Command
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using System.Linq;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

    /// <summary>
    ///  使用画像の回転(AutoLayout変更あり、回転角加算方式)コマンドクラス
    /// </summary>
    internal sealed class RotateUsingImageWithAutoLayoutCommand : BaseAutoLayout4ImageEditCommand, ICommand
    {
        /// <summary>
        /// 回転方向
        /// </summary>
        private ClockwiseRotateType Rotate { set; get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="photoBook"></param>
        /// <param name="photoBookController"></param>
        /// <param name="targetPage">反映先のページ</param>
        /// <param name="targetImage">回転対象画像</param>
        /// <param name="rotate">回転方向</param>
        private RotateUsingImageWithAutoLayoutCommand(
            PhotoBook photoBook, PhotoBookController photoBookController, 
            Page targetPage, ImageData targetImage, ClockwiseRotateType rotate)
            : base(photoBook, photoBookController, targetPage, targetImage)
        {
            // The direction is only stored here; the turn is applied when MainExecuteInrternal
            // runs.
            this.Rotate = rotate;
        }

        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        /// <param name="targetPage">反映先のページ</param>
        /// <param name="targetImage">回転対象画像</param>
        /// <param name="rotate">回転方向</param>
        /// <returns>コマンドクラスのインスタンス</returns>
        internal static ICommand Create(Page targetPage, ImageData targetImage, ClockwiseRotateType rotate)
        {
            // CommonData and ControllerContainer supply the shared photo book and controller for
            // every command built this way.
            return new RotateUsingImageWithAutoLayoutCommand(CommonData.GetInstance().PhotoBook, ControllerContainer.Instance().PhotoBookController, targetPage, targetImage, rotate);
        }

        /// <summary>
        /// コマンドのメイン処理を実行する。
        /// </summary>
        protected internal override bool MainExecuteInrternal()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

            try
            {
                // 変更対象フレーム検索
                if (!this.ImageList.Contains(this.TargetImage))
                {
                    // This check comes before the rotation is added, so an image outside ImageList
                    // is rejected with its rotation unchanged.
                    throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.MakingError, "TargetImage is not found ImageList.");
                }

                // The rotation accumulates modulo 360. For example, 270 plus 90 wraps to 0.
                this.TargetImage.EditData.ImageRotation = (this.TargetImage.EditData.ImageRotation + (int)this.Rotate) % 360;

                // 変更対象フレーム取得
                Frame targetFrame = TargetPage.FrameList.SingleOrDefault(f => f.ImageData != null && f.ImageData.ImageID() == TargetImage.ImageID());
                // SingleOrDefault gives null when no frame on the page holds an image with the
                // same ImageID, and throws if more than one does.
                if (targetFrame == null)
                {
                    // ImageRotation has already been updated when this is thrown, so the image
                    // stays rotated.
                    throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.MakingError, "TargetFrame is not found.");
                }


                // A quarter turn swaps the saved frame size, so 400x300 becomes 300x400.
                if (this.Rotate == ClockwiseRotateType.Left ||
                     this.Rotate == ClockwiseRotateType.Right)
                {
                    // 最終フレームサイズに表示サイズを上書きしておく
                    int width = this.TargetImage.LatestFrameSize.Width;
                    int height = this.TargetImage.LatestFrameSize.Height;
                    // The swap runs for square frames too, because it comes before the
                    // square-frame check below.
                    this.TargetImage.LatestFrameSize = new System.Drawing.Size(height, width);
                }

                // Square frames keep their layout, so the command returns without a relayout.
                if (!targetFrame.IsSquareFrame)
                {
                    //向きが変更されるので、ドキュメント内の値を逆転
                    if (this.Rotate == ClockwiseRotateType.Left ||
                        this.Rotate == ClockwiseRotateType.Right)
                    {
                        // Inverting the ratio turns the frame's orientation, so 1.33 becomes 0.75.
                        this.ImageDirectionDictionary[TargetImage.ImageID()] = 1 / this.ImageDirectionDictionary[this.TargetImage.ImageID()];
                    }

                    // Only frames that are not square reach the base auto-layout step, and they
                    // reach it after the direction ratio has been updated.
                    return base.MainExecuteInrternal();
                }
                // Square frames finish here with their rotation and saved frame size updated but
                // no auto-layout run.
                return true;
            }
            finally
            {
                // This runs in finally, so the end trace is written even when either exception
                // above is thrown.
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }
    }
}
