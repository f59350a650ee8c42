/*
 * Loads an int-to-string table from an XML file and serves lookups through a lazily created
 * singleton. StringTableController does the file reading and writing. StringTable's constructor
 * calls it once to fill the table. GetInstance returns null until CreateInstance has run. Later
 * CreateInstance calls ignore their path and return the existing table until DeleteInstance clears
 * it.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace AlroBex.Core
{
	//
	// シリアライズされたXMLファイルを読み書きするクラス
	//
	public static class StringTableController
	{
		// 静的関数 string.xml を読む
		public static SerializableDictionary<int, string> Read(string filepath)
		{
			var xmls = new XmlSerializer(typeof(SerializableDictionary<int, string>));
			SerializableDictionary<int, string> stringTable;
			// FileMode.Open throws if the file does not exist, so a missing file fails instance
			// creation.
			using (var fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
			{
				stringTable = (SerializableDictionary<int, string>)xmls.Deserialize(fileStream);
			}

			return stringTable;
		}

		// 静的関数 string.xml を書く
		public static void Write(string filepath, SerializableDictionary<int, string> stringTable)
        {
            var xmls = new XmlSerializer(typeof(SerializableDictionary<int, string>));
 
			// FileMode.Create overwrites any existing file, or creates a new one.
			using (var fileStream = new FileStream(filepath, FileMode.Create))
			{
				xmls.Serialize(fileStream, stringTable);
			}
        }
	}

	
	//
	// 文字列テーブルクラス：文字列IDと文字列を保持
	//
	public class StringTable
    {
		/// <summary>文字列ID (価格情報の読込み)</summary>
		public enum SID
		{
			PhotoBook = 4101,
			Card = 4102,
			PriceInfoIllegall = 4103,
			PriceInfoNotExists = 4104,
		}

		/// <summary>文字列ID (サービス名)</summary>
		public enum STRING_TABLE
		{
			SERVICE_NAME = 4111,
			SERVICE_NAME_RECEIPT = 4112,
		}

		/// <summary>文字列ID (画面共通)</summary>
		public enum EntryID
		{
			GeneralCommon_A4 = 6,
			GeneralCommon_A5 = 8,
		}

        // シングルトンインスタンス
		private static volatile StringTable _instance = null;
		private static object _lockThis = new object();

		public static StringTable CreateInstance(string filePath)
		{
			// Double-checked locking on the volatile field lets only one thread build the table,
			// and readers skip the lock once it exists.
			if (_instance == null) {
				lock(_lockThis) {
					if (_instance == null) {
						_instance = new StringTable(filePath);
					}
				}
			}
			return _instance;
		}

		public static StringTable GetInstance()
		{
			return _instance;
		}

		public static void DeleteInstance()
		{
			if (_instance != null) {
				_instance = null;
			}
		}


        // 文字列IDと文字列を保持する辞書
		private Dictionary<int, string> _strings;

        //
        // コンストラクタ：xmlファイル string.xmlを読み込む
        //
        private StringTable(string filePath)
		{
			_strings = StringTableController.Read( filePath );
		}
	
		//
		// 文字列IDから該当IDの文字列を返す
		//
		public string GetString(int id)
		{
			// An unknown ID returns null instead of throwing, so callers must check for null.
			if (_strings != null && _strings.ContainsKey(id)) {
				return _strings[id];
			}
			return null;
		}		
	}
}
