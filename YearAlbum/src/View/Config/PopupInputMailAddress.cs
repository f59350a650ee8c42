/*
 * Builds a small fixed-size modal dialog in code, with a label, one text box, and OK and Cancel
 * buttons, taking every caption from PopupConfigSetting. The caller shows it and then reads
 * MailAddress.
 */
using System.Drawing;
using System.Windows.Forms;
using Setting = YearAlbum.PopupConfigSetting;

namespace YearAlbum.View.Config
{
    /// <summary>
    /// ログ送信先のメールアドレスを入力するダイアログ。OK 以外で閉じると MailAddress は空
    /// </summary>
    public class PopupInputMailAddress : Form
    {
        private readonly TextBox _txtMail = new TextBox();

        public PopupInputMailAddress()
        {
            Label label = new Label();
            Button btnOk = new Button();
            Button btnCancel = new Button();

            label.AutoSize = true;
            label.Location = new Point(12, 15);
            label.Text = Setting.Default.label_mail_text;
            this._txtMail.Location = new Point(12, 40);
            this._txtMail.Size = new Size(300, 19);
            // A button with a DialogResult closes a modal form and sets its result, and
            // AcceptButton and CancelButton map Enter and Escape onto these buttons. Every way of
            // closing therefore leaves a result for MailAddress to test.
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(156, 75);
            btnOk.Text = Setting.Default.btn_OK_text;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(237, 75);
            btnCancel.Text = Setting.Default.btn_Cancel_text;

            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(324, 110);
            this.Controls.AddRange(new Control[] { label, this._txtMail, btnOk, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Setting.Default.caption_text;
        }

        /// <summary>
        /// 入力されたメールアドレス（OK で閉じたときだけ）
        /// </summary>
        public string MailAddress
        {
            // The text is trimmed, so input of only spaces yields an empty string, the same value
            // a cancelled or closed dialog returns.
            get { return this.DialogResult == DialogResult.OK ? this._txtMail.Text.Trim() : string.Empty; }
        }
    }
}
