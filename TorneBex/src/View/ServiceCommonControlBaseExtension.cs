/*
 * Suspends and resumes painting of a ServiceCommonControlBase with the Win32 WM_SETREDRAW message,
 * so a batch of changes causes no intermediate repaints; BeginControlUpdate and EndControlUpdate
 * are meant to be called as a pair.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ServiceApp.Common.CustomUserControl;

namespace TorneBex.View
{
    internal static class ServiceCommonControlBaseExtension
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        private static int WM_SETREDRAW = 0x000b;

        private static int Win32False = 0;
        private static int Win32True = 1;

        internal static void BeginControlUpdate(this ServiceCommonControlBase control)
        {
            SendMessage(control.Handle, WM_SETREDRAW, Win32False, 0);
        }

        internal static void EndControlUpdate(this ServiceCommonControlBase control)
        {
            // Re-enabling redraw does not repaint what changed meanwhile, so Invalidate(true)
            // repaints the control and its children.
            SendMessage(control.Handle, WM_SETREDRAW, Win32True, 0);
            control.Invalidate(true);
        }

    }
}
