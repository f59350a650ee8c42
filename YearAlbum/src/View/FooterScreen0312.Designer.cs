using System;

using ServiceApp.Common.Screen;

using ServiceApp.Common.CustomUserControl;
namespace YearAlbum.View
{
    //***************************************
    //* WinFormsデザイナで自動生成されるコードファイルです。
    //* 編集後のコードは保証できません。
    //*
    //***************************************
    partial class FooterScreen0312
    {
        /// <summary> 
        /// 必要なデザイナ変異数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.components = new System.ComponentModel.Container();
            this.btnReadMedia = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.SuspendLayout();
            // 
            // btnReadMedia
            // 
            this.btnReadMedia.Anchor = PageScreen0312Setting.Default.btn_ReadMedia_Anchor;
            this.btnReadMedia.BackColor = System.Drawing.Color.Transparent;
            this.btnReadMedia.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnReadMedia.DisableBitmapFilePath = PageScreen0312Setting.Default.btn_ReadMedia_GImagePath;
            this.btnReadMedia.IsRepeat = false;
            this.btnReadMedia.Location = PageScreen0312Setting.Default.btn_ReadMedia_Location;
            this.btnReadMedia.Name = "btnReadMedia";
            this.btnReadMedia.PushedBitmapFilePath = PageScreen0312Setting.Default.btn_ReadMedia_DImagePath;
            this.btnReadMedia.RepeatEventHandler = null;
            this.btnReadMedia.RepeatInterval = 0;
            this.btnReadMedia.Size = PageScreen0312Setting.Default.btn_ReadMedia_Size;
            this.btnReadMedia.TabIndex = 4;
            this.btnReadMedia.UseVisualStyleBackColor = false;
            this.btnReadMedia.WaitBitmapFilePath = PageScreen0312Setting.Default.btn_ReadMedia_UImagePath;
            this.btnReadMedia.Click += new System.EventHandler(this.btnReadMedia_Click);

            // 
            // FooterScreen0312
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReadMedia);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SoundButton btnReadMedia;    
    }
}
