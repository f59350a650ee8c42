/*
 * Footer panel whose single button forwards its click to the page screen the main window is
 * currently showing, which then runs its own read handler. The constructor builds the designer
 * layout, prepares the sound button and turns on the inherited back-to-top option. The click
 * handler logs start and end and wraps unexpected failures as fatal application exceptions.
 */
using System;
using System.Windows.Forms;

using ServiceApp.Common;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;

using NorsaVex.Interfaces;
using NorsaVex.Log;

using ServiceApp.Common.CustomUserControl;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
namespace YearAlbum.View
{
    //***************************************
    //*
    //* 改版履歴
    //*
    //* 日付	   バージョン	変更点		備考
    //* 2011/03/28 1.0.0		新規作成    PB-Neo開発標準機能版
    //*
    //***************************************

    /// <summary>
    /// 写真確認画面のフッター画面
    /// </summary>
    public partial class FooterScreen0312 : FooterScreenBase
    {
        /// <summary>
        /// ボタンの表示状態設定
        /// </summary>        
        protected override FooterScreenBase.BtnVisibleEnum ButtonVisibleSetting
        {
            // Tells the base footer to use its next-visible button layout.
            get { return FooterScreenBase.BtnVisibleEnum.nextvisible; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FooterScreen0312()
        {
            InitializeComponent();

            //ボタン初期化
            ViewController.InitializeSoundButton(this.btnReadMedia);
            this.IsShowBack2Top = true;
        }

        //メディア読み込みボタンクリック時
        private void btnReadMedia_Click(object sender, System.EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.I, LogMessage.METHOD_START);
            try
            {
                // Both casts use as, so if the parent is not MainForm or the current page is not
                // PageScreen0312, a null results and the next dereference throws; the general
                // catch below then logs and wraps that exception.
                MainForm parent = this.ParentForm as MainForm;
                PageScreen0312 contents = parent.CurPageScreen as PageScreen0312;
                contents.btnStartRead_Click(this, EventArgs.Empty);
            }
            catch (ServiceAppException)
            {
                // Application exceptions raised by the page handler pass up unchanged, keeping
                // their level and code.
                throw;
            }
            catch (Exception ex)
            {
                string exMessage = "StartRead button event error.";
                LogWriterCS.Instance.WriteLog(LogLevel.E, exMessage);
                LogWriterCS.Instance.WriteLog(LogLevel.E, ex.ToString());
                throw new ServiceAppException(Errorlevel.FATALERROR, ErrorCode.COMMON_ERROR, exMessage, ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.I, LogMessage.METHOD_END);
            }
        }
    }
}
