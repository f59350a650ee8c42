/*
 * Shows a wait animation form on a separate STA background thread while an action runs. Show
 * starts that thread and blocks on startEvent until the form's first activation or a failure to
 * create it. Execute then runs the action on a thread-pool thread through delegate BeginInvoke,
 * blocks on actionEvent and rethrows any exception the action threw, while ExecuteWithoutWaitOne
 * runs the action on the caller's thread. Either way Dispose closes the form by marshalling a
 * DialogResult onto the animation thread and drops the action, so an instance runs once and a
 * second call returns at once.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using TorneBex.Controller;
using TorneBex.Model;
using AlroBex.Utility;
using ServiceApp.Common.Controller;
using AlroBex.Core;
using ServiceApp.YAHomePC.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Interfaces;
using NorsaVex.Log;


namespace TorneBex.View
{
    /// <summary>
    /// ウエイトサークルフォームを表示し、
    /// 渡されたActionを実行する。
    /// </summary>
    class WaitCircle
    {
        #region Fields

        /// <summary>
        /// Volatile because the animation thread assigns and clears it while the calling thread
        /// reads it in Close.
        /// </summary>
        private volatile WaitCircleForm form;
        private ManualResetEvent startEvent;
        private ManualResetEvent actionEvent;
        /// <summary>
        /// Keeps Show from starting a second animation thread.
        /// </summary>
        private bool showed;
        private volatile bool closing;
        private Form ownerForm;
        private Thread thread;
        private Action action;
        private Exception actionEx;
        /// <summary>
        /// Set by Run when the form cannot be created or shown; Execute then rethrows it instead of
        /// running the action, and Close skips the Invoke.
        /// </summary>
        private ServiceAppException exPlayAnimate;

        #endregion

        #region Properties

        public WaitCircleForm Form
        {
            get { return form; }
        }
        // フォーム最前面指定設定用プロパティ
        private bool _waitCircleFormTopMost;
        /// <summary>
        /// Applied only on the form's first activation, so it must be set before Execute or
        /// ExecuteWithoutWaitOne.
        /// </summary>
        public bool WaitCircleFormTopMost
        {
                  set { _waitCircleFormTopMost = value; }
        }

        #endregion

        #region Constructor

        public WaitCircle(Action act)
        {
            this.action = act;
            this.actionEx = null;
        }

        #endregion

        #region Method

        public void Execute(Form owner)
        {
            if (this.action == null)
            {
                return;
            }
            try
            {
                Show(owner);

                if (this.exPlayAnimate != null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.PRATICE, "throw exPlayAnimate.");
                    throw this.exPlayAnimate;
                }
                actionEvent = new ManualResetEvent(false);
                action.BeginInvoke(new AsyncCallback(this.actionCallback), null);

                actionEvent.WaitOne();
                if (actionEx != null)
                    throw actionEx;
            }
            finally
            {
                Dispose();
            }
        }

        public void ExecuteWithoutWaitOne(Form owner)
        {
            if (this.action == null)
            {
                return;
            }
            try
            {
                Show(owner);

                // Runs on the caller's thread; the mouse message call after it runs only if the
                // action returns without throwing.
                action.Invoke();
                MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
            }
            finally
            {
                Dispose();
            }
        }

        private void Show(Form owner)
        {
            if (showed)
                return;
            showed = true;

            this.startEvent = new ManualResetEvent(false);
            this.ownerForm = owner;
            this.thread = new Thread(new ThreadStart(this.Run));
            this.thread.IsBackground = true;
            this.thread.SetApartmentState(ApartmentState.STA);
            this.thread.Start();
            // Released by form_Activated, or by Run's catch when the form setup fails.
            this.startEvent.WaitOne();
        }

        private void Run()
        {
            try
            {
                this.form = CreateWaitCircleForm();
                this.form.Activated += new EventHandler(form_Activated);
                // The form starts fully transparent.
                this.form.Opacity = 0;
                if (this.ownerForm != null)
                {
                    this.form.StartPosition = FormStartPosition.Manual;
                    this.form.Left = this.ownerForm.Left;
                    this.form.Top = this.ownerForm.Top;
                    // Covers the owner's bounds; with no owner, the whole primary screen from its
                    // top-left corner.
                    this.form.Size = new System.Drawing.Size(this.ownerForm.Right - this.ownerForm.Left, this.ownerForm.Bottom - this.ownerForm.Top);
                }
                else
                {
                    this.form.StartPosition = FormStartPosition.Manual;
                    this.form.Left = 0;
                    this.form.Top = 0;
                    this.form.Size = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                }
                // ShowDialog runs this thread's message loop until Close sets DialogResult.
                this.form.ShowDialog();
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message.ToString());
                this.exPlayAnimate = new ServiceAppException((Errorlevel)(-1), (ErrorCode)(-1));
                this.startEvent.Set();
            }
            finally
            {
                if (this.form != null)
                {
                    this.form.Dispose();
                }
                this.form = null;
            }
        }

        /// <summary>
        /// ウエイトサークルフォームの終了
        /// </summary>
        private void Close()
        {
            // Set first so that a later Dispose does not call Close again.
            this.closing = true;

            LogWriterCS.Instance.WriteLog(LogLevel.KARTE, string.Format("exPlayAnimate is null? [{0}].", (exPlayAnimate == null) ? "Yes" : "No"));

            if (this.form != null)
            {
                if (this.exPlayAnimate == null)
                {
                    // The form belongs to the animation thread, so the close must be marshalled
                    // through Invoke. Setting DialogResult ends its ShowDialog even while another
                    // modal form is active.
                    this.form.Invoke(new MethodInvoker(() => this.form.DialogResult = DialogResult.Cancel));
                }
            }
        }

        private void Dispose()
        {
            if (!this.closing)
            {
                Close();
            }

            this.action = null;
        }

        private void form_Activated(object sender, EventArgs e)
        {
            if (this.form != null)
            {
                // Unsubscribed at once, so only the first activation applies TopMost and releases
                // Show.
                this.form.Activated -= new EventHandler(form_Activated);
                this.form.TopMost = _waitCircleFormTopMost;
                this.form.BringToFront();
                this.startEvent.Set();
            }
        }

        private void actionCallback(IAsyncResult ar)
        {
            try
            {
                action.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                actionEx = ex;
            }
            // EndInvoke rethrows the action's exception on this thread-pool thread; it is stored
            // for Execute, and actionEvent is set in every case so Execute always wakes.
            actionEvent.Set();
        }
        protected virtual WaitCircleForm CreateWaitCircleForm()
        {
            // Called on the animation thread; subclasses override it to supply another
            // WaitCircleForm.
            return new WaitCircleForm();
        }

        #endregion
    }
}
