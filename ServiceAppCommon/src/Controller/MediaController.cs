/*
 * Finds removable drives through the native EjectRemovableMediaWrapper, ejects them, and scans
 * them for files that become ImageData entries. GetDriveList is the common source of drive letters
 * for EjectMedia, GetFileList and GetPBAssist, and it returns null when the wrapper reports no
 * drives. Initialize must run before GetFileList, because the skip conditions and the existing
 * image list it stores are read there to exclude folders and files and to number drives. Public
 * methods log their start and end at Trace level and rethrow failures as fatal
 * ServiceAppException. GetDriveList, GetReadPath and MediaType are virtual, so a subclass can
 * change which drives, which folder and which media type are used.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using AlroBex.Utility;
using NorsaVex.ServiceFramework.Wrapper;

namespace ServiceApp.Common.Controller
{
	/// <summary>
	/// 外部メディア操作クラス
	/// </summary>
	public class MediaController : IFileListControllerTemplate
	{
		#region メンバ変数
		/// <summary>
		/// Selects the eject path in EjectMedia: DPC4, FYPC and YD8V74 open CD trays through MCI,
		/// and any other value uses the wrapper's eject call.
		/// </summary>
		private MediaReaderType _mediaReaderType;
		/// <summary>
		/// Each pair holds a path relative to the read folder and the folder name patterns to skip
		/// when that path exists; a key of "*" always applies.
		/// </summary>
		private List<KeyValuePair<string, string[]>> _skipReadFolderCondition;
		/// <summary>
		/// Keyed like the folder conditions; a file pattern list is used only when the folder
		/// condition with the same key matched.
		/// </summary>
		private List<KeyValuePair<string, string[]>> _skipReadFileCondition;
		/// <summary>
		/// Images already collected; only its highest DriveIndex is read, so that newly scanned
		/// drives are numbered after it.
		/// </summary>
		private ImageDataList _imageDataList;
		#endregion

		/// <summary>
		/// 外部メディア排出完了コールバックのデリゲート
		/// </summary>
		private EjectMediaCompletedDelegate _ejectMediaCompleted;

		#region 初期化
		/// <summary>
		/// コントローラ初期化
		/// </summary>
		public void Initialize(CommonData controllerInitializeData)
		{
			this._mediaReaderType = controllerInitializeData.MediaReaderType;
			// A missing condition list becomes an empty list, so GetFileList's loops see no skip
			// rules instead of a null list.
			this._skipReadFolderCondition = controllerInitializeData.Config.SkipReadFolderCondition ?? new List<KeyValuePair<string, string[]>>();
			this._skipReadFileCondition = controllerInitializeData.Config.SkipReadFileCondition ?? new List<KeyValuePair<string, string[]>>();
			this._imageDataList = controllerInitializeData.ImageDataList;
		}
		#endregion

		/// <summary>
		/// 外部メディアが挿入されているかを判定する
		/// </summary>
		public bool HasMedia()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				// Any count above zero means media is present; a failure of the native call is
				// logged and rethrown as a ServiceAppException.
				int drivecount = EjectRemovableMediaWrapper.ERM_GetRemovableDriveCount();
				bool hasMedia = drivecount > 0;
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, "HasMedia = " + hasMedia);
				return hasMedia;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "media check error.", ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 外部メディアが取り出されているかを判定する
		/// </summary>
		public bool IsMediaRemoved()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				// A ServiceAppException from HasMedia passes through unchanged; only the
				// end-of-method trace is added here.
				bool isRemoved = !this.HasMedia();
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, "IsMediaRemoved = " + isRemoved);
				return isRemoved;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 外部メディアを排出する
		/// </summary>
		public void EjectMedia()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);

			// Both flags are handed to the completion callback in finally, so they stay false when
			// no drive is found or an error occurs before they are set.
			bool hasMediaFlg = false;
			// ドライブがCDだった場合のみTrue
			bool cdTrayOpenFlg = false;

			try
			{
				// 1個でも外部メディアが見つかったか？
				int iRet;
				int errCode;
				string[] driveList = this.GetDriveList();
				if (driveList == null || driveList.Length == 0)
				{
					// Returning here still runs finally: the callback receives (false, false) and
					// the LED is not switched back to mount mode.
					return;
				}
				hasMediaFlg = true;
				errCode = 0;
				// Joins the letters back into one string, so ["G","F"] becomes "GF"; the result is
				// judged by errCode, and a nonzero code is only logged.
				iRet = EjectRemovableMediaWrapper.FYPC_LED_Blink(string.Join(null, driveList), ref errCode);
				if (errCode != 0)
				{
					LogWriterCS.Instance.WriteLog(LogLevel.Warn, "FYPC_LED_Blink error. code=" + errCode);
				}

				// CD-DVDは取出しのみ
				switch (this._mediaReaderType)
				{
					// These reader types open CD trays through MCI and skip the wrapper's eject
					// call entirely.
					case MediaReaderType.DPC4:
					case MediaReaderType.FYPC:
					case MediaReaderType.YD8V74:
						cdTrayOpenFlg = this.EjectCDDrive(driveList);
						break;
					default:
						// Only checks whether any listed drive is a CD-ROM, to report a tray
						// opening; the first match ends the scan, and a drive whose type cannot be
						// read is logged and skipped.
						foreach (string drive in driveList)
						{
							try
							{
								System.IO.DriveInfo drv = new System.IO.DriveInfo(drive);
								if (drv.DriveType == System.IO.DriveType.CDRom)
								{
									cdTrayOpenFlg = true;
									break;
								}
							}
							catch (System.Exception ex)
							{
								LogWriterCS.Instance.WriteLog(LogLevel.Trace, "Drive Type Get error");
								LogWriterCS.Instance.WriteLog(LogLevel.Trace, ex.ToString());
							}
						}

						//Wrapper向けDLLにて、外部メディアの抜き取りを実施する
						iRet = EjectRemovableMediaWrapper.ERM_EjectRemovableMedia();
						// Here success is judged by the return value, not by an error code; a
						// nonzero value is only logged.
						if (iRet != 0)
						{
							LogWriterCS.Instance.WriteLog(LogLevel.Warn, "ERM_EjectRemovableMedia error. code=" + iRet);
						}
						break;
				}
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "EjectMedia error.", ex);
			}
			finally
			{
				try
				{
					// Runs on success, on early return and on exception alike; an exception thrown
					// by the callback is logged and swallowed, so it cannot replace the original
					// error.
					if (this._ejectMediaCompleted != null)
					{
						this._ejectMediaCompleted(hasMediaFlg, cdTrayOpenFlg);
					}
				}
				catch (System.Exception ex)
				{
					LogWriterCS.Instance.WriteLog(LogLevel.Error, "EjectMediaCompleted error.");
					LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
				}
				// The LED is reset to mount mode only if at least one drive was listed, which
				// matches the blink started above.
				if (hasMediaFlg)
				{
					int iRet;
					int errCode;
					errCode = 0;
					iRet = EjectRemovableMediaWrapper.FYPC_LED_MountMode(ref errCode);
					if (errCode != 0)
					{
						LogWriterCS.Instance.WriteLog(LogLevel.Warn, "FYPC_LED_MountMode error. code=" + errCode);
					}
				}
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 外部メディア排出完了コールバック
		/// </summary>
		public EjectMediaCompletedDelegate EjectMediaCompleted
		{
			get
			{
				return this._ejectMediaCompleted;
			}
			set
			{
				this._ejectMediaCompleted = value;
			}
		}

		/// <summary>
		/// 生成済外部メディアファイルリストを取得する
		/// </summary>
		/// <param name="imageList">生成済外部メディアファイル情報リスト</param>
		/// <param name="searchExtentions">検索対象拡張子</param>
		public void GetFileList(ImageDataList imageList, params string[] searchExtentions)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				// A null list raises NullReferenceException, which the catch below wraps in a
				// ServiceAppException like any other failure.
				if (imageList == null) { throw new System.NullReferenceException("imageList"); }
				//外部メディア図内のファイルを検索する場合は、以下のDriveListを使用する。
				string[] driveList = this.GetDriveList();
				if (driveList == null || driveList.Length == 0)
				{
					LogWriterCS.Instance.WriteLog(LogLevel.Trace, "Accessible drive not found.");
					return;
				}

				// Extensions become wildcard patterns, so ".jpg" becomes "*.jpg"; with no
				// extensions a single "*" matches every file.
				string[] driveFileFilter = ((searchExtentions == null) || (searchExtentions.Length == 0)) ? new string[] { "*" }
					: searchExtentions.Select(ext => "*" + ext).ToArray();

				// ディレクトリ順にファイルを追加したいので
				// imageList に直接追加しない
				var findFilesList = new List<string>();
				int driveLength = driveList.Length;
				// Reassigned for each ready drive before its files are added, so every ImageData
				// carries its own drive's TotalSize in bytes.
				ulong mediaCapacity = 0;
				// New drives are numbered after the highest DriveIndex already in the stored list:
				// with a current maximum of 2 the first ready drive gets 3, and with an empty or
				// null list it gets 1.
				int driveIndex = this.GetCurrentDriveIndex(this._imageDataList) + 1;
				for (int driveCnt = 0; driveCnt < driveLength; driveCnt++)
				{
					string inputDriveName = driveList[driveCnt];
					System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(inputDriveName);
					string mediaName = string.Empty;
					// DriveFormat and TotalSize are only read when the drive is ready, since they
					// throw on a drive that is not ready.
					string driveLogString = string.Format("***DriveInfo*** [Name]{0} [Type]{1} [Format]{2} [TotalSize]{3} [IsReadry]{4}", 
						driveInfo.Name, driveInfo.DriveType, driveInfo.IsReady ? driveInfo.DriveFormat : string.Empty, driveInfo.IsReady ? driveInfo.TotalSize : 0L, driveInfo.IsReady);
					LogWriterCS.Instance.WriteLog(LogLevel.Info, driveLogString);

					// Drives that are not ready are logged and skipped without using up a drive
					// index.
					if (driveInfo.IsReady)
					{
						try
						{
							//外部メディアにユーザーが作成した画像ファイルがあるかを確認する
							mediaCapacity = System.Convert.ToUInt64(driveInfo.TotalSize);
							string searchFolderPath = this.GetReadPath(driveInfo);
							findFilesList.Clear();
							var ignoreFolderList = new List<string>();
							var ignoreFileList = new List<string>();
							// Builds the skip lists for this drive: each condition whose key
							// matches adds its folder patterns, plus the file patterns stored
							// under the same key, ignoring duplicates.
							foreach (var skipCondition in this._skipReadFolderCondition)
							{
								string testPath = System.IO.Path.Combine(searchFolderPath, skipCondition.Key);
								bool isMatch = false;
								// A key of "*" matches unconditionally; a key ending in a
								// backslash matches when that subfolder exists under the read
								// path; any other key matches when that file exists.
								if (string.Equals(skipCondition.Key, "*"))
								{
									isMatch = true;
								}
								else if (skipCondition.Key.EndsWith("\\"))
								{
									if (System.IO.Directory.Exists(testPath))
									{
										isMatch = true;
									}
								}
								else
								{
									if (System.IO.File.Exists(testPath))
									{
										isMatch = true;
									}
								}

								// SingleOrDefault below throws if two file conditions share this
								// key; the per-drive handler catches that exception and the whole
								// drive is skipped.
								if (isMatch)
								{
									// 除外条件に一致したフォルダが見つかったのでフォルダ除外条件に追加
									string[] addFolders = skipCondition.Value;
									if (addFolders != null)
									{
										foreach (string addFolder in addFolders)
										{
											if (!ignoreFolderList.Contains(addFolder))
											{
												ignoreFolderList.Add(addFolder);
											}
										}
									}
									// 一致した場合は、同じキーの項目を取得
									string[] addFiles = this._skipReadFileCondition.Where(keyval => string.Equals(keyval.Key, skipCondition.Key))
										.Select(keyval => keyval.Value).SingleOrDefault();
									if (addFiles != null)
									{
										foreach (string addFile in addFiles)
										{
											if (!ignoreFileList.Contains(addFile))
											{
												ignoreFileList.Add(addFile);
											}
										}
									}
								}
							}
							// Each pattern scans the whole tree again, so results are grouped by
							// pattern first and by directory order within each pattern.
							foreach (string fileFilter in driveFileFilter)
							{
								var dir = new System.IO.DirectoryInfo(searchFolderPath);
								var tempFindFilesList = new List<string>();
								this.GetFiles(dir, fileFilter, tempFindFilesList, ignoreFolderList, ignoreFileList);
								if (tempFindFilesList.Count > 0)
								{
									if (string.Equals(fileFilter, "*"))
									{
										findFilesList.AddRange(tempFindFilesList);
									}
									else
									{
										// Drops the leading '*' to get the extension, then keeps
										// only files whose extension equals it, ignoring case. The
										// file system wildcard can also match longer extensions
										// that begin with the same three characters, which this
										// check filters out.
										string ext = fileFilter.Substring(1);
										findFilesList.AddRange(tempFindFilesList.Where(flPath
											=> string.Equals(System.IO.Path.GetExtension(flPath), ext, System.StringComparison.OrdinalIgnoreCase)));
									}
								}
							}

							// ドライブ名取得フォーマットを変更
							mediaName = driveInfo.Name.Replace(@"\", null);
						}
						catch (System.Exception ex)
						{
							LogWriterCS.Instance.WriteLog(LogLevel.Trace, ex.ToString());
							// Any failure while preparing this drive drops it entirely: no files
							// are added and driveIndex is not advanced.
							continue;
						}

						// A file that fails, for example one removed since the scan, is logged and
						// skipped; the rest of the drive is still added.
						foreach (string filePath in findFilesList)
						{
							try
							{
								ImageData inputImageData = new ImageData();
								inputImageData.MediaData = new MediaData();

								//メディア上ファイルのデータ
								var fileInfo = new System.IO.FileInfo(filePath);

								//入力データに設定する
								inputImageData.OriginalFilePath = filePath;
								// Every file from the same drive shares one index, even when some
								// of its files are skipped.
								inputImageData.DriveIndex = driveIndex;
								inputImageData.FileDiskSize = System.Convert.ToUInt64(fileInfo.Length);
								inputImageData.IsCurrentMedia = true;

								inputImageData.MediaData.Type = this.MediaType;
								inputImageData.MediaData.MediaCapacity = mediaCapacity;
								// For RemovableMedia the name is the drive name without
								// backslashes, so "F:\" becomes "F:"; other types take the
								// configured InputMedia entry indexed by the enum's integer value.
								if (inputImageData.MediaData.Type == MediaType.RemovableMedia)
								{
									//ユーザー指定のメディアならばドライブ名を登録する
									inputImageData.MediaData.MediaName = mediaName;
								}
								else
								{
									//それ以外のメディアならば設定ファイルに記載の名称を登録する
									inputImageData.MediaData.MediaName = CommonData.GetInstance().Config.InputMedia[(int)inputImageData.MediaData.Type];
								}

								

								//リストに登録する
								imageList.Add(inputImageData);
							}
							catch (System.Exception ex)
							{
								LogWriterCS.Instance.WriteLog(LogLevel.Trace, ex.ToString());
								continue;
							}
						}
						// Advanced once for each drive that got past the scan, whether or not it
						// yielded files.
						driveIndex++;
					}
				}
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
				// Failures not handled per drive or per file end the whole search here, for
				// example a null imageList or a DriveInfo error.
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "media file search error.", ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// PBAssistフォルダ内のファイル一覧を抽出する
		/// </summary>
		/// <param name="searchExtentions">検索対象拡張子</param>
		/// <returns>PBAssistフォルダ内のファイル一覧</returns>
		public List<ImageDataList> GetPBAssist(params string[] searchExtentions)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				//外部メディア図内のファイルを検索する場合は、以下のDriveListを使用する。
				string[] driveList = this.GetDriveList();
				if (driveList == null || driveList.Length == 0)
				{
					LogWriterCS.Instance.WriteLog(LogLevel.Trace, "Accessible drive not found.");
					// No drives yields null rather than an empty list, so callers must check for
					// null.
					return null;
				}

				//外部メディア直下に存在するか
				List<ImageDataList> rtnList = new List<ImageDataList>();
				for (int driveCnt = 0; driveCnt < driveList.Length; driveCnt++)
				{
					System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(driveList[driveCnt]);

					this.GetReadPath(driveInfo);
					this.GetCurrentDriveIndex(this._imageDataList);

					if (rtnList.Count > 0)
					{
						List<ImageData> findedImageList = new List<ImageData>();
						List<ImageDataList> noItemList = new List<ImageDataList>();
						foreach (ImageDataList imageList in rtnList)
						{
							findedImageList.Clear();
							foreach (ImageData imageData in imageList.List)
							{
								string filePath = imageData.OriginalFilePath;

								//パスの情報がない(ありえない)
								if (string.IsNullOrEmpty(filePath))
								{
									findedImageList.Add(imageData);
									continue;
								}

								//ユーザー指定あり
								if (searchExtentions != null && searchExtentions.Length > 0)
								{
									//指定外拡張子ならば削除
									if (!searchExtentions.Any(ext => filePath.EndsWith(ext, System.StringComparison.OrdinalIgnoreCase)))
									{
										findedImageList.Add(imageData);
										continue;
									}
								}

								//非表示ならば削除
								if (AlroBex.Utility.IOController.IsHidden(filePath))
								{
									findedImageList.Add(imageData);
									continue;
								}
							}

							//削除フラグが立っているイメージデータを削除する
							foreach (ImageData imageData in findedImageList)
							{
								ControllerContainer.Instance().ImageController.DeleteImage(imageList, imageData);
							}

							if (imageList.Size() == 0)
							{
								noItemList.Add(imageList);
							}
						}

						//削除フラグが立っているイメージデータリストを削除する
						foreach (ImageDataList noItem in noItemList)
						{
							rtnList.Remove(noItem);
						}

						//リストがあれば戻す
						if (rtnList.Count > 0)
						{
							return rtnList;
						}
					}
				}

				return null;
			}
			catch (ServiceAppException)
			{
				// A ServiceAppException is rethrown as is, so it is not wrapped a second time.
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "GetPBAssist error.", ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 読み込み時の一時クリーンアップを実行する
		/// </summary>
		public void TemporaryCleanup()
		{
		}
		
		/// <summary>
		/// Wrapperで認識した外部メディア一覧取得
		/// 取れなければNull
		/// </summary>
		/// <returns>外部メディア一覧「F」「G」</returns>
		public virtual string[] GetDriveList()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				//外部メディア一覧取得
				string driveArrStr = EjectRemovableMediaWrapper.ERM_GetRemovableDriveList();
				// The wrapper returns one character per drive letter; null or empty means no
				// removable drive, and this is reported as null rather than an empty array.
				if (string.IsNullOrEmpty(driveArrStr))
				{
					return null;
				}
				int driveCount = driveArrStr.Length;
				string[] driveArr = new string[driveCount];
				for (int i = 0; i < driveCount; i++)
				{
					// Each character becomes its own element, which DriveInfo accepts as a drive
					// name.
					driveArr[i] = driveArrStr.Substring(i, 1);
				}
				// Reversing puts the last-reported drive first, so "FG" becomes ["G","F"]; this is
				// the order used for the LED blink, ejecting and scanning.
				System.Array.Reverse(driveArr); //結果を逆にする
				return driveArr;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 読み込みパスを取得する
		/// </summary>
		/// <param name="driveInfo">ドライブ情報</param>
		/// <returns>取得パス</returns>
		protected virtual string GetReadPath(System.IO.DriveInfo driveInfo)
		{
			// Scanning starts at the drive root, such as "F:\"; a subclass may override this to
			// read a subfolder.
			return driveInfo.RootDirectory.FullName;
		}

		#region mciSendString
		/// <summary>
		/// mciSendString
		/// </summary>
		/// <param name="command">command</param>
		/// <param name="buffer">buffer</param>
		/// <param name="bufferSize">bufferSize</param>
		/// <param name="hwndCallback">hwndCallback</param>
		/// <returns>0:Success</returns>
		[DllImport("winmm", CharSet = CharSet.Auto)]
		private static extern int mciSendString(
							string command,
							StringBuilder buffer,
							int bufferSize,
							System.IntPtr hwndCallback);
		#endregion

		#region プライベートメソッド
		/// <summary>
		/// CDTrayを出す
		/// </summary>
		private bool EjectCDDrive(string[] driveNameList)
		{
			bool cdTrayOpenFlg = false; // ドライブがCDだった場合のみTrue
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				string inputDriveName = string.Empty;
				for (int driveCnt = 0; driveCnt < driveNameList.Length; driveCnt++)
				{
					inputDriveName = driveNameList[driveCnt];
					System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(inputDriveName);
					System.IO.DriveType driveType = driveInfo.DriveType;
					switch (driveType)
					{
						//CD-Rom(Read Only)
						case System.IO.DriveType.CDRom:
							// DriveInfo converts to its name, such as "F:\", inside the MCI
							// command; the return codes of both MCI calls are not checked.
							mciSendString("open " + driveInfo + " type cdaudio alias orator", null, 0, System.IntPtr.Zero);
							mciSendString("set orator door open", null, 0, System.IntPtr.Zero);
							cdTrayOpenFlg = true; //CDオートローダー上では、常にTrayが有るため、取出し対象の外部メディア取得時のみTray排出を行うよう、フラグで管理
							break;
						default:
							break;
					}
				}
				// True if at least one listed drive is a CD-ROM, whether or not the tray actually
				// opened.
				return cdTrayOpenFlg;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 現在のドライブインデックスを取得する
		/// </summary>
		/// <param name="imageList">イメージデータリスト</param>
		/// <returns>ドライブインデックス</returns>
		private int GetCurrentDriveIndex(ImageDataList imageList)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodStart);
			try
			{
				// Returns zero for a null or empty list, which makes GetFileList start numbering
				// at 1.
				if (imageList == null || imageList.Size() == 0) { return 0; }

				// 外部メディアのインデックス番号表示に対応するため、一番大きな番号を探す
				int currnetDriveIndex = imageList.List.Max(img => img.DriveIndex);
				return currnetDriveIndex;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// ファイルを取得する
		/// </summary>
		/// <param name="dir">ドライブ情報</param>
		/// <param name="searchPattern">検索文字列</param>
		/// <param name="findFiles">見つけたファイルリスト</param>
		/// <param name="ignoreFolderList">無視フォルダリスト(前方一致のみ対応)</param>
		/// <param name="ignoreFileList">無視ファイルリスト(前方一致のみ対応)</param>
		private void GetFiles(System.IO.DirectoryInfo dir, string searchPattern, List<string> findFiles, List<string> ignoreFolderList, List<string> ignoreFileList)
		{
			//隠し属性だけは無視する
			if (!this.isRoot(dir.FullName) && this.IsHidden(dir.FullName)) { return; }

			//無効フォルダはスルー
			if (ignoreFolderList != null && ignoreFolderList.Count > 0
				&& ignoreFolderList.Any(ignoreFolderName => this.IsMatchString(ignoreFolderName, dir.Name)))
			{
				// Folder patterns are tested against the directory's own name, not its full path,
				// so a matching name is skipped at any depth together with its whole subtree.
				return;
			}

			//このフォルダのファイルを探してみる
			//見つけた分は追加する
			try
			{
				// Only this directory's files are listed here; recursion is done by hand below, so
				// that hidden and ignored folders can be cut off with everything beneath them.
				var tempFiles = System.IO.Directory.GetFiles(dir.FullName, searchPattern, System.IO.SearchOption.TopDirectoryOnly);
				findFiles.AddRange(tempFiles.Where(
					filePath =>
					{
						//隠し属性だけ除く
						if (this.IsHidden(filePath)) { return false; }
						//無効ファイルを除く
						string fileName = System.IO.Path.GetFileName(filePath);
						// File patterns are tested against the file name alone, using the same
						// prefix wildcard rule as folders.
						bool isIgnoreFile = (ignoreFileList != null)
							&& ignoreFileList.Any(ignoreFile => this.IsMatchString(ignoreFile, fileName));
						if (isIgnoreFile) { return false; }
						return true;
					}));
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.Trace, ex.ToString());
				// If listing the files fails, the subfolders are not visited either.
				return;
			}

			//再帰的に探して追加する
			var subDirArr = dir.GetDirectories();
			// Subfolders are visited depth first, in the order GetDirectories returns them; an
			// error from that call is not caught in this method and reaches GetFileList's
			// per-drive handler.
			foreach (var subDir in subDirArr)
			{
				this.GetFiles(subDir, searchPattern, findFiles, ignoreFolderList, ignoreFileList);
			}
		}
		/// <summary>
		/// 文字列が一致するか判定する

		/// ワイルドカード検索判定
		/// 例１）　"AAAA*" = "AAAABBB" は判定OK
		/// 例２）　"*AAA" = "BBBAAA" は判定NG
		/// </summary>
		private bool IsMatchString(string patternText, string checkText)
		{
			// Only the first '*' counts and any text after it is ignored, so "AB*CD" matches
			// "ABXY".
			int targetIndex = patternText.IndexOf('*');
			// Without a wildcard the whole text must match, ignoring case.
			if (targetIndex < 0) { return string.Equals(patternText, checkText, System.StringComparison.OrdinalIgnoreCase); }
			// A pattern beginning with '*' matches any text at all.
			if (targetIndex == 0) { return true; }
			// Compares only the first targetIndex characters, ignoring case: "DCIM*" matches
			// "dcim100", but "DCIM*" against "DC" fails because the shorter text cannot supply
			// four equal characters.
			return (string.Compare(patternText, 0, checkText, 0, targetIndex, System.StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// ファイルやディレクトリが隠し属性を持つかを判定する
		/// </summary>
		public bool IsHidden(string path)
		{
			// GetAttributes also works on directories, which GetFiles relies on; a missing path
			// throws.
			var attrib = System.IO.File.GetAttributes(path);
			return ((attrib & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden);
		}
		/// <summary>
		/// path がルートかを判定する
		/// </summary>
		private bool isRoot(string path)
		{
			// True only when the path is exactly its own root, such as "F:\"; GetFiles uses this
			// so that a root is scanned even when it has the hidden attribute.
			if (path == System.IO.Path.GetPathRoot(path)) { return true; }
			return false;
		}
		/// <summary>
		/// プロパティから取得した外部メディアの区分を返す。
		/// </summary>
		/// <returns></returns>
		protected virtual MediaType MediaType
		{
			get
			{
				// Decides how GetFileList names each file's medium; a subclass that returns
				// another type gets the configured InputMedia name instead of the drive name.
				return MediaType.RemovableMedia;
			}
		}
		#endregion
	}
}
