/*
 * Exposes the user32 call that stops Windows from swapping an unresponsive window of this process
 * for a ghost copy.
 */
using System.Runtime.InteropServices;

namespace AlroBex.Utility
{
    /// <summary>
    /// ウィンドウのゴースト化(応答なし時の差し替え表示)の制御
    /// </summary>
    public static class GhostWindowUtility
    {
        [DllImport("user32.dll")]
        private static extern void DisableProcessWindowsGhosting();

        /// <summary>
        /// このプロセスのウィンドウをゴースト化させない
        /// </summary>
        public static void DisableGhosting()
        {
            // Applies to the whole process from then on; nothing here turns ghosting back on.
            DisableProcessWindowsGhosting();
        }
    }
}
