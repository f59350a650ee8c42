/*
 * Stamp image data: a name, a zoom range with a step, and the current zoom, added to the inherited
 * image fields. Clone copies each of these one by one into a new instance.
 */
using System;
using AlroBex.Utility;

namespace ServiceApp.Common.Data
{
	/// <summary>
	/// スタンプデータ
	/// </summary>
	public class StampData : UnmodifiableImageData, ICloneable
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StampData()
		{
			// Only ZoomValue gets a default (1.0); ZoomMin, ZoomMax and ZoomStep stay 0 until set.
			this.ZoomValue = 1.0;
		}

		/// <summary>
		/// スタンプ名
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// 最小拡大率
		/// </summary>
		public double ZoomMin
		{
			get;
			set;
		}

		/// <summary>
		/// 最大拡大率
		/// </summary>
		public double ZoomMax
		{
			get;
			set;
		}

		/// <summary>
		/// 初期拡大率
		/// </summary>
		public double ZoomStep
		{
			get;
			set;
		}

		/// <summary>
		/// 拡大率
		/// </summary>
		public double ZoomValue
		{
			get;
			set;
		}

		#region ICloneable メンバ

		/// <summary>
		/// クローン
		/// </summary>
		/// <returns>複製したスタンプデータ</returns>
		public object Clone()
		{
			// Every copied property is listed explicitly, so a property added to this class or its
			// base is lost in clones unless it is also copied here.
			StampData data = new StampData();
			data.Name = Name;
			data.ZoomMin = ZoomMin;
			data.ZoomMax = ZoomMax;
			data.ZoomStep = this.ZoomStep;
			data.ZoomValue = this.ZoomValue;
			data.ImageSize = this.ImageSize;
			data.FilePath = this.FilePath;
			data.FilePath4Print = this.FilePath4Print;
			data.Encryption = this.Encryption;
			data.DecryptFilePath = this.DecryptFilePath;
			data.DecryptedImageFilePath4Print = this.DecryptedImageFilePath4Print;
			return data;
		}

		#endregion
	}
}
