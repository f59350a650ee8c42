/*
 * Plain data holder for one category of candidate thumbnails: an ID, a display name and whether it
 * is an edit page. Two reserved IDs are given as constants, 999 for added images and 9999 for
 * images without a shooting date.
 */
namespace ServiceApp.Common.Data
{
    /// <summary>
    /// サムネイル画像付属情報
    /// </summary>
    public class CandidateThumbnailCategory
    {
        /// <summary>
        /// 追加画像カテゴリID
        /// </summary>
        public const int ADDIMAGE_CATEGORYID = 999;
        /// <summary>
        /// 撮影日無しカテゴリID
        /// </summary>
        public const int DATELESS_CATEGORYID = 9999;
        /// <summary>
        /// No check is made; any int, including the two reserved constants, is stored as given.
        /// </summary>
        private int _categoryID;
        /// <summary>
        /// カテゴリID
        /// </summary>
        public int CategoryID
        {
            get { return _categoryID; }
            set { _categoryID = value; }
        }
        private string _categoryDisplayName;
        /// <summary>
        /// カテゴリ名
        /// </summary>
        public string CategoryDisplayName
        {
            get { return _categoryDisplayName; }
            set { _categoryDisplayName = value; }
        }
        private bool _editPageFlag;
        /// <summary>
        /// 編集頁(差し替え対象)かどうか
        /// </summary>
        public bool IsEditPage
        {
            get { return _editPageFlag; }
            set { _editPageFlag = value; }
        }
    }
}
