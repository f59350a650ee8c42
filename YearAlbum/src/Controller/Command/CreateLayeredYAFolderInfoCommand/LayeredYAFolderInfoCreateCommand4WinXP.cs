/*
 * Builds the LayeredYAFolderInfo used on Windows XP, taking its display name from string table
 * entry 1102 and its physical path from the current user's Personal (My Documents) folder, with
 * debug logging around the call and any failure logged and rethrown as a ServiceAppException.
 */
using System;
using AlroBex.Core;
using ServiceApp.Common.Exception;
using YearAlbum.Model;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// WinXP用の空の LayeredYAFolderInfo を作成する
    /// </summary>
    class LayeredYAFolderInfoCreateCommand4WinXP : BaseLayeredYAFolderInfoCreateCommand
    {
        /// <summary>
        /// LayeredYAFolderInfo を作成する
        /// </summary>
        /// <returns>表示名とマイドキュメントのパスを設定した LayeredYAFolderInfo</returns>
        public override LayeredYAFolderInfo Create()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodStartLog);
            try
            {
                // Both values are looked up again on each call; if either lookup throws, control
                // goes to the catch below and no object is returned.
                return new LayeredYAFolderInfo
                {
                    DisplayName = StringTable.GetInstance().GetString(1102),
                    PhysicalPathName = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                };
            }
            catch (Exception e)
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.Message);
                // ServiceAppException 型でハンドリングできるのは現在のスコープでの呼び出し元まで。
                // 呼び出し元より上でハンドリングしている場合正しく動作しないので、ここでもう一度包み直している。
                throw new ServiceAppException(Errorlevel.X_Critical, ErrorCode.X_Unknown, "Failed to create LayeredYAFolderInfo for WinXP.", e);
            }
            finally
            {
                // Runs after both the return and the rethrow, so the end log is always written.
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.MethodEndLog);
            }
        }
    }
}
