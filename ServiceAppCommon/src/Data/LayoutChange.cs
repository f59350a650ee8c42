/*
 * Holds two paths, the settings XML and the button file. Both properties are tagged "FilePath", so
 * PathConverter's reflection methods rewrite them between relative and absolute form together with
 * other tagged properties.
 */
using AlroBex.Utility;

namespace ServiceApp.Common.Data
{
	/// <summary>
	/// レイアウト変更データ
	/// </summary>
	public class LayoutChange
	{
		/// <summary>
		/// 設定画面として開くXMLのパス
		/// </summary>
		private string _filePath = null;
		/// <summary>
		/// ボタンファイルへのパス
		/// </summary>
		private string _buttonFilePath = null;

		/// <summary>
		/// 設定画面として開くXMLのパス
		/// </summary>
		[TagAttribute("FilePath")]
		public string FilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}

		/// <summary>
		/// ボタンファイルへのパス
		/// </summary>
		[TagAttribute("FilePath")]
		public string ButtonFilePath
		{
			get { return _buttonFilePath; }
			set { _buttonFilePath = value; }
		}
    }
}
