/*
 * Builds a fixed-size modal dialog in code that shows license text in a large read-only text box
 * with one OK button. The caller fills the text through ReadOSSText before showing the dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Setting = YearAlbum.PopupConfigSetting;

namespace YearAlbum.View.Config
{
    /// <summary>
    /// OSS ライセンス文を表示するダイアログ
    /// </summary>
    public class PopupOSS : Form
    {
        private readonly TextBox _txtLicense = new TextBox();

        public PopupOSS()
        {
            Button btnOk = new Button();

            this._txtLicense.Location = new Point(12, 12);
            this._txtLicense.Multiline = true;
            this._txtLicense.ReadOnly = true;
            this._txtLicense.ScrollBars = ScrollBars.Both;
            this._txtLicense.Size = new Size(560, 400);
            // With WordWrap off and both scroll bars on, each license line stays unbroken and long
            // lines scroll sideways.
            this._txtLicense.WordWrap = false;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(497, 424);
            btnOk.Text = Setting.Default.btn_OK_text;

            this.AcceptButton = btnOk;
            this.ClientSize = new Size(584, 459);
            this.Controls.AddRange(new Control[] { this._txtLicense, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Setting.Default.group_oss_text;
        }

        /// <summary>
        /// 表示するライセンス文を設定する
        /// </summary>
        public void ReadOSSText(string text)
        {
            this._txtLicense.Text = text;
            // Select(0, 0) leaves the caret at the start with nothing selected, so the replaced
            // text does not open highlighted.
            this._txtLicense.Select(0, 0);
        }
    }
}
