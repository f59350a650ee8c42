/*
 * Shows one face image on a transparent, double-buffered panel. SetPersonFaceImage replaces the
 * held image with an in-memory copy of the file and repaints. OnPaint draws the image centred at
 * its natural size or stretched over the panel, depending on the stored size type, and Dispose
 * frees the copy.
 */
using System.Drawing;
using System.Windows.Forms;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    /// <summary>
    /// 人物の顔画像を表示するパネル
    /// </summary>
    public class FaceImagePanel : Panel
    {
        private Image _image;
        private int _faceSizeType;

        public FaceImagePanel()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 顔画像を設定する（null・パスなしは画像なし）。番号は表示順
        /// </summary>
        public void SetPersonFaceImage(PersonFaceInfo faceInfo, int number)
        {
            // The old image is always released first, so a null info or an empty path leaves the
            // panel blank. The size type then keeps its previous value, but it is not read while
            // no image is held.
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
            if (faceInfo != null && !string.IsNullOrEmpty(faceInfo.FaceImagePath))
            {
                // ファイルをロックしないよう複製して持つ
                using (Image file = Image.FromFile(faceInfo.FaceImagePath))
                {
                    _image = new Bitmap(file);
                }
                _faceSizeType = faceInfo.FaceSizeType;
            }
            this.Invalidate();
        }

        /// <summary>
        /// 表示中の顔画像（なければ null）
        /// </summary>
        public Image GetImage()
        {
            return _image;
        }

        /// <summary>
        /// 小さい顔画像（FaceSizeType 1）は原寸で中央に、それ以外はパネル全体に描く
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null)
            {
                return;
            }
            if (_faceSizeType == 1)
            {
                // Centring uses integer maths: a 60 by 40 image in a 100 by 80 panel lands at (20,
                // 20). An image larger than the panel gets negative offsets and is clipped on both
                // sides.
                e.Graphics.DrawImage(_image, (this.Width - _image.Width) / 2, (this.Height - _image.Height) / 2, _image.Width, _image.Height);
            }
            else
            {
                e.Graphics.DrawImage(_image, this.ClientRectangle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _image != null)
            {
                _image.Dispose();
                _image = null;
            }
            base.Dispose(disposing);
        }
    }
}
