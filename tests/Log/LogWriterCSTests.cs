/*
 * Writes a warning with a unique text and a fatal message through the LogWriterCS singleton. It
 * then reads every .log file in the application-data log folder, starting from the line that ends
 * with that text.
 */
using System;
using System.IO;
using System.Linq;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using Xunit;

namespace Tests.Log
{
    public class LogWriterCSTests
    {
        [Fact]
        public void WriteLogAppendsTimeLevelAndTextToTheLogFolderTheConfigPopupZips()
        {
            string text = "log test " + Guid.NewGuid();
            LogWriterCS.Instance.Initialize();
            LogWriterCS.Instance.WriteLog(LogLevel.WARNING, text);
            LogWriterCS.Instance.WriteLog(LogLevel.LL_FATAL, LogMessage.MC006_START);

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DRAVONOR", "YearAlbum", "Log");
            // Lines are split at tabs; the asserts read the four fields as time, level, thread and
            // text.
            string[][] lines = Directory.GetFiles(folder, "*.log").SelectMany(File.ReadAllLines)
                .SkipWhile(l => !l.EndsWith(text)).Select(l => l.Split('\t')).ToArray();
            // Tests running alongside log too: the second line is the next one of this thread.
            lines = lines.Where(f => f.Length == 4 && f[2] == lines[0][2]).Take(2).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.True(DateTime.Now - DateTime.ParseExact(lines[0][0], "yyyy/MM/dd HH:mm:ss.fff", null) < TimeSpan.FromMinutes(1));
            Assert.Equal(new[] { "WARN", text }, new[] { lines[0][1], lines[0][3] });
            // The message enum is written by its name, and the levels as WARN and FATAL.
            Assert.Equal(new[] { "FATAL", "MC006_START" }, new[] { lines[1][1], lines[1][3] });
        }
    }
}
