using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;
using System;
using System.Windows.Forms;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// Designer partical class.
    /// </summary>
    public partial class Popup0302
    {
        /// <summary>
        /// Necessary designer container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 表示用データ保持用変数
        /// </summary>
        private CustomPictureBox pic_title;
        private CustomPictureBox pic_border;
        private CustomPictureBox pic_subTitle;
        private SoundButton btn_cancel;
        private SoundButton btn_ok;

        private ThumbnailView thumbnailView;
        private YAFolderTreeView folderTree;

        /// <summary> 
        /// Release the resource that are using 
        /// </summary>
        /// <param name="disposing"> 
        /// Set true if managed resource should be deleted, set false if not.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form designer coding

        /// <summary>
        /// Necessary method for designer. Do not correct the contents
        /// of this method using the code  editor. 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pic_title = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_border = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_subTitle = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_cancel = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_ok = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.thumbnailView = new YearAlbum.View.ThumbnailView();
            this.folderTree = new YearAlbum.View.YAFolderTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_border)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_subTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_title
            // 
            this.pic_title.Location = new System.Drawing.Point(14, 21);
            this.pic_title.Name = "pic_title";
            this.pic_title.Size = new System.Drawing.Size(876, 26);
            this.pic_title.TabIndex = 0;
            this.pic_title.TabStop = false;
            this.pic_title.WaitOnLoad = true;
            // 
            // pic_border
            // 
            this.pic_border.Location = new System.Drawing.Point(14, 54);
            this.pic_border.Name = "pic_border";
            this.pic_border.Size = new System.Drawing.Size(876, 6);
            this.pic_border.TabIndex = 1;
            this.pic_border.TabStop = false;
            this.pic_border.WaitOnLoad = true;
            // 
            // pic_subTitle
            // 
            this.pic_subTitle.Location = new System.Drawing.Point(14, 67);
            this.pic_subTitle.Name = "pic_subTitle";
            this.pic_subTitle.Size = new System.Drawing.Size(876, 26);
            this.pic_subTitle.TabIndex = 2;
            this.pic_subTitle.TabStop = false;
            this.pic_subTitle.WaitOnLoad = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.DisableBitmap = null;
            this.btn_cancel.DisableBitmapFilePath = Popup0302Setting.Default.btn_Cancel_D_ImagePath;
            this.btn_cancel.IsRepeat = false;
            this.btn_cancel.Location = new System.Drawing.Point(299, 554);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.PushedBitmap = null;
            this.btn_cancel.PushedBitmapFilePath = Popup0302Setting.Default.btn_Cancel_C_ImagePath;
            this.btn_cancel.RepeatEventHandler = null;
            this.btn_cancel.RepeatInterval = 0;
            this.btn_cancel.Size = new System.Drawing.Size(148, 48);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.WaitBitmap = null;
            this.btn_cancel.WaitBitmapFilePath = Popup0302Setting.Default.btn_Cancel_N_ImagePath;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.DisableBitmap = null;
            this.btn_ok.DisableBitmapFilePath = Popup0302Setting.Default.btn_Set_D_ImagePath;
            this.btn_ok.IsRepeat = false;
            this.btn_ok.Location = new System.Drawing.Point(460, 554);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.PushedBitmap = null;
            this.btn_ok.PushedBitmapFilePath = Popup0302Setting.Default.btn_Set_C_ImagePath;
            this.btn_ok.RepeatEventHandler = null;
            this.btn_ok.RepeatInterval = 0;
            this.btn_ok.Size = new System.Drawing.Size(148, 48);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.WaitBitmap = null;
            this.btn_ok.WaitBitmapFilePath = Popup0302Setting.Default.btn_Set_N_ImagePath;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // thumbnailView
            // 
            this.thumbnailView.AddThumbnailNum = ((uint)(0u));
            this.thumbnailView.BackColor = System.Drawing.Color.White;
            this.thumbnailView.Location = new System.Drawing.Point(516, 99);
            this.thumbnailView.Name = "thumbnailView";
            this.thumbnailView.Size = new System.Drawing.Size(374, 421);
            this.thumbnailView.TabIndex = 6;
            // 
            // folderTree
            // 
            this.folderTree.InvisibleFolderNameList = null;
            this.folderTree.InvisibleFolderTypeList = null;
            this.folderTree.Location = new System.Drawing.Point(34, 99);
            this.folderTree.MaximumSize = new System.Drawing.Size(482, 436);
            this.folderTree.MinimumSize = new System.Drawing.Size(482, 436);
            this.folderTree.Name = "folderTree";
            this.folderTree.Size = new System.Drawing.Size(482, 434);
            this.folderTree.TabIndex = 7;
            this.folderTree.OnOverSelectFolder += new System.EventHandler(this.YATreeView_NodeMouseClick);
            // 
            // Popup0302
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.thumbnailView);
            this.Controls.Add(this.folderTree);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.pic_subTitle);
            this.Controls.Add(this.pic_border);
            this.Controls.Add(this.pic_title);
            this.Name = "Popup0302";
            this.Size = new System.Drawing.Size(910, 626);
            this.Load += new System.EventHandler(this.Popup0302_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_title)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_border)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_subTitle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
