/*
 * Base command for building a LayeredYAFolderInfo; its virtual Create returns null unless a
 * subclass overrides it.
 */
using YearAlbum.Model;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// テンプレートデータフォルダ情報作成コマンドの基底クラス
    /// </summary>
    class BaseLayeredYAFolderInfoCreateCommand : ICreateLayeredYAFolderInfoCommand
    {
        public virtual LayeredYAFolderInfo Create()
        {
            return null;
        }
    }
}
