/*
 * Replaces the image shown in one image frame with a candidate image. PreExecuteInrternal checks
 * every input and throws ServiceAppException on a null, a non-image frame, a zero size or an
 * unknown screen ID. MainExecuteInrternal may ask the user for confirmation when the candidate's
 * orientation differs from the frame's, and returns false on cancel. Otherwise it pushes an undo
 * snapshot if the flag is set, moves the frame size onto the candidate and deselects the old
 * image. It then swaps the frame's image, recomputes scale and layout and updates ratings. Derived
 * classes must override the two popup-type properties.
 */
namespace YearAlbum.Controller.Command
{
    using NorsaVex.Interfaces;
    using NorsaVex.Log;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using YearAlbum.Controller;
    using YearAlbum.Model;
    using YearAlbum.View;
    using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

    /// <summary>
    /// 画像変更(使用画像)のコマンドクラス
    /// </summary>
    internal class ChangeUsingImageCommand : BaseEditCommand, ICommand
    {
        /// <summary>
        /// フォトブックコントローラ
        /// </summary>
        private PhotoBookController _photoBookController;

        /// <summary>
        /// 対象ページ
        /// </summary>
        private Page _targetPage;

        /// <summary>
        /// 変更対象画像
        /// </summary>
        private Frame _imageFrame;

        /// <summary>
        /// 変更する画像
        /// </summary>
        private ImageData _candidateImage;

        /// <summary>
        /// 画面ID
        /// </summary>
        private string _screenId;

        /// <summary>
        /// The base throws when this is read. A derived class supplies the popup type for screen
        /// "0801". It is read only when a confirmation is needed on that screen.
        /// </summary>
        protected virtual YearAlbum.View.PopupI001.InformationType ConfirmPopupType_0801
        { 
            get
            { 
                throw new NotImplementedException("ConfirmPopupType");
            }
        }

        protected virtual YearAlbum.View.PopupI001.InformationType ConfirmPopupType_0803
        {
            get
            {
                throw new NotImplementedException("ConfirmPopupType");
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected ChangeUsingImageCommand(PhotoBook photoBook, PhotoBookController photoBookController,
                                          Page targetPage, Frame imageFrame,
                                          ImageData candidateImage, string screenId)
            : base(photoBook)
        {
            this._photoBookController = photoBookController;
            this._targetPage = targetPage;
            this._imageFrame = imageFrame;
            this._candidateImage = candidateImage;
            this._screenId = screenId;
        }

        /// <summary>
        /// コマンド実行の事前処理を行う。
        /// </summary>
        protected internal override bool PreExecuteInrternal()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

            try
            {
                // The checks run in this order so that each parent object is known to be non-null
                // before its members are read, for example _imageFrame before
                // _imageFrame.ImageData.
                this.CheckNull(this.PhotoBook, "PhotoBook");
                this.CheckNull(this._photoBookController, "_photoBookController");
                this.CheckNull(this._targetPage, "_targetPage");
                this.CheckNull(this._imageFrame, "_imageFrame");
                this.CheckNull(this._imageFrame.ImageData, "_imageFrame.ImageData");
                this.CheckNull(this._imageFrame.ImageData.EditData, "_imageFrame.ImageData.EditData");
                this.CheckNull(this._imageFrame.ImageData.EditImage, "_imageFrame.ImageData.EditData.EditImage");
                this.CheckNull(this._candidateImage, "_candidateImage");
                this.CheckNull(this._candidateImage.EditData, "_candidateImage.EditData");
                this.CheckNull(this._candidateImage.MetaData, "_candidateImage.MetaData");
                this.CheckNull(this._screenId, "_screenId");
                if (this._imageFrame.Type != FrameType.IMAGE)
                {
                    throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.InvalidParameter, String.Format("Frame.Type({0}) is invalid param.", this._imageFrame.Type.ToString()));
                }
                // A zero width or height here would make the aspect-ratio division in
                // IsNeedConfirmPopup give infinity or NaN.
                if (this._imageFrame.FrameRect.Width == 0 || this._imageFrame.FrameRect.Height == 0)
                {
                    throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.InvalidParameter, String.Format("Frame.FrameRect({0}) is invalid param.", this._imageFrame.FrameRect.ToString()));
                }
                if (this._candidateImage.MetaData.Width == 0 || this._candidateImage.MetaData.Height == 0)
                {
                    throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.InvalidParameter, String.Format("_candidateImage.MetaData(w:{0},h:{1}) is invalid param.", this._candidateImage.MetaData.Width.ToString(), this._candidateImage.MetaData.Height.ToString()));
                }
                // Only these two screen IDs have a popup-type property that maps to them. Any
                // other value is rejected.
                if (this._screenId != "0801" && this._screenId != "0803")
                {
                    throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.InvalidParameter, String.Format("_screenId({0}) is invalid param.", this._screenId));
                }

                return base.PreExecuteInrternal();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// Throws ServiceAppException with the given name in the message. The class constraint
        /// keeps the null comparison valid.
        /// </summary>
        private void CheckNull<T>(T param, string paramName) where T : class
        {
            if (param == null)
            {
                throw new ServiceAppException(Errorlevel.ALERT, ErrorCode.InvalidParameter, String.Format("{0} is null.", paramName));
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
                // リサイズポップアップの出力判定
                if (this.IsNeedConfirmPopup(this._imageFrame, this._candidateImage))
                {
                    // リサイズ確認ポップアップ表示
                    DialogResult result = this.ShowPopup(this._screenId == "0801" ? this.ConfirmPopupType_0801 : ConfirmPopupType_0803, PopupI001.ButtonType.OkCancel);
                    // キャンセルならメソッド終了
                    if (result == DialogResult.Cancel)
                    {
                        // A cancel returns before the undo push and before any data is changed, so
                        // the frame is left as it was.
                        return false;
                    }
                }

                if (this._doUndoStackPush)
                {
                    // ulong.MaxValue is passed as the frame instance ID when TargetFrame is null.
                    ulong instanceID = (this.TargetFrame != null)? this.TargetFrame.FrameInstanceId : ulong.MaxValue;
                    // アンドゥ向けスタック
                    UndoController.PushUndoStack(ServiceData.GetInstance().CommonData.PhotoBook, PageSeeker.Instance.CurrenrtPage, instanceID, this.ScreenID, true);
                }

                // 使用する画像
                this._candidateImage.IsSelected = true;
                // The candidate's Rotate value is copied into ImageRotation before the frame
                // layout is rebuilt.
                this._candidateImage.EditData.ImageRotation = this._candidateImage.EditData.Rotate;
                // 画像の初期化(変更前の画像を選択画像一覧から削除)前に最終フレームサイズを取得して更新
                if (this._imageFrame.IsSquareFrame)
                {
                    this._candidateImage.LatestFrameSize = this._imageFrame.ImageData.LatestFrameSize;
                }
                else
                {
                    this._candidateImage.LatestFrameSize = this._imageFrame.FrameRect.Size;
                }

                // 変更前の画像
                var imageData = this._imageFrame.ImageData;
                // The replaced image is deselected and its frame size cleared, so no frame is
                // recorded for it any more.
                PhotoBookController.DeselectImageData(imageData);
                imageData.LatestFrameSize = Size.Empty;
                

                // フレームイメージデータを入れ替える
                this._imageFrame.ImageData = _candidateImage;

                // フレームレイアウト再構築
                this._photoBookController.CalcInitScale(this._imageFrame, this._imageFrame.ImageLayout == ImageLayoutMode.FIT);
                this._photoBookController.NewFrameLayout(this.PhotoBook, this._targetPage, this._imageFrame);

                // ユーザー評価値を更新
                PhotoBookController.UpdateUserRating(this._imageFrame, this._candidateImage);

                return base.MainExecuteInrternal();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// リサイズ確認ポップアップが必要か判定する
        /// </summary>
        /// <param name="imageFrame">対象フレーム</param>
        /// <param name="candidateImage">変更後の画像</param>
        /// <returns>判定結果</returns>
        private bool IsNeedConfirmPopup(Frame imageFrame, ImageData candidateImage)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

            try
            {
                // For example, a 400x300 frame gives 1.333, and a 3000x4000 image gives 0.75.
                Double frameAspect = (Double)imageFrame.FrameRect.Width / (Double)imageFrame.FrameRect.Height;
                Double imageAspect = (Double)candidateImage.MetaData.Width / (Double)candidateImage.MetaData.Height;

                // At 90 or 270 degrees the displayed width and height swap, so the ratio is
                // inverted. A 4000x3000 image at 90 degrees goes from 1.333 to 0.75.
                if (candidateImage.IORotationPlusRotate == 90 || candidateImage.IORotationPlusRotate == 270)
                {
                    imageAspect = 1 / imageAspect;
                }

                // No popup is needed when both ratios are landscape, both are portrait, or either
                // is exactly square. A 1.333 frame with a 0.75 image fails all four tests and
                // returns true.
                if ((imageAspect > 1 && frameAspect > 1) ||
                    (imageAspect < 1 && frameAspect < 1) ||
                    imageAspect == 1 ||
                    frameAspect == 1)
                {
                    return false;
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }

        /// <summary>
        /// 確認ポップアップの表示
        /// </summary>
        /// <param name="infoType">表示する内容</param>
        /// <param name="btnType">表示するボタン</param>
        /// <returns>ダイアログと同様</returns>
        private DialogResult ShowPopup(PopupI001.InformationType infoType, PopupI001.ButtonType btnType)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

            try
            {
                // The using block disposes the popup after the modal dialog closes.
                using (Popup popup = new Popup("I001"))
                {
                    PopupI001 pop = popup.CurrentScreen as PopupI001;
                    pop.Information = infoType;
                    pop.Button = btnType;
                    // The dialog is modal with the main form as owner. Its DialogResult goes
                    // straight back to the caller.
                    return popup.ShowDialog(MainForm.GetInstance());
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
            }
        }
    }
}
