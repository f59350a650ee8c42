using System.Linq;
using Xunit;
using static Tests.YearAlbum.YearAlbumDriver;

namespace Tests.YearAlbum
{
    /// <summary>Inner-page editing as a user does it: 0601 -> pages 2-3 on 0801, Change layout (0805), Undo.</summary>
    [Collection("YearAlbumStart")]
    public class InnerPageEditTests
    {
        [Fact]
        public void ChangeLayoutOnPages2And3UsesTheOtherLayoutForItsPhotosAndUndoPutsItBack()
        {
            using (var app = new YearAlbumDriver())
            {
                app.AlbumOnDesktop();
                // Pages 2-3 (one landscape and two portrait photos: Middle3) on 0801, first-visit hint: OK.
                app.Screen("0601", 441, 293);
                app.Screen("0801");
                app.PopupClick(248, 367, 496, 408);
                // Change layout: 0805 offers the other layout for one landscape and two portrait photos; it, then OK.
                app.Click(886, 173);
                app.PopupClick(671, 212, 1008, 686);
                app.PopupClick(503, 653, 1008, 686, true);
                Assert.True(WaitFor(() => app.ReadLog().Contains("Standard01/Middle7.xml, id: 12]"), 30), app.ReadLog());
                int laidOut = Count(app, "Standard01/Middle3.xml, id: 4]");
                app.Click(896, 443);                           // Undo
                Assert.True(WaitFor(() => Count(app, "Standard01/Middle3.xml, id: 4]") > laidOut, 30), app.ReadLog());
                Assert.DoesNotContain("\tERROR\t", app.LogSince("0801"));
            }
        }

        /// <summary>Lines of the log that tell of a page laid out (Page template info) with the given template.</summary>
        private static int Count(YearAlbumDriver app, string text)
        {
            return app.ReadLog().Split('\n').Count(l => l.Contains(text));
        }
    }
}
