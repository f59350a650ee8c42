using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Server;
using Xunit;
using static Tests.YearAlbum.YearAlbumStartTests;

namespace Tests.YearAlbum
{
    /// <summary>The top screen 0112 as a user drives it, against the stand-in server on a free port that the start script names in place of the seed's (same display rules as the start test).</summary>
    [Collection("YearAlbumStart")]
    public class TopScreenTests : IDisposable
    {
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string _log;

        public TopScreenTests()
        {
            Directory.CreateDirectory(_tmp);
        }

        public void Dispose()
        {
            Directory.Delete(_tmp, true);
        }

        [Fact]
        public void SignInRefusesAWrongPasswordThenOrderHistoryListsTheServersBooksAndLeadsBackTo0112()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start-yearalbum.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string server = "http://127.0.0.1:" + port;
            var start = new ProcessStartInfo("bash", Path.Combine(root, "start-yearalbum.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = _tmp;
            start.EnvironmentVariables["YA_SERVER"] = server;
            using (new StandInServer(port, Path.Combine(root, "stubs/Server/data")))
            using (Process app = Process.Start(start))
            {
                try
                {
                    Assert.True(WaitFor(() => Directory.GetDirectories(_tmp, "yearalbum-run.*").Length == 1, 10));
                    _log = Path.Combine(Directory.GetDirectories(_tmp, "yearalbum-run.*")[0], "home/.config/DRAVONOR/YearAlbum/Log");
                    string window = Screen("0112");

                    // Log in (0201, 496 x 408 centred in the 1008 x 686 popup form): user, password with one letter too many.
                    Run("xdotool", "mousemove --window " + window + " 912 39 click 1");
                    string login = Popup(1);
                    Run("xdotool", "mousemove --window " + login + " 536 257 click 1 type user@example.com");
                    Run("xdotool", "mousemove --window " + login + " 536 288 click 1 type password1x");
                    Run("xdotool", "mousemove --window " + login + " 639 346 click 1");
                    // Refused: the user ID / password message (I001, not the connection error E001), OK; the letter goes, Log in again.
                    Run("xdotool", "mousemove --window " + Popup(2) + " 504 506 click 1");
                    Assert.DoesNotContain("[ScreenLoad]E001", ReadLog(_log));
                    Assert.True(WaitFor(() => Run("xdotool", "search --name NorsaVexPhotoBookPopup").Split('\n').Length == 1, 30));
                    Run("xdotool", "mousemove --window " + login + " 536 288 click 1 key End BackSpace");
                    Run("xdotool", "mousemove --window " + login + " 639 346 click 1");
                    Assert.True(WaitFor(() => Run("xdotool", "search --name NorsaVexPhotoBookPopup") == string.Empty, 30), ReadLog(_log));

                    // Order history (72 x 101 at 2, 210): 0114 shows the server's books by their thumbnails; Top leads back.
                    Thread.Sleep(3000);
                    Run("xdotool", "mousemove --window " + window + " 38 260 click 1");
                    window = Screen("0114");
                    string history = ReadLog(_log).Substring(ReadLog(_log).IndexOf("\t0114\t\tDisplayed"));
                    Assert.Contains(server + "/books/1001/Front.jpg", history);
                    Assert.Contains(server + "/books/1002/Front.jpg", history);
                    Run("xdotool", "mousemove --window " + window + " 969 261 click 1");
                    Assert.True(WaitFor(() => ReadLog(_log).Split(new[] { "\t0112\t\tDisplayed" }, StringSplitOptions.None).Length == 3, 30), ReadLog(_log));
                    Assert.DoesNotContain("\tERROR\t", ReadLog(_log).Substring(ReadLog(_log).IndexOf("\t0112\t\tDisplayed")));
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

        /// <summary>Waits for the screen, then returns the main window.</summary>
        private string Screen(string id)
        {
            Assert.True(WaitFor(() => ReadLog(_log).Contains("\t" + id + "\t\tDisplayed"), 120), ReadLog(_log));
            Thread.Sleep(3000);
            return Run("xdotool", "search --name \"^Year Album$\"").Split('\n')[0];
        }

        /// <summary>Waits for the count-th open popup form, then returns it.</summary>
        private string Popup(int count)
        {
            string[] popups = null;
            Assert.True(WaitFor(() => (popups = Run("xdotool", "search --name NorsaVexPhotoBookPopup").Split('\n')).Length == count && popups[0] != string.Empty, 30), ReadLog(_log));
            Thread.Sleep(2000);
            return popups.Last();
        }
    }
}
