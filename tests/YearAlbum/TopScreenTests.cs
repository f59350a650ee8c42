using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Server;
using Xunit;
using static Tests.YearAlbum.YearAlbumDriver;

namespace Tests.YearAlbum
{
    /// <summary>The top screen 0112 as a user drives it, against the stand-in server on a free port that the start script names in place of the seed's.</summary>
    [Collection("YearAlbumStart")]
    public class TopScreenTests
    {
        [Fact]
        public void SignInRefusesAWrongPasswordThenOrderHistoryListsTheServersBooksAndLeadsBackTo0112WhoseCardReordersItsBookAndWhoseCartOpensTheOrderSite()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string server = "http://127.0.0.1:" + port;
            using (new StandInServer(port, System.IO.Path.Combine(Root, "stubs/Server/data")))
            using (var app = new YearAlbumDriver(server: server))
            {
                // Log in (0201, 496 x 408 centred in the 1008 x 686 popup form): user, password with one letter too many.
                app.Screen("0112", 912, 39, 120);
                string login = Popup(app, 1);
                Run("xdotool", "mousemove --window " + login + " 536 257 click 1 type user@example.com");
                Run("xdotool", "mousemove --window " + login + " 536 288 click 1 type password1x");
                Run("xdotool", "mousemove --window " + login + " 639 346 click 1");
                // Refused: the user ID / password message (I001, not the connection error E001), OK; the letter goes, Log in again.
                Run("xdotool", "mousemove --window " + Popup(app, 2) + " 504 506 click 1");
                Assert.DoesNotContain("[ScreenLoad]E001", app.ReadLog());
                Assert.True(WaitFor(() => Run("xdotool", "search --name NorsaVexPhotoBookPopup").Split('\n').Length == 1, 30));
                Run("xdotool", "mousemove --window " + login + " 536 288 click 1 key End BackSpace");
                Run("xdotool", "mousemove --window " + login + " 639 346 click 1");
                Assert.True(WaitFor(() => Run("xdotool", "search --name NorsaVexPhotoBookPopup") == string.Empty, 30), app.ReadLog());

                // Order history (72 x 101 at 2, 210): 0114 shows the server's books by their thumbnails; Top leads back.
                Thread.Sleep(3000);
                app.Click(38, 260);
                app.Screen("0114");
                string history = app.LogSince("0114");
                Assert.Contains(server + "/books/1001/Front.jpg", history);
                Assert.Contains(server + "/books/1002/Front.jpg", history);
                app.Click(969, 261);
                Assert.True(WaitFor(() => app.ReadLog().Split(new[] { "\t0112\t\tDisplayed" }, StringSplitOptions.None).Length == 3, 30), app.ReadLog());

                // Order again on 0112's card of the last order (1002): 0902 opens the order site's page with the book's ID; Add to cart leads back.
                Thread.Sleep(3000);
                app.Click(304, 278);
                app.Screen("0902");
                Assert.True(WaitFor(() => app.ReadLog().Contains("DisplayScreenURL:" + server + "/spweb/Order?"), 30), app.ReadLog());
                Assert.Contains("&bookId=1002&", app.LogSince("0902"));
                app.Click(775, 658);
                Assert.True(WaitFor(() => app.ReadLog().Split(new[] { "\t0112\t\tDisplayed" }, StringSplitOptions.None).Length == 4, 30), app.ReadLog());

                // Cart (1215): the order site's top page, loaded in the browser (the screen shows its buttons by the loaded page's address).
                Thread.Sleep(3000);
                app.Click(924, 30);
                app.Screen("1215");
                Assert.True(WaitFor(() => app.ReadLog().Contains("DisplayScreenURL:" + server + "/spweb/OrderTop"), 30), app.ReadLog());
                Assert.DoesNotContain("\tERROR\t", app.LogSince("0112"));
            }
        }

        /// <summary>Waits for the count-th open popup form, then returns it.</summary>
        private static string Popup(YearAlbumDriver app, int count)
        {
            string[] popups = null;
            Assert.True(WaitFor(() => (popups = Run("xdotool", "search --name NorsaVexPhotoBookPopup").Split('\n')).Length == count && popups[0] != string.Empty, 30), app.ReadLog());
            Thread.Sleep(2000);
            return popups.Last();
        }
    }
}
