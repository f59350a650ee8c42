using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using LogWriter = NorsaVex.Log.LogWriterCS;
using LOG_LEVEL = NorsaVex.Interfaces.LogLevel;
using LOG_MESSAGE = NorsaVex.Interfaces.LogMessage;

namespace YearAlbum.View
{
    public class Popup0201 : ServiceApp.Common.Screen.ServiceScreenBase
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_close;
        private ServiceApp.Common.CustomUserControl.SoundButton btn_login;
		private ServiceApp.Common.CustomUserControl.SoundButton btn_regist;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_forgetPassword;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_title;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_description;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_userID;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_password;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_firstTime;
        private ServiceApp.Common.CustomUserControl.SoundCheckBox btn_autoLogin;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_autologin;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_UserIDTextbox;
        private ServiceApp.Common.CustomUserControl.CustomPictureBox pic_PasswdTextbox;
        private ServiceApp.Common.CustomUserControl.SoundCheckBox soundCheckBox1;
        private ServiceApp.Common.CustomUserControl.OneByteCharacterTextBox txt_userID;
        private ServiceApp.Common.CustomUserControl.OneByteCharacterTextBox txt_password;
        private System.Drawing.Color STR_COLOR = System.Drawing.Color.FromArgb(51, 51, 51);
        private Model.ServiceData serviceData = Model.ServiceData.GetInstance();
        
        public Popup0201()
        {
            InitializeComponent();

            //背景
            this.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_BackGroundImagePath);

            //パスワードをお忘れですか？
            this.pic_forgetPassword.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_ForgetPassword);

            //ログイン
            this.pic_title.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_Title);

            //説明
            this.pic_description.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_Description);

            //ユーザID(文字)
            this.pic_userID.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_UserID);

            //パスワード
            this.pic_password.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_Password);

            //はじめてのかたはこちら
            this.pic_firstTime.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_FirstTime);

            //このパソコンでIDとパスワードを記憶させる
            this.pic_autologin.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_Autologin);

            //ユーザID(テキストボックス)
            this.pic_UserIDTextbox.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_UserIDTextbox);

            //パスワード(テキストボックス)
            this.pic_PasswdTextbox.BackgroundImage = System.Drawing.Image.FromFile(Popup0201Setting.Default.pic_PasswdTextbox);

            //ボタンの初期化
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btn_login);
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btn_close);
			ServiceApp.Common.Controller.ViewController.InitializeSoundButton(btn_regist);
            ServiceApp.Common.Controller.ViewController.InitializeSoundCheckBox(btn_autoLogin);
        }

        public override string ScreenID
        {
            get { return "0201"; }
        }
        
        private void Popup0201_Load(object sender, EventArgs e)
        {
            System.Drawing.Rectangle parentFormRect = MainForm.GetInstance().ClientRectangle;
            this.Location = new Point((parentFormRect.Width - this.Width) / 2,
                                      (parentFormRect.Height - this.Height) / 2);
            this.txt_userID.ForeColor = STR_COLOR;
            this.txt_password.ForeColor = STR_COLOR;
            this.txt_userID.AutoSize = false;
            
            MyPhotoBox readData = new MyPhotoBox();

            YearAlbum.Controller.YAConfigController config
                = ControllerContainer.Instance().ConfigController as YearAlbum.Controller.YAConfigController;

            config.ReadIPSInfo(readData, null);
            
            this.txt_userID.Text = readData.UserId;
            this.txt_password.Text = readData.PassWord;
            this.btn_autoLogin.Checked = readData.IsAutoLogin;
        }

        private void btn_close_Click_1(object sender, EventArgs e)
        {
            this.ParentForm.DialogResult = DialogResult.Cancel;
            ((Popup)this.Parent).Close();
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_E001);

            try
            {
                // save
                this.serviceData.CommonData.MyPhotoBox.IsAutoLogin = this.btn_autoLogin.Checked;
                this.serviceData.CommonData.MyPhotoBox.UserId = this.txt_userID.Text;
                this.serviceData.CommonData.MyPhotoBox.PassWord = this.txt_password.Text;

                ControllerContainer.Instance().OrderIFController.Login();

                this.ParentForm.DialogResult = DialogResult.OK;
                ((Popup)this.Parent).Close();
            }
            catch (ServiceAppException ex)
            {
                ShowPopup(ex.ErrorCode);
            }
            catch (Exception ex)
            {
                string stringTable = "btn_login_Click error.";
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, stringTable);
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERRL_APP_DISCONTINUE,
                                              ErrorCode.ERROR_UNKNOWN,
                                              stringTable,
                                              ex);
            }
            finally
            {
                try
                {
                    MyPhotoBox readData = new MyPhotoBox();
                    // save
                    readData.IsAutoLogin = this.serviceData.CommonData.MyPhotoBox.IsAutoLogin;
                    if (readData.IsAutoLogin)
                    {
                        readData.UserId = this.serviceData.CommonData.MyPhotoBox.UserId;
                        readData.PassWord = this.serviceData.CommonData.MyPhotoBox.PassWord;
                    }
                    else
                    {
                        readData.UserId = string.Empty;
                        readData.PassWord = string.Empty;
                    }

                    YearAlbum.Controller.YAConfigController config
                        = ControllerContainer.Instance().ConfigController as YearAlbum.Controller.YAConfigController;

                    config.SaveIPSInfo(readData);
                }
                catch (ServiceAppException)
                {
                    throw;
                }
                finally
                {
                    LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_X001);
                }
            }
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_E001);

            try
            {
                YearAlbum.Utility.WebUtility.OpenURL(this.serviceData.Config.UrlIPSRegistorUser);
            }
            catch (Exception ex)
            {
                string stringTable = "btn_regist_Click error.";
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, stringTable);
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, ex.ToString());

                this.ShowPopup(ErrorCode.ERROR_UNKNOWN);
            }
            finally
            {
                LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_X001);
            }
        }

        private void pic_forgetPassword_Click(object sender, EventArgs e)
        {
            LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_E001);

            try
            {
                YearAlbum.Utility.WebUtility.OpenURL(this.serviceData.Config.UrlIPSForgetPassword);
            }
            catch (Exception ex)
            {
                string stringTable = "pic_forgetPassword_Click error.";
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, stringTable);
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, ex.ToString());

                this.ShowPopup(ErrorCode.ERROR_UNKNOWN);
            }
            finally
            {
                LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_X001);
            }
        }

        /// <summary>
        /// Show Information popup
        /// </summary>
        private void ShowPopup(ErrorCode errCode)
        {
            LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_E001);

            Popup popup = null;
            try
            {
                // Load I001/E001 Popup
                switch (errCode)
                {
                    case ErrorCode.ERROR_SYSTEM:
                        throw new ServiceAppException(Errorlevel.ERRL_APP_DISCONTINUE, ErrorCode.ERROR_UNKNOWN);
                    case ErrorCode.ERROR_NO_E038:
                        popup = new Popup("I001");
                        ((PopupI001)popup.CurrentScreen).Information = PopupI001.InformationType.Info035;
                        break;
                    case ErrorCode.ERROR_NO_E036:
                        popup = new Popup("E001");
                        ((PopupE001)popup.CurrentScreen).ErrorMessage = PopupE001.ErrorMessageType.Error012;
                        break;
                    default:
                        popup = new Popup("E001");
                        ((PopupE001)popup.CurrentScreen).SetErrorCode(errCode);
                        break;
                }

                popup.ShowDialog(this.ParentForm);
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string stringTable = "ShowPopup error.";
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, stringTable);
                LogWriter.Instance.WriteLog(LOG_LEVEL.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.ERRL_APP_DISCONTINUE,
                                              ErrorCode.ERROR_UNKNOWN,
                                              stringTable,
                                              ex);
            }
            finally
            {
                if (popup != null)
                {
                    popup.Dispose();
                    popup = null;
                }

                LogWriter.Instance.WriteLog(LOG_LEVEL.DEBUG, LOG_MESSAGE.DEBUG_X001);
            }
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pic_forgetPassword = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_regist = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.btn_close = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.pic_title = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_description = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_userID = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_password = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_firstTime = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_autoLogin = new ServiceApp.Common.CustomUserControl.SoundCheckBox(this.components);
            this.pic_autologin = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_UserIDTextbox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.pic_PasswdTextbox = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
            this.btn_login = new ServiceApp.Common.CustomUserControl.SoundButton();
            this.soundCheckBox1 = new ServiceApp.Common.CustomUserControl.SoundCheckBox(this.components);
            this.txt_userID = new ServiceApp.Common.CustomUserControl.OneByteCharacterTextBox();
            this.txt_password = new ServiceApp.Common.CustomUserControl.OneByteCharacterTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_forgetPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_userID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_password)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_firstTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_autologin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UserIDTextbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_PasswdTextbox)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_forgetPassword
            // 
            this.pic_forgetPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_forgetPassword.Location = new System.Drawing.Point(112, 192);
            this.pic_forgetPassword.Name = "pic_forgetPassword";
            this.pic_forgetPassword.Size = new System.Drawing.Size(194, 21);
            this.pic_forgetPassword.TabIndex = 4;
            this.pic_forgetPassword.TabStop = false;
            this.pic_forgetPassword.WaitOnLoad = true;
            this.pic_forgetPassword.Click += new System.EventHandler(this.pic_forgetPassword_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.DisableBitmap = null;
            this.btn_regist.DisableBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201user_entry_d.jpg";
            this.btn_regist.IsRepeat = false;
            this.btn_regist.Location = new System.Drawing.Point(308, 276);
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.PushedBitmap = null;
            this.btn_regist.PushedBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201user_entry_c.jpg";
            this.btn_regist.RepeatEventHandler = null;
            this.btn_regist.RepeatInterval = 0;
            this.btn_regist.Size = new System.Drawing.Size(151, 50);
            this.btn_regist.TabIndex = 3;
            this.btn_regist.UseVisualStyleBackColor = true;
            this.btn_regist.WaitBitmap = null;
            this.btn_regist.WaitBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201user_entry_n.jpg";
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // btn_close
            // 
            this.btn_close.DisableBitmap = null;
            this.btn_close.DisableBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201close_d.jpg";
            this.btn_close.IsRepeat = false;
            this.btn_close.Location = new System.Drawing.Point(172, 342);
            this.btn_close.Name = "btn_close";
            this.btn_close.PushedBitmap = null;
            this.btn_close.PushedBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201close_c.jpg";
            this.btn_close.RepeatEventHandler = null;
            this.btn_close.RepeatInterval = 0;
            this.btn_close.Size = new System.Drawing.Size(152, 48);
            this.btn_close.TabIndex = 1;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.WaitBitmap = null;
            this.btn_close.WaitBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201close_n.jpg";
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click_1);
            // 
            // pic_title
            // 
            this.pic_title.Location = new System.Drawing.Point(10, 18);
            this.pic_title.Name = "pic_title";
            this.pic_title.Size = new System.Drawing.Size(474, 26);
            this.pic_title.TabIndex = 5;
            this.pic_title.TabStop = false;
            this.pic_title.WaitOnLoad = true;
            // 
            // pic_description
            // 
            this.pic_description.Location = new System.Drawing.Point(10, 61);
            this.pic_description.Name = "pic_description";
            this.pic_description.Size = new System.Drawing.Size(474, 26);
            this.pic_description.TabIndex = 6;
            this.pic_description.TabStop = false;
            this.pic_description.WaitOnLoad = true;
            // 
            // pic_userID
            // 
            this.pic_userID.Location = new System.Drawing.Point(32, 103);
            this.pic_userID.Name = "pic_userID";
            this.pic_userID.Size = new System.Drawing.Size(101, 27);
            this.pic_userID.TabIndex = 7;
            this.pic_userID.TabStop = false;
            this.pic_userID.WaitOnLoad = true;
            // 
            // pic_password
            // 
            this.pic_password.Location = new System.Drawing.Point(32, 135);
            this.pic_password.Name = "pic_password";
            this.pic_password.Size = new System.Drawing.Size(101, 27);
            this.pic_password.TabIndex = 8;
            this.pic_password.TabStop = false;
            this.pic_password.WaitOnLoad = true;
            // 
            // pic_firstTime
            // 
            this.pic_firstTime.Location = new System.Drawing.Point(10, 246);
            this.pic_firstTime.Name = "pic_firstTime";
            this.pic_firstTime.Size = new System.Drawing.Size(296, 68);
            this.pic_firstTime.TabIndex = 9;
            this.pic_firstTime.TabStop = false;
            this.pic_firstTime.WaitOnLoad = true;
            // 
            // btn_autoLogin
            // 
            this.btn_autoLogin.ButtonState = ((ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE)(ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.BC_UNCHECKED_WAIT));
            this.btn_autoLogin.CheckedDisableBitmapFile = global::YearAlbum.View.Popup0201Setting.Default.btn_AutoLogin_CImagePath;
            this.btn_autoLogin.CheckedPushBitmapFilePath = global::YearAlbum.View.Popup0201Setting.Default.btn_AutoLogin_CImagePath;
            this.btn_autoLogin.CheckedWaitBitmapFilePath = global::YearAlbum.View.Popup0201Setting.Default.btn_AutoLogin_CImagePath;
            this.btn_autoLogin.Location = new System.Drawing.Point(112, 167);
            this.btn_autoLogin.Name = "btn_autoLogin";
            this.btn_autoLogin.Size = new System.Drawing.Size(15, 15);
            this.btn_autoLogin.TabIndex = 4;
            this.btn_autoLogin.UnCheckedDisableBitmapFilePath = global::YearAlbum.View.Popup0201Setting.Default.btn_AutoLogin_NImagePath;
            this.btn_autoLogin.UnCheckedPushBitmapFilePath = global::YearAlbum.View.Popup0201Setting.Default.btn_AutoLogin_NImagePath;
            this.btn_autoLogin.UnCheckedWaitBitmapFilePath = global::YearAlbum.View.Popup0201Setting.Default.btn_AutoLogin_NImagePath;
            this.btn_autoLogin.UseVisualStyleBackColor = true;
            // 
            // pic_autologin
            // 
            this.pic_autologin.Location = new System.Drawing.Point(127, 167);
            this.pic_autologin.Name = "pic_autologin";
            this.pic_autologin.Size = new System.Drawing.Size(306, 15);
            this.pic_autologin.TabIndex = 11;
            this.pic_autologin.TabStop = false;
            // 
            // pic_UserIDTextbox
            // 
            this.pic_UserIDTextbox.Location = new System.Drawing.Point(133, 103);
            this.pic_UserIDTextbox.Name = "pic_UserIDTextbox";
            this.pic_UserIDTextbox.Size = new System.Drawing.Size(300, 27);
            this.pic_UserIDTextbox.TabIndex = 13;
            this.pic_UserIDTextbox.TabStop = false;
            // 
            // pic_PasswdTextbox
            // 
            this.pic_PasswdTextbox.Location = new System.Drawing.Point(133, 135);
            this.pic_PasswdTextbox.Name = "pic_PasswdTextbox";
            this.pic_PasswdTextbox.Size = new System.Drawing.Size(300, 27);
            this.pic_PasswdTextbox.TabIndex = 14;
            this.pic_PasswdTextbox.TabStop = false;
            // 
            // btn_login
            // 
            this.btn_login.DisableBitmap = null;
            this.btn_login.DisableBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201login_d.jpg";
            this.btn_login.IsRepeat = false;
            this.btn_login.Location = new System.Drawing.Point(308, 182);
            this.btn_login.Name = "btn_login";
            this.btn_login.PushedBitmap = null;
            this.btn_login.PushedBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201login_c.jpg";
            this.btn_login.RepeatEventHandler = null;
            this.btn_login.RepeatInterval = 0;
            this.btn_login.Size = new System.Drawing.Size(151, 50);
            this.btn_login.TabIndex = 2;
            this.btn_login.UseVisualStyleBackColor = true;
            this.btn_login.WaitBitmap = null;
            this.btn_login.WaitBitmapFilePath = @"YearAlbum\0\Image\Popup0201\btn_0201login_n.jpg";
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // soundCheckBox1
            // 
            this.soundCheckBox1.AutoSize = true;
            this.soundCheckBox1.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.BC_UNCHECKED_WAIT;
            this.soundCheckBox1.CheckedDisableBitmapFile = null;
            this.soundCheckBox1.CheckedPushBitmapFilePath = null;
            this.soundCheckBox1.CheckedWaitBitmapFilePath = null;
            this.soundCheckBox1.Location = new System.Drawing.Point(-15, -15);
            this.soundCheckBox1.Name = "soundCheckBox1";
            this.soundCheckBox1.Size = new System.Drawing.Size(112, 16);
            this.soundCheckBox1.TabIndex = 16;
            this.soundCheckBox1.Text = "soundCheckBox1";
            this.soundCheckBox1.UnCheckedDisableBitmapFilePath = null;
            this.soundCheckBox1.UnCheckedPushBitmapFilePath = null;
            this.soundCheckBox1.UnCheckedWaitBitmapFilePath = null;
            this.soundCheckBox1.UseVisualStyleBackColor = true;
            // 
            // txt_userID
            // 
            this.txt_userID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_userID.AutoSize = false;
            this.txt_userID.Font = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128))));
            this.txt_userID.Location = new System.Drawing.Point(137, 110);
            this.txt_userID.MaxLength = 256;
            this.txt_userID.Name = "txt_userID";
            this.txt_userID.NumberOnly = false;
            this.txt_userID.Size = new System.Drawing.Size(292, 16);
            this.txt_userID.TabIndex = 12;
            // 
            // txt_password
            // 
            this.txt_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_password.Font = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128))));
            this.txt_password.Location = new System.Drawing.Point(137, 142);
            this.txt_password.MaxLength = 20;
            this.txt_password.Name = "txt_password";
            this.txt_password.NumberOnly = false;
            this.txt_password.PasswordChar = '*';
            this.txt_password.Size = new System.Drawing.Size(292, 14);
            this.txt_password.TabIndex = 15;
            // 
            // Popup0201
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;            
            this.Controls.Add(this.txt_password);
            this.Controls.Add(this.txt_userID);
            this.Controls.Add(this.soundCheckBox1);
            this.Controls.Add(this.pic_PasswdTextbox);
            this.Controls.Add(this.pic_UserIDTextbox);
            this.Controls.Add(this.pic_autologin);
            this.Controls.Add(this.btn_autoLogin);
            this.Controls.Add(this.pic_firstTime);
            this.Controls.Add(this.pic_password);
            this.Controls.Add(this.pic_userID);
            this.Controls.Add(this.pic_description);
            this.Controls.Add(this.pic_title);
            this.Controls.Add(this.pic_forgetPassword);
            this.Controls.Add(this.btn_regist);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.btn_close);
            this.Name = "Popup0201";
            this.Size = new System.Drawing.Size(496, 408);
            this.Load += new System.EventHandler(this.Popup0201_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_forgetPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_title)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_userID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_password)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_firstTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_autologin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UserIDTextbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_PasswdTextbox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
