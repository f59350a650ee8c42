using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests.YearAlbum
{
    /// <summary>YearAlbum's windows and the X display are checked by name: the tests that start it run alone.</summary>
    [CollectionDefinition("YearAlbumStart", DisableParallelization = true)]
    public class YearAlbumStartCollection
    {
    }

    /// <summary>
    /// YearAlbum started by the README's start script in a fresh temp folder (its TMPDIR), driven as a user drives it
    /// with xdotool; Dispose stops the script's mono and removes the folder.
    /// </summary>
    internal sealed class YearAlbumDriver : IDisposable
    {
        internal static readonly string Root = FindRoot();
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string _window, _popup = string.Empty;

        /// <summary>Starts the script; with a password, the launcher's four arguments (sample price info, <see cref="Order"/>, YA1234567890, password).</summary>
        internal YearAlbumDriver(string password = null, string server = null)
        {
            Directory.CreateDirectory(Order);
            string args = password == null ? string.Empty : string.Join(" ", "", Path.Combine(Root, "YearAlbum/samples/PriceInfo.xml"), Order, "YA1234567890", password);
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "start-yearalbum.sh") + args) { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = _tmp;
            if (server != null)
            {
                start.EnvironmentVariables["YA_SERVER"] = server;
            }
            App = Process.Start(start);
            // The log lies in the home folder of the script's fresh run folder (under TMPDIR).
            Assert.True(WaitFor(() => Directory.GetDirectories(_tmp, "yearalbum-run.*").Length == 1, 10));
            RunFolder = Directory.GetDirectories(_tmp, "yearalbum-run.*")[0];
        }

        internal Process App { get; }

        internal string RunFolder { get; }

        internal string Order
        {
            get { return Path.Combine(_tmp, "order"); }
        }

        internal string Window
        {
            get { return _window; }
        }

        public void Dispose()
        {
            if (!App.HasExited)
            {
                Run("pkill", "-P " + App.Id);   // mono, started by the script
                App.Kill();
            }
            App.Dispose();
            Directory.Delete(_tmp, true);
        }

        internal string ReadLog()
        {
            string folder = Path.Combine(RunFolder, "home/.config/DRAVONOR/YearAlbum/Log");
            return Directory.Exists(folder) ? string.Concat(Directory.GetFiles(folder).Select(File.ReadAllText)) : string.Empty;
        }

        /// <summary>The log from the (first) display of the screen on.</summary>
        internal string LogSince(string id)
        {
            string all = ReadLog();
            return all.Substring(all.IndexOf("\t" + id + "\t\tDisplayed"));
        }

        /// <summary>Waits for the screen to show, then clicks (x, y) in the main window when given.</summary>
        internal void Screen(string id, int x = -1, int y = -1, int seconds = 60)
        {
            Assert.True(WaitFor(() => ReadLog().Contains("\t" + id + "\t\tDisplayed"), seconds), ReadLog());
            Thread.Sleep(3000);
            _window = Run("xdotool", "search --name \"^Year Album$\"").Split('\n')[0];
            if (x >= 0)
            {
                Click(x, y);
            }
        }

        internal void Click(int x, int y)
        {
            Run("xdotool", string.Format("mousemove --window {0} {1} {2} click 1", _window, x, y));
            Thread.Sleep(1500);
        }

        /// <summary>Clicks (x, y) in the next popup's screen, or the same one's (w x h, centred in the 1008 x 686 popup form).</summary>
        internal void PopupClick(int x, int y, int w, int h, bool same = false)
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

        /// <summary>0112 (new album) -> 0141 -> 0301 (period: the default last twelve months) -> 0312, its first-visit hint (I001 Info052) OK'd.</summary>
        internal void To0312()
        {
            Screen("0112", 868, 579);
            Screen("0141", 910, 630);
            Screen("0301", 910, 630);
            Screen("0312");
            PopupClick(248, 367, 496, 408);
        }

        /// <summary>0312: PC ticked, its folder choice (0302) ticking Desktop, OK'd.</summary>
        internal void PcWithDesktop()
        {
            Click(196, 229);
            Click(804, 78);
            PopupClick(44, 129, 910, 626);
            PopupClick(534, 578, 910, 626, true);
        }

        /// <summary>
        /// From the start, an album of the sample photos in the user's Desktop folder (PC, the folder choice 0302 ticks Desktop),
        /// read (0320), A5 16 pages (0303), laid out (0401) and saved on the Desktop from the preview (0501: I001 Info038 Save as...,
        /// Mono's folder dialog OK); returns the saved album file.
        /// </summary>
        internal string AlbumOnDesktop()
        {
            To0312();
            string photos = Path.Combine(RunFolder, "home/Desktop/photos");
            Directory.CreateDirectory(photos);
            foreach (string f in Directory.GetFiles(Path.Combine(Root, "YearAlbum/samples/photos")))
            {
                File.Copy(f, Path.Combine(photos, Path.GetFileName(f)));
            }
            PcWithDesktop();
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
            string album = Path.Combine(RunFolder, "home/Desktop/album.yad");
            Assert.True(WaitFor(() => File.Exists(album), 60), ReadLog());
            return album;
        }

        internal static bool WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 4; i++, Thread.Sleep(250))
            {
                if (done()) return true;
            }
            return false;
        }

        internal static string Run(string tool, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }

        private static string FindRoot()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start-yearalbum.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            return root;
        }
    }
}
