/*
 * Builds a LayeredYAFolderInfo for the current user. The display name is the login user name, and
 * the physical path is the parent of the user's Personal (Documents) folder. Any failure is logged
 * and rethrown as a ServiceAppException, and trace logs mark the start and the stop of the work.
 */
using System;
using YearAlbum.Model;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// テンプレートデータフォルダ情報作成コマンドWindowsVistaユーザー
    /// </summary>
    class LayeredYAFolderInfoCreateCommand4WinVistaUser : LayeredYAFolderInfoCreateCommand4WinVista
    {
        public override LayeredYAFolderInfo Create()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MBD_JUNIT_METHOD_START);

            try
            {
                LayeredYAFolderInfo layeredYAFolderInfo = new LayeredYAFolderInfo();
                layeredYAFolderInfo.DisplayName = Environment.UserName;

                string personalFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                System.IO.DirectoryInfo personalDirInfo = new System.IO.DirectoryInfo(personalFolderPath);

                // The parent of Documents is usually the profile folder, so
                // C:\Users\name\Documents gives C:\Users\name. Parent is null at a drive root, so
                // reading FullName would throw and land in the catch.
                string parentFolderPath = personalDirInfo.Parent.FullName;
                layeredYAFolderInfo.PhysicalPathName = parentFolderPath;

                return layeredYAFolderInfo;
            }
            catch (Exception e)
            {
                //想定外エラーログ(ERROR) テンプレートデータフォルダ情報作成失敗　ユーザー
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, e.Message);
                // The original exception is kept as the inner exception, with ERRORSTOP level and
                // SYSTEM_EXCEPTION code.
                throw new ServiceAppException(Errorlevel.ERRORSTOP,
                                              ErrorCode.SYSTEM_EXCEPTION,
                                              "Failed to create user LayeredYAFolderInfo for WinVista.",
                                              e);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.MBD_JUNIT_METHOD_STOP);
            }
        }
    }
}
