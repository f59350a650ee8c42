/*
 * Runs the application's main window as a single lazily created instance. It fixes the window's
 * size, icon and title, and moves between screens by screen ID. Each ID names a header, page and
 * footer screen class, which are created by reflection and handed to the base class as a list of
 * three. GetNextScreenID holds the forward and back flow, and it remembers the previous screen ID
 * in shared ServiceData so some screens can return to where they came from. An auto-save timer
 * runs only while the window is active and an editing screen is shown. Each tick shows a tooltip
 * instead of working while the form is processing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common.Screen;

using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// メイン画面.
    /// 
    /// </summary>
    public class MainForm : ServiceApp.Common.Screen.MainFormBase
    {
        #region 自動生成クラス

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose; when disposing is false,
            // other managed objects may already be finalized and must not be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネント初期化
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            panelHeader.Size = new Size(1008, 73);
            panelFooter.Location = new Point(0, 628);
            panelFooter.Size = new Size(1008, 58);
            panelPage.Size = new Size(1008, 555);

            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(1008, 686);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "MainForm";
            this.Text = "YearAlbum";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// クローズ処理中であるかを取得または設定する。
        /// </summary>
        public bool IsClosingProcess { get; set; }

        /// <summary>
        /// メインフォーム.
        /// 
        /// </summary>
        public static MainForm GetInstance()
        {
            // The constructor is private, so this is the only way to get the form. The first call
            // builds it and every later call returns that same object.
            if (_mainFormInstance == null)
            {
                _mainFormInstance = new MainForm();
            }
            return _mainFormInstance;
        }

        /// <summary>
        /// メインフォーム.
        /// 
        /// </summary>
        private MainForm()
            : base(true, false, clientSize.Width, clientSize.Height)
        {
            // Runs first so the base panels are sized before the settings below. The title and
            // border style set here replace the values InitializeComponent assigned.
            InitializeComponent();

            //ウィンドウ全般

            //プロセス終了イベントに対する処理を追加する。
            base.ProcessExitConfirm += ServiceFormExtention.ProcessExitConfirm;

            //拡大ボタンを無効にする
            this.MaximizeBox = false;
            //ウィンドウの大きさを可変しないようにする
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            //アイコンを設定する
            this.Icon = new Icon(CommonSetting.Default.icon_ya_path, iconSize.Width, iconSize.Height);
            // The title comes from configuration and overrides the fixed "YearAlbum" text set
            // during InitializeComponent.
            this.Text = ServiceData.GetInstance().Config.WindowTitle;

            // フォームの破棄イベント(リソース解放用)を登録する
            this.Disposed += MainForm_Disposed;

            // StartPosition only takes effect if it is set before the form is first shown, which
            // is why it is set in the constructor.
            this.StartPosition = FormStartPosition.CenterScreen;

            //自動保存イベント
            _autoSaveTimer = new Timer();
            // The timer is created stopped and without a configured interval; StartAutoSaveTimer
            // sets the interval and starts it.
            _autoSaveTimer.Tick += new EventHandler(OnAutoSaveTimer);

            // クローズ処理中情報初期化
            IsClosingProcess = false;
        }

        /// <summary>
        /// フォーム破棄時処理
        /// </summary>
        void MainForm_Disposed(Object sender, EventArgs e)
        {
            // アイコンのリソース解放
            if (this.Icon != null)
            {
                // The property is cleared after disposal so the released icon object can no longer
                // be reached through the form.
                this.Icon.Dispose();
                this.Icon = null;
            }
        }

        /// <summary>
        /// フォームクローズ時に発生する
        /// 
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Only a system close triggers the stop step. The flag is set to true before StopOrder
            // and checked again afterwards, so the close goes ahead unless the flag was set back
            // to false during StopOrder.
            if (IsSystemClose == true)
            {
                // 処理中フラグON
                IsClosingProcess = true;

                // 処理中のオーダーを強制終了する。
                CurPageScreen.StopOrder();

                // 処理中情報をチェック
                if (IsClosingProcess == false)
                {
                    // 処理未中止の場合は中断。
                    e.Cancel = true;
                    // Returning here skips base.OnClosing, so the base close handling and Closing
                    // subscribers do not run for a cancelled close.
                    return;
                }
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// 次画面を取得する
        /// </summary>
        /// <param name="direction">処理遷移（future←→past）</param>
        /// <returns>サービス画面群</returns>
        /// <remarks>
        /// <para>
        /// 処理遷移により、次画面のサービス画面群を作成し、返却する。
        /// </para>
        /// </remarks>
        protected override List<ServiceScreenBase> GetNextScreen(ScreenFlowDirection direction)
        {
            // With no current page the ID becomes an empty string, which GetNextScreenID maps to
            // the startup screen.
            String nextScreenID = GetNextScreenID(CurPageScreen == null ? string.Empty : CurPageScreen.ScreenID, direction);
            return this.CreateServiceScreen(nextScreenID);
        }

        /// <summary>
        /// 次画面を取得する
        /// </summary>
        /// <param name="screenID">遷移先画面ID</param>
        /// <returns>サービス画面群</returns>
        /// <remarks>
        /// <para>
        /// 指定した画面IDから、次画面のサービス画面群を作成し、返却する。
        /// </para>
        /// </remarks>
        protected override List<ServiceScreenBase> GetNextScreen(String screenID)
        {
            return this.CreateServiceScreen(screenID);
        }

        /// <summary>
        /// 次画面IDを取得する
        /// </summary>
        /// <param name="currentScreenID">現在画面ID</param>
        /// <param name="direction">処理遷移（future←→past）</param>
        /// <returns>次画面ID</returns>
        /// <remarks>
        /// <para>
        /// 現在画面ID、及び遷移方向から、次画面IDを取得する。
        /// </para>
        /// </remarks>
        private String GetNextScreenID(String currentScreenID, ScreenFlowDirection direction)
        {
            // Each case returns the target for a supported direction and otherwise breaks to the
            // empty-string result. For example, "0112" with past or "0903" with future gives "",
            // because no branch matches.
            switch(currentScreenID)
            {
                //起動時（初期画面）
                case "":
                    // Empty current id means no page is shown yet, which is startup, so the first
                    // screen is always "0112" whatever the direction.
                    return "0112";

                //ロゴ
                case "0112":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0141";
                    }
                    break;

                //トップ
                case "0141":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0301";
                    }
                    break;

                //入力メニュー
                case "0301":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0312";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0141";
                    }
                    break;

                //入力編集メニュー
                case "0303":
                    if (direction == ScreenFlowDirection.future)
                    {// 入出力分析
                        // Records "0303" as the screen that the I/O analysis and preview screens
                        // return to when moving back.
                        ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze = "0303";
                        return "0401";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0312";
                    }
                    break;

                //顔登録
                case "0312":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0320";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0301";
                    }
                    break;

                //商材検索
                case "0320":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0303";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0312";
                    }
                    break;

                //入出力
                case "0401":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0501";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {// 元の画面に戻る
                        // Going back returns whatever ID was stored last. In the code shown that
                        // value is only ever set to "0303", on the step from the edit menu.
                        return ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze;
                    }
                    break;

                //完成品プレビュー
                case "0501":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0601";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {// 元の画面に戻る
                        // The back step from this screen reads the same stored ID as screen
                        // "0401", not the value that screen "0601" stores before moving here.
                        return ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForIOAnalyze;
                    }
                    break;

                //写真取込
                case "0601":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {// プレビュー
                        // Stores "0601" under a separate key before opening the preview, so the
                        // preview can tell it was reached from photo import.
                        ServiceData.GetInstance().CommonData.ScreenData.PrevScreenIDForPreviewer = "0601";
                        return "0501";
                    }
                    break;

                //ショートムービー編集
                case "0701":
                    // This case and the editing and video cases that follow share one pattern:
                    // forward goes to data writing "0901" and back goes to photo import "0601".
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;

                //オスモ足―1
                case "0704":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;

                //オスモ足―2
                case "0705":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;

                //ビデオ編集
                case "0801":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;

                //ビデオ取込
                case "0807":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;

                //ビデオ取込後画像
                case "0808":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0901";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;

                //データ書込
                case "0901":
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "1001";
                    }
                    else if (direction == ScreenFlowDirection.past)
                    {
                        return "0601";
                    }
                    break;
                //共通バックアップ中画面
                case "1215":
                    // Once the backup screen finishes, the flow starts again from the logo screen.
                    if (direction == ScreenFlowDirection.future)
                    {
                        return "0112";
                    }
                    break;

                //コピー画面
                case "0903":
                    // The copy screen has a back transition only, to the logo; a forward request
                    // gives an empty result.
                    if (direction == ScreenFlowDirection.past)
                    {
                        return "0112";
                    }
                    break;

                //排出画面
                case "1001":
                    if (direction == ScreenFlowDirection.past)
                    {
                        return "0901";
                    }
                    break;
            }

            // Any unknown current ID or unmatched direction ends here. CreateServiceScreen turns
            // this empty result into an empty list, meaning no transition.
            return "";
        }

        /// <summary>
        /// 次画面を作成する
        /// </summary>
        /// <param name="screenID">画面ID</param>
        /// <returns>サービス画面群</returns>
        /// <remarks>
        /// <para>
        /// 画面IDから、ヘッダ画面・ページ画面・フッタ画面のクラスのインスタンスを
        /// 取得し、サービス画面群として返却する。
        /// </para>
        /// </remarks>
        private List<ServiceScreenBase> CreateServiceScreen(String screenID)
        {
            // On success the list always holds three entries in a fixed order: header, page,
            // footer.
            List<ServiceScreenBase> screenList = new List<ServiceScreenBase>();
            // ▼画面IDチェック
            if ((String.IsNullOrEmpty(screenID) == true))
            {
                return screenList;      // 遷移先が未定の場合はそのまま戻る
            }
            // The ID is stored before the screens are built, so HideFooter and ShowFooter act on
            // the new screen even if a constructor below throws.
            _currentScreenId = screenID;
            // Class names are built by adding the ID to a fixed prefix; for example, "0301" gives
            // "YearAlbum.View.HeaderScreen0301". If no such type exists, Type.GetType returns null
            // and Activator.CreateInstance throws ArgumentNullException.
            screenList.Add((ServiceScreenBase)Activator.CreateInstance(
            Type.GetType("YearAlbum.View.HeaderScreen" + screenID)));
            screenList.Add((ServiceScreenBase)Activator.CreateInstance(
            Type.GetType("YearAlbum.View.PageScreen" + screenID)));
            screenList.Add((ServiceScreenBase)Activator.CreateInstance(
            Type.GetType("YearAlbum.View.FooterScreen" + screenID)));

            return screenList;
        }

        protected override void HideFooter()
        {
            // The base behaviour runs first. The footer panel is then also hidden for the logo,
            // writing, backup and common screen IDs listed below.
            base.HideFooter();

            // The IDs "0113", "0114" and "0902" are not produced by GetNextScreenID; they can only
            // become current through the GetNextScreen overload that takes an ID directly.
            if (_currentScreenId == "0112") // ロゴ
            {
                panelFooter.Visible = false;
            }
            else if (_currentScreenId == "0902") // 書込中画面
            {
                panelFooter.Visible = false;
            }
            else if (_currentScreenId == "1215") // バックアップ中画面
            {
                panelFooter.Visible = false;
            }
            else if (_currentScreenId == "0113") // 共通ロゴ
            {
                panelFooter.Visible = false;
            }
            else if (_currentScreenId == "0114") // 共通バックアップ中
            {
                panelFooter.Visible = false;
            }
        }

        protected override void ShowFooter()
        {
            base.ShowFooter();

            // Holds the same five IDs that HideFooter hides, so these screens never get the footer
            // panel back.
            if (_currentScreenId != "0112" && _currentScreenId != "0113" &&
                _currentScreenId != "0902" && _currentScreenId != "1215" && 
                _currentScreenId != "0114")
            {
                panelFooter.Visible = true;
            }
        }
        #region 自動データ保存

        // フォームの静的インスタンス.
        private static MainForm _mainFormInstance = null;

        /// <summary> 画面サイズを表すオブジェクトを取得する。</summary>
        /// <value> 画面サイズを表すオブジェクトを取得する。  </value>
        private static Size clientSize = new Size(1008, 686);
        /// <summary>
        /// The requested 16x16 size makes the Icon constructor pick the closest image size from the
        /// icon file.
        /// </summary>
        private static Size iconSize = new Size(16, 16);

        /// <summary>
        /// Holds the last ID passed to CreateServiceScreen and is read only by the footer show and
        /// hide logic.
        /// </summary>
        private String _currentScreenId;
        /// <summary>
        /// 自動保存処理を行うタイマー
        /// </summary>
        private Timer _autoSaveTimer;
        /// <summary>
        /// Handles each timer tick. It logs, bails out while the form is busy or no page is shown,
        /// and shows the auto-save tooltip only on the five editing screens.
        /// </summary>
        private void OnAutoSaveTimer(object sender, EventArgs e)
        {
            // トレース ログの出力.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MP0900032000);
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("FormStateIndicator = {0}.", Enum.GetName(typeof(FormState), this.FormStateIndicator)));

            // フォーム動作状態表示外観を取得する。
            FormState state = this.FormStateIndicator;
            // A busy form skips this tick but leaves the timer running, so the next interval tries
            // again.
            if (state == FormState.Processing) return;

            string screenId = this.CurPageScreen == null ? null : this.CurPageScreen.ScreenID;
            if (string.IsNullOrEmpty(screenId))
            {
                LogWriterCS.Instance.WriteLog(LogLevel.WARN, "screenID is empty");
                return;
            }

            // Uses the same five editing screen IDs as OnActivated, the only screens on which the
            // timer is started.
            switch (screenId)
            {
                // 画像フレーム編集
                case "0601":
                // モーションフレーム編集
                case "0701":
                // オスモ足-1
                case "0704":
                // オスモ足-2
                case "0705":
                // ビデオクリップエディット
                case "0801":
                    this.ShowAutoSaveToolTip();
                    break;
            }

            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, string.Format("OnAutoSaveTimer | ScreenID[{0}]", screenId));

            // トレース ログの出力.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MP0900033000);
        }

        /// <summary>
        /// 自動保存タイマーを開始する
        /// </summary>
        public void StartAutoSaveTimer()
        {
            // トレース ログの出力.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MP0900032000);
            try
            {
                // Stopping before the interval is set makes a restart count the full interval from
                // now instead of carrying on the old countdown.
                if (_autoSaveTimer.Enabled)
                {
                    _autoSaveTimer.Stop();
                }

                YAConfig config = ServiceData.GetInstance().Config;

                // A Windows Forms timer throws on an Interval of zero. A zero setting therefore
                // means auto-save is off, and the timer stays stopped because it was stopped
                // above.
                if (config.SelectAutoSaveTime == 0)
                {
                    // 次回から時間が設定されない場合処理を継続しない
                    return;
                }
                // The value is in milliseconds; for example, 300000 fires a tick every five
                // minutes.
                _autoSaveTimer.Interval = config.SelectAutoSaveTime;
                _autoSaveTimer.Start();

                string screenId, formName;
                GetScreenId(out formName, out screenId);
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, String.Format("AutoSave timer start.(form={0}, screenID={1})", formName, screenId));
            }
            finally
            {
                // トレース ログの出力.
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MP0900033000);
            }
        }

        /// <summary>
        /// 自動保存タイマーを停止する
        /// </summary>
        public void StopAutoSaveTimer()
        {
            // トレース ログの出力.
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MP0900032000);

            try
            {
                // Stopping and the log line happen only when the timer was running, so repeated
                // calls are harmless and log nothing.
                if (_autoSaveTimer.Enabled)
                {
                    _autoSaveTimer.Stop();

                    string screenId, formName;
                    GetScreenId(out formName, out screenId);
                    LogWriterCS.Instance.WriteLog(LogLevel.TRACE, String.Format("AutoSave timer stop.(form={0}, screenID={1})", formName, screenId));
                }
            }
            finally
            {
                // トレース ログの出力.
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MP0900033000);
            }
        }

        // 非アクティブになったときにストップウオッチを止める
        // アクティブになったらストップウォッチを動かす
        #endregion

        #region OnDeactivate/OnActivated
        protected override void OnDeactivate(System.EventArgs e)
        {
            // Stops auto-save while another window has focus, so no tooltip appears over a window
            // the user is not looking at.
            this.StopAutoSaveTimer();

            base.OnDeactivate(e);
        }

        protected override void OnActivated(System.EventArgs e)
        {
            string screenId = this.CurPageScreen == null ? null : this.CurPageScreen.ScreenID;
            // With no current page this returns before base.OnActivated, so the Activated event is
            // not raised for that activation.
            if (string.IsNullOrEmpty(screenId)) return;

            switch (screenId)
            {
                // 画像フレーム編集
                case "0601":
                // モーションフレーム編集
                case "0701":
                // オスモ足-1
                case "0704":
                // オスモ足-2
                case "0705":
                // ビデオクリップエディット
                case "0801":
                    // Restarts the timer only on editing screens; elsewhere it stays stopped from
                    // the last deactivation.
                    this.StartAutoSaveTimer();
                    break;
            }

            base.OnActivated(e);
        }
        #endregion
    }
}
