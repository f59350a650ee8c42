namespace YearAlbum.View
{
    /// <summary>
    /// 表示名と数値を保持するNumberItemクラスです。
    /// </summary>
    internal sealed class NumberItem
    {
        #region プロパティ

        /// <summary>
        /// 表示名ラベル
        /// </summary>
        internal string DisplayLabel { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        internal int Value { get; set; }

        #endregion
    }
}
