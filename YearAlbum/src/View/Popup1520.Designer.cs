using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;


namespace YearAlbum.View
{
    //***************************************
    //* WinFormsデザイナで自動生成されるコードファイルです。
    //* 編集後のコードは保証できません。()
    //* →　画面デザインの調整は手動で行う必要があります。
    //***************************************

    partial class Popup1520
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
        	this.picPopupFullBg = new CustomPictureBox();
        	((System.ComponentModel.ISupportInitialize)(this.picPopupFullBg)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// picPopupFullBg
        	// 
        	this.picPopupFullBg.BackColor = System.Drawing.Color.Transparent;
        	this.picPopupFullBg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        	this.picPopupFullBg.ErrorImage = null;
        	this.picPopupFullBg.ImageLocation = "";
        	this.picPopupFullBg.InitialImage = null;
        	this.picPopupFullBg.Location = new System.Drawing.Point(17, 50);
        	this.picPopupFullBg.Name = "picPopupFullBg";
        	this.picPopupFullBg.Size = new System.Drawing.Size(976, 621);
        	this.picPopupFullBg.TabIndex = 3;
        	this.picPopupFullBg.TabStop = false;
        	// 
        	// Popup1520
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.picPopupFullBg);
        	this.Location = Popup1520Setting.Default.this_Location;
        	this.Name = "Popup1520";
        	this.Size = Popup1520Setting.Default.this_Size;
        	this.Load += new System.EventHandler(this.Popup1520_Load);
        	this.Controls.SetChildIndex(this.picPopupFullBg, 0);
        	((System.ComponentModel.ISupportInitialize)(this.picPopupFullBg)).EndInit();
        	this.ResumeLayout(false);
        }

        #endregion

        private PictureBox picPopupFullBg;
        private NorsaVex.Control.TextInputControl textInputCtrl;


    }
}
