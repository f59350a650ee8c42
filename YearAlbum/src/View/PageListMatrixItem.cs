/*
 * A matrix item carrying the file path of one page image.
 */
namespace YearAlbum.View
{
    /// <summary>
    /// ページ一覧の1項目（見開きプレビュー画像のパス）
    /// </summary>
    public class PageListMatrixItem : MatrixItem
    {
        public string pageImagePath { get; set; }
    }
}
