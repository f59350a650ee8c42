/*
 * Derives from MediaController and overrides only MediaType, returning Android, so all inherited
 * behaviour runs with that media type.
 */
using ServiceApp.Common.Data;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// CD制作にあたってのファイル削除、コピーを行うクラス
    /// </summary>
    public class AndroidController : MediaController, IFileListControllerTemplate
    {
        /// <summary>
        /// Androidデータ種類を指定します。
        /// </summary>
        protected override MediaType MediaType
        {
            get { return MediaType.Android; }
        }
    }
}
