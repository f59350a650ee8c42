/*
 * Shows a full-screen popup with no buttons that displays a wait background and an animation. The
 * constructor loads both images from configured paths, sets the flash control's quality from the
 * configuration and loads the SWF movie only when its file exists. The Disposed handler releases
 * both images and the flash control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using YearAlbum.Model;
using NORSAVEX.YearAlbum.Properties;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using YearAlbum.Controller;
using ServiceApp.Common.CustomUserControl;
using System.IO;
using NorsaVex;

namespace YearAlbum.View
{
    /// <summary>
    /// I002 After loading the interruption clean-up registration screen (normal screen)
    /// </summary>
    public partial class PopupI002 : AlroBexPopupFullScreenBase
    {
        public override string ScreenID
        {
            get { return "I002"; }
        }

        public PopupI002()
        {
            InitializeComponent();

            this.Button = ButtonType.NoButton;

            // load result background
            picPleasewait.BackgroundImage = Image.FromFile(PopupI002Setting.Default.pic_Pleasewait_ImagePath);

            // set flash movie quality
            axShockwaveFlash1.Quality = ServiceData.GetInstance().Config.FlashQuality;

            // Load the picture
            picAnimate.Image = Image.FromFile(PopupI002Setting.Default.pic_Animate_ImagePath);

            // Load if it is a flash
            if (System.IO.File.Exists(Path.GetFullPath(PopupI002Setting.Default.pic_Animate_SwfPath)))
            {
                // The movie goes into layer 0. When the SWF file is missing nothing is loaded, and
                // the static picture set above remains; it uses the same configured location and
                // size.
                axShockwaveFlash1.LoadMovie(0, Path.GetFullPath(PopupI002Setting.Default.pic_Animate_SwfPath));
            }

            this.Disposed += new EventHandler(PopupI002_Disposed);

            
        }

        /// <summary>
        /// Image.FromFile keeps each source file open until the image is disposed, so both images
        /// are disposed here and their references cleared; the flash control is disposed and set to
        /// null too.
        /// </summary>
        void PopupI002_Disposed(object sender, EventArgs e)
        {
            if (picPleasewait.BackgroundImage != null) 
            { 
                picPleasewait.BackgroundImage.Dispose();
                picPleasewait.BackgroundImage = null;
            }

            if (picAnimate.Image != null)
            { 
                picAnimate.Image.Dispose();
                picAnimate.Image = null;
            }

            if (axShockwaveFlash1 != null)
            {
                axShockwaveFlash1.Dispose();
                axShockwaveFlash1 = null;
            }
        }

        private void PopupI002_Load(object sender, EventArgs e)
        {
            picAnimate.Visible = false;
        }

    }
}
