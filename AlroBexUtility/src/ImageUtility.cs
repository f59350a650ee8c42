/*
 * Computes display sizes and crop rectangles for images: fitting a picture to a box, scaling and
 * centring rectangles, mapping rectangles across 90-degree rotations, and keeping a crop area
 * inside the image. CalcNewDrawImageArea and CorrectTrimmingArea both pass through KeepInside, so
 * every crop area they return lies within the unrotated image size.
 */
using System;
using System.Drawing;

namespace AlroBex.Utility
{
    /// <summary>
    /// 画像の表示サイズ・トリミング領域の計算
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// src を縦横比を保って box に合わせたサイズを返す(inscribed: 全体が収まる、false: box を覆う)。scale に倍率を返す。
        /// </summary>
        public static Size CalcFitSize(Size box, Size src, bool inscribed, ref double scale)
        {
            // Example: box 400x300, src 800x400 gives scaleX 0.5 and scaleY 0.75. Inscribed picks
            // 0.5 for 400x200, covering picks 0.75 for 600x300.
            double scaleX = (double)box.Width / src.Width;
            double scaleY = (double)box.Height / src.Height;
            scale = inscribed ? Math.Min(scaleX, scaleY) : Math.Max(scaleX, scaleY);
            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return new Size((int)Math.Round(src.Width * scale), (int)Math.Round(src.Height * scale));
        }

        /// <summary>
        /// サイズを倍率 scale で拡縮する(端数切り捨て)
        /// </summary>
        public static Size ScaleSize(Size size, double scale)
        {
            // The int cast truncates, so 101 at scale 0.5 gives 50, not 51.
            return new Size((int)(size.Width * scale), (int)(size.Height * scale));
        }

        /// <summary>
        /// 矩形の位置とサイズを倍率 scale で拡縮する(端数切り捨て)
        /// </summary>
        public static Rectangle ScaleRectangle(Rectangle rect, double scale)
        {
            return new Rectangle((int)(rect.X * scale), (int)(rect.Y * scale), (int)(rect.Width * scale), (int)(rect.Height * scale));
        }

        /// <summary>
        /// frame の中央に size を置いた矩形
        /// </summary>
        public static Rectangle CalcDrawRectCenterImage(Rectangle frame, Size size)
        {
            // Integer division puts an odd leftover pixel on the right or bottom: frame width 101
            // with size 50 gives offset 25. If size is larger than frame, the offsets go negative
            // and the rectangle overhangs both sides equally.
            return new Rectangle(frame.X + (frame.Width - size.Width) / 2, frame.Y + (frame.Height - size.Height) / 2, size.Width, size.Height);
        }

        /// <summary>
        /// imgSize の画像上の矩形を、画像を時計回りに angle 度(90 の倍数)回転した画像上の矩形に変換する
        /// </summary>
        public static Rectangle RotateRect(int angle, Rectangle rect, Size imgSize)
        {
            // Normalises any angle to 0..359, so -90 maps to 270 and 450 to 90.
            switch ((angle % 360 + 360) % 360)
            {
                case 90:
                    // imgSize is the size before rotation. Example: image 200x100, rect
                    // (10,20,30,40) has Bottom 60, giving (40,10,40,30) on the rotated 100x200
                    // image.
                    return new Rectangle(imgSize.Height - rect.Bottom, rect.X, rect.Height, rect.Width);
                case 180:
                    return new Rectangle(imgSize.Width - rect.Right, imgSize.Height - rect.Bottom, rect.Width, rect.Height);
                case 270:
                    return new Rectangle(rect.Y, imgSize.Width - rect.Right, rect.Height, rect.Width);
                default:
                    // 0 and any angle that is not a multiple of 90 return rect unchanged.
                    return rect;
            }
        }

        /// <summary>
        /// 倍率 scale で frame に描くときのトリミング領域: 今の領域の中心を保ち、frame を埋める大きさ(画像内に収める)
        /// </summary>
        public static Rectangle CalcNewDrawImageArea(Rectangle frame, Rectangle trimArea, Size imgSize, double scale)
        {
            // Ceiling rounds up so the area never covers less than the frame. Example: frame
            // 300x200 at scale 0.5 needs 600x400 image pixels.
            int width = (int)Math.Ceiling(frame.Width / scale);
            int height = (int)Math.Ceiling(frame.Height / scale);
            // Centring uses integer division, so an odd size difference shifts the area one pixel
            // up or left.
            Rectangle area = new Rectangle(trimArea.X + (trimArea.Width - width) / 2, trimArea.Y + (trimArea.Height - height) / 2, width, height);
            return KeepInside(area, imgSize);
        }

        /// <summary>
        /// トリミング領域を(回転前の)画像 imgSize の内側に収める。
        /// 画像が frame より小さく表示されない(少なくとも縦横の一方は frame を埋める)よう scale を引き上げる。
        /// </summary>
        public static Rectangle CorrectTrimmingArea(Rectangle trimArea, Rectangle frame, ref double scale, int rotate, Size imgSize)
        {
            Rectangle area = KeepInside(trimArea, imgSize);
            // True for 90 and 270 (and their negatives), when the area appears with width and
            // height swapped on screen.
            bool turned = (rotate % 180 + 180) % 180 == 90;
            double width = turned ? area.Height : area.Width;
            double height = turned ? area.Width : area.Height;
            // The scale at which the whole area just fits the frame. Example: frame 300x200,
            // unturned area 600x600 gives min(0.5, 0.333) = 0.333, so scale 0.2 is raised to 0.333
            // and the height fills the frame.
            double fitScale = Math.Min(frame.Width / width, frame.Height / height);
            if (scale < fitScale)
            {
                scale = fitScale;
            }
            return area;
        }

        /// <summary>
        /// Shrinks before clamping so imgSize minus size is never negative. Example: image 100x80,
        /// rect (90,-5,30,100) becomes height 80, X min(90,70) = 70, Y 0.
        /// </summary>
        private static Rectangle KeepInside(Rectangle rect, Size imgSize)
        {
            rect.Width = Math.Min(rect.Width, imgSize.Width);
            rect.Height = Math.Min(rect.Height, imgSize.Height);
            rect.X = Math.Max(0, Math.Min(rect.X, imgSize.Width - rect.Width));
            rect.Y = Math.Max(0, Math.Min(rect.Y, imgSize.Height - rect.Height));
            return rect;
        }
    }
}
