/*
 * Holds the numeric IDs used to look up text in the string table: message IDs as int constants,
 * paper-size IDs as an enum and one choice-label ID as a constant. Being const and enum values,
 * they are compiled into the code that uses them, so changing a number means rebuilding every
 * caller.
 */
namespace AlroBex.Core
{
	/// <summary>
	/// 文字列テーブル(StringTable)のメッセージID: MSG_番号 = 番号
	/// </summary>
	public static class MessageString
	{
		/// <summary>
		/// The IDs are not contiguous (1212 is followed by 1219, 1228 by 9000), so no code may step
		/// through them as a range.
		/// </summary>
		public const int MSG_01200 = 1200;
		public const int MSG_01201 = 1201;
		public const int MSG_01202 = 1202;
		public const int MSG_01203 = 1203;
		public const int MSG_01204 = 1204;
		public const int MSG_01205 = 1205;
		public const int MSG_01206 = 1206;
		public const int MSG_01207 = 1207;
		public const int MSG_01208 = 1208;
		public const int MSG_01209 = 1209;
		public const int MSG_01210 = 1210;
		public const int MSG_01211 = 1211;
		public const int MSG_01212 = 1212;
		public const int MSG_01219 = 1219;
		public const int MSG_01220 = 1220;
		public const int MSG_01221 = 1221;
		public const int MSG_01222 = 1222;
		public const int MSG_01223 = 1223;
		public const int MSG_01224 = 1224;
		public const int MSG_01225 = 1225;
		public const int MSG_01226 = 1226;
		public const int MSG_01227 = 1227;
		public const int MSG_01228 = 1228;
		public const int MSG_09000 = 9000;
		public const int MSG_748201 = 748201;
		public const int MSG_748202 = 748202;
		public const int MSG_748203 = 748203;
		public const int MSG_748204 = 748204;
		public const int MSG_748205 = 748205;
		public const int MSG_748206 = 748206;
		public const int MSG_748207 = 748207;
		public const int MSG_748208 = 748208;
	}

	/// <summary>
	/// 文字列テーブルの文字列ID (用紙サイズ)
	/// </summary>
	public enum YsaapStringID
	{
		/// <summary>
		/// Explicit values make (int)YsaapStringID.X the table ID, independent of member order.
		/// </summary>
		YSAAP_PAPERSIZE_227X181 = 6001,
		YSAAP_PAPERSIZE_LIST_CONST_HUGE = 6002,
		YSAAP_PAPERSIZE_LIST_CONST_HUGESIZE = 6003,
	}

	/// <summary>
	/// 文字列テーブルの文字列ID (選択肢)
	/// </summary>
	public static class StringName
	{
		/// <summary>
		/// A non-ASCII identifier is legal C# and is referenced exactly as written.
		/// </summary>
		public const int 選択肢_全メディア = 1120;
	}
}
