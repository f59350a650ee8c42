using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Ionic.Zip;
using Xunit;
using static Tests.YearAlbum.YearAlbumDriver;

namespace Tests.YearAlbum
{
    /// <summary>The main route as a user drives it, from 0112 to the order ZIP on 1001, and the device sources of 0312.</summary>
    [Collection("YearAlbumStart")]
    public class YearAlbumRouteTests
    {
        [Fact]
        public void RouteFromPeriodToOrderWritesTheOrderZipWithTheGivenPassword()
        {
            using (var app = new YearAlbumDriver("route-pass"))
            {
                string saved = app.AlbumOnDesktop();
                // Page select (0601) -> spread 2-3 on 0801 (first-visit hint I001 Info053: OK).
                app.Screen("0601", 439, 293);
                app.Click(880, 43);
                app.Screen("0801");
                app.PopupClick(248, 367, 496, 408);
                // A comment in bold and in the font list's first font, then, from the list opened again in the same visit, its
                // second; a second comment removed on 0807 (I001 Info025: OK);
                // a stamp dragged onto a photo and removed on 0808 (I001 Info028: OK, the last one: 0801), the removal undone.
                Comment(app, "Summer");
                app.Click(71, 594);
                app.Click(143, 545);
                app.Click(87, 480);
                app.Click(143, 545);
                app.Click(87, 515);
                Comment(app, "Second");
                app.Click(132, 387);
                app.PopupClick(588, 498, 1008, 686);
                app.Click(887, 377);
                app.PopupClick(117, 159, 1008, 686);
                app.PopupClick(588, 651, 1008, 686, true);
                app.Screen("0808");
                foreach (string step in new[] { "246 251 mousedown 1", "282 307", "318 363 mouseup 1" })
                {
                    Run("xdotool", "mousemove --window " + app.Window + " " + step);
                    Thread.Sleep(2000);
                }
                app.Click(324, 308);
                app.PopupClick(588, 498, 1008, 686);
                Assert.True(WaitFor(() => app.ReadLog().LastIndexOf("\t0801\t\tDisplayed") > app.ReadLog().IndexOf("\t0808\t\tDisplayed"), 30), app.ReadLog());
                Thread.Sleep(3000);
                app.Click(896, 444);
                Thread.Sleep(3000);
                // All pages (0601) -> confirmation (0901), going on without a cover title (I001 Info010: OK).
                app.Click(825, 43);
                Thread.Sleep(3000);
                app.Click(910, 630);
                app.PopupClick(331, 367, 496, 408);
                app.Screen("0901", 928, 659);                  // Order
                app.PopupClick(331, 367, 496, 408);            // I001 Info039: OK
                app.PopupClick(167, 281, 496, 408);            // I001 Info038: Save
                app.Screen("1001");

                Assert.True(WaitFor(() => File.Exists(Path.Combine(app.Order, "YA1234567890.complete")), 120), app.ReadLog());
                using (ZipFile file = ZipFile.Read(Path.Combine(app.Order, "YA1234567890.zip")))
                {
                    Assert.Contains(file.Entries, e => e.FileName == "BookInformation.xml");
                    Assert.Throws<BadPasswordException>(() => file.First().Extract(Stream.Null));
                    file.Password = "route-pass";
                    foreach (ZipEntry e in file)
                    {
                        e.Extract(Stream.Null);
                    }
                }
                Assert.DoesNotContain("\tERROR\t", app.LogSince("0312"));
                // The saved album: the bold DejaVu Serif comment, not the removed one; the star back, below its slot (top 502).
                string album = File.ReadAllText(saved);
                Assert.Matches("Bold=\"true\"[^>]*Face=\"DejaVu Serif\"[^>]*><Text>Summer</Text>", album);
                Assert.DoesNotContain("<Text>Second</Text>", album);
                Assert.True(int.Parse(Regex.Match(album, "Top=\"(\\d+)\"[^>]*Type=\"3\" ContentsID=\"[^\"]*star.png").Groups[1].Value) > 502, album);
                // Order (enabled once the order is written), I001 Info001: OK; the finished order ends with exit code 0.
                Thread.Sleep(2000);
                app.Click(908, 659);
                app.PopupClick(331, 367, 496, 408);
                Assert.True(app.App.WaitForExit(60000), app.ReadLog());
                Assert.Equal(0, app.App.ExitCode);
            }
        }

        /// <summary>Memory card, CD/DVD, iPhone on 0312: the photos in the stand-in's folder of the run are read on 0320 (course next).</summary>
        [Theory]
        [InlineData("card", 471, 229)]
        [InlineData("cd", 196, 491)]
        [InlineData("iphone", 471, 491)]
        public void DeviceSourceReadsThePhotosInItsFolder(string media, int x, int y)
        {
            using (var app = new YearAlbumDriver())
            {
                string folder = Path.Combine(app.RunFolder, "media", media);
                Directory.CreateDirectory(folder);
                foreach (string f in Directory.GetFiles(Path.Combine(Root, "YearAlbum/samples/photos")).Take(7))
                {
                    File.Copy(f, Path.Combine(folder, Path.GetFileName(f)));
                }
                app.To0312();
                app.Click(x, y);
                app.Click(928, 659);
                app.Screen("0303");
                string tail = app.LogSince("0312");
                Assert.Contains("\tAvailable image count = 7", tail);
                Assert.DoesNotContain("\tERROR\t", tail);
            }
        }

        /// <summary>PC (Desktop chosen on 0302), memory card, CD/DVD and iPhone ticked together on 0312: each one's photos are read once.</summary>
        [Fact]
        public void SourcesTickedTogetherAreEachReadOnce()
        {
            using (var app = new YearAlbumDriver())
            {
                app.To0312();
                string[] photos = Directory.GetFiles(Path.Combine(Root, "YearAlbum/samples/photos"));
                string[] folders = { "home/Desktop/photos", "media/card", "media/cd", "media/iphone" };
                for (int i = 0; i < photos.Length / 2; i++)
                {
                    string folder = Path.Combine(app.RunFolder, folders[i % 4]);
                    Directory.CreateDirectory(folder);
                    File.Copy(photos[i], Path.Combine(folder, Path.GetFileName(photos[i])));
                }
                app.PcWithDesktop();
                app.Click(471, 229);
                app.Click(196, 491);
                app.Click(471, 491);
                app.Click(928, 659);
                app.Screen("0303");
                string tail = app.LogSince("0312");
                Assert.Contains("\tAvailable image count = 12", tail);
                Assert.Contains("\t001\tSelected", app.LogSince("0141"));   // the operation log entry of 0141's Next (button ID 1)
                Assert.DoesNotContain("\tERROR\t", tail);
            }
        }

        /// <summary>Add comment on 0801 / 0807: types the text in its popup (1521) and OKs it.</summary>
        private static void Comment(YearAlbumDriver app, string text)
        {
            app.Click(887, 332);
            app.PopupClick(503, 315, 1008, 686);
            Run("xdotool", "type --delay 100 " + text);
            app.PopupClick(586, 378, 1008, 686, true);
            Thread.Sleep(3000);
        }
    }
}
