/*
 * Two separate checks of the common controllers: reading a large thumbnail must not take over the
 * lock of an ImageData whose thumbnail a screen holds, and an iBase file list written with single
 * quotes and an apostrophe in a file name must still yield its photo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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

            // WaitOne(0) failing shows the event was not set again, so the holder keeps it.
            Assert.False(image.ThumbnailLargeImageAutoReset.WaitOne(0));
        }

        [Fact]
        public void FileListXml_WithSingleQuotedAttributes_ListsItsPhoto()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "it's.jpg"), new byte[] { 0 });
            File.WriteAllText(Path.Combine(dir, "list.xml"), "<?xml version='1.0'?>\r\n<filelist><filename no='1'>it's.jpg</filename></filelist>\r\n");
            // Without iBase in InputMedia the list would not be read as that media.
            CommonData.GetInstance().Config.InputMedia = new Dictionary<int, string> { { (int)MediaType.iBase, "iBase" } };
            var images = new ImageDataList();

            new iBaseXMLController(Path.Combine(dir, "list.xml")).GetFileList(images, ".jpg");

            // The listed path is the list's folder joined with the filename text.
            Assert.Equal(Path.Combine(dir, "it's.jpg"), Assert.Single(images.List).OriginalFilePath);
            Directory.Delete(dir, true);
        }
    }
}
