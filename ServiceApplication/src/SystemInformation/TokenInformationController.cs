using AlroBex.Core;
using Microsoft.Win32;
using System.Security.Principal;

namespace ServiceApplication.SystemInformation {
	/// <summary>
	/// TokenInformationController
	/// </summary>
	internal class TokenInformationController {

		/// <summary>
		/// レジストリのUACパス
		/// </summary>
		private const string UAC_SETTING_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";


		/// <summary>
		/// 管理者権限の有無を判定
		/// </summary>
		/// <returns>True : 管理者 False : 非管理者</returns>
		public static bool IsAdministrator() {

			// 現在のユーザー情報
			WindowsIdentity id = WindowsIdentity.GetCurrent();
			// Checks the token of the current process, so under account control an unelevated
			// administrator can read as false.
			WindowsPrincipal wp = new WindowsPrincipal(id);

			// 管理者権限を持つかどうかを返す
			return wp.IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// UAC有効か無効かを判定
		/// </summary>
		/// <returns>true : UAC有効 false : UAC無効</returns>
		public static bool IsUac() {

			bool result = false;
			object data = null;

			// UAC設定情報を取得
			if (RegistryController.ReadData(RegHKEY.HKEY_LOCAL_MACHINE, UAC_SETTING_PATH, "EnableLUA",
												RegistryValueKind.DWord, ref data)) {
				// Any value other than 1, including 0, counts as account control off.
				if ((int)data == 1) {
					// UAC ON
					result = true;
				} else {
					// UAC OFF
					result = false;
				}
			} else {
				// A missing or unreadable EnableLUA value is reported as off.
				result = false;
			}

			return result;
		}
	}
}
