/*
 * Writes a 1500-character value of one repeated CJK character under BootParam and XMLFilePath in a
 * temporary .ini. It reads the value back with an empty default and expects the whole string, not
 * one cut at the first buffer's length.
 */
using System.IO;
using AlroBex.Core;
using Xunit;

namespace Tests.Native
{
    /// <summary>IniFileController through the kernel32 stand-in (stubs/native) under Mono.</summary>
    public class IniFileControllerTests
    {
        [Fact]
        public void ValueLongerThanFirstBufferIsReadWhole()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            var value = new string('写', 1500);
            try
            {
                IniFileController.WritePrivateProfileString("BootParam", "XMLFilePath", value, path);
                string read = null;
                IniFileController.ReadPrivateProfileString("BootParam", "XMLFilePath", "", ref read, path);
                Assert.Equal(value, read);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
