using System;
using System.Collections.Generic;
using NorsaVex.Interfaces;
using System.Windows.Forms;
using System.Management;
using AlroBex.Core;
using System.Security.Principal;
using Microsoft.Win32;

namespace ServiceApplication.SystemInformation {
	/// <summary>
	/// システム情報
	/// </summary>
	public class SystemInformation {

		// CPU
		public string Cpu { get; set; }

		// OS
		public string Os { get; set; }

		// Physical Memory
		public ulong TotalPhysicalMemory { get; set; }

		// Internet Explorer version
		public string IeVersion { get; set; }

		// Drive List
		public List<Drive> Drives { get; set; }

		// Account
		public UserAccount UserAccount { get; set; }
	}

	/// <summary>
	/// Filled by GetUserAccount; both flags are read from the current process and machine at the
	/// moment of the call.
	/// </summary>
	public class UserAccount {

		public bool IsAdministrator { get; set; }

		/// <summary>
		/// True only when the EnableLUA registry value reads 1; a missing or unreadable value gives
		/// false.
		/// </summary>
		public bool IsUac { get; set; }
	}

	/// <summary>
	/// SystemInformationController.GetInformation() が投げる例外
	/// </summary>
	public class SystemInformationException : Exception {

		public SystemInformationErrorCode ErrorCode {
			get;
			private set;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="errorCode"></param>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public SystemInformationException(SystemInformationErrorCode errorCode, string message, Exception innerException)
			: base(message, innerException) {

			// Lets callers branch on the kind of failure without parsing the message.
			ErrorCode = errorCode;
		}
	}

	/// <summary>
	/// システム情報取得のエラーコード
	/// </summary>
	public enum SystemInformationErrorCode {
		Argument = 0,
		/// <summary>
		/// GetInformation raises this when any step runs out of memory, keeping the caught
		/// exception as the inner exception.
		/// </summary>
		OutOfMemory = 1,
	}
}
