/*
 * Shows a fixed-size, top-most dialog centred on the screen, with a message and two buttons whose
 * DialogResult values end ShowDialog with No or OK, so no click handlers are needed. The icon
 * loaded from a configured path at construction is disposed with the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Screen;

namespace TorneBex.View
{
    /// <summary>
    /// バージョンアップ確認ポップアップ。閉じるボタンで No、更新ボタンで OK を返す。
    /// </summary>
    public class Popup0001 : FixedAutoScaleForm
    {
        private const string MESSAGE = "A new version of this application is available.\nUpdate now?";

        private Label lbl_msg;
        private Button btn_Close;
        private Button btn_Update;

        public Popup0001()
        {
            InitializeComponent();

            //アイコンの設定
            this.Icon = new Icon(CommonSetting.Default.icon_ya_path, 16, 16);
            this.Disposed += new EventHandler(Popup0001_Disposed);
        }

        private void Popup0001_Disposed(object sender, EventArgs e)
        {
            if (this.Icon != null)
            {
                this.Icon.Dispose();
                this.Icon = null;
            }
        }

        private void InitializeComponent()
        {
            this.lbl_msg = new Label();
            this.btn_Close = new Button();
            this.btn_Update = new Button();
            this.SuspendLayout();
            // 
            // lbl_msg
            // 
            this.lbl_msg.Location = new Point(24, 24);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new Size(442, 120);
            this.lbl_msg.Text = MESSAGE;
            this.lbl_msg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = DialogResult.No;
            this.btn_Close.Location = new Point(91, 160);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(152, 48);
            this.btn_Close.Text = "Close";
            // 
            // btn_Update
            // 
            this.btn_Update.DialogResult = DialogResult.OK;
            this.btn_Update.Location = new Point(253, 160);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new Size(152, 48);
            this.btn_Update.Text = "Update";
            // 
            // Popup0001
            // 
            this.ClientSize = new Size(490, 232);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Update);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Popup0001";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
