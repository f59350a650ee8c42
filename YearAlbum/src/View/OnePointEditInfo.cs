using ServiceApp.Common.Data;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// 追加ワンポイント編集情報クラス
    /// </summary>
    internal class OnePointEditInfo
    {
        /// <summary>
        /// 追加ワンポイントスタイル
        /// </summary>
        internal OnePointType selectedOnePointStyle = OnePointType.ONE_POINT_STYLE_NON;

        /// <summary>
        /// 開始年初期値
        /// </summary>
        internal int Start_Year = ServiceData.GetInstance().CommonData.ScreenData.StartYMD.Value.Year;

        /// <summary>
        /// 終了年初期値
        /// </summary>
        internal int End_Year = ServiceData.GetInstance().CommonData.ScreenData.EndYMD.Value.Year;

        /// <summary>
        /// 枚数初期値
        /// </summary>
        internal int Number = 1;
    }
}
