/*
 * Loads metadata and large thumbnails for each image of a list on a background thread, raising
 * ThumbnailUpdate after every AddThumbnailNum images and once more for the last partial batch.
 * StartProcess resets the stop flag and the stored error, then starts LoadThumbnail. CloseProcess
 * sets the stop flag and blocks on the shared AutoResetEvent until LoadThumbnail's finally block
 * signals it. Errors on the worker thread are kept in ThreadError rather than thrown, and
 * ThreadCompleted fires last on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;

using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.View
{
	/// <summary>
	/// T_002_スレッド用クラス
	/// </summary>
	public class ThreadLoadThumbnailForThumbnailViewController
	{
		private Thread _th;
		private ImageDataList _imageDataList;
		/// <summary>
		/// Count of images handled in the current run, reset to 0 when LoadThumbnail starts and
		/// exposed through ReadNum as progress.
		/// </summary>
		private int _readNum;
		/// <summary>
		/// Batch size for ThumbnailUpdate; with 0, readCount equals it only on the first image, so
		/// a single update fires before any image is read.
		/// </summary>
		private uint _addThumbnailNum;
		//ユーザーが中断した場合、スレッド処理を途中で終了させるために使用
		#region メソッド
		#region ハンドラーイベント宣言
		public event EventHandler ThreadCompleted;
		public event EventHandler ThumbnailUpdate;
		#endregion

		#region プロパティ

		public ImageDataList ImageDataList
		{
			get { return _imageDataList; }
			// Disposes every item of the old list before replacing it, so those images must not be
			// used afterwards, even if the same list is assigned again.
			set
			{
				if (_imageDataList != null)
				{
					for (int i = 0; i < _imageDataList.Size(); i++)
					{
						_imageDataList.Get(i).Dispose();
					}
				}
				_imageDataList = value;
			}
		}

		public int ReadNum
		{
			get {return _readNum;}
		}

		public uint AddThumbnailNum
		{
			get { return _addThumbnailNum; }
			set { _addThumbnailNum = value; }
		}
		#endregion
		/// <summary>
		/// Created once in StartProcess and reused across runs; LoadThumbnail sets it on exit and
		/// CloseProcess waits on it.
		/// </summary>
		private AutoResetEvent _autoReset;
		/// <summary>
		/// Checked only at the top of each loop pass, so a stop request takes effect between
		/// images, not during a read.
		/// </summary>
		private bool _needExit;
		private ServiceAppException _threadError;

		public ServiceAppException ThreadError
		{
			get { return _threadError; }
			set { _threadError = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ThreadLoadThumbnailForThumbnailViewController(ref ImageDataList imageDataList, uint addThumbnailNum)
		{
			this._imageDataList = imageDataList;
			this._addThumbnailNum = addThumbnailNum;
		}

		/// <summary>
		/// スレッドの開始
		/// </summary>
		public void StartProcess()
		{
			try
			{
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, LogMessage.S);

				if (_autoReset == null)
				{
					_autoReset = new AutoResetEvent(false);
				}

				_th = new Thread(LoadThumbnail);
				_th.IsBackground = true;

				// スレットを起動する				
				_needExit = false;
				// Cleared before Start so the new run does not see a stop request or error left
				// from the previous one.
				_threadError = null;

				// Priority comes from configuration and is applied before Start.
				_th.Priority = ServiceData.GetInstance().Config.ThumbReadThreadPriority;
				_th.IsBackground = true;
				_th.Start();
			}
			catch (System.Exception ex)
			{
				string errmsg = "Failed to Start Load Process";
				throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.FATAL, errmsg, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, LogMessage.E);
			}
		}

		/// <summary>
		/// スレッドの中断
		/// </summary>
		public void CloseProcess()
		{
			try
			{
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, LogMessage.S);
				
				if (_th != null)
				{
					// No thread means nothing to wait for, and the call only logs.
					_needExit = true;
				}

				//スレッド処理が終わるまで待機
				if (_th != null)
				{
					LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, "_autoReset.WaitOne() S");
					
					// Blocks until LoadThumbnail's finally block signals. The thread is cleared
					// after the wait, so a second call with no thread started since returns at
					// once.
					_autoReset.WaitOne();
					_th = null;
					
					LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, "_autoReset.WaitOne() E");
				}
			}
			catch (System.Exception ex)
			{
				string errmsg = "Failed to Start Copy Process";
				throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.FATAL, errmsg, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, LogMessage.E);
			}
		}


		/// <remarks>
		/// スレッドの処理内容
		/// </remarks>
		private void LoadThumbnail()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, LogMessage.S);
		
			try
			{
				// A null or empty list still raises one update so the view can clear, and the
				// finally block still signals and raises ThreadCompleted.
				if (_imageDataList == null || _imageDataList.Size() == 0)
				{
					//リロードのため、いったん緩くクリア
					if (ThumbnailUpdate != null)
					{
						ThumbnailUpdate(this, null);
					}
					return;
				}
				uint readCount = 0;
				_readNum = 0;
				foreach (ImageData img in _imageDataList.List)
				{
					if (_needExit)
					{
						return;
					}
					// With AddThumbnailNum 3 and seven images, updates fire before the 4th and 7th
					// images, and the check after the loop fires once more for the 7th.
					if (readCount == _addThumbnailNum)
					{
						if (ThumbnailUpdate != null)
						{
							ThumbnailUpdate(this, null);
						}
						readCount = 0;
					}

					bool ret = true;
					// Metadata is read only when missing; a failed read marks the image broken and
					// skips the large thumbnail read.
					if (img.MetaData == null)
					{
						ret = ControllerContainer.Instance().ImageController.ReadMetaData(img);
						if (!ret)
						{
							img.BrokenImage = true;
						}
					}
					if (ret && img.ThumbnailLarge == null)
					{
						ret = ControllerContainer.Instance().ImageController.ReadLargeThumbnail(img);

					}
					// Broken images get the placeholder bitmap, swapped while holding the image's
					// own event so the old thumbnail is disposed and replaced in one guarded step.
					if (img.BrokenImage)
					{
						try
						{
							LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, "LoadThumbnail ThumbnailLargeImageAutoReset WaitOne S");
							img.ThumbnailLargeImageAutoReset.WaitOne();
							LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, "LoadThumbnail WaitOne E");

							if (img.ThumbnailLarge != null)
							{
								img.ThumbnailLarge.Dispose();
								img.ThumbnailLarge = null;
							}
							img.ThumbnailLarge = new Bitmap(ThumbnailBox.UNABLE_IMAGE_L);
						}
						finally
						{
							LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, "LoadThumbnail ThumbnailLargeImageAutoReset Set S");
							// Released in finally so the image's event is set again even if
							// building the placeholder throws.
							img.ThumbnailLargeImageAutoReset.Set();
							LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, "LoadThumbnail Set E");
						}
					}

					readCount++;
					_readNum++;
				}
				// An early return on a stop request skips this final update.
				if (readCount != 0 && ThumbnailUpdate != null)
				{
					ThumbnailUpdate(this, null);
				}

			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				// Kept rather than rethrown because this runs on the worker thread; callers read
				// ThreadError after completion.
				_threadError = ex;
			}
			catch (Exception ex)
			{
				string errmsg = "Failed to create thumbnail image.";
				_threadError = new ServiceAppException(Errorlevel.FATAL, ErrorCode.FATAL, errmsg, ex);

				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, errmsg);
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, " _autoReset.Set(); S");
				// Signalled before ThreadCompleted so a waiting CloseProcess is released even if a
				// handler throws.
				_autoReset.Set();
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, " _autoReset.Set(); E");
				LogWriterCS.Instance.WriteLog(LogLevel.SENDINFO, LogMessage.E);
				
				if (ThreadCompleted != null)
				{
					ThreadCompleted(this, null);
				}
			}
		}
		#endregion
	}
}
