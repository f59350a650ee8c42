/*
 * Shows an album page in a full-screen preview popup and lets the user step backward and forward
 * through the album's pages. The caller sets CurrentPage before the form loads; Load then builds a
 * PhotoBookViewer4Preview in panelPBView, remembers that page as _firstPage and sets the page
 * buttons. Each button click runs MovePage. MovePage asks the PhotoBookController for the
 * neighbouring page, writes a preview image of the page being left, deletes that page's images
 * unless it is _firstPage, lays out the new page and refreshes the viewer. OnPaintBackground draws
 * a framed background image around the viewer's paper rectangle. Colours, image paths, positions
 * and sizes all come from Popup0900Setting.
 */
namespace YearAlbum.View{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ServiceApp.Common;
    using ServiceApp.Common.Exception;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Controller;
    using YearAlbum;
    using YearAlbum.Model;
    using ServiceApp.Common.Screen;
    using NorsaVex.Log;
    using ServiceApp.Common.CustomUserControl;

    /// <summary>
    /// ポップアップ0900画面
    /// </summary>
    public class Popup0900 : AlroBexPopupFullScreenBase
    {
        #region フィールド宣言
        /// <summary>
        /// 現在表示中のページ
        /// </summary>
        private Page _currentPage;

        /// <summary>
        /// 編集用PhotoBookViewerコントロール
        /// </summary>
        private PhotoBookViewer _pbViewer;

        /// <summary>
        /// PhotoBook背景パネルの背景画像
        /// </summary>
        private Image pbBackGroundImg = null;

        /// <summary>
        /// 背景色
        /// </summary>
        private int r = YearAlbum.View.Popup0900Setting.Default.backColorR;
        /// <summary>
        /// Green and blue, like r, come from Popup0900Setting and are combined by Color.FromArgb in
        /// the constructor. Each part must lie in 0–255, or FromArgb throws and the constructor
        /// rethrows that as a fatal ServiceAppException.
        /// </summary>
        private int g = YearAlbum.View.Popup0900Setting.Default.backColorG;
        private int b = YearAlbum.View.Popup0900Setting.Default.backColorB;

        /// <summary>
        /// スプレッドの先頭ページ
        /// </summary>
        private Page _firstPage;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 画面クラスのコンストラクタです。
        /// </summary>
        public Popup0900()
        {
            // A ServiceAppException is logged and rethrown unchanged. Any other exception is
            // logged with a fixed message and wrapped in a fatal ServiceAppException, so callers
            // only ever see ServiceAppException.
            try
            {
                // コンポーネント初期化
                this.InitializeComponent();

                // The two page buttons are created inside InitializeComponent, so this sound setup
                // has to come after that call.
                ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btnPageP);
                ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btnPageN);

                // 設定ボタンタイプ初期化
                base.Button = ServiceApp.Common.Screen.PopupFullScreenBase.ButtonType.ONLY_CLOSE;
                // The base popup's background images are cleared so that the plain settings colour
                // set below shows on the title line, the footer and the form.
                base.picPopupTitleLine.BackgroundImage = null;
                base.BackgroundImage = null;

                // 背景色がPopupで共通実装
                base.picPopupFooter.BackgroundImage = null;
                base.picPopupTitleLine.BackColor = Color.FromArgb(r, g, b);
                base.picPopupFooter.BackColor = Color.FromArgb(r, g, b);
                base.BackColor = Color.FromArgb(r, g, b);

                // Disposal of the form also releases the frame image that Load reads from disk.
                this.Disposed += new EventHandler(Popup0900_Disposed);
                
            }
            catch (ServiceAppException e)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, e.ToString());
                throw;
            }
            catch (System.Exception e)
            {
                // 致命的なエラーの処理設定
                string message = "Popup0900 initialize error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, e.ToString());
                throw new ServiceAppException(Errorlevel.ERROR_FALTAL, ErrorCode.ERRORCODE_COMMON, message, e);
            }
        }

        /// <summary>
        /// 画面Disposeイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Popup0900_Disposed(object sender, EventArgs e)
        {
        // 背景の解放
            if (panelPBView.BackgroundImage != null)
            {
                panelPBView.Dispose();
                panelPBView.BackgroundImage = null;
            }
            // Nulling the field after Dispose makes OnPaintBackground skip drawing, since it
            // checks pbBackGroundImg for null.
            if (pbBackGroundImg != null)
            {
                pbBackGroundImg.Dispose();
                pbBackGroundImg = null;
            }
        }

        #endregion

        #region クラスプロパティ
        /// <summary>
        /// 画面番号
        /// </summary>
        public override string ScreenID
        {
            get
            {
                // A fixed screen number that the popup base type uses to identify this screen.
                return "0900";
            }
        }

        /// <summary>
        /// 表示ページプロパティ
        /// </summary>
        public Page CurrentPage
        {
            get
            {
                // 表示中のページを返却
                return this._currentPage;
            }
            // This must be set before the form loads, because Load builds the viewer only when a
            // page is present. MovePage later replaces it with the page navigated to.
            set
            {
                // 表示ページを設定
                this._currentPage = value;
            }
        }

        
        /// <summary>
        /// 表示フレーム
        /// </summary>
        public Frame CurrentFrame { get; set; }

        #endregion

        #region イベントハンドラ
        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void Popup0900_Load(object sender, EventArgs e)
        {
            try
            {
                // コントロールの初期化
                this.picTxtPrev.BackgroundImage = System.Drawing.Image.FromFile(YearAlbum.View.Popup0900Setting.Default.txt_prev_ImagePath);
                // Image.FromFile throws if a configured path is missing or unreadable. The catch
                // below turns that into a fatal ServiceAppException. The frame image is kept in a
                // field for OnPaintBackground and is released in Popup0900_Disposed.
                this.picTxtNext.BackgroundImage = System.Drawing.Image.FromFile(YearAlbum.View.Popup0900Setting.Default.txt_next_ImagePath);
                this.pbBackGroundImg = System.Drawing.Image.FromFile(YearAlbum.View.Popup0900Setting.Default.panelPBViewerBG_ImagePath);
                
                // アルバムを取得。
                // カレントページが存在すれば表示
                if (this._currentPage != null)
                {
                    // PhotoBookViewerオブジェクトを生成
                    this._pbViewer = new PhotoBookViewer4Preview();
                    // プレビュー用Viewerは、マージン0
                    this._pbViewer.TopMargin = 0;
                    // Zero top and bottom margins let the viewer fill the panel height.
                    this._pbViewer.BottomMargin = 0;
                    // 画面上のボタンの表示非表示を有効化
                    this._pbViewer.InitialOperationBtn();
                    // プレビューモード
                    this._pbViewer.IsPreviewMode = true;
                    // 選択ページを設定
                    this._pbViewer.CurrentPage = this._currentPage;
                    // コントロール名をアルバム編集と被らないように名前を変更
                    this._pbViewer.Name = "pbViewer";
                    // パネルにアルバムビューワを表示
                    this._pbViewer.Dock = DockStyle.Fill;
                    // The panel is brought to the front first and the buttons and arrow labels
                    // after it, so the navigation controls stay drawn above the docked viewer.
                    this.panelPBView.Controls.Add(this._pbViewer);
                    this.panelPBView.BringToFront();
                    this.btnPageP.BringToFront();
                    this.btnPageN.BringToFront();
                    this.picTxtPrev.BringToFront();
                    this.picTxtNext.BringToFront();
                    // ページ移動ボタンコントロール状態更新
                    this.UpdatePageCtlStatus();

                    // プレビュー用コントロールを削除するため、最初のページを保持しておく
                    _firstPage = this._currentPage;
                }
            }
            catch (ServiceAppException e2)
            {
                // The handling matches the constructor: a ServiceAppException is rethrown as is,
                // and anything else becomes a fatal ServiceAppException with a load message.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, e2.ToString());
                throw;
            }
            catch (System.Exception e2)
            {
                // 致命的なエラーの処理設定
                string message = "Popup0900 load error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, e2.ToString());
                throw new ServiceAppException(Errorlevel.ERROR_FALTAL, ErrorCode.ERRORCODE_COMMON, message, e2);
            }
        }

        /// <summary>
        /// パネルの背景描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // ClipedPaperRect is relative to the viewer. Because the viewer is docked to fill
            // panelPBView, adding panelPBView.Location puts the rectangle in form coordinates.
            Rectangle clippedRect = this._pbViewer.ClipedPaperRect;
            // 背景画像の枠線サイズは１４ｐｘ
            double ratio = (double)this.ClientRectangle.Width / 1024d;
            // The frame border is 14px at a client width of 1024 and scales with the width.
            // Example: a width of 1280 gives a ratio of 1.25 and 14 × 1.25 = 17.5, which rounds
            // away from zero to 18. The image is then drawn 18px up and left of the paper and is
            // 36px wider and taller than it.
            int frameWidth = (int)Math.Round(14d * ratio, MidpointRounding.AwayFromZero);

            if (this.pbBackGroundImg != null)
            {
                e.Graphics.DrawImage(this.pbBackGroundImg,
                    this.panelPBView.Location.X + clippedRect.X - frameWidth,
                    this.panelPBView.Location.Y + clippedRect.Y - frameWidth,
                    clippedRect.Width + frameWidth * 2,
                    clippedRect.Height + frameWidth * 2);
            }
        }

        /// <summary>次ページに移動</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void btnPageN_Click(object sender, EventArgs e)
        {
            try
            {
                // The END entry sits in the finally block, so it is written even when MovePage
                // throws.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START);
                // ページを移動
                this.MovePage(1);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception exp)
            {
                // Any non-ServiceAppException is wrapped as fatal, with the original message and
                // inner exception kept.
                throw new ServiceAppException(Errorlevel.ERROR_FALTAL, ErrorCode.ERRORERRORDEFAULT, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>前ページに移動</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void btnPageP_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the same START/END logging and wrapping as the next-page handler, but it
                // moves by -1.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.START);
                // ページを移動
                this.MovePage(-1);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (System.Exception exp)
            {
                throw new ServiceAppException(Errorlevel.ERROR_FALTAL, ErrorCode.ERRORERRORDEFAULT, exp.Message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.INFO, NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// ページの移動
        /// </summary>
        /// <param name="addCount">移動ページ数</param>
        private void MovePage(int addCount)
        {
            //アルバムが無い、ページが無い時は終了
            if ((this._pbViewer == null) || (CurrentPage == null))
            {
                return;
            }

            // This is the same shared PhotoBook instance that GetNextPage and NewLayout receive
            // below.
            PhotoBook photoBook = YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook;

            // addCount is +1 or -1 from the button handlers. GetNextPage returns null when no page
            // exists in that direction, and the move then stops with nothing changed.
            Page currentPage = ControllerContainer.Instance().PhotoBookController.GetNextPage(addCount,
                YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, this._currentPage);
            // The page being left is kept here because _currentPage is overwritten further down.
            ServiceApp.Common.Data.Page prevPage = this._currentPage;

            // 次ページ情報が取得出来なかったので終了
            if (currentPage == null)
            {
                return;
            }

            // カレントページのプレビュー編集用画像を生成する
            // スプール出力フォルダパス
            string spoolFolderPath = YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.PreviewSpoolPath;
            // This runs before _currentPage is reassigned, so CurrentPage still refers to the page
            // being left, and its preview image is written to the spool folder.
            ControllerContainer.Instance().PhotoBookController.OutputPreviewImage(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook,
                this.CurrentPage, spoolFolderPath, true, false);

            // 移動前のページが、プレビュー編集用コントロールのページと被っていなければ、削除
            if (_firstPage.PageInstanceId != prevPage.PageInstanceId)
            {
                // Images are deleted only for pages visited after the first one. The page shown
                // when the popup opened keeps its images. _firstPage is always set by this point,
                // because _pbViewer is non-null only when Load also set _firstPage.
                ControllerContainer.Instance().PhotoBookController.DeletePageImages(prevPage);
            }

            // コンテンツを構築する
            ControllerContainer.Instance().PhotoBookController.NewLayout(photoBook, currentPage);

            // 次のページを開く
            this._currentPage = currentPage;
            // PhotoBookViewerには移動後のページを再設定して、情報を更新
            this._pbViewer.CurrentPage = currentPage;
            // The frame selection is reset for the new page before it is redrawn.
            this._pbViewer.InitialSelectedFrame();
            this._pbViewer.RefreshPage();
            // ページ移動ボタンコントロール状態更新
            this.UpdatePageCtlStatus();

            // A full refresh repaints the form background, so the frame drawn by OnPaintBackground
            // is redrawn as well.
            this.Refresh();
        }

        /// <summary>
        /// ページ移動ボタンコントロール状態更新
        /// </summary>
        private void UpdatePageCtlStatus()
        {
            // Button states depend only on the position of _currentPage in the shared PhotoBook.
            PhotoBook photoBook = YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook;

            // 1ページ目の場合
            if (photoBook.PageBase[0] == this._currentPage)
            {
                // The first page is found by reference equality with PageBase[0]. On that page,
                // back is disabled and forward stays enabled without checking whether a next page
                // exists.
                this.btnPageP.Enabled = false;
                this.btnPageN.Enabled = true;
                return;
            }

            // 左ページ番号を取得
            int leftPageNumber = ControllerContainer.Instance().PhotoBookController.GetLeftPageNumber(photoBook, this._currentPage);
            // 右ページ番号を取得
            int rightPageNumber = leftPageNumber + 1;
            // The next button stays disabled unless a following page is found below.
            bool isAddPageEnabled = false;

            // The lookup is skipped only when GetLeftPageNumber returns -1, because -1 + 1 is the
            // only way to get 0. In that case the next button stays disabled.
            if (rightPageNumber != 0)
            {
                // 次ページが存在するかを参照
                isAddPageEnabled = ControllerContainer.Instance().PhotoBookController.GetNextPage(1,
                    YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, this._currentPage) != null;
            }

            // Every page other than PageBase[0] allows moving back.
            this.btnPageP.Enabled = true;
            this.btnPageN.Enabled = isAddPageEnabled;
        }

        #endregion

        #region Windowsフォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに対してクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed here. The frame image is released separately by
            // the Disposed handler.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.picTxtPrev = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.picTxtNext = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.panelPBView = new System.Windows.Forms.Panel();
            this.btnPageP = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btnPageN = new ServiceApp.Common.CustomUserControl.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picTxtPrev
            // 
            this.picTxtPrev.Anchor = YearAlbum.View.Popup0900Setting.Default.txt_prev_Anchor;
            this.picTxtPrev.BackColor = System.Drawing.Color.Transparent;
            this.picTxtPrev.Location = YearAlbum.View.Popup0900Setting.Default.txt_prev_Location;
            this.picTxtPrev.Name = "picTxtPrev";
            this.picTxtPrev.Size = YearAlbum.View.Popup0900Setting.Default.txt_prev_Size;
            this.picTxtPrev.TabIndex = 0;
            this.picTxtPrev.TabStop = false;
            this.picTxtPrev.BackgroundImageLayout = ImageLayout.None;
            // 
            // picTxtNext
            // 
            this.picTxtNext.Anchor = YearAlbum.View.Popup0900Setting.Default.txt_next_Anchor;
            this.picTxtNext.BackColor = System.Drawing.Color.Transparent;
            this.picTxtNext.Location = YearAlbum.View.Popup0900Setting.Default.txt_next_Location;
            this.picTxtNext.Name = "picTxtNext";
            this.picTxtNext.Size = YearAlbum.View.Popup0900Setting.Default.txt_next_Size;
            this.picTxtNext.TabIndex = 0;
            this.picTxtNext.TabStop = false;
            this.picTxtNext.BackgroundImageLayout = ImageLayout.None;
            // btnSingleMiddle
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = Color.Transparent;
            // 
            // panelPBView
            // 
            this.panelPBView.Anchor = YearAlbum.View.Popup0900Setting.Default.panelPBViewer_Anchor;
            this.panelPBView.BackColor = System.Drawing.Color.Transparent;
            this.panelPBView.Location = YearAlbum.View.Popup0900Setting.Default.panelPBViewer_Location;
            this.panelPBView.Name = "panelPBView";
            this.panelPBView.Size =YearAlbum.View.Popup0900Setting.Default.panelPBViewer_Size;
            this.panelPBView.TabIndex = 1;
            // 
            // btnPageP
            // 
            this.btnPageP.Anchor = YearAlbum.View.Popup0900Setting.Default.btnPrevious_Anchor;
            this.btnPageP.BackColor = System.Drawing.Color.Transparent;
            this.btnPageP.BackgroundImageLayout = ImageLayout.None;
            this.btnPageP.DisableBitmap = null;
            this.btnPageP.DisableBitmapFilePath = YearAlbum.View.Popup0900Setting.Default.btn_prev_d_ImagePath;
            this.btnPageP.IsRepeat = false;
            this.btnPageP.Location = YearAlbum.View.Popup0900Setting.Default.btnPageP_Location;
            this.btnPageP.Name = "btnPageP";
            this.btnPageP.PushedBitmap = null;
            this.btnPageP.PushedBitmapFilePath = YearAlbum.View.Popup0900Setting.Default.btn_prev_c_ImagePath;
            this.btnPageP.RepeatEventHandler = null;
            this.btnPageP.RepeatInterval = 0;
            this.btnPageP.Size = YearAlbum.View.Popup0900Setting.Default.btnPageP_Size;
            this.btnPageP.TabIndex = 2;
            this.btnPageP.TabStop = false;
            this.btnPageP.UseVisualStyleBackColor = false;
            this.btnPageP.WaitBitmap = null;
            this.btnPageP.WaitBitmapFilePath = YearAlbum.View.Popup0900Setting.Default.btn_prev_n_ImagePath;
            this.btnPageP.Click += new System.EventHandler(this.btnPageP_Click);
            // btnPageN
            this.btnPageN.Anchor = YearAlbum.View.Popup0900Setting.Default.btnNext_Anchor;
            this.btnPageN.BackColor = System.Drawing.Color.Transparent;
            this.btnPageN.BackgroundImageLayout = ImageLayout.None;
            this.btnPageN.DisableBitmap = null;
            this.btnPageN.DisableBitmapFilePath = YearAlbum.View.Popup0900Setting.Default.btn_next_d_ImagePath;
            this.btnPageN.IsRepeat = false;
            this.btnPageN.Location = YearAlbum.View.Popup0900Setting.Default.btnPageN_Location;
            this.btnPageN.Name = "btnPageN";
            this.btnPageN.PushedBitmap = null;
            this.btnPageN.PushedBitmapFilePath = YearAlbum.View.Popup0900Setting.Default.btn_next_c_ImagePath;
            this.btnPageN.RepeatEventHandler = null;
            this.btnPageN.RepeatInterval = 0;
            this.btnPageN.Size = YearAlbum.View.Popup0900Setting.Default.btnPageN_Size;
            this.btnPageN.TabIndex = 3;
            this.btnPageN.TabStop = false;
            this.btnPageN.UseVisualStyleBackColor = false;
            this.btnPageN.WaitBitmap = null;
            this.btnPageN.WaitBitmapFilePath = YearAlbum.View.Popup0900Setting.Default.btn_next_n_ImagePath;
            this.btnPageN.Click += new System.EventHandler(this.btnPageN_Click);
            // 
            // Popup0900
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPBView);
            this.Controls.Add(this.picTxtNext);
            this.Controls.Add(this.picTxtPrev);
            this.Controls.Add(this.btnPageN);
            this.Controls.Add(this.btnPageP);
            this.Name = "Popup0900";
            this.Load += new System.EventHandler(this.Popup0900_Load);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.btnPageP, 0);
            this.Controls.SetChildIndex(this.btnPageN, 0);
            this.Controls.SetChildIndex(this.picTxtPrev, 0);
            this.Controls.SetChildIndex(this.picTxtNext, 0);
            this.Controls.SetChildIndex(this.panelPBView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupTitleLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPopupFooter)).EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ServiceApp.Common.CustomUserControl.CustomPictureBox picTxtPrev;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox picTxtNext;
        private ServiceApp.Common.CustomUserControl.SoundButton btnPageP;
        private ServiceApp.Common.CustomUserControl.SoundButton btnPageN;
        /// <summary>
        /// This panel is protected, unlike the other controls. It hosts the docked preview viewer,
        /// and its Location is used in OnPaintBackground to place the frame image.
        /// </summary>
        protected System.Windows.Forms.Panel panelPBView;

        #endregion
    }
}
