/*
 * Shows a full-screen popup with no buttons that displays a stretched still image, a picture-box
 * image and a Flash movie. The constructor builds the controls, then loads both images and the
 * movie from paths in Popup0402Setting. Flash quality comes from the shared ServiceData config.
 * The Disposed handler later releases the loaded images and the Flash control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// Button-less "please wait" popup showing a still image and a Flash animation.
    /// </summary>
    public class Popup0402 : AlroBexPopupFullScreenBase
    {
        /// <summary>
        /// Never assigned in this class, so Dispose finds it null and only the base disposal runs.
        /// </summary>
        private IContainer components;
        private Panel panelBgPleaseWait;
        private CustomPictureBox picPleasewait;
        private CustomPictureBox picAnimation;
        /// <summary>
        /// Hosts the Flash movie and is added to the panel before picAnimation, so it sits in front
        /// of it; both share the same configured location, size and anchor.
        /// </summary>
        private AxShockwaveFlash axShockwaveFlash1;

        public Popup0402()
        {
            this.InitializeComponent();
            this.Button = ButtonType.None;
            // Image.FromFile throws if the configured file is missing, so both image paths must
            // exist.
            this.picPleasewait.BackgroundImage = Image.FromFile(Popup0402Setting.Default.pic_Pleasewait_ImagePath);
            this.picPleasewait.BackgroundImageLayout = ImageLayout.Stretch;
            this.picAnimation.Image = Image.FromFile(Popup0402Setting.Default.pic_Animation_AnimateFilePath);
            // Quality comes from the shared ServiceData config, not from Popup0402Setting.
            this.axShockwaveFlash1.Quality = ServiceData.GetInstance().Config.FlashQuality;
            // The movie loads only if the file exists; otherwise the Flash control stays blank.
            if (File.Exists(Path.GetFullPath(Popup0402Setting.Default.pic_Animation_AnimateSwfPath)))
                this.axShockwaveFlash1.LoadMovie(0, Path.GetFullPath(Popup0402Setting.Default.pic_Animation_AnimateSwfPath));
            // The handler releases the two images loaded above and the Flash control.
            this.Disposed += new EventHandler(this.Popup0402_Disposed);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Flash control's minimum and maximum sizes equal its configured size, which pins it
        /// at that size.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Popup0402));
            this.panelBgPleaseWait = new Panel();
            this.axShockwaveFlash1 = new AxShockwaveFlash();
            this.picPleasewait = new CustomPictureBox();
            this.picAnimation = new CustomPictureBox();
            this.picPopupTitleName.BeginInit();
            this.picPopupTitleLine.BeginInit();
            this.picPopupFooter.BeginInit();
            this.picPopupFooter.SuspendLayout();
            this.panelBgPleaseWait.SuspendLayout();
            this.axShockwaveFlash1.BeginInit();
            this.picPleasewait.BeginInit();
            this.picAnimation.BeginInit();
            this.SuspendLayout();
            this.btnSingleMiddle.FlatAppearance.BorderSize = 0;
            this.btnSingleMiddle.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSingleMiddle.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.panelBgPleaseWait.Anchor = AnchorStyles.None;
            this.panelBgPleaseWait.BackColor = Color.Transparent;
            this.panelBgPleaseWait.Controls.Add(this.axShockwaveFlash1);
            this.panelBgPleaseWait.Controls.Add(this.picPleasewait);
            this.panelBgPleaseWait.Controls.Add(this.picAnimation);
            this.panelBgPleaseWait.Location = new Point(12, 85);
            this.panelBgPleaseWait.Name = "panelBgPleaseWait";
            this.panelBgPleaseWait.Size = new Size(986, 530);
            this.panelBgPleaseWait.TabIndex = 6;
            this.axShockwaveFlash1.Anchor = Popup0402Setting.Default.pic_Animation_Anchor;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = Popup0402Setting.Default.pic_Animation_Location;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = (AxHost.State)componentResourceManager.GetObject("axShockwaveFlash1.OcxState");
            this.axShockwaveFlash1.Size = Popup0402Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.MaximumSize = Popup0402Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.MinimumSize = Popup0402Setting.Default.pic_Animation_Size;
            this.axShockwaveFlash1.TabIndex = 7;
            this.picPleasewait.Anchor = Popup0402Setting.Default.pic_PleaseWait_Anchor;
            this.picPleasewait.ErrorImage = null;
            this.picPleasewait.InitialImage = null;
            this.picPleasewait.Location = Popup0402Setting.Default.pic_PleaseWait_Location;
            this.picPleasewait.Name = "picPleasewait";
            this.picPleasewait.Size = Popup0402Setting.Default.pic_PleaseWait_Size;
            this.picPleasewait.TabIndex = 1;
            this.picPleasewait.TabStop = false;
            this.picAnimation.Anchor = Popup0402Setting.Default.pic_Animation_Anchor;
            this.picAnimation.ErrorImage = null;
            this.picAnimation.InitialImage = null;
            this.picAnimation.Location = Popup0402Setting.Default.pic_Animation_Location;
            this.picAnimation.Name = "picAnimation";
            this.picAnimation.Size = Popup0402Setting.Default.pic_Animation_Size;
            this.picAnimation.TabIndex = 0;
            this.picAnimation.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelBgPleaseWait);
            this.Name = "Popup0402";
            this.Controls.SetChildIndex(this.picPopupFooter, 0);
            this.Controls.SetChildIndex(this.picPopupTitleName, 0);
            this.Controls.SetChildIndex(this.picPopupTitleLine, 0);
            this.Controls.SetChildIndex(this.panelBgPleaseWait, 0);
            this.picPopupTitleName.EndInit();
            this.picPopupTitleLine.EndInit();
            this.picPopupFooter.EndInit();
            this.picPopupFooter.ResumeLayout(false);
            this.panelBgPleaseWait.ResumeLayout(false);
            this.axShockwaveFlash1.EndInit();
            this.picPleasewait.EndInit();
            this.picAnimation.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Images from Image.FromFile keep their files locked until disposed. The null check
        /// prevents a second disposal of the Flash control.
        /// </summary>
        private void Popup0402_Disposed(object sender, EventArgs e)
        {
            if (this.picPleasewait.BackgroundImage != null)
            {
                this.picPleasewait.BackgroundImage.Dispose();
                // Clearing the property after Dispose keeps the picture box from holding a
                // released image.
                this.picPleasewait.BackgroundImage = null;
            }
            if (this.picAnimation.Image != null)
            {
                this.picAnimation.Image.Dispose();
                this.picAnimation.Image = null;
            }
            if (this.axShockwaveFlash1 == null)
                return;
            this.axShockwaveFlash1.Dispose();
            this.axShockwaveFlash1 = null;
        }

        public override string ScreenID
        {
            get
            {
                return "0402";
            }
        }
    }
}
