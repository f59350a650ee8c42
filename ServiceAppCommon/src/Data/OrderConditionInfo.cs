using System;
using System.Xml.Serialization;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 注文条件情報を格納するための情報を管理するクラス
    /// </summary>
    public sealed class OrderConditionInfo
    {
        /// <summary>
        /// 全体的な情報
        /// </summary>
        public General General;

        /// <summary>
        /// 商品別の価格情報
        /// </summary>
        public PriceInfo[] PriceInfoList;
    }

    /// <summary>
    /// 共通情報を格納するためのクラス
    /// </summary>
    public class General
    {
        /// <summary>
        /// 税表示文字列
        /// </summary>
        public string ShowTaxText;

        /// <summary>
        /// 言語ID
        /// </summary>
        public String LanguageID;

        /// <summary>
        /// バーコードの文面
        /// </summary>
        public String BarcodeText;

        /// <summary>
        /// サムネイルを印刷するかどうかの設定
        /// </summary>
        public string IsThumOutput;

        /// <summary>
        /// Parses the serialized string; null, empty, or anything not "true" or "false"
        /// (case-insensitive) yields false.
        /// </summary>
        public bool IsThumbnailOutput
        {
            get
            {
                var ret = false;
                if (string.IsNullOrEmpty(IsThumOutput))
                {
                    return ret;
                }

                if (Boolean.TryParse(IsThumOutput, out ret))
                {
                    return ret;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// 商品別価格情報を格納するためのクラス
    /// </summary>
    public class PriceInfo
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ProductID;

        /// <summary>
        /// 注文金額の設定ページ数
        /// </summary>
        public int Pages;

        /// <summary>
        /// 設定金額
        /// </summary>
        public decimal Price;

        /// <summary>
        /// 価格情報が登録されているかどうかの判別
        /// </summary>
        [XmlIgnore]
        public Boolean Exists;
    }
}
