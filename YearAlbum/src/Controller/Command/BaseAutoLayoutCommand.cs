/*
 * Base of the auto-layout commands; it keeps the PhotoBookController that derived commands call
 * for layout and selection work.
 */
namespace YearAlbum.Controller.Command
{
    using NorsaVex.Interfaces;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;

    /// <summary>
    /// 自動レイアウト変更コマンドの基底クラス
    /// </summary>
    internal class BaseAutoLayoutCommand : BaseEditCommand
    {
        /// <summary>
        /// フォトブックコントローラ
        /// </summary>
        protected internal PhotoBookController PhotoBookController { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary> 
        protected internal BaseAutoLayoutCommand(PhotoBook photoBook, PhotoBookController photoBookController)
            : base(photoBook)
        {
            // The controller is not null-checked here. The first use of it will fail if it is
            // null.
            this.PhotoBookController = photoBookController;
        }
    }
}
