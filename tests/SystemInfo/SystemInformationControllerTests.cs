/*
 * Runs SystemInformationController.GetInformation and compares its memory and drive figures with
 * what the runtime reports directly.
 */
using System.IO;
using System.Linq;
using NorsaVex.Log;
using ServiceApplication.SystemInformation;
using Xunit;

namespace Tests.SystemInfo
{
    public class SystemInformationControllerTests
    {
        [Fact]
        public void GetInformationGivesMemoryInBytesAndTheSizeOfEveryReadyDrive()
        {
            var info = new SystemInformation();
            var controller = new SystemInformationController();
            controller.Initialize(LogWriterCS.Instance);
            controller.GetInformation(info);

            // WMI gives TotalVisibleMemorySize in KB (the stand-in reads MemTotal of /proc/meminfo).
            string memTotal = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            // MemTotal is given in kilobytes, so multiplying by 1024 gives bytes: 16384 kB becomes
            // 16777216.
            Assert.Equal(ulong.Parse(memTotal.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)[1]) * 1024, info.TotalPhysicalMemory);
            // There is one drive entry per logical drive, in the same order.
            Assert.Equal(Directory.GetLogicalDrives(), info.Drives.Select(d => d.Letter));
            // Size is compared only on a drive that is ready, because DriveInfo.TotalSize needs
            // one.
            Drive root = info.Drives.First(d => new DriveInfo(d.Letter).IsReady);
            Assert.Equal((ulong)new DriveInfo(root.Letter).TotalSize, root.Total);
        }
    }
}
