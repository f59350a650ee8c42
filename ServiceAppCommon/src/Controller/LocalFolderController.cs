/*
 * Builds a list of image files from local folders, treating the configured folder set as the
 * "media". GetFileList goes through each folder in ReadImagePathList, either recursively through
 * GetFiles or top level only, and filters by extension. It skips folders that isIgnoreFolder
 * rejects by path (IgnoreFolderList) or by attribute (IgnoreFolderTypeList, which drive roots are
 * exempt from), and adds an ImageData for each path not already in the list. CancelGetFileList is
 * checked throughout, so setting it stops a scan part way and keeps the images found so far. A
 * failure on one folder or file is logged at DEBUG and skipped, while other failures become a
 * fatal ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace ServiceApp.Common.Controller
{
    public class LocalFolderController : MediaController,IFileListControllerTemplate
    {
        /// <summary>
        /// 除外パスリスト
        /// </summary>
        public List<string> IgnoreFolderList { get; set; }

        /// <summary>
        /// 除外するフォルダ属性リスト
        /// </summary>
        public List<FileAttributes> IgnoreFolderTypeList { get; set; }

        /// <summary>
        /// 検索するパス
        /// ディレクトリパスと検索方法のセットを格納すること
        /// </summary>
        public Dictionary<string, SearchOption> ReadImagePathList { get; set; }

        /// <summary>
        /// ファイル取得要求に対する停止フラグ
        /// </summary>
        private bool _cancelGetFileList;

        /// <summary>
        /// ファイル取得要求に対する停止フラグ
        /// </summary>
        public bool CancelGetFileList
        {
            // GetFileList and GetFiles read the backing field directly, so a value set here takes
            // effect at their next check.
            get { return _cancelGetFileList; }
            set { _cancelGetFileList = value; }
        }

        #region メディア管理

        /// <summary>
        /// ドライブパスが入っているなら、trueを返す。
        /// 入っていないなら、ファイルコピーできないので、falseを返す。
        /// </summary>
        /// <returns></returns>
        public bool HasMedia()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Only the presence of search folders is checked, not whether they exist; a null
                // or empty dictionary counts as no media.
                if (ReadImagePathList == null || ReadImagePathList.Count <= 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        public bool IsMediaRemoved()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                // Always reports the media as removed, since there is no physical medium to track.
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }

        }

        #endregion

        #region メディアイジェクトメソッド

        public void EjectMedia()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);
            try
            {
                try
                {
                    // Nothing is deleted or ejected; the completion callback, if one is set, is
                    // simply called with false, false.
                    if (EjectMediaCompleted != null)
                    {
                        EjectMediaCompleted(false, false);
                    }

                }
                catch (System.Exception ex)
                {
                    // An exception thrown by the callback is logged and rethrown as a fatal
                    // ServiceAppException, with the original exception as the inner one.
                    LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "EjectMedia error.", ex);
                }
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }

        }
        #endregion


        #region メディアから、イメージファイルのパスを取得する
        /// <summary>
        /// メディアから、イメージファイルのパスを取得する
        /// </summary>
        /// <param name="searchExtentions">検索拡張子</param>
        public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Enter);

            try
            {
                // This throw is inside the try, so the outer catch logs it and wraps it again in a
                // ServiceAppException with the message "media file search error.".
                if (!HasMedia())
                {
                    throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument);
                }

                // 存在する拡張子のみを指定すること
                String[] _searchExtentions = (searchExtentions == null || searchExtentions.Length == 0)
                    ? new string[] { "*" } : searchExtentions.Select(ext => "*" + ext).ToArray();

                // The patterns built above turn {".jpg", ".png"} into {"*.jpg", "*.png"}, or into
                // {"*"} when no extensions are given; findFileList is reused for each target
                // folder.
                List<string> findFileList = new List<string>();

                if (imageList == null)
                {
                    imageList = new ImageDataList();
                }

                // The outer loop visits each configured folder; its SearchOption value picks
                // between the recursive and the top-level search.
                foreach (string targetPath in ReadImagePathList.Keys)
                {
                    try
                    {
                        // Cancelling returns normally without an exception; entries already added
                        // to imageList stay there.
                        if (_cancelGetFileList)
                        {
                            return;
                        }

                        // ディレクトリの存在チェックだとより遅くなるため、IOExceptionは仕方ないものと割り切る。

                        DirectoryInfo dir = new DirectoryInfo(targetPath);

                        // An ignored target folder is skipped whole, including all its subfolders.
                        if (isIgnoreFolder(dir))
                        {
                            continue;
                        }

                        // Cleared for each target folder so that only that folder's matches reach
                        // the add loop below.
                        findFileList.Clear();

                        foreach (string searchExtention in _searchExtentions)
                        {
                            if (_cancelGetFileList)
                            {
                                return;
                            }

                            List<string> tempFileList = new List<string>();

                            // GetFiles filters by pattern while it walks the tree, and the Where
                            // below filters the result again; in the top-level branch,
                            // dir.GetFiles() lists every file, so the Where is the only filter,
                            // and the folder is listed once per pattern.
                            if (ReadImagePathList[targetPath] == SearchOption.AllDirectories)
                            {
                                GetFiles(dir, searchExtention, tempFileList);
                            }
                            // サブフォルダ不要
                            else if (ReadImagePathList[targetPath] == SearchOption.TopDirectoryOnly)
                            {
                                // サブフォルダの画像は検索しない
                                tempFileList = dir.GetFiles().Select(file => file.FullName).ToList();
                            }

                            // Example: for the pattern "*.jpg", ext becomes ".jpg", and "A.JPG" is
                            // kept because the match ignores case, while "a.jpeg" is dropped
                            // because its extension is ".jpeg".
                            if (tempFileList.Count != 0)
                            {
                                // 拡張子の指定がない場合
                                if (string.Equals(searchExtention, "*"))
                                {
                                    findFileList.AddRange(tempFileList);
                                }
                                else
                                {
                                    // Substring(1) drops the leading "*" added when the patterns
                                    // were built.
                                    string ext = searchExtention.Substring(1);
                                    findFileList.AddRange(tempFileList.Where(flPath => string.Equals(Path.GetExtension(flPath), ext, StringComparison.OrdinalIgnoreCase)));
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception while scanning this folder, such as an IOException for a
                        // missing directory, skips the add loop, so nothing collected for this
                        // folder is added; the next folder is then tried.
                        LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, ex.ToString());
                        continue;
                    }

                    foreach (string filePath in findFileList)
                    {
                        try
                        {
                            if (_cancelGetFileList)
                            {
                                return;
                            }

                            // The duplicate test is an exact, case-sensitive path comparison
                            // against the whole list, so a repeat call adds only paths it has not
                            // seen before.
                            if (imageList.List.Any(ImageData => ImageData.OriginalFilePath == filePath))
                            {
                                // 前回の処理で追加済み
                                continue;
                            }

                            ImageData imageData = new ImageData();
                            imageData.MediaData = new MediaData();

                            FileInfo file = new FileInfo(filePath);
                            imageData.OriginalFilePath = filePath;
                            // Every locally found file gets DriveIndex 1, whatever folder it came
                            // from.
                            imageData.DriveIndex = 1;
                            // FileInfo.Length is a non-negative long, so the conversion to ulong
                            // keeps the byte count unchanged.
                            imageData.FileDiskSize = Convert.ToUInt64(file.Length);
                            // メディアフォルダを検索して見つかったので現メディア
                            imageData.IsCurrentMedia = true;

                            imageList.Add(imageData);

                        }
                        catch (System.Exception ex)
                        {
                            // A file that disappears or can't be read between listing and FileInfo
                            // is logged and skipped; the remaining files are still added.
                            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, ex.ToString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.ToString());
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "media file search error.", ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.Return);
            }
        }

        /// <summary>
        /// <para>指定したフォルダ内、およびサブフォルダ内を検索し、指定した検索条件に一致するファイルを取得する</para>
        /// <para>[ c# - Filtering search returns on DirectoryInfo.GetFiles extension - Stack Overflow](http://stackoverflow.com/a/9746041)</para>
        /// </summary>
        /// <param name="dir">フォルダ情報</param>
        /// <param name="searchPattern">検索条件</param>
        /// <param name="findFiles">検索後のファイルパスリスト</param>
        private void GetFiles(DirectoryInfo dir, string searchPattern, List<String> findFiles)
        {
            // Checked on each recursive step, so a cancel stops the walk at the next folder.
            if (_cancelGetFileList)
            {
                return;
            }

            // 除外フォルダ処理
            if (isIgnoreFolder(dir))
            {
                return;
            }

            // Only this folder is searched with the pattern; the recursion below handles the
            // subfolders.
            string[] pathes = Directory.GetFiles(dir.FullName, searchPattern, SearchOption.TopDirectoryOnly);
            findFiles.AddRange(pathes);
            // If GetDirectories throws, for example when access is denied, the exception goes to
            // the caller: the catch below for nested folders, or the per-folder catch in
            // GetFileList for the top folder. Files already added stay in findFiles.
            DirectoryInfo[] dirs = dir.GetDirectories();

            foreach (DirectoryInfo di in dirs)
            {
                try
                {
                    // 再帰呼び出し
                    GetFiles(di, searchPattern, findFiles);
                }
                catch (System.Exception ex)
                {
                    // A failure in one subtree is logged, and the sibling folders are still
                    // searched.
                    LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, ex.ToString());
                }
            }
        }
        #endregion

        #region 除外フォルダ判定

        /// <summary>
        /// 除外フォルダ判定処理
        /// </summary>
        /// <param name="dir">対象ディレクトリ</param>
        /// <returns>true 除外、false 除外でない</returns>
        private bool isIgnoreFolder(DirectoryInfo dir)
        {
            // 除外フォルダチェック
            if (IgnoreFolderList != null)
            {
                // A folder matches only when its full path equals an entry, ignoring case; a
                // subfolder of a listed path is caught by the recursion instead, because its
                // parent is skipped.
                int ignoreFolderCount =
                    IgnoreFolderList.Count(ignoreFolder => String.Compare(ignoreFolder, dir.FullName, StringComparison.OrdinalIgnoreCase) == 0);
                if (ignoreFolderCount > 0)
                {
                    return true;
                }
            }

            // ルートパスは除外フォルダ判定しない
            if (isRoot(dir.FullName))
            {
                // Roots skip only the attribute test; the path list check above still applies to
                // them.
                return false;
            }

            // 除外属性チェック
            if (IgnoreFolderTypeList != null)
            {
                // An attribute entry matches only when all of its bits are set on the folder, so
                // an entry of Hidden | System requires both flags.
                int ignoreFolderTypeCount =
                    IgnoreFolderTypeList.Count(attribute => (dir.Attributes & attribute) == attribute);
                if (ignoreFolderTypeCount > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ドライブのルートパスをチェックする
        /// </summary>
        /// <param name="path">チェック対象パス</param>
        /// <returns>true ルート、false ルート以外</returns>
        private bool isRoot(string path)
        {
            // Exact string comparison: "C:\" equals its own root and counts as a root, while
            // "C:\Photos" has the root "C:\" and does not.
            if (path == Path.GetPathRoot(path))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
