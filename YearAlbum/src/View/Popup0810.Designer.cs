using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    partial class Popup0810
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を編集しないでください。
        /// </summary>
        private void InitializeComponent()
        {
        	this.pageInfo = new CustomPictureBox();
        	this.pageMain = new CustomPictureBox();
        	this.pageRotatePic = new CustomPictureBox();
        	this.btnLeftRotate = new SoundButton();
        	this.btnRightRotate = new SoundButton();
        	this.btnCancel = new SoundButton();
        	((System.ComponentModel.ISupportInitialize)(this.pageInfo)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.pageMain)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.pageRotatePic)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// pageInfo
        	// 
        	this.pageInfo.Location = Popup0810Setting.Default.pageInfo_Location;
        	this.pageInfo.Name = "pageInfo";
        	this.pageInfo.Size = Popup0810Setting.Default.pageInfo_size;
        	this.pageInfo.TabIndex = 5;
        	this.pageInfo.TabStop = false;
        	// 
        	// pageMain
        	// 
        	this.pageMain.BackColor = Color.Transparent;
        	this.pageMain.Location = Popup0810Setting.Default.pageMain_Location;
        	this.pageMain.Name = "pageMain";
        	this.pageMain.Size = Popup0810Setting.Default.pageMain_size;
        	this.pageMain.SizeMode = PictureBoxSizeMode.AutoSize;
        	this.pageMain.TabIndex = 4;
        	this.pageMain.TabStop = false;
        	// 
        	// pageRotatePic
        	// 
        	this.pageRotatePic.Location = Popup0810Setting.Default.pageRotatePic_Location;
        	this.pageRotatePic.Name = "pageRotatePic";
        	this.pageRotatePic.Size = Popup0810Setting.Default.pageRotatePic_size;
        	this.pageRotatePic.TabIndex = 4;
        	this.pageRotatePic.TabStop = false;
        	// 
        	// btnLeftRotate
        	// 
        	this.btnLeftRotate.DisableBitmap = ((Bitmap)(null));
        	this.btnLeftRotate.DisableBitmapFilePath = Popup0810Setting.Default.btnLeftRotateDisable_ImagePath;
        	this.btnLeftRotate.IsRepeat = false;
        	this.btnLeftRotate.Location = Popup0810Setting.Default.btnRotateDoubleLeft_Location;
        	this.btnLeftRotate.Name = "btnLeftRotate";
        	this.btnLeftRotate.PushedBitmap = ((Bitmap)(null));
        	this.btnLeftRotate.PushedBitmapFilePath = Popup0810Setting.Default.btnLeftRotatePush_ImagePath;
        	this.btnLeftRotate.RepeatEventHandler = ((EventHandler)(null));
        	this.btnLeftRotate.RepeatInterval = 0;
        	this.btnLeftRotate.Size = Popup0810Setting.Default.btnRotate_size;
        	this.btnLeftRotate.TabIndex = 1;
        	this.btnLeftRotate.WaitBitmap = ((Bitmap)(null));
        	this.btnLeftRotate.WaitBitmapFilePath = Popup0810Setting.Default.btnLeftRotateWait_ImagePath;
        	this.btnLeftRotate.Click += new System.EventHandler(this.btnLeftRotate_Click);
        	// 
        	// btnRightRotate
        	// 
        	this.btnRightRotate.DisableBitmap = ((Bitmap)(null));
        	this.btnRightRotate.DisableBitmapFilePath = Popup0810Setting.Default.btnRightRotateDisable_ImagePath;
        	this.btnRightRotate.IsRepeat = false;
        	this.btnRightRotate.Location = Popup0810Setting.Default.btnRotateDoubleRight_Location;
        	this.btnRightRotate.Name = "btnRightRotate";
        	this.btnRightRotate.PushedBitmap = ((Bitmap)(null));
        	this.btnRightRotate.PushedBitmapFilePath = Popup0810Setting.Default.btnRightRotatePush_ImagePath;
        	this.btnRightRotate.RepeatEventHandler = ((EventHandler)(null));
        	this.btnRightRotate.RepeatInterval = 0;
        	this.btnRightRotate.Size = Popup0810Setting.Default.btnRotate_size;
        	this.btnRightRotate.TabIndex = 2;
        	this.btnRightRotate.WaitBitmap = ((Bitmap)(null));
        	this.btnRightRotate.WaitBitmapFilePath = Popup0810Setting.Default.btnRightRotateWait_ImagePath;
        	this.btnRightRotate.Click += new System.EventHandler(this.btnRightRotate_Click);
        	// 
        	// btnCancel
        	// 
        	this.btnCancel.DisableBitmap = ((Bitmap)(null));
        	this.btnCancel.DisableBitmapFilePath = Popup0810Setting.Default.btnCancelDisable_ImagePath;
        	this.btnCancel.IsRepeat = false;
        	this.btnCancel.Location = Popup0810Setting.Default.btnCancel_Location;
        	this.btnCancel.Name = "btnCancel";
        	this.btnCancel.PushedBitmap = ((Bitmap)(null));
        	this.btnCancel.PushedBitmapFilePath = Popup0810Setting.Default.btnCancelPush_ImagePath;
        	this.btnCancel.RepeatEventHandler = ((EventHandler)(null));
        	this.btnCancel.RepeatInterval = 0;
        	this.btnCancel.Size = Popup0810Setting.Default.btnCancel_Size;
        	this.btnCancel.TabIndex = 3;
        	this.btnCancel.WaitBitmap = ((Bitmap)(null));
        	this.btnCancel.WaitBitmapFilePath = Popup0810Setting.Default.btnCancelWait_ImagePath;
        	this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        	// 
        	// Popup0810
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.BackColor = System.Drawing.Color.Transparent;
        	this.Controls.Add(this.btnRightRotate);
        	this.Controls.Add(this.btnLeftRotate);
        	this.Controls.Add(this.btnCancel);
        	this.Controls.Add(this.pageRotatePic);
        	this.Controls.Add(this.pageInfo);
        	this.Controls.Add(this.pageMain);
        	this.Name = "Popup0810";
        	this.Size = Popup0810Setting.Default.bg_PopupScreen_Size;
        	this.Load += new System.EventHandler(this.Popup0810_Load);
        	((System.ComponentModel.ISupportInitialize)(this.pageInfo)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.pageMain)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.pageRotatePic)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }

        #endregion

        private SoundButton btnRightRotate;
        private SoundButton btnLeftRotate;
        private SoundButton btnCancel;
        private CustomPictureBox pageMain;
        private CustomPictureBox pageRotatePic;
        private CustomPictureBox pageInfo;
    }
}
