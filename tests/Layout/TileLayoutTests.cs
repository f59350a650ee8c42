/*
 * Builds a one-page book whose page properties describe tile rows and whose layers point at blank
 * PNGs in a per-test temporary folder. It runs LayoutCreator.CreateLayout on that book and checks
 * the frames and crops of the resulting layers. Frames are read as four space-separated integers,
 * which the asserts use as top, left, width and height.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ServiceApplication.Layout;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApplication.SchemaClasses.Core;
using Xunit;

namespace Tests.Layout
{
    public class TileLayoutTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public TileLayoutTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string CreateImage(string name, int width, int height)
        {
            string path = Path.Combine(_dir, name);
            // The bitmap stays blank; only its pixel size differs between the images.
            using (var bmp = new Bitmap(width, height))
            {
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        private static BookInformation CreateTileBook(int rows, params string[] images)
        {
            var page = new Page { BaseWidth = 1000, BaseHeight = 1000 };
            page.SetPageProperty("TopMargin", null, "50");
            page.SetPageProperty("BottomMargin", null, "50");
            page.SetPageProperty("HorizontalMargin", null, "10");
            page.SetPageProperty("VerticalMargin", null, "10");
            page.SetPageProperty("OddLeftMargin", null, "0");
            // A negative left margin on even rows starts them left of the page edge, which the
            // crop check below depends on.
            page.SetPageProperty("EvenLeftMargin", null, "-100");
            // Column is given the number of rows.
            page.SetPageProperty("Column", null, rows.ToString());
            page.Layers = images.Select(i => (LayerBase)new Layer { ImageProperties = new ImageProperties { Image = i }, Type = LayerType.NormalImage }).ToArray();
            return new BookInformation { Pages = new PageBase[] { page } };
        }

        private static int[] Frame(Layer layer)
        {
            return layer.Frame.Split(' ').Select(int.Parse).ToArray();
        }

        [Fact]
        public void CreateLayout_FillsEveryRowWithTilesOfRowHeightClippedToThePage()
        {
            var book = CreateTileBook(3, CreateImage("a.png", 300, 200), CreateImage("b.png", 200, 300));
            var creator = new LayoutCreator();
            creator.Initialize(null, "ffaipbp.dll");

            creator.CreateLayout(LayoutType.ComposeLayout, book);

            var layers = book.Pages[0].Layers.Cast<Layer>().ToList();
            var frames = layers.Select(Frame).ToList();
            // (1000 - 50 - 50 - 2 * 10) / 3 = 293 per row; rows start at 50, 353 and 656
            Assert.All(frames, f => Assert.Equal(293, f[3]));
            // Each row starts one row height plus the 10px margin below the last: 50, 50 + 303 =
            // 353, 353 + 303 = 656.
            Assert.Equal(new[] { 50, 353, 656 }, frames.Select(f => f[0]).Distinct());
            // Left edge and width must keep every tile within the 1000px page width.
            Assert.All(frames, f => Assert.True(f[1] >= 0 && f[1] + f[2] <= 1000));
            // Z indices run 0, 1, 2 and so on in layer order.
            Assert.Equal(Enumerable.Range(0, layers.Count), layers.Select(l => l.ZIndex));

            // the even row starts 100px left of the page: its first tile loses 100px on the left,
            // which the crop takes from the image (ratio 200 / 293 for the 300x200 image)
            var firstOfRow2 = layers[frames.FindIndex(f => f[0] == 353)];
            var crop = ((ImageProperties)firstOfRow2.ImageProperties).Crop.Split(' ').Select(int.Parse).ToArray();
            Assert.Equal(0, Frame(firstOfRow2)[1]);
            Assert.True(crop[1] > 0);
        }

        [Fact]
        public void CreateLayout_RejectsRowsTooLowForATile()
        {
            // With 60 rows, (1000 - 100 - 59 x 10) / 60 leaves about 5px per row, which is
            // expected to be refused.
            var book = CreateTileBook(60, CreateImage("a.png", 300, 200));
            var creator = new LayoutCreator();
            creator.Initialize(null, "ffaipbp.dll");

            var ex = Assert.Throws<ArgumentException>(() => creator.CreateLayout(LayoutType.Tile, book));
            Assert.StartsWith("Too small tile height", ex.Message);
        }
    }
}
