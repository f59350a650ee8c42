/*
 * Runs image analysis on a small pool of background threads, fed by two queues that split images
 * into JPEG and non-JPEG items. Callers fill the queues with AddImageAnalyzeTaskList, start the
 * workers with OpenProcess, and then block in WaitOneProcess or CloseProcess until the last worker
 * sets the shared AutoResetEvent. Each worker loops: it checks the stop flag, dequeues an item and
 * passes it to AnalyzeImage. AnalyzeImage stores successful results, marks unreadable images as
 * broken, and after each error-free item raises AnalyzedTask with progress and remaining-time
 * figures. Any failure stored in _threadError sets the stop flag. When the thread counter reaches
 * zero, ThreadCompleted judges from the collected results whether a layout is possible, raises
 * ThreadComplete and sets the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceApp.Common.Data;
using System.IO;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Helper;
using System.Threading;
using ServiceApp.Common.Controller;
using NorsaVex.Interfaces;
using LogWriter = NorsaVex.Log.LogWriterCS;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller
{
    /// <summary>
    /// OpenProcess overwrites the thread counter, stop flag, stored error and event, so workers
    /// from an earlier run that are still running would decrement the new counter; start a new run
    /// only after the previous one has signalled completion.
    /// </summary>
    public class ThreadIOAnalyzeController
    {
        // -----------------
        #region Inner class
        public class AnalyzeInfo
        {
            /// <summary>
            /// Estimated minutes left, taken from GetAnalyzeRemainingTime; it is at least 1
            /// whenever the initial thread count is positive.
            /// </summary>
            private int _remainingTime;
            /// <summary>
            /// Percentage of registered images already taken off the queues, 0 to 100, truncated by
            /// GetAnalyzeProgress.
            /// </summary>
            private int _progress;

            public int RemainingTime
            {
                get { return _remainingTime; }
                set { _remainingTime = value; }
            }

            public int Progress
            {
                get { return _progress; }
                set { _progress = value; }
            }
        }
        #endregion
        // -----------------

        // -----------------
        #region Event handler
        public event EventHandler ThreadComplete;
        /// <summary>
        /// Raised on a worker thread after each item whose analysis leaves _threadError null,
        /// including images skipped because they were already broken; the sender is an AnalyzeInfo
        /// and the event args are null, so handlers must cast the sender.
        /// </summary>
        public event EventHandler AnalyzedTask;
        #endregion
        // -----------------

        // -----------------
        #region Private field
        private Queue<ImageData> _taskWithJPEGQueue = new Queue<ImageData>();  // Analyze Target of Image (JPEG)
        private Queue<ImageData> _taskWithoutJPEGQueue = new Queue<ImageData>();  // Analyze Target of Image (non-JPEG)

        /// <summary>
        /// Guards the JPEG queue. The non-JPEG worker also holds it for the whole analysis of a
        /// non-JPEG item, which keeps the JPEG workers from dequeuing until that item is done.
        /// </summary>
        private object _taskWithJPEGLockObj = new object();
        /// <summary>
        /// Guards the non-JPEG queue; the non-JPEG worker takes the JPEG queue lock inside it when
        /// it falls back to JPEG items.
        /// </summary>
        private object _taskWithoutJPEGLockObj = new object();
        /// <summary>
        /// Guards _needStop. Workers read it at the top of each loop. A failed analysis sets the
        /// flag without taking this lock.
        /// </summary>
        private object _stopLockObj = new object();
        /// <summary>
        /// Serializes ThreadCompleted, so the decrement of _threadCount and the check for the last
        /// worker run on one thread at a time.
        /// </summary>
        private object _threadCompletedLockObj = new object();
        /// <summary>
        /// Items whose analysis succeeded in the current run; ThreadCompleted filters this list to
        /// judge the layout. It is cleared by a reset, by SuspendProcess and by CloseProcess.
        /// </summary>
        private List<ImageData> _analyzedImages = new List<ImageData>();
        private object _analyzedImagesLockObj = new object();

        private const int MIN_CPU_COUNT = 1;  // Minimum value of CPU count
        private const int MAX_CPU_COUNT = 4;  // Maximum value of CPU count

        private const int MIN_THREAD_COUNT = 2;  // Minimum value of thread count
        private const int MAX_THREAD_COUNT = 4;  // Maximum value of thread count

        /// <summary>
        /// Null until OpenProcess creates the workers, and CloseProcess waits on _autoReset only
        /// when it is set. It is never cleared, so it stays set after a run ends.
        /// </summary>
        private Thread[] _th;  // Thread processing Analyze

        /// <summary>
        /// Passed to the analysis option, to each per-file analysis and to the layout evaluation;
        /// only OpenProcess sets it.
        /// </summary>
        private bool _isFaceDetectedImageOnly;

        /// <summary>
        /// Created unsignalled by each OpenProcess and set by the last worker in ThreadCompleted;
        /// WaitOneProcess and CloseProcess block on it.
        /// </summary>
        private AutoResetEvent _autoReset;

        /// <summary>
        /// Each worker reads it at the top of its loop. CloseProcess sets it, and so does
        /// AnalyzeImage after any error; only OpenProcess clears it.
        /// </summary>
        private bool _needStop;

        private ServiceAppException _threadError;  // Thread error info
        #endregion
        // -----------------

        // -----------------
        #region Private property

        private int _imageCount;

        /// <summary>
        /// Thread count chosen by the constructor. OpenProcess restores _threadCount from it, and
        /// the time estimate divides by it.
        /// </summary>
        private int _InitialThreadCount;

        /// <summary>
        /// Manage Count of thread
        /// </summary>
        private volatile int _threadCount;

        /// <summary>
        /// Exception at thread
        /// </summary>
        public ServiceAppException ThreadError
        {
            // Null after a run without errors. Workers assign it without a lock, so when several
            // fail only the last assignment remains; OpenProcess clears it.
            get { return _threadError; }
            set { _threadError = value; }
        }

        /// <summary>
        /// Possibility of Layout
        /// </summary>
        private bool _layoutPossibility;

        /// <summary>
        /// Possibility of Layout
        /// </summary>
        public bool LayoutPossibility
        {
            get
            {
                // False from OpenProcess until the last worker finds at least one usable image and
                // ImageHelper.EvaluateImages accepts them; in add-image mode it stays false.
                return (_layoutPossibility);
            }
        }

        /// <summary>
        /// Excute Additional Import Flag
        /// </summary>
        private bool _addImageFlag;

        /// <summary>
        /// Set Add Import Flag
        /// </summary>
        public bool AddImageFlag
        {
            set
            {
                // Switches the run into add-image mode: failed files are marked broken without the
                // media and file checks, and ThreadCompleted skips the layout evaluation.
                // ThreadCompleted resets it to false at the end of every run, so it must be set
                // again before each add-image run.
                _addImageFlag = value;
            }
        }
        #endregion
        // -----------------

        /// <summary>
        /// Decide thread count from CPU core count
        /// </summary>
        public ThreadIOAnalyzeController()
        {
            // Maps the processor count to workers: more than 4 cores gives 4 threads, exactly 1
            // core gives 2, and 2 to 4 cores give that many. Example: 8 cores give 4, 1 core gives
            // 2, 3 cores give 3. The result is at least 2, so OpenProcess always starts the
            // non-JPEG worker and at least one JPEG worker.
            int cpuCount = GetCPUCoreCount();
            LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("ProcessorCount = {0}", cpuCount));

            if (cpuCount > MAX_CPU_COUNT)
            {
                _threadCount = MAX_THREAD_COUNT;
            }
            else if (cpuCount == MIN_CPU_COUNT)
            {
                _threadCount = MIN_THREAD_COUNT;
            }
            else
            {
                _threadCount = cpuCount;
            }

            // Kept apart from _threadCount because ThreadCompleted counts that field down to zero
            // during a run.
            _InitialThreadCount = _threadCount;
            LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("Initial thread count = {0}", _threadCount));
        }

        #region public Method

        /// <summary>
        /// Set analyze images
        /// </summary>
        /// <param name="itemList"></param>
        public void AddImageAnalyzeTaskList(List<ImageData> itemList, bool needReset)
        {
            try
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);

                // A null itemList fails here and reaches the catch below, which rethrows it
                // wrapped in a ServiceAppException.
                LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("Input image count={0}, needReset={1}", itemList.Count, needReset));


                // Reset of Queue
                if (needReset)
                {
                    // With needReset the total, the results and both queues start empty; without
                    // it the new items are added to what is already queued and to the total used
                    // for progress.
                    _imageCount = 0;
                    lock (_analyzedImagesLockObj)
                    {
                        _analyzedImages.Clear();
                    }

                    lock (_taskWithJPEGLockObj)
                    {
                        _taskWithJPEGQueue.Clear();
                    }

                    lock (_taskWithoutJPEGLockObj)
                    {
                        _taskWithoutJPEGQueue.Clear();
                    }
                }

                // _imageCount is the denominator of the progress and time estimates, so it grows
                // by exactly the number of items queued. Example: a reset call with 10 items
                // followed by a call without reset with 5 items gives 15.
                _imageCount += itemList.Count;

                // Set Data of Image in Queue as Queue
                foreach (ImageData item in itemList)
                {
                    // Routing depends only on MetaData.IsJPEGImage, and each item goes to exactly
                    // one queue. Items added after every worker has found the queues empty and
                    // exited wait for the next OpenProcess.
                    if (CheckJPEGImageType(item))
                    {

                        lock (_taskWithJPEGLockObj)
                        {
                            _taskWithJPEGQueue.Enqueue(item);
                        }

                    }
                    else
                    {
                        lock (_taskWithoutJPEGLockObj)
                        {
                            _taskWithoutJPEGQueue.Enqueue(item);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string message = "Failed to AddImageAnalyzeTaskList.";
                LogWriter.Instance.WriteLog(LogLevel.ERROR, message);
                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                // The caught exception is kept as the inner exception.
                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, ex);
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }
        }


        /// <summary>
        /// Start thread
        /// </summary>
        public void OpenProcess(bool isFaceDetectedImageOnly)
        {
            try
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);
                LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("isFaceDetectedImageOnly = {0}", isFaceDetectedImageOnly));

                _isFaceDetectedImageOnly = isFaceDetectedImageOnly;

                // Reset so that a result from an earlier run is not reported before
                // ThreadCompleted evaluates this one.
                _layoutPossibility = false;

                // ThreadCompleted counted this down to zero in the previous run, so it is restored
                // before the thread array is sized.
                _threadCount = _InitialThreadCount;

                // A failure here stops the start before any thread exists; the thrown exception is
                // caught below and wrapped again with the OpenProcess message.
                bool istrue = ImageHelper.SetAnalysisOption(isFaceDetectedImageOnly);
                if( !istrue )
                {
                    throw (new ServiceAppException(
                        Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR,
                        "Failed to set analysis option.", null));
                }

                // A fresh, unsignalled event for each run, so a signal left from the previous run
                // (CloseProcess sets it again after waiting) cannot release waiters early.
                _autoReset = new AutoResetEvent(false);

                _needStop = false;

                _threadError = null;

                _th = new Thread[_threadCount];

                // Create thread and set the Thread method
                for (int i = 0, loopCount = _threadCount; i < loopCount; i++)
                {
                    // Exactly one worker, index 0, serves the non-JPEG queue and falls back to
                    // JPEG items when that queue is empty; every other index serves only the JPEG
                    // queue. With 4 threads there is one non-JPEG worker and three JPEG workers.
                    if (i == 0)
                    {
                        _th[i] = new Thread(new System.Threading.ThreadStart(AnalyzeImageWithoutJPEG));
                    }
                    else
                    {
                        _th[i] = new Thread(new System.Threading.ThreadStart(AnalyzeImageWithJPEG));
                    }

                    _th[i].Priority = YearAlbum.Model.ServiceData.GetInstance().Config.AnalyizeImageThreadPriority;
                    // Background threads do not keep the process alive when it exits.
                    _th[i].IsBackground = true;
                    _th[i].Start();
                }
            }
            catch (System.Exception ex)
            {
                string message = "Failed to OpenProcess";
                throw (new ServiceAppException(
                    Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, ex));
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// Empties both queues and the results without setting the stop flag. Workers finish the
        /// item in hand, find nothing to dequeue and exit through ThreadCompleted, which then finds
        /// no usable images. LayoutPossibility therefore stays false unless an item still in flight
        /// is added to the results after the clear.
        /// </summary>
        public void SuspendProcess()
        {
            // Clear queue for analyse(Suspend)
            lock (_taskWithJPEGLockObj)
            {
                this._taskWithJPEGQueue.Clear();
            }

            lock (_taskWithoutJPEGLockObj)
            {
                this._taskWithoutJPEGQueue.Clear();
            }

            lock (_analyzedImagesLockObj)
            {
                this._analyzedImages.Clear();
            }
        }
        #endregion public Method


        #region public Method

        /// <summary>
        /// Stop thread
        /// </summary>
        public void CloseProcess()
        {
            try
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);

                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj) S");
                // The queues are emptied first, so workers that pass the stop check before the
                // flag is set still find nothing to dequeue and leave their loop.
                lock (_taskWithJPEGLockObj)
                {
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj) E");

                    // Clear again queue for analyse
                    if (_taskWithJPEGQueue != null)
                    {
                        _taskWithJPEGQueue.Clear();
                    }
                }

                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithoutJPEGLockObj) S");
                lock (_taskWithoutJPEGLockObj)
                {
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithoutJPEGLockObj) E");

                    // Clear again queue for analyse
                    if (_taskWithoutJPEGQueue != null)
                    {
                        _taskWithoutJPEGQueue.Clear();
                    }
                }

                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_analyzedImagesLockObj) S");
                lock (_analyzedImagesLockObj)
                {
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_analyzedImagesLockObj) E");

                    if (_analyzedImages != null)
                    {
                        _analyzedImages.Clear();
                    }
                }

                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_stopLockObj) S");
                // The flag is set under _stopLockObj, so no worker is in the middle of its stop
                // check; it is set only when OpenProcess has created workers.
                lock (_stopLockObj)
                {
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_stopLockObj) E");

                    if (_th != null)
                    {
                        _needStop = true;
                    }

                }

                // Blocks until the last worker has run ThreadCompleted and set _autoReset. The
                // event is set again afterwards, so a later call also returns at once. If the
                // event was consumed by WaitOneProcess, this waits for good.
                if (_th != null)
                {
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "_autoReset.WaitOne() S");
                    _autoReset.WaitOne();
                    _autoReset.Set();
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "_autoReset.WaitOne() E");
                }

            }
            catch (System.Exception ex)
            {
                string message = "Failed to CloseProcess";
                throw (new ServiceAppException(
                    Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, ex));
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }


        }
        #endregion public Method

        /// <summary>
        /// Blocks until the last worker of the current run signals completion, and consumes that
        /// signal. _autoReset is null until the first OpenProcess, so this must follow it.
        /// </summary>
        public void WaitOneProcess()
        {
            _autoReset.WaitOne();
        }

        #region Private Method
        // -----------------
        #region JPEG

        /// <summary>
        /// Check whether or not it is JPEG image
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        private bool CheckJPEGImageType(ImageData imageData)
        {
            // Throws if MetaData is null; the exception then leaves AddImageAnalyzeTaskList as a
            // ServiceAppException.
            return imageData.MetaData.IsJPEGImage;
        }
        #endregion
        // -----------------

        // -----------------
        #region CPU Core count
        /// <summary>
        /// Get CPU core count
        /// </summary>
        private int GetCPUCoreCount()
        {
            // Logical processors as reported by .NET, at least 1.
            return Environment.ProcessorCount;
        }
        #endregion
        // -----------------

        // -----------------
        #region Thread method
        /// <summary>
        /// Thread method of analysis Image(Non-JPEG)
        /// </summary>
        private void AnalyzeImageWithoutJPEG()
        {
            LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);
            try
            {
                ImageData item = default(ImageData);
                while (true)
                {
                    // check stop flag
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_stopLockObj) S");
                    lock (_stopLockObj)
                    {
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_stopLockObj) E");

                        // On stop the worker clears its own queue while still holding _stopLockObj
                        // and then leaves; the finally block still runs ThreadCompleted.
                        if (_needStop)
                        {
                            // Clear queue for analyse at stop
                            LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithoutJPEGLockObj) S");
                            lock (_taskWithoutJPEGLockObj)
                            {
                                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithoutJPEGLockObj) E");

                                // Clear again queue for analyse
                                if (_taskWithoutJPEGQueue != null)
                                {
                                    _taskWithoutJPEGQueue.Clear();
                                }
                            }

                            LogWriter.Instance.WriteLog(LogLevel.TERCE, "AnalyzeImageWithoutJPEG end by _needStop");
                            break;
                        }
                    }

                    // Get information of target image
                    bool isJPEG = false;
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithoutJPEGLockObj) S");
                    lock (_taskWithoutJPEGLockObj)
                    {
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithoutJPEGLockObj) E");

                        // Non-JPEG items are taken first. Only when that queue is empty does this
                        // worker take a JPEG item, and a null from GetJpegImageData means both
                        // queues are empty, which ends the worker. GetJpegImageData is called
                        // while the non-JPEG lock is held.
                        if (_taskWithoutJPEGQueue.Count > 0)
                        {
                            item = _taskWithoutJPEGQueue.Dequeue();
                        }
                        else
                        {
                            item = GetJpegImageData();
                            if (item == null)
                            {
                                // end
                                LogWriter.Instance.WriteLog(LogLevel.TERCE, "AnalyzeImageWithoutJPEG end by queue count");
                                break;
                            }
                            isJPEG = true;
                        }
                    }

                    //Delegation of analysis Image
                    if (isJPEG)
                    {
                        // A JPEG item is analyzed without extra locks, in parallel with the JPEG
                        // workers.
                        AnalyzeImage(item);
                    }
                    else
                    {
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj for suspend AnalyzeImageWithJPEG) S");
                        // Holding the JPEG queue lock through the analysis blocks the JPEG workers
                        // at their next dequeue, so no new JPEG item is started while a non-JPEG
                        // item is analyzed.
                        lock (_taskWithJPEGLockObj)
                        {
                            LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj for suspend AnalyzeImageWithJPEG) E");

                            AnalyzeImage(item);
                        }
                    }

                }

            }
            catch (ServiceAppException serEx)
            {
                LogWriter.Instance.WriteLog(LogLevel.ERROR, serEx.Message);
                // AnalyzeImage catches its own errors, so these handlers see exceptions from the
                // loop itself or from AnalyzeImage's finally block, such as a throwing
                // AnalyzedTask handler. Storing the error here does not set the stop flag; other
                // workers set it in AnalyzeImage's finally once they see the stored error.
                _threadError = serEx;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to AnalyzeImageWithoutJPEG.";

                _threadError = new ServiceAppException(
                    Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, null);

                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.Message);
            }
            finally
            {
                lock (_threadCompletedLockObj)
                {
                    // Runs on every exit path (normal end, stop or error), so each worker
                    // decrements the count exactly once.
                    ThreadCompleted();
                }

                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// Thread method of analysis Image(JPEG)
        /// </summary>
        private void AnalyzeImageWithJPEG()
        {
            LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);
            try
            {
                ImageData item = default(ImageData);
                while (true)
                {
                    // check stop flag
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_stopLockObj) S");
                    lock (_stopLockObj)
                    {
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_stopLockObj) E");

                        // Same stop handling as the non-JPEG worker, but it clears the JPEG queue
                        // instead.
                        if (_needStop)
                        {
                            // Clear queue for analyse at stop
                            LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj) S");
                            lock (_taskWithJPEGLockObj)
                            {
                                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj) E");

                                // Clear again queue for analyse
                                if (_taskWithJPEGQueue != null)
                                {
                                    _taskWithJPEGQueue.Clear();
                                }
                            }

                            LogWriter.Instance.WriteLog(LogLevel.TERCE, "AnalyzeImageWithJPEG end by _needStop");
                            break;
                        }
                    }

                    // Get information of target image
                    item = GetJpegImageData();
                    // An empty JPEG queue ends this worker even when non-JPEG items remain; those
                    // are left to the non-JPEG worker.
                    if (item == null)
                    {
                        // end
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, "AnalyzeImageWithJPEG end by queue count");
                        break;
                    }

                    // Called without any queue lock held, so JPEG items are analyzed concurrently
                    // by all JPEG workers and possibly by the non-JPEG worker.
                    AnalyzeImage(item);
                }
            }
            catch (ServiceAppException serEx)
            {
                LogWriter.Instance.WriteLog(LogLevel.ERROR, serEx.Message);
                // Handled as in the non-JPEG worker.
                _threadError = serEx;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to AnalyzeImageWithJPEG.";

                _threadError = new ServiceAppException(
                    Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, null);

                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.Message);
            }
            finally
            {
                lock (_threadCompletedLockObj)
                {
                    ThreadCompleted();
                }

                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// Used by both kinds of worker: it takes one item from the JPEG queue under that queue's
        /// lock, or returns null when the queue is empty.
        /// </summary>
        private ImageData GetJpegImageData()
        {
            ImageData item = null;
            LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj) S");
            lock (_taskWithJPEGLockObj)
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_taskWithJPEGLockObj) E");

                if (_taskWithJPEGQueue.Count > 0)
                {
                    item = _taskWithJPEGQueue.Dequeue();
                }
            }
            return item;
        }
        #endregion
        // -----------------

        /// <summary>
        /// Analysis Image
        /// </summary>
        /// <param name="currentItem"></param>
        private void AnalyzeImage(ImageData currentItem)
        {
            LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);
            try
            {
                // An item already marked broken is skipped, but the finally block still runs, so
                // the item is disposed and, if no error is stored, AnalyzedTask is still raised.
                if (currentItem.BrokenImage) 
                {
                    return;
                }

                // The restart flag relaxes the missing-media error below and triggers the
                // warning-flag update after a successful analysis.
                bool isRestartAlbum = Model.ServiceData.GetInstance().CommonData.ScreenData.IsRestartAlbum;
                LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("restart album flag is {0}", isRestartAlbum));

                LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("currentImageData: {0}", currentItem.CurFilePath));

                // A false return is handled as a failed read in the else branch; exceptions go to
                // the catch blocks below.
                bool success = ((ImageController4Net)ControllerContainer.Instance().ImageController).AnalyzeImageFromFile(currentItem, _isFaceDetectedImageOnly, YearAlbum.Model.ServiceData.GetInstance().Config.IOCacheFolderPaths);

                if (success)
                {
                    var resumeFlag = Model.ServiceData.GetInstance().CommonData.PhotoBook.Resume;
                    // Resume values other than "0.0" and "1.0" make a stored rotation
                    // (HasIORotationFromYAD) replace the item's IORotation after analysis.
                    if (resumeFlag != "0.0" && resumeFlag != "1.0")
                    {
                        if (currentItem.HasIORotationFromYAD)
                        {
                            LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("Overwrite IORotation ({0})-->({1})",
                                currentItem.IORotation.ToString(), currentItem.IORotationFromYAD.ToString()));
                            currentItem.IORotation = currentItem.IORotationFromYAD;
                        }
                    }

                    // Stock Analysis Result
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_analyzedImagesLockObj) S");
                    lock (_analyzedImagesLockObj)
                    {
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, "lock (_analyzedImagesLockObj) E");

                        // Only successful items reach the result list that ThreadCompleted
                        // evaluates.
                        _analyzedImages.Add(currentItem);
                    }

                    if (isRestartAlbum)
                    {
                        ControllerContainer.Instance().ImageController.SetImageWarningFlag(currentItem);
                    }

                }
                else
                {
                    // In add-image mode every failed read marks the image broken, with no further
                    // checks.
                    if (_addImageFlag)
                    {
                        // For addImage
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("currentImageData is Broken Image: {0}", currentItem.CurFilePath));
                        currentItem.BrokenImage = true;
                    }
                    else
                    {
                        //メディアが有るかチェック

                        IFileListControllerTemplate flc =
                            Model.ServiceData.GetInstance().CommonData.ScreenData.FileListController;

                        // Each throw below is caught by this method's ServiceAppException handler,
                        // so it ends up as _threadError and stops the workers instead of leaving
                        // the method.
                        if (!flc.HasMedia())
                        {    
                            //処理途中からの起動の場合は、importをしていないのでfalseが返される。そのときはスルー
                            if (isRestartAlbum == false)
                            {
                                //メディアが無い場合はエラー
                                throw new ServiceAppException(Errorlevel.ERROR, ErrorCode.PATH_NOT_WORK, "No Media when analyze image");
                            }
                        }

                        //ファイルが存在するか
                        if (!File.Exists(currentItem.CurFilePath))
                        {
                            throw new ServiceAppException(Errorlevel.ERROR, 
                                ErrorCode.PATH_NOT_WORK, string.Format("File Not Found: {0}", currentItem.CurFilePath));
                        }
                        LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("currentImageData is Broken Image: {0}", currentItem.CurFilePath));
                        //それ以外はBrokenImage確定
                        currentItem.BrokenImage = true;
                    }
                }
            }
            catch (ServiceAppException serEx)
            {
                // Photo cannot be read out
                LogWriter.Instance.WriteLog(LogLevel.ERROR, serEx.Message);
                // Any ServiceAppException from the analysis, including the ones thrown above,
                // becomes the stored error.
                _threadError = serEx;
            }
            catch (IOException ioEx)
            {
                // An IOException is classified by checking media presence, then file existence,
                // then free space; the first match decides the error code, and the remaining
                // checks are not made. Unlike the failure branch above, missing media is an error
                // here even on restart.
                IFileListControllerTemplate flc =
                           Model.ServiceData.GetInstance().CommonData.ScreenData.FileListController;

                if (!flc.HasMedia())
                {
                    //メディアが無い場合はエラー
                    _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.PATH_NOT_WORK, "No Media when analyze image");
                    return;
                }

                //ファイルが存在するか
                if (!File.Exists(currentItem.CurFilePath))
                {
                    _threadError = new ServiceAppException(Errorlevel.ERROR,
                        ErrorCode.PATH_NOT_WORK, string.Format("File Not Found: {0}", currentItem.CurFilePath));
                    return;
                }

                // Free space is read from the drive named by the first character of
                // OrderSpoolPath.
                DriveInfo drive = new DriveInfo(YearAlbum.Model.ServiceData.GetInstance().CommonData.Config.OrderSpoolPath.Substring(0, 1));
                // Free space equal to the file size already counts as too little. Example:
                // 5,000,000 bytes free and a FileDiskSize of 5,000,000 give NOT_ENOUGH_DISKSPACE.
                if (drive.AvailableFreeSpace <= Convert.ToInt64(currentItem.FileDiskSize))
                {
                    string workpath = string.Format("Do not have enough disk space. : AvailableFreeSpace={0} ImageSize={1}",
                                                    drive.AvailableFreeSpace,
                                                    currentItem.FileDiskSize);
                    _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.NOT_ENOUGH_DISKSPACE, workpath, null);
                    return;
                }

                LogWriter.Instance.WriteLog(LogLevel.ERROR, ioEx.Message);

                string message = "Failed to AnalyzeImage.";

                // When none of the three checks match, the error is UNKNOWN_ERROR with the
                // IOException attached.
                _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, ioEx);
            }
            catch (System.OutOfMemoryException memEx)
            {
                // Memory shortage
                LogWriter.Instance.WriteLog(LogLevel.ERROR, memEx.Message);
                // Memory shortage is mapped to OUT_OF_MEMORY instead of UNKNOWN_ERROR.
                _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.OUT_OF_MEMORY, "OutOfMemory Error.", null);
            }
            catch (System.Exception ex)
            {
                // Other
                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.Message);

                string message = "Failed to AnalyzeImage.";

                _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, null);
            }
            finally
            {
                // Disposed image
                if (currentItem.AnalyzeImage != null)
                {
                    // The analysis image is released on every path, success or failure, before the
                    // worker takes its next item.
                    currentItem.DisposeAnalyzeImage();
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("analyzeImage set to null E.{0}", currentItem.CurFilePath));
                }

                // Stop all threads when an error occurred
                if (_threadError != null)
                {
                    // _stopLockObj is not taken here, because the caller may hold the JPEG queue
                    // lock while a worker holds _stopLockObj and waits for that queue lock.
                    _needStop = true;
                    // The barrier makes the unlocked write visible to workers that read the flag
                    // under _stopLockObj.
                    Thread.MemoryBarrier();
                }
                else
                {
                    // Because _threadError is shared, once any worker stores an error no worker
                    // raises AnalyzedTask again in this run, and each later item sets the stop
                    // flag again.
                    AnalyzeInfo info = new AnalyzeInfo();
                    // Both estimates come from the live queue counts, so items that other workers
                    // have dequeued but are still analyzing already count as done.
                    info.RemainingTime = GetAnalyzeRemainingTime();
                    info.Progress = GetAnalyzeProgress();

                    // Caution
                    // Invoke is executed in only when it is success. 
                    if (AnalyzedTask != null)
                    {
                        // Runs synchronously on this worker. When the non-JPEG worker raises it
                        // after a non-JPEG item, the JPEG queue lock is still held during the
                        // handler.
                        AnalyzedTask(info, null);
                    }
                }

                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }
        }

        /// <summary>
        /// Analyze minute of Image
        /// </summary>
        /// <returns></returns>
        public int GetAnalyzeRemainingTime()
        {
            LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);

            decimal result = new decimal(0);
            decimal analyzeTime = new decimal(1);  // 1 sheet/sec
            // The per-image time comes from configuration and is treated as milliseconds, in line
            // with the units used below.
            analyzeTime = (decimal)YearAlbum.Model.ServiceData.GetInstance().Config.AnalyzeProcessTime;
            try
            {
                // When _InitialThreadCount is zero or less nothing is computed and the method
                // returns 0; the constructor makes it at least 2.
                LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("Config:AnalyzeTime = {0}, ThreadCount = {1}", analyzeTime, _InitialThreadCount));

                // Time of Completion of analysis Image
                if (_InitialThreadCount > 0)
                {
                    // Remaining number
                    decimal remainingCount = new decimal(0);
                    lock (_taskWithJPEGLockObj)
                    {
                        remainingCount += (decimal)_taskWithJPEGQueue.Count();
                    }

                    lock (_taskWithoutJPEGLockObj)
                    {
                        remainingCount += (decimal)_taskWithoutJPEGQueue.Count();
                    }

                    decimal totalCalcTime = analyzeTime * (decimal)_imageCount; // ms
                    // The difference of these two values is analyzeTime × remainingCount, the time
                    // for the items still queued, which is then divided among all workers.
                    decimal remainingCalcTime = analyzeTime * ((decimal)_imageCount - remainingCount);
                    decimal remainingTime = (totalCalcTime - remainingCalcTime) / (decimal)_InitialThreadCount; // ms

                    // Example: 1000 ms per image, 500 images, 400 still queued and 4 threads give
                    // 400,000 ms / 4 = 100,000 ms, which is 1.67 min.
                    result = remainingTime / (new decimal(60) * new decimal(1000)); // min

                    //Add 1 minute because of 29 seconds or more (The first drawing time is included otherwise)
                    if (remainingTime % (new decimal(60) * new decimal(1000)) > new decimal(29 * 1000))
                    {
                        // Continuing the example: 100,000 % 60,000 = 40,000 ms, which exceeds
                        // 29,000, so 1 is added, giving 2.67, and the final cast truncates that to
                        // 2. With 20,000 ms left over instead, 1.33 would truncate to 1.
                        result++;
                    }

                    // For the value under 1, set 1 as minimum
                    if ((int)result <= 0)
                    {
                        // Empty queues, or a fraction below one minute, still report 1. Example:
                        // 40 images left at 1000 ms on 4 threads is 10,000 ms, or 0.17 min,
                        // reported as 1.
                        result = new decimal(1);
                    }
                    LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("ImageCount:Total = {0}, Remaining = {1}",
                        _imageCount, remainingCount));
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("Time:Total = {0}ms, Remaining = {1}ms",
                        totalCalcTime / (new decimal(2)), remainingTime));
                }
                LogWriter.Instance.WriteLog(LogLevel.TERCE, string.Format("Result = {0}min",
                    (int)result));

            }
            catch (ServiceAppException serEx)
            {
                LogWriter.Instance.WriteLog(LogLevel.ERROR, serEx.Message);
                // An error here is stored in _threadError. When this is called from AnalyzeImage's
                // finally, the current item's AnalyzedTask is still raised, but later items will
                // set the stop flag.
                _threadError = serEx;
            }
            catch (System.Exception ex)
            {

                string message = "Failed to GetAnalyzeRemainingTime.";
                _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, null);

                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.Message);
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }

            // The cast truncates toward zero.
            return (int)result;
        }


        /// <summary>
        /// Acquisition of analysis progress of Image 
        /// </summary>
        /// <returns></returns>
        private int GetAnalyzeProgress()
        {
            LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);

            decimal result = new decimal(0);
            try
            {
                // With no images registered the progress is 0, which avoids a division by zero.
                if (_imageCount > 0)
                {
                    // Remaining number
                    decimal remainingCount = new decimal(0);
                    // Once SuspendProcess or CloseProcess has emptied the queues while _imageCount
                    // is unchanged, this reports 100.
                    lock (_taskWithJPEGLockObj)
                    {
                        remainingCount += (decimal)_taskWithJPEGQueue.Count();
                    }

                    lock (_taskWithoutJPEGLockObj)
                    {
                        remainingCount += (decimal)_taskWithoutJPEGQueue.Count();
                    }

                    // Calculation of analysis progress
                    result = (((decimal)_imageCount - remainingCount) / (decimal)_imageCount) * new decimal(100);
                }

            }
            catch (ServiceAppException serEx)
            {
                LogWriter.Instance.WriteLog(LogLevel.ERROR, serEx.Message);
                _threadError = serEx;
            }
            catch (System.Exception ex)
            {

                string message = "Failed to GetAnalyzeProgress.";
                _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, null);

                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.Message);
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }

            // Example: 100 images with 33 still queued give 67.0, returned as 67; 3 images with 2
            // queued give 33.33, returned as 33.
            return (int)result;
        }

        /// <summary>
        /// Thread ended
        /// </summary>
        private void ThreadCompleted()
        {
            LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_START);
            try
            {
                // The caller holds _threadCompletedLockObj, and the volatile field lets other
                // threads read the current count. A count of zero or less means this is the last
                // worker.
                _threadCount--;
                LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("ThreadCompleted _threadCount = {0}", _threadCount));

                // In add-image mode no layout evaluation is done, and LayoutPossibility stays
                // false.
                if (_addImageFlag == false) // For Add Imp False Case Only
                {
                    var sd = Model.ServiceData.GetInstance();

                    if (_threadCount <= 0)
                    {
                        // Usable images are those that are not broken, have an original capture
                        // date, have a positive AnalysisId and have a GroupIndex other than 999.
                        // Every other worker has already passed through here, so no worker adds to
                        // the list while it is filtered.
                        List<ImageData> availableImage =
                            (from x in _analyzedImages where
                            x.BrokenImage == false &&
                            x.MetaData.HasDateTimeOriginal == true &&
                            x.AnalysisId > 0 &&
                            x.GroupIndex != 999
                             select x).ToList();
                        LogWriter.Instance.WriteLog(LogLevel.INFO, 
                            string.Format("Analyzed image count = {0}", _analyzedImages.Count));

                        // With no usable image, the layout flag keeps the false value set by
                        // OpenProcess.
                        if (availableImage.Count > 0) // > 0 if available image list
                        {
                            var config = sd.Config;
                            var templateList = YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList;
                            // The page count comes from the product's template data and the
                            // ordered page number.
                            int pageCount =
                                ControllerContainer.Instance().PriceController.GetAutoLayoutPageCount(
                                                                      templateList.ProductData,
                                                                      YearAlbum.Model.ServiceData.GetInstance().CommonData.OrderInfo.PageNumber);

                            var startDate = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.StartYMD;
                            var endDate = ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.EndYMD;
                            // The start and end dates decide whether the album covers a long term,
                            // which the evaluation takes into account.
                            bool isLongTerm = PhotoBookController.IsLongTerm(startDate, endDate);

                            // Judement whether or not possible to create　album
                            _layoutPossibility =
                                ImageHelper.EvaluateImages(availableImage,
                                                           (uint)pageCount,
                                                           _isFaceDetectedImageOnly,
                                                           isLongTerm);
                            // Person data is initialized only for a fresh run with a feasible
                            // layout; a restart skips it.
                            if (_layoutPossibility && ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.IsRestartAlbum == false)
                            {
                                ServiceApp.Common.Data.PersonSummary personSummary = ServiceApp.Common.Data.CommonData.GetInstance().PersonSummary;
                                ServiceApp.Common.Controller.ControllerContainer.Instance().PersonController.InitializePersonSummary(ref personSummary, availableImage);
                            }
                        }
                    }
                }
            }
            catch (ServiceAppException serEx)
            {
                LogWriter.Instance.WriteLog(LogLevel.ERROR, serEx.Message);
                // A failure here is stored like a worker error, but the stop flag is not set, and
                // the run still ends in the finally block.
                _threadError = serEx;
            }
            catch (System.Exception ex)
            {
                string message = "Failed to ThreadCompleted.";

                _threadError = new ServiceAppException(Errorlevel.ERROR, ErrorCode.UNKNOWN_ERROR, message, null);

                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.Message);
            }
            finally
            {
                // Notice of End
                if (_threadCount <= 0)
                {
                    // Reached by the last worker whatever happened above, so add-image mode is
                    // always cleared at the end of a run.
                    _addImageFlag = false;

                    if (ThreadComplete != null)
                    {
                        // Raised on the last worker's thread, with this controller as sender and
                        // null args, before the event is set, so a caller released from
                        // WaitOneProcess or CloseProcess finds the handlers already run.
                        ThreadComplete(this, null);
                    }

                    LogWriter.Instance.WriteLog(LogLevel.TERCE, " _autoReset.Set(); S");
                    // Releases the one thread waiting in WaitOneProcess or CloseProcess; if none
                    // is waiting yet, the AutoResetEvent stays signalled until one waits.
                    _autoReset.Set();
                    LogWriter.Instance.WriteLog(LogLevel.TERCE, " _autoReset.Set(); E");
                }
                LogWriter.Instance.WriteLog(LogLevel.TERCE, LogMessage.FUNC_END);
            }
        }
        #endregion
        // -----------------

    }
}
