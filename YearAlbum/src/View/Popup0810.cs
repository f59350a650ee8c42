/*
 * Rotation picker shown inside a dialog form. Each rotate button stores 90 or 270 in rotate, sets
 * the dialog result to OK and closes the hosting form. Cancel closes it with Cancel and leaves
 * rotate as it was. On load it reads its three images from configured paths and centres itself in
 * the main window.
 */
using System.Windows.Forms;

using ServiceApp.Common.Screen;

namespace YearAlbum.View
{
    public partial class Popup0810 : ServiceScreenBase
    {
        #region プロパティ

        /// <summary>
        /// Starts at 0, so a caller that reads rotate after Cancel sees 0, or the value from an
        /// earlier click on the same instance.
        /// </summary>
        double _rotate = 0;

        public double rotate
        {
            get { return _rotate; }
            set { _rotate = value; }
        }

        #endregion

        public override string ScreenID
        {
            get { return "0810"; }
        }

        public Popup0810()
        {
            InitializeComponent();

            //ボタン初期化
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(this.btnLeftRotate);
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(this.btnRightRotate);
            ServiceApp.Common.Controller.ViewController.InitializeSoundButton(this.btnCancel);
        }

        private void Popup0810_Load(object sender, System.EventArgs e)
        {
            //画像読込
            this.LoadPartsImage();

            //表示位置調整
            System.Drawing.Rectangle MainFormRect = MainForm.GetInstance().ClientRectangle;
            // Centres within MainForm's client area; for example, a 1024 by 768 client and a 400
            // by 300 popup give a location of 312, 234.
            this.Location = new System.Drawing.Point((MainFormRect.Width - this.Width) / 2, (MainFormRect.Height - this.Height) / 2);
        }
        //パーツ画像読込
        private void LoadPartsImage()
        {
            //基盤画像
            this.pageMain.Image = System.Drawing.Image.FromFile(Popup0810Setting.Default.pageMain_ImagePath);
            this.pageInfo.Image = System.Drawing.Image.FromFile(Popup0810Setting.Default.pageInfo_ImagePath);
            this.pageRotatePic.Image = System.Drawing.Image.FromFile(Popup0810Setting.Default.pageRotatePic_ImagePath);
        }

        private void btnRightRotate_Click(object sender, System.EventArgs e)
        {
            _rotate = 90;
            // The result is set before closing so the code that opened the dialog can tell a
            // rotation from a cancel.
            ParentForm.DialogResult = DialogResult.OK;
            ((Form)this.Parent).Close();
        }

        private void btnLeftRotate_Click(object sender, System.EventArgs e)
        {
            _rotate = 270;
            ParentForm.DialogResult = DialogResult.OK;
            ((Form)this.Parent).Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
            ((Form)this.Parent).Close();
        }
    }
}
