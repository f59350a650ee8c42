/*
 * Offers two static helpers: one lists the mounted drives of a given type whose top-level folders
 * can be read, sorted by name; the other decides whether a folder stays hidden from the user, by
 * exact full-path match or by any shared attribute bit. Both log Debug start and end entries, and
 * the folder check answers true on any exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorsaVex.Log;
using ServiceApp.Common.Exception;

namespace YearAlbum.Utility
{
    class DirectoryUtility
    {
        /// <summary>
        /// 指定されたタイプの接続されているドライブを取得し、ドライブ名でソート（昇順）します。
        /// アクセス権のないドライブや、空のドライブを除外します。
        /// </summary>
        /// <param name="driveType">ドライブタイプ</param>
        /// <returns>取得したドライブ</returns>
        public static List<DriveInfo> GetDriveInfoByDriveType(DriveType driveType)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);

            // The finally writes the End entry on every return and on any exception that escapes.
            try
            {
                // 処理に必要なドライブのみ抽出する
                var waitingDriveList = DriveInfo.GetDrives()
                    .Where(driveInfo => (driveInfo.DriveType == driveType) && Directory.Exists(driveInfo.Name)) 
                    .ToArray();

                List<DriveInfo> driveInfos = new List<DriveInfo>();

                foreach (var waitingDrive in waitingDriveList)
                {
                    // 次の処理でエラーが発生することがあるので先に調査しておく。
                    // ドライブ構造取得用
                    DirectoryInfo drive = null;

                    try
                    {
                        // フォルダ情報取得処理
                        try
                        {
                            // Called only for its exception: a drive the process may not read
                            // throws UnauthorizedAccessException here or in the GetDirectories
                            // call below, and is skipped; any other exception from these calls
                            // leaves the method.
                            Directory.GetAccessControl(waitingDrive.Name);
                        }
                        // Mono reads no access control lists off Windows: the listing below still
                        // finds a drive without rights.
                        catch (PlatformNotSupportedException)
                        {
                        }
                        // ドライブの実態を取得する
                        drive = new DirectoryInfo(waitingDrive.Name);
                        // ドライブの構造を取得する
                        drive.GetDirectories();
                    }
                    //権限不足の時、処理を行わずループ次に進む
                    catch (UnauthorizedAccessException)
                    {
                        // 権限不足なドライブは対象外なのでコンテニュー
                        continue;
                    }

                    driveInfos.Add(waitingDrive);
                }

                if (driveInfos.Count > 0)
                {
                    // Sorts by Name with culture-aware string comparison, so C:\ comes before D:\;
                    // with no readable drive the sort is skipped and an empty list, never null, is
                    // returned.
                    driveInfos.Sort(( driveInfoA, driveInfoB) =>
                    {
                        return driveInfoA.Name.CompareTo(driveInfoB.Name);
                    });
                }

                return driveInfos;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// Tests names first, with an exact, case-sensitive match on FullName, then attributes; a
        /// null list skips its test, so with both lists null the result is false.
        /// </summary>
        public static bool IsInvisibleFolder(DirectoryInfo folder, List<string> invisibleFolderNameList, List<FileAttributes> invisibleFolderTypeList)
        {
            LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                // 表示対象外フォルダの設定値参照
                bool isInvisible = false;

                // 表示対象外フォルダ名チェック
                if (invisibleFolderNameList != null)
                {
                    isInvisible = invisibleFolderNameList.Contains(folder.FullName);
                }
                // 表示対象外フォルダ属性（ファイル属性値をビット比較）
                if (!isInvisible && invisibleFolderTypeList != null)
                {
                    // A folder with Hidden | Directory attributes and a list holding Hidden gives
                    // a nonzero AND, so it counts as invisible.
                    isInvisible = invisibleFolderTypeList.Any((ftype) => ((ftype & folder.Attributes) != 0));
                }

                return isInvisible;
            }
            //エラー出力
            catch (Exception e)
            {
                // Any exception, such as one from a null folder while a list is given, is logged
                // at Fatal and answered with true, so the folder stays out of view instead of
                // failing the caller.
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, e.ToString());

                if (folder != null)
                {
                    LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Fatal, "Failed Library folder:" + folder.ToString());
                }

                // フォルダに対してアクセスできない等の場合は、
                // ユーザには閲覧させない。
                return true;
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.End);
            }
        }

    }
    
}
