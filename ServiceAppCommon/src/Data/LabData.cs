/*
 * Holds four string settings for lab output: media kind, print type, size and type. They are plain
 * auto-properties with no checks or defaults, so each starts as null.
 */
using AlroBex.Utility;

namespace ServiceApp.Common.Data
{
	/// <summary>
	/// ラボデータ
	/// </summary>
	public class LabData
	{
		/// <summary>
		/// ラボ出力メディア種別
		/// </summary>
		public string LaboKindOfOutMedia
		{
			set;
			get;
		}
		/// <summary>
		/// ラボプリント種類
		/// </summary>
		public string FcsType
		{
			set;
			get;
		}
		/// <summary>
		/// ラボプリントサイズ
		/// </summary>
		public string LabomSize
		{
			set;
			get;
		}
		/// <summary>
		/// ラボプリントタイプ
		/// </summary>
		public string LabomType
		{
			set;
			get;
		}

    }
}
