/*
 * Rewrites file paths between absolute, relative and UNC forms by resolving them through
 * System.Uri against a base folder. ConvertAbsolutePath and ConvertRelativePath are the core pair,
 * and ConvertUNCPath builds on the relative form. The two TagAttribute methods walk an object's
 * public properties by reflection and rewrite each string or SerializableDictionary property whose
 * first TagAttribute has Tag1 "FilePath". Tag2 picks the base folder: ORDERSPOOL uses the order
 * spool path, and any other value uses the template path. Values that are null, empty or already
 * in the target form pass through unchanged.
 */
#region Using
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using AlroBex.Core;
#endregion

namespace ServiceApp.Common.Helper
{
    internal class PathConverter
	{
		/// <summary>
		/// ローカルパスからUNCパスへ変換する
		/// </summary>
		/// <param name="absolutePath">変換前のローカルパス</param>
		/// <param name="basePath">ローカルパスの絶対パス</param>
		/// <param name="shareName">共有フォルダ名</param>
		public static string ConvertUNCPath(string absolutePath, string basePath, string shareName)
		{
			// Worked example: absolutePath C:\data\orders\a.jpg, basePath C:\data and shareName
			// "share". This gives the relative path "orders\a.jpg", then "share\orders\a.jpg", and
			// finally \\ plus the machine name plus \share\orders\a.jpg.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00000);
			//ローカルパスを相対パスに変換
			string convertRelativePath = ConvertRelativePath(absolutePath, basePath);
			//UNCパスに変換
			string uncPath = new StringBuilder(512).Append(@"\\").Append(System.Environment.MachineName).Append(@"\").Append(Path.Combine(shareName, convertRelativePath)).ToString();
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00001);
			return uncPath;
		}

		/// <summary>
		/// 相対パスから絶対パスに変換する
		/// </summary>
		/// <param name="relativePath">変換前の相対パス</param>
		/// <param name="basePath">相対パス作成の基準となる絶対パス</param>
		public static string ConvertAbsolutePath(string relativePath, string basePath)
		{
			string convertAbsolutePath = relativePath;

			//変換の必要のあるパスのみ絶対パスへの変換を行う
			if (!string.IsNullOrEmpty(convertAbsolutePath) && !Path.IsPathRooted(relativePath))
			{
				// A trailing separator makes Uri treat the base as a folder. Without it, "a.jpg"
				// against C:\data would resolve to C:\a.jpg. basePath must be non-null, but it is
				// only used when a conversion is needed.
				if (basePath.LastIndexOf(Path.DirectorySeparatorChar) != basePath.Length - 1)
				{
					basePath = new StringBuilder(basePath).Append(Path.DirectorySeparatorChar).ToString();
				}

				Uri c_base = new Uri(basePath);
				Uri converted = new Uri(c_base, relativePath);

				// Resolution folds ".." segments; for example, "..\img\a.jpg" against C:\data\
				// gives C:\img\a.jpg. AbsolutePath is escaped and uses '/', so a space comes back
				// as %20 until unescaped, and the slashes are swapped for the platform separator.
				convertAbsolutePath = Uri.UnescapeDataString(converted.AbsolutePath);
				convertAbsolutePath = convertAbsolutePath.Replace('/', Path.DirectorySeparatorChar);
			}

			return convertAbsolutePath;
		}

		/// <summary>
		/// 絶対パスから相対パスに変換する
		/// </summary>
		/// <param name="absolutePath">変換前の絶対パス</param>
		/// <param name="basePath">相対パス作成の基準となる絶対パス</param>
		public static string ConvertRelativePath(string absolutePath, string basePath)
		{
			string convertRelativePath = absolutePath;

			//変換の必要のあるパスのみ相対パスへの変換を行う
			if (!string.IsNullOrEmpty(absolutePath) && Path.IsPathRooted(absolutePath))
			{
				if (basePath.LastIndexOf(Path.DirectorySeparatorChar) != basePath.Length - 1)
				{
					basePath = new StringBuilder(basePath).Append(Path.DirectorySeparatorChar).ToString();
				}

				Uri c_base = new Uri(basePath);
				Uri converted = new Uri(c_base, absolutePath);

				// MakeRelativeUri yields a '/'-separated, escaped path. For example,
				// C:\data\orders\a.jpg against C:\data\ gives "orders/a.jpg", and then
				// "orders\a.jpg". Targets outside the base get leading "../" segments.
				convertRelativePath = Uri.UnescapeDataString(c_base.MakeRelativeUri(converted).ToString());
				convertRelativePath = convertRelativePath.Replace('/', Path.DirectorySeparatorChar);
			}

			return convertRelativePath;
		}

		/// <summary>
		/// パスを絶対パスに変換する
		/// </summary>
		/// <remarks>
		/// TagAttributeのTag1にFilePathが指定してあるプロパティの値を絶対パスに変換する
		/// </remarks>
		/// <param name="target">変換したいオブジェクト</param>
		/// <param name="orderSpoolPath">フォルダの絶対パス</param>
		/// <param name="templatePath">テンプレートの絶対パス</param>
		/// <returns>なし</returns>
		public static void ConvertAbsolutePathByTagAttribute(object target, string orderSpoolPath, string templatePath)
		{
			string orderSpoolFullPath = orderSpoolPath;

			// target must be non-null. Only the first TagAttribute on each property is examined,
			// and inherited attributes are not looked up.
			Type t = target.GetType();
			foreach (System.Reflection.PropertyInfo pi in t.GetProperties())
			{
				object[] attrs = pi.GetCustomAttributes(typeof(AlroBex.Utility.TagAttribute), false);
				if (attrs.Length > 0 &&
					attrs[0] is AlroBex.Utility.TagAttribute &&
					((AlroBex.Utility.TagAttribute)attrs[0]).Tag1 == "FilePath" &&
					pi.PropertyType == typeof(string))
				{
					string value = pi.GetValue(target, null) as string;
					// Only relative values are converted here; rooted, null and empty ones are
					// left as they are.
					if (!string.IsNullOrEmpty(value) && !Path.IsPathRooted(value))
					{
						if (((AlroBex.Utility.TagAttribute)attrs[0]).Tag2 == AlroBex.Utility.TagAttribute.FilePathType.ORDERSPOOL)
						{
							// SetValue requires the property to have a public setter; without one,
							// reflection throws.
							pi.SetValue(target, ConvertAbsolutePath(value, orderSpoolFullPath), null);
						}
						else
						{
							pi.SetValue(target, ConvertAbsolutePath(value, templatePath), null);
						}
					}
				}

				if (attrs.Length > 0 &&
					attrs[0] is AlroBex.Utility.TagAttribute &&
					((AlroBex.Utility.TagAttribute)attrs[0]).Tag1 == "FilePath" &&
					pi.PropertyType == typeof(SerializableDictionary<string, string>))
				{
					SerializableDictionary<string, string> value = pi.GetValue(target, null) as SerializableDictionary<string, string>;
					if (value != null)
					{
						// A new dictionary is built and assigned instead of editing values during
						// enumeration, which would throw. The original instance is left unchanged.
						// Entries that are empty or already rooted keep their value, because
						// ConvertAbsolutePath skips them.
						SerializableDictionary<string, string> dic = new SerializableDictionary<string, string>();
						if (((AlroBex.Utility.TagAttribute)attrs[0]).Tag2 == AlroBex.Utility.TagAttribute.FilePathType.ORDERSPOOL)
						{
							foreach (KeyValuePair<string, string> kvp in value)
							{
								dic.Add(kvp.Key, ConvertAbsolutePath(kvp.Value, orderSpoolFullPath));
							}
							pi.SetValue(target, dic, null);
						}
						else
						{
							foreach (KeyValuePair<string, string> kvp in value)
							{
								dic.Add(kvp.Key, ConvertAbsolutePath(kvp.Value, templatePath));
							}
							pi.SetValue(target, dic, null);
						}
					}
				}
			}
		}

		/// <summary>
		/// パスを相対パスに変換する
		/// </summary>
		/// <remarks>
		/// TagAttributeのTag1にFilePathが指定してあるプロパティの値を相対パスに変換する
		/// </remarks>
		/// <param name="target">変換したいオブジェクト</param>
		/// <param name="orderSpoolPath">フォルダの絶対パス</param>
		/// <param name="templatePath">テンプレートの絶対パス</param>
		/// <returns>なし</returns>
		public static void ConvertRelativePathByTagAttribute(object target, string orderSpoolPath, string templatePath)
		{
			string orderSpoolFullPath = orderSpoolPath;

			Type t = target.GetType();
			foreach (System.Reflection.PropertyInfo pi in t.GetProperties())
			{
				object[] attrs = pi.GetCustomAttributes(typeof(AlroBex.Utility.TagAttribute), false);
				if (attrs.Length > 0 &&
					attrs[0] is AlroBex.Utility.TagAttribute &&
					((AlroBex.Utility.TagAttribute)attrs[0]).Tag1 == "FilePath" &&
					pi.PropertyType == typeof(string))
				{
					string value = pi.GetValue(target, null) as string;
					// This mirrors the absolute conversion: only rooted values are made relative,
					// and values that are already relative are left alone.
					if (!string.IsNullOrEmpty(value) && Path.IsPathRooted(value))
					{
						if (((AlroBex.Utility.TagAttribute)attrs[0]).Tag2 == AlroBex.Utility.TagAttribute.FilePathType.ORDERSPOOL)
						{
							pi.SetValue(target, ConvertRelativePath(value, orderSpoolFullPath), null);
						}
						else
						{
							pi.SetValue(target, ConvertRelativePath(value, templatePath), null);
						}
					}
				}

				if (attrs.Length > 0 &&
					attrs[0] is AlroBex.Utility.TagAttribute &&
					((AlroBex.Utility.TagAttribute)attrs[0]).Tag1 == "FilePath" &&
					pi.PropertyType == typeof(SerializableDictionary<string, string>))
				{
					SerializableDictionary<string, string> value = pi.GetValue(target, null) as SerializableDictionary<string, string>;
					if (value != null)
					{
						// As with the absolute form, a fresh dictionary replaces the property
						// value. Values that are empty or not rooted pass through
						// ConvertRelativePath unchanged.
						SerializableDictionary<string, string> dic = new SerializableDictionary<string, string>();
						if (((AlroBex.Utility.TagAttribute)attrs[0]).Tag2 == AlroBex.Utility.TagAttribute.FilePathType.ORDERSPOOL)
						{
							foreach (KeyValuePair<string, string> kvp in value)
							{
								dic.Add(kvp.Key, ConvertRelativePath(kvp.Value, orderSpoolFullPath));
							}
							pi.SetValue(target, dic, null);
						}
						else
						{
							foreach (KeyValuePair<string, string> kvp in value)
							{
								dic.Add(kvp.Key, ConvertRelativePath(kvp.Value, templatePath));
							}
							pi.SetValue(target, dic, null);
						}
					}
				}
			}
		}

		/// <summary>
		/// UNCパスから絶対パスに変換する
		/// </summary>
		/// <param name="relativePath">変換前のUNCパス</param>
		/// <param name="basePath">相対パス作成の基準となる絶対パス</param>
		public static string ConvertUNCAbsolutePath(string relativePath, string basePath)
		{
			string convertAbsolutePath = relativePath;

			//変換の必要のあるパスのみ絶対パスへの変換を行う
			if (!string.IsNullOrEmpty(convertAbsolutePath) && !Path.IsPathRooted(relativePath))
			{
				if (basePath.LastIndexOf(Path.DirectorySeparatorChar) != basePath.Length - 1)
				{
					basePath = new StringBuilder(basePath).Append(Path.DirectorySeparatorChar).ToString();
				}

				Uri c_base = new Uri(basePath);
				Uri converted = new Uri(c_base, relativePath);

				// LocalPath is used here instead of AbsolutePath. It already uses native
				// separators, and for a base such as \\server\share\ it keeps the server name,
				// which AbsolutePath would drop.
				convertAbsolutePath = Uri.UnescapeDataString(converted.LocalPath);
			}

			return convertAbsolutePath;
		}
}
}
