/*
 * Resets the edit state of the other images on a page and then runs the page auto-layout.
 * MainExecuteInrternal first calls ResetEditImageDatasExcludeTarget and then the base
 * MainExecuteInrternal. The reset runs over ImageList, which the base PreExecuteInrternal has
 * already filled and stripped of broken and missing images. Each image other than TargetImage goes
 * back to scale 1 with a trim area covering the whole picture, so only the target keeps its edits
 * when ChangeLayoutAuto lays the page out again.
 */
namespace YearAlbum.Controller.Command
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using System.Drawing;

    /// <summary>
    /// 自動レイアウト変更基底コマンドクラス-イメージ-編集系画像の変更かつスケールをリセットするもの
    /// </summary>
    internal class BaseAutoLayout4ImageEditCommand : BaseAutoLayout4PageCommand
    {
        /// <summary>
        /// 編集対象のイメージ
        /// </summary>
        internal ImageData TargetImage { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected internal BaseAutoLayout4ImageEditCommand(PhotoBook photoBook, PhotoBookController photoBookController, Page targetPage, ImageData targetImage)
            : base(photoBook, photoBookController, targetPage)
        {
            this.TargetImage = targetImage;
        }

        /// <summary>
        /// コマンドのメイン処理を実行する。
        /// </summary>
        protected internal override bool MainExecuteInrternal()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
            try
            {
                // The reset has to run before the base call, because the base passes ImageList to
                // ChangeLayoutAuto and the layout should see the reset values.
                this.ResetEditImageDatasExcludeTarget();
                return base.MainExecuteInrternal();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// ターゲットを除いたImageData編集項目変更部分をリセット
        /// </summary>
        protected virtual void ResetEditImageDatasExcludeTarget()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
            try
            {
                ImageData excludeImageData = this.TargetImage;
                // TargetImage is copied into a local that the lambda captures. Broken and no-image
                // entries were already removed in the base pre-execution, so in practice this
                // filter only leaves out the target.
                this.ImageList.FindAll(i => i != excludeImageData && (!i.BrokenImage || !i.NoImage)).ForEach(i => this.ResetEditImageData(i));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 画像データ編集項目の変更部分をリセット
        /// </summary>
        /// <param name="imageData"></param>
        protected void ResetEditImageData(ImageData imageData)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
            try
            {
                imageData.EditData.Scale = 1;
                // The trim area covers the full original image, for example (0, 0, 4000, 3000) for
                // a 4000x3000 photo.
                imageData.EditData.TrimArea = new Rectangle(0, 0, imageData.MetaData.Width, imageData.MetaData.Height);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }
    }
}
