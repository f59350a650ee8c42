/*
 * Shows a folder tree that the control paints itself and that builds its child nodes only when a
 * node is first expanded. Folder nodes get child nodes from the local file system. Nodes of the
 * THUMBNAIL storage type get one child per album in UseAlbumList. Each new child takes its check
 * state from its checked parent or from a matching entry in PreviousExpandedNodeInfoList, and is
 * recorded in ExpandedNodeInfoList and SelectedYATreeNodeList. NodeMouseClick toggles checks or
 * opens the gate that BeforeExpand and BeforeCollapse test. The After handlers then walk the
 * visible nodes to resize the control, and OnDrawNode resumes the layout that the click suspended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using YearAlbum.Model;
using YearAlbum.Utility;
using ServiceApp.YAHomePC.Data;
using ServiceApp.Common.Controller;
using NorsaVex.MpbStorage;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using System.ComponentModel;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    public class YATreeView : TreeView
    {
        #region 変数
        /// <summary>
        /// Running row counter for SetNoteColor; a visible row drawn while it is even gets the gray
        /// background, which gives the alternating stripes.
        /// </summary>
        private int lineIndex = 0;
        /// <summary>
        /// Set true by NodeMouseClick when the click missed the check image. BeforeExpand and
        /// BeforeCollapse cancel unless it is true, and MouseMove clears it again.
        /// </summary>
        private bool isNodeChanged = false;
        /// <summary>
        /// Click count of the last MouseDown; a value above 1, as from a double click, cancels
        /// expand and collapse.
        /// </summary>
        private int mouseClicks = 0;
        private Point clickPosition = new Point(0, 0);
        /// <summary>
        /// Number of non-root rows used for the height calculation; AfterExpand adds to it and
        /// AfterCollapse recomputes it from a full walk.
        /// </summary>
        private int noteCollapseCount = 0;
        /// <summary>
        /// Control size captured on the first expand; AfterCollapse shrinks back to this size but
        /// never below it.
        /// </summary>
        private int treeViewHeight = 0;
        private int treeViewWidth = 0;
        /// <summary>
        /// Visible-node count filled by getAllChildNodeCount; AfterCollapse zeroes it before each
        /// walk.
        /// </summary>
        private int allVisibleNoteCount = 0;
        /// <summary>
        /// Pixel width of the widest visible row as measured by getAllChildNodeCount, including
        /// indent and text.
        /// </summary>
        private int maxWidth4VisibleNodes = 0;
        /// <summary>
        /// Arrow image last chosen in OnDrawNode. Its Width is also the per-level indent used for
        /// drawing, hit testing and measuring, so these three must keep using the same image.
        /// </summary>
        private Image plusMinusIcon;
        /// <summary>
        /// Check image last drawn; NodeMouseClick uses its size for the check-box hit test, so a
        /// node must have been drawn before it is clicked.
        /// </summary>
        private Image checkImage;
        /// <summary>
        /// Last visible node found by the walks; when OnDrawNode paints it, the layout suspended at
        /// the end of NodeMouseClick is resumed.
        /// </summary>
        private TreeNode lastTreeNode;
        private List<YATreeNode> _selectedYATreeNodeList = new List<YATreeNode>();
        private List<FileAttributes> invisibleFolderTypeList;
        private List<String> invisibleFolderNameList;
        /// <summary>
        /// One entry per created child node, keyed by FullPath, with its physical path and its
        /// check state when created; no two entries share a path.
        /// </summary>
        private List<ExpandedNodeInfo> _expandedNodeInfoList = new List<ExpandedNodeInfo>();
        /// <summary>
        /// Snapshot used to restore check states when child nodes are created again for paths seen
        /// before.
        /// </summary>
        private List<ExpandedNodeInfo> _previousExpandedNodeInfoList = new List<ExpandedNodeInfo>();
        private Image nodeBackgroundImageNormal;
        private Image nodeBackgroundImageGray;
        private Image nodeBackgroundImageOrange;
        private Image nodeCheckedImageNormal;
        private Image nodeCheckedImageChecked;
        private Image nodePlusMinusIconMinus;
        private Image nodePlusMinusIconPlus;
        /// <summary>
        /// Set after album children have been added once; later clicks on any THUMBNAIL node do not
        /// add them again.
        /// </summary>
        private bool _isSetMpbData;
        private Dictionary<AlbumInfo, List<ImageInfo>> _useAlbumList;
        private IContainer components;
        #endregion

        #region 定数
        /// <summary>
        /// addChildNodes gives no children to nodes at Level 19 or deeper, so folder nodes reach at
        /// most Level 19, which is twenty levels counting the roots.
        /// </summary>
        private const int maxExpandLevel = 19;
        /// <summary>
        /// Pixel offsets. A row's arrow starts at x = 35 + Level × arrow width, and its name sits
        /// 20 further right; with a 16-pixel arrow, a Level-2 node has its arrow at 67 and its name
        /// at 87.
        /// </summary>
        private const int plusMinusIconPosIndentX = 35;
        private const int plusMinusIconPosIndentY = 4;
        private const int folderNamePosIndentX = 20;
        private const int folderNamePosIndentY = 1;
        /// <summary>
        /// The check image sits 3 pixels from the row's left and top; the click test uses x 3 in
        /// client coordinates, not Bounds.X.
        /// </summary>
        private const int checkImagePosIndentX = 3;
        private const int checkImagePosIndentY = 3;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Turns on user painting with double buffering so that the owner-drawn rows repaint
        /// without flicker, then loads the images that every draw needs.
        /// </summary>
        public YATreeView()
        {
            this.InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            LoadPartsImage();
        }

        /// <summary>
        /// Designer constructor: it registers the control with the container and loads the images,
        /// but does not set the paint styles that the default constructor sets.
        /// </summary>
        public YATreeView(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            LoadPartsImage();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Holds no value until OnDrawNode has drawn a node; afterwards it returns the image for
        /// the last node drawn.
        /// </summary>
        public Image CheckImage
        {
            get { return checkImage; }
        }
        /// <summary>
        /// Both lists are passed to DirectoryUtility.IsInvisibleFolder to hide matching folders in
        /// addChildNodes.
        /// </summary>
        public List<FileAttributes> InvisibleFolderTypeList
        {
            get { return invisibleFolderTypeList; }
            set { invisibleFolderTypeList = value; }
        }

        public List<String> InvisibleFolderNameList
        {
            get { return invisibleFolderNameList; }
            set { invisibleFolderNameList = value; }
        }

        public Dictionary<AlbumInfo, List<ImageInfo>> UseAlbumList
        {
            get { return this._useAlbumList; }
            set { this._useAlbumList = value; }
        }

        public List<YATreeNode> SelectedYATreeNodeList
        {
            get { return _selectedYATreeNodeList; }
            set { _selectedYATreeNodeList = value; }
        }

        /// <summary>
        /// The setter replaces the current list and appends a clone of each entry to the previous
        /// list, so later edits to current entries do not change that snapshot. It adds to the
        /// existing snapshot instead of replacing it.
        /// </summary>
        public List<ExpandedNodeInfo> ExpandedNodeInfoList
        {
            get { return _expandedNodeInfoList; }
            set
            {
                this._expandedNodeInfoList = value;
                _expandedNodeInfoList.ForEach(
                    expandedNodeInfo =>
                    _previousExpandedNodeInfoList.Add((ExpandedNodeInfo)expandedNodeInfo.Clone()));
            }
        }

        public List<ExpandedNodeInfo> PreviousExpandedNodeInfoList
        {
            get { return _previousExpandedNodeInfoList; }
            set { _previousExpandedNodeInfoList = value; }
        }

        /// <summary>
        /// Write-only: callers can open or close the expand/collapse gate that isNodeChanged
        /// controls.
        /// </summary>
        public bool IsNodeChanged
        {
            set { this.isNodeChanged = value; }
        }
        #endregion

        #region 各イベント

        #region TreeViewの描画イベント
        /// <summary>
        /// TreeView Item Draw OverRide
        /// 参照URL：https://docs.microsoft.com/ja-jp/dotnet/api/system.windows.forms.treeview.drawmode?view=netframework-4.7.2
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // A node's Tag holds its background image, set by NodeMouseClick and SetNoteColor;
            // nodes with no Tag are drawn with the normal image.
            Image backgroundImage = (Image)(e.Node.Tag);

            if (backgroundImage == null)
            {
                backgroundImage = this.nodeBackgroundImageNormal;
            }

            e.Graphics.DrawImage(backgroundImage, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));

            Rectangle region = e.Bounds;
            Color bRight = Color.Gray;
            Pen myPen = new Pen(bRight);
            // A gray separator runs along the bottom of each row, across the full control width.
            e.Graphics.DrawLine(myPen, region.Left, region.Bottom, e.Node.TreeView.Width, region.Bottom);

            // The check image is chosen for each node from Checked and kept in the field for the
            // click hit test.
            this.checkImage = this.nodeCheckedImageNormal;
            if (e.Node.Checked)
            {
                this.checkImage = this.nodeCheckedImageChecked;
            }

            e.Graphics.DrawImage(this.checkImage, e.Bounds.X + checkImagePosIndentX, e.Bounds.Y + checkImagePosIndentY);

            // An expanded node with children gets the minus arrow and a collapsed node gets the
            // plus arrow. An expanded node without children keeps whichever arrow was chosen last.
            if (e.Node.IsExpanded)
            {
                if (e.Node.GetNodeCount(false) != 0)
                {
                    this.plusMinusIcon = this.nodePlusMinusIconMinus;
                }
            }
            else
            {
                this.plusMinusIcon = this.nodePlusMinusIconPlus;
            }

            // The x position ignores e.Bounds.X and depends only on Level, so hit testing in
            // NodeMouseClick must use the same formula.
            e.Graphics.DrawImage(this.plusMinusIcon, plusMinusIconPosIndentX + e.Node.Level * this.plusMinusIcon.Width, e.Bounds.Y + plusMinusIconPosIndentY);

            FontStyle fontStyle = FontStyle.Regular;
            if (e.Node.Parent == null)
            {
                fontStyle = FontStyle.Bold;
            }
            // Roots are bold. This font must match the one in getAllChildNodeCount, or the
            // measured widths will not fit the drawn text.
            using (Font f = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 11, fontStyle)))
            {
                using (SolidBrush drawBrush = new SolidBrush(Color.FromArgb(51, 51, 51)))
                {
                    // Casts to YATreeNode, so every node added to this tree must be a YATreeNode.
                    e.Graphics.DrawString(((YATreeNode)e.Node).YaFolderInfo.DisplayName, f, drawBrush, plusMinusIconPosIndentX + e.Node.Level * this.plusMinusIcon.Width + folderNamePosIndentX, e.Bounds.Y + folderNamePosIndentY);
                }
            }

            base.OnDrawNode(e);
            // Drawing the last visible node ends a repaint pass, so the layout suspended after the
            // click is resumed here.
            if (this.lastTreeNode != null && this.lastTreeNode.Equals(e.Node))
            {
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// フォトストレージのアルバムデータを取得する
        /// </summary>
        public void GetMyPhotoBoxData()
        {
            // Sets the retailer ID from the service config on the shared storage controller before
            // it fetches the album map. Any failure is logged and rethrown as a
            // ServiceAppException at SYSTEM level with the Unexpected code, and UseAlbumList stays
            // unchanged. This must run before a THUMBNAIL node is first clicked.
            Dictionary<AlbumInfo, List<ImageInfo>> albumMap = new Dictionary<AlbumInfo, List<ImageInfo>>();
            try
            {
                ControllerContainer.Instance().StorageCommController.RetailerId = ServiceData.GetInstance().Config.RetailerID;

                albumMap = ControllerContainer.Instance().StorageCommController.GetMpbData();
            }
            catch (Exception e)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Error, e.ToString());
                throw new ServiceAppException(Errorlevel.SYSTEM, ErrorCode.Unexpected, "storageComm.dll access error.", e);
            }
            UseAlbumList = albumMap;
        }

        public void YATreeView_NodeMouseClick(Object sender, TreeNodeMouseClickEventArgs e)
        {
            // When called off the UI thread, the handler posts itself with the same arguments
            // through BeginInvoke and returns at once.
            if (this.InvokeRequired)
            {
                var args = new Object[2];
                args[0] = sender;
                args[1] = e;
                this.BeginInvoke(new TreeNodeMouseClickEventHandler(YATreeView_NodeMouseClick), args);
                return;
            }

            // isCanExpand decides whether the node may expand and whether toggling its check
            // spreads to its child nodes.
            bool isCanExpand = true;
            // Album children are added on the first click on any THUMBNAIL node; such nodes can
            // always be expanded.
            if (((YATreeNode)(e.Node)).YaFolderInfo.StorageVariation == StorageVariationType.THUMBNAIL)
            {
                if (!this._isSetMpbData)
                {
                    Dictionary<AlbumInfo, List<ImageInfo>> useAlbumAllList = new Dictionary<AlbumInfo, List<ImageInfo>>();
                    useAlbumAllList = UseAlbumList;
                    AddChildNodes4MyPhotoBox((YATreeNode)e.Node, useAlbumAllList);
                    this._isSetMpbData = true;
                }

                isCanExpand = true;
            } 
            else if (!string.IsNullOrEmpty(((YATreeNode)(e.Node)).YaFolderInfo.PhysicalPathName))
            {
                // A folder that is missing or whose subfolders cannot be listed cannot expand. A
                // node with an empty path keeps isCanExpand true.
                if (!Directory.Exists(((YATreeNode)(e.Node)).YaFolderInfo.PhysicalPathName))
                {
                    isCanExpand = false;
                }
                else
                {
                    try
                    {
                        DirectoryInfo di = new DirectoryInfo(((YATreeNode)(e.Node)).YaFolderInfo.PhysicalPathName);
                        di.GetDirectories();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        isCanExpand = false;
                    }
                }
            }

            // The click point comes from the screen cursor rather than from e.Location and is
            // converted to client coordinates for the hit tests.
            var point = (Point)System.Windows.Forms.Cursor.Position;
            this.clickPosition = new Point((Int32)point.X, System.Windows.Forms.Cursor.Position.Y);
            // The gate is closed first so that a click on the check box never lets the node expand
            // or collapse.
            this.isNodeChanged = false;
            var p = this.PointToClient(this.clickPosition);

            // Check-box hit test: x from 3 to 3 + image width, and y measured from the node's top.
            // For a node with Bounds.Y 40 and a 14-pixel image, y must fall between 43 and 57.
            if (p.X >= checkImagePosIndentX && p.X <= checkImagePosIndentX + this.checkImage.Width &&
                p.Y >= e.Node.Bounds.Y + checkImagePosIndentY && p.Y <= e.Node.Bounds.Y + checkImagePosIndentY + this.checkImage.Height)
            {
                // The check toggles, and the new state spreads to existing child nodes only when
                // the node can expand. Returning here skips the expand step and the recolouring.
                e.Node.Checked = !e.Node.Checked;

                if (isCanExpand)
                {
                    CheckAllChildNodes(e.Node, e.Node.Checked);
                }
                return;
            }

            // Opens the gate so that the Expand or Collapse calls below pass BeforeExpand and
            // BeforeCollapse.
            this.isNodeChanged = true;

            if (e.Node.IsExpanded)
            {
                // An expanded node collapses only when its arrow is clicked, between 35 + Level ×
                // w and 35 + (Level + 1) × w; with w = 16 at Level 1 that is x 51 to 67.
                if (p.X >= plusMinusIconPosIndentX + e.Node.Level * this.plusMinusIcon.Width
                    && p.X <= plusMinusIconPosIndentX + (e.Node.Level + 1) * this.plusMinusIcon.Width
                    && p.Y >= e.Node.Bounds.Y + plusMinusIconPosIndentY &&
                    p.Y <= e.Node.Bounds.Y + plusMinusIconPosIndentY + this.plusMinusIcon.Height)
                {
                    e.Node.Collapse();
                }
            }
            else if (isCanExpand)
            {
                // A collapsed node expands on a click anywhere on its row.
                if (((YATreeNode)(e.Node)).YaFolderInfo.StorageVariation == StorageVariationType.THUMBNAIL)
                {
                    e.Node.Expand();
                }
                else
                {
                    // Folder children are listed only on the first expand, while the node has
                    // none.
                    if (e.Node.Nodes.Count == 0)
                    {
                        this.addChildNodes((YATreeNode)e.Node);
                    }

                    e.Node.Expand();
                }
            }
            // Each root is reset to the normal background, and its visible descendants are striped
            // starting from lineIndex 1, so the first visible child is normal and the second gray.
            // The clicked node is then marked orange.
            foreach (TreeNode treeNode in e.Node.TreeView.Nodes)
            {
                this.lineIndex = 0;
                this.lineIndex++;
                treeNode.Tag = nodeBackgroundImageNormal;
                this.SetNoteColor(treeNode);
            }
            e.Node.Tag = nodeBackgroundImageOrange;
            // Repaints at once, then suspends layout until OnDrawNode reaches lastTreeNode.
            this.Refresh();
            this.SuspendLayout();
        }

        /// <summary>
        /// Sets Checked on every existing descendant, collapsed ones included. It leaves
        /// SelectedYATreeNodeList unchanged, and children created later take their state from the
        /// parent when they are built.
        /// </summary>
        private void CheckAllChildNodes(TreeNode pn, Boolean IsChecked)
        {
            foreach (TreeNode subNode in pn.Nodes)
            {
                subNode.Checked = IsChecked;
                if (subNode.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(subNode, IsChecked);
                }
            }
        }

        /// <summary>
        /// Walks visible children depth first and gives a gray background when lineIndex is even. A
        /// hidden child is skipped together with its subtree, so its Tag keeps its old image.
        /// </summary>
        private void SetNoteColor(TreeNode pn)
        {
            foreach (TreeNode subNode in pn.Nodes)
            {
                Image backgroundImage = this.nodeBackgroundImageNormal;

                if (subNode.IsVisible)
                {
                    if (this.lineIndex % 2 == 0)
                    {
                        backgroundImage = this.nodeBackgroundImageGray;
                    }

                    subNode.Tag = backgroundImage;
                    this.lineIndex++;
                    if (subNode.Nodes.Count > 0)
                    {
                        this.SetNoteColor(subNode);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels a double click and any expand not preceded by a qualifying click. Code that
        /// calls Expand must first set IsNodeChanged to true.
        /// </summary>
        private void YATreeView_BeforeExpand(Object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = this.mouseClicks > 1 || !isNodeChanged;
        }

        /// <summary>
        /// Expand Node
        /// </summary>
        private void YATreeView_AfterExpand(Object sender, TreeViewEventArgs e)
        {
            /* 初期サイズ値を記憶する */
            if (this.noteCollapseCount == 0 && this.treeViewHeight == 0)
            {
                // The starting size is captured only on the first expand, before any rows have
                // been counted.
                this.treeViewHeight = e.Node.TreeView.Height;
                this.treeViewWidth = e.Node.TreeView.Width;
            }
            // Only the expanded node's direct children are added. With 3 roots, a root expanded to
            // 5 children and 20-pixel rows, the height needed is 20 × (5 + 3) = 160, and Height
            // only grows.
            this.noteCollapseCount += e.Node.Nodes.Count;
            int rootNodeCount = e.Node.TreeView.Nodes.Count;

            Rectangle nodeRectangle = e.Node.Bounds;
            if (nodeRectangle.Height * (this.noteCollapseCount + rootNodeCount) > this.Height)
            {
                this.Height = e.Node.Bounds.Height * (this.noteCollapseCount + rootNodeCount);
            }

            // Every visible row is measured again; Width grows past the starting width only and
            // never shrinks here.
            this.maxWidth4VisibleNodes = 0;
            foreach (TreeNode rootTreeNode in this.Nodes)
            {
                this.getAllChildNodeCount((YATreeNode)rootTreeNode);
            }
            if (this.maxWidth4VisibleNodes > treeViewWidth)
            {
                this.Width = this.maxWidth4VisibleNodes;
            }

            // Finds the bottom visible node of the last root's subtree, so that OnDrawNode knows
            // which draw ends the pass.
            this.getLastVisibleNote(this.Nodes[this.Nodes.Count - 1]);
        }

        /// <summary>
        /// Same gate as BeforeExpand, applied to collapsing.
        /// </summary>
        private void YATreeView_BeforeCollapse(Object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = this.mouseClicks > 1 || !isNodeChanged;
        }

        /// <summary>
        /// collapse node
        /// </summary>
        private void YATreeView_AfterCollapse(Object sender, TreeViewEventArgs e)
        {
            /* サイズを変える場合、記憶した初期サイズを参照して差分がゼロの場合初期サイズのままにしておく */
            int rootNodeCount = e.Node.TreeView.Nodes.Count;

            // All visible nodes are counted again, and the non-root rows are the visible count
            // minus the roots. With 3 roots and 4 visible children that gives 4, so the height
            // needed is 20 × 7 = 140; if the starting height was 200, Height goes back to 200.
            this.allVisibleNoteCount = 0;
            this.maxWidth4VisibleNodes = 0;
            foreach (TreeNode rootTreeNode in this.Nodes)
            {
                this.getAllChildNodeCount((YATreeNode)rootTreeNode);
            }

            this.noteCollapseCount = this.allVisibleNoteCount - rootNodeCount;
            
            Rectangle nodeRectangle = e.Node.Bounds;
            if (nodeRectangle.Height * (this.noteCollapseCount + rootNodeCount) > this.treeViewHeight)
            {
                this.Height = e.Node.Bounds.Height * (this.noteCollapseCount + rootNodeCount);
            }
            else
            {
                this.Height = this.treeViewHeight;
            }

            // Width follows the widest visible row, but never drops below the starting width.
            if (this.maxWidth4VisibleNodes > this.treeViewWidth)
            {
                this.Width = this.maxWidth4VisibleNodes;
            }
            else
            {
                this.Width = this.treeViewWidth;
            }
        }

        /// <summary>
        /// Only the click count is kept; the Before handlers read it.
        /// </summary>
        private void YATreeView_MouseDown(Object sender, MouseEventArgs e)
        {
            this.mouseClicks = e.Clicks;
        }

        /// <summary>
        /// Any mouse movement closes the gate, so permission to expand lasts only until the pointer
        /// moves.
        /// </summary>
        private void YATreeView_MouseMove(Object sender, EventArgs e)
        {
            this.isNodeChanged = false;
        }

        /// <summary>
        /// 一番大きいノードの長さを見つけて、TreeViewの幅と比べてフォルダ一覧を変える
        /// </summary>
        private void getAllChildNodeCount(YATreeNode currNode)
        {
            // Recurses over the whole subtree, but only visible nodes are measured and counted. A
            // row's width is 35 + Level × arrow width + 20 + text width; at Level 1 with a
            // 16-pixel arrow and 80-pixel text that is 151. lastTreeNode ends as the last visible
            // node visited.
            TreeNodeCollection subNodes = currNode.Nodes;

            if (currNode.IsVisible)
            {
                this.lastTreeNode = currNode;

                Graphics g = this.CreateGraphics();
                FontStyle fontStyle = FontStyle.Regular;
                if (currNode.Parent == null)
                {
                    fontStyle = FontStyle.Bold;
                }
                using (Font myFont = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 11, fontStyle)))
                {
                    SizeF textSize = g.MeasureString(currNode.YaFolderInfo.DisplayName, myFont);
                    int nodeWidth = plusMinusIconPosIndentX + currNode.Level * this.plusMinusIcon.Width + folderNamePosIndentX + (int)textSize.Width;
                    if (nodeWidth > this.maxWidth4VisibleNodes)
                    {
                        this.maxWidth4VisibleNodes = nodeWidth;
                    }
                }
                g.Dispose();
                this.allVisibleNoteCount++;
            }

            if (subNodes.Count > 0)
            {
                foreach (TreeNode childNode in subNodes)
                {
                    this.getAllChildNodeCount((YATreeNode)childNode);
                }
            }
        }

        /// <summary>
        /// 一番した見えるノードを探す
        /// </summary>
        private void getLastVisibleNote(TreeNode lastRootNode)
        {
            // Depth-first walk that leaves lastTreeNode on the last visible node in visit order,
            // which is the bottom row of that subtree.
            TreeNodeCollection subNodes = lastRootNode.Nodes;

            if (lastRootNode.IsVisible)
            {
                this.lastTreeNode = lastRootNode;
            }

            if (subNodes.Count > 0)
            {
                foreach (TreeNode childNode in subNodes)
                {
                    this.getLastVisibleNote(childNode);
                }
            }
        }
        #endregion

        #region Create Child Nodes
        /// <summary>
        /// マイフォトリポジトリ用にフォルダやファイルを取得するメソッド
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="useAlbumAllList"></param>
        private void AddChildNodes4MyPhotoBox(YATreeNode parentNode, Dictionary<AlbumInfo, List<ImageInfo>> useAlbumAllList)
        {
            // Adds one child per album that has at least one image. The first image must be a
            // StorageCommImageInfo, and the child's path is the URL of entry 2 in its
            // ThumbnailList. Albums with no images are skipped.
            foreach (KeyValuePair<AlbumInfo, List<ImageInfo>> kvp in useAlbumAllList)
            {
                if (kvp.Value.Count > 0)
                {
                    ExpandedNodeInfo expandedNodeInfo;
                    YATreeNode childNode = new YATreeNode();
                    childNode.YaFolderInfo.DisplayName = kvp.Key.Name;
                    StorageCommImageInfo storageCommImageInfo = kvp.Value[0] as StorageCommImageInfo;
                    childNode.YaFolderInfo.PhysicalPathName = storageCommImageInfo.ThumbnailList[2].URL;
                    childNode.YaFolderInfo.StorageVariation = StorageVariationType.THUMBNAIL;
                    childNode.Text = kvp.Key.Name;
                    // The child is added before its check state is worked out, because FullPath
                    // can only be read once the node belongs to the tree.
                    parentNode.Nodes.Add(childNode);

                    // A checked parent checks its new child only if no earlier entry lies below
                    // the parent's path. If parent "Root\A" is checked and a previous entry
                    // "Root\A\B" exists, B is restored from its entry and the other children start
                    // unchecked.
                    if (parentNode.Checked && _previousExpandedNodeInfoList.Exists(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath.StartsWith(parentNode.FullPath + "\\")) == false)
                    {
                        childNode.Checked = true;
                        if (!this._selectedYATreeNodeList.Contains(childNode))
                        {
                            this._selectedYATreeNodeList.Add(childNode);
                        }
                    }
                    else if (_previousExpandedNodeInfoList.Exists(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == childNode.FullPath))
                    {
                        childNode.Checked = _previousExpandedNodeInfoList.Find(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == childNode.FullPath).NodeChecked;
                        if (childNode.Checked && !this._selectedYATreeNodeList.Contains(childNode))
                        {
                            this._selectedYATreeNodeList.Add(childNode);
                        }
                    }
                    else
                    {
                        childNode.Checked = false;
                        if (this._selectedYATreeNodeList.Contains(childNode))
                        {
                            this._selectedYATreeNodeList.Remove(childNode);
                        }
                    }

                    // An entry is added only for a path not yet recorded, so the check state from
                    // a path's first creation is the one kept.
                    if (!this._expandedNodeInfoList.Exists(existingNodeInfo => existingNodeInfo.NodeFullPath == childNode.FullPath))
                    {
                        expandedNodeInfo = new ExpandedNodeInfo();
                        expandedNodeInfo.NodeFullPath = childNode.FullPath;
                        expandedNodeInfo.NodePhysicalPathName = childNode.YaFolderInfo.PhysicalPathName;
                        expandedNodeInfo.NodeChecked = childNode.Checked;
                        this._expandedNodeInfoList.Add(expandedNodeInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 対象のフォルダにあるディレクトリ一覧を取得する
        /// </summary>
        /// <param name="parentNode"></param>
        private void addChildNodes(YATreeNode parentNode)
        {
            // Lists subfolders only below maxExpandLevel and for nodes with a path; NodeMouseClick
            // has already checked that the folder exists and can be listed. Hidden folders are
            // filtered out, and check states follow the same three rules as album children.
            if (parentNode.Level < maxExpandLevel && !string.IsNullOrEmpty(parentNode.YaFolderInfo.PhysicalPathName))
            {
                DirectoryInfo parentDirInfo = new DirectoryInfo(parentNode.YaFolderInfo.PhysicalPathName);
                DirectoryInfo[] childDirArray = parentDirInfo.GetDirectories();

                foreach (DirectoryInfo childDir in childDirArray)
                {
                    if (DirectoryUtility.IsInvisibleFolder(childDir, invisibleFolderNameList, invisibleFolderTypeList) == false)
                    {
                        ExpandedNodeInfo expandedNodeInfo;

                        YATreeNode childNode = new YATreeNode();
                        childNode.YaFolderInfo.DisplayName = childDir.Name;
                        childNode.YaFolderInfo.PhysicalPathName = childDir.FullName;
                        childNode.Text = childDir.Name;
                        parentNode.Nodes.Add(childNode);

                        if (parentNode.Checked && _previousExpandedNodeInfoList.Exists(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath.StartsWith(parentNode.FullPath + "\\")) == false)
                        {
                            childNode.Checked = true;
                            if (!this._selectedYATreeNodeList.Contains(childNode))
                            {
                                this._selectedYATreeNodeList.Add(childNode);
                            }
                        }
                        else if (_previousExpandedNodeInfoList.Exists(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == childNode.FullPath))
                        {
                            childNode.Checked = _previousExpandedNodeInfoList.Find(previousExpandedNodeInfo => previousExpandedNodeInfo.NodeFullPath == childNode.FullPath).NodeChecked;
                            if (childNode.Checked && !this._selectedYATreeNodeList.Contains(childNode))
                            {
                                this._selectedYATreeNodeList.Add(childNode);
                            }
                        }
                        else
                        {
                            childNode.Checked = false;
                            if (this._selectedYATreeNodeList.Contains(childNode))
                            {
                                this._selectedYATreeNodeList.Remove(childNode);
                            }
                        }

                        if (!this._expandedNodeInfoList.Exists(existingNodeInfo => existingNodeInfo.NodeFullPath == childNode.FullPath))
                        {
                            expandedNodeInfo = new ExpandedNodeInfo();
                            expandedNodeInfo.NodeFullPath = childNode.FullPath;
                            expandedNodeInfo.NodePhysicalPathName = childNode.YaFolderInfo.PhysicalPathName;
                            expandedNodeInfo.NodeChecked = childNode.Checked;
                            this._expandedNodeInfoList.Add(expandedNodeInfo);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region リソース処理
        /// <summary>
        /// リソースを開放する
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the images first, then the designer components, then the base control.
            this.DisposePartsImage();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 部品画像の取得
        /// </summary>
        private void LoadPartsImage()
        {
            // Image paths come from FolderTreeViewSetting. Image.FromFile keeps each file open
            // until the image is disposed, which DisposePartsImage does.
            this.nodeBackgroundImageNormal = Image.FromFile(FolderTreeViewSetting.Default.txt_box_normal);
            this.nodeBackgroundImageGray = Image.FromFile(FolderTreeViewSetting.Default.txt_box_gray);
            this.nodeBackgroundImageOrange = Image.FromFile(FolderTreeViewSetting.Default.txt_box_orange);
            this.nodeCheckedImageNormal = Image.FromFile(FolderTreeViewSetting.Default.box_normal);
            this.nodeCheckedImageChecked = Image.FromFile(FolderTreeViewSetting.Default.box_normal_check);
            this.nodePlusMinusIconMinus = Image.FromFile(FolderTreeViewSetting.Default.btn_arrow_open);
            this.nodePlusMinusIconPlus = Image.FromFile(FolderTreeViewSetting.Default.btn_arrow_close);
            // Windows draws the nodes while expanding them, before AfterExpand measures with this icon; Mono does not.
            this.plusMinusIcon = this.nodePlusMinusIconPlus;
        }

        /// <summary>
        /// 部品画像のリソース解放
        /// </summary>
        private void DisposePartsImage()
        {
            // Each image is null-checked and then set to null, so a second call does nothing.
            if (this.nodeBackgroundImageNormal != null)
            {
                this.nodeBackgroundImageNormal.Dispose();
                this.nodeBackgroundImageNormal = null;
            }
            if (this.nodeBackgroundImageGray != null)
            {
                this.nodeBackgroundImageGray.Dispose();
                this.nodeBackgroundImageGray = null;
            }
            if (this.nodeBackgroundImageOrange != null)
            {
                this.nodeBackgroundImageOrange.Dispose();
                this.nodeBackgroundImageOrange = null;
            }
            if (this.nodeCheckedImageNormal != null)
            {
                this.nodeCheckedImageNormal.Dispose();
                this.nodeCheckedImageNormal = null;
            }
            if (this.nodeCheckedImageChecked != null)
            {
                this.nodeCheckedImageChecked.Dispose();
                this.nodeCheckedImageChecked = null;
            }
            if (this.nodePlusMinusIconMinus != null)
            {
                this.nodePlusMinusIconMinus.Dispose();
                this.nodePlusMinusIconMinus = null;
            }
            if (this.nodePlusMinusIconPlus != null)
            {
                this.nodePlusMinusIconPlus.Dispose();
                this.nodePlusMinusIconPlus = null;
            }
        }
        #endregion

        #region コンポーネント初期化
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // YATreeView
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.HotTracking = true;
            this.ItemHeight = 20;
            this.LineColor = System.Drawing.Color.Black;
            this.ShowLines = false;
            this.ShowRootLines = false;
            this.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.YATreeView_NodeMouseClick);
            this.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.YATreeView_BeforeCollapse);
            this.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.YATreeView_AfterCollapse);
            this.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.YATreeView_BeforeExpand);
            this.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.YATreeView_AfterExpand);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.YATreeView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.YATreeView_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
