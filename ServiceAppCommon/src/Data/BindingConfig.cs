using System;
using System.Collections.Generic;
using AlroBex.Utility;

namespace ServiceApp.Common.Data
{
	/// <summary>
	/// Holds one binding option, with its preview images and button images used when previewing.
	/// </summary>
	public class Binding
	{
		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get; set; }
		public string Id { get; set; }
		public BindingDirection Direction { get; set; }
		public BindingType Type { get; set; }
		public string ReceiptDirection { get; set; }
		public string ReceiptType { get; set; }
		/// <summary>
		/// 作成日
		/// </summary>
		public DateTime CreationDate { get; set; }
		/// <summary>
		/// Path values carry the FilePath tag, as the two button image paths below also do.
		/// </summary>
		[Tag("FilePath")] public string ConfirmImageFilePath { get; set; }
		/// <summary>
		/// 表示名のディクショナリ（KeyにはXmlConfigにて定義したRendererを指定します）
		/// </summary>
		public DisplayNameDictionary DisplayName { get; set; }
		/// <summary>
		/// プレビュー情報のリスト
		/// </summary>
		public List<BindingPreview> BindingPreviewList { get; set; }
		/// <summary>
		/// プレビュー時に表示する製本背表紙ボタンの画像ファイルパス
		/// </summary>
		[Tag("FilePath")] public string BindingButtonFilePath { get; set; }
		/// <summary>
		/// プレビュー時に表示する製本背表紙ボタン押下時の画像ファイルパス
		/// </summary>
		[Tag("FilePath")] public string BindingPressedButtonFilePath { get; set; }
	}


	/// <summary>
	/// One preview entry for a given spine width, holding the image paths for the cover and the
	/// middle spread.
	/// </summary>
	public class BindingPreview
	{
		/// <summary>
		/// SpineWidth
		/// </summary>
		public int SpineWidth { get; set; }
		/// <summary>
		/// 表紙用プレビュー画像ファイルのパス
		/// </summary>
		public string CoverCenterFilePath { get; set; }
		/// <summary>
		/// 中綴じ用プレビュー画像ファイルのパス
		/// </summary>
		public string MiddleCenterFilePath { get; set; }
	}
}
