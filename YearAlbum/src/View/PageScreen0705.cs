/*
 * Colophon page editing screen built on the shared edit-page base, which it gives a new
 * PhotoBookViewer4Preview as its viewer. The constructor lays out the designer controls, moves the
 * page seeker to the colophon page and shows only the left page image. The overrides keep that
 * one-sided view consistent: a page number is drawn only on the left, the colophon layout-change
 * command is supplied, and the photobook control panel keeps only its layout-change button. Going
 * back moves the seeker one page back before switching to screen 0801, and each page change
 * re-evaluates the seek buttons.
 */
using System;
using YearAlbum.Controller.Command;
using YearAlbum.Controller;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>
    /// コロフォンページ編集画面[0705]
    /// </summary>
    public class PageScreen0705 : EditPageScreenBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageScreen0705()
            : base(new PhotoBookViewer4Preview())
        {
            // Overrides here bracket their work with Debug FunctionIn and FunctionOut entries;
            // FunctionOut sits in finally so it is written even when the body throws, and the
            // exception still reaches the caller.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);

            try
            {
                // Must run first, because it creates _emptyEditControlPanel and adds it to
                // Controls, and the next statement dereferences that field.
                this.InitializeComponent();

                // 背景を配置のため、前面に配置する
                _emptyEditControlPanel.BringToFront();

                // PageSeekerでコロフォン画面に切り替える
                PageSeeker.Instance.GotoColoponPage();

                // 左ページ画像を表示する
                this.txt_LeftPage.Visible = true;
                // The image path comes from the shared EditPageScreenBaseSetting defaults, so any
                // screen reading that setting shows the same left-page picture.
                this.txt_LeftPage.ImageLocation = global::YearAlbum.View.EditPageScreenBaseSetting.Default.txt_PageLeft_ImagePath;

                // 右ページはコロフォン画面で使わないので、表示しない
                this.txt_RightPage.Visible = false;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        /// <summary>
        /// 画面ID
        /// </summary>
        public override string ScreenID
        {
            // Fixed identifier reported to the screen framework; navigation such as GotoScreen
            // takes these IDs as strings.
            get { return "0705"; }
        }

        /// <summary>
        /// 左ページ番号を描画するか
        /// </summary>
        protected override bool IsDrawLeftPageNum
        {
            // Paired with the hidden right page, so a page number appears only on the left.
            get { return true; }
        }

        /// <summary>
        /// 右ページ番号を描画するか
        /// </summary>
        protected override bool IsDrawRightPageNum
        {
            get { return false; }
        }

        /// <summary>
        /// レイアウト変更コマンド生成処理
        /// </summary>
        protected override CreateChangeLayoutCommand CreateChangeLayoutCommand
        {
            // A new delegate wrapping ChangeLayout4ColophonPageCommand.Create is built on every
            // read, so the base receives the colophon-specific layout command factory.
            get { return new CreateChangeLayoutCommand(ChangeLayout4ColophonPageCommand.Create); }
        }

        /// <summary>
        /// EditPageScreenBase_Loadイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void EditPageScreenBase_Load(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);

            try
            {
                // Adds nothing to the base load logic except the Debug entry and exit log lines
                // around it.
                base.EditPageScreenBase_Load(sender, e);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        /// <summary>
        /// btnBackPageボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnBackPage_Click(object sender, EventArgs e)
        {
            // The seeker moves back before the screen switch, so screen 0801 opens on the page
            // before the colophon.
            PageSeeker.Instance.GotoPreviousPage();
            GotoScreen("0801");
        }

        /// <summary>
        /// フォトブックコントロールパネルの設定
        /// </summary>
        protected internal override void InitializePhotobookControlPanelVisible()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);

            try
            {
                // Hides every panel button through the shared setter first and then turns the
                // layout-change button back on; swapping the two steps would leave it hidden.
                SetPhotobookControlPanelVisible(false);

                // デフォルト値　コロフォン
                _photoBookControlPanel.Visible_ChangeLayoutButton = true;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        /// <summary>
        /// 表示ページの変更を通知するメソッドをオーバーライドし実装します
        /// </summary>
        /// <param name="currentPage">切り替わった表示ページ</param>
        protected internal override void OnChangedCurrentPage(ServiceApp.Common.Data.Page currentPage)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionIn);

            try
            {
                // Recomputed on each page change so the seek buttons' enabled state matches the
                // page just switched to.
                UpdateSeekButtonsEnable();
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.FunctionOut);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-held components are released only on an explicit Dispose call, while the
            // base always gets to release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._emptyEditControlPanel = new YearAlbum.View.EmptyEditControlPanel();
            this.SuspendLayout();
            // 
            // emptyEditControlPanel
            // 
            this._emptyEditControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._emptyEditControlPanel.Location = new System.Drawing.Point(0, 486);
            this._emptyEditControlPanel.Name = "_emptyEditControlPanel";
            // 
            // PageScreen0705
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._emptyEditControlPanel);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "PageScreen0705";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Created and bottom-anchored in InitializeComponent and raised to the front by the
        /// constructor; protected internal so subclasses and code in this assembly can reach it.
        /// </summary>
        protected internal YearAlbum.View.EmptyEditControlPanel _emptyEditControlPanel;
    }
}
