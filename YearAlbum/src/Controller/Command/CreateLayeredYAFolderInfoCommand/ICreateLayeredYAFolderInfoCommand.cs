using YearAlbum.Model;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// YA差分
    /// 半切のビューワ表示用 LayeredYAFolderInfo を作るためのファクトリインターフェース
    /// </summary>
    interface ICreateLayeredYAFolderInfoCommand
    {
        /// <summary>
        /// 半切のビューワ表示用 LayeredYAFolderInfo を作成する
        /// </summary>
        /// <returns>半切のビューワ表示用 LayeredYAFolderInfo</returns>
        LayeredYAFolderInfo Create();
    }
}
