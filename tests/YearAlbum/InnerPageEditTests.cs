using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using static Tests.YearAlbum.YearAlbumStartTests;

namespace Tests.YearAlbum
{
    /// <summary>Inner-page editing as a user does it: 0601 -> pages 2-3 on 0801, Change layout (0805), Undo (same display rules as the start test).</summary>
    [Collection("YearAlbumStart")]
    public class InnerPageEditTests : IDisposable
    {
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string _log, _window, _popup = string.Empty;

        public void Dispose()
        {
            Directory.Delete(_tmp, true);
        }

        [Fact]
        public void ChangeLayoutOnPages2And3UsesTheOtherLayoutForItsPhotosAndUndoPutsItBack()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start-yearalbum.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            Directory.CreateDirectory(_tmp);
            var start = new ProcessStartInfo("bash", Path.Combine(root, "start-yearalbum.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = _tmp;
            using (Process app = Process.Start(start))
            {
                try
                {
                    Assert.True(WaitFor(() => Directory.GetDirectories(_tmp, "yearalbum-run.*").Length == 1, 10));
                    string run = Directory.GetDirectories(_tmp, "yearalbum-run.*")[0];
                    _log = Path.Combine(run, "home/.config/DRAVONOR/YearAlbum/Log");

                    // As the route test: the sample photos from Desktop, automatic layout, saved on Desktop, 0601.
                    Screen("0112", 868, 579);
                    Screen("0141", 910, 630);
                    Screen("0301", 910, 630);
                    Screen("0312");
                    PopupClick(248, 367, 496, 408);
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
                    Click(928, 659);
                    Screen("0303", 56, 517);
                    Screen("0501", 910, 630, 180);
                    PopupClick(329, 281, 496, 408);
                    string dialog = null;
                    Assert.True(WaitFor(() => (dialog = Run("xdotool", "search --name \"Browse For Folder\"")) != string.Empty, 30), ReadLog());
                    Thread.Sleep(2000);
                    Run("xdotool", "mousemove --window " + dialog + " 80 72 click 1");
                    Thread.Sleep(1000);
                    Run("xdotool", "mousemove --window " + Run("xdotool", "search --name \"^OK$\"").Split('\n').Last() + " 10 8 click 1");

                    // Pages 2-3 (one landscape and two portrait photos: Middle3) on 0801, first-visit hint: OK.
                    Screen("0601", 441, 293);
                    Screen("0801");
                    PopupClick(248, 367, 496, 408);
                    // Change layout: 0805 offers the other layout for one landscape and two portrait photos; it, then OK.
                    Click(886, 173);
                    PopupClick(671, 212, 1008, 686);
                    PopupClick(503, 653, 1008, 686, true);
                    Assert.True(WaitFor(() => ReadLog().Contains("Standard01/Middle7.xml, id: 12]"), 30), ReadLog());
                    int laidOut = Count("Standard01/Middle3.xml, id: 4]");
                    Click(896, 443);                           // Undo
                    Assert.True(WaitFor(() => Count("Standard01/Middle3.xml, id: 4]") > laidOut, 30), ReadLog());
                    Assert.DoesNotContain("\tERROR\t", ReadLog().Substring(ReadLog().IndexOf("\t0801\t\tDisplayed")));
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

        /// <summary>Lines of the log that tell of a page laid out (Page template info) with the given template.</summary>
        private int Count(string text)
        {
            return ReadLog().Split('\n').Count(l => l.Contains(text));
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
