/*
 * Base class for full-screen popups. It places and sizes the inherited title, line, footer and
 * button controls and picks background images, margins and button bitmaps, all from
 * PopupCommSetting.Default, then makes the popup cover MainForm's client area. The constructor
 * applies the layout first, then sets the background images and margins through the base class.
 * setButton maps the inherited Button type to images for the middle, left, right or add-image
 * button, and OnLoad logs each screen load after the base class has loaded it.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using ServiceApp.Common.CustomUserControl;
using AlroBex.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorneBex.Controller;
using NorsaVex.Interfaces;
using NorsaVex.Log;

namespace TorneBex.View
{
    /// <summary>
    /// PBNeo使用 ポップアップ画面クラス（フルスクリーン）
    /// </summary>
    public class AlroBexPopupFullScreenBase : PopupFullScreenBase
    {
        #region Fields

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose; nothing shown here adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public AlroBexPopupFullScreenBase() : base()
        {
            // Layout from InitializeComponent is applied before the background images and margins,
            // which come from the same settings object.
            InitializeComponent();

            string PopupFullScreenBg_ImagePath     = PopupCommSetting.Default.bg_PopupFullScreenBg_ImagePath;
            string PopupFullScreenLine_ImagePath   = PopupCommSetting.Default.bg_PopupFullScreenLine_ImagePath;
            string PopupFullScreenFooter_ImagePath = PopupCommSetting.Default.bg_PopupFullScreenFooter_ImagePath;

            base.SetBackgroundImage(PopupFullScreenBg_ImagePath, PopupFullScreenLine_ImagePath, PopupFullScreenFooter_ImagePath);

            base.ScreenMarginLR = PopupCommSetting.Default.bg_PopupFullScreen_MarginLR;
            base.ScreenMarginTB = PopupCommSetting.Default.bg_PopupFullScreen_MarginTB;
        }

        #endregion

        #region Method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and only on an explicit dispose; the base
            // class handles the rest in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // 
            // picPopupTitleName
            // 
            this.picPopupTitleName.Location = PopupCommSetting.Default.img_PopupFullScreenTitle_Location;
            this.picPopupTitleName.Size = PopupCommSetting.Default.img_PopupFullScreenTitle_Size;

            // 
            // picPopupTitleLine
            // 
            this.picPopupTitleLine.DataBindings.Add(new System.Windows.Forms.Binding("Location", PopupCommSetting.Default, "bg_PopupFullScreenLine_Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.picPopupTitleLine.Location = PopupCommSetting.Default.bg_PopupFullScreenLine_Location;
            this.picPopupTitleLine.Size = PopupCommSetting.Default.bg_PopupFullScreenLine_Size;

            // 
            // picPopupFooter
            // 
            this.picPopupFooter.Location = PopupCommSetting.Default.bg_PopupFullScreenFooter_Location;
            this.picPopupFooter.Size = PopupCommSetting.Default.bg_PopupFullScreenFooter_Size;

            // 
            // 中央ボタンの場合
            // 
            this.btnSingleMiddle.Location = PopupCommSetting.Default.btn_PopupFullScreenSingleMiddle_Location;
            this.btnSingleMiddle.Size = PopupCommSetting.Default.btn_Size;

            // 
            // 左右のボタンの場合
            // 
            this.btnDoubleLeft.Location = PopupCommSetting.Default.btn_PopupFullScreenDoubleLeft_Location;
            this.btnDoubleLeft.Size = PopupCommSetting.Default.btn_Size;
            this.btnDoubleRight.Size = PopupCommSetting.Default.btn_Size;

            this.btnDoubleRight.Location = PopupCommSetting.Default.btn_PopupFullScreenDoubleRight_Location;

            // 
            // 追加ボタンの場合
            // 
            this.btnAddImage.Location = PopupCommSetting.Default.btn_AddImage_Location;
            this.btnAddImage.Size = PopupCommSetting.Default.btn_AddImage_Size;

            this.Size = PopupCommSetting.Default.bg_PopupFullScreen_Size;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// ボタンのセッティング
        /// </summary>
        protected override void setButton()
        {

            // In YesNo and CancelOk, the left button holds the negative choice and the right
            // button the positive one; WorkAddImageCancel and any ButtonType not listed set no
            // button images.
            switch (Button)
            {
                case ButtonType.Ok:

                    SetMiddleButtonImage(null, PopupCommSetting.Default.btn_Ok_DImagePath, PopupCommSetting.Default.btn_Ok_UImagePath);
                    break;

                case ButtonType.Close:

                    SetMiddleButtonImage(null, PopupCommSetting.Default.btn_End_DImagePath, PopupCommSetting.Default.btn_End_UImagePath);
                    break;

                case ButtonType.Cancel:

                    SetMiddleButtonImage(null, PopupCommSetting.Default.btn_Cancel_DImagePath, PopupCommSetting.Default.btn_Cancel_UImagePath);
                    break;

                case ButtonType.YesNo:

                    SetLeftButtonImage(null, PopupCommSetting.Default.btn_No_DImagePath, PopupCommSetting.Default.btn_No_UImagePath);
                    SetRightButtonImage(null, PopupCommSetting.Default.btn_Yes_DImagePath, PopupCommSetting.Default.btn_Yes_UImagePath);

                    break;

                case ButtonType.CancelOk:

                    SetLeftButtonImage(null, PopupCommSetting.Default.btn_Cancel_DImagePath, PopupCommSetting.Default.btn_Cancel_UImagePath);
                    SetRightButtonImage(null, PopupCommSetting.Default.btn_Ok_DImagePath, PopupCommSetting.Default.btn_Ok_UImagePath);
                    // Only the Ok button of CancelOk has its DisableBitmapFilePath cleared after
                    // its images are set.
                    this.btnDoubleRight.DisableBitmapFilePath = null;

                    break;

                case ButtonType.AddImageCancel:

                    SetLeftButtonImage(null, PopupCommSetting.Default.btn_Cancel_DImagePath, PopupCommSetting.Default.btn_Cancel_UImagePath);
                    SetAddImageButtonImage(null, PopupCommSetting.Default.btn_AddImage_DImagePath, PopupCommSetting.Default.btn_AddImage_UImagePath);
                    break;

                case ButtonType.WorkAddImageCancel:

                    break;
            }
        }

        /// <summary>
        /// 画面の表示位置情報を取得する
        /// </summary>
        /// <returns></returns>
        protected override Rectangle GetWindowSize()
        {
            // The popup takes MainForm's client rectangle, so it covers the main window's content
            // rather than the whole screen.
            return MainForm.GetInstance().ClientRectangle;
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="e">イベント追加情報</param>
        protected override void OnLoad(EventArgs e)
        {
            // 親クラスに処理を移譲
            base.OnLoad(e);

            // 操作ログの出力
            LogWriterCS.Instance.WriteLog(LogLevel.KARTE, String.Format("***Operation*** [ScreenLoad]{0}", this.ScreenID));
        }
        #endregion
    }
}
