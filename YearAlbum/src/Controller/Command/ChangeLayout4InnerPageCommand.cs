/*
 * Builds a layout-change command for a page. Create supplies the shared photo book and controller.
 * The constructor passes those and the target page to BaseAutoLayout4PageCommand and keeps the
 * second page for the ChangeDistPage override.
 */
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common;

namespace YearAlbum.Controller.Command
{
    /// <summary>
    /// レイアウトを変更するコマンドクラス。(表示、ページ繰り、ページ追加で含まれる生成ページの変更)
    /// </summary>
    internal class ChangeLayout4InnerPageCommand : BaseAutoLayout4PageCommand
    {
        /// <summary>
        /// Assigned once in the constructor and never null-checked, so a null argument surfaces as
        /// a null ChangeDistPage.
        /// </summary>
        private Page _changeDistPage;

        protected override Page ChangeDistPage
        {
            get { return _changeDistPage; }
        }


        /// <summary>
        /// Reads both singletons at call time, so they must be set up before any command is
        /// created.
        /// </summary>
        internal static ICommand Create(Page targetPage, Page changeDistPage)
        {
            return new ChangeLayout4InnerPageCommand
                    (
                          CommonData.GetInstance().PhotoBook
                        , ControllerContainer.Instance().PhotoBookController
                        , targetPage
                        , changeDistPage
                    );
        }


        protected internal ChangeLayout4InnerPageCommand
            (
                  PhotoBook photoBook
                , PhotoBookController photoBookController
                , Page targetPage
                , Page changeDistPage
            )
            : base(photoBook, photoBookController, targetPage)
        {
            this._changeDistPage = changeDistPage;
        }

    }
}
