/*
 * Footer for screen 0901 in which only the order button is visible. The constructor shows and
 * updates the fee indicator, sets up the sound button, starts both buttons disabled and turns on
 * the back-to-top option. Clicking order forwards the click to OrderButton_Click on the parent
 * MainForm's current PageScreen0901. Other failures are logged and wrapped in a
 * ServiceAppException, while a ServiceAppException passes through unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlroBex.Core;
using NorsaVex.Log;
using YearAlbum.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    public class FooterScreen0901 : FooterScreenBase
    {
        public FooterScreen0901()
        {
            // Runs first because btnOrder is created there and is used on the following lines.
            InitializeComponent();

            this.VisibleFeeIndicator = true;
            this.UpdateFeeIndicator();

            // コントローラーのサウンドボタン初期設定
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btnOrder);

            // ボタン制御
            //戻るボタンを使用不可に変更する
            this.SetEnableNextAndBackButton(false);

            this.IsShowBack2Top = true;
        }
		/// <summary>
		/// Reports ORDER to the base class as the button-visibility setting.
		/// </summary>
		protected override ServiceApp.Common.Screen.FooterScreenBase.BtnVisibleEnum ButtonVisibleSetting
		{
			get
			{
				return BtnVisibleEnum.ORDER;
			}
		}
		public void SetEnableNextAndBackButton(bool enabled)
        {
            btnBack.Enabled = enabled;
            btnOrder.Enabled = enabled;
            // Update repaints the invalidated areas right away instead of waiting for the next
            // paint message.
            this.Update();
       }
        /// <summary>
        /// 発注ボタンが押下されたとき
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.BEGIN_METHOD);

            try
            {
                // Both casts use as, so a different form or page type yields null; the resulting
                // NullReferenceException is caught below and wrapped.
                MainForm parentForm = this.ParentForm as MainForm;
                PageScreen0901 pageScreen = parentForm.CurPageScreen as PageScreen0901;
                pageScreen.OrderButton_Click(this, EventArgs.Empty);
            }
            catch (ServiceApp.Common.Exception.ServiceAppException)
            {
                // Rethrown as is so an application exception is not wrapped a second time.
                throw;
            }
            catch (Exception exp)
            {
                string message = "Order button event error.";
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, message);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, exp.ToString());
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.FAIL,
                                          ServiceApp.Common.Exception.ErrorCode.APP_ERROR, message, exp);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.DEBUG, NorsaVex.Interfaces.LogMessage.END_METHOD);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected ServiceApp.Common.CustomUserControl.SoundButton btnOrder;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnOrder = new ServiceApp.Common.CustomUserControl.SoundButton();

            this.SuspendLayout();

            #region btnOrder

            this.btnOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));

            this.btnOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrder.DisableBitmapFilePath = global::YearAlbum.View.PageScreen0901Setting.Default.img_Order_DImagePath;
            this.btnOrder.IsRepeat = false;
            this.btnOrder.Location = global::YearAlbum.View.PageScreen0901Setting.Default.btn_Order_Location;
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.PushedBitmapFilePath = global::YearAlbum.View.PageScreen0901Setting.Default.img_Order_CImagePath;
            this.btnOrder.RepeatEventHandler = null;
            this.btnOrder.RepeatInterval = 0;
            this.btnOrder.Size = global::YearAlbum.View.PageScreen0901Setting.Default.btn_Order_Size;
            this.btnOrder.TabIndex = 0;
            this.btnOrder.UseVisualStyleBackColor = false;
            this.btnOrder.WaitBitmapFilePath = global::YearAlbum.View.PageScreen0901Setting.Default.img_Order_NImagePath;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);

            #endregion

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.btnOrder);
            
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
