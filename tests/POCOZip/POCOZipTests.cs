using System.IO;
using System.Linq;
using Ionic.Zip;
using Xunit;

namespace Tests.POCOZip
{
    public class POCOZipTests
    {
        /// <summary>xunit runs a shadow copy of POCOZip.dll: the native stand-in must sit beside it before a test method is compiled.</summary>
        public POCOZipTests()
        {
            string lib = Path.Combine(Path.GetDirectoryName(typeof(global::POCOZip.POCOZip).Assembly.Location), "libZipCompression.so");
            if (!File.Exists(lib))
            {
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "libZipCompression.so"), lib);
            }
        }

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
