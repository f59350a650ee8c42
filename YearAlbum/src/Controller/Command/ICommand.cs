/*
 * Defines the command contract, whose Execute reports success, and a factory delegate for
 * layout-change commands.
 */
using ServiceApp.Common.Data;

namespace YearAlbum.Controller.Command
{
    public delegate ICommand CreateChangeLayoutCommand(Page srcPage, Page distpage);

    public interface ICommand
    {
        /// <returns>処理成否（true:成功|false:失敗）</returns>
        bool Execute();
    }
}
