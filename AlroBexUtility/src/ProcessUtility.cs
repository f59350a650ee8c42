/*
 * Reads facts about the running executable from the current AppDomain: its base folder, which can
 * become the working folder, and its configuration file name.
 */
using System;
using System.IO;

namespace AlroBex.Utility
{
    /// <summary>
    /// 実行中のプロセス(exe)に関する処理
    /// </summary>
    public static class ProcessUtility
    {
        /// <summary>
        /// カレントフォルダを exe のフォルダにし、変更前のカレントフォルダを返す
        /// </summary>
        public static string SetCurrentDirectoryAtInstallFolder()
        {
            string current = Directory.GetCurrentDirectory();
            // Relative paths resolve against the install folder afterwards. Callers pass the
            // returned value to Directory.SetCurrentDirectory to restore the old folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            return current;
        }

        /// <summary>
        /// exe の構成ファイル名 (例: YearAlbum.exe.config)
        /// </summary>
        public static string GetProcessConfigFileName()
        {
            // ConfigurationFile is a full path; only the file name is returned.
            return Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }
    }
}
