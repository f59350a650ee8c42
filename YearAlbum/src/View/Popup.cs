/*
 * Base popup form that hosts one popup screen selected by ID. The constructor stores the ID and
 * applies the configured timeout. If the main form is minimised, it restores it. If the main
 * form's position fails the monitor checks, it moves that form to the centre of its monitor's
 * working area. On load the owner's auto-save tooltip is hidden. The framework then calls
 * CreateServiceScreen, which instantiates the screen class named after the ID, and GetWindowSize,
 * which reports the main form's client area in screen coordinates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace YearAlbum.View
{
    /// <summary>
    /// ポップアップ画面です。このクラスを継承することによりポップアップ画面が実装されます
    /// </summary>
    public class Popup : ServiceApp.Common.Screen.PopupBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// このフォームが表示されている画面のID
        /// </summary>
        private string _screenID;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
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
        /// デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Popup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(775, 561);
            this.Name = "Popup";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="screenID"></param>
        public Popup(string screenID)
            : base(ServiceFormExtention.ProcessExitConfirm)
        {
            // Stored before anything else because CreateServiceScreen later reads it to choose the
            // screen class.
            this._screenID = screenID;
            this.InitializeComponent();

            // タイムアウト時間設定
            this.TimeOutInterval = YearAlbum.Model.ServiceData.GetInstance().Config.Timeout;

            // フォーム位置をメインフォームと同じにする
            // ※最小化状態のフォームの位置が-32000になって表示されないので、
            // 　位置を移動する際に、非最小化状態の位置に戻しています
            if (MainForm.GetInstance().WindowState == FormWindowState.Minimized)
            {
                // 非最小化処理
                MainForm.GetInstance().WindowState = FormWindowState.Normal;
            }

            // メインフォーム位置に移動
            Rectangle rect = MainForm.GetInstance().DesktopBounds;

            // メインフォームがモニター範囲内か（画面回転時にディスクトップが広がるケースを除去）
            bool IsPositionCorrect = (rect.Top >= 0 && rect.Left >= 0);

            // A negative top or left already counts as a wrong position and skips the monitor
            // checks.
            if (IsPositionCorrect)
            {
                // Sum of all monitor widths, used below as the right-edge limit as if the monitors
                // stood side by side; two 1920-pixel screens give 3840.
                int totalMonitorWidth = 0;
                foreach (Screen scrn in Screen.AllScreens)
                {
                    // 画面全体の幅取得
                    totalMonitorWidth += scrn.Bounds.Width;
                }

                // A form that no monitor overlaps at all is recentred too.
                IsPositionCorrect = Array.Exists(Screen.AllScreens, scr => scr.WorkingArea.IntersectsWith(rect));

                	// A monitor whose working area fully contains the form ends the scan and keeps
                	// the Array.Exists result. A partly overlapping monitor marks the position
                	// wrong when the form reaches below that monitor's working area or past the
                	// summed width; if every overlap passes, the position is accepted.
                	foreach(Screen scrn in Screen.AllScreens)
		{
			if(scrn.WorkingArea.Contains(rect) == true)
			{
			    // メインフォームが範囲内の場合、抜ける
			    break;
			}
			else if(scrn.WorkingArea.IntersectsWith(rect) == true)
			{
			    // メインフォームの位置が、どのモニターにもあてはまらない場合は
			    // 位置を再計算する
			    if( rect.Bottom > scrn.WorkingArea.Bottom || rect.Right > totalMonitorWidth)
			    {
				    IsPositionCorrect = false;
				    break;
			    }
			}
		}
	    }

            // メインフォームがモニター範囲外の場合
            if (IsPositionCorrect == false)
            {
                // メインフォームのあるモニターを取得する
                Screen screenFromMainForm = Screen.FromControl(MainForm.GetInstance());
                // モニターの作業領域の左上を基準とする
                Rectangle workingRect = new Rectangle(screenFromMainForm.WorkingArea.X, screenFromMainForm.WorkingArea.Y, rect.Width, rect.Height);

                // メインフォーム位置に移動
                int locationX = (screenFromMainForm.WorkingArea.Width - workingRect.Width) / 2;
                // Centres within the working area of the main form's monitor: for a 1920x1040
                // working area at (0,0) and an 800x600 form, the offsets are 560 and 220, giving
                // location (560,220). Integer division drops odd remainders.
                int locationY = (screenFromMainForm.WorkingArea.Height - workingRect.Height) / 2;

                workingRect.Offset(locationX, locationY);
                // The main form is moved, not this popup; GetWindowSize later reads the main
                // form's position.
                MainForm.GetInstance().Location = workingRect.Location;
            }
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            if (CurrentScreen != null)
            {
                string currentScreenID = CurrentScreen.ScreenID;
            }

            // 自動保存吹き出しを非表示にする
            MainForm parent = this.Owner as MainForm;

            // as yields null when the owner is missing or not a MainForm, so the tooltip is hidden
            // only for a MainForm owner.
            if (parent != null)
            {
                parent.HideAutoSaveToolTip();
            }

            // The base load runs after the tooltip has been hidden.
            base.OnLoad(e);
        }

        /// <summary>
        /// サービスに定義された各画面をインスタンス化して返すメソッドです。
        /// </summary>
        /// <returns></returns>
        protected override ServiceApp.Common.Screen.ServiceScreenBase CreateServiceScreen()
        {
            string screenID = this._screenID;

            // A null or empty ID yields no screen.
            if (string.IsNullOrEmpty(screenID))
            {
                return null;
            }

            // The class name is the fixed prefix plus the ID, so an ID of "12" resolves
            // YearAlbum.View.Popup12. With no assembly name given, Type.GetType searches the
            // calling assembly and mscorlib. CreateInstance needs a public parameterless
            // constructor on that class.
            System.Type type = System.Type.GetType("YearAlbum.View.Popup" + screenID);
            return (ServiceApp.Common.Screen.ServiceScreenBase)System.Activator.CreateInstance(type);
        }

        /// <summary>
        /// フォーム描画領域取得
        /// </summary>
        /// <returns></returns>
        protected override Rectangle GetWindowSize()
        {
            // The main form's client area is converted to screen coordinates, so the popup bounds
            // match its content area rather than its outer frame.
            Rectangle mainRect = MainForm.GetInstance().ClientRectangle;

            // クライアントの座標をスクリーン座標に変換
            Point rectLocationPoint = MainForm.GetInstance().PointToScreen(mainRect.Location);

            return new Rectangle(
                rectLocationPoint.X,
                rectLocationPoint.Y,
                mainRect.Width,
                mainRect.Height);
        }
    }
}
