namespace YearAlbum.View
{
    /// <summary>The settings of YearAlbum.PageScreen0141Setting under the name this namespace's callers use.</summary>
    internal static class PageScreen0141Setting
    {
        public static global::YearAlbum.PageScreen0141Setting Default
        {
            get { return global::YearAlbum.PageScreen0141Setting.Default; }
        }
    }
}
