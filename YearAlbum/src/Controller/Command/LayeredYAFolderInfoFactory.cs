/*
 * Turns a list of selected media kinds into folder trees: each kind picks one create command, then
 * the commands run in list order and every non-null tree is collected. A kind with no matching
 * case adds nothing, and a kind listed twice yields two commands and two trees. No exception is
 * caught here, so a command's failure propagates after the END log line is written.
 */
using System.Collections.Generic;

using ServiceApp.Common.Data;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using YearAlbum.Controller.Command.CreateLayeredYAFolderInfoCommand;
using YearAlbum.Model;

namespace YearAlbum.Controller.Command
{
	/// <summary>
	/// LayeredYAFolderInfo情報を作成するクラス
	/// </summary>
	internal class LayeredYAFolderInfoFactory
	{
		/// <summary>
		/// LayeredYAFolderInfo情報のリストを作成して返す
		/// </summary>
		/// <param name="selectMediaTypeList">スキャンするメディアの種類。</param>
		/// <returns>LayeredYAFolderInfo情報。</returns>
		public static List<LayeredYAFolderInfo> CreateLayeredYAFolderInfoList( List<YAPCSelectMediaType> selectMediaTypeList )
		{
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{
				List<LayeredYAFolderInfo> result = new List<LayeredYAFolderInfo>();

				// コマンドリスト決定
				List<ICreateLayeredYAFolderInfoCommand> commandList = new List<ICreateLayeredYAFolderInfoCommand>();
				// The result order follows selectMediaTypeList, not the order of the switch cases;
				// for example, CD then PC puts the CD tree first.
				foreach ( YAPCSelectMediaType mediaType in selectMediaTypeList )
				{
					switch ( mediaType )
					{
					case YAPCSelectMediaType.YAPCSelectMediaType_PC:
						commandList.Add( new LayeredYAFolderInfoCreateCommand4PC() );
						break;
					case YAPCSelectMediaType.YAPCSelectMediaType_MEMCARD:
						commandList.Add( new LayeredYAFolderInfoCreateCommand4MemoryCard() );
						break;
					case YAPCSelectMediaType.YAPCSelectMediaType_CD:
						commandList.Add( new LayeredYAFolderInfoCreateCommand4CD() );
						break;
					case YAPCSelectMediaType.YAPCSelectMediaType_MYPHOTOBOX:
						commandList.Add( new LayeredYAFolderInfoCreateCommand4MyPhotoBox() );
						break;
					}
				}

				// LayeredYAFolderInfo作成, NULLは無視する
				foreach ( ICreateLayeredYAFolderInfoCommand command in commandList )
				{
					LayeredYAFolderInfo info = command.Create();
					// Null results are skipped, so the returned list can be shorter than the
					// selection.
					if ( info != null )
					{
						result.Add( info );
					}
				}

				return result;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.END );
			}
		}		
	}
}
