/*
 * Provides an inactivity timeout for forms: a WinForms timer that is restarted while it runs by
 * dialog keys, a mouse hook or a posted WM_TIMERRESET message. The hook handle and its event are
 * static, so a single hook on the thread serves every form, and each form listens between Load and
 * FormClosed. When the timer fires, TimeOutProcess may cancel the timeout, and ProcessExitConfirm
 * must set Cancel to true for the application to exit. GetExitCode maps the many ExitCode aliases
 * onto exit values 0, 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace ServiceApp.Common.Screen
{
    public class ServiceFormBase : FixedAutoScaleForm
    {
        /// <summary>
        /// Aliases reuse the first six values. So every Error alias maps to 2, the Cancel aliases
        /// to 1, and Normal and Setting to 0. Force, ForceOKAtCancelOrder and Home (6, 7 and 8)
        /// fall to the default of 2.
        /// </summary>
        public enum ExitCode
        {
            Error,
            Cancel,
            Back,
            Suspend,
            Complete,
            Back2Top,
            ERROR = Error, InitialError = Error, AbortSystem = Error, STK_EXIT_FAIL = Error, NULL = Error, None = Error, WarningExit = Error,
            OKAtCancel = Cancel, STK_EXIT_CANCEL = Cancel, Default = Cancel,
            Normal = Complete,
            Force = 6, ForceOKAtCancelOrder = 7, Home = 8, Setting = Complete
        }

        /// <summary>
        /// Processing is an alias of Moving, so the two cannot be told apart.
        /// </summary>
        public enum FormState
        {
            Moving,
            MovingEnd,
            Processing = Moving
        }

        #region メッセージ処理定義

        private const int WH_MOUSE = 7;
		private const int HC_ACTION = 0;

		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_RBUTTONDOWN = 0x204;
		private const int WM_MBUTTONDOWN = 0x207;
		private const int WM_XBUTTONDOWN = 0x20B;
		private const int WM_MOUSEWHEEL = 0x20A;
		private const int WM_USER = 0x0400;
		/// <summary>
		/// Posting this message to the form's window restarts a running timeout timer in WndProc.
		/// </summary>
		public const int WM_TIMERRESET = WM_USER + 1;

		[DllImport("Kernel32.dll", CharSet = CharSet.Auto,
		CallingConvention = CallingConvention.StdCall, EntryPoint = "GetCurrentThreadId")]
		static extern int GetCurrentThreadId();
		[DllImport("user32.dll",CharSet = CharSet.Auto,
		CallingConvention = CallingConvention.StdCall ,EntryPoint="SetWindowsHookEx")]
		static extern int SetWindowsHookEx(int idHook,HookProc lpfn, IntPtr hInstance, int threadId);
		[DllImport("user32.dll", CharSet = CharSet.Auto, 
			CallingConvention = CallingConvention.StdCall, EntryPoint = "UnhookWindowsHookEx")]
		static extern bool UnhookWindowsHookEx(int idHook);
		[DllImport("user32.dll", CharSet = CharSet.Auto,
			CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextHookEx")]
		static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

		private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Hooks the calling thread only, using a zero module handle and the current thread id. The
		/// handle is kept in the static _hHook, so a repeat call only logs an error. The delegate
		/// is held in a static field so the garbage collector cannot reclaim it while native code
		/// still holds its pointer.
		/// </summary>
		protected static void SetMouseHook()
		{
			if (_hHook != 0)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Already SetWindowsHookEx called.");
				return;
			}

			MouseHookProcedure = new HookProc(MouseHookProc);

            _hHook = SetWindowsHookEx( WH_MOUSE, MouseHookProcedure, IntPtr.Zero, GetCurrentThreadId());
			if (_hHook == 0)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Mouse Event Hook Error.");
			}
        }

        /// <summary>
        /// Raised by the hook for button presses and wheel turns. Every loaded, unclosed form
        /// subscribes, so one click restarts the running timers of all of them.
        /// </summary>
        static event Action GlobalMouseEvent;

        private static HookProc MouseHookProcedure;

        /// <summary>
        /// Only HC_ACTION notifications are inspected, and wParam carries the mouse message.
        /// CallNextHookEx runs in finally, so the rest of the hook chain still sees the message
        /// even if a subscriber throws.
        /// </summary>
        static int MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int ret = 0;
            try
            {
                if (nCode == HC_ACTION)
                {
                    switch (wParam.ToInt32())
                    {
                        case WM_LBUTTONDOWN:
                        case WM_RBUTTONDOWN:
                        case WM_MBUTTONDOWN:
                        case WM_MOUSEWHEEL:
                        case WM_XBUTTONDOWN:
                            if (GlobalMouseEvent != null)
                            {
                                GlobalMouseEvent();
                            }
                            break;
                    }
                }
            }
            finally
            {
                ret = CallNextHookEx(_hHook, nCode, wParam, lParam);
            }

            return ret;
        }

		/// <summary>
		/// If unhooking fails, the handle is kept and an error is logged, so SetMouseHook still
		/// treats the hook as installed.
		/// </summary>
		protected static void UnHookMouseHook()
		{
			if (_hHook == 0)
			{
				return;
			}

			bool ret = UnhookWindowsHookEx(_hHook);
			if (!ret)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, "Mouse Event Unhook Error.");
				return;
			}

			_hHook = 0;
        }

		#endregion

        /// <summary>
        /// Both DoTimeout and a non-zero TimeOutInterval are needed for the timer to start. The
        /// interval is in milliseconds and is cast to int for Timer.Interval.
        /// </summary>
        public bool DoTimeout { get; set; }

        public uint TimeOutInterval { get; set; }

		public bool ShowExitConfirmPopup { get; set; }
		
		public bool AfterConfirmRestartTimer { get; set; }

        public ExitCode TimeoutExitCode { get; set; }

        public bool TimeoutOrderCancel { get; set; }

        /// <summary>
        /// Raised first when the timer fires; a handler that sets Cancel ends the timeout handling
        /// without exiting.
        /// </summary>
        public event CancelEventHandler TimeOutProcess;

		/// <summary>
		/// Cancel is read the other way round here: it must be set to true for the application to
		/// exit. With no handler, a timeout never exits.
		/// </summary>
		public event CancelEventHandler ProcessExitConfirm;

        private FormState _formStateIndicator = FormState.MovingEnd;
        public FormState FormStateIndicator
        {
            get { return _formStateIndicator; }
            set { _formStateIndicator = value; }
        }

		private static int _hHook = 0;

		/// <summary>
		/// Defaults: timeouts off, and a timeout exit code of Cancel, which maps to exit value 1.
		/// </summary>
		public ServiceFormBase()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG);
			try
			{
				InitializeComponent();

				DoTimeout = false;
				ShowExitConfirmPopup = false;
                TimeoutExitCode = ExitCode.Cancel;
                AfterConfirmRestartTimer = false;
                TimeoutOrderCancel = true;
            }
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LEAVE);
			}
		}

		/// <summary>
		/// Keys that reach dialog-key processing restart a running timer from a full interval. A
		/// stopped timer stays stopped.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG);
			try
			{
				if (timer.Enabled)
				{
					timer.Stop();
					timer.Start();

					string strForm, strScreenID;
					GetScreenId(out strForm, out strScreenID);
					LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Timeout timer restart.(form={0}, screenID={1})", strForm, strScreenID));
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LEAVE);
			}

			return base.ProcessDialogKey(keyData);
		}

		private void ServiceFormBase_Load(object sender, EventArgs e)
		{
            GlobalMouseEvent += new Action(MouseEvent);
		}

		private void ServiceFormBase_FormClosed(object sender, FormClosedEventArgs e)
		{
            GlobalMouseEvent -= new Action(MouseEvent);
		}
		
		/// <summary>
		/// Stops the timer first, so a repeat call restarts the countdown.
		/// </summary>
		public void StartTimeOutTimer()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG);
			try
			{
				if (timer.Enabled)
				{
					timer.Stop();
				}

				if (!DoTimeout || TimeOutInterval == 0)
				{
					return;
				}

                timer.Interval = (int)TimeOutInterval;
				timer.Start();

				string strForm, strScreenID;
				GetScreenId(out strForm, out strScreenID);
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Timeout timer start.(form={0}, screenID={1})", strForm, strScreenID));
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LEAVE);
			}
		}

		public void StopTimeOutTimer()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG);
			try
			{
				if (timer.Enabled)
				{
					timer.Stop();

					string strForm, strScreenID;
					GetScreenId(out strForm, out strScreenID);
					LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Timeout timer stop.(form={0}, screenID={1})", strForm, strScreenID));
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LEAVE);
			}
		}

		protected void MouseEvent()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG);
			try
			{
				if (timer.Enabled)
				{
					timer.Stop();
					timer.Start();

					string strForm, strScreenID;
					GetScreenId(out strForm, out strScreenID);
					LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Timeout timer restart.(form={0}, screenID={1})", strForm, strScreenID));
				}
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LEAVE);
			}
		}

		/// <summary>
		/// The timer is stopped at once, so a timeout fires only once until StartTimeOutTimer runs
		/// again. Example: if ProcessExitConfirm sets Cancel and TimeoutExitCode is Cancel,
		/// ExitCode becomes 1 before Application.Exit.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG);
			try
			{
				timer.Stop();
				if (!DoTimeout || IsDisposed)
				{
					return;
				}

				string strForm, strScreenID;
				GetScreenId(out strForm, out strScreenID);
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("{0} call timeout. (ScreenId = {1})", strForm, strScreenID));

				if (TimeOutProcess != null)
				{
					CancelEventArgs e2 = new CancelEventArgs();
					TimeOutProcess(this, e2);
					if (e2.Cancel)
					{
						return;
					}
				}

				bool bExit = false;

				if (ProcessExitConfirm != null)
				{
                    CancelEventArgs e3 = new CancelEventArgs(false);
                    ProcessExitConfirm(this, e3);
					bExit = e3.Cancel;
				}

				if (!bExit)
				{
					return;
				}

				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Exit process by timeout. (Form={0}, ScreenId={1})", strForm ,strScreenID) );
				Environment.ExitCode = GetExitCode(TimeoutExitCode);
				Application.Exit();
            }
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
				throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.Fatal, ServiceApp.Common.Exception.ErrorCode.Argument, "Time out process error.");
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.LEAVE);
			}
		}

        /// <summary>
        /// Used only for log text. Forms other than MainFormBase or PopupBase, or a form with no
        /// current screen, give empty strings.
        /// </summary>
        protected void GetScreenId(out string formName, out string screenId)
        {
            screenId = string.Empty;
            formName = string.Empty;

            if (this is MainFormBase)
            {
                formName = "MainForm";

                if (((MainFormBase)this).CurPageScreen != null)
                {
                    screenId = ((MainFormBase)this).CurPageScreen.ScreenID;
                }
            }
            else if (this is PopupBase)
            {
                formName = "Popup";

                if (((PopupBase)this).CurrentScreen != null)
                {
                    screenId = ((PopupBase)this).CurrentScreen.ScreenID;
                }
            }
        }

        /// <summary>
        /// The restart happens only if the timer is already running; the message still goes on to
        /// base processing.
        /// </summary>
        protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_TIMERRESET && timer.Enabled)
			{
				timer.Stop();
				timer.Start();
				string strForm, strScreenID;
				GetScreenId(out strForm, out strScreenID);
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, string.Format("Timeout timer restart.(form={0}, screenID={1})", strForm, strScreenID));
			}

			base.WndProc(ref m);
		}

        /// <summary>
        /// A move sets Moving. The end of a move or resize, or activation, sets MovingEnd again.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            this._formStateIndicator = FormState.Moving;
            base.OnMove(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            _formStateIndicator = FormState.MovingEnd;
            base.OnResizeEnd(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            _formStateIndicator = FormState.MovingEnd;
            base.OnActivated(e);
        }

        #region util

        /// <summary>
        /// Completion maps to 0, and cancel, back, suspend and back-to-top map to 1. Every other
        /// value maps to 2.
        /// </summary>
        public static int GetExitCode(ExitCode exitCode)
		{
			switch (exitCode)
			{
				case ExitCode.Complete:
					return 0;
				case ExitCode.Cancel:
				case ExitCode.Back:
				case ExitCode.Suspend:
                case ExitCode.Back2Top:
					return 1;
				case ExitCode.Error:
				default:
					return 2;
			}
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード 

		System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The timer is created inside components, so Dispose releases it. Its interval is set
        /// later by StartTimeOutTimer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ServiceFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(775, 561);
            this.DoubleBuffered = true;
            this.Name = "ServiceFormBase";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.ServiceFormBase_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ServiceFormBase_FormClosed);
            this.ResumeLayout(false);

        }
        
        private System.Windows.Forms.Timer timer;

		#endregion
	}
}
