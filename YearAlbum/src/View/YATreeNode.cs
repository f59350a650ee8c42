/*
 * Carries a YAFolderInfo on a tree view node. Each constructor creates an empty designer
 * container. The parameterless one keeps a freshly built default YAFolderInfo, and the other
 * stores the instance it is given.
 */
using System.Windows.Forms;
using System.ComponentModel;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// YearAlbumのツリービュー用のTreeNode
    /// </summary>
    public class YATreeNode : TreeNode
    {
        #region private変数

        /// <summary>
        /// Initialised here so the parameterless constructor still leaves a non-null value.
        /// </summary>
        private YAFolderInfo _yaFolderInfo = new YAFolderInfo();
        private IContainer components;

        #endregion

        #region プロパティ

        /// <summary>
        /// フォルダ情報
        /// </summary>
        public YAFolderInfo YaFolderInfo
        {
            get { return _yaFolderInfo; }
            set { _yaFolderInfo = value; }
        }

        #endregion

        #region パブリック関数
		/// <summary>
		/// InitializeComponentでContainerに追加するため
		/// </summary>
        public YATreeNode()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="yaFolderInfo"></param>
        public YATreeNode(YAFolderInfo yaFolderInfo)
        {
            // Stored as given, so a null argument leaves YaFolderInfo null.
            _yaFolderInfo = yaFolderInfo;
			
			// これでnodeの情報がTreeViewNodeCollectionに所属するContainerに追加される
            this.InitializeComponent();
        }
		
        private void InitializeComponent()
        {
            this.components = new Container();
        }
        #endregion
    }

}
