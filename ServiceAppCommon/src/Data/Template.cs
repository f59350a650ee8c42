using System.Collections.Generic;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// テンプレート（サブカテゴリ）情報。TemplateController がサブカテゴリ定義ファイルから作成する。
    /// </summary>
    public class Template
    {
        /// <summary>カテゴリ名</summary>
        public string Name { get; set; }

        /// <summary>カテゴリのバージョン</summary>
        public string Version { get; set; }

        /// <summary>カテゴリID</summary>
        public string CategoryId { get; set; }

        /// <summary>サブカテゴリ名</summary>
        public string SubCategoryName { get; set; }

        /// <summary>サブカテゴリID</summary>
        public string SubCategoryId { get; set; }

        /// <summary>サブカテゴリのバージョン</summary>
        public string SubCategoryVersion { get; set; }

        /// <summary>レイアウトID</summary>
        public string LayoutId { get; set; }

        /// <summary>テンプレート記号（注文のテンプレートID）</summary>
        public string Symbol { get; set; }

        /// <summary>カレンダー月タイプ（1: 1ページ1か月 = CalendarMonthType.Merge, 2: 1ページ2か月）</summary>
        public int CalnedarMonthType { get; set; }

        /// <summary>ページ数下限</summary>
        public int PageLimitLow { get; set; }

        /// <summary>ページ数上限</summary>
        public int PageLimitHigh { get; set; }

        /// <summary>デザイン一覧</summary>
        public List<Design> DesignList { get; set; }

        /// <summary>ページ一覧</summary>
        public List<Page> PageList { get; set; }

        /// <summary>自動レイアウト定義フォルダ</summary>
        public string AutoLayoutFolderPath { get; set; }
    }

    /// <summary>
    /// Template.CalnedarMonthType の値
    /// </summary>
    public static class CalendarMonthType
    {
        /// <summary>1ページに1か月（月を結合する）</summary>
        public const int Merge = 1;
    }
}
