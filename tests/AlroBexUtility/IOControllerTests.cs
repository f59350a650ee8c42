/*
 * Checks that DeleteAllFilesInFolder removes the files of a folder and its subfolder yet keeps the
 * folder. It then checks that DeleteFolder removes the folder, and that DeleteFolder still returns
 * true once the folder no longer exists.
 */
using System.IO;
using AlroBex.Utility;
using Xunit;

namespace Tests.AlroBexUtility
{
    public class IOControllerTests
    {
        [Fact]
        public void EmptyingKeepsTheFolderAndDeletingRemovesIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.jpg"), "a");
            File.WriteAllText(Path.Combine(dir, "sub", "b.jpg"), "b");

            Assert.True(IOController.DeleteAllFilesInFolder(dir));
            Assert.True(Directory.Exists(dir));
            Assert.Empty(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));

            Assert.True(IOController.DeleteFolder(dir));
            Assert.False(Directory.Exists(dir));
            Assert.True(IOController.DeleteFolder(dir));
        }
    }
}
