/*
 * Title-page (foreword) screen shown in a preview viewer, where only the right-hand page is
 * visible and numbered. The constructor moves the shared page seeker to the inner cover page and
 * sets the right page image from settings. The next button advances that seeker before switching
 * to screen 0801, while the back button switches to 0701 without moving it. Only the layout-change
 * button of the photobook panel is offered, and it uses a title-page-specific layout command
 * factory.
 */
using System;
namespace YearAlbum.View
{
    /// <summary>
    /// タイトルページ(前書き)
    /// 表紙中のひとつの画面
    /// タイトルページ(前書き)画面
    /// </summary>
    public partial class PageScreen0704 : EditPageScreenBase
    {
        #region インスタンス変数
        #endregion
        #region コンストラクタ
        /// <summary>
        /// PageScreen0704 コンストラクタ
        /// </summary>
        public PageScreen0704() : base(new PhotoBookViewer4Preview())
        {
            // Begin and end log entries sit in try/finally so the end entry is written even when
            // setup throws.
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.BeginMethod);
            try
            {
                InitializeComponent();
                // Must follow InitializeComponent, which creates the panel; raising it in z-order
                // keeps it above overlapping controls from the base screen.
                this._emptyEditControlPanel.BringToFront();
                // The seeker is a shared singleton, so this sets the current page for everything
                // that reads it after this screen is built.
                YearAlbum.Controller.PageSeeker.Instance.GotoInnerCoverPage();
                // Only the right page is shown, matching IsDrawRightPageNum returning true and
                // IsDrawLeftPageNum false.
                this.txt_LeftPage.Visible = false;
                this.txt_RightPage.Visible = true;
                this.txt_RightPage.ImageLocation = EditPageScreenBaseSetting.Default.txt_PageRight_ImagePath;
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// 	画面 ID
        /// </summary>
        public override string ScreenID { get { return "0704"; } }
        /// <summary>
        /// サブクラスが、ページ左下に、ページ数を描くべきかどうかを返す。
        /// </summary>
        protected override bool IsDrawLeftPageNum { get { return false; } }
        /// <summary>
        /// サブクラスが、ページ右下に、ページ数を描くべきかどうかを返す。
        /// </summary>
        protected override bool IsDrawRightPageNum { get { return true; } }
        /// <summary>
        /// レイアウトIDを更新するためのコマンドを生成するメソッドを返すプロパティ。
        /// </summary>
        protected override YearAlbum.Controller.Command.CreateChangeLayoutCommand CreateChangeLayoutCommand { get { return YearAlbum.Controller.Command.ChangeLayout4TitlePageCommand.Create; } }
        #endregion
        #region メソッド
        /// <summary>
        /// 	ロード
        /// </summary>
        protected override void EditPageScreenBase_Load(object sender, EventArgs e)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.BeginMethod);
            try
            {
                // The override adds only logging around the base load.
                base.EditPageScreenBase_Load(sender, e);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        /// <summary>
        /// 	次のページボタンクリック
        /// </summary>
        protected override void btnNextPage_Click(object sender, EventArgs e)
        {
            // The seeker moves first so that screen 0801 opens on the page after this one.
            YearAlbum.Controller.PageSeeker.Instance.GotoNextPage();
            GotoScreen("0801");
        }
        /// <summary>
        /// 	前のページボタンクリック
        /// </summary>
        protected override void btnBackPage_Click(object sender, EventArgs e)
        {
            // Unlike the next button, this does not move the page seeker before switching.
            GotoScreen("0701");
        }
        /// <summary>
        /// 	フォトブックコントロールパネルの表示状態を更新する
        /// </summary>
        protected internal override void InitializePhotobookControlPanelVisible()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.BeginMethod);
            try
            {
                // Hiding everything first clears any button a base class had made visible, so the
                // next line leaves layout change as the only one shown.
                this.SetPhotobookControlPanelVisible(false);//全部非表示
                this._photoBookControlPanel.Visible_ChangeLayoutButton = true;//レイアウト変更ボタンのみ表示
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        /// <summary>
        /// 	ページがシークされたときの処理
        /// </summary>
        protected internal override void OnChangedCurrentPage(ServiceApp.Common.Data.Page currentPage)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.BeginMethod);
            try
            {
                // A page seek only refreshes the seek buttons' enabled state on this screen.
                this.UpdateSeekButtonsEnable();
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.EndMethod);
            }
        }
        #endregion
    }
}
