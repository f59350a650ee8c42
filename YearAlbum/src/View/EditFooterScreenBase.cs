/*
 * Footer for edit screens that shows the preview button and the fee indicator. A preview click
 * asks the parent MainForm's current page whether it may move on to the final preview, then runs
 * the DoBackup hook and moves that page to the next screen; subclasses can override both the click
 * handler and the hook.
 */
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using System;
using System.Windows.Forms;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    /// <summary>
    /// エディット画面のフッター
    /// </summary>
    public partial class EditFooterScreenBase : FooterScreenBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditFooterScreenBase()
        {
            // The button is created in InitializeComponent, so the sound setup and fee indicator
            // work must come after it.
            InitializeComponent();

            //サウンドを再生するため、個別にイベントを作成する
            ViewController.InitializeSoundButton(btnPreview);

            //手数料表示を有効にする
            this.VisibleFeeIndicator = true;
            //手数料表示位置を補正する
            this.UpdateFeeIndicator();
        }

        #region 抽象メソッドのオーバライド
        /// <summary>
        /// Reports Preview as this footer's button setting to the base class.
        /// </summary>
        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.Preview; }
        }
        #endregion

        #region イベント

        /// <summary>
        /// プレビュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnPreview_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                //ページ状態を取得する
                PageScreenBase pageScreen = (this.ParentForm as MainForm).CurPageScreen as PageScreenBase;
                
                //構成画像未配置チェック
                if(!pageScreen.CheckPhotoBookImageNotExist(PhotoBookImageCheckType.OnFinalPreview))
                {
                    // A false result from the photo check stops here, so neither the backup nor
                    // the screen change happens.
                    return;
                }

                //バックアップ処理
                DoBackup();

                //次の画面へ遷移する
                (this.ParentForm as MainForm).CurPageScreen.GotoNext();
            }
            catch (ServiceAppException)
            {
                // Errors already of the app's own exception type pass through unchanged.
                throw;
            }
            //エラー出力
            catch (Exception ex)
            {
                string strMessage = "Preview button event error.";

                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, strMessage);
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, ex.ToString());

                // Anything else, including a NullReferenceException when the parent is not a
                // MainForm, is logged and wrapped as an internal error.
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.CommonError_InternalError, strMessage, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// バックアップ処理
        /// </summary>
        protected virtual void DoBackup()
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                // Only logs here; an override can do real work, and it runs before GotoNext.
                return;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }
        }
        #endregion
    }
}
