/*
 * Holds the name, capacity and type of the medium a file was read from. GetFileList fills one per
 * file, with the capacity in bytes taken from the drive's total size; the name stays empty until
 * it is set.
 */
using System;

namespace ServiceApp.Common.Data
{
	/// <summary>
	/// 外部メディアデータ管理クラス
	/// </summary>
	public class MediaData
	{
		/// <summary>
		/// メディア名
		/// </summary>
		public string MediaName
		{
			set
			{
				_mediaName = value;
			}
			get
			{
				return _mediaName;
			}
		}
		/// <summary>
		/// メディア容量
		/// </summary>
		public ulong MediaCapacity
		{
			set
			{
				_mediaCapacity = value;
			}
			get
			{
				return _mediaCapacity;
			}
		}
		/// <summary>
		/// メディア種別
		/// </summary>
		public MediaType Type
		{
			set
			{
				_type = value;
			}
			get
			{
				return _type;
			}
		}

		private string _mediaName = string.Empty;
		private ulong _mediaCapacity;
		private MediaType _type;
        
	}
}
