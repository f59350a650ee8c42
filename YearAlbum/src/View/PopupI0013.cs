/*
 * A small popup that asks whether to save or save under another name. The constructor loads its
 * background and text images from settings and sets up both sound buttons. On load it gives Save
 * the result Yes and Save As the result No, then centres itself in MainForm's client area. Both
 * buttons close the parent Popup the same way, so they differ only in the DialogResult they carry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Controller;

namespace YearAlbum.View
{
    /// <summary>
    /// 保存方法を選択するポップアップ
    /// </summary>
    public partial class PopupI0013 : ServiceApp.Common.Screen.ServiceScreenBase
    {
        /// <summary>
        /// OperateLogに表示される画面IDを取得
        /// </summary>
        public override string ScreenID { get { return "I0013"; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PopupI0013()
        {
            this.InitializeComponent();
            // Image.FromFile throws if the configured path does not exist, so construction fails
            // when an image file is missing.
            this.BackgroundImage = Image.FromFile(PopupI0013Setting.Default.pic_BG_ImagePath);
            this.pic_text.BackgroundImage = Image.FromFile(PopupI0013Setting.Default.pic_Text_ImagePath);
            ViewController.InitializeSoundButton(this.btn_Save);
            ViewController.InitializeSoundButton(this.btn_SaveAs);
        }

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupI0013_Load(object sender, EventArgs e)
        {
            // The results are assigned here on Load, not in the designer. They are the only thing
            // that tells the two buttons apart.
            this.btn_SaveAs.DialogResult = DialogResult.No;
            this.btn_Save.DialogResult = DialogResult.Yes;

            Rectangle rect = MainForm.GetInstance().ClientRectangle;

            // Integer division centres the popup. For a 1024×768 client area and the 496×408
            // designer size, this gives (264, 180). A popup larger than the area gets negative
            // coordinates.
            this.Location = new Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
        }

        /// <summary>
        /// [保存]クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// [別名で保存]クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SaveAs_Click(object sender, EventArgs e)
        {
            ((Popup)this.Parent).Close();
        }

    }
}
