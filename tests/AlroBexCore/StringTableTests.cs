/*
 * Writes an id-to-text table to a temporary XML file with StringTableController and loads it back
 * through the StringTable singleton. It expects each id's text, and null for an id not in the
 * file. DeleteInstance clears the singleton both before loading and afterwards.
 */
using System.IO;
using AlroBex.Core;
using Xunit;

namespace Tests.AlroBexCore
{
    public class StringTableTests
    {
        [Fact]
        public void StringTableWrittenByTheControllerAnswersById()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var table = new SerializableDictionary<int, string>();
            table[100] = "はい";
            table[200] = "Cancel";
            StringTableController.Write(path, table);
            try
            {
                StringTable.DeleteInstance();
                var st = StringTable.CreateInstance(path);
                Assert.Equal("はい", st.GetString(100));
                Assert.Equal("Cancel", st.GetString(200));
                Assert.Null(st.GetString(300));
            }
            finally
            {
                StringTable.DeleteInstance();
                File.Delete(path);
            }
        }
    }
}
