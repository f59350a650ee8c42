/*
 * Checks that two files hold the same content by hashing each with one shared CRC32 algorithm and
 * comparing the hex strings. GetHash runs under a named global mutex, so hashing is serialized
 * across threads and across processes using the same name.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace RenderServer.Utility {
    /// <summary>
    /// 整合性確認クラス
    /// 
    /// static bool CrcVerify(path, path) ...CRC32照合
    /// </summary>
    public class Verifier {
        //CRC32ハッシュ化用
        private static readonly HashAlgorithm Crc32 = new PhotographyTerminal.Common.CrcVerify();

        //Mutex制御用
        private static readonly Mutex _mutex
                    = new Mutex(false, "Global\\{570B3A96-BA66-4e8f-82DB-A85D495E980E}");

        //============================
        //CRC32ハッシュ照合による確認
        public static bool CrcVerify(string srcFilePath, string dstFilePath)
        {
            try {
                string srcHash = GetHash(srcFilePath);
                string dstHash = GetHash(dstFilePath);
                return (srcHash.Equals(dstHash));
            }
            catch(Exception) {
                // Any failure, such as a missing or locked file, counts as a mismatch instead of
                // propagating.
                return false;
            }
        }

        //============================
        //CRC32ハッシュ化
        private static string GetHash(string path)
        {
            _mutex.WaitOne();
            try {
                using (FileStream fs = new FileStream(
                                path, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    string hash = string.Empty;
                    var bytes = Crc32.ComputeHash(fs);
                    // Each byte becomes two lowercase hex digits, e.g. bytes 0x0A, 0xFF give
                    // "0aff".
                    hash = bytes.Aggregate(hash,
                           (c, b) => c += b.ToString("x2"));
                    return hash;
                }
            }
            finally {
                // Released in finally, so an open or read failure does not leave the mutex held.
                _mutex.ReleaseMutex();
            }
        }
    }
}
