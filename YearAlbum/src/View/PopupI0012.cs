/*
 * Builds a save-or-don't-save confirmation panel that sits inside a Popup parent. The constructor
 * loads images from settings and prepares both buttons, the Load handler gives each button a
 * DialogResult and centres the panel, and both buttons close the parent Popup.
 */
using ServiceApp.Common.Controller;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace YearAlbum.View
{
    public partial class PopupI0012 : ServiceApp.Common.Screen.ServiceScreenBase
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public PopupI0012()
        {
            // デザイナー初期化メソッドをコール
            this.InitializeComponent();

            // Image.FromFile throws if the configured file is missing, so a missing image path
            // makes construction fail.
            this.BackgroundImage = Image.FromFile(PopupI0012Setting.Default.pic_BG_ImagePath);
            this.pic_text.BackgroundImage = Image.FromFile(PopupI0012Setting.Default.pic_Text_ImagePath);

            ViewController.InitializeSoundButton(this.btn_Save);
            ViewController.InitializeSoundButton(this.btn_NoSave);
        }

        /// <summary>
        /// スクリーンID
        /// </summary>
        public override string ScreenID
        {
            get { return "I0012"; }
        }

        /// <summary>
        /// ロード
        /// </summary>
        private void PopupI0012_Load(object sender, EventArgs e)
        {
            // The two click handlers do the same thing, so only these Yes and No values tell the
            // buttons apart.
            btn_NoSave.DialogResult = System.Windows.Forms.DialogResult.No;
            btn_Save.DialogResult = System.Windows.Forms.DialogResult.Yes;
            var rect = MainForm.GetInstance().ClientRectangle;
            // With a 1024x768 main-form client area and this 496x408 panel, integer division gives
            // (264, 180).
            this.Location = new Point((rect.Width - this.Width) / 2,
                                      (rect.Height - this.Height) / 2);
        }

        /// <summary>
        /// OK
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            ((Popup)Parent).Close();
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private void btn_NoSave_Click(object sender, EventArgs e)
        {
            ((Popup)Parent).Close();
        }
    }
}
