namespace NorsaVex.Control
{
    public struct PageInfo
    {
        /// <summary>The name (includes full path) of the page file.</summary>
        public string FileName;
        /// <summary>PageType</summary>
        /// <remarks>See <see cref="PageType"/>.</remarks>
        public PageType Type;
        /// <summary>Indicator that defines whether the page constitutes a spread page.</summary>
        public bool SpreadPage;
        /// <summary>The page width</summary>
        public int Width;
        /// <summary>The page height</summary>
        public int Height;

        /// <param name="fileName">The name (includes full path) of the page file.</param>
        /// <param name="type">PageType</param>
        /// <param name="spreadPage">Indicator that defines whether the page constitutes a spread page.</param>
        /// <param name="width">The page width</param>
        /// <param name="height">The page height</param>
        public PageInfo(string fileName, PageType type, bool spreadPage, int width, int height)
        {
            // A struct constructor must assign every field before returning, so adding a field
            // means assigning it here too.
            FileName = fileName;
            Type = type;
            SpreadPage = spreadPage;
            Width = width;
            Height = height;
        }
    }
}
