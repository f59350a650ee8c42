/*
 * Keeps an undo history per photobook in photobook.Undo. Each UndoInformation holds a deep clone
 * of a page plus the frame instance ID and screen ID to restore. PushUndoStack takes the snapshot
 * and pushes it; CreateUndoInformation builds the same snapshot so the second PushUndoStack
 * overload can push it later. Undo pops the newest entry, swaps its page into PageBase, reapplies
 * the design and background, brings the CommonData image list in line with the restored page, and
 * then disposes the replaced page. A null entry pushed by PushEmptyUndoStack acts as an empty
 * marker, and the static _updateUndoBtn callback lets the UI refresh its undo button after stack
 * changes.
 */
namespace ServiceApp.Common.Controller
{
    using Exception = System.Exception;
    using NorsaVex.Log;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// アンドゥコントローラクラス
    /// </summary>
    public class UndoController
    {
        /// <summary>
        /// 上画面のアンドゥボタン制御用デリゲート
        /// </summary>
        public static UpdateUndoBtn _updateUndoBtn;

        /// <summary>
        /// 上画面のアンドゥボタン制御用デリゲート
        /// </summary>
        public delegate void UpdateUndoBtn();

        /// <summary>
        /// アンドゥスタックをプッシュする
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="curPage">カレントページ</param>
        /// <param name="frameInstanceId">カレントページでアンドゥ対象となるフレームのID</param>
        /// <param name="screenID">アンドゥ対象となる画面ID</param>
        /// <param name="clearUndoStack">アンドゥスタックをクリアするかどうか</param>
        public static void PushUndoStack(PhotoBook photobook, Page curPage, ulong frameInstanceId, string screenID, bool clearUndoStack)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            // Clearing runs outside the try, so its own wrapped exception reaches the caller
            // directly. It never fires the button callback; the callback fires once after the
            // push.
            if (clearUndoStack)
            {
                // アンドゥスタックをクリア
                ClearUndoStack(photobook, false);
            }

            try
            {
                // A null page is turned into a fatal ServiceAppException with ErrorCode.System by
                // the catch below, and nothing is pushed.
                if (curPage == null)
                {
                    throw new NullReferenceException();
                }

                // アンドゥ情報を作成
                UndoInformation undoInfo = new UndoInformation();

                // カレントページをディープクローン
                undoInfo.Page4Undo = ControllerContainer.Instance().PhotoBookController.DeepClonePageData(curPage, true);
                // アンドゥ対象のフレームインスタンスID
                undoInfo.FrameInstanceId4Undo = frameInstanceId;
                // アンドゥ対象の画面ID
                undoInfo.ScreenID4Undo = screenID;

                // The stack now holds the clone. PopUndoStack disposes it later, or Undo moves its
                // page into PageBase.
                photobook.Undo.Push(undoInfo);

                if (_updateUndoBtn != null)
                {
                    _updateUndoBtn();
                }
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to push undo stack.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アンドゥスタックをリセットする
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        public static void ResetUndoStack(PhotoBook photobook)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                if (photobook.Undo == null)
                {
                    new NullReferenceException();
                }

                // The newest entry is set aside before the loop so that only older entries are
                // popped and disposed. For example, with C on top of B and A, B and A are disposed
                // and the stack ends holding just C.
                UndoInformation latestUndo = photobook.Undo.Pop();

                while (photobook.Undo.Count > 0)
                {
                    // スタック中のすべてのアンドゥ情報を削除する
                    PopUndoStack(photobook, false);
                }

                // 最新のアンドゥ情報のみスタックに積み戻す
                photobook.Undo.Push(latestUndo);
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to reset undo stack.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アンドゥスタックをクリア
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="updateUndoBtn">アンドゥボタンのアンドゥ可否状態を再描画するかどうか</param>
        public static void ClearUndoStack(PhotoBook photobook, bool updateUndoBtn)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                if (photobook.Undo == null)
                {
                    new NullReferenceException();
                }

                // Each pass disposes one entry. Passing false stops the callback from firing once
                // per entry; it fires at most once below, and only when requested.
                while (photobook.Undo.Count > 0)
                {
                    // アンドゥスタックをすべて破棄する
                    PopUndoStack(photobook, false);
                }

                if (updateUndoBtn && _updateUndoBtn != null)
                {
                    _updateUndoBtn();
                }
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to delete undo stack.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アンドゥを実行し、アンドゥスタックをポップする
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="curPage">カレントページ</param>
        /// <param name="undoType">アンドゥ処理のタイプ</param>
        /// <param name="updateUndoBtn">アンドゥボタンのアンドゥ可否状態を再描画するかどうか</param>
        /// <returns>アンドゥ情報</returns>
        public static UndoInformation Undo(PhotoBook photobook, Page curPage, UndoType undoType, bool updateUndoBtn)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                if (curPage == null)
                {
                    new NullReferenceException();
                }

                // アンドゥスタックよりアンドゥ情報を取得
                UndoInformation undoInfo = photobook.Undo.Pop();

                // A null entry is the marker pushed by PushEmptyUndoStack. It is used up here, the
                // button callback fires whatever updateUndoBtn says, and null is returned so the
                // caller knows nothing was restored.
                if (undoInfo == null)
                {
                    if (_updateUndoBtn != null)
                    {
                        // 上画面のアンドゥボタンの状態更新
                        _updateUndoBtn();
                    }

                    return undoInfo;
                }

                // アンドゥ対象ページを取得
                Page undoPage = undoInfo.Page4Undo;

                // ページデータを置き換え
                for (int i = 0; i < photobook.PageBase.Count; i++)
                {
                    // Pages are matched by reference. If curPage is not in PageBase nothing is
                    // swapped, but the design, image and dispose steps below still run.
                    if (photobook.PageBase[i] == curPage)
                    {
                        photobook.PageBase[i] = undoPage;
                        break;
                    }
                }

                // ページのデザインを設定
                ControllerContainer.Instance().PhotoBookController.ChangeDesign(photobook, undoPage.SelectDesign, curPage.Type);

                // 背景プレビュー画像を読み込む
                ControllerContainer.Instance().PhotoBookController.ReadBackGroundPreviewImage(photobook);

                // 画像データを差し替え
                UpdateImageData4Undo(curPage, undoType, undoPage);

                // The replaced page is released together with its frames. The undo entry itself is
                // not disposed, because its page now sits in PageBase. Setting curPage to null
                // only clears the local parameter.
                curPage.DisposeWithFrameData();
                curPage = null;

                if (updateUndoBtn && _updateUndoBtn != null)
                {
                    // 上画面のアンドゥボタンの状態更新
                    _updateUndoBtn();
                }

                // The caller gets the entry so it can use FrameInstanceId4Undo and ScreenID4Undo.
                return undoInfo;
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to undo.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, exp.Message);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 画像データを差し替え
        /// </summary>
        /// <param name="curPage">カレントページ</param>
        /// <param name="undoType">アンドゥ処理のタイプ</param>
        /// <param name="undoPage">アンドゥ対象のページ（アンドゥ実行後は、アンドゥ情報内のページがカレントページにならなければならない）</param>
        private static void UpdateImageData4Undo(Page curPage, UndoType undoType, Page undoPage)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            // There is no catch here, so any error reaches Undo, which logs it and wraps it as a
            // fatal ServiceAppException.
            try
            {
                List<ImageData> updatedList = CommonData.GetInstance().ImageDataList.List;

                foreach (Frame frame in undoPage.FrameList)
                {
                    if (frame.Type == FrameType.Image && frame.ImageData != null)
                    {
                        for (int i = 0; i <= updatedList.Count - 1; i++)
                        {
                            // Entries are matched by ImageID, and only the first match is replaced
                            // before the inner loop stops. An image found nowhere in the list
                            // leaves the list unchanged.
                            if (frame.ImageData.ImageID() == updatedList[i].ImageID())
                            {
                                ImageData removeImageData = updatedList[i];
                                updatedList[i] = frame.ImageData;

                                if (removeImageData == null)
                                {
                                    break;
                                }
                                
                                // アンドゥ対象の画像データにサムネイルをコピー
                                frame.ImageData.ThumbnailLarge = removeImageData.ThumbnailLarge;
                                frame.ImageData.ThumbnailSmall = removeImageData.ThumbnailSmall;

                                // Only for PageWithNewEditData is the rotation of the replaced
                                // entry carried onto the restored edit data. Other undo types keep
                                // the rotation stored in the snapshot.
                                if (undoType == UndoType.PageWithNewEditData)
                                {
                                    // 画像回転を再設定
                                    frame.ImageData.EditData.Rotate = removeImageData.EditData.Rotate;
                                }

                                // 画像読込の時に作成された編集をundoしても、画像の元ファイルが消えないように
                                // 画像削除直前にClearOriginal=falseをセットする
                                removeImageData.EditImage.ClearOriginal = false;
                                removeImageData.DisposeWithoutThumbnailImage();

                                removeImageData = null;
                                break;
                            }
                        }
                    }
                }

                #region アンドゥ対象とかぶらない ImageDataを削除する
                // Both lists keep one slot per frame, with null for frames that are not images,
                // and the nulls are skipped below. For example, if the current page holds images 1
                // and 2 and the restored page holds 1, image 1 was swapped above and image 2 goes
                // to DeselectImageData.
                var curList = curPage.FrameList.Select(x => (x.Type == FrameType.Image && x.ImageData != null) ? x.ImageData : null).ToList();
                var undoList = undoPage.FrameList.Select(x => (x.Type == FrameType.Image && x.ImageData != null) ? x.ImageData : null).ToList();

                foreach (ImageData item in curList)
                {
                    if (item != null)
                    {
                        if (undoList.Count(x => (x != null) && (x.ImageID() == item.ImageID())) == 0)
                        {
                            PhotoBookController.DeselectImageData(item);
                        }
                    }
                }
                #endregion
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アンドゥスタックをポップ
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="updateUndoBtn">アンドゥボタンのアンドゥ可否状態を再描画するかどうか</param>
        public static void PopUndoStack(PhotoBook photobook, bool updateUndoBtn)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                // アンドゥスタックよりアンドゥ情報を取得
                UndoInformation undoInfo = photobook.Undo.Pop();

                // アンドゥ情報を破棄
                if (undoInfo != null)
                {
                    // A null marker is dropped as it is. A real entry is disposed once it leaves
                    // the stack here, unlike the entry Undo pops, which stays alive because its
                    // page is reused.
                    undoInfo.Dispose();
                    undoInfo = null;
                }

                if (updateUndoBtn && _updateUndoBtn != null)
                {
                    _updateUndoBtn();
                }
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to pop undo stack.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 空のアンドゥスタックをプッシュする
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        public static void PushEmptyUndoStack(PhotoBook photobook)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                // アンドゥスタックをクリア
                ClearUndoStack(photobook, false);

                // After clearing, the stack holds a single null marker; the next Undo pops it,
                // returns null and refreshes the button. The callback always fires here, whatever
                // the caller wants.
                photobook.Undo.Push((UndoInformation)null);

                if (_updateUndoBtn != null)
                {
                    _updateUndoBtn();
                }
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to push undo stack.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アンドゥ情報を作成する
        /// </summary>
        /// <param name="curPage">カレントページ</param>
        /// <param name="frameInstanceId">カレントページでアンドゥ対象となるフレームのID</param>
        /// <param name="screenID">アンドゥ対象となる画面ID</param>
        /// <returns>作成したアンドゥ情報</returns>
        public static UndoInformation CreateUndoInformation(Page curPage, ulong frameInstanceId, string screenID)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            try
            {
                // Builds the same snapshot as PushUndoStack but pushes nothing, so the caller can
                // capture the page before a change and push it later with the overload below. A
                // null page is wrapped as a fatal ServiceAppException.
                if (curPage == null)
                {
                    throw new NullReferenceException();
                }

                // アンドゥ情報を作成
                return new UndoInformation
                {
                    // カレントページをディープクローン
                    Page4Undo = ControllerContainer.Instance().PhotoBookController.DeepClonePageData(curPage, true),
                    // アンドゥ対象のフレームインスタンスID
                    FrameInstanceId4Undo = frameInstanceId,
                    // アンドゥ対象の画面ID
                    ScreenID4Undo = screenID
                };
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to create undoInformation.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// アンドゥスタックをプッシュする
        /// </summary>
        /// <param name="photobook">フォトブックデータ</param>
        /// <param name="undoInformation">アンドゥ情報</param>
        /// <param name="clearUndoStack">アンドゥスタックをクリアするかどうか</param>
        public static void PushUndoStack(PhotoBook photobook, UndoInformation undoInformation, bool clearUndoStack)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.START);

            if (clearUndoStack)
            {
                // アンドゥスタックをクリア
                ClearUndoStack(photobook, false);
            }

            try
            {
                // Unlike PushEmptyUndoStack, a null entry is rejected here and wrapped as a fatal
                // ServiceAppException. If clearUndoStack was true, the stack has already been
                // emptied by then.
                if (undoInformation == null)
                {
                    throw new NullReferenceException();
                }

                photobook.Undo.Push(undoInformation);

                if (_updateUndoBtn != null)
                {
                    _updateUndoBtn();
                }
            }
            catch (Exception exp)
            {
                string errorMessage = "Failed to push undo stack.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.FATAL, errorMessage);
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, errorMessage, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.END);
            }
        }
    }
}
