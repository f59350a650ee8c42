/*
 * Holds one rectangle of the tiling: its position and size in page pixels, plus the image path,
 * rotation, type and the image's own pixel size. TileLayout keeps one mutable Tile as a cursor
 * that it moves along each row and resizes for each image. It copies that cursor before clipping,
 * so the cursor itself is not changed.
 */
using ServiceApplication.Layout.Common;

namespace ServiceApplication.Layout.TileData
{
    /// <summary>タイル内の区画を定義しています。
    ///  タイルさせるための、各画像の座標や、レイアウトデザイナー上での
    ///  大きさなどを保持します。
    /// </summary>
    internal class Tile
    {
        private double width;
        private double height;
        private double tlx;
        private double tly;

        /// <summary>画像のパス
        /// </summary>
        public string Image
        {
            get;
            set;
        }

        /// <summary>
        /// Rotation is in degrees; only 90 and 270 swap the image axes in MagnificationRatio.
        /// </summary>
        public int Rotation
        {
            get;
            set;
        }

        /// <summary>画像本来の幅
        /// </summary>
        public double ImageWidth
        {
            get;
            set;
        }

        /// <summary>画像本来の高さ
        /// </summary>
        public double ImageHeight
        {
            get;
            set;
        }

        /// <summary>倍率
        ///  ImageLib上で指定する上で便利ですので、拡大率は画像に合わせておきます。
        /// </summary>
        public double MagnificationRatio
        {
            get
            {
                // Ratio of image pixels to tile pixels along the tile's vertical axis; at 90 or
                // 270 the image's width runs vertically. Example: a 1000x2000 image at rotation 0
                // in a 313-pixel-high tile gives 2000/313, about 6.39; at 90 it gives 1000/313,
                // about 3.19.
                if (90 == Rotation || 270 == Rotation)
                {
                    return ImageWidth / Height;
                }
                else
                {
                    return ImageHeight / Height;
                }
            }
        }

        /// <summary>幅 [pixcel]
        /// </summary>
        public double Width
        {
            get { return width; }
        }

        /// <summary>高さ [pixcel]
        /// </summary>
        public double Height
        {
            get { return height; }
        }

        /// <summary>左座標 [pixcel]
        /// </summary>
        public double Left
        {
            get { return tlx; }
        }

        /// <summary>右座標 [pixcel]
        /// </summary>
        public double Right
        {
            // Right and Bottom are derived, so they follow any change to position or size.
            get { return tlx + width; }
        }

        /// <summary>上座標 [pixcel]
        /// </summary>
        public double Top
        {
            get { return tly; }
        }

        /// <summary>下座標 [pixcel]
        /// </summary>
        public double Bottom
        {
            get { return tly + height; }
        }

        /// <summary>レイアウト上のイメージの種類
        /// </summary>
        public int Type
        {
            get;
            set;
        }

        /// <summary>コンストラクタ
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public Tile(double width, double height)
        {
            this.width = width;
            this.height = height;
            tlx = 0;
            tly = 0;
        }

        /// <summary>
        /// ImageWidth and ImageHeight are not copied and stay 0 on the copy, so callers read those
        /// values from the original tile.
        /// </summary>
        public Tile(Tile tile)
        {
            this.Image = tile.Image;
            this.Rotation = tile.Rotation;
            this.width = tile.Width;
            this.height = tile.Height;
            this.tlx = tile.Left;
            this.tly = tile.Top;
            this.Type = tile.Type;
        }

        /// <summary>left座標と、topを移動させます。
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>
        public void Move(double left, double top)
        {
            tlx = left;
            tly = top;
        }

        /// <summary>現在のleft座標のx座標を、指定した値分移動させます。
        ///  yは移動しません。
        /// </summary>
        /// <param name="d"></param>
        public void MoveX(double d)
        {
            tlx += d;
        }

        /// <summary>左端を固定して、幅を指定します。
        /// </summary>
        /// <param name="width"></param>
        public void ChangeWidthFixingLeftEdge(double width)
        {
            // Left stays where it is, so Right moves by the change in width.
            this.width = width;
        }

        /// <summary>右端を固定して、幅を指定します。
        ///  幅を大きく(小さく)すると、left座標も小さく(大きく)なります。
        /// </summary>
        /// <param name="width"></param>
        public void ChangeWidthFixingRightEdge(double width)
        {
            // 新しいleft座標
            tlx = this.Left + (this.width - width);

            // Left is computed first from the old width so that Right stays put. Example: Left -30
            // and width 200 with a new width of 170 give Left -30 + 30 = 0, and Right is still
            // 170.
            this.width = width;
        }
    }
}
