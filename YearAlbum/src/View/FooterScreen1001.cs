/*
 * Footer control with a single order button that starts disabled. The constructor turns on the
 * base class's fee indicator and wires up the button's sound. SetEnableNextButton toggles the
 * button and repaints at once. A click logs start and end and hands navigation to the current page
 * screen of the parent MainForm.
 */
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Screen;
using System;

namespace YearAlbum.View
{
    /// <summary>
    /// フッター画面
    /// </summary>
    public partial class FooterScreen1001 : FooterScreenBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FooterScreen1001()
        {
            InitializeComponent();
            VisibleFeeIndicator = true;
            UpdateFeeIndicator();
            ViewController.InitializeSoundButton(btnOrder);
            // The order button stays disabled until some caller passes true to
            // SetEnableNextButton.
            SetEnableNextButton(false);
        }

        /// <summary>
        /// ボタンの表示設定
        /// </summary>
        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.None; }
        }

        /// <summary>
        /// 注文ボタンの有効・無効を設定します
        /// </summary>
        /// <param name="value">有効：true / 無効：false</param>
        public void SetEnableNextButton(bool value)
        {
            btnOrder.Enabled = value;
            // Repaints right away so the enabled state is visible without waiting for the message
            // loop.
            Update();
        }

        /// <summary>
        /// 注文ボタン押下時の処理
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodStart);
            try
            {
                (ParentForm as MainForm).CurPageScreen.GotoNext();
            }
            finally
            {
                // Runs in finally, so the end entry is written even when GotoNext throws, or when
                // the parent is not a MainForm and the cast yields null.
                LogWriterCS.Instance.WriteLog(LogLevel.Info, LogMessage.MethodEnd);
            }
        }
    }
}
