using System.Threading;
using Xunit;
using static Tests.YearAlbum.YearAlbumDriver;

namespace Tests.YearAlbum
{
    [Collection("YearAlbumStart")]
    public class YearAlbumStartTests
    {
        [Fact]
        public void StartScriptOpensMainFormOn0112WhoseNewAlbumLeadsTo0141AndClosingRunsMainsFinally()
        {
            Assert.NotNull(System.Environment.GetEnvironmentVariable("DISPLAY"));
            using (var app = new YearAlbumDriver())
            {
                Assert.True(WaitFor(() => app.ReadLog().Contains("\tf3\t0112\t\tDisplayed"), 120), app.ReadLog());
                Assert.Contains("\tLanguageID set to [0] by PriceInformation.", app.ReadLog());
                // 0112's new album (280 x 172 at 728, 493) leads on to 0141.
                app.Screen("0112", 868, 579);
                Assert.True(WaitFor(() => app.ReadLog().Contains("\tf3\t0141\t\tDisplayed"), 60), app.ReadLog());

                // Closing the window asks whether to stop the order (PopupI001 Info001); OK stops it.
                // As a user would: after the form's Shown handling (TopMost toggle, DoEvents) is over.
                Thread.Sleep(2000);
                Run("wmctrl", "-F -c \"Year Album\"");   // exactly: TorneBex's test window is "Year Album Launcher"
                // OK: PopupI001 (496 x 408) centred on the 1008 x 686 popup form, its right button at 255, 342 (152 x 51).
                app.PopupClick(331, 367, 496, 408);

                Assert.True(app.App.WaitForExit(60000), app.ReadLog());
                string tail = app.LogSince("0141");
                Assert.DoesNotContain("\tERROR\t", tail);
                Assert.EndsWith("\tINFO\t1\tApplication Quit", tail.TrimEnd());
                Assert.Equal(1, app.App.ExitCode);
            }
        }
    }
}
