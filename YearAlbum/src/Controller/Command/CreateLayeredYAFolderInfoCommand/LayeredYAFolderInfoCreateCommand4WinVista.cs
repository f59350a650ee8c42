/*
 * Vista variant whose Create also returns null; LayeredYAFolderInfoCreateCommand4WinVistaUser
 * derives from it and replaces Create.
 */
using YearAlbum.Model;
using ServiceApp.Common.Exception;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// テンプレートデータフォルダ情報作成コマンドWindowsVista
    /// </summary>
    class LayeredYAFolderInfoCreateCommand4WinVista : BaseLayeredYAFolderInfoCreateCommand
    {
        public override LayeredYAFolderInfo Create()
        {
            //ここには来ないはず
            return null;
        }
    }
}
