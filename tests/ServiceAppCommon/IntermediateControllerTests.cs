/*
 * Saves an album file the way the save writes it, then checks IntermediateController.
 * CreateAlbumSummary must read name, ID, product and last edit date from it. SaveIsCompleteEdit
 * must write a flag that a fresh read sees. Delete must remove only that album's entry from a
 * multi-string registry value of saved paths. Each test uses its own temporary folder and registry
 * key, and Dispose removes both.
 */
using System;
using System.IO;
using AlroBex.Core;
using Microsoft.Win32;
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
        /// <summary>
        /// A GUID under HKCU keeps the tests from sharing registry state.
        /// </summary>
        private readonly string _key = @"Software\Tests\" + Guid.NewGuid();

        public void Dispose()
        {
            Directory.Delete(_dir, true);
            // Passing false means no error when a test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(_key, false);
        }

        /// <summary>Saves an album named Trip in the folder, as the save writes it; its path.</summary>
        private string SaveAlbum(string folder)
        {
            string dir = Path.Combine(_dir, folder, "Trip");
            Directory.CreateDirectory(dir);
            string yad = Path.Combine(dir, IntermediateController.intermediateFileName);
            var info = new IntermediateInformation { ID = "4711" };
            Property[] properties = null;
            // SetProperty fills the array passed by ref, starting from null, and the result is
            // then attached to the album.
            info.SetProperty(ref properties, "AlbumName", "", "Trip");
            info.IntermediateProperties = properties;
            info.Products = new[] { new Product { ProductName = "A4 Book", ProductionDate = new DateTime(2020, 6, 1), LastModifiedDate = new DateTime(2020, 6, 3) } };
            SchemaClassesSerializers.Serialize(info, yad, typeof(IntermediateInformation));
            return yad;
        }

        private string[] SavedPaths()
        {
            object paths = null;
            RegistryController.ReadData(RegHKEY.CURRENT_USER, _key, "DataPath", RegistryValueKind.MultiString, ref paths);
            return (string[])paths;
        }

        [Fact]
        public void AlbumSummary_ReadBackFromSavedAlbum_AtItsOwnPath_AndCompleteEditFlagIsSaved()
        {
            string yad = SaveAlbum("A");
            var controller = new IntermediateController();

            AlbumSummary summary = controller.CreateAlbumSummary(yad);
            Assert.Equal("Trip", summary.AlbumName);
            Assert.Equal("4711", summary.BookID);
            Assert.Equal("A4 Book", summary.ProductName);
            // The edit date comes from LastModifiedDate, not from ProductionDate.
            Assert.Equal(new DateTime(2020, 6, 3), summary.EditDateTime);
            Assert.False(summary.IsCompleteEdit);
            Assert.Equal(yad, summary.IntermediateSavePath);     // a second import of the file finds it in the list

            controller.SaveIsCompleteEdit(summary, true);

            Assert.True(controller.CreateAlbumSummary(yad).IsCompleteEdit);
        }

        [Fact]
        public void Delete_RemovesTheAlbumsOwnSavedPath_WrittenWithEitherSeparator_NotAnotherAlbumOfTheSameName()
        {
            string own = SaveAlbum("A"), imported = SaveAlbum("B");
            var controller = new IntermediateController();
            // Both albums are named Trip but live in folders A and B, so matching by name alone
            // would remove the wrong one.
            RegistryController.WriteData(RegHKEY.CURRENT_USER, _key, "DataPath", RegistryValueKind.MultiString, new[] { imported, own });

            controller.Delete(controller.CreateAlbumSummary(own), RegHKEY.CURRENT_USER, _key, "DataPath");
            Assert.Equal(new[] { imported }, SavedPaths());

            // The same path is written here with backslashes, so the match must not depend on the
            // separator.
            RegistryController.WriteData(RegHKEY.CURRENT_USER, _key, "DataPath", RegistryValueKind.MultiString, new[] { imported.Replace('/', '\\') });
            controller.Delete(controller.CreateAlbumSummary(imported), RegHKEY.CURRENT_USER, _key, "DataPath");
            // Removing the only entry leaves an empty array rather than a missing value.
            Assert.Empty(SavedPaths());
        }
    }
}
