namespace TorneBex.View
{
    partial class Popup0201
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// デザイナ サポートに必要なメソッドです。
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
            this.pic_forgetPassword.Location = Popup0201Setting.Default.pic_forgetPassword_Point;
            this.pic_forgetPassword.Name = "pic_forgetPassword";
            this.pic_forgetPassword.Size = Popup0201Setting.Default.pic_forgetPassword_Size;
            this.pic_forgetPassword.TabIndex = 4;
            this.pic_forgetPassword.TabStop = false;
            this.pic_forgetPassword.WaitOnLoad = true;
            this.pic_forgetPassword.Click += new System.EventHandler(this.pic_forgetPassword_Click);
            // 
            // btn_regist
            // 
            this.btn_regist.DisableBitmap = null;
            this.btn_regist.DisableBitmapFilePath = Popup0201Setting.Default.btn_Regist_DImagePath;
            this.btn_regist.IsRepeat = false;
            this.btn_regist.Location = Popup0201Setting.Default.btn_regist_Point;
            this.btn_regist.Name = "btn_regist";
            this.btn_regist.PushedBitmap = null;
            this.btn_regist.PushedBitmapFilePath = Popup0201Setting.Default.btn_Regist_CImagePath;
            this.btn_regist.RepeatEventHandler = null;
            this.btn_regist.RepeatInterval = 0;
            this.btn_regist.Size = Popup0201Setting.Default.btn_regist_Size;
            this.btn_regist.TabIndex = 3;
            this.btn_regist.UseVisualStyleBackColor = true;
            this.btn_regist.WaitBitmap = null;
            this.btn_regist.WaitBitmapFilePath = Popup0201Setting.Default.btn_Regist_NImagePath;
            this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
            // 
            // btn_close
            // 
            this.btn_close.DisableBitmap = null;
            this.btn_close.DisableBitmapFilePath = Popup0201Setting.Default.btn_Close_DImagePath;
            this.btn_close.IsRepeat = false;
            this.btn_close.Location = Popup0201Setting.Default.btn_close_Point;
            this.btn_close.Name = "btn_close";
            this.btn_close.PushedBitmap = null;
            this.btn_close.PushedBitmapFilePath = Popup0201Setting.Default.btn_Close_CImagePath;
            this.btn_close.RepeatEventHandler = null;
            this.btn_close.RepeatInterval = 0;
            this.btn_close.Size = Popup0201Setting.Default.btn_close_Size;
            this.btn_close.TabIndex = 1;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.WaitBitmap = null;
            this.btn_close.WaitBitmapFilePath = Popup0201Setting.Default.btn_Close_NImagePath;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click_1);
            // 
            // pic_title
            // 
            this.pic_title.Location = Popup0201Setting.Default.pic_title_Point;
            this.pic_title.Name = "pic_title";
            this.pic_title.Size = Popup0201Setting.Default.pic_title_Size;
            this.pic_title.TabIndex = 5;
            this.pic_title.TabStop = false;
            this.pic_title.WaitOnLoad = true;
            // 
            // pic_description
            // 
            this.pic_description.Location = Popup0201Setting.Default.pic_description_Point;
            this.pic_description.Name = "pic_description";
            this.pic_description.Size = Popup0201Setting.Default.pic_description_Size;
            this.pic_description.TabIndex = 6;
            this.pic_description.TabStop = false;
            this.pic_description.WaitOnLoad = true;
            // 
            // pic_userID
            // 
            this.pic_userID.Location = Popup0201Setting.Default.pic_userID_Point;
            this.pic_userID.Name = "pic_userID";
            this.pic_userID.Size = Popup0201Setting.Default.pic_userID_Size;
            this.pic_userID.TabIndex = 7;
            this.pic_userID.TabStop = false;
            this.pic_userID.WaitOnLoad = true;
            // 
            // pic_password
            // 
            this.pic_password.Location = Popup0201Setting.Default.pic_password_Point;
            this.pic_password.Name = "pic_password";
            this.pic_password.Size = Popup0201Setting.Default.pic_password_Size;
            this.pic_password.TabIndex = 8;
            this.pic_password.TabStop = false;
            this.pic_password.WaitOnLoad = true;
            // 
            // pic_firstTime
            // 
            this.pic_firstTime.Location = Popup0201Setting.Default.pic_firstTime_Point;
            this.pic_firstTime.Name = "pic_firstTime";
            this.pic_firstTime.Size = Popup0201Setting.Default.pic_firstTime_Size;
            this.pic_firstTime.TabIndex = 9;
            this.pic_firstTime.TabStop = false;
            this.pic_firstTime.WaitOnLoad = true;
            // 
            // btn_autoLogin
            // 
            this.btn_autoLogin.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
            this.btn_autoLogin.CheckedDisableBitmapFile = Popup0201Setting.Default.btn_AutoLogin_CImagePath;
            this.btn_autoLogin.CheckedPushBitmapFilePath = Popup0201Setting.Default.btn_AutoLogin_CImagePath;
            this.btn_autoLogin.CheckedWaitBitmapFilePath = Popup0201Setting.Default.btn_AutoLogin_CImagePath;
            this.btn_autoLogin.Location = Popup0201Setting.Default.btn_autoLogin_Point;
            this.btn_autoLogin.Name = "btn_autoLogin";
            this.btn_autoLogin.Size = Popup0201Setting.Default.btn_autoLogin_Size;
            this.btn_autoLogin.TabIndex = 4;
            this.btn_autoLogin.UnCheckedDisableBitmapFilePath = Popup0201Setting.Default.btn_AutoLogin_NImagePath;
            this.btn_autoLogin.UnCheckedPushBitmapFilePath = Popup0201Setting.Default.btn_AutoLogin_NImagePath;
            this.btn_autoLogin.UnCheckedWaitBitmapFilePath = Popup0201Setting.Default.btn_AutoLogin_NImagePath;
            this.btn_autoLogin.UseVisualStyleBackColor = true;
            // 
            // pic_autologin
            // 
            this.pic_autologin.Location = Popup0201Setting.Default.pic_autologin_Point;
            this.pic_autologin.Name = "pic_autologin";
            this.pic_autologin.Size = Popup0201Setting.Default.pic_autologin_Size;
            this.pic_autologin.TabIndex = 11;
            this.pic_autologin.TabStop = false;
            // 
            // pic_UserIDTextbox
            // 
            this.pic_UserIDTextbox.Location = Popup0201Setting.Default.pic_UserIDTextbox_Point;
            this.pic_UserIDTextbox.Name = "pic_UserIDTextbox";
            this.pic_UserIDTextbox.Size = Popup0201Setting.Default.pic_UserIDTextbox_Size;
            this.pic_UserIDTextbox.TabIndex = 13;
            this.pic_UserIDTextbox.TabStop = false;
            // 
            // pic_PasswdTextbox
            // 
            this.pic_PasswdTextbox.Location = Popup0201Setting.Default.pic_PasswdTextbox_Point;
            this.pic_PasswdTextbox.Name = "pic_PasswdTextbox";
            this.pic_PasswdTextbox.Size = Popup0201Setting.Default.pic_PasswdTextbox_Size;
            this.pic_PasswdTextbox.TabIndex = 14;
            this.pic_PasswdTextbox.TabStop = false;
            // 
            // btn_login
            // 
            this.btn_login.DisableBitmap = null;
            this.btn_login.DisableBitmapFilePath = Popup0201Setting.Default.btn_Longin_DImagePath;
            this.btn_login.IsRepeat = false;
            this.btn_login.Location = Popup0201Setting.Default.btn_login_Point;
            this.btn_login.Name = "btn_login";
            this.btn_login.PushedBitmap = null;
            this.btn_login.PushedBitmapFilePath = Popup0201Setting.Default.btn_Longin_CImagePath;
            this.btn_login.RepeatEventHandler = null;
            this.btn_login.RepeatInterval = 0;
            this.btn_login.Size = Popup0201Setting.Default.btn_login_Size;
            this.btn_login.TabIndex = 2;
            this.btn_login.UseVisualStyleBackColor = true;
            this.btn_login.WaitBitmap = null;
            this.btn_login.WaitBitmapFilePath = Popup0201Setting.Default.btn_Longin_NImagePath;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // soundCheckBox1
            // 
            this.soundCheckBox1.AutoSize = true;
            this.soundCheckBox1.ButtonState = ServiceApp.Common.CustomUserControl.BitmapCheckBox.CHECKBUTTON_STATE.UNCHECKED;
            this.soundCheckBox1.CheckedDisableBitmapFile = null;
            this.soundCheckBox1.CheckedPushBitmapFilePath = null;
            this.soundCheckBox1.CheckedWaitBitmapFilePath = null;
            this.soundCheckBox1.Location = Popup0201Setting.Default.soundCheckBox1_Point;
            this.soundCheckBox1.Name = "soundCheckBox1";
            this.soundCheckBox1.Size = Popup0201Setting.Default.soundCheckBox1_Size;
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
            this.txt_userID.Location = Popup0201Setting.Default.txt_userID_Point;
            this.txt_userID.MaxLength = 256;
            this.txt_userID.Name = "txt_userID";
            this.txt_userID.NumberOnly = false;
            this.txt_userID.Size = Popup0201Setting.Default.txt_userID_Size;
            this.txt_userID.TabIndex = 12;
            // 
            // txt_password
            // 
            this.txt_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_password.Font = ServiceApp.Common.Controller.TextController.ConvertDispFontSizePoint2Pixel(new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128))));
            this.txt_password.Location = Popup0201Setting.Default.txt_password_Point;
            this.txt_password.MaxLength = 20;
            this.txt_password.Name = "txt_password";
            this.txt_password.NumberOnly = false;
            this.txt_password.PasswordChar = '*';
            this.txt_password.Size = Popup0201Setting.Default.txt_password_Size;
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
            this.Size = Popup0201Setting.Default.this_Size;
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
    }
}
