using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace YearAlbum.View
{
    /// <summary>
    /// MPBServiceCommonのControl派生クラスの拡張メソッド定義クラス
    /// </summary>
    internal static class ServiceCommonControlBaseExtension
    {
        /// <summary>
        /// WM_SETREDRAW
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Win32 False
        /// </summary>
        private const int Win32False = 0;

        /// <summary>
        /// Win32 True
        /// </summary>
        private const int Win32True = 1;

        /// <summary>
        /// SendMessage from User32.dll
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="wParam">パラメータ</param>
        /// <param name="lParam">パラメータ</param>
        /// <returns>処理戻し値</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Update処理前に呼び出す。
        /// </summary>
        /// <param name="control">実行対象Control</param>
        internal static void BeginControlUpdate(this ServiceApp.Common.CustomUserControl.ServiceCommonControlBase control)
        {
            // WM_SETREDRAW with wParam 0 stops the window from repainting until redraw is switched
            // back on. Every call must be paired with EndControlUpdate, or the control stays
            // frozen on screen. Reading Handle creates the window handle if it does not exist yet.
            SendMessage(control.Handle, ServiceCommonControlBaseExtension.WM_SETREDRAW, ServiceCommonControlBaseExtension.Win32False, 0);
        }

        /// <summary>
        /// Update処理後に呼び出す。
        /// </summary>
        /// <param name="control">実行対象Control</param>
        internal static void EndControlUpdate(this ServiceApp.Common.CustomUserControl.ServiceCommonControlBase control)
        {
            // Turning redraw back on does not repaint what changed while it was off, so the whole
            // control and its children are invalidated right after.
            SendMessage(control.Handle, ServiceCommonControlBaseExtension.WM_SETREDRAW, ServiceCommonControlBaseExtension.Win32True, 0);
            control.Invalidate(true);
        }
    }
}
