using System.Drawing;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using Xunit;

namespace Tests.ServiceAppCommon
{
    public class ImageControllerTests
    {
        [Fact]
        public void ReadLargeThumbnail_OfAnImageAlreadyRead_LeavesItsLargeThumbnailToTheScreenHoldingIt()
        {
            var image = new ImageData { ThumbnailLarge = new Bitmap(8, 8) };
            // A screen paints the large thumbnail while the loading thread reads the same image.
            image.ThumbnailLargeImageAutoReset.WaitOne();

            Assert.True(new ImageController4Net().ReadLargeThumbnail(image));

            Assert.False(image.ThumbnailLargeImageAutoReset.WaitOne(0));
        }
    }
}
