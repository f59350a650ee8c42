namespace YearAlbum.Model
{
    /// <summary>
    /// YAConfig.MediaSelectionType の値（0：通常、1：拡張（ライブラリタブ））
    /// </summary>
    public static class MediaSelectionType
    {
        /// <summary>一括選択方式：「全メディア」ノードで全メディアを選ぶ</summary>
        public const int 暗黙選択方式__全メディア = 2;
    }
}
