/*
 * Builds a tiled page: images from the first page's layers are scaled to one row height and
 * repeated left to right, row after row, until the configured rows are full. Create reads margins
 * from page properties into a Wall and validates them. CreateTileCatalogue sizes a Tile for each
 * source layer, and CreateTiledLayers walks a cursor Tile across the rows. CreateTileLayer and
 * SetFrameAndCrop turn each placement into a layer whose frame is clipped to the page and whose
 * crop drops the clipped part of the image. Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorsaVex.Interfaces;
using ServiceApplication.Layout.Common;
using ServiceApplication.Layout.TileData;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.Wrapper.ImageLib;
using ImageProperties = ServiceApplication.SchemaClasses.Compose.ImageProperties;
using Layer = ServiceApplication.SchemaClasses.Compose.Layer;

namespace ServiceApplication.Layout
{
    /// <summary>タイルレイアウトを作成するクラスです
    /// </summary>
    internal class TileLayout : ILayout
    {
        /// <summary>
        /// Static, so the logger from the most recent Initialize call on any TileLayout is used by
        /// all instances.
        /// </summary>
        private static ILogWriterCS _logger;
        private BaseProcWrapper _baseProcWrapper;

        // 縦サイズの最小サイズ [pixcel]
        private const double MIN_L = 17.0;

        public void Initialize(ILogWriterCS log, BaseProcWrapper baseProcWrapper)
        {
            _logger = log;
            _baseProcWrapper = baseProcWrapper;
        }

        /// <summary>レイアウトを作成します
        /// </summary>
        /// <param name="bookInformation">書籍情報</param>
        public void Create(BookInformation bookInformation)
        {
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);
            // 書籍情報の入力チェック。
            if (bookInformation == null || bookInformation.Pages == null || bookInformation.Pages.Length == 0)
            {
                throw new ArgumentException("Invalid book information.");
            }

            // タイリング情報を取得
            var page = bookInformation.Pages[0] as Page;

            // Only Pages[0] is read and written.
            double width = page.BaseWidth;
            double height = page.BaseHeight;

            string topMarginString = page.GetPropertyValue("TopMargin");
            // double.Parse throws on a null or malformed value and follows the current culture's
            // number format; the same holds for each property below.
            double topMargin = double.Parse(topMarginString);

            string bottomMarginString = page.GetPropertyValue("BottomMargin");
            double bottomMargin = double.Parse(bottomMarginString);

            string horizontalMarginString = page.GetPropertyValue("HorizontalMargin");
            double horizontalMargin = double.Parse(horizontalMarginString);

            string verticalMarginString = page.GetPropertyValue("VerticalMargin");
            double verticalMargin = double.Parse(verticalMarginString);

            string oddLeftMarginString = page.GetPropertyValue("OddLeftMargin");
            double oddLeftMargin = double.Parse(oddLeftMarginString);

            string evenLeftMarginString = page.GetPropertyValue("EvenLeftMargin");
            double evenLeftMargin = double.Parse(evenLeftMarginString);

            // The Column property supplies the number of rows the wall is filled with.
            string rowsStringString = page.GetPropertyValue("Column");
            int rowsString = int.Parse(rowsStringString);

            // タイリング外枠情報
            var wall = new Wall(
                width,
                height,
                topMargin,
                bottomMargin,
                horizontalMargin,
                verticalMargin,
                oddLeftMargin,
                evenLeftMargin,
                rowsString
            );

            // Rejects negative sizes, margins or rows, left offsets wider than the page, and
            // margins that leave a negative row height.
            if (!wall.IsValid())
            {
                throw new ArgumentException("Invalid margin params.");
            }

            double tileHeight = wall.TileHeight;
            // タイルの高さに対して、小さすぎる場合は、ValidationErrorとしてユーザーに警告します
            if (tileHeight < MIN_L)
            {
                // Rows lower than MIN_L (17 pixels) are rejected, including the 0 returned for
                // zero rows; the reported height is truncated to whole pixels.
                _logger.WriteLog(LogLevel.ERROR, string.Format("Too small tile height({0}px).", (int) tileHeight));
                throw new ArgumentException(string.Format("Too small tile height({0}px).", (int) tileHeight));
            }

            // 書籍情報からレイヤ情報を取得
            LayerBase[] layers = page.Layers;

            // 見開きレイヤー幅を(TILETABLE)に合わせて伸ばしたレイヤー(LAYLIST)を作成する。
            CreateTiledLayers(ref layers, wall);

            // 生成したレイヤー情報をセットし直す。
            bookInformation.Pages[0].Layers = layers;

            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);
        }

        /// <summary>
        /// レイヤー作成
        /// </summary>
        /// <param name="layers"></param>
        /// <param name="wall"></param>
        private void CreateTiledLayers(ref LayerBase[] layers, Wall wall)
        {
            // The source layers are only read to build the tile catalogue; layers is then replaced
            // by one new layer per placed tile.
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);

            // レイヤー情報を作成
            // レイヤー情報を格納するリストを作成。
            IList<Layer> newLayers = new List<Layer>();

            // レイヤー情報からタイル情報を作成
            Tile[] tiles = CreateTileCatalogue(layers, (int) wall.TileHeight);

            // The row height is truncated before sizing tiles, so 313.3 becomes 313. An empty
            // catalogue would leave the loop below running forever, so it is treated as an error.
            if (tiles.Length == 0)
            {
                _logger.WriteLog(LogLevel.ERROR, "Too small tiles width.");
                throw new ArgumentException("Too small tiles width.");
            }

            // Set only when a row break would go past wall.Rows; it ends both loops.
            bool isFinished = false;

            // １行目
            int currentRow = 1;

            // タイルの基点
            var current = new Tile(0, (int) wall.TileHeight);

            // zIndex
            int incrementZIndex = 0;

            // 一つ目のタイルの最初の座標
            current.Move(wall.OddLeftMargin, wall.TopMargin);

            // The outer loop restarts the catalogue from its first tile whenever it runs out, so
            // the images repeat in the same order until the rows are full. The loop ends because
            // every tile is at least MIN_L wide, so Left keeps growing until a row break is
            // needed.
            while (true != isFinished)
            {
                // current is one cursor reused for every placement: its image data and width
                // change here, and its position carries over from the previous step.
                foreach (var tile in tiles)
                {
                    // タイルのベース座標をコピーします
                    current.Image = tile.Image;
                    current.ImageWidth = tile.ImageWidth;
                    current.ImageHeight = tile.ImageHeight;
                    current.Rotation = tile.Rotation;
                    current.Type = tile.Type;

                    // タイルの横幅を変更する
                    current.ChangeWidthFixingLeftEdge(tile.Width);

                    // 下辺は固定
                    // 右辺端から MIN_L より小さい場合改行する
                    if ((wall.BaseWidth - current.Left) < MIN_L)
                    {
                        // A new row starts when fewer than MIN_L pixels remain right of the
                        // cursor's left edge. The tile that triggered the break goes at the start
                        // of the new row, or is dropped when the rows are full. Example: a page
                        // 500 wide, offset 0, tiles 200 wide and a gap of 10 place tiles at 0, 210
                        // and 420 (80 pixels remain there, and that tile is later clipped to 500);
                        // the cursor then reaches 630, which breaks.
                        currentRow++; // 改行
                        if (currentRow > wall.Rows)
                        {
                            // 入稿幅でループを抜ける
                            isFinished = true;
                            break;
                        }

                        // Rows 1, 3, 5 use OddLeftMargin and rows 2, 4 use EvenLeftMargin; the new
                        // row starts VerticalMargin below the current bottom edge.
                        double left = currentRow % 2 == 0 ? wall.EvenLeftMargin : wall.OddLeftMargin;
                        current.Move(left, current.Bottom + wall.VerticalMargin);

                        _logger.WriteLog(LogLevel.INFO, string.Format("New row(index={0})", currentRow));
                    }

                    // 左端までタイルを進める
                    while (current.Right < MIN_L)
                    {
                        // A tile whose right edge is still under MIN_L, which a negative offset
                        // allows, steps right by its own width, and the skipped positions get no
                        // layer. Example: Left -450 with width 200 moves to -250 and then to -50,
                        // where Right is 150.
                        current.MoveX(current.Width);
                    }

                    // 書籍情報にレイヤー情報を加える
                    Layer tLayer = CreateTileLayer(wall, current);
                    // ZIndex follows placement order from 0. After each placement the cursor moves
                    // right by the width plus HorizontalMargin; a tile may reach past the page
                    // edge, and SetFrameAndCrop clips it.
                    tLayer.ZIndex = incrementZIndex;
                    newLayers.Add(tLayer);
                    incrementZIndex++;

                    // 右にタイルサイズ + 余白分シフト
                    current.MoveX(current.Width + wall.HorizontalMargin);
                }
            }
            layers = newLayers.ToArray();
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);
        }

        /// <summary>
        /// レイヤー情報からタイル情報を生成する。
        /// </summary>
        /// <param name="layers">レイヤー情報</param>
        /// <param name="tileH">タイルの高さ</param>
        /// <returns></returns>
        private Tile[] CreateTileCatalogue(LayerBase[] layers, double tileH)
        {
            // Keeps one Tile per source layer in layer order. Layers whose image size cannot be
            // read, or whose scaled width or height is under MIN_L, are dropped with a log entry
            // rather than an error.
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);
            IList<Tile> tiles = new List<Tile>();

            // Each element is cast to Layer, so a LayerBase of another type throws
            // InvalidCastException.
            foreach (Layer tLayer in layers)
            {
                var tempTile = CreateTile(tLayer, tileH);
                // タイル縦、横のサイズが MIN_L より小さい場合は除外する。
                if (null == tempTile || tempTile.Width < MIN_L || tempTile.Height < MIN_L)
                {
                    // 設定値がおかしい場合でも、エラーにはせず、小さすぎるタイルを除外して処理を継続させる
                    _logger.WriteLog(LogLevel.INFO, "Too small tile.");
                    _logger.WriteLog(LogLevel.INFO, tLayer.ImageProperties.Image);
                }
                else
                {
                    tiles.Add(tempTile);
                }
            }

            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);
            return tiles.ToArray();
        }

        /// <summary>
        /// レイヤー情報からタイル情報を生成する。
        /// </summary>
        /// <param name="layer">レイヤー情報</param>
        /// <param name="tileH">タイルの高さ</param>
        private Tile CreateTile(Layer layer, double tileH)
        {
            // Scales the image to the row height while keeping its aspect ratio, swapping width
            // and height first for 90 and 270 degrees. Returns null when GetImageSize reports a
            // non-zero code.
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);
            Tile tTile = null;

            // 画像の参照パス [String]
            string strImagePath = layer.ImageProperties.Image;

            // 画像の回転角度 [degree]
            int intRotation = layer.ImageProperties.Rotation;

            // 画像の種類
            int intImageType = layer.Type;

            // 1行のタイルの横サイズ
            double tileW = 0.0;

            // 幅
            double width = 0.0;
            double height = 0.0;

            uint uiWidth = 0;
            uint uiHeight = 0;

            // 画像サイズの取得は
            // エラーコード 0 が成功です
            if (
                _baseProcWrapper.GetImageSize(strImagePath, ref uiWidth, ref uiHeight) ==
                0)
            {
                width = uiWidth;
                height = uiHeight;

                // --Width Process--
                if (intRotation == 90 || intRotation == 270)
                {
                    // After a quarter turn, the image's height lies horizontally in the tile.
                    width = uiHeight; // Rotate
                    height = uiWidth;
                }

                //面付けタイリングの計算。
                tileW = width * (tileH / height);

                // Example: a 1000x2000 image at rotation 0 with tileH 313 gives 1000 * 313 / 2000
                // = 156.5, stored as a 156x313 tile; at 90 degrees it gives 2000 * 313 / 1000 =
                // 626.
                var temp = new Tile((int) tileW, (int) tileH);
                temp.Image = strImagePath;
                // These keep the unrotated image size; MagnificationRatio chooses between them by
                // rotation.
                temp.ImageWidth = uiWidth;
                temp.ImageHeight = uiHeight;
                temp.Rotation = intRotation;
                temp.Type = intImageType;

                tTile = temp;
            }
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);

            return tTile;
        }

        private Layer CreateTileLayer(Wall wall, Tile tile)
        {
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);
            // ReadFast is always true; the tile's position becomes the frame and its clipping
            // becomes the crop.
            Layer newLayer = new Layer
                             {
                                 ImageProperties = new ImageProperties
                                                   {
                                                       Image = tile.Image,
                                                       Rotation = tile.Rotation,
                                                       ReadFast = true
                                                   },
                                 Type = tile.Type
                             };

            // frameとcropは最後に計算する
            SetFrameAndCrop(wall, tile, ref newLayer);
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);

            return newLayer;
        }

        private void SetFrameAndCrop(Wall wall, Tile tile, ref Layer layer)
        {
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);
            // Works on a copy so the cursor keeps its position and width; tile still supplies the
            // unclipped width and the image size, which the copy lacks.
            var work = new Tile(tile);
            var isModified = false;

            // Left が <0 の場合は0に補正する。
            double oldLeft = 0;
            if (0 > work.Left)
            {
                // A tile that starts left of the page is trimmed to start at 0 while keeping its
                // right edge, and oldLeft records the trimmed pixels. Example: Left -30 and width
                // 200 give width 170 and oldLeft 30.
                double oldW = work.Width;
                double newW = oldW - Math.Abs(work.Left);
                work.ChangeWidthFixingRightEdge(newW);
                oldLeft = oldW - newW;
                isModified = true;
            }

            // Right が > wall.Widh の場合は wall.Widh に補正する。
            if (wall.BaseWidth < work.Right)
            {
                // A tile reaching past BaseWidth is trimmed to end there while keeping its left
                // edge; with both trims applied, a tile can be cut on both sides.
                var newW = work.Width - Math.Abs(work.Right - wall.BaseWidth);
                work.ChangeWidthFixingLeftEdge(newW);
                isModified = true;
            }

            int frameTop = (int) work.Top;
            int frameLeft = (int) work.Left;
            int frameWidth = (int) work.Width;
            int frameHeight = (int) work.Height;

            // Written as top, left, width and height, each truncated to whole pixels.
            layer.Frame = frameTop + " " + frameLeft + " " + frameWidth + " " + frameHeight;

            // タイルと画像の倍率に合わせて、cropを行う
            int cropWidth = (int) tile.ImageWidth;
            int cropHeight = (int) tile.ImageHeight;

            // cropの初期値：
            //  frame と original の差がなくなればcropは使用しないが、
            //  引数が必要なので、同じ値を設定しておく
            int cropTop = 0;
            int cropLeft = 0;
            // Without clipping, the crop is the whole image in its own unrotated pixels: 0, 0,
            // image width, image height, unscaled.
            int cropRight = cropWidth;
            int cropBottom = cropHeight;

            if (isModified)
            {
                int cLeft = (int) oldLeft;
                // cLeft and cRight are the tile pixels cut from the left and right. Example: width
                // 200, cLeft 30 and frame width 170 give cRight 0.
                int cRight = (int) (tile.Width - cLeft - frameWidth);

                // rotation の値によって、左右の基準が変わる
                int imageRotation = layer.ImageProperties.Rotation;
                // Which image side the cut falls on depends on rotation: at 90 the right cut
                // becomes the top, at 270 the left cut does, and 180 swaps left and right. Quarter
                // turns also trade frame width and height; other angles match no branch and keep
                // the initial values.
                if (imageRotation == 0)
                {
                    cropTop = 0;
                    cropLeft = cLeft;
                    cropRight = frameWidth;
                    cropBottom = frameHeight;
                }
                else if (90 == imageRotation)
                {
                    cropTop = cRight;
                    cropLeft = 0;
                    cropRight = frameHeight;
                    cropBottom = frameWidth;
                }
                else if (180 == imageRotation)
                {
                    // 逆になるで
                    cropTop = 0;
                    cropLeft = cRight;
                    cropRight = frameWidth;
                    cropBottom = frameHeight;
                }
                else if (270 == imageRotation)
                {
                    // 逆になるで
                    cropTop = cLeft;
                    cropLeft = 0;
                    cropRight = frameHeight;
                    cropBottom = frameWidth;
                }

                // Up to here the values are in tile pixels; they are scaled to image pixels and
                // truncated. Example: cropLeft 30 with a ratio of 2000/313 becomes 191.
                cropTop = (int) (cropTop *tile.MagnificationRatio);
                cropLeft = (int) (cropLeft * tile.MagnificationRatio);
                cropRight = (int) (cropRight * tile.MagnificationRatio);
                cropBottom = (int) (cropBottom *tile.MagnificationRatio);
            }

            var imageProperties = layer.ImageProperties as ImageProperties;

            imageProperties.Crop = cropTop + " " + cropLeft + " " + cropRight + " " + cropBottom;
            _logger.WriteLog(LogLevel.INFO,
                             string.Format("Frame=\"{0}\", Crop=\"{1}\", Image=\"{2}\"",
                                           layer.Frame,
                                           imageProperties.Crop,
                                           tile.Image));
            _logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);
        }
    }
}
