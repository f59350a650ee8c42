/*
 * Reads and writes INI-style files through the Win32 private-profile functions. String reads retry
 * with a growing buffer until the value fits, integer reads parse that string, and writes pass
 * straight through, with exceptions from the calls turned into a return of 0.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace AlroBex.Core
{
	public class IniFileController
	{
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
		private static extern uint GetPrivateProfileString_Win32(
			string lpAppName,
			string lpKeyName,
			string lpDefault,
			StringBuilder lpReturnedString,
			uint nSize,
			string lpFileName
		);

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
		private static extern uint GetPrivateProfileStringByByteArray_Win32(
			string lpAppName,
			string lpKeyName,
			string lpDefault,
			byte[] lpReturnedString,
			uint nSize,
			string lpFileName
		);

		[DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
		private static extern uint WritePrivateProfileString_Win32(
			string lpAppName,
			string lpKeyName,
			string lpString,
			string lpFileName
		);

		/// <summary>
		/// Returns the character count Win32 copied, excluding the terminator, and sets value only
		/// when the loop ends normally; after an exception value is untouched and 0 is returned.
		/// </summary>
		public static uint ReadPrivateProfileString(string sectionName, string keyName, string defaultString, ref string value, string filepath)
		{
			StringBuilder sb = null;
			int nSize = 0;
			uint ret = 0;
			try
			{
				while (true)
				{
					nSize += 1024;

					sb = new StringBuilder(nSize);
					ret = GetPrivateProfileString_Win32(sectionName, keyName, defaultString, sb, (uint)sb.Capacity, filepath);

					// A full buffer comes back as capacity minus one, so that result may mean
					// truncation and the loop retries 1024 larger; e.g. a 1500-character value
					// gives 1023 at 1024, then 1500 at 2048.
					if (ret != sb.Capacity - 1)
					{
						value = sb.ToString();
						break;
					}

					sb = null;
				}
			}
			catch (Exception)
			{
				ret = 0;
			}
			finally
			{
				if (sb != null)
				{
					sb = null;
				}
			}

			return ret;
		}

		public static uint ReadPrivateProfileInt(string sectionName, string keyName, ref int value, string filepath)
		{
			string s = string.Empty;
			uint ret = ReadPrivateProfileString(sectionName, keyName, "", ref s, filepath);
			// An empty or missing value returns 0 and leaves value unchanged; a non-numeric one
			// makes int.Parse throw out of this method.
			if (ret != 0)
			{
				value = int.Parse(s);
			}
			return ret;
		}

		public static uint WritePrivateProfileString(string sectionName, string keyName, string value, string filepath)
		{
			uint ret = 0;
			try
			{
				ret = WritePrivateProfileString_Win32(sectionName, keyName, value, filepath);
			}
			catch (Exception)
			{
				ret = 0;
			}

			return ret;
		}

	}
}
