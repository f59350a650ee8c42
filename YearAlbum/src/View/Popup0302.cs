/*
 * Lets the user pick image folders from a folder tree, with a thumbnail preview, and passes the
 * choice to the rest of the application when confirmed. The constructor loads background images
 * and fills the tree from shared screen data, copying the current expand/collapse state of its
 * nodes before clearing it. Clicking a folder feeds the thumbnail view. OK writes the chosen image
 * paths and storage URLs to the file list controller and common data, while Cancel puts the saved
 * expansion state back. Each method rethrows ServiceAppException unchanged, and logs any other
 * exception and rethrows it as a fatal one.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.YAHomePC.Data;
using YearAlbum.Controller.Command;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// フォルダ設定
    /// </summary>
    public partial class Popup0302 : ServiceScreenBase
    {
        /// <summary>
        /// 画面ID取得
        /// </summary>
        public override string ScreenID
        {
            // Fixed screen identifier returned by every instance of this popup.
            get { return "0302"; }
        }

        /// <summary>
        /// Holds clones of the node expansion entries taken in initialFolderTree; Cancel writes
        /// this list back into the screen data so expansions made in the tree are discarded.
        /// </summary>
        private List<ExpandedNodeInfo> _originalExpandedNodeInfoList = new List<ExpandedNodeInfo>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Popup0302()
        {
            // Must run first, because the designer code creates the picture boxes and buttons that
            // the following lines assign images to.
            InitializeComponent();
            // Image.FromFile keeps each file open until the image is disposed; a missing or
            // unreadable path throws here, before the tree is set up.
            this.BackgroundImage = Image.FromFile((string)Popup0302Setting.Default.pic_BG_ImagePath);
            pic_title.BackgroundImage = Image.FromFile((string)Popup0302Setting.Default.pic_Title_ImagePath);
            pic_subTitle.BackgroundImage = Image.FromFile((string)Popup0302Setting.Default.pic_Subtitle_ImagePath);
            pic_border.BackgroundImage = Image.FromFile((string)Popup0302Setting.Default.pic_dotline_ImagePath);
            ViewController.InitializeSoundButton(btn_cancel);
            ViewController.InitializeSoundButton(btn_ok);

            // Fills the tree and saves the expansion state; any failure inside surfaces from the
            // constructor as a ServiceAppException.
            this.initialFolderTree();
            // Replaces the zero assigned by the designer code.
            this.thumbnailView.AddThumbnailNum = 1u;
        }

        #region Private Method

        /// <summary>
        /// Handles the Click event of the btn_ok control.
        /// </summary>
        /// <param name="sender">Event Target.</param>
        /// <param name="e">Event Argument.</param>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // The cast requires the registered FileListController to be a
                // LocalFolderController; otherwise an InvalidCastException is thrown and rethrown
                // below as a fatal error.
                LocalFolderController controller = (LocalFolderController)ControllerContainer.Instance().FileListController;
                controller.ReadImagePathList = this.folderTree.GetReadImagePathList();

                // Both lists are read from the tree at the moment OK is pressed, so they reflect
                // the selection state at that time.
                ServiceData.GetInstance().CommonData.StorageImageDataList = this.folderTree.GetStorageUrlList();

                ((Form)this.Parent).Close();
            }
            catch (ServiceAppException)
            {
                // Already an application error, so it propagates without being logged or wrapped
                // again.
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // Other failures, such as a failed cast of the controller or of Parent to Form,
                // are logged in full and rethrown as a fatal application error.
                throw new ServiceAppException(Errorlevel.FATAL_ERROR, ErrorCode.UNKNOW_CODE, "btn_ok_Click error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FINISH);
            }
        }

        /// <summary>
        /// Handles the Click event of the btn_cancel control.
        /// </summary>
        /// <param name="sender">Event Target.</param>
        /// <param name="e">Event Argument.</param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // 行の展開状態の復帰
                ServiceData.GetInstance().CommonData.ScreenData.ExpandedNodeInfoList = _originalExpandedNodeInfoList;

                ((Form)this.Parent).Close();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL_ERROR, ErrorCode.UNKNOW_CODE, "btn_cancel_Click error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FINISH);
            }
        }

        /// <summary>
        /// Handles the Load event of the Popup0302 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Popup0302_Load(object sender, EventArgs e)
        {
            // Centers the popup in the main form's client area using integer division; for a
            // 1280x800 client area and this 910x626 popup the location becomes (185, 87), and a
            // client area smaller than the popup gives negative coordinates.
            Rectangle parentRect = MainForm.GetInstance().ClientRectangle;
            this.Location = new Point((parentRect.Width - this.Width) / 2, (parentRect.Height - this.Height) / 2);
        }
        /// <summary>
        /// フォルダツリー初期化
        /// </summary>
        private void initialFolderTree()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {
                // Ignored folder names and attributes come from the configuration, and the tree's
                // folder hierarchy is built only from the keys of the currently selected image
                // paths.
                YAConfig config = ServiceData.GetInstance().Config;
                ScreenData data = ServiceData.GetInstance().CommonData.ScreenData;

                this.folderTree.InvisibleFolderNameList = config.IgnoreFolders;
                this.folderTree.InvisibleFolderTypeList = config.IgnoreAttributes;
                this.folderTree.LayeredYAFolderInfoList = LayeredYAFolderInfoFactory.CreateLayeredYAFolderInfoList(data.SelectedImagePathList.Keys.ToList());
                // The tree is given the screen data's list before the copy is made; the Clear
                // below goes through the tree's property.
                this.folderTree.ExpandedNodeInfoList = data.ExpandedNodeInfoList;
                //　方針。
                // (1)現在の行の展開状態をコピーしておく。 → _originalExpandedNodeInfoList
                // (2)現在の行の展開状態をクリアする。
                // (3)新たな行の展開状態を追加・修正していく。
                data.ExpandedNodeInfoList.ForEach(expandedNodeInfo => _originalExpandedNodeInfoList.Add((ExpandedNodeInfo)expandedNodeInfo.Clone()));
                // The copy above must be made before this Clear; if the tree's list is the same
                // object as the screen data's, clearing first would leave Cancel nothing to
                // restore.
                this.folderTree.ExpandedNodeInfoList.Clear();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL_ERROR, ErrorCode.UNKNOW_CODE, "initialFolderTree error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FINISH);
            }
        }

		/// <summary>
        /// ノード選択されるイベント
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void YATreeView_NodeMouseClick(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.START);
            try
            {               
                // The tree event passes the selected folder data as sender; any other sender type
                // becomes null through the as cast before reaching SetImageData.
                thumbnailView.SetImageData(sender as SelectedTreeData);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATAL_ERROR, ErrorCode.UNKNOW_CODE, "YATreeView_NodeMouseClick error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.FINISH);
            }

        }

        #endregion
    }
}
