/*
 * Holds the tree node, album information and image list currently selected in the tree, as three
 * independent properties that all start as null.
 */
using ServiceApp.Common.Data;
using NorsaVex.MpbStorage;
using System.Collections.Generic;
using YearAlbum.View;

namespace YearAlbum.Model
{
    /// <summary>
    /// ツリーで選択中のノード、アルバム情報、写真情報を保持するクラス。
    /// </summary>
    public class SelectedTreeData
    {
        #region NodeTpye変数
        private YATreeNode _selectedYATreeNode = null;
        private AlbumInfo _selectedAlbumInfo = null;
        private List<ImageInfo> _selectedImageInfoList = null;
        #endregion

        #region パラメータ
        public YATreeNode SelectedYaTreeNode
        {
            get { return _selectedYATreeNode; }
            set { _selectedYATreeNode = value; }
        }
        public AlbumInfo SelectedAlbumInfo
        {
            get { return _selectedAlbumInfo; }
            set { _selectedAlbumInfo = value; }
        }
        public List<ImageInfo> SelectedImageInfoList
        {
            get { return _selectedImageInfoList; }
            // The setter stores the given list instance itself, so later changes to that list are
            // visible through this property.
            set { _selectedImageInfoList = value; }
        }
        #endregion
    }
}
