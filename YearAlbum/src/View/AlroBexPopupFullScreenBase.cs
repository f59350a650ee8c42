/*
 * A full-screen popup base that lays out its title, line, footer and buttons from shared popup
 * settings, then loads its background images and margins. The base class calls setButton and
 * GetWindowSize; setButton chooses button images from the current ButtonType. The window size is
 * taken from the main form's client area. Each load is written to the debug log with the screen
 * ID.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    /// <summary>
    /// PBNeo独自フルスクリーンポップアップ
    /// </summary>
    public class AlroBexPopupFullScreenBase : PopupFullScreenBase
    {
        #region　コンポーネントデザイナ変数

        /// <summary>
        /// コンポーネントデザイナで使用する変数。
        /// </summary>
        private IContainer components = null;

        #endregion

        #region　Dispose()

        /// <summary>
        /// このクラスで使われているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">コンポーネントデザイナで作成したResourceの破棄を行う時はtrue。
        /// それ以外はoverride前のメソッドを呼び出す。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it stays null only if disposal
            // happens before construction finished.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class releases its own resources whether or not components existed.
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            this.picPopupTitleName.Location = PopupCommSetting.Default.img_PopupFullScreenTitle_Location;
            this.picPopupTitleName.Size = PopupCommSetting.Default.img_PopupFullScreenTitle_Size;
            this.picPopupTitleLine.DataBindings.Add(new Binding("Location",
                PopupCommSetting.Default, "bg_PopupFullScreenLine_Location",
                true, DataSourceUpdateMode.OnPropertyChanged));
            this.picPopupTitleLine.Location = PopupCommSetting.Default.bg_PopupFullScreenLine_Location;
            this.picPopupTitleLine.Size = PopupCommSetting.Default.bg_PopupFullScreenLine_Size;
            this.picPopupFooter.Location = PopupCommSetting.Default.bg_PopupFullScreenFooter_Location;
            this.picPopupFooter.Size = PopupCommSetting.Default.bg_PopupFullScreenFooter_Size;
            this.btnSingleMiddle.Location = PopupCommSetting.Default.btn_PopupFullScreenSingleMiddle_Location;
            this.btnSingleMiddle.Size = PopupCommSetting.Default.btn_Size;
            this.btnDoubleLeft.Location = PopupCommSetting.Default.btn_PopupFullScreenDoubleLeft_Location;
            this.btnDoubleLeft.Size = PopupCommSetting.Default.btn_Size;
            this.btnDoubleRight.Size = PopupCommSetting.Default.btn_Size;
            this.btnDoubleRight.Location = PopupCommSetting.Default.btn_PopupFullScreenDoubleRight_Location;
            this.btnAddImage.Location = PopupCommSetting.Default.btn_AddImage_Location;
            this.btnAddImage.Size = PopupCommSetting.Default.btn_AddImage_Size;
            this.Size = PopupCommSetting.Default.bg_PopupFullScreen_Size;
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// PopupFullScreenBase Constructor
        /// </summary>
        public AlroBexPopupFullScreenBase()
        {
            // This must run first, because it creates components and places and sizes the controls
            // that the image and margin calls below assume.
            InitializeComponent();

            string backgroundPath = PopupCommSetting.Default.bg_PopupFullScreenBg_ImagePath;
            string linePath = PopupCommSetting.Default.bg_PopupFullScreenLine_ImagePath;
            string footerPath = PopupCommSetting.Default.bg_PopupFullScreenFooter_ImagePath;
            // All three image paths are read from settings and passed together, so a change to any
            // of them only needs a settings edit.
            this.SetBackgroundImage(backgroundPath, linePath, footerPath);

            // The left/right and top/bottom margins are copied from the same settings object that
            // supplied the sizes in InitializeComponent.
            this.ScreenMarginLR = PopupCommSetting.Default.bg_PopupFullScreen_MarginLR;
            this.ScreenMarginTB = PopupCommSetting.Default.bg_PopupFullScreen_MarginTB;
        }

        /// <summary>
        /// 設定するボタンによってボタンの画像を設定する
        /// </summary>
        protected override void setButton()
        {
            // Single-button types put their image on the middle button. Two-button types use the
            // left and right buttons, except CancelAddImage, which pairs the left button with the
            // add-image button.
            switch (this.Button)
            {
                //Okのみボタン
                case ButtonType.OK:
                    this.SetMiddleButtonImage(null, PopupCommSetting.Default.btn_Ok_DImagePath, PopupCommSetting.Default.btn_Ok_UImagePath);
                    break;

                //Endのみボタン
                case ButtonType.END:
                    this.SetMiddleButtonImage(null, PopupCommSetting.Default.btn_End_DImagePath, PopupCommSetting.Default.btn_End_UImagePath);
                    break;

                //Cancelのみボタン
                case ButtonType.Cancel:
                    this.SetMiddleButtonImage(null, PopupCommSetting.Default.btn_Cancel_DImagePath, PopupCommSetting.Default.btn_Cancel_UImagePath);
                    break;

                //YES・NOボタン
                case ButtonType.YESNO:
                    // YESNO puts No on the left and Yes on the right.
                    this.SetLeftButtonImage(null, PopupCommSetting.Default.btn_No_DImagePath, PopupCommSetting.Default.btn_No_UImagePath);
                    this.SetRightButtonImage(null, PopupCommSetting.Default.btn_Yes_DImagePath, PopupCommSetting.Default.btn_Yes_UImagePath);
                    break;
                //Cancel・OKボタン
                case ButtonType.CancelOK:
                    this.SetLeftButtonImage(null, PopupCommSetting.Default.btn_Cancel_DImagePath, PopupCommSetting.Default.btn_Cancel_UImagePath);
                    this.SetRightButtonImage(null, PopupCommSetting.Default.btn_Ok_DImagePath, PopupCommSetting.Default.btn_Ok_UImagePath);
                    // This runs after SetRightButtonImage, so for CancelOK only, the right button
                    // ends with no disabled-image path, whatever that call assigned.
                    btnDoubleRight.DisableBitmapFilePath = null;
                    break;

                //Cancel・画像ファイル指定ボタン
                case ButtonType.CancelAddImage:
                    this.SetLeftButtonImage(null, PopupCommSetting.Default.btn_Cancel_DImagePath, PopupCommSetting.Default.btn_Cancel_UImagePath);
                    this.SetAddImageButtonImage(null, PopupCommSetting.Default.btn_AddImage_DImagePath, PopupCommSetting.Default.btn_AddImage_UImagePath);
                    break;

                //設定不要
                case ButtonType.NONE:
                // NONE and any unlisted value fall through together and leave every button image
                // unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// ウィンドウのサイズを取得します。
        /// </summary>
        protected override Rectangle GetWindowSize()
        {
            // Returns the client area of the single MainForm instance, not this popup's own
            // bounds.
            return MainForm.GetInstance().ClientRectangle;
        }

        /// <summary>
        /// フォームをロードする直前に発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // base.OnLoad raises the Load event, so any Load handlers run before the log line is
            // written.
            base.OnLoad(e);

            // デバッグログ
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("***Operation*** [ScreenLoad]{0}", ScreenID));
        }
    }
}
