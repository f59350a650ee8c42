/*
 * Supplies a drop-down list for a string property in a designer or property grid, offering exactly
 * two values, the names of VHScroll.Vertical and VHScroll.Horizontal, and refusing free text
 * because the list is marked exclusive.
 */
using System.Collections.Specialized;
using System.ComponentModel;

namespace YearAlbum.View
{
    /// <summary>
    /// ファイル名変換クラス
    /// </summary>
    public class FileNameConverter : StringConverter
    {
        /// <summary>
        /// 標準の値リストのセットがサポートされているか
        /// </summary>
        /// <param name="context"></param>
        /// <returns>サポートされている場合はtrue</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true tells the property grid to show the list built in GetStandardValues.
            return true;
        }

        /// <summary>
        /// 標準の値リストの取得
        /// </summary>
        /// <param name="context"></param>
        /// <returns>標準の値リスト</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // 値リストを作成
            StringCollection values = new StringCollection();
            // Enum ToString yields the member name, so the property holds "Vertical" or
            // "Horizontal" as text.
            values.Add(VHScroll.Vertical.ToString());
            values.Add(VHScroll.Horizontal.ToString());
            return new TypeConverter.StandardValuesCollection(values);
        }

        /// <summary>
        /// 標準以外の値の入力を許可するか
        /// </summary>
        /// <param name="context"></param>
        /// <returns>検査する場合にはtrue；検査しない場合にはfalse</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True makes the list exclusive, so the grid offers a drop-down only and does not
            // accept typed values outside it.
            return true;
        }
    }
}
