/*
 * Runs the auto-layout of one page over the images it uses. PreExecuteInrternal rejects a null
 * TargetPage and builds ImageList from the page's images. It deselects and drops broken or missing
 * images. It also records an aspect ratio per image ID from the page's image frames.
 * MainExecuteInrternal passes the page, ChangeDistPage, ImageList and the ratio dictionary to
 * ChangeLayoutAuto, keeps the result in NewPage and resets user ratings for that page.
 * PreExecuteInrternal must run first, because it fills the state that MainExecuteInrternal reads.
 */
namespace YearAlbum.Controller.Command
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using System;
    using System.Collections.Generic;
    using YearAlbum.Controller;
    using YearAlbum.Model;

    /// <summary>
    /// 自動レイアウト変更コマンドの基底クラス
    /// </summary>
    internal class BaseAutoLayout4PageCommand : BaseAutoLayoutCommand
    {
        /// <summary>
        /// 対象ページ
        /// </summary>
        protected Page TargetPage { get; private set; }

        /// <summary>
        /// 変更後ページ
        /// </summary>
        protected Page NewPage { get; set; }

        /// <summary>
        /// 対象のイメージリスト
        /// </summary>
        protected List<ImageData> ImageList { get; set; }

        /// <summary>
        /// 変更先レイアウト（指定がないことが本クラスの定義のため基底の定義はnullを返すValueと同様となる）
        /// </summary>
        protected virtual Page ChangeDistPage
        {
            // Null means no explicit destination layout. Derived commands may override this to
            // name one.
            get { return null; }
        }

        /// <summary>
        /// 個人写真向け向きが変更されても、比率の情報は保持する
        /// </summary>
        protected Dictionary<ulong, Double> ImageDirectionDictionary { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="photoBook"></param>
        /// <param name="photoBookController"></param>
        /// <param name="targetPage">反映先のページ</param>
        protected internal BaseAutoLayout4PageCommand(PhotoBook photoBook, PhotoBookController photoBookController, Page targetPage)
            : base(photoBook, photoBookController)
        {
            this.TargetPage = targetPage;
            // The dictionary is created once per command instance and filled by
            // PreExecuteInrternal. Dictionary.Add throws on a repeated key, so a second
            // pre-execution on the same instance, or two frames holding the same image ID, ends in
            // an ArgumentException.
            this.ImageDirectionDictionary = new Dictionary<ulong, double>();
        }

        /// <summary>
        /// コマンド実行の事前処理を行う。
        /// </summary>
        protected internal override bool PreExecuteInrternal()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

            try
            {
                if (this.TargetPage == null)
                {
                    throw new ArgumentNullException("TargetPage");
                }
                // ImageList must be set before RemoveInvalidImages, which reads and changes it.
                this.ImageList = PhotoBookController.GetUsingImageListInPage(this.TargetPage);
                this.RemoveInvalidImages();
                List<Frame> imageFrameList = this.TargetPage.FrameList.FindAll(f => f.Type == FrameType.IMAGE);
                foreach (Frame imageFrame in imageFrameList)
                {
                    // The frame rectangle of a square frame carries no orientation, so the ratio
                    // comes from the last frame size the image was shown in.
                    if (imageFrame.IsSquareFrame)
                    {
                        if (imageFrame.ImageData.LatestFrameSize.IsEmpty)
                        {
                            LogWriterCS.Instance.WriteLog(LogLevel.Warn, string.Format("ImageData({0}).LatestFrameSize is Empty.", imageFrame.ImageData.ImageID()));
                            // With no stored size, 1.33 is used as the width/height ratio, which
                            // is a landscape ratio.
                            this.ImageDirectionDictionary.Add(imageFrame.ImageData.ImageID(), 1.33);
                        }
                        else
                        {
                            // For example, a stored size of 300x400 gives 300/400 = 0.75, a
                            // portrait ratio.
                            this.ImageDirectionDictionary.Add(imageFrame.ImageData.ImageID(), (Double)imageFrame.ImageData.LatestFrameSize.Width / imageFrame.ImageData.LatestFrameSize.Height);
                        }
                    }
                    else
                    {
                        // For a frame of 400x300 this stores 1.333. The division is done in
                        // double, so a zero height gives infinity or NaN instead of throwing.
                        this.ImageDirectionDictionary.Add(imageFrame.ImageData.ImageID(), (Double)imageFrame.FrameRect.Width / imageFrame.FrameRect.Height);
                    }
                }

                return base.PreExecuteInrternal();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 画像リスト取得前の無効化されている画像をUnSelect
        /// </summary>
        private void RemoveInvalidImages()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
            // Images are deselected first and then removed, so no dropped image stays selected in
            // the controller.
            try
            {
                // 該当画像のSelect解除
                this.ImageList.FindAll(i => i.BrokenImage || i.NoImage).ForEach(i => PhotoBookController.DeselectImageData(i));

                // 無効な画像
                this.ImageList.RemoveAll(i => i.BrokenImage);
                this.ImageList.RemoveAll(i => i.NoImage);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// コマンドのメイン処理を実行する。
        /// </summary>
        protected internal override bool MainExecuteInrternal()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

            try
            {
                // レイアウト自動整形
                this.NewPage = this.PhotoBookController.ChangeLayoutAuto(this.PhotoBook, this.TargetPage, this.ChangeDistPage, this.ImageList, this.ImageDirectionDictionary);

                // ユーザー評価値更新
                PhotoBookController.ResetUserRating4ChangeLayout(this.NewPage);

                // The base call comes last, after NewPage has been built and its ratings reset.
                return base.MainExecuteInrternal();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }
    }
}
