/*
 * Shows a full-screen please-wait popup with a static image, an animated image and, when its movie
 * file exists, a Flash animation. The images and the Flash movie are set up in the constructor and
 * released again by the Disposed handler.
 */
using AxShockwaveFlashObjects;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;
using System;
using System.Drawing;
using System.Windows.Forms;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// スライドショー読込以外を表示するポップアップ
    /// </summary>
    public partial class Popup0321 : AlroBexPopupFullScreenBase
    {
        public override string ScreenID
        {
            get { return "0321"; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Popup0321()
        {
            InitializeComponent();
            
            Button = ButtonType.Normal;
            // Image.FromFile holds the file open until the image is disposed, which
            // Popup0321_Disposed does.
            picPleasewait.BackgroundImage = Image.FromFile(Popup0321Setting.Default.pic_Pleasewait_ImagePath); 
            picPleasewait.BackgroundImageLayout = ImageLayout.Stretch;

            // アニメーションの画像ファイル設定
            this.picAnimation.Image = Image.FromFile(Popup0321Setting.Default.pic_Animation_AnimateFilePath);
            // The Flash quality is taken from the configuration and passed as an integer.
            axShockwaveFlash1.Quality = ((int)(ServiceData.GetInstance().Config.FlashQuality));
            // The movie is loaded only when its resolved full path exists, so a missing file
            // leaves the Flash control empty instead of failing the constructor.
            if (System.IO.File.Exists(System.IO.Path.GetFullPath(Popup0321Setting.Default.pic_Animation_AnimateSwfPath)))
            {
                this.axShockwaveFlash1.LoadMovie(0, System.IO.Path.GetFullPath(Popup0321Setting.Default.pic_Animation_AnimateSwfPath));
            }

            // Register event 
            Disposed += Popup0321_Disposed;
        }
        /// <summary>
        /// Image release
        /// </summary>
        /// <param name="sender">The item that send event</param>
        /// <param name="e">EventArgs</param>
        private void Popup0321_Disposed(object sender, EventArgs e)
        {
            if(picPleasewait.BackgroundImage != null) 
            {
                picPleasewait.BackgroundImage.Dispose();
				picPleasewait.BackgroundImage = null;
            }

            if (picAnimation.Image != null)
            {
                picAnimation.Image.Dispose();
                picAnimation.Image = null;
            }
            // Casting to object makes this a plain reference check that bypasses any equality
            // operator the control type may define; the field is set to null after disposal.
            if ((object)axShockwaveFlash1 != null)
            {
                axShockwaveFlash1.Dispose();
                axShockwaveFlash1 = null;
            }

        }

    }
}
