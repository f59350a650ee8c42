/*
 * Builds a path for a new file in a folder by appending the smallest unused counter to a prefix,
 * checking the disk for each candidate in turn.
 */
using System.IO;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace TorneBex.Utility
{
    /// <summary>
    /// ファイル操作用ユーティリティクラス。
    /// </summary>
    internal class FileUtility
    {
        /// <summary>
        /// ファイルパスを作成する。
        /// </summary>
        /// <param name="folderPath">フォルダパス。</param>
        /// <param name="prefix">ファイル名接頭辞。</param>
        /// <param name="extention">ファイル拡張子。</param>
        /// <returns>ファイルパス。</returns>
        public static string CreateFilePath(string folderPath, string prefix, string extention)
        {
            string filePath = "";
            LogWriterCS.Instance.WriteLog(LogLevel.FREQUENT_LOG, LogMessage.FUNC_IN);

            try
            {
                // A missing folder or extension gives an empty path rather than an exception, and
                // a null prefix is treated as empty.
                if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(extention))
                {
                    return filePath;
                }
                if (prefix == null)
                {
                    prefix = string.Empty;
                }

                int number = 0;
                filePath = folderPath + @"\" + prefix + number + "." + extention;
                // Counts up from zero until no such file exists; for example, folder a, prefix p
                // and extension txt try a\p0.txt first, then a\p1.txt.
                while (File.Exists(filePath))
                {
                    ++number;
                    filePath = folderPath + @"\" + prefix + number + "." + extention;
                }

                return filePath;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.FREQUENT_LOG, LogMessage.FUNC_OUT);
            }
        }
    }
}
