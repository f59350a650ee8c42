/*
 * Provides the checks a page screen runs before moving on to screen 0901, as extension methods on
 * PageScreenBase. CheckGoto0901 calls four checks in a fixed order: stamps, then cover text, then
 * empty image frames, then photo margins. The first check that returns false stops the chain, so
 * the user sees at most one blocking message per attempt. Each check shows its own I001 popup
 * through the nested PopupHelper. The stamp check only informs, while the other three ask the user
 * whether to continue despite the problem. The margin check runs only when the photo book's Resume
 * value is exactly "1.0".
 */
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using System;
using System.Collections.Generic;
using System.Linq;
using YearAlbum.Model;

namespace YearAlbum.View
{
    internal static class EditPageScreenExtension
    {
        #region チェック処理
        /// <summary>
        /// 次に進む前のチェック
        /// </summary>
        /// <param name="pageScreen">画面インスタンス</param>
        /// <param name="photoBookController">フォトブックコントローラ</param>
        /// <param name="stampController">シールコントローラ</param>
        /// <param name="photoBook">編集エリアの情報</param>
        /// <returns></returns>
        internal static bool CheckGoto0901(
                                this PageScreenBase pageScreen,
                                PhotoBookController photoBookController,
                                StampController stampController,
                                PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
            try
            {
                //シール貼り不足チェック
                if (!CheckStamp4Goto0901(stampController, photoBook))
                {
                    // The stamp check has already shown its message, so returning here keeps the
                    // later checks and their popups from appearing.
                    return false;
                }

                //文字、題字の入力チェック
                if (!CheckInputTitles4Goto0901(photoBookController, photoBook))
                {
                    // False here means the user cancelled on the missing-text prompt rather than
                    // choosing to go on.
                    return false;
                }

                //空枠チェック
                if (!CheckEmptyImageFrame4Goto0901(photoBook))
                {
                    // False here means the user answered Yes on the page-removal prompt, which
                    // keeps them on this screen.
                    return false;
                }

                //写真余白チェック
                if (photoBook.Resume == "1.0" && !CheckFrameMarginGoto0901(photoBook))
                {
                    // The && short-circuits, so for any Resume other than "1.0" the margin check
                    // and its logging are skipped entirely.
                    return false;
                }

                // Reaching here means every check passed or the user chose to proceed at each
                // prompt.
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// 次に進む前のチェック：シール貼り不足チェック
        /// </summary>
        /// <param name="stampController">シールコントローラ</param>
        /// <param name="photoBook">編集エリアの情報</param>
        /// <returns></returns>
        private static bool CheckStamp4Goto0901(StampController stampController, PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
            try
            {
                //シール貼り不足チェック
                Frame occuredFrame;
                // Only Normal pages are checked; the front cover and other page types are skipped.
                foreach (Page pageData in photoBook.PageBase)
                {
                    if (pageData.Type != PageType.Normal)
                    {
                        continue;
                    }

                    // The first page missing stamps shows Info027 and ends the check, so later
                    // pages are not examined.
                    if (!stampController.IsContainsAllStamp(pageData, out occuredFrame))
                    {
                        //シール貼り不足エラー
                        PopupHelper.ShowOKPopup(PopupI001.InformationType.Info027);
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// 次に進む前のチェック：文字、題字入力チェック
        /// </summary>
        /// <param name="photoBookController">フォトブックコントローラ</param>
        /// <param name="photoBook">編集エリアの情報</param>
        /// <returns></returns>
        private static bool CheckInputTitles4Goto0901(PhotoBookController photoBookController, PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
            try
            {
                //表紙入力文字数
                Page firstPage = photoBook.PageBase.Find(p => p.Type == PageType.Front);
                // Both counts come from the single Front page that Find returns; List.Find yields
                // null when no page matches.
                int hyoushiCharCount = photoBookController.CountEnteredText(firstPage, TextType.Hyoushi);
                int oomidashiCharCount = photoBookController.CountEnteredText(firstPage, TextType.Oomidashi);

                // With text in both fields the check passes silently, without a popup.
                if (hyoushiCharCount > 0 && oomidashiCharCount > 0)
                {
                    return true;
                }

                PopupI001.InformationType informationType = PopupI001.InformationType.None;
                if (hyoushiCharCount == 0 && oomidashiCharCount == 0)
                {
                    informationType = PopupI001.InformationType.Info010;
                }
                else if (hyoushiCharCount == 0)
                {
                    // Example: a cover-title count of 0 with a headline count of 3 fails the first
                    // branch and selects Info008.
                    informationType = PopupI001.InformationType.Info008;
                }
                else if (oomidashiCharCount == 0)
                {
                    informationType = PopupI001.InformationType.Info009;
                }

                // Choosing OK accepts the missing text and lets navigation continue; Cancel blocks
                // it.
                return PopupHelper.ShowOKCancelPopup(informationType) == System.Windows.Forms.DialogResult.OK;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// 次に進む前のチェック：空枠チェック
        /// </summary>
        /// <param name="photoBook">編集エリアの情報</param>
        /// <returns></returns>
        private static bool CheckEmptyImageFrame4Goto0901(PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
            try
            {
                //空枠チェック
                foreach (Page page in photoBook.PageBase)
                {
                    if (page.Type != PageType.Normal)
                    {
                        continue;
                    }

                    // The first Normal page without image frames decides the result: No returns
                    // true and continues, Yes returns false and stays.
                    List<Frame> imageFrameList = PhotoBookController.GetImageFrameListInPage(page);
                    if (imageFrameList.Count == 0)
                    {
                        // 「ページ抜き取り」のメッセージを表示（OK：GOへ、NEXT：0901へ後戻り）
                        return PopupHelper.ShowYesNoPopup(PopupI001.InformationType.Info030) == System.Windows.Forms.DialogResult.No;
                    }
                }

                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }

        /// <summary>
        /// 次に進む前のチェック：余白入力チェック
        /// </summary>
        /// <param name="photoBook">編集エリアの情報</param>
        /// <returns></returns>
        private static bool CheckFrameMarginGoto0901(PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
            try
            {
                //エラーフラグ
                bool isValidAllowableValue = true;

                //写真余白チェック対象のフレームを検索
                List<Page> targetPageList = new List<Page>(photoBook.PageBase.Count);
                // The list is sized for every page but filled with Normal pages only.
                targetPageList.AddRange(photoBook.PageBase.FindAll(p => p.Type == PageType.Normal));

                foreach (Page targetPage in targetPageList)
                {
                    foreach (Frame frame in targetPage.FrameList)
                    {
                        // Only photo frames are measured; text and other frame types are ignored.
                        if (frame.Type != FrameType.Photo)
                        {
                            continue;
                        }

                        // A frame passes when both its height and width are within the allowance
                        // of the image size. Example: with an allowance of 2 and a frame height of
                        // 100, an image height of 98 passes (100 <= 100), but 97 fails (100 <= 99
                        // is false).
                        if (frame.FrameRect.Height <= frame.ImageSize.Height + ServiceData.GetInstance().Config.FrameMarginAllowableValue &&
                            frame.FrameRect.Width <= frame.ImageSize.Width + ServiceData.GetInstance().Config.FrameMarginAllowableValue)
                        {
                            continue;
                        }

                        {
                            // Unlike the earlier checks, this loop keeps going after a failure, so
                            // every offending frame's path and sizes are logged at Fatal level.
                            string imagePath = "ImagePath:" + frame.ImageData.OriginalFilePath;
                            LogWriterCS.Instance.WriteLog(LogLevel.Fatal, imagePath);
                            string logString =
                                "frameRect(Height,Width = " + frame.FrameRect.Height + "," + frame.FrameRect.Width + ")" +
                                "ImageSize(Height,Width = " + frame.ImageSize.Height + "," + frame.ImageSize.Width + ")" +
                                "AllowableMargin(" + ServiceData.GetInstance().Config.FrameMarginAllowableValue + ")";
                            LogWriterCS.Instance.WriteLog(LogLevel.Fatal, logString);
                            isValidAllowableValue = false;
                        }
                    }
                }

                //検証問題がなかったらOK
                if (isValidAllowableValue)
                {
                    // No frame exceeded the allowance, so the check passes without asking the
                    // user.
                    return isValidAllowableValue;
                }

                //余白のある写真がある旨を確認
                var informationType = PopupI001.InformationType.Info082;
                // One Info082 prompt covers all flagged frames; No continues, Yes stays on this
                // screen.
                return PopupHelper.ShowYesNoPopup(informationType) == System.Windows.Forms.DialogResult.No;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
            }
        }


        /// <summary>
        /// The three entry points differ only in the button set they request from the shared I001
        /// popup.
        /// </summary>
        private class PopupHelper
        {
            internal static void ShowOKPopup(PopupI001.InformationType infoType)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
                try
                {
                    // The dialog result is discarded, because an OK-only popup offers no choice.
                    ShowPopupInternal(infoType, PopupI001.ButtonType.Ok);
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
                }
            }

            internal static System.Windows.Forms.DialogResult ShowOKCancelPopup(PopupI001.InformationType infoType)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);

                try
                {
                    return ShowPopupInternal(infoType, PopupI001.ButtonType.OkCancel);
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
                }
            }
            internal static System.Windows.Forms.DialogResult ShowYesNoPopup(PopupI001.InformationType infoType)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
                try
                {
                    return ShowPopupInternal(infoType, PopupI001.ButtonType.YesNo);
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
                }
            }

            private static System.Windows.Forms.DialogResult ShowPopupInternal(PopupI001.InformationType infoType, PopupI001.ButtonType btnType)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.Start);
                try
                {
                    // The using block disposes the popup once ShowDialog returns, after its result
                    // has already been captured.
                    using (Popup popup = new Popup("I001"))
                    {
                        PopupI001 popupI001 = popup.CurrentScreen as PopupI001;

                        popupI001.Information = infoType;
                        popupI001.Button = btnType;

                        // ShowDialog blocks with MainForm as owner until the user closes the
                        // popup, so every check waits for the answer.
                        return popup.ShowDialog(MainForm.GetInstance());
                    }
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.End);
                }
            }
        }
        #endregion チェック処理
    }
}
