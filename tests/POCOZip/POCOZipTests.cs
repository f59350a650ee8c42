using System.IO;
using System.Linq;
using Ionic.Zip;
using Xunit;

namespace Tests.POCOZip
{
    public class POCOZipTests
    {
        [Fact]
        public void OrderFolderIsZippedBesideItWithItsContentsAtTheRoot()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Page"));
            File.WriteAllText(Path.Combine(dir, "BookInformation.xml"), "<Book/>");
            File.WriteAllText(Path.Combine(dir, "Page", "001.jpg"), "jpeg");
            try
            {
                using (var poco = new global::POCOZip.POCOZip())
                {
                    Assert.Equal(0, poco.AddFolder(dir, true));
                    Assert.Equal(0, poco.Compress(dir + ".zip"));
                }
                using (var zip = ZipFile.Read(dir + ".zip"))
                {
                    Assert.Equal(new[] { "BookInformation.xml", "Page/", "Page/001.jpg" }, zip.EntryFileNames.OrderBy(n => n, System.StringComparer.Ordinal).ToArray());
                    var ms = new MemoryStream();
                    zip["Page/001.jpg"].Extract(ms);
                    Assert.Equal("jpeg", System.Text.Encoding.UTF8.GetString(ms.ToArray()));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
                File.Delete(dir + ".zip");
            }
        }
    }
}
