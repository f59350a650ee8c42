/*
 * Deletes folders and files and reads the hidden attribute, turning the common IO and
 * access-denied failures of deletion into a false return instead of an exception.
 */
using System;
using System.IO;

namespace AlroBex.Utility
{
    /// <summary>
    /// ファイル・フォルダの削除と属性確認
    /// </summary>
    public static class IOController
    {
        /// <summary>
        /// フォルダを中身ごと削除する。無いフォルダは削除済みとして true、削除できなければ false。
        /// </summary>
        public static bool DeleteFolder(string path)
        {
            try
            {
                // Directory.Exists is false for a null, empty or missing path, so all of these
                // return true without deleting anything.
                if (Directory.Exists(path))
                {
                    // Recursive delete, so files and subfolders go with the folder.
                    Directory.Delete(path, true);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダ配下のファイルをすべて削除する(フォルダは残す)。一つでも削除できなければ false。
        /// </summary>
        public static bool DeleteAllFilesInFolder(string path)
        {
            bool result = true;
            // Only files are listed, at every depth, so subfolders survive. There is no catch
            // here, so a missing path throws out of this method.
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                // The non-short-circuit &= keeps deleting after a failure, so every file is tried
                // and one failure still yields false.
                result &= DeleteFile(file);
            }
            return result;
        }

        /// <summary>
        /// ファイル(または空のフォルダ)を削除する。削除できなければ false。
        /// </summary>
        public static bool DeleteFile(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    // Non-recursive, so a folder that is not empty raises IOException and the
                    // method returns false.
                    Directory.Delete(path);
                }
                else if (File.Exists(path))
                {
                    File.Delete(path);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// 隠しファイル(隠しフォルダ)なら true
        /// </summary>
        public static bool IsHidden(string path)
        {
            // File.GetAttributes throws for a path that does not exist, so callers must check
            // existence first.
            return (File.GetAttributes(path) & FileAttributes.Hidden) == FileAttributes.Hidden;
        }
    }
}
