using System.IO;
using AlroBex.Core;
using Xunit;

namespace Tests.Native
{
    /// <summary>IniFileController through the kernel32 stand-in (stubs/native) under Mono.</summary>
    public class IniFileControllerTests
    {
        [Fact]
        public void WrittenValueIsReadBackAndMissingKeyGivesDefault()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                // Windows-style separator and name case, as the callers build them.
                Assert.NotEqual(0u, IniFileController.WritePrivateProfileString("Customer", "Name", "山田 太郎", dir + "\\Customer.ini"));
                Assert.NotEqual(0u, IniFileController.WritePrivateProfileString("Customer", "Tel", "0123", dir + "/customer.INI"));
                Assert.NotEqual(0u, IniFileController.WritePrivateProfileString("Customer", "Name", "Hanako", dir + "/Customer.ini"));

                string name = null, tel = null, fax = null;
                IniFileController.ReadPrivateProfileString("customer", "NAME", "", ref name, dir + "\\Customer.ini");
                IniFileController.ReadPrivateProfileString("Customer", "Tel", "", ref tel, dir + "/Customer.ini");
                uint ret = IniFileController.ReadPrivateProfileString("Customer", "Fax", "none", ref fax, dir + "/Customer.ini");
                Assert.Equal("Hanako", name);
                Assert.Equal("0123", tel);
                Assert.Equal("none", fax);
                Assert.Equal(4u, ret);
                Assert.Single(Directory.GetFiles(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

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
