/*
 * Implements a settings dialog whose controls read from and write back to the configuration held
 * by the object from ServiceData.GetInstance(). The constructor lays out the controls, hides two
 * tabs, fills the auto-save combo and the version label, and lets any failure there escape. The
 * auto-save choice is written back to that configuration only through SaveConfig, which the OK and
 * Apply buttons call. Separate handlers delete cache files, show a licence text, rebuild a
 * system-information list whenever its tab is selected, and package the log folder for upload.
 * Most methods write a start and an end log entry, the end one from a finally block.
 */
using System;
using System.Windows.Forms;

using YearAlbum.Controller;
using YearAlbum.Model;
using YearAlbum.View.Config;

using CController = ServiceApp.Common.Controller.ControllerContainer;
using CException = ServiceApp.Common.Exception;
using LogLevel = NorsaVex.Interfaces.LogLevel;
using LogMessage = NorsaVex.Interfaces.LogMessage;
using LogWriter = NorsaVex.Log.LogWriterCS;
using Setting = YearAlbum.PopupConfigSetting;
using StringTable = AlroBex.Core.StringTable;
using MessageString = AlroBex.Core.MessageString;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using AlroBex.Utility;
using System.Linq;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;
using ServiceApplication.SystemInformation;
using System.Configuration;


namespace YearAlbum.View
{
    /// <summary>
    /// Settings dialog. The designer builds five tabs, but the constructor removes tabPage2 and
    /// tabPage3, so only tabPage1, tabPage4 and tabPage5 are shown.
    /// </summary>
    public class PopupConfig : Form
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
            // Owned components are released only on an explicit Dispose; the base call runs on
            // both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control is created before any is configured, and layout is suspended for the whole
        /// setup. Positions and parents then take effect in a single pass at the end. Most captions
        /// come from Setting.Default, and the event handlers defined below are attached here.
        /// Controls for tabPage2 and tabPage3 are built even though the constructor later detaches
        /// those pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_accept = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupCache = new System.Windows.Forms.GroupBox();
            this.btn_DeleteCash = new System.Windows.Forms.Button();
            this.labelCache = new System.Windows.Forms.Label();
            this.groupSave = new System.Windows.Forms.GroupBox();
            this.cmb_Save = new System.Windows.Forms.ComboBox();
            this.labelSave = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.check_autoLogin = new System.Windows.Forms.CheckBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelMail = new System.Windows.Forms.Label();
            this.labelLogin = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelHost = new System.Windows.Forms.Label();
            this.check_Proxy = new System.Windows.Forms.CheckBox();
            this.labelNetwork = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btn_oss = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbl_SoftwareVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.btn_Upload = new System.Windows.Forms.Button();
            this.systemInfoView = new System.Windows.Forms.ListView();
            this.text_password = new OneByteCharacterTextBox();
            this.text_mail = new OneByteCharacterTextBox();
            this.text_port = new OneByteCharacterTextBox();
            this.text_host = new OneByteCharacterTextBox();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupCache.SuspendLayout();
            this.groupSave.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_accept
            // 
            this.btn_accept.Location = new System.Drawing.Point(367, 278);
            this.btn_accept.Name = "btn_accept";
            this.btn_accept.Size = new System.Drawing.Size(75, 23);
            this.btn_accept.TabIndex = 3;
            this.btn_accept.Text = Setting.Default.btn_Accept_text;
            this.btn_accept.UseVisualStyleBackColor = true;
            this.btn_accept.Click += new System.EventHandler(this.btn_accept_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(286, 278);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = Setting.Default.btn_Cancel_text;
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(205, 278);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = Setting.Default.btn_OK_text;
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Location = new System.Drawing.Point(12, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(430, 237);
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "共通設定";
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_TabIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupCache);
            this.tabPage1.Controls.Add(this.groupSave);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(422, 211);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = Setting.Default.tab1_text;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupCache
            // 
            this.groupCache.Controls.Add(this.btn_DeleteCash);
            this.groupCache.Controls.Add(this.labelCache);
            this.groupCache.Location = new System.Drawing.Point(25, 107);
            this.groupCache.Name = "groupCache";
            this.groupCache.Size = new System.Drawing.Size(378, 84);
            this.groupCache.TabIndex = 1;
            this.groupCache.TabStop = false;
            this.groupCache.Text = Setting.Default.group_Cache_text;
            // 
            // btn_DeleteCash
            // 
            this.btn_DeleteCash.Location = new System.Drawing.Point(264, 48);
            this.btn_DeleteCash.Name = "btn_DeleteCash";
            this.btn_DeleteCash.Size = new System.Drawing.Size(75, 23);
            this.btn_DeleteCash.TabIndex = 1;
            this.btn_DeleteCash.Text = Setting.Default.btn_Delete_text;
            this.btn_DeleteCash.UseVisualStyleBackColor = true;
            this.btn_DeleteCash.Click += new System.EventHandler(this.btn_DeleteCash_Click);
            // 
            // labelCache
            // 
            this.labelCache.AutoSize = true;
            this.labelCache.Location = new System.Drawing.Point(33, 30);
            this.labelCache.Name = "labelCache";
            this.labelCache.Size = new System.Drawing.Size(223, 12);
            this.labelCache.TabIndex = 0;
            this.labelCache.Text = Setting.Default.label_Cashe_text;
            // 
            // groupSave
            // 
            this.groupSave.Controls.Add(this.cmb_Save);
            this.groupSave.Controls.Add(this.labelSave);
            this.groupSave.Location = new System.Drawing.Point(25, 17);
            this.groupSave.Name = "groupSave";
            this.groupSave.Size = new System.Drawing.Size(378, 76);
            this.groupSave.TabIndex = 0;
            this.groupSave.TabStop = false;
            this.groupSave.Text = Setting.Default.group_Save_text;
            // 
            // cmb_Save
            // 
            this.cmb_Save.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Save.FormattingEnabled = true;
            this.cmb_Save.Location = new System.Drawing.Point(218, 34);
            this.cmb_Save.Name = "cmb_Save";
            this.cmb_Save.Size = new System.Drawing.Size(121, 20);
            this.cmb_Save.TabIndex = 1;
            // 
            // labelSave
            // 
            this.labelSave.AutoSize = true;
            this.labelSave.Location = new System.Drawing.Point(33, 37);
            this.labelSave.Name = "labelSave";
            this.labelSave.Size = new System.Drawing.Size(113, 12);
            this.labelSave.TabIndex = 0;
            this.labelSave.Text = Setting.Default.label_Save_text;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.text_password);
            this.tabPage2.Controls.Add(this.check_autoLogin);
            this.tabPage2.Controls.Add(this.labelPassword);
            this.tabPage2.Controls.Add(this.labelMail);
            this.tabPage2.Controls.Add(this.labelLogin);
            this.tabPage2.Controls.Add(this.text_mail);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(422, 211);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = Setting.Default.tab2_text;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // check_autoLogin
            // 
            this.check_autoLogin.AutoSize = true;
            this.check_autoLogin.Location = new System.Drawing.Point(50, 169);
            this.check_autoLogin.Name = "check_autoLogin";
            this.check_autoLogin.Size = new System.Drawing.Size(155, 16);
            this.check_autoLogin.TabIndex = 5;
            this.check_autoLogin.Text = Setting.Default.check_autoLogin_text;
            this.check_autoLogin.UseVisualStyleBackColor = true;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(48, 111);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(52, 12);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = Setting.Default.label_password_text;
            // 
            // labelMail
            // 
            this.labelMail.AutoSize = true;
            this.labelMail.Location = new System.Drawing.Point(48, 56);
            this.labelMail.Name = "labelMail";
            this.labelMail.Size = new System.Drawing.Size(69, 12);
            this.labelMail.TabIndex = 1;
            this.labelMail.Text = Setting.Default.label_mail_text;
            // 
            // labelLogin
            // 
            this.labelLogin.AutoSize = true;
            this.labelLogin.Location = new System.Drawing.Point(23, 21);
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Size = new System.Drawing.Size(174, 12);
            this.labelLogin.TabIndex = 0;
            this.labelLogin.Text = Setting.Default.label_login_text;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.text_port);
            this.tabPage3.Controls.Add(this.text_host);
            this.tabPage3.Controls.Add(this.labelPort);
            this.tabPage3.Controls.Add(this.labelHost);
            this.tabPage3.Controls.Add(this.check_Proxy);
            this.tabPage3.Controls.Add(this.labelNetwork);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(422, 211);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = Setting.Default.tab3_text;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(82, 128);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(33, 12);
            this.labelPort.TabIndex = 3;
            this.labelPort.Text = Setting.Default.label_port_text;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(82, 74);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(41, 12);
            this.labelHost.TabIndex = 2;
            this.labelHost.Text = Setting.Default.label_host_text;
            // 
            // check_Proxy
            // 
            this.check_Proxy.AutoSize = true;
            this.check_Proxy.Location = new System.Drawing.Point(39, 42);
            this.check_Proxy.Name = "check_Proxy";
            this.check_Proxy.Size = new System.Drawing.Size(154, 16);
            this.check_Proxy.TabIndex = 1;
            this.check_Proxy.Text = Setting.Default.check_proxy_text;
            this.check_Proxy.UseVisualStyleBackColor = true;
            this.check_Proxy.CheckedChanged += new System.EventHandler(this.check_Proxy_CheckedChanged);
            // 
            // labelNetwork
            // 
            this.labelNetwork.AutoSize = true;
            this.labelNetwork.Location = new System.Drawing.Point(37, 27);
            this.labelNetwork.Name = "labelNetwork";
            this.labelNetwork.Size = new System.Drawing.Size(126, 12);
            this.labelNetwork.TabIndex = 0;
            this.labelNetwork.Text = Setting.Default.label_network_text;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(422, 211);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = Setting.Default.tab4_text;
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btn_oss);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(28, 109);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(361, 87);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = Setting.Default.group_oss_text;
            // 
            // btn_oss
            // 
            this.btn_oss.Location = new System.Drawing.Point(208, 36);
            this.btn_oss.Name = "btn_oss";
            this.btn_oss.Size = new System.Drawing.Size(75, 23);
            this.btn_oss.TabIndex = 1;
            this.btn_oss.Text = Setting.Default.btn_oss_text;
            this.btn_oss.UseVisualStyleBackColor = true;
            this.btn_oss.Click += new System.EventHandler(this.btn_oss_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = Setting.Default.label_oss_text;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbl_SoftwareVersion);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(28, 18);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(361, 84);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = Setting.Default.group_version_text;
            // 
            // lbl_SoftwareVersion
            // 
            this.lbl_SoftwareVersion.AutoSize = true;
            this.lbl_SoftwareVersion.Location = new System.Drawing.Point(206, 36);
            this.lbl_SoftwareVersion.Name = "lbl_SoftwareVersion";
            this.lbl_SoftwareVersion.Size = new System.Drawing.Size(100, 12);
            this.lbl_SoftwareVersion.TabIndex = 1;
            this.lbl_SoftwareVersion.Text = "ソフトウェアバージョン";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = Setting.Default.label_softver_text;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.btn_Upload);
            this.tabPage5.Controls.Add(this.systemInfoView);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(422, 211);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "環境情報";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // btn_Upload
            // 
            this.btn_Upload.Location = new System.Drawing.Point(331, 173);
            this.btn_Upload.Name = "btn_Upload";
            this.btn_Upload.Size = new System.Drawing.Size(75, 23);
            this.btn_Upload.TabIndex = 1;
            this.btn_Upload.Text = "送信";
            this.btn_Upload.UseVisualStyleBackColor = true;
            this.btn_Upload.Click += new System.EventHandler(this.btn_Upload_Click);
            // 
            // systemInfoView
            // 
            this.systemInfoView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.systemInfoView.Location = new System.Drawing.Point(19, 22);
            this.systemInfoView.Name = "systemInfoView";
            this.systemInfoView.Size = new System.Drawing.Size(296, 174);
            this.systemInfoView.TabIndex = 0;
            this.systemInfoView.UseCompatibleStateImageBehavior = false;
            this.systemInfoView.View = System.Windows.Forms.View.Details;
            this.systemInfoView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.systemInfoView_ItemSelectionChanged);
            // 
            // text_password
            // 
            this.text_password.Location = new System.Drawing.Point(50, 126);
            this.text_password.MaxLength = 20;
            this.text_password.Name = "text_password";
            this.text_password.NumberOnly = false;
            this.text_password.PasswordChar = '*';
            this.text_password.Size = new System.Drawing.Size(295, 19);
            this.text_password.TabIndex = 4;
            // 
            // text_mail
            // 
            this.text_mail.Location = new System.Drawing.Point(50, 71);
            this.text_mail.MaxLength = 256;
            this.text_mail.Name = "text_mail";
            this.text_mail.NumberOnly = false;
            this.text_mail.Size = new System.Drawing.Size(295, 19);
            this.text_mail.TabIndex = 3;
            // 
            // text_port
            // 
            this.text_port.Location = new System.Drawing.Point(84, 143);
            this.text_port.MaxLength = 5;
            this.text_port.Name = "text_port";
            this.text_port.NumberOnly = true;
            this.text_port.ShortcutsEnabled = false;
            this.text_port.Size = new System.Drawing.Size(247, 19);
            this.text_port.TabIndex = 5;
            // 
            // text_host
            // 
            this.text_host.Location = new System.Drawing.Point(84, 89);
            this.text_host.MaxLength = 256;
            this.text_host.Name = "text_host";
            this.text_host.NumberOnly = false;
            this.text_host.ShortcutsEnabled = false;
            this.text_host.Size = new System.Drawing.Size(247, 19);
            this.text_host.TabIndex = 4;
            // 
            // PopupConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 313);
            this.Controls.Add(this.btn_accept);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupConfig";
            this.Text = Setting.Default.caption_text;
            this.Load += new System.EventHandler(this.PopupConfig_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupCache.ResumeLayout(false);
            this.groupCache.PerformLayout();
            this.groupSave.ResumeLayout(false);
            this.groupSave.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Button btn_ok;
        private Button btn_cancel;
        private Button btn_accept;
        private GroupBox groupCache;
        private GroupBox groupSave;
        private Label labelSave;
        private Label labelCache;
        private Button btn_DeleteCash;
        private ComboBox cmb_Save;
        private Label labelLogin;
        private Label labelMail;
        private Label labelPassword;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Button btn_oss;
        private Label label7;
        private Label label6;
        private Label labelPort;
        private Label labelHost;
        private CheckBox check_Proxy;
        private Label labelNetwork;
        private CheckBox check_autoLogin;
        private Label lbl_SoftwareVersion;
        private TabPage tabPage5;
        private Button btn_Upload;
        private ListView systemInfoView;
        private OneByteCharacterTextBox text_mail;
        private OneByteCharacterTextBox text_password;
        private OneByteCharacterTextBox text_host;
        private OneByteCharacterTextBox text_port;
        /// <summary>
        /// Replaced by a new dialog on each upload click. Its MailAddress is read after the dialog
        /// has closed.
        /// </summary>
        private PopupInputMailAddress _popupInputMailAddress;
        /// <summary>
        /// This search pattern matches every file name when the cache folders are scanned.
        /// </summary>
        private const String FILE_EXTENTION = "*.*";
        /// <summary>
        /// This encoding name is used to decode the licence file in btn_oss_Click.
        /// </summary>
        private const string SHIFT_JIS = "Shift_JIS";
        /// <summary>
        /// The number of milliseconds in one minute, 60 × 1000. Auto-save entries are divided by it
        /// to get the minute counts shown in the combo.
        /// </summary>
        private const int CONVERT_MINUTE = 1000 * 60;
        /// <summary>
        /// These four message ids are looked up in StringTable for the message boxes of the cache,
        /// licence and save handlers.
        /// </summary>
        private const int CASH_DELETE_ERROR = MessageString.MSG_748201;
        private const int OSS_ERROR = MessageString.MSG_748202;
        private const int SAVE_ERROR = MessageString.MSG_748203;
        private const int CASH_DELETE_SUCCESS = MessageString.MSG_748204;
        /// <summary>
        /// Used only as the upload name in btn_Upload_Click.
        /// </summary>
        private const string FNAME = "DebugLog.zip";
        /// <summary>
        /// Captured once when the form is built. Some methods below call ServiceData.GetInstance()
        /// again instead of using this field.
        /// </summary>
        private ServiceData serviceData = ServiceData.GetInstance();

        public PopupConfig()
        {
            // This must run first, because every following line touches controls that it creates.
            InitializeComponent();

            ///管理者権限情報タブ非表示
            this.tabControl.Controls.Remove(this.tabPage2);
            // Removing these pages renumbers the remaining tabs to 0, 1 and 2, and
            // tabControl_TabIndexChanged depends on that numbering.
            this.tabControl.Controls.Remove(this.tabPage3);

            // The designer caption of the system-information tab is replaced at runtime by
            // string-table text.
            this.tabPage5.Text = StringTable.GetInstance().GetString(MessageString.MSG_01219);
            // The upload button starts hidden, so btn_Upload_Click is not reachable from this
            // dialog as it is laid out.
            this.btn_Upload.Visible = false;      

            ShowInTaskbar = false;
            // The dialog is kept out of the taskbar. The combo items and version label are filled
            // before the form is shown, so a failure there surfaces from this constructor.
            InitControls();
        }

        /// <summary>
        /// コントロールの初期設定
        /// </summary>
        private void InitControls()
        {
            // Each entry of AutoSaveTimeList becomes one combo item, in list order. The entry
            // equal to SelectAutoSaveTime becomes the selection, and then the version label is
            // set.
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            // The inner catch wraps any failure in a ServiceAppException, and the outer finally
            // still writes the end marker when that exception propagates. Because this runs from
            // the constructor, such a failure stops the dialog from being created.
            try
            {
                try
                {

                    //自動保存設定
                    foreach (string time in this.serviceData.Config.AutoSaveTimeList)
                    {
                        // The entry is parsed as a number of milliseconds, while the original
                        // string is kept for the selection test below.
                        int autoSaveTime = int.Parse(time);
                        if (autoSaveTime != 0)
                        {
                            //60000 60秒×1000ミリ秒 msを1分に換算
                            autoSaveTime = autoSaveTime / CONVERT_MINUTE;
                            // Values are in milliseconds, and integer division truncates to whole
                            // minutes. For example, "300000" shows as 5 and "90000" as 1. A
                            // non-numeric entry makes int.Parse throw, which ends the whole
                            // initialisation.
                            this.cmb_Save.Items.Add(autoSaveTime.ToString() + Setting.Default.cmb_Save_text2);
                            // The match is done on strings, so an entry must be written exactly as
                            // SelectAutoSaveTime prints. If no entry matches, no item is selected.
                            if (time.Equals(this.serviceData.Config.SelectAutoSaveTime.ToString()))
                            {
                                // SelectedItem is matched by text, so the first equal item wins.
                                // For example, entries "60000" and "90000" both show as "1" plus
                                // the suffix; selecting by that text picks the first one, and
                                // SaveConfig would then store 60000.
                                this.cmb_Save.SelectedItem = autoSaveTime.ToString() + Setting.Default.cmb_Save_text2;
                            }
                        }
                        else
                        {
                            // An entry of zero gets its own label instead of a minute count.
                            this.cmb_Save.Items.Add(Setting.Default.cmb_Save_text1);
                            if (time.Equals(this.serviceData.Config.SelectAutoSaveTime.ToString()))
                            {
                                // If the list holds more than one zero entry, every one gets the
                                // same label, and this selects the first of them.
                                this.cmb_Save.SelectedItem = Setting.Default.cmb_Save_text1;
                            }
                        }
                    }


                    //バージョン情報
                    FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                    this.lbl_SoftwareVersion.Text = ver.FileVersion.Replace(", ", ".");

                }
                catch (Exception ex)
                {
                    // The same text goes to the log and into the wrapped exception, and the
                    // original exception is kept as its inner exception.
                    String msg = "InitControls error.";
                    LogWriter.Instance.WriteLog(LogLevel.ERROR, msg);
                    LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                    throw new CException.ServiceAppException(CException.Errorlevel.ERR, CException.ErrorCode.SYS_ERROR, msg, ex);
                }
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }

        /// <summary>
        /// OKボタンClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void btn_ok_Click(object sender, EventArgs e)
        {

            // SaveConfig reports a ServiceAppException itself and returns normally, so the dialog
            // closes even after a failed save. Any other failure is rethrown, and Close is
            // skipped.
            this.SaveConfig();
            this.Close();
        }

        /// <summary>
        /// 取消ボタンClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Only the current combo choice is discarded. Anything saved earlier through the Apply
            // button stays in the configuration.
            this.Close();
        }
        /// <summary>
        /// ロード時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupConfig_Load(object sender, EventArgs e)
        {
            //親のセンターに表示
            CenterToParent();
            ////キャッシュが無い場合、キャッシュ削除ボタンは無効化
            btn_DeleteCash.Enabled = this.IsExistsCacheFiles();

        }

        /// <summary>
        /// キャッシュ削除ボタンClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DeleteCash_Click(object sender, EventArgs e)
        {
            // There are three outcomes: all deletions succeeded, some folder failed and the call
            // returned false, or an exception escaped. Only the first one disables the button.
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                // The cache folders are read from the configuration again at this point, so paths
                // changed since the form loaded are honoured.
                bool deleted = this.DeleteCacheFiles();
                if (deleted)
                {
                    ShowMessage(StringTable.GetInstance().GetString(CASH_DELETE_SUCCESS),
                                         Setting.Default.caption_text,
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The button is disabled only after full success, so after a partial failure
                    // it stays available for a retry.
                    this.btn_DeleteCash.Enabled = false;
                }
                else
                {
                    ShowMessage(StringTable.GetInstance().GetString(CASH_DELETE_ERROR),
                                            Setting.Default.caption_text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                // An exception shows the same error text as a false result and also leaves the
                // button enabled. The message box appears before the details are logged.
                ShowMessage(StringTable.GetInstance().GetString(CASH_DELETE_ERROR),
                                        Setting.Default.caption_text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                String msg = "DeleteCash error.";
                LogWriter.Instance.WriteLog(LogLevel.ERROR, msg);
                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }

        /// <summary>
        /// 適用ボタンClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_accept_Click(object sender, EventArgs e)
        {
            // Saves without closing, so the dialog stays open and can be applied again after
            // further changes.
            this.SaveConfig();
        }
        private void SaveConfig()
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                try
                {
                    // InitControls adds exactly one combo item for every entry of
                    // AutoSaveTimeList, so SelectedIndex doubles as an index into that list.
                    // Reordering, filtering or sorting the items breaks this mapping.
                    var config = this.serviceData.Config;

                    //自動保存
                    if (this.cmb_Save.SelectedIndex >= 0)
                    {
                        // The chosen list entry is stored as milliseconds; for example, "300000"
                        // stores 300000. When nothing is selected (SelectedIndex −1), the previous
                        // value is kept, but Save still runs on the unchanged configuration.
                        config.SelectAutoSaveTime = int.Parse(config.AutoSaveTimeList[this.cmb_Save.SelectedIndex].ToString());
                    }
                    ((YAConfigController)CController.Instance().ConfigController).Save(this.serviceData);
                }
                catch (ServiceApp.Common.Exception.ServiceAppException)
                {
                    // Failures raised as ServiceAppException, such as those from Save, are shown
                    // to the user and swallowed. All others, including a bad list entry, are
                    // logged and rethrown wrapped.
                    ShowMessage(StringTable.GetInstance().GetString(SAVE_ERROR),
                         Setting.Default.caption_text,
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    // The wrapped exception leaves this method, and the finally below still writes
                    // the end log entry first.
                    String msg = "SaveConfig error.";
                    LogWriter.Instance.WriteLog(LogLevel.ERROR, msg);
                    LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.ToString());

                    throw new CException.ServiceAppException(CException.Errorlevel.ERR, CException.ErrorCode.SYS_ERROR, msg, ex);
                }

            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }
        /// <summary>
        /// ＯＳＳライセンス情報ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_oss_Click(object sender, EventArgs e)
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                // StartupPath is the executable's folder, and the configured licence file name is
                // combined with it.
                String str = Application.StartupPath;
                
                // The licence file is resolved against the executable's folder and decoded as
                // Shift_JIS. A missing file, or any failure while reading or showing it, ends in
                // OSS_ERROR.
                using (StreamReader stream = new StreamReader(Path.Combine(str, this.serviceData.Config.OSSLicenseFile), Encoding.GetEncoding(SHIFT_JIS)))
                {
                    // The licence dialog is disposed when its modal loop ends, and the reader is
                    // disposed after it, when the outer using block closes.
                    using (PopupOSS ossPop = new PopupOSS())
                    {
                        // The whole file is read into one string before the dialog is shown. A
                        // decoding or read error therefore surfaces before any window opens.
                        ossPop.ReadOSSText(stream.ReadToEnd());

                        ossPop.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(StringTable.GetInstance().GetString(OSS_ERROR),
                                        Setting.Default.caption_text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                String msg = "btn_oss_Click error.";
                LogWriter.Instance.WriteLog(LogLevel.ERROR, msg);
                LogWriter.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }
        /// <summary>
        /// プロキシ使用のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void check_Proxy_CheckedChanged(object sender, EventArgs e)
        {
            // Both text boxes follow the check box. CheckedChanged fires only on a change, so
            // their state at startup is whatever the designer set.
            this.text_host.Enabled = this.check_Proxy.Checked;
            this.text_port.Enabled = this.check_Proxy.Checked;
        }
        /// <summary>
        /// Wraps MessageBox.Show between start and end log entries. The finally writes the end
        /// entry even if Show throws, and the pressed button is not returned.
        /// </summary>
        private void ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                MessageBox.Show(text, caption, buttons, icon);
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }
        /// <summary>
        /// システム情報設定処理
        /// </summary>
        private void SetSystemInfomation()
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                // The view settings are applied again on every visit, so the designer values have
                // no lasting effect here.
                systemInfoView.FullRowSelect = true;
                systemInfoView.GridLines = true;
                systemInfoView.Scrollable = true;
                systemInfoView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                systemInfoView.Sorting = SortOrder.None;

                // Columns and items are cleared first because this runs each time the tab is
                // selected. Without clearing, the headers and rows would pile up.
                systemInfoView.Columns.Clear();
                ColumnHeader header1 = new ColumnHeader();
                ColumnHeader header2 = new ColumnHeader();

                header1.Text = StringTable.GetInstance().GetString(MessageString.MSG_01200);
                // The label column is 180 pixels wide.
                header1.Width = 180;

                header2.Text = StringTable.GetInstance().GetString(MessageString.MSG_01201);
                // The two widths come to 680 pixels together, more than the list's width, so the
                // value column relies on horizontal scrolling.
                header2.Width = 500;

                ColumnHeader[] headers = new ColumnHeader[] { header1, header2 };
                systemInfoView.Columns.AddRange(headers);

                // Items are cleared inside each branch, so either branch replaces the previous
                // rows entirely.
                if (this.serviceData.CommonData.SystemInformation != null)
                {
                    systemInfoView.Items.Clear();

                    var systemInformation = this.serviceData.CommonData.SystemInformation;
                    string[] header1MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01202), systemInformation.Os };
                    systemInfoView.Items.Add(new ListViewItem(header1MSG));
                    string[] header2MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01203), systemInformation.Cpu };
                    systemInfoView.Items.Add(new ListViewItem(header2MSG));
                    // One MiB is 1048576 bytes, and the "#,0" format groups thousands. For
                    // example, 8589934592 bytes gives "8,192".
                    string[] header3MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01204), string.Format("{0:#,0}", systemInformation.TotalPhysicalMemory / 1048576) };
                    systemInfoView.Items.Add(new ListViewItem(header3MSG));
                    string[] header4MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01205), systemInformation.IeVersion};
                    systemInfoView.Items.Add(new ListViewItem(header4MSG));

                    List<string> header5 = new List<string>();

                    // These totals count whole MiB and are summed as ulong, so large disks cannot
                    // overflow an int.
                    ulong total = 0;
                    ulong free = 0;

                    List<ServiceApplication.SystemInformation.Drive> drives = this.serviceData.CommonData.SystemInformation.Drives;

                    // Maps each row label to its total and free texts, which are joined later as
                    // "total(free)".
                    Dictionary<string, List<string>> driveInf = new Dictionary<string, List<string>>();

                    var writer = new SystemInfomationWriter();
                    foreach (ServiceApplication.SystemInformation.Drive drive in drives)
                    {
                        // Each drive is truncated to whole MiB before summing, so the total can
                        // fall short of the exact sum by up to one MiB per drive. The totals
                        // include every drive, but only drives whose Letter ends with a backslash
                        // get their own row.
                        total += drive.Total / 1048576;
                        free += drive.Free / 1048576;

                        if (drive.Letter.EndsWith(@"\"))
                        {
                            // The row uses the first character of Letter. For example, "C:\" gives
                            // "C".
                            string key = drive.Letter.Substring(0, 1);

                            List<string> val = new List<string>();
                            val.Add(string.Format("{0:#,0}", drive.Total / 1048576) );
                            val.Add(string.Format("{0:#,0}", drive.Free / 1048576));

                            // The key is built from the first character of Letter plus the type
                            // text. Dictionary.Add throws on a duplicate key, and nothing in this
                            // method catches that exception.
                            driveInf.Add("   " + key + StringTable.GetInstance().GetString(MessageString.MSG_01206) +
                                                   "(" + GetDriveTypeDescription(drive) + ")", val);
                        }
                    }

                    header5.Add(StringTable.GetInstance().GetString(MessageString.MSG_01207));

                    // The row is shown as total(free), for example "476,940(120,003)".
                    header5.Add(string.Format("{0:#,0}", total) + "(" +  string.Format("{0:#,0}", free) + ")" );
                    systemInfoView.Items.Add(new ListViewItem(header5.ToArray()));

                    foreach (KeyValuePair<string, List<string>> inf in driveInf)
                    {
                        // The per-drive rows follow the summary row. For example, a value pair of
                        // "237,000" and "80,000" becomes "237,000(80,000)".
                        string[] tmpStr = new string[] { inf.Key, inf.Value[0] + "(" + inf.Value[1] + ")" };
                        systemInfoView.Items.Add(new ListViewItem(tmpStr.ToArray()));
                    }

                    List<string> listAccount = new List<string>();
                    listAccount.Add(StringTable.GetInstance().GetString(MessageString.MSG_01208));

                    
                    // The account row shows one of two string-table texts, chosen by
                    // IsAdministrator.
                    if (systemInformation.UserAccount.IsAdministrator)
                    { 
                        listAccount.Add(StringTable.GetInstance().GetString(MessageString.MSG_01209));
                    }
                    else
                    {
                        listAccount.Add(StringTable.GetInstance().GetString(MessageString.MSG_01210));
                    }
                    systemInfoView.Items.Add(new ListViewItem(listAccount.ToArray()));

                    List<string> listUAC = new List<string>();
                    listUAC.Add(StringTable.GetInstance().GetString(MessageString.MSG_01211));
                    // The UAC row likewise picks one of two texts, based on IsUac.
                    if (systemInformation.UserAccount.IsUac)
                    {
                        listUAC.Add(StringTable.GetInstance().GetString(MessageString.MSG_01220));
                    }
                    else
                    {
                        listUAC.Add(StringTable.GetInstance().GetString(MessageString.MSG_01221));
                    }
                    systemInfoView.Items.Add(new ListViewItem(listUAC.ToArray()));
                }
                else
                { 
                    // Without system information, every row shows the same placeholder text, and
                    // the per-drive rows are left out.
                    string stringInf = StringTable.GetInstance().GetString(MessageString.MSG_01212);
                    // This branch writes seven rows in the same order as the branch above, leaving
                    // out only the per-drive rows.
                    systemInfoView.Items.Clear();
                    string[] header1MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01202), stringInf };
                    systemInfoView.Items.Add(new ListViewItem(header1MSG));
                    string[] header2MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01203), stringInf };
                    systemInfoView.Items.Add(new ListViewItem(header2MSG));
                    string[] header3MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01204), stringInf };
                    systemInfoView.Items.Add(new ListViewItem(header3MSG));
                    string[] header4MSG = { StringTable.GetInstance().GetString(MessageString.MSG_01205), stringInf };
                    systemInfoView.Items.Add(new ListViewItem(header4MSG));
                    string[] tmpStr3 = new string[] { StringTable.GetInstance().GetString(MessageString.MSG_01207), stringInf};
                    systemInfoView.Items.Add(new ListViewItem(tmpStr3));
                    string[] tmpStr4 = new string[] { StringTable.GetInstance().GetString(MessageString.MSG_01208), stringInf };
                    systemInfoView.Items.Add(new ListViewItem(tmpStr4));
                    string[] tmpStr5 = new string[] { StringTable.GetInstance().GetString(MessageString.MSG_01211), stringInf };
                    systemInfoView.Items.Add(new ListViewItem(tmpStr5)); 
                }
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }
        /// <summary>
        /// ドライブタイプ説明取得
        /// </summary>
        /// <param name="drive">ドライブ情報</param>
        /// <returns>ドライブタイプ説明</returns>
        private string GetDriveTypeDescription(ServiceApplication.SystemInformation.Drive drive)
        {
            // Maps a drive's System.IO.DriveType to localized text for the row label used in
            // SetSystemInfomation.
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            string result = string.Empty;

            try
            {

                // All seven named DriveType members have a case, so the default branch is reached
                // only for a numeric value outside the enum.
                switch (drive.Type)
                {
                    case System.IO.DriveType.CDRom:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01222);
                        break;
                    case System.IO.DriveType.Fixed:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01223);
                        break;
                    case System.IO.DriveType.Network:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01224);
                        break;
                    case System.IO.DriveType.NoRootDirectory:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01225);
                        break;
                    case System.IO.DriveType.Ram:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01226);
                        break;
                    case System.IO.DriveType.Removable:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01227);
                        break;
                    case System.IO.DriveType.Unknown:
                        result = StringTable.GetInstance().GetString(MessageString.MSG_01228);
                        break;
                    // A DriveType not listed above yields an empty string, so the row label ends
                    // in "()".
                    default:
                        result = string.Empty;
                        break;
                }
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
            return result;
        }

        /// <summary>
        /// 一覧選択状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void systemInfoView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            // Any selection is undone at once, so the list works as a display only.
            if (e.IsSelected)
            {
                // Clearing Selected raises this event again with IsSelected false, and the check
                // above ignores that second call. Focused is also cleared, so no focus outline
                // remains on the row.
                e.Item.Selected = false;
                e.Item.Focused = false;
            }
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
        }
        private void btn_Upload_Click(object sender, EventArgs e)
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                // Without collected system information, nothing is written, compressed or
                // uploaded.
                if (this.serviceData.CommonData.SystemInformation == null)
                {
                    // The message box has an empty caption, like every other message in this
                    // handler.
                    MessageBox.Show(StringTable.GetInstance().GetString(MessageString.MSG_748205),
                        string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The address dialog is modal, so the code below runs only after it closes.
                _popupInputMailAddress = new PopupInputMailAddress();
                _popupInputMailAddress.ShowDialog(this.ParentForm);

                string MailAddress = string.Empty;
                // Closing the dialog without an address ends the upload before anything is written
                // or compressed.
                if (!string.IsNullOrEmpty(_popupInputMailAddress.MailAddress))
                {
                    MailAddress = _popupInputMailAddress.MailAddress;
                }
                else
                {
                    return;
                }
                
             

                SystemInfomationWriter systemWriter = new SystemInfomationWriter();
                systemWriter.SystemInformation = this.serviceData.CommonData.SystemInformation;
                // This runs before Compress, so whatever it writes exists by the time the folder
                // is archived.
                systemWriter.WriteSystemInfoFile();

               

                var zip = new ServiceApp.Common.Controller.ZipController();

                var files = new System.Collections.Generic.List<string>();
                // The folder to compress sits under the user's roaming ApplicationData folder.
                files.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\DRAVONOR\YearAlbum\Log");
                // The archive is written beside the Log folder rather than inside it, so the
                // archive is not among its own inputs.
                var outputPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\DRAVONOR\YearAlbum\Log.zip"; 
                
                zip.InputCompressDirectoryPathList = files;
                zip.OutputCompressFilePath = outputPath;
                // Compress reads the input folders and writes the archive to
                // OutputCompressFilePath.
                zip.Compress();

               
                // The address, retailer id and file path are set on the shared UploadController
                // before Upload. The path is rebuilt here to the same value as outputPath.
                CController.Instance().UploadController.MailAddress = _popupInputMailAddress.MailAddress;
                CController.Instance().UploadController.RetailerId = ServiceData.GetInstance().Config.RetailerID;
                CController.Instance().UploadController.UploadFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\DRAVONOR\YearAlbum\Log.zip"; 
                // The name used for the upload is set separately from the local file name,
                // Log.zip.
                CController.Instance().UploadController.FName = FNAME;
                // Upload failures arrive as ServiceAppException and are sorted by error code in
                // the catch below.
                CController.Instance().UploadController.Upload();

               

                // The success message appears only after Upload has returned without throwing.
                MessageBox.Show(StringTable.GetInstance().GetString(MessageString.MSG_09000),
                       string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (CException.ServiceAppException ex)
            {
                // Only these three error codes get their own message. Any other
                // ServiceAppException is rethrown, and other exception types are not caught here.
                if (ex.ErrorCode == CException.ErrorCode.INVALID_INPUT_PARAM)
                {
                    // Each recognised code shows its own message and returns, and the finally then
                    // deletes the archive.
                    MessageBox.Show(StringTable.GetInstance().GetString(MessageString.MSG_748206),
                        string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                 
                }
                if (ex.ErrorCode == CException.ErrorCode.MAIL_SENDING_FAIL)
                {
                    MessageBox.Show(StringTable.GetInstance().GetString(MessageString.MSG_748207),
                        string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ex.ErrorCode == CException.ErrorCode.UPLOAD_FAIL)
                {
                    MessageBox.Show(StringTable.GetInstance().GetString(MessageString.MSG_748208),
                        string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A plain throw keeps the original stack trace, and the finally still runs before
                // the exception leaves.
                throw;
            }

            finally
            {
                // This runs on every exit, including the early returns and rethrown errors. The
                // path is read back from UploadController, so on an early return it holds whatever
                // an earlier upload left there, and that file is deleted if it still exists.
                string uploadTmpFile = ServiceApp.Common.Controller.ControllerContainer.Instance().UploadController.UploadFilePath;
                // The existence check keeps the delete from running when no archive was produced
                // or the path is empty.
                if (File.Exists(uploadTmpFile))
                {
                    IOController.DeleteFile(uploadTmpFile);
                }
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }
        private void tabControl_TabIndexChanged(object sender, EventArgs e)
        {
            int tabIndex = tabControl.SelectedIndex;

            // Only index 2 triggers any work. Every other value, including −1 when no tab is
            // selected, falls through without action.
            switch (tabIndex)
            {
                case 0:
                case 1:
                case 3:
                case 4:
                    break;
                // With tabPage2 and tabPage3 removed in the constructor, index 2 is tabPage5, the
                // system information tab. Adding or removing a tab shifts this index. The list is
                // rebuilt on every visit to that tab.
                case 2:
                    SetSystemInfomation();
                    break;
                default:
                    break;
            }
        }
        #region "cache"
        private bool IsExistsCacheFiles()
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                foreach (string cacheFolderPath in YearAlbum.Model.ServiceData.GetInstance().Config.IOCacheFolderPaths)
                {
                    if (Directory.Exists(cacheFolderPath))
                    {
                        // Only files directly inside each folder count, so a folder that holds
                        // only subfolders reads as empty. Missing folders are skipped, and an
                        // empty path list gives false.
                        string[] files = Directory.GetFiles(cacheFolderPath, FILE_EXTENTION, SearchOption.TopDirectoryOnly);
                        if (files.Length > 0)
                        {
                            // The scan stops at the first file found, so later folders are not
                            // checked.
                            return true;
                        }
                    }
                }
                return false;
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }

        /// <summary>
        /// キャッシュフォルダからファイルを削除する
        /// </summary>
        /// <returns>true:削除成功 false:削除失敗</returns>
        private bool DeleteCacheFiles()
        {
            LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_START);
            try
            {
                // Every folder is processed, even after one fails. A missing folder counts as
                // success, and the result is false if any deletion failed.
                bool result = true;
                foreach (string cacheFolderPath in YearAlbum.Model.ServiceData.GetInstance().Config.IOCacheFolderPaths)
                {
                    if (Directory.Exists(cacheFolderPath))
                    {
                        // The return value of the delete helper decides failure. A false result is
                        // logged at INFO level and does not stop the loop.
                        bool deleted = IOController.DeleteAllFilesInFolder(cacheFolderPath);
                        if (!deleted)
                        {
                            result = false;
                            LogWriter.Instance.WriteLog(LogLevel.INFO, string.Format("Failed DeleteCacheFiles : IOController.DeleteAllFilesInFolder({0}) return false.", cacheFolderPath));
                        }
                    }
                }

                return result;
            }
            finally
            {
                LogWriter.Instance.WriteLog(LogLevel.INFO, LogMessage.MC006_END);
            }
        }
        #endregion
    }
}
