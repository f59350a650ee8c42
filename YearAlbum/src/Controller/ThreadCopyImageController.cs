/*
 * Copies image files on one background thread that works through a queue of ImageData.
 * StartProcess resets the shared state, queues every image in the list that is neither copied nor
 * broken, and only then starts the thread. AddCopyImageTask can add more images while the thread
 * runs. The worker takes one item at a time under _taskLockObj and passes it to
 * OrderController.CopyFile; when the queue is empty it polls every 200 ms, or returns if auto-stop
 * is on. CloseProcess clears the queue, raises the exit flag and blocks on the AutoResetEvent,
 * which the worker sets on every way out; failures are kept in ThreadError and ThreadCompleted is
 * raised last.
 */
using System;
using System.Collections.Generic;

using System.Threading;
using YearAlbum.Model;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;

using NorsaVex.Log;

namespace YearAlbum.Controller
{
    /// <summary>
    /// 画像ファイルコピー制御クラス
    /// </summary>
    class ThreadCopyImageController
    {
        #region 変数
        /// <summary>
        /// Stays null until StartProcess first runs, and CloseProcess waits only when it is
        /// non-null.
        /// </summary>
        private Thread _th;
        /// <summary>
        /// Shared by caller threads and the worker; enqueue, clear and dequeue all happen under
        /// _taskLockObj.
        /// </summary>
        private Queue<ImageData> _taskQueue = new Queue<ImageData>();
        private object _taskLockObj = new object();
        /// <summary>
        /// The exit flag has its own lock, so CloseProcess can raise it without waiting for the
        /// queue lock.
        /// </summary>
        private object _exitLockObj = new object();
        /// <summary>
        /// Read once by AddDefaultTaskList to build the first tasks; the worker ends at once if it
        /// is null or empty.
        /// </summary>
        private List<ImageData> _imageDataList;
        private String _copyDestination = string.Empty;

        /// <summary>
        /// Created unsignalled per run; the worker sets it in its finally block, which releases
        /// CloseProcess.
        /// </summary>
        private AutoResetEvent _autoReset;

        /// <summary>
        /// Raised by CloseProcess; the worker checks it at the top of each pass and again after
        /// each dequeue.
        /// </summary>
        private bool _needExit;
        /// <summary>
        /// When true, the worker ends as soon as it finds the queue empty instead of polling for
        /// new tasks.
        /// </summary>
        private bool _isAutoStop;

        private static object _lockThis = new object();

        /// <summary>
        /// Cleared by StartProcess and set by the worker on failure, so callers should read it
        /// after ThreadCompleted.
        /// </summary>
        private ServiceAppException _threadError;
        public ServiceAppException ThreadError
        {
            get { return _threadError; }
            set { _threadError = value; }
        }

        /// <summary>
        /// Raised on the worker thread with null event args, after the wait event has been set.
        /// </summary>
        public event EventHandler ThreadCompleted;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="imageDataList">画像リスト</param>
        public ThreadCopyImageController(List<ImageData> imageDataList)
        {
            this._imageDataList = imageDataList;
        }

        /// <summary>
        /// 画像ファイルコピー開始処理
        /// </summary>
        public void StartProcess(bool isAutoStop)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                          NorsaVex.Interfaces.LogMessage.START);

                #region コピースレッド生成
                // A fresh unsignalled event per run, so CloseProcess waits for this run's worker
                // and not a signal left from an earlier run.
                _autoReset = new AutoResetEvent(false);
                _th = new Thread(CopyImage);
                _needExit = false;
                _threadError = null;
                _th.Priority = ServiceData.GetInstance().Config.FileCopyThreadPriority;
                // A background thread does not keep the process alive on exit.
                _th.IsBackground = true;
                _taskQueue.Clear();
                _isAutoStop = isAutoStop;

                // The queue is filled before Start, so with auto-stop the worker ends at once if
                // no image needs copying.
                AddDefaultTaskList();

                _th.Start();
                #endregion
            }
            catch (Exception exp)
            {
                String messages = "Failed to Start Copy Process";
                throw new ServiceAppException(Errorlevel.ERRLV_FATAL, ErrorCode.EC_FAILED_SYSTEM_CALL, messages, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                          NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Without auto-stop the worker keeps polling for tasks until CloseProcess is called.
        /// </summary>
        public void StartProcess()
        {
            StartProcess(false);
        }

        /// <summary>
        /// 画像ファイルコピータスク生成
        /// </summary>
        private void AddDefaultTaskList()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                         NorsaVex.Interfaces.LogMessage.START);

                foreach (ImageData tmpInfo in this._imageDataList)
                {
                    // Example: three images, one already copied and one marked broken, give one
                    // task.
                    if (tmpInfo.IsCopied == false && tmpInfo.BrokenImage == false)
                    {
                        AddCopyImageTask(tmpInfo);                        
                    }
                }
            }
            catch (Exception exp)
            {
                String messages = "Failed to Start Copy Process";
                throw new ServiceAppException(Errorlevel.ERRLV_FATAL, ErrorCode.EC_FAILED_SYSTEM_CALL, messages, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                          NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Can be called while the thread runs; the Contains check stops an image that is still
        /// waiting from being queued twice, but an image already dequeued can be queued again.
        /// </summary>
        public void AddCopyImageTask(ImageData imageData)
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                      NorsaVex.Interfaces.LogMessage.START);

                lock (_taskLockObj)
                {
                    if (!_taskQueue.Contains(imageData))
                    {
                        _taskQueue.Enqueue(imageData);
                    }
                }
            }
            catch (Exception exp)
            {
                String messages = "Failed to AddCopyImageTask";
                throw new ServiceAppException(Errorlevel.ERRLV_FATAL, ErrorCode.EC_FAILED_SYSTEM_CALL, messages, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                          NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// Drops only the pending tasks; the thread keeps running, and a copy already taken off the
        /// queue still completes.
        /// </summary>
        public void SuspendProcess()
        {
            lock (_taskLockObj)
            {
                _taskQueue.Clear();
            }
        }

        /// <summary>
        /// Order matters: clearing first leaves the worker nothing new to take, then the flag is
        /// raised, then the caller blocks until the worker ends.
        /// </summary>
        public void CloseProcess()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                         NorsaVex.Interfaces.LogMessage.START);
                lock (_taskLockObj)
                {
                    if (_taskQueue != null)
                    {
                        _taskQueue.Clear();
                    }
                }

                lock (_exitLockObj)
                {
                    if (_th != null)
                    {
                        this._needExit = true;
                    }
                }

                if (_th != null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                        "To Wait Copy Thread Start.");

                    // The worker sees the flag at its next check, so this can wait out a copy in
                    // progress or a 200 ms sleep.
                    _autoReset.WaitOne();
                    // Keep the event signalled so a later wait also returns at once.
                    _autoReset.Set();

                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                        "To Wait Copy Thread End.");
                }
            }
            catch (Exception exp)
            {
                String messages = "Failed to CloseProcess";
                throw new ServiceAppException(Errorlevel.ERRLV_FATAL, ErrorCode.EC_FAILED_SYSTEM_CALL, messages, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                          NorsaVex.Interfaces.LogMessage.END);
            }
        }

        /// <summary>
        /// 画像ファイルコピー実施
        /// </summary>
        private void CopyImage()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                                            NorsaVex.Interfaces.LogMessage.START);
            try
            {
                ImageData imageData;
                // Fetched once; its CommonData supplies the order info, spool path, file list
                // controller and rename extension for every copy.
                ServiceData scvData = ServiceData.GetInstance();
                while (true)
                {
                    lock (_exitLockObj)
                    {
                        if (this._needExit)
                        {
                            return;
                        }
                    }

                    // A first count check without the lock; it is repeated under the lock before
                    // any dequeue.
                    if (_taskQueue.Count == 0)
                    {
                        if (_isAutoStop)
                        {
                            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, "All task completed.");
                            return;
                        }
                        Thread.Sleep(200);
                        continue;
                    }

                    // A null or empty image list ends the thread even if tasks are still queued.
                    if (_imageDataList == null || _imageDataList.Count == 0)
                    {
                        return;
                    }

                    lock (_taskLockObj)
                    {
                        // The same checks under the lock, so the count cannot change between this
                        // check and Dequeue.
                        if (_taskQueue.Count == 0)
                        {
                            if (_isAutoStop)
                            {
                                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, "All task completed.");
                                return;
                            }
                            Thread.Sleep(200);
                            continue;
                        }

                        if (_imageDataList == null || _imageDataList.Count == 0)
                        {
                            return;
                        }

                        // Keeps the event unsignalled while this item is being copied.
                        _autoReset.Reset();
                        imageData = _taskQueue.Dequeue();
                    }

                    // Checked again after the dequeue, so a close raised meanwhile drops this item
                    // instead of copying it.
                    lock (_exitLockObj)
                    {
                        if (this._needExit)
                        {
                            return;
                        }
                    }

                    ImageData tmpInfo = imageData;
                    if (tmpInfo != null)
                    {
                        // Checked again because an image may have been copied after it was queued.
                        if (tmpInfo.IsCopied == false )
                        {
                            // 画像ファイルをスプールフォルダにコピーする
                            ControllerContainer.Instance().OrderController.CopyFile(
                                scvData.CommonData.OrderInfo,
                                scvData.CommonData.Config.OrderSpoolPath,
                                tmpInfo,
                                scvData.CommonData.ScreenData.FileListController,
                                scvData.CommonData.Config.RenameExtension);
                        }
                    }
                }
            }
            catch (ServiceAppException exp)
            {
                // A ServiceAppException is kept as it is; any other exception is logged and
                // replaced by a fatal one with no inner exception.
                _threadError = exp;
            }
            catch (Exception exp)
            {
                string message = "Failed to copy image file.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.ToString());

                _threadError = new ServiceAppException(Errorlevel.ERRLV_FATAL, ErrorCode.EC_FAILED_SYSTEM_CALL,
                    message, null);
            }
            finally
            {
                #region スレッド終了通知
                // The finally block runs on every return and exception path, so a waiting
                // CloseProcess is always released.
                _autoReset.Set();

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE,
                    NorsaVex.Interfaces.LogMessage.END);
                if (ThreadCompleted != null)
                {
                    ThreadCompleted(this, null);
                }
                #endregion
            }
        }
    }
}
