/*
 * Checks that BookInfoPathConverter, given a book by ref and a root folder, turns the image and
 * display-image paths of user-image layers into paths relative to that root and back again, while
 * a text layer with the very same path keeps it. The layers are changed in place, so the test
 * reads results from the objects it built.
 */
using System.IO;
using RenderServer.Utility;
using ServiceApplication.SchemaClasses.Compose;
using Xunit;

namespace Tests.RenderServerUtility
{
    public class BookInfoPathConverterTests
    {
        [Fact]
        public void ImagePathsOfImageLayersTurnRelativeAndBackOthersStay()
        {
            // Spaces in the folder and file names must survive both directions.
            string root = Path.Combine(Path.GetTempPath(), "book img");
            string image = Path.Combine(root, "a", "p 1.jpg");
            var photo = new Layer { Type = (int)LayerType.UserImage, ImageProperties = new ImageProperties { Image = image, DispImage = image } };
            var text = new Layer { Type = (int)LayerType.Text, ImageProperties = new ImageProperties { Image = image } };
            var book = new BookInformation { Pages = new[] { new Page { Layers = new[] { photo, text } } } };

            BookInfoPathConverter.ReplaceAbsolute2RelativePath(ref book, root);
            Assert.Equal(Path.Combine("a", "p 1.jpg"), photo.ImageProperties.Image);
            Assert.Equal(Path.Combine("a", "p 1.jpg"), photo.ImageProperties.DispImage);
            Assert.Equal(image, text.ImageProperties.Image);

            BookInfoPathConverter.ReplaceRelative2AbsolutePath(ref book, root);
            Assert.Equal(image, photo.ImageProperties.Image);
        }
    }
}
