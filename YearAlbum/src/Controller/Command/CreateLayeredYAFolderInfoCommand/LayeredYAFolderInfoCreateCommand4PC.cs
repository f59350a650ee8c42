/*
 * Builds the folder tree the PC side offers for browsing: a root node with a localized label, a
 * desktop node, zero or more user/public nodes from version-specific commands, and a "computer"
 * node listing drives. Create drives the whole process and calls the two private helpers for the
 * desktop and computer nodes. Environment.OSVersion is read twice, once in Create to choose the
 * version-specific commands and once in the computer helper to decide whether that node exists and
 * which label it gets. Each method logs its start, and logs its end in finally, so the end is
 * logged even when it throws. Unexpected exceptions are logged and rethrown as a
 * ServiceAppException at RETRY level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlroBex.Core;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using YearAlbum.Utility;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
    /// <summary>
    /// PC用YAフォルダ情報作成コマンドクラス
    /// </summary>
    internal class LayeredYAFolderInfoCreateCommand4PC : BaseLayeredYAFolderInfoCreateCommand
    {
        /// <summary>
        /// YAフォルダ情報を作成する。
        /// </summary>
        /// <returns>YAフォルダ情報</returns>
        public override LayeredYAFolderInfo Create()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Method, NorsaVex.Interfaces.LogMessage.Start);

            try
            {
                //YAフォルダ情報作成          
                LayeredYAFolderInfo layeredYAFolderInfo = new LayeredYAFolderInfo();            
                // Children are appended below in display order, so their position in this list is
                // the order they appear under the root.
                layeredYAFolderInfo.DisplayName = StringTable.GetInstance().GetString(1100);

                // 「デスクトップ」を取得
                LayeredYAFolderInfo layeredYAFolderInfoDesktop = this.CreateDesktopLayeredYAFolderInfo();
                // Desktop is always added and starts at index 0; only the computer node, when
                // inserted at the front later, can move it to second place.
                layeredYAFolderInfo.Children.Add(layeredYAFolderInfoDesktop);
                
                // The list stays empty on a non-NT platform or an unmatched version, and then the
                // root holds only desktop and possibly computer.
                List<ICreateLayeredYAFolderInfoCommand> listCreateLayeredYAFolderInfoCommand = new List<ICreateLayeredYAFolderInfoCommand>();

                // OSバージョン取得
                OperatingSystem operatingSystem = Environment.OSVersion;

                // OSがWindowsの場合
                if (PlatformID.Win32NT == operatingSystem.Platform)
                {
                    // Major and minor together choose the commands; for example 6.1 selects the
                    // Windows 7 command and 6.3 selects none.
                    int major = operatingSystem.Version.Major;
                    int minor = operatingSystem.Version.Minor;

                    switch (major)
                    {
                        // メジャーバージョンが5の場合
                        case 5:
                            {
                                // バージョン5.1(Windows XP)の場合
                                if (1 == minor)
                                {
                                    // This break leaves the switch early; the break after the
                                    // block handles the other 5.x versions, which add no command.
                                    listCreateLayeredYAFolderInfoCommand.Add(new LayeredYAFolderInfoCreateCommand4WinXP());
                                    break;
                                }
                            }
                            break;

                        // メジャーバージョンが6の場合
                        case 6:
                            // Only minors 0 to 2 add commands; any other minor, and any major
                            // besides 5 or 6, leaves the list unchanged.
                            switch (minor)
                            {
                                // バージョン6.0(Windows Vista)の場合
                                case 0:
                                    // Vista gets two commands, user then public, so those children
                                    // appear in that order.
                                    listCreateLayeredYAFolderInfoCommand.Add(new LayeredYAFolderInfoCreateCommand4WinVistaUser());
                                    listCreateLayeredYAFolderInfoCommand.Add(new LayeredYAFolderInfoCreateCommand4WinVistaPublic());
                                    break;

                                // バージョン6.1(Windows 7)の場合
                                case 1:
                                    listCreateLayeredYAFolderInfoCommand.Add(new LayeredYAFolderInfoCreateCommand4Win7());
                                    break;

                                // バージョン6.2(Windows 8)の場合
                                case 2:
                                    listCreateLayeredYAFolderInfoCommand.Add(new LayeredYAFolderInfoCreateCommand4Win8());
                                    break;
                            }
                            break;
                    }
                }

                // Commands run in list order, and a command that returns null adds no child, so an
                // unavailable user or public folder is simply left out.
                foreach (ICreateLayeredYAFolderInfoCommand createLayeredYAFolderInfoCommand in listCreateLayeredYAFolderInfoCommand)
                {
                    // 「ユーザー」または「パブリック」を取得
                    LayeredYAFolderInfo layeredYAFolderInfoUser = createLayeredYAFolderInfoCommand.Create();
                    if (null != layeredYAFolderInfoUser)
                    {
                        layeredYAFolderInfo.Children.Add(layeredYAFolderInfoUser);
                    }
                }

                // 「コンピュータ」を取得
                LayeredYAFolderInfo layeredYAFolderInfoComputer = this.CreateComputerLayeredYAFolderInfo();
                // The helper returns null on unsupported versions and non-NT platforms, and then
                // no computer node is shown.
                if (null != layeredYAFolderInfoComputer)
                {
                    // With MediaSelectionType 1, Insert(0) puts computer ahead of desktop; with
                    // any other value it is appended after desktop and the user/public nodes.
                    if (1 == ServiceData.GetInstance().Config.MediaSelectionType)
                    {
                        // ライブラリタブの場合は「コンピュータ」を最初に入れる
                        layeredYAFolderInfo.Children.Insert(0, layeredYAFolderInfoComputer);
                    }
                    else
                    {
                        // エクスプローラータブの場合は「コンピュータ」を最後に入れる
                        layeredYAFolderInfo.Children.Add(layeredYAFolderInfoComputer);
                    }
                }
                
                return layeredYAFolderInfo;
            }
            catch (ServiceAppException)
            {
                // Already-classified errors, including the ones the helpers wrap, pass through
                // unchanged, so they are neither wrapped twice nor logged again here.
                throw;
            }
            catch (Exception exception)
            {
                // 失敗
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, exception.Message);
                // The original exception is kept as the inner exception, so its details survive
                // the wrapping.
                throw (new ServiceAppException(Errorlevel.RETRY, ErrorCode.YEARALBUM_EX_EXCEPTION, "Failed to create LayeredYAFolderInfo for PC.", exception));
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Method, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 「デスクトップ」のYAフォルダ情報を作成する。
        /// </summary>
        /// <returns>「デスクトップ」のYAフォルダ情報</returns>
        private LayeredYAFolderInfo CreateDesktopLayeredYAFolderInfo()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Method, NorsaVex.Interfaces.LogMessage.Start);

            // The node has no children and takes its path from the system's desktop directory.
            try
            {
                // 「デスクトップ」
                return new LayeredYAFolderInfo
                {
                    DisplayName = StringTable.GetInstance().GetString(1101),
                    PhysicalPathName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
                };
            }
            catch (Exception exception)
            {
                // 失敗
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, exception.Message);
                // The helper wraps every failure itself, so in Create it reaches the
                // ServiceAppException catch and is rethrown unchanged.
                throw (new ServiceAppException(Errorlevel.RETRY, ErrorCode.YEARALBUM_EX_EXCEPTION, "Failed to create desktop LayeredYAFolderInfo for PC.", exception));
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Method, NorsaVex.Interfaces.LogMessage.End);
            }
        }

        /// <summary>
        /// 「コンピュータ」のYAフォルダ情報を作成する。
        /// </summary>
        /// <returns>「コンピュータ」のYAフォルダ情報</returns>
        private LayeredYAFolderInfo CreateComputerLayeredYAFolderInfo()
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Method, NorsaVex.Interfaces.LogMessage.Start);

            // Null means no computer node, while a returned node is added even when it has no
            // drive children.
            try
            {
                // 「コンピュータ」
                LayeredYAFolderInfo layeredYAFolderInfo = new LayeredYAFolderInfo();

                // OSバージョン取得
                OperatingSystem operatingSystem = Environment.OSVersion;

                // OSがWindowsの場合
                if (PlatformID.Win32NT == operatingSystem.Platform)
                {
                    // Only 5.1 and 6.0 to 6.2 get a label here; other 5.x and 6.x versions return
                    // null.
                    int major = operatingSystem.Version.Major;
                    int minor = operatingSystem.Version.Minor;

                    switch (major)
                    {
                        // メジャーバージョンが5の場合
                        case 5:
                            // バージョン5.1(Windows XP)の場合
                            if (1 == minor)
                            {
                                layeredYAFolderInfo.DisplayName = StringTable.GetInstance().GetString(1105);
                            }
                            else
                            {
                                // 上記以外の場合
                                return null;
                            }
                            break;

                        // メジャーバージョンが6の場合
                        case 6:
                            // Vista, 7 and 8 share one label, while XP uses a different string.
                            switch (minor)
                            {
                                // バージョン6.0(Windows Vista)、
                                // バージョン6.1(Windows 7)、
                                // バージョン6.2(Windows 8)の場合
                                case 0:
                                case 1:
                                case 2:
                                    layeredYAFolderInfo.DisplayName = StringTable.GetInstance().GetString(1106);
                                    break;

                                default:
                                    return null;
                            }
                            break;

                        // Any major other than 5 or 6 continues to the drive listing without a
                        // DisplayName being assigned.
                        default:
                            break;
                    }
                }
                else
                {
                    // Windows以外の場合
                    return null;
                }

                // ドライブ一覧取得
                List<DriveInfo> listFixedDrive = DirectoryUtility.GetDriveInfoByDriveType(DriveType.Fixed);
                // Both drive lists come from the same utility, filtered by drive type; removable
                // and optical drives are not requested.
                List<DriveInfo> listNetworkDrive = DirectoryUtility.GetDriveInfoByDriveType(DriveType.Network);
                // With neither fixed nor network drives, the labeled node is returned with no
                // children rather than null.
                if (0 == listFixedDrive.Count && 0 == listNetworkDrive.Count)
                {
                    // HDDドライブもネットワークドライブもない場合はYA情報のみ返す。
                    return layeredYAFolderInfo;
                }

                // Fixed drives come first in the merged list, so the sort below is what
                // interleaves network drives by letter.
                List<DriveInfo> listDrive = listFixedDrive.Union(listNetworkDrive).ToList();
                // ドライブ名が英数字順になっていない場合は並び替えを行う
                listDrive.Sort((driveInfoA, driveInfoB) => driveInfoA.Name.CompareTo(driveInfoB.Name));
                foreach (DriveInfo driveInfo in listDrive)
                {
                    LayeredYAFolderInfo driveLayeredYAFolderInfo = new LayeredYAFolderInfo();
                    driveLayeredYAFolderInfo.DisplayName = driveInfo.Name;
                    // The drive root name, such as C:\, serves as both the label and the path, so
                    // selecting the node browses from the drive root.
                    driveLayeredYAFolderInfo.PhysicalPathName = driveInfo.Name;
                    layeredYAFolderInfo.Children.Add(driveLayeredYAFolderInfo);
                }

                return layeredYAFolderInfo;
            }
            catch (Exception exception)
            {
                // 失敗
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, exception.Message);
                // Failures while reading OS or drive information are logged and wrapped, so Create
                // passes them on without wrapping them again.
                throw (new ServiceAppException(Errorlevel.RETRY, ErrorCode.YEARALBUM_EX_EXCEPTION, "Failed to create computer LayeredYAFolderInfo for PC.", exception));
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Method, NorsaVex.Interfaces.LogMessage.End);
            }
        }
    }
}
