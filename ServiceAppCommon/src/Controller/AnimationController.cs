/*
 * Starts and stops an external animation program as a child process, and sends Win32 window
 * messages to animation windows. StartMediaDataCopyAnimation builds a command line from a spool
 * path, a screen position and the host's name, then keeps the started Process in a field.
 * EndMediaDataCopyAnimation later kills and releases that same Process, so the two are meant to be
 * called as a start-then-end pair. Starting again releases the earlier Process object without
 * killing it. Public methods log their enter and leave in finally blocks.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Controller
{
    public class AnimationController : Template.DisposableBase
    {
        /// <summary>
        /// Signature matches the callback EnumWindows expects; the second argument receives the
        /// lParam given to EnumWindows, here a process id.
        /// </summary>
        private delegate Int32 EnumerateWindowsCallback(IntPtr hWnd, uint targetProcId);

        #region Win32API extern method

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern UInt32 SendMessage(IntPtr hWnd, UInt32 uMsg, UInt32 wParam, UInt32 lParam);

        [DllImport("user32")]
        static extern int EnumWindows(EnumerateWindowsCallback lpEnumFunc, uint lParam);

        [DllImport("user32.dll")]
        static extern UInt32 GetWindowThreadProcessId(IntPtr hWnd, ref UInt32 procId);

        #endregion

        #region Consts (Win32API param)

        /// <summary>
        /// Message ids are offsets from WM_USER (0x0400), the base of the application-defined
        /// range, so the sender and the receiving window have to agree on them.
        /// </summary>
        private const UInt32 WM_MEDIACOPY_ANIMATION_END = 0x0400 + 1;

        private const UInt32 WM_MEDIACHECK_ANIMATION_START = 0x0400 + 2;
        private const UInt32 WM_MEDIACHECK_ANIMATION_END = 0x0400 + 3;

        #endregion

        /// <summary>
        /// Process handles kept between calls, null when none is held; in this class only Dispose
        /// touches _mediaCheckProcess.
        /// </summary>
        private Process _mediaCheckProcess = null;
        private Process _mediaCopyProcess = null;

        /// <summary>
        /// Fixed pixel size of the copy animation, built from the constants below, for callers
        /// placing it at topleftPos.
        /// </summary>
        public Size MediaCopyAnimationSize
        {
            get
            {
                return new Size(MEDIACOPY_ANIMATION_WIDTH, MEDIACOPY_ANIMATION_HEIGHT);
            }
        }

        #region

        private const int MEDIACOPY_ANIMATION_WIDTH = 865;
        private const int MEDIACOPY_ANIMATION_HEIGHT = 349;

        #endregion

        /// <summary>
        /// リソース開放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_mediaCheckProcess != null)
                {
                    _mediaCheckProcess.Dispose();
                    _mediaCheckProcess = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks up the process that owns hWnd. If it is targetProcId, it sends
        /// WM_MEDIACHECK_ANIMATION_END and returns 0, otherwise it returns 1. SendMessage waits
        /// until the window has handled the message. Used as an EnumWindows callback, the 0 stops
        /// enumeration at the first matching window.
        /// </summary>
        public Int32 SendCheckAnimationEndMessage(IntPtr hWnd, uint targetProcId)
        {
            uint procId = 0;

            GetWindowThreadProcessId(hWnd, ref procId);

            if (procId == targetProcId)
            {
                SendMessage(hWnd, WM_MEDIACHECK_ANIMATION_END, 0, 0);
                return 0;
            }

            return 1;
        }

        public void StartMediaDataCopyAnimation(Point topleftPos, string orderSpoolPath, string receptionNo, string workingDir, ServiceApp.Common.Data.AnimationData.MediaCopyAnimationType mediaCopyAnimType, string mediaCopyAnimationExePath)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DebugRelease, NorsaVex.Interfaces.LogMessage.Enter);
            try
            {
                // None starts nothing and leaves any existing process as it is.
                if (ServiceApp.Common.Data.AnimationData.MediaCopyAnimationType.None == mediaCopyAnimType)
                {
                    return;
                }

                // Plain concatenation, so orderSpoolPath needs a trailing separator: "D:\spool\" +
                // "123" gives "D:\spool\123\SelfReceptionImageInformation.csv".
                string animationFile = orderSpoolPath + receptionNo + "\\SelfReceptionImageInformation.csv";
                // With position (10, 20) and host "Host.exe", this gives "\"...csv\" 10 20 Host
                // 1". The file path is quoted so that spaces survive.
                string animationParam = string.Format("\"{0}\" {1} {2} {3} 1",
                    animationFile, topleftPos.X.ToString(), topleftPos.Y, GetExeFileNameWithoutExt());

                if (_mediaCopyProcess != null)
                {
                    _mediaCopyProcess.Dispose();
                    _mediaCopyProcess = null;
                }

                string animationAppName = mediaCopyAnimationExePath;

                // The check runs before any Process exists, so a missing exe becomes a
                // ServiceAppException with FileNotFound; the finally still logs leave.
                if (!File.Exists(animationAppName))
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound,
                        string.Format("file not found {0}", animationAppName));
                }

                _mediaCopyProcess = new Process();
                // Quoted so an exe path containing spaces is taken as one file name.
                _mediaCopyProcess.StartInfo.FileName = "\"" + animationAppName + "\"";
                _mediaCopyProcess.StartInfo.Arguments = animationParam;
                _mediaCopyProcess.StartInfo.WorkingDirectory = workingDir;

                _mediaCopyProcess.Start();
                //タイミングによってはMainFormのハンドルがまだ取得できないので、Mainform側から通知する
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DebugRelease, NorsaVex.Interfaces.LogMessage.Leave);
            }
        }

        public void EndMediaDataCopyAnimation()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DebugRelease, NorsaVex.Interfaces.LogMessage.Enter);
            try
            {
                if (null != _mediaCopyProcess)
                {
                    // Kill only while the process still runs. WaitForExit blocks until it has
                    // ended, so the handle is disposed only after exit.
                    if (!_mediaCopyProcess.HasExited)
                    {
                        _mediaCopyProcess.Kill();
                        _mediaCopyProcess.WaitForExit();
                    }
                    _mediaCopyProcess.Dispose();
                    _mediaCopyProcess = null;
                }
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DebugRelease, NorsaVex.Interfaces.LogMessage.Leave);
            }
        }

        #region Private Fuctions

        /// <summary>
        /// Uses the current AppDomain's friendly name with its extension stripped, e.g. "Host.exe"
        /// becomes "Host", and passes it to the animation as its last named argument.
        /// </summary>
        private string GetExeFileNameWithoutExt()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DebugRelease, NorsaVex.Interfaces.LogMessage.Enter);
            try
            {
                return Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DebugRelease, NorsaVex.Interfaces.LogMessage.Leave);
            }
        }

        #endregion
    }
}
