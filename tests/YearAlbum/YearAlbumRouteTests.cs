using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Ionic.Zip;
using Xunit;
using static Tests.YearAlbum.YearAlbumStartTests;

namespace Tests.YearAlbum
{
    /// <summary>The main route as a user drives it, from 0112 to the order ZIP on 1001 (same display rules as the start test).</summary>
    [Collection("YearAlbumStart")]
    public class YearAlbumRouteTests : IDisposable
    {
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string _log, _window, _popup = string.Empty;

        public YearAlbumRouteTests()
        {
            Directory.CreateDirectory(Path.Combine(_tmp, "order"));
        }

        public void Dispose()
        {
            Directory.Delete(_tmp, true);
        }

        [Fact]
        public void RouteFromPeriodToOrderWritesTheOrderZipWithTheGivenPassword()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start-yearalbum.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            string order = Path.Combine(_tmp, "order");
            var start = new ProcessStartInfo("bash", string.Join(" ", Path.Combine(root, "start-yearalbum.sh"),
                Path.Combine(root, "022_YearAlbum/samples/PriceInfo.xml"), order, "YA1234567890", "route-pass")) { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = _tmp;
            using (Process app = Process.Start(start))
            {
                try
                {
                    Assert.True(WaitFor(() => Directory.GetDirectories(_tmp, "yearalbum-run.*").Length == 1, 10));
                    string run = Directory.GetDirectories(_tmp, "yearalbum-run.*")[0];
                    _log = Path.Combine(run, "home/.config/DRAVONOR/YearAlbum/Log");

                    // 0112 (new album) -> 0141 -> 0301 (period: the default last twelve months) -> 0312.
                    Screen("0112", 868, 579);
                    Screen("0141", 910, 630);
                    Screen("0301", 910, 630);
                    Screen("0312");
                    PopupClick(248, 367, 496, 408);            // first-visit hint (I001 Info052): OK
                    // The sample photos in the user's Desktop folder: PC, then the folder choice (0302) ticks Desktop.
                    string photos = Path.Combine(run, "home/Desktop/photos");
                    Directory.CreateDirectory(photos);
                    foreach (string f in Directory.GetFiles(Path.Combine(root, "022_YearAlbum/samples/photos")))
                    {
                        File.Copy(f, Path.Combine(photos, Path.GetFileName(f)));
                    }
                    Click(196, 229);
                    Click(804, 78);
                    PopupClick(44, 129, 910, 626);
                    PopupClick(534, 578, 910, 626, true);
                    // Read (0320), then the course (0303): A5, 16 pages; automatic layout (0401) ends on the preview (0501).
                    Click(928, 659);
                    Screen("0303", 56, 517);
                    Screen("0501", 910, 630, 180);
                    PopupClick(329, 281, 496, 408);            // save first (I001 Info038): Save as..., Mono's folder dialog: OK (Desktop)
                    string dialog = null;
                    Assert.True(WaitFor(() => (dialog = Run("xdotool", "search --name \"Browse For Folder\"")) != string.Empty, 30), ReadLog());
                    Thread.Sleep(2000);
                    Run("xdotool", "mousemove --window " + dialog + " 80 72 click 1");
                    Thread.Sleep(1000);
                    Run("xdotool", "mousemove --window " + Run("xdotool", "search --name \"^OK$\"").Split('\n').Last() + " 10 8 click 1");
                    Assert.True(WaitFor(() => File.Exists(Path.Combine(run, "home/Desktop/album.yad")), 60), ReadLog());
                    // Page select (0601) -> spread 2-3 on 0801 (first-visit hint I001 Info053: OK).
                    Screen("0601", 439, 293);
                    Click(880, 43);
                    Screen("0801");
                    PopupClick(248, 367, 496, 408);
                    // A comment in bold, a second one removed on 0807 (I001 Info025: OK); a stamp dragged onto a photo
                    // and removed on 0808 (I001 Info028: OK, the last one: 0801), the removal undone.
                    Comment("Summer");
                    Click(71, 594);
                    Comment("Second");
                    Click(281, 387);
                    PopupClick(588, 498, 1008, 686);
                    Click(887, 377);
                    PopupClick(117, 159, 1008, 686);
                    PopupClick(588, 651, 1008, 686, true);
                    Screen("0808");
                    foreach (string step in new[] { "394 251 mousedown 1", "430 307", "466 363 mouseup 1" })
                    {
                        Run("xdotool", "mousemove --window " + _window + " " + step);
                        Thread.Sleep(2000);
                    }
                    Click(472, 308);
                    PopupClick(588, 498, 1008, 686);
                    Assert.True(WaitFor(() => ReadLog().LastIndexOf("\t0801\t\tDisplayed") > ReadLog().IndexOf("\t0808\t\tDisplayed"), 30), ReadLog());
                    Thread.Sleep(3000);
                    Click(896, 444);
                    Thread.Sleep(3000);
                    // All pages (0601) -> confirmation (0901), going on without a cover title (I001 Info010: OK).
                    Click(825, 43);
                    Thread.Sleep(3000);
                    Click(910, 630);
                    PopupClick(331, 367, 496, 408);
                    Screen("0901", 928, 659);                  // Order
                    PopupClick(331, 367, 496, 408);            // I001 Info039: OK
                    PopupClick(167, 281, 496, 408);            // I001 Info038: Save
                    Screen("1001");

                    string zip = Path.Combine(order, "YA1234567890.zip");
                    Assert.True(WaitFor(() => File.Exists(Path.Combine(order, "YA1234567890.complete")), 120), ReadLog());
                    using (ZipFile file = ZipFile.Read(zip))
                    {
                        Assert.Contains(file.Entries, e => e.FileName == "BookInformation.xml");
                        Assert.Throws<BadPasswordException>(() => file.First().Extract(Stream.Null));
                        file.Password = "route-pass";
                        foreach (ZipEntry e in file)
                        {
                            e.Extract(Stream.Null);
                        }
                    }
                    Assert.DoesNotContain("\tERROR\t", ReadLog().Substring(ReadLog().IndexOf("\t0312\t\tDisplayed")));
                    // The saved album: the bold comment, not the removed one; the star back, below its slot (top 502).
                    string album = File.ReadAllText(Path.Combine(run, "home/Desktop/album.yad"));
                    Assert.Matches("Bold=\"true\"[^>]*><Text>Summer</Text>", album);
                    Assert.DoesNotContain("<Text>Second</Text>", album);
                    Assert.True(int.Parse(Regex.Match(album, "Top=\"(\\d+)\"[^>]*Type=\"3\" ContentsID=\"[^\"]*star.png").Groups[1].Value) > 502, album);
                    // Order (enabled once the order is written), I001 Info001: OK; the finished order ends with exit code 0.
                    Thread.Sleep(2000);
                    Click(908, 659);
                    PopupClick(331, 367, 496, 408);
                    Assert.True(app.WaitForExit(60000), ReadLog());
                    Assert.Equal(0, app.ExitCode);
                }
                finally
                {
                    if (!app.HasExited)
                    {
                        Run("pkill", "-P " + app.Id);   // mono, started by the script
                        app.Kill();
                    }
                }
            }
        }

        /// <summary>Memory card, CD/DVD, iPhone on 0312: the photos in the stand-in's folder of the run are read on 0320 (course next).</summary>
        [Theory]
        [InlineData("card", 471, 229)]
        [InlineData("cd", 196, 491)]
        [InlineData("iphone", 471, 491)]
        public void DeviceSourceReadsThePhotosInItsFolder(string media, int x, int y)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start-yearalbum.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            var start = new ProcessStartInfo("bash", Path.Combine(root, "start-yearalbum.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = _tmp;
            using (Process app = Process.Start(start))
            {
                try
                {
                    Assert.True(WaitFor(() => Directory.GetDirectories(_tmp, "yearalbum-run.*").Length == 1, 10));
                    string run = Directory.GetDirectories(_tmp, "yearalbum-run.*")[0], folder = Path.Combine(run, "media", media);
                    _log = Path.Combine(run, "home/.config/DRAVONOR/YearAlbum/Log");
                    Directory.CreateDirectory(folder);
                    foreach (string f in Directory.GetFiles(Path.Combine(root, "022_YearAlbum/samples/photos")).Take(7))
                    {
                        File.Copy(f, Path.Combine(folder, Path.GetFileName(f)));
                    }
                    Screen("0112", 868, 579);
                    Screen("0141", 910, 630);
                    Screen("0301", 910, 630);
                    Screen("0312");
                    PopupClick(248, 367, 496, 408);            // first-visit hint: OK
                    Click(x, y);
                    Click(928, 659);
                    Screen("0303");
                    string tail = ReadLog().Substring(ReadLog().IndexOf("\t0312\t\tDisplayed"));
                    Assert.Contains("\tAvailable image count = 7", tail);
                    Assert.DoesNotContain("\tERROR\t", tail);
                }
                finally
                {
                    if (!app.HasExited)
                    {
                        Run("pkill", "-P " + app.Id);   // mono, started by the script
                        app.Kill();
                    }
                }
            }
        }

        /// <summary>Waits for the screen to show, then clicks (x, y) in the main window when given.</summary>
        private void Screen(string id, int x = -1, int y = -1, int seconds = 60)
        {
            Assert.True(WaitFor(() => ReadLog().Contains("\t" + id + "\t\tDisplayed"), seconds), ReadLog());
            Thread.Sleep(3000);
            _window = Run("xdotool", "search --name \"^Year Album$\"").Split('\n')[0];
            if (x >= 0)
            {
                Click(x, y);
            }
        }

        /// <summary>Add comment on 0801 / 0807: types the text in its popup (1521) and OKs it.</summary>
        private void Comment(string text)
        {
            Click(887, 332);
            PopupClick(503, 315, 1008, 686);
            Run("xdotool", "type --delay 100 " + text);
            PopupClick(586, 378, 1008, 686, true);
            Thread.Sleep(3000);
        }

        private void Click(int x, int y)
        {
            Run("xdotool", string.Format("mousemove --window {0} {1} {2} click 1", _window, x, y));
            Thread.Sleep(1500);
        }

        /// <summary>Clicks (x, y) in the next popup's screen, or the same one's (w x h, centred in the 1008 x 686 popup form).</summary>
        private void PopupClick(int x, int y, int w, int h, bool same = false)
        {
            string popup = _popup;
            if (!same)
            {
                Assert.True(WaitFor(() => (popup = Run("xdotool", "search --name NorsaVexPhotoBookPopup").Split('\n').Last()) != string.Empty && popup != _popup, 60), ReadLog());
                Thread.Sleep(2000);
                _popup = popup;
            }
            Run("xdotool", string.Format("mousemove --window {0} {1} {2} click 1", popup, (1008 - w) / 2 + x, (686 - h) / 2 + y));
            Thread.Sleep(1500);
        }

        private string ReadLog()
        {
            return YearAlbumStartTests.ReadLog(_log);
        }
    }
}
