/*
 * A BitmapRadioButton that plays the button sound effect through the shared sound controller on
 * every mouse press, whichever mouse button is used. The sound handler is attached in the
 * constructor, but the picture handlers still need RegistBitmapButtonEventHandle.
 */
using System.Windows.Forms;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Controller;
using ServiceApp.Common;

namespace ServiceApp.Common.CustomUserControl
{
    public class SoundRadioButton : BitmapRadioButton
    {
        private System.ComponentModel.IContainer components;

        public SoundRadioButton()
            : base()
        {
            InitializeComponent();
            this.MouseDown += new MouseEventHandler(SoundRadioButton_MouseDown);
        }

        public SoundRadioButton(System.ComponentModel.IContainer container)
            : this()
        {
            // this() runs first, so the sound handler is in place before the control joins the
            // container, which disposes it along with itself.
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// MouseDownしたときに、ボタンSEを行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SoundRadioButton_MouseDown(object sender, MouseEventArgs e)
        {
            ControllerContainer.Instance()
                .SoundController.Play(SoundType.ButtonSE);
        }

        // 基底クラスのイベントハンドル設定を呼び出す
        public void RegistBitmapButtonEventHandle(ref SoundRadioButton obj) {
            BitmapRadioButton brb = obj;  // ref引数の型を合わせるため基底型に代入する

            // The base method reads the ref argument but does not reassign it, so obj is unchanged
            // after the call.
            RegistBitmapRadioButtonEventHandle(ref brb);
        }
    }
}
