/*
 * Matrix item that holds the StampData StampMatrixView draws in its cell.
 */
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    /// <summary>
    /// スタンプ一覧の1項目
    /// </summary>
    public class StampMatrixItem : MatrixItem
    {
        public StampData Data { get; set; }
    }
}
