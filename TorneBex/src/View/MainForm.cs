/*
 * Hosts the one application window and picks the screens that fill it. GetInstance builds a single
 * instance on first use, and its private constructor fixes the window size, blocks maximizing and
 * loads the icon and title from settings. When the base form asks for new screens, GetNextScreen
 * turns the current page's ID and a direction into a screen ID. CreateServiceScreen then builds
 * the header, page and footer screens from type names. The last ID it built is kept in
 * _currentScreenId, which HideFooter and ShowFooter read. OnClosing works with the current page's
 * StopOrder through the IsClosingProcess flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using NorsaVex.Log;
using TorneBex;
using TorneBex.Model;

namespace TorneBex.View
{
    /// <summary>
    /// Launcher画面起動用画面
    /// ・シングルトン
    /// </summary>
	public class MainForm : MainFormBase
	{
        #region 定数

        /// <summary> フォームサイズ </summary>
        private static Size clientSize = new Size(1008, 686);

        /// <summary> フォームアイコンサイズ </summary>
        private static Size iconSize = new Size(16, 16);

        #endregion // 定数

        #region 変数

        /// <summary> Launcher画面起動用画面のシングルトン用オブジェクト </summary>
		private static MainForm _mainFormInstance = null;

        /// <summary> 遷移元の画面ID </summary>
        private string _currentScreenId;

        #endregion // 変数

        #region 初期化

	private Container components = null;

	/// <summary> 起動画面インスタンス取得 </summary>
	/// <returns>起動画面</returns>
        public static MainForm GetInstance()
        {
            // The constructor is private, so this is the only way to get a MainForm; the first
            // call creates it and later calls return that same object.
            if (_mainFormInstance == null)
            {
                _mainFormInstance = new MainForm();
            }

            return _mainFormInstance;
        }

        /// <summary>
        /// Launcher画面起動用画面の初期化処理
        /// </summary>
        private MainForm() : base(true, false, clientSize.Width, clientSize.Height)
		{
			// 初期化
			InitializeComponent();

            // 最大化ボタンを非表示に
            this.MaximizeBox = false;

            // 枠を変更不可にする
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // 実行ファイルのパスに存在するアイコンファイルを取得
            this.Icon = new Icon(CommonSetting.Default.icon_ya_path, iconSize.Width, iconSize.Height);
            // ウィンドウタイトルの取得
            this.Text = ServiceData.GetInstance().Config.WindowTitle;
            // フォーム破棄時のイベントを登録
            this.Disposed += new EventHandler(this.MainForm_Disposed);

            // フォームの表示位置を設定
            this.StartPosition = FormStartPosition.CenterScreen;

            // 閉じる処理中フラグを初期化する
            this.IsClosingProcess = false;
		}

        #endregion // 初期化

        #region プロパティ

        /// <summary>
        /// アプリケーションの閉じる処理が進行中かの判別
        /// </summary>
        /// <returns>true=閉じる処理中 , false=閉じる処理中でない</returns>
        public bool IsClosingProcess { get; set; }

        #endregion // プロパティ

		#region フォームイベント

		/// <summary>
		/// 起動画面が破棄された時に呼ばれる。<br />
		/// Iconプロパティで使用しているイメージを解放する。
		/// </summary>
		/// <param name="sender">イベント発行元</param>
		/// <param name="e">イベント・パラメータ</param>
		private void MainForm_Disposed(Object sender, System.EventArgs e)
		{
		    // Iconプロパティに指定した場合は使用しているイメージを解放する
		    if (this.Icon != null)
			{
				// The Icon was created from a file path in the constructor; disposing it here
				// frees that image, and clearing the property keeps the disposed object from being
				// used again.
				this.Icon.Dispose();
				this.Icon = null;
			}
		}

        /// <summary>
        /// アプリケーションの終了時処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The flag is set before StopOrder so that PageScreenBase.StopOrder sees
            // IsClosingProcess and picks ExitCode.Default, which skips its back-to-top
            // confirmation popup.
            if (IsSystemClose)
            {
                this.IsClosingProcess = true;

                this.CurPageScreen.StopOrder();

                // Anything run during StopOrder can reset IsClosingProcess to false; in that case
                // the close is cancelled and the window stays open. Otherwise the base closing
                // logic runs.
                if (!this.IsClosingProcess)
                {
                    e.Cancel = true;
                    return;
                }
            }

            base.OnClosing(e);
        }

		/// <summary>
		/// 画面遷移開始指示
		/// </summary>
        /// <param name="direction">方向（進む、戻るのどちらか）</param>
		/// <returns>次に表示する画面（ヘッダ、ページ領域、フッターの３つ）</returns>
        protected override List<ServiceScreenBase> GetNextScreen(ScreenFlowDirection direction)
        {
            // 画面ID取得
            string screenID
                = GetNextScreenID(
                (this.CurPageScreen == null ? string.Empty : this.CurPageScreen.ScreenID),
                direction);

            // With no page shown yet, the empty ID makes GetNextScreenID return "0112", the first
            // screen.
            return CreateServiceScreen(screenID);
        }

        /// <summary>
        /// 画面遷移開始指示
        /// </summary>
        /// <param name="screenID">次に表示する画面ID</param>
        /// <returns>次に表示する画面（ヘッダ、ページ領域、フッターの３つ）</returns>
        protected override List<ServiceScreenBase> GetNextScreen(string screenID)
		{
			return CreateServiceScreen(screenID);
		}

		/// <summary>
		/// 次に表示する画面のIDを取得する。
		/// </summary>
		/// <param name="currentScreenID">現在表示している画面ID</param>
		/// <param name="direction">遷移方向</param>
		/// <returns>次に表示する画面のID</returns>
		private string GetNextScreenID(string currentScreenID, ScreenFlowDirection direction)
		{
            // アルバム起動画面
            if (currentScreenID == string.Empty)
            {
                return "0112";
            }
            // アルバム起動メニュー画面
            else if (currentScreenID == "0112")
            {
                if (direction == ScreenFlowDirection.GoTo)
                {
                    return "0141";
                }
            }
            // アルバム受渡し画面
            else if (currentScreenID == "1215")
            {
                if (direction == ScreenFlowDirection.GoTo)
                {
                    return "0112";
                }
            }
            // アルバム終了画面
            else if (currentScreenID == "0903")
            {
                if (direction == ScreenFlowDirection.Back)
                {
                    return "0112";
                }
            }

			// Any pair not listed above ends here, for example "0112" with Back or "0141" with
			// GoTo. CreateServiceScreen turns the empty ID into an empty list.
			return "";
		}

		/// <summary>
		/// 表示画面を作成する。
		/// </summary>
		/// <param name="screenID">表示する画面ID</param>
		/// <returns>画面群</returns>
		private List<ServiceScreenBase> CreateServiceScreen(string screenID)
		{
			List<ServiceScreenBase> screens = new List<ServiceScreenBase>();

			// A null or empty ID yields an empty list and leaves _currentScreenId unchanged.
			if (string.IsNullOrEmpty(screenID))
			{
				return screens;
			}

            // The ID is stored before any screen is created, so HideFooter and ShowFooter see the
            // new screen's ID even if a later type lookup throws.
            _currentScreenId
                = screenID;

            // Types are found by name, for example "TorneBex.View.HeaderScreen0112" for ID 0112.
            // A missing class makes Type.GetType return null, and Activator.CreateInstance then
            // throws ArgumentNullException.
            screens.Add(
                (ServiceScreenBase)Activator.CreateInstance(
                    Type.GetType(this.GetType().Namespace + ".HeaderScreen" + screenID)));
            // The list order is header, page, footer, and a non-empty result always holds exactly
            // these three screens.
            screens.Add(
                (ServiceScreenBase)Activator.CreateInstance(
                    Type.GetType(this.GetType().Namespace + ".PageScreen" + screenID)));
            screens.Add(
                    (ServiceScreenBase)Activator.CreateInstance(
                    Type.GetType(this.GetType().Namespace + ".FooterScreen" + screenID)));
            return screens;
		}

        /// <summary>
        /// フッター領域を隠す
        /// </summary>
        protected override void HideFooter()
        {
            // The base hides the footer first. The panel is then also hidden for five screen IDs:
            // 0112, 0902, 1215, 0113 and 0114.
            base.HideFooter();


            if (this._currentScreenId == "0112")
            {
                this.panelFooter.Visible = false;
            }
            else if (this._currentScreenId == "0902")
            {
                this.panelFooter.Visible = false;

            }

            else if (this._currentScreenId == "1215")
            {
                this.panelFooter.Visible = false;

            }
            else if (this._currentScreenId == "0113")
            {
                this.panelFooter.Visible = false;
            }
            else if (this._currentScreenId == "0114")
            {
                this.panelFooter.Visible = false;
            }
        }

        /// <summary>
        /// フッター領域を表示する
        /// </summary>
        protected override void ShowFooter()
        {
            // These are the same five IDs that HideFooter hides, so on those screens the footer
            // panel is never made visible again. For example, on "0141" it is shown, and on "0113"
            // it stays hidden.
            base.ShowFooter();


            if (this._currentScreenId != "0112" && this._currentScreenId != "0113" && this._currentScreenId != "0902"
                && this._currentScreenId != "1215" && this._currentScreenId != "0114")
            {
                this.panelFooter.Visible = true;
            }
        }

		#endregion // フォームイベント

        #region オーバーライド

        /// <summary>
        /// ウィンドウがダクティブでなくなった時に発生
        ///  :外部プロセスが起動され、MainFormがダクティブでなくなった時。
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            // Only forwards to the base handler; no extra behavior on deactivation.
            base.OnDeactivate(e);
        }

        /// <summary>
        /// ウィンドウがアクティブになった時に発生
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            // Only forwards to the base handler; no extra behavior on activation.
            base.OnActivated(e);
        }

        #endregion // オーバーライド
        
        #region DIsposeable Pattern

        /// <summary>
		/// アンマネージドリソースの解放を行う
		/// </summary>
		/// <param name="disposing">マネージド・リソースが解放される場合は true に設定</param>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit Dispose, not from a finalizer path, as
			// the standard dispose pattern requires.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #endregion // DIsposeable Pattern

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();

            this.panelHeader.Size = new Size(1008, 73);
            this.panelFooter.Location = new Point(0, 628);
            this.panelFooter.Size = new Size(1008, 58);
            this.panelPage.Size = new Size(1008, 555);

            //
            // Form
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(1008, 686);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "MainForm";
			this.Text = "YearAlbum";
            this.ResumeLayout(false);
		}
		#endregion
	} // end of class MainForm
} // end of namespace TorneBex.View
