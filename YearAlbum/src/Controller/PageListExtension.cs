using System;
using System.Collections.Generic;
using NorsaVex.Log;
using ServiceApp.Common.Data;

namespace YearAlbum.Controller
{
	/// <summary>
	/// PageListの拡張メソッドを集めたクラス。
	/// 拡張メソッドとは、もとのクラスをあたかも拡張するメソッドだが、
	/// もとのソースは変更しない。
	/// </summary>
	internal static class PageListExtension
	{
		/// <summary>
		/// プレビュー更新要求用
		/// </summary>
		private static Action<Page> actionRequiredComposeOn;

		/// <summary>
		/// 指定したページ一覧にある表紙ページすべてを合成が必要な状態にする。
		/// 
		/// 表紙を押下した場合に表紙ページを画面を更新する(背景パターン除く)用。
		/// 使い方はSystem.stringのContainsのように、拡張メソッドを呼ぶ。
		/// </summary>
		/// <param name="pages"></param>
		internal static void RequiredCompose4CoverPage(this PageList<Page> pages)
		{
			// Only COVER pages are flagged; pages of other types keep their current flag.
			RequiredComposeInner4PageType(pages, PageType.COVER);
		}

		/// <summary>
		/// 指定したページ一覧にある内容ページすべてを合成が必要な状態にする。
		/// 
		/// 内容ページを押下した場合に内容ページを画面を更新する用。
		/// 使い方はSystem.stringのContainsのように、拡張メソッドを呼ぶ。
		/// </summary>
		/// <param name="pages"></param>
		internal static void RequiredCompose4InnerPage(this PageList<Page> pages)
		{
			RequiredComposeInner4PageType(pages, PageType.INNER);
		}

		/// <summary>
		/// 指定したページ一覧からページを検索して、一致したものの合成が必要な状態にする。
		/// </summary>
		/// <param name="pages"></param>
		private static void RequiredComposeInner(List<Page> pages)
		{
			// Flags every page in the list given; no filtering is done here.
			pages.ForEach(p => p.RequiredCompose());
		}

		/// <summary>
		/// ページ種別の値から、一致するページを検索し、すべてのページを
		/// 合成が必要な状態にする。
		/// </summary>
		/// <param name="pages">ページ一覧</param>
		/// <param name="pageType">検索するページ種別</param>
		private static void RequiredComposeInner4PageType(PageList<Page> pages, PageType pageType)
		{
			// FindAll builds a new list of matches. When none match, no page is touched.
			List<Page> targets = pages.FindAll(p => p.Type == pageType);
			if (targets == null || targets.Count == 0)
			{
				return;
			}

			RequiredComposeInner(targets);
		}
	}
}
