/*
 * Hosts a popup service screen chosen by a screen ID. The constructor stores the ID, restores a
 * minimized main form and, if the main form's bounds reach past the screens, re-centres the main
 * form on its current screen's working area. CreateServiceScreen turns the stored ID into a screen
 * instance by reflection, and GetWindowSize reports the main form's client area in screen
 * coordinates. On load, the main form's auto-save tooltip is hidden when it owns this popup.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TorneBex.Controller;
using TorneBex.CustomControl;
using TorneBex.Model;

using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;

namespace TorneBex.View
{
    /// <summary>
    /// ポップアップ画面コントローラ
    /// </summary>
    public class Popup : PopupBase
    {
        //=================================================================
        // インスタンス変数(外部から使用不可能)
        //=================================================================
        /// <summary>
        /// 画面
        /// </summary>
        private String _screenID = null;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        //=================================================================
        // コンストラクタ
        //=================================================================
        /// <summary>
        /// ポップアップ画面コンストラクタ
        /// </summary>
        /// <param name="screenID">ポップアップ画面IDを表す文字列</param>
        public Popup(String screenID)
            : base(null)
        {
            // これからポップアップされる画面のスクリーンIDを取得する
            _screenID = screenID;
            // コンポーネントの初期化を行う
            this.InitializeComponent();

            // ポップアップ画面オープン前処理
            // Windows最小化を解除
            if(MainForm.GetInstance().WindowState == FormWindowState.Minimized)
            {
                // Restoring comes before the bounds check so that the bounds read next describe
                // the restored window rather than the minimized one.
                MainForm.GetInstance().WindowState = FormWindowState.Normal;
            }

            // 自分のデスクトップのrectancle取得
            Rectangle desktopBounds = MainForm.GetInstance().DesktopBounds;
            // Stays empty unless the main form is judged outside, where it becomes the centred
            // rectangle.
            Rectangle formBounds = new Rectangle();

            bool isMainFormInside = true;
            // A negative top or left edge counts as outside without consulting the individual
            // screens.
            if (desktopBounds.Top < 0 || desktopBounds.Left < 0)
            {
                isMainFormInside = false;
            }
            else
            {
                // Sum of every monitor's full width, used below as the rightmost allowed edge; for
                // example, two 1920-pixel screens give 3840.
                int desktopWidth = 0;
                foreach (Screen scr in Screen.AllScreens)
                {
                    desktopWidth += scr.Bounds.Width;
                }
                // The first screen that fully contains the window ends the search. If no screen
                // overlaps it at all, it counts as outside.
                if (!Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(desktopBounds)))
                {
                    isMainFormInside = false;
                }
                foreach (Screen scr in Screen.AllScreens)
                {
                    if (scr.WorkingArea.Contains(desktopBounds))
                    {
                        break;
                    }
                    else if (scr.WorkingArea.IntersectsWith(desktopBounds))
                    {
                        // A partly covered screen marks the window outside when the window's
                        // bottom passes that screen's working-area bottom or its right edge passes
                        // the summed width; otherwise the loop goes on to the next screen.
                        if (desktopBounds.Bottom > scr.WorkingArea.Bottom
                            || desktopBounds.Right > desktopWidth)
                        {
                            isMainFormInside = false;
                            break;
                        }
                    }
                }
            }

            // Only an outside window is moved; a window judged inside keeps its position.
            if (!isMainFormInside)
            {
                // MainFormが完全に画面内に収まっていない場合
                // 現在の作業画面を取得
                System.Windows.Forms.Screen currentScreen = Screen.FromControl(MainForm.GetInstance());
                // 作業领域から新ポップアップ画面位置と大きさを計算する
                formBounds = new Rectangle(
                    currentScreen.WorkingArea.X,
                    currentScreen.WorkingArea.Y,
                    desktopBounds.Width,
                    desktopBounds.Height);

                // Half the spare room on each axis centres the rectangle: a 1920x1040 working area
                // at (0,0) and a 1280x800 form give posX 320 and posY 120, so the form lands at
                // (320,120). A form larger than the working area gets a negative offset and
                // extends past the working area's top left.
                int posX = (currentScreen.WorkingArea.Width - formBounds.Width) / 2;
                int posY = (currentScreen.WorkingArea.Height - formBounds.Height) / 2;
                formBounds.Offset(posX, posY);
                // 計算した位置に新ポップアップ画面を置く
                MainForm.GetInstance().Location = formBounds.Location;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this.CurrentScreen != null)
            {
                String currentScreenID = this.CurrentScreen.ScreenID;
            }
            // The auto-save tooltip is hidden only when the owner is the main form, and this
            // happens before the base load runs.
            MainForm mainForm = this.Owner as MainForm;
            if (mainForm != null)
            {
                mainForm.HideAutoSaveToolTip();
            }
            base.OnLoad(e);
        }

        protected override ServiceScreenBase CreateServiceScreen()
        {
            String screenID = _screenID;
            // Without an ID no screen type can be named, so null is returned instead of attempting
            // reflection.
            if (String.IsNullOrEmpty(screenID))
            {
                // ポップアップ表示だが、画面IDが空の場合はバグ
                return null;
            }

			// The type name is built from the ID, e.g. "Setting" gives
			// "TorneBex.View.PopupSetting". An unknown name makes GetType return null and
			// CreateInstance throw. The type needs a public parameterless constructor.
			return (ServiceScreenBase)Activator.CreateInstance(Type.GetType(typeof(Popup).Namespace + "." + typeof(Popup).Name + screenID));
        }

        /// <summary>
        /// 現在表示されている画面のform off-setを返す
        /// </summary>
        protected override Rectangle GetWindowSize()
        {
            // The main form's client area is measured, not this popup's. PointToScreen converts
            // its client origin into screen coordinates; for example, a client area starting 8
            // pixels right of and 31 below a window at (100,100) gives (108,131), while the width
            // and height stay the client size.
            Rectangle clientRect = MainForm.GetInstance().ClientRectangle;
            Point p = MainForm.GetInstance().PointToScreen(clientRect.Location);

            Rectangle offsetRect = new Rectangle();
            offsetRect.X = p.X;
            offsetRect.Y = p.Y;
            offsetRect.Width = clientRect.Width;
            offsetRect.Height = clientRect.Height;

            return offsetRect;
        }

        /// <summary>
        /// PopupFormのDispose()を拡張する
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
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
    }
}
