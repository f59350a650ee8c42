/*
 * Writes a book with one page and one layer, plus book and page properties, to a temporary XML
 * file through SchemaClassesSerializers and reads it back. The check covers the frame, z-index,
 * rotation, crop, image path and properties. The second test writes the older format without XML
 * namespaces and checks that Deserialize still reads it into the same book.
 */
using System;
using System.IO;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApplication.SchemaClasses.Core;
using Xunit;

namespace Tests.SchemaClasses
{
    public class BookInformationTests : IDisposable
    {
        /// <summary>
        /// A GUID name gives each test instance its own file, which Dispose deletes after every
        /// test.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            File.Delete(_file);
        }

        private static BookInformation CreateBook()
        {
            var page = new Page { BaseWidth = 1000, BaseHeight = 800, Number = 1 };
            page.SetPageProperty("TopMargin", null, "50");
            var layer = new Layer
            {
                ImageProperties = new ImageProperties { Image = @"C:\photo\a.jpg", Rotation = 90, Crop = "0 10 300 200", ReadFast = true },
                Frame = "50 0 439 293",
                Type = LayerType.NormalImage,
                ZIndex = 3
            };
            page.Layers = new LayerBase[] { layer };
            var book = new BookInformation { ProductName = "YA", Pages = new PageBase[] { page } };
            book.SetBookProperty("Title", "string", "Summer");
            return book;
        }

        private static void AssertSameBook(BookInformation read)
        {
            // The property was set as Title, so the lookup by name ignores case.
            Assert.Equal("Summer", read.GetBookPropertyValue("title"));
            // IsType around Single also shows that the page comes back as a Page and not only as
            // its base type.
            var page = Assert.IsType<Page>(Assert.Single(read.Pages));
            Assert.Equal(1000, page.BaseWidth);
            Assert.Equal("50", page.GetPropertyValue("TopMargin"));
            var layer = Assert.IsType<Layer>(Assert.Single(page.Layers));
            Assert.Equal("50 0 439 293", layer.Frame);
            Assert.Equal(3, layer.ZIndex);
            var image = Assert.IsType<ImageProperties>(layer.ImageProperties);
            Assert.Equal(@"C:\photo\a.jpg", image.Image);
            Assert.Equal(90, image.Rotation);
            Assert.Equal("0 10 300 200", image.Crop);
        }

        [Fact]
        public void BookInformation_WrittenAndReadBack_KeepsPagesLayersAndProperties()
        {
            SchemaClassesSerializers.Serialize(CreateBook(), _file, typeof(BookInformation));

            var read = (BookInformation)SchemaClassesSerializers.Deserialize(_file, typeof(BookInformation));

            // The current writer stamps schema version 2.0.
            Assert.Equal("2.0", read.SchemaVersion);
            AssertSameBook(read);
        }

        [Fact]
        public void LegacyBookInformation_WithoutNamespaces_IsUpgradedOnRead()
        {
            SchemaClassesSerializers.SerializeAsLegacyBookInformation(CreateBook(), _file);
            // No xmlns anywhere confirms that the file really has the older layout before it is
            // read.
            Assert.DoesNotContain("xmlns", File.ReadAllText(_file));

            var read = (BookInformation)SchemaClassesSerializers.Deserialize(_file, typeof(BookInformation));

            AssertSameBook(read);
        }
    }
}
