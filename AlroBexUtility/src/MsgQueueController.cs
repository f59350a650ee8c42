/*
 * Discards queued mouse input for the calling thread by draining two message ranges with
 * PeekMessage, leaving only left-button-up messages behind.
 */
using System;
using System.Runtime.InteropServices;

namespace AlroBex.Utility
{
    /// <summary>
    /// スレッドのメッセージキューの操作
    /// </summary>
    public static class MsgQueueController
    {
        private const uint WM_MOUSEFIRST = 0x0200;
        private const uint WM_LBUTTONDOWN = 0x0201;
        private const uint WM_LBUTTONDBLCLK = 0x0203;
        private const uint WM_MOUSELAST = 0x020E;
        private const uint PM_REMOVE = 0x0001;

        /// <summary>
        /// Sequential layout mirrors the native MSG record so PeekMessage can fill it, with x and y
        /// standing for its point member.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int x;
            public int y;
        }

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out MSG msg, IntPtr hWnd, uint filterMin, uint filterMax, uint removeMsg);

        /// <summary>
        /// キューに溜まったマウスメッセージを WM_LBUTTONUP 以外すべて捨てる(処理中の連打を無効にする)
        /// </summary>
        public static void RemoveMouseMessageWithoutLButtonUp()
        {
            MSG msg;
            // A null window handle covers every window of this thread. This first pass removes
            // 0x200 to 0x201, the range below 0x202, which is left-button-up.
            while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_LBUTTONDOWN, PM_REMOVE))
            {
            }
            // Removes everything from 0x203 up to 0x20E, so the left-button-up at 0x202 stays
            // queued and a press already handled still gets its release.
            while (PeekMessage(out msg, IntPtr.Zero, WM_LBUTTONDBLCLK, WM_MOUSELAST, PM_REMOVE))
            {
            }
        }
    }
}
