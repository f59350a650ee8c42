/*
 * Builds the CD/DVD branch of the folder tree: a root node titled from string table entry 1108,
 * with one child for each CD-ROM drive that DirectoryUtility reports. Any failure is logged as a
 * warning and rethrown wrapped in a ServiceAppException, and the END debug line is written on
 * every exit path.
 */
using System;
using System.Collections.Generic;
using System.IO;

using NorsaVex.Interfaces;
using NorsaVex.Log;
using AlroBex.Core;
using ServiceApp.Common.Exception;
using YearAlbum.Model;
using YearAlbum.Utility;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand
{
	/// <summary>
	/// CD/DVDのLayeredYAFolderInfo情報を作成するコマンド
	/// </summary>
	internal class LayeredYAFolderInfoCreateCommand4CD : BaseLayeredYAFolderInfoCreateCommand
	{
		/// <summary>
		/// LayeredYAFolderInfo情報を作成する
		/// </summary>
		public override LayeredYAFolderInfo Create()
		{
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{

				LayeredYAFolderInfo info = new LayeredYAFolderInfo();
				info.DisplayName = StringTable.GetInstance().GetString( 1108 );

				List<DriveInfo> driveInfoList = DirectoryUtility.GetDriveInfoByDriveType( DriveType.CDRom );
				// With no drives the root is still returned, just childless, so the factory keeps
				// the CD entry rather than skipping it as null.
				if ( driveInfoList.Count == 0 )
				{
					return info;
				}

				// ドライブの分情報を作成
				foreach ( DriveInfo i in driveInfoList )
				{
					LayeredYAFolderInfo childLayeredYAFolderInfo = new LayeredYAFolderInfo();
					// The drive's root name, such as "D:\", serves as both the label and the path.
					childLayeredYAFolderInfo.DisplayName = i.Name;
					childLayeredYAFolderInfo.PhysicalPathName = i.Name;

					info.Children.Add( childLayeredYAFolderInfo );
				}

				return info;
			}
			catch ( Exception e )
			{
				LogWriterCS.Instance.WriteLog( LogLevel.WARN, e.Message );
				throw new ServiceAppException( 
					Errorlevel.UNKNOWN,
					ErrorCode.UNKNOWN,
					"Failed to create LayeredYAFolderInfo for CD/DVD.",
					e );
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.END );
			}
		}
	}
}
