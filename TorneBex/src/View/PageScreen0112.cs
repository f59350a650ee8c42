/*
 * Shows a single next button centred in a 1008x555 page area, styled with the footer's next-button
 * images and size. Clicking it calls the base class GotoNext, which this class does not override.
 */
using System;
using System.Drawing;
using ServiceApp.Common.Controller;
using ServiceApp.Common.CustomUserControl;

namespace TorneBex.View
{
    /// <summary>
    /// アルバム起動メニュー画面（フッターは隠れるため、ページ領域 1008x555 の中央の「次へ」で 0141 へ進む）
    /// </summary>
    public class PageScreen0112 : PageScreenBase
    {
        private SoundButton btnNext;

        public PageScreen0112()
        {
            this.btnNext = new SoundButton();
            this.btnNext.Name = "btnNext";
            this.btnNext.DisableBitmapFilePath = FooterScreenBaseSetting.Default.btn_Next_GImagePath;
            this.btnNext.PushedBitmapFilePath = FooterScreenBaseSetting.Default.btn_Next_DImagePath;
            this.btnNext.WaitBitmapFilePath = FooterScreenBaseSetting.Default.btn_Next_UImagePath;
            this.btnNext.Size = FooterScreenBaseSetting.Default.btn_Next_Size;
            // Centred with integer division, so an odd remainder rounds down; for example, a
            // 200x60 button lands at (404, 247).
            this.btnNext.Location = new Point((1008 - this.btnNext.Width) / 2, (555 - this.btnNext.Height) / 2);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.Controls.Add(this.btnNext);
            ViewController.InitializeSoundButton(this.btnNext);
        }

        public override string ScreenID
        {
            get { return "0112"; }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The destination comes from the base class GotoNext.
            this.GotoNext();
        }
    }
}
