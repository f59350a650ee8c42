/*
 * Collects CPU, OS, memory, Internet Explorer, drive and account details into a caller-supplied
 * SystemInformation. Initialize must be called first, because every method writes trace entries
 * through the writer it stores, and it substitutes a discarding writer for null. GetInformation
 * calls each private getter in turn and assigns its result. Each getter logs a start entry on
 * entry and an end entry in finally, so the pair appears even on failure. CPU and memory failures
 * are logged and replaced by empty or zero values, while other failures propagate.
 */
using System;
using System.Collections.Generic;
using NorsaVex.Interfaces;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Management;
using AlroBex.Core;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ServiceApplication.SystemInformation {
	/// <summary>
	/// システム情報を取得する
	/// </summary>
	public class SystemInformationController {

		/// <summary>
		/// Set only by Initialize and null until then, so calling any other method first throws
		/// NullReferenceException at its first log write.
		/// </summary>
		private ILogWriterCS _logWriter;


		public void Initialize(ILogWriterCS logWriter) {
			// Replacing null with DummyLogWriter lets every later method log unconditionally, with
			// no null checks.
			if (logWriter == null) {
				_logWriter = new DummyLogWriter();
			} else {
				_logWriter = logWriter;

			}

			try {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			} finally {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}

		public void Uninitialize() {
			try {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			} finally {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}





		/// <summary>
		/// システム情報を取得する
		/// </summary>
		public void GetInformation(SystemInformation systemInfo) 
		{
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			try {
				// Only OutOfMemoryException is translated, into the OutOfMemory error code. Any
				// other exception from the getters leaves unchanged, and fields already assigned
				// stay set on systemInfo.
				try {
					Uninitialize();

					// CPUの取得
					systemInfo.Cpu = GetCPUName();

					// OSの取得
					systemInfo.Os = GetOSName();

					// 物理メモリサイズの取得
					systemInfo.TotalPhysicalMemory = GetTotalPhysicalMemory();

					// IEバージョンの取得
					systemInfo.IeVersion = GetIEVersion();

					// ドライブ情報の取得
					systemInfo.Drives = GetDrives();

					// ユーザアカウント情報の取得
					systemInfo.UserAccount = GetUserAccount();

				} catch (OutOfMemoryException e) {
					// メモリ不足
					throw new SystemInformationException(SystemInformationErrorCode.OutOfMemory, "Out of Memory", e);
				}

			} finally {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}

		}

		/// <summary>
		/// CPU情報を取得する
		/// </summary>
		/// <returns></returns>
		private string GetCPUName() {
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			ManagementClass processorMS = null;

			try {
				string name = string.Empty;

				// プロセッサの情報を取得
				processorMS = new ManagementClass("Win32_Processor");
				// Only the first processor instance is used, because the loop breaks after it.
				// With no instances the empty string is returned.
				ManagementObjectCollection processorCollection = processorMS.GetInstances();
				foreach (ManagementObject processorObject in processorCollection)
				{
					string nameStr = processorObject["Name"].ToString();
					string caption = processorObject["Caption"].ToString();
					name = nameStr + " "  + caption;
					processorObject.Dispose();
					break;
				}

				return name;

			} catch (Exception e) {
				// WMIから取得できない場合は空文字を返す
				_logWriter.WriteLog(LogLevel.Warning, "GetCPUName is not available.");
				_logWriter.WriteLog(LogLevel.Warning, e.ToString());
				string _defaultCPUName = "";
				return _defaultCPUName;

			} finally {
				// Disposing in finally releases the WMI class whether the query returned, failed
				// or exited the loop early.
				if(processorMS != null) {
					processorMS.Dispose();
					processorMS = null;
				}
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}

		/// <summary>
		/// OS情報を取得する
		/// </summary>
		/// <returns></returns>
		private string GetOSName() {
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			ManagementClass osMS = null;

			try {
				string name = string.Empty;

				// OSの情報を取得
				osMS = new ManagementClass("Win32_OperatingSystem");
				// Unlike GetCPUName, there is no outer catch here: a failing WMI query or an
				// unreadable Caption propagates to GetInformation.
				ManagementObjectCollection osCollection = osMS.GetInstances();
				foreach (ManagementObject osObject in osCollection)
				{
					// Caption
					string nameStr = osObject["Caption"].ToString();

					// CSDVersion
					string serverPackVersionStr = string.Empty;
					// If reading CSDVersion throws, for example because it is null, the empty
					// string is kept and the name is still built.
					try {
						serverPackVersionStr = osObject["CSDVersion"].ToString();
					} catch (Exception e) {
						// 値が存在しない場合は捕捉して進める
						_logWriter.WriteLog(LogLevel.Warning, "CSDVersion is not available.");
						_logWriter.WriteLog(LogLevel.Warning, e.ToString());
					}

					// OSArchitecture
					string archi = string.Empty;
					try {
						archi = osObject["OSArchitecture"].ToString();
					} catch (Exception e) {
						// 値が存在しない場合は捕捉して進める
						_logWriter.WriteLog(LogLevel.Warning, "OSArchitecture is not available.");
						_logWriter.WriteLog(LogLevel.Warning, e.ToString());
					}

					// No space separates Caption and CSDVersion. For example, Caption "A" with no
					// CSDVersion and architecture "64-bit" gives "A 64-bit".
					name = nameStr + serverPackVersionStr + " " + archi;

					osObject.Dispose();
					break;
				}

				return name;

			} finally {
				if (osMS != null) {
					osMS.Dispose();
					osMS = null;
				}
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}

		/// <summary>
		/// 物理メモリ情報を取得する
		/// </summary>
		/// <returns></returns>
		private ulong GetTotalPhysicalMemory() {
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			ManagementClass osMS = null;

			try {
				ulong name = 0;

				// OSの情報を取得
				osMS = new ManagementClass("Win32_OperatingSystem");
				ManagementObjectCollection osCollection = osMS.GetInstances();
				// Only the first instance is read. For example, 8388608 KB becomes 8388608 × 1024
				// = 8589934592 bytes.
				foreach (ManagementObject osObject in osCollection) {
					// TotalVisibleMemorySizeはKB単位なのでバイトに変換する
					name = ulong.Parse(osObject["TotalVisibleMemorySize"].ToString()) * 1024;

					osObject.Dispose();
					break;
				}

				return name;

			} catch (Exception e) {
				// WMIから取得できない場合は0を返す
				_logWriter.WriteLog(LogLevel.Warning, "Win32_OperatingSystem is not available.");
				// Any failure, including a value ulong.Parse rejects, yields 0 instead of an
				// exception.
				_logWriter.WriteLog(LogLevel.Warning, e.ToString());
				ulong _defaultMemorySize = 0;
				return _defaultMemorySize;
			} finally {
				if (osMS != null) {
					osMS.Dispose();
					osMS = null;
				}
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}

		/// <summary>
		/// ドライブ情報を取得する
		/// </summary>
		/// <returns></returns>
		private List<Drive> GetDrives() {
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			List<Drive> driveList = null;

			// There is no catch: an exception from DriveInfo or its properties abandons the whole
			// list and propagates to GetInformation.
			try {
				// １つのドライブ情報 -> List<Drive> 型で返す
				driveList = new List<Drive>();
				
				// 現在利用可能なロジカルドライブの取得
				string[] drives = System.IO.Directory.GetLogicalDrives();

				// 利用可能なロジカルドライブの ドライブ名を１つずつ処理
				foreach (string drv in drives)
				{
					// アクセス対象のドライブに関する情報の取得
					var driveInfo = new DriveInfo(drv);

					// 結果の代入先の格納
					var drive = new Drive();

					// ドライブ文字の登録
					drive.Letter = drv;

					// ドライブタイプの登録
					drive.Type = driveInfo.DriveType;

					// ドライブをアクセスする準備ができている場合にのみ容量を取得する
					if (driveInfo.IsReady)
					{
						// アクセス対象のドライブの全体の容量の取得（バイト)
						drive.Total = (ulong)driveInfo.TotalSize;	// ディスク上の総バイト数を示すバイト単位のディスク領域の大きさ

						// 未使用領域の取得
						drive.Free = (ulong)driveInfo.TotalFreeSpace;
					}

					// Drives that are not ready, such as an empty optical drive, are still listed,
					// with Total and Free left at 0.
					driveList.Add(drive);
				}

				return driveList;

			} finally {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}

		/// <summary>
		/// Internet Explorer のバージョンを取得する
		/// </summary>
		/// <returns></returns>
		private string GetIEVersion() {
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			// 格納先
			string version = string.Empty;

			try {

				// The WinForms WebBrowser control must be created on an STA thread; otherwise
				// construction throws, and nothing here catches it.
				using (WebBrowser webBrowser = new WebBrowser()) {
					// The control reports the installed Internet Explorer version and is disposed
					// right after the read.
					version = webBrowser.Version.ToString();	
				}

				return version;

			} finally {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}


		/// <summary>
		/// 管理者権限とUAC設定状態の取得
		/// </summary>
		/// <returns></returns>
		private UserAccount GetUserAccount() 
		{
			_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionStart_00);
			// 格納先
			UserAccount userAccount = null;

			try {
				// 格納先を初期化
				userAccount = new UserAccount();

				// 管理者権限を持つかどうかを判定
				userAccount.IsAdministrator = TokenInformationController.IsAdministrator();

				// UACが有効かどうかを判定
				// レジストリから値を取得している
				userAccount.IsUac = TokenInformationController.IsUac();

				// IsUac is true only when EnableLUA under the policies key reads as DWORD 1; a
				// failed registry read gives false.
				return userAccount;

			} finally {
				_logWriter.WriteLog(LogLevel.Trace, LogMessage.System_FunctionEnd_00);
			}
		}
	}
}
