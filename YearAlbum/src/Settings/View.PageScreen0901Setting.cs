namespace YearAlbum.View
{
    /// <summary>The settings of YearAlbum.PageScreen0901Setting under the name this namespace's callers use.</summary>
    internal static class PageScreen0901Setting
    {
        public static global::YearAlbum.PageScreen0901Setting Default
        {
            get { return global::YearAlbum.PageScreen0901Setting.Default; }
        }
    }
}
