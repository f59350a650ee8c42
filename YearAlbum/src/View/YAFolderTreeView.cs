/*
 * Shows a fixed-size folder tree whose inner YATreeView sits in a panel; two custom scroll bars
 * move the tree by setting its Left and Top to the negative scroll value. The caller assigns
 * LayeredYAFolderInfoList and the node-state lists before Load runs. Load builds nodes
 * recursively, restores check states from PreviousExpandedNodeInfoList, records every node in
 * ExpandedNodeInfoList, expands the roots, and for cloud album roots fetches data behind a wait
 * circle and then simulates a click. A click inside the check image area re-syncs the selection;
 * any other click raises OnOverSelectFolder. GetReadImagePathList and GetStorageUrlList turn the
 * selection into local read paths with a search depth and into cloud image URLs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.YAHomePC.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.CustomUserControl;
using AlroBex.Core;
using ServiceApp.Common.Screen;
using ServiceApp.Common.Controller;
using NorsaVex.MpbStorage;
using NorsaVex.Log;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// フォルダツリービュー。
    /// </summary>
    public class YAFolderTreeView : FixedAutoScaleControl
    {
        #region フィールド
        /// <summary>
        /// Hierarchy that Load turns into tree nodes; it must be assigned through the property
        /// before Load runs, because nodes are built only there.
        /// </summary>
        List<LayeredYAFolderInfo> _layeredYAFolderInfoList = new List<LayeredYAFolderInfo>();	// 年アルバ用フォルダ情報(階層化情報)リスト

        private System.ComponentModel.IContainer components;
        private YATreeView yaTreeView;
        private CustomScrollbarForTree customScrollbarVertical;
        private CustomScrollbarForTree customScrollbarHorizonal;
        private Panel yaTreeViewPanel;
        #endregion

        #region イベント
        /// <summary>
        /// Raised for clicks outside the check image; the sender passed is a SelectedTreeData, not
        /// this control.
        /// </summary>
        internal event EventHandler OnOverSelectFolder;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public YAFolderTreeView()
        {
            InitializeComponent();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 初期表示年アルバ用フォルダ情報(階層化情報)リストへ設定や
        /// 初期表示年アルバ用フォルダ情報(階層化情報)リストから取得を行う。
        /// <br />Note: コンストラクタで対応していたが、Load Eventでの対応
        /// ができない為、プロパティで対応。
        /// </summary>
        public List<LayeredYAFolderInfo> LayeredYAFolderInfoList
        {
            get
            {
                return this._layeredYAFolderInfoList;
            }
            set
            {
                this._layeredYAFolderInfoList = value;
            }
        }

        /// <summary>選択したノードの集合体（表示対象のノード）</summary>
        public List<YATreeNode> SelectedYATreeNodeList
        {
            get
            {
                // This and the other list properties below read and write straight through to
                // yaTreeView; this control stores none of them itself.
                return this.yaTreeView.SelectedYATreeNodeList;
            }
            set
            {
                this.yaTreeView.SelectedYATreeNodeList = value;
            }
        }

        /// <summary>展開したノード情報（表示対象のノード）</summary>
        public List<ExpandedNodeInfo> ExpandedNodeInfoList
        {
            get
            {
                return this.yaTreeView.ExpandedNodeInfoList;
            }
            set
            {
                this.yaTreeView.ExpandedNodeInfoList = value;
            }
        }

        /// <summary>前回の展開したノード情報</summary>
        public List<ExpandedNodeInfo> PreviousExpandedNodeInfoList
        {
            get
            {
                return this.yaTreeView.PreviousExpandedNodeInfoList;
            }
            set
            {
                this.yaTreeView.PreviousExpandedNodeInfoList = value;
            }
        }

        /// <summary>非表示対象フォルダのファイル属性一覧</summary>
        public List<FileAttributes> InvisibleFolderTypeList
        {
            get
            {
                return this.yaTreeView.InvisibleFolderTypeList;
            }
            set
            {
                this.yaTreeView.InvisibleFolderTypeList = value;
            }
        }

        /// <summary>非表示対象フォルダの名称一覧</summary>
        /// <remarks>ExpandedNodeInfoList/PreviousExpandedNodeInfoListの比較に使用する。（FullPath不定のため）</remarks>
        public List<string> InvisibleFolderNameList
        {
            get
            {
                return this.yaTreeView.InvisibleFolderNameList;
            }
            set
            {
                this.yaTreeView.InvisibleFolderNameList = value;
            }
        }

        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 垂直スクロールバー操作時/Valueの変更に伴い、
        /// 年アルバ編集確認用フォルダツリービュー/Topを追従させる。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント データ。</param>
        private void customScrollbarVertical_Scroll(Object sender, EventArgs e)
        {
            // 年アルバ編集確認用フォルダツリービュー/Top
            this.yaTreeView.Top = -this.customScrollbarVertical.Value;
        }

        /// <summary>
        /// 水平スクロールバー操作時/Valueの変更に伴い、
        /// 年アルバ編集確認用フォルダツリービュー/Leftを追従させる。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント データ。</param>
        private void customScrollbarHorizonal_Scroll(Object sender, EventArgs e)
        {
            // 年アルバ編集確認用フォルダツリービュー/Left
            this.yaTreeView.Left = -this.customScrollbarHorizonal.Value;
        }

        /// <summary>
        /// SizeChanged時、
        /// スクロールバーを追従させる。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント データ。</param>
        private void yaTreeView_SizeChanged(Object sender, EventArgs e)
        {
            // 年アルバ編集確認用水平スクロールバー/LargeChange
            this.customScrollbarHorizonal.LargeChange = this.yaTreeView.Width;
            // 年アルバ編集確認用水平スクロールバー/PartnerSize
            this.customScrollbarHorizonal.PartnerSize = this.yaTreeViewPanel.Width;
            // 年アルバ編集確認用垂直スクロールバー/LargeChange
            this.customScrollbarVertical.LargeChange = this.yaTreeView.Height;
            // 年アルバ編集確認用垂直スクロールバー/PartnerSize
            this.customScrollbarVertical.PartnerSize = this.yaTreeViewPanel.Height;
            // 年アルバ編集確認用フォルダツリービュー/Left
            this.yaTreeView.Left = -this.customScrollbarHorizonal.Value;
            // 年アルバ編集確認用フォルダツリービュー/Top
            this.yaTreeView.Top = -this.customScrollbarVertical.Value;
        }

        /// <summary>
        /// 本UserControl/Loadでの初期化を行う。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント データ。</param>
        public void YAFolderTreeView_Load(Object sender, EventArgs e)
        {
            // The finally block writes the matching end log on every exit, including the early
            // return and rethrown exceptions.
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fine, NorsaVex.Interfaces.LogMessage.START_METHOD);

            try
            {
                // 廃棄時
                if (this.yaTreeView.Disposing)
                {
                    // When the inner tree is being disposed, Load returns without building any
                    // nodes.
                    return;
                }

                // The configuration is read once here and used only to decide whether the
                // all-media node is expanded.
                YAConfig config = ServiceData.GetInstance().Config;

                // 年アルバ編集確認用フォルダツリービューノードの作成
                foreach (LayeredYAFolderInfo layeredYAFolderInfo in this._layeredYAFolderInfoList)
                {
                    // 年アルバ編集確認用フォルダツリービューノードの作成
                    YATreeNode yaTreeNode = this.createInitialYATreeNode(layeredYAFolderInfo);
                    // 年アルバ編集確認用フォルダツリービュー/フォルダツリービューノードリスト/追加
                    this.yaTreeView.Nodes.Add(yaTreeNode);
                }

                // 年アルバ編集確認用フォルダツリービューノードのチェックフラグの設定
                foreach (YATreeNode node in this.yaTreeView.Nodes)
                {
                    // Restores check state for the whole subtree of this root before the root is
                    // expanded.
                    this.setInitialYATreeNodeChecked(node);
                    if (node.Nodes.Count > 0)
                    {
                        // IsNodeChanged is raised only for the duration of this programmatic
                        // Expand and is cleared right after it; the same pattern wraps the nested
                        // Expand below.
                        this.yaTreeView.IsNodeChanged = true;
                        node.Expand();
                        this.yaTreeView.IsNodeChanged = false;
                        // メディア選択形式が[一括選択方式]、「全メディア」ノードのみ Expand
                        if (config.MediaSelectionType == MediaSelectionType.暗黙選択方式__全メディア)
                        {
                            // Only under the all-media selection type, the direct children of a
                            // root whose text equals the localized all-media string are expanded
                            // as well.
                            foreach (YATreeNode node2 in node.Nodes)
                            {
                                if (node2.Text == StringTable.GetInstance().GetString(StringName.選択肢_全メディア))
                                {
                                    this.yaTreeView.IsNodeChanged = true;
                                    node2.Expand();
                                    this.yaTreeView.IsNodeChanged = false;
                                }
                            }
                        }
                    }
                }

                // クラウドアルバムに保存されているメディアを取得する。
                foreach (YATreeNode node in this.yaTreeView.Nodes)
                {
                    // ルートフォルダのみ実行
                    if (node.YaFolderInfo.StorageVariation == StorageVariationType.UserAlbumInfo)
                    {
                        // クラウドアルバムに保存されているメディアを取得する。
                        try
                        {
                            // Cloud album data is fetched through GetMyPhotoBoxData behind a wait
                            // circle shown over the main form, once for each cloud album root.
                            WaitCircle waitCircle = new WaitCircle(new Action(this.yaTreeView.GetMyPhotoBoxData));
                            waitCircle.Execute(MainForm.GetInstance());
                        }
                        catch (ServiceAppException)
                        {
                            // テーブルマスタ情報取得 - 異常終了 - 通信異常 の場合はアプリを終了させる。
                            this.ParentForm.Close();
                            // A ServiceAppException closes the parent form and is then rethrown,
                            // so the remaining roots are not processed.
                            throw;
                        }

                        // クラウドアルバム情報から、メディア情報を取得する。
                        int vertualClickCount = 1;  // 仮想クリック回数（詳細はYATreeView_NodeMouseClick()を参照）
                        // Simulates a single left click at (0, 0) on the root. It calls
                        // YATreeView's own YATreeView_NodeMouseClick directly rather than raising
                        // NodeMouseClick, so this control's click handler does not run.
                        int vertualClickposition_x = 0; // 仮想クリック位置X座標
                        int vertualClickposition_y = 0; // 仮想クリック位置Y座標
                        WaitCircle waitCircle2 = new WaitCircle(() => this.yaTreeView.YATreeView_NodeMouseClick(node, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, vertualClickCount, vertualClickposition_x, vertualClickposition_y)));
                        waitCircle2.Execute(MainForm.GetInstance());
                    }
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fine, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }
        #endregion

        #region privateメソッド

        #region 初期化処理

        /// <summary>
        /// 年アルバ編集確認用フォルダツリービューノードの作成
        /// </summary>
        /// <param name="layeredYAFolderInfo">年アルバ用フォルダ情報(階層化)</param>
        /// <returns>YATreeNode</returns>
        private YATreeNode createInitialYATreeNode(LayeredYAFolderInfo layeredYAFolderInfo)
        {
            // ノードインスタンス生成
            YATreeNode yaTreeNode = new YATreeNode(layeredYAFolderInfo);
            yaTreeNode.Text = layeredYAFolderInfo.DisplayName;
            // Builds the subtree depth-first in Children order; a folder with no children becomes
            // a leaf node.
            foreach (LayeredYAFolderInfo child in layeredYAFolderInfo.Children)
            {
                // 子ノード
                YATreeNode childNode = this.createInitialYATreeNode(child);
                yaTreeNode.Nodes.Add(childNode);
            }

            return yaTreeNode;
        }

        /// <summary>
        /// 年アルバ編集確認用フォルダツリービューノードのチェックフラグの設定
        /// </summary>
        /// <param name="yaTreeNode">年アルバ編集確認用フォルダツリービューノード。</param>
        private void setInitialYATreeNodeChecked(YATreeNode yaTreeNode)
        {
            // 前回ノード情報
            if (this.PreviousExpandedNodeInfoList.Exists(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == yaTreeNode.FullPath))
            {
                // Takes the check state of the first previous entry whose FullPath matches; a
                // checked node is added to the selection only once.
                yaTreeNode.Checked = this.PreviousExpandedNodeInfoList.Find(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == yaTreeNode.FullPath).NodeChecked;
                // チェック済であれば、処理対象のノード情報へ登録
                if (yaTreeNode.Checked == true && this.SelectedYATreeNodeList.Contains(yaTreeNode) == false)
                {
                    this.SelectedYATreeNodeList.Add(yaTreeNode);
                }
            }
            else
            {
                // A node with no previous entry starts unchecked. An unchecked node is not removed
                // from SelectedYATreeNodeList here.
                yaTreeNode.Checked = false;
            }
            // ノード情報へ未登録
            if (this.ExpandedNodeInfoList.Exists(expandedNodeInfo => expandedNodeInfo.NodeFullPath == yaTreeNode.FullPath) == false)
            {
                // ノード情報へ出力用の登録
                ExpandedNodeInfo newExpandedNodeInfo = new ExpandedNodeInfo();
                // An entry is added only when none with this FullPath exists, so repeated loads do
                // not duplicate entries, and existing entries keep their stored check state.
                newExpandedNodeInfo.NodeFullPath = yaTreeNode.FullPath;
                newExpandedNodeInfo.NodePhysicalPathName = yaTreeNode.YaFolderInfo.PhysicalPathName;
                newExpandedNodeInfo.NodeChecked = yaTreeNode.Checked;
                // ノード情報へ出力用の登録
                this.ExpandedNodeInfoList.Add(newExpandedNodeInfo);
            }

            // 子ノード
            foreach (YATreeNode childYATreeNode in yaTreeNode.Nodes)
            {
                // Children are handled after their parent, so a parent's entry is always added
                // before its children's entries.
                this.setInitialYATreeNodeChecked(childYATreeNode);
            }

        }
        #endregion

        #region 一覧ノード選択　クリック処理
        /// <summary>
        /// フォルダツリービューノード選択時のクリック処理
        /// <br />Note: 配下にフォルダが存在する場合は表示対象
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント データ。</param>
        private void yaTreeView_NodeMouseClick(Object sender, TreeNodeMouseClickEventArgs e)
        {
            // マウスカーソルの位置を取得する。
            Point position = System.Windows.Forms.Cursor.Position;
            // Hit testing uses the current cursor position rather than e.X and e.Y. The check area
            // runs from x 3 to 3 plus the image width, and from 3 below the node's top to 3 plus
            // the image height below it, inclusive. For example, a 16-pixel image on a node with
            // Bounds.Y 40 gives x 3..19 and y 43..59.
            Point getPoint = new Point(position.X, System.Windows.Forms.Cursor.Position.Y);

            // スクリーン座標をコントロールに表示されているクライアント座標へ、変換する。
            Point clientPosition = this.yaTreeView.PointToClient(getPoint);

            // チェック領域のサイズを取得
            Image chkImage = this.yaTreeView.CheckImage;
            // 表示エリアの特定
            if (clientPosition.X >= 3 && clientPosition.X <= 3 + chkImage.Width // X座標
                && clientPosition.Y >= e.Node.Bounds.Y + 3 && clientPosition.Y <= e.Node.Bounds.Y + 3 + chkImage.Height // Y座標
                )
            {
                // チェックボックスの更新
                this.updateSelectedYATreeNodeList((YATreeNode)e.Node);
            }
            else
            {
                /* 選択アルバムメディア・選択アルバム情報取得・設定} */
                if (this.OnOverSelectFolder != null)
                {
                    // Maps each cloud album to its image list, as gathered by yaTreeView.
                    var imageDic = this.yaTreeView.UseAlbumList;
                    var selectedTreeData = new SelectedTreeData();
                    YATreeNode selectedYaTreeNode = (YATreeNode)e.Node;
                    selectedTreeData.SelectedYaTreeNode = selectedYaTreeNode;
                    // Album data is attached only for cloud album nodes, and only when a
                    // dictionary exists. The first album whose AlbumTopImageUrl equals the node's
                    // PhysicalPathName is used; if none matches, the album fields are left unset.
                    if (selectedYaTreeNode.YaFolderInfo.StorageVariation == StorageVariationType.UserAlbumInfo && imageDic != null)
                    {
                        foreach (var album in imageDic.Keys)
                        {
                            if (album.AlbumTopImageUrl == selectedYaTreeNode.YaFolderInfo.PhysicalPathName)
                            {
                                // 選択したノードがクラウドサーバーフォルダの場合、バックグラウンドスレッドで取得したアルバム情報とメディア情報を返却する。
                                selectedTreeData.SelectedAlbumInfo = album;
                                selectedTreeData.SelectedImageInfoList = imageDic[album];
                                break;
                            }
                        }
                    }
                    // The event is raised only when a handler is attached, with SelectedTreeData
                    // in place of the sender.
                    this.OnOverSelectFolder.Invoke(selectedTreeData, e);
                }
            }
        }
        #endregion

        #region チェックボックスの状態管理
        /// <summary>
        /// 選択状態の更新
        /// </summary>
        /// <param name="currNode">選択ノード。</param>
        private void updateSelectedYATreeNodeList(YATreeNode currNode)
        {
            // 対象ノード
            TreeNodeCollection childnodes = currNode.Nodes;
            // The selection list is brought in line with the node's current Checked value, with no
            // duplicates and no removal of an absent node.
            if (currNode.Checked == true)
            {
                if (this.SelectedYATreeNodeList.Contains(currNode) == false)
                {
                    // 処理対象のノード情報へ登録
                    this.SelectedYATreeNodeList.Add(currNode);
                }
            }
            else
            {
                if (this.SelectedYATreeNodeList.Contains(currNode) == true)
                {
                    // 処理対象のノード情報から削除
                    this.SelectedYATreeNodeList.Remove(currNode);
                }
            }
            // ノード情報にフルパスが存在する場合
            if (this.ExpandedNodeInfoList.Exists(expandedNodeInfo => expandedNodeInfo.NodeFullPath == currNode.FullPath))
            {
                // The first matching entry in the current list and the first matching entry in the
                // previous list both receive the node's check state.
                this.ExpandedNodeInfoList.Find(expandedNodeInfo => expandedNodeInfo.NodeFullPath == currNode.FullPath).NodeChecked = currNode.Checked;
            }
            // ノード情報にフルパスが存在する場合
            if (this.PreviousExpandedNodeInfoList.Exists(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == currNode.FullPath))
            {
                this.PreviousExpandedNodeInfoList.Find(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == currNode.FullPath).NodeChecked = currNode.Checked;
            }
            //childnodeがある場合
            if (childnodes.Count > 0)
            {
                //子ノードに対して再帰処理を行う
                foreach (YATreeNode childnode in childnodes)
                {
                    // Each child is re-synced using its own Checked value; the parent's state is
                    // not pushed down to it.
                    this.updateSelectedYATreeNodeList(childnode);
                }
            }
            else
            {
                //対象のpathが存在する場合
                foreach (ExpandedNodeInfo info in this.PreviousExpandedNodeInfoList)
                {
                    // For a leaf, previous entries below its FullPath take the leaf's state. For
                    // example, leaf Root\A updates Root\A\B. The trailing backslash keeps Root\AB
                    // from matching.
                    if (info.NodeFullPath.StartsWith(currNode.FullPath + @"\"))
                    {
                        info.NodeChecked = currNode.Checked;
                    }
                }
            }
        }
        #endregion

        #region 取得指定
        /// <summary>
        /// 画像パス一覧取得
        /// </summary>
        public Dictionary<string, SearchOption> GetReadImagePathList()
        {
            //既に表示対象となっているフォルダを格納
            var readImagePathList = new Dictionary<string, SearchOption>();
            // First pass over the selected nodes; nodes with an empty PhysicalPathName are
            // skipped.
            foreach (YATreeNode yaTreeNode in this.SelectedYATreeNodeList)
            {
                if (!String.IsNullOrEmpty(yaTreeNode.YaFolderInfo.PhysicalPathName))
                {
                    //子要素が存在する場合
                    if (yaTreeNode.Nodes.Count > 0)
                    {
                        // A node with children reads only its own folder, because its children are
                        // selected separately. A path is added once here.
                        if (!readImagePathList.ContainsKey(yaTreeNode.YaFolderInfo.PhysicalPathName))
                        {
                            //存在しない場合
                            readImagePathList.Add(yaTreeNode.YaFolderInfo.PhysicalPathName, SearchOption.TopDirectoryOnly);
                        }
                    }
                    //StorageVariationの判定は不要
                    else
                    {
                        // A leaf reads its whole subtree. If a parent node with the same path
                        // already added TopDirectoryOnly, that entry is replaced, so
                        // AllDirectories wins whatever the order. A path already set to
                        // AllDirectories is left as it is.
                        if (readImagePathList.ContainsKey(yaTreeNode.YaFolderInfo.PhysicalPathName))
                        {
                            //存在する場合
                            if (readImagePathList[yaTreeNode.YaFolderInfo.PhysicalPathName] == SearchOption.AllDirectories)
                                continue;
                            readImagePathList.Remove(yaTreeNode.YaFolderInfo.PhysicalPathName);
                        }
                        //存在しない場合
                        readImagePathList.Add(yaTreeNode.YaFolderInfo.PhysicalPathName, SearchOption.AllDirectories);
                    }
                }
            }

            // Second pass: previous checked entries that have a physical path but no current entry
            // with the same FullPath, such as folders not in the tree now.
            foreach (var previousExpandedNodeInfo in this.PreviousExpandedNodeInfoList)
            {
                //前回のチェックがついている
                //AND前回のフルパス情報が存在している
                if (previousExpandedNodeInfo.NodeChecked == true && !String.IsNullOrEmpty(previousExpandedNodeInfo.NodePhysicalPathName))
                {
                    //前回のチェックがついていてAND
                    //前回のフルパス情報が不一致の場合
                    if (this.ExpandedNodeInfoList.Exists(presentExpandedNodeInfo => presentExpandedNodeInfo.NodeFullPath == previousExpandedNodeInfo.NodeFullPath) == false)
                    {
                        // Collects the keys already in the result that are ancestor folders of
                        // this previous entry's physical path.
                        var exsistPath = readImagePathList.Keys.ToList().FindAll(readImagePath => previousExpandedNodeInfo.NodePhysicalPathName.StartsWith(readImagePath + "\\"));
                        // Added only when no ancestor path already reads AllDirectories. Example:
                        // with "C:\A" as AllDirectories, a previous "C:\A\B" is skipped; with
                        // "C:\A" as TopDirectoryOnly it is added. It gets TopDirectoryOnly when
                        // the previous list holds entries below its FullPath, since those carry
                        // their own entries, unless its path already reads AllDirectories;
                        // otherwise AllDirectories.
                        if (!exsistPath.Exists(readImagePath => readImagePathList[readImagePath] == SearchOption.AllDirectories))
                        {
                            //指定ディレクトリー配下の写真を取得
                            if (this.PreviousExpandedNodeInfoList.Exists(expandedNodeInfo => expandedNodeInfo.NodeFullPath.StartsWith(previousExpandedNodeInfo.NodeFullPath + @"\")) == true)
                            {
                                //取得範囲を自分自身のフォルダに絞る
                                if (!readImagePathList.ContainsKey(previousExpandedNodeInfo.NodePhysicalPathName))
                                    readImagePathList.Add(previousExpandedNodeInfo.NodePhysicalPathName, SearchOption.TopDirectoryOnly);
                            }
                            else
                            {
                                //取得範囲を自分自身の指定フォルダ以下にする。
                                readImagePathList[previousExpandedNodeInfo.NodePhysicalPathName] = SearchOption.AllDirectories;
                            }
                            // ノード情報へ出力用の登録
                            ExpandedNodeInfo newExpandedNodeInfo = new ExpandedNodeInfo();
                            // Copying the entry into ExpandedNodeInfoList means this method
                            // changes that list. A second call, or a later previous entry with the
                            // same FullPath, no longer passes the check above.
                            newExpandedNodeInfo.NodeFullPath = previousExpandedNodeInfo.NodeFullPath;
                            newExpandedNodeInfo.NodePhysicalPathName = previousExpandedNodeInfo.NodePhysicalPathName;
                            newExpandedNodeInfo.NodeChecked = previousExpandedNodeInfo.NodeChecked;
                            // ノード情報へ出力用の登録
                            this.ExpandedNodeInfoList.Add(newExpandedNodeInfo);
                        }
                    }
                }
            }
            // Keys are physical folder paths; each value says whether only that folder or its
            // whole subtree is read.
            return readImagePathList;
        }

        /// <summary>
        /// クラウドアルバムパス一覧取得
        /// </summary>
        public Dictionary<string, string> GetStorageUrlList()
        {
            // The album dictionary is fetched lazily, only once, and only when a cloud album node
            // is selected.
            Dictionary<AlbumInfo, List<ImageInfo>> albumList = null;
            Dictionary<string, string> useUrlList = new Dictionary<string, string>();
            // The result is used as a set of URLs; assigning through the indexer makes a URL that
            // appears in several albums harmless.
            foreach (YATreeNode yaTreeNode in this.SelectedYATreeNodeList)
            {
                // クラウドアルバム対象の場合
                if (yaTreeNode.YaFolderInfo.StorageVariation == ServiceApp.Common.Data.StorageVariationType.UserAlbumInfo)
                {
                    if (albumList == null)
                    {
                        // 選択したノードに関連したアルバム情報を取得する。
                        albumList = this.yaTreeView.UseAlbumList;
                    }
                    // 対象アルバムのメディア情報が無い場合
                    if (albumList == null || albumList.Count == 0)
                    {
                        // Missing or empty album data stops the whole loop over nodes, so the
                        // result is empty.
                        break;
                    }
                    // １アルバム毎を処理
                    foreach (AlbumInfo alm in albumList.Keys)
                    {
                        // 選択したアルバムと同一のアルバムを抽出する。
                        if (yaTreeNode.YaFolderInfo.PhysicalPathName == alm.AlbumTopImageUrl)
                        {
                            // １メディア毎を処理
                            foreach (ImageInfo img in albumList[alm])
                            {
                                // 取得URLリストに格納する。URLはKeyとする。
                                useUrlList[img.URL] = "";
                            }
                            // 取得URLリスト生成完了
                            break;
                        }
                    }
                }
            }
            // Keys are image URLs; every value is an empty string.
            return useUrlList;
        }
        #endregion

        #endregion

        #region デザイナコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Only the designer container is disposed here before the base control.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.yaTreeViewPanel = new System.Windows.Forms.Panel();
            this.yaTreeView = new YATreeView(this.components);
            this.customScrollbarHorizonal = new CustomScrollbarForTree();
            this.customScrollbarVertical = new CustomScrollbarForTree();
            this.yaTreeViewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // yaTreeViewPanel
            // 
            this.yaTreeViewPanel.Controls.Add(this.yaTreeView);
            this.yaTreeViewPanel.Location = new System.Drawing.Point(0, 0);
            this.yaTreeViewPanel.Name = "yaTreeViewPanel";
            this.yaTreeViewPanel.Size = new System.Drawing.Size(454, 408);
            this.yaTreeViewPanel.TabIndex = 4;
            // 
            // yaTreeView
            // 
            this.yaTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.yaTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.yaTreeView.Font = TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("メイリオ", 11F));
            this.yaTreeView.HotTracking = true;
            this.yaTreeView.ItemHeight = 20;
            this.yaTreeView.Location = new System.Drawing.Point(0, 0);
            this.yaTreeView.Name = "yaTreeView";
            this.yaTreeView.Scrollable = false;
            this.yaTreeView.ShowLines = false;
            this.yaTreeView.ShowPlusMinus = false;
            this.yaTreeView.ShowRootLines = false;
            this.yaTreeView.Size = new System.Drawing.Size(454, 408);
            this.yaTreeView.TabIndex = 0;
            this.yaTreeView.SizeChanged += new System.EventHandler(this.yaTreeView_SizeChanged);
            this.yaTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.yaTreeView_NodeMouseClick);
            // 
            // customScrollbarHorizonal
            // 
            this.customScrollbarHorizonal.HVScroll = "Horizontal";
            this.customScrollbarHorizonal.LargeChange = 454;
            this.customScrollbarHorizonal.Location = new System.Drawing.Point(0, 412);
            this.customScrollbarHorizonal.Maximum = 454;
            this.customScrollbarHorizonal.MaximumSize = new System.Drawing.Size(454, 24);
            this.customScrollbarHorizonal.Minimum = 48;
            this.customScrollbarHorizonal.MinimumSize = new System.Drawing.Size(454, 24);
            this.customScrollbarHorizonal.Name = "customScrollbarHorizonal";
            this.customScrollbarHorizonal.PartnerSize = 0;
            this.customScrollbarHorizonal.Size = new System.Drawing.Size(454, 24);
            this.customScrollbarHorizonal.SmallChange = 20;
            this.customScrollbarHorizonal.TabIndex = 3;
            this.customScrollbarHorizonal.Value = 0;
            this.customScrollbarHorizonal.Scroll += new System.EventHandler(this.customScrollbarHorizonal_Scroll);
            // 
            // customScrollbarVertical
            // 
            this.customScrollbarVertical.HVScroll = "Vertical";
            this.customScrollbarVertical.LargeChange = 408;
            this.customScrollbarVertical.Location = new System.Drawing.Point(458, 0);
            this.customScrollbarVertical.Maximum = 408;
            this.customScrollbarVertical.MaximumSize = new System.Drawing.Size(24, 408);
            this.customScrollbarVertical.Minimum = 48;
            this.customScrollbarVertical.MinimumSize = new System.Drawing.Size(24, 408);
            this.customScrollbarVertical.Name = "customScrollbarVertical";
            this.customScrollbarVertical.PartnerSize = 0;
            this.customScrollbarVertical.Size = new System.Drawing.Size(24, 408);
            this.customScrollbarVertical.SmallChange = 20;
            this.customScrollbarVertical.TabIndex = 2;
            this.customScrollbarVertical.Value = 0;
            this.customScrollbarVertical.Scroll += new System.EventHandler(this.customScrollbarVertical_Scroll);
            // 
            // YAFolderTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.yaTreeViewPanel);
            this.Controls.Add(this.customScrollbarHorizonal);
            this.Controls.Add(this.customScrollbarVertical);
            this.MaximumSize = new System.Drawing.Size(482, 436);
            this.MinimumSize = new System.Drawing.Size(482, 436);
            this.Name = "YAFolderTreeView";
            this.Size = new System.Drawing.Size(482, 436);
            this.Load += new System.EventHandler(this.YAFolderTreeView_Load);
            this.yaTreeViewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
