/*
 * Lists the files in one directory that match a wildcard pattern, up to a caller-given limit, by
 * calling the Win32 FindFirstFile/FindNextFile functions through P/Invoke. Directory entries are
 * skipped, subdirectories are not entered, and each result is dirPath joined with the found name.
 * The find handle is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace RenderServer.Utility
{
    public class FileSearcher
    {
        /// <summary>
        /// Native declarations, with the struct layout and the Unicode char set matching the
        /// wide-character Win32 find API.
        /// </summary>
        private class Win32native
        {
            private const int MAX_PATH = 260;
            private const int MAX_ALTERNATE = 14;

            internal struct FILETIME
            {
                public uint dwLowDateTime;
                public uint dwHighDateTime;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            internal struct WIN32_FIND_DATA
            {
                public FileAttributes dwFileAttributes;
                public FILETIME ftCreationTime;
                public FILETIME ftLastAccessTime;
                public FILETIME ftLastWriteTime;
                public uint nFileSizeHigh;
                public uint nFileSizeLow;
                public uint dwReserved0;
                public uint dwReserved1;
                /// <summary>
                /// Fixed-length inline buffers: 260 characters for the long file name and 14 for
                /// the short alternate name.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
                public string cFileName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ALTERNATE)]
                public string cAlternate;
            }

            [DllImport("kernel32", CharSet = CharSet.Unicode)]
            internal static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

            [DllImport("kernel32", CharSet = CharSet.Unicode)]
            internal static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

            [DllImport("kernel32.dll")]
            internal static extern bool FindClose(IntPtr hFindFile);
        }

        /// <summary>
        /// 指定フォルダ内のファイルを検索します
        /// </summary>
        /// <param name="dirPath">検索対象のフォルダパス</param>
        /// <param name="filePattern">検索対象のファイル名(ワイルドカード可能)</param>
        /// <param name="searchLimitCount">検索結果の最大数</param>
        /// <returns></returns>
        public static string[] Search(string dirPath, string filePattern, int searchLimitCount)
        {
            // -1 is the invalid handle value that FindFirstFile returns when nothing matches or
            // the directory does not exist, which leaves the result empty.
            IntPtr hFindFile = new IntPtr(-1);
            Win32native.WIN32_FIND_DATA findData;
            IntPtr findHandle = IntPtr.Zero;
            // Initial capacity is half the limit, so a limit of 0 or 1 gives capacity 0. A
            // negative limit makes the List constructor throw ArgumentOutOfRangeException.
            var results = new List<string>(searchLimitCount / 2);

            try
            {
                findHandle = Win32native.FindFirstFile(Path.Combine(dirPath, filePattern), out findData);
                if (findHandle != hFindFile)
                {
                    do
                    {
                        // Directory entries, including "." and "..", are neither returned nor
                        // counted toward the limit.
                        if ((findData.dwFileAttributes & FileAttributes.Directory) != FileAttributes.Directory)
                        {
                            results.Add(Path.Combine(dirPath, findData.cFileName));
                            // The check runs after the add, so a limit of zero or less still
                            // returns the first matching file.
                            if (results.Count >= searchLimitCount)
                            {
                                break;
                            }
                        }
                    } while (Win32native.FindNextFile(findHandle, out findData));
                }
            }
            finally
            {
                // Runs even when the handle is the invalid value, and the result of FindClose is
                // ignored.
                Win32native.FindClose(findHandle);
            }

            return results.ToArray();
        }
    }
}
