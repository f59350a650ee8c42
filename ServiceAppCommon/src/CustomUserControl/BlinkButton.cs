/*
 * A button that, while waiting, swaps its background between the inherited _waitImage and a
 * separate blink image on a Windows Forms timer. The overrides of ToWait, ToPush and ToDisable tie
 * the timer to the display state: entering wait starts blinking, and pushing or disabling stops
 * it. SuspendBlinkTimer and ResumeBlinkTimer pause and restart the cycle through the
 * _isSuspendBlinkTimer flag. The button owns the blink image and the timer and releases both in
 * Dispose.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace ServiceApp.Common.CustomUserControl
{
    /// <summary>
    /// 点滅ボタン
    /// </summary>
    public class BlinkButton : SoundButton
    {
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread; it is created in the constructor and
        /// set to null only in Dispose.
        /// </summary>
        private Timer _blinkTimer = null;
        /// <summary>
        /// Tick period in milliseconds; the default 1000 swaps the image once a second, so a full
        /// blink cycle takes two seconds.
        /// </summary>
        private int _blinkTimerInterval = 1000;
        private Image _blinkImage = null;
        /// <summary>
        /// Holds 0 or 1: after a tick, 1 means the blink image is shown and 0 means the wait image.
        /// </summary>
        private int _blinkCounter = 0;

        /// <summary>
        /// True only between a SuspendBlinkTimer that actually stopped the timer and the next
        /// ResumeBlinkTimer; ToPush and ToDisable leave it as it is.
        /// </summary>
        private volatile bool _isSuspendBlinkTimer = false;

        public Image BlinkImage
        {
            set
            {
                // The button takes ownership of the assigned image: the previous one is disposed
                // here, and the current one in Dispose.
                this.ThrowExceptionIfDisposed();
                if (_blinkImage != null)
                {
                    _blinkImage.Dispose();
                    _blinkImage = null;
                }
                _blinkImage = value;
            }
        }

        public int BlinkTimerInterval
        {
            set
            {
                this.ThrowExceptionIfDisposed();
                _blinkTimerInterval = value;
                // Applied to the timer at once; the Windows Forms timer rejects values below 1.
                _blinkTimer.Interval = _blinkTimerInterval;
            }
        }

        /// <summary>
        /// BlinkTimerが有効かどうか
        /// </summary>
        private bool BlinkTimerEnable
        {
            get
            {
                // Also false after Dispose, so callers need no separate null check.
                return ((_blinkTimer != null) && (_blinkTimer.Enabled));
            }
        }

        public BlinkButton()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FlowBegin);
            try
            {
                _blinkTimer = new Timer();
                // Created stopped, so blinking begins only when ToWait runs.
                _blinkTimer.Stop();
                _blinkTimer.Interval = _blinkTimerInterval;
                _blinkTimer.Tick += new EventHandler(this.UpdateBlink);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FlowEnd);
            }

        }

        private void StartBlinkTimer()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FlowBegin);

            try
            {
                if (_blinkTimer != null)
                {
                    // Resetting the phase makes the first tick show the blink image.
                    _blinkCounter = 0;
                    _blinkTimer.Start();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FlowEnd);
            }
        }

        private void StopBlinkTimer()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FlowBegin);

            try
            {
                if (_blinkTimer != null)
                {
                    _blinkTimer.Stop();
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.FlowEnd);
            }
        }

        /// <summary>
        /// 点滅の経過時間監視タイマーを一時停止する。
        /// このメソッドを使用しても表示状態は変化しない。
        /// </summary>
        public void SuspendBlinkTimer()
        {
            this.ThrowExceptionIfDisposed();
            // Does nothing when not blinking, so a call while pushed or disabled leaves the flag
            // clear.
            if (this.BlinkTimerEnable)
            {
                _isSuspendBlinkTimer = true;
                this.StopBlinkTimer();
                // Calls the base version because the override would see the timer stopped and
                // start it again.
                base.ToWait();
            }
        }

        /// <summary>
        /// 点滅の経過時間監視タイマーを再開する。
        /// </summary>
        public void ResumeBlinkTimer()
        {
            this.ThrowExceptionIfDisposed();
            if (_isSuspendBlinkTimer)
            {
                _isSuspendBlinkTimer = false;
                // The override finds the timer stopped, so it sets the wait state and restarts
                // blinking from phase 0.
                this.ToWait();
            }
        }

        //以下は親クラスの同名メンバを上書きする。

        /// <summary>
        /// ボタン表示状態を「ボタン待機状態」に変更する。
        /// </summary>
        protected override void ToWait()
        {
            // When already blinking, repeated calls leave the timer and its phase untouched.
            if (!this.BlinkTimerEnable)
            {
                /*
                 * ボタンが点滅中以外のとき、ボタン表示状態を「ボタン待機状態」に変更する。
                 */
                base.ToWait();
                this.StartBlinkTimer();
            }
        }

        /// <summary>
        /// ボタン表示状態を「ボタン押下状態」に変更する。
        /// </summary>
        protected override void ToPush()
        {
            // Stopped first so no later tick swaps the pushed image back out.
            this.StopBlinkTimer();
            base.ToPush();
        }

        /// <summary>
        /// ボタン表示状態を「ボタン使用不可状態」に変更する。
        /// </summary>
        protected override void ToDisable()
        {
            // Same order as ToPush, so no tick overwrites the disabled image.
            this.StopBlinkTimer();
            base.ToDisable();
        }

        private void UpdateBlink(object sender, EventArgs e)
        {
            // Example: after StartBlinkTimer the counter is 0; the first tick makes it 1 and shows
            // _blinkImage, and the second makes it 0 and shows _waitImage. If the image for the
            // current phase is null, the background stays as it was.
            _blinkCounter = ((_blinkCounter + 1) % 2);

            if ((_blinkCounter == 0) && (_waitImage != null))
            {
                this.BackgroundImage = _waitImage;
            }
            else if ((_blinkCounter == 1) && (_blinkImage != null))
            {
                this.BackgroundImage = _blinkImage;
            }

            this.Invalidate();
        }

        private void ThrowExceptionIfDisposed()
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("BlinkButton is disposed.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (_blinkImage != null)
                {
                    _blinkImage.Dispose();
                    _blinkImage = null;
                }

                if (_blinkTimer != null)
                {
                    // Removing a newly built delegate works because delegates compare equal by
                    // target and method.
                    _blinkTimer.Tick -= new EventHandler(this.UpdateBlink);
                    _blinkTimer.Dispose();
                    _blinkTimer = null;
                }
            }
        }
    }

}
