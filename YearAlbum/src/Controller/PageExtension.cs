using NorsaVex.Log;
using ServiceApp.Common.Data;

namespace YearAlbum.Controller
{
	/// <summary>
	/// Pageの拡張メソッドを集めたクラス。
	/// 拡張メソッドとは、もとのクラスをあたかも拡張するメソッドだが、
	/// もとのソースは変更しない。
	/// </summary>
	internal static class PageExtension
	{
		/// <summary>
		/// 指定したページを合成が必要な状態にする。
		/// 
		/// ページ1つの合成が必要な状態にする。
		/// 使い方はSystem.stringのContainsのように、拡張メソッドを呼ぶ。
		/// </summary>
		/// <param name="page"></param>
		internal static void RequiredCompose(this Page page)
		{
			// Only raises the flag. Nothing is composed here, and a page already flagged stays
			// flagged.
			page.NeedCompose = true;
		}
	}
}
