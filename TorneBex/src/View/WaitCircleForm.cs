/*
 * Borderless form that shows an animated waiting spinner in its centre. The designer sets Opacity
 * to 0 and white as the transparency key. OnPaint then makes the form opaque, so it appears only
 * once it is drawn. On load, the form centres the picture box, builds an animation from the
 * interval and image paths in the settings, and starts it. Dispose stops and releases the
 * animation before the usual cleanup.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ServiceApp.Common;
using ServiceApp.Common.Data;

using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;

namespace TorneBex.View
{
    public partial class WaitCircleForm : FixedAutoScaleForm
    {
        /// <summary>
        /// Assigned in InitializeComponent. It is protected so that derived forms, which can
        /// override the virtual Load handler, can reach it.
        /// </summary>
        protected AnimationPictureBox WaitCircleImage;

        public WaitCircleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面読込.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void WaitCircleForm_Load(object sender, EventArgs e)
        {
            // These three styles together give double-buffered, self-drawn painting to reduce
            // flicker while the animation runs.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // For example, a 192-pixel-wide form with a 64-pixel-wide image puts the image at x =
            // (192 - 64) / 2 = 64.
            WaitCircleImage.Location = new Point((this.Width - WaitCircleImage.Width) / 2, (this.Height - WaitCircleImage.Height) / 2);
            try
            {
                AnimationPictureBox.AnimationConditionStorage condition
                    = AnimationPictureBox.AnimationConditionCreator.Create(
                        WaitCircleFormSetting.Default.waitCircle_Interval,
                        WaitCircleFormSetting.Default.waitCircle_ImagePaths
                    );

                WaitCircleImage.Initialize(condition);

                this.UpdateWaitingImage(true);
            }
            catch (Exception ex)
            {
                // If building or starting the animation throws, only the message is logged. The
                // form stays open without a running spinner.
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message.ToString());
            }
        }




        /// <summary>
        /// Paintイベント.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // This runs on every paint; the first paint turns the initially invisible form fully
            // visible.
            this.Opacity = 1.0d;

            base.OnPaint(e);
        }


        /// <summary>
        /// 回り続けてる画像のON/OFF.
        /// </summary>
        /// <param name="isWait">true:ON、false:OFF.</param>
        private void UpdateWaitingImage(bool isWait)
        {
            if (isWait)
            {
                WaitCircleImage.Visible = true;
                WaitCircleImage.Start();
                return;
            }

            // The animation is stopped before the picture box is hidden.
            WaitCircleImage.Stop();
            WaitCircleImage.Visible = false;
        }

        /// <summary>
        /// フォームを Dispose する.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The animation is stopped before the picture box is disposed. This happens whatever
            // the value of disposing.
            UpdateWaitingImage(false);
            WaitCircleImage.Dispose();

            if (disposing && (BackgroundImage != null))
            {
                BackgroundImage.Dispose();
                BackgroundImage = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
