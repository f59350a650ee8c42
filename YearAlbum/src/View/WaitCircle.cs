/*
 * Runs an action while a WaitCircleForm is shown modally on its own STA thread, covering the owner
 * form's bounds or the primary screen. Show starts that thread and blocks until the form is
 * activated or its creation fails. Execute then runs the action through BeginInvoke, waits for it
 * to finish, and rethrows any error it raised. ExecuteWithoutWaitOne instead runs the action
 * directly on the calling thread. Both methods end with Dispose, which closes the form through
 * Invoke and clears the action, so each instance can run its action only once.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Utility;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
    /// <summary>
    /// プログレスバー
    /// </summary>
    class WaitCircle
    {
        /// <summary>
        /// Volatile because the form thread writes this field while the calling thread reads it in
        /// Close.
        /// </summary>
        private volatile WaitCircleForm form;
        /// <summary>
        /// Set by form_Activated, or by Run when creating the form fails, and this releases the
        /// wait in Show.
        /// </summary>
        private ManualResetEvent startEvent;
        /// <summary>
        /// Set by actionCallback after the action ends, whether it succeeded or threw.
        /// </summary>
        private ManualResetEvent actionEvent;

        /// <summary>
        /// 最前者の設定
        /// </summary>
        public bool WaitCircleFormTopMost { set { _waitCircleFormTopMost = value; } }

        /// <summary>
        /// 表示済みかどうか
        /// </summary>
        private bool showed;

        /// <summary>
        /// 終了済みかどうか
        /// </summary>
        private volatile bool closing;

        /// <summary>
        /// オーナーフォーム
        /// </summary>
        private Form ownerForm;

        /// <summary>
        /// スレッド
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 実行するメソッド
        /// </summary>
        private Action action;

        /// <summary>
        /// 実行中の例外
        /// </summary>
        private Exception actionEx;

        /// <summary>
        /// プログレスコントロール作成中の例外
        /// </summary>
        private ServiceAppException exPlayAnimate;

        /// <summary>
        /// プログレスウィンドウの最前面設定
        /// </summary>
        private bool _waitCircleFormTopMost;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="act">処理が終わるまで最前面で表示するフォームのアクション</param>
        public WaitCircle(Action act)
        {
            // With a null act, both Execute methods return at once without showing the form.
            this.action = act;
            this.actionEx = null;
        }

        /// <summary>
        /// Actionを実行する
        /// </summary>
        /// <param name="owner">フォーム</param>
        public void Execute(Form owner)
        {
            if (action == null) return;

            try
            {
                Show(owner);

                // If the form could not be created, Execute throws before the action runs, and the
                // finally still calls Dispose.
                if(exPlayAnimate!=null)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "throw exPlayAnimate.");
                    throw exPlayAnimate;
                }

                actionEvent = new ManualResetEvent(false);

                // The action runs on another thread while this thread blocks below. The wait form
                // keeps running on its own thread in the meantime.
                action.BeginInvoke(actionCallback, null);

                actionEvent.WaitOne();

                if (actionEx != null)
                {
                    // An exception from the action is raised here on the caller's thread. A
                    // ConfigurationException stored by Run is raised here as well, after the
                    // action has finished.
                    throw actionEx;
                }
            }
            finally
            {
                Dispose();
            }
        }

        /// <summary>
        /// Actionを実行する（イベントは行わない）
        /// </summary>
        /// <param name="owner">フォーム</param>
        public void ExecuteWithoutWaitOne(Form owner)
        {
            if (action == null) return;

            try
            {
                Show(owner);
                
                // This runs on the calling thread, while the form stays responsive on its own
                // thread.
                action.Invoke();

                // This runs only when the action returns normally; after an exception the step is
                // skipped.
                MsgQueueController.RemoveMouseMessageWithoutLButtonUp();
            }
            finally
            {
                Dispose();
            }
        }

        /// <summary>
        /// 表示
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        private void Show(Form owner)
        {
            // Later calls do nothing, so at most one form and one thread exist per instance.
            if (showed) return;
            showed = true;

            startEvent = new ManualResetEvent(false);
            ownerForm = owner;

            thread = new Thread(Run);
            thread.IsBackground = true;
            // The form's thread needs STA because Windows Forms requires it.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // The calling thread blocks until the form is activated or Run reports a failure.
            startEvent.WaitOne();
        }

        /// <summary>
        /// プログレスバーの表示・非表示
        /// </summary>
        private void Run()
        {
            try
            {
                form = new WaitCircleForm();

                form.Activated += form_Activated;

                form.Opacity = 0;
                // The form covers the owner's bounds. For example, an owner with Left 100 and
                // Right 900 gives a width of 800.
                if (ownerForm != null)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Left = ownerForm.Left;
                    form.Top = ownerForm.Top;
                    form.Size = new System.Drawing.Size(ownerForm.Right - ownerForm.Left
                        , ownerForm.Bottom - ownerForm.Top);
                }
                else
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Left = 0;
                    form.Top = 0;
                    form.Size = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width,Screen.PrimaryScreen.Bounds.Height);
                }

                // ShowDialog blocks this thread and runs its message loop until Close is invoked.
                form.ShowDialog();
            }
            catch(ConfigurationException cx)
            {
                // This is stored in actionEx rather than exPlayAnimate, so Execute still runs the
                // action and throws it afterwards unless the action throws first.
                // ExecuteWithoutWaitOne never throws it.
                this.actionEx = cx;
                startEvent.Set();
            }
            catch(Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.EXCEPTION, ex.Message.ToString());
                // The level and code are both the value -1 cast to their types.
                exPlayAnimate = new ServiceAppException((Errorlevel)(-1)
                    , (ErrorCode)(-1));
                startEvent.Set();
            }
            finally
            {
                // The form is disposed on its own thread once ShowDialog returns or fails.
                if (form != null)
                {
                    form.Dispose();
                }
                form = null;
            }
        }

        /// <summary>
        /// プログレスバー終了
        /// </summary>
        private void Close()
        {
            closing = true;
            LogWriterCS.Instance.WriteLog(LogLevel.INFO
                , string.Format("exPlayAnimate is null? [{0}]."
                , exPlayAnimate == null ? "Yes":"No"));
            // Invoke runs Close on the form's thread. It is skipped when form creation failed or
            // the form has already been cleared.
            if (form != null && exPlayAnimate == null)
            {
                form.Invoke(new MethodInvoker(form.Close));
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        private void Dispose()
        {
            // The closing flag keeps a second call from invoking Close again.
            if (!closing)
            {
                Close();
            }
            // The action is cleared, so any later Execute call returns immediately.
            action = null;
        }

        /// <summary>
        /// プログレスコントロールのアクティベイト時イベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント</param>
        void form_Activated(object sender, EventArgs e)
        {
            if (form != null)
            {
                // The handler unsubscribes itself so that only the first activation sets
                // startEvent.
                form.Activated -= form_Activated;
                // TopMost is taken from the setting at activation time; setting
                // WaitCircleFormTopMost after Show has no effect.
                form.TopMost = _waitCircleFormTopMost;
                form.BringToFront();
                startEvent.Set();
            }
        }

        /// <summary>
        /// アクションのコールバック予約メソッド
        /// </summary>
        /// <param name="ar">IAsyncResult</param>
        void actionCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke rethrows any exception from the action, and the catch keeps it for
                // Execute to raise.
                action.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                this.actionEx = ex;
            }
            // This is set even after an exception, so Execute never waits forever.
            actionEvent.Set();
        }
    }

}
