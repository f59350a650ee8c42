/*
 * Login popup control. The constructor loads the background bitmaps from Popup0201Setting paths
 * and sets up the sound buttons. Load centres the control over MainForm and refills the user ID,
 * password and auto-login box from stored settings. Login copies the inputs into the shared
 * ServiceData, runs OrderingFacade.Instance.Login inside a WaitCircle, and closes the parent Popup
 * with DialogResult.OK. Whatever the outcome, it then saves the credentials back, blanked unless
 * auto-login is checked. Register and forgot-password open configured URLs, close sets Cancel, and
 * ServiceAppException codes are shown through ShowPopup.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using ServiceApp.Common.Screen;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using TorneBex.Model;
using TorneBex.Utility;
using TorneBex.Controller;
using ServiceApp.Common.CustomUserControl;

namespace TorneBex.View
{
    public partial class Popup0201 : ServiceScreenBase
    {

        /// <summary>
        /// テキストカラー
        /// </summary>
        private Color STR_COLOR = Color.FromArgb(51, 51, 51);

        /// <summary>
        /// サービス用データ
        /// </summary>
        private ServiceData serviceData = ServiceData.GetInstance();

        /// <summary>
        /// Action
        /// </summary>
        static Action ac;

        /// <summary>
        /// 【実装】初期処理.
        /// </summary>
        public Popup0201()
        {
            // Windowsフォーム デザイナで必要です。
            InitializeComponent();

            // 外部設定読み込みに変更により、
            // 読み込み方法を変更
            this.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_BackGroundImagePath);

            //画像
            this.pic_forgetPassword.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_ForgetPassword);
            this.pic_title.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_Title);
            this.pic_description.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_Description);
            this.pic_userID.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_UserID);
            this.pic_password.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_Password);
            this.pic_firstTime.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_FirstTime);
            this.pic_autologin.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_Autologin);
            this.pic_UserIDTextbox.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_UserIDTextbox);
            this.pic_PasswdTextbox.BackgroundImage = Bitmap.FromFile(Popup0201Setting.Default.pic_PasswdTextbox);

            // ボタンの初期化
            ViewController.InitializeSoundButton(this.btn_login);
            ViewController.InitializeSoundButton(this.btn_close);
            ViewController.InitializeSoundButton(this.btn_regist);
            ViewController.InitializeSoundCheckBox(this.btn_autoLogin);
        }


        /// <summary>
        /// 【実装】スクリーンIDの取得
        /// </summary>
        public override string ScreenID
        {
            // Fixed screen identifier that the ServiceScreenBase override reports for this popup.
            get { return "0201"; }
        }

        /// <summary>
        /// 【実装】UserControl Load Event.
        /// </summary>
        /// <param name="sender">None</param>
        /// <param name="e">None</param>
        private void Popup0201_Load(object sender, EventArgs e)
        {
            // 挨AND絲ンドウの中Oに表示
            MainForm mainForm = MainForm.GetInstance();
            Rectangle rect = mainForm.ClientRectangle;
            // Integer centring in MainForm's client area, e.g. client width 800 and control width
            // 300 give x = 250; a control wider than the client gives a negative x.
            int x = (rect.Width - this.Width) / 2;
            int y = (rect.Height - this.Height) / 2;
            this.Location = new Point(x, y);

            // テキストカラー
            this.txt_userID.ForeColor = STR_COLOR;
            this.txt_password.ForeColor = STR_COLOR;

            // With AutoSize off, a WinForms TextBox keeps the configured Size height instead of
            // resizing to the font height.
            this.txt_userID.AutoSize = false;

            MyPhotoBox photoBox = new MyPhotoBox();
            YAConfigController configController = ControllerContainer.Instance().ConfigController as YAConfigController;
            // Fills the fresh MyPhotoBox from stored settings; the three assignments below read
            // from it, so this call must come first.
            configController.ReadIPSInfo(photoBox, null);

            this.txt_userID.Text = photoBox.UserId;
            this.txt_password.Text = photoBox.PassWord;
            // Restores the auto-login state that was saved by the finally block of a previous
            // login attempt.
            this.btn_autoLogin.Checked = photoBox.IsAutoLogin;
        }

        /// <summary>
        /// 「×」ボタンを押下し、こ`ルされる。
        /// 
        /// 
        /// </summary>
        /// <param name="sender">None</param>
        /// <param name="e">None</param>
        private void btn_close_Click_1(object sender, EventArgs e)
        {
            // DialogResultプロパティにDialogResult列挙型のオ`バ`ロ`ドvをO定する
            // DialogResult列挙型のOK、CancelのどちらかをO定する
            // O定した値は、ShowDialog()メソッドの返り値となる
            this.ParentForm.DialogResult = DialogResult.Cancel;
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// ログインボタン押下
        /// </summary>
        /// <param name="sender">None</param>
        /// <param name="e">None</param>
        private void btn_login_Click(object sender, EventArgs e)
        {
            // Log0001 on entry and Log0002 in the outer finally bracket every run of this handler;
            // the other handlers follow the same pattern.
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0001);

            try
            {
                // 入力されたuserIDpasswordを、一旦ServiceDataに保持する
                serviceData.CommonData.MyPhotoBox.IsAutoLogin = this.btn_autoLogin.Checked;
                // The inputs are kept in the ServiceData singleton, and the finally block reads
                // them back from there to decide what to persist.
                serviceData.CommonData.MyPhotoBox.UserId = this.txt_userID.Text;
                serviceData.CommonData.MyPhotoBox.PassWord = this.txt_password.Text;

                // ここで通信
                Action action = () => OrderingFacade.Instance.Login();
                // If an exception leaves Execute, the OK result and Close below are skipped, so
                // the popup stays open for another attempt.
                WaitCircle waitCircle = new WaitCircle(action);
                waitCircle.Execute(this.ParentForm);

                // 成功の場Rはこちらの值を
                this.ParentForm.DialogResult = DialogResult.OK;
                ((Popup)this.Parent).Close();
            }
            catch (ServiceAppException sae)
            {
                // Known service errors are mapped to a message popup by ShowPopup, and the login
                // popup itself stays open.
                ShowPopup(sae.ErrorCode);
            }
            catch (Exception ex)
            {
                string msg = "btn_login_Click error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                // Any other failure is logged, wrapped as an Alert ServiceAppException with
                // ERRORCODE_DEFAULT, and rethrown to the caller; the finally block still saves
                // settings first.
                throw new ServiceAppException(Errorlevel.Alert, ErrorCode.ERRORCODE_DEFAULT, msg, ex);
            }
            finally
            {
                try
                {
                        // Runs after success and after failure alike. With auto-login unchecked,
                        // empty strings are saved, so the next Load shows blank ID and password
                        // fields.
                        MyPhotoBox photoBox = new MyPhotoBox();
                        photoBox.IsAutoLogin = serviceData.CommonData.MyPhotoBox.IsAutoLogin;
                        if (photoBox.IsAutoLogin)
                        {
                            photoBox.UserId = serviceData.CommonData.MyPhotoBox.UserId;
                            photoBox.PassWord = serviceData.CommonData.MyPhotoBox.PassWord;
                        }
                        else
                        {
                            photoBox.UserId = String.Empty;
                            photoBox.PassWord = String.Empty;
                        }

                        (ControllerContainer.Instance().ConfigController as YAConfigController).SaveIPSInfo(photoBox);
                }
                catch (ServiceAppException)
                {
                    // A save failure propagates unchanged; the inner finally still writes the exit
                    // log.
                    throw;
                }
                finally
                {
                    LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0002);
                }

            }

        }

        /// <summary>
        /// 新規登録ボタン押下
        /// 
        /// ブラウザで指定されたURLを開く
        /// </summary>
        /// <param name="sender">None</param>
        /// <param name="e">None</param>
        private void btn_regist_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0001);

            try
            {
                // A failure to open the registration URL is logged and shown as the default error
                // popup instead of propagating.
                WebUtility.OpenURL(serviceData.Config.UrlIPSRegistorUser);

            }
            catch (Exception ex)
            {
                string msg = "btn_regist_Click error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                ShowPopup(ErrorCode.ERRORCODE_DEFAULT);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0002);
            }

        }

        /// <summary>
        /// パスワードを忘れたときリンク押下
        /// 
        /// ブラウザで指定されたURLを開く
        /// </summary>
        /// <param name="sender">None</param>
        /// <param name="e">None</param>
        private void pic_forgetPassword_Click(object sender, EventArgs e)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0001);

            try
            {
                // Same handling as registration, using the forgot-password URL from the config.
                WebUtility.OpenURL(serviceData.Config.UrlIPSForgetPassword);

            }
            catch (Exception ex)
            {
                string msg = "pic_forgetPassword_Click error.";
                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                ShowPopup(ErrorCode.ERRORCODE_DEFAULT);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0002);
            }
        }



        /// <summary>
        /// エラー用ポップアップを表示する
        /// </summary>
        /// <param name="errCode">エラーコード</param>
        private void ShowPopup(ErrorCode errCode)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0001);

            Popup popup = null;

            try
            {
                // Picks the popup screen and message by error code; every case except
                // ERRORCODE_UNEXPECTED leaves popup set before ShowDialog.
                switch (errCode)
                {
                    case ErrorCode.ERRORCODE_UNEXPECTED:
                        // ERRORCODE_UNEXPECTED shows nothing here. It is rethrown as
                        // ERRORCODE_DEFAULT through the ServiceAppException clause, and popup
                        // stays null.
                        throw new ServiceAppException(Errorlevel.Alert, ErrorCode.ERRORCODE_DEFAULT);
                    case ErrorCode.ERRORCODE_NETWORK_FAIL_URL:
                        // A network URL failure uses the information screen I001 with message
                        // Info035, not an error screen.
                        popup = new Popup("I001");
                        ((PopupI001)popup.CurrentScreen).Information
                            = PopupI001.InformationType.Info035;
                        break;
                    case ErrorCode.ERRORCODE_NETWORK_ILLEGAL_LOGIN:
                        // An illegal-login code gets the fixed E001 message Error012.
                        popup = new Popup("E001");
                        ((PopupE001)popup.CurrentScreen).ErrorMessage = PopupE001.ErrorMessageType.Error012;
                        break;
                    default:
                        // Any other code is passed to E001 through SetErrorCode.
                        popup = new Popup("E001");
                        ((PopupE001)popup.CurrentScreen).SetErrorCode(errCode);
                        break;

                }
                // Shown modally over the parent form, so this call returns only after the message
                // popup is closed.
                popup.ShowDialog(this.ParentForm);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string msg = "ShowPopup error.";

                LogWriterCS.Instance.WriteLog(LogLevel.Error, msg);
                LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
                // Failures other than ServiceAppException are logged and wrapped as
                // ERRORCODE_DEFAULT before rethrowing.
                throw new ServiceAppException(Errorlevel.Alert, ErrorCode.ERRORCODE_DEFAULT, msg, ex);
            }
            finally
            {
                // Disposeを行う
                if (popup != null)
                {
                    // Disposes the popup whether it was shown or failed; after
                    // ERRORCODE_UNEXPECTED popup is null and this step is skipped.
                    popup.Dispose();
                    popup = null;
                }
                LogWriterCS.Instance.WriteLog(LogLevel.Debug, LogMessage.Log0002);
            }
        }

    }
}
