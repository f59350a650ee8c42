/*
 * Extension methods on a list of Page, each returning the first page of one PageType: Cover for
 * GetFrontPage, Title for GetTitlePage and End for GetColophonPage. All three delegate to GetPage,
 * which searches with FirstOrDefault. Each method writes debug start and end logs, so one public
 * call produces two nested start/end pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Data;

namespace YearAlbum.Model
{
    /// <summary>
    /// PageBaseの拡張メソッドクラス
    /// </summary>
    static class PageBaseExtension
    {
        #region 表紙ページの取得メソッド
        /// <summary>
        /// 表紙ページの取得
        /// </summary>
        /// <param name="pageBase">抽出対象リスト</param>
        /// <returns>表紙ページ</returns>
        internal static Page GetFrontPage(this List<Page> pageBase)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStartLog);
            try
            {
                // Returns default when the list has no cover page, so callers must handle a
                // missing result.
                return GetPage(pageBase, PageType.Cover);
            }
            finally
            {
                // The finally block writes the end log even when the search throws.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEndLog);
            }
           
        }
        #endregion

        #region タイトルページの取得メソッド
        /// <summary>
        /// タイトルページの取得
        /// </summary>
        /// <param name="pageBase">抽出対象リスト</param>
        /// <returns>タイトルページ</returns>
        internal static Page GetTitlePage(this List<Page> pageBase)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStartLog);
            try
            {
                // Same lookup for PageType.Title; no match yields default.
                return GetPage(pageBase, PageType.Title);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEndLog);
            }
           
        }
        #endregion

        #region 奥付ページの取得メソッド
        /// <summary>
        /// 奥付ページの取得
        /// </summary>
        /// <param name="pageBase">抽出対象リスト</param>
        /// <returns>奥付ページ</returns>
        internal static Page GetColophonPage(this List<Page> pageBase)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStartLog);
            try
            {
                // Same lookup for PageType.End.
                return GetPage(pageBase, PageType.End);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEndLog);
            }
           
        }
        #endregion

        #region ページ取得メソッド
        /// <summary>
        /// ページの取得
        /// </summary>
        /// <param name="pageBase">抽出対象リスト</param>
        /// <param name="pageType">ページ種別</param>
        /// <returns>条件に合致したページ</returns>
        private static Page GetPage(List<Page> pageBase, PageType pageType)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStartLog);
            try
            {
                // If several pages share the type, only the first is returned, and an empty list
                // gives default. Extension calls on a null list are allowed, so a null list
                // reaches FirstOrDefault, which throws ArgumentNullException.
                return pageBase.FirstOrDefault(page => page.Type == pageType);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEndLog);
            }
        }
        #endregion
    }
}
