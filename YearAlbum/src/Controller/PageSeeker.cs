/*
 * Tracks which page of the photo book's page list is being edited and moves between pages. The
 * list is read fresh from ServiceData on each access. Each navigation call except ResetPageIndex
 * goes through SetPageIndexInternal. That method ignores indexes outside the list, asks
 * PhotoBookController to delete the current page's images when the index actually changes, stores
 * the new index, and then has PhotoBookController build a new layout for the page now current. The
 * index-based helpers put the cover at 0, the inner cover at 1 and the first inner page at 2,
 * while the inner-page checks search the list for pages whose Type is Inner.
 */
namespace YearAlbum.Controller
{
    using System;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;

    /// <summary>
    /// PageクラスのIndexManager, PageListの要素へのアクセスを管理するクラス
    /// </summary>
    internal sealed class PageSeeker
    {
        /// <summary>
        /// Single shared instance, created eagerly; the private constructor makes Instance the only
        /// way to reach it, so PageIndex is one value for the whole application.
        /// </summary>
        private static PageSeeker _instance = new PageSeeker();

        #region Private Constructors
        private PageSeeker() { }
        #endregion

        #region Internal Static Properties

        internal static PageSeeker Instance
        {
            get { return _instance; }
        }
        #endregion

        /// <summary>
        /// 現在の編集中のページの索引
        /// </summary>
        internal int PageIndex { get; private set; }

        /// <summary>
        /// 編集中のページが中面ページの場合、前カバーページからのインデックスを取得する
        /// </summary>
        internal int InnerPageIndex
        {
            get
            {
                // The first inner page sits at index 2 (see GotoInnerFirstPage), so an inner
                // page's position is PageIndex minus 2; for example PageIndex 5 gives 3, and any
                // non-inner page gives -1.
                if (this.CurrenrtPage.Type != PageType.Inner)
                {
                    return -1;
                }
                return this.PageIndex - 2;
            }
        }

        /// <summary>
        /// 現在のページを取得します
        /// </summary>
        internal Page CurrenrtPage
        {
            // Null when PageIndex is not within the page list as it is now.
            get { return GetPage(PageIndex); }
        }

        /// <summary>
        /// 次のページを取得します。次のページがない場合はnullを返します
        /// </summary>
        internal Page NextPage
        {
            get { return GetPage(PageIndex + 1); }
        }

        /// <summary>
        /// 前のページを取得します。前のページがない場合はnullを返します
        /// </summary>
        internal Page PreviousPage
        {
            get { return GetPage(PageIndex - 1); }
        }

        /// <summary>
        /// 指定したインデックスに対応するページを返す。
        /// 指定したインデックスに対応するページが存在しない場合はnullを返す    
        /// </summary>
        /// <param name="index">ページのインデックス</param>
        /// <returns>指定したインデックスに対応するページを返す。
        /// 指定したインデックスに対応するページが存在しない場合はnullを返す    </returns>
        private Page GetPage(int index)
        {
            PageList<Page> pageList = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase;
            // Negative and too-large indexes both yield null, so PreviousPage on the first page
            // and NextPage on the last page return null instead of throwing.
            if (index < 0)
            {
                return null;
            }

            if (index >= pageList.Count)
            {
                return null;
            }

            return pageList[index];
        }

        /// <summary>
        /// 次のページにレイアウトを変更します。
        /// </summary>
        internal void GotoNextPage()
        {
            this.SeekPage(1);
        }

        /// <summary>
        /// 前のページにレイアウトを変更します。
        /// </summary>
        internal void GotoPreviousPage()
        {
            this.SeekPage(-1);
        }

        /// <summary>
        /// 最初のカバーページにレイアウトを変更します
        /// </summary>
        internal void GotoCoverPage()
        {
            this.SetPageIndexInternal(0);
        }

        /// <summary>
        /// 裏面の画像ページにレイアウトを変更します
        /// </summary>
        internal void GotoInnerCoverPage()
        {
            this.SetPageIndexInternal(1);
        }

        /// <summary>
        /// 最初の中面ページにレイアウトを変更します
        /// </summary>
        internal void GotoInnerFirstPage()
        {
            this.SetPageIndexInternal(2);
        }

        /// <summary>
        /// 最後のページにレイアウトを変更します
        /// </summary>
        internal void GotoColoponPage()
        {
            var pageBase = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase;
            // With 12 pages this targets index 11; an empty list gives -1, which
            // SetPageIndexInternal ignores.
            SetPageIndexInternal(pageBase.Count - 1);
        }

        /// <summary>
        /// 指定したページ分ページを移動させる
        /// </summary>
        /// <param name="offset">ページオフセット。マイナスも可能</param>
        private void SeekPage(int offset)
        {
            // No wrap-around: on the last of 10 pages an offset of 1 gives 10, which
            // SetPageIndexInternal rejects, leaving the page unchanged.
            this.SetPageIndexInternal(this.PageIndex + offset);
        }
        
        /// <summary>
        /// 指定したインデックスのページをレイアウトページとして読み込む
        /// </summary>
        /// <param name="pageNo">インデックス。カバーページ:0 次以降、中面ページ</param>
        private void SetPageIndexInternal(int pageNo)
        {
            PageList<Page> pageBase = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase;
            // Out-of-range requests return silently, with no image deletion and no new layout.
            if (pageNo < 0 || pageNo >= pageBase.Count)
            {
                return;
            }

            // Runs before PageIndex is updated, because CurrenrtPage must still point at the
            // outgoing page whose images are removed.
            if (this.PageIndex != pageNo)
            {
                // 編集レイアウトが変わるので、画像をレイアウトから削除する
                ControllerContainer.Instance().PhotoBookController.DeletePageImages(this.CurrenrtPage);
            }

            this.PageIndex = pageNo;

            // Runs even when the index is unchanged, so selecting the current page again rebuilds
            // its layout.
            ControllerContainer.Instance().PhotoBookController.NewLayout(Model.ServiceData.GetInstance().CommonData.PhotoBook, this.CurrenrtPage);
        }

        /// <summary>
        /// Thumbnailのクリックなどで使用。中でも変えていない
        /// </summary>
        public void SetPageIndex(int pageIndex)
        {
            this.SetPageIndexInternal(pageIndex);
        }

        /// <summary>
        /// CoverPageThumbnail, LayoutPage AreaのSelectionChangeで使用
        /// </summary>
        public void SetCurrentPage(Page currentPage)
        {
            PageList<Page> pageList = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase;
            // If IndexOf returns a negative value for a page not in the list, the range check in
            // SetPageIndexInternal ignores the call.
            int pageIndex = pageList.IndexOf(currentPage);
            this.SetPageIndexInternal(pageIndex);
        }

        /// <summary>
        /// 全ページの編集状況をクリアしました時のイベント
        /// </summary>
        public void ResetPageIndex()
        {
            // Sets the index directly, bypassing SetPageIndexInternal: no images are deleted and
            // no layout is built.
            this.PageIndex = 0;
        }

        /// <summary>
        /// 現在編集中のページが最初のカバーページであるかどうか判定する
        /// </summary>
        /// <returns>現在編集中のページが最初のカバーページである場合、True
        /// さもなければFalse</returns>
        internal bool IsFirstPage()
        {
            return PageIndex == 0;
        }

        /// <summary>
        /// 現在編集中のページが最後のページであるかどうか判定する
        /// </summary>
        /// <returns>現在編集中のページが最後のページである場合、True
        /// さもなければFalse</returns>
        internal bool IsLastPage()
        {
            PageList<Page> pageBase = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase;
            // An empty list gives -1 here, so this is false at the default index 0.
            return PageIndex == pageBase.Count - 1;
        }

        /// <summary>
        /// 現在編集中が最初の中面ページかどうか判別します
        /// </summary>
        /// <returns>最初の中面ページであればTrue
        /// さもなければ、False</returns>
        internal bool IsInnerFirstPage()
        {
            var innerFirstPageIndex = 0;

            return IsInnerPageIndex(innerFirstPageIndex);
        }

        /// <summary>
        /// 現在編集中が最後の中面ページかどうか判別します
        /// </summary>
        /// <returns>最後の中面ページであればTrue
        /// さもなければ、False</returns>
        internal bool IsInnerLastPage()
        {
            // The last position in the Inner-only list is its count minus one; with 8 inner pages
            // that is 7.
            var innerPages = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase.FindAll(p => p.Type == PageType.Inner);
            var innerLastPageIndex = innerPages.Count - 1;

            return IsInnerPageIndex(innerLastPageIndex);
        }

        private bool IsInnerPageIndex(int index)
        {
            if (this.CurrenrtPage.Type != PageType.Inner)
            {
                return false;
            }
            PageList<Page> pageBase = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase;
            // Position is measured within the Inner-only list, not the whole book. For example,
            // with two non-inner pages followed by inner pages A and B, and B current, the
            // filtered list is [A, B] and LastIndexOf gives 1, so IsInnerLastPage is true and
            // IsInnerFirstPage false.
            return pageBase.FindAll(p => p.Type == PageType.Inner).LastIndexOf(this.CurrenrtPage) == index;
        }

        public int TotalInnerPageCounts()
        {
            // Counts pages whose Type is Inner, independent of PageIndex.
            var pageCounts = Model.ServiceData.GetInstance().CommonData.PhotoBook.PageBase.FindAll(p => p.Type == PageType.Inner).Count;
            return pageCounts;
        }
    }
}
