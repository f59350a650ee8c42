/*
 * Builds a two-level folder tree. The root node stands for the user's Libraries folder under the
 * roaming application-data folder, and it gets one child for each of the documents, pictures,
 * videos and music folders that exists on disk, in that order.
 */
using System;
using System.IO;
using YearAlbum.Model;

namespace YearAlbum.Utility
{
    /// <summary>
    /// Windows のライブラリ（ドキュメント・ピクチャ・ビデオ・ミュージック）
    /// </summary>
    internal static class LibraryUtility
    {
        /// <summary>
        /// ライブラリのフォルダ情報。各ライブラリは既定の保存先フォルダで表し、存在しないものは含めない
        /// </summary>
        internal static LayeredYAFolderInfo GetLibraries()
        {
            string librariesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Windows\Libraries");
            LayeredYAFolderInfo libraries = new LayeredYAFolderInfo();
            // DirectoryInfo.Name takes only the last path segment and does not need the directory
            // to exist, so the root is named even when the folder is absent.
            libraries.DisplayName = new DirectoryInfo(librariesPath).Name;
            libraries.PhysicalPathName = librariesPath;

            Environment.SpecialFolder[] folders = { Environment.SpecialFolder.MyDocuments, Environment.SpecialFolder.MyPictures, Environment.SpecialFolder.MyVideos, Environment.SpecialFolder.MyMusic };
            foreach (Environment.SpecialFolder folder in folders)
            {
                string path = Environment.GetFolderPath(folder);
                // An empty path from GetFolderPath, or one that no longer exists, adds no child,
                // so the root can end up with no children at all.
                if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                {
                    continue;
                }
                LayeredYAFolderInfo library = new LayeredYAFolderInfo();
                library.DisplayName = new DirectoryInfo(path).Name;
                library.PhysicalPathName = path;
                libraries.Children.Add(library);
            }
            return libraries;
        }
    }
}
