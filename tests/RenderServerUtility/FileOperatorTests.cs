/*
 * Tests two file helpers: FileOperator.MoveFile must return true, delete the source and leave the
 * same bytes at the destination, and Verifier.CrcVerify must match equal contents and reject
 * different ones. Every test makes its own temporary files or random folder and deletes them in
 * finally, even when an assertion fails.
 */
using System.IO;
using RenderServer.Utility;
using Xunit;

namespace Tests.RenderServerUtility
{
    public class FileOperatorTests
    {
        [Fact]
        public void MoveFileCopiesWithCrcCheckThenRemovesTheSource()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string src = Path.Combine(dir, "p1.png");
                string dst = Path.Combine(dir, "out.png");
                File.WriteAllBytes(src, new byte[] { 1, 2, 3, 4, 5 });

                Assert.True(FileOperator.MoveFile(src, dst));
                Assert.False(File.Exists(src));
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(dst));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CrcVerifyTellsDifferentContentsApart()
        {
            string a = Path.GetTempFileName();
            string b = Path.GetTempFileName();
            try
            {
                File.WriteAllText(a, "123456789");
                File.WriteAllText(b, "123456789");
                Assert.True(Verifier.CrcVerify(a, b));
                // The length stays the same and only the last character changes, so the result
                // must come from the contents and not from the size.
                File.WriteAllText(b, "123456780");
                Assert.False(Verifier.CrcVerify(a, b));
            }
            finally
            {
                File.Delete(a);
                File.Delete(b);
            }
        }
    }
}
