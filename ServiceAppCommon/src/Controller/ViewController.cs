/*
 * Extension methods that give a SoundButton, SoundCheckBox or SoundRadioButton its starting look
 * in one call. Each method first passes the control by ref to the control's own
 * RegistBitmapButtonEventHandle and sets its initial bitmap state. It then makes the control flat
 * and borderless, stretches the background image, makes the pressed and hover colours transparent,
 * and raises the control in the z-order. The three methods differ only in the state value they
 * pass, and the check box and radio button also get Button appearance.
 */
using ServiceApp.Common.CustomUserControl;
using System.Windows.Forms;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// ボタン、チェックボックス、ラジオボタン系画面部品に効果音をつける際の初期化メソッド群
    /// ※この3種はCustomUserControl（BitmapButton etc...）を継承しているので、Soundを含めて初期化を一気に行うメソッドです
    /// </summary>
    public static class ViewController
    {
        /// <summary>
        /// SoundButtonの初期化
        /// </summary>
        /// <param name="button">SoundButton</param>
        public static void InitializeSoundButton(this SoundButton button)
        {
            // Handlers are registered before the initial state is set. The argument is passed with
            // ref because the parameter is declared ref.
            button.RegistBitmapButtonEventHandle(ref button);
            button.InitializeBitmapButton(BitmapButton.BUTTON_STATE.eWAIT);
            // FlatAppearance values only apply with FlatStyle.Flat. A zero border and transparent
            // MouseDown/MouseOver colours keep WinForms from drawing its own frame or highlight
            // over the bitmap.
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // Moves the control to the top of its parent's z-order so that overlapping siblings do
            // not cover it.
            button.BringToFront();
        }

        /// <summary>
        /// SoundCheckBoxの初期化
        /// </summary>
        /// <param name="chkBox">SoundCheckBox</param>
        public static void InitializeSoundCheckBox(this SoundCheckBox chkBox)
        {
            chkBox.RegistBitmapButtonEventHandle(ref chkBox);
            chkBox.InitializeBitmapCheckBox(BitmapCheckBox.CHECKBUTTON_STATE.eUNCHECK_WAIT);
            chkBox.FlatAppearance.BorderSize = 0;
            chkBox.FlatStyle = FlatStyle.Flat;
            // Button appearance draws the check box as a push button, with no tick glyph next to
            // the background image.
            chkBox.Appearance = Appearance.Button;
            chkBox.BackgroundImageLayout = ImageLayout.Stretch;
            chkBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            chkBox.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            chkBox.BringToFront();
        }

        /// <summary>
        /// SoundRadioButtonの初期化
        /// </summary>
        /// <param name="radio">SoundRadioButton</param>
        public static void InitializeSoundRadioButton(this SoundRadioButton radio)
        {
            radio.RegistBitmapButtonEventHandle(ref radio);
            radio.InitializeBitmapRadioButton(BitmapRadioButton.RADIOBUTTON_STATE.eRADIO_WAIT);
            // As with the check box, Button appearance removes the round radio glyph, so only the
            // button face and its bitmap are drawn.
            radio.Appearance = Appearance.Button;
            radio.FlatAppearance.BorderSize = 0;
            radio.FlatStyle = FlatStyle.Flat;
            radio.BackgroundImageLayout = ImageLayout.Stretch;
            radio.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            radio.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            radio.BringToFront();
        }
    }
}
