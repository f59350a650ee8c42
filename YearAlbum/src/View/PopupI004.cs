/*
 * Full-screen wait popup with screen ID I004. It shows a still image, a GIF animation and, when
 * its file exists, a Flash movie, all located through PopupI004Setting paths, and it releases them
 * when the form is disposed.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorsaVex.Log;
using ServiceApp.Common.Screen;
using YearAlbum.Model;

namespace YearAlbum.View
{
    public partial class PopupI004 : AlroBexPopupFullScreenBase
    {
        public PopupI004()
        {
            // Must run first, because it creates the picture boxes and the Flash control used
            // below.
            InitializeComponent();

            // ボタン設定
            Button = ButtonType.menu;

            // 待機中の画像読み込み
            Image pleaseWaitImage = Image.FromFile(PopupI004Setting.Default.pic_Pleasewait_ImagePath);
            // Image.FromFile throws if the configured file is missing, and the loaded image keeps
            // its file open until it is disposed in PopupI004_Disposed.
            picPleasewait.BackgroundImage = pleaseWaitImage;
            picPleasewait.BackgroundImageLayout = ImageLayout.Stretch;

            // gifアニメーション読み込み
            Image animationImage = Image.FromFile(PopupI004Setting.Default.pic_Animation_AnimateFilePath);
            picAnimation.Image = animationImage;

            // flashアニメーション読み込み
            axShockwaveFlash1.Quality = ServiceData.GetInstance().Config.FlashQuality;
            // A missing SWF is not an error: the check skips loading and the Flash control stays
            // empty.
            if (File.Exists(Path.GetFullPath(PopupI004Setting.Default.pic_Animation_AnimateSwfPath)))
            {
                axShockwaveFlash1.LoadMovie(0, Path.GetFullPath(PopupI004Setting.Default.pic_Animation_AnimateSwfPath));
            }

            this.Disposed += PopupI004_Disposed;
        }

        /// <summary>
        /// Each resource is disposed and its reference cleared, so nothing later reaches a disposed
        /// image or control through these fields.
        /// </summary>
        private void PopupI004_Disposed(object sender, System.EventArgs e)
        {
            // リソースの解放
            if (picPleasewait.BackgroundImage != null)
            {
                picPleasewait.BackgroundImage.Dispose();
                picPleasewait.BackgroundImage = null;
            }

            if (picAnimation.Image != null)
            {
                picAnimation.Image.Dispose();
                picAnimation.Image = null;
            }

            if (this.axShockwaveFlash1 != null)
            {
                this.axShockwaveFlash1.Dispose();
                this.axShockwaveFlash1 = null;
            }
        }

        /// <summary>画面ID取得</summary>
        public override string ScreenID
        {
            get { return "I004"; }
        }
    }
}
