/*
 * Plain holder for one cover entry: a display name, an ID string and an extra price, each kept in
 * a field behind a pass-through property with no checks.
 */
namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 表紙管理情報を保持するクラス
    /// </summary>
    public class ConfigCover
    {
        private string _displayName;
        /// <summary>
        /// 表紙スタイル名
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        private string _coverId;
        /// <summary>
        /// 表紙ID
        /// </summary>
        public string CoverID
        {
            get { return _coverId; }
            set { _coverId = value; }
        }

        /// <summary>
        /// Stays 0 when never set, since decimal fields start at zero.
        /// </summary>
        private decimal _price;
        /// <summary>
        /// 表紙追加料金
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
    }
}
