using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests.YearAlbum
{
    /// <summary>YearAlbum's windows and the X display are checked by name: this runs alone.</summary>
    [CollectionDefinition("YearAlbumStart", DisableParallelization = true)]
    public class YearAlbumStartCollection
    {
    }

    [Collection("YearAlbumStart")]
    public class YearAlbumStartTests : IDisposable
    {
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public YearAlbumStartTests()
        {
            Directory.CreateDirectory(_tmp);
        }

        public void Dispose()
        {
            Directory.Delete(_tmp, true);
        }

        [Fact]
        public void StartScriptOpensMainFormOn0112WhoseNewAlbumLeadsTo0141AndClosingRunsMainsFinally()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start-yearalbum.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            Assert.NotNull(Environment.GetEnvironmentVariable("DISPLAY"));
            var start = new ProcessStartInfo("bash", Path.Combine(root, "start-yearalbum.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = _tmp;
            using (Process app = Process.Start(start))
            {
                try
                {
                    // The log lies in the home folder of the script's fresh run folder (under TMPDIR).
                    Assert.True(WaitFor(() => Directory.GetDirectories(_tmp, "yearalbum-run.*").Length == 1, 10));
                    string log = Path.Combine(Directory.GetDirectories(_tmp, "yearalbum-run.*")[0], "home/.config/DRAVONOR/YearAlbum/Log");
                    Assert.True(WaitFor(() => ReadLog(log).Contains("\tf3\t0112\t\tDisplayed"), 120), ReadLog(log));
                    Assert.Contains("\tLanguageID set to [0] by PriceInformation.", ReadLog(log));
                    // 0112's new album (280 x 172 at 728, 493) leads on to 0141.
                    Thread.Sleep(3000);
                    Run("xdotool", "mousemove --window " + Run("xdotool", "search --name \"^Year Album$\"").Split('\n')[0] + " 868 579 click 1");
                    Assert.True(WaitFor(() => ReadLog(log).Contains("\tf3\t0141\t\tDisplayed"), 60), ReadLog(log));

                    // Closing the window asks whether to stop the order (PopupI001 Info001); OK stops it.
                    // As a user would: after the form's Shown handling (TopMost toggle, DoEvents) is over.
                    Thread.Sleep(2000);
                    Run("wmctrl", "-F -c \"Year Album\"");   // exactly: TorneBex's test window is "Year Album Launcher"
                    string popup = null;
                    Assert.True(WaitFor(() => (popup = Run("xdotool", "search --name NorsaVexPhotoBookPopup")) != string.Empty, 30), ReadLog(log));
                    Thread.Sleep(2000);
                    // OK: PopupI001 (496 x 408) centred on the 1008 x 686 popup form, its right button at 255, 342 (152 x 51).
                    Run("xdotool", "mousemove --window " + popup.Split('\n')[0] + " 587 506 click 1");

                    Assert.True(app.WaitForExit(60000), ReadLog(log));
                    string all = ReadLog(log), tail = all.Substring(all.IndexOf("\t0141\t\tDisplayed"));
                    Assert.DoesNotContain("\tERROR\t", tail);
                    Assert.EndsWith("\tINFO\t1\tApplication Quit", tail.TrimEnd());
                    Assert.Equal(1, app.ExitCode);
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

        internal static string ReadLog(string folder)
        {
            return Directory.Exists(folder) ? string.Concat(Directory.GetFiles(folder).Select(File.ReadAllText)) : string.Empty;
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
    }
}
