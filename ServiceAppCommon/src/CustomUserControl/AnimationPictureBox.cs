/*
 * A picture box that cycles through a list of bitmaps on a Windows Forms timer. Initialize loads
 * every image path into a Bitmap and builds an endless enumerator over that list. It then shows
 * the first frame and creates a stopped timer with the given interval. Start and Stop only toggle
 * the timer; on each Tick the enumerator advances and the control repaints. Initialize must run
 * before Start, because Start and Stop silently do nothing while the timer is null. Dispose
 * unhooks and releases the timer, the enumerator and every bitmap. AnimationConditionCreator
 * builds the settings object from a StringCollection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using AlroBex.Utility;
using NorsaVex.Log;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;

namespace ServiceApp.Common.CustomUserControl
{
	public class AnimationPictureBox : CustomPictureBox
	{
        private Timer _timer;
        /// <summary>
        /// The control owns these bitmaps; the Image property only points at one of them and
        /// Dispose releases them all.
        /// </summary>
        private List<Bitmap> _animBitmaps;
        /// <summary>
        /// An endless cursor over _animBitmaps, shared by Initialize for the first frame and by
        /// UpdateAnimation for each later one.
        /// </summary>
        private IEnumerator<Bitmap> _animEnumerator;



        //------------------------------------------------------------------------
        // 初期化(ファイル読み)
        //------------------------------------------------------------------------
        public void Initialize(AnimationConditionStorage animCondition)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);
            try
            {
                // Public entry points check this so that calls after Dispose fail with
                // ObjectDisposedException.
                ThrowExceptionIfDisposed();

                // Bitmap
                _animBitmaps = new List<Bitmap>();
                foreach (var imagePath in animCondition.AnimImagePathArray)
                {
                    // A missing or unreadable file throws out of Initialize after the trace log,
                    // and bitmaps already loaded stay in the list.
                    _animBitmaps.Add(new Bitmap(imagePath));
                }

                // Enumerator
                _animEnumerator = this.GetAnimEnumerator();
                // The list must hold at least one bitmap: with none, the loop in GetAnimEnumerator
                // never yields and MoveNext never returns.
                _animEnumerator.MoveNext();
                this.Image = _animEnumerator.Current;
            
                // タイマー
                _timer = new Timer();
                _timer.Stop();
                // The interval is in milliseconds, and a Windows Forms timer rejects values below
                // 1 by throwing.
                _timer.Interval = animCondition.AnimInterval;
                // A Windows Forms timer raises Tick on the UI thread, so UpdateAnimation can set
                // Image without marshalling.
                _timer.Tick += this.UpdateAnimation;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }
        }



        //------------------------------------------------------------------------
        // アニメーション開始
        //------------------------------------------------------------------------
        public void Start()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);
            try
            {
                ThrowExceptionIfDisposed();

                if (null != _timer)
                {
                    _timer.Start();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }
        }



        //------------------------------------------------------------------------
        // アニメーション停止
        //------------------------------------------------------------------------
        public void Stop()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);
            try
            {
                ThrowExceptionIfDisposed();

                if (null != _timer)
                {
                    _timer.Stop();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
            }
        }



        //------------------------------------------------------------------------
        // バックグラウンドで回し続けるやつ
        //------------------------------------------------------------------------
        private IEnumerator<Bitmap> GetAnimEnumerator()
        {
            // The outer loop restarts the list after its last bitmap. For example, with three
            // bitmaps the frames run 0, 1, 2, 0, 1, 2 and so on.
            while (true)
            {
                foreach (var bitmap in _animBitmaps)
                {
                    yield return bitmap;
                }
            }
        }



        //------------------------------------------------------------------------
        // 画像の更新
        //------------------------------------------------------------------------
        private void UpdateAnimation(object sender, EventArgs e)
        {
            // No dispose check here; Dispose removes this handler before freeing the bitmaps, so
            // Tick cannot reach freed images.
            _animEnumerator.MoveNext();
            this.Image = _animEnumerator.Current;
            // Asks for a repaint so the new frame shows on the next paint.
            this.Invalidate();
        }



		private void ThrowExceptionIfDisposed()
		{
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("AnitmationPictureBox is disposed.");
            }
        }


		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{	// .NET Object
                if (null != _timer)
                {
                    // The timer goes first so that no Tick can fire while the enumerator and
                    // bitmaps are being released.
                    _timer.Tick -= this.UpdateAnimation;
                    _timer.Dispose();
                    _timer = null;
                }
                if (null != _animEnumerator)
                {
                    _animEnumerator.Dispose();
                    _animEnumerator = null;
                }
                if (null != _animBitmaps)
                {
                    foreach (var animBitmap in _animBitmaps)
                    {
                        // The control's Image property may still reference one of these bitmaps
                        // after this point.
                        animBitmap.Dispose();
                    }
                    _animBitmaps.Clear();
                    _animBitmaps = null;
                }
            }
			base.Dispose(disposing);
		}



        #region クラスの定義

        // アニメの条件
        public class AnimationConditionStorage
        {
            /// <summary>
            /// Passed unchanged to Timer.Interval, so it is in milliseconds and must be at least 1.
            /// </summary>
            public int AnimInterval { get; set; }
            public string[] AnimImagePathArray { get; set; }
        }

        // アニメの条件を生成するクラス
        public class AnimationConditionCreator
        {
            /// <summary>
            /// The paths are copied into a new array sized by Count, so later changes to the
            /// collection do not affect the result; a null collection throws.
            /// </summary>
            public static AnimationConditionStorage Create(int animInterval, StringCollection animImagePaths)
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.EnterTheApplication);
                try
                {
                    AnimationConditionStorage animCondition = new AnimationConditionStorage();
                    animCondition.AnimInterval = animInterval;
                    animCondition.AnimImagePathArray = new string[animImagePaths.Count];
                    animImagePaths.CopyTo(animCondition.AnimImagePathArray, 0);

                    return animCondition;
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE, NorsaVex.Interfaces.LogMessage.ExitTheApplication);
                }
            }
        }

        #endregion
    }
}
