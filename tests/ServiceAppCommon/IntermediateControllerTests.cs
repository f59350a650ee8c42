using System;
using System.IO;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApplication.SchemaClasses.Core;
using ServiceApplication.SchemaClasses.General;
using Xunit;

namespace Tests.ServiceAppCommon
{
    public class IntermediateControllerTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void AlbumSummary_ReadBackFromSavedAlbum_AndCompleteEditFlagIsSaved()
        {
            Directory.CreateDirectory(_dir);
            string yad = Path.Combine(_dir, IntermediateController.intermediateFileName);
            var info = new IntermediateInformation { ID = "4711" };
            Property[] properties = null;
            info.SetProperty(ref properties, "AlbumName", "", "Summer 2020");
            info.IntermediateProperties = properties;
            info.Products = new[] { new Product { ProductName = "A4 Book", ProductionDate = new DateTime(2020, 6, 1), LastModifiedDate = new DateTime(2020, 6, 3) } };
            SchemaClassesSerializers.Serialize(info, yad, typeof(IntermediateInformation));
            var controller = new IntermediateController();

            AlbumSummary summary = controller.CreateAlbumSummary(yad);
            Assert.Equal("Summer 2020", summary.AlbumName);
            Assert.Equal("4711", summary.BookID);
            Assert.Equal("A4 Book", summary.ProductName);
            Assert.Equal(new DateTime(2020, 6, 3), summary.EditDateTime);
            Assert.False(summary.IsCompleteEdit);

            summary.IntermediateSavePath = yad;
            controller.SaveIsCompleteEdit(summary, true);

            Assert.True(controller.CreateAlbumSummary(yad).IsCompleteEdit);
        }
    }
}
