using System.IO;
using DNZip;
using Ionic.Zip;
using Xunit;

namespace Tests.DNZip
{
    public class DotNetZipCompressorTests
    {
        [Fact]
        public void OrderZipBuiltIncrementallyOpensOnlyWithItsPassword()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string zipPath = Path.Combine(dir, "order.zip");
                foreach (string name in new[] { "BookInformation.xml", "page001.jpg" })
                {
                    string file = Path.Combine(dir, name);
                    File.WriteAllText(file, "data of " + name);
                    var compressor = new DotNetZipCompressor();
                    compressor.Initialize();
                    compressor.Password = "pw-123";
                    compressor.AddFile(file);
                    compressor.SaveIncrement(zipPath);
                    compressor.Uninitialize();
                }

                using (var zip = ZipFile.Read(zipPath))
                {
                    Assert.Equal(new[] { "BookInformation.xml", "page001.jpg" }, new[] { zip[0].FileName, zip[1].FileName });
                    var ms = new MemoryStream();
                    zip["page001.jpg"].ExtractWithPassword(ms, "pw-123");
                    Assert.Equal("data of page001.jpg", System.Text.Encoding.UTF8.GetString(ms.ToArray()));
                    Assert.Throws<BadPasswordException>(() => zip["BookInformation.xml"].Extract(new MemoryStream()));
                    Assert.Throws<BadPasswordException>(() => zip["BookInformation.xml"].ExtractWithPassword(new MemoryStream(), "wrong"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingFileOrSaveBeforeInitializeGiveTheirErrorCodes()
        {
            var compressor = new DotNetZipCompressor();
            var e = Assert.Throws<CompressException>(() => compressor.Save(Path.Combine(Path.GetTempPath(), "never.zip")));
            Assert.Equal(ErrorCode.Sequence, e.ErrorCode);
            compressor.Initialize();
            e = Assert.Throws<CompressException>(() => compressor.AddFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
            Assert.Equal(ErrorCode.FileNotFound, e.ErrorCode);
        }
    }
}
