/*
 * Footer control built on the shared screen footer base: the constructor runs the designer setup,
 * which takes each button's and picture's anchor, location, size and image paths from
 * FooterScreenBaseSetting, then applies the configured footer background image.
 */
using System.Windows.Forms;
using ServiceApp.Common.Screen;
using NorsaVex.Log;

namespace TorneBex.View
{
    /// <summary>
    /// [[フッター画面コントロール
    /// </summary>
    public partial class FooterScreenBase : ServiceApp.Common.Screen.FooterScreenBase
    {
        public FooterScreenBase() : base()
        {
            #region [[ログ
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodCalled);
            #endregion

            // The finally block writes the finished log entry even when setup or the background
            // image throws; the exception still propagates to the caller.
            try
            {
                InitializeComponent();

                //背景画像を設定
                this.SetBackgroundImage(FooterScreenBaseSetting.Default.foot_backImage);
            }
            finally
            {
                #region [[ログ
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodFinished);
                #endregion
            }
        }

        /// <summary>
        /// フッター部の戻るボタンで「トップページ」に戻るかどうか
        /// </summary>
        private bool _isShowBack2Top = false;
        /// <summary>
        /// フッター部の戻るボタンで「トップページ」に戻るかどうか
        /// </summary>
        public bool IsShowBack2Top
        {
            // Only stored here and false by default; this class itself never reads it.
            get { return _isShowBack2Top; }
            set { this._isShowBack2Top = value; }
        }


    }
}
