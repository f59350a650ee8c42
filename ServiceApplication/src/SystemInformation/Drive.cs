/*
 * Holds one logical drive's root, type and byte capacities; unread capacities stay 0.
 */
using System;
using System.IO;

namespace ServiceApplication.SystemInformation {
	public class Drive {

		public string Letter { get; set; }

		public DriveType Type { get; set; }

		// 全体容量(バイト)
		public ulong Total { get; set; }

		// 未使用容量(バイト)
		public ulong Free { get; set; }

	}
}
