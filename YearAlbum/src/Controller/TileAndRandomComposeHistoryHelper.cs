/*
 * Keeps one shared in-memory table of flags that records, for the front and back cover pages,
 * whether each of the Tile, Random and Edit layout modes has been applied. InitalizeHistory clears
 * all six flags, then asks the PhotoBookController for each cover page's current mode and marks
 * only that mode as true, so the history starts from the book's present layout. GetHistory and
 * SetHistory read or write a single flag after CheckArgument confirms that the page type and mode
 * are keys of the table. Every method writes a debug start entry and, in a finally block, an end
 * entry, even when it throws.
 */
using System;
using System.Collections.Generic;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary>
    /// タイル・ランダムレイアウトの自動レイアウト履歴を管理するクラス
    /// </summary>
    internal class TileAndRandomComposeHistoryHelper
    {
        /// <summary>
        /// The private constructor leaves the static field as the only place an instance is
        /// created.
        /// </summary>
        private TileAndRandomComposeHistoryHelper()
        {
        }

        internal static TileAndRandomComposeHistoryHelper Instance
        {
            get { return _instance; }
        }
        /// <summary>
        /// Built once when the type is first used, so every caller of Instance reads and changes
        /// the same flags.
        /// </summary>
        private static TileAndRandomComposeHistoryHelper _instance = new TileAndRandomComposeHistoryHelper();

        /// <summary>
        /// 履歴を格納しておくDictionaryMap。
        /// YearAlbumではPageType.Frontと PageType.Backの2つだけ表紙周辺の履歴を管理する。
        /// </summary>
        private Dictionary<PageType, Dictionary<FrontTitleMode, bool>> _history = new Dictionary<PageType, Dictionary<FrontTitleMode, bool>>()
        {
            {   PageType.Front,
                new Dictionary<FrontTitleMode,bool>(){ 
                {FrontTitleMode.Tile,false},
                {FrontTitleMode.Random,false},
                {FrontTitleMode.Edit,false}}
            },
            {   PageType.Back,
                new Dictionary<FrontTitleMode,bool>(){ 
                {FrontTitleMode.Tile,false},
                {FrontTitleMode.Random,false},
                {FrontTitleMode.Edit,false}}
            },
        };

        /// <summary>
        /// 履歴全削除メソッド。
        /// </summary>
        internal void InitalizeHistory(PhotoBook photoBook)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                // Clearing comes first because SetInitValue only ever sets one flag to true and
                // never resets the others, so flags from an earlier book would otherwise remain.
                InitalizeHistoryInner();
                PhotoBookController pbController = ControllerContainer.Instance().PhotoBookController;
                // Find returns the first page whose Type matches, and its Type then selects the
                // Front row of the table.
                SetInitValue(pbController, photoBook.PageBase.Find((Page p) => { return p.Type == PageType.Front; }));
                SetInitValue(pbController, photoBook.PageBase.Find((Page p) => { return p.Type == PageType.Back; }));
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// 履歴の全削除を行う。
        /// </summary>
        private void InitalizeHistoryInner()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                _history[PageType.Front][FrontTitleMode.Edit] = false;
                _history[PageType.Front][FrontTitleMode.Random] = false;
                _history[PageType.Front][FrontTitleMode.Tile] = false;
                _history[PageType.Back][FrontTitleMode.Random] = false;
                _history[PageType.Back][FrontTitleMode.Tile] = false;
                _history[PageType.Back][FrontTitleMode.Edit] = false;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// 指定したページの現在の表示モードに合わせて、履歴情報を設定する
        /// </summary>
        private void SetInitValue(PhotoBookController photobookController, Page targetPage)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                // Whatever mode the controller reports is checked by SetHistory, so a mode outside
                // Tile, Random and Edit makes initialisation throw.
                FrontTitleMode mode = photobookController.GetLayoutModeTileOrRandom(targetPage);
                // Keyed by the page's own Type: for example, the back cover with Tile sets
                // _history[Back][Tile] to true while Random and Edit stay false.
                this.SetHistory(targetPage.Type, mode, true);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// 取得
        /// </summary>
        internal bool GetHistory(PageType pageType, FrontTitleMode frontTitleMode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                // Validation runs before indexing, so an unknown key raises a fatal
                // ServiceAppException instead of a dictionary lookup error.
                CheckArgument(pageType, frontTitleMode);
                return _history[pageType][frontTitleMode];
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// 設定
        /// </summary>
        internal void SetHistory(PageType pageType, FrontTitleMode frontTitleMode, bool isComposed)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                CheckArgument(pageType, frontTitleMode);
                // Each flag is independent: setting Random to true leaves an existing true on Tile
                // in place.
                _history[pageType][frontTitleMode] = isComposed;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }

        /// <summary>
        /// 指定した引数のエラーをチェックする。
        /// </summary>
        private void CheckArgument(PageType pageType, FrontTitleMode frontTitleMode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Start);
            try
            {
                // Only Front and Back are keys, so any other page type is rejected here.
                if (!_history.ContainsKey(pageType))
                {
                    throw new ServiceAppException(Errorlevel.Fatal,
                        ErrorCode.InvalidArgument,
                        string.Format("invalid pageType({0}).", pageType.ToString()));
                }

                // Both inner dictionaries hold all three modes, so this fails only for a mode
                // value outside that set.
                if (!_history[pageType].ContainsKey(frontTitleMode))
                {
                    throw new ServiceAppException(Errorlevel.Fatal,
                        ErrorCode.InvalidArgument,
                        string.Format("invalid frontTitleMode({0}).", frontTitleMode.ToString()));
                }
            }
            finally
            {
                // Runs even when an exception was thrown above, so the end entry is logged on
                // failure as well.
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.End);
            }
        }
    }
}
