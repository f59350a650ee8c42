/*
 * Wraps Microsoft.Win32 registry access behind a root-hive enum. Each public method resolves the
 * hive and path to a RegistryKey, does one read, write, enumeration or delete, and closes the key
 * in a finally block so it is released on every path. Writes create missing keys, reads open
 * read-only, and a missing key shows up as false or null rather than an exception.
 */
using System;
using Microsoft.Win32;

namespace AlroBex.Core
{
	/// <summary>
	/// Values 0 to 4 pick a hive; the later names are aliases with the same numbers, so they
	/// compare equal in the if chains below.
	/// </summary>
	public enum RegHKEY : int
	{
		CLASSES_ROOT = 0,
		CURRENT_USER,
		LOCAL_MACHINE,
		USERS,
		CURRENT_CONFIG,
		HKEY_CURRENT_USER = CURRENT_USER,
		CurrentUser = CURRENT_USER,
		HKEY_LOCAL_MACHINE = LOCAL_MACHINE,
		LocalMachine = LOCAL_MACHINE,
		Local_Machine = LOCAL_MACHINE
	};

	public class RegistryController
	{
		/// <summary>
		/// Exceptions from creating the key or setting the value are not caught here and reach the
		/// caller after the key is closed; false comes only from a hive value outside the five
		/// handled.
		/// </summary>
		public static bool WriteData(RegHKEY hkey, string path, string name, RegistryValueKind type, object value)
		{
			RegistryKey rk = null;

			try
			{
				rk = CreateRegistryKey(hkey, path);
				if (rk == null) return false;

				rk.SetValue(name, value, type);
			}
			finally
			{
				if (rk != null)
				{
					rk.Close();
					rk = null;
				}
			}

			return true;
		}

		public static bool ReadData(RegHKEY hkey, string path, string name, RegistryValueKind type, ref object value)
		{
			RegistryKey rk = null;

			try
			{
				rk = OpenRegistryKey(hkey, path);
				if (rk == null) return false;

				value = rk.GetValue(name);
				// A missing value name gives false with value set to null; a missing key gives
				// false with value left untouched.
				if (value == null) return false;
			}
			finally
			{
				if (rk != null)
				{
					rk.Close();
					rk = null;
				}
			}

			return true;
		}

		/// <summary>
		/// ReadData with the value as an out parameter: default(T) whenever the read fails.
		/// </summary>
		public static bool ReadData<T>(RegHKEY hkey, string path, string name, RegistryValueKind type, out T value)
		{
			object data = null;
			bool result = ReadData(hkey, path, name, type, ref data);
			// The unboxing cast must match the stored type exactly: a DWord comes back as int, so
			// asking for long throws InvalidCastException.
			value = result ? (T)data : default(T);
			return result;
		}

		public static string[] ReadSubKey(RegHKEY hkey, string path)
		{
			RegistryKey rk = null;

			try
			{
				rk = OpenRegistryKey(hkey, path);
				if (rk == null) return null;

				// The names are fetched before the finally block closes the key.
				return rk.GetSubKeyNames();
			}
			finally
			{
				if (rk != null)
				{
					rk.Close();
					rk = null;
				}
			}
		}

		private static RegistryKey CreateRegistryKey(RegHKEY hkey, string path)
		{
			RegistryKey rk = null;

			if (hkey == RegHKEY.CLASSES_ROOT)
			{
				rk = Registry.ClassesRoot.CreateSubKey(path);
			}
			else if (hkey == RegHKEY.CURRENT_USER)
			{
				rk = Registry.CurrentUser.CreateSubKey(path);
			}
			else if (hkey == RegHKEY.LOCAL_MACHINE)
			{
				rk = Registry.LocalMachine.CreateSubKey(path);
			}
			else if (hkey == RegHKEY.USERS)
			{
				rk = Registry.Users.CreateSubKey(path);
			}
			else if (hkey == RegHKEY.CURRENT_CONFIG)
			{
				rk = Registry.CurrentConfig.CreateSubKey(path);
			}
			else
			{
				rk = null;
			}

			return rk;
		}

		/// <summary>
		/// Opens read-only and returns null both for an unknown hive value and, from OpenSubKey,
		/// for a path that does not exist.
		/// </summary>
		private static RegistryKey OpenRegistryKey(RegHKEY hkey, string path)
		{
			RegistryKey rk = null;

			if (hkey == RegHKEY.CLASSES_ROOT)
			{
				rk = Registry.ClassesRoot.OpenSubKey(path, false);
			}
			else if (hkey == RegHKEY.CURRENT_USER)
			{
				rk = Registry.CurrentUser.OpenSubKey(path, false);
			}
			else if (hkey == RegHKEY.LOCAL_MACHINE)
			{
				rk = Registry.LocalMachine.OpenSubKey(path, false);
			}
			else if (hkey == RegHKEY.USERS)
			{
				rk = Registry.Users.OpenSubKey(path, false);
			}
			else if (hkey == RegHKEY.CURRENT_CONFIG)
			{
				rk = Registry.CurrentConfig.OpenSubKey(path, false);
			}
			else
			{
				rk = null;
			}

			return rk;
		}

		public static bool DeleteKey(RegHKEY hkey, string path, string name)
		{
			RegistryKey rk = null;

			try
			{
				if (hkey == RegHKEY.CLASSES_ROOT)
				{
					rk = Registry.ClassesRoot.OpenSubKey(path, true);
				}
				else if (hkey == RegHKEY.CURRENT_USER)
				{
					rk = Registry.CurrentUser.OpenSubKey(path, true);
				}
				else if (hkey == RegHKEY.LOCAL_MACHINE)
				{
					rk = Registry.LocalMachine.OpenSubKey(path, true);
				}
				else if (hkey == RegHKEY.USERS)
				{
					rk = Registry.Users.OpenSubKey(path, true);
				}
				else if (hkey == RegHKEY.CURRENT_CONFIG)
				{
					rk = Registry.CurrentConfig.OpenSubKey(path, true);
				}
				else
				{
					rk = null;
				}

				if (rk == null) return false;

				// Removes the named child key with everything beneath it; a missing child or
				// denied access throws and is turned into false.
				rk.DeleteSubKeyTree(name);
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (rk != null)
				{
					rk.Close();
					rk = null;
				}
			}

			return true;
		}

		public static string[] ReadValueNames(RegHKEY hkey, string path)
		{
			RegistryKey rk = null;

			try
			{
				rk = OpenRegistryKey(hkey, path);
				if (rk == null) return null;

				return rk.GetValueNames();
			}
			finally
			{
				if (rk != null)
				{
					rk.Close();
					rk = null;
				}
			}
		}

	}
}
