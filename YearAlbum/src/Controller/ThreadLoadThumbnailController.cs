/*
 * Loads thumbnails for image data on one background thread fed by a locked queue of size/image
 * pairs. AddThumbnailLoadTask replaces whatever is pending with a new de-duplicated batch.
 * StartProcess creates the worker, which polls the queue, builds each thumbnail through
 * CreateThumbnailBitmap and raises LoadTask with the finished ImageData. SuspendProcess drops
 * pending work without stopping the thread, while CloseProcess drops it, raises the exit flag and
 * blocks until the worker signals the AutoResetEvent on its way out. Errors inside the worker are
 * not thrown to the caller but kept in ThreadError, and ThreadCompleted is raised from the worker
 * thread when it ends.
 */
namespace YearAlbum.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using ServiceApp.Common.Controller;
    using ServiceApp.Common.Data;
    using ServiceApp.Common.Exception;
    using NorsaVex.Log;

    using Bitmap = System.Drawing.Bitmap;
    using Interfaces = NorsaVex.Interfaces;
    using Model = YearAlbum.Model.ServiceData;
    using View = YearAlbum.View.ThumbnailBox;

    /// <summary>
    /// サムネイル読込みクラス
    /// </summary>
    public class ThreadLoadThumbnailController
    {
        /// <summary>
        /// One unit of work; the pair of imageData and size is the key AddThumbnailLoadTask uses to
        /// skip duplicates.
        /// </summary>
        public struct TaskItem
        {
            public ThumbnailSizeEnum size;
            public ImageData imageData;
        };

        private Thread _th = null;
        /// <summary>
        /// A FIFO queue, so tasks are served in the order added; apart from the worker's unlocked
        /// emptiness check, every access holds _taskLockObj.
        /// </summary>
        private Queue<TaskItem> _taskStack = new Queue<TaskItem>();
        /// <summary>
        /// _taskLockObj guards the queue; _exitLockObj guards _needExit between CloseProcess and
        /// the worker.
        /// </summary>
        object _taskLockObj = new object();
        object _exitLockObj = new object();

        /// <summary>
        /// サムネイル読込み処理対象
        /// </summary>
        private List<ImageData> _imageDataList;

        /// <summary>
        /// 終了制御を行うか
        /// </summary>
        private bool _needExit;

        /// <summary>
        /// Both events are raised on the worker thread, not the caller's; LoadTask passes the
        /// finished ImageData as sender with null args, and ThreadCompleted passes this controller.
        /// </summary>
        public event EventHandler ThreadCompleted;
        public event EventHandler LoadTask;

        /// <summary>
        /// Autoresetオブジェクト
        /// </summary>
        private AutoResetEvent _autoReset;

        /// <summary>処理スレッド中のエラー</summary>
        private ServiceAppException _threadError;

        #region プロパティ        
        /// <summary>
        /// スレッド中のエラープロパティ
        /// </summary>
        public ServiceAppException ThreadError
        {
            get { return this._threadError; }
            set { this._threadError = value; }
        }
        #endregion プロパティ

        #region コンストラクタ
        public ThreadLoadThumbnailController(List<ImageData> imageDataList)
        {
            // The list is stored by reference, so the worker's emptiness checks see the caller's
            // list as it changes.
            this._imageDataList = imageDataList;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// サムネイルのスレッド読込みタスク追加
        /// </summary>
        /// <param name="itemList"></param>
        public void AddThumbnailLoadTask(List<TaskItem> itemList)
        {
            LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_ENTER, Interfaces.LogMessage.MSG_ENTER_M);

            try
            {
                var enqueueCount = 0;

                lock (this._taskLockObj)
                {
                    // Clearing first means each call replaces rather than extends the pending
                    // work; tasks from an earlier call that have not started are dropped.
                    if (this._taskStack.Count > 0)
                    {
                        this._taskStack.Clear();
                    }
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_INFO, string.Format("itemCount={0}", itemList.Count));
                    foreach (var item in itemList)
                    {
                        // Duplicates within itemList are enqueued once; for example [A small, A
                        // small, B large] enqueues two items and logs enqueueCount=2.
                        if (this._taskStack.Count(x => x.imageData == item.imageData && x.size == item.size) == 0)
                        {
                            this._taskStack.Enqueue(item);
                            enqueueCount++;
                        }
                    }
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_INFO, string.Format("enqueueCount={0}", enqueueCount));
                }
            }
            catch (Exception ex)
            {
                string msg = "Failed to add Thread-Task for Load-Thumbnail.";
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_FATAL, msg);
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_FATAL, ex.ToString());
                // The failure is logged, then rethrown wrapped, so callers see a
                // ServiceAppException.
                throw new ServiceAppException(Errorlevel.ERRORLEVEL_ERROR, ErrorCode.CODE_UNEXPECTED_CONDITION, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_EXIT, Interfaces.LogMessage.MSG_EXIT_M);
            }
        }
        

        /// <summary>
        /// サムネイル読込み実行処理フロー開始
        /// </summary>
        public void StartProcess()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_ENTER, Interfaces.LogMessage.MSG_ENTER_M);

                // Created unsignalled, so CloseProcess waits until the thread has ended, even when
                // it ends before it ever takes a task. The thread sets it only when it ends.
                _autoReset = new AutoResetEvent(false);
                this._th = new Thread(new ThreadStart(this.LoadThumbnail));
                // Resetting the flag and the last error lets the controller be started again after
                // CloseProcess.
                this._needExit = false;
                _threadError = null;
                this._th.Priority = Model.GetInstance().Config.ThumbReadThreadPriority;
                // Background, so a running worker does not keep the process alive on exit.
                this._th.IsBackground = true;
                this._th.Start();
            }
            catch (Exception ex)
            {
                string msg = "Failed to Start Load Process";
                throw new ServiceAppException(Errorlevel.ERRORLEVEL_ERROR, ErrorCode.CODE_UNEXPECTED_CONDITION, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_EXIT, Interfaces.LogMessage.MSG_EXIT_M);
            }
        }
        /// <summary>
        /// ページ移動等、一時停止する場合の処理
        /// </summary>
        public void SuspendProcess()
        {
            // Only empties the queue; the worker keeps polling, and an item it has already
            // dequeued still completes.
            lock (this._taskLockObj)
            {
                this._taskStack.Clear();
            }
        }
        /// <summary>
        /// 管理処理を終了する
        /// </summary>
        public void CloseProcess()
        {
            try
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_ENTER, Interfaces.LogMessage.MSG_ENTER_M);

                // Emptying the queue first stops the worker from taking new items, so once the
                // flag is set it exits at its next check rather than working through a backlog.
                lock (_taskLockObj)
                {
                    if (this._taskStack != null)
                    {
                        this._taskStack.Clear();
                    }
                }

                lock (this._exitLockObj)
                {
                    if (this._th != null)
                    {
                        // Set under the same lock the worker reads it with.
                        this._needExit = true;
                    }
                }

                if (this._th != null)
                {
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "_autoReset.WaitOne() S");
                    // Blocks until the worker's finally calls Set. This can mean waiting for a
                    // thumbnail being built to finish, since the worker checks the flag only
                    // between steps, not inside CreateThumbnailBitmap.
                    this._autoReset.WaitOne();
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "_autoReset.WaitOne() E");

                    // Clearing _th makes a second CloseProcess skip the wait.
                    this._th = null;
                }
            }
            catch (Exception ex)
            {
                string msg = "Failed to Start Copy Process";
                throw new ServiceAppException(Errorlevel.ERRORLEVEL_ERROR, ErrorCode.CODE_UNEXPECTED_CONDITION, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_EXIT, Interfaces.LogMessage.MSG_EXIT_M);
            }
        }
        #endregion メソッド

        /// <summary>
        /// サムネイルを読み込む
        /// バックグラウンドで実行
        /// </summary>
        private void LoadThumbnail()
        {
            LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_ENTER, Interfaces.LogMessage.MSG_ENTER_M);
            try
            {
                TaskItem currentItem;
                var completeImageData = (ImageData)null;
                while (true)
                {
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "lock (_exitLockObj) S");
                    lock (this._exitLockObj)
                    {
                        LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "lock (_exitLockObj) E");
                        // Returning still runs the finally, which signals CloseProcess and raises
                        // ThreadCompleted.
                        if (this._needExit)
                        {
                            return;
                        }
                    }

                    // Unlocked check, so an idle worker sleeps 200 ms per poll without taking the
                    // lock; the count is checked again under the lock before dequeuing.
                    if (this._taskStack.Count == 0)
                    {
                        Thread.Sleep(200);
                        continue;
                    }

                    //再度確認
                    if (this._imageDataList == null || this._imageDataList.Count == 0)
                    {
                        // A null or empty image list ends the thread, not just this pass; queued
                        // tasks are then not processed until StartProcess runs again.
                        return;
                    }

                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "lock (_taskLockObj) S");
                    lock (this._taskLockObj)
                    {
                        LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "lock (_taskLockObj) E");
                        if (this._taskStack.Count == 0)
                        {
                            Thread.Sleep(200);
                            continue;
                        }

                        //再度確認
                        if (this._imageDataList == null || this._imageDataList.Count == 0)
                        {
                            return;
                        }

                        LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "_autoReset.Reset() S");
                        // Clears any signal so the event stays unsignalled while an item is in
                        // progress; only the finally sets it.
                        this._autoReset.Reset();
                        LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "_autoReset.Reset() E");
                        currentItem = this._taskStack.Dequeue();
                    }

                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "lock (_exitLockObj) S");
                    lock (this._exitLockObj)
                    {
                        LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "lock (_exitLockObj) E");
                        // Second exit check after dequeuing, so a CloseProcess that arrived while
                        // the worker waited for the lock skips the dequeued item.
                        if (this._needExit)
                        {
                            return;
                        }
                    }

                    //サムネイルの読み出し
                    completeImageData = this.CreateThumbnailBitmap(currentItem);

                    //読込み完了イベント実行
                    if (this.LoadTask != null)
                        this.LoadTask(completeImageData, null);
                }
            }
            catch (ServiceAppException ex)
            {
                // Any exception ends the loop, so one failure stops all further loading; this kind
                // is stored as it is for ThreadError.
                this._threadError = ex;
            }
            catch (Exception ex)
            {
                string msg = "Failed to create thumbnail image.";
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_FATAL, msg);
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_FATAL, ex.ToString());
                // Other exceptions are logged and wrapped, so ThreadError holds a
                // ServiceAppException either way.
                this._threadError = new ServiceAppException(Errorlevel.ERRORLEVEL_ERROR, ErrorCode.CODE_UNEXPECTED_CONDITION, msg, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "_autoReset.Set() S");
                // Reached on every exit path (exit flag, empty image list or error), so
                // CloseProcess is always released.
                this._autoReset.Set();
                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "_autoReset.Set() E");

                LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_EXIT, Interfaces.LogMessage.MSG_EXIT_M);
                // Raised after Set, so a waiting CloseProcess may resume before these handlers
                // run.
                if (this.ThreadCompleted != null)
                    this.ThreadCompleted(this, null);
            }

        }
        /// <summary>
        /// モードごとの実装で、サムネイル読込を行うメソッドをオーバーライドします
        /// </summary>
        protected virtual ImageData CreateThumbnailBitmap(TaskItem currentItem)
        {
            ThumbnailSizeEnum size = currentItem.size;
            var imageData = currentItem.imageData;
            // Starts true and ends with the result of the last read call; when both thumbnails
            // already exist and no read runs, the placeholder branch below is entered only for
            // NoImage.
            bool isBroken = true;

            if (!imageData.NoImage)
            {
                // A large thumbnail is read only when LARGE_SIZE is requested; the small one is
                // ensured for every request.
                if (size == ThumbnailSizeEnum.LARGE_SIZE && imageData.ThumbnailLarge == null)
                {
                    isBroken = ControllerContainer.Instance().ImageController.ReadLargeThumbnail(imageData);
                }
                if (imageData.ThumbnailSmall == null)
                {
                    // The EXIF thumbnail is tried first; ReadThumbnail runs only if that left
                    // ThumbnailSmall null, and its result then overwrites isBroken.
                    isBroken = ControllerContainer.Instance().ImageController.ReadExifThumbnail(imageData);
                    if (imageData.ThumbnailSmall == null)
                    {
                        isBroken = ControllerContainer.Instance().ImageController.ReadThumbnail(imageData);
                    }
                }

            }

            // && binds before ||, so placeholders apply when NoImage is set, or when the last read
            // returned false and BrokenImage is set.
            if (!isBroken && imageData.BrokenImage || imageData.NoImage)
            {
                try
                {
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "LoadThumbnail ThumbnailSmallImageAutoReset WaitOne S");
                    // Takes both of the image's events, small then large, before assigning
                    // thumbnails; the finally releases them.
                    imageData.ThumbnailSmallImageAutoReset.WaitOne();
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "LoadThumbnail ThumbnailLargeImageAutoReset WaitOne S");
                    imageData.ThumbnailLargeImageAutoReset.WaitOne();
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "LoadThumbnail WaitOne E");

                    if (imageData.ThumbnailSmall == null)
                    {
                        // Only missing thumbnails are replaced, so one that was read successfully
                        // is kept.
                        imageData.ThumbnailSmall = new Bitmap(View.UNABLE_IMAGE_S);
                    }
                    if (imageData.ThumbnailLarge == null)
                    {
                        imageData.ThumbnailLarge = new Bitmap(View.UNABLE_IMAGE_L);
                    }
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "LoadThumbnail ThumbnailSmallImageAutoReset Set S");
                    // In the finally, so both events are released even if creating a placeholder
                    // bitmap throws.
                    imageData.ThumbnailSmallImageAutoReset.Set();
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "LoadThumbnail ThumbnailLargeImageAutoReset Set S");
                    imageData.ThumbnailLargeImageAutoReset.Set();
                    LogWriterCS.Instance.WriteLog(Interfaces.LogLevel.LL_DEBUG, "LoadThumbnail Set E");
                }
            }

            // The same instance that was passed in, now with its thumbnails filled; the worker
            // hands it to LoadTask as the sender.
            return imageData;
        }
    }
}
