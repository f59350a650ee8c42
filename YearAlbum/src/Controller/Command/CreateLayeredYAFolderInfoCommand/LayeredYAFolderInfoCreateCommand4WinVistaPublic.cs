/*
 * Builds the folder entry for the public documents location in the Windows Vista variant of the
 * base command. The display name comes from a string table entry. The physical path is the parent
 * of the folder named by the machine-wide "Common Documents" value under the Explorer Shell
 * Folders registry key. If that value cannot be read or is empty, the entry is returned without a
 * physical path. Any other exception is logged and rethrown as a ServiceAppException.
 */
using System;
using System.IO;
using Microsoft.Win32;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    class LayeredYAFolderInfoCreateCommand4WinVistaPublic
        : LayeredYAFolderInfoCreateCommand4WinVista
    {
        public override LayeredYAFolderInfo Create()
        {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER_METHOD);

            try
            {
                LayeredYAFolderInfo yaFolderInfo = new LayeredYAFolderInfo();

                // 「パブリック」
                yaFolderInfo.DisplayName = StringTable.GetInstance().GetString(1103);

                // パブリックフォルダの取得に失敗した場合は、物理パス未設定のまま戻す
                object publicDir = null;
                string publicPath = string.Empty;
                string regPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";
                string regName = "Common Documents";
                // ReadData returns false when the value cannot be read; publicPath then stays
                // empty and the early return below is taken.
                if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE, regPath, regName, RegistryValueKind.String, ref publicDir))
                {
                    publicPath = (string)publicDir;
                }

                if (string.IsNullOrEmpty(publicPath))
                {
                    return yaFolderInfo;
                }

                // C:\Users\Public\Public Documents\~にしないと、Publicが表示されないため親フォルダを使用
                DirectoryInfo di = new DirectoryInfo(publicPath);
                // For example, a registry value of C:\Users\Public\Documents gives C:\Users\Public
                // as the physical path.
                string s = di.Parent.FullName;

                yaFolderInfo.PhysicalPathName = s;

                return yaFolderInfo;
            }
            catch (Exception ex)
            {
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
                // The original exception is kept as the inner exception, so callers only have to
                // handle ServiceAppException.
                throw new ServiceAppException(Errorlevel.UNDEFINED,
                                              ErrorCode.UNDEFINED,
                                              "Failed to create public LayeredYAFolderInfo for WinVista.",
                                              ex);
            }
            finally
            {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT_METHOD);
            }
        }
    }
}
