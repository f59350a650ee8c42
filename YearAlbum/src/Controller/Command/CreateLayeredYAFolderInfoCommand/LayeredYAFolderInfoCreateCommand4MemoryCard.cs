/*
 * Builds the folder tree node for memory cards: a root whose label comes from a string table
 * entry, with one child per drive of type Removable. Each child uses the drive name as both its
 * label and its physical path. Any exception is logged and rethrown as a fatal
 * ServiceAppException, and the start and end debug lines are written whatever the outcome.
 */
using YearAlbum.Model;
using YearAlbum.Utility;

using System;
using AlroBex.Core;
using ServiceApp.Common.Exception;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand {

    /// <summary>
    /// メモリーカードドライブ用のLayeredYAFolderInfo作成コマンド
    /// </summary>
    internal class LayeredYAFolderInfoCreateCommand4MemoryCard : BaseLayeredYAFolderInfoCreateCommand {

        #region Override
        /// <summary>
        /// コマンドを実行する
        /// </summary>
        public override LayeredYAFolderInfo Create() {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogStart);

            try {
                var result = new LayeredYAFolderInfo();
                // Only the root's label is set here; no physical path is given to it.
                result.DisplayName = AlroBex.Core.StringTable.GetInstance().GetString(1107);

                var driveList = DirectoryUtility.GetDriveInfoByDriveType(System.IO.DriveType.Removable);
                if (driveList.Count == 0) {
                    // With no removable drives, callers still get the labelled root, just without
                    // children, rather than null.
                    return result;
                }

                foreach (var drive in driveList) {
                    var li = new LayeredYAFolderInfo();
                    li.DisplayName = drive.Name;
                    // The same drive name serves as label and path, so a drive reported as "E:\"
                    // shows and opens as "E:\".
                    li.PhysicalPathName = drive.Name;
                    result.Children.Add(li);
                }

                return result;
            }
            catch (Exception e) {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.Message);
                // Failures from the string table or drive enumeration end up here; the original
                // exception is kept as the inner exception.
                throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Fatal, "Failed to create LayeredYAFolderInfo for memory card.", e);
            }
            finally {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.LogEnd);
            }
        }
        #endregion
    }
}
