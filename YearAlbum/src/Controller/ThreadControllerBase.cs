/*
 * Runs one overridable unit of work, DoProcess, on a background thread and reports the outcome
 * through the ThreadCompleted event. StartProcess resets a manual-reset event and starts the
 * thread. InvokeDoProcess runs the work, turns any exception into a ServiceAppException stored on
 * the args, sets the event and notifies the handlers. Stop requests set the shared _requireExit
 * flag and wait on that event for up to ThreadTimeOut, aborting the thread if it is still busy.
 * Dispose performs the same stop before closing the event, and after that the start and stop
 * methods throw.
 */
using System;
using System.Diagnostics.Contracts;
using System.Threading;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Template;
using YearAlbum.Utility;

namespace YearAlbum.Controller
{
    /// <summary>
    /// 非同期処理を行うコントローラの雛形
    /// </summary>
    public class ThreadControllerBase<TArgs> : DisposableBase where TArgs : ThreadCompleteEventArgs, new()
    {
        /// <summary>
        /// 非同期処理・スレッドのタイムアウト時間
        /// </summary>
        protected virtual int ThreadTimeOut
        {
            get
            {
                // 30000 ms is 30 seconds. Subclasses can override it, and the same value is both
                // the stop wait limit and the figure quoted in the timeout error text.
                return 30000;
            }
        }
        private Thread _thread;
        /// <summary>
        /// Set only by a stop request and not cleared in this class, so once a stop has been
        /// requested, later stop calls return at once. It is volatile so the worker thread sees the
        /// write without a lock.
        /// </summary>
        protected volatile bool _requireExit;
        /// <summary>
        /// Starts signalled, so a wait made before any start does not block. StartProcess resets it
        /// and InvokeDoProcess sets it when the work ends.
        /// </summary>
        protected ManualResetEvent _completeSignal = new ManualResetEvent(true);

        public event ThreadCompleteEventHandler<TArgs> ThreadCompleted;
        private ServiceApp.Common.Exception.ServiceAppException _occuredException;
        private bool _disposed;

        /// <summary>
        /// デフォルトコンストラクタをプロテクテッド修飾子に指定
        /// </summary>
        protected ThreadControllerBase()
        {
            return;
        }

        /// <summary>
        /// 処理を開始します
        /// </summary>
        public virtual void StartProcess()
        {
            LogWriterCS.Instance.WriteLog();

            try
            {
                ThrowExceptionIfDisposed();

                // The reset comes before the thread starts, so a waiter cannot see a signal left
                // over from a previous run.
                _completeSignal.Reset();
                _thread = new Thread(this.InvokeDoProcess);
                _thread.IsBackground = true;
                _thread.Start();
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        /// <summary>
        /// スレッド内処理を中断し、強制的にスレッドを終了させます
        /// </summary>
        public void RequestStopProcessAndWait()
        {
            LogWriterCS.Instance.WriteLog();

            try
            {
                ThrowExceptionIfDisposed();

                this.RequestStopProcessAndWaitInternal(false);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        public void RequestStopProcessAndWaitWithDoEvents()
        {
            LogWriterCS.Instance.WriteLog();

            try
            {
                ThrowExceptionIfDisposed();

                this.RequestStopProcessAndWaitInternal(true);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        /// <summary>
        /// Returns without waiting if a stop was already requested, no thread was ever started, or
        /// the thread has finished. Otherwise it raises the flag, waits for the completion signal
        /// (pumping UI events when isDoEvents is true) and aborts on timeout. For example, a
        /// DoProcess that ignores _requireExit for more than 30 s makes the wait return false, so a
        /// warning is logged and Abort raises ThreadAbortException inside the worker.
        /// </summary>
        private void RequestStopProcessAndWaitInternal(bool isDoEvents)
        {
            LogWriterCS.Instance.WriteLog();

            try
            {
                if (_requireExit)
                {
                    LogWriterCS.Instance.WriteLog("Skip WaitOne. _requireExit is true.");
                    return;
                }
                else if (_thread == null)
                {
                    LogWriterCS.Instance.WriteLog("Skip WaitOne. _thread is null.");
                    return;
                }
                else if (_thread.IsAlive == false)
                {
                    LogWriterCS.Instance.WriteLog("Skip WaitOne. _thread.IsAlive is false.");
                    return;
                }

                _requireExit = true;

                bool isReceivedSignal = false;
                if (isDoEvents)
                {
                    isReceivedSignal = WaitCompleteProcessWithDoEvents();
                }
                else
                {
                    isReceivedSignal = _completeSignal.WaitOne(this.ThreadTimeOut);
                }

                if (!isReceivedSignal)
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Warn, string.Format("_completeSignal.WaitOne({0}) is timeout.", this.ThreadTimeOut));

                    _thread.Abort();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        /// <summary>
        /// 非同期で実行される処理
        /// </summary>
        protected virtual TArgs DoProcess()
        {
            // Subclasses must override this. The base version throws, and InvokeDoProcess reports
            // that as an ILLEGAL terminating error through the completed event.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 非同期で実行される処理を内包するハンドラ
        /// </summary>
        private void InvokeDoProcess()
        {
            LogWriterCS.Instance.WriteLog();

            // e stays at its default unless DoProcess returns. Whenever an error is recorded, the
            // finally block replaces it with fresh args, so handlers receive non-null args in
            // every case.
            TArgs e = default(TArgs);

            try
            {
                e = DoProcess();
                // An error that DoProcess reports in its returned args is kept just like a thrown
                // one. A null return throws here and lands in the general catch.
                _occuredException = e.OccuredException;
            }
            catch (ServiceApp.Common.Exception.ServiceAppException ex)
            {
                _occuredException = ex;
            }
            catch (ThreadAbortException tEx)
            {
                // After this catch the runtime re-raises the abort. The finally block below still
                // runs, so the timeout error still reaches the handlers.
                _occuredException = new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.TerminatingError, ServiceApp.Common.Exception.ErrorCode.ILLEGAL, 
                                                                                            string.Format("Thread TimeOut:({0}ms)", ThreadTimeOut), tEx);
            }
            catch (Exception ex)
            {
                _occuredException = new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.TerminatingError, ServiceApp.Common.Exception.ErrorCode.ILLEGAL, 
                                                                                            string.Format("Thread occured exception = {0}", ex.ToString()), ex);
            }
            finally
            {
                // Error args are built from scratch, so any data DoProcess placed in its own args
                // is dropped once an error is recorded.
                if (_occuredException != null)
                {
                    e = CreateNormalArgs();
                    e.OccuredException = _occuredException;
                }

                // Setting the signal before raising the event lets a waiting stop call return
                // without waiting on handler code. The null check covers an event already released
                // by Dispose.
                if (_completeSignal != null)
                {
                    _completeSignal.Set();
                }

                OnThreadComplete(e);

                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        /// <summary>
        /// 非同期処理が完了した時に発生するイベントをハンドルするイベントハンドラ
        /// </summary>
        private void OnThreadComplete(TArgs e)
        {
            LogWriterCS.Instance.WriteLog();

            try
            {
                if (ThreadCompleted != null)
                {
                    ThreadCompleted(this, e);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogMessage.ReturnPoint);
            }
        }

        /// <summary>
        /// 正常処理用EventArgsの生成
        /// </summary>
        protected TArgs CreateNormalArgs()
        {
            return new TArgs();
        }

        /// <summary>
        /// 処理が完了するまでシステムイベントを処理
        /// </summary>
        internal bool WaitCompleteProcessWithDoEvents()
        {
            // The helper's result is returned as whether the signal arrived. If the worker
            // recorded an error, that error is rethrown on the calling thread instead.
            bool ret = ThreadUtility.WaitSignalWithDoEvents(_completeSignal, ThreadTimeOut);

            if (_occuredException != null)
            {
                throw _occuredException;
            }

            return ret;
        }

        /// <summary>
        /// 本インスタンスが破棄済みの場合は例外を投げます
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            // The start and both stop methods call this first, so using them after Dispose fails
            // with an ILLEGAL terminating error.
            if (_disposed)
            {
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.TerminatingError, ServiceApp.Common.Exception.ErrorCode.ILLEGAL, 
                                                                            string.Format("This object is disposed. Class name = {0}", this.GetType().FullName));
            }
        }

        /// <summary>
        /// 非同期処理の後始末
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // The stop and wait happen before the event is closed, because the wait blocks on
                // that event.
                this.RequestStopProcessAndWaitInternal(false);

                _thread = null;

                if (_completeSignal != null)
                {
                    _completeSignal.Close();
                    _completeSignal = null;
                }
            }

            _disposed = true;

            base.Dispose(disposing);
        }
    }
}
