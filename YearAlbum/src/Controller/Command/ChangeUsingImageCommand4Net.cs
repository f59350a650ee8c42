/*
 * Concrete variant of the image-change command that fills in the confirmation popup types Info054
 * for screen "0801" and Info055 for "0803", and is built only through Create.
 */
namespace YearAlbum.Controller.Command
{
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using YearAlbum.View;

    /// <summary>
    /// 画像変更(使用画像)のNet対象コマンドクラス
    /// </summary>
    internal sealed class ChangeUsingImageCommand4Net : ChangeUsingImageCommand, ICommand
    {
        protected override PopupI001.InformationType ConfirmPopupType_0801
        { 
            get { return PopupI001.InformationType.Info054; }
        }

        protected override PopupI001.InformationType ConfirmPopupType_0803
        { 
            get { return PopupI001.InformationType.Info055; }
        }

        /// <summary>
        /// The constructor is private, so instances can only be made through Create.
        /// </summary>
        private ChangeUsingImageCommand4Net(
            PhotoBook photoBook, PhotoBookController photoBookController, 
            Page targetPage, Frame imageFrame,
            ImageData candidateImage, string screenId)
            : base(photoBook, photoBookController, targetPage, imageFrame, candidateImage, screenId)
        {
        }

        internal static ICommand Create(Page targetPage, Frame imageFrame, ImageData candidateImage, string screenId)
        {
            // The photo book comes from the CommonData singleton and the controller from
            // ControllerContainer. The caller supplies only the page, frame, candidate and screen
            // ID.
            return new ChangeUsingImageCommand4Net(CommonData.GetInstance().PhotoBook, ControllerContainer.Instance().PhotoBookController, targetPage, imageFrame, candidateImage, screenId);
        }
    }
}
