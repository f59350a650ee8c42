/*
 * Layout-change command shared by three thin subclasses, one each for the cover, title and
 * colophon page types. Each subclass only fixes the PageType and exposes a static Create factory
 * that returns ICommand. The shared class passes the photo book and controllers to the base and
 * swaps in the target page before the base's main step runs.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;

namespace YearAlbum.Controller.Command
{
    /// <summary>
    /// 1冊に1ページしかない種類（表紙・見返し・奥付）のレイアウトを変更するコマンド。
    /// 変更先ページを写真集に複製して差し替え、事後処理でテキストを引き継ぐ
    /// </summary>
    internal class ChangeLayout4FixedPageCommand : BaseChangeLayoutWithoutAutoLayoutCommand
    {
        private readonly PageType _pageType;

        /// <summary>
        /// The photo book and controllers are read from the singletons when the command is built,
        /// not when it runs.
        /// </summary>
        protected ChangeLayout4FixedPageCommand(PageType pageType, Page srcPage, Page distPage)
            : base(CommonData.GetInstance().PhotoBook, ControllerContainer.Instance().PhotoBookController,
                   ControllerContainer.Instance().TextController, srcPage, distPage)
        {
            _pageType = pageType;
        }

        protected override PageType TargetPageType
        {
            get { return _pageType; }
        }

        /// <summary>
        /// The duplicate-page replacement runs first, so the base logic sees the book with the
        /// target page already swapped in; the base's return value is passed through unchanged.
        /// </summary>
        protected internal override bool MainExecuteInrternal()
        {
            this.ReplaceDuplicatePage4PageType(_pageType, _distPage);
            return base.MainExecuteInrternal();
        }
    }

    /// <summary>表紙（0701）</summary>
    internal class ChangeLayout4CoverPageCommand : ChangeLayout4FixedPageCommand
    {
        /// <summary>
        /// The constructor is private, so Create is the only way to build this command; it fixes
        /// PageType.Cover.
        /// </summary>
        private ChangeLayout4CoverPageCommand(Page srcPage, Page distPage) : base(PageType.Cover, srcPage, distPage) { }

        internal static ICommand Create(Page srcPage, Page distPage)
        {
            return new ChangeLayout4CoverPageCommand(srcPage, distPage);
        }
    }

    /// <summary>見返し（0704）</summary>
    internal class ChangeLayout4TitlePageCommand : ChangeLayout4FixedPageCommand
    {
        private ChangeLayout4TitlePageCommand(Page srcPage, Page distPage) : base(PageType.Title, srcPage, distPage) { }

        internal static ICommand Create(Page srcPage, Page distPage)
        {
            return new ChangeLayout4TitlePageCommand(srcPage, distPage);
        }
    }

    /// <summary>奥付（0705）</summary>
    internal class ChangeLayout4ColophonPageCommand : ChangeLayout4FixedPageCommand
    {
        private ChangeLayout4ColophonPageCommand(Page srcPage, Page distPage) : base(PageType.Colophon, srcPage, distPage) { }

        internal static ICommand Create(Page srcPage, Page distPage)
        {
            return new ChangeLayout4ColophonPageCommand(srcPage, distPage);
        }
    }
}
